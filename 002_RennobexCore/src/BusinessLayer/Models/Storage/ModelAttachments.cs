/*
 * Record type for a stored attachment, holding a name, a share guid and an Int16 Exists value. It
 * is the element type of ManagerListFiles.ListModelFiles.
 */
namespace Rennobex.Core.BusinessLayer.Models.Storage
{
    using System;

    using NorreRia.Conversion;
    using NorreRia.Transport;

    // ReSharper disable once InconsistentNaming
    public class ModelAttachments : Record
    {
        // ReSharper disable once InconsistentNaming
        public ModelAttachments() : base(typeof(ModelAttachments)) { }
        // ReSharper disable once InconsistentNaming
        public ModelAttachments(Record columns) : base(typeof(ModelAttachments), columns) { }
        /// <summary>
        /// Lets a derived record pass its own type to the Record base instead of ModelAttachments.
        /// </summary>
        public ModelAttachments(Type type, Record columns) : base(type, columns) { }

        [Field(0, HumanFormatType.None)]
        public string Name { get; set; }

        [Field(1, HumanFormatType.None)]
        public string ShareGuid { get; set; }

        [Field(2, HumanFormatType.None)]
        public Int16 Exists { get; set; }

        /// <summary>
        /// Shows just the Name; a null Name yields an empty string through String.Format.
        /// </summary>
        public override string ToString()
        {
            return String.Format("{0}", Name);
        }
    }
}

using NorreRia.Transport;

namespace Rennobex.Core.BusinessLayer.Models
{
    /// <summary>
    /// Record read from the RoomAttachFile response. Its ShareGuid is what RoomAttachFile returns
    /// as the file hash.
    /// </summary>
    public class ModelMessageFile : Record
    {
        public ModelMessageFile()
            : base(typeof(ModelMessageFile))
        { }

        /// <summary>
        /// User message with simple columns.
        /// </summary>
        /// <param name="columns">User record.</param>
        public ModelMessageFile(Record columns)
            : base(typeof(ModelMessageFile), columns)
        { }

        /// <summary>
        /// Хэш файла
        /// </summary>
        [Field(0)]
        public string ShareGuid { get; set; }

        /// <summary>
        /// Имя
        /// </summary>
        [Field(1)]
        public string Name { get; set; }

        /// <summary>
        /// Joins ShareGuid and Name with an underscore, e.g. "ab12" and "a.png" give "ab12_a.png".
        /// A null part contributes an empty string.
        /// </summary>
        public string UnicalName { get { return ShareGuid + "_" + Name; } }
    }    
}

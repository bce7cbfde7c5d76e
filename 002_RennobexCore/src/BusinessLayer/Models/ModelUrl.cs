/*
 * Record type with a single string field, urls, at index 0, built through the same two Record base
 * constructors as the other models.
 */
namespace Rennobex.Core.BusinessLayer.Models
{
    using NorreRia.Transport;
    using NorreRia.Conversion;

    // ReSharper disable once InconsistentNaming
    public class ModelUrl : Record
    {
        public ModelUrl() : base(typeof(ModelUrl)) { }
        // ReSharper disable once InconsistentNaming
        public ModelUrl(Record columns) : base(typeof(ModelUrl), columns) { }

        [Field(0, HumanFormatType.None)]
        public string urls { get; set; }
    }
}

/*
 * Record type with three string fields, Title, Snippet and Icon, indexed 0 to 2. Its constructors
 * pass its own type to the Record base, as the other models do.
 */
namespace Rennobex.Core.BusinessLayer.Models
{
    using NorreRia.Transport;
    using NorreRia.Conversion;

    public class ModelMapMarkerHolder : Record
    {
        public ModelMapMarkerHolder() : base(typeof(ModelMapMarkerHolder)) { }
        public ModelMapMarkerHolder(Record columns) : base(typeof(ModelMapMarkerHolder), columns) { }

        [Field(0, HumanFormatType.None)]
        public string Title { get; set; }

        [Field(1, HumanFormatType.None)]
        public string Snippet { get; set; }

        [Field(2, HumanFormatType.None)]
        public string Icon { get; set; }
    }
}

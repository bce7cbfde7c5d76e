/*
 * Record type with one string field, Name, at index 0, using the same Record base constructors as
 * the other models.
 */
using NorreRia.Transport;
using NorreRia.Conversion;

namespace Rennobex.Core
{
    public class ModelSuggestName : Record
    {
        public ModelSuggestName() : base(typeof(ModelSuggestName)) { }
        public ModelSuggestName(Record columns) : base(typeof(ModelSuggestName), columns) { }

        [Field(0, HumanFormatType.None)]
        public string Name { get; set; }
    }
}

/*
 * Carries one speciality row: its numeric id at Field position 0 and its name at position 1. It is
 * built either empty or from a received Record of columns.
 */
using NorreRia.Conversion;
using NorreRia.Transport;

namespace Rennobex.Core.BusinessLayer.Models
{
    public class ModelSpecialitiesDoctor : Record
    {
        public ModelSpecialitiesDoctor()
            : base(typeof(ModelSpecialitiesDoctor))
        {
        }

        public ModelSpecialitiesDoctor(Record columns)
            : base(typeof(ModelSpecialitiesDoctor), columns)
        {
        }

        [Field(0, HumanFormatType.Unspecified)]
        public int SpecialityId { get; set; }

        [Field(1, HumanFormatType.Unspecified)]
        public string Name { get; set; }
    }
}

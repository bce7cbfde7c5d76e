/*
 * Maps one row of the clinic list reply by Field index: 0 to the clinic id, 1 to the name and 2 to
 * the expert job id. ManagerListClinic unpacks replies into these records, and ToString returns
 * the name so a bound list shows clinic names.
 */
using Rennobex.Core.LocalizationConst;
using NorreRia.Conversion;
using NorreRia.Transport;

namespace Rennobex.Core.BusinessLayer.Models.Meta
{
    public class ModelListClinic : Record
    {
        public ModelListClinic()
            : base(typeof(ModelListClinic), null)
        { }

        public ModelListClinic(Record columns)
            : base(typeof(ModelListClinic), columns)
        { }

        [Field(0, default(HumanFormatType))]
        public int ClinicId { get; set; }

        [Field(1, default(HumanFormatType))]
        public string Name { get; set; }

        [Field(2, default(HumanFormatType))]
        public int ExpertJobId { get; set; }

        public override string ToString()
        {
            return string.Format(Name);
        }
    }
}

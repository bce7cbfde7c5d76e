/*
 * Describes one row of a clinic service list reply as a Record whose properties carry Field
 * indices 0 through 10, all with HumanFormatType.None.
 */
using NorreRia.Conversion;
using NorreRia.Transport;

namespace Rennobex.Core.BusinessLayer.Models.Meta
{
    public class ModelListClinicService : Record
    {
        /// <summary>
        /// Both constructors pass this type to the base; the parameterless one gives null columns,
        /// the other forwards the supplied Record.
        /// </summary>
        public ModelListClinicService() : base(typeof(ModelListClinicService), null) { }
        public ModelListClinicService(Record columns) : base(typeof(ModelListClinicService), columns) { }

        [Field(0, HumanFormatType.None)]
        public int ServiceId { get; set; }
        [Field(1, HumanFormatType.None)]
        public string ServiceName { get; set; }
        [Field(2, HumanFormatType.None)]
        public int ClinicServiceId { get; set; }
        [Field(3, HumanFormatType.None)]
        public string ClinicServiceName { get; set; }
        [Field(4, HumanFormatType.None)]
        public float Amount { get; set; }
        [Field(5, HumanFormatType.None)]
        public int ClinicId { get; set; }
        [Field(6, HumanFormatType.None)]
        public string ClinicName { get; set; }
        [Field(7, HumanFormatType.None)]
        public string EnteranceTypeCode { get; set; }
        [Field(8, HumanFormatType.None)]
        public string EnteranceTypeName { get; set; }
        [Field(9, HumanFormatType.None)]
        public string InteractionTypeCode { get; set; }
        [Field(10, HumanFormatType.None)]
        public string InteractionTypeName { get; set; }

        /// <summary>
        /// Returns ServiceName, not ClinicServiceName, so wherever the object is shown as text the
        /// generic service name appears, or null if it is unset.
        /// </summary>
        public override string ToString()
        {
            return ServiceName;
        }
    }
}

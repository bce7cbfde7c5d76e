/*
 * Describes one agent row from the server: clinic identity, map coordinates, phone, category and a
 * nested table of work times. Field attributes number the properties 0 through 7, giving each its
 * column position.
 */
using NorreRia.Conversion;
using NorreRia.Transport;

namespace Rennobex.Core.BusinessLayer.Models
{
    public class ModelAgent : Record
    {
        public ModelAgent()
            : base(typeof(ModelAgent))
        {
        }

        /// <summary>
        /// This constructor takes an already received Record of columns. Both constructors pass
        /// typeof(ModelAgent) to the base.
        /// </summary>
        public ModelAgent(Record columns)
            : base(typeof(ModelAgent), columns)
        {
        }

        [Field(0, HumanFormatType.Unspecified)]
        public int ClinicId { get; set; }

        [Field(1, HumanFormatType.Unspecified)]
        public string ClinicWebName { get; set; }

        [Field(2, HumanFormatType.Unspecified)]
        public string ClinicName { get; set; }

        [Field(3, HumanFormatType.Unspecified)]
        public float ClinicLongitude { get; set; }

        [Field(4, HumanFormatType.Unspecified)]
        public float ClinicLatitude { get; set; }

        [Field(5, HumanFormatType.Unspecified)]
        public string PhoneNumber { get; set; }

        [Field(6, HumanFormatType.Unspecified)]
        public string ClinicCategory { get; set; }

        /// <summary>
        /// Column 7 holds a nested table rather than a scalar, so one agent row carries a whole
        /// list of work-time rows.
        /// </summary>
        [Field(7, HumanFormatType.Unspecified)]
        public Table<ModelClinicWorkTime> ClinicWorkTime { get; set; }




    }
}

/*
 * Describes one potential record from the server at Field positions 0 to 11. It links a clinic and
 * service, a state code and name, a finish flag, creation and schedule times, and a nested table
 * of attachments.
 */
using Rennobex.Core.BusinessLayer.Models.Storage;
using NorreRia.Conversion;
using NorreRia.Transport;
using System;

namespace Rennobex.Core.BusinessLayer.Models
{
    public class ModelPotential : Record
    {
        public ModelPotential()
            : base(typeof(ModelPotential))
        {
        }

        public ModelPotential(Record columns)
            : base(typeof(ModelPotential), columns)
        {
        }


        /// <summary>
        /// PotentialId and ScheduleId are long values, unlike the int clinic and service ids, so
        /// they must not be narrowed to int when passed around.
        /// </summary>
        [Field(0, HumanFormatType.Unspecified)]
        public long PotentialId { get; set; }

        [Field(1, HumanFormatType.Unspecified)]
        public string Description { get; set; }

        [Field(2, HumanFormatType.Unspecified)]
        public int ClinicServiceId { get; set; }
        [Field(3, HumanFormatType.Unspecified)]
        public string ClinicServiceName { get; set; }

        [Field(4, HumanFormatType.Unspecified)]
        public DateTime Createdate { get; set; }

        [Field(5, HumanFormatType.Unspecified)]
        public string PotentialStateCode { get; set; }

        [Field(6, HumanFormatType.Unspecified)]
        public string PotentialStateName { get; set; }

        /// <summary>
        /// The finish flag is stored as an int rather than a bool.
        /// </summary>
        [Field(7, HumanFormatType.Unspecified)]
        public int IsFinished { get; set; }
        [Field(8, HumanFormatType.Unspecified)]
        public int ClinicId { get; set; }

        /// <summary>
        /// Column 9 nests a table, so a single potential carries its whole list of attachment rows.
        /// </summary>
        [Field(9, HumanFormatType.Unspecified)]
        public Table<ModelAttachments> Attachments { get; set; }

        [Field(10, HumanFormatType.Unspecified)]
        public long ScheduleId { get; set; }

        /// <summary>
        /// Both date columns are non-nullable DateTime properties, so each record always holds some
        /// value in them.
        /// </summary>
        [Field(11, HumanFormatType.Unspecified)]
        public DateTime ScheduleBeginTime { get; set; }

    }
}

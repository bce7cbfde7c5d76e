/*
 * Record type unpacked by ManagerPotential.PotentialAdd, which reads only PotentialId from the
 * first record; the other nine fields describe the stored potential.
 */
namespace Rennobex.Core.BusinessLayer.Models
{
    using System;
    using NorreRia.Transport;
    using NorreRia.Conversion;

    public class ModelPotentialId : Record
    {
        public ModelPotentialId() : base(typeof(ModelPotentialId)) { }
        public ModelPotentialId(Record columns) : base(typeof(ModelPotentialId), columns) { }

        /// <summary>
        /// PotentialAdd returns this value directly and also returns 0 on failure, so a PotentialId
        /// of 0 cannot be told apart from a failed call.
        /// </summary>
        [Field(0, HumanFormatType.None)]
        public long PotentialId { get; set; }

        [Field(1, HumanFormatType.None)]
        public Int32 ClientId { get; set; }

        /// <summary>
        /// ScheduleId is long here and in PotentialAdd, while ClientId, ClinicServiceId and
        /// ExpertId are Int32 and PotentialStateId is Int16.
        /// </summary>
        [Field(2, HumanFormatType.None)]
        public long ScheduleId { get; set; }

        [Field(3, HumanFormatType.None)]
        public Int16 PotentialStateId { get; set; }

        [Field(4, HumanFormatType.None)]
        public string GuidQuizResult { get; set; }

        [Field(5, HumanFormatType.None)]
        public DateTime Createdate { get; set; }

        [Field(6, HumanFormatType.None)]
        public DateTime Lastdate { get; set; }

        [Field(7, HumanFormatType.None)]
        public string Description { get; set; }

        [Field(8, HumanFormatType.None)]
        public Int32 ClinicServiceId { get; set; }

        [Field(9, HumanFormatType.None)]
        public Int32 ExpertId { get; set; }
    }
}

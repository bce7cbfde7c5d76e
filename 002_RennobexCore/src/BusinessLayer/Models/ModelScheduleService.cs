/*
 * A priced service line within a schedule, with Field-tagged id, amount, name, service id and
 * disabled flag, plus untagged ScheduleId and ModelSchedule links. ToString renders the name and
 * amount through the localized ruble format.
 */
using Rennobex.Core.LocalizationConst;
using NorreRia.Transport;

namespace Rennobex.Core.BusinessLayer.Models
{
    public class ModelScheduleService : Record
    {
        #region Fields

        /// <summary>
        /// Untagged; only the schedule constructor fills it.
        /// </summary>
        public long ScheduleId { get; set; }

        /// <summary>
        /// Untagged and left null by every constructor here.
        /// </summary>
        public ModelSchedule ModelSchedule { get; set; }

        [Field(0)]
        public long ScheduleServiceId { get; set; }

        [Field(1)]
        public float Amount { get; set; }

        [Field(2)]
        public string ServiceName { get; set; }

        [Field(3)]
        public int ServiceId { get; set; }

        [Field(4)]
        public short IsDisabled { get; set; }

        #endregion

        #region Ctor

        public ModelScheduleService()
            : base(typeof(ModelScheduleService))
        { }

        public ModelScheduleService(Record columns)
            : base(typeof(ModelScheduleService), columns)
        { }

        public ModelScheduleService(ModelSchedule schedule)
            : base(typeof(ModelScheduleService))
        {
            // Copies only ScheduleId; the ModelSchedule property is not assigned.
            ScheduleId = schedule.ScheduleId;
        }

        #endregion

        #region Other

        public override string ToString()
        {
            // Name and amount are joined first, so name X with Amount 150 gives "X, 150", and that
            // whole text is then substituted into RubFormat.
            return string.Format(LocalizationHelper.Instance.RubFormat, ServiceName + ", " + Amount);
        }

        #endregion
    }
}

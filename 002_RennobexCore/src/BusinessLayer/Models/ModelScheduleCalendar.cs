/*
 * Per-day summary row for a schedule calendar: the day plus a total count and a free count, built
 * through the Record base either empty or from a source record.
 */
using System;
using NorreRia.Transport;

namespace Rennobex.Core.BusinessLayer.Models
{
    public class ModelScheduleCalendar : Record
    {
        #region Fields

        [Field(0)]
        public DateTime Day { get; set; }

        [Field(1)]
        public int TotalCount { get; set; }

        [Field(2)]
        public int FreeCount { get; set; }

        #endregion

        #region ctor

        public ModelScheduleCalendar() 
            : base(typeof(ModelScheduleCalendar)) 
            {}

        public ModelScheduleCalendar(Record columns) 
            : base(typeof(ModelScheduleCalendar), columns) 
            {}

        #endregion
    }
}

/*
 * Holds work-hour records and builds display text from them. ModelClinicWorkTime is a plain record
 * of a day value with start and finish times. ModelWorkTime carries a day range and a time range.
 * ResultDayOfWeek and ResultWorkTime each join the two ends with " - " or fall back to whichever
 * end is present. WorkTimeFull puts the two results on separate lines.
 */
using System;
using NorreRia.Transport;
using NorreRia.Conversion;
using Rennobex.Core.LocalizationConst;

namespace Rennobex.Core.BusinessLayer.Models
{
    public class ModelClinicWorkTime : Record
    {
        public ModelClinicWorkTime() : base(typeof(ModelClinicWorkTime)) { }
        public ModelClinicWorkTime(Record columns) : base(typeof(ModelClinicWorkTime), columns) { }


        /// <summary>
        /// Day is stored as a double, not as an int or a DayOfWeek.
        /// </summary>
        [Field((ushort)ClinicWorkTimeFieldsType.Day, HumanFormatType.NoFormat)]
        public double Day { get; set; }

        [Field((ushort)ClinicWorkTimeFieldsType.TimeStart, HumanFormatType.NoFormat)]
        public string TimeStart { get; set; }

        [Field((ushort)ClinicWorkTimeFieldsType.TimeFinish, HumanFormatType.NoFormat)]
        public string TimeFinish { get; set; }
    }

    public class ModelWorkTime : Record
    {
        public ModelWorkTime() : base(typeof(ModelWorkTime)) { }
        public ModelWorkTime(Record columns) : base(typeof(ModelWorkTime), columns) { }


        [Field((ushort)WorkTimeFieldsType.CurrentIndexDayOfWeek, HumanFormatType.NoFormat)]
        public int CurrentIndexDayOfWeek { get; set; }

        [Field((ushort)WorkTimeFieldsType.DayOfWeekStart, HumanFormatType.NoFormat)]
        public string DayOfWeekStart { get; set; }

        [Field((ushort)WorkTimeFieldsType.DayOfWeekEnd, HumanFormatType.NoFormat)]
        public string DayOfWeekEnd { get; set; }

        [Field((ushort)WorkTimeFieldsType.WorkTimeStart, HumanFormatType.NoFormat)]
        public string WorkTimeStart { get; set; }

        [Field((ushort)WorkTimeFieldsType.WorkTimeEnd, HumanFormatType.NoFormat)]
        public string WorkTimeEnd { get; set; }

        /// <summary>
        /// Режим работы сегодня
        /// </summary>
        public string ResultWorkTime
        {
            get
            {
                // Null and empty count alike. Example: "09:00" and "18:00" give "09:00 - 18:00",
                // only "18:00" gives "18:00", and neither gives the localized Output text.
                if (String.IsNullOrEmpty(WorkTimeStart) && String.IsNullOrEmpty(WorkTimeEnd))
                {
                    return LocalizationHelper.Instance.Output;
                }
                else if (String.IsNullOrEmpty(WorkTimeStart))
                {
                    return WorkTimeEnd;
                }
                else if (String.IsNullOrEmpty(WorkTimeEnd))
                {
                    return WorkTimeStart;
                }
                else
                {
                    return WorkTimeStart + " - " + WorkTimeEnd;
                }
            }
        }

        public string WorkTimeFull
        {
            get
            {
                // With days "Mon" to "Fri" and the times above, the result is "Mon - Fri\n09:00 -
                // 18:00". With no days, the result starts with the newline.
                return ResultDayOfWeek + "\n" + ResultWorkTime;
            }
        }

        /// <summary>
        /// День в котоырй мы получили информацию о режиме работы
        /// </summary>
        public string ResultDayOfWeek
        {
            get
            {
                // Unlike ResultWorkTime, the both-empty case yields an empty string rather than
                // localized text.
                if (String.IsNullOrEmpty(DayOfWeekStart) && String.IsNullOrEmpty(DayOfWeekEnd))
                {
                    return String.Empty;
                }
                else if (String.IsNullOrEmpty(DayOfWeekStart))
                {
                    return DayOfWeekEnd;
                }
                else if (String.IsNullOrEmpty(DayOfWeekEnd))
                {
                    return DayOfWeekStart;
                }
                else
                {
                    return DayOfWeekStart + " - " + DayOfWeekEnd;
                }
            }
        }
    }
}

/*
 * Maps one weekday row by column index: column 0 to the numeric id and column 1 to the display
 * name, the same indexes ManagerDaysOfWeek writes with SetValue. ToString returns the name for
 * display.
 */
using System;
using NorreRia.Conversion;
using NorreRia.Transport;

namespace Rennobex.Core.BusinessLayer.Models.Meta
{
    public class ModelDayOfWeek : Record
    {
        public ModelDayOfWeek()
            : base(typeof(ModelDayOfWeek), null)
        { }

        public ModelDayOfWeek(Record columns)
            : base(typeof(ModelDayOfWeek), columns)
        { }

        [Field(0, default(HumanFormatType))]
        public int DayOfWeekId { get; set; }

        [Field(1, default(HumanFormatType))]
        public string DayOfWeek { get; set; }

        public override string ToString()
        {
            return string.Format(DayOfWeek);
        }
    }
}

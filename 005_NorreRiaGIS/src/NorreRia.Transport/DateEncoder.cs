/*
 * Turns DateTime values into request-parameter text using the invariant culture, so digits and
 * separators don't follow the device's locale.
 */
using System;
using System.Globalization;

namespace NorreRia.Transport
{
    /// <summary>
    /// Запись дат и времени в параметры запроса
    /// </summary>
    public static class DateEncoder
    {
        public enum Filling
        {
            None,
            dash,
            Date,
            Utc,
            WithSlashes,
            DayFirst
        }

        public static string EncodeTimeStamp(DateTime value, Filling filling = Filling.None)
        {
            switch (filling)
            {
                // dash and Date give the same output: the date only, with no time part.
                case Filling.dash:
                case Filling.Date:
                    return Format(value, "yyyy-MM-dd");
                case Filling.Utc:
                    // Only Utc converts the value to UTC; every other case formats it as given,
                    // whatever its Kind.
                    return EncodeDate(value);
                case Filling.WithSlashes:
                    return Format(value, "yyyy/MM/dd HH:mm");
                case Filling.DayFirst:
                    return Format(value, "dd.MM.yyyy");
                default:
                    return Format(value, "yyyy-MM-dd HH:mm:ss");
            }
        }

        public static string EncodeDate(DateTime value)
        {
            // The Z is literal text written after the conversion; ToUniversalTime treats a value
            // of Unspecified Kind as local time.
            return Format(value.ToUniversalTime(), "yyyy-MM-ddTHH:mm:ssZ");
        }

        public static string EncodeTime(int hour)
        {
            // The hour is not range-checked: 7 gives 07:00, 25 gives 25:00 and -1 gives -01:00.
            return string.Format(CultureInfo.InvariantCulture, "{0:00}:00", hour);
        }

        static string Format(DateTime value, string format)
        {
            return value.ToString(format, CultureInfo.InvariantCulture);
        }
    }
}

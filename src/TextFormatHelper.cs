/*
 * Formats numbers, times and dates as text, showing "---" for null values, and joins sequences
 * into one delimited string.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ClassHelper;

namespace ClassHelper
{
    public static class TextFormatHelper
    {
        public static string FormatNumber(this object number, string format = "#,0.00")
        {
            // Builds a composite format such as "{0:#,0.00}" and applies it in the current
            // culture, so 1234.5 gives "1,234.50" under an English culture.
            return number == null ? "---" : string.Format($"{{0:{format}}}", number);
        }

        public static string FormatTime(this DateTime? time, string format = "HH:mm:ss")
        {
            if (time == null)
                return "---";
            return time.Value.FormatTime(format);
        }

        public static string FormatTime(this DateTime time, string format = "HH:mm:ss")
        {
            // In the default "HH:mm:ss", HH is the 24-hour clock, so 2:05 PM is written as
            // "14:05:00".
            return string.Format($"{{0:{format}}}", time);
        }

        public static string FormatDateTime(this DateTime? time, string format = "dd.MM.yyyy HH:mm:ss")
        {
            if (time == null)
                return "---";
            return time.Value.FormatDateTime(format);
        }

        public static string FormatDateTime(this DateTime time, string format = "dd.MM.yyyy HH:mm:ss")
        {
            return string.Format($"{{0:{format}}}", time);
        }

        public static string StringJoin<T>(this IEnumerable<T> values, string separator = ",")
        {
            // A null or empty sequence gives an empty string; otherwise each value is written with
            // its ToString.
            if (!values.HasItem())
                return string.Empty;
            return string.Join(separator, values);
        }
    }
}

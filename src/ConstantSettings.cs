/*
 * Shared format strings for numbers, dates and times. The _BREAK variants put a CR-LF line break
 * between the two parts.
 */
namespace ClassHelper
{
    public class ConstantSettings
    {
        public const string FORMAT_NUMBER = "#,0.00";
        public const string FORMAT_DATE = "dd.MM.yyyy";
        public const string FORMAT_TIME = "HH:mm:ss";
        public const string FORMAT_DATETIME = "dd.MM.yyyy HH:mm:ss";
        public const string FORMAT_DATETIME_BREAK = "dd.MM.yyyy\r\nHH:mm:ss";
        public const string FORMAT_DATETIME_BREAK2 = "HH:mm:ss\r\nyyyy.MM.dd";
    }
}

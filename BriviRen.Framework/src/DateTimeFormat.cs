/*
 * Holds one shared custom format string with two-digit day and month, a four-digit year and
 * 24-hour time with seconds.
 */
namespace BriviRen.Framework
{
    public class DateTimeFormat
    {
        public const string StandardFormat = "dd/MM/yyyy HH:mm:ss";
    }
}

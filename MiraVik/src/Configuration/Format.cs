/*
 * Holds a shared format string: four-digit year, month, day, then 24-hour hours and minutes.
 */
namespace MiraVik.Configuration
{
    public class Format
    {
        public const string StandardDateHourMin = @"yyyy/MM/dd HH:mm";
    }
}

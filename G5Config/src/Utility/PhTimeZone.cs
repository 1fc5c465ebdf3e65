using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace G5Config.Utility
{
    /// <summary>
    /// Static helpers converting between local times, system time zones, Unix timestamps and minute
    /// offsets from midnight UTC used by the units.
    /// </summary>
    public class PhTimeZone
    {
        #region | Fields and Constants |

        static readonly log4net.ILog log = log4net.LogManager.GetLogger(typeof(PhTimeZone));

        /// <summary>
        /// A convenience property, read at each use, that you can use instead of implementing one within your own code if you don't already have one, which I admit I don't!
        /// </summary>
        public static DateTime JustTheTimeNow => DateTime.Now;

        /// <summary>
        /// The unix epoch date & time (UTC)
        /// </summary>
        public static readonly DateTime UnixEpoch = new DateTime(1970, 1, 1, 0, 0, 0, 0);

        #endregion

        #region | Time Zone Info |

        /// <summary>
        /// Returns a string array of Time Zone Ids that are recognized on this computer.
        /// </summary>
        /// <returns></returns>
        public static string[] GetTimeZoneIds()
        {
            // Order follows whatever the system returns; index i ends equal to Count, so every
            // slot is filled.
            ReadOnlyCollection<TimeZoneInfo> systemTimeZones = TimeZoneInfo.GetSystemTimeZones();
            string[] tzIdArray = new string[systemTimeZones.Count];
            int i = 0;

            foreach (TimeZoneInfo item in systemTimeZones)
            {
                tzIdArray[i++] = item.Id;
            }

            return tzIdArray;
        }

        /// <summary>
        /// <para>Returns a Dictionary of Time Zone Ids that are recognized on this computer - key = Id, value = Display String.</para>
        /// <para>Note: the Values are NOT guaranteed to be UNIQUE.</para>
        /// </summary>
        /// <returns></returns>
        public static Dictionary<string, string> GetTimeZoneIdsAndDisplayStrings()
        {
            ReadOnlyCollection<TimeZoneInfo> systemTimeZones = TimeZoneInfo.GetSystemTimeZones();
            Dictionary<string, string> tzIdAndDisplayStrings = new Dictionary<string, string>(systemTimeZones.Count);

            // Add throws if an Id repeats; Ids are expected unique, while display names may
            // repeat.
            foreach (TimeZoneInfo timeZone in systemTimeZones)
            {
                tzIdAndDisplayStrings.Add(timeZone.Id, timeZone.DisplayName);
            }

            return tzIdAndDisplayStrings;
        }

        /// <summary>
        /// Gets a collection of <see cref="TimeZoneInfo"/> objects from the registry.
        /// </summary>
        /// <returns></returns>
        public static ReadOnlyCollection<TimeZoneInfo> GetSystemTimeZones()
        {
            return TimeZoneInfo.GetSystemTimeZones();
        }

        /// <summary>
        /// Returns the base UTC offset and current daylight savings offset for any Timezone Info Id.
        /// </summary>
        /// <param name="timeZoneId"></param>
        /// <param name="customOffset">0.0</param>
        /// <param name="timeStamp">DateTime.Now</param>
        /// <param name="baseOffset"></param>
        /// <param name="dstOffset"></param>
        public static void GetOffset(string timeZoneId, double customOffset, DateTime timeStamp, out double baseOffset, out double dstOffset)
        {
            // Throws when the Id is not known on this computer.
            TimeZoneInfo tzInfo = TimeZoneInfo.FindSystemTimeZoneById(timeZoneId);

            // Treats the stamp as local to customOffset: subtracting it gives UTC, e.g. 10:00 with
            // customOffset 2 becomes 08:00 UTC.
            if (timeStamp.Kind != DateTimeKind.Utc)
                timeStamp = DateTime.SpecifyKind(timeStamp.AddHours(-customOffset), DateTimeKind.Utc);
            else
                timeStamp = timeStamp.AddHours(-customOffset);

            TimeSpan dstAppliedUtcOffset = tzInfo.GetUtcOffset(timeStamp);

            // Offsets are fractional hours, so a zone at +5:30 yields 5.5.
            baseOffset = tzInfo.BaseUtcOffset.TotalMinutes / 60.0;
            // Zero outside daylight saving; e.g. base -5 with a current offset of -4 gives 1.
            dstOffset = dstAppliedUtcOffset.TotalMinutes / 60.0 - baseOffset;
        }

        /// <summary>
        /// Returns the base UTC offset and current daylight savings offset for any Timezone Info Id.
        /// </summary>
        public static void GetOffset(TimeZoneInfo tzInfo, double customOffset, DateTime timeStamp, out double baseOffset, out double dstOffset)
        {
            // Unlike the Id overload, always relabels the stamp as UTC, even when it was local.
            timeStamp = DateTime.SpecifyKind(timeStamp.AddHours(-customOffset), DateTimeKind.Utc);

            TimeSpan dstAppliedUtcOffset = tzInfo.GetUtcOffset(timeStamp);

            baseOffset = tzInfo.BaseUtcOffset.TotalMinutes / 60.0;
            dstOffset = dstAppliedUtcOffset.TotalMinutes / 60.0 - baseOffset;
        }

        /// <summary>
        /// <para>Takes a <seealso cref="DateTime"/> object and returns its time of day on today's date.</para>
        /// <para>NOTE: this is useful in this context because the device the program is running on must have a date & time set to a valid offset.</para>
        /// </summary>
        /// <param name="dt"></param>
        /// <returns></returns>
        public static DateTime DateTimeWithJustTime(DateTime dt)
        {
            return DateTimeWithJustTime(dt.Hour, dt.Minute, dt.Second, dt.Millisecond);
        }

        /// <summary>
        /// Returns a local DateTime at the desired year, month, date, in 0 hours, 0 minutes, 0 seconds.miliseconds.
        /// </summary>
        /// <param name="dt"></param>
        /// <returns></returns>
        public static DateTime DateTimeWithZeroTime(DateTime dt)
        {
            return new DateTime(dt.Year, dt.Month, dt.Day, 0, 0, 0, 0);
        }

        /// <summary>
        /// <para>Converts a Unix Timestamp to a LocalTime-based <see cref="DateTime"/> object.</para>
        /// </summary>
        /// <param name="timestamp"></param>
        /// <returns></returns>
        public static DateTime GetLocalDateTimeFromUtcUnixTimestamp(int timestamp)
        {
            return GetUtcDateTimeFromUtcTimestamp(timestamp).ToLocalTime();
        }

        /// <summary>
        /// Returns a UTC DateTime object that represents the number of seconds since Unix Epoch.
        /// </summary>
        /// <param name="timestamp"></param>
        /// <returns></returns>
        public static DateTime GetUtcDateTimeFromUtcTimestamp(int timestamp)
        {
            DateTime result = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc);
            return result.AddSeconds(timestamp);
        }

        /// <summary>
        /// Gets a local DateTime and returns that DateTime as a Unix Timestamp.
        /// </summary>
        /// <param name="localDateTime"></param>
        /// <returns></returns>
        public static int GetUnixTimeStampFromLocalDateTime(DateTime localDateTime)
        {
            return GetUnixUtcTimeStampFromUtcDateTime(localDateTime.ToUniversalTime());
        }

        /// <summary>
        /// Takes a DateTime value and returns that date in Unix Time, where the value is the number of seconds since Unix Epoch.
        /// </summary>
        /// <param name="utcDateTime"></param>
        /// <returns></returns>
        public static int GetUnixUtcTimeStampFromUtcDateTime(DateTime utcDateTime)
        {
            return (int)utcDateTime.Subtract(UnixEpoch).TotalSeconds;
        }

        /// <summary>
        /// Returns the current Unix Timestamp of the Operating System that is running this program.
        /// </summary>
        /// <returns></returns>
        public static int GetUnixUtcTimeStampFromOperatingSystem()
        {
            return (int)DateTime.UtcNow.Subtract(UnixEpoch).TotalSeconds;
        }

        /// <summary>
        /// <para>Returns the given time of day on today's date.</para>
        /// <para>NOTE: this is useful in this context because the device the program is running on must have a date & time set to a valid offset.</para>
        /// </summary>
        /// <param name="hours"></param>
        /// <param name="minutes"></param>
        /// <param name="seconds"></param>
        /// <param name="milliseconds"></param>
        /// <returns></returns>
        public static DateTime DateTimeWithJustTime(int hours, int minutes, int seconds = 0, int milliseconds = 0)
        {
            // Fails with ArgumentOutOfRangeException for hours outside 0-23 or minutes and seconds
            // outside 0-59.
            var now = JustTheTimeNow;
            return new DateTime(now.Year, now.Month, now.Day, hours, minutes, seconds, milliseconds);
        }

        /// <summary>
        /// <para>Convert start and end times to a Tuple containing: start offset in minutes and end offset in minutes, respectively.</para>
        /// <para>The returned Tuple will have appropriately replaced the SOD and EOD value with the end of day, meaning no more than 11:59PM equivalent offset resuls are possible.</para>
        /// </summary>
        /// <param name="startTime">DateTime</param>
        /// <param name="endTime">DateTime</param>
        /// <param name="tz">TimeZoneInfo</param>
        /// <returns></returns>
        public static Tuple<int, int> ConvertStartAndEndTimesToMidnightUtcOffsetInMinutes(DateTime startTime, DateTime endTime, TimeZoneInfo tz)
        {
            // When start is later than end the range wraps past midnight, so start is measured
            // back from the next midnight (negative minutes) and end forward from it.
            if (startTime > endTime)
            {
                int startOffset = ConvertLocalDateTimeToMignightUtcOffsetInMinutes(startTime, tz, false);
                int endOffset = ConvertLocalDateTimeToMignightUtcOffsetInMinutes(endTime, tz);
                return Tuple.Create(startOffset, endOffset);
            }
            else
            {
                int startOffset = ConvertLocalDateTimeToMignightUtcOffsetInMinutes(startTime, tz);
                int endOffset = ConvertLocalDateTimeToMignightUtcOffsetInMinutes(endTime, tz);
                return Tuple.Create(startOffset, endOffset);
            }
        }

        /// <summary>
        /// Returns minutes from midnight UTC, e.g. 06:30 in a -5 zone gives 390 + 300 = 690; with
        /// afterMidnight false the same time gives 690 - 1440 = -750.
        /// </summary>
        public static int ConvertLocalDateTimeToMignightUtcOffsetInMinutes(DateTime desiredTime, TimeZoneInfo tzInfo, bool afterMidnight = true)
        {
            double tzOffsetInHours = GetUtcOffsetInHoursFromSelectedReportingTimezone(tzInfo);
            // Truncates toward zero; whole and half-hour zones convert exactly.
            int offset = (int)(tzOffsetInHours * -60);
            // Only hour and minute are used; the date and seconds of desiredTime are ignored.
            return afterMidnight ? (desiredTime.Hour * 60) + desiredTime.Minute + offset : (desiredTime.Hour * 60) + desiredTime.Minute - (24 /*hour*/ * 60 /*minute*/) + offset;
        }

        /// <summary>
        /// Converts a Unit Time Offset In Minutes, e.g. from midnight, to local time as a <see cref="DateTime"/> object.
        /// </summary>
        /// <param name="offset"></param>
        /// <param name="tz"></param>
        /// <returns></returns>
        public static DateTime ConvertUnitMidnightUtcOffsetInMinutesToLocalTime(int offset, TimeZoneInfo tz)
        {
            // The reverse of the conversion above: adding the zone offset back, e.g. 690 in a -5
            // zone gives 690 - 300 = 390, i.e. 06:30.
            double tzOffsetInHours = GetUtcOffsetInHoursFromSelectedReportingTimezone(tz);
            var conversion = tzOffsetInHours * 60;
            double desiredTimeMinutes = (offset + conversion);
            // Based on today's start date, so results can fall on yesterday or tomorrow when the
            // sum is negative or at least 1440.
            return DateTimeWithJustTime(0, 0, 0, 0).AddMinutes(desiredTimeMinutes);
        }

        /// <summary>
        /// Get the selected UTC offset in hours from this Device's selected OS timezone setting.
        /// </summary>
        /// <param name="tz"></param>
        /// <returns></returns>
        public static double GetUtcOffsetInHoursFromSelectedReportingTimezone(TimeZoneInfo tz)
        {
            // Any failure is logged and reported as offset 0, which cannot be told apart from a
            // real UTC zone.
            try
            {
                if (tz == null)
                    throw new ArgumentException("Timezone may not be null");

                // Only the base offset is returned; daylight saving is not included.
                GetOffset(tz, 0.0, DateTime.Now, out double utcOffset, out double dstOffset);
                return utcOffset;
            }
            catch (Exception ex)
            {
                log.Fatal("Failed to resolve timezone id: ", ex);
            }
            return 0;
        }
        #endregion

    }
}

using System;
using System.Text.RegularExpressions;

namespace G5Config.Utility
{
    public class CharFilter
    {
        /// <summary>
        /// Removes quotes, backslash, percent, semicolon, colon, underscore, control characters
        /// other than newline, and 0x80-0xFF; newline is also listed explicitly, so it is removed
        /// too.
        /// </summary>
        public static Regex InvalidMeterCharacters = new Regex(@"[\x00\x27\x22\x08\x0A\x0D\x09\x5C\x25\x3B\x3A\x5F\x00-\x09\x0B-\x0C\x0E-\x1F\x80-\xFF]", RegexOptions.Compiled);

        /// <summary>
        /// Remove all invalid characters for a unit based on a list of disallowed ChirpStack characters. Your unit programming may
        /// have stricter requirements.
        /// </summary>
        /// <param name="s"></param>
        /// <returns></returns>
        public static string SanitizeString(string s)
        {
            // Throws on null input.
            return InvalidMeterCharacters.Replace(s, string.Empty);
        }
    }
}

using System.Text;
using System.Text.RegularExpressions;

namespace MiraVik.Extensions
{
    public static class StringExtensions
    {
        /// <summary>
        /// Matches capitals followed by lowercase or digits, or lowercase or digits followed by a
        /// capital, and swallows one trailing underscore.
        /// </summary>
        public static readonly Regex CamelRx = new Regex(@"((\p{Lu}+[\p{Ll}\d]+)|[\p{Ll}\d]+\p{Lu})_?", RegexOptions.Compiled);

        public static void Prepend(this StringBuilder sb, string text)
        {
            sb.Insert(0, text);
        }

        public static void PrependLine(this StringBuilder sb, string text)
        {
            sb.Insert(0, text + System.Environment.NewLine);
        }

        /// <summary>
        /// Returns text up to a certain character position.
        /// </summary>
        /// <param name="input">The input text to look in.</param>
        /// <param name="start">The 0-indexed starting position.  Cannot be negative.</param>
        /// <param name="len">The number of characters to get from the start position, or the entire input length if len=0.  If negative it means the number of characters left behind from the start position (inverted len), or cut off everything on the left if negative ending position relative to the start position is negative.</param>
        public static string SubstringUpTo(this string input, int start, int len = 0)
        {
            if (start < 0)
                return string.Empty;

            if (start > input.Length)
                return string.Empty;

            // Example: "abcdef".SubstringUpTo(2, 3) is "cde". If fewer than len characters remain,
            // the rest is returned.
            if (len > 0)
            {
                if (input.Length < start + 1)
                    return string.Empty;

                var s = input.Substring(start);
                if (s.Length >= len)
                    return s.Substring(0, len);

                return s;
            }

            // Keeps the |len| characters ending at start inclusive. Example:
            // "abcdef".SubstringUpTo(3, -2) cuts to "abcd", then returns "cd".
            if (len < 0)
            {
                // When start equals the length, the whole input comes back.
                if (input.Length < start + 1)
                    return input;

                var s = input.Substring(0, start + 1);
                if (len*-1 <= s.Length)
                    return SubstringUpTo(s, s.Length + len, 0);

                return s;
            }

            return input.Substring(start);
        }

        /// <summary>
        /// Removes at most one occurrence. EndsWith without a comparison argument uses the current
        /// culture.
        /// </summary>
        public static string TrimEnd(this string input, string suffixToRemove)
        {
            if (input != null && suffixToRemove != null
                && input.EndsWith(suffixToRemove))
            {
                return input.Substring(0, input.Length - suffixToRemove.Length);
            }

            return input;
        }

        public static string TrimStart(this string input, string prefixToRemove)
        {
            if (input != null && prefixToRemove != null
                && input.StartsWith(prefixToRemove))
            {
                var length = input.Length - prefixToRemove.Length;
                return input.Substring(prefixToRemove.Length, length);
            }

            return input;
        }

        /// <summary>
        /// Example: "Max_Value" becomes " Max Value" and then "Max Value" after Trim.
        /// </summary>
        public static string SplitCamelCase(this string str)
        {
            return CamelRx.Replace(str, " $1").Trim();
        }
    }
}

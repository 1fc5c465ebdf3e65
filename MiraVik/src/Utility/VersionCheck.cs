/*
 * Compares two version strings component by component: each string yields up to four numbers,
 * separated by an optional single punctuation character. A null or empty string sorts above any
 * non-empty one.
 */
using System;
using System.Linq;
using System.Text.RegularExpressions;

namespace MiraVik.Utility
{
    public class VersionCheck
    {
        /// <summary>
        /// Match finds the first run of digits anywhere, so leading text such as "v" in "v1.2" is
        /// skipped.
        /// </summary>
        public static Regex VRegex = new Regex(@"(\d+)(?:[.\-:;,])?(\d+)?(?:[.\-:;,])?(\d+)?(?:[.\-:;,])?(\d+)?", RegexOptions.Compiled | RegexOptions.IgnoreCase);

        public static int CompareVersionStrings(string strA, string strB)
        {
            if (string.IsNullOrEmpty(strA))
                return string.IsNullOrEmpty(strB) ? 0 : 1;

            if (string.IsNullOrEmpty(strB))
                return !string.IsNullOrEmpty(strA) ? -1 : 0;

            var mA = VRegex.Match(strA.Trim());
            var mB = VRegex.Match(strB.Trim());
            if (!mA.Success || !mB.Success)
            {
                throw new ArgumentException("Could not match version string.");
            }

            var a = mA.Groups.Cast<Group>().Skip(1).Where(s => !string.IsNullOrEmpty(s.Value)).Select(g => Convert.ToInt32(g.Value)).ToArray();
            var b = mB.Groups.Cast<Group>().Skip(1).Where(s => !string.IsNullOrEmpty(s.Value)).Select(g => Convert.ToInt32(g.Value)).ToArray();

            int i=0;
            if (a.Any() && b.Any())
            {
                for (i = 0; i < a.Length && i < b.Length; i++)
                {
                    if (a[i] != b[i])
                    {
                        // The raw difference is returned, not -1 or 1, so callers should test only
                        // the sign; "1.10" against "1.2" gives 8.
                        return a[i] - b[i];
                    }
                }

                // When one version is a prefix of the other, the shorter one ranks lower, so "1.2"
                // against "1.2.0" gives -1.
                if (a.Length < b.Length)
                    return -1;

                else if (a.Length > b.Length)
                    return 1;
                else
                    return 0;
            }
            else
                throw new ArgumentException("The version strings must be in numbers and separated by one of [_.-:;,]");
        }
    }
}

/*
 * Returns true when the numeric platform ID is 4, 6 or 128.
 */
using System;

namespace G5Config.Utility
{
    public class Platform
    {
        public static bool IsUnix()
        {
            int p = (int)Environment.OSVersion.Platform;
            return p == 4 || p == 6 || p == 128;
        }
    }
}

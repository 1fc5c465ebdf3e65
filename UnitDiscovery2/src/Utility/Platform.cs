using System;

namespace UnitDiscovery2.Utility
{
    public class Platform
    {
        /// <summary>
        /// 4 and 6 are PlatformID.Unix and PlatformID.MacOSX; 128 is compared as a raw number.
        /// </summary>
        public static bool IsUnix()
        {
            var p = (int)Environment.OSVersion.Platform;
            return (p == 4) || (p == 6) || (p == 128);
        }
    }

}

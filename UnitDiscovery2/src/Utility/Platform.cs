using System;

namespace UnitDiscovery2.Utility
{
    public class Platform
    {
        /// <summary>
        /// 128 has no PlatformID member and is compared as a raw number.
        /// </summary>
        public static bool IsUnix()
        {
            var p = (int)Environment.OSVersion.Platform;
            return (p == (int)PlatformID.Unix) || (p == (int)PlatformID.MacOSX) || (p == 128);
        }
    }

}

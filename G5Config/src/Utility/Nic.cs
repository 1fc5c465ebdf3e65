/*
 * Picks the network adapter to use: the first one that is up and wired Ethernet, falling back to
 * the first one that is up and Wi-Fi. In each case it skips adapters whose description contains
 * vpn in any letter case.
 */
using System.Linq;
using System.Net.NetworkInformation;

namespace G5Config.Utility
{
    public class Nic
    {
        public static NetworkInterface GetFirstLivePhysicalInterface()
        {
            var interfaces = NetworkInterface.GetAllNetworkInterfaces();
            var found =
                interfaces.FirstOrDefault(
                    adapter =>
                    adapter.OperationalStatus == OperationalStatus.Up &&
                    adapter.NetworkInterfaceType == NetworkInterfaceType.Ethernet &&
                    !adapter.Description.ToLower().Contains("vpn"));
            // The result is null when neither search finds a match.
            if (found == null)
            {
                found =
                    interfaces.FirstOrDefault(
                        adapter =>
                        adapter.OperationalStatus == OperationalStatus.Up &&
                        adapter.NetworkInterfaceType == NetworkInterfaceType.Wireless80211 &&
                        !adapter.Description.ToLower().Contains("vpn"));
            }
            return found;
        }
    }
}

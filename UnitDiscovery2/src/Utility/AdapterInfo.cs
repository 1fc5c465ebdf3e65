/*
 * Picks network adapters from the set the platform reports. GetFirstLivePhysicalInterface looks
 * for an adapter that is up, is Ethernet or gigabit Ethernet, and has no "vpn" anywhere in its
 * lowercased description. If none qualifies, it tries wireless adapters with the same up and VPN
 * tests, and returns null when neither search matches. GetLiveInterfaces returns every adapter
 * that is up, of any type.
 */
using System.Collections.Generic;
using System.Linq;
using System.Net.NetworkInformation;

namespace UnitDiscovery2.Utility
{
    public class AdapterInfo
    {
        public static NetworkInterface GetFirstLivePhysicalInterface()
        {
            NetworkInterface[] adapters = NetworkInterface.GetAllNetworkInterfaces();
            
            // Whichever qualifying adapter comes first in the reported array wins, so the
            // platform's ordering decides between two live wired adapters.
            NetworkInterface result = adapters.FirstOrDefault(adapter =>
            {
                if (adapter.OperationalStatus == OperationalStatus.Up)
                {
                    if (adapter.NetworkInterfaceType == NetworkInterfaceType.Ethernet ||
                        adapter.NetworkInterfaceType == NetworkInterfaceType.GigabitEthernet)
                    {
                        return !adapter.Description.ToLower().Contains("vpn");
                    }
                }
                return false;
            });

            // Wireless is only a fallback: a wireless adapter is never returned while any wired
            // adapter passes the tests.
            if (result == null)
            {
                result = adapters.FirstOrDefault(adapter =>
                {
                    return adapter.OperationalStatus == OperationalStatus.Up &&
                           adapter.NetworkInterfaceType == NetworkInterfaceType.Wireless80211 &&
                           !adapter.Description.ToLower().Contains("vpn");
                });
            }

            return result;
        }
        
        public static List<NetworkInterface> GetLiveInterfaces()
        {
            NetworkInterface[] adapters = NetworkInterface.GetAllNetworkInterfaces();

            return adapters.Where(nic =>
                                  {
                                      return nic.OperationalStatus == OperationalStatus.Up;
                                  }).ToList();
        }
    }
}

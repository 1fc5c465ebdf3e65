using System;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text.RegularExpressions;
using UnitDiscovery2.Utility;

namespace UnitDiscovery2
{
    /// <summary>
    /// This class represents the stuff you get back from {L:1,0,2000} with 'extended' G5 stuff
    /// </summary>
    public class DiscoveryInfoExtended
    {
        private static readonly string[] CtSplit = new[] { "CT" };
        private static readonly Regex ChunksRx = new Regex(".{1,3}", RegexOptions.Compiled);

        public string Link { get; set; }
        public string Mac { get; protected set; }
        public string BuildId { get; protected set; }
        public string FwId { get; protected set; }
        public string ModelNum { get; set; }
        public string ProgSwitch { get; protected set; }
        public string SerialNo { get; protected set; }
        public IPAddress Ip { get; protected set; }
        public string Sfg1 { get; set; }
        public string SystemVersion => Sfg1;
        public string Sfg2 { get; set; }
        public string LinuxServicesVersion => Sfg2;
        public int TimeoutMs { get; set; }
        public string Discovery { get; set; }

        /// <summary>
        /// The number of virtual meters this Midas has. (this affects the size of the polling messages)
        /// </summary>
        public int NumVirtualMeters { get; set; }

        /// <summary>
        /// How many meters being polled.
        /// </summary>
        public int NumElements { get; set; }

        /// <summary>
        /// How many pulse counters does this Midas have.
        /// </summary>
        public int NumPulseCounters { get; set; }

        /// <summary>
        /// Also the fallback when the reply's address is unparseable or out of range.
        /// </summary>
        public int ModbusAddress { get; set; } = 1;

        public int SshPort { get; set; } = 22;
        public int DiscoveryPort { get; set; } = 2000;

        /// <summary>
        /// Runs the system arp tool and returns the hardware address from the first output line
        /// whose first column is the IP's text. The address comes back as uppercase hex with dashes and
        /// colons removed, or null when no line matches. On Windows it passes "-a " and reads
        /// column 1; on Unix it passes no arguments and reads column 2.
        /// </summary>
        public static string GetMacAddressForIp(IPAddress ip)
        {
            // Set up the arp arguments to work with unix and windows.
            // NOTE:  the format given back is different between linux and windows. (-)
            string arguments = Platform.IsUnix() ? string.Empty : "-a ";
            // We are expecting the octets seperated by white space.  The .NET string.Split function
            // will help us here.
            int column = Platform.IsUnix() ? 2 : 1;

            // Create a process instance and tell it what we're going to do.
            var p = new System.Diagnostics.Process
            {
                StartInfo =
                {
                    FileName = "arp",
                    Arguments = arguments,
                    UseShellExecute = false,
                    RedirectStandardOutput = true,
                    CreateNoWindow = true
                }
            };
            // Go-speed
            try
            {
                p.Start();
            }
            catch (Exception ex)
            {
                // Without the tool there is no table to read, so no address is found.
                Console.WriteLine($"Process failed: {ex}");
                return null;
            }
            
            // Example: a column reading "aa-bb-cc-dd-ee-ff" becomes "AABBCCDDEEFF".
            string[] results = p.StandardOutput
                                .ReadToEnd()
                                .Split(Environment.NewLine.ToCharArray(), StringSplitOptions.RemoveEmptyEntries)
                                .Where(line => line.Split(" \t".ToCharArray(), StringSplitOptions.RemoveEmptyEntries).FirstOrDefault() == ip.ToString())
                                .Select(line => line.Split(" \t".ToCharArray(), StringSplitOptions.RemoveEmptyEntries)[column].Replace("-", string.Empty).Replace(":", string.Empty).ToUpper())
                                .ToArray();
            
            return results.FirstOrDefault(); // Give the first one (should always be just one!)
        }

        /// <summary>
        /// Asks the unit over its telnet console (logged in as user with the current password) to put
        /// the new utility password in force, up to retries times within timeoutMs. When the unit
        /// accepts, it is probed again and info holds its fresh discovery reply.
        /// </summary>
        public bool SetNewPassword(int retries, string newPassword, out DiscoveryInfoExtended info, string user, string currentPassword, int timeoutMs)
        {
            info = null;
            int waitMs = timeoutMs / Math.Max(1, retries);
            for (int i = 0; i < retries && info == null; ++i)
            {
                string reply;
                using (var telnet = new TelnetCommand(Ip) { TimeoutMs = Math.Min(waitMs, 5000) })
                {
                    reply = telnet.SendReceive($"Util_Pwd {user} {currentPassword} {newPassword}");
                }

                if (!string.IsNullOrEmpty(reply) && reply != "BLOCKED" && reply != "BUSY")
                {
                    var probe = new UnitUdpDiscovery { TimeoutMs = Math.Min(waitMs, 5000) };
                    info = probe.UdpProbe(new[] { Ip }).Result.Select(ParseFromG5ResponseString).FirstOrDefault(d => d != null);
                }
                else if (i + 1 < retries)
                {
                    System.Threading.Thread.Sleep(waitMs);
                }
            }

            return info != null;
        }

        /// <summary>
        /// Returns null for any reply that does not start with "G5:", and for any reply that fails
        /// to parse, since every exception is swallowed. Fields 0 to 10 are always read, so a reply
        /// with fewer than 11 comma fields also yields null. So does a counted or version field
        /// without a colon.
        /// </summary>
        public static DiscoveryInfoExtended ParseFromG5ResponseString(DiscoveryInfo info)
        {
            // Potentially this class could be a child of the DiscoveryInfo table and
            // could then inherit the ip item, etc.  However the implementation of that
            // abstraction doesn't work for this case.
            var di = new DiscoveryInfoExtended();

            try
            {
                if (info.Response.StartsWith("G5:", StringComparison.InvariantCulture) == false)
                {
                    return null;
                }

                // The unit will respond with "G5:hwid,packedHex,porthex,fwid,progSwitch,virtMeters:x,numElements:y,numPulseCounters:z,CTrfg:m..CT500:n,modbusAddr:p" or "G5:hwid,packedHex,porthex,fwid,progSwitch"
                // From this we'll pull out the fields we need.  First, get the lot we can ...
                string[] findings = info.Response.Substring(3).Split(',');

                // Set the information we can at this time ...
                di.Ip = info.RemoteIp;
                di.Discovery = info.Response;

                // Get the standard stuff
                di.ModelNum = findings[0];
                di.SerialNo = findings[1];
                di.BuildId = findings[2];
                di.FwId = findings[3];
                // Only "0" means the switch is on; any other value reads as off.
                di.ProgSwitch = findings[4] == "0" ? "PROG ON" : "PROG OFF";
                
                // Each of these fields is "name:value". The text after the first colon is parsed,
                // and a non-numeric value gives 0.
                di.NumVirtualMeters = Var.Parse<int>(findings[5].Split(':')[1], int.TryParse);
                di.NumElements        = Var.Parse<int>(findings[6].Split(':')[1], int.TryParse);
                di.NumPulseCounters = Var.Parse<int>(findings[7].Split(':')[1], int.TryParse);

                // Kept as raw text and exposed again as SystemVersion and LinuxServicesVersion.
                di.Sfg1 = findings[8].Split(':')[1];
                di.Sfg2 = findings[9].Split(':')[1];

                // An unparseable address, or one outside 1 to 254, falls back to 1; for example, 0
                // and 255 both become 1.
                di.ModbusAddress = Var.Parse(findings[10].Split(':')[1], int.TryParse, 1);
                if (di.ModbusAddress < 1 || di.ModbusAddress > 254)
                {
                    di.ModbusAddress = 1;
                }
                
                // But be backwards compatible as far back as KD505 ...
                if (findings.Length >= 12)
                {
                    di.Mac = findings[11].Split(':')[1] ?? string.Empty;
                }
                else
                {
                    // Replies with only 11 fields carry no hardware address, so it is looked up in
                    // the ARP table by the unit's IP. The result is empty when no entry is found.
                    di.Mac = DiscoveryInfoExtended.GetMacAddressForIp(di.Ip) ?? string.Empty;
                }

                // Link stays null unless the reply has a 13th field.
                if (findings.Length >= 13)
                {
                    di.Link = findings[12].Split(':')[1] ?? string.Empty;
                }

                return di;
            }
            catch
            {
                // no-op
            }

            return null;
        }
    }
}

// Part of the unit stand-in: answers the discovery probe on UDP port 2000 with the unit's "G5:" reply, built from its
// own system_state.json (read at each probe, so an applied configuration shows at once).
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Text.Json.Nodes;
using System.Threading;

namespace Device
{
    public static class Discovery
    {
        public const string SystemVersion = "Sys 2.3.4";
        public const string ServicesVersion = "Svc 1.2.0-3";

        public static void Start(string root, string address)
        {
            var udp = new UdpClient(new IPEndPoint(IPAddress.Parse(address), 2000));
            new Thread(() =>
            {
                while (true)
                {
                    var sender = new IPEndPoint(IPAddress.Any, 0);
                    udp.Receive(ref sender);
                    var reply = Encoding.ASCII.GetBytes(Reply(root));
                    udp.Send(reply, reply.Length, sender);
                }
            }) { IsBackground = true }.Start();
        }

        /// <summary>
        /// G5:model,serial,build,firmware,programming switch (1 = off),virtMeters:n,numElements:n,numPulseCounters:n,
        /// sfg1:system version,sfg2:services version,modbusAddr:n,mac:hex
        /// </summary>
        private static string Reply(string root)
        {
            var config = JsonNode.Parse(File.ReadAllText(Path.Combine(root, "mnt/data/status/system_state.json")));
            var meters = config["VirtualMeters"]?.AsArray() ?? new JsonArray();
            int elements = meters.Sum(meter => meter["Element"]?.AsArray().Count ?? 0);
            int pulseCounters = config["PulseCounters"]?.AsArray().Count ?? 0;
            return $"G5:{config["ModelPrefix"]}-{config["ModelNum"]}-{config["ModelSuffix"]},{config["UnitSerial"]},{config["Build"]},{config["Firmware"]},1," +
                   $"virtMeters:{meters.Count},numElements:{elements},numPulseCounters:{pulseCounters},sfg1:{SystemVersion},sfg2:{ServicesVersion}," +
                   $"modbusAddr:{config["Modbus_Slave_Id"]},mac:{config["MAC_Addresses"]}";
        }
    }
}

/*
 * Checks unit helpers that need no form. These are model lookups in the embedded skin catalogue
 * and in Info, parsing of G5 discovery replies, the MAC lookup through an arp command found on
 * PATH, and CmdProcess's output and timeout handling. They end with UDP discovery against the unit
 * at UnitStandIn.Address. The arp and command tests run shell tools, so they need /bin/sh, chmod,
 * sleep, yes and head.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Threading.Tasks;
using Unit.Dorsaro;
using UnitDiscovery2;
using Xunit;


namespace G5Config.Tests
{
    public class UnitTests
    {
        [Fact]
        public void UnitSkinFindsModelsInTheEmbeddedCatalogue()
        {
            // Lookup by name gives the model and prefix, and lookup by model and skin id leads
            // back to the same name; an unknown name gives null rather than throwing.
            var skin = UnitSkin.GetUnitSkinForModel("PH6212-230V");
            Assert.Equal(SfgFwm.PH6212_V230, skin.SfgModel);
            Assert.Equal("PH", skin.ModelNamePrefix);
            Assert.Equal("PH6212-230V", UnitSkin.GetOEMUnitSkinForModel(SfgFwm.PH6212_V230, 0, skin.SkinId).ModelName);
            Assert.Null(UnitSkin.GetUnitSkinForModel("NO-SUCH-MODEL"));
            Assert.Contains(UnitSkin.GetVendorInfo(), v => v.VendorName == "Dorsaro G5 Gateway");
        }

        [Fact]
        public void InfoDerivesVoltageAndMetersFromTheModel()
        {
            var fromModel = Info.GetVoltageAndFrequencyFromModelAndName(SfgFwm.PH6212_V230, "PH6212-230V");
            Assert.Equal(230, fromModel.Voltage);
            Assert.Equal(50, fromModel.Frequency);
            // The same model with a name containing 240V gives 240, so the voltage follows the
            // name.
            Assert.Equal(240, Info.GetVoltageAndFrequencyFromModelAndName(SfgFwm.PH6212_V230, "XYZ-240V-3P-08").Voltage);
            Assert.Equal(8, Info.GetNumMeterProbesForConfig(Info.GetDefaultConfigForSfg(SfgFwm.PH6212_V230)));
        }

        [Fact]
        public void DiscoveryReplyIsParsedOnlyWhenItIsAG5Reply()
        {
            var ip = IPAddress.Parse("127.0.0.2");
            // After the G5: prefix come comma-separated fields, positional ones first and
            // key:value pairs after.
            var reply = "G5:G5-3P-08,12345,1F90,2.1,0,virtMeters:8,numElements:24,numPulseCounters:4,sfg1:3.2.1,sfg2:1.2.3-4,modbusAddr:255,mac:0021B6000001,link:up";
            var info = DiscoveryInfoExtended.ParseFromG5ResponseString(new DiscoveryInfo { RemoteIp = ip, Response = reply });
            Assert.Equal("12345", info.SerialNo);
            Assert.Equal(24, info.NumElements);
            Assert.Equal("1.2.3-4", info.LinuxServicesVersion);
            // The reply's modbusAddr:255 comes back as address 1.
            Assert.Equal(1, info.ModbusAddress);
            Assert.Equal("0021B6000001", info.Mac);
            Assert.Equal(ip, info.Ip);
            // A reply without the G5 prefix is not parsed and gives null.
            Assert.Null(DiscoveryInfoExtended.ParseFromG5ResponseString(new DiscoveryInfo { RemoteIp = ip, Response = "PH:6212,12345" }));
        }

        [Fact]
        public void ArpLookupMatchesTheWholeAddressAndAMissingToolGivesNoAddress()
        {
            // An arp on the PATH that lists 192.168.1.10 before 192.168.1.1, then none at all.
            var tools = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "arp-" + Guid.NewGuid())).FullName;
            File.WriteAllText(Path.Combine(tools, "arp"), "#!/bin/sh\necho 'Address HWtype HWaddress Flags Mask Iface'\n" +
                "echo '192.168.1.10 ether 00:21:b6:00:00:10 C eth0'\necho '192.168.1.1 ether 00:21:b6:00:00:01 C eth0'\n");
            // The script is made executable so that it is found and run from PATH.
            Process.Start("chmod", $"+x {tools}/arp").WaitForExit();
            var path = Environment.GetEnvironmentVariable("PATH");
            try
            {
                // PATH holds only the script's folder; finally puts the original back.
                Environment.SetEnvironmentVariable("PATH", tools);
                // The colon-separated MAC comes back upper-case with no separators.
                Assert.Equal("0021B6000001", DiscoveryInfoExtended.GetMacAddressForIp(IPAddress.Parse("192.168.1.1")));
                File.Delete(Path.Combine(tools, "arp"));
                // With no arp on PATH, the lookup returns null instead of throwing.
                Assert.Null(DiscoveryInfoExtended.GetMacAddressForIp(IPAddress.Parse("192.168.1.1")));
            }
            finally
            {
                Environment.SetEnvironmentVariable("PATH", path);
                Directory.Delete(tools, true);
            }
        }

        [Fact]
        public void CommandsReportTheirExitCodeOutputAndTimeout()
        {
            // Runs the script through /bin/sh -c with a 10 s limit; the script is wrapped in
            // double quotes, so it cannot contain any itself.
            CmdProcess Shell(string script) => new CmdProcess { Command = "/bin/sh", Arguments = $"-c \"{script}\"", TimeoutInMilliSeconds = 10_000 };

            // More output than a pipe holds is read while the command runs.
            var big = Shell("yes | head -c 200000");
            // Run on a task with a 20 s wait, so a command blocked on a full pipe fails instead of
            // hanging.
            var run = Task.Run(() => big.ExecAndWait(false));
            Assert.True(run.Wait(TimeSpan.FromSeconds(20)) && run.Result);
            Assert.Equal(200_000, big.StdOutput.Length);
            big.Interrupt();

            var failing = Shell("echo oops >&2; exit 3");
            // Exit code 3 makes ExecAndWait return false; stderr is still captured and TimedOut
            // stays false.
            Assert.False(failing.ExecAndWait(false));
            Assert.Equal(("oops", false), (failing.StdError.Trim(), failing.TimedOut));

            // sleep 30 with a 500 ms limit must end early with TimedOut set, well within 10 s.
            var slow = new CmdProcess { Command = "/bin/sleep", Arguments = "30", TimeoutInMilliSeconds = 500 };
            var watch = Stopwatch.StartNew();
            Assert.False(slow.ExecAndWait(false));
            Assert.True(slow.TimedOut);
            Assert.InRange(watch.Elapsed.TotalSeconds, 0, 10);

            // Started without waiting, the command's output is still collected when it ends.
            var started = Shell("yes | head -c 200000");
            // Exec returns at once; StdOutput stays null until the command ends, so it is polled
            // for up to 10 s.
            Assert.True(started.Exec(false));
            watch.Restart();
            while (started.StdOutput == null && watch.Elapsed.TotalSeconds < 10)
                System.Threading.Thread.Sleep(50);
            Assert.Equal(200_000, started.StdOutput?.Length);
        }

        [Fact]
        public async Task BroadcastReachesTheUnitAtTheSetTargetAndASilentAddressGivesNoReply()
        {
            // Broadcasting to the unit's own address reaches it directly; TimeoutMs bounds each
            // wait for replies.
            var discovery = new UnitUdpDiscovery { TimeoutMs = 1000, BroadcastAddress = IPAddress.Parse(UnitStandIn.Address) };
            var unit = DiscoveryInfoExtended.ParseFromG5ResponseString(Assert.Single(await discovery.Broadcast()));
            Assert.Equal("5300012345", unit.SerialNo);
            Assert.Empty(await discovery.UdpProbe(new[] { IPAddress.Parse("127.0.0.78") }));
        }
    }
}

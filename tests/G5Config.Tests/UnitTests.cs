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
            Assert.Equal(240, Info.GetVoltageAndFrequencyFromModelAndName(SfgFwm.PH6212_V230, "XYZ-240V-3P-08").Voltage);
            Assert.Equal(8, Info.GetNumMeterProbesForConfig(Info.GetDefaultConfigForSfg(SfgFwm.PH6212_V230)));
        }

        [Fact]
        public void DiscoveryReplyIsParsedOnlyWhenItIsAG5Reply()
        {
            var ip = IPAddress.Parse("127.0.0.2");
            var reply = "G5:G5-3P-08,12345,1F90,2.1,0,virtMeters:8,numElements:24,numPulseCounters:4,sfg1:3.2.1,sfg2:1.2.3-4,modbusAddr:255,mac:0021B6000001,link:up";
            var info = DiscoveryInfoExtended.ParseFromG5ResponseString(new DiscoveryInfo { RemoteIp = ip, Response = reply });
            Assert.Equal("12345", info.SerialNo);
            Assert.Equal(24, info.NumElements);
            Assert.Equal("1.2.3-4", info.LinuxServicesVersion);
            Assert.Equal(1, info.ModbusAddress);
            Assert.Equal("0021B6000001", info.Mac);
            Assert.Equal(ip, info.Ip);
            Assert.Null(DiscoveryInfoExtended.ParseFromG5ResponseString(new DiscoveryInfo { RemoteIp = ip, Response = "PH:6212,12345" }));
        }

        [Fact]
        public async Task BroadcastReachesTheUnitAtTheSetTargetAndASilentAddressGivesNoReply()
        {
            var discovery = new UnitUdpDiscovery { TimeoutMs = 1000, BroadcastAddress = IPAddress.Parse(UnitStandIn.Address) };
            var unit = DiscoveryInfoExtended.ParseFromG5ResponseString(Assert.Single(await discovery.Broadcast()));
            Assert.Equal("5300012345", unit.SerialNo);
            Assert.Empty(await discovery.UdpProbe(new[] { IPAddress.Parse("127.0.0.78") }));
        }
    }
}

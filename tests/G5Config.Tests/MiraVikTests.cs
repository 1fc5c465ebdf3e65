/*
 * Tests MiraVik.Configuration directly, with no form: UnitConfig.CreateNew, validation text, and
 * MetrologyChangeManager building meter points under the flexible and chip-aligned (NoFlex3P2P)
 * rules. NewLayout is the shared starting point; it builds a layout from module 0 with ABC phase
 * order. Other tests cover copies compared by the comparers, property change events for report
 * flags, and the feature lookups keyed by Linux services version or by JSON keys.
 */
using System.Collections.Generic;
using System.Linq;
using MiraVik.Configuration;
using Newtonsoft.Json;
using Xunit;
using static MiraVik.Configuration.MetrologyChangeManager;

namespace G5Config.Tests
{
    public class MiraVikTests
    {
        private static readonly PhaseSequence Abc = new PhaseSequence("ABC");

        /// <summary>
        /// Every group starts at module 0 and uses ABC order for its three-, two- and single-phase
        /// meter points; the manager is returned so tests can build more on the same configuration.
        /// </summary>
        private static MetrologyChangeManager NewLayout(int threePhase, int twoPhase, int singlePhase, int pulseCounters, ConfigRestriction restriction)
        {
            var manager = new MetrologyChangeManager(UnitConfig.CreateNew(), true);
            manager.BuildCircuits(total3PMps: threePhase, total2PMps: twoPhase, total1PMps: singlePhase, totalPcs: pulseCounters,
                startingModule: 0, seq1: Abc, seq2: Abc, seq3: Abc, restriction: restriction);
            return manager;
        }

        [Fact]
        public void CreateNewGivesAValidConfigurationWithFourModules()
        {
            var config = UnitConfig.CreateNew();

            Assert.True(config.ValidateConfig(), config.ValidationErrorsString);
            Assert.Equal(new int?[] { 0, 1, 2, 3 }, config.Modules.Select(m => m.ID));
            Assert.All(config.Modules, m => Assert.NotEqual(PartNumberType.Empty, m.ModuleType));
            // The interval must be one of 1, 5, 10, 15, 30 or 60.
            Assert.Contains(config.Interval, new int?[] { 1, 5, 10, 15, 30, 60 });
            Assert.NotNull(config.RegisterReportFlags.PeakVaDemand);
        }

        [Fact]
        public void ValidateConfigReportsDuplicateCircuitsAndAMissingSerial()
        {
            var config = NewLayout(0, 0, 1, 0, ConfigRestriction.None).Config;
            // The copied element reuses circuit 0 on module 0, which is shown as "Module 01
            // circuit 01".
            config.VirtualMeters.Add(new Meter { Name = "Copy", Element = new List<AnElement> { config.VirtualMeters[0].Element[0].Copy() } });
            config.UnitSerial = null;

            Assert.False(config.ValidateConfig());
            // Errors are listed after a header line; the header ends in "\n" while the errors are
            // joined with Environment.NewLine.
            Assert.Equal("The configuration has errors.\nThe configuration does not specify a serial number." + System.Environment.NewLine +
                         "Module 01 circuit 01 is used by more than one element (Meter 01, Copy).", config.ValidationErrorsString);
        }

        [Theory]
        [InlineData(ConfigRestriction.None)]
        [InlineData(ConfigRestriction.NoFlex3P2P)]
        public void BuildCircuitsGivesTheMeterPointsAskedFor(ConfigRestriction restriction)
        {
            var config = NewLayout(2, 3, 4, 5, restriction).Config;

            // 2, 3 and 4 meter points give element counts 3, 3, 2, 2, 2, 1, 1, 1, 1, the same
            // under either restriction.
            Assert.Equal(new[] { 3, 3, 2, 2, 2, 1, 1, 1, 1 }, config.VirtualMeters.Select(m => m.Element.Count));
            Assert.Equal(5, config.PulseCounters.Count);
            // Pulse counters always go on module 3, the pulse module of the default configuration.
            Assert.All(config.PulseCounters, pc => Assert.Equal(3, pc.Pulse_Module));
        }

        [Fact]
        public void SealingRulesAcceptChipAlignedLayoutsAndRejectMeterPointsAcrossChips()
        {
            // Two three-phase, three two-phase and four single-phase meter points built under
            // NoFlex3P2P all sit on chip boundaries.
            Assert.True(NewLayout(2, 3, 4, 0, ConfigRestriction.NoFlex3P2P).Config.IsValidNoFlex3P2PConfig);

            // A sealed build of 3P and 2P meters alone is announced; one asking for more 3P meters than free chips is refused whole.
            var sealedLayout = new MetrologyChangeManager(UnitConfig.CreateNew(), true);
            var changes = 0;
            sealedLayout.MetrologyChange += (sender, e) => changes++;
            sealedLayout.BuildCircuits(1, 1, 0, 0, 0, Abc, Abc, Abc, ConfigRestriction.NoFlex3P2P);
            // One build call raises a single MetrologyChange, however many meter points it adds.
            Assert.Equal(1, changes);
            Assert.Throws<MetrologyConfigurationException>(() => sealedLayout.BuildCircuits(sealedLayout.NumSealedThreePhaseMeterPointsAvailableToConfigure + 1, 0, 0, 0, 0, Abc, Abc, Abc, ConfigRestriction.NoFlex3P2P));
            // The refused build adds nothing, so only the two meter points from the first build
            // remain.
            Assert.Equal(2, sealedLayout.Config.VirtualMeters.Count);

            // Flex placement packs circuits: the 1P takes circuit 0, so the 3P gets circuits 1-3 (chips 0 and 1).
            var manager = NewLayout(0, 0, 1, 0, ConfigRestriction.None);
            manager.BuildCircuits(1, 0, 0, 0, 0, Abc, Abc, Abc);

            Assert.False(manager.Config.IsValidNoFlex3P2PConfig);
            // Only the three-phase meter point crosses chips, and it is reported by name.
            Assert.Equal("Meter 02", manager.Config.GetInvalid3P2PMeterPoints());
        }

        [Fact]
        public void AConfigurationWithoutMeterListsHasEveryCircuitAndChipFree()
        {
            var config = UnitConfig.CreateNew();
            // Null lists are treated as empty, so no circuit or chip is in use.
            config.VirtualMeters = null;
            config.PulseCounters = null;
            var manager = new MetrologyChangeManager(config, true);

            // Each count is 12, the size of one module.
            Assert.Equal(12, manager.CtModule1ElementsRemaining);
            Assert.Equal(12, manager.PulseModule4CircuitsRemaining);
            Assert.Equal(12, manager.NumSealedThreePhaseMeterPointsAvailableToConfigure);
            Assert.Equal(12, manager.NumSealedTwoPhaseMeterPointsAvailableToConfigure);
        }

        [Fact]
        public void ComparersFindEqualCopiesAndAMeterKeepsItsOwnElementList()
        {
            var config = NewLayout(1, 0, 0, 0, ConfigRestriction.None).Config;
            var report = new Report { Id = "r1", Remote_Host = "reports.example", Port = 21, Method = 2 };
            // The JSON round trip gives a separate Report object with equal fields.
            var reportCopy = JsonConvert.DeserializeObject<Report>(JsonConvert.SerializeObject(report));
            Assert.Single(new[] { report, reportCopy }.Distinct(new ReportComparer()));
            Assert.Single(new[] { config.Modules[0], config.Modules[0].Copy() }.Distinct(new ModuleComparer()));

            var meter = config.VirtualMeters[0];
            // Assigning a meter's own list back to it must not empty it.
            meter.Element = meter.Element;
            Assert.Equal(3, meter.Element.Count);
        }

        [Fact]
        public void ReportFlagChangesAreRaisedOnTheConfigurationUnderTheFlagName()
        {
            var config = UnitConfig.CreateNew();
            var raised = new List<string>();
            config.PropertyChanged += (sender, e) => raised.Add(e.PropertyName);

            // A change on a nested flag is raised by the configuration under the flag's name.
            config.RegisterReportFlags.PeakVaDemand.Checked = true;

            Assert.Equal(new[] { "PeakVaDemand" }, raised);
        }

        [Fact]
        public void LinuxFeaturesAnswerByServicesVersion()
        {
            var wifi = UnitConfig.LinuxSupportedFeatures[UnitConfig.LinuxFeature.Wifi];

            Assert.True(wifi("1.1.7.2"));
            Assert.False(wifi("1.1.6.6"));
            Assert.True(wifi(string.Empty)); // no unit connected
            Assert.False(UnitConfig.LinuxSupportedFeatures[UnitConfig.LinuxFeature.Syslog]("0.1.0.43"));
        }

        [Fact]
        public void ConfigurableOptionsFollowTheKeysTheUnitSends()
        {
            var config = UnitConfig.CreateNew();
            Assert.False(config.IsSupportedFeature(UnitConfig.ConfigurableOption.PhaseCompensation));

            // A configuration read from JSON that has a Phase_Comp key counts as supporting phase
            // compensation, whatever the value.
            config = JsonConvert.DeserializeObject<UnitConfig>("{\"Phase_Comp\": 0}");

            Assert.True(UnitConfig.SupportedFeatures[UnitConfig.ConfigurableOption.PhaseCompensation](config));
        }
    }
}

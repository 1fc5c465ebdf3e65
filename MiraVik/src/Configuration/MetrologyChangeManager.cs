/*
 * Builds and reports the metering layout of a unit configuration. It turns requested counts of
 * three-phase, two-phase and single-phase meter points and of pulse counters into Meter and
 * PulseCounter entries on Config, and it works out how much capacity is left. BuildCircuits picks
 * one of two allocators. The chip-based one gives each 3P or 2P point the circuits of one
 * measurement chip and passes 1P points and pulse counters on to the flex one. The flex one fills
 * free circuits in order across modules. GetEnergyModuleChips turns the electricity modules into
 * chip lists, which the chip allocator and the sealing availability properties filter against
 * elements already placed. Each allocator backs up the meter and pulse lists, restores them on any
 * exception and raises MetrologyChange only after Config.ValidateCircuits succeeds.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace MiraVik.Configuration
{
    /// <summary>
    /// Every count and allocation here reads Config live, so the figures change as soon as Config's
    /// meter or pulse lists change. Capacity is taken as 12 circuits per CT module and 12 pulse
    /// inputs per pulse module.
    /// </summary>
    public class MetrologyChangeManager
    {
        #region data

        private int _pulseCountersUsed;

        #endregion

        #region constructor

        /// <summary>
        /// ModuleConfig is built from the same config, so both describe one unit from the start.
        /// Keep them in step if Config is replaced.
        /// </summary>
        public MetrologyChangeManager(UnitConfig config, bool allowAllConfigItems)
        {
            Config = config;
            AllowRestrictedProperties = allowAllConfigItems;
            ModuleConfig = new ModuleConfig(config);
        }

        #endregion

        #region events

        /// <summary>
        /// Raised when the metrology has had a change applied to it.
        /// </summary>
        public event EventHandler MetrologyChange;

        #endregion

        #region public methods

        /// <summary>
        /// In the event that a configuration requires a restart the hardware will be asked
        /// what the configuration is. We don't want to compare the part numbers in the
        /// current configuration against those in the restart config. Further, it's always
        /// possible that a new module went in and couldn't be configured. This method will
        /// update the current configuration with modules and part numbers from the new config
        /// so as to avoid that.
        /// </summary>
        /// <param name="config">The config loaded after the reboot whose module config and part info we want to apply to our current configuration.</param>
        public void RevertHardwareSpecificConfigsTo(UnitConfig config)
        {
            // Only the hardware identity fields are taken from the new config. VirtualMeters,
            // PulseCounters and every field not assigned here keep their current values.
            Config.Modules = config.Modules;
            Config.UnitSerial = config.UnitSerial;
            Config.MAC_Addresses = config.MAC_Addresses;
            Config.Build = config.Build;
            Config.Firmware = config.Firmware;
            Config.Comms_Module = config.Comms_Module;
            Config.Modules = config.Modules;
            Config.ModelNum = config.ModelNum;
            Config.ModelPrefix = config.ModelPrefix;
            Config.ModelSuffix = config.ModelSuffix;
            Config.MarketNum = config.MarketNum;
            Config.MarketRev = config.MarketRev;
            Config.Config_Rev = config.Config_Rev;
            // The new view is built from the passed config rather than from Config, so module
            // capacity and pulse module lists now follow the hardware reported after the restart.
            ModuleConfig = new ModuleConfig(config);
        }

        public bool IsRestrictedTo3P16_2P16And1Px { get; set; }

        /// <summary>
        /// Tells the subscribers (the controls bound to Config) that the metrology details changed, so they read
        /// them again before the configuration is saved or sent. Without force nothing is raised.
        /// </summary>
        public Task NotifyMetrologyDetailsChanged(bool force)
        {
            // With force false this only returns a completed task. Nothing is awaited in either
            // case, so the returned Task is already finished when the caller gets it.
            if (force)
                MetrologyChange?.Invoke(this, EventArgs.Empty);
            return Task.CompletedTask;
        }

        #endregion

        #region public properties

        /// <summary>
        /// Provides a "view" into all of the added modules and relevant configuration information.
        /// </summary>
        public ModuleConfig ModuleConfig { get; protected set; }

        /// <summary>
        /// Circuits of each chip on a standard CT module. Chip n owns circuits 3n to 3n+2; for
        /// example, chip 2 owns 6, 7 and 8. A chip-based 3P meter point takes all three circuits of
        /// one chip.
        /// </summary>
        public readonly int[][] ChipCircuits = new[]
        {
            new[] { 0,1,2 },
            new[] { 3,4,5 },
            new[] { 6,7,8 },
            new[] { 9,10,11 }
        };

        /// <summary>
        /// Circuit pairs of each chip on a 2P6 module. Chip n owns circuits 2n and 2n+1; for
        /// example, chip 4 owns 8 and 9. Six chips times two circuits covers the same 12 circuits
        /// as a standard module.
        /// </summary>
        public readonly int[][] Chip2P6Circuits = new[]
        {
            new[] { 0,1 },
            new[] { 2,3 },
            new[] { 4,5 },
            new[] { 6,7 },
            new[] { 8,9 },
            new[] { 10,11 }
        };

        /// <summary>
        /// The current configuration of the unit.
        /// </summary>
        public UnitConfig Config { get; protected set; }

        /// <summary>
        /// Determines what items restricted properties will be allowed.
        /// </summary>
        public bool AllowRestrictedProperties { get; protected set; }

        /// <summary>
        /// This is null when VirtualMeters is null. The properties that count from it use null
        /// propagation for that reason, and count no elements then.
        /// </summary>
        public List<AnElement> ConfiguredElements => Config.VirtualMeters?.SelectMany(vm => vm.Element).ToList();

        #region CT modules fullness and availability

        /// <summary>
        /// The elements are recounted by module index on every read, in a list built fresh each
        /// time. With no meters, the null count compared with 12 gives false rather than throwing.
        /// </summary>
        public bool CtModule1IsFull => ConfiguredElements?.Count(e => e.Module == 0) == 12;
        /// <summary>
        /// Twelve circuits minus the elements on module index 0, where a null meter list counts as
        /// zero. For example, 9 elements on module 0 leaves 3.
        /// </summary>
        public int CtModule1ElementsRemaining => 12 - (ConfiguredElements?.Count(e => e.Module == 0) ?? 0);

        /// <summary>
        /// Same test and arithmetic as module 1, applied to module index 1. Modules 3 and 4 below
        /// use indexes 2 and 3.
        /// </summary>
        public bool CtModule2IsFull => ConfiguredElements?.Count(e => e.Module == 1) == 12;
        public int CtModule2ElementsRemaining => 12 - (ConfiguredElements?.Count(e => e.Module == 1) ?? 0);

        public bool CtModule3IsFull => ConfiguredElements?.Count(e => e.Module == 2) == 12;
        public int CtModule3ElementsRemaining => 12 - (ConfiguredElements?.Count(e => e.Module == 2) ?? 0);

        public bool CtModule4IsFull => ConfiguredElements?.Count(e => e.Module == 3) == 12;
        public int CtModule4ElementsRemaining => 12 - (ConfiguredElements?.Count(e => e.Module == 3) ?? 0);

        #endregion

        #region pulse modules fullness and availability

        /// <summary>
        /// Pulse counters are counted by their Pulse_Module index against 12 inputs. A null
        /// PulseCounters list makes the comparison false.
        /// </summary>
        public bool PulseModule1IsFull => Config.PulseCounters?.Count(pc => pc.Pulse_Module == 0) == 12;
        /// <summary>
        /// For example, 4 counters on pulse module 0 leaves 8. A null list counts as zero used,
        /// giving 12.
        /// </summary>
        public int PulseModule1CircuitsRemaining => 12 - (Config.PulseCounters?.Count(pc => pc.Pulse_Module == 0) ?? 0);

        public bool PulseModule2IsFull => Config.PulseCounters?.Count(pc => pc.Pulse_Module == 1) == 12;
        public int PulseModule2CircuitsRemaining => 12 - (Config.PulseCounters?.Count(pc => pc.Pulse_Module == 1) ?? 0);

        public bool PulseModule3IsFull => Config.PulseCounters?.Count(pc => pc.Pulse_Module == 2) == 12;
        public int PulseModule3CircuitsRemaining => 12 - (Config.PulseCounters?.Count(pc => pc.Pulse_Module == 2) ?? 0);

        public bool PulseModule4IsFull => Config.PulseCounters?.Count(pc => pc.Pulse_Module == 3) == 12;
        public int PulseModule4CircuitsRemaining => 12 - (Config.PulseCounters?.Count(pc => pc.Pulse_Module == 3) ?? 0);

        #endregion

        /// <summary>
        /// Counts meter points, not elements, so a 3P point counts once here but three times in
        /// NumElementsUsedInCurrentConfiguration.
        /// </summary>
        public int NumTotalVirtualMeters => Config.VirtualMeters?.Count ?? 0;

        /// <summary>
        /// The total number of elements that all inserted AFE modules provide.
        /// </summary>
        /// <remarks>The max that this may be is 12 per CT module.</remarks>
        public int NumTotalElementsProvided => ModuleConfig.NumTotalElementsSuppliedByModules;

        /// <summary>
        /// Drops a chip as soon as any configured element sits on its module and chip, so a chip
        /// holding one 1P element is no longer offered for 3P. Except is set-based and matches
        /// chips through EnergyModuleChip.Equals.
        /// </summary>
        public List<EnergyModuleChip> ChipsAvailableForSealingFor3P
        {
            get
            {
                var energyModules = Config.Modules.Where(m => PartsData.ElectricityModulePartNumbers.Contains(m.Part)).ToList();
                var usedElements = ConfiguredElements ?? new List<AnElement>();
                var chips = GetEnergyModuleChips(energyModules);
                return chips.Chips3P.Except(chips.Chips3P.Where(c =>
                    usedElements.Any(el => el.Module == c.Module && Config.GetElementChip(el) == c.Chip))).ToList();
            }
        }

        /// <summary>
        /// A 2P6 chip is offered only while it holds no elements, because its two circuits form one
        /// pair. A standard chip is offered while at most one of its three circuits is used, since
        /// a 2P point needs two. For example, a standard chip with one 1P element is still offered;
        /// one with two elements is not.
        /// </summary>
        public List<EnergyModuleChip> ChipsAvailableForSealingFor2P
        {
            get
            {
                var energyModules = Config.Modules.Where(m => PartsData.ElectricityModulePartNumbers.Contains(m.Part)).ToList();
                var usedElements = ConfiguredElements ?? new List<AnElement>();
                var chips = GetEnergyModuleChips(energyModules);
                return chips.Chips2P.Except(chips.Chips2P.Where(c => c.Restriction.HasFlag(ModuleRestriction.TwoP6Addressing)
                                                                                        ? usedElements.Any(el => Config.GetElementChip(el) == c.Chip && el.Module == c.Module)
                                                                                        : usedElements.Count(el => Config.GetElementChip(el) == c.Chip && el.Module == c.Module) > 1)).ToList();
            }
        }

        /// <summary>
        /// The total number of 3P meter points that can be added in sealing mode.
        /// </summary>
        public int NumSealedThreePhaseMeterPointsAvailableToConfigure
        {
            // Each read rebuilds the module filter, chip lists and element list, so this follows
            // Config exactly but costs a full recount.
            get { return ChipsAvailableForSealingFor3P.Count; }
        }

        /// <summary>
        /// The total number of 2P meter points that can be added in sealing mode.
        /// </summary>
        public int NumSealedTwoPhaseMeterPointsAvailableToConfigure
        {
            get { return ChipsAvailableForSealingFor2P.Count; }
        }
        /// <summary>
        /// Gives the total number of elements available to be configured at a time.
        /// </summary>
        public int NumElementsAvailableToConfigure
        {
            // Elements supplied by all inserted modules minus those already placed. For example,
            // 24 supplied and 20 used gives 4.
            get { return ModuleConfig.NumTotalElementsSuppliedByModules - NumElementsUsedInCurrentConfiguration; }
        }

        /// <summary>
        /// Provides a currently running tally of the total number of elements already used in the current configuration.
        /// </summary>
        public int NumElementsUsedInCurrentConfiguration
        {
            // Sums the element counts of every meter point, so a 3P point adds 3. A null Config or
            // meter list gives 0.
            get { return Config?.VirtualMeters?.Sum(mp => mp.Element.Count) ?? 0; }
        }

        public int NumTotalPulseCountersProvided => ModuleConfig.NumTotalPulseCountersSuppliedByModules;

        public int NumPulseCountersUsedInCurrentConfiguration => Config?.PulseCounters?.Count ?? 0;

        /// <summary>
        /// FlexBuildCircuits compares a pulse counter request against this figure before adding any
        /// counters.
        /// </summary>
        public int NumPulseCountersAvailableToConfigure => ModuleConfig.NumTotalPulseCountersSuppliedByModules - NumPulseCountersUsedInCurrentConfiguration;

        /// <summary>
        /// Meter points are classed by element count alone: three elements counts as 3P, two as 2P
        /// and one as 1P.
        /// </summary>
        public int NumThreePhaseMpsInCurrentConfiguration => Config.VirtualMeters?.Count(vm => vm.Element.Count == 3) ?? 0;

        public int NumTwoPhaseMpsInCurrentConfiguration => Config.VirtualMeters?.Count(vm => vm.Element.Count == 2) ?? 0;

        public int NumSinglePhaseMpsInCurrentConfiguration => Config.VirtualMeters?.Count(vm => vm.Element.Count == 1) ?? 0;

        public int NumMpsUsedInCurrentConfiguration => Config?.VirtualMeters?.Count ?? 0;

        #endregion

        #region public methods

        /// <summary>
        /// Only the NoFlex3P2P bit decides the route. Any other flags travel on unchanged, where
        /// No1POn2P6 is read by the flex path. startingModule is an index into Config.Modules and
        /// picks where allocation begins.
        /// </summary>
        public void BuildCircuits(int total3PMps,
                                  int total2PMps,
                                  int total1PMps,
                                  int totalPcs,
                                  int startingModule,
                                  PhaseSequence seq1,
                                  PhaseSequence seq2,
                                  PhaseSequence seq3,
                                  ConfigRestriction restriction = ConfigRestriction.None)
        {
            // A bitwise test, so a combined value such as NoFlex3P2P | No1POn2P6 (3) still takes
            // the chip-based route.
            if ((restriction & ConfigRestriction.NoFlex3P2P) != 0)
            {
                NoFlex3P162P16BuildCircuits(total3PMps,
                    total2PMps,
                    total1PMps,
                    totalPcs,
                    startingModule,
                    seq1,
                    seq2,
                    seq3,
                    restriction);
            }
            else
            {
                FlexBuildCircuits(total3PMps, total2PMps, total1PMps, totalPcs,
                    startingModule, seq1, seq2, seq3, restriction);
            }
        }

        /// <summary>
        /// Chip-based allocation. Each 3P point takes all three circuits of one free standard chip,
        /// and each 2P point takes two circuits of one chip, in rotated module order. Any 1P points
        /// and pulse counters are then passed to FlexBuildCircuits, which validates and raises the
        /// event for the whole result. Otherwise validation and the event happen here, with null
        /// event arguments.
        /// </summary>
        private void NoFlex3P162P16BuildCircuits(int total3PMps,
                                                 int total2PMps,
                                                 int total1PMps,
                                                 int totalPcs,
                                                 int startingModule,
                                                 PhaseSequence seq1,
                                                 PhaseSequence seq2,
                                                 PhaseSequence seq3,
                                                 ConfigRestriction restriction = ConfigRestriction.None)
        {
            // Null lists become empty ones first, so the backups and counts below never see null.
            // A restore after failure therefore leaves empty lists rather than null.
            if (Config.VirtualMeters == null)
                Config.VirtualMeters = new List<Meter>();
            if (Config.PulseCounters == null)
                Config.PulseCounters = new List<PulseCounter>();

            // back up existing meters and pulses
            var backupMeters = Config.VirtualMeters.Select(m => m).ToList();
            // The backups copy the lists but share the Meter and PulseCounter objects. The catch
            // swaps these lists back in, so meters and counters added during a failed call
            // disappear.
            var backupPulses = Config.PulseCounters.Select(p => p).ToList();

            try
            {
                // Demand is weighted by phase count; for example, 2 3P, 1 2P and 1 1P need 9
                // elements. With no meter points requested, the chip block is skipped and only the
                // pulse path below can run.
                if ((total3PMps * 3) + (total2PMps * 2) + total1PMps > 0)
                {
                    // Modules are sorted by ID, the left-to-right order that GetEnergyModuleChips
                    // expects.
                    var electricityModules = Config.Modules.Where(m => PartsData.ElectricityModulePartNumbers.Contains(m.Part)).OrderBy(m => m.ID).ToList();

                    // startingModule indexes Config.Modules, not the filtered list. IndexOf finds
                    // that same object in the filtered list, or gives -1 if it is not an
                    // electricity module.
                    var firstCtModule = Config.Modules[startingModule];
                    var firstCtModuleIndex = electricityModules.IndexOf(firstCtModule);
                    // For example, modules [A, B, C, D] with C chosen become [C, D, A, B]. With
                    // -1, Take yields nothing and Skip yields everything, so the list stays as it
                    // was.
                    if (firstCtModuleIndex != 0)
                    {
                        // If the chosen module's index is not first, rotate the set such that the chosen module is first (but do not switch module order)
                        var beforeStart = electricityModules.Take(firstCtModuleIndex);
                        electricityModules =
                            electricityModules.Skip(firstCtModuleIndex).Take(electricityModules.Count - (firstCtModuleIndex)).ToList();
                        electricityModules.AddRange(beforeStart);
                    }

                    // Chips come out in the rotated module order, so the first free chip taken
                    // below lies on the chosen module if it has one.
                    var availableChips = GetEnergyModuleChips(electricityModules);

                    var available2PChips = availableChips.Chips2P;
                    var available3PChips = availableChips.Chips3P;

                    // A negative Module marks a module whose ID was null, since
                    // GetEnergyModuleChips stores -1 for it.
                    if (available3PChips.Any(c => c.Module < 0) || available2PChips.Any(c => c.Module < 0))
                    {
                        throw new MetrologyConfigurationException("Module error due to invalid index. Please report this software error.");
                    }

                    // Not null here, because VirtualMeters was made non-null above.
                    var usedElements = ConfiguredElements;
                    // A chip qualifies for 3P only if none of its circuits are in use, judged by
                    // the chip that Config.GetElementChip reports for each existing element on the
                    // same module.
                    var chips = available3PChips.ToList().Except(available3PChips.Where(c =>
                        usedElements.Any(el => el.Module == c.Module && Config.GetElementChip(el) == c.Chip))).ToList();

                    // Names continue from the current meter count and are padded to two digits;
                    // for example, with 6 meters the next is "Meter 07".
                    var nextMeterNumber = Config.VirtualMeters.Count + 1;

                    // As the 2P check further down, the 3P check rejects any shortfall of free
                    // chips.
                    if (chips.Count() < total3PMps)
                        throw new MetrologyConfigurationException($"There is no room available to configure {total3PMps} 3P meter point(s) in a sealing configuration.");

                    // create 3P meters
                    while (total3PMps > 0 && chips.Count > 0)
                    {
                        // Select the first available chip
                        var chip = chips.FirstOrDefault();

                        if (chip == null)
                            throw new MetrologyConfigurationException("Available modules do not accomodate more 3P meters.");

                        var newMeter = new Meter
                        {
                            Element = new List<AnElement>
                            {
                                new AnElement
                                {
                                    // Every element gets Current 200 and Reference 0. Its phase is
                                    // the next value from seq3, so the sequence advances three
                                    // steps per 3P point.
                                    Module = chip.Module,
                                    Circuit = ChipCircuits[chip.Chip][0],
                                    Current = 200,
                                    Reference = 0,
                                    Phase = seq3.NextInt()
                                },
                                new AnElement
                                {
                                    Module = chip.Module,
                                    Circuit = ChipCircuits[chip.Chip][1],
                                    Current = 200,
                                    Reference = 0,
                                    Phase = seq3.NextInt()
                                },
                                new AnElement
                                {
                                    Module = chip.Module,
                                    Circuit = ChipCircuits[chip.Chip][2],
                                    Current = 200,
                                    Reference = 0,
                                    Phase = seq3.NextInt()
                                }
                            },
                            Name = $"Meter {nextMeterNumber++:00}"
                        };

                        // Removing the used chip keeps two 3P points in this call from sharing it.
                        // The chip's elements only show in ConfiguredElements once the meter is
                        // added.
                        total3PMps--;
                        Config.VirtualMeters.Add(newMeter);
                        chips.Remove(chip);
                    }

                    // create 2P meters
                    usedElements = ConfiguredElements;
                    // Element use is re-read so chips just filled by 3P points drop out. Standard
                    // chips sit in both chip lists as the same objects, which is why this filter
                    // catches them.
                    var chips2P = available2PChips.Except(available2PChips.Where(c =>
                        c.Restriction.HasFlag(ModuleRestriction.TwoP6Addressing)
                            ? usedElements.Any(el => Config.GetElementChip(el) == c.Chip && el.Module == c.Module)
                            : usedElements.Count(el => Config.GetElementChip(el) == c.Chip && el.Module == c.Module) > 1)).ToList();

                    // The message reports how many 2P chips are free. Throwing here also undoes
                    // any 3P points added above, through the catch.
                    if (chips2P.Count() < total2PMps)
                        throw new MetrologyConfigurationException($"Only enough room for {chips2P.Count()} new 2P meter point(s) in a sealing configuration.");
                    while (total2PMps > 0 && chips2P.Count > 0)
                    {
                        // Select the first available chip
                        var chip = chips2P.FirstOrDefault();

                        if (chip == null)
                            throw new MetrologyConfigurationException("Available modules do not accomodate more 2P meters.");

                        int circuitA, circuitB;

                        // A 2P6 chip takes its fixed pair. A standard chip takes its two lowest
                        // unused circuits; for example, chip 1 with circuit 4 in use gives 3 and
                        // 5.
                        if (chip.Restriction.HasFlag(ModuleRestriction.TwoP6Addressing))
                        {
                            circuitA = Chip2P6Circuits[chip.Chip][0];
                            circuitB = Chip2P6Circuits[chip.Chip][1];
                        }
                        else
                        {
                            // usedElements was read before this loop, so 2P points added in it are
                            // not seen here. Each chip is still used only once, because it is
                            // removed after use.
                            var chipCircuitsUsed = usedElements.Where(el => el.Module == chip.Module && Config.GetElementChip(el) == chip.Chip).Select(el => el.Circuit)
                                                               .ToArray();
                            var unused = ChipCircuits[chip.Chip].Where(c => !chipCircuitsUsed.Contains(c)).ToArray();
                            circuitA = unused[0];
                            circuitB = unused[1];
                        }

                        var newMeter = new Meter
                        {
                            Element = new List<AnElement>
                            {
                                new AnElement
                                {
                                    Module = chip.Module,
                                    Circuit = circuitA,
                                    Current = 200,
                                    Reference = 0,
                                    Phase = seq2.NextInt()
                                },
                                new AnElement
                                {
                                    Module = chip.Module,
                                    Circuit = circuitB,
                                    Current = 200,
                                    Reference = 0,
                                    Phase = seq2.NextInt()
                                }
                            },
                            Name = $"Meter {nextMeterNumber++:00}"
                        };

                        total2PMps--;

                        Config.VirtualMeters.Add(newMeter);
                        // Removal keeps a later iteration from placing a second 2P point on this
                        // chip.
                        chips2P.Remove(chip);
                    }
                }

                // Use old Flex configuration if 1P MPs need to be added or there are Pulse Counters to be added
                if (total1PMps > 0 || totalPcs > 0)
                    FlexBuildCircuits(0, 0, total1PMps, totalPcs, startingModule, seq1, seq2, seq3, restriction);
                else if (!Config.ValidateCircuits())
                    throw new MetrologyConfigurationException(Config.ValidationErrorsString);
                else
                    MetrologyChange?.Invoke(this, null);
            }
            catch (Exception)
            {
                // FlexBuildCircuits keeps its own backup, which includes the 3P and 2P points
                // added here. If it fails, it restores that backup and rethrows, and this catch
                // then restores the state from before this call.
                Config.VirtualMeters = backupMeters;
                Config.PulseCounters = backupPulses;
                throw;
            }
        }

        /// <summary>
        /// Identifies one measurement chip by module ID and chip index. It carries the part number
        /// and restriction flags so the allocators can tell 2P6 chips from standard ones.
        /// </summary>
        public class EnergyModuleChip : IEquatable<EnergyModuleChip>
        {
            public int Module { get; set; }
            public int Chip { get; set; }
            public string PartNumber { get; set; }

            public ModuleRestriction Restriction { get; set; }

            /// <summary>
            /// Equal only when module, chip, part number and restriction all match. The Except
            /// calls in the availability queries rely on this.
            /// </summary>
            public bool Equals(EnergyModuleChip other)
            {
                if (other == null)
                    return false;
                if (ReferenceEquals(this, other))
                {
                    return true;
                }
                return Module == other.Module && Chip == other.Chip && PartNumber == other.PartNumber && Restriction == other.Restriction;
            }

            public override bool Equals(object obj)
            {
                if (obj == null)
                    return false;
                if (ReferenceEquals(this, obj))
                {
                    return true;
                }
                if (obj.GetType() != GetType())
                {
                    return false;
                }
                return Equals((EnergyModuleChip)obj);
            }

            /// <summary>
            /// The hash uses Module and Chip only. Chips that are equal under Equals share both
            /// fields, so they share a hash. unchecked lets the multiplication wrap instead of
            /// throwing in a checked context.
            /// </summary>
            public override int GetHashCode()
            {
                unchecked
                {
                    return (Module * 397) ^ Chip;
                }
            }
        }

        /// <summary>
        /// Holds both chip lists from one pass. A 2P6 module's chips appear only in Chips2P.
        /// </summary>
        public struct Chips3P2P
        {
            public List<EnergyModuleChip> Chips2P;
            public List<EnergyModuleChip> Chips3P;
        }

        /// <summary>
        /// NoFlex3P2P selects the chip-based allocator. No1POn2P6 keeps 1P points off 2P6 modules
        /// in a sealing configuration.
        /// </summary>
        [Flags]
        public enum ConfigRestriction
        {
            None,
            NoFlex3P2P = 0b1,
            No1POn2P6 = 0b10
        }

        /// <summary>
        /// 2P6 chips carry both flags; standard chips carry None. The 2P filters and circuit choice
        /// test TwoP6Addressing.
        /// </summary>
        [Flags]
        public enum ModuleRestriction
        {
            None,
            No3PMeters = 0b1,
            TwoP6Addressing = 0b10
        }

        /// <summary>
        /// Works in the order of the input list, so callers pass modules already sorted or rotated.
        /// A 2P6 module gives six chips for 2P only; any other module gives four chips for both 3P
        /// and 2P. Each chip index lines up with Chip2P6Circuits or ChipCircuits respectively.
        /// </summary>
        private static Chips3P2P GetEnergyModuleChips(List<Module> energyModules)
        {
            var chip2Pdrivers = new List<EnergyModuleChip>();
            var chip3Pdrivers = new List<EnergyModuleChip>();

            // this assumes that the modules have already been physically ordered from left to right so that indexing
            // them from low to high is in physical left to right order. An order is necessary to determine matching
            // across modules for electricity metrology.
            foreach (var module in energyModules)
            {
                if (PartsData.Electricity2p6ModulePartNumbers.Contains(module.Part))
                {
                    var chips = new[]
                    {
                        new EnergyModuleChip
                        {
                            // A null module ID becomes -1, which the chip-based allocator rejects
                            // with an exception.
                            Module = module.ID ?? -1,
                            Chip = 0,
                            PartNumber = module.Part,
                            Restriction = ModuleRestriction.No3PMeters | ModuleRestriction.TwoP6Addressing
                        },
                        new EnergyModuleChip
                        {
                            Module = module.ID ?? -1,
                            Chip = 1,
                            PartNumber = module.Part,
                            Restriction = ModuleRestriction.No3PMeters | ModuleRestriction.TwoP6Addressing
                        },
                        new EnergyModuleChip
                        {
                            Module = module.ID ?? -1,
                            Chip = 2,
                            PartNumber = module.Part,
                            Restriction = ModuleRestriction.No3PMeters | ModuleRestriction.TwoP6Addressing
                        },
                        new EnergyModuleChip
                        {
                            Module = module.ID ?? -1,
                            Chip = 3,
                            PartNumber = module.Part,
                            Restriction = ModuleRestriction.No3PMeters | ModuleRestriction.TwoP6Addressing
                        },
                        new EnergyModuleChip
                        {
                            Module = module.ID ?? -1,
                            Chip = 4,
                            PartNumber = module.Part,
                            Restriction = ModuleRestriction.No3PMeters | ModuleRestriction.TwoP6Addressing
                        },
                        new EnergyModuleChip
                        {
                            Module = module.ID ?? -1,
                            Chip = 5,
                            PartNumber = module.Part,
                            Restriction = ModuleRestriction.No3PMeters | ModuleRestriction.TwoP6Addressing
                        }
                    };
                    chip2Pdrivers.AddRange(chips);
                }
                else
                {
                    var chips = new[]
                    {
                        new EnergyModuleChip
                        {
                            Module = module.ID ?? -1,
                            Chip = 0,
                            PartNumber = module.Part
                        },
                        new EnergyModuleChip
                        {
                            Module = module.ID ?? -1,
                            Chip = 1,
                            PartNumber = module.Part
                        },
                        new EnergyModuleChip
                        {
                            Module = module.ID ?? -1,
                            Chip = 2,
                            PartNumber = module.Part
                        },
                        new EnergyModuleChip
                        {
                            Module = module.ID ?? -1,
                            Chip = 3,
                            PartNumber = module.Part
                        }
                    };
                    chip3Pdrivers.AddRange(chips);
                    // The same instances go into both lists, so the 2P list holds exactly the
                    // standard chips of the 3P list plus any 2P6 chips.
                    chip2Pdrivers.AddRange(chips);
                }
            }

            return new Chips3P2P { Chips2P = chip2Pdrivers, Chips3P = chip3Pdrivers };
        }

        /// <summary>
        /// Adds new meter points while using flex metrology.
        /// </summary>
        /// <param name="total3PMps">The total number of 3P meter points to create.</param>
        /// <param name="total2PMps">The total number of 2P meter points to create.</param>
        /// <param name="total1PMps">The total number of 1P meter points to create.</param>
        /// <param name="totalPcs">The total number of pulse counters to create.</param>
        /// <param name="startingModule">0-based index of the module where circuits should begin. Circuits are fully created on a per-module basis rather than dividing up the available across modules.</param>
        /// <param name="seq1">The first share phase sequence to use as the new meter points are created.</param>
        /// <param name="seq2">The second share phase sequence to use as the new meter points are created.</param>
        /// <param name="seq3">The third share phase sequence to use as the new meter points are created.</param>
        /// <param name="restriction">Restriction flags that modify the behavior of the circuit build.</param>
        private void FlexBuildCircuits(int total3PMps,
                                       int total2PMps,
                                       int total1PMps,
                                       int totalPcs,
                                       int startingModule,
                                       PhaseSequence seq1,
                                       PhaseSequence seq2,
                                       PhaseSequence seq3,
                                       ConfigRestriction restriction = ConfigRestriction.None)
        {
            // Same null handling as in the chip-based path, so backups and counts never see null.
            if (Config.VirtualMeters == null)
                Config.VirtualMeters = new List<Meter>();
            if (Config.PulseCounters == null)
                Config.PulseCounters = new List<PulseCounter>();

            // back up existing meters and pulses
            var backupMeters = Config.VirtualMeters.Select(m => m).ToList();
            var backupPulses = Config.PulseCounters.Select(p => p).ToList();
            // A snapshot taken before any meter is added here. elementsUsedForModule counts from
            // it, so the free-space figures below exclude points this call adds.
            var allElements = Config.VirtualMeters.SelectMany(vm => vm.Element).ToList();
            // A module with a null ID is counted as module 0.
            Func<int, int> elementsUsedForModule = i => allElements.Count(e => e.Module == i);

            try
            {
                // For example, 1 3P and 4 1P points need 7 elements.
                var totalMps = (total3PMps * 3) + (total2PMps * 2) + total1PMps;

                if (totalMps > 0)
                {
                    // Need an element for each configured MP
                    var electricityModules = Config
                                            .Modules
                                            .Where(m => PartsData.ElectricityModulePartNumbers.Contains(m.Part))
                                            .Where(m => elementsUsedForModule(m.ID ?? 0) < 12)
                                            .OrderBy(m => m.ID)
                                            .ToList();

                    // A 2P6 module with free circuits blocks any 3P or 2P request in this path. 1P
                    // points and pulse counters still proceed.
                    if (electricityModules.Any(m => PartsData.Electricity2p6ModulePartNumbers.Contains(m.Part)))
                    {
                        if (total3PMps > 0 || total2PMps > 0)
                            throw new MetrologyConfigurationException("Flex configuration may not be used with 2P6 modules.");
                    }

                    // If the chosen module was filtered out, because it is full or not an
                    // electricity module, IndexOf gives -1 and the rotation below leaves the list
                    // unchanged.
                    var firstCtModule = Config.Modules[startingModule];
                    var firstCtModuleIndex = electricityModules.IndexOf(firstCtModule);

                    if (firstCtModuleIndex != 0)
                    {
                        // If the chosen module's index is not first, rotate the set such that the chosen module is first (but do not switch module order)
                        var beforeStart = electricityModules.Take(firstCtModuleIndex);
                        electricityModules =
                            electricityModules.Skip(firstCtModuleIndex).Take(electricityModules.Count - (firstCtModuleIndex)).ToList();
                        electricityModules.AddRange(beforeStart);
                    }

                    // Free circuits per module in rotated order. For example, a module with 9
                    // elements in use contributes 3.
                    var numsToUse = electricityModules.Select(m => 12 - elementsUsedForModule(m.ID ?? 0)).ToList();

                    // This compares module IDs with startingModule, which indexes Config.Modules.
                    // If no module matches, including when the list is empty, the build stops with
                    // "no room".
                    if (electricityModules.All(m => m.ID != startingModule))
                        throw new MetrologyConfigurationException("The specified module has no room.");
                    if (totalMps > 0)
                    {
                        // The Count test comes first because Aggregate without a seed throws on an
                        // empty list. The request must fit within the summed free circuits; for
                        // example, 3 + 12 free allows up to 15 elements.
                        if (electricityModules.Count == 0 || numsToUse.Aggregate((m1, m2) => m1 + m2) < totalMps)
                            throw new MetrologyConfigurationException("Not enough space for meter points.");
                    }

                    // Add new elements in order
                    var elementsToAdd = new List<AnElement>(totalMps);
                    // Nullable so Except can compare these values with the Circuit values of
                    // existing elements.
                    var allCircuits = new int?[] { 0, 1, 2, 3, 4, 5, 6, 7, 8, 9, 10, 11 };
                    foreach (var module in electricityModules)
                    {
                        // Every free circuit of each listed module is queued in ascending order,
                        // module by module. For example, a module with circuits 0 to 8 in use adds
                        // 9, 10 and 11 before the next module.
                        var usedCircuits = allElements.Where(mel => mel.Module == module.ID)
                                                      .Select(el => el.Circuit).ToList();
                        foreach (var c in allCircuits.Except(usedCircuits).ToList())
                        {
                            // Construct new Element with selected module and current circuit
                            var newElement = new AnElement
                            {
                                Circuit = c,
                                Module = module.ID,
                                Current = 200,
                                Reference = 0,
                            };
                            elementsToAdd.Add(newElement);
                        }
                    }

                    // create and add the meters
                    var elementsAdded = 0;
                    var nextMeterNumber = Config.VirtualMeters.Count + 1;
                    // elementsAdded is the read position in the queue, shared by all three loops.
                    // 3P points take the first slices, then 2P, then 1P.
                    for (var m3p = 0; m3p < total3PMps; m3p++)
                    {
                        // Points take consecutive slices of the queue, so one 3P point can span
                        // the end of one module and the start of the next.
                        var newMeter = new Meter
                        {
                            Element = elementsToAdd.Skip(elementsAdded).Take(3).ToList(),
                            Name = $"Meter {nextMeterNumber++:00}"
                        };
                        // Queued elements have no phase yet. Each 3P point takes three steps of
                        // seq3.
                        newMeter.Element[0].Phase = seq3.NextInt();
                        newMeter.Element[1].Phase = seq3.NextInt();
                        newMeter.Element[2].Phase = seq3.NextInt();
                        elementsAdded += 3;
                        Config.VirtualMeters.Add(newMeter);
                    }
                    for (var m2p = 0; m2p < total2PMps; m2p++)
                    {
                        var newMeter = new Meter
                        {
                            Element = elementsToAdd.Skip(elementsAdded).Take(2).ToList(),
                            Name = $"Meter {nextMeterNumber++:00}"
                        };
                        // Each 2P point takes two steps of seq2.
                        newMeter.Element[0].Phase = seq2.NextInt();
                        newMeter.Element[1].Phase = seq2.NextInt();
                        elementsAdded += 2;
                        Config.VirtualMeters.Add(newMeter);
                    }

                    // Do not allow 1P MPs on 2P6 modules in a restricted sealing configuration
                    if (Config.IsSealingConfiguration && (restriction.HasFlag(ConfigRestriction.No1POn2P6) ||
                        (Config.Build == "1.1.1" && Config.Firmware == "1100")))
                    {
                        // Drops queued elements that sit on 2P6 modules, using each element's
                        // Module as an index into Config.Modules. This applies in a sealing
                        // configuration when No1POn2P6 is set, or when Config has the build and
                        // firmware values tested above.
                        elementsToAdd = elementsToAdd.Where(el => !PartsData.Electricity2p6ModulePartNumbers.Contains(Config.Modules[el.Module ?? 0].Part)).ToList();
                        // Compares the filtered element count with the 1P request and throws
                        // before any 1P point is added.
                        if (elementsToAdd.Count() < total1PMps)
                            throw new MetrologyConfigurationException($"Insufficient space for {total1PMps} new single phase meter points. Note: 1P meter points are currently unsupported on 2P6 modules.");
                    }

                    // Each 1P point takes one queued element and one step of seq1.
                    for (var m1p = 0; m1p < total1PMps; m1p++)
                    {
                        var newMeter = new Meter
                        {
                            Element = elementsToAdd.Skip(elementsAdded).Take(1).ToList(),
                            Name = $"Meter {nextMeterNumber++:00}"
                        };
                        newMeter.Element[0].Phase = seq1.NextInt();
                        elementsAdded++;
                        Config.VirtualMeters.Add(newMeter);
                    }
                }


                // Pulse counters are placed whether or not meter points were requested in this
                // call.
                if (totalPcs > 0)
                {
                    // Usage per pulse module is read once. NumPointsUsed is then raised locally as
                    // counters are placed, so each module fills to 12 before the next one is used.
                    var pulseModules = ModuleConfig.PulseCounterModules.Select(pm => new ModulePoints()
                    {
                        NumPointsUsed = Config.PulseCounters.Count(pc => pc.Pulse_Module == pm.ID),
                        Module = pm
                    }).ToList();

                    // With no pulse modules, the request fails before any counter is added.
                    if (ModuleConfig.PulseCounterModules.Count == 0)
                        throw new MetrologyConfigurationException("No pulse counter modules have space remaining.");
                    // Checks the whole request against spare capacity, which already allows for
                    // counters on Config, before any are created.
                    if (totalPcs > NumPulseCountersAvailableToConfigure)
                        throw new MetrologyConfigurationException("The total number of measurement points exceeds available number of pulse counters available..");

                    // create and add the meters
                    var nextCounterNumber = Config.PulseCounters.Count + 1;

                    for (var pc = 0; pc < totalPcs; pc++)
                    {
                        // Takes the first pulse module with a free input. If every module is full,
                        // the loop stops early and fewer counters than requested are added.
                        var module = pulseModules.FirstOrDefault(m => m.NumPointsUsed < 12);
                        if (module == null)
                            break;

                        // Each counter starts with scale 1, units "0" and an empty badge. Its
                        // circuit number is the count of counters already on that module; for
                        // example, a module holding 5 gives the next ones 5, 6 and so on up to 11.
                        var pulseCounter = new PulseCounter
                        {
                            Pulse_Circuit = module.NumPointsUsed,
                            Pulse_Name = $"Pulse Counter {nextCounterNumber++:00}",
                            Pulse_Badge = string.Empty,
                            Pulse_Scale = 1,
                            Pulse_Units = "0",
                            Pulse_Module = module.Module.ID
                        };

                        module.NumPointsUsed++;
                        Config.PulseCounters.Add(pulseCounter);
                    }
                }

                // Validation covers both the meters and the counters added in this call. A failure
                // throws into the catch, which restores both lists.
                if (!Config.ValidateCircuits())
                    throw new MetrologyConfigurationException(Config.ValidationErrorsString);

                // The event is raised only after validation succeeds.
                MetrologyChange?.Invoke(this, null);
            }
            catch
            {
                // Restores the lists as they were on entry to this method, then rethrows so the
                // caller sees the original exception.
                Config.VirtualMeters = backupMeters;
                Config.PulseCounters = backupPulses;
                throw;
            }
        }
        #endregion
    }
}

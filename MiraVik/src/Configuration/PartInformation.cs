/*
 * Defines a catalogue of known hardware parts as static PartInformation records, each pairing a
 * part number, a description and a PartNumberType, and groups them into arrays by role such as
 * measurement, dual reference, pulse counter and electricity modules. PartInformation upper-cases
 * part number and revision on assignment and stores them through NotifyBase's SetPropertyField.
 * The grouping arrays and part-number arrays are built from the single records declared above
 * them, so a record shared between groups is the same instance in each. A helper derives an
 * element count from a model name, and a regex recognises revision suffixes.
 */
using System.ComponentModel;
using System.Runtime.CompilerServices;
using MiraVik.Utility;
using System.Text.RegularExpressions;
using System.Linq;

namespace MiraVik.Configuration
{
    public class ConfigurationException : System.Exception
    {
        public ConfigurationException() { }
        public ConfigurationException( string msg ) : base( msg ) { }
    }

    public class PartInformation : NotifyBase, INotifyPropertyChanged
    {
        private string _partNumber;
        private string _revision;

        public string PartNumber
        {
            get { return _partNumber; }
            // The value is upper-cased before it is stored, so comparisons against PartNumber see
            // upper case; a null value throws before anything is stored.
            set { SetPropertyField( ref _partNumber, value.ToUpper() ); }
        }

        public string Description { get; set; }

        public string Revision
        {
            get { return _revision; }
            // Upper-cased like PartNumber, so null is not accepted here either.
            set { SetPropertyField( ref _revision, value.ToUpper() ); }
        }

        public PartNumberType PartEnum { get; set; }
    }

    public static class PartsData
    {
        /// <summary>
        /// The values are not sequential; NumberElementsFromModelName compares parsed model
        /// characters only against NONE and CT333V.
        /// </summary>
        public enum CtType
        {
            NONE = 0,
            CT100MA = 1,
            CT80MA = 8,
            CT333V = 3,
            CTPULSE = 4,
        }

        public const string SgmMarketNum = "957-006";

        /// <summary>
        /// These strings also serve as descriptions of the records below, and InvalidModuleString
        /// is InvalidModule's part number too.
        /// </summary>
        public const string EmptyModuleString = "EMPTY";
        public const string InvalidModuleString = "INVALID";

        /// <summary>
        /// Adds 12 for each character after the leading 'G' whose parsed value is neither 0 (NONE)
        /// nor 3 (CT333V); if digits parse to their own values, "G1830" counts 1 and 8 and returns
        /// 24. The check is case-sensitive, so a lowercase 'g' throws ArgumentException, and an
        /// empty string fails at model[0] with IndexOutOfRangeException.
        /// </summary>
        public static int NumberElementsFromModelName( string model )
        {
            if (model[0] != 'G')
                throw new System.ArgumentException( "Model name must be of the form GXXXX" );

            return ( from c in model.Skip( 1 )
                     let s = c.Parse<int>( int.TryParse )
                     where s != (int)CtType.CT333V && s != (int)CtType.NONE
                     select 12 ).Sum( i => i );
        }

        /// <summary>
        /// Matches a hyphen, a letter, any single character, then two digits anywhere in the input;
        /// with case ignored, both "-b.07" and "-B707" match because the dot is not literal.
        /// </summary>
        public static Regex RevisionRx = new Regex( @"-[A-Z].[0-9]{2}", RegexOptions.Compiled | RegexOptions.IgnoreCase );

        /// <summary>
        /// Record for the Invalid type; its PartNumber and Description both read INVALID.
        /// </summary>
        public static readonly PartInformation InvalidModule = new PartInformation()
        {
            PartNumber = InvalidModuleString,
            Description = InvalidModuleString,
            PartEnum = PartNumberType.Invalid
        };

        /// <summary>
        /// The part number is NONE while the description is EMPTY, so a PartNumber lookup using
        /// EmptyModuleString will not find this record.
        /// </summary>
        public static readonly PartInformation EmptyModuleSlot = new PartInformation()
        {
            PartNumber = "NONE",
            Description = EmptyModuleString,
            PartEnum = PartNumberType.Empty
        };

        public static readonly PartInformation CommsProcessor = new PartInformation()
        {
            PartNumber = "500-040-01",
            Description = "500-040-01 Communications Processor Module",
            PartEnum = PartNumberType.CommsProcessorModule
        };

        public static readonly PartInformation PowerEntryModule2Refs = new PartInformation()
        {
            PartNumber = "500-041-02",
            Description = "500-041-02 Power Entry Module, NA, 2 Voltage Refs",
            PartEnum = PartNumberType.PowerEntryModuleNaVr2
        };

        public static readonly PartInformation PowerEntryModule1Refs = new PartInformation()
        {
            PartNumber = "500-041-01",
            Description = "Power Entry Module, NA, 1 Voltage Refs",
            PartEnum = PartNumberType.PowerEntryModuleNaVr1
        };

        public static readonly PartInformation MotherBoard = new PartInformation()
        {
            PartNumber = "500-042-01",
            Description = "500-042-01 Unit Motherboard",
            PartEnum = PartNumberType.Motherboard
        };

        public static readonly PartInformation PulseCounterModule = new PartInformation()
        {
            PartNumber = "500-043-01",
            Description = "500-043-01 Pulse Counter Module",
            PartEnum = PartNumberType.PulseCounterModule
        };

        public static readonly PartInformation MeasurementModule80Mamp2Refs = new PartInformation()
        {
            PartNumber = "500-044-02",
            Description = "500-044-02 80mA CT Flex Module",
            PartEnum = PartNumberType.MeasurementModule80MampVr2
        };

        public static readonly PartInformation Measurement2p6Module80MampVr2Refs = new PartInformation()
        {
            PartNumber = "500-074-02",
            Description = "500-074-02 80mA CT Res 2P6 Module",
            PartEnum = PartNumberType.Measurement2p6Module80MampVr2
        };

        public static readonly PartInformation MeasurementModule100Mamp2Refs = new PartInformation()
        {
            PartNumber = "500-061-02",
            Description = "500-061-02 100mA CT Flex Module",
            PartEnum = PartNumberType.MeasurementModule100MampVr2
        };

        public static readonly PartInformation MeasurementModule333Mv2Refs = new PartInformation()
        {
            PartNumber = "500-062-02",
            Description = "500-062-02 333Mv CT Flex Module",
            PartEnum = PartNumberType.MeasurementModule333MvVr2
        };

        public static readonly PartInformation DisplayModule = new PartInformation()
        {
            PartNumber = "500-045-01",
            Description = "500-045-01 Display Module",
            PartEnum = PartNumberType.DisplayModule
        };

        public static readonly PartInformation RtuCommsModuleWithDisplay = new PartInformation()
        {
            PartNumber = "500-051-02",
            Description = "500-051-02 Communications Module - RTU with external display",
            PartEnum = PartNumberType.CommsModuleRtuAndDisplay
        };

        public static readonly PartInformation RtuCommsModule = new PartInformation()
        {
            PartNumber = "500-051-01",
            Description = "500-051-01 Communications Module - RTU",
            PartEnum = PartNumberType.CommsModuleRtu
        };

        public static readonly PartInformation ModemCommsModule = new PartInformation()
        {
            PartNumber = "500-057-01",
            Description = "500-057-01 Communications V90 Modem Module",
            PartEnum = PartNumberType.CommsModuleV90Modem
        };

        /// <summary>
        /// Static fields initialise in textual order, so every array must be declared after the
        /// records it lists, or it would hold null entries. G5 lists all fifteen records declared
        /// above.
        /// </summary>
        public static readonly PartInformation[] G5 = new PartInformation[]
        {
            EmptyModuleSlot,
            InvalidModule,
            CommsProcessor,
            PowerEntryModule2Refs,
            PowerEntryModule1Refs,
            MotherBoard,
            PulseCounterModule,
            MeasurementModule80Mamp2Refs,
            MeasurementModule100Mamp2Refs,
            MeasurementModule333Mv2Refs,
            Measurement2p6Module80MampVr2Refs,
            DisplayModule,
            RtuCommsModuleWithDisplay,
            RtuCommsModule,
            ModemCommsModule
        };

        /// <summary>
        /// Holds only the 2P6 module, which also appears in DualVrefMeasurementModules.
        /// </summary>
        public static readonly PartInformation[] ModulesWithoutVrefRestrictions = new PartInformation[]
        {
            Measurement2p6Module80MampVr2Refs
        };

        /// <summary>
        /// Also holds EmptyModuleSlot and PulseCounterModule, so callers wanting only electricity
        /// modules must exclude those by type, as ModuleConfig.MeasurementModules does.
        /// </summary>
        public static readonly PartInformation[] MeasurementModules = new PartInformation[]
        {
            EmptyModuleSlot,
            PulseCounterModule,
            MeasurementModule80Mamp2Refs,
            MeasurementModule100Mamp2Refs,
            MeasurementModule333Mv2Refs,
            Measurement2p6Module80MampVr2Refs
        };

        public static readonly PartInformation[] DualVrefMeasurementModules = new PartInformation[]
        {
            MeasurementModule80Mamp2Refs,
            MeasurementModule100Mamp2Refs,
            MeasurementModule333Mv2Refs,
            Measurement2p6Module80MampVr2Refs
        };

        public static readonly PartInformation[] EightyMilliampModules = new PartInformation[]
        {
            MeasurementModule80Mamp2Refs,
            Measurement2p6Module80MampVr2Refs
        };

        public static readonly PartInformation[] HundredMilliampModules = new PartInformation[]
        {
            MeasurementModule100Mamp2Refs
        };

        public static readonly PartInformation[] MilliVolt333Modules = new PartInformation[]
        {
            MeasurementModule333Mv2Refs
        };

        public static readonly PartInformation[] Electricity2P6Modules = new PartInformation[]
        {
            Measurement2p6Module80MampVr2Refs
        };

        public static readonly PartInformation[] PulseCounterModules = new PartInformation[]
        {
            PulseCounterModule
        };

        /// <summary>
        /// Holds the same four records, in the same order, as DualVrefMeasurementModules.
        /// </summary>
        public static readonly PartInformation[] ElectricityModules = new PartInformation[]
        {
            MeasurementModule80Mamp2Refs,
            MeasurementModule100Mamp2Refs,
            MeasurementModule333Mv2Refs,
            Measurement2p6Module80MampVr2Refs
        };

        /// <summary>
        /// Built from the records' PartNumber values, so the strings are already upper-cased and
        /// follow the order of ElectricityModules.
        /// </summary>
        public static readonly string[] ElectricityModulePartNumbers = new string[]
        {
            MeasurementModule80Mamp2Refs.PartNumber,
            MeasurementModule100Mamp2Refs.PartNumber,
            MeasurementModule333Mv2Refs.PartNumber,
            Measurement2p6Module80MampVr2Refs.PartNumber
        };

        /// <summary>
        /// Has no entries, so any lookup against it finds nothing.
        /// </summary>
        public static readonly string[] ElectricityModulePartNumbersNoElderix = new string[]
        {
        };

        public static readonly string[] Electricity2p6ModulePartNumbers = new string[]
        {
            Measurement2p6Module80MampVr2Refs.PartNumber
        };
    }
}

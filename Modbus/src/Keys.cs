/*
 * Holds string constants under Keys.Quad that name board information, pulse settings and computed
 * properties. CtRating is a composite format string, so string.Format(CtRating, 2) yields "CT2
 * Rating".
 */
namespace Modbus
{
    public class Keys
    {
        /// <summary>
        /// Members are const, so their values are copied into each referencing assembly at compile
        /// time; changing one means rebuilding those callers.
        /// </summary>
        public class Quad
        {
            // Board Information
            public const string EnergyMode = "Energy Mode";
            public const string SystemWiring = "System Wiring";
            public const string VoltageRange = "Voltage Range";
            public const string CTType = "CT Type";
            public const string PTRatio = "PT Ratio";
            public const string BatteryStatus = "Battery Status";
            public const string LockStatus = "Lock Status";
            public const string MemoryStatus = "Memory Status";
            public const string RecordInterval = "Record Interval";
            public const string SoftwareVersion = "Software Version";

            // Pulse Configuration
            public const string McuVirtualPulse = "MCU virtual pulse metering point";
            public const string PulseConstant = "Pulse constant";
            public const string PulseSignalType = "Pulse output signal type";

            // Magic Strings for Computing Properties
            public const string  CtRating = "CT{0} Rating";

            public const string SeriesInfo = "Series";
        }
    }
}

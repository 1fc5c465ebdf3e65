/*
 * Sorts a unit configuration's modules into pulse counter and measurement modules and turns their
 * counts into capacity at 12 per module; both lists are rebuilt on every read.
 */
using System.Collections.Generic;
using System.Linq;

namespace MiraVik.Configuration
{
    public class ModuleConfig
    {
        public ModuleConfig( UnitConfig config )
        {
            Modules = config.Modules;
        }

        public List<Module> PulseCounterModules
        {
            get { return Modules?.Where( m => m.ModuleType == PartNumberType.PulseCounterModule ).ToList(); }
        }

        public List<Module> MeasurementModules
        {
            get
            {
                // A module counts only if its type is not Empty, Invalid or pulse counter and its
                // Part exactly matches a PartNumber in PartsData.MeasurementModules.
                return Modules?.Where( m => ( m.ModuleType != PartNumberType.Empty ) && ( m.ModuleType != PartNumberType.Invalid ) && m.ModuleType != PartNumberType.PulseCounterModule && PartsData.MeasurementModules.Any( d => d.PartNumber == m.Part ) ).ToList();
            }
        }

        public int NumTotalNumberMeterPointModules
        {
            // A null Modules gives a null list, which counts as 0.
            get { return MeasurementModules?.Count ?? 0; }
        }

        public int NumTotalNumberPulseCounterModules
        {
            get { return PulseCounterModules?.Count ?? 0; }
        }

        public int NumTotalElementsSuppliedByModules
        {
            // For example, 3 measurement modules give 36.
            get { return NumTotalNumberMeterPointModules * 12; }
        }

        public int NumTotalPulseCountersSuppliedByModules
        {
            get { return NumTotalNumberPulseCounterModules * 12; }
        }

        public IList<Module> Modules { get; protected set; }
    }
}

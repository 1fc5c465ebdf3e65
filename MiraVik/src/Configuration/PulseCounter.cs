/*
 * Describes one pulse input: its name, badge, scale and units, and the module and circuit it
 * reads, each stored through SetPropertyField so changes can be observed. Copy carries every
 * value. Equals ignores Index, which is also left out of JSON.
 */
using System;
using MiraVik.Extensions;
using Newtonsoft.Json;

namespace MiraVik.Configuration
{
    public class PulseCounter : NotifyBase, IEquatable<PulseCounter>
    {
        /// <summary>
        /// Each string falls back to empty when null and is then passed through string.Copy, so the
        /// copy holds its own string instances.
        /// </summary>
        public PulseCounter Copy()
        {
            return new PulseCounter
            {
                Index = Index,
                Pulse_Name = string.Copy(Pulse_Name ?? string.Empty),
                Pulse_Badge = string.Copy(Pulse_Badge ?? string.Empty),
                Pulse_Scale = Pulse_Scale,
                Pulse_Units = string.Copy(Pulse_Units ?? string.Empty),
                Pulse_Module = Pulse_Module,
                Pulse_Circuit = Pulse_Circuit
            };
        }

        [JsonIgnore]
        public int Index
        {
            get { return _index; }
            set { SetPropertyField(ref _index, value); }
        }

        public string Pulse_Name
        {
            get { return _pulseName ?? string.Empty; }
            set { SetPropertyField(ref _pulseName, value ?? string.Empty); }
        }

        public string Pulse_Badge
        {
            get { return _pulseBadge ?? string.Empty; }
            set { SetPropertyField(ref _pulseBadge, value ?? string.Empty); }
        }

        /// <summary>
        /// A null scale is stored and read as 1, so an unset scale reads as 1, not 0.
        /// </summary>
        public float? Pulse_Scale
        {
            get { return _pulseScale ?? 1; }
            set { SetPropertyField(ref _pulseScale, value ?? 1); }
        }

        public string Pulse_Units
        {
            get { return _pulseUnits ?? string.Empty; }
            set { SetPropertyField(ref _pulseUnits, value ?? string.Empty); }
        }

        /// <summary>
        /// Module and circuit read back 0 when they are unset or set to null, and never read back
        /// null.
        /// </summary>
        public int? Pulse_Module
        {
            get { return _pulseModule ?? 0; }
            set { SetPropertyField(ref _pulseModule, value ?? 0); }
        }

        public int? Pulse_Circuit
        {
            get { return _pulseCircuit ?? 0; }
            set { SetPropertyField(ref _pulseCircuit, value ?? 0); }
        }

        /// <summary>
        /// Index is not compared, so two counters at different positions with the same settings are
        /// equal; Pulse_Scale is compared as an exact float.
        /// </summary>
        public bool Equals(PulseCounter other)
        {
            return other != null &&
                   Pulse_Name.Equals(other.Pulse_Name) &&
                   Pulse_Badge.Equals(other.Pulse_Badge) &&
                   Pulse_Scale.Equals(other.Pulse_Scale) &&
                   Pulse_Units.Equals(other.Pulse_Units) &&
                   Pulse_Module.Equals(other.Pulse_Module) &&
                   Pulse_Circuit.Equals(other.Pulse_Circuit);
        }

        private int _index;

        private string _pulseName;

        private string _pulseBadge;

        private float? _pulseScale;

        private string _pulseUnits;

        private int? _pulseModule;

        private int? _pulseCircuit;
    }
}

/*
 * Describes one measured element: the module and circuit it reads, its phase, and its reference
 * and current values, each stored through SetPropertyField so changes can be observed. Copy and
 * Equals cover the same five values. The roCoil helpers find the matching Module by ID and pass
 * the element's circuit on to it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MiraVik.Extensions;
using Newtonsoft.Json;

namespace MiraVik.Configuration
{
    public class AnElement : NotifyBase, IEquatable<AnElement>
    {
        public AnElement Copy()
        {
            return new AnElement
            {
                Phase = Phase,
                Reference = Reference,
                Current = Current,
                Module = Module,
                Circuit = Circuit
            };
        }

        /// <summary>
        /// Takes the first module whose ID equals Module, and returns false rather than throwing
        /// when none matches.
        /// </summary>
        public bool GetRoCoilEnabledForCircuit(IEnumerable<Module> modules)
        {
            return modules.FirstOrDefault(m => m.ID == Module)?.GetRoCoilEnabledForCircuit(Circuit) ?? false;
        }

        /// <summary>
        /// Does nothing when no module has a matching ID.
        /// </summary>
        public void SetRoCoilEnabledForCircuit(IEnumerable<Module> modules, bool enabled)
        {
            modules.FirstOrDefault(m => m.ID == Module)?.SetRoCoilEnabledForCircuit(Circuit, enabled);
        }

        #region Attributes

        [JsonIgnore] public static char[] PhaseChar = {'A', 'B', 'C'};

        /// <summary>
        /// None of these int? properties reads back null: a null write is stored as 0, and the
        /// getter also falls back to 0.
        /// </summary>
        public int? Phase
        {
            get => _phase ?? 0;
            set => SetPropertyField(ref _phase, value ?? 0);
        }

        public int? Reference
        {
            get => _reference ?? 0;
            set => SetPropertyField(ref _reference, value ?? 0);
        }

        public int? Current
        {
            get => _current ?? 0;
            set => SetPropertyField(ref _current, value ?? 0);
        }

        public int? Module
        {
            get { return _module ?? 0; }
            set { SetPropertyField(ref _module, value ?? 0); }
        }

        public int? Circuit
        {
            get { return _circuit ?? 0; }
            set { SetPropertyField(ref _circuit, value ?? 0); }
        }

        /// <summary>
        /// Gives the module and then the circuit, each zero-padded to two digits, e.g. Module 3 and
        /// Circuit 7 give "0307"; a value of 100 or more makes the string longer.
        /// </summary>
        [JsonIgnore]
        public string Id
        {
            get { return $"{Module:00}{Circuit:00}"; }
        }

        private int? _phase;

        private int? _reference;

        private int? _current;

        private int? _module;

        private int? _circuit;

        #endregion

        #region IEquatable Members

        public bool Equals(AnElement other)
        {
            return other != null &&
                   Phase.Equals(other.Phase) &&
                   Reference.Equals(other.Reference) &&
                   Current.Equals(other.Current) &&
                   Module.Equals(other.Module) &&
                   Circuit.Equals(other.Circuit);
        }

        #endregion

        #region Object overrides

        /// <summary>
        /// Shows one-based numbers and a phase letter: Module 0, Circuit 2, Reference 0, Phase 1
        /// gives "Module:01 Circuit:03 Vref:01 Phase:B". Phase must be 0 to 2 to index PhaseChar.
        /// </summary>
        public override string ToString()
        {
            return string.Format("Module:{0:00} Circuit:{1:00} Vref:{2:00} Phase:{3}",
                Module + 1, Circuit + 1, Reference + 1, PhaseChar[(int) Phase]);
        }

        #endregion
    }
}

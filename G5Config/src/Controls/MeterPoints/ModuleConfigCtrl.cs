using MiraVik.Configuration;
using System;
using System.Linq;
using System.Windows.Forms;

namespace G5Config.Controls.MeterPoints
{
    /// <summary>
    /// The module type fitted in each of the four slots. A change is reported with the slot's
    /// ValueId; the listener writes it into the configuration.
    /// </summary>
    public partial class ModuleConfigCtrl : UserControl, INeedChangeManagerChangeNotification
    {
        public enum ValueId
        {
            Module1TypeChanged,
            Module2TypeChanged,
            Module3TypeChanged,
            Module4TypeChanged
        }

        private readonly ModuleInformationCtrl[] _slots;
        private MetrologyChangeManager _changeManager;
        private bool _isReadOnly;
        private bool _allowEdit;

        public ModuleConfigCtrl()
        {
            InitializeComponent();
            _slots = new[] { Module1InfoCtrl, Module2InfoCtrl, Module3InfoCtrl, Module4InfoCtrl };
        }

        public event OnConfigPropertyChangedHandler OnConfigPropertyChanged;

        /// <summary>
        /// A new manager shows its modules at once.
        /// </summary>
        public MetrologyChangeManager ChangeManager
        {
            get => _changeManager;
            set
            {
                _changeManager = value;
                MeterModuleConfig = value?.ModuleConfig;
                ConfigureModules(_allowEdit);
            }
        }

        public ModuleConfig MeterModuleConfig { get; set; }

        public bool IsReadOnly
        {
            get => _isReadOnly;
            set
            {
                _isReadOnly = value;
                EnableSlots();
            }
        }

        /// <summary>
        /// Shows each slot's module from MeterModuleConfig (Modules[0] in slot 1). Without
        /// allowEdit (a unit is connected) the slots stay locked whatever IsReadOnly says.
        /// </summary>
        public void ConfigureModules(bool allowEdit)
        {
            _allowEdit = allowEdit;

            for (int i = 0; i < _slots.Length; i++)
            {
                var module = MeterModuleConfig?.Modules?.ElementAtOrDefault(i);
                _slots[i].SelectedModule = PartsData.MeasurementModules.FirstOrDefault(p => p.PartEnum == module?.ModuleType)
                    ?? PartsData.EmptyModuleSlot;
            }

            EnableSlots();
        }

        /// <summary>
        /// One-based slot number.
        /// </summary>
        public ModuleInformationCtrl GetModuleInformationCtrl(int moduleNumber) => _slots[moduleNumber - 1];

        private void EnableSlots()
        {
            // The designer sets IsReadOnly before the constructor has filled the slot list.
            foreach (var slot in _slots ?? new ModuleInformationCtrl[0])
            {
                slot.Enabled = _allowEdit && !_isReadOnly;
            }
        }

        private void Slot_SelectedModuleChanged(object sender, EventArgs e)
        {
            OnConfigPropertyChanged?.Invoke(this, (int)ValueId.Module1TypeChanged + Array.IndexOf(_slots, sender));
        }
    }
}

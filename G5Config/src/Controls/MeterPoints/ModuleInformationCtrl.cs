using G5Config.Utility;
using MiraVik.Configuration;
using System;
using System.Windows.Forms;

namespace G5Config.Controls.MeterPoints
{
    /// <summary>
    /// One module slot of ModuleConfigCtrl: the module type fitted in that slot.
    /// </summary>
    public partial class ModuleInformationCtrl : UserControl
    {
        private readonly EventFilter<object> _eventFilter = new EventFilter<object>();
        private int _moduleNumber;

        public ModuleInformationCtrl()
        {
            InitializeComponent();
            ModuleCombo.Items.AddRange(PartsData.MeasurementModules);
        }

        /// <summary>
        /// Raised only when the user picks another module, not when SelectedModule is set.
        /// </summary>
        public event EventHandler SelectedModuleChanged;

        /// <summary>
        /// One-based, as shown to the user.
        /// </summary>
        public int ModuleNumber
        {
            get => _moduleNumber;
            set
            {
                _moduleNumber = value;
                SlotLabel.Text = $"Module {value}:";
            }
        }

        /// <summary>
        /// One of PartsData.MeasurementModules; anything else shows as no selection.
        /// </summary>
        public PartInformation SelectedModule
        {
            get => ModuleCombo.SelectedItem as PartInformation;
            set => _eventFilter.SetAndIgnore(ModuleCombo, () => ModuleCombo.SelectedItem = value);
        }

        public PartNumberType ModuleType => SelectedModule?.PartEnum ?? PartNumberType.Empty;

        private void ModuleCombo_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (_eventFilter.IsIgnored(ModuleCombo))
            {
                return;
            }

            SelectedModuleChanged?.Invoke(this, EventArgs.Empty);
        }
    }
}

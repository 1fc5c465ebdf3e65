/*
 * Loads the meter's vendor settings on a thread-pool task when the form opens and fills a
 * two-column key/value grid. Rows that may not be written are locked. The write button sends every
 * row back through the same engine and then reads again, so the grid ends up showing what the
 * meter reports after the write. The two reset buttons share one helper that runs an engine action
 * off the UI thread and shows either success or the exception message in the status label.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using Modbus;
using QuadKeys = Modbus.Keys.Quad;

namespace G5Config.Quad
{
    /// <summary>
    /// Reads the G57200 sub-meter's vendor settings over Modbus, lets the user edit the
    /// writable ones (wiring, PT ratio, pulse settings, metering point CT ratings) and writes them
    /// back. The engine writes only the values that differ from what it read.
    /// </summary>
    public partial class MiniQClosetConfigFrm : Form
    {
        /// <summary>
        /// Settings the meter accepts writes for; the MPnn metering point entries are writable too.
        /// </summary>
        private static readonly string[] WritableKeys = { QuadKeys.SystemWiring, QuadKeys.PTRatio, QuadKeys.PulseConstant, QuadKeys.PulseSignalType, QuadKeys.McuVirtualPulse };

        public MiniQClosetConfigFrm()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Every handler uses this without a null check, so it must be assigned before Load fires.
        /// </summary>
        public IModbusView ModbusRegisterEngine { get; set; }

        private async void MiniQClosetConfigFrm_Load(object sender, EventArgs e)
        {
            await ReadProperties();
        }

        private async Task ReadProperties()
        {
            StatusLabel.Text = "Reading the meter settings ...";
            var properties = await Task.Run(() => ModbusRegisterEngine.GetVendorSpecificProperties());
            // Cleared before the null check, so a failed read leaves an empty grid rather than the
            // previous values.
            PropertiesGrid.Rows.Clear();
            if (properties == null)
            {
                StatusLabel.Text = "Could not read the meter settings.";
                return;
            }

            foreach (var property in properties)
            {
                // Rows.Add returns the new row's index, which is then used to fetch the row object
                // itself.
                var row = PropertiesGrid.Rows[PropertiesGrid.Rows.Add(property.Key, property.Value)];
                var choices = property.Key == QuadKeys.SystemWiring ? QuadMiniQloset.MeterConfig
                    : property.Key == QuadKeys.PulseSignalType ? QuadMiniQloset.PulseOutputTypes : null;
                if (choices != null)
                {
                    row.Cells[1] = new DataGridViewComboBoxCell { DataSource = choices, Value = property.Value };
                }
                // A row stays editable when its key is in WritableKeys or starts with "MP"; every
                // other key is display only.
                row.ReadOnly = !WritableKeys.Contains(property.Key) && !property.Key.StartsWith("MP");
            }
            StatusLabel.Text = string.Empty;
        }

        private async void WriteBtn_Click(object sender, EventArgs e)
        {
            // Read-only rows are included as well, and a repeated key in column 0 would make
            // ToDictionary throw ArgumentException.
            var values = PropertiesGrid.Rows.Cast<DataGridViewRow>().ToDictionary(row => (string)row.Cells[0].Value, row => row.Cells[1].Value);
            StatusLabel.Text = "Writing the meter settings ...";
            await Task.Run(() => ModbusRegisterEngine.SetVendorSpecificProperties(values));
            await ReadProperties();
        }

        private async void ResetDialsBtn_Click(object sender, EventArgs e)
        {
            await Reset(ModbusRegisterEngine.ResetDials, "Dials");
        }

        private async void ResetDemandBtn_Click(object sender, EventArgs e)
        {
            await Reset(ModbusRegisterEngine.ResetDemand, "Demand");
        }

        private async Task Reset(Action reset, string what)
        {
            try
            {
                // An exception from the action comes out at this await and is caught below, so a
                // failed reset only changes the status text.
                await Task.Run(reset);
                StatusLabel.Text = $"{what} reset.";
            }
            catch (Exception ex)
            {
                StatusLabel.Text = $"{what} reset failed: {ex.Message}";
            }
        }

        private void CloseBtn_Click(object sender, EventArgs e)
        {
            Close();
        }
    }
}

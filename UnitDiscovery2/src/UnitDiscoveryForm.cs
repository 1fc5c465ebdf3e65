using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace UnitDiscovery2
{
    /// <summary>
    /// Lists the units that answer the discovery broadcast and lets the user pick one.
    /// </summary>
    public partial class UnitDiscoveryForm : Form
    {
        /// <summary>
        /// Quiet period that ends a search.
        /// </summary>
        private const int SearchTimeoutMs = 2000;

        public UnitDiscoveryForm()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The replies of the last search. A list handed in is shown without searching again.
        /// </summary>
        public List<DiscoveryInfo> DiscoveredUnits { get; set; }

        /// <summary>
        /// Where the discovery broadcast is sent (the limited broadcast address unless set)
        /// </summary>
        public IPAddress BroadcastAddress { get; set; } = IPAddress.Broadcast;

        /// <summary>
        /// The unit picked in the list, or null.
        /// </summary>
        public DiscoveryInfoExtended Selected { get; private set; }

        private async void UnitDiscoveryForm_Shown(object sender, EventArgs e)
        {
            if (DiscoveredUnits?.Count > 0)
                await ShowUnits();
            else
                await Search();
        }

        private async void SearchBtn_Click(object sender, EventArgs e)
        {
            await Search();
        }

        private async Task Search()
        {
            SearchBtn.Enabled = false;
            StatusLabel.Text = "Searching ...";
            DiscoveredUnits = await new UnitUdpDiscovery { TimeoutMs = SearchTimeoutMs, BroadcastAddress = BroadcastAddress }.Broadcast();
            await ShowUnits();
            SearchBtn.Enabled = true;
        }

        private async Task ShowUnits()
        {
            // Parsed off the UI thread: a short reply makes the parser run arp for the MAC address.
            var units = await Task.Run(() => DiscoveredUnits.Select(DiscoveryInfoExtended.ParseFromG5ResponseString).Where(unit => unit != null).ToList());

            UnitsList.Items.Clear();
            foreach (var unit in units)
            {
                UnitsList.Items.Add(new ListViewItem(new[] { unit.SerialNo, unit.ModelNum, unit.Ip.ToString(), unit.Mac, unit.LinuxServicesVersion }) { Tag = unit });
            }

            StatusLabel.Text = units.Count == 0 ? "No units found." : $"Units found: {units.Count}";
        }

        private void UnitsList_SelectedIndexChanged(object sender, EventArgs e)
        {
            Selected = UnitsList.SelectedItems.Count == 1 ? (DiscoveryInfoExtended)UnitsList.SelectedItems[0].Tag : null;
            OkBtn.Enabled = Selected != null;
        }

        private void UnitsList_DoubleClick(object sender, EventArgs e)
        {
            if (Selected != null)
                DialogResult = DialogResult.OK;
        }
    }
}

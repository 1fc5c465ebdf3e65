using System;
using System.Linq;
using System.Net;
using System.Windows.Forms;
using UnitDiscovery2;

namespace G5Config
{
    /// <summary>
    /// Connects to a unit by address: the address is probed on the discovery port and the reply
    /// becomes Info. Info stays null when the dialog is cancelled or nothing answers.
    /// </summary>
    public partial class ConnectForm : Form
    {
        /// <summary>
        /// How long the probe waits for the unit's reply.
        /// </summary>
        private const int ProbeTimeoutMs = 2000;

        public ConnectForm()
        {
            InitializeComponent();
        }

        public DiscoveryInfoExtended Info { get; private set; }

        private async void ConnectBtn_Click(object sender, EventArgs e)
        {
            if (!IPAddress.TryParse(AddressBox.Text.Trim(), out var ip))
            {
                StatusLabel.Text = "Please enter an IP address.";
                return;
            }

            ConnectBtn.Enabled = false;
            StatusLabel.Text = $"Looking for a unit at {ip} ...";
            var replies = await new UnitUdpDiscovery { TimeoutMs = ProbeTimeoutMs }.UdpProbe(new[] { ip });
            Info = replies.Select(DiscoveryInfoExtended.ParseFromG5ResponseString).FirstOrDefault(unit => unit != null);
            ConnectBtn.Enabled = true;

            if (Info != null)
                DialogResult = DialogResult.OK;
            else
                StatusLabel.Text = $"No unit answered at {ip}.";
        }
    }
}

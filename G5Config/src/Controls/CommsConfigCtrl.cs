using System;
using System.Windows.Forms;
using MiraVik.Configuration;

namespace G5Config.Controls
{
    /// <summary>
    /// The unit's comms module and the modem AT string. Every edit raises OnConfigPropertyChanged
    /// with the ValueId of the field; MainForm copies it into the configuration.
    /// </summary>
    public partial class CommsConfigCtrl : UserControl
    {
        public enum ValueId
        {
            AtString,
            CommsModule
        }

        public event OnConfigPropertyChangedHandler OnConfigPropertyChanged;

        public CommsConfigCtrl()
        {
            InitializeComponent();
        }

        public string AtString
        {
            get { return AtStringBox.Text; }
            set { AtStringBox.Text = value; }
        }

        public string CommsModule
        {
            get { return CommsModuleBox.Text; }
            set { CommsModuleBox.Text = value; }
        }

        private void AtStringBox_TextChanged(object sender, EventArgs e)
        {
            OnConfigPropertyChanged?.Invoke(this, (int)ValueId.AtString);
        }

        private void CommsModuleBox_TextChanged(object sender, EventArgs e)
        {
            OnConfigPropertyChanged?.Invoke(this, (int)ValueId.CommsModule);
        }
    }
}

using System.IO.Ports;
using System.Windows.Forms;

namespace G5Config.Controls
{
    /// <summary>
    /// Serial line settings for Modbus RTU. Only the speeds, data bits, parity and stop bits the
    /// RTU string accepts are offered; a value that is not offered leaves the default
    /// 19200,8,1,N selected.
    /// </summary>
    public partial class ModbusCommOptionsFrm : Form
    {
        public ModbusCommOptionsFrm()
        {
            InitializeComponent();
            ComPortCombo.Items.AddRange(SerialPort.GetPortNames());
        }

        public string ComPort
        {
            get => ComPortCombo.Text;
            set => ComPortCombo.Text = value;
        }

        public int BaudRate
        {
            get => (int)(BaudRateCombo.SelectedItem ?? 19200);
            set => BaudRateCombo.SelectedItem = value;
        }

        public int DataBits
        {
            get => (int)(DataBitsCombo.SelectedItem ?? 8);
            set => DataBitsCombo.SelectedItem = value;
        }

        public Parity DataParity
        {
            get => (Parity)(ParityCombo.SelectedItem ?? Parity.None);
            set => ParityCombo.SelectedItem = value;
        }

        public StopBits StopBits
        {
            get => (StopBits)(StopBitsCombo.SelectedItem ?? StopBits.One);
            set => StopBitsCombo.SelectedItem = value;
        }
    }
}

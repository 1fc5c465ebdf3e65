/*
 * A settings card for one reporting destination. Each public property reads or writes its control
 * directly, so the card keeps no copy of the values. The card does not apply its own changes:
 * checking the primary-site box and clicking the add, copy or delete buttons only raise events,
 * and the owner acts on them. The Test button copies the connection fields into a new Report and
 * passes it to TestReportComms.TestFTPCoordinates on a worker thread, then shows the returned
 * message.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using G5Config.Utility;
using MiraVik.Configuration;

namespace G5Config.Controls
{
    /// <summary>
    /// One reporting destination (a card in the Reporting panel). MainForm copies every property
    /// to and from a Report; the card's buttons raise the add, copy and delete events, and Test
    /// uploads a test file with the card's current server settings.
    /// </summary>
    public partial class ReportControl : UserControl, INeedChangeManagerChangeNotification
    {
        /// <summary>
        /// Members are cast to int and passed to OnConfigPropertyChanged to say which property
        /// changed, so IsPrimarySite is sent as 0.
        /// </summary>
        public enum ValueId
        {
            IsPrimarySite
        }

        /// <summary>
        /// Raised only from PrimarySiteChk_CheckedChanged, with this card as sender.
        /// </summary>
        public event OnConfigPropertyChangedHandler OnConfigPropertyChanged;
        /// <summary>
        /// These three events pass this card as the argument, so one handler shared by all cards
        /// can tell which card was clicked.
        /// </summary>
        public event Action<object> AddReportClicked;
        public event Action<object> DeleteReportClicked;
        public event Action<object> CopyToNewReportClicked;

        public ReportControl()
        {
            InitializeComponent();
            // Fills the combo with every ReportMethod value, boxed as objects. The Method property
            // relies on this, because it casts SelectedItem straight back to the enum. It must run
            // after InitializeComponent, which creates the combo.
            MethodCombo.Items.AddRange(Enum.GetValues(typeof(UnitConfig.ReportMethod)).Cast<object>().ToArray());
        }

        #region INeedChangeManagerChangeNotification

        public MetrologyChangeManager ChangeManager { get; set; }

        #endregion

        /// <summary>
        /// The report the card was filled from; the card's values are read back into a new Report.
        /// </summary>
        public Report Report { get; set; }

        public string LinuxServicesVersion { get; set; }

        public string Id
        {
            get { return IdBox.Text; }
            set { IdBox.Text = value; }
        }

        public bool ReportEnabled
        {
            get { return EnabledChk.Checked; }
            set { EnabledChk.Checked = value; }
        }

        public UnitConfig.ReportMethod Method
        {
            // With nothing selected, SelectedItem is null and the nullable cast gives null. The
            // getter then returns the enum's default, whose underlying value is 0.
            get { return (UnitConfig.ReportMethod?)MethodCombo.SelectedItem ?? default; }
            set { MethodCombo.SelectedItem = value; }
        }

        public string DataPath
        {
            get { return DataPathBox.Text; }
            set { DataPathBox.Text = value; }
        }

        public string UpdatePath
        {
            get { return UpdatePathBox.Text; }
            set { UpdatePathBox.Text = value; }
        }

        public string PppUserName
        {
            get { return PppUserNameBox.Text; }
            set { PppUserNameBox.Text = value; }
        }

        public string PppPassword
        {
            get { return PppPasswordBox.Text; }
            set { PppPasswordBox.Text = value; }
        }

        public string PppPhoneNumber
        {
            get { return PppPhoneNumberBox.Text; }
            set { PppPhoneNumberBox.Text = value; }
        }

        public string PppAltPhoneNumber
        {
            get { return PppAltPhoneNumberBox.Text; }
            set { PppAltPhoneNumberBox.Text = value; }
        }

        /// <summary>
        /// Start, End, Period and Port are cast to int when read. The setters do no checking of
        /// their own, so the control's own limits decide which values it accepts.
        /// </summary>
        public int Start
        {
            get { return (int)StartBox.Value; }
            set { StartBox.Value = value; }
        }

        public int End
        {
            get { return (int)EndBox.Value; }
            set { EndBox.Value = value; }
        }

        public int Period
        {
            get { return (int)PeriodBox.Value; }
            set { PeriodBox.Value = value; }
        }

        public string UserName
        {
            get { return UserNameBox.Text; }
            set { UserNameBox.Text = value; }
        }

        public string Password
        {
            get { return PasswordBox.Text; }
            set { PasswordBox.Text = value; }
        }

        public string RemoteHost
        {
            get { return RemoteHostBox.Text; }
            set { RemoteHostBox.Text = value; }
        }

        /// <summary>
        /// Checking it (by the user or by this setter) raises OnConfigPropertyChanged, and MainForm
        /// then clears it on every other card; clearing raises nothing.
        /// </summary>
        public bool IsPrimarySite
        {
            get { return PrimarySiteChk.Checked; }
            set { PrimarySiteChk.Checked = value; }
        }

        public bool DowngradeRecordFormatToTr3
        {
            get { return DowngradeTr3Chk.Checked; }
            set { DowngradeTr3Chk.Checked = value; }
        }

        public bool ReportAllMeasurements
        {
            get { return ReportAllMeasurementsChk.Checked; }
            set { ReportAllMeasurementsChk.Checked = value; }
        }

        public bool ReportEvents
        {
            get { return ReportEventsChk.Checked; }
            set { ReportEventsChk.Checked = value; }
        }

        public int Port
        {
            get { return (int)PortBox.Value; }
            set { PortBox.Value = value; }
        }

        public DateTime StartDate
        {
            get { return StartDatePicker.Value; }
            set { StartDatePicker.Value = value; }
        }

        public string StartConfigId
        {
            get { return StartConfigIdBox.Text; }
            set { StartConfigIdBox.Text = value; }
        }

        public string StartRecordId
        {
            get { return StartRecordIdBox.Text; }
            set { StartRecordIdBox.Text = value; }
        }

        public bool ReportConfig
        {
            get { return ReportConfigChk.Checked; }
            set { ReportConfigChk.Checked = value; }
        }

        public void SetTransferOptionsFromString(string options)
        {
            // The text is stored as given. A null input leaves the box empty, and
            // GetTransferOptionsFromCtrl then turns that back into null, so null survives the
            // round trip.
            TransferOptionsBox.Text = options;
        }

        /// <summary>
        /// An empty box gives null, so a report without transfer options keeps none.
        /// </summary>
        public string GetTransferOptionsFromCtrl()
        {
            return TransferOptionsBox.Text.Length == 0 ? null : TransferOptionsBox.Text;
        }

        /// <summary>
        /// Only checking raises the event, not clearing. When the owner clears this box on the
        /// other cards, those cards stay silent and no further events follow.
        /// </summary>
        private void PrimarySiteChk_CheckedChanged(object sender, EventArgs e)
        {
            if (PrimarySiteChk.Checked)
            {
                OnConfigPropertyChanged?.Invoke(this, (int)ValueId.IsPrimarySite);
            }
        }

        private void AddBtn_Click(object sender, EventArgs e)
        {
            AddReportClicked?.Invoke(this);
        }

        private void CopyBtn_Click(object sender, EventArgs e)
        {
            CopyToNewReportClicked?.Invoke(this);
        }

        private void DeleteBtn_Click(object sender, EventArgs e)
        {
            DeleteReportClicked?.Invoke(this);
        }

        /// <summary>
        /// Tests the server settings shown on the card (not the saved ones) off the UI thread and
        /// shows the outcome under the buttons.
        /// </summary>
        private async void TestBtn_Click(object sender, EventArgs e)
        {
            // Only the fields the connection test uses are copied. They are read here on the UI
            // thread, before Task.Run, so the worker never touches a control.
            var report = new Report
            {
                Method = (int)Method,
                Remote_Host = RemoteHost,
                Port = Port,
                Username = UserName,
                Password = Password,
                Data_Path = DataPath
            };
            // The button stays disabled until the result is shown, so one card cannot start a
            // second test while the first is running.
            TestBtn.Enabled = false;
            TestResultLabel.ForeColor = SystemColors.ControlText;
            TestResultLabel.Text = "Testing ...";
            // The await resumes on the UI thread, so the label and button updates below run on the
            // thread that owns them. If TestFTPCoordinates throws, the exception comes out of this
            // async void handler and the lines below do not run.
            var (worked, message) = await Task.Run(() => TestReportComms.TestFTPCoordinates(report));
            // The outcome decides only the colour: dark green if it worked, red if not. The
            // returned message is shown in either case.
            TestResultLabel.ForeColor = worked ? Color.DarkGreen : Color.Red;
            TestResultLabel.Text = message;
            TestBtn.Enabled = true;
        }
    }
}

namespace G5Config {

    public partial class MainForm {
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainForm));
            MainFormTabView = new System.Windows.Forms.TabControl();
            GeneralTab = new System.Windows.Forms.TabPage();
            SplitterGeneralTab = new System.Windows.Forms.SplitContainer();
            GeneralPropertiesGroup = new System.Windows.Forms.GroupBox();
            StaticWidgetsPanel = new System.Windows.Forms.Panel();
            CredentialsPanel = new System.Windows.Forms.Panel();
            MeterCredentialsGroup = new System.Windows.Forms.GroupBox();
            SavedDefaultPasswordLabel = new System.Windows.Forms.Label();
            DefaultUtilityPasswordBox = new System.Windows.Forms.TextBox();
            DefaultPasswordLabel = new System.Windows.Forms.Label();
            ChangePasswordBtn = new System.Windows.Forms.Button();
            ConfigPasswordBox = new System.Windows.Forms.TextBox();
            label2 = new System.Windows.Forms.Label();
            ConfigUserNameBox = new System.Windows.Forms.TextBox();
            label1 = new System.Windows.Forms.Label();
            ChangePasswordChk = new System.Windows.Forms.CheckBox();
            PartNumbersUserCtrl = new Controls.PartNumbers();
            UnitInfoUserCtrl = new Controls.UnitInfoCtrl();
            ProtocolsUserCtrl = new Controls.ProtocolsCtrl();
            MetrologyUserCtrl = new Controls.MetrologyCtrl();
            CommsConfigUserCtrl = new Controls.CommsConfigCtrl();
            UnitNetworkUserCtrl = new Controls.NetworkConfigCtrl();
            ReportsGroupBox = new System.Windows.Forms.GroupBox();
            ReportsLayoutPanel = new System.Windows.Forms.FlowLayoutPanel();
            MeterPointTab = new System.Windows.Forms.TabPage();
            DropDownMeterDialsUserCtrl = new Controls.MeterDialsCtrl();
            DropDownPhaseAllocationUserCtrl = new Controls.PhaseAllocationCtrl();
            DropDownBadgeNumberUserCtrl = new Controls.BadgeNumberCtrl();
            SplitterMeterPointPulseCounter = new System.Windows.Forms.SplitContainer();
            MeterPointsGroup = new System.Windows.Forms.GroupBox();
            MeterPointLayoutPanel = new System.Windows.Forms.FlowLayoutPanel();
            SplitterBottomPanelHack = new System.Windows.Forms.Panel();
            PulseCountersGroup = new System.Windows.Forms.GroupBox();
            PulseCounterLayoutPanel = new System.Windows.Forms.FlowLayoutPanel();
            ModulePhasesConfigPanel = new System.Windows.Forms.Panel();
            ConfigRevLabel = new System.Windows.Forms.Label();
            SealingConfigChk = new System.Windows.Forms.CheckBox();
            UndoBtn = new System.Windows.Forms.Button();
            PhaseAllocationBtn = new System.Windows.Forms.CheckBox();
            ModuleMpSelector = new Controls.Flex.MainFormModuleSelector();
            MeterDialsBtn = new System.Windows.Forms.CheckBox();
            BadgeNumbersBtn = new System.Windows.Forms.CheckBox();
            MpPcCountsPanel = new System.Windows.Forms.Panel();
            MeterOptionsPanel = new System.Windows.Forms.Panel();
            SinglePhaseNumBox = new System.Windows.Forms.NumericUpDown();
            label11 = new System.Windows.Forms.Label();
            TwoPhaseNumBox = new System.Windows.Forms.NumericUpDown();
            label10 = new System.Windows.Forms.Label();
            ThreePhaseNumBox = new System.Windows.Forms.NumericUpDown();
            label9 = new System.Windows.Forms.Label();
            NumPulseCountersPanel = new System.Windows.Forms.Panel();
            NumPulseCountersBox = new System.Windows.Forms.NumericUpDown();
            NumPulseCountersLabel = new System.Windows.Forms.Label();
            ElementOptionsPanel = new System.Windows.Forms.Panel();
            PhasesByModuleCtrl4 = new Controls.MeterPoints.PhasesByModuleCtrl();
            label13 = new System.Windows.Forms.Label();
            PhasesByModuleCtrl3 = new Controls.MeterPoints.PhasesByModuleCtrl();
            PhasesByModuleCtrl2 = new Controls.MeterPoints.PhasesByModuleCtrl();
            PhasesByModuleCtrl1 = new Controls.MeterPoints.PhasesByModuleCtrl();
            ResetMeterPointsBtn = new System.Windows.Forms.Button();
            ModuleConfigUserCtrl = new Controls.MeterPoints.ModuleConfigCtrl();
            ElementsAvailableLabel = new System.Windows.Forms.Label();
            CommitBtn = new System.Windows.Forms.Button();
            label12 = new System.Windows.Forms.Label();
            InstructionTwoPartTwoLabel = new System.Windows.Forms.Label();
            InstructionOnePartTwoLabel = new System.Windows.Forms.Label();
            InstructionTwoLabel = new System.Windows.Forms.Label();
            InstructionOneLabel = new System.Windows.Forms.Label();
            ModbusTab = new System.Windows.Forms.TabPage();
            ModbusViewUserCtrl = new Controls.ModbusCtrl();
            MainToolTip = new System.Windows.Forms.ToolTip(components);
            MainTabStrip = new System.Windows.Forms.MenuStrip();
            toolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            MainMenu = new System.Windows.Forms.MenuStrip();
            UnitToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            NewConfigMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            ConnectToUnitMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            DisconnectFromUnitMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            FindToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            SaveToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            OpenFileMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            ToolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            SendToUnitMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            DisplayLogsMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            HelpToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            LicenseMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            AboutMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            BannerPanel = new System.Windows.Forms.Panel();
            ModelNameBackgroundPanel = new System.Windows.Forms.Panel();
            BannerModelName = new System.Windows.Forms.TextBox();
            BannerLogoPictureBox = new System.Windows.Forms.PictureBox();
            Logos = new System.Windows.Forms.ImageList(components);
            AppMessageBar = new Controls.StatusBarMesssageAndIconCtrl();
            MainFormTabView.SuspendLayout();
            GeneralTab.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)SplitterGeneralTab).BeginInit();
            SplitterGeneralTab.Panel1.SuspendLayout();
            SplitterGeneralTab.Panel2.SuspendLayout();
            SplitterGeneralTab.SuspendLayout();
            GeneralPropertiesGroup.SuspendLayout();
            StaticWidgetsPanel.SuspendLayout();
            CredentialsPanel.SuspendLayout();
            MeterCredentialsGroup.SuspendLayout();
            ReportsGroupBox.SuspendLayout();
            MeterPointTab.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)SplitterMeterPointPulseCounter).BeginInit();
            SplitterMeterPointPulseCounter.Panel1.SuspendLayout();
            SplitterMeterPointPulseCounter.Panel2.SuspendLayout();
            SplitterMeterPointPulseCounter.SuspendLayout();
            MeterPointsGroup.SuspendLayout();
            SplitterBottomPanelHack.SuspendLayout();
            PulseCountersGroup.SuspendLayout();
            ModulePhasesConfigPanel.SuspendLayout();
            MpPcCountsPanel.SuspendLayout();
            MeterOptionsPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)SinglePhaseNumBox).BeginInit();
            ((System.ComponentModel.ISupportInitialize)TwoPhaseNumBox).BeginInit();
            ((System.ComponentModel.ISupportInitialize)ThreePhaseNumBox).BeginInit();
            NumPulseCountersPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)NumPulseCountersBox).BeginInit();
            ElementOptionsPanel.SuspendLayout();
            ModbusTab.SuspendLayout();
            MainTabStrip.SuspendLayout();
            MainMenu.SuspendLayout();
            BannerPanel.SuspendLayout();
            ModelNameBackgroundPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)BannerLogoPictureBox).BeginInit();
            SuspendLayout();
            // 
            // MainFormTabView
            // 
            MainFormTabView.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            MainFormTabView.Controls.Add(GeneralTab);
            MainFormTabView.Controls.Add(MeterPointTab);
            MainFormTabView.Controls.Add(ModbusTab);
            MainFormTabView.Location = new System.Drawing.Point(0, 27);
            MainFormTabView.Name = "MainFormTabView";
            MainFormTabView.SelectedIndex = 0;
            MainFormTabView.Size = new System.Drawing.Size(1661, 850);
            MainFormTabView.TabIndex = 0;
            // 
            // GeneralTab
            // 
            GeneralTab.BackColor = System.Drawing.Color.LightSteelBlue;
            GeneralTab.Controls.Add(SplitterGeneralTab);
            GeneralTab.Location = new System.Drawing.Point(4, 22);
            GeneralTab.Name = "GeneralTab";
            GeneralTab.Padding = new System.Windows.Forms.Padding(3);
            GeneralTab.Size = new System.Drawing.Size(1653, 824);
            GeneralTab.TabIndex = 0;
            GeneralTab.Text = "General";
            // 
            // SplitterGeneralTab
            // 
            SplitterGeneralTab.BackColor = System.Drawing.SystemColors.ControlDarkDark;
            SplitterGeneralTab.Dock = System.Windows.Forms.DockStyle.Fill;
            SplitterGeneralTab.Location = new System.Drawing.Point(3, 3);
            SplitterGeneralTab.Name = "SplitterGeneralTab";
            // 
            // SplitterGeneralTab.Panel1
            // 
            SplitterGeneralTab.Panel1.Controls.Add(GeneralPropertiesGroup);
            // 
            // SplitterGeneralTab.Panel2
            // 
            SplitterGeneralTab.Panel2.Controls.Add(ReportsGroupBox);
            SplitterGeneralTab.Size = new System.Drawing.Size(1647, 818);
            SplitterGeneralTab.SplitterDistance = 1181;
            SplitterGeneralTab.TabIndex = 43;
            // 
            // GeneralPropertiesGroup
            // 
            GeneralPropertiesGroup.BackColor = System.Drawing.Color.LightSteelBlue;
            GeneralPropertiesGroup.Controls.Add(StaticWidgetsPanel);
            GeneralPropertiesGroup.Dock = System.Windows.Forms.DockStyle.Fill;
            GeneralPropertiesGroup.Location = new System.Drawing.Point(0, 0);
            GeneralPropertiesGroup.Name = "GeneralPropertiesGroup";
            GeneralPropertiesGroup.Size = new System.Drawing.Size(1181, 818);
            GeneralPropertiesGroup.TabIndex = 41;
            GeneralPropertiesGroup.TabStop = false;
            GeneralPropertiesGroup.Text = "General Properties";
            // 
            // StaticWidgetsPanel
            // 
            StaticWidgetsPanel.AutoScroll = true;
            StaticWidgetsPanel.BackColor = System.Drawing.Color.LightSteelBlue;
            StaticWidgetsPanel.Controls.Add(CredentialsPanel);
            StaticWidgetsPanel.Controls.Add(PartNumbersUserCtrl);
            StaticWidgetsPanel.Controls.Add(UnitInfoUserCtrl);
            StaticWidgetsPanel.Controls.Add(ProtocolsUserCtrl);
            StaticWidgetsPanel.Controls.Add(MetrologyUserCtrl);
            StaticWidgetsPanel.Controls.Add(CommsConfigUserCtrl);
            StaticWidgetsPanel.Controls.Add(UnitNetworkUserCtrl);
            StaticWidgetsPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            StaticWidgetsPanel.Location = new System.Drawing.Point(3, 16);
            StaticWidgetsPanel.Name = "StaticWidgetsPanel";
            StaticWidgetsPanel.Size = new System.Drawing.Size(1175, 799);
            StaticWidgetsPanel.TabIndex = 5;
            // 
            // CredentialsPanel
            // 
            CredentialsPanel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            CredentialsPanel.Controls.Add(MeterCredentialsGroup);
            CredentialsPanel.Location = new System.Drawing.Point(711, 10);
            CredentialsPanel.Name = "CredentialsPanel";
            CredentialsPanel.Size = new System.Drawing.Size(442, 112);
            CredentialsPanel.TabIndex = 47;
            // 
            // MeterCredentialsGroup
            // 
            MeterCredentialsGroup.BackColor = System.Drawing.Color.Thistle;
            MeterCredentialsGroup.Controls.Add(SavedDefaultPasswordLabel);
            MeterCredentialsGroup.Controls.Add(DefaultUtilityPasswordBox);
            MeterCredentialsGroup.Controls.Add(DefaultPasswordLabel);
            MeterCredentialsGroup.Controls.Add(ChangePasswordBtn);
            MeterCredentialsGroup.Controls.Add(ConfigPasswordBox);
            MeterCredentialsGroup.Controls.Add(label2);
            MeterCredentialsGroup.Controls.Add(ConfigUserNameBox);
            MeterCredentialsGroup.Controls.Add(label1);
            MeterCredentialsGroup.Controls.Add(ChangePasswordChk);
            MeterCredentialsGroup.Dock = System.Windows.Forms.DockStyle.Fill;
            MeterCredentialsGroup.Location = new System.Drawing.Point(0, 0);
            MeterCredentialsGroup.Name = "MeterCredentialsGroup";
            MeterCredentialsGroup.Size = new System.Drawing.Size(440, 110);
            MeterCredentialsGroup.TabIndex = 0;
            MeterCredentialsGroup.TabStop = false;
            MeterCredentialsGroup.Text = "Access To Meter Credentials";
            // 
            // SavedDefaultPasswordLabel
            // 
            SavedDefaultPasswordLabel.AutoSize = true;
            SavedDefaultPasswordLabel.Location = new System.Drawing.Point(318, 78);
            SavedDefaultPasswordLabel.Name = "SavedDefaultPasswordLabel";
            SavedDefaultPasswordLabel.Size = new System.Drawing.Size(106, 13);
            SavedDefaultPasswordLabel.TabIndex = 11;
            SavedDefaultPasswordLabel.Text = "Stored safely for you.";
            // 
            // DefaultUtilityPasswordBox
            // 
            DefaultUtilityPasswordBox.Location = new System.Drawing.Point(115, 75);
            DefaultUtilityPasswordBox.Name = "DefaultUtilityPasswordBox";
            DefaultUtilityPasswordBox.PasswordChar = '*';
            DefaultUtilityPasswordBox.Size = new System.Drawing.Size(197, 20);
            DefaultUtilityPasswordBox.TabIndex = 9;
            MainToolTip.SetToolTip(DefaultUtilityPasswordBox, "The user name this tool should use to authenticate with the meter in order to configure it.");
            DefaultUtilityPasswordBox.TextChanged += this.DefaultUtilityPasswordBox_TextChanged;
            // 
            // DefaultPasswordLabel
            // 
            DefaultPasswordLabel.AutoSize = true;
            DefaultPasswordLabel.Location = new System.Drawing.Point(2, 77);
            DefaultPasswordLabel.Name = "DefaultPasswordLabel";
            DefaultPasswordLabel.Size = new System.Drawing.Size(112, 26);
            DefaultPasswordLabel.TabIndex = 10;
            DefaultPasswordLabel.Text = "Default password:\r\nused if above is empty";
            DefaultPasswordLabel.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // ChangePasswordBtn
            // 
            ChangePasswordBtn.Location = new System.Drawing.Point(318, 45);
            ChangePasswordBtn.Name = "ChangePasswordBtn";
            ChangePasswordBtn.Size = new System.Drawing.Size(75, 23);
            ChangePasswordBtn.TabIndex = 7;
            ChangePasswordBtn.Text = "&Change";
            ChangePasswordBtn.UseVisualStyleBackColor = true;
            ChangePasswordBtn.Visible = false;
            ChangePasswordBtn.Click += this.ChangePasswordBtn_Click;
            // 
            // ConfigPasswordBox
            // 
            ConfigPasswordBox.Location = new System.Drawing.Point(115, 47);
            ConfigPasswordBox.Name = "ConfigPasswordBox";
            ConfigPasswordBox.PasswordChar = '*';
            ConfigPasswordBox.Size = new System.Drawing.Size(197, 20);
            ConfigPasswordBox.TabIndex = 1;
            MainToolTip.SetToolTip(ConfigPasswordBox, "The user name this tool should use to authenticate with the meter in order to configure it.");
            // 
            // label2
            // 
            label2.AutoSize = true;
            label2.Location = new System.Drawing.Point(58, 50);
            label2.Name = "label2";
            label2.Size = new System.Drawing.Size(56, 13);
            label2.TabIndex = 6;
            label2.Text = "Password:";
            // 
            // ConfigUserNameBox
            // 
            ConfigUserNameBox.Location = new System.Drawing.Point(115, 19);
            ConfigUserNameBox.Name = "ConfigUserNameBox";
            ConfigUserNameBox.ReadOnly = true;
            ConfigUserNameBox.Size = new System.Drawing.Size(197, 20);
            ConfigUserNameBox.TabIndex = 0;
            ConfigUserNameBox.Text = "utility";
            MainToolTip.SetToolTip(ConfigUserNameBox, "The user name this tool should use to authenticate with the meter in order to configure it.");
            // 
            // label1
            // 
            label1.AutoSize = true;
            label1.Location = new System.Drawing.Point(53, 22);
            label1.Name = "label1";
            label1.Size = new System.Drawing.Size(61, 13);
            label1.TabIndex = 4;
            label1.Text = "User name:";
            // 
            // ChangePasswordChk
            // 
            ChangePasswordChk.AutoSize = true;
            ChangePasswordChk.Location = new System.Drawing.Point(318, 49);
            ChangePasswordChk.Name = "ChangePasswordChk";
            ChangePasswordChk.Size = new System.Drawing.Size(91, 17);
            ChangePasswordChk.TabIndex = 8;
            ChangePasswordChk.Text = "Save Change";
            ChangePasswordChk.UseVisualStyleBackColor = true;
            // 
            // PartNumbersUserCtrl
            // 
            PartNumbersUserCtrl.Location = new System.Drawing.Point(9, 279);
            PartNumbersUserCtrl.Module1PartNumber = "";
            PartNumbersUserCtrl.Module1SerialNumber = "";
            PartNumbersUserCtrl.Module2PartNumber = "";
            PartNumbersUserCtrl.Module2SerialNumber = "";
            PartNumbersUserCtrl.Module3PartNumber = "";
            PartNumbersUserCtrl.Module3SerialNumber = "";
            PartNumbersUserCtrl.Module4PartNumber = "";
            PartNumbersUserCtrl.Module4SerialNumber = "";
            PartNumbersUserCtrl.MotherboardPartNumber = "";
            PartNumbersUserCtrl.MotherboardSerialNumber = "";
            PartNumbersUserCtrl.Name = "PartNumbersUserCtrl";
            PartNumbersUserCtrl.Size = new System.Drawing.Size(791, 170);
            PartNumbersUserCtrl.TabIndex = 1;
            // 
            // UnitInfoUserCtrl
            // 
            UnitInfoUserCtrl.ChangeManager = null;
            UnitInfoUserCtrl.Location = new System.Drawing.Point(317, 3);
            UnitInfoUserCtrl.MainRevision = "";
            UnitInfoUserCtrl.MetrologyBuild = "";
            UnitInfoUserCtrl.MetrologyRev = "";
            UnitInfoUserCtrl.ModelIdentifier = "PowerHawk";
            UnitInfoUserCtrl.ModelNumber = "";
            UnitInfoUserCtrl.Name = "UnitInfoUserCtrl";
            UnitInfoUserCtrl.NewSerialFunctionEnabled = false;
            UnitInfoUserCtrl.ProgrammingState = true;
            UnitInfoUserCtrl.SerialNumber = "";
            UnitInfoUserCtrl.Size = new System.Drawing.Size(360, 270);
            UnitInfoUserCtrl.TabIndex = 5;
            // 
            // ProtocolsUserCtrl
            // 
            ProtocolsUserCtrl.ChangeManager = null;
            ProtocolsUserCtrl.Location = new System.Drawing.Point(583, 455);
            ProtocolsUserCtrl.Name = "ProtocolsUserCtrl";
            ProtocolsUserCtrl.Size = new System.Drawing.Size(570, 339);
            ProtocolsUserCtrl.TabIndex = 2;
            // 
            // MetrologyUserCtrl
            // 
            MetrologyUserCtrl.ChangeManager = null;
            MetrologyUserCtrl.Location = new System.Drawing.Point(7, 455);
            MetrologyUserCtrl.Name = "MetrologyUserCtrl";
            MetrologyUserCtrl.Size = new System.Drawing.Size(570, 339);
            MetrologyUserCtrl.TabIndex = 1;
            // 
            // CommsConfigUserCtrl
            // 
            CommsConfigUserCtrl.AtString = "AT X3 -STE=7";
            CommsConfigUserCtrl.CommsModule = "None";
            CommsConfigUserCtrl.Location = new System.Drawing.Point(806, 381);
            CommsConfigUserCtrl.Name = "CommsConfigUserCtrl";
            CommsConfigUserCtrl.Size = new System.Drawing.Size(347, 68);
            CommsConfigUserCtrl.TabIndex = 3;
            // 
            // UnitNetworkUserCtrl
            // 
            UnitNetworkUserCtrl.ChangeManager = null;
            UnitNetworkUserCtrl.Location = new System.Drawing.Point(9, 3);
            UnitNetworkUserCtrl.MacAddressBoxEditingEnabled = false;
            UnitNetworkUserCtrl.Name = "UnitNetworkUserCtrl";
            UnitNetworkUserCtrl.ServicesVersion = "";
            UnitNetworkUserCtrl.Size = new System.Drawing.Size(287, 270);
            UnitNetworkUserCtrl.TabIndex = 0;
            // 
            // ReportsGroupBox
            // 
            ReportsGroupBox.BackColor = System.Drawing.Color.FloralWhite;
            ReportsGroupBox.Controls.Add(ReportsLayoutPanel);
            ReportsGroupBox.Dock = System.Windows.Forms.DockStyle.Fill;
            ReportsGroupBox.Location = new System.Drawing.Point(0, 0);
            ReportsGroupBox.Name = "ReportsGroupBox";
            ReportsGroupBox.Size = new System.Drawing.Size(462, 818);
            ReportsGroupBox.TabIndex = 42;
            ReportsGroupBox.TabStop = false;
            ReportsGroupBox.Text = "Reporting";
            // 
            // ReportsLayoutPanel
            // 
            ReportsLayoutPanel.AutoScroll = true;
            ReportsLayoutPanel.BackColor = System.Drawing.Color.FloralWhite;
            ReportsLayoutPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            ReportsLayoutPanel.Location = new System.Drawing.Point(3, 16);
            ReportsLayoutPanel.Name = "ReportsLayoutPanel";
            ReportsLayoutPanel.Size = new System.Drawing.Size(456, 799);
            ReportsLayoutPanel.TabIndex = 5;
            // 
            // MeterPointTab
            // 
            MeterPointTab.BackColor = System.Drawing.Color.White;
            MeterPointTab.Controls.Add(DropDownMeterDialsUserCtrl);
            MeterPointTab.Controls.Add(DropDownPhaseAllocationUserCtrl);
            MeterPointTab.Controls.Add(DropDownBadgeNumberUserCtrl);
            MeterPointTab.Controls.Add(SplitterMeterPointPulseCounter);
            MeterPointTab.Controls.Add(ModulePhasesConfigPanel);
            MeterPointTab.Location = new System.Drawing.Point(4, 22);
            MeterPointTab.Name = "MeterPointTab";
            MeterPointTab.Padding = new System.Windows.Forms.Padding(3);
            MeterPointTab.Size = new System.Drawing.Size(1653, 824);
            MeterPointTab.TabIndex = 1;
            MeterPointTab.Text = "Meter Point Configuration";
            // 
            // DropDownMeterDialsUserCtrl
            // 
            DropDownMeterDialsUserCtrl.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            DropDownMeterDialsUserCtrl.Location = new System.Drawing.Point(1340, 191);
            DropDownMeterDialsUserCtrl.Name = "DropDownMeterDialsUserCtrl";
            DropDownMeterDialsUserCtrl.Size = new System.Drawing.Size(310, 265);
            DropDownMeterDialsUserCtrl.TabIndex = 2;
            DropDownMeterDialsUserCtrl.Visible = false;
            // 
            // DropDownPhaseAllocationUserCtrl
            // 
            DropDownPhaseAllocationUserCtrl.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            DropDownPhaseAllocationUserCtrl.Location = new System.Drawing.Point(953, 191);
            DropDownPhaseAllocationUserCtrl.Name = "DropDownPhaseAllocationUserCtrl";
            DropDownPhaseAllocationUserCtrl.Size = new System.Drawing.Size(697, 344);
            DropDownPhaseAllocationUserCtrl.TabIndex = 3;
            DropDownPhaseAllocationUserCtrl.Visible = false;
            // 
            // DropDownBadgeNumberUserCtrl
            // 
            DropDownBadgeNumberUserCtrl.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            DropDownBadgeNumberUserCtrl.ChangeManager = null;
            DropDownBadgeNumberUserCtrl.Location = new System.Drawing.Point(1321, 191);
            DropDownBadgeNumberUserCtrl.Name = "DropDownBadgeNumberUserCtrl";
            DropDownBadgeNumberUserCtrl.Size = new System.Drawing.Size(329, 331);
            DropDownBadgeNumberUserCtrl.TabIndex = 0;
            DropDownBadgeNumberUserCtrl.Visible = false;
            // 
            // SplitterMeterPointPulseCounter
            // 
            SplitterMeterPointPulseCounter.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            SplitterMeterPointPulseCounter.Location = new System.Drawing.Point(6, 191);
            SplitterMeterPointPulseCounter.Name = "SplitterMeterPointPulseCounter";
            SplitterMeterPointPulseCounter.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // SplitterMeterPointPulseCounter.Panel1
            // 
            SplitterMeterPointPulseCounter.Panel1.Controls.Add(MeterPointsGroup);
            // 
            // SplitterMeterPointPulseCounter.Panel2
            // 
            SplitterMeterPointPulseCounter.Panel2.Controls.Add(SplitterBottomPanelHack);
            SplitterMeterPointPulseCounter.Size = new System.Drawing.Size(1647, 637);
            SplitterMeterPointPulseCounter.SplitterDistance = 294;
            SplitterMeterPointPulseCounter.TabIndex = 1;
            // 
            // MeterPointsGroup
            // 
            MeterPointsGroup.Controls.Add(MeterPointLayoutPanel);
            MeterPointsGroup.Dock = System.Windows.Forms.DockStyle.Fill;
            MeterPointsGroup.Location = new System.Drawing.Point(0, 0);
            MeterPointsGroup.Name = "MeterPointsGroup";
            MeterPointsGroup.Size = new System.Drawing.Size(1647, 294);
            MeterPointsGroup.TabIndex = 0;
            MeterPointsGroup.TabStop = false;
            MeterPointsGroup.Text = "Meter Points";
            // 
            // MeterPointLayoutPanel
            // 
            MeterPointLayoutPanel.AutoScroll = true;
            MeterPointLayoutPanel.BackColor = System.Drawing.Color.Gainsboro;
            MeterPointLayoutPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            MeterPointLayoutPanel.Location = new System.Drawing.Point(3, 16);
            MeterPointLayoutPanel.Name = "MeterPointLayoutPanel";
            MeterPointLayoutPanel.Size = new System.Drawing.Size(1641, 275);
            MeterPointLayoutPanel.TabIndex = 0;
            // 
            // SplitterBottomPanelHack
            // 
            SplitterBottomPanelHack.Controls.Add(PulseCountersGroup);
            SplitterBottomPanelHack.Dock = System.Windows.Forms.DockStyle.Fill;
            SplitterBottomPanelHack.Location = new System.Drawing.Point(0, 0);
            SplitterBottomPanelHack.Name = "SplitterBottomPanelHack";
            SplitterBottomPanelHack.Size = new System.Drawing.Size(1647, 339);
            SplitterBottomPanelHack.TabIndex = 1;
            // 
            // PulseCountersGroup
            // 
            PulseCountersGroup.Controls.Add(PulseCounterLayoutPanel);
            PulseCountersGroup.Dock = System.Windows.Forms.DockStyle.Fill;
            PulseCountersGroup.Location = new System.Drawing.Point(0, 0);
            PulseCountersGroup.MinimumSize = new System.Drawing.Size(0, 100);
            PulseCountersGroup.Name = "PulseCountersGroup";
            PulseCountersGroup.Size = new System.Drawing.Size(1647, 339);
            PulseCountersGroup.TabIndex = 1;
            PulseCountersGroup.TabStop = false;
            PulseCountersGroup.Text = "Pulse Counters";
            // 
            // PulseCounterLayoutPanel
            // 
            PulseCounterLayoutPanel.AutoScroll = true;
            PulseCounterLayoutPanel.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            PulseCounterLayoutPanel.BackColor = System.Drawing.Color.Gainsboro;
            PulseCounterLayoutPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            PulseCounterLayoutPanel.Location = new System.Drawing.Point(3, 16);
            PulseCounterLayoutPanel.MinimumSize = new System.Drawing.Size(0, 100);
            PulseCounterLayoutPanel.Name = "PulseCounterLayoutPanel";
            PulseCounterLayoutPanel.Size = new System.Drawing.Size(1641, 320);
            PulseCounterLayoutPanel.TabIndex = 0;
            // 
            // ModulePhasesConfigPanel
            // 
            ModulePhasesConfigPanel.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            ModulePhasesConfigPanel.AutoScroll = true;
            ModulePhasesConfigPanel.Controls.Add(ConfigRevLabel);
            ModulePhasesConfigPanel.Controls.Add(SealingConfigChk);
            ModulePhasesConfigPanel.Controls.Add(UndoBtn);
            ModulePhasesConfigPanel.Controls.Add(PhaseAllocationBtn);
            ModulePhasesConfigPanel.Controls.Add(ModuleMpSelector);
            ModulePhasesConfigPanel.Controls.Add(MeterDialsBtn);
            ModulePhasesConfigPanel.Controls.Add(BadgeNumbersBtn);
            ModulePhasesConfigPanel.Controls.Add(MpPcCountsPanel);
            ModulePhasesConfigPanel.Controls.Add(ResetMeterPointsBtn);
            ModulePhasesConfigPanel.Controls.Add(ModuleConfigUserCtrl);
            ModulePhasesConfigPanel.Controls.Add(ElementsAvailableLabel);
            ModulePhasesConfigPanel.Controls.Add(CommitBtn);
            ModulePhasesConfigPanel.Controls.Add(label12);
            ModulePhasesConfigPanel.Controls.Add(InstructionTwoPartTwoLabel);
            ModulePhasesConfigPanel.Controls.Add(InstructionOnePartTwoLabel);
            ModulePhasesConfigPanel.Controls.Add(InstructionTwoLabel);
            ModulePhasesConfigPanel.Controls.Add(InstructionOneLabel);
            ModulePhasesConfigPanel.Location = new System.Drawing.Point(7, 8);
            ModulePhasesConfigPanel.Name = "ModulePhasesConfigPanel";
            ModulePhasesConfigPanel.Size = new System.Drawing.Size(1639, 177);
            ModulePhasesConfigPanel.TabIndex = 0;
            // 
            // ConfigRevLabel
            // 
            ConfigRevLabel.AutoSize = true;
            ConfigRevLabel.Location = new System.Drawing.Point(1458, 149);
            ConfigRevLabel.Name = "ConfigRevLabel";
            ConfigRevLabel.Size = new System.Drawing.Size(125, 13);
            ConfigRevLabel.TabIndex = 31;
            ConfigRevLabel.Text = "Configuration Revision: 0";
            // 
            // SealingConfigChk
            // 
            SealingConfigChk.AutoSize = true;
            SealingConfigChk.Location = new System.Drawing.Point(1029, 148);
            SealingConfigChk.Name = "SealingConfigChk";
            SealingConfigChk.Size = new System.Drawing.Size(166, 17);
            SealingConfigChk.TabIndex = 30;
            SealingConfigChk.Text = "Require Sealing Configuration";
            SealingConfigChk.UseVisualStyleBackColor = true;
            SealingConfigChk.CheckedChanged += this.SealingConfigChk_CheckedChanged;
            // 
            // UndoBtn
            // 
            UndoBtn.Enabled = false;
            UndoBtn.Location = new System.Drawing.Point(1201, 144);
            UndoBtn.Name = "UndoBtn";
            UndoBtn.Size = new System.Drawing.Size(75, 23);
            UndoBtn.TabIndex = 29;
            UndoBtn.Text = "&Undo";
            MainToolTip.SetToolTip(UndoBtn, "Reverts to the previous commit");
            UndoBtn.UseVisualStyleBackColor = true;
            UndoBtn.Click += this.UndoBtn_Click;
            // 
            // PhaseAllocationBtn
            // 
            PhaseAllocationBtn.Appearance = System.Windows.Forms.Appearance.Button;
            PhaseAllocationBtn.Location = new System.Drawing.Point(1480, 112);
            PhaseAllocationBtn.Name = "PhaseAllocationBtn";
            PhaseAllocationBtn.Size = new System.Drawing.Size(125, 23);
            PhaseAllocationBtn.TabIndex = 28;
            PhaseAllocationBtn.Text = "▼ &Phase Allocation ...";
            PhaseAllocationBtn.UseVisualStyleBackColor = true;
            PhaseAllocationBtn.CheckedChanged += this.PhaseAllocationBtn_CheckedChanged;
            // 
            // ModuleMpSelector
            // 
            ModuleMpSelector.Location = new System.Drawing.Point(351, 50);
            ModuleMpSelector.Name = "ModuleMpSelector";
            ModuleMpSelector.SelectedModule = 0;
            ModuleMpSelector.Size = new System.Drawing.Size(30, 112);
            ModuleMpSelector.TabIndex = 27;
            MainToolTip.SetToolTip(ModuleMpSelector, "Change which module to start creating meter points with\r\nby clicking on one of the buttons here.");
            // 
            // MeterDialsBtn
            // 
            MeterDialsBtn.Appearance = System.Windows.Forms.Appearance.Button;
            MeterDialsBtn.Location = new System.Drawing.Point(1480, 74);
            MeterDialsBtn.Name = "MeterDialsBtn";
            MeterDialsBtn.Size = new System.Drawing.Size(125, 23);
            MeterDialsBtn.TabIndex = 26;
            MeterDialsBtn.Text = "▼ &Meter  Dials ...";
            MeterDialsBtn.UseVisualStyleBackColor = true;
            MeterDialsBtn.CheckedChanged += this.MeterDialsBtn_CheckedChanged;
            // 
            // BadgeNumbersBtn
            // 
            BadgeNumbersBtn.Appearance = System.Windows.Forms.Appearance.Button;
            BadgeNumbersBtn.Location = new System.Drawing.Point(1480, 36);
            BadgeNumbersBtn.Name = "BadgeNumbersBtn";
            BadgeNumbersBtn.Size = new System.Drawing.Size(125, 23);
            BadgeNumbersBtn.TabIndex = 25;
            BadgeNumbersBtn.Text = "▼ &Badge Numbers ...";
            BadgeNumbersBtn.UseVisualStyleBackColor = true;
            BadgeNumbersBtn.CheckedChanged += this.BadgeNumbersBtn_CheckedChanged;
            // 
            // MpPcCountsPanel
            // 
            MpPcCountsPanel.Controls.Add(MeterOptionsPanel);
            MpPcCountsPanel.Controls.Add(NumPulseCountersPanel);
            MpPcCountsPanel.Controls.Add(ElementOptionsPanel);
            MpPcCountsPanel.Location = new System.Drawing.Point(386, 36);
            MpPcCountsPanel.Name = "MpPcCountsPanel";
            MpPcCountsPanel.Size = new System.Drawing.Size(1074, 74);
            MpPcCountsPanel.TabIndex = 24;
            // 
            // MeterOptionsPanel
            // 
            MeterOptionsPanel.BackColor = System.Drawing.Color.GhostWhite;
            MeterOptionsPanel.Controls.Add(SinglePhaseNumBox);
            MeterOptionsPanel.Controls.Add(label11);
            MeterOptionsPanel.Controls.Add(TwoPhaseNumBox);
            MeterOptionsPanel.Controls.Add(label10);
            MeterOptionsPanel.Controls.Add(ThreePhaseNumBox);
            MeterOptionsPanel.Controls.Add(label9);
            MeterOptionsPanel.Location = new System.Drawing.Point(3, 3);
            MeterOptionsPanel.Name = "MeterOptionsPanel";
            MeterOptionsPanel.Size = new System.Drawing.Size(820, 31);
            MeterOptionsPanel.TabIndex = 21;
            // 
            // SinglePhaseNumBox
            // 
            SinglePhaseNumBox.Location = new System.Drawing.Point(764, 5);
            SinglePhaseNumBox.Maximum = new decimal(new int[] { MaxNumMeterPointsAndPulseCounters, 0, 0, 0 });
            SinglePhaseNumBox.Name = "SinglePhaseNumBox";
            SinglePhaseNumBox.Size = new System.Drawing.Size(35, 20);
            SinglePhaseNumBox.TabIndex = 19;
            SinglePhaseNumBox.ValueChanged += this.SinglePhaseNumBox_ValueChanged;
            // 
            // label11
            // 
            label11.AutoSize = true;
            label11.Location = new System.Drawing.Point(580, 7);
            label11.Name = "label11";
            label11.Size = new System.Drawing.Size(181, 13);
            label11.TabIndex = 18;
            label11.Text = "Number of single phase meter points:";
            // 
            // TwoPhaseNumBox
            // 
            TwoPhaseNumBox.Location = new System.Drawing.Point(525, 5);
            TwoPhaseNumBox.Maximum = new decimal(new int[] { 24, 0, 0, 0 });
            TwoPhaseNumBox.Name = "TwoPhaseNumBox";
            TwoPhaseNumBox.Size = new System.Drawing.Size(35, 20);
            TwoPhaseNumBox.TabIndex = 17;
            TwoPhaseNumBox.ValueChanged += this.TwoPhaseNumBox_ValueChanged;
            // 
            // label10
            // 
            label10.AutoSize = true;
            label10.Location = new System.Drawing.Point(341, 7);
            label10.Name = "label10";
            label10.Size = new System.Drawing.Size(171, 13);
            label10.TabIndex = 16;
            label10.Text = "Number of two phase meter points:";
            // 
            // ThreePhaseNumBox
            // 
            ThreePhaseNumBox.Location = new System.Drawing.Point(290, 5);
            ThreePhaseNumBox.Maximum = new decimal(new int[] { 16, 0, 0, 0 });
            ThreePhaseNumBox.Name = "ThreePhaseNumBox";
            ThreePhaseNumBox.Size = new System.Drawing.Size(35, 20);
            ThreePhaseNumBox.TabIndex = 15;
            ThreePhaseNumBox.ValueChanged += this.ThreePhaseNumBox_ValueChanged;
            // 
            // label9
            // 
            label9.AutoSize = true;
            label9.Location = new System.Drawing.Point(106, 7);
            label9.Name = "label9";
            label9.Size = new System.Drawing.Size(178, 13);
            label9.TabIndex = 14;
            label9.Text = "Number of three phase meter points:";
            // 
            // NumPulseCountersPanel
            // 
            NumPulseCountersPanel.BackColor = System.Drawing.Color.Linen;
            NumPulseCountersPanel.Controls.Add(NumPulseCountersBox);
            NumPulseCountersPanel.Controls.Add(NumPulseCountersLabel);
            NumPulseCountersPanel.Location = new System.Drawing.Point(831, 3);
            NumPulseCountersPanel.Name = "NumPulseCountersPanel";
            NumPulseCountersPanel.Size = new System.Drawing.Size(237, 31);
            NumPulseCountersPanel.TabIndex = 22;
            // 
            // NumPulseCountersBox
            // 
            NumPulseCountersBox.Location = new System.Drawing.Point(172, 5);
            NumPulseCountersBox.Maximum = new decimal(new int[] { MaxNumMeterPointsAndPulseCounters, 0, 0, 0 });
            NumPulseCountersBox.Name = "NumPulseCountersBox";
            NumPulseCountersBox.Size = new System.Drawing.Size(35, 20);
            NumPulseCountersBox.TabIndex = 21;
            NumPulseCountersBox.ValueChanged += this.NumPulseCountersBox_ValueChanged;
            // 
            // NumPulseCountersLabel
            // 
            NumPulseCountersLabel.AutoSize = true;
            NumPulseCountersLabel.Location = new System.Drawing.Point(30, 7);
            NumPulseCountersLabel.Name = "NumPulseCountersLabel";
            NumPulseCountersLabel.Size = new System.Drawing.Size(136, 13);
            NumPulseCountersLabel.TabIndex = 20;
            NumPulseCountersLabel.Text = "Number of  Pulse Counters:";
            // 
            // ElementOptionsPanel
            // 
            ElementOptionsPanel.BackColor = System.Drawing.Color.AliceBlue;
            ElementOptionsPanel.Controls.Add(PhasesByModuleCtrl4);
            ElementOptionsPanel.Controls.Add(label13);
            ElementOptionsPanel.Controls.Add(PhasesByModuleCtrl3);
            ElementOptionsPanel.Controls.Add(PhasesByModuleCtrl2);
            ElementOptionsPanel.Controls.Add(PhasesByModuleCtrl1);
            ElementOptionsPanel.Location = new System.Drawing.Point(3, 40);
            ElementOptionsPanel.Name = "ElementOptionsPanel";
            ElementOptionsPanel.Size = new System.Drawing.Size(1066, 31);
            ElementOptionsPanel.TabIndex = 20;
            // 
            // PhasesByModuleCtrl4
            // 
            PhasesByModuleCtrl4.Location = new System.Drawing.Point(842, 4);
            PhasesByModuleCtrl4.MaxPhases = 3;
            PhasesByModuleCtrl4.ModuleNumber = 4;
            PhasesByModuleCtrl4.Name = "PhasesByModuleCtrl4";
            PhasesByModuleCtrl4.PhaseCount = 0;
            PhasesByModuleCtrl4.Size = new System.Drawing.Size(223, 28);
            PhasesByModuleCtrl4.TabIndex = 27;
            // 
            // label13
            // 
            label13.AutoSize = true;
            label13.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            label13.Location = new System.Drawing.Point(29, 8);
            label13.Name = "label13";
            label13.Size = new System.Drawing.Size(25, 13);
            label13.TabIndex = 19;
            label13.Text = "OR";
            // 
            // PhasesByModuleCtrl3
            // 
            PhasesByModuleCtrl3.Location = new System.Drawing.Point(585, 4);
            PhasesByModuleCtrl3.MaxPhases = 3;
            PhasesByModuleCtrl3.ModuleNumber = 3;
            PhasesByModuleCtrl3.Name = "PhasesByModuleCtrl3";
            PhasesByModuleCtrl3.PhaseCount = 0;
            PhasesByModuleCtrl3.Size = new System.Drawing.Size(223, 28);
            PhasesByModuleCtrl3.TabIndex = 26;
            // 
            // PhasesByModuleCtrl2
            // 
            PhasesByModuleCtrl2.Location = new System.Drawing.Point(328, 4);
            PhasesByModuleCtrl2.MaxPhases = 3;
            PhasesByModuleCtrl2.ModuleNumber = 2;
            PhasesByModuleCtrl2.Name = "PhasesByModuleCtrl2";
            PhasesByModuleCtrl2.PhaseCount = 0;
            PhasesByModuleCtrl2.Size = new System.Drawing.Size(223, 28);
            PhasesByModuleCtrl2.TabIndex = 25;
            // 
            // PhasesByModuleCtrl1
            // 
            PhasesByModuleCtrl1.Location = new System.Drawing.Point(71, 4);
            PhasesByModuleCtrl1.MaxPhases = 3;
            PhasesByModuleCtrl1.ModuleNumber = 1;
            PhasesByModuleCtrl1.Name = "PhasesByModuleCtrl1";
            PhasesByModuleCtrl1.PhaseCount = 0;
            PhasesByModuleCtrl1.Size = new System.Drawing.Size(223, 28);
            PhasesByModuleCtrl1.TabIndex = 24;
            // 
            // ResetMeterPointsBtn
            // 
            ResetMeterPointsBtn.Location = new System.Drawing.Point(1282, 144);
            ResetMeterPointsBtn.Name = "ResetMeterPointsBtn";
            ResetMeterPointsBtn.Size = new System.Drawing.Size(165, 23);
            ResetMeterPointsBtn.TabIndex = 16;
            ResetMeterPointsBtn.Text = "&Reset and Start Again";
            ResetMeterPointsBtn.UseVisualStyleBackColor = true;
            ResetMeterPointsBtn.Click += this.ResetMeterPointsBtn_Click;
            // 
            // ModuleConfigUserCtrl
            // 
            ModuleConfigUserCtrl.BackColor = System.Drawing.Color.FloralWhite;
            ModuleConfigUserCtrl.ChangeManager = null;
            ModuleConfigUserCtrl.IsReadOnly = true;
            ModuleConfigUserCtrl.Location = new System.Drawing.Point(24, 30);
            ModuleConfigUserCtrl.MeterModuleConfig = null;
            ModuleConfigUserCtrl.Name = "ModuleConfigUserCtrl";
            ModuleConfigUserCtrl.Size = new System.Drawing.Size(322, 137);
            ModuleConfigUserCtrl.TabIndex = 23;
            // 
            // ElementsAvailableLabel
            // 
            ElementsAvailableLabel.AutoSize = true;
            ElementsAvailableLabel.Location = new System.Drawing.Point(1215, 14);
            ElementsAvailableLabel.Name = "ElementsAvailableLabel";
            ElementsAvailableLabel.Size = new System.Drawing.Size(115, 13);
            ElementsAvailableLabel.TabIndex = 14;
            ElementsAvailableLabel.Text = "Elements available: ##";
            // 
            // CommitBtn
            // 
            CommitBtn.Location = new System.Drawing.Point(386, 143);
            CommitBtn.Name = "CommitBtn";
            CommitBtn.Size = new System.Drawing.Size(165, 23);
            CommitBtn.TabIndex = 17;
            CommitBtn.Text = "&Apply/Refresh";
            CommitBtn.UseVisualStyleBackColor = true;
            CommitBtn.Click += this.CommitBtn_Click;
            // 
            // label12
            // 
            label12.AutoSize = true;
            label12.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            label12.ForeColor = System.Drawing.Color.DarkBlue;
            label12.Location = new System.Drawing.Point(557, 127);
            label12.Name = "label12";
            label12.Size = new System.Drawing.Size(404, 39);
            label12.TabIndex = 18;
            label12.Text = "Note: \r\n- Every time you Apply/Refresh an undo point is saved.\r\n- An undo is automatically saved when an element or meter is deleted.";
            // 
            // InstructionTwoPartTwoLabel
            // 
            InstructionTwoPartTwoLabel.AutoSize = true;
            InstructionTwoPartTwoLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            InstructionTwoPartTwoLabel.Location = new System.Drawing.Point(416, 14);
            InstructionTwoPartTwoLabel.Name = "InstructionTwoPartTwoLabel";
            InstructionTwoPartTwoLabel.Size = new System.Drawing.Size(771, 13);
            InstructionTwoPartTwoLabel.TabIndex = 7;
            InstructionTwoPartTwoLabel.Text = "Then define the number of three phase, two phase and single phase meter points needed. Optionally set the number of pulse counters.";
            // 
            // InstructionOnePartTwoLabel
            // 
            InstructionOnePartTwoLabel.AutoSize = true;
            InstructionOnePartTwoLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            InstructionOnePartTwoLabel.Location = new System.Drawing.Point(63, 14);
            InstructionOnePartTwoLabel.Name = "InstructionOnePartTwoLabel";
            InstructionOnePartTwoLabel.Size = new System.Drawing.Size(179, 13);
            InstructionOnePartTwoLabel.TabIndex = 6;
            InstructionOnePartTwoLabel.Text = "Verify the configured modules.";
            // 
            // InstructionTwoLabel
            // 
            InstructionTwoLabel.AutoSize = true;
            InstructionTwoLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 20F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            InstructionTwoLabel.Location = new System.Drawing.Point(380, -1);
            InstructionTwoLabel.Name = "InstructionTwoLabel";
            InstructionTwoLabel.Size = new System.Drawing.Size(39, 31);
            InstructionTwoLabel.TabIndex = 5;
            InstructionTwoLabel.Text = "2.";
            // 
            // InstructionOneLabel
            // 
            InstructionOneLabel.AutoSize = true;
            InstructionOneLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 20F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            InstructionOneLabel.Location = new System.Drawing.Point(18, -1);
            InstructionOneLabel.Name = "InstructionOneLabel";
            InstructionOneLabel.Size = new System.Drawing.Size(39, 31);
            InstructionOneLabel.TabIndex = 4;
            InstructionOneLabel.Text = "1.";
            // 
            // ModbusTab
            // 
            ModbusTab.Controls.Add(ModbusViewUserCtrl);
            ModbusTab.Location = new System.Drawing.Point(4, 22);
            ModbusTab.Name = "ModbusTab";
            ModbusTab.Size = new System.Drawing.Size(1653, 824);
            ModbusTab.TabIndex = 2;
            ModbusTab.Text = "Modbus";
            ModbusTab.UseVisualStyleBackColor = true;
            // 
            // ModbusViewUserCtrl
            // 
            ModbusViewUserCtrl.BackColor = System.Drawing.Color.Snow;
            ModbusViewUserCtrl.BaudRate = 0;
            ModbusViewUserCtrl.ChangeManager = null;
            ModbusViewUserCtrl.COMPort = null;
            ModbusViewUserCtrl.DataBits = 0;
            ModbusViewUserCtrl.DataParity = System.IO.Ports.Parity.None;
            ModbusViewUserCtrl.Dock = System.Windows.Forms.DockStyle.Fill;
            ModbusViewUserCtrl.Location = new System.Drawing.Point(0, 0);
            ModbusViewUserCtrl.Name = "ModbusViewUserCtrl";
            ModbusViewUserCtrl.RtuCommsConfigString = "";
            ModbusViewUserCtrl.Size = new System.Drawing.Size(1653, 824);
            ModbusViewUserCtrl.SlaveId = 1;
            ModbusViewUserCtrl.StopBits = System.IO.Ports.StopBits.None;
            ModbusViewUserCtrl.TabIndex = 0;
            // 
            // MainTabStrip
            // 
            MainTabStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] { toolStripMenuItem1 });
            MainTabStrip.Location = new System.Drawing.Point(0, 24);
            MainTabStrip.Name = "MainTabStrip";
            MainTabStrip.Size = new System.Drawing.Size(1662, 24);
            MainTabStrip.TabIndex = 1;
            // 
            // toolStripMenuItem1
            // 
            toolStripMenuItem1.Name = "toolStripMenuItem1";
            toolStripMenuItem1.Size = new System.Drawing.Size(12, 20);
            // 
            // MainMenu
            // 
            MainMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] { UnitToolStripMenuItem, HelpToolStripMenuItem });
            MainMenu.Location = new System.Drawing.Point(0, 0);
            MainMenu.Name = "MainMenu";
            MainMenu.Size = new System.Drawing.Size(1662, 24);
            MainMenu.TabIndex = 2;
            MainMenu.Text = "menuStrip2";
            // 
            // UnitToolStripMenuItem
            // 
            UnitToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] { NewConfigMenuItem, ConnectToUnitMenuItem, DisconnectFromUnitMenuItem, FindToolStripMenuItem, SaveToolStripMenuItem, OpenFileMenuItem, ToolStripSeparator1, SendToUnitMenuItem, DisplayLogsMenuItem });
            UnitToolStripMenuItem.Name = "UnitToolStripMenuItem";
            UnitToolStripMenuItem.Size = new System.Drawing.Size(41, 20);
            UnitToolStripMenuItem.Text = "&Unit";
            // 
            // NewConfigMenuItem
            // 
            NewConfigMenuItem.Name = "NewConfigMenuItem";
            NewConfigMenuItem.Size = new System.Drawing.Size(176, 22);
            NewConfigMenuItem.Text = "&New";
            NewConfigMenuItem.Click += this.NewConfigMenuItem_Click;
            // 
            // ConnectToUnitMenuItem
            // 
            ConnectToUnitMenuItem.Name = "ConnectToUnitMenuItem";
            ConnectToUnitMenuItem.Size = new System.Drawing.Size(176, 22);
            ConnectToUnitMenuItem.Text = "&Connect ...";
            ConnectToUnitMenuItem.Click += this.ConnectToUnitMenuItem_Click;
            // 
            // DisconnectFromUnitMenuItem
            // 
            DisconnectFromUnitMenuItem.Enabled = false;
            DisconnectFromUnitMenuItem.Name = "DisconnectFromUnitMenuItem";
            DisconnectFromUnitMenuItem.Size = new System.Drawing.Size(176, 22);
            DisconnectFromUnitMenuItem.Text = "&Disconnect ...";
            DisconnectFromUnitMenuItem.Click += this.DisconnectFromUnitMenuItem_Click;
            // 
            // FindToolStripMenuItem
            // 
            FindToolStripMenuItem.Name = "FindToolStripMenuItem";
            FindToolStripMenuItem.Size = new System.Drawing.Size(176, 22);
            FindToolStripMenuItem.Text = "&Find ...";
            FindToolStripMenuItem.Click += this.FindUnitMenuItem_Click;
            // 
            // SaveToolStripMenuItem
            // 
            SaveToolStripMenuItem.Name = "SaveToolStripMenuItem";
            SaveToolStripMenuItem.Size = new System.Drawing.Size(176, 22);
            SaveToolStripMenuItem.Text = "&Save ...";
            SaveToolStripMenuItem.Click += this.SaveConfigMenuItem_Click;
            // 
            // OpenFileMenuItem
            // 
            OpenFileMenuItem.Name = "OpenFileMenuItem";
            OpenFileMenuItem.Size = new System.Drawing.Size(176, 22);
            OpenFileMenuItem.Text = "&Open File ...";
            OpenFileMenuItem.Click += this.OpenConfigFileMenuItem_Click;
            // 
            // ToolStripSeparator1
            // 
            ToolStripSeparator1.Name = "ToolStripSeparator1";
            ToolStripSeparator1.Size = new System.Drawing.Size(173, 6);
            // 
            // SendToUnitMenuItem
            // 
            SendToUnitMenuItem.Enabled = false;
            SendToUnitMenuItem.Name = "SendToUnitMenuItem";
            SendToUnitMenuItem.Size = new System.Drawing.Size(176, 22);
            SendToUnitMenuItem.Text = "&Update Device ...";
            SendToUnitMenuItem.Click += this.sendToUnitToolStripMenuItem_Click;
            // 
            // DisplayLogsMenuItem
            // 
            DisplayLogsMenuItem.Enabled = false;
            DisplayLogsMenuItem.Name = "DisplayLogsMenuItem";
            DisplayLogsMenuItem.Size = new System.Drawing.Size(176, 22);
            DisplayLogsMenuItem.Text = "&Save Support File ...";
            DisplayLogsMenuItem.Click += this.SaveLogsMenuItem_Click;
            // 
            // HelpToolStripMenuItem
            // 
            HelpToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] { LicenseMenuItem, AboutMenuItem });
            HelpToolStripMenuItem.Name = "HelpToolStripMenuItem";
            HelpToolStripMenuItem.Size = new System.Drawing.Size(44, 20);
            HelpToolStripMenuItem.Text = "&Help";
            // 
            // LicenseMenuItem
            // 
            LicenseMenuItem.Name = "LicenseMenuItem";
            LicenseMenuItem.Size = new System.Drawing.Size(191, 22);
            LicenseMenuItem.Text = "&License Information ...";
            LicenseMenuItem.Click += this.LicenseMenuItem_Click;
            // 
            // AboutMenuItem
            // 
            AboutMenuItem.Name = "AboutMenuItem";
            AboutMenuItem.Size = new System.Drawing.Size(191, 22);
            AboutMenuItem.Text = "&About ...";
            AboutMenuItem.Click += this.AboutMenuItem_Click;
            // 
            // BannerPanel
            // 
            BannerPanel.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            BannerPanel.BackColor = System.Drawing.Color.WhiteSmoke;
            BannerPanel.Controls.Add(ModelNameBackgroundPanel);
            BannerPanel.Controls.Add(BannerLogoPictureBox);
            BannerPanel.Location = new System.Drawing.Point(1202, 0);
            BannerPanel.Name = "BannerPanel";
            BannerPanel.Size = new System.Drawing.Size(459, MaxNumMeterPointsAndPulseCounters);
            BannerPanel.TabIndex = 3;
            // 
            // ModelNameBackgroundPanel
            // 
            ModelNameBackgroundPanel.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            ModelNameBackgroundPanel.BackColor = System.Drawing.Color.White;
            ModelNameBackgroundPanel.Controls.Add(BannerModelName);
            ModelNameBackgroundPanel.Location = new System.Drawing.Point(45, 3);
            ModelNameBackgroundPanel.Name = "ModelNameBackgroundPanel";
            ModelNameBackgroundPanel.Size = new System.Drawing.Size(410, 42);
            ModelNameBackgroundPanel.TabIndex = 2;
            // 
            // BannerModelName
            // 
            BannerModelName.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            BannerModelName.BackColor = System.Drawing.Color.White;
            BannerModelName.BorderStyle = System.Windows.Forms.BorderStyle.None;
            BannerModelName.Font = new System.Drawing.Font("Microsoft Sans Serif", 20.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            BannerModelName.ForeColor = System.Drawing.Color.FromArgb(34, 72, 111);
            BannerModelName.Location = new System.Drawing.Point(14, 5);
            BannerModelName.Name = "BannerModelName";
            BannerModelName.Size = new System.Drawing.Size(393, 31);
            BannerModelName.TabIndex = 0;
            BannerModelName.Text = "Gateway G-8888-VR2-NC";
            // 
            // BannerLogoPictureBox
            // 
            BannerLogoPictureBox.BackColor = System.Drawing.Color.White;
            BannerLogoPictureBox.Image = (System.Drawing.Image)resources.GetObject("BannerLogoPictureBox.Image");
            BannerLogoPictureBox.InitialImage = (System.Drawing.Image)resources.GetObject("BannerLogoPictureBox.InitialImage");
            BannerLogoPictureBox.Location = new System.Drawing.Point(3, 3);
            BannerLogoPictureBox.Name = "BannerLogoPictureBox";
            BannerLogoPictureBox.Size = new System.Drawing.Size(42, 42);
            BannerLogoPictureBox.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            BannerLogoPictureBox.TabIndex = 1;
            BannerLogoPictureBox.TabStop = false;
            // 
            // Logos
            // 
            Logos.ImageStream = (System.Windows.Forms.ImageListStreamer)resources.GetObject("Logos.ImageStream");
            Logos.TransparentColor = System.Drawing.Color.Transparent;
            Logos.Images.SetKeyName(0, "Triacta.png");
            Logos.Images.SetKeyName(1, "Quad.png");
            // 
            // AppMessageBar
            // 
            AppMessageBar.Anchor = System.Windows.Forms.AnchorStyles.Top;
            AppMessageBar.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            AppMessageBar.Hidden = true;
            AppMessageBar.Location = new System.Drawing.Point(363, 0);
            AppMessageBar.Message = "Successfully sent configuration to the meter.";
            AppMessageBar.Name = "AppMessageBar";
            AppMessageBar.Size = new System.Drawing.Size(825, 25);
            AppMessageBar.Sticky = false;
            AppMessageBar.TabIndex = 4;
            // 
            // MainForm
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            ClientSize = new System.Drawing.Size(1662, 877);
            Controls.Add(AppMessageBar);
            Controls.Add(BannerPanel);
            Controls.Add(MainFormTabView);
            Controls.Add(MainTabStrip);
            Controls.Add(MainMenu);
            Icon = (System.Drawing.Icon)resources.GetObject("$this.Icon");
            MainMenuStrip = MainTabStrip;
            Name = "MainForm";
            Text = "Northwind Gateway Flex Configuration Tool";
            FormClosing += this.MainForm_FormClosing;
            Load += this.MainForm_Load;
            Shown += this.MainForm_Shown;
            MainFormTabView.ResumeLayout(false);
            GeneralTab.ResumeLayout(false);
            SplitterGeneralTab.Panel1.ResumeLayout(false);
            SplitterGeneralTab.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)SplitterGeneralTab).EndInit();
            SplitterGeneralTab.ResumeLayout(false);
            GeneralPropertiesGroup.ResumeLayout(false);
            StaticWidgetsPanel.ResumeLayout(false);
            CredentialsPanel.ResumeLayout(false);
            MeterCredentialsGroup.ResumeLayout(false);
            MeterCredentialsGroup.PerformLayout();
            ReportsGroupBox.ResumeLayout(false);
            MeterPointTab.ResumeLayout(false);
            SplitterMeterPointPulseCounter.Panel1.ResumeLayout(false);
            SplitterMeterPointPulseCounter.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)SplitterMeterPointPulseCounter).EndInit();
            SplitterMeterPointPulseCounter.ResumeLayout(false);
            MeterPointsGroup.ResumeLayout(false);
            SplitterBottomPanelHack.ResumeLayout(false);
            PulseCountersGroup.ResumeLayout(false);
            ModulePhasesConfigPanel.ResumeLayout(false);
            ModulePhasesConfigPanel.PerformLayout();
            MpPcCountsPanel.ResumeLayout(false);
            MeterOptionsPanel.ResumeLayout(false);
            MeterOptionsPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)SinglePhaseNumBox).EndInit();
            ((System.ComponentModel.ISupportInitialize)TwoPhaseNumBox).EndInit();
            ((System.ComponentModel.ISupportInitialize)ThreePhaseNumBox).EndInit();
            NumPulseCountersPanel.ResumeLayout(false);
            NumPulseCountersPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)NumPulseCountersBox).EndInit();
            ElementOptionsPanel.ResumeLayout(false);
            ElementOptionsPanel.PerformLayout();
            ModbusTab.ResumeLayout(false);
            MainTabStrip.ResumeLayout(false);
            MainTabStrip.PerformLayout();
            MainMenu.ResumeLayout(false);
            MainMenu.PerformLayout();
            BannerPanel.ResumeLayout(false);
            ModelNameBackgroundPanel.ResumeLayout(false);
            ModelNameBackgroundPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)BannerLogoPictureBox).EndInit();
            ResumeLayout(false);
            PerformLayout();
        }
    }
}

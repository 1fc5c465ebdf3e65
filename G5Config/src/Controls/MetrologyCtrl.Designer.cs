namespace G5Config.Controls {

    partial class MetrologyCtrl {

        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MetrologyCtrl));
            this.MetrologyOptionsTabCtrl = new System.Windows.Forms.TabControl();
            this.TimePage = new System.Windows.Forms.TabPage();
            this.InfoLabel = new System.Windows.Forms.Label();
            this.TimeZoneWarnlabel = new System.Windows.Forms.Label();
            this.TimeZoneLabel = new System.Windows.Forms.Label();
            this.PeriodTabPage = new System.Windows.Forms.TabPage();
            this.label2 = new System.Windows.Forms.Label();
            this.cbLumRecordingInterval = new System.Windows.Forms.ComboBox();
            this.label4 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.label35 = new System.Windows.Forms.Label();
            this.cbInterval = new System.Windows.Forms.ComboBox();
            this.label3 = new System.Windows.Forms.Label();
            this.TypesTabPage = new System.Windows.Forms.TabPage();
            this.RegisterRecordsGroup = new System.Windows.Forms.GroupBox();
            this.cbRegisterPulses = new System.Windows.Forms.CheckBox();
            this.cbRegisterVAh = new System.Windows.Forms.CheckBox();
            this.cbRegisterVarhDelivered = new System.Windows.Forms.CheckBox();
            this.cbRegisterWhDelivered = new System.Windows.Forms.CheckBox();
            this.cbRegisterWhReceived = new System.Windows.Forms.CheckBox();
            this.cbRegisterVarhReceived = new System.Windows.Forms.CheckBox();
            this.cbRegisterPeakDemand = new System.Windows.Forms.CheckBox();
            this.cbRegisterPeakVaDemand = new System.Windows.Forms.CheckBox();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.cbVARHoursDelivered = new System.Windows.Forms.CheckBox();
            this.cbPresentVaDemand = new System.Windows.Forms.CheckBox();
            this.cbVoltage = new System.Windows.Forms.CheckBox();
            this.cbPresentDemand = new System.Windows.Forms.CheckBox();
            this.cbPulses = new System.Windows.Forms.CheckBox();
            this.cbPeakCurrent = new System.Windows.Forms.CheckBox();
            this.cbWHDelivered = new System.Windows.Forms.CheckBox();
            this.cbWHReceived = new System.Windows.Forms.CheckBox();
            this.cbVARHoursReceived = new System.Windows.Forms.CheckBox();
            this.cbVAHours = new System.Windows.Forms.CheckBox();
            this.CalcAndFormatPage = new System.Windows.Forms.TabPage();
            this.MainMeterGroupBox = new System.Windows.Forms.GroupBox();
            this.Vref2VoltageBox = new System.Windows.Forms.TextBox();
            this.label5 = new System.Windows.Forms.Label();
            this.Vref1VoltageBox = new System.Windows.Forms.TextBox();
            this.label6 = new System.Windows.Forms.Label();
            this.PtRatio2Box = new System.Windows.Forms.TextBox();
            this.PtRatio2Label = new System.Windows.Forms.Label();
            this.PtRatioBox = new System.Windows.Forms.TextBox();
            this.PtRatioLabel = new System.Windows.Forms.Label();
            this.PowerFactorGroupBox = new System.Windows.Forms.GroupBox();
            this.groupBox11 = new System.Windows.Forms.GroupBox();
            this.cbPfVectorCalcRadio = new System.Windows.Forms.RadioButton();
            this.ArithmeticPwrFacRadio = new System.Windows.Forms.RadioButton();
            this.groupBox10 = new System.Windows.Forms.GroupBox();
            this.cbIecPfFormatRadio = new System.Windows.Forms.RadioButton();
            this.IEEEPwrFacFrmtRadio = new System.Windows.Forms.RadioButton();
            this.DemandTab = new System.Windows.Forms.TabPage();
            this.ShowPinBtn = new System.Windows.Forms.CheckBox();
            this.DemandResetGroup = new System.Windows.Forms.GroupBox();
            this.TimeFormatAmPmRadio = new System.Windows.Forms.RadioButton();
            this.TimeFormat24HrsRadio = new System.Windows.Forms.RadioButton();
            this.DemandResetTimeBox = new System.Windows.Forms.DateTimePicker();
            this.DemandResetTimeLabel = new System.Windows.Forms.Label();
            this.DemandResetDayLabel = new System.Windows.Forms.Label();
            this.DemandResetDayBox = new System.Windows.Forms.TextBox();
            this.ManualDemandResetLabel = new System.Windows.Forms.Label();
            this.DemandResetEnabledChk = new System.Windows.Forms.CheckBox();
            this.DemandResetPinBox = new System.Windows.Forms.TextBox();
            this.DemandReportingOnNoticeLabel = new System.Windows.Forms.Label();
            this.DemandCalcGroupBox = new System.Windows.Forms.GroupBox();
            this.cbDemandSubInterval = new System.Windows.Forms.ComboBox();
            this.SubIntervalLabel = new System.Windows.Forms.Label();
            this.cbDemandInterval = new System.Windows.Forms.ComboBox();
            this.label31 = new System.Windows.Forms.Label();
            this.SlidingWindowDemandRadio = new System.Windows.Forms.RadioButton();
            this.BlockDemandRadio = new System.Windows.Forms.RadioButton();
            this.AdvancedTab = new System.Windows.Forms.TabPage();
            this.PhaseCompUnavailableLabel = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.PhaseCompCombo = new System.Windows.Forms.ComboBox();
            this.PhaseCompLabel = new System.Windows.Forms.Label();
            this.IntervalAndRegisterGenGroup = new System.Windows.Forms.GroupBox();
            this.saveFileDialog1 = new System.Windows.Forms.SaveFileDialog();
            this.MetrologyToolTips = new System.Windows.Forms.ToolTip(this.components);
            this.cbReportingTimeZone = new G5Config.Controls.Derived.ComboBoxEx();
            this.MetrologyOptionsTabCtrl.SuspendLayout();
            this.TimePage.SuspendLayout();
            this.PeriodTabPage.SuspendLayout();
            this.TypesTabPage.SuspendLayout();
            this.RegisterRecordsGroup.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.CalcAndFormatPage.SuspendLayout();
            this.MainMeterGroupBox.SuspendLayout();
            this.PowerFactorGroupBox.SuspendLayout();
            this.groupBox11.SuspendLayout();
            this.groupBox10.SuspendLayout();
            this.DemandTab.SuspendLayout();
            this.DemandResetGroup.SuspendLayout();
            this.DemandCalcGroupBox.SuspendLayout();
            this.AdvancedTab.SuspendLayout();
            this.IntervalAndRegisterGenGroup.SuspendLayout();
            this.SuspendLayout();
            // 
            // MetrologyOptionsTabCtrl
            // 
            this.MetrologyOptionsTabCtrl.Controls.Add(this.TimePage);
            this.MetrologyOptionsTabCtrl.Controls.Add(this.PeriodTabPage);
            this.MetrologyOptionsTabCtrl.Controls.Add(this.TypesTabPage);
            this.MetrologyOptionsTabCtrl.Controls.Add(this.CalcAndFormatPage);
            this.MetrologyOptionsTabCtrl.Controls.Add(this.DemandTab);
            this.MetrologyOptionsTabCtrl.Controls.Add(this.AdvancedTab);
            this.MetrologyOptionsTabCtrl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.MetrologyOptionsTabCtrl.ImeMode = System.Windows.Forms.ImeMode.Off;
            this.MetrologyOptionsTabCtrl.Location = new System.Drawing.Point(3, 16);
            this.MetrologyOptionsTabCtrl.Margin = new System.Windows.Forms.Padding(2);
            this.MetrologyOptionsTabCtrl.Name = "MetrologyOptionsTabCtrl";
            this.MetrologyOptionsTabCtrl.SelectedIndex = 0;
            this.MetrologyOptionsTabCtrl.Size = new System.Drawing.Size(564, 285);
            this.MetrologyOptionsTabCtrl.TabIndex = 1;
            // 
            // TimePage
            // 
            this.TimePage.BackColor = System.Drawing.SystemColors.Control;
            this.TimePage.Controls.Add(this.InfoLabel);
            this.TimePage.Controls.Add(this.TimeZoneWarnlabel);
            this.TimePage.Controls.Add(this.TimeZoneLabel);
            this.TimePage.Controls.Add(this.cbReportingTimeZone);
            this.TimePage.Location = new System.Drawing.Point(4, 22);
            this.TimePage.Margin = new System.Windows.Forms.Padding(2);
            this.TimePage.Name = "TimePage";
            this.TimePage.Size = new System.Drawing.Size(556, 259);
            this.TimePage.TabIndex = 2;
            this.TimePage.Text = "Time";
            // 
            // InfoLabel
            // 
            this.InfoLabel.AutoSize = true;
            this.InfoLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.InfoLabel.Location = new System.Drawing.Point(11, 22);
            this.InfoLabel.Name = "InfoLabel";
            this.InfoLabel.Size = new System.Drawing.Size(524, 68);
            this.InfoLabel.TabIndex = 42;
            this.InfoLabel.Text = resources.GetString("InfoLabel.Text");
            // 
            // TimeZoneWarnlabel
            // 
            this.TimeZoneWarnlabel.AutoSize = true;
            this.TimeZoneWarnlabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.TimeZoneWarnlabel.ForeColor = System.Drawing.Color.Firebrick;
            this.TimeZoneWarnlabel.Location = new System.Drawing.Point(175, 154);
            this.TimeZoneWarnlabel.Name = "TimeZoneWarnlabel";
            this.TimeZoneWarnlabel.Size = new System.Drawing.Size(259, 26);
            this.TimeZoneWarnlabel.TabIndex = 41;
            this.TimeZoneWarnlabel.Text = "Must be set correctly for all programmed times to work\r\nas expected. Daylight savings NOT supported.";
            // 
            // TimeZoneLabel
            // 
            this.TimeZoneLabel.AutoSize = true;
            this.TimeZoneLabel.Location = new System.Drawing.Point(62, 133);
            this.TimeZoneLabel.Name = "TimeZoneLabel";
            this.TimeZoneLabel.Size = new System.Drawing.Size(110, 13);
            this.TimeZoneLabel.TabIndex = 40;
            this.TimeZoneLabel.Text = "Reporting Time Zone:";
            // 
            // PeriodTabPage
            // 
            this.PeriodTabPage.BackColor = System.Drawing.SystemColors.Control;
            this.PeriodTabPage.Controls.Add(this.label2);
            this.PeriodTabPage.Controls.Add(this.cbLumRecordingInterval);
            this.PeriodTabPage.Controls.Add(this.label4);
            this.PeriodTabPage.Controls.Add(this.label1);
            this.PeriodTabPage.Controls.Add(this.label35);
            this.PeriodTabPage.Controls.Add(this.cbInterval);
            this.PeriodTabPage.Controls.Add(this.label3);
            this.PeriodTabPage.Location = new System.Drawing.Point(4, 22);
            this.PeriodTabPage.Margin = new System.Windows.Forms.Padding(2);
            this.PeriodTabPage.Name = "PeriodTabPage";
            this.PeriodTabPage.Size = new System.Drawing.Size(556, 259);
            this.PeriodTabPage.TabIndex = 0;
            this.PeriodTabPage.Text = "Recording Interval";
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(295, 162);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(209, 23);
            this.label2.TabIndex = 64;
            this.label2.Text = "Must be a multiple of the recording interval.";
            // 
            // cbLumRecordingInterval
            // 
            this.cbLumRecordingInterval.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbLumRecordingInterval.Location = new System.Drawing.Point(220, 158);
            this.cbLumRecordingInterval.Margin = new System.Windows.Forms.Padding(2);
            this.cbLumRecordingInterval.Name = "cbLumRecordingInterval";
            this.cbLumRecordingInterval.Size = new System.Drawing.Size(70, 21);
            this.cbLumRecordingInterval.TabIndex = 62;
            this.cbLumRecordingInterval.SelectedIndexChanged += new System.EventHandler(this.cbLumRecordingInterval_SelectedIndexChanged);
            // 
            // label4
            // 
            this.label4.BackColor = System.Drawing.Color.Transparent;
            this.label4.Location = new System.Drawing.Point(23, 156);
            this.label4.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label4.Name = "label4";
            this.label4.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.label4.Size = new System.Drawing.Size(193, 22);
            this.label4.TabIndex = 63;
            this.label4.Text = "Register Recording Interval in Minutes:";
            this.label4.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.Location = new System.Drawing.Point(16, 33);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(508, 34);
            this.label1.TabIndex = 61;
            this.label1.Text = "The recording interval defines the period over which the waits until it generates \r\nthe next set of TR5 records.";
            // 
            // label35
            // 
            this.label35.Location = new System.Drawing.Point(295, 110);
            this.label35.Name = "label35";
            this.label35.Size = new System.Drawing.Size(176, 34);
            this.label35.TabIndex = 60;
            this.label35.Text = "A 60 minute interval cannot be  used with sliding window demand.";
            // 
            // cbInterval
            // 
            this.cbInterval.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbInterval.Location = new System.Drawing.Point(220, 112);
            this.cbInterval.Margin = new System.Windows.Forms.Padding(2);
            this.cbInterval.Name = "cbInterval";
            this.cbInterval.Size = new System.Drawing.Size(70, 21);
            this.cbInterval.TabIndex = 0;
            this.cbInterval.SelectedIndexChanged += new System.EventHandler(this.cbInterval_SelectedIndexChanged);
            // 
            // label3
            // 
            this.label3.BackColor = System.Drawing.Color.Transparent;
            this.label3.Location = new System.Drawing.Point(23, 110);
            this.label3.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label3.Name = "label3";
            this.label3.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.label3.Size = new System.Drawing.Size(193, 22);
            this.label3.TabIndex = 45;
            this.label3.Text = "Recording Interval in Minutes:";
            this.label3.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // TypesTabPage
            // 
            this.TypesTabPage.BackColor = System.Drawing.SystemColors.Control;
            this.TypesTabPage.Controls.Add(this.RegisterRecordsGroup);
            this.TypesTabPage.Controls.Add(this.groupBox1);
            this.TypesTabPage.Location = new System.Drawing.Point(4, 22);
            this.TypesTabPage.Margin = new System.Windows.Forms.Padding(2);
            this.TypesTabPage.Name = "TypesTabPage";
            this.TypesTabPage.Size = new System.Drawing.Size(556, 259);
            this.TypesTabPage.TabIndex = 1;
            this.TypesTabPage.Text = "Record Types";
            // 
            // RegisterRecordsGroup
            // 
            this.RegisterRecordsGroup.Controls.Add(this.cbRegisterPulses);
            this.RegisterRecordsGroup.Controls.Add(this.cbRegisterVAh);
            this.RegisterRecordsGroup.Controls.Add(this.cbRegisterVarhDelivered);
            this.RegisterRecordsGroup.Controls.Add(this.cbRegisterWhDelivered);
            this.RegisterRecordsGroup.Controls.Add(this.cbRegisterWhReceived);
            this.RegisterRecordsGroup.Controls.Add(this.cbRegisterVarhReceived);
            this.RegisterRecordsGroup.Controls.Add(this.cbRegisterPeakDemand);
            this.RegisterRecordsGroup.Controls.Add(this.cbRegisterPeakVaDemand);
            this.RegisterRecordsGroup.Location = new System.Drawing.Point(283, 16);
            this.RegisterRecordsGroup.Name = "RegisterRecordsGroup";
            this.RegisterRecordsGroup.Size = new System.Drawing.Size(265, 240);
            this.RegisterRecordsGroup.TabIndex = 19;
            this.RegisterRecordsGroup.TabStop = false;
            this.RegisterRecordsGroup.Text = "Register Records (LUM)";
            // 
            // cbRegisterPulses
            // 
            this.cbRegisterPulses.AutoSize = true;
            this.cbRegisterPulses.Location = new System.Drawing.Point(186, 27);
            this.cbRegisterPulses.Margin = new System.Windows.Forms.Padding(2);
            this.cbRegisterPulses.Name = "cbRegisterPulses";
            this.cbRegisterPulses.Size = new System.Drawing.Size(57, 17);
            this.cbRegisterPulses.TabIndex = 19;
            this.cbRegisterPulses.Text = "Pulses";
            // 
            // cbRegisterVAh
            // 
            this.cbRegisterVAh.AutoSize = true;
            this.cbRegisterVAh.Location = new System.Drawing.Point(17, 135);
            this.cbRegisterVAh.Margin = new System.Windows.Forms.Padding(2);
            this.cbRegisterVAh.Name = "cbRegisterVAh";
            this.cbRegisterVAh.Size = new System.Drawing.Size(71, 17);
            this.cbRegisterVAh.TabIndex = 18;
            this.cbRegisterVAh.Text = "VA Hours";
            // 
            // cbRegisterVarhDelivered
            // 
            this.cbRegisterVarhDelivered.AutoSize = true;
            this.cbRegisterVarhDelivered.Location = new System.Drawing.Point(17, 81);
            this.cbRegisterVarhDelivered.Margin = new System.Windows.Forms.Padding(2);
            this.cbRegisterVarhDelivered.Name = "cbRegisterVarhDelivered";
            this.cbRegisterVarhDelivered.Size = new System.Drawing.Size(127, 17);
            this.cbRegisterVarhDelivered.TabIndex = 15;
            this.cbRegisterVarhDelivered.Text = "VAR Hours Delivered";
            // 
            // cbRegisterWhDelivered
            // 
            this.cbRegisterWhDelivered.AutoSize = true;
            this.cbRegisterWhDelivered.Location = new System.Drawing.Point(17, 27);
            this.cbRegisterWhDelivered.Margin = new System.Windows.Forms.Padding(2);
            this.cbRegisterWhDelivered.Name = "cbRegisterWhDelivered";
            this.cbRegisterWhDelivered.Size = new System.Drawing.Size(128, 17);
            this.cbRegisterWhDelivered.TabIndex = 13;
            this.cbRegisterWhDelivered.Text = "Watt Hours Delivered";
            // 
            // cbRegisterWhReceived
            // 
            this.cbRegisterWhReceived.AutoSize = true;
            this.cbRegisterWhReceived.Location = new System.Drawing.Point(17, 54);
            this.cbRegisterWhReceived.Margin = new System.Windows.Forms.Padding(2);
            this.cbRegisterWhReceived.Name = "cbRegisterWhReceived";
            this.cbRegisterWhReceived.Size = new System.Drawing.Size(129, 17);
            this.cbRegisterWhReceived.TabIndex = 14;
            this.cbRegisterWhReceived.Text = "Watt Hours Received";
            // 
            // cbRegisterVarhReceived
            // 
            this.cbRegisterVarhReceived.AutoSize = true;
            this.cbRegisterVarhReceived.Location = new System.Drawing.Point(17, 108);
            this.cbRegisterVarhReceived.Margin = new System.Windows.Forms.Padding(2);
            this.cbRegisterVarhReceived.Name = "cbRegisterVarhReceived";
            this.cbRegisterVarhReceived.Size = new System.Drawing.Size(128, 17);
            this.cbRegisterVarhReceived.TabIndex = 16;
            this.cbRegisterVarhReceived.Text = "VAR Hours Received";
            // 
            // cbRegisterPeakDemand
            // 
            this.cbRegisterPeakDemand.AutoSize = true;
            this.cbRegisterPeakDemand.Location = new System.Drawing.Point(17, 162);
            this.cbRegisterPeakDemand.Margin = new System.Windows.Forms.Padding(2);
            this.cbRegisterPeakDemand.Name = "cbRegisterPeakDemand";
            this.cbRegisterPeakDemand.Size = new System.Drawing.Size(142, 17);
            this.cbRegisterPeakDemand.TabIndex = 6;
            this.cbRegisterPeakDemand.Text = "Peak Watt Del. Demand";
            this.cbRegisterPeakDemand.CheckedChanged += new System.EventHandler(this.cbPeakDemand_CheckedChanged);
            // 
            // cbRegisterPeakVaDemand
            // 
            this.cbRegisterPeakVaDemand.AutoSize = true;
            this.cbRegisterPeakVaDemand.Location = new System.Drawing.Point(17, 189);
            this.cbRegisterPeakVaDemand.Margin = new System.Windows.Forms.Padding(2);
            this.cbRegisterPeakVaDemand.Name = "cbRegisterPeakVaDemand";
            this.cbRegisterPeakVaDemand.Size = new System.Drawing.Size(111, 17);
            this.cbRegisterPeakVaDemand.TabIndex = 12;
            this.cbRegisterPeakVaDemand.Text = "Peak VA Demand";
            this.cbRegisterPeakVaDemand.CheckedChanged += new System.EventHandler(this.cbPeakVaDemand_CheckedChanged);
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.cbVARHoursDelivered);
            this.groupBox1.Controls.Add(this.cbPresentVaDemand);
            this.groupBox1.Controls.Add(this.cbVoltage);
            this.groupBox1.Controls.Add(this.cbPresentDemand);
            this.groupBox1.Controls.Add(this.cbPulses);
            this.groupBox1.Controls.Add(this.cbPeakCurrent);
            this.groupBox1.Controls.Add(this.cbWHDelivered);
            this.groupBox1.Controls.Add(this.cbWHReceived);
            this.groupBox1.Controls.Add(this.cbVARHoursReceived);
            this.groupBox1.Controls.Add(this.cbVAHours);
            this.groupBox1.Location = new System.Drawing.Point(10, 16);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(267, 240);
            this.groupBox1.TabIndex = 18;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Interval Records";
            // 
            // cbVARHoursDelivered
            // 
            this.cbVARHoursDelivered.AutoSize = true;
            this.cbVARHoursDelivered.Location = new System.Drawing.Point(5, 81);
            this.cbVARHoursDelivered.Margin = new System.Windows.Forms.Padding(2);
            this.cbVARHoursDelivered.Name = "cbVARHoursDelivered";
            this.cbVARHoursDelivered.Size = new System.Drawing.Size(127, 17);
            this.cbVARHoursDelivered.TabIndex = 2;
            this.cbVARHoursDelivered.Text = "VAR Hours Delivered";
            // 
            // cbPresentVaDemand
            // 
            this.cbPresentVaDemand.AutoSize = true;
            this.cbPresentVaDemand.Location = new System.Drawing.Point(5, 189);
            this.cbPresentVaDemand.Name = "cbPresentVaDemand";
            this.cbPresentVaDemand.Size = new System.Drawing.Size(122, 17);
            this.cbPresentVaDemand.TabIndex = 17;
            this.cbPresentVaDemand.Text = "Present VA Demand";
            this.cbPresentVaDemand.UseVisualStyleBackColor = true;
            this.cbPresentVaDemand.CheckedChanged += new System.EventHandler(this.cbPresentVaDemand_CheckedChanged);
            // 
            // cbVoltage
            // 
            this.cbVoltage.AutoSize = true;
            this.cbVoltage.Location = new System.Drawing.Point(172, 27);
            this.cbVoltage.Margin = new System.Windows.Forms.Padding(2);
            this.cbVoltage.Name = "cbVoltage";
            this.cbVoltage.Size = new System.Drawing.Size(62, 17);
            this.cbVoltage.TabIndex = 8;
            this.cbVoltage.Text = "Voltage";
            // 
            // cbPresentDemand
            // 
            this.cbPresentDemand.AutoSize = true;
            this.cbPresentDemand.Location = new System.Drawing.Point(5, 162);
            this.cbPresentDemand.Name = "cbPresentDemand";
            this.cbPresentDemand.Size = new System.Drawing.Size(153, 17);
            this.cbPresentDemand.TabIndex = 16;
            this.cbPresentDemand.Text = "Present Watt Del. Demand";
            this.cbPresentDemand.UseVisualStyleBackColor = true;
            this.cbPresentDemand.CheckedChanged += new System.EventHandler(this.cbPresentDemand_CheckedChanged);
            // 
            // cbPulses
            // 
            this.cbPulses.AutoSize = true;
            this.cbPulses.Location = new System.Drawing.Point(172, 53);
            this.cbPulses.Margin = new System.Windows.Forms.Padding(2);
            this.cbPulses.Name = "cbPulses";
            this.cbPulses.Size = new System.Drawing.Size(57, 17);
            this.cbPulses.TabIndex = 9;
            this.cbPulses.Text = "Pulses";
            // 
            // cbPeakCurrent
            // 
            this.cbPeakCurrent.AutoSize = true;
            this.cbPeakCurrent.Location = new System.Drawing.Point(172, 81);
            this.cbPeakCurrent.Margin = new System.Windows.Forms.Padding(2);
            this.cbPeakCurrent.Name = "cbPeakCurrent";
            this.cbPeakCurrent.Size = new System.Drawing.Size(88, 17);
            this.cbPeakCurrent.TabIndex = 7;
            this.cbPeakCurrent.Text = "Peak Current";
            // 
            // cbWHDelivered
            // 
            this.cbWHDelivered.AutoSize = true;
            this.cbWHDelivered.Location = new System.Drawing.Point(5, 27);
            this.cbWHDelivered.Margin = new System.Windows.Forms.Padding(2);
            this.cbWHDelivered.Name = "cbWHDelivered";
            this.cbWHDelivered.Size = new System.Drawing.Size(128, 17);
            this.cbWHDelivered.TabIndex = 0;
            this.cbWHDelivered.Text = "Watt Hours Delivered";
            // 
            // cbWHReceived
            // 
            this.cbWHReceived.AutoSize = true;
            this.cbWHReceived.Location = new System.Drawing.Point(5, 54);
            this.cbWHReceived.Margin = new System.Windows.Forms.Padding(2);
            this.cbWHReceived.Name = "cbWHReceived";
            this.cbWHReceived.Size = new System.Drawing.Size(129, 17);
            this.cbWHReceived.TabIndex = 1;
            this.cbWHReceived.Text = "Watt Hours Received";
            // 
            // cbVARHoursReceived
            // 
            this.cbVARHoursReceived.AutoSize = true;
            this.cbVARHoursReceived.Location = new System.Drawing.Point(5, 108);
            this.cbVARHoursReceived.Margin = new System.Windows.Forms.Padding(2);
            this.cbVARHoursReceived.Name = "cbVARHoursReceived";
            this.cbVARHoursReceived.Size = new System.Drawing.Size(128, 17);
            this.cbVARHoursReceived.TabIndex = 3;
            this.cbVARHoursReceived.Text = "VAR Hours Received";
            // 
            // cbVAHours
            // 
            this.cbVAHours.AutoSize = true;
            this.cbVAHours.Location = new System.Drawing.Point(5, 135);
            this.cbVAHours.Margin = new System.Windows.Forms.Padding(2);
            this.cbVAHours.Name = "cbVAHours";
            this.cbVAHours.Size = new System.Drawing.Size(71, 17);
            this.cbVAHours.TabIndex = 4;
            this.cbVAHours.Text = "VA Hours";
            // 
            // CalcAndFormatPage
            // 
            this.CalcAndFormatPage.BackColor = System.Drawing.SystemColors.Control;
            this.CalcAndFormatPage.Controls.Add(this.MainMeterGroupBox);
            this.CalcAndFormatPage.Controls.Add(this.PowerFactorGroupBox);
            this.CalcAndFormatPage.Location = new System.Drawing.Point(4, 22);
            this.CalcAndFormatPage.Margin = new System.Windows.Forms.Padding(2);
            this.CalcAndFormatPage.Name = "CalcAndFormatPage";
            this.CalcAndFormatPage.Size = new System.Drawing.Size(556, 259);
            this.CalcAndFormatPage.TabIndex = 3;
            this.CalcAndFormatPage.Text = "Calculations & Format";
            this.CalcAndFormatPage.Click += new System.EventHandler(this.CalcAndFormatPage_Click);
            // 
            // MainMeterGroupBox
            // 
            this.MainMeterGroupBox.Controls.Add(this.Vref2VoltageBox);
            this.MainMeterGroupBox.Controls.Add(this.label5);
            this.MainMeterGroupBox.Controls.Add(this.Vref1VoltageBox);
            this.MainMeterGroupBox.Controls.Add(this.label6);
            this.MainMeterGroupBox.Controls.Add(this.PtRatio2Box);
            this.MainMeterGroupBox.Controls.Add(this.PtRatio2Label);
            this.MainMeterGroupBox.Controls.Add(this.PtRatioBox);
            this.MainMeterGroupBox.Controls.Add(this.PtRatioLabel);
            this.MainMeterGroupBox.Location = new System.Drawing.Point(263, 18);
            this.MainMeterGroupBox.Name = "MainMeterGroupBox";
            this.MainMeterGroupBox.Size = new System.Drawing.Size(273, 211);
            this.MainMeterGroupBox.TabIndex = 7;
            this.MainMeterGroupBox.TabStop = false;
            this.MainMeterGroupBox.Text = "Main Meter";
            // 
            // Vref2VoltageBox
            // 
            this.Vref2VoltageBox.AutoCompleteCustomSource.AddRange(new string[] {
            "120 Volts",
            "208 Volts",
            "230 Volts",
            "240 Volts",
            "270 Volts",
            "320 Volts",
            "480 Volts",
            "600 Volts"});
            this.Vref2VoltageBox.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.Suggest;
            this.Vref2VoltageBox.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.CustomSource;
            this.Vref2VoltageBox.Location = new System.Drawing.Point(127, 132);
            this.Vref2VoltageBox.Name = "Vref2VoltageBox";
            this.Vref2VoltageBox.Size = new System.Drawing.Size(100, 20);
            this.Vref2VoltageBox.TabIndex = 11;
            this.MetrologyToolTips.SetToolTip(this.Vref2VoltageBox, "Informational field. Not required. \r\nUseful to get a quick reminder of what the voltage is.");
            this.Vref2VoltageBox.TextChanged += new System.EventHandler(this.Vref2VoltageBox_TextChanged);
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(38, 134);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(83, 13);
            this.label5.TabIndex = 12;
            this.label5.Text = "VREF2 Voltage:";
            // 
            // Vref1VoltageBox
            // 
            this.Vref1VoltageBox.AutoCompleteCustomSource.AddRange(new string[] {
            "120 Volts",
            "208 Volts",
            "230 Volts",
            "240 Volts",
            "270 Volts",
            "320 Volts",
            "480 Volts",
            "600 Volts"});
            this.Vref1VoltageBox.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.Suggest;
            this.Vref1VoltageBox.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.CustomSource;
            this.Vref1VoltageBox.Location = new System.Drawing.Point(127, 99);
            this.Vref1VoltageBox.Name = "Vref1VoltageBox";
            this.Vref1VoltageBox.Size = new System.Drawing.Size(100, 20);
            this.Vref1VoltageBox.TabIndex = 9;
            this.MetrologyToolTips.SetToolTip(this.Vref1VoltageBox, "Informational field. Not required. \r\nUseful to get a quick reminder of what the voltage is.");
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(38, 102);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(83, 13);
            this.label6.TabIndex = 10;
            this.label6.Text = "VREF1 Voltage:";
            // 
            // PtRatio2Box
            // 
            this.PtRatio2Box.Location = new System.Drawing.Point(127, 66);
            this.PtRatio2Box.Name = "PtRatio2Box";
            this.PtRatio2Box.Size = new System.Drawing.Size(100, 20);
            this.PtRatio2Box.TabIndex = 7;
            // 
            // PtRatio2Label
            // 
            this.PtRatio2Label.AutoSize = true;
            this.PtRatio2Label.Location = new System.Drawing.Point(60, 69);
            this.PtRatio2Label.Name = "PtRatio2Label";
            this.PtRatio2Label.Size = new System.Drawing.Size(61, 13);
            this.PtRatio2Label.TabIndex = 8;
            this.PtRatio2Label.Text = "PT Ratio 2:";
            // 
            // PtRatioBox
            // 
            this.PtRatioBox.Location = new System.Drawing.Point(127, 33);
            this.PtRatioBox.Name = "PtRatioBox";
            this.PtRatioBox.Size = new System.Drawing.Size(100, 20);
            this.PtRatioBox.TabIndex = 5;
            // 
            // PtRatioLabel
            // 
            this.PtRatioLabel.AutoSize = true;
            this.PtRatioLabel.Location = new System.Drawing.Point(69, 36);
            this.PtRatioLabel.Name = "PtRatioLabel";
            this.PtRatioLabel.Size = new System.Drawing.Size(52, 13);
            this.PtRatioLabel.TabIndex = 6;
            this.PtRatioLabel.Text = "PT Ratio:";
            // 
            // PowerFactorGroupBox
            // 
            this.PowerFactorGroupBox.Controls.Add(this.groupBox11);
            this.PowerFactorGroupBox.Controls.Add(this.groupBox10);
            this.PowerFactorGroupBox.Location = new System.Drawing.Point(16, 18);
            this.PowerFactorGroupBox.Margin = new System.Windows.Forms.Padding(2);
            this.PowerFactorGroupBox.Name = "PowerFactorGroupBox";
            this.PowerFactorGroupBox.Padding = new System.Windows.Forms.Padding(2);
            this.PowerFactorGroupBox.Size = new System.Drawing.Size(224, 211);
            this.PowerFactorGroupBox.TabIndex = 4;
            this.PowerFactorGroupBox.TabStop = false;
            this.PowerFactorGroupBox.Text = "Power Factor";
            // 
            // groupBox11
            // 
            this.groupBox11.Controls.Add(this.cbPfVectorCalcRadio);
            this.groupBox11.Controls.Add(this.ArithmeticPwrFacRadio);
            this.groupBox11.Location = new System.Drawing.Point(27, 122);
            this.groupBox11.Margin = new System.Windows.Forms.Padding(2);
            this.groupBox11.Name = "groupBox11";
            this.groupBox11.Padding = new System.Windows.Forms.Padding(2);
            this.groupBox11.Size = new System.Drawing.Size(178, 68);
            this.groupBox11.TabIndex = 5;
            this.groupBox11.TabStop = false;
            this.groupBox11.Text = "Method of calculation";
            // 
            // cbPfVectorCalcRadio
            // 
            this.cbPfVectorCalcRadio.AutoSize = true;
            this.cbPfVectorCalcRadio.Checked = true;
            this.cbPfVectorCalcRadio.Location = new System.Drawing.Point(107, 30);
            this.cbPfVectorCalcRadio.Margin = new System.Windows.Forms.Padding(2);
            this.cbPfVectorCalcRadio.Name = "cbPfVectorCalcRadio";
            this.cbPfVectorCalcRadio.Size = new System.Drawing.Size(56, 17);
            this.cbPfVectorCalcRadio.TabIndex = 1;
            this.cbPfVectorCalcRadio.TabStop = true;
            this.cbPfVectorCalcRadio.Text = "Vector";
            this.cbPfVectorCalcRadio.UseVisualStyleBackColor = true;
            // 
            // ArithmeticPwrFacRadio
            // 
            this.ArithmeticPwrFacRadio.AutoSize = true;
            this.ArithmeticPwrFacRadio.Location = new System.Drawing.Point(15, 30);
            this.ArithmeticPwrFacRadio.Margin = new System.Windows.Forms.Padding(2);
            this.ArithmeticPwrFacRadio.Name = "ArithmeticPwrFacRadio";
            this.ArithmeticPwrFacRadio.Size = new System.Drawing.Size(74, 17);
            this.ArithmeticPwrFacRadio.TabIndex = 0;
            this.ArithmeticPwrFacRadio.Text = "Arithmetic ";
            this.ArithmeticPwrFacRadio.UseVisualStyleBackColor = true;
            // 
            // groupBox10
            // 
            this.groupBox10.Controls.Add(this.cbIecPfFormatRadio);
            this.groupBox10.Controls.Add(this.IEEEPwrFacFrmtRadio);
            this.groupBox10.Location = new System.Drawing.Point(27, 26);
            this.groupBox10.Margin = new System.Windows.Forms.Padding(2);
            this.groupBox10.Name = "groupBox10";
            this.groupBox10.Padding = new System.Windows.Forms.Padding(2);
            this.groupBox10.Size = new System.Drawing.Size(172, 68);
            this.groupBox10.TabIndex = 4;
            this.groupBox10.TabStop = false;
            this.groupBox10.Text = "Format";
            // 
            // cbIecPfFormatRadio
            // 
            this.cbIecPfFormatRadio.AutoSize = true;
            this.cbIecPfFormatRadio.Checked = true;
            this.cbIecPfFormatRadio.Location = new System.Drawing.Point(96, 30);
            this.cbIecPfFormatRadio.Margin = new System.Windows.Forms.Padding(2);
            this.cbIecPfFormatRadio.Name = "cbIecPfFormatRadio";
            this.cbIecPfFormatRadio.Size = new System.Drawing.Size(42, 17);
            this.cbIecPfFormatRadio.TabIndex = 1;
            this.cbIecPfFormatRadio.TabStop = true;
            this.cbIecPfFormatRadio.Text = "IEC";
            this.cbIecPfFormatRadio.UseVisualStyleBackColor = true;
            // 
            // IEEEPwrFacFrmtRadio
            // 
            this.IEEEPwrFacFrmtRadio.AutoSize = true;
            this.IEEEPwrFacFrmtRadio.Location = new System.Drawing.Point(15, 30);
            this.IEEEPwrFacFrmtRadio.Margin = new System.Windows.Forms.Padding(2);
            this.IEEEPwrFacFrmtRadio.Name = "IEEEPwrFacFrmtRadio";
            this.IEEEPwrFacFrmtRadio.Size = new System.Drawing.Size(49, 17);
            this.IEEEPwrFacFrmtRadio.TabIndex = 0;
            this.IEEEPwrFacFrmtRadio.Text = "IEEE";
            this.IEEEPwrFacFrmtRadio.UseVisualStyleBackColor = true;
            // 
            // DemandTab
            // 
            this.DemandTab.BackColor = System.Drawing.SystemColors.Control;
            this.DemandTab.Controls.Add(this.ShowPinBtn);
            this.DemandTab.Controls.Add(this.DemandResetGroup);
            this.DemandTab.Controls.Add(this.ManualDemandResetLabel);
            this.DemandTab.Controls.Add(this.DemandResetEnabledChk);
            this.DemandTab.Controls.Add(this.DemandResetPinBox);
            this.DemandTab.Controls.Add(this.DemandReportingOnNoticeLabel);
            this.DemandTab.Controls.Add(this.DemandCalcGroupBox);
            this.DemandTab.Location = new System.Drawing.Point(4, 22);
            this.DemandTab.Name = "DemandTab";
            this.DemandTab.Size = new System.Drawing.Size(556, 259);
            this.DemandTab.TabIndex = 6;
            this.DemandTab.Text = "Demand";
            // 
            // ShowPinBtn
            // 
            this.ShowPinBtn.Appearance = System.Windows.Forms.Appearance.Button;
            this.ShowPinBtn.AutoSize = true;
            this.ShowPinBtn.Location = new System.Drawing.Point(436, 14);
            this.ShowPinBtn.Name = "ShowPinBtn";
            this.ShowPinBtn.Size = new System.Drawing.Size(44, 23);
            this.ShowPinBtn.TabIndex = 60;
            this.ShowPinBtn.Text = "Show";
            this.ShowPinBtn.UseVisualStyleBackColor = true;
            this.ShowPinBtn.CheckedChanged += new System.EventHandler(this.ShowPinBtn_CheckedChanged);
            // 
            // DemandResetGroup
            // 
            this.DemandResetGroup.Controls.Add(this.TimeFormatAmPmRadio);
            this.DemandResetGroup.Controls.Add(this.TimeFormat24HrsRadio);
            this.DemandResetGroup.Controls.Add(this.DemandResetTimeBox);
            this.DemandResetGroup.Controls.Add(this.DemandResetTimeLabel);
            this.DemandResetGroup.Controls.Add(this.DemandResetDayLabel);
            this.DemandResetGroup.Controls.Add(this.DemandResetDayBox);
            this.DemandResetGroup.Location = new System.Drawing.Point(33, 43);
            this.DemandResetGroup.Name = "DemandResetGroup";
            this.DemandResetGroup.Size = new System.Drawing.Size(449, 75);
            this.DemandResetGroup.TabIndex = 57;
            this.DemandResetGroup.TabStop = false;
            this.DemandResetGroup.Text = "Automatic Demand Reset";
            // 
            // TimeFormatAmPmRadio
            // 
            this.TimeFormatAmPmRadio.AutoSize = true;
            this.TimeFormatAmPmRadio.Location = new System.Drawing.Point(318, 42);
            this.TimeFormatAmPmRadio.Name = "TimeFormatAmPmRadio";
            this.TimeFormatAmPmRadio.Size = new System.Drawing.Size(62, 17);
            this.TimeFormatAmPmRadio.TabIndex = 58;
            this.TimeFormatAmPmRadio.Text = "AM/PM";
            this.TimeFormatAmPmRadio.UseVisualStyleBackColor = true;
            this.TimeFormatAmPmRadio.CheckedChanged += new System.EventHandler(this.TimeFormatAmPmRadio_CheckedChanged);
            // 
            // TimeFormat24HrsRadio
            // 
            this.TimeFormat24HrsRadio.AutoSize = true;
            this.TimeFormat24HrsRadio.Checked = true;
            this.TimeFormat24HrsRadio.Location = new System.Drawing.Point(259, 42);
            this.TimeFormat24HrsRadio.Name = "TimeFormat24HrsRadio";
            this.TimeFormat24HrsRadio.Size = new System.Drawing.Size(53, 17);
            this.TimeFormat24HrsRadio.TabIndex = 57;
            this.TimeFormat24HrsRadio.TabStop = true;
            this.TimeFormat24HrsRadio.Text = "24Hrs";
            this.TimeFormat24HrsRadio.UseVisualStyleBackColor = true;
            this.TimeFormat24HrsRadio.CheckedChanged += new System.EventHandler(this.TimeFormat24HrsRadio_CheckedChanged);
            // 
            // DemandResetTimeBox
            // 
            this.DemandResetTimeBox.CustomFormat = "HH:mm";
            this.DemandResetTimeBox.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.DemandResetTimeBox.Location = new System.Drawing.Point(162, 40);
            this.DemandResetTimeBox.Margin = new System.Windows.Forms.Padding(2);
            this.DemandResetTimeBox.Name = "DemandResetTimeBox";
            this.DemandResetTimeBox.ShowUpDown = true;
            this.DemandResetTimeBox.Size = new System.Drawing.Size(90, 20);
            this.DemandResetTimeBox.TabIndex = 56;
            this.DemandResetTimeBox.ValueChanged += new System.EventHandler(this.DemandResetTimeBox_ValueChanged);
            // 
            // DemandResetTimeLabel
            // 
            this.DemandResetTimeLabel.AutoSize = true;
            this.DemandResetTimeLabel.Location = new System.Drawing.Point(55, 42);
            this.DemandResetTimeLabel.Name = "DemandResetTimeLabel";
            this.DemandResetTimeLabel.Size = new System.Drawing.Size(98, 13);
            this.DemandResetTimeLabel.TabIndex = 52;
            this.DemandResetTimeLabel.Text = "Demand reset time:";
            // 
            // DemandResetDayLabel
            // 
            this.DemandResetDayLabel.AutoSize = true;
            this.DemandResetDayLabel.Location = new System.Drawing.Point(56, 19);
            this.DemandResetDayLabel.Name = "DemandResetDayLabel";
            this.DemandResetDayLabel.Size = new System.Drawing.Size(96, 13);
            this.DemandResetDayLabel.TabIndex = 51;
            this.DemandResetDayLabel.Text = "Demand reset day:";
            // 
            // DemandResetDayBox
            // 
            this.DemandResetDayBox.Location = new System.Drawing.Point(162, 16);
            this.DemandResetDayBox.Name = "DemandResetDayBox";
            this.DemandResetDayBox.Size = new System.Drawing.Size(38, 20);
            this.DemandResetDayBox.TabIndex = 50;
            this.DemandResetDayBox.TextChanged += new System.EventHandler(this.DemandResetDayBox_TextChanged);
            // 
            // ManualDemandResetLabel
            // 
            this.ManualDemandResetLabel.AutoSize = true;
            this.ManualDemandResetLabel.Location = new System.Drawing.Point(247, 18);
            this.ManualDemandResetLabel.Name = "ManualDemandResetLabel";
            this.ManualDemandResetLabel.Size = new System.Drawing.Size(139, 13);
            this.ManualDemandResetLabel.TabIndex = 59;
            this.ManualDemandResetLabel.Text = "Manual demand reset code:";
            // 
            // DemandResetEnabledChk
            // 
            this.DemandResetEnabledChk.AutoSize = true;
            this.DemandResetEnabledChk.Location = new System.Drawing.Point(37, 17);
            this.DemandResetEnabledChk.Name = "DemandResetEnabledChk";
            this.DemandResetEnabledChk.Size = new System.Drawing.Size(177, 17);
            this.DemandResetEnabledChk.TabIndex = 56;
            this.DemandResetEnabledChk.Text = "Manual Demand Reset Enabled";
            this.DemandResetEnabledChk.UseVisualStyleBackColor = true;
            this.DemandResetEnabledChk.CheckedChanged += new System.EventHandler(this.DemandResetEnabledChk_CheckedChanged);
            // 
            // DemandResetPinBox
            // 
            this.DemandResetPinBox.Location = new System.Drawing.Point(392, 15);
            this.DemandResetPinBox.MaxLength = 4;
            this.DemandResetPinBox.Name = "DemandResetPinBox";
            this.DemandResetPinBox.PasswordChar = '*';
            this.DemandResetPinBox.Size = new System.Drawing.Size(38, 20);
            this.DemandResetPinBox.TabIndex = 58;
            this.DemandResetPinBox.TextChanged += new System.EventHandler(this.DemandResetPinBox_TextChanged);
            // 
            // DemandReportingOnNoticeLabel
            // 
            this.DemandReportingOnNoticeLabel.AutoSize = true;
            this.DemandReportingOnNoticeLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.DemandReportingOnNoticeLabel.ForeColor = System.Drawing.Color.DarkOliveGreen;
            this.DemandReportingOnNoticeLabel.Location = new System.Drawing.Point(187, 239);
            this.DemandReportingOnNoticeLabel.Name = "DemandReportingOnNoticeLabel";
            this.DemandReportingOnNoticeLabel.Size = new System.Drawing.Size(272, 13);
            this.DemandReportingOnNoticeLabel.TabIndex = 48;
            this.DemandReportingOnNoticeLabel.Text = "Demand records must be turned on before configuring it.";
            // 
            // DemandCalcGroupBox
            // 
            this.DemandCalcGroupBox.Controls.Add(this.cbDemandSubInterval);
            this.DemandCalcGroupBox.Controls.Add(this.SubIntervalLabel);
            this.DemandCalcGroupBox.Controls.Add(this.cbDemandInterval);
            this.DemandCalcGroupBox.Controls.Add(this.label31);
            this.DemandCalcGroupBox.Controls.Add(this.SlidingWindowDemandRadio);
            this.DemandCalcGroupBox.Controls.Add(this.BlockDemandRadio);
            this.DemandCalcGroupBox.Location = new System.Drawing.Point(33, 119);
            this.DemandCalcGroupBox.Margin = new System.Windows.Forms.Padding(2);
            this.DemandCalcGroupBox.Name = "DemandCalcGroupBox";
            this.DemandCalcGroupBox.Padding = new System.Windows.Forms.Padding(2);
            this.DemandCalcGroupBox.Size = new System.Drawing.Size(449, 118);
            this.DemandCalcGroupBox.TabIndex = 46;
            this.DemandCalcGroupBox.TabStop = false;
            this.DemandCalcGroupBox.Text = "Demand Interval Setup:";
            // 
            // cbDemandSubInterval
            // 
            this.cbDemandSubInterval.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbDemandSubInterval.Enabled = false;
            this.cbDemandSubInterval.FormattingEnabled = true;
            this.cbDemandSubInterval.Items.AddRange(new object[] {
            "2",
            "3"});
            this.cbDemandSubInterval.Location = new System.Drawing.Point(196, 83);
            this.cbDemandSubInterval.Margin = new System.Windows.Forms.Padding(2);
            this.cbDemandSubInterval.Name = "cbDemandSubInterval";
            this.cbDemandSubInterval.Size = new System.Drawing.Size(56, 21);
            this.cbDemandSubInterval.TabIndex = 3;
            this.cbDemandSubInterval.Visible = false;
            this.cbDemandSubInterval.SelectedIndexChanged += new System.EventHandler(this.cbDemandSubInterval_SelectedIndexChanged);
            // 
            // SubIntervalLabel
            // 
            this.SubIntervalLabel.AutoSize = true;
            this.SubIntervalLabel.Location = new System.Drawing.Point(41, 86);
            this.SubIntervalLabel.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.SubIntervalLabel.Name = "SubIntervalLabel";
            this.SubIntervalLabel.Size = new System.Drawing.Size(123, 13);
            this.SubIntervalLabel.TabIndex = 59;
            this.SubIntervalLabel.Text = "Number of Sub-intervals:";
            this.SubIntervalLabel.Visible = false;
            // 
            // cbDemandInterval
            // 
            this.cbDemandInterval.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbDemandInterval.FormattingEnabled = true;
            this.cbDemandInterval.Location = new System.Drawing.Point(196, 52);
            this.cbDemandInterval.Margin = new System.Windows.Forms.Padding(2);
            this.cbDemandInterval.Name = "cbDemandInterval";
            this.cbDemandInterval.Size = new System.Drawing.Size(56, 21);
            this.cbDemandInterval.TabIndex = 2;
            this.cbDemandInterval.SelectedIndexChanged += new System.EventHandler(this.cbDemandInterval_SelectedIndexChanged);
            // 
            // label31
            // 
            this.label31.AutoSize = true;
            this.label31.Location = new System.Drawing.Point(24, 56);
            this.label31.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label31.Name = "label31";
            this.label31.Size = new System.Drawing.Size(139, 13);
            this.label31.TabIndex = 57;
            this.label31.Text = "Demand Interval in Minutes:";
            // 
            // SlidingWindowDemandRadio
            // 
            this.SlidingWindowDemandRadio.AutoSize = true;
            this.SlidingWindowDemandRadio.Location = new System.Drawing.Point(196, 27);
            this.SlidingWindowDemandRadio.Margin = new System.Windows.Forms.Padding(2);
            this.SlidingWindowDemandRadio.Name = "SlidingWindowDemandRadio";
            this.SlidingWindowDemandRadio.Size = new System.Drawing.Size(141, 17);
            this.SlidingWindowDemandRadio.TabIndex = 1;
            this.SlidingWindowDemandRadio.Text = "Sliding Window Demand";
            this.SlidingWindowDemandRadio.UseVisualStyleBackColor = true;
            this.SlidingWindowDemandRadio.CheckedChanged += new System.EventHandler(this.SlidingWindowDemandRadio_CheckedChanged);
            // 
            // BlockDemandRadio
            // 
            this.BlockDemandRadio.AutoSize = true;
            this.BlockDemandRadio.Checked = true;
            this.BlockDemandRadio.Location = new System.Drawing.Point(75, 27);
            this.BlockDemandRadio.Margin = new System.Windows.Forms.Padding(2);
            this.BlockDemandRadio.Name = "BlockDemandRadio";
            this.BlockDemandRadio.Size = new System.Drawing.Size(95, 17);
            this.BlockDemandRadio.TabIndex = 0;
            this.BlockDemandRadio.TabStop = true;
            this.BlockDemandRadio.Text = "Block Demand";
            this.BlockDemandRadio.UseVisualStyleBackColor = true;
            this.BlockDemandRadio.CheckedChanged += new System.EventHandler(this.BlockDemandRadio_CheckedChanged);
            // 
            // AdvancedTab
            // 
            this.AdvancedTab.BackColor = System.Drawing.SystemColors.Control;
            this.AdvancedTab.Controls.Add(this.PhaseCompUnavailableLabel);
            this.AdvancedTab.Controls.Add(this.label7);
            this.AdvancedTab.Controls.Add(this.PhaseCompCombo);
            this.AdvancedTab.Controls.Add(this.PhaseCompLabel);
            this.AdvancedTab.Location = new System.Drawing.Point(4, 22);
            this.AdvancedTab.Name = "AdvancedTab";
            this.AdvancedTab.Padding = new System.Windows.Forms.Padding(3);
            this.AdvancedTab.Size = new System.Drawing.Size(556, 259);
            this.AdvancedTab.TabIndex = 7;
            this.AdvancedTab.Text = "Advanced";
            // 
            // PhaseCompUnavailableLabel
            // 
            this.PhaseCompUnavailableLabel.AutoSize = true;
            this.PhaseCompUnavailableLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.PhaseCompUnavailableLabel.Location = new System.Drawing.Point(83, 121);
            this.PhaseCompUnavailableLabel.Name = "PhaseCompUnavailableLabel";
            this.PhaseCompUnavailableLabel.Size = new System.Drawing.Size(431, 13);
            this.PhaseCompUnavailableLabel.TabIndex = 21;
            this.PhaseCompUnavailableLabel.Text = "Please connect to a device that supports the phase compensation feature.";
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(83, 50);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(327, 39);
            this.label7.TabIndex = 19;
            this.label7.Text = "The parameters on this tab require knowledge of the specific\r\napplication the device is being installed for. If you are unsure, do not\r\nchange the default value.";
            // 
            // PhaseCompCombo
            // 
            this.PhaseCompCombo.FormattingEnabled = true;
            this.PhaseCompCombo.Items.AddRange(new object[] {
            "Disabled",
            "10",
            "8",
            "6",
            "5"});
            this.PhaseCompCombo.Location = new System.Drawing.Point(306, 118);
            this.PhaseCompCombo.Name = "PhaseCompCombo";
            this.PhaseCompCombo.Size = new System.Drawing.Size(80, 21);
            this.PhaseCompCombo.TabIndex = 18;
            this.PhaseCompCombo.Text = "Disabled";
            this.PhaseCompCombo.Visible = false;
            this.PhaseCompCombo.SelectedIndexChanged += new System.EventHandler(this.PhaseCompCombo_SelectedIndexChanged);
            this.PhaseCompCombo.TextUpdate += new System.EventHandler(this.PhaseCompCombo_TextUpdate);
            // 
            // PhaseCompLabel
            // 
            this.PhaseCompLabel.Location = new System.Drawing.Point(51, 118);
            this.PhaseCompLabel.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.PhaseCompLabel.Name = "PhaseCompLabel";
            this.PhaseCompLabel.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.PhaseCompLabel.Size = new System.Drawing.Size(250, 18);
            this.PhaseCompLabel.TabIndex = 17;
            this.PhaseCompLabel.Text = "Phase Compensation For Dorsaro PT Module:";
            this.PhaseCompLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.PhaseCompLabel.Visible = false;
            // 
            // IntervalAndRegisterGenGroup
            // 
            this.IntervalAndRegisterGenGroup.Controls.Add(this.MetrologyOptionsTabCtrl);
            this.IntervalAndRegisterGenGroup.Dock = System.Windows.Forms.DockStyle.Fill;
            this.IntervalAndRegisterGenGroup.Location = new System.Drawing.Point(0, 0);
            this.IntervalAndRegisterGenGroup.Name = "IntervalAndRegisterGenGroup";
            this.IntervalAndRegisterGenGroup.Size = new System.Drawing.Size(570, 304);
            this.IntervalAndRegisterGenGroup.TabIndex = 2;
            this.IntervalAndRegisterGenGroup.TabStop = false;
            this.IntervalAndRegisterGenGroup.Text = "Metrology Parameters";
            // 
            // cbReportingTimeZone
            // 
            this.cbReportingTimeZone.DropDownHeight = 240;
            this.cbReportingTimeZone.FormattingEnabled = true;
            this.cbReportingTimeZone.IntegralHeight = false;
            this.cbReportingTimeZone.Location = new System.Drawing.Point(178, 130);
            this.cbReportingTimeZone.Name = "cbReportingTimeZone";
            this.cbReportingTimeZone.Size = new System.Drawing.Size(246, 21);
            this.cbReportingTimeZone.TabIndex = 39;
            this.cbReportingTimeZone.SelectedIndexChanged += new System.EventHandler(this.cbReportingTimeZone_SelectedIndexChanged);
            // 
            // MetrologyCtrl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.IntervalAndRegisterGenGroup);
            this.Name = "MetrologyCtrl";
            this.Size = new System.Drawing.Size(570, 304);
            this.Load += new System.EventHandler(this.MetrologyCtrl_Load);
            this.MetrologyOptionsTabCtrl.ResumeLayout(false);
            this.TimePage.ResumeLayout(false);
            this.TimePage.PerformLayout();
            this.PeriodTabPage.ResumeLayout(false);
            this.PeriodTabPage.PerformLayout();
            this.TypesTabPage.ResumeLayout(false);
            this.RegisterRecordsGroup.ResumeLayout(false);
            this.RegisterRecordsGroup.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.CalcAndFormatPage.ResumeLayout(false);
            this.MainMeterGroupBox.ResumeLayout(false);
            this.MainMeterGroupBox.PerformLayout();
            this.PowerFactorGroupBox.ResumeLayout(false);
            this.groupBox11.ResumeLayout(false);
            this.groupBox11.PerformLayout();
            this.groupBox10.ResumeLayout(false);
            this.groupBox10.PerformLayout();
            this.DemandTab.ResumeLayout(false);
            this.DemandTab.PerformLayout();
            this.DemandResetGroup.ResumeLayout(false);
            this.DemandResetGroup.PerformLayout();
            this.DemandCalcGroupBox.ResumeLayout(false);
            this.DemandCalcGroupBox.PerformLayout();
            this.AdvancedTab.ResumeLayout(false);
            this.AdvancedTab.PerformLayout();
            this.IntervalAndRegisterGenGroup.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        private System.Windows.Forms.TabControl MetrologyOptionsTabCtrl;
        private System.Windows.Forms.TabPage TimePage;
        private System.Windows.Forms.Label InfoLabel;
        private System.Windows.Forms.Label TimeZoneWarnlabel;
        private System.Windows.Forms.Label TimeZoneLabel;
        private G5Config.Controls.Derived.ComboBoxEx cbReportingTimeZone;
        private System.Windows.Forms.TabPage PeriodTabPage;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label35;
        private System.Windows.Forms.ComboBox cbInterval;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.TabPage TypesTabPage;
        private System.Windows.Forms.CheckBox cbPresentVaDemand;
        private System.Windows.Forms.CheckBox cbPresentDemand;
        private System.Windows.Forms.CheckBox cbRegisterPeakVaDemand;
        private System.Windows.Forms.CheckBox cbPeakCurrent;
        private System.Windows.Forms.CheckBox cbRegisterPeakDemand;
        private System.Windows.Forms.CheckBox cbVARHoursReceived;
        private System.Windows.Forms.CheckBox cbVARHoursDelivered;
        private System.Windows.Forms.CheckBox cbVAHours;
        private System.Windows.Forms.CheckBox cbWHReceived;
        private System.Windows.Forms.CheckBox cbWHDelivered;
        private System.Windows.Forms.CheckBox cbPulses;
        private System.Windows.Forms.CheckBox cbVoltage;
        private System.Windows.Forms.TabPage CalcAndFormatPage;
        private System.Windows.Forms.GroupBox PowerFactorGroupBox;
        private System.Windows.Forms.GroupBox groupBox11;
        private System.Windows.Forms.RadioButton cbPfVectorCalcRadio;
        private System.Windows.Forms.RadioButton ArithmeticPwrFacRadio;
        private System.Windows.Forms.GroupBox groupBox10;
        private System.Windows.Forms.RadioButton cbIecPfFormatRadio;
        private System.Windows.Forms.RadioButton IEEEPwrFacFrmtRadio;
        private System.Windows.Forms.TabPage DemandTab;
        private System.Windows.Forms.Label DemandReportingOnNoticeLabel;
        private System.Windows.Forms.GroupBox DemandCalcGroupBox;
        private System.Windows.Forms.ComboBox cbDemandSubInterval;
        private System.Windows.Forms.Label SubIntervalLabel;
        private System.Windows.Forms.ComboBox cbDemandInterval;
        private System.Windows.Forms.Label label31;
        private System.Windows.Forms.RadioButton SlidingWindowDemandRadio;
        private System.Windows.Forms.RadioButton BlockDemandRadio;
        private System.Windows.Forms.GroupBox IntervalAndRegisterGenGroup;
        private System.Windows.Forms.GroupBox MainMeterGroupBox;
        private System.Windows.Forms.TextBox PtRatioBox;
        private System.Windows.Forms.Label PtRatioLabel;
        private System.Windows.Forms.TextBox PtRatio2Box;
        private System.Windows.Forms.Label PtRatio2Label;
        private System.Windows.Forms.GroupBox DemandResetGroup;
        private System.Windows.Forms.DateTimePicker DemandResetTimeBox;
        private System.Windows.Forms.Label DemandResetTimeLabel;
        private System.Windows.Forms.Label DemandResetDayLabel;
        private System.Windows.Forms.TextBox DemandResetDayBox;
        private System.Windows.Forms.Label ManualDemandResetLabel;
        private System.Windows.Forms.CheckBox DemandResetEnabledChk;
        private System.Windows.Forms.TextBox DemandResetPinBox;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.ComboBox cbLumRecordingInterval;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.GroupBox RegisterRecordsGroup;
        private System.Windows.Forms.CheckBox cbRegisterPulses;
        private System.Windows.Forms.CheckBox cbRegisterVAh;
        private System.Windows.Forms.CheckBox cbRegisterVarhDelivered;
        private System.Windows.Forms.CheckBox cbRegisterWhDelivered;
        private System.Windows.Forms.CheckBox cbRegisterWhReceived;
        private System.Windows.Forms.CheckBox cbRegisterVarhReceived;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.CheckBox ShowPinBtn;
        private System.Windows.Forms.RadioButton TimeFormatAmPmRadio;
        private System.Windows.Forms.RadioButton TimeFormat24HrsRadio;
        private System.Windows.Forms.SaveFileDialog saveFileDialog1;
        private System.Windows.Forms.ToolTip MetrologyToolTips;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.TextBox Vref2VoltageBox;
        private System.Windows.Forms.TextBox Vref1VoltageBox;
        private System.Windows.Forms.TabPage AdvancedTab;
        private System.Windows.Forms.ComboBox PhaseCompCombo;
        private System.Windows.Forms.Label PhaseCompLabel;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label PhaseCompUnavailableLabel;
    }
}

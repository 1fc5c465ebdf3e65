namespace G5Config.Controls
{
    partial class ReportControl
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.ReportGroupBox = new System.Windows.Forms.GroupBox();
            this.EnabledChk = new System.Windows.Forms.CheckBox();
            this.PrimarySiteChk = new System.Windows.Forms.CheckBox();
            this.TestBtn = new System.Windows.Forms.Button();
            this.AddBtn = new System.Windows.Forms.Button();
            this.CopyBtn = new System.Windows.Forms.Button();
            this.DeleteBtn = new System.Windows.Forms.Button();
            this.TestResultLabel = new System.Windows.Forms.Label();
            this.MethodLabel = new System.Windows.Forms.Label();
            this.MethodCombo = new System.Windows.Forms.ComboBox();
            this.PortLabel = new System.Windows.Forms.Label();
            this.PortBox = new System.Windows.Forms.NumericUpDown();
            this.RemoteHostLabel = new System.Windows.Forms.Label();
            this.RemoteHostBox = new System.Windows.Forms.TextBox();
            this.UserNameLabel = new System.Windows.Forms.Label();
            this.UserNameBox = new System.Windows.Forms.TextBox();
            this.PasswordLabel = new System.Windows.Forms.Label();
            this.PasswordBox = new System.Windows.Forms.TextBox();
            this.DataPathLabel = new System.Windows.Forms.Label();
            this.DataPathBox = new System.Windows.Forms.TextBox();
            this.UpdatePathLabel = new System.Windows.Forms.Label();
            this.UpdatePathBox = new System.Windows.Forms.TextBox();
            this.StartLabel = new System.Windows.Forms.Label();
            this.StartBox = new System.Windows.Forms.NumericUpDown();
            this.EndLabel = new System.Windows.Forms.Label();
            this.EndBox = new System.Windows.Forms.NumericUpDown();
            this.PeriodLabel = new System.Windows.Forms.Label();
            this.PeriodBox = new System.Windows.Forms.NumericUpDown();
            this.StartDateLabel = new System.Windows.Forms.Label();
            this.StartDatePicker = new System.Windows.Forms.DateTimePicker();
            this.StartRecordIdLabel = new System.Windows.Forms.Label();
            this.StartRecordIdBox = new System.Windows.Forms.TextBox();
            this.StartConfigIdLabel = new System.Windows.Forms.Label();
            this.StartConfigIdBox = new System.Windows.Forms.TextBox();
            this.PppUserNameLabel = new System.Windows.Forms.Label();
            this.PppUserNameBox = new System.Windows.Forms.TextBox();
            this.PppPasswordLabel = new System.Windows.Forms.Label();
            this.PppPasswordBox = new System.Windows.Forms.TextBox();
            this.PppPhoneNumberLabel = new System.Windows.Forms.Label();
            this.PppPhoneNumberBox = new System.Windows.Forms.TextBox();
            this.PppAltPhoneNumberLabel = new System.Windows.Forms.Label();
            this.PppAltPhoneNumberBox = new System.Windows.Forms.TextBox();
            this.TransferOptionsLabel = new System.Windows.Forms.Label();
            this.TransferOptionsBox = new System.Windows.Forms.TextBox();
            this.ReportAllMeasurementsChk = new System.Windows.Forms.CheckBox();
            this.ReportEventsChk = new System.Windows.Forms.CheckBox();
            this.ReportConfigChk = new System.Windows.Forms.CheckBox();
            this.DowngradeTr3Chk = new System.Windows.Forms.CheckBox();
            this.IdLabel = new System.Windows.Forms.Label();
            this.IdBox = new System.Windows.Forms.TextBox();
            this.ReportGroupBox.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.PortBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.StartBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.EndBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.PeriodBox)).BeginInit();
            this.SuspendLayout();
            // 
            // ReportGroupBox
            // 
            this.ReportGroupBox.Controls.Add(this.EnabledChk);
            this.ReportGroupBox.Controls.Add(this.PrimarySiteChk);
            this.ReportGroupBox.Controls.Add(this.TestBtn);
            this.ReportGroupBox.Controls.Add(this.AddBtn);
            this.ReportGroupBox.Controls.Add(this.CopyBtn);
            this.ReportGroupBox.Controls.Add(this.DeleteBtn);
            this.ReportGroupBox.Controls.Add(this.TestResultLabel);
            this.ReportGroupBox.Controls.Add(this.MethodLabel);
            this.ReportGroupBox.Controls.Add(this.MethodCombo);
            this.ReportGroupBox.Controls.Add(this.PortLabel);
            this.ReportGroupBox.Controls.Add(this.PortBox);
            this.ReportGroupBox.Controls.Add(this.RemoteHostLabel);
            this.ReportGroupBox.Controls.Add(this.RemoteHostBox);
            this.ReportGroupBox.Controls.Add(this.UserNameLabel);
            this.ReportGroupBox.Controls.Add(this.UserNameBox);
            this.ReportGroupBox.Controls.Add(this.PasswordLabel);
            this.ReportGroupBox.Controls.Add(this.PasswordBox);
            this.ReportGroupBox.Controls.Add(this.DataPathLabel);
            this.ReportGroupBox.Controls.Add(this.DataPathBox);
            this.ReportGroupBox.Controls.Add(this.UpdatePathLabel);
            this.ReportGroupBox.Controls.Add(this.UpdatePathBox);
            this.ReportGroupBox.Controls.Add(this.StartLabel);
            this.ReportGroupBox.Controls.Add(this.StartBox);
            this.ReportGroupBox.Controls.Add(this.EndLabel);
            this.ReportGroupBox.Controls.Add(this.EndBox);
            this.ReportGroupBox.Controls.Add(this.PeriodLabel);
            this.ReportGroupBox.Controls.Add(this.PeriodBox);
            this.ReportGroupBox.Controls.Add(this.StartDateLabel);
            this.ReportGroupBox.Controls.Add(this.StartDatePicker);
            this.ReportGroupBox.Controls.Add(this.StartRecordIdLabel);
            this.ReportGroupBox.Controls.Add(this.StartRecordIdBox);
            this.ReportGroupBox.Controls.Add(this.StartConfigIdLabel);
            this.ReportGroupBox.Controls.Add(this.StartConfigIdBox);
            this.ReportGroupBox.Controls.Add(this.PppUserNameLabel);
            this.ReportGroupBox.Controls.Add(this.PppUserNameBox);
            this.ReportGroupBox.Controls.Add(this.PppPasswordLabel);
            this.ReportGroupBox.Controls.Add(this.PppPasswordBox);
            this.ReportGroupBox.Controls.Add(this.PppPhoneNumberLabel);
            this.ReportGroupBox.Controls.Add(this.PppPhoneNumberBox);
            this.ReportGroupBox.Controls.Add(this.PppAltPhoneNumberLabel);
            this.ReportGroupBox.Controls.Add(this.PppAltPhoneNumberBox);
            this.ReportGroupBox.Controls.Add(this.TransferOptionsLabel);
            this.ReportGroupBox.Controls.Add(this.TransferOptionsBox);
            this.ReportGroupBox.Controls.Add(this.ReportAllMeasurementsChk);
            this.ReportGroupBox.Controls.Add(this.ReportEventsChk);
            this.ReportGroupBox.Controls.Add(this.ReportConfigChk);
            this.ReportGroupBox.Controls.Add(this.DowngradeTr3Chk);
            this.ReportGroupBox.Controls.Add(this.IdLabel);
            this.ReportGroupBox.Controls.Add(this.IdBox);
            this.ReportGroupBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ReportGroupBox.Location = new System.Drawing.Point(0, 0);
            this.ReportGroupBox.Name = "ReportGroupBox";
            this.ReportGroupBox.Size = new System.Drawing.Size(428, 384);
            this.ReportGroupBox.TabIndex = 0;
            this.ReportGroupBox.TabStop = false;
            this.ReportGroupBox.Text = "Report";
            // 
            // EnabledChk
            // 
            this.EnabledChk.AutoSize = true;
            this.EnabledChk.Location = new System.Drawing.Point(10, 18);
            this.EnabledChk.Name = "EnabledChk";
            this.EnabledChk.Size = new System.Drawing.Size(66, 17);
            this.EnabledChk.TabIndex = 0;
            this.EnabledChk.Text = "Enabled";
            this.EnabledChk.UseVisualStyleBackColor = true;
            // 
            // PrimarySiteChk
            // 
            this.PrimarySiteChk.AutoSize = true;
            this.PrimarySiteChk.Location = new System.Drawing.Point(80, 18);
            this.PrimarySiteChk.Name = "PrimarySiteChk";
            this.PrimarySiteChk.Size = new System.Drawing.Size(84, 17);
            this.PrimarySiteChk.TabIndex = 1;
            this.PrimarySiteChk.Text = "Primary Site";
            this.PrimarySiteChk.UseVisualStyleBackColor = true;
            this.PrimarySiteChk.CheckedChanged += new System.EventHandler(this.PrimarySiteChk_CheckedChanged);
            // 
            // TestBtn
            // 
            this.TestBtn.Location = new System.Drawing.Point(206, 14);
            this.TestBtn.Name = "TestBtn";
            this.TestBtn.Size = new System.Drawing.Size(52, 23);
            this.TestBtn.TabIndex = 2;
            this.TestBtn.Text = "&Test";
            this.TestBtn.UseVisualStyleBackColor = true;
            this.TestBtn.Click += new System.EventHandler(this.TestBtn_Click);
            // 
            // AddBtn
            // 
            this.AddBtn.Location = new System.Drawing.Point(262, 14);
            this.AddBtn.Name = "AddBtn";
            this.AddBtn.Size = new System.Drawing.Size(48, 23);
            this.AddBtn.TabIndex = 3;
            this.AddBtn.Text = "&Add";
            this.AddBtn.UseVisualStyleBackColor = true;
            this.AddBtn.Click += new System.EventHandler(this.AddBtn_Click);
            // 
            // CopyBtn
            // 
            this.CopyBtn.Location = new System.Drawing.Point(314, 14);
            this.CopyBtn.Name = "CopyBtn";
            this.CopyBtn.Size = new System.Drawing.Size(48, 23);
            this.CopyBtn.TabIndex = 4;
            this.CopyBtn.Text = "&Copy";
            this.CopyBtn.UseVisualStyleBackColor = true;
            this.CopyBtn.Click += new System.EventHandler(this.CopyBtn_Click);
            // 
            // DeleteBtn
            // 
            this.DeleteBtn.Location = new System.Drawing.Point(366, 14);
            this.DeleteBtn.Name = "DeleteBtn";
            this.DeleteBtn.Size = new System.Drawing.Size(52, 23);
            this.DeleteBtn.TabIndex = 5;
            this.DeleteBtn.Text = "&Delete";
            this.DeleteBtn.UseVisualStyleBackColor = true;
            this.DeleteBtn.Click += new System.EventHandler(this.DeleteBtn_Click);
            // 
            // TestResultLabel
            // 
            this.TestResultLabel.AutoEllipsis = true;
            this.TestResultLabel.Location = new System.Drawing.Point(10, 40);
            this.TestResultLabel.Name = "TestResultLabel";
            this.TestResultLabel.Size = new System.Drawing.Size(408, 26);
            this.TestResultLabel.TabIndex = 6;
            // 
            // MethodLabel
            // 
            this.MethodLabel.Location = new System.Drawing.Point(10, 73);
            this.MethodLabel.Name = "MethodLabel";
            this.MethodLabel.Size = new System.Drawing.Size(76, 13);
            this.MethodLabel.TabIndex = 7;
            this.MethodLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.MethodLabel.Text = "Method:";
            // 
            // MethodCombo
            // 
            this.MethodCombo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.MethodCombo.Location = new System.Drawing.Point(90, 70);
            this.MethodCombo.Name = "MethodCombo";
            this.MethodCombo.Size = new System.Drawing.Size(110, 21);
            this.MethodCombo.TabIndex = 8;
            // 
            // PortLabel
            // 
            this.PortLabel.Location = new System.Drawing.Point(220, 73);
            this.PortLabel.Name = "PortLabel";
            this.PortLabel.Size = new System.Drawing.Size(66, 13);
            this.PortLabel.TabIndex = 9;
            this.PortLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.PortLabel.Text = "Port:";
            // 
            // PortBox
            // 
            this.PortBox.Location = new System.Drawing.Point(290, 70);
            this.PortBox.Maximum = new decimal(new int[] {
            65535,
            0,
            0,
            0});
            this.PortBox.Name = "PortBox";
            this.PortBox.Size = new System.Drawing.Size(80, 20);
            this.PortBox.TabIndex = 10;
            // 
            // RemoteHostLabel
            // 
            this.RemoteHostLabel.Location = new System.Drawing.Point(10, 99);
            this.RemoteHostLabel.Name = "RemoteHostLabel";
            this.RemoteHostLabel.Size = new System.Drawing.Size(76, 13);
            this.RemoteHostLabel.TabIndex = 11;
            this.RemoteHostLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.RemoteHostLabel.Text = "Remote Host:";
            // 
            // RemoteHostBox
            // 
            this.RemoteHostBox.Location = new System.Drawing.Point(90, 96);
            this.RemoteHostBox.Name = "RemoteHostBox";
            this.RemoteHostBox.Size = new System.Drawing.Size(328, 20);
            this.RemoteHostBox.TabIndex = 12;
            // 
            // UserNameLabel
            // 
            this.UserNameLabel.Location = new System.Drawing.Point(10, 125);
            this.UserNameLabel.Name = "UserNameLabel";
            this.UserNameLabel.Size = new System.Drawing.Size(76, 13);
            this.UserNameLabel.TabIndex = 13;
            this.UserNameLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.UserNameLabel.Text = "User Name:";
            // 
            // UserNameBox
            // 
            this.UserNameBox.Location = new System.Drawing.Point(90, 122);
            this.UserNameBox.Name = "UserNameBox";
            this.UserNameBox.Size = new System.Drawing.Size(120, 20);
            this.UserNameBox.TabIndex = 14;
            // 
            // PasswordLabel
            // 
            this.PasswordLabel.Location = new System.Drawing.Point(220, 125);
            this.PasswordLabel.Name = "PasswordLabel";
            this.PasswordLabel.Size = new System.Drawing.Size(66, 13);
            this.PasswordLabel.TabIndex = 15;
            this.PasswordLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.PasswordLabel.Text = "Password:";
            // 
            // PasswordBox
            // 
            this.PasswordBox.Location = new System.Drawing.Point(290, 122);
            this.PasswordBox.Name = "PasswordBox";
            this.PasswordBox.Size = new System.Drawing.Size(128, 20);
            this.PasswordBox.TabIndex = 16;
            this.PasswordBox.UseSystemPasswordChar = true;
            // 
            // DataPathLabel
            // 
            this.DataPathLabel.Location = new System.Drawing.Point(10, 151);
            this.DataPathLabel.Name = "DataPathLabel";
            this.DataPathLabel.Size = new System.Drawing.Size(76, 13);
            this.DataPathLabel.TabIndex = 17;
            this.DataPathLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.DataPathLabel.Text = "Data Path:";
            // 
            // DataPathBox
            // 
            this.DataPathBox.Location = new System.Drawing.Point(90, 148);
            this.DataPathBox.Name = "DataPathBox";
            this.DataPathBox.Size = new System.Drawing.Size(120, 20);
            this.DataPathBox.TabIndex = 18;
            // 
            // UpdatePathLabel
            // 
            this.UpdatePathLabel.Location = new System.Drawing.Point(220, 151);
            this.UpdatePathLabel.Name = "UpdatePathLabel";
            this.UpdatePathLabel.Size = new System.Drawing.Size(66, 13);
            this.UpdatePathLabel.TabIndex = 19;
            this.UpdatePathLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.UpdatePathLabel.Text = "Update Path:";
            // 
            // UpdatePathBox
            // 
            this.UpdatePathBox.Location = new System.Drawing.Point(290, 148);
            this.UpdatePathBox.Name = "UpdatePathBox";
            this.UpdatePathBox.Size = new System.Drawing.Size(128, 20);
            this.UpdatePathBox.TabIndex = 20;
            // 
            // StartLabel
            // 
            this.StartLabel.Location = new System.Drawing.Point(10, 177);
            this.StartLabel.Name = "StartLabel";
            this.StartLabel.Size = new System.Drawing.Size(76, 13);
            this.StartLabel.TabIndex = 21;
            this.StartLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.StartLabel.Text = "Start:";
            // 
            // StartBox
            // 
            this.StartBox.Location = new System.Drawing.Point(90, 174);
            this.StartBox.Maximum = new decimal(new int[] {
            2147483647,
            0,
            0,
            0});
            this.StartBox.Name = "StartBox";
            this.StartBox.Size = new System.Drawing.Size(60, 20);
            this.StartBox.TabIndex = 22;
            // 
            // EndLabel
            // 
            this.EndLabel.Location = new System.Drawing.Point(155, 177);
            this.EndLabel.Name = "EndLabel";
            this.EndLabel.Size = new System.Drawing.Size(30, 13);
            this.EndLabel.TabIndex = 23;
            this.EndLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.EndLabel.Text = "End:";
            // 
            // EndBox
            // 
            this.EndBox.Location = new System.Drawing.Point(190, 174);
            this.EndBox.Maximum = new decimal(new int[] {
            2147483647,
            0,
            0,
            0});
            this.EndBox.Name = "EndBox";
            this.EndBox.Size = new System.Drawing.Size(60, 20);
            this.EndBox.TabIndex = 24;
            // 
            // PeriodLabel
            // 
            this.PeriodLabel.Location = new System.Drawing.Point(250, 177);
            this.PeriodLabel.Name = "PeriodLabel";
            this.PeriodLabel.Size = new System.Drawing.Size(36, 13);
            this.PeriodLabel.TabIndex = 25;
            this.PeriodLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.PeriodLabel.Text = "Period:";
            // 
            // PeriodBox
            // 
            this.PeriodBox.Location = new System.Drawing.Point(290, 174);
            this.PeriodBox.Maximum = new decimal(new int[] {
            2147483647,
            0,
            0,
            0});
            this.PeriodBox.Name = "PeriodBox";
            this.PeriodBox.Size = new System.Drawing.Size(80, 20);
            this.PeriodBox.TabIndex = 26;
            // 
            // StartDateLabel
            // 
            this.StartDateLabel.Location = new System.Drawing.Point(10, 203);
            this.StartDateLabel.Name = "StartDateLabel";
            this.StartDateLabel.Size = new System.Drawing.Size(76, 13);
            this.StartDateLabel.TabIndex = 27;
            this.StartDateLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.StartDateLabel.Text = "Start Date:";
            // 
            // StartDatePicker
            // 
            this.StartDatePicker.CustomFormat = "yyyy/MM/dd HH:mm";
            this.StartDatePicker.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.StartDatePicker.Location = new System.Drawing.Point(90, 200);
            this.StartDatePicker.Name = "StartDatePicker";
            this.StartDatePicker.Size = new System.Drawing.Size(120, 20);
            this.StartDatePicker.TabIndex = 28;
            // 
            // StartRecordIdLabel
            // 
            this.StartRecordIdLabel.Location = new System.Drawing.Point(10, 229);
            this.StartRecordIdLabel.Name = "StartRecordIdLabel";
            this.StartRecordIdLabel.Size = new System.Drawing.Size(76, 13);
            this.StartRecordIdLabel.TabIndex = 29;
            this.StartRecordIdLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.StartRecordIdLabel.Text = "Start Record:";
            // 
            // StartRecordIdBox
            // 
            this.StartRecordIdBox.Location = new System.Drawing.Point(90, 226);
            this.StartRecordIdBox.Name = "StartRecordIdBox";
            this.StartRecordIdBox.Size = new System.Drawing.Size(120, 20);
            this.StartRecordIdBox.TabIndex = 30;
            // 
            // StartConfigIdLabel
            // 
            this.StartConfigIdLabel.Location = new System.Drawing.Point(220, 229);
            this.StartConfigIdLabel.Name = "StartConfigIdLabel";
            this.StartConfigIdLabel.Size = new System.Drawing.Size(66, 13);
            this.StartConfigIdLabel.TabIndex = 31;
            this.StartConfigIdLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.StartConfigIdLabel.Text = "Start Config:";
            // 
            // StartConfigIdBox
            // 
            this.StartConfigIdBox.Location = new System.Drawing.Point(290, 226);
            this.StartConfigIdBox.Name = "StartConfigIdBox";
            this.StartConfigIdBox.Size = new System.Drawing.Size(128, 20);
            this.StartConfigIdBox.TabIndex = 32;
            // 
            // PppUserNameLabel
            // 
            this.PppUserNameLabel.Location = new System.Drawing.Point(10, 255);
            this.PppUserNameLabel.Name = "PppUserNameLabel";
            this.PppUserNameLabel.Size = new System.Drawing.Size(76, 13);
            this.PppUserNameLabel.TabIndex = 33;
            this.PppUserNameLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.PppUserNameLabel.Text = "PPP User:";
            // 
            // PppUserNameBox
            // 
            this.PppUserNameBox.Location = new System.Drawing.Point(90, 252);
            this.PppUserNameBox.Name = "PppUserNameBox";
            this.PppUserNameBox.Size = new System.Drawing.Size(120, 20);
            this.PppUserNameBox.TabIndex = 34;
            // 
            // PppPasswordLabel
            // 
            this.PppPasswordLabel.Location = new System.Drawing.Point(220, 255);
            this.PppPasswordLabel.Name = "PppPasswordLabel";
            this.PppPasswordLabel.Size = new System.Drawing.Size(66, 13);
            this.PppPasswordLabel.TabIndex = 35;
            this.PppPasswordLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.PppPasswordLabel.Text = "PPP Pwd:";
            // 
            // PppPasswordBox
            // 
            this.PppPasswordBox.Location = new System.Drawing.Point(290, 252);
            this.PppPasswordBox.Name = "PppPasswordBox";
            this.PppPasswordBox.Size = new System.Drawing.Size(128, 20);
            this.PppPasswordBox.TabIndex = 36;
            this.PppPasswordBox.UseSystemPasswordChar = true;
            // 
            // PppPhoneNumberLabel
            // 
            this.PppPhoneNumberLabel.Location = new System.Drawing.Point(10, 281);
            this.PppPhoneNumberLabel.Name = "PppPhoneNumberLabel";
            this.PppPhoneNumberLabel.Size = new System.Drawing.Size(76, 13);
            this.PppPhoneNumberLabel.TabIndex = 37;
            this.PppPhoneNumberLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.PppPhoneNumberLabel.Text = "PPP Phone:";
            // 
            // PppPhoneNumberBox
            // 
            this.PppPhoneNumberBox.Location = new System.Drawing.Point(90, 278);
            this.PppPhoneNumberBox.Name = "PppPhoneNumberBox";
            this.PppPhoneNumberBox.Size = new System.Drawing.Size(120, 20);
            this.PppPhoneNumberBox.TabIndex = 38;
            // 
            // PppAltPhoneNumberLabel
            // 
            this.PppAltPhoneNumberLabel.Location = new System.Drawing.Point(220, 281);
            this.PppAltPhoneNumberLabel.Name = "PppAltPhoneNumberLabel";
            this.PppAltPhoneNumberLabel.Size = new System.Drawing.Size(66, 13);
            this.PppAltPhoneNumberLabel.TabIndex = 39;
            this.PppAltPhoneNumberLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.PppAltPhoneNumberLabel.Text = "Alt Phone:";
            // 
            // PppAltPhoneNumberBox
            // 
            this.PppAltPhoneNumberBox.Location = new System.Drawing.Point(290, 278);
            this.PppAltPhoneNumberBox.Name = "PppAltPhoneNumberBox";
            this.PppAltPhoneNumberBox.Size = new System.Drawing.Size(128, 20);
            this.PppAltPhoneNumberBox.TabIndex = 40;
            // 
            // TransferOptionsLabel
            // 
            this.TransferOptionsLabel.Location = new System.Drawing.Point(10, 307);
            this.TransferOptionsLabel.Name = "TransferOptionsLabel";
            this.TransferOptionsLabel.Size = new System.Drawing.Size(76, 13);
            this.TransferOptionsLabel.TabIndex = 41;
            this.TransferOptionsLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.TransferOptionsLabel.Text = "Transfer Opts:";
            // 
            // TransferOptionsBox
            // 
            this.TransferOptionsBox.Location = new System.Drawing.Point(90, 304);
            this.TransferOptionsBox.Name = "TransferOptionsBox";
            this.TransferOptionsBox.Size = new System.Drawing.Size(328, 20);
            this.TransferOptionsBox.TabIndex = 42;
            // 
            // ReportAllMeasurementsChk
            // 
            this.ReportAllMeasurementsChk.AutoSize = true;
            this.ReportAllMeasurementsChk.Location = new System.Drawing.Point(10, 331);
            this.ReportAllMeasurementsChk.Name = "ReportAllMeasurementsChk";
            this.ReportAllMeasurementsChk.Size = new System.Drawing.Size(108, 17);
            this.ReportAllMeasurementsChk.TabIndex = 43;
            this.ReportAllMeasurementsChk.Text = "All Measurements";
            this.ReportAllMeasurementsChk.UseVisualStyleBackColor = true;
            // 
            // ReportEventsChk
            // 
            this.ReportEventsChk.AutoSize = true;
            this.ReportEventsChk.Location = new System.Drawing.Point(124, 331);
            this.ReportEventsChk.Name = "ReportEventsChk";
            this.ReportEventsChk.Size = new System.Drawing.Size(60, 17);
            this.ReportEventsChk.TabIndex = 44;
            this.ReportEventsChk.Text = "Events";
            this.ReportEventsChk.UseVisualStyleBackColor = true;
            // 
            // ReportConfigChk
            // 
            this.ReportConfigChk.AutoSize = true;
            this.ReportConfigChk.Location = new System.Drawing.Point(190, 331);
            this.ReportConfigChk.Name = "ReportConfigChk";
            this.ReportConfigChk.Size = new System.Drawing.Size(90, 17);
            this.ReportConfigChk.TabIndex = 45;
            this.ReportConfigChk.Text = "Configuration";
            this.ReportConfigChk.UseVisualStyleBackColor = true;
            // 
            // DowngradeTr3Chk
            // 
            this.DowngradeTr3Chk.AutoSize = true;
            this.DowngradeTr3Chk.Location = new System.Drawing.Point(290, 331);
            this.DowngradeTr3Chk.Name = "DowngradeTr3Chk";
            this.DowngradeTr3Chk.Size = new System.Drawing.Size(80, 17);
            this.DowngradeTr3Chk.TabIndex = 46;
            this.DowngradeTr3Chk.Text = "TR3 Format";
            this.DowngradeTr3Chk.UseVisualStyleBackColor = true;
            // 
            // IdLabel
            // 
            this.IdLabel.Location = new System.Drawing.Point(10, 357);
            this.IdLabel.Name = "IdLabel";
            this.IdLabel.Size = new System.Drawing.Size(76, 13);
            this.IdLabel.TabIndex = 47;
            this.IdLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.IdLabel.Text = "Id:";
            // 
            // IdBox
            // 
            this.IdBox.Location = new System.Drawing.Point(90, 354);
            this.IdBox.Name = "IdBox";
            this.IdBox.ReadOnly = true;
            this.IdBox.Size = new System.Drawing.Size(328, 20);
            this.IdBox.TabIndex = 48;
            // 
            // ReportControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.ReportGroupBox);
            this.Name = "ReportControl";
            this.Size = new System.Drawing.Size(428, 384);
            this.ReportGroupBox.ResumeLayout(false);
            this.ReportGroupBox.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.PortBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.StartBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.EndBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.PeriodBox)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.GroupBox ReportGroupBox;
        private System.Windows.Forms.CheckBox EnabledChk;
        private System.Windows.Forms.CheckBox PrimarySiteChk;
        private System.Windows.Forms.Button TestBtn;
        private System.Windows.Forms.Button AddBtn;
        private System.Windows.Forms.Button CopyBtn;
        private System.Windows.Forms.Button DeleteBtn;
        private System.Windows.Forms.Label TestResultLabel;
        private System.Windows.Forms.Label MethodLabel;
        private System.Windows.Forms.ComboBox MethodCombo;
        private System.Windows.Forms.Label PortLabel;
        private System.Windows.Forms.NumericUpDown PortBox;
        private System.Windows.Forms.Label RemoteHostLabel;
        private System.Windows.Forms.TextBox RemoteHostBox;
        private System.Windows.Forms.Label UserNameLabel;
        private System.Windows.Forms.TextBox UserNameBox;
        private System.Windows.Forms.Label PasswordLabel;
        private System.Windows.Forms.TextBox PasswordBox;
        private System.Windows.Forms.Label DataPathLabel;
        private System.Windows.Forms.TextBox DataPathBox;
        private System.Windows.Forms.Label UpdatePathLabel;
        private System.Windows.Forms.TextBox UpdatePathBox;
        private System.Windows.Forms.Label StartLabel;
        private System.Windows.Forms.NumericUpDown StartBox;
        private System.Windows.Forms.Label EndLabel;
        private System.Windows.Forms.NumericUpDown EndBox;
        private System.Windows.Forms.Label PeriodLabel;
        private System.Windows.Forms.NumericUpDown PeriodBox;
        private System.Windows.Forms.Label StartDateLabel;
        private System.Windows.Forms.DateTimePicker StartDatePicker;
        private System.Windows.Forms.Label StartRecordIdLabel;
        private System.Windows.Forms.TextBox StartRecordIdBox;
        private System.Windows.Forms.Label StartConfigIdLabel;
        private System.Windows.Forms.TextBox StartConfigIdBox;
        private System.Windows.Forms.Label PppUserNameLabel;
        private System.Windows.Forms.TextBox PppUserNameBox;
        private System.Windows.Forms.Label PppPasswordLabel;
        private System.Windows.Forms.TextBox PppPasswordBox;
        private System.Windows.Forms.Label PppPhoneNumberLabel;
        private System.Windows.Forms.TextBox PppPhoneNumberBox;
        private System.Windows.Forms.Label PppAltPhoneNumberLabel;
        private System.Windows.Forms.TextBox PppAltPhoneNumberBox;
        private System.Windows.Forms.Label TransferOptionsLabel;
        private System.Windows.Forms.TextBox TransferOptionsBox;
        private System.Windows.Forms.CheckBox ReportAllMeasurementsChk;
        private System.Windows.Forms.CheckBox ReportEventsChk;
        private System.Windows.Forms.CheckBox ReportConfigChk;
        private System.Windows.Forms.CheckBox DowngradeTr3Chk;
        private System.Windows.Forms.Label IdLabel;
        private System.Windows.Forms.TextBox IdBox;
    }
}

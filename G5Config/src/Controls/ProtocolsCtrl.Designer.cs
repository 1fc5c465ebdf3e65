namespace G5Config.Controls
{
    partial class ProtocolsCtrl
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
            this.components = new System.ComponentModel.Container();
            this.ProtocolsGroupBox = new System.Windows.Forms.GroupBox();
            this.ProtocolsTabCtrl = new System.Windows.Forms.TabControl();
            this.ModbusRtuPage = new System.Windows.Forms.TabPage();
            this.ModbusTcpEnabledChk = new System.Windows.Forms.CheckBox();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.TcpModbusNetworkPortBox = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.RTUCommsConfig = new System.Windows.Forms.TextBox();
            this.label59 = new System.Windows.Forms.Label();
            this.RTUBaseAddress = new System.Windows.Forms.TextBox();
            this.label30 = new System.Windows.Forms.Label();
            this.ModbusRtuEnabledChk = new System.Windows.Forms.CheckBox();
            this.BacnetTabPage = new System.Windows.Forms.TabPage();
            this.BacnetEnabledChk = new System.Windows.Forms.CheckBox();
            this.BacnetGroupBox = new System.Windows.Forms.GroupBox();
            this.BACnetDstStatusChk = new System.Windows.Forms.CheckBox();
            this.BACnetTimeoutText = new System.Windows.Forms.TextBox();
            this.TimeoutLabel = new System.Windows.Forms.Label();
            this.BACnetRetriesText = new System.Windows.Forms.TextBox();
            this.RetriesLabel = new System.Windows.Forms.Label();
            this.BACnetBBMDTtlText = new System.Windows.Forms.TextBox();
            this.label57 = new System.Windows.Forms.Label();
            this.BACnetUTCOffsetText = new System.Windows.Forms.TextBox();
            this.label56 = new System.Windows.Forms.Label();
            this.BACnetObjNameText = new System.Windows.Forms.TextBox();
            this.label54 = new System.Windows.Forms.Label();
            this.BACnetLocationText = new System.Windows.Forms.TextBox();
            this.label53 = new System.Windows.Forms.Label();
            this.BACnetVendorNameText = new System.Windows.Forms.TextBox();
            this.label52 = new System.Windows.Forms.Label();
            this.BACnetVendIdText = new System.Windows.Forms.TextBox();
            this.label51 = new System.Windows.Forms.Label();
            this.BACnetDescText = new System.Windows.Forms.TextBox();
            this.label50 = new System.Windows.Forms.Label();
            this.BACnetBBMDAddrText = new System.Windows.Forms.TextBox();
            this.label49 = new System.Windows.Forms.Label();
            this.BACnetPortText = new System.Windows.Forms.TextBox();
            this.label48 = new System.Windows.Forms.Label();
            this.BACnetIDText = new System.Windows.Forms.TextBox();
            this.label45 = new System.Windows.Forms.Label();
            this.ProtocolToolTips = new System.Windows.Forms.ToolTip(this.components);
            this.ProtocolsGroupBox.SuspendLayout();
            this.ProtocolsTabCtrl.SuspendLayout();
            this.ModbusRtuPage.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.groupBox3.SuspendLayout();
            this.BacnetTabPage.SuspendLayout();
            this.BacnetGroupBox.SuspendLayout();
            this.SuspendLayout();
            // 
            // ProtocolsGroupBox
            // 
            this.ProtocolsGroupBox.Controls.Add(this.ProtocolsTabCtrl);
            this.ProtocolsGroupBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ProtocolsGroupBox.Location = new System.Drawing.Point(0, 0);
            this.ProtocolsGroupBox.Name = "ProtocolsGroupBox";
            this.ProtocolsGroupBox.Size = new System.Drawing.Size(514, 339);
            this.ProtocolsGroupBox.TabIndex = 0;
            this.ProtocolsGroupBox.TabStop = false;
            this.ProtocolsGroupBox.Text = "Protocols Configuration";
            // 
            // ProtocolsTabCtrl
            // 
            this.ProtocolsTabCtrl.Controls.Add(this.ModbusRtuPage);
            this.ProtocolsTabCtrl.Controls.Add(this.BacnetTabPage);
            this.ProtocolsTabCtrl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ProtocolsTabCtrl.ImeMode = System.Windows.Forms.ImeMode.Off;
            this.ProtocolsTabCtrl.Location = new System.Drawing.Point(3, 16);
            this.ProtocolsTabCtrl.Margin = new System.Windows.Forms.Padding(2);
            this.ProtocolsTabCtrl.Name = "ProtocolsTabCtrl";
            this.ProtocolsTabCtrl.SelectedIndex = 0;
            this.ProtocolsTabCtrl.Size = new System.Drawing.Size(508, 320);
            this.ProtocolsTabCtrl.TabIndex = 3;
            // 
            // ModbusRtuPage
            // 
            this.ModbusRtuPage.BackColor = System.Drawing.SystemColors.Control;
            this.ModbusRtuPage.Controls.Add(this.ModbusTcpEnabledChk);
            this.ModbusRtuPage.Controls.Add(this.groupBox1);
            this.ModbusRtuPage.Controls.Add(this.ModbusRtuEnabledChk);
            this.ModbusRtuPage.Location = new System.Drawing.Point(4, 22);
            this.ModbusRtuPage.Margin = new System.Windows.Forms.Padding(2);
            this.ModbusRtuPage.Name = "ModbusRtuPage";
            this.ModbusRtuPage.Size = new System.Drawing.Size(500, 294);
            this.ModbusRtuPage.TabIndex = 2;
            this.ModbusRtuPage.Text = "Modbus && RTU";
            // 
            // ModbusTcpEnabledChk
            // 
            this.ModbusTcpEnabledChk.AutoSize = true;
            this.ModbusTcpEnabledChk.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.ModbusTcpEnabledChk.Location = new System.Drawing.Point(263, 39);
            this.ModbusTcpEnabledChk.Name = "ModbusTcpEnabledChk";
            this.ModbusTcpEnabledChk.Size = new System.Drawing.Size(133, 17);
            this.ModbusTcpEnabledChk.TabIndex = 48;
            this.ModbusTcpEnabledChk.Text = "Modbus TCP Enabled:";
            this.ModbusTcpEnabledChk.UseVisualStyleBackColor = true;
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.groupBox2);
            this.groupBox1.Controls.Add(this.groupBox3);
            this.groupBox1.Controls.Add(this.RTUBaseAddress);
            this.groupBox1.Controls.Add(this.label30);
            this.groupBox1.Location = new System.Drawing.Point(36, 85);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(360, 195);
            this.groupBox1.TabIndex = 47;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Configuration";
            // 
            // groupBox2
            // 
            this.groupBox2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right));
            this.groupBox2.Controls.Add(this.TcpModbusNetworkPortBox);
            this.groupBox2.Controls.Add(this.label1);
            this.groupBox2.Location = new System.Drawing.Point(47, 50);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(288, 66);
            this.groupBox2.TabIndex = 51;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "TCP";
            // 
            // TcpModbusNetworkPortBox
            // 
            this.TcpModbusNetworkPortBox.Location = new System.Drawing.Point(152, 23);
            this.TcpModbusNetworkPortBox.Margin = new System.Windows.Forms.Padding(2);
            this.TcpModbusNetworkPortBox.Name = "TcpModbusNetworkPortBox";
            this.TcpModbusNetworkPortBox.Size = new System.Drawing.Size(116, 20);
            this.TcpModbusNetworkPortBox.TabIndex = 49;
            this.TcpModbusNetworkPortBox.Text = "502";
            this.ProtocolToolTips.SetToolTip(this.TcpModbusNetworkPortBox, "A valid TCP/IP port. 502 default.");
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(77, 26);
            this.label1.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(71, 13);
            this.label1.TabIndex = 50;
            this.label1.Text = "Network port:";
            // 
            // groupBox3
            // 
            this.groupBox3.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right));
            this.groupBox3.Controls.Add(this.RTUCommsConfig);
            this.groupBox3.Controls.Add(this.label59);
            this.groupBox3.Location = new System.Drawing.Point(47, 121);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(288, 66);
            this.groupBox3.TabIndex = 50;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "RTU";
            // 
            // RTUCommsConfig
            // 
            this.RTUCommsConfig.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.RTUCommsConfig.Location = new System.Drawing.Point(152, 21);
            this.RTUCommsConfig.Margin = new System.Windows.Forms.Padding(2);
            this.RTUCommsConfig.Name = "RTUCommsConfig";
            this.RTUCommsConfig.Size = new System.Drawing.Size(116, 20);
            this.RTUCommsConfig.TabIndex = 0;
            this.RTUCommsConfig.Text = "19200,8,1,E";
            this.ProtocolToolTips.SetToolTip(this.RTUCommsConfig, "Baud rate, # data bits, stop bit, parity\r\n\r\nRTU requires: 8 data bits.\r\nUse 2 st" +
        "op bits if no parity.");
            this.RTUCommsConfig.TextChanged += new System.EventHandler(this.RTUCommsConfig_TextChanged);
            // 
            // label59
            // 
            this.label59.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.label59.AutoSize = true;
            this.label59.Location = new System.Drawing.Point(28, 24);
            this.label59.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label59.Name = "label59";
            this.label59.Size = new System.Drawing.Size(120, 13);
            this.label59.TabIndex = 6;
            this.label59.Text = "RTU Connection String:";
            // 
            // RTUBaseAddress
            // 
            this.RTUBaseAddress.Location = new System.Drawing.Point(199, 18);
            this.RTUBaseAddress.Margin = new System.Windows.Forms.Padding(2);
            this.RTUBaseAddress.Name = "RTUBaseAddress";
            this.RTUBaseAddress.Size = new System.Drawing.Size(116, 20);
            this.RTUBaseAddress.TabIndex = 45;
            this.RTUBaseAddress.Text = "1";
            this.ProtocolToolTips.SetToolTip(this.RTUBaseAddress, "May not be zero. Legal values 1-254");
            // 
            // label30
            // 
            this.label30.AutoSize = true;
            this.label30.Location = new System.Drawing.Point(39, 21);
            this.label30.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label30.Name = "label30";
            this.label30.Size = new System.Drawing.Size(156, 13);
            this.label30.TabIndex = 46;
            this.label30.Text = "Modbus Slave Device Address:";
            // 
            // ModbusRtuEnabledChk
            // 
            this.ModbusRtuEnabledChk.AutoSize = true;
            this.ModbusRtuEnabledChk.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.ModbusRtuEnabledChk.Location = new System.Drawing.Point(261, 62);
            this.ModbusRtuEnabledChk.Name = "ModbusRtuEnabledChk";
            this.ModbusRtuEnabledChk.Size = new System.Drawing.Size(135, 17);
            this.ModbusRtuEnabledChk.TabIndex = 44;
            this.ModbusRtuEnabledChk.Text = "Modbus RTU Enabled:";
            this.ModbusRtuEnabledChk.UseVisualStyleBackColor = true;
            // 
            // BacnetTabPage
            // 
            this.BacnetTabPage.BackColor = System.Drawing.SystemColors.Control;
            this.BacnetTabPage.Controls.Add(this.BacnetEnabledChk);
            this.BacnetTabPage.Controls.Add(this.BacnetGroupBox);
            this.BacnetTabPage.Location = new System.Drawing.Point(4, 22);
            this.BacnetTabPage.Margin = new System.Windows.Forms.Padding(2);
            this.BacnetTabPage.Name = "BacnetTabPage";
            this.BacnetTabPage.Size = new System.Drawing.Size(500, 294);
            this.BacnetTabPage.TabIndex = 0;
            this.BacnetTabPage.Text = "BACnet";
            // 
            // BacnetEnabledChk
            // 
            this.BacnetEnabledChk.AutoSize = true;
            this.BacnetEnabledChk.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.BacnetEnabledChk.Location = new System.Drawing.Point(400, 11);
            this.BacnetEnabledChk.Name = "BacnetEnabledChk";
            this.BacnetEnabledChk.Size = new System.Drawing.Size(68, 17);
            this.BacnetEnabledChk.TabIndex = 43;
            this.BacnetEnabledChk.Text = "Enabled:";
            this.BacnetEnabledChk.UseVisualStyleBackColor = true;
            // 
            // BacnetGroupBox
            // 
            this.BacnetGroupBox.Controls.Add(this.BACnetDstStatusChk);
            this.BacnetGroupBox.Controls.Add(this.BACnetTimeoutText);
            this.BacnetGroupBox.Controls.Add(this.TimeoutLabel);
            this.BacnetGroupBox.Controls.Add(this.BACnetRetriesText);
            this.BacnetGroupBox.Controls.Add(this.RetriesLabel);
            this.BacnetGroupBox.Controls.Add(this.BACnetBBMDTtlText);
            this.BacnetGroupBox.Controls.Add(this.label57);
            this.BacnetGroupBox.Controls.Add(this.BACnetUTCOffsetText);
            this.BacnetGroupBox.Controls.Add(this.label56);
            this.BacnetGroupBox.Controls.Add(this.BACnetObjNameText);
            this.BacnetGroupBox.Controls.Add(this.label54);
            this.BacnetGroupBox.Controls.Add(this.BACnetLocationText);
            this.BacnetGroupBox.Controls.Add(this.label53);
            this.BacnetGroupBox.Controls.Add(this.BACnetVendorNameText);
            this.BacnetGroupBox.Controls.Add(this.label52);
            this.BacnetGroupBox.Controls.Add(this.BACnetVendIdText);
            this.BacnetGroupBox.Controls.Add(this.label51);
            this.BacnetGroupBox.Controls.Add(this.BACnetDescText);
            this.BacnetGroupBox.Controls.Add(this.label50);
            this.BacnetGroupBox.Controls.Add(this.BACnetBBMDAddrText);
            this.BacnetGroupBox.Controls.Add(this.label49);
            this.BacnetGroupBox.Controls.Add(this.BACnetPortText);
            this.BacnetGroupBox.Controls.Add(this.label48);
            this.BacnetGroupBox.Controls.Add(this.BACnetIDText);
            this.BacnetGroupBox.Controls.Add(this.label45);
            this.BacnetGroupBox.Location = new System.Drawing.Point(18, 33);
            this.BacnetGroupBox.Margin = new System.Windows.Forms.Padding(2);
            this.BacnetGroupBox.Name = "BacnetGroupBox";
            this.BacnetGroupBox.Padding = new System.Windows.Forms.Padding(2);
            this.BacnetGroupBox.Size = new System.Drawing.Size(470, 229);
            this.BacnetGroupBox.TabIndex = 2;
            this.BacnetGroupBox.TabStop = false;
            this.BacnetGroupBox.Text = "Configuration";
            // 
            // BACnetDstStatusChk
            // 
            this.BACnetDstStatusChk.AutoSize = true;
            this.BACnetDstStatusChk.Location = new System.Drawing.Point(335, 78);
            this.BACnetDstStatusChk.Name = "BACnetDstStatusChk";
            this.BACnetDstStatusChk.Size = new System.Drawing.Size(81, 17);
            this.BACnetDstStatusChk.TabIndex = 47;
            this.BACnetDstStatusChk.Text = "DST Status";
            this.BACnetDstStatusChk.UseVisualStyleBackColor = true;
            // 
            // BACnetTimeoutText
            // 
            this.BACnetTimeoutText.Location = new System.Drawing.Point(334, 48);
            this.BACnetTimeoutText.Margin = new System.Windows.Forms.Padding(2);
            this.BACnetTimeoutText.Name = "BACnetTimeoutText";
            this.BACnetTimeoutText.Size = new System.Drawing.Size(116, 20);
            this.BACnetTimeoutText.TabIndex = 46;
            this.BACnetTimeoutText.Text = "5000";
            // 
            // TimeoutLabel
            // 
            this.TimeoutLabel.AutoSize = true;
            this.TimeoutLabel.Location = new System.Drawing.Point(282, 51);
            this.TimeoutLabel.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.TimeoutLabel.Name = "TimeoutLabel";
            this.TimeoutLabel.Size = new System.Drawing.Size(48, 13);
            this.TimeoutLabel.TabIndex = 45;
            this.TimeoutLabel.Text = "Timeout:";
            // 
            // BACnetRetriesText
            // 
            this.BACnetRetriesText.Location = new System.Drawing.Point(334, 20);
            this.BACnetRetriesText.Margin = new System.Windows.Forms.Padding(2);
            this.BACnetRetriesText.Name = "BACnetRetriesText";
            this.BACnetRetriesText.Size = new System.Drawing.Size(116, 20);
            this.BACnetRetriesText.TabIndex = 44;
            this.BACnetRetriesText.Text = "3";
            // 
            // RetriesLabel
            // 
            this.RetriesLabel.AutoSize = true;
            this.RetriesLabel.Location = new System.Drawing.Point(287, 23);
            this.RetriesLabel.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.RetriesLabel.Name = "RetriesLabel";
            this.RetriesLabel.Size = new System.Drawing.Size(43, 13);
            this.RetriesLabel.TabIndex = 43;
            this.RetriesLabel.Text = "Retries:";
            // 
            // BACnetBBMDTtlText
            // 
            this.BACnetBBMDTtlText.Location = new System.Drawing.Point(101, 76);
            this.BACnetBBMDTtlText.Margin = new System.Windows.Forms.Padding(2);
            this.BACnetBBMDTtlText.Name = "BACnetBBMDTtlText";
            this.BACnetBBMDTtlText.Size = new System.Drawing.Size(116, 20);
            this.BACnetBBMDTtlText.TabIndex = 25;
            this.BACnetBBMDTtlText.Text = "60000";
            // 
            // label57
            // 
            this.label57.AutoSize = true;
            this.label57.Location = new System.Drawing.Point(14, 79);
            this.label57.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label57.Name = "label57";
            this.label57.Size = new System.Drawing.Size(78, 13);
            this.label57.TabIndex = 42;
            this.label57.Text = "BBMD timeout:";
            // 
            // BACnetUTCOffsetText
            // 
            this.BACnetUTCOffsetText.Location = new System.Drawing.Point(334, 104);
            this.BACnetUTCOffsetText.Margin = new System.Windows.Forms.Padding(2);
            this.BACnetUTCOffsetText.Name = "BACnetUTCOffsetText";
            this.BACnetUTCOffsetText.Size = new System.Drawing.Size(116, 20);
            this.BACnetUTCOffsetText.TabIndex = 33;
            this.BACnetUTCOffsetText.Text = "0";
            // 
            // label56
            // 
            this.label56.AutoSize = true;
            this.label56.Location = new System.Drawing.Point(267, 107);
            this.label56.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label56.Name = "label56";
            this.label56.Size = new System.Drawing.Size(63, 13);
            this.label56.TabIndex = 41;
            this.label56.Text = "UTC Offset:";
            // 
            // BACnetObjNameText
            // 
            this.BACnetObjNameText.Location = new System.Drawing.Point(334, 160);
            this.BACnetObjNameText.Margin = new System.Windows.Forms.Padding(2);
            this.BACnetObjNameText.Name = "BACnetObjNameText";
            this.BACnetObjNameText.Size = new System.Drawing.Size(116, 20);
            this.BACnetObjNameText.TabIndex = 36;
            this.BACnetObjNameText.Text = "PowerHawk Meter";
            // 
            // label54
            // 
            this.label54.AutoSize = true;
            this.label54.Location = new System.Drawing.Point(260, 163);
            this.label54.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label54.Name = "label54";
            this.label54.Size = new System.Drawing.Size(70, 13);
            this.label54.TabIndex = 39;
            this.label54.Text = "Object name:";
            // 
            // BACnetLocationText
            // 
            this.BACnetLocationText.Location = new System.Drawing.Point(334, 133);
            this.BACnetLocationText.Margin = new System.Windows.Forms.Padding(2);
            this.BACnetLocationText.Name = "BACnetLocationText";
            this.BACnetLocationText.Size = new System.Drawing.Size(116, 20);
            this.BACnetLocationText.TabIndex = 35;
            this.BACnetLocationText.Text = "Unknown";
            // 
            // label53
            // 
            this.label53.AutoSize = true;
            this.label53.Location = new System.Drawing.Point(279, 135);
            this.label53.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label53.Name = "label53";
            this.label53.Size = new System.Drawing.Size(51, 13);
            this.label53.TabIndex = 38;
            this.label53.Text = "Location:";
            // 
            // BACnetVendorNameText
            // 
            this.BACnetVendorNameText.Location = new System.Drawing.Point(180, 196);
            this.BACnetVendorNameText.Margin = new System.Windows.Forms.Padding(2);
            this.BACnetVendorNameText.Name = "BACnetVendorNameText";
            this.BACnetVendorNameText.Size = new System.Drawing.Size(270, 20);
            this.BACnetVendorNameText.TabIndex = 30;
            this.BACnetVendorNameText.Text = "Contoso Energy Systems Ltd.";
            // 
            // label52
            // 
            this.label52.AutoSize = true;
            this.label52.Location = new System.Drawing.Point(103, 199);
            this.label52.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label52.Name = "label52";
            this.label52.Size = new System.Drawing.Size(73, 13);
            this.label52.TabIndex = 37;
            this.label52.Text = "Vendor name:";
            // 
            // BACnetVendIdText
            // 
            this.BACnetVendIdText.Location = new System.Drawing.Point(101, 160);
            this.BACnetVendIdText.Margin = new System.Windows.Forms.Padding(2);
            this.BACnetVendIdText.Name = "BACnetVendIdText";
            this.BACnetVendIdText.Size = new System.Drawing.Size(116, 20);
            this.BACnetVendIdText.TabIndex = 29;
            this.BACnetVendIdText.Text = "425";
            // 
            // label51
            // 
            this.label51.AutoSize = true;
            this.label51.Location = new System.Drawing.Point(34, 163);
            this.label51.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label51.Name = "label51";
            this.label51.Size = new System.Drawing.Size(58, 13);
            this.label51.TabIndex = 34;
            this.label51.Text = "Vendor ID:";
            // 
            // BACnetDescText
            // 
            this.BACnetDescText.Location = new System.Drawing.Point(101, 132);
            this.BACnetDescText.Margin = new System.Windows.Forms.Padding(2);
            this.BACnetDescText.Name = "BACnetDescText";
            this.BACnetDescText.Size = new System.Drawing.Size(116, 20);
            this.BACnetDescText.TabIndex = 28;
            this.BACnetDescText.Text = "Power Meter";
            // 
            // label50
            // 
            this.label50.AutoSize = true;
            this.label50.Location = new System.Drawing.Point(29, 133);
            this.label50.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label50.Name = "label50";
            this.label50.Size = new System.Drawing.Size(63, 13);
            this.label50.TabIndex = 31;
            this.label50.Text = "Description:";
            // 
            // BACnetBBMDAddrText
            // 
            this.BACnetBBMDAddrText.Location = new System.Drawing.Point(101, 104);
            this.BACnetBBMDAddrText.Margin = new System.Windows.Forms.Padding(2);
            this.BACnetBBMDAddrText.Name = "BACnetBBMDAddrText";
            this.BACnetBBMDAddrText.Size = new System.Drawing.Size(116, 20);
            this.BACnetBBMDAddrText.TabIndex = 26;
            // 
            // label49
            // 
            this.label49.AutoSize = true;
            this.label49.Location = new System.Drawing.Point(11, 107);
            this.label49.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label49.Name = "label49";
            this.label49.Size = new System.Drawing.Size(81, 13);
            this.label49.TabIndex = 27;
            this.label49.Text = "BBMD address:";
            // 
            // BACnetPortText
            // 
            this.BACnetPortText.Location = new System.Drawing.Point(101, 48);
            this.BACnetPortText.Margin = new System.Windows.Forms.Padding(2);
            this.BACnetPortText.Name = "BACnetPortText";
            this.BACnetPortText.Size = new System.Drawing.Size(116, 20);
            this.BACnetPortText.TabIndex = 23;
            this.BACnetPortText.Text = "47808";
            // 
            // label48
            // 
            this.label48.AutoSize = true;
            this.label48.Location = new System.Drawing.Point(21, 51);
            this.label48.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label48.Name = "label48";
            this.label48.Size = new System.Drawing.Size(71, 13);
            this.label48.TabIndex = 24;
            this.label48.Text = "Network port:";
            // 
            // BACnetIDText
            // 
            this.BACnetIDText.Location = new System.Drawing.Point(101, 20);
            this.BACnetIDText.Margin = new System.Windows.Forms.Padding(2);
            this.BACnetIDText.Name = "BACnetIDText";
            this.BACnetIDText.Size = new System.Drawing.Size(116, 20);
            this.BACnetIDText.TabIndex = 22;
            this.BACnetIDText.Text = "4194303";
            // 
            // label45
            // 
            this.label45.AutoSize = true;
            this.label45.Location = new System.Drawing.Point(34, 23);
            this.label45.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label45.Name = "label45";
            this.label45.Size = new System.Drawing.Size(58, 13);
            this.label45.TabIndex = 21;
            this.label45.Text = "Device ID:";
            // 
            // ProtocolsCtrl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.ProtocolsGroupBox);
            this.Name = "ProtocolsCtrl";
            this.Size = new System.Drawing.Size(514, 339);
            this.ProtocolsGroupBox.ResumeLayout(false);
            this.ProtocolsTabCtrl.ResumeLayout(false);
            this.ModbusRtuPage.ResumeLayout(false);
            this.ModbusRtuPage.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            this.BacnetTabPage.ResumeLayout(false);
            this.BacnetTabPage.PerformLayout();
            this.BacnetGroupBox.ResumeLayout(false);
            this.BacnetGroupBox.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.GroupBox ProtocolsGroupBox;
        private System.Windows.Forms.TabControl ProtocolsTabCtrl;
        private System.Windows.Forms.TabPage ModbusRtuPage;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.TextBox RTUBaseAddress;
        private System.Windows.Forms.Label label30;
        private System.Windows.Forms.CheckBox ModbusRtuEnabledChk;
        private System.Windows.Forms.TabPage BacnetTabPage;
        private System.Windows.Forms.CheckBox BacnetEnabledChk;
        private System.Windows.Forms.GroupBox BacnetGroupBox;
        private System.Windows.Forms.TextBox BACnetBBMDTtlText;
        private System.Windows.Forms.Label label57;
        private System.Windows.Forms.TextBox BACnetUTCOffsetText;
        private System.Windows.Forms.Label label56;
        private System.Windows.Forms.TextBox BACnetObjNameText;
        private System.Windows.Forms.Label label54;
        private System.Windows.Forms.TextBox BACnetLocationText;
        private System.Windows.Forms.Label label53;
        private System.Windows.Forms.TextBox BACnetVendorNameText;
        private System.Windows.Forms.Label label52;
        private System.Windows.Forms.TextBox BACnetVendIdText;
        private System.Windows.Forms.Label label51;
        private System.Windows.Forms.TextBox BACnetDescText;
        private System.Windows.Forms.Label label50;
        private System.Windows.Forms.TextBox BACnetBBMDAddrText;
        private System.Windows.Forms.Label label49;
        private System.Windows.Forms.TextBox BACnetPortText;
        private System.Windows.Forms.Label label48;
        private System.Windows.Forms.TextBox BACnetIDText;
        private System.Windows.Forms.Label label45;
        private System.Windows.Forms.CheckBox ModbusTcpEnabledChk;
        private System.Windows.Forms.TextBox BACnetTimeoutText;
        private System.Windows.Forms.Label TimeoutLabel;
        private System.Windows.Forms.TextBox BACnetRetriesText;
        private System.Windows.Forms.Label RetriesLabel;
        private System.Windows.Forms.CheckBox BACnetDstStatusChk;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.TextBox TcpModbusNetworkPortBox;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.GroupBox groupBox3;
        private System.Windows.Forms.TextBox RTUCommsConfig;
        private System.Windows.Forms.Label label59;
        private System.Windows.Forms.ToolTip ProtocolToolTips;
    }
}

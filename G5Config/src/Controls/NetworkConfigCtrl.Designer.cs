namespace G5Config.Controls
{
    partial class NetworkConfigCtrl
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
            this.IPLabel = new System.Windows.Forms.Label();
            this.MacLabel = new System.Windows.Forms.Label();
            this.NtpServerLabel = new System.Windows.Forms.Label();
            this.DefaultDns1 = new System.Windows.Forms.Label();
            this.DefaultDns2Label = new System.Windows.Forms.Label();
            this.DHCPEnableChk = new System.Windows.Forms.CheckBox();
            this.NetworGroupBox = new System.Windows.Forms.GroupBox();
            this.WifiEnabledChk = new System.Windows.Forms.CheckBox();
            this.SubnetMaskBox = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.GatewayBox = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.cbDisableNtpTimeCorrection = new System.Windows.Forms.CheckBox();
            this.NtpServerBox = new System.Windows.Forms.TextBox();
            this.Dns2DefaultBox = new System.Windows.Forms.TextBox();
            this.Dns1DefaultBox = new System.Windows.Forms.TextBox();
            this.IpAddressBox = new System.Windows.Forms.TextBox();
            this.MacAddressBox = new System.Windows.Forms.TextBox();
            this.NetworGroupBox.SuspendLayout();
            this.SuspendLayout();
            // 
            // IPLabel
            // 
            this.IPLabel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.IPLabel.AutoSize = true;
            this.IPLabel.Location = new System.Drawing.Point(14, 91);
            this.IPLabel.Name = "IPLabel";
            this.IPLabel.Size = new System.Drawing.Size(91, 13);
            this.IPLabel.TabIndex = 0;
            this.IPLabel.Text = "Static IP Address:";
            this.IPLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // MacLabel
            // 
            this.MacLabel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.MacLabel.AutoSize = true;
            this.MacLabel.Location = new System.Drawing.Point(20, 62);
            this.MacLabel.Name = "MacLabel";
            this.MacLabel.Size = new System.Drawing.Size(85, 13);
            this.MacLabel.TabIndex = 1;
            this.MacLabel.Text = "MAC Addresses:";
            this.MacLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // NtpServerLabel
            // 
            this.NtpServerLabel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.NtpServerLabel.AutoSize = true;
            this.NtpServerLabel.Location = new System.Drawing.Point(39, 237);
            this.NtpServerLabel.Name = "NtpServerLabel";
            this.NtpServerLabel.Size = new System.Drawing.Size(66, 13);
            this.NtpServerLabel.TabIndex = 5;
            this.NtpServerLabel.Text = "NTP Server:";
            this.NtpServerLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // DefaultDns1
            // 
            this.DefaultDns1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.DefaultDns1.AutoSize = true;
            this.DefaultDns1.Location = new System.Drawing.Point(36, 178);
            this.DefaultDns1.Name = "DefaultDns1";
            this.DefaultDns1.Size = new System.Drawing.Size(69, 13);
            this.DefaultDns1.TabIndex = 14;
            this.DefaultDns1.Text = "Static DNS1:";
            this.DefaultDns1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // DefaultDns2Label
            // 
            this.DefaultDns2Label.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.DefaultDns2Label.AutoSize = true;
            this.DefaultDns2Label.Location = new System.Drawing.Point(36, 207);
            this.DefaultDns2Label.Name = "DefaultDns2Label";
            this.DefaultDns2Label.Size = new System.Drawing.Size(69, 13);
            this.DefaultDns2Label.TabIndex = 15;
            this.DefaultDns2Label.Text = "Static DNS2:";
            this.DefaultDns2Label.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // DHCPEnableChk
            // 
            this.DHCPEnableChk.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.DHCPEnableChk.AutoSize = true;
            this.DHCPEnableChk.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.DHCPEnableChk.Checked = true;
            this.DHCPEnableChk.CheckState = System.Windows.Forms.CheckState.Checked;
            this.DHCPEnableChk.Location = new System.Drawing.Point(160, 14);
            this.DHCPEnableChk.Name = "DHCPEnableChk";
            this.DHCPEnableChk.Size = new System.Drawing.Size(101, 17);
            this.DHCPEnableChk.TabIndex = 0;
            this.DHCPEnableChk.Text = "DHCP Enabled:";
            this.DHCPEnableChk.UseVisualStyleBackColor = true;
            // 
            // NetworGroupBox
            // 
            this.NetworGroupBox.Controls.Add(this.WifiEnabledChk);
            this.NetworGroupBox.Controls.Add(this.SubnetMaskBox);
            this.NetworGroupBox.Controls.Add(this.label2);
            this.NetworGroupBox.Controls.Add(this.GatewayBox);
            this.NetworGroupBox.Controls.Add(this.label1);
            this.NetworGroupBox.Controls.Add(this.cbDisableNtpTimeCorrection);
            this.NetworGroupBox.Controls.Add(this.NtpServerBox);
            this.NetworGroupBox.Controls.Add(this.Dns2DefaultBox);
            this.NetworGroupBox.Controls.Add(this.Dns1DefaultBox);
            this.NetworGroupBox.Controls.Add(this.IpAddressBox);
            this.NetworGroupBox.Controls.Add(this.MacAddressBox);
            this.NetworGroupBox.Controls.Add(this.DHCPEnableChk);
            this.NetworGroupBox.Controls.Add(this.IPLabel);
            this.NetworGroupBox.Controls.Add(this.DefaultDns2Label);
            this.NetworGroupBox.Controls.Add(this.MacLabel);
            this.NetworGroupBox.Controls.Add(this.DefaultDns1);
            this.NetworGroupBox.Controls.Add(this.NtpServerLabel);
            this.NetworGroupBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.NetworGroupBox.Location = new System.Drawing.Point(0, 0);
            this.NetworGroupBox.Name = "NetworGroupBox";
            this.NetworGroupBox.Size = new System.Drawing.Size(277, 262);
            this.NetworGroupBox.TabIndex = 17;
            this.NetworGroupBox.TabStop = false;
            this.NetworGroupBox.Text = "Network";
            // 
            // WifiEnabledChk
            // 
            this.WifiEnabledChk.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.WifiEnabledChk.AutoSize = true;
            this.WifiEnabledChk.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.WifiEnabledChk.Checked = true;
            this.WifiEnabledChk.CheckState = System.Windows.Forms.CheckState.Checked;
            this.WifiEnabledChk.Location = new System.Drawing.Point(65, 14);
            this.WifiEnabledChk.Name = "WifiEnabledChk";
            this.WifiEnabledChk.Size = new System.Drawing.Size(89, 17);
            this.WifiEnabledChk.TabIndex = 35;
            this.WifiEnabledChk.Text = "Wifi Enabled:";
            this.WifiEnabledChk.UseVisualStyleBackColor = true;
            // 
            // SubnetMaskBox
            // 
            this.SubnetMaskBox.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.SubnetMaskBox.Location = new System.Drawing.Point(112, 146);
            this.SubnetMaskBox.Name = "SubnetMaskBox";
            this.SubnetMaskBox.Size = new System.Drawing.Size(149, 20);
            this.SubnetMaskBox.TabIndex = 4;
            // 
            // label2
            // 
            this.label2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(2, 149);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(103, 13);
            this.label2.TabIndex = 34;
            this.label2.Text = "Static Subnet Mask:";
            this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // GatewayBox
            // 
            this.GatewayBox.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.GatewayBox.Location = new System.Drawing.Point(112, 117);
            this.GatewayBox.Name = "GatewayBox";
            this.GatewayBox.Size = new System.Drawing.Size(149, 20);
            this.GatewayBox.TabIndex = 3;
            // 
            // label1
            // 
            this.label1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(23, 120);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(82, 13);
            this.label1.TabIndex = 32;
            this.label1.Text = "Static Gateway:";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // cbDisableNtpTimeCorrection
            // 
            this.cbDisableNtpTimeCorrection.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.cbDisableNtpTimeCorrection.AutoSize = true;
            this.cbDisableNtpTimeCorrection.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.cbDisableNtpTimeCorrection.Location = new System.Drawing.Point(95, 35);
            this.cbDisableNtpTimeCorrection.Name = "cbDisableNtpTimeCorrection";
            this.cbDisableNtpTimeCorrection.Size = new System.Drawing.Size(166, 17);
            this.cbDisableNtpTimeCorrection.TabIndex = 1;
            this.cbDisableNtpTimeCorrection.Text = "Disable NTP Time Correction.";
            this.cbDisableNtpTimeCorrection.UseVisualStyleBackColor = true;
            this.cbDisableNtpTimeCorrection.Visible = false;
            this.cbDisableNtpTimeCorrection.CheckedChanged += new System.EventHandler(this.cbDisableNtpTimeCorrection_CheckedChanged);
            // 
            // NtpServerBox
            // 
            this.NtpServerBox.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.NtpServerBox.Location = new System.Drawing.Point(112, 235);
            this.NtpServerBox.Name = "NtpServerBox";
            this.NtpServerBox.Size = new System.Drawing.Size(149, 20);
            this.NtpServerBox.TabIndex = 7;
            this.NtpServerBox.TextChanged += new System.EventHandler(this.NtpServerBox_TextChanged);
            // 
            // Dns2DefaultBox
            // 
            this.Dns2DefaultBox.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.Dns2DefaultBox.Location = new System.Drawing.Point(112, 204);
            this.Dns2DefaultBox.Name = "Dns2DefaultBox";
            this.Dns2DefaultBox.Size = new System.Drawing.Size(149, 20);
            this.Dns2DefaultBox.TabIndex = 6;
            // 
            // Dns1DefaultBox
            // 
            this.Dns1DefaultBox.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.Dns1DefaultBox.Location = new System.Drawing.Point(112, 175);
            this.Dns1DefaultBox.Name = "Dns1DefaultBox";
            this.Dns1DefaultBox.Size = new System.Drawing.Size(149, 20);
            this.Dns1DefaultBox.TabIndex = 5;
            // 
            // IpAddressBox
            // 
            this.IpAddressBox.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.IpAddressBox.Location = new System.Drawing.Point(112, 88);
            this.IpAddressBox.Name = "IpAddressBox";
            this.IpAddressBox.Size = new System.Drawing.Size(149, 20);
            this.IpAddressBox.TabIndex = 2;
            // 
            // MacAddressBox
            // 
            this.MacAddressBox.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.MacAddressBox.BackColor = System.Drawing.Color.Silver;
            this.MacAddressBox.Location = new System.Drawing.Point(112, 59);
            this.MacAddressBox.Name = "MacAddressBox";
            this.MacAddressBox.ReadOnly = true;
            this.MacAddressBox.Size = new System.Drawing.Size(149, 20);
            this.MacAddressBox.TabIndex = 26;
            // 
            // NetworkConfigCtrl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.NetworGroupBox);
            this.Name = "NetworkConfigCtrl";
            this.Size = new System.Drawing.Size(277, 262);
            this.NetworGroupBox.ResumeLayout(false);
            this.NetworGroupBox.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Label IPLabel;
        private System.Windows.Forms.Label MacLabel;
        private System.Windows.Forms.Label NtpServerLabel;
        private System.Windows.Forms.Label DefaultDns1;
        private System.Windows.Forms.Label DefaultDns2Label;
        private System.Windows.Forms.CheckBox DHCPEnableChk;
        private System.Windows.Forms.GroupBox NetworGroupBox;
        private System.Windows.Forms.TextBox NtpServerBox;
        private System.Windows.Forms.TextBox Dns2DefaultBox;
        private System.Windows.Forms.TextBox Dns1DefaultBox;
        private System.Windows.Forms.TextBox IpAddressBox;
        private System.Windows.Forms.TextBox MacAddressBox;
        private System.Windows.Forms.CheckBox cbDisableNtpTimeCorrection;
        private System.Windows.Forms.TextBox SubnetMaskBox;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox GatewayBox;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.CheckBox WifiEnabledChk;
    }
}

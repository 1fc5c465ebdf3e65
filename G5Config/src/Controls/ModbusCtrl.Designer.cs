namespace G5Config.Controls
{
    partial class ModbusCtrl
    {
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ModbusCtrl));
            this.ModbusRegistersTabCtrl = new System.Windows.Forms.TabControl();
            this.MeterPointsTab = new System.Windows.Forms.TabPage();
            this.MeterPointsPanel = new System.Windows.Forms.Panel();
            this.ElementsTab = new System.Windows.Forms.TabPage();
            this.ElementsPanel = new System.Windows.Forms.Panel();
            this.PhaseTab = new System.Windows.Forms.TabPage();
            this.PhasePanel = new System.Windows.Forms.Panel();
            this.StatusLabel = new System.Windows.Forms.TextBox();
            this.OptionsPanel = new System.Windows.Forms.Panel();
            this.RtuSlaveSelectorCtrl = new RtuSlaveSelector();
            this.ConnectWithTcp = new System.Windows.Forms.RadioButton();
            this.ConnectWithRtu = new System.Windows.Forms.RadioButton();
            this.StartStopBtn = new System.Windows.Forms.CheckBox();
            this.StartStopImageList = new System.Windows.Forms.ImageList(this.components);
            this.ModbusRegistersTabCtrl.SuspendLayout();
            this.MeterPointsTab.SuspendLayout();
            this.ElementsTab.SuspendLayout();
            this.PhaseTab.SuspendLayout();
            this.OptionsPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // ModbusRegistersTabCtrl
            // 
            this.ModbusRegistersTabCtrl.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.ModbusRegistersTabCtrl.Controls.Add(this.MeterPointsTab);
            this.ModbusRegistersTabCtrl.Controls.Add(this.ElementsTab);
            this.ModbusRegistersTabCtrl.Controls.Add(this.PhaseTab);
            this.ModbusRegistersTabCtrl.Location = new System.Drawing.Point(0, 36);
            this.ModbusRegistersTabCtrl.Name = "ModbusRegistersTabCtrl";
            this.ModbusRegistersTabCtrl.SelectedIndex = 0;
            this.ModbusRegistersTabCtrl.Size = new System.Drawing.Size(1747, 987);
            this.ModbusRegistersTabCtrl.TabIndex = 0;
            // 
            // MeterPointsTab
            // 
            this.MeterPointsTab.Controls.Add(this.MeterPointsPanel);
            this.MeterPointsTab.Location = new System.Drawing.Point(4, 22);
            this.MeterPointsTab.Name = "MeterPointsTab";
            this.MeterPointsTab.Padding = new System.Windows.Forms.Padding(3);
            this.MeterPointsTab.Size = new System.Drawing.Size(1739, 961);
            this.MeterPointsTab.TabIndex = 0;
            this.MeterPointsTab.Text = "Meter Points V\u202Aiew";
            this.MeterPointsTab.UseVisualStyleBackColor = true;
            // 
            // MeterPointsPanel
            // 
            this.MeterPointsPanel.AutoScroll = true;
            this.MeterPointsPanel.BackColor = System.Drawing.Color.Snow;
            this.MeterPointsPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.MeterPointsPanel.Location = new System.Drawing.Point(3, 3);
            this.MeterPointsPanel.Name = "MeterPointsPanel";
            this.MeterPointsPanel.Size = new System.Drawing.Size(1733, 955);
            this.MeterPointsPanel.TabIndex = 0;
            // 
            // ElementsTab
            // 
            this.ElementsTab.Controls.Add(this.ElementsPanel);
            this.ElementsTab.Location = new System.Drawing.Point(4, 22);
            this.ElementsTab.Name = "ElementsTab";
            this.ElementsTab.Padding = new System.Windows.Forms.Padding(3);
            this.ElementsTab.Size = new System.Drawing.Size(1739, 961);
            this.ElementsTab.TabIndex = 1;
            this.ElementsTab.Text = "Elements View";
            this.ElementsTab.UseVisualStyleBackColor = true;
            // 
            // ElementsPanel
            // 
            this.ElementsPanel.AutoScroll = true;
            this.ElementsPanel.BackColor = System.Drawing.Color.Snow;
            this.ElementsPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ElementsPanel.Location = new System.Drawing.Point(3, 3);
            this.ElementsPanel.Name = "ElementsPanel";
            this.ElementsPanel.Size = new System.Drawing.Size(1733, 955);
            this.ElementsPanel.TabIndex = 0;
            // 
            // PhaseTab
            // 
            this.PhaseTab.Controls.Add(this.PhasePanel);
            this.PhaseTab.Location = new System.Drawing.Point(4, 22);
            this.PhaseTab.Name = "PhaseTab";
            this.PhaseTab.Padding = new System.Windows.Forms.Padding(3);
            this.PhaseTab.Size = new System.Drawing.Size(1739, 961);
            this.PhaseTab.TabIndex = 2;
            this.PhaseTab.Text = "Phase View";
            this.PhaseTab.UseVisualStyleBackColor = true;
            // 
            // PhasePanel
            // 
            this.PhasePanel.AutoScroll = true;
            this.PhasePanel.BackColor = System.Drawing.Color.Snow;
            this.PhasePanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.PhasePanel.Location = new System.Drawing.Point(3, 3);
            this.PhasePanel.Name = "PhasePanel";
            this.PhasePanel.Size = new System.Drawing.Size(1733, 955);
            this.PhasePanel.TabIndex = 1;
            // 
            // StatusLabel
            // 
            this.StatusLabel.BackColor = System.Drawing.Color.Snow;
            this.StatusLabel.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.StatusLabel.Location = new System.Drawing.Point(963, 15);
            this.StatusLabel.Name = "StatusLabel";
            this.StatusLabel.ReadOnly = true;
            this.StatusLabel.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.StatusLabel.Size = new System.Drawing.Size(500, 13);
            this.StatusLabel.TabIndex = 8;
            this.StatusLabel.Text = "Not connected to Modbus ...";
            this.StatusLabel.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // OptionsPanel
            // 
            this.OptionsPanel.Controls.Add(this.RtuSlaveSelectorCtrl);
            this.OptionsPanel.Controls.Add(this.ConnectWithTcp);
            this.OptionsPanel.Controls.Add(this.ConnectWithRtu);
            this.OptionsPanel.Controls.Add(this.StatusLabel);
            this.OptionsPanel.Controls.Add(this.StartStopBtn);
            this.OptionsPanel.Dock = System.Windows.Forms.DockStyle.Top;
            this.OptionsPanel.Location = new System.Drawing.Point(0, 0);
            this.OptionsPanel.Name = "OptionsPanel";
            this.OptionsPanel.Size = new System.Drawing.Size(1747, 37);
            this.OptionsPanel.TabIndex = 10;
            // 
            // RtuSlaveSelectorCtrl
            // 
            this.RtuSlaveSelectorCtrl.ChangeManager = null;
            this.RtuSlaveSelectorCtrl.Location = new System.Drawing.Point(218, 8);
            this.RtuSlaveSelectorCtrl.ModbusRegisterEngine = null;
            this.RtuSlaveSelectorCtrl.Name = "RtuSlaveSelectorCtrl";
            this.RtuSlaveSelectorCtrl.RtuString = "0,0,0,N";
            this.RtuSlaveSelectorCtrl.Sfg = default(Unit.Dorsaro.SfgFwm);
            this.RtuSlaveSelectorCtrl.Size = new System.Drawing.Size(697, 26);
            this.RtuSlaveSelectorCtrl.SlaveId = 1;
            this.RtuSlaveSelectorCtrl.TabIndex = 13;
            // 
            // ConnectWithTcp
            // 
            this.ConnectWithTcp.AutoSize = true;
            this.ConnectWithTcp.Checked = true;
            this.ConnectWithTcp.Location = new System.Drawing.Point(133, 11);
            this.ConnectWithTcp.Name = "ConnectWithTcp";
            this.ConnectWithTcp.Size = new System.Drawing.Size(61, 17);
            this.ConnectWithTcp.TabIndex = 12;
            this.ConnectWithTcp.TabStop = true;
            this.ConnectWithTcp.Text = "TCP/IP";
            this.ConnectWithTcp.UseVisualStyleBackColor = true;
            this.ConnectWithTcp.CheckedChanged += new System.EventHandler(this.ConnectWithTcp_CheckedChanged);
            // 
            // ConnectWithRtu
            // 
            this.ConnectWithRtu.AutoSize = true;
            this.ConnectWithRtu.Location = new System.Drawing.Point(7, 11);
            this.ConnectWithRtu.Name = "ConnectWithRtu";
            this.ConnectWithRtu.Size = new System.Drawing.Size(120, 17);
            this.ConnectWithRtu.TabIndex = 11;
            this.ConnectWithRtu.Text = "RTU over serial port";
            this.ConnectWithRtu.UseVisualStyleBackColor = true;
            this.ConnectWithRtu.CheckedChanged += new System.EventHandler(this.ConnectWithRtu_CheckedChanged);
            // 
            // StartStopBtn
            // 
            this.StartStopBtn.Appearance = System.Windows.Forms.Appearance.Button;
            this.StartStopBtn.Enabled = false;
            this.StartStopBtn.ImageKey = "Play-icon.png";
            this.StartStopBtn.ImageList = this.StartStopImageList;
            this.StartStopBtn.Location = new System.Drawing.Point(920, 9);
            this.StartStopBtn.Name = "StartStopBtn";
            this.StartStopBtn.Size = new System.Drawing.Size(26, 24);
            this.StartStopBtn.TabIndex = 9;
            this.StartStopBtn.UseVisualStyleBackColor = true;
            this.StartStopBtn.CheckedChanged += new System.EventHandler(this.StartStopBtn_CheckedChanged);
            // 
            // StartStopImageList
            // 
            this.StartStopImageList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("StartStopImageList.ImageStream")));
            this.StartStopImageList.TransparentColor = System.Drawing.Color.Transparent;
            this.StartStopImageList.Images.SetKeyName(0, "Play-icon.png");
            this.StartStopImageList.Images.SetKeyName(1, "Stop-icon.png");
            // 
            // ModbusCtrl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Snow;
            this.Controls.Add(this.OptionsPanel);
            this.Controls.Add(this.ModbusRegistersTabCtrl);
            this.Name = "ModbusCtrl";
            this.Size = new System.Drawing.Size(1747, 1023);
            this.Load += new System.EventHandler(this.ModbusCtrl_Load);
            this.ModbusRegistersTabCtrl.ResumeLayout(false);
            this.MeterPointsTab.ResumeLayout(false);
            this.ElementsTab.ResumeLayout(false);
            this.PhaseTab.ResumeLayout(false);
            this.OptionsPanel.ResumeLayout(false);
            this.OptionsPanel.PerformLayout();
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.TabControl ModbusRegistersTabCtrl;
        private System.Windows.Forms.TabPage MeterPointsTab;
        private System.Windows.Forms.Panel MeterPointsPanel;
        private System.Windows.Forms.TabPage ElementsTab;
        private System.Windows.Forms.Panel ElementsPanel;
        private System.Windows.Forms.CheckBox StartStopBtn;
        private System.Windows.Forms.TextBox StatusLabel;
        private System.Windows.Forms.Panel OptionsPanel;
        private System.Windows.Forms.ImageList StartStopImageList;
        private System.Windows.Forms.TabPage PhaseTab;
        private System.Windows.Forms.Panel PhasePanel;
        private System.Windows.Forms.RadioButton ConnectWithTcp;
        private System.Windows.Forms.RadioButton ConnectWithRtu;
        private RtuSlaveSelector RtuSlaveSelectorCtrl;
    }
}

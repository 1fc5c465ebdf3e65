namespace G5Config.Controls
{
    partial class MeterDialsCtrl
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
            this.DialsGrp = new System.Windows.Forms.GroupBox();
            this.DemandResetBtn = new System.Windows.Forms.Button();
            this.DialResetBtn = new System.Windows.Forms.Button();
            this.TimeGrp = new System.Windows.Forms.GroupBox();
            this.SetTimeBtn = new System.Windows.Forms.Button();
            this.EpochBox = new System.Windows.Forms.NumericUpDown();
            this.UserEpochChk = new System.Windows.Forms.CheckBox();
            this.DefaultsGrp = new System.Windows.Forms.GroupBox();
            this.DefaultsBtn = new System.Windows.Forms.Button();
            this.DialsGrp.SuspendLayout();
            this.TimeGrp.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.EpochBox)).BeginInit();
            this.DefaultsGrp.SuspendLayout();
            this.SuspendLayout();
            // 
            // DialsGrp
            // 
            this.DialsGrp.Controls.Add(this.DemandResetBtn);
            this.DialsGrp.Controls.Add(this.DialResetBtn);
            this.DialsGrp.Location = new System.Drawing.Point(8, 4);
            this.DialsGrp.Name = "DialsGrp";
            this.DialsGrp.Size = new System.Drawing.Size(294, 60);
            this.DialsGrp.TabIndex = 0;
            this.DialsGrp.TabStop = false;
            this.DialsGrp.Text = "Meter Dials";
            // 
            // DemandResetBtn
            // 
            this.DemandResetBtn.Location = new System.Drawing.Point(150, 22);
            this.DemandResetBtn.Name = "DemandResetBtn";
            this.DemandResetBtn.Size = new System.Drawing.Size(130, 25);
            this.DemandResetBtn.TabIndex = 1;
            this.DemandResetBtn.Text = "Reset &Demand";
            this.DemandResetBtn.UseVisualStyleBackColor = true;
            this.DemandResetBtn.Click += new System.EventHandler(this.DemandResetBtn_Click);
            // 
            // DialResetBtn
            // 
            this.DialResetBtn.Location = new System.Drawing.Point(12, 22);
            this.DialResetBtn.Name = "DialResetBtn";
            this.DialResetBtn.Size = new System.Drawing.Size(130, 25);
            this.DialResetBtn.TabIndex = 0;
            this.DialResetBtn.Text = "Reset D&ials";
            this.DialResetBtn.UseVisualStyleBackColor = true;
            this.DialResetBtn.Click += new System.EventHandler(this.DialResetBtn_Click);
            // 
            // TimeGrp
            // 
            this.TimeGrp.Controls.Add(this.SetTimeBtn);
            this.TimeGrp.Controls.Add(this.EpochBox);
            this.TimeGrp.Controls.Add(this.UserEpochChk);
            this.TimeGrp.Location = new System.Drawing.Point(8, 72);
            this.TimeGrp.Name = "TimeGrp";
            this.TimeGrp.Size = new System.Drawing.Size(294, 110);
            this.TimeGrp.TabIndex = 1;
            this.TimeGrp.TabStop = false;
            this.TimeGrp.Text = "Meter Clock (PC time unless an epoch is given)";
            // 
            // SetTimeBtn
            // 
            this.SetTimeBtn.Location = new System.Drawing.Point(12, 74);
            this.SetTimeBtn.Name = "SetTimeBtn";
            this.SetTimeBtn.Size = new System.Drawing.Size(130, 25);
            this.SetTimeBtn.TabIndex = 2;
            this.SetTimeBtn.Text = "Set &Time";
            this.SetTimeBtn.UseVisualStyleBackColor = true;
            this.SetTimeBtn.Click += new System.EventHandler(this.SetTimeBtn_Click);
            // 
            // EpochBox
            // 
            this.EpochBox.Enabled = false;
            this.EpochBox.Location = new System.Drawing.Point(30, 45);
            this.EpochBox.Maximum = new decimal(new int[] { -1, 0, 0, 0 });
            this.EpochBox.Name = "EpochBox";
            this.EpochBox.Size = new System.Drawing.Size(150, 20);
            this.EpochBox.TabIndex = 1;
            // 
            // UserEpochChk
            // 
            this.UserEpochChk.AutoSize = true;
            this.UserEpochChk.Location = new System.Drawing.Point(12, 22);
            this.UserEpochChk.Name = "UserEpochChk";
            this.UserEpochChk.Size = new System.Drawing.Size(200, 17);
            this.UserEpochChk.TabIndex = 0;
            this.UserEpochChk.Text = "Use this Unix time (UTC seconds):";
            this.UserEpochChk.UseVisualStyleBackColor = true;
            this.UserEpochChk.CheckedChanged += new System.EventHandler(this.UserEpochChk_CheckedChanged);
            // 
            // DefaultsGrp
            // 
            this.DefaultsGrp.Controls.Add(this.DefaultsBtn);
            this.DefaultsGrp.Location = new System.Drawing.Point(8, 190);
            this.DefaultsGrp.Name = "DefaultsGrp";
            this.DefaultsGrp.Size = new System.Drawing.Size(294, 62);
            this.DefaultsGrp.TabIndex = 2;
            this.DefaultsGrp.TabStop = false;
            this.DefaultsGrp.Text = "CT Defaults";
            // 
            // DefaultsBtn
            // 
            this.DefaultsBtn.Location = new System.Drawing.Point(12, 22);
            this.DefaultsBtn.Name = "DefaultsBtn";
            this.DefaultsBtn.Size = new System.Drawing.Size(130, 25);
            this.DefaultsBtn.TabIndex = 0;
            this.DefaultsBtn.Text = "CT De&faults ...";
            this.DefaultsBtn.UseVisualStyleBackColor = true;
            this.DefaultsBtn.Click += new System.EventHandler(this.DefaultsBtn_Click);
            // 
            // MeterDialsCtrl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FloralWhite;
            this.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.Controls.Add(this.DefaultsGrp);
            this.Controls.Add(this.TimeGrp);
            this.Controls.Add(this.DialsGrp);
            this.Name = "MeterDialsCtrl";
            this.Size = new System.Drawing.Size(310, 265);
            this.DialsGrp.ResumeLayout(false);
            this.TimeGrp.ResumeLayout(false);
            this.TimeGrp.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.EpochBox)).EndInit();
            this.DefaultsGrp.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.GroupBox DialsGrp;
        private System.Windows.Forms.Button DemandResetBtn;
        private System.Windows.Forms.Button DialResetBtn;
        private System.Windows.Forms.GroupBox TimeGrp;
        private System.Windows.Forms.Button SetTimeBtn;
        private System.Windows.Forms.NumericUpDown EpochBox;
        private System.Windows.Forms.CheckBox UserEpochChk;
        private System.Windows.Forms.GroupBox DefaultsGrp;
        private System.Windows.Forms.Button DefaultsBtn;
    }
}

namespace G5Config.Controls
{
	partial class RtuSlaveSelector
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
			// The settings outlive this control, so their event lets go of it here.
			if (disposing)
			{
				Properties.Settings.Default.SettingsLoaded -= Default_SettingsLoaded;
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
			this.SlaveIdLabel = new System.Windows.Forms.Label();
			this.SlaveConfigCombo = new System.Windows.Forms.ComboBox();
			this.SlaveConfigLabel = new System.Windows.Forms.Label();
			this.LoadConfigBtn = new System.Windows.Forms.Button();
			this.SlaveIdCombo = new System.Windows.Forms.ComboBox();
			this.OptionsBtn = new System.Windows.Forms.Button();
			this.ComPortLabel = new System.Windows.Forms.Label();
			this.SuspendLayout();
			// 
			// SlaveIdLabel
			// 
			this.SlaveIdLabel.AutoSize = true;
			this.SlaveIdLabel.Location = new System.Drawing.Point(5, 6);
			this.SlaveIdLabel.Name = "SlaveIdLabel";
			this.SlaveIdLabel.Size = new System.Drawing.Size(37, 13);
			this.SlaveIdLabel.TabIndex = 1;
			this.SlaveIdLabel.Text = "Slave:";
			// 
			// SlaveConfigCombo
			// 
			this.SlaveConfigCombo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.SlaveConfigCombo.FormattingEnabled = true;
			this.SlaveConfigCombo.Items.AddRange(new object[] {
            "Triacta Gateway",
            "Quadlogic miniQloset"});
			this.SlaveConfigCombo.Location = new System.Drawing.Point(178, 2);
			this.SlaveConfigCombo.Name = "SlaveConfigCombo";
			this.SlaveConfigCombo.Size = new System.Drawing.Size(121, 21);
			this.SlaveConfigCombo.TabIndex = 2;
			this.SlaveConfigCombo.SelectedIndexChanged += new System.EventHandler(this.SlaveConfigCombo_SelectedIndexChanged);
			// 
			// SlaveConfigLabel
			// 
			this.SlaveConfigLabel.AutoSize = true;
			this.SlaveConfigLabel.Location = new System.Drawing.Point(104, 6);
			this.SlaveConfigLabel.Name = "SlaveConfigLabel";
			this.SlaveConfigLabel.Size = new System.Drawing.Size(70, 13);
			this.SlaveConfigLabel.TabIndex = 3;
			this.SlaveConfigLabel.Text = "Slave Config:";
			// 
			// LoadConfigBtn
			// 
			this.LoadConfigBtn.Location = new System.Drawing.Point(304, 1);
			this.LoadConfigBtn.Name = "LoadConfigBtn";
			this.LoadConfigBtn.Size = new System.Drawing.Size(100, 23);
			this.LoadConfigBtn.TabIndex = 4;
			this.LoadConfigBtn.Text = "&Configuration ...";
			this.LoadConfigBtn.UseVisualStyleBackColor = true;
			this.LoadConfigBtn.Click += new System.EventHandler(this.LoadConfigBtn_Click);
			// 
			// SlaveIdCombo
			// 
			this.SlaveIdCombo.FormattingEnabled = true;
			this.SlaveIdCombo.Location = new System.Drawing.Point(49, 1);
			this.SlaveIdCombo.Name = "SlaveIdCombo";
			this.SlaveIdCombo.Size = new System.Drawing.Size(49, 21);
			this.SlaveIdCombo.TabIndex = 5;
			this.SlaveIdCombo.Text = "1";
			this.SlaveIdCombo.SelectedIndexChanged += new System.EventHandler(this.SlaveIdCombo_SelectedIndexChanged);
			this.SlaveIdCombo.TextChanged += new System.EventHandler(this.SlaveIdCombo_TextChanged);
			this.SlaveIdCombo.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.SlaveIdCombo_KeyPress);
			this.SlaveIdCombo.Leave += new System.EventHandler(this.SlaveIdCombo_Leave);
			// 
			// OptionsBtn
			// 
			this.OptionsBtn.Location = new System.Drawing.Point(410, 1);
			this.OptionsBtn.Name = "OptionsBtn";
			this.OptionsBtn.Size = new System.Drawing.Size(75, 23);
			this.OptionsBtn.TabIndex = 6;
			this.OptionsBtn.Text = "&Options";
			this.OptionsBtn.UseVisualStyleBackColor = true;
			this.OptionsBtn.Click += new System.EventHandler(this.OptionsBtn_Click);
			// 
			// ComPortLabel
			// 
			this.ComPortLabel.AutoSize = true;
			this.ComPortLabel.Location = new System.Drawing.Point(491, 7);
			this.ComPortLabel.Name = "ComPortLabel";
			this.ComPortLabel.Size = new System.Drawing.Size(0, 13);
			this.ComPortLabel.TabIndex = 7;
			// 
			// RtuSlaveSelector
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.ComPortLabel);
			this.Controls.Add(this.OptionsBtn);
			this.Controls.Add(this.SlaveIdCombo);
			this.Controls.Add(this.LoadConfigBtn);
			this.Controls.Add(this.SlaveConfigLabel);
			this.Controls.Add(this.SlaveConfigCombo);
			this.Controls.Add(this.SlaveIdLabel);
			this.Name = "RtuSlaveSelector";
			this.Size = new System.Drawing.Size(637, 26);
			this.ResumeLayout(false);
			this.PerformLayout();

		}

		#endregion
		private System.Windows.Forms.Label SlaveIdLabel;
		private System.Windows.Forms.ComboBox SlaveConfigCombo;
		private System.Windows.Forms.Label SlaveConfigLabel;
		private System.Windows.Forms.Button LoadConfigBtn;
		private System.Windows.Forms.ComboBox SlaveIdCombo;
		private System.Windows.Forms.Button OptionsBtn;
		private System.Windows.Forms.Label ComPortLabel;
	}
}

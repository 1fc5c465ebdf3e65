namespace G5Config.Controls
{
	partial class StatusBarMesssageAndIconCtrl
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
			// The hide timer is made on the first message, outside components.
			if (disposing)
			{
				_hideTimer?.Dispose();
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
			this.IconBox = new System.Windows.Forms.PictureBox();
			this.AppStatusLabel = new System.Windows.Forms.Label();
			((System.ComponentModel.ISupportInitialize)(this.IconBox)).BeginInit();
			this.SuspendLayout();
			// 
			// IconBox
			// 
			this.IconBox.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.IconBox.BackColor = System.Drawing.Color.Transparent;
			this.IconBox.Image = global::G5Config.Properties.Resources.OK_48x48;
			this.IconBox.Location = new System.Drawing.Point(794, 1);
			this.IconBox.Name = "IconBox";
			this.IconBox.Size = new System.Drawing.Size(26, 23);
			this.IconBox.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
			this.IconBox.TabIndex = 6;
			this.IconBox.TabStop = false;
			// 
			// AppStatusLabel
			// 
			this.AppStatusLabel.BackColor = System.Drawing.Color.Lime;
			this.AppStatusLabel.Dock = System.Windows.Forms.DockStyle.Fill;
			this.AppStatusLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.AppStatusLabel.Location = new System.Drawing.Point(0, 0);
			this.AppStatusLabel.Name = "AppStatusLabel";
			this.AppStatusLabel.Size = new System.Drawing.Size(823, 23);
			this.AppStatusLabel.TabIndex = 7;
			this.AppStatusLabel.Text = "Successfully sent configuration to the meter.";
			this.AppStatusLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.AppStatusLabel.Click += new System.EventHandler(this.AppStatusLabel_Click);
			// 
			// StatusBarMesssageAndIconCtrl
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.Controls.Add(this.IconBox);
			this.Controls.Add(this.AppStatusLabel);
			this.Name = "StatusBarMesssageAndIconCtrl";
			this.Size = new System.Drawing.Size(823, 23);
			this.Load += new System.EventHandler(this.StatusBarMesssageAndIconCtrl_Load);
			((System.ComponentModel.ISupportInitialize)(this.IconBox)).EndInit();
			this.ResumeLayout(false);

		}

		#endregion

		private System.Windows.Forms.PictureBox IconBox;
		private System.Windows.Forms.Label AppStatusLabel;
	}
}

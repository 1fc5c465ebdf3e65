namespace G5Config.Controls.MeterPoints
{
    partial class TinyElementCtrl
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose( bool disposing )
        {
            if ( disposing && ( components != null ) )
            {
                components.Dispose();
            }
            base.Dispose( disposing );
        }

        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.MeterPointLabel = new System.Windows.Forms.Label();
            this.PhaseLabel = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // MeterPointLabel
            // 
            this.MeterPointLabel.Dock = System.Windows.Forms.DockStyle.Top;
            this.MeterPointLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.MeterPointLabel.ForeColor = System.Drawing.Color.White;
            this.MeterPointLabel.Location = new System.Drawing.Point(0, 0);
            this.MeterPointLabel.Name = "MeterPointLabel";
            this.MeterPointLabel.Size = new System.Drawing.Size(44, 22);
            this.MeterPointLabel.TabIndex = 0;
            this.MeterPointLabel.Text = "MP01";
            this.MeterPointLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // PhaseLabel
            // 
            this.PhaseLabel.BackColor = System.Drawing.Color.GhostWhite;
            this.PhaseLabel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.PhaseLabel.Location = new System.Drawing.Point(0, 22);
            this.PhaseLabel.Name = "PhaseLabel";
            this.PhaseLabel.Size = new System.Drawing.Size(44, 28);
            this.PhaseLabel.TabIndex = 1;
            this.PhaseLabel.Text = "A";
            this.PhaseLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // TinyElementCtrl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(59)))), ((int)(((byte)(94)))), ((int)(((byte)(139)))));
            this.Controls.Add(this.PhaseLabel);
            this.Controls.Add(this.MeterPointLabel);
            this.Name = "TinyElementCtrl";
            this.Size = new System.Drawing.Size(44, 50);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Label MeterPointLabel;
        private System.Windows.Forms.Label PhaseLabel;
    }
}

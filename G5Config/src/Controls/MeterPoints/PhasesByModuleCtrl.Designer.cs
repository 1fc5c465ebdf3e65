namespace G5Config.Controls.MeterPoints
{
    partial class PhasesByModuleCtrl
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
            this.ModuleLabel = new System.Windows.Forms.Label();
            this.PhaseCountBox = new System.Windows.Forms.NumericUpDown();
            ((System.ComponentModel.ISupportInitialize)(this.PhaseCountBox)).BeginInit();
            this.SuspendLayout();
            // 
            // ModuleLabel
            // 
            this.ModuleLabel.AutoSize = true;
            this.ModuleLabel.Location = new System.Drawing.Point(3, 7);
            this.ModuleLabel.Name = "ModuleLabel";
            this.ModuleLabel.Size = new System.Drawing.Size(96, 13);
            this.ModuleLabel.TabIndex = 0;
            this.ModuleLabel.Text = "Module 1 phases:";
            // 
            // PhaseCountBox
            // 
            this.PhaseCountBox.Location = new System.Drawing.Point(150, 4);
            this.PhaseCountBox.Maximum = new decimal(new int[] { 3, 0, 0, 0 });
            this.PhaseCountBox.Name = "PhaseCountBox";
            this.PhaseCountBox.Size = new System.Drawing.Size(60, 20);
            this.PhaseCountBox.TabIndex = 1;
            this.PhaseCountBox.ValueChanged += new System.EventHandler(this.PhaseCountBox_ValueChanged);
            // 
            // PhasesByModuleCtrl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.PhaseCountBox);
            this.Controls.Add(this.ModuleLabel);
            this.Name = "PhasesByModuleCtrl";
            this.Size = new System.Drawing.Size(223, 28);
            ((System.ComponentModel.ISupportInitialize)(this.PhaseCountBox)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label ModuleLabel;
        private System.Windows.Forms.NumericUpDown PhaseCountBox;
    }
}

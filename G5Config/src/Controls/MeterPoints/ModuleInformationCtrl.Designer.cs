namespace G5Config.Controls.MeterPoints
{
    partial class ModuleInformationCtrl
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
            this.SlotLabel = new System.Windows.Forms.Label();
            this.ModuleCombo = new System.Windows.Forms.ComboBox();
            this.SuspendLayout();
            // 
            // SlotLabel
            // 
            this.SlotLabel.AutoSize = true;
            this.SlotLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.SlotLabel.Location = new System.Drawing.Point(3, 7);
            this.SlotLabel.Name = "SlotLabel";
            this.SlotLabel.Size = new System.Drawing.Size(58, 13);
            this.SlotLabel.TabIndex = 0;
            this.SlotLabel.Text = "Module 1:";
            // 
            // ModuleCombo
            // 
            this.ModuleCombo.DisplayMember = "Description";
            this.ModuleCombo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ModuleCombo.FormattingEnabled = true;
            this.ModuleCombo.Location = new System.Drawing.Point(68, 4);
            this.ModuleCombo.Name = "ModuleCombo";
            this.ModuleCombo.Size = new System.Drawing.Size(242, 21);
            this.ModuleCombo.TabIndex = 1;
            this.ModuleCombo.SelectedIndexChanged += new System.EventHandler(this.ModuleCombo_SelectedIndexChanged);
            // 
            // ModuleInformationCtrl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.ModuleCombo);
            this.Controls.Add(this.SlotLabel);
            this.Name = "ModuleInformationCtrl";
            this.Size = new System.Drawing.Size(314, 29);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label SlotLabel;
        private System.Windows.Forms.ComboBox ModuleCombo;
    }
}

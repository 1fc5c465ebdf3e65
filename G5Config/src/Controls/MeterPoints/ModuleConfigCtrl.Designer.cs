namespace G5Config.Controls.MeterPoints
{
    partial class ModuleConfigCtrl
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
            this.Module1InfoCtrl = new G5Config.Controls.MeterPoints.ModuleInformationCtrl();
            this.Module2InfoCtrl = new G5Config.Controls.MeterPoints.ModuleInformationCtrl();
            this.Module3InfoCtrl = new G5Config.Controls.MeterPoints.ModuleInformationCtrl();
            this.Module4InfoCtrl = new G5Config.Controls.MeterPoints.ModuleInformationCtrl();
            this.SuspendLayout();
            // 
            // Module1InfoCtrl
            // 
            this.Module1InfoCtrl.Location = new System.Drawing.Point(4, 4);
            this.Module1InfoCtrl.ModuleNumber = 1;
            this.Module1InfoCtrl.Name = "Module1InfoCtrl";
            this.Module1InfoCtrl.Size = new System.Drawing.Size(314, 29);
            this.Module1InfoCtrl.TabIndex = 0;
            this.Module1InfoCtrl.SelectedModuleChanged += new System.EventHandler(this.Slot_SelectedModuleChanged);
            // 
            // Module2InfoCtrl
            // 
            this.Module2InfoCtrl.Location = new System.Drawing.Point(4, 36);
            this.Module2InfoCtrl.ModuleNumber = 2;
            this.Module2InfoCtrl.Name = "Module2InfoCtrl";
            this.Module2InfoCtrl.Size = new System.Drawing.Size(314, 29);
            this.Module2InfoCtrl.TabIndex = 1;
            this.Module2InfoCtrl.SelectedModuleChanged += new System.EventHandler(this.Slot_SelectedModuleChanged);
            // 
            // Module3InfoCtrl
            // 
            this.Module3InfoCtrl.Location = new System.Drawing.Point(4, 68);
            this.Module3InfoCtrl.ModuleNumber = 3;
            this.Module3InfoCtrl.Name = "Module3InfoCtrl";
            this.Module3InfoCtrl.Size = new System.Drawing.Size(314, 29);
            this.Module3InfoCtrl.TabIndex = 2;
            this.Module3InfoCtrl.SelectedModuleChanged += new System.EventHandler(this.Slot_SelectedModuleChanged);
            // 
            // Module4InfoCtrl
            // 
            this.Module4InfoCtrl.Location = new System.Drawing.Point(4, 100);
            this.Module4InfoCtrl.ModuleNumber = 4;
            this.Module4InfoCtrl.Name = "Module4InfoCtrl";
            this.Module4InfoCtrl.Size = new System.Drawing.Size(314, 29);
            this.Module4InfoCtrl.TabIndex = 3;
            this.Module4InfoCtrl.SelectedModuleChanged += new System.EventHandler(this.Slot_SelectedModuleChanged);
            // 
            // ModuleConfigCtrl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.Module1InfoCtrl);
            this.Controls.Add(this.Module2InfoCtrl);
            this.Controls.Add(this.Module3InfoCtrl);
            this.Controls.Add(this.Module4InfoCtrl);
            this.Name = "ModuleConfigCtrl";
            this.Size = new System.Drawing.Size(322, 137);
            this.ResumeLayout(false);

        }

        #endregion

        private G5Config.Controls.MeterPoints.ModuleInformationCtrl Module1InfoCtrl;
        private G5Config.Controls.MeterPoints.ModuleInformationCtrl Module2InfoCtrl;
        private G5Config.Controls.MeterPoints.ModuleInformationCtrl Module3InfoCtrl;
        private G5Config.Controls.MeterPoints.ModuleInformationCtrl Module4InfoCtrl;
    }
}

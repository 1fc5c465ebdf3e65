namespace G5Config.Controls
{
    partial class CommsConfigCtrl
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
            this.CommsGroupBox = new System.Windows.Forms.GroupBox();
            this.AtStringLabel = new System.Windows.Forms.Label();
            this.AtStringBox = new System.Windows.Forms.TextBox();
            this.CommsModuleLabel = new System.Windows.Forms.Label();
            this.CommsModuleBox = new System.Windows.Forms.TextBox();
            this.CommsGroupBox.SuspendLayout();
            this.SuspendLayout();
            // 
            // CommsGroupBox
            // 
            this.CommsGroupBox.Controls.Add(this.AtStringLabel);
            this.CommsGroupBox.Controls.Add(this.AtStringBox);
            this.CommsGroupBox.Controls.Add(this.CommsModuleLabel);
            this.CommsGroupBox.Controls.Add(this.CommsModuleBox);
            this.CommsGroupBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.CommsGroupBox.Location = new System.Drawing.Point(0, 0);
            this.CommsGroupBox.Name = "CommsGroupBox";
            this.CommsGroupBox.Size = new System.Drawing.Size(347, 68);
            this.CommsGroupBox.TabIndex = 0;
            this.CommsGroupBox.TabStop = false;
            this.CommsGroupBox.Text = "Comms";
            // 
            // AtStringLabel
            // 
            this.AtStringLabel.AutoSize = true;
            this.AtStringLabel.Location = new System.Drawing.Point(39, 19);
            this.AtStringLabel.Name = "AtStringLabel";
            this.AtStringLabel.Size = new System.Drawing.Size(57, 13);
            this.AtStringLabel.TabIndex = 0;
            this.AtStringLabel.Text = "AT String:";
            // 
            // AtStringBox
            // 
            this.AtStringBox.Location = new System.Drawing.Point(102, 16);
            this.AtStringBox.Name = "AtStringBox";
            this.AtStringBox.Size = new System.Drawing.Size(236, 20);
            this.AtStringBox.TabIndex = 1;
            this.AtStringBox.TextChanged += new System.EventHandler(this.AtStringBox_TextChanged);
            // 
            // CommsModuleLabel
            // 
            this.CommsModuleLabel.AutoSize = true;
            this.CommsModuleLabel.Location = new System.Drawing.Point(16, 45);
            this.CommsModuleLabel.Name = "CommsModuleLabel";
            this.CommsModuleLabel.Size = new System.Drawing.Size(80, 13);
            this.CommsModuleLabel.TabIndex = 2;
            this.CommsModuleLabel.Text = "Comms Module:";
            // 
            // CommsModuleBox
            // 
            this.CommsModuleBox.Location = new System.Drawing.Point(102, 42);
            this.CommsModuleBox.Name = "CommsModuleBox";
            this.CommsModuleBox.Size = new System.Drawing.Size(236, 20);
            this.CommsModuleBox.TabIndex = 3;
            this.CommsModuleBox.TextChanged += new System.EventHandler(this.CommsModuleBox_TextChanged);
            // 
            // CommsConfigCtrl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.CommsGroupBox);
            this.Name = "CommsConfigCtrl";
            this.Size = new System.Drawing.Size(347, 68);
            this.CommsGroupBox.ResumeLayout(false);
            this.CommsGroupBox.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.GroupBox CommsGroupBox;
        private System.Windows.Forms.Label AtStringLabel;
        private System.Windows.Forms.TextBox AtStringBox;
        private System.Windows.Forms.Label CommsModuleLabel;
        private System.Windows.Forms.TextBox CommsModuleBox;
    }
}

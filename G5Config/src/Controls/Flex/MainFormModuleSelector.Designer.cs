namespace G5Config.Controls.Flex
{
    partial class MainFormModuleSelector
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
            this.Module1SelectedChk = new System.Windows.Forms.CheckBox();
            this.Module2SelectedChk = new System.Windows.Forms.CheckBox();
            this.Module3SelectedChk = new System.Windows.Forms.CheckBox();
            this.Module4SelectedChk = new System.Windows.Forms.CheckBox();
            this.SuspendLayout();
            // 
            // Module1SelectedChk
            // 
            this.Module1SelectedChk.Appearance = System.Windows.Forms.Appearance.Button;
            this.Module1SelectedChk.AutoSize = true;
            this.Module1SelectedChk.Location = new System.Drawing.Point(1, 1);
            this.Module1SelectedChk.Name = "Module1SelectedChk";
            this.Module1SelectedChk.Size = new System.Drawing.Size(28, 23);
            this.Module1SelectedChk.TabIndex = 0;
            this.Module1SelectedChk.Text = "↔";
            this.Module1SelectedChk.UseVisualStyleBackColor = true;
            this.Module1SelectedChk.CheckedChanged += new System.EventHandler(this.Module1SelectedChk_CheckedChanged);
            // 
            // Module2SelectedChk
            // 
            this.Module2SelectedChk.Appearance = System.Windows.Forms.Appearance.Button;
            this.Module2SelectedChk.AutoSize = true;
            this.Module2SelectedChk.Location = new System.Drawing.Point(1, 30);
            this.Module2SelectedChk.Name = "Module2SelectedChk";
            this.Module2SelectedChk.Size = new System.Drawing.Size(28, 23);
            this.Module2SelectedChk.TabIndex = 1;
            this.Module2SelectedChk.Text = "↔";
            this.Module2SelectedChk.UseVisualStyleBackColor = true;
            this.Module2SelectedChk.CheckedChanged += new System.EventHandler(this.Module2SelectedChk_CheckedChanged);
            // 
            // Module3SelectedChk
            // 
            this.Module3SelectedChk.Appearance = System.Windows.Forms.Appearance.Button;
            this.Module3SelectedChk.AutoSize = true;
            this.Module3SelectedChk.Location = new System.Drawing.Point(1, 59);
            this.Module3SelectedChk.Name = "Module3SelectedChk";
            this.Module3SelectedChk.Size = new System.Drawing.Size(28, 23);
            this.Module3SelectedChk.TabIndex = 2;
            this.Module3SelectedChk.Text = "↔";
            this.Module3SelectedChk.UseVisualStyleBackColor = true;
            this.Module3SelectedChk.CheckedChanged += new System.EventHandler(this.Module3SelectedChk_CheckedChanged);
            // 
            // Module4SelectedChk
            // 
            this.Module4SelectedChk.Appearance = System.Windows.Forms.Appearance.Button;
            this.Module4SelectedChk.AutoSize = true;
            this.Module4SelectedChk.Location = new System.Drawing.Point(1, 88);
            this.Module4SelectedChk.Name = "Module4SelectedChk";
            this.Module4SelectedChk.Size = new System.Drawing.Size(28, 23);
            this.Module4SelectedChk.TabIndex = 3;
            this.Module4SelectedChk.Text = "↔";
            this.Module4SelectedChk.UseVisualStyleBackColor = true;
            this.Module4SelectedChk.CheckedChanged += new System.EventHandler(this.Module4SelectedChk_CheckedChanged);
            // 
            // MainFormModuleSelector
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.Module4SelectedChk);
            this.Controls.Add(this.Module3SelectedChk);
            this.Controls.Add(this.Module2SelectedChk);
            this.Controls.Add(this.Module1SelectedChk);
            this.Name = "MainFormModuleSelector";
            this.Size = new System.Drawing.Size(30, 112);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.CheckBox Module1SelectedChk;
        private System.Windows.Forms.CheckBox Module2SelectedChk;
        private System.Windows.Forms.CheckBox Module3SelectedChk;
        private System.Windows.Forms.CheckBox Module4SelectedChk;
    }
}

namespace G5Config
{
    partial class LicenseForm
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

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.LicenseTextBox = new G5Config.Controls.Derived.RichTextCtrlEx();
            this.AcceptBtn = new System.Windows.Forms.Button();
            this.DeclineBtn = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // LicenseTextBox
            // 
            this.LicenseTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.LicenseTextBox.BackColor = System.Drawing.SystemColors.Window;
            this.LicenseTextBox.Location = new System.Drawing.Point(12, 12);
            this.LicenseTextBox.Name = "LicenseTextBox";
            this.LicenseTextBox.ReadOnly = true;
            this.LicenseTextBox.Size = new System.Drawing.Size(460, 300);
            this.LicenseTextBox.TabIndex = 0;
            this.LicenseTextBox.TabStop = false;
            // 
            // AcceptBtn
            // 
            this.AcceptBtn.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.AcceptBtn.Location = new System.Drawing.Point(316, 326);
            this.AcceptBtn.Name = "AcceptBtn";
            this.AcceptBtn.Size = new System.Drawing.Size(75, 23);
            this.AcceptBtn.TabIndex = 1;
            this.AcceptBtn.Text = "&Accept";
            this.AcceptBtn.UseVisualStyleBackColor = true;
            this.AcceptBtn.Click += new System.EventHandler(this.AcceptBtn_Click);
            // 
            // DeclineBtn
            // 
            this.DeclineBtn.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.DeclineBtn.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.DeclineBtn.Location = new System.Drawing.Point(397, 326);
            this.DeclineBtn.Name = "DeclineBtn";
            this.DeclineBtn.Size = new System.Drawing.Size(75, 23);
            this.DeclineBtn.TabIndex = 2;
            this.DeclineBtn.Text = "&Decline";
            this.DeclineBtn.UseVisualStyleBackColor = true;
            // 
            // LicenseForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.DeclineBtn;
            this.ClientSize = new System.Drawing.Size(484, 361);
            this.Controls.Add(this.DeclineBtn);
            this.Controls.Add(this.AcceptBtn);
            this.Controls.Add(this.LicenseTextBox);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "LicenseForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.Text = "License Agreement";
            this.ResumeLayout(false);

        }

        #endregion

        private G5Config.Controls.Derived.RichTextCtrlEx LicenseTextBox;
        private System.Windows.Forms.Button AcceptBtn;
        private System.Windows.Forms.Button DeclineBtn;
    }
}

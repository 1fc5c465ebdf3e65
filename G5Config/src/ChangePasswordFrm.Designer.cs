namespace G5Config
{
    partial class ChangePasswordFrm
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
            this.CurrentPasswordLabel = new System.Windows.Forms.Label();
            this.CurrentPasswordBox = new System.Windows.Forms.TextBox();
            this.NewPassword1Label = new System.Windows.Forms.Label();
            this.NewPassword1Box = new System.Windows.Forms.TextBox();
            this.NewPassword2Label = new System.Windows.Forms.Label();
            this.NewPassword2Box = new System.Windows.Forms.TextBox();
            this.OkBtn = new System.Windows.Forms.Button();
            this.CancelBtn = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // CurrentPasswordLabel
            // 
            this.CurrentPasswordLabel.AutoSize = true;
            this.CurrentPasswordLabel.Location = new System.Drawing.Point(12, 15);
            this.CurrentPasswordLabel.Name = "CurrentPasswordLabel";
            this.CurrentPasswordLabel.Size = new System.Drawing.Size(93, 13);
            this.CurrentPasswordLabel.TabIndex = 0;
            this.CurrentPasswordLabel.Text = "Current password:";
            // 
            // CurrentPasswordBox
            // 
            this.CurrentPasswordBox.Location = new System.Drawing.Point(130, 12);
            this.CurrentPasswordBox.Name = "CurrentPasswordBox";
            this.CurrentPasswordBox.Size = new System.Drawing.Size(170, 20);
            this.CurrentPasswordBox.TabIndex = 1;
            this.CurrentPasswordBox.UseSystemPasswordChar = true;
            // 
            // NewPassword1Label
            // 
            this.NewPassword1Label.AutoSize = true;
            this.NewPassword1Label.Location = new System.Drawing.Point(12, 45);
            this.NewPassword1Label.Name = "NewPassword1Label";
            this.NewPassword1Label.Size = new System.Drawing.Size(80, 13);
            this.NewPassword1Label.TabIndex = 2;
            this.NewPassword1Label.Text = "New password:";
            // 
            // NewPassword1Box
            // 
            this.NewPassword1Box.Location = new System.Drawing.Point(130, 42);
            this.NewPassword1Box.Name = "NewPassword1Box";
            this.NewPassword1Box.Size = new System.Drawing.Size(170, 20);
            this.NewPassword1Box.TabIndex = 3;
            this.NewPassword1Box.UseSystemPasswordChar = true;
            this.NewPassword1Box.TextChanged += new System.EventHandler(this.NewPasswordBox_TextChanged);
            // 
            // NewPassword2Label
            // 
            this.NewPassword2Label.AutoSize = true;
            this.NewPassword2Label.Location = new System.Drawing.Point(12, 75);
            this.NewPassword2Label.Name = "NewPassword2Label";
            this.NewPassword2Label.Size = new System.Drawing.Size(117, 13);
            this.NewPassword2Label.TabIndex = 4;
            this.NewPassword2Label.Text = "Repeat new password:";
            // 
            // NewPassword2Box
            // 
            this.NewPassword2Box.Location = new System.Drawing.Point(130, 72);
            this.NewPassword2Box.Name = "NewPassword2Box";
            this.NewPassword2Box.Size = new System.Drawing.Size(170, 20);
            this.NewPassword2Box.TabIndex = 5;
            this.NewPassword2Box.UseSystemPasswordChar = true;
            this.NewPassword2Box.TextChanged += new System.EventHandler(this.NewPasswordBox_TextChanged);
            // 
            // OkBtn
            // 
            this.OkBtn.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.OkBtn.Enabled = false;
            this.OkBtn.Location = new System.Drawing.Point(144, 108);
            this.OkBtn.Name = "OkBtn";
            this.OkBtn.Size = new System.Drawing.Size(75, 23);
            this.OkBtn.TabIndex = 6;
            this.OkBtn.Text = "&Change";
            this.OkBtn.UseVisualStyleBackColor = true;
            // 
            // CancelBtn
            // 
            this.CancelBtn.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.CancelBtn.Location = new System.Drawing.Point(225, 108);
            this.CancelBtn.Name = "CancelBtn";
            this.CancelBtn.Size = new System.Drawing.Size(75, 23);
            this.CancelBtn.TabIndex = 7;
            this.CancelBtn.Text = "Cancel";
            this.CancelBtn.UseVisualStyleBackColor = true;
            // 
            // ChangePasswordFrm
            // 
            this.AcceptButton = this.OkBtn;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.CancelBtn;
            this.ClientSize = new System.Drawing.Size(314, 143);
            this.Controls.Add(this.CancelBtn);
            this.Controls.Add(this.OkBtn);
            this.Controls.Add(this.NewPassword2Box);
            this.Controls.Add(this.NewPassword2Label);
            this.Controls.Add(this.NewPassword1Box);
            this.Controls.Add(this.NewPassword1Label);
            this.Controls.Add(this.CurrentPasswordBox);
            this.Controls.Add(this.CurrentPasswordLabel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ChangePasswordFrm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.Text = "Change Password";
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label CurrentPasswordLabel;
        private System.Windows.Forms.TextBox CurrentPasswordBox;
        private System.Windows.Forms.Label NewPassword1Label;
        private System.Windows.Forms.TextBox NewPassword1Box;
        private System.Windows.Forms.Label NewPassword2Label;
        private System.Windows.Forms.TextBox NewPassword2Box;
        private System.Windows.Forms.Button OkBtn;
        private System.Windows.Forms.Button CancelBtn;
    }
}

namespace G5Config.Controls
{
    partial class UnitInfoCtrl
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.SerialNumberBox = new System.Windows.Forms.TextBox();
            this.SerialNumberLabel = new System.Windows.Forms.Label();
            this.MetrologyVersionLabel = new System.Windows.Forms.Label();
            this.MetrologyVersionBox = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.MainRevisionBox = new System.Windows.Forms.TextBox();
            this.MetrologyBuildLabel = new System.Windows.Forms.Label();
            this.MetrologyBuildBox = new System.Windows.Forms.TextBox();
            this.ModelNumberLabel = new System.Windows.Forms.Label();
            this.ModelNumberBox = new System.Windows.Forms.TextBox();
            this.IdentifierLabel = new System.Windows.Forms.Label();
            this.IdentifierBox = new System.Windows.Forms.TextBox();
            this.LockedLabel = new System.Windows.Forms.Label();
            this.ProgrammableLabel = new System.Windows.Forms.Label();
            this.SealingStateLabel = new System.Windows.Forms.Label();
            this.UnitInfoGroup = new System.Windows.Forms.GroupBox();
            this.NewSerialNumBtn = new System.Windows.Forms.Button();
            this.UnitInfoGroup.SuspendLayout();
            this.SuspendLayout();
            // 
            // SerialNumberBox
            // 
            this.SerialNumberBox.BackColor = System.Drawing.Color.Silver;
            this.SerialNumberBox.Location = new System.Drawing.Point(100, 29);
            this.SerialNumberBox.Name = "SerialNumberBox";
            this.SerialNumberBox.ReadOnly = true;
            this.SerialNumberBox.Size = new System.Drawing.Size(178, 20);
            this.SerialNumberBox.TabIndex = 0;
            this.SerialNumberBox.BackColorChanged += new System.EventHandler(this.SerialNumberBox_BackColorChanged);
            this.SerialNumberBox.TextChanged += new System.EventHandler(this.SerialNumberBox_TextChanged);
            // 
            // SerialNumberLabel
            // 
            this.SerialNumberLabel.AutoSize = true;
            this.SerialNumberLabel.Location = new System.Drawing.Point(18, 32);
            this.SerialNumberLabel.Name = "SerialNumberLabel";
            this.SerialNumberLabel.Size = new System.Drawing.Size(76, 13);
            this.SerialNumberLabel.TabIndex = 1;
            this.SerialNumberLabel.Text = "Serial Number:";
            this.SerialNumberLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // MetrologyVersionLabel
            // 
            this.MetrologyVersionLabel.AutoSize = true;
            this.MetrologyVersionLabel.Location = new System.Drawing.Point(15, 84);
            this.MetrologyVersionLabel.Name = "MetrologyVersionLabel";
            this.MetrologyVersionLabel.Size = new System.Drawing.Size(79, 13);
            this.MetrologyVersionLabel.TabIndex = 3;
            this.MetrologyVersionLabel.Text = "Metrology Rev:";
            this.MetrologyVersionLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // MetrologyVersionBox
            // 
            this.MetrologyVersionBox.BackColor = System.Drawing.Color.Silver;
            this.MetrologyVersionBox.Location = new System.Drawing.Point(100, 81);
            this.MetrologyVersionBox.Name = "MetrologyVersionBox";
            this.MetrologyVersionBox.ReadOnly = true;
            this.MetrologyVersionBox.Size = new System.Drawing.Size(87, 20);
            this.MetrologyVersionBox.TabIndex = 2;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(38, 110);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(56, 13);
            this.label1.TabIndex = 5;
            this.label1.Text = "Main Rev:";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // MainRevisionBox
            // 
            this.MainRevisionBox.BackColor = System.Drawing.Color.Silver;
            this.MainRevisionBox.Location = new System.Drawing.Point(100, 107);
            this.MainRevisionBox.Name = "MainRevisionBox";
            this.MainRevisionBox.ReadOnly = true;
            this.MainRevisionBox.Size = new System.Drawing.Size(87, 20);
            this.MainRevisionBox.TabIndex = 4;
            // 
            // MetrologyBuildLabel
            // 
            this.MetrologyBuildLabel.AutoSize = true;
            this.MetrologyBuildLabel.Location = new System.Drawing.Point(197, 85);
            this.MetrologyBuildLabel.Name = "MetrologyBuildLabel";
            this.MetrologyBuildLabel.Size = new System.Drawing.Size(33, 13);
            this.MetrologyBuildLabel.TabIndex = 7;
            this.MetrologyBuildLabel.Text = "Build:";
            this.MetrologyBuildLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // MetrologyBuildBox
            // 
            this.MetrologyBuildBox.BackColor = System.Drawing.Color.Silver;
            this.MetrologyBuildBox.Location = new System.Drawing.Point(236, 82);
            this.MetrologyBuildBox.Name = "MetrologyBuildBox";
            this.MetrologyBuildBox.ReadOnly = true;
            this.MetrologyBuildBox.Size = new System.Drawing.Size(87, 20);
            this.MetrologyBuildBox.TabIndex = 3;
            // 
            // ModelNumberLabel
            // 
            this.ModelNumberLabel.AutoSize = true;
            this.ModelNumberLabel.Location = new System.Drawing.Point(14, 58);
            this.ModelNumberLabel.Name = "ModelNumberLabel";
            this.ModelNumberLabel.Size = new System.Drawing.Size(79, 13);
            this.ModelNumberLabel.TabIndex = 9;
            this.ModelNumberLabel.Text = "Model Number:";
            this.ModelNumberLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // ModelNumberBox
            // 
            this.ModelNumberBox.BackColor = System.Drawing.Color.Silver;
            this.ModelNumberBox.Location = new System.Drawing.Point(100, 55);
            this.ModelNumberBox.Name = "ModelNumberBox";
            this.ModelNumberBox.ReadOnly = true;
            this.ModelNumberBox.Size = new System.Drawing.Size(178, 20);
            this.ModelNumberBox.TabIndex = 1;
            // 
            // IdentifierLabel
            // 
            this.IdentifierLabel.AutoSize = true;
            this.IdentifierLabel.Location = new System.Drawing.Point(12, 136);
            this.IdentifierLabel.Name = "IdentifierLabel";
            this.IdentifierLabel.Size = new System.Drawing.Size(82, 13);
            this.IdentifierLabel.TabIndex = 11;
            this.IdentifierLabel.Text = "Model Identifier:";
            this.IdentifierLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // IdentifierBox
            // 
            this.IdentifierBox.BackColor = System.Drawing.Color.Silver;
            this.IdentifierBox.Location = new System.Drawing.Point(100, 133);
            this.IdentifierBox.Name = "IdentifierBox";
            this.IdentifierBox.ReadOnly = true;
            this.IdentifierBox.Size = new System.Drawing.Size(178, 20);
            this.IdentifierBox.TabIndex = 5;
            this.IdentifierBox.Text = "Gateway";
            // 
            // LockedLabel
            // 
            this.LockedLabel.AutoSize = true;
            this.LockedLabel.BackColor = System.Drawing.Color.Firebrick;
            this.LockedLabel.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.LockedLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.LockedLabel.ForeColor = System.Drawing.Color.White;
            this.LockedLabel.Location = new System.Drawing.Point(99, 162);
            this.LockedLabel.Name = "LockedLabel";
            this.LockedLabel.Size = new System.Drawing.Size(72, 19);
            this.LockedLabel.TabIndex = 12;
            this.LockedLabel.Text = "LOCKED";
            this.LockedLabel.Visible = false;
            // 
            // ProgrammableLabel
            // 
            this.ProgrammableLabel.AutoSize = true;
            this.ProgrammableLabel.BackColor = System.Drawing.Color.Chartreuse;
            this.ProgrammableLabel.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.ProgrammableLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ProgrammableLabel.ForeColor = System.Drawing.Color.Black;
            this.ProgrammableLabel.ImageAlign = System.Drawing.ContentAlignment.BottomRight;
            this.ProgrammableLabel.Location = new System.Drawing.Point(99, 162);
            this.ProgrammableLabel.Name = "ProgrammableLabel";
            this.ProgrammableLabel.Size = new System.Drawing.Size(139, 19);
            this.ProgrammableLabel.TabIndex = 13;
            this.ProgrammableLabel.Text = "PROGRAMMABLE";
            // 
            // SealingStateLabel
            // 
            this.SealingStateLabel.AutoSize = true;
            this.SealingStateLabel.Location = new System.Drawing.Point(11, 164);
            this.SealingStateLabel.Name = "SealingStateLabel";
            this.SealingStateLabel.Size = new System.Drawing.Size(82, 13);
            this.SealingStateLabel.TabIndex = 14;
            this.SealingStateLabel.Text = "Metrology state:";
            this.SealingStateLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // UnitInfoGroup
            // 
            this.UnitInfoGroup.Controls.Add(this.NewSerialNumBtn);
            this.UnitInfoGroup.Controls.Add(this.SerialNumberBox);
            this.UnitInfoGroup.Controls.Add(this.SealingStateLabel);
            this.UnitInfoGroup.Controls.Add(this.SerialNumberLabel);
            this.UnitInfoGroup.Controls.Add(this.ProgrammableLabel);
            this.UnitInfoGroup.Controls.Add(this.MetrologyVersionBox);
            this.UnitInfoGroup.Controls.Add(this.LockedLabel);
            this.UnitInfoGroup.Controls.Add(this.MetrologyVersionLabel);
            this.UnitInfoGroup.Controls.Add(this.IdentifierLabel);
            this.UnitInfoGroup.Controls.Add(this.MainRevisionBox);
            this.UnitInfoGroup.Controls.Add(this.IdentifierBox);
            this.UnitInfoGroup.Controls.Add(this.label1);
            this.UnitInfoGroup.Controls.Add(this.ModelNumberLabel);
            this.UnitInfoGroup.Controls.Add(this.MetrologyBuildBox);
            this.UnitInfoGroup.Controls.Add(this.ModelNumberBox);
            this.UnitInfoGroup.Controls.Add(this.MetrologyBuildLabel);
            this.UnitInfoGroup.Dock = System.Windows.Forms.DockStyle.Fill;
            this.UnitInfoGroup.Location = new System.Drawing.Point(0, 0);
            this.UnitInfoGroup.Name = "UnitInfoGroup";
            this.UnitInfoGroup.Size = new System.Drawing.Size(335, 197);
            this.UnitInfoGroup.TabIndex = 0;
            this.UnitInfoGroup.TabStop = false;
            this.UnitInfoGroup.Text = "Unit Information";
            // 
            // NewSerialNumBtn
            // 
            this.NewSerialNumBtn.Location = new System.Drawing.Point(284, 28);
            this.NewSerialNumBtn.Name = "NewSerialNumBtn";
            this.NewSerialNumBtn.Size = new System.Drawing.Size(38, 21);
            this.NewSerialNumBtn.TabIndex = 15;
            this.NewSerialNumBtn.Text = "&New";
            this.NewSerialNumBtn.UseVisualStyleBackColor = true;
            this.NewSerialNumBtn.Visible = false;
            this.NewSerialNumBtn.Click += new System.EventHandler(this.NewSerialNumBtn_Click);
            // 
            // UnitInfoCtrl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.UnitInfoGroup);
            this.Name = "UnitInfoCtrl";
            this.Size = new System.Drawing.Size(335, 197);
            this.UnitInfoGroup.ResumeLayout(false);
            this.UnitInfoGroup.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.TextBox SerialNumberBox;
        private System.Windows.Forms.Label SerialNumberLabel;
        private System.Windows.Forms.Label MetrologyVersionLabel;
        private System.Windows.Forms.TextBox MetrologyVersionBox;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox MainRevisionBox;
        private System.Windows.Forms.Label MetrologyBuildLabel;
        private System.Windows.Forms.TextBox MetrologyBuildBox;
        private System.Windows.Forms.Label ModelNumberLabel;
        private System.Windows.Forms.TextBox ModelNumberBox;
        private System.Windows.Forms.Label IdentifierLabel;
        private System.Windows.Forms.TextBox IdentifierBox;
        private System.Windows.Forms.Label LockedLabel;
        private System.Windows.Forms.Label ProgrammableLabel;
        private System.Windows.Forms.Label SealingStateLabel;
        private System.Windows.Forms.GroupBox UnitInfoGroup;
        private System.Windows.Forms.Button NewSerialNumBtn;
    }
}

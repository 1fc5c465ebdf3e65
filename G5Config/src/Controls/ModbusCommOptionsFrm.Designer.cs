namespace G5Config.Controls
{
    partial class ModbusCommOptionsFrm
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
            this.ComPortLabel = new System.Windows.Forms.Label();
            this.ComPortCombo = new System.Windows.Forms.ComboBox();
            this.BaudRateLabel = new System.Windows.Forms.Label();
            this.BaudRateCombo = new System.Windows.Forms.ComboBox();
            this.DataBitsLabel = new System.Windows.Forms.Label();
            this.DataBitsCombo = new System.Windows.Forms.ComboBox();
            this.ParityLabel = new System.Windows.Forms.Label();
            this.ParityCombo = new System.Windows.Forms.ComboBox();
            this.StopBitsLabel = new System.Windows.Forms.Label();
            this.StopBitsCombo = new System.Windows.Forms.ComboBox();
            this.OkBtn = new System.Windows.Forms.Button();
            this.CancelBtn = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // ComPortLabel
            // 
            this.ComPortLabel.AutoSize = true;
            this.ComPortLabel.Location = new System.Drawing.Point(12, 15);
            this.ComPortLabel.Name = "ComPortLabel";
            this.ComPortLabel.Size = new System.Drawing.Size(60, 13);
            this.ComPortLabel.TabIndex = 0;
            this.ComPortLabel.Text = "COM Port:";
            // 
            // ComPortCombo
            // 
            this.ComPortCombo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDown;
            this.ComPortCombo.FormattingEnabled = true;
            this.ComPortCombo.Location = new System.Drawing.Point(90, 12);
            this.ComPortCombo.Name = "ComPortCombo";
            this.ComPortCombo.Size = new System.Drawing.Size(130, 21);
            this.ComPortCombo.TabIndex = 1;
            // 
            // BaudRateLabel
            // 
            this.BaudRateLabel.AutoSize = true;
            this.BaudRateLabel.Location = new System.Drawing.Point(12, 45);
            this.BaudRateLabel.Name = "BaudRateLabel";
            this.BaudRateLabel.Size = new System.Drawing.Size(60, 13);
            this.BaudRateLabel.TabIndex = 2;
            this.BaudRateLabel.Text = "Baud Rate:";
            // 
            // BaudRateCombo
            // 
            this.BaudRateCombo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.BaudRateCombo.FormattingEnabled = true;
            this.BaudRateCombo.Items.AddRange(new object[] { 115200, 57600, 38400, 19200, 9600, 4800, 2400 });
            this.BaudRateCombo.Location = new System.Drawing.Point(90, 42);
            this.BaudRateCombo.Name = "BaudRateCombo";
            this.BaudRateCombo.Size = new System.Drawing.Size(130, 21);
            this.BaudRateCombo.TabIndex = 3;
            // 
            // DataBitsLabel
            // 
            this.DataBitsLabel.AutoSize = true;
            this.DataBitsLabel.Location = new System.Drawing.Point(12, 75);
            this.DataBitsLabel.Name = "DataBitsLabel";
            this.DataBitsLabel.Size = new System.Drawing.Size(60, 13);
            this.DataBitsLabel.TabIndex = 4;
            this.DataBitsLabel.Text = "Data Bits:";
            // 
            // DataBitsCombo
            // 
            this.DataBitsCombo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.DataBitsCombo.FormattingEnabled = true;
            this.DataBitsCombo.Items.AddRange(new object[] { 8 });
            this.DataBitsCombo.Location = new System.Drawing.Point(90, 72);
            this.DataBitsCombo.Name = "DataBitsCombo";
            this.DataBitsCombo.Size = new System.Drawing.Size(130, 21);
            this.DataBitsCombo.TabIndex = 5;
            // 
            // ParityLabel
            // 
            this.ParityLabel.AutoSize = true;
            this.ParityLabel.Location = new System.Drawing.Point(12, 105);
            this.ParityLabel.Name = "ParityLabel";
            this.ParityLabel.Size = new System.Drawing.Size(60, 13);
            this.ParityLabel.TabIndex = 6;
            this.ParityLabel.Text = "Parity:";
            // 
            // ParityCombo
            // 
            this.ParityCombo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ParityCombo.FormattingEnabled = true;
            this.ParityCombo.Items.AddRange(new object[] { System.IO.Ports.Parity.None, System.IO.Ports.Parity.Odd, System.IO.Ports.Parity.Even });
            this.ParityCombo.Location = new System.Drawing.Point(90, 102);
            this.ParityCombo.Name = "ParityCombo";
            this.ParityCombo.Size = new System.Drawing.Size(130, 21);
            this.ParityCombo.TabIndex = 7;
            // 
            // StopBitsLabel
            // 
            this.StopBitsLabel.AutoSize = true;
            this.StopBitsLabel.Location = new System.Drawing.Point(12, 135);
            this.StopBitsLabel.Name = "StopBitsLabel";
            this.StopBitsLabel.Size = new System.Drawing.Size(60, 13);
            this.StopBitsLabel.TabIndex = 8;
            this.StopBitsLabel.Text = "Stop Bits:";
            // 
            // StopBitsCombo
            // 
            this.StopBitsCombo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.StopBitsCombo.FormattingEnabled = true;
            this.StopBitsCombo.Items.AddRange(new object[] { System.IO.Ports.StopBits.One, System.IO.Ports.StopBits.Two });
            this.StopBitsCombo.Location = new System.Drawing.Point(90, 132);
            this.StopBitsCombo.Name = "StopBitsCombo";
            this.StopBitsCombo.Size = new System.Drawing.Size(130, 21);
            this.StopBitsCombo.TabIndex = 9;
            // 
            // OkBtn
            // 
            this.OkBtn.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.OkBtn.Location = new System.Drawing.Point(64, 167);
            this.OkBtn.Name = "OkBtn";
            this.OkBtn.Size = new System.Drawing.Size(75, 23);
            this.OkBtn.TabIndex = 10;
            this.OkBtn.Text = "OK";
            this.OkBtn.UseVisualStyleBackColor = true;
            // 
            // CancelBtn
            // 
            this.CancelBtn.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.CancelBtn.Location = new System.Drawing.Point(145, 167);
            this.CancelBtn.Name = "CancelBtn";
            this.CancelBtn.Size = new System.Drawing.Size(75, 23);
            this.CancelBtn.TabIndex = 11;
            this.CancelBtn.Text = "Cancel";
            this.CancelBtn.UseVisualStyleBackColor = true;
            // 
            // ModbusCommOptionsFrm
            // 
            this.AcceptButton = this.OkBtn;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.CancelBtn;
            this.ClientSize = new System.Drawing.Size(234, 202);
            this.Controls.Add(this.CancelBtn);
            this.Controls.Add(this.OkBtn);
            this.Controls.Add(this.ComPortCombo);
            this.Controls.Add(this.ComPortLabel);
            this.Controls.Add(this.BaudRateCombo);
            this.Controls.Add(this.BaudRateLabel);
            this.Controls.Add(this.DataBitsCombo);
            this.Controls.Add(this.DataBitsLabel);
            this.Controls.Add(this.ParityCombo);
            this.Controls.Add(this.ParityLabel);
            this.Controls.Add(this.StopBitsCombo);
            this.Controls.Add(this.StopBitsLabel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ModbusCommOptionsFrm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Modbus RTU Options";
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label ComPortLabel;
        private System.Windows.Forms.ComboBox ComPortCombo;
        private System.Windows.Forms.Label BaudRateLabel;
        private System.Windows.Forms.ComboBox BaudRateCombo;
        private System.Windows.Forms.Label DataBitsLabel;
        private System.Windows.Forms.ComboBox DataBitsCombo;
        private System.Windows.Forms.Label ParityLabel;
        private System.Windows.Forms.ComboBox ParityCombo;
        private System.Windows.Forms.Label StopBitsLabel;
        private System.Windows.Forms.ComboBox StopBitsCombo;
        private System.Windows.Forms.Button OkBtn;
        private System.Windows.Forms.Button CancelBtn;
    }
}

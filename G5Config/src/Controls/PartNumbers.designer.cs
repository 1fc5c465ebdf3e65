using System.Drawing;

namespace G5Config.Controls
{
	partial class PartNumbers
	{
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;
		private System.Windows.Forms.TextBox MotherboardSerialNumberBox;
		private System.Windows.Forms.Label SerialNumberLabel;
		private System.Windows.Forms.TextBox MotherboardPartNumberBox;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.TextBox Module1PartNumberBox;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.TextBox Module2PartNumberBox;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.TextBox Module3PartNumberBox;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.TextBox Module4PartNumberBox;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.TextBox Module4SerialNumberBox;
		private System.Windows.Forms.Label label6;
		private System.Windows.Forms.TextBox Module3SerialNumberBox;
		private System.Windows.Forms.Label label7;
		private System.Windows.Forms.TextBox Module2SerialNumberBox;
		private System.Windows.Forms.Label label8;
		private System.Windows.Forms.TextBox Module1SerialNumberBox;
		private System.Windows.Forms.Label label9;
		private System.Windows.Forms.GroupBox PartNumbersAndSerialsGroup;
		protected override void Dispose(bool disposing)
		{
			if(disposing && components != null) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}
		private void InitializeComponent()
		{
			this.MotherboardSerialNumberBox = new System.Windows.Forms.TextBox();
			this.SerialNumberLabel = new System.Windows.Forms.Label();
			this.MotherboardPartNumberBox = new System.Windows.Forms.TextBox();
			this.label1 = new System.Windows.Forms.Label();
			this.Module1PartNumberBox = new System.Windows.Forms.TextBox();
			this.label2 = new System.Windows.Forms.Label();
			this.Module2PartNumberBox = new System.Windows.Forms.TextBox();
			this.label3 = new System.Windows.Forms.Label();
			this.Module3PartNumberBox = new System.Windows.Forms.TextBox();
			this.label4 = new System.Windows.Forms.Label();
			this.Module4PartNumberBox = new System.Windows.Forms.TextBox();
			this.label5 = new System.Windows.Forms.Label();
			this.Module4SerialNumberBox = new System.Windows.Forms.TextBox();
			this.label6 = new System.Windows.Forms.Label();
			this.Module3SerialNumberBox = new System.Windows.Forms.TextBox();
			this.label7 = new System.Windows.Forms.Label();
			this.Module2SerialNumberBox = new System.Windows.Forms.TextBox();
			this.label8 = new System.Windows.Forms.Label();
			this.Module1SerialNumberBox = new System.Windows.Forms.TextBox();
			this.label9 = new System.Windows.Forms.Label();
			this.PartNumbersAndSerialsGroup = new System.Windows.Forms.GroupBox();
			this.PartNumbersAndSerialsGroup.SuspendLayout();
			this.SuspendLayout();
			this.MotherboardSerialNumberBox.Anchor = System.Windows.Forms.AnchorStyles.None;
			this.MotherboardSerialNumberBox.BackColor = System.Drawing.Color.Silver;
			this.MotherboardSerialNumberBox.Location = new System.Drawing.Point(181, 19);
			this.MotherboardSerialNumberBox.Name = "MotherboardSerialNumberBox";
			this.MotherboardSerialNumberBox.ReadOnly = true;
			this.MotherboardSerialNumberBox.Size = new System.Drawing.Size(207, 20);
			this.MotherboardSerialNumberBox.TabIndex = 0;

			this.SerialNumberLabel.Anchor = System.Windows.Forms.AnchorStyles.None;
			this.SerialNumberLabel.AutoSize = true;
			this.SerialNumberLabel.Location = new System.Drawing.Point(36, 22);
			this.SerialNumberLabel.Name = "SerialNumberLabel";
			this.SerialNumberLabel.Size = new System.Drawing.Size(139, 13);
			this.SerialNumberLabel.TabIndex = 3;
			this.SerialNumberLabel.Text = "Motherboard Serial Number:";
			this.SerialNumberLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;

			this.MotherboardPartNumberBox.Anchor = System.Windows.Forms.AnchorStyles.None;
			this.MotherboardPartNumberBox.BackColor = System.Drawing.Color.Silver;
			this.MotherboardPartNumberBox.Location = new System.Drawing.Point(538, 19);
			this.MotherboardPartNumberBox.Name = "MotherboardPartNumberBox";
			this.MotherboardPartNumberBox.ReadOnly = true;
			this.MotherboardPartNumberBox.Size = new System.Drawing.Size(207, 20);
			this.MotherboardPartNumberBox.TabIndex = 5;

			this.label1.Anchor = System.Windows.Forms.AnchorStyles.None;
			this.label1.AutoSize = true;
			this.label1.Location = new System.Drawing.Point(400, 22);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(132, 13);
			this.label1.TabIndex = 5;
			this.label1.Text = "Motherboard Part Number:";
			this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;

			this.Module1PartNumberBox.Anchor = System.Windows.Forms.AnchorStyles.None;
			this.Module1PartNumberBox.BackColor = System.Drawing.Color.Silver;
			this.Module1PartNumberBox.Location = new System.Drawing.Point(181, 54);
			this.Module1PartNumberBox.Name = "Module1PartNumberBox";
			this.Module1PartNumberBox.ReadOnly = true;
			this.Module1PartNumberBox.Size = new System.Drawing.Size(207, 20);
			this.Module1PartNumberBox.TabIndex = 1;

			this.label2.Anchor = System.Windows.Forms.AnchorStyles.None;
			this.label2.AutoSize = true;
			this.label2.Location = new System.Drawing.Point(59, 57);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(116, 13);
			this.label2.TabIndex = 7;
			this.label2.Text = "Module 1 Part Number:";
			this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleRight;

			this.Module2PartNumberBox.Anchor = System.Windows.Forms.AnchorStyles.None;
			this.Module2PartNumberBox.BackColor = System.Drawing.Color.Silver;
			this.Module2PartNumberBox.Location = new System.Drawing.Point(538, 54);
			this.Module2PartNumberBox.Name = "Module2PartNumberBox";
			this.Module2PartNumberBox.ReadOnly = true;
			this.Module2PartNumberBox.Size = new System.Drawing.Size(207, 20);
			this.Module2PartNumberBox.TabIndex = 6;

			this.label3.Anchor = System.Windows.Forms.AnchorStyles.None;
			this.label3.AutoSize = true;
			this.label3.Location = new System.Drawing.Point(416, 57);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(116, 13);
			this.label3.TabIndex = 9;
			this.label3.Text = "Module 2 Part Number:";
			this.label3.TextAlign = System.Drawing.ContentAlignment.MiddleRight;

			this.Module3PartNumberBox.Anchor = System.Windows.Forms.AnchorStyles.None;
			this.Module3PartNumberBox.BackColor = System.Drawing.Color.Silver;
			this.Module3PartNumberBox.Location = new System.Drawing.Point(181, 110);
			this.Module3PartNumberBox.Name = "Module3PartNumberBox";
			this.Module3PartNumberBox.ReadOnly = true;
			this.Module3PartNumberBox.Size = new System.Drawing.Size(207, 20);
			this.Module3PartNumberBox.TabIndex = 3;

			this.label4.Anchor = System.Windows.Forms.AnchorStyles.None;
			this.label4.AutoSize = true;
			this.label4.Location = new System.Drawing.Point(59, 113);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(116, 13);
			this.label4.TabIndex = 11;
			this.label4.Text = "Module 3 Part Number:";
			this.label4.TextAlign = System.Drawing.ContentAlignment.MiddleRight;

			this.Module4PartNumberBox.Anchor = System.Windows.Forms.AnchorStyles.None;
			this.Module4PartNumberBox.BackColor = System.Drawing.Color.Silver;
			this.Module4PartNumberBox.Location = new System.Drawing.Point(538, 110);
			this.Module4PartNumberBox.Name = "Module4PartNumberBox";
			this.Module4PartNumberBox.ReadOnly = true;
			this.Module4PartNumberBox.Size = new System.Drawing.Size(207, 20);
			this.Module4PartNumberBox.TabIndex = 8;

			this.label5.Anchor = System.Windows.Forms.AnchorStyles.None;
			this.label5.AutoSize = true;
			this.label5.Location = new System.Drawing.Point(416, 113);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(116, 13);
			this.label5.TabIndex = 13;
			this.label5.Text = "Module 4 Part Number:";
			this.label5.TextAlign = System.Drawing.ContentAlignment.MiddleRight;

			this.Module4SerialNumberBox.Anchor = System.Windows.Forms.AnchorStyles.None;
			this.Module4SerialNumberBox.BackColor = System.Drawing.Color.Silver;
			this.Module4SerialNumberBox.Location = new System.Drawing.Point(538, 138);
			this.Module4SerialNumberBox.Name = "Module4SerialNumberBox";
			this.Module4SerialNumberBox.ReadOnly = true;
			this.Module4SerialNumberBox.Size = new System.Drawing.Size(207, 20);
			this.Module4SerialNumberBox.TabIndex = 9;

			this.label6.Anchor = System.Windows.Forms.AnchorStyles.None;
			this.label6.AutoSize = true;
			this.label6.Location = new System.Drawing.Point(409, 141);
			this.label6.Name = "label6";
			this.label6.Size = new System.Drawing.Size(123, 13);
			this.label6.TabIndex = 21;
			this.label6.Text = "Module 4 Serial Number:";
			this.label6.TextAlign = System.Drawing.ContentAlignment.MiddleRight;

			this.Module3SerialNumberBox.Anchor = System.Windows.Forms.AnchorStyles.None;
			this.Module3SerialNumberBox.BackColor = System.Drawing.Color.Silver;
			this.Module3SerialNumberBox.Location = new System.Drawing.Point(181, 138);
			this.Module3SerialNumberBox.Name = "Module3SerialNumberBox";
			this.Module3SerialNumberBox.ReadOnly = true;
			this.Module3SerialNumberBox.Size = new System.Drawing.Size(207, 20);
			this.Module3SerialNumberBox.TabIndex = 4;

			this.label7.Anchor = System.Windows.Forms.AnchorStyles.None;
			this.label7.AutoSize = true;
			this.label7.Location = new System.Drawing.Point(52, 141);
			this.label7.Name = "label7";
			this.label7.Size = new System.Drawing.Size(123, 13);
			this.label7.TabIndex = 19;
			this.label7.Text = "Module 3 Serial Number:";
			this.label7.TextAlign = System.Drawing.ContentAlignment.MiddleRight;

			this.Module2SerialNumberBox.Anchor = System.Windows.Forms.AnchorStyles.None;
			this.Module2SerialNumberBox.BackColor = System.Drawing.Color.Silver;
			this.Module2SerialNumberBox.Location = new System.Drawing.Point(538, 82);
			this.Module2SerialNumberBox.Name = "Module2SerialNumberBox";
			this.Module2SerialNumberBox.ReadOnly = true;
			this.Module2SerialNumberBox.Size = new System.Drawing.Size(207, 20);
			this.Module2SerialNumberBox.TabIndex = 7;

			this.label8.Anchor = System.Windows.Forms.AnchorStyles.None;
			this.label8.AutoSize = true;
			this.label8.Location = new System.Drawing.Point(409, 85);
			this.label8.Name = "label8";
			this.label8.Size = new System.Drawing.Size(123, 13);
			this.label8.TabIndex = 17;
			this.label8.Text = "Module 2 Serial Number:";
			this.label8.TextAlign = System.Drawing.ContentAlignment.MiddleRight;

			this.Module1SerialNumberBox.Anchor = System.Windows.Forms.AnchorStyles.None;
			this.Module1SerialNumberBox.BackColor = System.Drawing.Color.Silver;
			this.Module1SerialNumberBox.Location = new System.Drawing.Point(181, 82);
			this.Module1SerialNumberBox.Name = "Module1SerialNumberBox";
			this.Module1SerialNumberBox.ReadOnly = true;
			this.Module1SerialNumberBox.Size = new System.Drawing.Size(207, 20);
			this.Module1SerialNumberBox.TabIndex = 2;

			this.label9.Anchor = System.Windows.Forms.AnchorStyles.None;
			this.label9.AutoSize = true;
			this.label9.Location = new System.Drawing.Point(52, 85);
			this.label9.Name = "label9";
			this.label9.Size = new System.Drawing.Size(123, 13);
			this.label9.TabIndex = 15;
			this.label9.Text = "Module 1 Serial Number:";
			this.label9.TextAlign = System.Drawing.ContentAlignment.MiddleRight;

			this.PartNumbersAndSerialsGroup.Controls.Add(this.MotherboardSerialNumberBox);
			this.PartNumbersAndSerialsGroup.Controls.Add(this.Module4SerialNumberBox);
			this.PartNumbersAndSerialsGroup.Controls.Add(this.SerialNumberLabel);
			this.PartNumbersAndSerialsGroup.Controls.Add(this.label6);
			this.PartNumbersAndSerialsGroup.Controls.Add(this.label1);
			this.PartNumbersAndSerialsGroup.Controls.Add(this.Module3SerialNumberBox);
			this.PartNumbersAndSerialsGroup.Controls.Add(this.MotherboardPartNumberBox);
			this.PartNumbersAndSerialsGroup.Controls.Add(this.label7);
			this.PartNumbersAndSerialsGroup.Controls.Add(this.label2);
			this.PartNumbersAndSerialsGroup.Controls.Add(this.Module2SerialNumberBox);
			this.PartNumbersAndSerialsGroup.Controls.Add(this.Module1PartNumberBox);
			this.PartNumbersAndSerialsGroup.Controls.Add(this.label8);
			this.PartNumbersAndSerialsGroup.Controls.Add(this.label3);
			this.PartNumbersAndSerialsGroup.Controls.Add(this.Module1SerialNumberBox);
			this.PartNumbersAndSerialsGroup.Controls.Add(this.Module2PartNumberBox);
			this.PartNumbersAndSerialsGroup.Controls.Add(this.label9);
			this.PartNumbersAndSerialsGroup.Controls.Add(this.label4);
			this.PartNumbersAndSerialsGroup.Controls.Add(this.Module4PartNumberBox);
			this.PartNumbersAndSerialsGroup.Controls.Add(this.Module3PartNumberBox);
			this.PartNumbersAndSerialsGroup.Controls.Add(this.label5);
			this.PartNumbersAndSerialsGroup.Dock = System.Windows.Forms.DockStyle.Fill;
			this.PartNumbersAndSerialsGroup.Location = new System.Drawing.Point(0, 0);
			this.PartNumbersAndSerialsGroup.Name = "PartNumbersAndSerialsGroup";
			this.PartNumbersAndSerialsGroup.Size = new System.Drawing.Size(791, 169);
			this.PartNumbersAndSerialsGroup.TabIndex = 22;
			this.PartNumbersAndSerialsGroup.TabStop = false;
			this.PartNumbersAndSerialsGroup.Text = "Part Numbers && Module Information";

			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.PartNumbersAndSerialsGroup);
			this.Name = "PartNumbers";
			this.Size = new System.Drawing.Size(791, 169);
			this.PartNumbersAndSerialsGroup.ResumeLayout(false);
			this.PartNumbersAndSerialsGroup.PerformLayout();
			this.ResumeLayout(false);
		}
	}
}

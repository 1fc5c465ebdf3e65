namespace G5Config.Controls
{
    partial class BadgeNumberCtrl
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
            this.GroupBoxBadgeNumbering = new System.Windows.Forms.GroupBox();
            this.Module4Chk = new System.Windows.Forms.CheckBox();
            this.Module3Chk = new System.Windows.Forms.CheckBox();
            this.Module2Chk = new System.Windows.Forms.CheckBox();
            this.Module1Chk = new System.Windows.Forms.CheckBox();
            this.MpPulseRadioPanel = new System.Windows.Forms.Panel();
            this.PulseCounterChk = new System.Windows.Forms.CheckBox();
            this.BadgeNumbersChk = new System.Windows.Forms.CheckBox();
            this.BadgeNumPadding = new System.Windows.Forms.TextBox();
            this.BadgeNumberWidthLabel = new System.Windows.Forms.Label();
            this.LabelBNExample2 = new System.Windows.Forms.Label();
            this.LabelBNExample1 = new System.Windows.Forms.Label();
            this.AssignNumbersBtn = new System.Windows.Forms.Button();
            this.LabelBNExample = new System.Windows.Forms.Label();
            this.SingleBadgeNumberRadio = new System.Windows.Forms.RadioButton();
            this.TextBoxBNPrefix = new System.Windows.Forms.TextBox();
            this.IncrementBadgeNumbersRadio = new System.Windows.Forms.RadioButton();
            this.TextBoxBNBadgeNumber = new System.Windows.Forms.TextBox();
            this.LabelBNExampleTo = new System.Windows.Forms.Label();
            this.PrefixLabel = new System.Windows.Forms.Label();
            this.LabelBadgeNumber = new System.Windows.Forms.Label();
            this.GroupBoxBadgeNumbering.SuspendLayout();
            this.MpPulseRadioPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // GroupBoxBadgeNumbering
            // 
            this.GroupBoxBadgeNumbering.Controls.Add(this.Module4Chk);
            this.GroupBoxBadgeNumbering.Controls.Add(this.Module3Chk);
            this.GroupBoxBadgeNumbering.Controls.Add(this.Module2Chk);
            this.GroupBoxBadgeNumbering.Controls.Add(this.Module1Chk);
            this.GroupBoxBadgeNumbering.Controls.Add(this.MpPulseRadioPanel);
            this.GroupBoxBadgeNumbering.Controls.Add(this.BadgeNumPadding);
            this.GroupBoxBadgeNumbering.Controls.Add(this.BadgeNumberWidthLabel);
            this.GroupBoxBadgeNumbering.Controls.Add(this.LabelBNExample2);
            this.GroupBoxBadgeNumbering.Controls.Add(this.LabelBNExample1);
            this.GroupBoxBadgeNumbering.Controls.Add(this.AssignNumbersBtn);
            this.GroupBoxBadgeNumbering.Controls.Add(this.LabelBNExample);
            this.GroupBoxBadgeNumbering.Controls.Add(this.SingleBadgeNumberRadio);
            this.GroupBoxBadgeNumbering.Controls.Add(this.TextBoxBNPrefix);
            this.GroupBoxBadgeNumbering.Controls.Add(this.IncrementBadgeNumbersRadio);
            this.GroupBoxBadgeNumbering.Controls.Add(this.TextBoxBNBadgeNumber);
            this.GroupBoxBadgeNumbering.Controls.Add(this.LabelBNExampleTo);
            this.GroupBoxBadgeNumbering.Controls.Add(this.PrefixLabel);
            this.GroupBoxBadgeNumbering.Controls.Add(this.LabelBadgeNumber);
            this.GroupBoxBadgeNumbering.Dock = System.Windows.Forms.DockStyle.Fill;
            this.GroupBoxBadgeNumbering.Location = new System.Drawing.Point(0, 0);
            this.GroupBoxBadgeNumbering.Margin = new System.Windows.Forms.Padding(2);
            this.GroupBoxBadgeNumbering.Name = "GroupBoxBadgeNumbering";
            this.GroupBoxBadgeNumbering.Padding = new System.Windows.Forms.Padding(2);
            this.GroupBoxBadgeNumbering.Size = new System.Drawing.Size(336, 336);
            this.GroupBoxBadgeNumbering.TabIndex = 66;
            this.GroupBoxBadgeNumbering.TabStop = false;
            this.GroupBoxBadgeNumbering.Text = "Badge Numbering";
            // 
            // Module4Chk
            // 
            this.Module4Chk.AutoSize = true;
            this.Module4Chk.Checked = true;
            this.Module4Chk.CheckState = System.Windows.Forms.CheckState.Checked;
            this.Module4Chk.Location = new System.Drawing.Point(247, 186);
            this.Module4Chk.Name = "Module4Chk";
            this.Module4Chk.Size = new System.Drawing.Size(70, 17);
            this.Module4Chk.TabIndex = 21;
            this.Module4Chk.Text = "Module 4";
            this.Module4Chk.UseVisualStyleBackColor = true;
            // 
            // Module3Chk
            // 
            this.Module3Chk.AutoSize = true;
            this.Module3Chk.Checked = true;
            this.Module3Chk.CheckState = System.Windows.Forms.CheckState.Checked;
            this.Module3Chk.Location = new System.Drawing.Point(171, 186);
            this.Module3Chk.Name = "Module3Chk";
            this.Module3Chk.Size = new System.Drawing.Size(70, 17);
            this.Module3Chk.TabIndex = 20;
            this.Module3Chk.Text = "Module 3";
            this.Module3Chk.UseVisualStyleBackColor = true;
            // 
            // Module2Chk
            // 
            this.Module2Chk.AutoSize = true;
            this.Module2Chk.Checked = true;
            this.Module2Chk.CheckState = System.Windows.Forms.CheckState.Checked;
            this.Module2Chk.Location = new System.Drawing.Point(95, 186);
            this.Module2Chk.Name = "Module2Chk";
            this.Module2Chk.Size = new System.Drawing.Size(70, 17);
            this.Module2Chk.TabIndex = 19;
            this.Module2Chk.Text = "Module 2";
            this.Module2Chk.UseVisualStyleBackColor = true;
            // 
            // Module1Chk
            // 
            this.Module1Chk.AutoSize = true;
            this.Module1Chk.Checked = true;
            this.Module1Chk.CheckState = System.Windows.Forms.CheckState.Checked;
            this.Module1Chk.Location = new System.Drawing.Point(23, 186);
            this.Module1Chk.Name = "Module1Chk";
            this.Module1Chk.Size = new System.Drawing.Size(70, 17);
            this.Module1Chk.TabIndex = 18;
            this.Module1Chk.Text = "Module 1";
            this.Module1Chk.UseVisualStyleBackColor = true;
            // 
            // MpPulseRadioPanel
            // 
            this.MpPulseRadioPanel.Controls.Add(this.PulseCounterChk);
            this.MpPulseRadioPanel.Controls.Add(this.BadgeNumbersChk);
            this.MpPulseRadioPanel.Location = new System.Drawing.Point(9, 16);
            this.MpPulseRadioPanel.Name = "MpPulseRadioPanel";
            this.MpPulseRadioPanel.Size = new System.Drawing.Size(318, 31);
            this.MpPulseRadioPanel.TabIndex = 17;
            // 
            // PulseCounterChk
            // 
            this.PulseCounterChk.AutoSize = true;
            this.PulseCounterChk.Location = new System.Drawing.Point(140, 8);
            this.PulseCounterChk.Name = "PulseCounterChk";
            this.PulseCounterChk.Size = new System.Drawing.Size(171, 17);
            this.PulseCounterChk.TabIndex = 1;
            this.PulseCounterChk.Text = "Pulse Counter Badge Numbers";
            this.PulseCounterChk.UseVisualStyleBackColor = true;
            this.PulseCounterChk.CheckedChanged += new System.EventHandler(this.PulseCounterChk_CheckedChanged);
            // 
            // BadgeNumbersChk
            // 
            this.BadgeNumbersChk.AutoSize = true;
            this.BadgeNumbersChk.Checked = true;
            this.BadgeNumbersChk.CheckState = System.Windows.Forms.CheckState.Checked;
            this.BadgeNumbersChk.Location = new System.Drawing.Point(3, 8);
            this.BadgeNumbersChk.Name = "BadgeNumbersChk";
            this.BadgeNumbersChk.Size = new System.Drawing.Size(132, 17);
            this.BadgeNumbersChk.TabIndex = 0;
            this.BadgeNumbersChk.Text = "Meter Badge Numbers";
            this.BadgeNumbersChk.UseVisualStyleBackColor = true;
            this.BadgeNumbersChk.CheckedChanged += new System.EventHandler(this.BadgeNumbersChk_CheckedChanged);
            // 
            // BadgeNumPadding
            // 
            this.BadgeNumPadding.Location = new System.Drawing.Point(165, 105);
            this.BadgeNumPadding.Name = "BadgeNumPadding";
            this.BadgeNumPadding.Size = new System.Drawing.Size(34, 20);
            this.BadgeNumPadding.TabIndex = 2;
            this.BadgeNumPadding.Text = "0";
            this.BadgeNumPadding.TextChanged += new System.EventHandler(this.BadgeNumPadding_TextChanged);
            // 
            // BadgeNumberWidthLabel
            // 
            this.BadgeNumberWidthLabel.AutoSize = true;
            this.BadgeNumberWidthLabel.Location = new System.Drawing.Point(50, 109);
            this.BadgeNumberWidthLabel.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.BadgeNumberWidthLabel.Name = "BadgeNumberWidthLabel";
            this.BadgeNumberWidthLabel.Size = new System.Drawing.Size(112, 13);
            this.BadgeNumberWidthLabel.TabIndex = 13;
            this.BadgeNumberWidthLabel.Text = "Badge Number Width:";
            // 
            // LabelBNExample2
            // 
            this.LabelBNExample2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.LabelBNExample2.Location = new System.Drawing.Point(139, 265);
            this.LabelBNExample2.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.LabelBNExample2.Name = "LabelBNExample2";
            this.LabelBNExample2.Size = new System.Drawing.Size(130, 25);
            this.LabelBNExample2.TabIndex = 12;
            this.LabelBNExample2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // LabelBNExample1
            // 
            this.LabelBNExample1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.LabelBNExample1.Location = new System.Drawing.Point(139, 215);
            this.LabelBNExample1.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.LabelBNExample1.Name = "LabelBNExample1";
            this.LabelBNExample1.Size = new System.Drawing.Size(130, 24);
            this.LabelBNExample1.TabIndex = 11;
            this.LabelBNExample1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // AssignNumbersBtn
            // 
            this.AssignNumbersBtn.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.AssignNumbersBtn.Location = new System.Drawing.Point(98, 304);
            this.AssignNumbersBtn.Name = "AssignNumbersBtn";
            this.AssignNumbersBtn.Size = new System.Drawing.Size(136, 23);
            this.AssignNumbersBtn.TabIndex = 4;
            this.AssignNumbersBtn.Text = "Assign Badge Numbers";
            this.AssignNumbersBtn.Click += new System.EventHandler(this.AssignNumbersBtn_Click);
            // 
            // LabelBNExample
            // 
            this.LabelBNExample.BackColor = System.Drawing.Color.Transparent;
            this.LabelBNExample.Location = new System.Drawing.Point(10, 215);
            this.LabelBNExample.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.LabelBNExample.Name = "LabelBNExample";
            this.LabelBNExample.Size = new System.Drawing.Size(115, 24);
            this.LabelBNExample.TabIndex = 6;
            this.LabelBNExample.Text = "Example:";
            this.LabelBNExample.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // SingleBadgeNumberRadio
            // 
            this.SingleBadgeNumberRadio.Location = new System.Drawing.Point(98, 154);
            this.SingleBadgeNumberRadio.Name = "SingleBadgeNumberRadio";
            this.SingleBadgeNumberRadio.Size = new System.Drawing.Size(160, 24);
            this.SingleBadgeNumberRadio.TabIndex = 11;
            this.SingleBadgeNumberRadio.Text = "Single badge number";
            // 
            // TextBoxBNPrefix
            // 
            this.TextBoxBNPrefix.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.TextBoxBNPrefix.Location = new System.Drawing.Point(164, 54);
            this.TextBoxBNPrefix.Margin = new System.Windows.Forms.Padding(2);
            this.TextBoxBNPrefix.MaxLength = 13;
            this.TextBoxBNPrefix.Name = "TextBoxBNPrefix";
            this.TextBoxBNPrefix.Size = new System.Drawing.Size(100, 20);
            this.TextBoxBNPrefix.TabIndex = 0;
            this.TextBoxBNPrefix.TextChanged += new System.EventHandler(this.TextBoxBNPrefix_TextChanged);
            // 
            // IncrementBadgeNumbersRadio
            // 
            this.IncrementBadgeNumbersRadio.Checked = true;
            this.IncrementBadgeNumbersRadio.Location = new System.Drawing.Point(98, 130);
            this.IncrementBadgeNumbersRadio.Name = "IncrementBadgeNumbersRadio";
            this.IncrementBadgeNumbersRadio.Size = new System.Drawing.Size(168, 24);
            this.IncrementBadgeNumbersRadio.TabIndex = 3;
            this.IncrementBadgeNumbersRadio.TabStop = true;
            this.IncrementBadgeNumbersRadio.Text = "Incremental badge numbers";
            this.IncrementBadgeNumbersRadio.CheckedChanged += new System.EventHandler(this.RadioButtonBNIncrement_CheckedChanged);
            // 
            // TextBoxBNBadgeNumber
            // 
            this.TextBoxBNBadgeNumber.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.TextBoxBNBadgeNumber.Location = new System.Drawing.Point(164, 79);
            this.TextBoxBNBadgeNumber.Margin = new System.Windows.Forms.Padding(2);
            this.TextBoxBNBadgeNumber.MaxLength = 13;
            this.TextBoxBNBadgeNumber.Name = "TextBoxBNBadgeNumber";
            this.TextBoxBNBadgeNumber.Size = new System.Drawing.Size(100, 20);
            this.TextBoxBNBadgeNumber.TabIndex = 1;
            this.TextBoxBNBadgeNumber.TextChanged += new System.EventHandler(this.TextBoxBNBadgeNumber_TextChanged);
            // 
            // LabelBNExampleTo
            // 
            this.LabelBNExampleTo.BackColor = System.Drawing.Color.Transparent;
            this.LabelBNExampleTo.Location = new System.Drawing.Point(130, 240);
            this.LabelBNExampleTo.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.LabelBNExampleTo.Name = "LabelBNExampleTo";
            this.LabelBNExampleTo.Size = new System.Drawing.Size(115, 24);
            this.LabelBNExampleTo.TabIndex = 10;
            this.LabelBNExampleTo.Text = "To";
            this.LabelBNExampleTo.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // PrefixLabel
            // 
            this.PrefixLabel.BackColor = System.Drawing.Color.Transparent;
            this.PrefixLabel.Location = new System.Drawing.Point(40, 52);
            this.PrefixLabel.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.PrefixLabel.Name = "PrefixLabel";
            this.PrefixLabel.Size = new System.Drawing.Size(115, 25);
            this.PrefixLabel.TabIndex = 4;
            this.PrefixLabel.Text = "Prefix:";
            this.PrefixLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // LabelBadgeNumber
            // 
            this.LabelBadgeNumber.BackColor = System.Drawing.Color.Transparent;
            this.LabelBadgeNumber.Location = new System.Drawing.Point(40, 77);
            this.LabelBadgeNumber.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.LabelBadgeNumber.Name = "LabelBadgeNumber";
            this.LabelBadgeNumber.Size = new System.Drawing.Size(115, 24);
            this.LabelBadgeNumber.TabIndex = 1;
            this.LabelBadgeNumber.Text = "Badge Number:";
            this.LabelBadgeNumber.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // BadgeNumberCtrl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.GroupBoxBadgeNumbering);
            this.Name = "BadgeNumberCtrl";
            this.Size = new System.Drawing.Size(336, 336);
            this.Load += new System.EventHandler(this.BadgeNumberCtrl_Load);
            this.GroupBoxBadgeNumbering.ResumeLayout(false);
            this.GroupBoxBadgeNumbering.PerformLayout();
            this.MpPulseRadioPanel.ResumeLayout(false);
            this.MpPulseRadioPanel.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.GroupBox GroupBoxBadgeNumbering;
        private System.Windows.Forms.TextBox BadgeNumPadding;
        private System.Windows.Forms.Label BadgeNumberWidthLabel;
        private System.Windows.Forms.Label LabelBNExample2;
        private System.Windows.Forms.Label LabelBNExample1;
        private System.Windows.Forms.Button AssignNumbersBtn;
        private System.Windows.Forms.Label LabelBNExample;
        private System.Windows.Forms.RadioButton SingleBadgeNumberRadio;
        private System.Windows.Forms.TextBox TextBoxBNPrefix;
        private System.Windows.Forms.RadioButton IncrementBadgeNumbersRadio;
        private System.Windows.Forms.TextBox TextBoxBNBadgeNumber;
        private System.Windows.Forms.Label LabelBNExampleTo;
        private System.Windows.Forms.Label PrefixLabel;
        private System.Windows.Forms.Label LabelBadgeNumber;
        private System.Windows.Forms.Panel MpPulseRadioPanel;
        private System.Windows.Forms.CheckBox PulseCounterChk;
        private System.Windows.Forms.CheckBox BadgeNumbersChk;
        private System.Windows.Forms.CheckBox Module4Chk;
        private System.Windows.Forms.CheckBox Module3Chk;
        private System.Windows.Forms.CheckBox Module2Chk;
        private System.Windows.Forms.CheckBox Module1Chk;
    }
}

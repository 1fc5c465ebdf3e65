namespace G5Config.Controls
{
    partial class PhaseAllocationCtrl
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
            this.DescriptionLabel = new System.Windows.Forms.Label();
            this.PhaseAllocationGrp = new System.Windows.Forms.GroupBox();
            this.T46 = new G5Config.Controls.MeterPoints.TinyElementCtrl();
            this.T45 = new G5Config.Controls.MeterPoints.TinyElementCtrl();
            this.T44 = new G5Config.Controls.MeterPoints.TinyElementCtrl();
            this.T43 = new G5Config.Controls.MeterPoints.TinyElementCtrl();
            this.T42 = new G5Config.Controls.MeterPoints.TinyElementCtrl();
            this.T41 = new G5Config.Controls.MeterPoints.TinyElementCtrl();
            this.label4 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.T36 = new G5Config.Controls.MeterPoints.TinyElementCtrl();
            this.T35 = new G5Config.Controls.MeterPoints.TinyElementCtrl();
            this.T34 = new G5Config.Controls.MeterPoints.TinyElementCtrl();
            this.T33 = new G5Config.Controls.MeterPoints.TinyElementCtrl();
            this.T32 = new G5Config.Controls.MeterPoints.TinyElementCtrl();
            this.T31 = new G5Config.Controls.MeterPoints.TinyElementCtrl();
            this.T26 = new G5Config.Controls.MeterPoints.TinyElementCtrl();
            this.T25 = new G5Config.Controls.MeterPoints.TinyElementCtrl();
            this.T24 = new G5Config.Controls.MeterPoints.TinyElementCtrl();
            this.T23 = new G5Config.Controls.MeterPoints.TinyElementCtrl();
            this.T22 = new G5Config.Controls.MeterPoints.TinyElementCtrl();
            this.T21 = new G5Config.Controls.MeterPoints.TinyElementCtrl();
            this.T16 = new G5Config.Controls.MeterPoints.TinyElementCtrl();
            this.T15 = new G5Config.Controls.MeterPoints.TinyElementCtrl();
            this.T14 = new G5Config.Controls.MeterPoints.TinyElementCtrl();
            this.T13 = new G5Config.Controls.MeterPoints.TinyElementCtrl();
            this.T12 = new G5Config.Controls.MeterPoints.TinyElementCtrl();
            this.T11 = new G5Config.Controls.MeterPoints.TinyElementCtrl();
            this.label1 = new System.Windows.Forms.Label();
            this.SinglePhaseCombo3 = new System.Windows.Forms.ComboBox();
            this.DualPhaseCombo3 = new System.Windows.Forms.ComboBox();
            this.SinglePhaseCombo2 = new System.Windows.Forms.ComboBox();
            this.ThreePhaseCombo3 = new System.Windows.Forms.ComboBox();
            this.ThreePhaseCombo2 = new System.Windows.Forms.ComboBox();
            this.DualPhaseCombo2 = new System.Windows.Forms.ComboBox();
            this.UseDefaultChk = new System.Windows.Forms.CheckBox();
            this.ResultLabelTitle = new System.Windows.Forms.Label();
            this.ThirdLabel = new System.Windows.Forms.Label();
            this.ThreePhaseCombo1 = new System.Windows.Forms.ComboBox();
            this.SecondLabel = new System.Windows.Forms.Label();
            this.DualPhaseCombo1 = new System.Windows.Forms.ComboBox();
            this.FirstLabel = new System.Windows.Forms.Label();
            this.SinglePhaseCombo1 = new System.Windows.Forms.ComboBox();
            this.PhaseAllocationGrp.SuspendLayout();
            this.SuspendLayout();
            // 
            // DescriptionLabel
            // 
            this.DescriptionLabel.AutoSize = true;
            this.DescriptionLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.DescriptionLabel.Location = new System.Drawing.Point(24, 34);
            this.DescriptionLabel.Name = "DescriptionLabel";
            this.DescriptionLabel.Size = new System.Drawing.Size(306, 75);
            this.DescriptionLabel.TabIndex = 0;
            this.DescriptionLabel.Text = "Use this applet to control how phases are automatically\r\nassigned when creating ne" +
                "w meter points.\r\n\r\nSet each phase box according to the your prefered\r\nsequence o" +
                "f phases:";
            // 
            // PhaseAllocationGrp
            // 
            this.PhaseAllocationGrp.Controls.Add(this.T46);
            this.PhaseAllocationGrp.Controls.Add(this.T45);
            this.PhaseAllocationGrp.Controls.Add(this.T44);
            this.PhaseAllocationGrp.Controls.Add(this.T43);
            this.PhaseAllocationGrp.Controls.Add(this.T42);
            this.PhaseAllocationGrp.Controls.Add(this.T41);
            this.PhaseAllocationGrp.Controls.Add(this.label4);
            this.PhaseAllocationGrp.Controls.Add(this.label3);
            this.PhaseAllocationGrp.Controls.Add(this.label2);
            this.PhaseAllocationGrp.Controls.Add(this.T36);
            this.PhaseAllocationGrp.Controls.Add(this.T35);
            this.PhaseAllocationGrp.Controls.Add(this.T34);
            this.PhaseAllocationGrp.Controls.Add(this.T33);
            this.PhaseAllocationGrp.Controls.Add(this.T32);
            this.PhaseAllocationGrp.Controls.Add(this.T31);
            this.PhaseAllocationGrp.Controls.Add(this.T26);
            this.PhaseAllocationGrp.Controls.Add(this.T25);
            this.PhaseAllocationGrp.Controls.Add(this.T24);
            this.PhaseAllocationGrp.Controls.Add(this.T23);
            this.PhaseAllocationGrp.Controls.Add(this.T22);
            this.PhaseAllocationGrp.Controls.Add(this.T21);
            this.PhaseAllocationGrp.Controls.Add(this.T16);
            this.PhaseAllocationGrp.Controls.Add(this.T15);
            this.PhaseAllocationGrp.Controls.Add(this.T14);
            this.PhaseAllocationGrp.Controls.Add(this.T13);
            this.PhaseAllocationGrp.Controls.Add(this.T12);
            this.PhaseAllocationGrp.Controls.Add(this.T11);
            this.PhaseAllocationGrp.Controls.Add(this.label1);
            this.PhaseAllocationGrp.Controls.Add(this.SinglePhaseCombo3);
            this.PhaseAllocationGrp.Controls.Add(this.DualPhaseCombo3);
            this.PhaseAllocationGrp.Controls.Add(this.SinglePhaseCombo2);
            this.PhaseAllocationGrp.Controls.Add(this.ThreePhaseCombo3);
            this.PhaseAllocationGrp.Controls.Add(this.ThreePhaseCombo2);
            this.PhaseAllocationGrp.Controls.Add(this.DualPhaseCombo2);
            this.PhaseAllocationGrp.Controls.Add(this.UseDefaultChk);
            this.PhaseAllocationGrp.Controls.Add(this.ResultLabelTitle);
            this.PhaseAllocationGrp.Controls.Add(this.ThirdLabel);
            this.PhaseAllocationGrp.Controls.Add(this.ThreePhaseCombo1);
            this.PhaseAllocationGrp.Controls.Add(this.SecondLabel);
            this.PhaseAllocationGrp.Controls.Add(this.DualPhaseCombo1);
            this.PhaseAllocationGrp.Controls.Add(this.FirstLabel);
            this.PhaseAllocationGrp.Controls.Add(this.SinglePhaseCombo1);
            this.PhaseAllocationGrp.Controls.Add(this.DescriptionLabel);
            this.PhaseAllocationGrp.Dock = System.Windows.Forms.DockStyle.Fill;
            this.PhaseAllocationGrp.Location = new System.Drawing.Point(0, 0);
            this.PhaseAllocationGrp.Name = "PhaseAllocationGrp";
            this.PhaseAllocationGrp.Size = new System.Drawing.Size(680, 334);
            this.PhaseAllocationGrp.TabIndex = 1;
            this.PhaseAllocationGrp.TabStop = false;
            this.PhaseAllocationGrp.Text = "Change Phase Allocation Method";
            // 
            // T46
            // 
            this.T46.Location = new System.Drawing.Point(623, 270);
            this.T46.MeterPointName = "MP06";
            this.T46.Name = "T46";
            this.T46.PhaseName = "ABC";
            this.T46.Size = new System.Drawing.Size(44, 50);
            this.T46.TabIndex = 43;
            // 
            // T45
            // 
            this.T45.Location = new System.Drawing.Point(573, 270);
            this.T45.MeterPointName = "MP05";
            this.T45.Name = "T45";
            this.T45.PhaseName = "ABC";
            this.T45.Size = new System.Drawing.Size(44, 50);
            this.T45.TabIndex = 42;
            // 
            // T44
            // 
            this.T44.Location = new System.Drawing.Point(523, 270);
            this.T44.MeterPointName = "MP04";
            this.T44.Name = "T44";
            this.T44.PhaseName = "ABC";
            this.T44.Size = new System.Drawing.Size(44, 50);
            this.T44.TabIndex = 41;
            // 
            // T43
            // 
            this.T43.Location = new System.Drawing.Point(473, 270);
            this.T43.MeterPointName = "MP03";
            this.T43.Name = "T43";
            this.T43.PhaseName = "ABC";
            this.T43.Size = new System.Drawing.Size(44, 50);
            this.T43.TabIndex = 40;
            // 
            // T42
            // 
            this.T42.Location = new System.Drawing.Point(423, 270);
            this.T42.MeterPointName = "MP02";
            this.T42.Name = "T42";
            this.T42.PhaseName = "ABC";
            this.T42.Size = new System.Drawing.Size(44, 50);
            this.T42.TabIndex = 39;
            // 
            // T41
            // 
            this.T41.Location = new System.Drawing.Point(372, 270);
            this.T41.MeterPointName = "MP01";
            this.T41.Name = "T41";
            this.T41.PhaseName = "ABC";
            this.T41.Size = new System.Drawing.Size(44, 50);
            this.T41.TabIndex = 38;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label4.Location = new System.Drawing.Point(363, 254);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(182, 13);
            this.label4.TabIndex = 37;
            this.label4.Text = "Sample Result 4 (three phase):";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label3.Location = new System.Drawing.Point(364, 173);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(177, 13);
            this.label3.TabIndex = 36;
            this.label3.Text = "Sample Result 3 (dual phase):";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label2.Location = new System.Drawing.Point(364, 96);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(186, 13);
            this.label2.TabIndex = 35;
            this.label2.Text = "Sample Result 2 (single phase):";
            // 
            // T36
            // 
            this.T36.Location = new System.Drawing.Point(623, 189);
            this.T36.MeterPointName = "MP06";
            this.T36.Name = "T36";
            this.T36.PhaseName = "AB";
            this.T36.Size = new System.Drawing.Size(44, 50);
            this.T36.TabIndex = 34;
            // 
            // T35
            // 
            this.T35.Location = new System.Drawing.Point(573, 189);
            this.T35.MeterPointName = "MP05";
            this.T35.Name = "T35";
            this.T35.PhaseName = "AB";
            this.T35.Size = new System.Drawing.Size(44, 50);
            this.T35.TabIndex = 33;
            // 
            // T34
            // 
            this.T34.Location = new System.Drawing.Point(523, 189);
            this.T34.MeterPointName = "MP04";
            this.T34.Name = "T34";
            this.T34.PhaseName = "AB";
            this.T34.Size = new System.Drawing.Size(44, 50);
            this.T34.TabIndex = 32;
            // 
            // T33
            // 
            this.T33.Location = new System.Drawing.Point(473, 189);
            this.T33.MeterPointName = "MP03";
            this.T33.Name = "T33";
            this.T33.PhaseName = "AB";
            this.T33.Size = new System.Drawing.Size(44, 50);
            this.T33.TabIndex = 31;
            // 
            // T32
            // 
            this.T32.Location = new System.Drawing.Point(423, 189);
            this.T32.MeterPointName = "MP02";
            this.T32.Name = "T32";
            this.T32.PhaseName = "AB";
            this.T32.Size = new System.Drawing.Size(44, 50);
            this.T32.TabIndex = 30;
            // 
            // T31
            // 
            this.T31.Location = new System.Drawing.Point(372, 189);
            this.T31.MeterPointName = "MP01";
            this.T31.Name = "T31";
            this.T31.PhaseName = "AB";
            this.T31.Size = new System.Drawing.Size(44, 50);
            this.T31.TabIndex = 29;
            // 
            // T26
            // 
            this.T26.Location = new System.Drawing.Point(623, 112);
            this.T26.MeterPointName = "MP06";
            this.T26.Name = "T26";
            this.T26.PhaseName = "A";
            this.T26.Size = new System.Drawing.Size(44, 50);
            this.T26.TabIndex = 28;
            // 
            // T25
            // 
            this.T25.Location = new System.Drawing.Point(573, 112);
            this.T25.MeterPointName = "MP05";
            this.T25.Name = "T25";
            this.T25.PhaseName = "A";
            this.T25.Size = new System.Drawing.Size(44, 50);
            this.T25.TabIndex = 27;
            // 
            // T24
            // 
            this.T24.Location = new System.Drawing.Point(523, 112);
            this.T24.MeterPointName = "MP04";
            this.T24.Name = "T24";
            this.T24.PhaseName = "A";
            this.T24.Size = new System.Drawing.Size(44, 50);
            this.T24.TabIndex = 26;
            // 
            // T23
            // 
            this.T23.Location = new System.Drawing.Point(473, 112);
            this.T23.MeterPointName = "MP03";
            this.T23.Name = "T23";
            this.T23.PhaseName = "A";
            this.T23.Size = new System.Drawing.Size(44, 50);
            this.T23.TabIndex = 25;
            // 
            // T22
            // 
            this.T22.Location = new System.Drawing.Point(423, 112);
            this.T22.MeterPointName = "MP02";
            this.T22.Name = "T22";
            this.T22.PhaseName = "A";
            this.T22.Size = new System.Drawing.Size(44, 50);
            this.T22.TabIndex = 24;
            // 
            // T21
            // 
            this.T21.Location = new System.Drawing.Point(372, 112);
            this.T21.MeterPointName = "MP01";
            this.T21.Name = "T21";
            this.T21.PhaseName = "A";
            this.T21.Size = new System.Drawing.Size(44, 50);
            this.T21.TabIndex = 23;
            // 
            // T16
            // 
            this.T16.Location = new System.Drawing.Point(623, 32);
            this.T16.MeterPointName = "MP06";
            this.T16.Name = "T16";
            this.T16.PhaseName = "A";
            this.T16.Size = new System.Drawing.Size(44, 50);
            this.T16.TabIndex = 22;
            // 
            // T15
            // 
            this.T15.Location = new System.Drawing.Point(573, 32);
            this.T15.MeterPointName = "MP05";
            this.T15.Name = "T15";
            this.T15.PhaseName = "AB";
            this.T15.Size = new System.Drawing.Size(44, 50);
            this.T15.TabIndex = 21;
            // 
            // T14
            // 
            this.T14.Location = new System.Drawing.Point(523, 32);
            this.T14.MeterPointName = "MP04";
            this.T14.Name = "T14";
            this.T14.PhaseName = "AB";
            this.T14.Size = new System.Drawing.Size(44, 50);
            this.T14.TabIndex = 20;
            // 
            // T13
            // 
            this.T13.Location = new System.Drawing.Point(473, 32);
            this.T13.MeterPointName = "MP03";
            this.T13.Name = "T13";
            this.T13.PhaseName = "ABC";
            this.T13.Size = new System.Drawing.Size(44, 50);
            this.T13.TabIndex = 19;
            // 
            // T12
            // 
            this.T12.Location = new System.Drawing.Point(422, 32);
            this.T12.MeterPointName = "MP02";
            this.T12.Name = "T12";
            this.T12.PhaseName = "A";
            this.T12.Size = new System.Drawing.Size(44, 50);
            this.T12.TabIndex = 18;
            // 
            // T11
            // 
            this.T11.Location = new System.Drawing.Point(372, 32);
            this.T11.MeterPointName = "MP01";
            this.T11.Name = "T11";
            this.T11.PhaseName = "A";
            this.T11.Size = new System.Drawing.Size(44, 50);
            this.T11.TabIndex = 17;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.Location = new System.Drawing.Point(131, 195);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(207, 15);
            this.label1.TabIndex = 16;
            this.label1.Text = "Phase Assignment SequenceSource";
            // 
            // SinglePhaseCombo3
            // 
            this.SinglePhaseCombo3.DisplayMember = "1";
            this.SinglePhaseCombo3.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.SinglePhaseCombo3.Enabled = false;
            this.SinglePhaseCombo3.FormattingEnabled = true;
            this.SinglePhaseCombo3.Items.AddRange(new object[] {
            "",
            "A",
            "B",
            "C"});
            this.SinglePhaseCombo3.Location = new System.Drawing.Point(240, 219);
            this.SinglePhaseCombo3.Name = "SinglePhaseCombo3";
            this.SinglePhaseCombo3.Size = new System.Drawing.Size(38, 21);
            this.SinglePhaseCombo3.TabIndex = 15;
            this.SinglePhaseCombo3.SelectedIndexChanged += new System.EventHandler(this.SinglePhaseCombo3_SelectedIndexChanged);
            // 
            // DualPhaseCombo3
            // 
            this.DualPhaseCombo3.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.DualPhaseCombo3.Enabled = false;
            this.DualPhaseCombo3.FormattingEnabled = true;
            this.DualPhaseCombo3.Items.AddRange(new object[] {
            "",
            "A",
            "B",
            "C"});
            this.DualPhaseCombo3.Location = new System.Drawing.Point(240, 246);
            this.DualPhaseCombo3.Name = "DualPhaseCombo3";
            this.DualPhaseCombo3.Size = new System.Drawing.Size(38, 21);
            this.DualPhaseCombo3.TabIndex = 14;
            this.DualPhaseCombo3.SelectedIndexChanged += new System.EventHandler(this.DualPhaseCombo3_SelectedIndexChanged);
            // 
            // SinglePhaseCombo2
            // 
            this.SinglePhaseCombo2.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.SinglePhaseCombo2.Enabled = false;
            this.SinglePhaseCombo2.FormattingEnabled = true;
            this.SinglePhaseCombo2.Items.AddRange(new object[] {
            "",
            "A",
            "B",
            "C"});
            this.SinglePhaseCombo2.Location = new System.Drawing.Point(196, 219);
            this.SinglePhaseCombo2.Name = "SinglePhaseCombo2";
            this.SinglePhaseCombo2.Size = new System.Drawing.Size(38, 21);
            this.SinglePhaseCombo2.TabIndex = 13;
            this.SinglePhaseCombo2.SelectedIndexChanged += new System.EventHandler(this.SinglePhaseCombo2_SelectedIndexChanged);
            // 
            // ThreePhaseCombo3
            // 
            this.ThreePhaseCombo3.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ThreePhaseCombo3.Enabled = false;
            this.ThreePhaseCombo3.FormattingEnabled = true;
            this.ThreePhaseCombo3.Items.AddRange(new object[] {
            "",
            "A",
            "B",
            "C"});
            this.ThreePhaseCombo3.Location = new System.Drawing.Point(240, 273);
            this.ThreePhaseCombo3.Name = "ThreePhaseCombo3";
            this.ThreePhaseCombo3.Size = new System.Drawing.Size(38, 21);
            this.ThreePhaseCombo3.TabIndex = 12;
            this.ThreePhaseCombo3.SelectedIndexChanged += new System.EventHandler(this.ThreePhaseCombo3_SelectedIndexChanged);
            // 
            // ThreePhaseCombo2
            // 
            this.ThreePhaseCombo2.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ThreePhaseCombo2.Enabled = false;
            this.ThreePhaseCombo2.FormattingEnabled = true;
            this.ThreePhaseCombo2.Items.AddRange(new object[] {
            "",
            "A",
            "B",
            "C"});
            this.ThreePhaseCombo2.Location = new System.Drawing.Point(196, 273);
            this.ThreePhaseCombo2.Name = "ThreePhaseCombo2";
            this.ThreePhaseCombo2.Size = new System.Drawing.Size(38, 21);
            this.ThreePhaseCombo2.TabIndex = 11;
            this.ThreePhaseCombo2.SelectedIndexChanged += new System.EventHandler(this.ThreePhaseCombo2_SelectedIndexChanged);
            // 
            // DualPhaseCombo2
            // 
            this.DualPhaseCombo2.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.DualPhaseCombo2.Enabled = false;
            this.DualPhaseCombo2.FormattingEnabled = true;
            this.DualPhaseCombo2.Items.AddRange(new object[] {
            "",
            "A",
            "B",
            "C"});
            this.DualPhaseCombo2.Location = new System.Drawing.Point(196, 246);
            this.DualPhaseCombo2.Name = "DualPhaseCombo2";
            this.DualPhaseCombo2.Size = new System.Drawing.Size(38, 21);
            this.DualPhaseCombo2.TabIndex = 10;
            this.DualPhaseCombo2.SelectedIndexChanged += new System.EventHandler(this.DualPhaseCombo2_SelectedIndexChanged);
            // 
            // UseDefaultChk
            // 
            this.UseDefaultChk.AutoSize = true;
            this.UseDefaultChk.Checked = true;
            this.UseDefaultChk.CheckState = System.Windows.Forms.CheckState.Checked;
            this.UseDefaultChk.Location = new System.Drawing.Point(27, 145);
            this.UseDefaultChk.Name = "UseDefaultChk";
            this.UseDefaultChk.Size = new System.Drawing.Size(131, 17);
            this.UseDefaultChk.TabIndex = 8;
            this.UseDefaultChk.Text = "Use default allocation:";
            this.UseDefaultChk.UseVisualStyleBackColor = true;
            this.UseDefaultChk.CheckedChanged += new System.EventHandler(this.UseDefaultChk_CheckedChanged);
            // 
            // ResultLabelTitle
            // 
            this.ResultLabelTitle.AutoSize = true;
            this.ResultLabelTitle.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ResultLabelTitle.Location = new System.Drawing.Point(363, 16);
            this.ResultLabelTitle.Name = "ResultLabelTitle";
            this.ResultLabelTitle.Size = new System.Drawing.Size(133, 13);
            this.ResultLabelTitle.TabIndex = 7;
            this.ResultLabelTitle.Text = "Sample Result 1 (mix):";
            // 
            // ThirdLabel
            // 
            this.ThirdLabel.AutoSize = true;
            this.ThirdLabel.Enabled = false;
            this.ThirdLabel.Location = new System.Drawing.Point(73, 276);
            this.ThirdLabel.Name = "ThirdLabel";
            this.ThirdLabel.Size = new System.Drawing.Size(71, 13);
            this.ThirdLabel.TabIndex = 6;
            this.ThirdLabel.Text = "Three Phase:";
            // 
            // ThreePhaseCombo1
            // 
            this.ThreePhaseCombo1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ThreePhaseCombo1.Enabled = false;
            this.ThreePhaseCombo1.FormattingEnabled = true;
            this.ThreePhaseCombo1.Items.AddRange(new object[] {
            "",
            "A",
            "B",
            "C"});
            this.ThreePhaseCombo1.Location = new System.Drawing.Point(152, 273);
            this.ThreePhaseCombo1.Name = "ThreePhaseCombo1";
            this.ThreePhaseCombo1.Size = new System.Drawing.Size(38, 21);
            this.ThreePhaseCombo1.TabIndex = 5;
            this.ThreePhaseCombo1.SelectedIndexChanged += new System.EventHandler(this.ThreePhaseCombo1_SelectedIndexChanged);
            // 
            // SecondLabel
            // 
            this.SecondLabel.AutoSize = true;
            this.SecondLabel.Enabled = false;
            this.SecondLabel.Location = new System.Drawing.Point(79, 249);
            this.SecondLabel.Name = "SecondLabel";
            this.SecondLabel.Size = new System.Drawing.Size(65, 13);
            this.SecondLabel.TabIndex = 4;
            this.SecondLabel.Text = "Dual Phase:";
            // 
            // DualPhaseCombo1
            // 
            this.DualPhaseCombo1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.DualPhaseCombo1.Enabled = false;
            this.DualPhaseCombo1.FormattingEnabled = true;
            this.DualPhaseCombo1.Items.AddRange(new object[] {
            "",
            "A",
            "B",
            "C"});
            this.DualPhaseCombo1.Location = new System.Drawing.Point(152, 246);
            this.DualPhaseCombo1.Name = "DualPhaseCombo1";
            this.DualPhaseCombo1.Size = new System.Drawing.Size(38, 21);
            this.DualPhaseCombo1.TabIndex = 3;
            this.DualPhaseCombo1.SelectedIndexChanged += new System.EventHandler(this.DualPhaseCombo1_SelectedIndexChanged);
            // 
            // FirstLabel
            // 
            this.FirstLabel.AutoSize = true;
            this.FirstLabel.Enabled = false;
            this.FirstLabel.Location = new System.Drawing.Point(73, 222);
            this.FirstLabel.Name = "FirstLabel";
            this.FirstLabel.Size = new System.Drawing.Size(72, 13);
            this.FirstLabel.TabIndex = 2;
            this.FirstLabel.Text = "Single Phase:";
            // 
            // SinglePhaseCombo1
            // 
            this.SinglePhaseCombo1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.SinglePhaseCombo1.Enabled = false;
            this.SinglePhaseCombo1.FormattingEnabled = true;
            this.SinglePhaseCombo1.Items.AddRange(new object[] {
            "",
            "A",
            "B",
            "C"});
            this.SinglePhaseCombo1.Location = new System.Drawing.Point(152, 219);
            this.SinglePhaseCombo1.Name = "SinglePhaseCombo1";
            this.SinglePhaseCombo1.Size = new System.Drawing.Size(38, 21);
            this.SinglePhaseCombo1.TabIndex = 1;
            this.SinglePhaseCombo1.SelectedIndexChanged += new System.EventHandler(this.SinglePhaseCombo1_SelectedIndexChanged);
            // 
            // PhaseAllocationCtrl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.PhaseAllocationGrp);
            this.Name = "PhaseAllocationCtrl";
            this.Size = new System.Drawing.Size(680, 334);
            this.PhaseAllocationGrp.ResumeLayout(false);
            this.PhaseAllocationGrp.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Label DescriptionLabel;
        private System.Windows.Forms.GroupBox PhaseAllocationGrp;
        private System.Windows.Forms.Label FirstLabel;
        private System.Windows.Forms.ComboBox SinglePhaseCombo1;
        private System.Windows.Forms.Label ThirdLabel;
        private System.Windows.Forms.ComboBox ThreePhaseCombo1;
        private System.Windows.Forms.Label SecondLabel;
        private System.Windows.Forms.ComboBox DualPhaseCombo1;
        private System.Windows.Forms.CheckBox UseDefaultChk;
        private System.Windows.Forms.Label ResultLabelTitle;
        private System.Windows.Forms.ComboBox ThreePhaseCombo3;
        private System.Windows.Forms.ComboBox ThreePhaseCombo2;
        private System.Windows.Forms.ComboBox DualPhaseCombo2;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.ComboBox SinglePhaseCombo3;
        private System.Windows.Forms.ComboBox DualPhaseCombo3;
        private System.Windows.Forms.ComboBox SinglePhaseCombo2;
        private MeterPoints.TinyElementCtrl T12;
        private MeterPoints.TinyElementCtrl T11;
        private MeterPoints.TinyElementCtrl T16;
        private MeterPoints.TinyElementCtrl T15;
        private MeterPoints.TinyElementCtrl T14;
        private MeterPoints.TinyElementCtrl T13;
        private MeterPoints.TinyElementCtrl T46;
        private MeterPoints.TinyElementCtrl T45;
        private MeterPoints.TinyElementCtrl T44;
        private MeterPoints.TinyElementCtrl T43;
        private MeterPoints.TinyElementCtrl T42;
        private MeterPoints.TinyElementCtrl T41;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label2;
        private MeterPoints.TinyElementCtrl T36;
        private MeterPoints.TinyElementCtrl T35;
        private MeterPoints.TinyElementCtrl T34;
        private MeterPoints.TinyElementCtrl T33;
        private MeterPoints.TinyElementCtrl T32;
        private MeterPoints.TinyElementCtrl T31;
        private MeterPoints.TinyElementCtrl T26;
        private MeterPoints.TinyElementCtrl T25;
        private MeterPoints.TinyElementCtrl T24;
        private MeterPoints.TinyElementCtrl T23;
        private MeterPoints.TinyElementCtrl T22;
        private MeterPoints.TinyElementCtrl T21;
    }
}

/*
 * A WinForms control that collects a default CT current rating and a VREF choice, exposes them
 * through CtCurrentRating and Vref, and lets its button write both onto every element of every
 * virtual meter in ChangeManager's Config. If ChangeManager or its Config is null, the button does
 * nothing.
 */
using MiraVik.Configuration;
using System;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;


namespace G5Config.Controls
{
    public class MetrologyDefaults : UserControl, INeedChangeManagerChangeNotification
    {
        private System.ComponentModel.IContainer components;
        private GroupBox CtDefaultsGroup;
        private RadioButton Vref2ByDefaultRad;
        private RadioButton Vref1ByDefaultRad;
        private TextBox CtCurrentRatingBox;
        private Label label1;
        private Button ApplyToAllBtn;

        public MetrologyDefaults()
        {
            InitializeComponent();
        }

        public int CtCurrentRating
        {
            // Parses the box with int.TryParse, passing 200 as the fallback value.
            get { return G5Config.Utility.Var.Parse<int>(this.CtCurrentRatingBox.Text, int.TryParse, 200, null); }
        }

        public int Vref
        {
            // VREF 1 checked gives 0; otherwise VREF 2 is checked and this gives 1.
            get { return this.Vref1ByDefaultRad.Checked ? 0 : 1; }
        }

        private void ApplyToAllBtn_Click(object sender, EventArgs e)
        {
            var config = ChangeManager?.Config;
            if (config == null) return;

            // SelectMany flattens the elements of all virtual meters, so each element gets the
            // same two values.
            foreach (var element in config.VirtualMeters.SelectMany(vm => vm.Element))
            {
                element.Current = G5Config.Utility.Var.Parse<int>(this.CtCurrentRatingBox.Text, int.TryParse, 200, null);
                element.Reference = Vref1ByDefaultRad.Checked ? 0 : 1;
            }
        }

        /// <summary>
        /// Nothing in this class assigns this property.
        /// </summary>
        public MetrologyChangeManager ChangeManager { get; set; }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.CtDefaultsGroup = new GroupBox();
            this.Vref2ByDefaultRad = new RadioButton();
            this.Vref1ByDefaultRad = new RadioButton();
            this.CtCurrentRatingBox = new TextBox();
            this.label1 = new Label();
            this.ApplyToAllBtn = new Button();
            this.CtDefaultsGroup.SuspendLayout();
            this.SuspendLayout();
            // 
            // CtDefaultsGroup
            // 
            this.CtDefaultsGroup.Controls.Add(this.ApplyToAllBtn);
            this.CtDefaultsGroup.Controls.Add(this.Vref2ByDefaultRad);
            this.CtDefaultsGroup.Controls.Add(this.Vref1ByDefaultRad);
            this.CtDefaultsGroup.Controls.Add(this.CtCurrentRatingBox);
            this.CtDefaultsGroup.Controls.Add(this.label1);
            this.CtDefaultsGroup.Dock = System.Windows.Forms.DockStyle.Fill;
            this.CtDefaultsGroup.Location = new System.Drawing.Point(0, 0);
            this.CtDefaultsGroup.Name = "CtDefaultsGroup";
            this.CtDefaultsGroup.Size = new System.Drawing.Size(235, 189);
            this.CtDefaultsGroup.TabIndex = 0;
            this.CtDefaultsGroup.TabStop = false;
            this.CtDefaultsGroup.Text = "CT Defaults";
            // 
            // Vref2ByDefaultRad
            // 
            this.Vref2ByDefaultRad.AutoSize = true;
            this.Vref2ByDefaultRad.Location = new System.Drawing.Point(157, 85);
            this.Vref2ByDefaultRad.Name = "Vref2ByDefaultRad";
            this.Vref2ByDefaultRad.Size = new System.Drawing.Size(62, 17);
            this.Vref2ByDefaultRad.TabIndex = 7;
            this.Vref2ByDefaultRad.Text = "VREF 2";
            this.Vref2ByDefaultRad.UseVisualStyleBackColor = true;
            // 
            // Vref1ByDefaultRad
            // 
            this.Vref1ByDefaultRad.AutoSize = true;
            this.Vref1ByDefaultRad.Checked = true;
            this.Vref1ByDefaultRad.Location = new System.Drawing.Point(21, 85);
            this.Vref1ByDefaultRad.Name = "Vref1ByDefaultRad";
            this.Vref1ByDefaultRad.Size = new System.Drawing.Size(62, 17);
            this.Vref1ByDefaultRad.TabIndex = 6;
            this.Vref1ByDefaultRad.TabStop = true;
            this.Vref1ByDefaultRad.Text = "VREF 1";
            this.Vref1ByDefaultRad.UseVisualStyleBackColor = true;
            // 
            // CtCurrentRatingBox
            // 
            this.CtCurrentRatingBox.Location = new System.Drawing.Point(119, 39);
            this.CtCurrentRatingBox.Name = "CtCurrentRatingBox";
            this.CtCurrentRatingBox.Size = new System.Drawing.Size(100, 20);
            this.CtCurrentRatingBox.TabIndex = 5;
            this.CtCurrentRatingBox.Text = "200";

            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(18, 42);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(95, 13);
            this.label1.TabIndex = 4;
            this.label1.Text = "CT Current Rating:";
            // 
            // ApplyToAllBtn
            // 
            this.ApplyToAllBtn.Location = new System.Drawing.Point(21, 136);
            this.ApplyToAllBtn.Name = "ApplyToAllBtn";
            this.ApplyToAllBtn.Size = new System.Drawing.Size(198, 23);
            this.ApplyToAllBtn.TabIndex = 8;
            this.ApplyToAllBtn.Text = "&Apply To All Existing";
            this.ApplyToAllBtn.UseVisualStyleBackColor = true;
            this.ApplyToAllBtn.Click += new EventHandler(this.ApplyToAllBtn_Click);
            // 
            // MetrologyDefaults
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.CtDefaultsGroup);
            this.Name = "MetrologyDefaults";
            this.Size = new System.Drawing.Size(235, 189);
            this.CtDefaultsGroup.ResumeLayout(false);
            this.CtDefaultsGroup.PerformLayout();
            this.ResumeLayout(false);

        }

    }
}

namespace G5Config.Controls.MeterPoints
{
    partial class PulseCounterCtrl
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
            this.TitleLabel = new System.Windows.Forms.Label();
            this.NameLabel = new System.Windows.Forms.Label();
            this.NameBox = new System.Windows.Forms.TextBox();
            this.BadgeLabel = new System.Windows.Forms.Label();
            this.BadgeBox = new System.Windows.Forms.TextBox();
            this.ScaleLabel = new System.Windows.Forms.Label();
            this.ScaleBox = new System.Windows.Forms.TextBox();
            this.SuspendLayout();
            // 
            // TitleLabel
            // 
            this.TitleLabel.AutoSize = true;
            this.TitleLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.TitleLabel.ForeColor = System.Drawing.Color.White;
            this.TitleLabel.Location = new System.Drawing.Point(6, 6);
            this.TitleLabel.Name = "TitleLabel";
            this.TitleLabel.Size = new System.Drawing.Size(180, 13);
            this.TitleLabel.TabIndex = 0;
            this.TitleLabel.Text = "PC01   Module 1   Circuit 1";
            // 
            // NameLabel
            // 
            this.NameLabel.AutoSize = true;
            this.NameLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.NameLabel.ForeColor = System.Drawing.Color.White;
            this.NameLabel.Location = new System.Drawing.Point(6, 28);
            this.NameLabel.Name = "NameLabel";
            this.NameLabel.Size = new System.Drawing.Size(43, 13);
            this.NameLabel.TabIndex = 1;
            this.NameLabel.Text = "Name:";
            // 
            // NameBox
            // 
            this.NameBox.Location = new System.Drawing.Point(52, 25);
            this.NameBox.MaxLength = 16;
            this.NameBox.Name = "NameBox";
            this.NameBox.Size = new System.Drawing.Size(116, 20);
            this.NameBox.TabIndex = 2;
            this.NameBox.TextChanged += new System.EventHandler(this.NameBox_TextChanged);
            // 
            // BadgeLabel
            // 
            this.BadgeLabel.AutoSize = true;
            this.BadgeLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.BadgeLabel.ForeColor = System.Drawing.Color.White;
            this.BadgeLabel.Location = new System.Drawing.Point(4, 52);
            this.BadgeLabel.Name = "BadgeLabel";
            this.BadgeLabel.Size = new System.Drawing.Size(47, 13);
            this.BadgeLabel.TabIndex = 3;
            this.BadgeLabel.Text = "Badge:";
            // 
            // BadgeBox
            // 
            this.BadgeBox.Location = new System.Drawing.Point(52, 49);
            this.BadgeBox.MaxLength = 20;
            this.BadgeBox.Name = "BadgeBox";
            this.BadgeBox.Size = new System.Drawing.Size(186, 20);
            this.BadgeBox.TabIndex = 4;
            this.BadgeBox.TextChanged += new System.EventHandler(this.BadgeBox_TextChanged);
            // 
            // ScaleLabel
            // 
            this.ScaleLabel.AutoSize = true;
            this.ScaleLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ScaleLabel.ForeColor = System.Drawing.Color.White;
            this.ScaleLabel.Location = new System.Drawing.Point(172, 28);
            this.ScaleLabel.Name = "ScaleLabel";
            this.ScaleLabel.Size = new System.Drawing.Size(22, 13);
            this.ScaleLabel.TabIndex = 5;
            this.ScaleLabel.Text = "x";
            // 
            // ScaleBox
            // 
            this.ScaleBox.Location = new System.Drawing.Point(190, 25);
            this.ScaleBox.Name = "ScaleBox";
            this.ScaleBox.Size = new System.Drawing.Size(48, 20);
            this.ScaleBox.TabIndex = 6;
            this.ScaleBox.TextChanged += new System.EventHandler(this.ScaleBox_TextChanged);
            // 
            // PulseCounterCtrl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(59)))), ((int)(((byte)(94)))), ((int)(((byte)(139)))));
            this.Controls.Add(this.ScaleBox);
            this.Controls.Add(this.ScaleLabel);
            this.Controls.Add(this.BadgeBox);
            this.Controls.Add(this.BadgeLabel);
            this.Controls.Add(this.NameBox);
            this.Controls.Add(this.NameLabel);
            this.Controls.Add(this.TitleLabel);
            this.Name = "PulseCounterCtrl";
            this.Size = new System.Drawing.Size(245, 76);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label TitleLabel;
        private System.Windows.Forms.Label NameLabel;
        private System.Windows.Forms.TextBox NameBox;
        private System.Windows.Forms.Label BadgeLabel;
        private System.Windows.Forms.TextBox BadgeBox;
        private System.Windows.Forms.Label ScaleLabel;
        private System.Windows.Forms.TextBox ScaleBox;
    }
}

namespace G5Config.Controls.MeterPoints
{
    partial class MeterPointCtrl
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
            this.NameLabel = new System.Windows.Forms.Label();
            this.NameBox = new System.Windows.Forms.TextBox();
            this.BadgeBox = new System.Windows.Forms.TextBox();
            this.BadgeLabel = new System.Windows.Forms.Label();
            this.ElementsLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
            this.RoCoilChk = new System.Windows.Forms.CheckBox();
            this.SuspendLayout();
            // 
            // NameLabel
            // 
            this.NameLabel.AutoSize = true;
            this.NameLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.NameLabel.ForeColor = System.Drawing.Color.White;
            this.NameLabel.Location = new System.Drawing.Point(6, 9);
            this.NameLabel.Name = "NameLabel";
            this.NameLabel.Size = new System.Drawing.Size(43, 13);
            this.NameLabel.TabIndex = 1;
            this.NameLabel.Text = "Name:";
            // 
            // NameBox
            // 
            this.NameBox.Location = new System.Drawing.Point(49, 6);
            this.NameBox.MaxLength = 16;
            this.NameBox.Name = "NameBox";
            this.NameBox.Size = new System.Drawing.Size(116, 20);
            this.NameBox.TabIndex = 2;
            this.NameBox.TextChanged += new System.EventHandler(this.NameBox_TextChanged);
            // 
            // BadgeBox
            // 
            this.BadgeBox.Location = new System.Drawing.Point(49, 29);
            this.BadgeBox.MaxLength = 20;
            this.BadgeBox.Name = "BadgeBox";
            this.BadgeBox.Size = new System.Drawing.Size(190, 20);
            this.BadgeBox.TabIndex = 4;
            this.BadgeBox.TextChanged += new System.EventHandler(this.BadgeBox_TextChanged);
            // 
            // BadgeLabel
            // 
            this.BadgeLabel.AutoSize = true;
            this.BadgeLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.BadgeLabel.ForeColor = System.Drawing.Color.White;
            this.BadgeLabel.Location = new System.Drawing.Point(2, 32);
            this.BadgeLabel.Name = "BadgeLabel";
            this.BadgeLabel.Size = new System.Drawing.Size(47, 13);
            this.BadgeLabel.TabIndex = 3;
            this.BadgeLabel.Text = "Badge:";
            // 
            // ElementsLayoutPanel
            // 
            this.ElementsLayoutPanel.BackColor = System.Drawing.Color.GhostWhite;
            this.ElementsLayoutPanel.ColumnCount = 3;
            this.ElementsLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.ElementsLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.ElementsLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.ElementsLayoutPanel.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.ElementsLayoutPanel.Location = new System.Drawing.Point(0, 55);
            this.ElementsLayoutPanel.Name = "ElementsLayoutPanel";
            this.ElementsLayoutPanel.RowCount = 1;
            this.ElementsLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.ElementsLayoutPanel.Size = new System.Drawing.Size(245, 155);
            this.ElementsLayoutPanel.TabIndex = 5;
            // 
            // RoCoilChk
            // 
            this.RoCoilChk.AutoSize = true;
            this.RoCoilChk.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.RoCoilChk.ForeColor = System.Drawing.Color.White;
            this.RoCoilChk.Location = new System.Drawing.Point(169, 8);
            this.RoCoilChk.Name = "RoCoilChk";
            this.RoCoilChk.Size = new System.Drawing.Size(67, 17);
            this.RoCoilChk.TabIndex = 6;
            this.RoCoilChk.Text = "Ro Coil";
            this.RoCoilChk.UseVisualStyleBackColor = true;
            this.RoCoilChk.Visible = false;
            this.RoCoilChk.CheckedChanged += new System.EventHandler(this.RoCoilChk_CheckedChanged);
            // 
            // MeterPointCtrl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(59)))), ((int)(((byte)(94)))), ((int)(((byte)(139)))));
            this.Controls.Add(this.RoCoilChk);
            this.Controls.Add(this.ElementsLayoutPanel);
            this.Controls.Add(this.BadgeBox);
            this.Controls.Add(this.BadgeLabel);
            this.Controls.Add(this.NameBox);
            this.Controls.Add(this.NameLabel);
            this.Name = "MeterPointCtrl";
            this.Size = new System.Drawing.Size(245, 210);
            this.Load += new System.EventHandler(this.MeterPointCtrl_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label NameLabel;
        private System.Windows.Forms.TextBox NameBox;
        private System.Windows.Forms.TextBox BadgeBox;
        private System.Windows.Forms.Label BadgeLabel;
        private System.Windows.Forms.TableLayoutPanel ElementsLayoutPanel;
        private System.Windows.Forms.CheckBox RoCoilChk;
    }
}

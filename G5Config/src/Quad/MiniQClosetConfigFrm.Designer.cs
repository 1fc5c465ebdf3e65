namespace G5Config.Quad
{
    partial class MiniQClosetConfigFrm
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
            this.PropertiesGrid = new System.Windows.Forms.DataGridView();
            this.NameColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ValueColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.StatusLabel = new System.Windows.Forms.Label();
            this.ResetDialsBtn = new System.Windows.Forms.Button();
            this.ResetDemandBtn = new System.Windows.Forms.Button();
            this.WriteBtn = new System.Windows.Forms.Button();
            this.CloseBtn = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.PropertiesGrid)).BeginInit();
            this.SuspendLayout();
            // 
            // PropertiesGrid
            // 
            this.PropertiesGrid.AllowUserToAddRows = false;
            this.PropertiesGrid.AllowUserToDeleteRows = false;
            this.PropertiesGrid.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.PropertiesGrid.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.PropertiesGrid.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.NameColumn,
            this.ValueColumn});
            this.PropertiesGrid.Location = new System.Drawing.Point(12, 12);
            this.PropertiesGrid.Name = "PropertiesGrid";
            this.PropertiesGrid.RowHeadersVisible = false;
            this.PropertiesGrid.Size = new System.Drawing.Size(420, 400);
            this.PropertiesGrid.TabIndex = 0;
            // 
            // NameColumn
            // 
            this.NameColumn.HeaderText = "Setting";
            this.NameColumn.Name = "NameColumn";
            this.NameColumn.ReadOnly = true;
            this.NameColumn.Width = 220;
            // 
            // ValueColumn
            // 
            this.ValueColumn.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.ValueColumn.HeaderText = "Value";
            this.ValueColumn.Name = "ValueColumn";
            // 
            // StatusLabel
            // 
            this.StatusLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.StatusLabel.Location = new System.Drawing.Point(12, 418);
            this.StatusLabel.Name = "StatusLabel";
            this.StatusLabel.Size = new System.Drawing.Size(420, 13);
            this.StatusLabel.TabIndex = 1;
            // 
            // ResetDialsBtn
            // 
            this.ResetDialsBtn.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.ResetDialsBtn.Location = new System.Drawing.Point(12, 438);
            this.ResetDialsBtn.Name = "ResetDialsBtn";
            this.ResetDialsBtn.Size = new System.Drawing.Size(90, 23);
            this.ResetDialsBtn.TabIndex = 2;
            this.ResetDialsBtn.Text = "Reset &Dials";
            this.ResetDialsBtn.UseVisualStyleBackColor = true;
            this.ResetDialsBtn.Click += new System.EventHandler(this.ResetDialsBtn_Click);
            // 
            // ResetDemandBtn
            // 
            this.ResetDemandBtn.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.ResetDemandBtn.Location = new System.Drawing.Point(108, 438);
            this.ResetDemandBtn.Name = "ResetDemandBtn";
            this.ResetDemandBtn.Size = new System.Drawing.Size(90, 23);
            this.ResetDemandBtn.TabIndex = 3;
            this.ResetDemandBtn.Text = "Reset D&emand";
            this.ResetDemandBtn.UseVisualStyleBackColor = true;
            this.ResetDemandBtn.Click += new System.EventHandler(this.ResetDemandBtn_Click);
            // 
            // WriteBtn
            // 
            this.WriteBtn.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.WriteBtn.Location = new System.Drawing.Point(276, 438);
            this.WriteBtn.Name = "WriteBtn";
            this.WriteBtn.Size = new System.Drawing.Size(75, 23);
            this.WriteBtn.TabIndex = 4;
            this.WriteBtn.Text = "&Write";
            this.WriteBtn.UseVisualStyleBackColor = true;
            this.WriteBtn.Click += new System.EventHandler(this.WriteBtn_Click);
            // 
            // CloseBtn
            // 
            this.CloseBtn.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.CloseBtn.Location = new System.Drawing.Point(357, 438);
            this.CloseBtn.Name = "CloseBtn";
            this.CloseBtn.Size = new System.Drawing.Size(75, 23);
            this.CloseBtn.TabIndex = 5;
            this.CloseBtn.Text = "&Close";
            this.CloseBtn.UseVisualStyleBackColor = true;
            this.CloseBtn.Click += new System.EventHandler(this.CloseBtn_Click);
            // 
            // MiniQClosetConfigFrm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.CloseBtn;
            this.ClientSize = new System.Drawing.Size(444, 473);
            this.Controls.Add(this.CloseBtn);
            this.Controls.Add(this.WriteBtn);
            this.Controls.Add(this.ResetDemandBtn);
            this.Controls.Add(this.ResetDialsBtn);
            this.Controls.Add(this.StatusLabel);
            this.Controls.Add(this.PropertiesGrid);
            this.MinimizeBox = false;
            this.Name = "MiniQClosetConfigFrm";
            this.ShowIcon = false;
            this.Text = "G57200 Sub-meter Configuration";
            this.Load += new System.EventHandler(this.MiniQClosetConfigFrm_Load);
            ((System.ComponentModel.ISupportInitialize)(this.PropertiesGrid)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.DataGridView PropertiesGrid;
        private System.Windows.Forms.DataGridViewTextBoxColumn NameColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn ValueColumn;
        private System.Windows.Forms.Label StatusLabel;
        private System.Windows.Forms.Button ResetDialsBtn;
        private System.Windows.Forms.Button ResetDemandBtn;
        private System.Windows.Forms.Button WriteBtn;
        private System.Windows.Forms.Button CloseBtn;
    }
}

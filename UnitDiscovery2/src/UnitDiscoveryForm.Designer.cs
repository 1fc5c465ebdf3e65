namespace UnitDiscovery2
{
    partial class UnitDiscoveryForm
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
            this.UnitsList = new System.Windows.Forms.ListView();
            this.SerialColumn = new System.Windows.Forms.ColumnHeader();
            this.ModelColumn = new System.Windows.Forms.ColumnHeader();
            this.IpColumn = new System.Windows.Forms.ColumnHeader();
            this.MacColumn = new System.Windows.Forms.ColumnHeader();
            this.VersionColumn = new System.Windows.Forms.ColumnHeader();
            this.StatusLabel = new System.Windows.Forms.Label();
            this.SearchBtn = new System.Windows.Forms.Button();
            this.OkBtn = new System.Windows.Forms.Button();
            this.CancelBtn = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // UnitsList
            // 
            this.UnitsList.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.UnitsList.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.SerialColumn,
            this.ModelColumn,
            this.IpColumn,
            this.MacColumn,
            this.VersionColumn});
            this.UnitsList.FullRowSelect = true;
            this.UnitsList.HideSelection = false;
            this.UnitsList.Location = new System.Drawing.Point(12, 12);
            this.UnitsList.MultiSelect = false;
            this.UnitsList.Name = "UnitsList";
            this.UnitsList.Size = new System.Drawing.Size(560, 200);
            this.UnitsList.TabIndex = 0;
            this.UnitsList.UseCompatibleStateImageBehavior = false;
            this.UnitsList.View = System.Windows.Forms.View.Details;
            this.UnitsList.SelectedIndexChanged += new System.EventHandler(this.UnitsList_SelectedIndexChanged);
            this.UnitsList.DoubleClick += new System.EventHandler(this.UnitsList_DoubleClick);
            // 
            // SerialColumn
            // 
            this.SerialColumn.Text = "Serial Number";
            this.SerialColumn.Width = 110;
            // 
            // ModelColumn
            // 
            this.ModelColumn.Text = "Model";
            this.ModelColumn.Width = 110;
            // 
            // IpColumn
            // 
            this.IpColumn.Text = "IP Address";
            this.IpColumn.Width = 110;
            // 
            // MacColumn
            // 
            this.MacColumn.Text = "MAC Address";
            this.MacColumn.Width = 110;
            // 
            // VersionColumn
            // 
            this.VersionColumn.Text = "Version";
            this.VersionColumn.Width = 100;
            // 
            // StatusLabel
            // 
            this.StatusLabel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.StatusLabel.AutoSize = true;
            this.StatusLabel.Location = new System.Drawing.Point(12, 225);
            this.StatusLabel.Name = "StatusLabel";
            this.StatusLabel.Size = new System.Drawing.Size(0, 13);
            this.StatusLabel.TabIndex = 1;
            // 
            // SearchBtn
            // 
            this.SearchBtn.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.SearchBtn.Location = new System.Drawing.Point(335, 220);
            this.SearchBtn.Name = "SearchBtn";
            this.SearchBtn.Size = new System.Drawing.Size(75, 23);
            this.SearchBtn.TabIndex = 2;
            this.SearchBtn.Text = "&Search";
            this.SearchBtn.UseVisualStyleBackColor = true;
            this.SearchBtn.Click += new System.EventHandler(this.SearchBtn_Click);
            // 
            // OkBtn
            // 
            this.OkBtn.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.OkBtn.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.OkBtn.Enabled = false;
            this.OkBtn.Location = new System.Drawing.Point(416, 220);
            this.OkBtn.Name = "OkBtn";
            this.OkBtn.Size = new System.Drawing.Size(75, 23);
            this.OkBtn.TabIndex = 3;
            this.OkBtn.Text = "&Connect";
            this.OkBtn.UseVisualStyleBackColor = true;
            // 
            // CancelBtn
            // 
            this.CancelBtn.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.CancelBtn.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.CancelBtn.Location = new System.Drawing.Point(497, 220);
            this.CancelBtn.Name = "CancelBtn";
            this.CancelBtn.Size = new System.Drawing.Size(75, 23);
            this.CancelBtn.TabIndex = 4;
            this.CancelBtn.Text = "Cancel";
            this.CancelBtn.UseVisualStyleBackColor = true;
            // 
            // UnitDiscoveryForm
            // 
            this.AcceptButton = this.OkBtn;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.CancelBtn;
            this.ClientSize = new System.Drawing.Size(584, 255);
            this.Controls.Add(this.CancelBtn);
            this.Controls.Add(this.OkBtn);
            this.Controls.Add(this.SearchBtn);
            this.Controls.Add(this.StatusLabel);
            this.Controls.Add(this.UnitsList);
            this.MinimizeBox = false;
            this.Name = "UnitDiscoveryForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.Text = "Find Units";
            this.Shown += new System.EventHandler(this.UnitDiscoveryForm_Shown);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.ListView UnitsList;
        private System.Windows.Forms.ColumnHeader SerialColumn;
        private System.Windows.Forms.ColumnHeader ModelColumn;
        private System.Windows.Forms.ColumnHeader IpColumn;
        private System.Windows.Forms.ColumnHeader MacColumn;
        private System.Windows.Forms.ColumnHeader VersionColumn;
        private System.Windows.Forms.Label StatusLabel;
        private System.Windows.Forms.Button SearchBtn;
        private System.Windows.Forms.Button OkBtn;
        private System.Windows.Forms.Button CancelBtn;
    }
}

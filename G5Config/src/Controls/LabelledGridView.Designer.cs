namespace G5Config.Controls
{
    partial class LabelledGridView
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
            this.RegisterGrid = new System.Windows.Forms.DataGridView();
            this.CategoryLabel = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.RegisterGrid)).BeginInit();
            this.SuspendLayout();
            // 
            // RegisterGrid
            // 
            this.RegisterGrid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.RegisterGrid.Location = new System.Drawing.Point(0, 16);
            this.RegisterGrid.Name = "RegisterGrid";
            this.RegisterGrid.Size = new System.Drawing.Size(210, 134);
            this.RegisterGrid.TabIndex = 1;
            // 
            // CategoryLabel
            // 
            this.CategoryLabel.BackColor = System.Drawing.SystemColors.ControlDark;
            this.CategoryLabel.Dock = System.Windows.Forms.DockStyle.Top;
            this.CategoryLabel.Location = new System.Drawing.Point(0, 0);
            this.CategoryLabel.Name = "CategoryLabel";
            this.CategoryLabel.Size = new System.Drawing.Size(210, 16);
            this.CategoryLabel.TabIndex = 0;
            this.CategoryLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // LabelledGridView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.RegisterGrid);
            this.Controls.Add(this.CategoryLabel);
            this.Name = "LabelledGridView";
            this.Size = new System.Drawing.Size(210, 150);
            ((System.ComponentModel.ISupportInitialize)(this.RegisterGrid)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.DataGridView RegisterGrid;
        private System.Windows.Forms.Label CategoryLabel;
    }
}

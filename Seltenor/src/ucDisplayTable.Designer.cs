namespace Seltenor
{
    partial class ucDisplayTable
    {
        private void InitializeComponent()
        {
            this.lvValues = new System.Windows.Forms.ListView();
            this.colTime = new System.Windows.Forms.ColumnHeader();
            this.colValue = new System.Windows.Forms.ColumnHeader();
            this.btnExport = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // lvValues
            // 
            this.lvValues.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lvValues.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.colTime,
            this.colValue});
            this.lvValues.FullRowSelect = true;
            this.lvValues.GridLines = true;
            this.lvValues.Location = new System.Drawing.Point(3, 24);
            this.lvValues.Name = "lvValues";
            this.lvValues.Size = new System.Drawing.Size(492, 272);
            this.lvValues.TabIndex = 2;
            this.lvValues.View = System.Windows.Forms.View.Details;
            // 
            // colTime
            // 
            this.colTime.Text = "Time";
            this.colTime.Width = 180;
            // 
            // colValue
            // 
            this.colValue.Text = "Temperature";
            this.colValue.Width = 120;
            // 
            // btnExport
            // 
            this.btnExport.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnExport.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnExport.Location = new System.Drawing.Point(361, 1);
            this.btnExport.Name = "btnExport";
            this.btnExport.Size = new System.Drawing.Size(76, 22);
            this.btnExport.TabIndex = 3;
            this.btnExport.Text = "Export";
            this.btnExport.UseVisualStyleBackColor = true;
            this.btnExport.Click += new System.EventHandler(this.btnExport_Click);
            // 
            // ucDisplayTable
            // 
            this.Controls.Add(this.lvValues);
            this.Controls.Add(this.btnExport);
            this.Name = "ucDisplayTable";
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.ListView lvValues;
        private System.Windows.Forms.ColumnHeader colTime;
        private System.Windows.Forms.ColumnHeader colValue;
        private System.Windows.Forms.Button btnExport;
    }
}

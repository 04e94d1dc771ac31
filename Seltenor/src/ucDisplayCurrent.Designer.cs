namespace Seltenor
{
    partial class ucDisplayCurrent
    {
        private void InitializeComponent()
        {
            this.lblDisplayNumber = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // lblDisplayNumber
            // 
            this.lblDisplayNumber.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lblDisplayNumber.Font = new System.Drawing.Font(System.Drawing.FontFamily.GenericSansSerif, 48F, System.Drawing.FontStyle.Bold);
            this.lblDisplayNumber.ForeColor = System.Drawing.Color.Navy;
            this.lblDisplayNumber.Location = new System.Drawing.Point(3, 24);
            this.lblDisplayNumber.Name = "lblDisplayNumber";
            this.lblDisplayNumber.Size = new System.Drawing.Size(492, 272);
            this.lblDisplayNumber.TabIndex = 2;
            this.lblDisplayNumber.Text = "----.-";
            this.lblDisplayNumber.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // ucDisplayCurrent
            // 
            this.Controls.Add(this.lblDisplayNumber);
            this.Name = "ucDisplayCurrent";
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.Label lblDisplayNumber;
    }
}

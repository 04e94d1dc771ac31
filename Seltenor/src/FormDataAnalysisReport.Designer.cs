namespace Seltenor
{
    partial class FormDataAnalysisReport
    {
        private System.ComponentModel.IContainer components = null;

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
            this.lblLevel1Caption = new System.Windows.Forms.Label();
            this.lblLevel1 = new System.Windows.Forms.Label();
            this.lblLevel2Caption = new System.Windows.Forms.Label();
            this.lblLevel2 = new System.Windows.Forms.Label();
            this.lblTestPointCaption = new System.Windows.Forms.Label();
            this.lblTestPoint = new System.Windows.Forms.Label();
            this.chkDateRange = new System.Windows.Forms.CheckBox();
            this.dtpStart = new System.Windows.Forms.DateTimePicker();
            this.label1 = new System.Windows.Forms.Label();
            this.dtpEnd = new System.Windows.Forms.DateTimePicker();
            this.btnRefresh = new System.Windows.Forms.Button();
            this.lblCoverTitle = new System.Windows.Forms.Label();
            this.txtCoverTitle = new System.Windows.Forms.TextBox();
            this.lblCoverSubtitle = new System.Windows.Forms.Label();
            this.txtCoverSubtitle = new System.Windows.Forms.TextBox();
            this.lblCoverAuthor = new System.Windows.Forms.Label();
            this.txtCoverAuthor = new System.Windows.Forms.TextBox();
            this.lblCoverImage = new System.Windows.Forms.Label();
            this.txtCoverImage = new System.Windows.Forms.TextBox();
            this.btnBrowse = new System.Windows.Forms.Button();
            this.chkSummary = new System.Windows.Forms.CheckBox();
            this.txtSummary = new System.Windows.Forms.TextBox();
            this.chkTable = new System.Windows.Forms.CheckBox();
            this.chkGraph = new System.Windows.Forms.CheckBox();
            this.chkNote = new System.Windows.Forms.CheckBox();
            this.txtNote = new System.Windows.Forms.TextBox();
            this.chkOther = new System.Windows.Forms.CheckBox();
            this.txtOther = new System.Windows.Forms.TextBox();
            this.btnExport = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.dgData = new System.Windows.Forms.DataGridView();
            this.colTestPointID = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colImportDate = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colTakeTime = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colDispTemperature = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colDispEmissivity = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.chartData = new Xceed.Chart.ChartControl();
            this.gbCover = new System.Windows.Forms.GroupBox();
            ((System.ComponentModel.ISupportInitialize)(this.dgData)).BeginInit();
            this.gbCover.SuspendLayout();
            this.SuspendLayout();
            // 
            // lblLevel1Caption
            // 
            this.lblLevel1Caption.AutoSize = true;
            this.lblLevel1Caption.Location = new System.Drawing.Point(12, 14);
            this.lblLevel1Caption.Name = "lblLevel1Caption";
            this.lblLevel1Caption.Size = new System.Drawing.Size(50, 14);
            this.lblLevel1Caption.TabIndex = 0;
            this.lblLevel1Caption.Text = "Level 1";
            // 
            // lblLevel1
            // 
            this.lblLevel1.AutoSize = true;
            this.lblLevel1.Location = new System.Drawing.Point(80, 14);
            this.lblLevel1.Name = "lblLevel1";
            this.lblLevel1.Size = new System.Drawing.Size(50, 14);
            this.lblLevel1.TabIndex = 1;
            this.lblLevel1.Text = "";
            // 
            // lblLevel2Caption
            // 
            this.lblLevel2Caption.AutoSize = true;
            this.lblLevel2Caption.Location = new System.Drawing.Point(190, 14);
            this.lblLevel2Caption.Name = "lblLevel2Caption";
            this.lblLevel2Caption.Size = new System.Drawing.Size(50, 14);
            this.lblLevel2Caption.TabIndex = 2;
            this.lblLevel2Caption.Text = "Level 2";
            // 
            // lblLevel2
            // 
            this.lblLevel2.AutoSize = true;
            this.lblLevel2.Location = new System.Drawing.Point(258, 14);
            this.lblLevel2.Name = "lblLevel2";
            this.lblLevel2.Size = new System.Drawing.Size(50, 14);
            this.lblLevel2.TabIndex = 3;
            this.lblLevel2.Text = "";
            // 
            // lblTestPointCaption
            // 
            this.lblTestPointCaption.AutoSize = true;
            this.lblTestPointCaption.Location = new System.Drawing.Point(368, 14);
            this.lblTestPointCaption.Name = "lblTestPointCaption";
            this.lblTestPointCaption.Size = new System.Drawing.Size(60, 14);
            this.lblTestPointCaption.TabIndex = 4;
            this.lblTestPointCaption.Text = "Test Point";
            // 
            // lblTestPoint
            // 
            this.lblTestPoint.AutoSize = true;
            this.lblTestPoint.Location = new System.Drawing.Point(486, 14);
            this.lblTestPoint.Name = "lblTestPoint";
            this.lblTestPoint.Size = new System.Drawing.Size(30, 14);
            this.lblTestPoint.TabIndex = 5;
            this.lblTestPoint.Text = "";
            // 
            // chkDateRange
            // 
            this.chkDateRange.AutoSize = true;
            this.chkDateRange.Location = new System.Drawing.Point(12, 43);
            this.chkDateRange.Name = "chkDateRange";
            this.chkDateRange.Size = new System.Drawing.Size(60, 18);
            this.chkDateRange.TabIndex = 6;
            this.chkDateRange.Text = "From";
            this.chkDateRange.UseVisualStyleBackColor = true;
            this.chkDateRange.CheckedChanged += new System.EventHandler(this.chkDateRange_CheckedChanged);
            // 
            // dtpStart
            // 
            this.dtpStart.Enabled = false;
            this.dtpStart.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.dtpStart.Location = new System.Drawing.Point(90, 41);
            this.dtpStart.Name = "dtpStart";
            this.dtpStart.Size = new System.Drawing.Size(120, 20);
            this.dtpStart.TabIndex = 7;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(216, 45);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(10, 14);
            this.label1.TabIndex = 8;
            this.label1.Text = "-";
            // 
            // dtpEnd
            // 
            this.dtpEnd.Enabled = false;
            this.dtpEnd.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.dtpEnd.Location = new System.Drawing.Point(232, 41);
            this.dtpEnd.Name = "dtpEnd";
            this.dtpEnd.Size = new System.Drawing.Size(120, 20);
            this.dtpEnd.TabIndex = 9;
            // 
            // btnRefresh
            // 
            this.btnRefresh.Location = new System.Drawing.Point(366, 37);
            this.btnRefresh.Name = "btnRefresh";
            this.btnRefresh.Size = new System.Drawing.Size(97, 27);
            this.btnRefresh.TabIndex = 10;
            this.btnRefresh.Text = "Refresh";
            this.btnRefresh.UseVisualStyleBackColor = true;
            this.btnRefresh.Click += new System.EventHandler(this.btnRefresh_Click);
            // 
            // dgData
            // 
            this.dgData.AllowUserToAddRows = false;
            this.dgData.AllowUserToDeleteRows = false;
            this.dgData.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.dgData.BackgroundColor = System.Drawing.SystemColors.Window;
            this.dgData.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgData.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.colTestPointID,
            this.colImportDate,
            this.colTakeTime,
            this.colDispTemperature,
            this.colDispEmissivity});
            this.dgData.Location = new System.Drawing.Point(12, 72);
            this.dgData.Name = "dgData";
            this.dgData.ReadOnly = true;
            this.dgData.RowHeadersVisible = false;
            this.dgData.Size = new System.Drawing.Size(560, 220);
            this.dgData.TabIndex = 11;
            // 
            // colTestPointID
            // 
            this.colTestPointID.DataPropertyName = "TestPointID";
            this.colTestPointID.FillWeight = 60F;
            this.colTestPointID.HeaderText = "Test Point";
            this.colTestPointID.Name = "colTestPointID";
            this.colTestPointID.ReadOnly = true;
            // 
            // colImportDate
            // 
            this.colImportDate.DataPropertyName = "ImportDate";
            this.colImportDate.FillWeight = 120F;
            this.colImportDate.HeaderText = "Import Date";
            this.colImportDate.Name = "colImportDate";
            this.colImportDate.ReadOnly = true;
            // 
            // colTakeTime
            // 
            this.colTakeTime.DataPropertyName = "TakeTime";
            this.colTakeTime.FillWeight = 120F;
            this.colTakeTime.HeaderText = "Read Date";
            this.colTakeTime.Name = "colTakeTime";
            this.colTakeTime.ReadOnly = true;
            // 
            // colDispTemperature
            // 
            this.colDispTemperature.DataPropertyName = "DispTemperature";
            this.colDispTemperature.FillWeight = 90F;
            this.colDispTemperature.HeaderText = "Temperature";
            this.colDispTemperature.Name = "colDispTemperature";
            this.colDispTemperature.ReadOnly = true;
            // 
            // colDispEmissivity
            // 
            this.colDispEmissivity.DataPropertyName = "DispEmissivity";
            this.colDispEmissivity.FillWeight = 70F;
            this.colDispEmissivity.HeaderText = "Emissivity";
            this.colDispEmissivity.Name = "colDispEmissivity";
            this.colDispEmissivity.ReadOnly = true;
            // 
            // chartData
            // 
            this.chartData.BackColor = System.Drawing.Color.White;
            this.chartData.Location = new System.Drawing.Point(12, 300);
            this.chartData.Name = "chartData";
            this.chartData.Size = new System.Drawing.Size(560, 308);
            this.chartData.TabIndex = 12;
            // 
            // gbCover
            // 
            this.gbCover.Controls.Add(this.btnBrowse);
            this.gbCover.Controls.Add(this.txtCoverImage);
            this.gbCover.Controls.Add(this.lblCoverImage);
            this.gbCover.Controls.Add(this.txtCoverAuthor);
            this.gbCover.Controls.Add(this.lblCoverAuthor);
            this.gbCover.Controls.Add(this.txtCoverSubtitle);
            this.gbCover.Controls.Add(this.lblCoverSubtitle);
            this.gbCover.Controls.Add(this.txtCoverTitle);
            this.gbCover.Controls.Add(this.lblCoverTitle);
            this.gbCover.Location = new System.Drawing.Point(590, 8);
            this.gbCover.Name = "gbCover";
            this.gbCover.Size = new System.Drawing.Size(338, 172);
            this.gbCover.TabIndex = 22;
            this.gbCover.TabStop = false;
            this.gbCover.Text = "Cover";
            // 
            // lblCoverTitle
            // 
            this.lblCoverTitle.AutoSize = true;
            this.lblCoverTitle.Location = new System.Drawing.Point(10, 24);
            this.lblCoverTitle.Name = "lblCoverTitle";
            this.lblCoverTitle.Size = new System.Drawing.Size(30, 14);
            this.lblCoverTitle.TabIndex = 13;
            this.lblCoverTitle.Text = "Title";
            // 
            // txtCoverTitle
            // 
            this.txtCoverTitle.Location = new System.Drawing.Point(100, 20);
            this.txtCoverTitle.Name = "txtCoverTitle";
            this.txtCoverTitle.Size = new System.Drawing.Size(225, 20);
            this.txtCoverTitle.TabIndex = 14;
            // 
            // lblCoverSubtitle
            // 
            this.lblCoverSubtitle.AutoSize = true;
            this.lblCoverSubtitle.Location = new System.Drawing.Point(10, 54);
            this.lblCoverSubtitle.Name = "lblCoverSubtitle";
            this.lblCoverSubtitle.Size = new System.Drawing.Size(50, 14);
            this.lblCoverSubtitle.TabIndex = 15;
            this.lblCoverSubtitle.Text = "Subtitle";
            // 
            // txtCoverSubtitle
            // 
            this.txtCoverSubtitle.Location = new System.Drawing.Point(100, 50);
            this.txtCoverSubtitle.Name = "txtCoverSubtitle";
            this.txtCoverSubtitle.Size = new System.Drawing.Size(225, 20);
            this.txtCoverSubtitle.TabIndex = 16;
            // 
            // lblCoverAuthor
            // 
            this.lblCoverAuthor.AutoSize = true;
            this.lblCoverAuthor.Location = new System.Drawing.Point(10, 84);
            this.lblCoverAuthor.Name = "lblCoverAuthor";
            this.lblCoverAuthor.Size = new System.Drawing.Size(40, 14);
            this.lblCoverAuthor.TabIndex = 17;
            this.lblCoverAuthor.Text = "Author";
            // 
            // txtCoverAuthor
            // 
            this.txtCoverAuthor.Location = new System.Drawing.Point(100, 80);
            this.txtCoverAuthor.Name = "txtCoverAuthor";
            this.txtCoverAuthor.Size = new System.Drawing.Size(225, 20);
            this.txtCoverAuthor.TabIndex = 18;
            // 
            // lblCoverImage
            // 
            this.lblCoverImage.AutoSize = true;
            this.lblCoverImage.Location = new System.Drawing.Point(10, 114);
            this.lblCoverImage.Name = "lblCoverImage";
            this.lblCoverImage.Size = new System.Drawing.Size(70, 14);
            this.lblCoverImage.TabIndex = 19;
            this.lblCoverImage.Text = "Cover Image";
            // 
            // txtCoverImage
            // 
            this.txtCoverImage.Location = new System.Drawing.Point(100, 110);
            this.txtCoverImage.Name = "txtCoverImage";
            this.txtCoverImage.Size = new System.Drawing.Size(147, 20);
            this.txtCoverImage.TabIndex = 20;
            // 
            // btnBrowse
            // 
            this.btnBrowse.Location = new System.Drawing.Point(253, 107);
            this.btnBrowse.Name = "btnBrowse";
            this.btnBrowse.Size = new System.Drawing.Size(72, 26);
            this.btnBrowse.TabIndex = 21;
            this.btnBrowse.Text = "Browse...";
            this.btnBrowse.UseVisualStyleBackColor = true;
            this.btnBrowse.Click += new System.EventHandler(this.btnBrowse_Click);
            // 
            // chkSummary
            // 
            this.chkSummary.AutoSize = true;
            this.chkSummary.Location = new System.Drawing.Point(590, 190);
            this.chkSummary.Name = "chkSummary";
            this.chkSummary.Size = new System.Drawing.Size(80, 18);
            this.chkSummary.TabIndex = 23;
            this.chkSummary.Text = "Summary";
            this.chkSummary.UseVisualStyleBackColor = true;
            // 
            // txtSummary
            // 
            this.txtSummary.Location = new System.Drawing.Point(590, 212);
            this.txtSummary.Multiline = true;
            this.txtSummary.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.txtSummary.Name = "txtSummary";
            this.txtSummary.Size = new System.Drawing.Size(338, 56);
            this.txtSummary.TabIndex = 24;
            // 
            // chkTable
            // 
            this.chkTable.AutoSize = true;
            this.chkTable.Checked = true;
            this.chkTable.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkTable.Location = new System.Drawing.Point(590, 278);
            this.chkTable.Name = "chkTable";
            this.chkTable.Size = new System.Drawing.Size(60, 18);
            this.chkTable.TabIndex = 25;
            this.chkTable.Text = "Table";
            this.chkTable.UseVisualStyleBackColor = true;
            // 
            // chkGraph
            // 
            this.chkGraph.AutoSize = true;
            this.chkGraph.Checked = true;
            this.chkGraph.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkGraph.Location = new System.Drawing.Point(700, 278);
            this.chkGraph.Name = "chkGraph";
            this.chkGraph.Size = new System.Drawing.Size(60, 18);
            this.chkGraph.TabIndex = 26;
            this.chkGraph.Text = "Graph";
            this.chkGraph.UseVisualStyleBackColor = true;
            // 
            // chkNote
            // 
            this.chkNote.AutoSize = true;
            this.chkNote.Location = new System.Drawing.Point(590, 304);
            this.chkNote.Name = "chkNote";
            this.chkNote.Size = new System.Drawing.Size(60, 18);
            this.chkNote.TabIndex = 27;
            this.chkNote.Text = "Note";
            this.chkNote.UseVisualStyleBackColor = true;
            // 
            // txtNote
            // 
            this.txtNote.Location = new System.Drawing.Point(590, 326);
            this.txtNote.Multiline = true;
            this.txtNote.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.txtNote.Name = "txtNote";
            this.txtNote.Size = new System.Drawing.Size(338, 56);
            this.txtNote.TabIndex = 28;
            // 
            // chkOther
            // 
            this.chkOther.AutoSize = true;
            this.chkOther.Location = new System.Drawing.Point(590, 392);
            this.chkOther.Name = "chkOther";
            this.chkOther.Size = new System.Drawing.Size(60, 18);
            this.chkOther.TabIndex = 29;
            this.chkOther.Text = "Other";
            this.chkOther.UseVisualStyleBackColor = true;
            // 
            // txtOther
            // 
            this.txtOther.Location = new System.Drawing.Point(590, 414);
            this.txtOther.Multiline = true;
            this.txtOther.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.txtOther.Name = "txtOther";
            this.txtOther.Size = new System.Drawing.Size(338, 56);
            this.txtOther.TabIndex = 30;
            // 
            // btnExport
            // 
            this.btnExport.BackColor = System.Drawing.Color.FromArgb(236, 183, 17);
            this.btnExport.Location = new System.Drawing.Point(640, 572);
            this.btnExport.Name = "btnExport";
            this.btnExport.Size = new System.Drawing.Size(126, 29);
            this.btnExport.TabIndex = 31;
            this.btnExport.Text = "Export PDF";
            this.btnExport.UseVisualStyleBackColor = false;
            this.btnExport.Click += new System.EventHandler(this.btnExport_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(790, 572);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(126, 29);
            this.btnCancel.TabIndex = 32;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // FormDataAnalysisReport
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 14F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(940, 616);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnExport);
            this.Controls.Add(this.txtOther);
            this.Controls.Add(this.chkOther);
            this.Controls.Add(this.txtNote);
            this.Controls.Add(this.chkNote);
            this.Controls.Add(this.chkGraph);
            this.Controls.Add(this.chkTable);
            this.Controls.Add(this.txtSummary);
            this.Controls.Add(this.chkSummary);
            this.Controls.Add(this.gbCover);
            this.Controls.Add(this.chartData);
            this.Controls.Add(this.dgData);
            this.Controls.Add(this.btnRefresh);
            this.Controls.Add(this.dtpEnd);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.dtpStart);
            this.Controls.Add(this.chkDateRange);
            this.Controls.Add(this.lblTestPoint);
            this.Controls.Add(this.lblTestPointCaption);
            this.Controls.Add(this.lblLevel2);
            this.Controls.Add(this.lblLevel2Caption);
            this.Controls.Add(this.lblLevel1);
            this.Controls.Add(this.lblLevel1Caption);
            this.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(178)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormDataAnalysisReport";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Data Analysis Report";
            this.Load += new System.EventHandler(this.FormDataAnalysisReport_Load);
            ((System.ComponentModel.ISupportInitialize)(this.dgData)).EndInit();
            this.gbCover.ResumeLayout(false);
            this.gbCover.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Label lblLevel1Caption;
        private System.Windows.Forms.Label lblLevel1;
        private System.Windows.Forms.Label lblLevel2Caption;
        private System.Windows.Forms.Label lblLevel2;
        private System.Windows.Forms.Label lblTestPointCaption;
        private System.Windows.Forms.Label lblTestPoint;
        private System.Windows.Forms.CheckBox chkDateRange;
        private System.Windows.Forms.DateTimePicker dtpStart;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.DateTimePicker dtpEnd;
        private System.Windows.Forms.Button btnRefresh;
        private System.Windows.Forms.Label lblCoverTitle;
        private System.Windows.Forms.TextBox txtCoverTitle;
        private System.Windows.Forms.Label lblCoverSubtitle;
        private System.Windows.Forms.TextBox txtCoverSubtitle;
        private System.Windows.Forms.Label lblCoverAuthor;
        private System.Windows.Forms.TextBox txtCoverAuthor;
        private System.Windows.Forms.Label lblCoverImage;
        private System.Windows.Forms.TextBox txtCoverImage;
        private System.Windows.Forms.Button btnBrowse;
        private System.Windows.Forms.CheckBox chkSummary;
        private System.Windows.Forms.TextBox txtSummary;
        private System.Windows.Forms.CheckBox chkTable;
        private System.Windows.Forms.CheckBox chkGraph;
        private System.Windows.Forms.CheckBox chkNote;
        private System.Windows.Forms.TextBox txtNote;
        private System.Windows.Forms.CheckBox chkOther;
        private System.Windows.Forms.TextBox txtOther;
        private System.Windows.Forms.Button btnExport;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.DataGridView dgData;
        private System.Windows.Forms.DataGridViewTextBoxColumn colTestPointID;
        private System.Windows.Forms.DataGridViewTextBoxColumn colImportDate;
        private System.Windows.Forms.DataGridViewTextBoxColumn colTakeTime;
        private System.Windows.Forms.DataGridViewTextBoxColumn colDispTemperature;
        private System.Windows.Forms.DataGridViewTextBoxColumn colDispEmissivity;
        private Xceed.Chart.ChartControl chartData;
        private System.Windows.Forms.GroupBox gbCover;
    }
}

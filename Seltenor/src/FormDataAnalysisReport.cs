/*
 * The analysis report of a local profile (ReportType.PROFILES: every test point's readings) or of
 * one of its test points (ReportType.TESTPOINT). It lists the readings, optionally only those taken
 * between two dates, charts their temperatures against the time they were taken, and writes the
 * PDF report through PDFHelper: the cover, the chosen sections, the profile's info and the table.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Windows.Forms;
using Seltenor.DB;
using Seltenor.Helper;
using Xceed.Chart.Core;

namespace Seltenor
{
    public partial class FormDataAnalysisReport : Form
    {
        /// <summary>
        /// Colors for the chart lines, assigned in the order test points first appear in the data.
        /// The n-th test point gets lineColors[n % 8], so the ninth test point's line is Navy
        /// again.
        /// </summary>
        private static readonly Color[] lineColors = { Color.Navy, Color.Red, Color.Green, Color.DarkOrange, Color.Purple, Color.Teal, Color.Brown, Color.Black };

        /// <summary>
        /// The readings from the last LoadData call. The grid, the chart, the initial date range
        /// and the PDF table all read this table, and it is null until the first load.
        /// </summary>
        private DataTable data;

        /// <summary>
        /// The Load handler reads these properties, so they are set before the form is shown.
        /// TESTPOINT selects one test point's readings; any other value selects the whole
        /// profile's.
        /// </summary>
        public ReportType ShowReportType { get; set; }
        public string ProfileLevel1 { get; set; }
        public string ProfileLevel2 { get; set; }
        public int TestPointAmount { get; set; }
        /// <summary>
        /// Only TESTPOINT reports use this in the query and the chart, and only profile reports
        /// show TestPointAmount. WriteReport passes both to PDFHelper whatever the report type.
        /// </summary>
        public int TestPointID { get; set; }

        public FormDataAnalysisReport()
        {
            InitializeComponent();
            // Only the columns defined for the grid are shown; none are created from the bound
            // table's columns.
            dgData.AutoGenerateColumns = false;
            // Replaces the designer texts with localized strings from Program.RM.
            SwitchLanguage();
        }

        private void FormDataAnalysisReport_Load(object sender, EventArgs e)
        {
            lblLevel1.Text = ProfileLevel1;
            lblLevel2.Text = ProfileLevel2;
            if (ShowReportType == ReportType.TESTPOINT)
            {
                lblTestPointCaption.Text = Program.RM.GetString("g122");
                lblTestPoint.Text = TestPointID.ToString();
                // Every row belongs to the same test point here, so the column would repeat one
                // value.
                colTestPointID.Visible = false;
            }
            else
            {
                lblTestPointCaption.Text = Program.RM.GetString("g123");
                lblTestPoint.Text = TestPointAmount.ToString();
            }
            // The form's caption was set by SwitchLanguage in the constructor, so the default
            // cover title is the localized form title.
            txtCoverTitle.Text = this.Text;
            txtCoverSubtitle.Text = ProfileLevel1 + " " + ProfileLevel2;

            // The first load uses the pickers' initial values if the range is already checked. The
            // pickers are moved to the data's span only after the load, and this code does not
            // reload after moving them.
            LoadData();
            // The date range starts as the span of all the readings.
            if (data != null && data.Rows.Count > 0)
            {
                // The Min and Max aggregates run over the TakeTime column of the rows just loaded.
                // When a range was applied, the span is only that of the rows inside it.
                dtpStart.Value = Convert.ToDateTime(data.Compute("Min(TakeTime)", ""));
                dtpEnd.Value = Convert.ToDateTime(data.Compute("Max(TakeTime)", ""));
            }
        }

        /// <summary>
        /// Reads the readings of the profile or the test point, all of them or those taken from the
        /// start date's first second to the end date's last one, into the grid and the chart.
        /// </summary>
        private void LoadData()
        {
            // The time of day in the pickers is ignored. The end becomes the end day's 23:59:59,
            // so readings taken at any time on the end day are included.
            DateTime start = dtpStart.Value.Date;
            DateTime end = dtpEnd.Value.Date.AddDays(1).AddSeconds(-1);
            if (ShowReportType == ReportType.TESTPOINT)
            {
                data = chkDateRange.Checked
                    ? SQLiteHelper.ReturnAnalysisTestPointValue(ProfileLevel1, ProfileLevel2, TestPointID, start, end)
                    : SQLiteHelper.ReturnAnalysisTestPointValue(ProfileLevel1, ProfileLevel2, TestPointID);
            }
            else
            {
                data = chkDateRange.Checked
                    ? SQLiteHelper.ReturnAnalysisProfileValue(ProfileLevel1, ProfileLevel2, start, end)
                    : SQLiteHelper.ReturnAnalysisProfileValue(ProfileLevel1, ProfileLevel2);
            }
            // Rebinding replaces whatever table the grid showed before.
            dgData.DataSource = data;
            UpdateChart();
        }

        /// <summary>
        /// One line a test point: the temperature against the time the reading was taken.
        /// </summary>
        private void UpdateChart()
        {
            // The axis settings are reapplied on every call. Hiding the depth axis leaves a flat
            // two-dimensional chart.
            Chart c = chartData.Charts[0];
            c.Axis(StandardAxis.Depth).Visible = false;
            c.Axis(StandardAxis.PrimaryX).ScaleMode = AxisScaleMode.DateTime;
            c.Axis(StandardAxis.PrimaryX).MajorGridLine.Pattern = Xceed.Chart.GraphicsCore.LinePattern.Dot;
            c.Axis(StandardAxis.PrimaryX).ValueFormatting.Format = Xceed.Chart.Utilities.ValueFormat.Custom;
            c.Axis(StandardAxis.PrimaryX).ValueFormatting.CustomFormat = "yyyy-MM-dd HH:mm";
            c.Axis(StandardAxis.PrimaryY).ScaleMode = AxisScaleMode.Numeric;
            c.Axis(StandardAxis.PrimaryY).MajorGridLine.Pattern = Xceed.Chart.GraphicsCore.LinePattern.Dot;
            // The old series are removed first, so a reload does not stack new lines on top of
            // earlier ones.
            c.Series.Clear();

            // Maps each test point to its line, so rows arriving in any order still join their own
            // test point's line.
            Dictionary<int, LineSeries> lines = new Dictionary<int, LineSeries>();
            if (data != null)
            {
                foreach (DataRow row in data.Rows)
                {
                    // In a TESTPOINT report the row's TestPointID column is not read, and every
                    // row goes to a single line.
                    int testPoint = ShowReportType == ReportType.TESTPOINT ? TestPointID : Convert.ToInt32(row["TestPointID"]);
                    LineSeries line;
                    if (!lines.TryGetValue(testPoint, out line))
                    {
                        line = (LineSeries)c.Series.Add(SeriesType.Line);
                        line.Name = Program.RM.GetString("g122") + " " + testPoint;
                        line.Legend.Mode = SeriesLegendMode.SeriesLogic;
                        // lines.Count is read before this line is added, so it is the new line's
                        // zero-based index.
                        line.LineBorder.Color = lineColors[lines.Count % lineColors.Length];
                        line.Markers.Border.Color = line.LineBorder.Color;
                        line.Markers.Style = PointStyle.Circle;
                        line.UseXValues = true;
                        lines.Add(testPoint, line);
                    }
                    line.Values.Add(row["Temperature"]);
                    // The values are given as OLE Automation dates (days as doubles), matching the
                    // DateTime scale set on the x axis above.
                    line.XValues.Add(Convert.ToDateTime(row["TakeTime"]).ToOADate());
                }
            }
            chartData.Refresh();
        }

        /// <summary>
        /// Writes the PDF report: the chart is saved as an image under Program.AppDataPath for the
        /// graph section, and the table section holds the readings listed.
        /// </summary>
        internal void WriteReport(string fileName)
        {
            // The image path is fixed, so each export overwrites the previous image.
            string graphPath = Path.Combine(Program.AppDataPath, "AnalysisGraph.png");
            using (Bitmap bitmap = new Bitmap(chartData.Width, chartData.Height))
            {
                // The chart is captured at its current size on screen.
                chartData.DrawToBitmap(bitmap, new Rectangle(0, 0, bitmap.Width, bitmap.Height));
                bitmap.Save(graphPath, ImageFormat.Png);
            }

            // PDFHelper calls the report of a whole profile MODEL.
            PDFHelper.ThisReportType = ShowReportType == ReportType.PROFILES ? ReportType.MODEL : ShowReportType;
            PDFHelper.CoverMainTitle = txtCoverTitle.Text;
            // An empty subtitle or author becomes null, while the title and image path are passed
            // exactly as typed, even when empty.
            PDFHelper.CoverSubTitle = txtCoverSubtitle.Text.Length > 0 ? txtCoverSubtitle.Text : null;
            PDFHelper.CoverAuthor = txtCoverAuthor.Text.Length > 0 ? txtCoverAuthor.Text : null;
            PDFHelper.CoverImagePath = txtCoverImage.Text;
            PDFHelper.PrintSummary = chkSummary.Checked;
            PDFHelper.SummaryInfo = txtSummary.Text;
            // With no data loaded the table section is switched off, while TableInfo is still set
            // to null.
            PDFHelper.PrintTable = chkTable.Checked && data != null;
            PDFHelper.TableInfo = data;
            PDFHelper.PrintGraph = chkGraph.Checked;
            PDFHelper.GraphPath = graphPath;
            PDFHelper.PrintNote = chkNote.Checked;
            PDFHelper.NoteInfo = txtNote.Text;
            PDFHelper.PrintOther = chkOther.Checked;
            PDFHelper.OtherInfo = txtOther.Text;
            PDFHelper.Level1 = ProfileLevel1;
            PDFHelper.Level2 = ProfileLevel2;
            PDFHelper.TestPointNumber = TestPointID;
            PDFHelper.TestPointAmount = TestPointAmount;
            PDFHelper.CreateDocument(fileName);
        }

        private void chkDateRange_CheckedChanged(object sender, EventArgs e)
        {
            // Toggling the range reloads at once. The pickers accept input only while the range
            // applies.
            dtpStart.Enabled = chkDateRange.Checked;
            dtpEnd.Enabled = chkDateRange.Checked;
            LoadData();
        }

        private void btnRefresh_Click(object sender, EventArgs e)
        {
            // Changing the dates alone does not reload; this button or toggling the range applies
            // them.
            LoadData();
        }

        private void btnBrowse_Click(object sender, EventArgs e)
        {
            OpenFileDialog ofd = new OpenFileDialog();
            ofd.Filter = "Image|*.png;*.jpg;*.jpeg;*.gif;*.bmp";
            if (ofd.ShowDialog() == DialogResult.OK)
            {
                // Only the path is kept here; the image file is read when the report is written.
                txtCoverImage.Text = ofd.FileName;
            }
        }

        private void btnExport_Click(object sender, EventArgs e)
        {
            SaveFileDialog sfd = new SaveFileDialog();
            sfd.Filter = "PDF|*.pdf";
            // The suggested file name joins the two profile levels with a hyphen.
            sfd.FileName = ProfileLevel1 + "-" + ProfileLevel2 + ".pdf";
            if (sfd.ShowDialog() == DialogResult.OK)
            {
                // An exception thrown while writing escapes this handler to Program's
                // ThreadException handler, and the folder is then not opened.
                WriteReport(sfd.FileName);
                // Opens the folder of the report, as the program's exports do.
                System.Diagnostics.Process.Start(Path.GetDirectoryName(sfd.FileName));
            }
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Runs only from the constructor, so the texts come from the string table Program.RM holds
        /// when the form is created.
        /// </summary>
        private void SwitchLanguage()
        {
            this.Text = Program.RM.GetString("g030");
            this.lblLevel1Caption.Text = Program.RM.GetString("g062");
            this.lblLevel2Caption.Text = Program.RM.GetString("g064");
            this.chkDateRange.Text = Program.RM.GetString("g051");
            this.btnRefresh.Text = Program.RM.GetString("g099");
            this.colTestPointID.HeaderText = Program.RM.GetString("g122");
            this.colImportDate.HeaderText = Program.RM.GetString("g057");
            this.colTakeTime.HeaderText = Program.RM.GetString("g094");
            this.colDispTemperature.HeaderText = Program.RM.GetString("g121");
            this.colDispEmissivity.HeaderText = Program.RM.GetString("g044");
            this.gbCover.Text = Program.RM.GetString("g024");
            this.lblCoverTitle.Text = Program.RM.GetString("g105");
            this.lblCoverSubtitle.Text = Program.RM.GetString("g102");
            this.lblCoverAuthor.Text = Program.RM.GetString("g009");
            this.lblCoverImage.Text = Program.RM.GetString("g025");
            this.btnBrowse.Text = Program.RM.GetString("g016");
            this.chkSummary.Text = Program.RM.GetString("g119");
            this.chkTable.Text = Program.RM.GetString("g120");
            this.chkGraph.Text = Program.RM.GetString("g052");
            this.chkNote.Text = Program.RM.GetString("g079");
            this.chkOther.Text = Program.RM.GetString("g081");
            this.btnExport.Text = Program.RM.GetString("g050");
            this.btnCancel.Text = Program.RM.GetString("g017");
        }
    }
}

/*
 * Checks the analysis report that the local profile tree opens, by writing it to PDF and reading
 * the text back. The constructor stores two profiles under one random level-1 name and level-2
 * "R01", one for each import date, each with two test points. It then opens the window on the
 * profile tab and expands the tree down to the R01 node. Report drives the report dialog through a
 * timer and the reflected click handler. PdfText turns the written file into lines of text for the
 * tests to search. Dispose deletes the profile keyed by the R01 node and disposes the window.
 */
extern alias lgpl;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using System.Windows.Forms;
using DevComponents.AdvTree;
using DevComponents.DotNetBar;
using Seltenor.DB;
using Seltenor.Helper;
using Xunit;
using static Seltenor.Tests.TestHelpers;
using PdfName = lgpl::iTextSharp.text.pdf.PdfName;
using PdfReader = lgpl::iTextSharp.text.pdf.PdfReader;
using PrStream = lgpl::iTextSharp.text.pdf.PrStream;

namespace Seltenor.Tests
{
    /// <summary>
    /// The analysis report as the local profile tree opens it: a profile's and a test point's report
    /// written to PDF and read back.
    /// </summary>
    [Collection("Program")]
    public class ReportTests : IDisposable
    {
        /// <summary>
        /// Five hex digits of a new GUID give a level-1 name that no other run's data shares.
        /// </summary>
        private readonly string level1 = "R" + Guid.NewGuid().ToString("N").Substring(0, 5);
        private readonly formMain form;
        private readonly AdvTree tree;
        private readonly Node profileNode;

        /// <summary>
        /// Stores a profile with two test points read on two days, and opens it in the local tree.
        /// </summary>
        public ReportTests()
        {
            // In each array the first value is the import month, and the next two are the
            // temperatures of points 1 and 2; the second array gives 1144.5 and 1333.5, imported
            // on the first of month 3.
            foreach (double[] day in new[] { new double[] { 2, 1111.5, 1222.5 }, new double[] { 3, 1144.5, 1333.5 } })
            {
                Profile profile = new Profile { ProfileGUID = KCommon.CreateGUID(), Level1 = level1, Level2 = "R01", TestPoint = 2, UnitType = UnitType.C };
                for (int i = 1; i <= 2; i++)
                {
                    ProfileTestPoint point = new ProfileTestPoint { TestPointID = i, Emissivity = 950, DisplayEmissivity = "0.95", DisplayTransmittanceCompensation = "100%", DisplayBackgroundCompensation = "25.0C", DisplayHighAlarm = "1500.0C", DisplayLowAlarm = "500.0C" };
                    // Invariant "0.0" formatting writes "1111.5C" whatever the current culture is.
                    point.ProfilePointValue.Add(new ProfileTestPointValue { Temperature = day[i], DisplayTemperature = day[i].ToString("0.0", System.Globalization.CultureInfo.InvariantCulture) + "C", TemperatureUnit = UnitType.C, ImportDate = new DateTime(2026, (int)day[0], 1, 10, 0, 0) });
                    profile.ProfilePoints.Add(point);
                }
                SQLiteHelper.ImportProfileToDB(profile);
            }

            // Program.fs gets a FormSplash only while it is null.
            if (Program.fs == null)
            {
                Program.fs = new FormSplash();
            }
            Program.DisplayUnit = UnitType.C;
            form = new formMain();
            form.Show();
            Field<ToolStripMenuItem>(form, "profileToolStripMenuItem").PerformClick();
            Field<ExpandablePanel>(form, "epProfileDevice").Expanded = true;
            Field<ExpandablePanel>(form, "epProfileLocal").Expanded = true;
            tree = Field<AdvTree>(form, "atProfileLocalName");
            // Each level is expanded to fill its children before the next node is looked up.
            Node root = tree.Nodes.Cast<Node>().Single(n => n.Text == level1);
            root.Expanded = true;
            profileNode = root.Nodes.Cast<Node>().Single(n => n.Text == "R01");
            profileNode.Expanded = true;
        }

        public void Dispose()
        {
            SQLiteHelper.DeleteProfile(profileNode.DataKeyString);
            form.Dispose();
            Program.log.Close();
        }

        /// <summary>
        /// Presses the analysis button for the selected node; when the report dialog shows, lets
        /// prepare set it up, writes the PDF and closes the dialog. Returns the PDF's text.
        /// </summary>
        private string Report(Action<FormDataAnalysisReport> prepare)
        {
            // A unique temp path for each report, deleted after reading.
            string file = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".pdf");
            Exception failure = null;
            // The timer ticks inside the modal loop of the report dialog and is disposed once the
            // click handler returns.
            using (System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer { Interval = 100 })
            {
                timer.Tick += (sender, e) =>
                {
                    FormDataAnalysisReport report = Application.OpenForms.OfType<FormDataAnalysisReport>().FirstOrDefault(f => f.Visible);
                    if (report == null)
                    {
                        return;
                    }
                    // Stopping first keeps a later tick from running the setup and write a second
                    // time.
                    timer.Stop();
                    try
                    {
                        prepare(report);
                        report.WriteReport(file);
                    }
                    catch (Exception ex)
                    {
                        // The exception is kept and asserted after the click returns, so it fails
                        // the test instead of being lost in the tick.
                        failure = ex;
                    }
                    // The dialog is closed even after a failure, so the modal click can return.
                    report.Close();
                };
                timer.Start();
                // The handler is private, so it is invoked by reflection with a null sender.
                typeof(formMain).GetMethod("btnProfileLocalAnalysis_Click", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(form, new object[] { null, EventArgs.Empty });
            }
            Assert.Null(failure);
            try
            {
                // The file is deleted even when reading it throws.
                return PdfText(file);
            }
            finally
            {
                File.Delete(file);
            }
        }

        /// <summary>
        /// The text each page shows, one line a text operator: the codes of a font with a ToUnicode
        /// map (the report's own font) are read through it, the others as single bytes.
        /// </summary>
        private static string PdfText(string file)
        {
            PdfReader reader = new PdfReader(file);
            StringBuilder text = new StringBuilder();
            for (int page = 1; page <= reader.NumberOfPages; page++)
            {
                // Holds the maps of this page's fonts, keyed by resource name such as "/F1", the
                // form the Tf operator uses.
                Dictionary<string, Dictionary<int, char>> maps = new Dictionary<string, Dictionary<int, char>>();
                lgpl::iTextSharp.text.pdf.PdfDictionary fonts = reader.GetPageN(page).GetAsDict(PdfName.Resources).GetAsDict(PdfName.Font);
                foreach (PdfName name in fonts.Keys)
                {
                    // Fonts without a ToUnicode stream get no map, so their text is read as single
                    // bytes.
                    PrStream toUnicode = (PrStream)PdfReader.GetPdfObject(fonts.GetAsDict(name).Get(PdfName.Tounicode));
                    if (toUnicode == null)
                    {
                        continue;
                    }
                    Dictionary<int, char> map = new Dictionary<int, char>();
                    // Reads bfrange entries: <0003> <0005> <0041> maps codes 3, 4 and 5 to 'A',
                    // 'B' and 'C'.
                    foreach (Match m in Regex.Matches(Encoding.ASCII.GetString(PdfReader.GetStreamBytes(toUnicode)), @"<(\w+)>\s*<(\w+)>\s*<(\w+)>"))
                    {
                        int from = Convert.ToInt32(m.Groups[1].Value, 16), to = Convert.ToInt32(m.Groups[2].Value, 16), first = Convert.ToInt32(m.Groups[3].Value, 16);
                        for (int code = from; code <= to; code++)
                        {
                            map[code] = (char)(first + code - from);
                        }
                    }
                    maps[name.ToString()] = map;
                }

                Dictionary<int, char> font = null;
                // Code page 28591 turns each byte into one char, so escapes and two-byte codes
                // keep their byte values.
                string content = Encoding.GetEncoding(28591).GetString(reader.GetPageContent(page));
                // Each match is either a font selection "/Name size Tf" or a literal string shown
                // with Tj.
                foreach (Match m in Regex.Matches(content, @"(/\w+) [\d.]+ Tf|\(((?:\\.|[^\\)])*)\)\s*Tj"))
                {
                    if (m.Groups[1].Success)
                    {
                        // A font with no map sets font to null, so the strings that follow are
                        // read as single bytes.
                        maps.TryGetValue(m.Groups[1].Value, out font);
                        continue;
                    }
                    // Turns \n, \r, \t, \b and \f into their control characters; any other escaped
                    // char stands for itself, as with \( or \\.
                    string bytes = Regex.Replace(m.Groups[2].Value, @"\\(.)", e => "nrtbf".IndexOf(e.Groups[1].Value) >= 0 ? "\n\r\t\b\f"["nrtbf".IndexOf(e.Groups[1].Value)].ToString() : e.Groups[1].Value);
                    if (font == null)
                    {
                        text.Append(bytes);
                    }
                    else
                    {
                        // Codes are two bytes, high byte first; a code missing from the map
                        // becomes '?'.
                        for (int i = 0; i + 1 < bytes.Length; i += 2)
                        {
                            char c;
                            text.Append(font.TryGetValue(bytes[i] << 8 | bytes[i + 1], out c) ? c : '?');
                        }
                    }
                    text.Append('\n');
                }
            }
            return text.ToString();
        }

        [Fact]
        public void ProfileReportHoldsTheProfileInfoAndEveryReading()
        {
            // Selecting the profile node itself produces the profile report.
            tree.SelectedNode = profileNode;

            string text = Report(report => { });

            Assert.Contains("Level1: " + level1, text);
            Assert.Contains("Level2: R01", text);
            Assert.Contains("Test Point Amount: 2", text);
            Assert.Contains("Profiles Values", text);
            // All four readings, from both import dates, must appear.
            foreach (string reading in new[] { "1111.5C", "1222.5C", "1144.5C", "1333.5C" })
            {
                Assert.Contains(reading, text);
            }
        }

        [Fact]
        public void TestPointReportBetweenTwoDatesHoldsThatPointsReadingsOfThoseDays()
        {
            // The second child of the profile node, so the report is for test point 2.
            tree.SelectedNode = profileNode.Nodes.Cast<Node>().ElementAt(1);

            string text = Report(report =>
            {
                // Start and end are the same day, the first of month 3, so only that import falls
                // in the range: 1333.5 stays, point 2's other reading 1222.5 and point 1's 1144.5
                // must be absent.
                Field<DateTimePicker>(report, "dtpStart").Value = new DateTime(2026, 3, 1);
                Field<DateTimePicker>(report, "dtpEnd").Value = new DateTime(2026, 3, 1);
                Field<CheckBox>(report, "chkDateRange").Checked = true;
            });

            Assert.Contains("Level1: " + level1, text);
            Assert.Contains("Test Point Number: 2", text);
            Assert.Contains("Test Point Values", text);
            Assert.Contains("1333.5C", text);
            Assert.DoesNotContain("1222.5C", text);
            Assert.DoesNotContain("1144.5C", text);
        }
    }
}

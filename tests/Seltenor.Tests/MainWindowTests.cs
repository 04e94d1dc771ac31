/*
 * Drives the main window through its menu items and buttons and checks what reaches the SQLite
 * tables, the panels and the exported CSV files. Each test opens a new formMain through Open. A
 * WinForms timer, started in the constructor, checks every 100 ms for the dialogs a job opens. It
 * types titleName into the title dialog, answers a message box Yes, and fills the window's save
 * dialog with saveAs and confirms it. Export and Simulate depend on that timer, so saveAs or
 * titleName must be set before the click that opens the dialog. Dispose puts Program's culture,
 * resource set and real-time interval back to en-us, 1.0, so later tests in the "Program"
 * collection start alike.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Resources;
using System.Threading;
using System.Windows.Forms;
using DevComponents.AdvTree;
using DevComponents.DotNetBar;
using Seltenor.DB;
using Seltenor.Helper;
using Xunit;
using static Seltenor.Tests.TestHelpers;

namespace Seltenor.Tests
{
    /// <summary>
    /// The main window's own jobs, run from its menus and buttons as a user runs them: the window
    /// in Chinese, the simulator feeding the live panels, recording and replaying, the CSV exports,
    /// About and Help. A timer answers the dialogs the jobs open: the save dialog gets the file
    /// name, the title dialog the recording's name, and a question is answered Yes.
    /// </summary>
    [Collection("Program")]
    public class MainWindowTests : IDisposable
    {
        /// <summary>
        /// Stays null until Open runs or, in the Main test, until the timer finds the shown window;
        /// the tick handler and Dispose both check for null.
        /// </summary>
        private formMain form;
        /// <summary>
        /// A WinForms timer ticks from the message loop, so it fires while a modal dialog runs its
        /// own loop, even though the click that opened the dialog has not returned yet.
        /// </summary>
        private readonly System.Windows.Forms.Timer dialogs = new System.Windows.Forms.Timer { Interval = 100 };
        /// <summary>
        /// Path handed to the save dialog; null leaves any save dialog untouched, which is why
        /// Export resets it after each use.
        /// </summary>
        private string saveAs;
        private string titleName;

        public MainWindowTests()
        {
            dialogs.Tick += (sender, e) =>
            {
                // The open forms are copied first because pressing OK closes a form and changes
                // Application.OpenForms during the loop.
                foreach (Form open in Application.OpenForms.Cast<Form>().ToList())
                {
                    if (open is FormAddingATitle && open.Visible)
                    {
                        Field<TextBox>(open, "txtTitle").Text = titleName;
                        Field<Button>(open, "btnOK").PerformClick();
                    }
                    else if (open.GetType().Name == "MessageBoxForm" && open.Visible)
                    {
                        // Setting DialogResult on a shown modal form closes it with that result,
                        // as pressing Yes would.
                        open.DialogResult = DialogResult.Yes;
                    }
                }
                // The save dialog's window is reached through the SFD field and then the "form"
                // field declared on FileDialog; either can be null when no dialog has been made or
                // shown yet.
                SaveFileDialog sfd = form == null ? null : Field<SaveFileDialog>(form, "SFD");
                Form box = sfd == null ? null : Field<Form>(sfd, "form", typeof(FileDialog));
                if (saveAs != null && box != null && box.Visible)
                {
                    // Fills the file name box and presses the save button, as a user would, so the
                    // window's own save code runs with this path.
                    Field<ComboBox>(sfd, "fileNameComboBox", typeof(FileDialog)).Text = saveAs;
                    Field<Button>(sfd, "openSaveButton", typeof(FileDialog)).PerformClick();
                }
            };
            // Started here so the timer runs for every test, including those that add their own
            // Tick handlers to it.
            dialogs.Start();
        }

        public void Dispose()
        {
            // The timer is disposed before the window, so no tick reaches a form that is being
            // disposed.
            dialogs.Dispose();
            if (form != null)
            {
                form.Dispose();
                // Program.log is closed only when a window was opened in this test.
                Program.log.Close();
            }
            // These three Program settings are shared by every test in the collection, so each
            // test restores the English defaults whatever it changed.
            Program.TimeSpanForRealTime = 1.0m;
            Program.CultureName = "en-us";
            Program.RM = new ResourceManager("Seltenor.Resources.en-us", typeof(formMain).Assembly);
        }

        private void Open(string culture = "en-us")
        {
            // Program.fs gets a FormSplash only while it is null, so one made by an earlier test
            // is reused.
            if (Program.fs == null)
            {
                Program.fs = new FormSplash();
            }
            // Culture and unit are set before the window is constructed, so the window builds its
            // texts in that culture and shows temperatures in C.
            Program.CultureName = culture;
            Program.DisplayUnit = UnitType.C;
            form = new formMain();
            form.Show();
        }

        private void Click(string name)
        {
            // The named field may be a menu item or a button; any other type fails the cast to
            // Button.
            object item = Field<object>(form, name);
            if (item is ToolStripMenuItem menu)
            {
                menu.PerformClick();
            }
            else
            {
                ((Button)item).PerformClick();
            }
        }

        /// <summary>
        /// Presses an export button, gives the save dialog a new file and returns what was written.
        /// </summary>
        private string[] Export(string button)
        {
            // A unique temp path for each export keeps files from different exports or runs apart.
            saveAs = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".csv");
            try
            {
                // The live table's export button sits inside the ucDisplayTable control, so it is
                // reached through that control rather than through a field of the window.
                if (button == "mcDisplayTable")
                {
                    Field<Button>(Field<ucDisplayTable>(form, "mcDisplayTable"), "btnExport").PerformClick();
                }
                else
                {
                    Click(button);
                }
            }
            catch (Win32Exception)
            {
                // Each export ends by opening the file's folder through the shell, which Mono 6.8
                // cannot do on Linux; the file is written before that.
            }
            // The save dialog is modal, so by the time the click returns the file has been
            // written; it is read, deleted, and saveAs is cleared so no later save dialog gets
            // this path.
            string[] lines = File.ReadAllLines(saveAs);
            File.Delete(saveAs);
            saveAs = null;
            return lines;
        }

        /// <summary>
        /// Runs the simulator from its menu until the Real table holds count readings more, then ends
        /// measuring and lets the worker finish.
        /// </summary>
        private void Simulate(int count, Action whileRunning = null)
        {
            // Shortens the interval from the default 1.0 s, which Dispose restores, so the
            // readings arrive sooner.
            Program.TimeSpanForRealTime = 0.3m;
            // The wait counts from the rows already stored: with 5 rows before and count 3, it
            // waits for at least 8.
            int before = SQLiteHelper.ReturnRealStoreDataForExport().Rows.Count;
            Click("toolStripMenuSimulator");
            // Runs once the simulator has started and before the wait, so a caller can act during
            // the run, as the recording test does.
            whileRunning?.Invoke();
            WaitFor(() => SQLiteHelper.ReturnRealStoreDataForExport().Rows.Count >= before + count, "no simulated readings");
            // Pausing and then ending the measurement stops the simulator the way the user would.
            Click("btnRealPauseUpdate");
            Click("btnDisplayEndMeasuring");
            // The test waits for bwRealTime to finish, so no reading is written while the next
            // steps or the next test use the database.
            BackgroundWorker worker = Field<BackgroundWorker>(form, "bwRealTime");
            WaitFor(() => !worker.IsBusy, "the simulator did not stop");
        }

        [Fact]
        public void WindowOpensInChineseAndItsMenuSelectsEachTab()
        {
            Open("zh-cn");
            // Expected texts come straight from the zh-cn resource set rather than Program.RM, so
            // the check does not depend on which set the window loaded.
            ResourceManager rm = new ResourceManager("Seltenor.Resources.zh-cn", typeof(formMain).Assembly);
            Assert.Equal(rm.GetString("g093"), Field<Label>(form, "lblTitle").Text);
            Assert.Equal(rm.GetString("g039"), Field<ToolStripStatusLabel>(form, "StripStatusLabelConnection").Text);

            SuperTabControl tabs = Field<SuperTabControl>(form, "superTabControlMain");
            string[] menus = { "realToolStripMenuItem", "basicToolStripMenuItem", "trendToolStripMenuItem", "profileToolStripMenuItem" };
            string[] keys = { "g097", "g013", "g155", "g089" };
            // The loop runs from the last tab to the first, so every click moves the selection; a
            // first click on an already selected tab would prove nothing.
            for (int i = menus.Length - 1; i >= 0; i--)
            {
                Click(menus[i]);
                Assert.Equal(i, tabs.SelectedTabIndex);
                Assert.Equal(rm.GetString(keys[i]), tabs.Tabs[i].Text);
            }
        }

        [Fact]
        public void SimulatorReadingsReachTheThreePanelsAndTheRealTable()
        {
            Open();
            // Emptying the Real table first makes the table and graph counts equal to the readings
            // of this run.
            SQLiteHelper.RemoveEverythingFromReal();
            Simulate(3);

            DataRow[] real = SQLiteHelper.ReturnRealStoreDataForExport().Select();
            Assert.True(real.Length >= 3);
            // Every simulated reading must lie between 400 and 1699.
            Assert.All(real, r => Assert.InRange(Convert.ToDouble(r["Temperature"]), 400, 1699));
            string last = real.Last()["Display"].ToString();

            // The last stored Display text must show on the current panel and in the second column
            // of the list's last row; the graph's showData holds one row per reading.
            Assert.Equal(last, Field<ucDisplayCurrent>(form, "mcDisplayCurrent").DisplayNumber);
            ListView table = Field<ListView>(Field<ucDisplayTable>(form, "mcDisplayTable"), "lvValues");
            Assert.Equal(real.Length, table.Items.Count);
            Assert.Equal(last, table.Items[table.Items.Count - 1].SubItems[1].Text);
            Assert.Equal(real.Length, Field<DataTable>(Field<ucDisplayGraph>(form, "mcDisplayGraph"), "showData").Rows.Count);
            // Ending the measurement enables the start button again.
            Assert.True(Field<Button>(form, "btnDisplayStartMeasuring").Enabled);
        }

        [Fact]
        public void LiveTableExportWritesTheSessionHeaderAndTheStoredReadings()
        {
            Open();
            SQLiteHelper.RemoveEverythingFromReal();
            // A fixed time with 678 ms checks that the export writes milliseconds.
            DateTime time = new DateTime(2026, 1, 2, 3, 4, 5, 678);
            SQLiteHelper.AddRealRecord(new CurrentRecord { CreationDate = time, Temperature = 1234.5, TemperatureStatus = "cT0", TemperatureUnit = UnitType.C, DisplayTemperature = "1234.5C" }, "", false);

            string[] lines = Export("mcDisplayTable");
            SQLiteHelper.RemoveEverythingFromReal();

            // Only the date part of the header is checked, since the export time itself varies.
            Assert.StartsWith(Program.RM.GetString("g168") + DateTime.Now.ToString("yyyy-MM-dd"), lines[0]);
            // After the header come the interval line, a blank line, the column header g186 and
            // one line per reading: time to the millisecond, temperature, unit.
            Assert.Equal(new[] { Program.RM.GetString("g169") + Program.TimeSpanForRealTime + "s", "", Program.RM.GetString("g186"), "2026-01-02 03:04:05.678,1234.5,C" }, lines.Skip(1));
        }

        [Fact]
        public void RecordingIsNamedReplayedExportedAndDeleted()
        {
            Open();
            // A random suffix makes the title unique, so the lookup by GraphName below finds only
            // this run.
            titleName = "Run " + Guid.NewGuid().ToString("N").Substring(0, 6);
            string id = null;
            Simulate(3, () =>
            {
                // Recording starts while the simulator runs; savedID is read right after the
                // click, and the test waits until three rows are stored under it.
                Click("btnStartRecording");
                id = Field<string>(form, "savedID");
                WaitFor(() => SQLiteHelper.ReturnRealRecord(id).Rows.Count >= 3, "nothing recorded");
            });
            // Counted after the simulator has stopped, since readings may still have been recorded
            // after the wait above.
            int recorded = SQLiteHelper.ReturnRealRecord(id).Rows.Count;

            // Expanding the replay panel fills the date list and, for the first date, the
            // recording list.
            Field<ExpandablePanel>(form, "epRealTimeReplay").Expanded = true;
            ComboBox dates = Field<ComboBox>(form, "cboReplayDate");
            ComboBox records = Field<ComboBox>(form, "cboReplayRecords");
            // The first date lists its recordings as soon as the panel opens.
            Assert.Equal(SQLiteHelper.GetRecordGraphNameBasedOnDatePick(dates.Text).Select().Select(r => r["ID"]), records.Items.Cast<DataRowView>().Select(r => r["ID"]));
            // Picks today's date, which should refill the recording list before the title is
            // looked up.
            dates.SelectedIndex = dates.Items.Cast<DataRowView>().ToList().FindIndex(r => r["DatePick"].ToString() == DateTime.Now.ToString("yyyy-MM-dd"));
            records.SelectedIndex = records.Items.Cast<DataRowView>().ToList().FindIndex(r => r["GraphName"].ToString() == titleName);
            // The recording list's value is the ID, so it must equal the savedID of the recording
            // just made.
            Assert.Equal(id, records.SelectedValue);

            Click("btnOpenReplay");
            // The open button is enabled again once the replay has loaded.
            WaitFor(() => Field<Button>(form, "btnOpenReplay").Enabled, "the replay did not load");
            // The chart's first series and the bottom gauge's maximum must both equal the number
            // of recorded readings.
            Assert.Equal(recorded, Field<Xceed.Chart.ChartControl>(form, "chartReplay").Charts[0].Series[0].Values.Count);
            Assert.Equal(recorded, Field<DevComponents.Instrumentation.GaugeControl>(form, "gcReplayBottom").LinearScales[0].MaxValue);

            string[] lines = Export("btnReplayExport");
            Assert.Equal(Program.RM.GetString("g185") + titleName, lines[0]);
            Assert.Equal(new[] { "", Program.RM.GetString("g186") }, lines.Skip(3).Take(2));
            Assert.Equal(5 + recorded, lines.Length);

            // Deleting the recording must remove its ID from today's list.
            Click("btnReplayDelete");
            Assert.DoesNotContain(SQLiteHelper.GetRecordGraphNameBasedOnDatePick(DateTime.Now.ToString("yyyy-MM-dd")).Select(), r => r["ID"].ToString() == id);

            // A recording paused before its first reading opens as an empty chart, and a drag of its
            // range leaves it so.
            string empty = KCommon.CreateGUID();
            // A title stored with no readings stands for a recording paused before its first
            // reading.
            SQLiteHelper.AddRealTitle(empty);
            // The list is rebound so that it includes the title just added, which can then be
            // selected by its ID.
            records.DataSource = SQLiteHelper.GetRecordGraphNameBasedOnDatePick(DateTime.Now.ToString("yyyy-MM-dd"));
            records.SelectedValue = empty;
            Click("btnOpenReplay");
            WaitFor(() => Field<Button>(form, "btnOpenReplay").Enabled, "the empty replay did not load");
            DevComponents.Instrumentation.GaugeControl bottom = Field<DevComponents.Instrumentation.GaugeControl>(form, "gcReplayBottom");
            // Calls the gauge's PointerChanged handlers directly, as a drag of the range pointer
            // would.
            Field<EventHandler<DevComponents.Instrumentation.PointerChangedEventArgs>>(bottom, "PointerChanged")(bottom, new DevComponents.Instrumentation.PointerChangedEventArgs(bottom.LinearScales[0].Pointers[0]));
            Assert.Empty(Field<Xceed.Chart.ChartControl>(form, "chartReplay").Charts[0].Series);
            // Removes the empty title so it does not show in later lists.
            SQLiteHelper.DeleteReplayStoreData(empty);

            // With no recording listed, Open does nothing.
            records.DataSource = SQLiteHelper.GetRecordGraphNameBasedOnDatePick("2000-01-01");
            // Binds a date with no recordings; the button staying enabled shows that no load
            // started.
            Click("btnOpenReplay");
            Assert.True(Field<Button>(form, "btnOpenReplay").Enabled);
        }

        [Fact]
        public void BasicExportWritesTheStoredRecords()
        {
            Open();
            SQLiteHelper.DeleteAllBasicData();
            BasicRecord record = new BasicRecord { Temperature = 1234.5, DisplayTemperature = "1234.5C", TemperatureUnit = UnitType.C, Emissivity = 950, TransmittanceCompensationParameters = 1000, DisplayBackgroundCompensation = "1000.0C", BackgroundCompensationUnit = UnitType.C };
            record.CreationDate = new DateTime(2026, 1, 2, 3, 4, 5);
            // One record with a fixed time makes the export's single data line predictable.
            SQLiteHelper.AddBasic(record);
            // Switches to the basic tab, where the export button sits.
            Click("basicToolStripMenuItem");

            string[] lines = Export("btnBasicExport");
            SQLiteHelper.DeleteAllBasicData();

            Assert.Equal(Program.RM.GetString("g187"), lines[0]);
            // The file must hold exactly one data line, starting with time, temperature and unit.
            Assert.StartsWith("2026-01-02 03:04:05,1234.5,C,", Assert.Single(lines.Skip(1)));
        }

        [Fact]
        public void TrendExportWritesTheSelectedCurve()
        {
            // The trend data is cleared and one curve stored before the window opens, so the first
            // node of the trend tree is this curve.
            SQLiteHelper.DeleteAllTrendDataBeforeDownload();
            TrendCurvePointer trend = new TrendCurvePointer { TrendGuid = KCommon.CreateGUID(), TimeSpan = 1500, CurveEmissivity = 950 };
            trend.CreationDate = new DateTime(2026, 1, 2, 3, 4, 5);
            // A single point numbered 0.
            trend.TrendCurveRecords.Add(new TrendCurveRecord { PointNum = 0, Temperature = 800.5, DisplayTemperature = "800.5C", TemperatureUnit = UnitType.C });
            SQLiteHelper.AddTrend(trend);
            Open();
            Click("trendToolStripMenuItem");
            AdvTree curves = Field<AdvTree>(form, "atTrendTime");
            curves.SelectedNode = curves.Nodes[0];

            string[] lines = Export("btnTrendExport");
            SQLiteHelper.DeleteTrend(trend.TrendGuid);

            // The last line is this point written as 1, then its temperature and unit; with the
            // header lines the file has 9 lines.
            Assert.Equal("1,800.5,C", lines.Last());
            Assert.Equal(9, lines.Length);
        }

        [Fact]
        public void LocalProfileExportWritesEveryStoredReadingOfTheSelectedProfile()
        {
            // Two test points, each with one reading; TestPointID comes from the count so far,
            // giving 1 and 2.
            Seltenor.DB.Profile profile = new Seltenor.DB.Profile { ProfileGUID = KCommon.CreateGUID(), Level1 = "EXP", Level2 = "E01", TestPoint = 2, UnitType = UnitType.C };
            foreach (double temperature in new[] { 1234.5, 1300 })
            {
                ProfileTestPoint point = new ProfileTestPoint { TestPointID = profile.ProfilePoints.Count + 1, Emissivity = 950, DisplayEmissivity = "0.95", DisplayTransmittanceCompensation = "100%", DisplayBackgroundCompensation = "25.0C", DisplayHighAlarm = "1500.0C", DisplayLowAlarm = "500.0C" };
                point.ProfilePointValue.Add(new ProfileTestPointValue { Temperature = temperature, DisplayTemperature = temperature + "C", TemperatureUnit = UnitType.C, ImportDate = new DateTime(2026, 1, 2, 3, 4, 5) });
                profile.ProfilePoints.Add(point);
            }
            SQLiteHelper.ImportProfileToDB(profile);
            Open();

            // Expanding the local panel lists the stored level-1 names; expanding one lists its profiles.
            Click("profileToolStripMenuItem");
            // The device panel and then the local panel are expanded; expanding the local panel
            // fills the tree with level-1 names.
            Field<ExpandablePanel>(form, "epProfileDevice").Expanded = true;
            Field<ExpandablePanel>(form, "epProfileLocal").Expanded = true;
            AdvTree tree = Field<AdvTree>(form, "atProfileLocalName");
            Node level1 = tree.Nodes.Cast<Node>().Single(n => n.Text == "EXP");
            level1.Expanded = true;
            tree.SelectedNode = level1.Nodes.Cast<Node>().Single(n => n.Text == "E01");

            string[] lines = Export("btnProfileLocalExport");
            // Deletes the stored profile by the key of the selected node.
            SQLiteHelper.DeleteProfile(tree.SelectedNode.DataKeyString);

            // After the header g192 comes one line per reading, with level 1, level 2, point
            // number, temperature and unit, in point order.
            Assert.Equal(Program.RM.GetString("g192"), lines[0]);
            Assert.Equal(3, lines.Length);
            Assert.StartsWith("EXP,E01,1,1234.5,C,", lines[1]);
            Assert.StartsWith("EXP,E01,2,1300,C,", lines[2]);
        }

        [Fact]
        public void ExportFromItsButtonWritesTheFileAndTheWindowStaysOpenAfterTheError()
        {
            // The program as its Main starts it, the export button clicked through the X server as
            // a person clicks it. Opening the file's folder then fails (README's known limit): the
            // exception dialog shows it and is answered Ignore, .NET's Continue.
            ThreadExceptionEventHandler shows = (ThreadExceptionEventHandler)Delegate.CreateDelegate(typeof(ThreadExceptionEventHandler), typeof(Program).GetMethod("ShowThreadException", BindingFlags.Static | BindingFlags.NonPublic));
            // Set before Main runs, so the constructor's tick handler fills the save dialog when
            // it opens; file keeps the path for the checks at the end.
            saveAs = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".csv");
            string file = saveAs;
            // All three flags are set from the tick handler below, in order: click, error seen,
            // window state read.
            bool clicked = false, errorShown = false, stayedOpen = false;
            // A 30 s limit closes the window even if no error dialog ever shows, so the test
            // cannot hang.
            DateTime end = DateTime.Now.AddSeconds(30);
            // Added to the same timer, so the constructor's handler still answers the save dialog.
            dialogs.Tick += (sender, e) =>
            {
                // Takes the first visible formMain once Main has shown it.
                form = form ?? Application.OpenForms.OfType<formMain>().FirstOrDefault(f => f.Visible);
                ThreadExceptionDialog error = Application.OpenForms.OfType<ThreadExceptionDialog>().FirstOrDefault(f => f.Visible);
                if (error != null)
                {
                    errorShown = true;
                    // Ignore lets the program go on after the exception, which is what this test
                    // checks.
                    error.Controls.OfType<Button>().Single(b => b.DialogResult == DialogResult.Ignore).PerformClick();
                }
                else if (form != null && !clicked)
                {
                    clicked = true;
                    // A real mouse click, so the click goes through the window's message handling.
                    MouseClick(Field<Button>(Field<ucDisplayTable>(form, "mcDisplayTable"), "btnExport"));
                }
                else if (form != null && (errorShown || DateTime.Now > end))
                {
                    // Records whether the window survived the error before closing it.
                    stayedOpen = form.Visible;
                    form.Close();
                }
            };
            try
            {
                // Main is private, so it is called by reflection; the call returns once the window
                // has been closed.
                typeof(Program).GetMethod("Main", BindingFlags.Static | BindingFlags.NonPublic).Invoke(null, null);
            }
            finally
            {
                // Detaches ShowThreadException, matched by an equal delegate, so no later test
                // runs with it attached.
                Application.ThreadException -= shows;
            }

            Assert.True(errorShown);
            Assert.True(stayedOpen);
            // The file was written before the failing folder step, so it already holds the header
            // g168.
            Assert.StartsWith(Program.RM.GetString("g168"), File.ReadAllLines(file)[0]);
            File.Delete(file);
        }

        [Fact]
        public void AboutShowsTheProgramsNameAndVersion()
        {
            Open();
            string[] shown = null;
            dialogs.Tick += (sender, e) =>
            {
                // The dialog's texts are copied while it is shown, then it is closed with OK so
                // the menu click can return.
                FormAbout about = Application.OpenForms.OfType<FormAbout>().FirstOrDefault(f => f.Visible);
                if (about != null)
                {
                    shown = new[] { about.Text, Field<Label>(about, "lblName").Text, Field<Label>(about, "lblVersion").Text };
                    Field<Button>(about, "btnOK").PerformClick();
                }
            };

            Click("aboutToolStripMenuItem");

            // Title g003, name g093, and "V" followed by the assembly version.
            Assert.Equal(new[] { Program.RM.GetString("g003"), Program.RM.GetString("g093"), "V" + typeof(formMain).Assembly.GetName().Version }, shown);
        }

        [Fact]
        public void HelpHandsOnTheDocumentOfEachLanguage()
        {
            Open();
            foreach (string culture in new[] { "en-us", "zh-cn" })
            {
                // Changed after the window opened, because the help job reads the culture when it
                // is clicked.
                Program.CultureName = culture;
                // Mono 6.8 hands no document to an opener (README's known limit), so the job ends in
                // an error after it tried the document of the language.
                Assert.Throws<Win32Exception>(() => Click("viewHelpToolStripMenuItem"));
                // The help file for that culture must exist.
                Assert.True(File.Exists(culture == "zh-cn" ? Program.HelpFileZhCn : Program.HelpFileEnUs), culture);
            }
        }
    }
}

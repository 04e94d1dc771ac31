/*
 * Drives formMain's device jobs by calling its private handlers through reflection, then reads
 * what they left in the SQLite database, trees and grids. The constructor starts a thermometer
 * process on its own port and reuses or makes the shared splash form. It then fixes the unit to
 * Celsius, shows the window, starts a timer that closes message boxes, and connects. Dispose
 * disconnects through the window's own menu handler, disposes the window, closes the log and stops
 * the process. Most tests call a handler with Call and then Finish on the worker it starts, so the
 * database is read only once that worker is idle.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Diagnostics;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using DevComponents.AdvTree;
using Seltenor.DB;
using Seltenor.Helper;
using Xunit;
using static Seltenor.Tests.TestHelpers;

namespace Seltenor.Tests
{
    /// <summary>
    /// The device jobs against the thermometer stand-in (stubs/Thermometer), which each test starts
    /// on its own pseudo-terminal port and stops again: the connect dialog, and formMain's buttons
    /// and workers as its menu and buttons run them.
    /// </summary>
    [Collection("Program")]
    public class DeviceTests : IDisposable
    {
        /// <summary>
        /// The thermometer process from StartDevice; Dispose stops it last, after the disconnect,
        /// so the port is still there while the window lets it go.
        /// </summary>
        private readonly Process device;
        private readonly string port;
        private readonly formMain form;
        /// <summary>
        /// A Windows Forms timer ticks through the UI thread's message loop, so it still fires
        /// while a modal message box runs its own loop, and can close it there.
        /// </summary>
        private readonly System.Windows.Forms.Timer dialogs = new System.Windows.Forms.Timer { Interval = 100 };
        private string listedAs;

        public DeviceTests()
        {
            device = StartDevice(out port);

            // Program.fs is static and shared by every test in the collection, so only the first
            // test that finds it null makes one.
            if (Program.fs == null)
            {
                Program.fs = new FormSplash();
            }
            Program.DisplayUnit = UnitType.C;
            form = new formMain();
            form.Show();

            // Message boxes (a job's end) are closed.
            dialogs.Tick += (sender, e) =>
            {
                // The matches are copied with ToList before any is closed, because closing a form
                // removes it from Application.OpenForms while the loop would still be walking it.
                // Forms are matched by type name alone.
                foreach (Form open in Application.OpenForms.Cast<Form>().Where(f => f.GetType().Name == "MessageBoxForm").ToList())
                {
                    open.Close();
                }
            };
            dialogs.Start();
            listedAs = Connect(form, port);
        }

        public void Dispose()
        {
            dialogs.Dispose();
            Call(form, "disconnectToolStripMenuItem_Click");
            form.Dispose();
            Program.log.Close();
            StopDevice(device);
        }

        /// <summary>
        /// Finds a non-public instance method by name; for a wrong name GetMethod gives null and
        /// Invoke then throws NullReferenceException. A two-parameter method called with no
        /// arguments gets null and EventArgs.Empty, so an event handler runs as Call(form,
        /// "btnX_Click"). Any other call passes its arguments as they are, and a parameterless
        /// method gets the empty array.
        /// </summary>
        private static object Call(object target, string method, params object[] args)
        {
            MethodInfo m = target.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic);
            return m.Invoke(target, m.GetParameters().Length == 2 && args.Length == 0 ? new object[] { null, EventArgs.Empty } : args);
        }

        /// <summary>
        /// Runs the window's messages until the worker has finished and reported its end.
        /// </summary>
        private void Finish(string worker)
        {
            BackgroundWorker bw = Field<BackgroundWorker>(form, worker);
            WaitFor(() => !bw.IsBusy, worker + " did not finish", 60);
        }

        private List<Seltenor.DB.Profile> DeviceProfiles()
        {
            // Top-level nodes of the device tree are groups, and only their children carry a
            // Profile in DataKey, so one SelectMany level gives every downloaded profile. A child
            // with any other DataKey makes the cast throw.
            return Field<AdvTree>(form, "atProfileDevice").Nodes.Cast<Node>().SelectMany(n => n.Nodes.Cast<Node>()).Select(n => (Seltenor.DB.Profile)n.DataKey).ToList();
        }

        [Fact]
        public void ConnectListsTheDeviceAndReadsItsModelAndSerialNumber()
        {
            Assert.True(KCommon.Connected);
            Assert.StartsWith(port.ToUpper() + " - ", listedAs);
            Assert.Equal("Cu1M", Program.GrampusModelName);
            Assert.Equal("TH000001", Program.GrampusMeterSN);
            Assert.Equal(400, Program.LowestTempC);
            Assert.Equal(2000, Program.HighestTempC);
        }

        [Fact]
        public void LiveReadingsLandInTheRealTable()
        {
            // Polls for up to 20 seconds for two rows. DoEvents lets the window handle what the
            // worker posts back to the UI thread while the loop waits, and Sleep keeps it from
            // spinning. Once the limit passes the loop simply ends, and the count assertion below
            // fails.
            Call(form, "btnDisplayStartMeasuring_Click");
            DateTime end = DateTime.Now.AddSeconds(20);
            while (SQLiteHelper.ReturnRealStoreDataForExport().Rows.Count < 2 && DateTime.Now < end)
            {
                Application.DoEvents();
                Thread.Sleep(20);
            }
            Call(form, "btnDisplayEndMeasuring_Click");
            Finish("bwRealTime");

            DataRow[] rows = SQLiteHelper.ReturnRealStoreDataForExport().Select();
            Assert.True(rows.Length >= 2);
            foreach (DataRow row in rows)
            {
                Assert.Equal("cT0", row["TemperatureStatus"].ToString());
                Assert.InRange(Convert.ToDouble(row["Temperature"]), 400, 2000);
            }
        }

        [Fact]
        public void BasicRecordsDownloadIntoTheDatabase()
        {
            Call(form, "btnBasicImport_Click");
            Finish("bwBasic");

            DataTable basics = SQLiteHelper.ReturnBasics();
            Assert.Equal(3, basics.Rows.Count);
            Assert.Equal(new[] { "0.95", "0.90", "0.85" }, basics.Rows.Cast<DataRow>().Select(r => r["DispEmissivity"].ToString()));
            Assert.All(basics.Rows.Cast<DataRow>(), r => Assert.InRange(Convert.ToDouble(r["Temperature"]), 400, 2000));
        }

        [Fact]
        public void TrendCurvesDownloadIntoTheDatabase()
        {
            Call(form, "btnTrendImport_Click");
            Finish("bwTrend");

            // Sorted by TimeSpan so that trends[0] is the 1000 curve with 60 points and trends[1]
            // the 5000 curve with 36, whatever order the database returns. The second curve's
            // point numbers are sorted too, so they must be 0 to 35, each once.
            List<TrendCurvePointer> trends = SQLiteHelper.ReturnAllTrendsInDB().OrderBy(t => t.TimeSpan).ToList();
            Assert.Equal(new[] { 1000, 5000 }, trends.Select(t => t.TimeSpan));
            Assert.Equal(new[] { 60, 36 }, trends.Select(t => t.TrendCurveRecords.Count));
            Assert.Equal(Enumerable.Range(0, 36), trends[1].TrendCurveRecords.Select(r => r.PointNum).OrderBy(n => n));
            Assert.All(trends.SelectMany(t => t.TrendCurveRecords), r => Assert.InRange(r.Temperature, 400, 2000));
        }

        [Fact]
        public void UploadedProfileDownloadsWithItsValuesAndShowsAndSavesUnmeasured()
        {
            SQLiteHelper.CreateProfile("UPL", "U01", 2);
            string guid = SQLiteHelper.ReturnUniqueProfileLevel2Names("UPL").Rows[0]["GUID"].ToString();
            // The two points get different values in every field, so a field dropped or the points
            // swapped on the way through the device would show.
            SQLiteHelper.UpdateProfileToDB(guid, 1, "0.85", "90%", "30.0C", "1500.0C", "600.0C", true, true, true, false);
            SQLiteHelper.UpdateProfileToDB(guid, 2, "0.70", "75.5%", "45.5C", "1800.0C", "450.0C", false, false, false, true);
            Seltenor.DB.Profile uploaded = SQLiteHelper.ReturnProfile(guid);

            Call(form, "RefreshProfileLocalTreeRoot");
            AdvTree local = Field<AdvTree>(form, "atProfileLocalName");
            Node group = local.Nodes.Cast<Node>().Single(n => n.Text == "UPL");
            group.Expanded = true;
            local.SelectedNode = group.Nodes[0];
            Call(form, "btnProfileLocalUpload_Click");
            Finish("bwProfileUpload");
            // The local copy is deleted once uploaded, so what is checked can only have come back
            // from the device. After Save to Local, the UPL group then holds one profile, the one
            // read at Rows[0] below.
            SQLiteHelper.DeleteProfile(guid);
            Call(form, "btnProfileDeviceDownload_Click");
            Finish("bwProfile");

            Seltenor.DB.Profile downloaded = DeviceProfiles().Single(p => p.Level1 == "UPL" && p.Level2 == "U01");
            Assert.Equal(2, downloaded.ProfilePoints.Count);
            for (int i = 0; i < 2; i++)
            {
                ProfileTestPoint a = uploaded.ProfilePoints[i], b = downloaded.ProfilePoints[i];
                Assert.Equal(
                    new object[] { a.Emissivity, a.TransmittanceCompensationParameters, a.TransmittanceCompensationEnable, a.BackgroundCompensationParameters, a.BackgroundCompensationEnabled, a.HighAlarmTemperature, a.HighAlarmEnable, a.LowAlarmTemperature, a.LowAlarmEnable },
                    new object[] { b.Emissivity, b.TransmittanceCompensationParameters, b.TransmittanceCompensationEnable, b.BackgroundCompensationParameters, b.BackgroundCompensationEnabled, b.HighAlarmTemperature, b.HighAlarmEnable, b.LowAlarmTemperature, b.LowAlarmEnable });
            }

            // Its points were never measured: each shows with its ID alone, and Save to Local stores it with no reading.
            AdvTree tree = Field<AdvTree>(form, "atProfileDevice");
            tree.SelectedNode = tree.Nodes.Cast<Node>().Single(n => n.Text == "UPL").Nodes[0];
            Call(form, "atProfileDevice_NodeClick", null, new TreeNodeMouseEventArgs(tree.SelectedNode, MouseButtons.Left, 1, 0, 0));
            DataTable shown = (DataTable)Field<DataGridView>(form, "dgProfileDevice").DataSource;
            Assert.Equal(new object[] { 1, DBNull.Value, 2, DBNull.Value }, shown.Rows.Cast<DataRow>().SelectMany(r => new[] { r["ID"], r["Time"] }));
            Call(form, "btnDeviceProfileImport_Click");
            guid = SQLiteHelper.ReturnUniqueProfileLevel2Names("UPL").Rows[0]["GUID"].ToString();
            // The strings "0.85" and "0.70" written at setup read back as 850 and 700.
            Assert.Equal(new[] { 850.0, 700 }, SQLiteHelper.ReturnProfile(guid).ProfilePoints.Select(p => p.Emissivity));
            Assert.Equal(0, SQLiteHelper.GetTestPointValues(guid, 1).Rows.Count + SQLiteHelper.GetTestPointValues(guid, 2).Rows.Count);
            SQLiteHelper.DeleteProfile(guid);
        }

        [Fact]
        public void RecordsTheDeviceRefusesAreSkipped()
        {
            // Five records asked for where the meter holds three: $RX4 and $RX5 are answered RXF.
            SQLiteHelper.DeleteAllBasicData();
            // RunWorkerAsync is given the record count directly instead of going through the
            // button; the table was emptied first, so the three rows counted are this run's.
            Field<BackgroundWorker>(form, "bwBasic").RunWorkerAsync(5);
            Finish("bwBasic");

            Assert.Equal(3, SQLiteHelper.ReturnBasics().Rows.Count);
        }
    }
}

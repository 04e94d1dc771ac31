/*
 * Each test starts a fresh device process on its own port, then opens a new main form connected to
 * it, with a timer closing message boxes. Dispose undoes this in reverse: it disconnects if still
 * connected, disposes the form, closes the log, resets the real-time interval and stops the
 * device. Tests reach the form's private controls and workers by field name through Field, click
 * them, and pump the message loop until background workers finish. Ask sends raw commands to read
 * the device's state directly.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Diagnostics;
using System.IO.Ports;
using System.Linq;
using System.Reflection;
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
    /// The main window's device jobs that the other device tests leave out, run from its menus,
    /// buttons and tree against the thermometer stand-in (stubs/Thermometer), which each test
    /// starts on its own port: the device profile tree, deleting a profile on the device,
    /// disconnecting, and ending live measuring. A timer answers every message box Yes.
    /// </summary>
    [Collection("Program")]
    public class DeviceProfileTests : IDisposable
    {
        private readonly Process device;
        private readonly string port;
        private readonly formMain form;
        /// <summary>
        /// A Windows Forms timer, so its ticks run on the UI thread whenever Pump or a modal
        /// message box is running the message loop.
        /// </summary>
        private readonly System.Windows.Forms.Timer dialogs = new System.Windows.Forms.Timer { Interval = 100 };

        public DeviceProfileTests()
        {
            device = StartDevice(out port);

            // The splash form is created only when none exists, since Program's statics carry over
            // between tests.
            if (Program.fs == null)
            {
                Program.fs = new FormSplash();
            }
            Program.DisplayUnit = UnitType.C;
            form = new formMain();
            form.Show();
            dialogs.Tick += (sender, e) =>
            {
                foreach (Form open in Application.OpenForms.Cast<Form>().ToList())
                {
                    if (open.GetType().Name == "MessageBoxForm" && open.Visible)
                    {
                        // Setting DialogResult on a visible message box closes it as if Yes were
                        // pressed.
                        open.DialogResult = DialogResult.Yes;
                    }
                }
            };
            dialogs.Start();
            Connect(form, port);
            Assert.True(KCommon.Connected);
        }

        public void Dispose()
        {
            dialogs.Dispose();
            if (KCommon.Connected)
            {
                // Disconnects through the menu so the port is closed before the device process
                // stops; this is skipped when the test already disconnected.
                Click("disconnectToolStripMenuItem");
            }
            form.Dispose();
            Program.log.Close();
            // Restores the interval that the measuring test shortens.
            Program.TimeSpanForRealTime = 1.0m;
            StopDevice(device);
        }

        private void Click(string name)
        {
            // Only menu items and buttons are handled; any other field type throws at the cast.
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

        private static void Pump(Func<bool> done, double seconds)
        {
            // Polls until done returns true or the deadline passes, pumping messages every 20 ms.
            // A timeout does not fail the test, so callers assert afterwards, and Pump(() =>
            // false, n) simply runs the loop for n seconds.
            DateTime end = DateTime.Now.AddSeconds(seconds);
            while (!done() && DateTime.Now < end)
            {
                Application.DoEvents();
                Thread.Sleep(20);
            }
        }

        private string Ask(string command)
        {
            string reply = "";
            // The reply arrives by ref, and the test fails if the send reports failure.
            Assert.True(Program.SendDataX(command, ref reply));
            return reply;
        }

        private AdvTree Tree
        {
            get { return Field<AdvTree>(form, "atProfileDevice"); }
        }

        /// <summary>
        /// Opens the profile tab's device panel and downloads the device's profiles into its tree.
        /// </summary>
        private void Download()
        {
            Click("profileToolStripMenuItem");
            Field<ExpandablePanel>(form, "epProfileDevice").Expanded = true;
            Click("btnProfileDeviceDownload");
            BackgroundWorker worker = Field<BackgroundWorker>(form, "bwProfile");
            // Waits up to 60 s for the worker to stop and the tree to fill.
            Pump(() => !worker.IsBusy && Tree.Nodes.Count > 0, 60);
            Assert.False(worker.IsBusy, "bwProfile did not finish");
        }

        private Node Find(string level1, string level2)
        {
            // Single throws if the group or the profile is missing or appears twice.
            return Tree.Nodes.Cast<Node>().Single(n => n.Text == level1).Nodes.Cast<Node>().Single(n => n.Text == level2);
        }

        /// <summary>
        /// Clicks a node's row in the tree with the mouse, its parents expanded first.
        /// </summary>
        private void ClickNode(Node node)
        {
            for (Node parent = node.Parent; parent != null; parent = parent.Parent)
            {
                parent.Expanded = true;
            }
            // Lists visible rows in display order, descending only into expanded nodes, so a
            // node's index is its row number.
            List<Node> rows = new List<Node>();
            Action<NodeCollection> add = null;
            add = nodes =>
            {
                foreach (Node n in nodes)
                {
                    rows.Add(n);
                    if (n.Expanded)
                    {
                        add(n.Nodes);
                    }
                }
            };
            add(Tree.Nodes);
            // Estimates the row height as the font height plus 6, at least 18, and clicks at x 200
            // in the middle of the row. For example, row 2 at height 18 gives y = 36 + 9 = 45.
            int height = Math.Max(18, Tree.Font.Height + 6);
            // OnMouseDown is protected, so reflection raises the tree's mouse-down handling as a
            // click at that point would.
            typeof(Control).GetMethod("OnMouseDown", BindingFlags.Instance | BindingFlags.NonPublic)
                .Invoke(Tree, new object[] { new MouseEventArgs(MouseButtons.Left, 1, 200, rows.IndexOf(node) * height + height / 2, 0) });
        }

        private string Box(string name)
        {
            return Field<TextBox>(form, "txtProfileDevice" + name).Text;
        }

        [Fact]
        public void ClickingADeviceProfileOrTestPointShowsItsValues()
        {
            Download();
            Node profile = Find("FRN", "A01");

            // Clicking the first test point of FRN/A01 fills both the profile boxes and the test
            // point boxes.
            ClickNode(profile.Nodes[0]);
            Assert.Equal(new[] { "FRN", "A01", "3", "C" }, new[] { Box("Level1"), Box("Level2"), Box("TestPoint"), Box("UnitType") });
            Assert.Equal(new[] { "100%", "False", "25.0C", "False", "2000.0C", "True", "400.0C", "False" },
                new[] { Box("TransCompPara"), Box("TransCompEnable"), Box("BackCompPara"), Box("BackCompEnable"), Box("HighAlarmTemp"), Box("HighAlarmEnable"), Box("LowAlarmTemp"), Box("LowAlarmEnable") });

            // Clicking the profile itself shows only the profile fields, empties the test point
            // boxes and binds its three test points to the grid.
            ClickNode(profile);
            Assert.Equal(new[] { "FRN", "A01", "3" }, new[] { Box("Level1"), Box("Level2"), Box("TestPoint") });
            Assert.Equal("", Box("HighAlarmEnable") + Box("TransCompPara") + Box("LowAlarmTemp"));
            DataTable points = (DataTable)Field<DataGridView>(form, "dgProfileDevice").DataSource;
            Assert.Equal(3, points.Rows.Count);
        }

        [Fact]
        public void DeletingADeviceProfileRemovesItFromTheDeviceAndTheTree()
        {
            Download();
            // The device reports three profiles before any deletion.
            Assert.Equal("Pn3", Ask("?Pn"));

            // From a test point of the only profile of LDL: its profile goes, and the empty group too.
            Tree.SelectedNode = Find("LDL", "B01").Nodes[0];
            Click("btnDeviceDeleteProfile");

            Assert.Equal("Pn2", Ask("?Pn"));
            Assert.Equal(new[] { "FRN" }, Tree.Nodes.Cast<Node>().Select(n => n.Text));
            Assert.Equal(new[] { "A01", "A02" }, Tree.Nodes[0].Nodes.Cast<Node>().Select(n => n.Text));

            // From the group FRN: both of its profiles go.
            Tree.SelectedNode = Tree.Nodes[0];
            Click("btnDeviceDeleteProfile");

            // Pn0 confirms that both FRN profiles were deleted on the device.
            Assert.Equal("Pn0", Ask("?Pn"));
            Assert.Empty(Tree.Nodes);
        }

        [Fact]
        public void AProfileDownloadThatGetsNoReplyCanBeTriedAgain()
        {
            Click("profileToolStripMenuItem");
            Field<ExpandablePanel>(form, "epProfileDevice").Expanded = true;
            // The meter's port was lost, so ?Pn gets no reply.
            Program.CurrentPort.Close();
            Click("btnProfileDeviceDownload");

            // The download button is enabled again after the failed attempt.
            Assert.True(Field<Button>(form, "btnProfileDeviceDownload").Enabled);
        }

        [Fact]
        public void DisconnectClosesThePortAndResetsTheMenusAndStatus()
        {
            // The port object is kept here because disconnecting sets Program.CurrentPort to null.
            SerialPort open = Program.CurrentPort;
            Assert.True(open.IsOpen);

            Click("disconnectToolStripMenuItem");

            Assert.False(open.IsOpen);
            Assert.Null(Program.CurrentPort);
            Assert.False(KCommon.Connected);
            Assert.True(Field<ToolStripMenuItem>(form, "connectToolStripMenuItem").Enabled);
            Assert.False(Field<ToolStripMenuItem>(form, "disconnectToolStripMenuItem").Enabled);
            // The status text comes from the resource string g039.
            Assert.Equal(Program.RM.GetString("g039"), Field<ToolStripStatusLabel>(form, "StripStatusLabelConnection").Text);
        }

        [Fact]
        public void EndMeasuringStopsThePollingAndTheDevice()
        {
            // A short interval lets readings build up well within the 20 s wait.
            Program.TimeSpanForRealTime = 0.3m;
            Click("btnDisplayStartMeasuring");
            // Measuring starts again at once after End, while the worker has yet to see End.
            Click("btnDisplayEndMeasuring");
            Click("btnDisplayStartMeasuring");
            // After the quick End and Start, the worker is running.
            Assert.True(Field<BackgroundWorker>(form, "bwRealTime").IsBusy);
            Pump(() => SQLiteHelper.ReturnRealStoreDataForExport().Rows.Count >= 2, 20);

            // While measuring, the downloads and the simulator are refused: both would talk to the meter.
            foreach (string download in new[] { "btnTrendImport_Click", "btnBasicImport_Click", "btnProfileDeviceDownload_Click" })
            {
                // The click handlers are private, so they are invoked through reflection with a
                // null sender.
                typeof(formMain).GetMethod(download, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(form, new object[] { null, EventArgs.Empty });
            }
            Click("toolStripMenuSimulator");
            Assert.False(Field<BackgroundWorker>(form, "bwTrend").IsBusy || Field<BackgroundWorker>(form, "bwBasic").IsBusy || Field<BackgroundWorker>(form, "bwProfile").IsBusy);
            Click("btnDisplayEndMeasuring");

            // Waits a second for anything in flight to land, counts the rows, then waits another
            // second and requires the same count, which shows that polling has stopped.
            Pump(() => false, 1);
            int stored = SQLiteHelper.ReturnRealStoreDataForExport().Rows.Count;
            Assert.True(stored >= 2);
            Pump(() => false, 1);
            Assert.Equal(stored, SQLiteHelper.ReturnRealStoreDataForExport().Rows.Count);
            Assert.False(Field<BackgroundWorker>(form, "bwRealTime").IsBusy);
            // $Ce stopped the meter, which then refuses the reading query.
            Assert.Equal("CXF", Ask("?CX"));
        }
    }
}

/*
 * Each test builds its own window or console and puts Program's static settings back in finally.
 * The first runs the simulator through formMain's buttons while a timer fills and cancels the
 * title dialog, then reads the recording's stored name. The second opens the port through the
 * connect dialog's private OpenPort and sends a command from FormDebuger twice: once with the port
 * open and once after closing it.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Diagnostics;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Seltenor.DB;
using Seltenor.Helper;
using Xunit;
using static Seltenor.Tests.TestHelpers;

namespace Seltenor.Tests
{
    /// <summary>
    /// The dialogs the main window opens: cancelling the recording's title, and the debug console
    /// talking to the thermometer stand-in. (Naming a recording through the title dialog is in
    /// MainWindowTests.)
    /// </summary>
    [Collection("Program")]
    public class DialogTests
    {
        [Fact]
        public void CancellingTheTitleDialogNamesTheRecordingByTheTime()
        {
            if (Program.fs == null)
            {
                Program.fs = new FormSplash();
            }
            // Both statics are shared across the collection. The saved title is cleared so that
            // none carries over, and TimeSpanForRealTime, set to 0.3 here, goes back to 1.0 in
            // finally.
            Program.SavedTitleName = "";
            Program.TimeSpanForRealTime = 0.3m;
            formMain form = new formMain();
            form.Show();
            try
            {
                // A name typed and then cancelled is not kept.
                using (System.Windows.Forms.Timer dialogs = new System.Windows.Forms.Timer { Interval = 100 })
                {
                    dialogs.Tick += (sender, e) =>
                    {
                        // Only a visible title dialog is touched, and each tick that finds one
                        // types a name and then cancels.
                        FormAddingATitle title = Application.OpenForms.OfType<FormAddingATitle>().FirstOrDefault(f => f.Visible);
                        if (title != null)
                        {
                            Field<TextBox>(title, "txtTitle").Text = "Not kept";
                            Field<Button>(title, "btnCancel").PerformClick();
                        }
                    };
                    dialogs.Start();
                    Field<ToolStripMenuItem>(form, "toolStripMenuSimulator").PerformClick();
                    Field<Button>(form, "btnStartRecording").PerformClick();
                    // The recording's ID is read after Start Recording; it finds the title row
                    // below and deletes the recording's data at the end.
                    string id = Field<string>(form, "savedID");
                    Field<Button>(form, "btnRealPauseUpdate").PerformClick();
                    Field<Button>(form, "btnDisplayEndMeasuring").PerformClick();
                    BackgroundWorker worker = Field<BackgroundWorker>(form, "bwRealTime");
                    WaitFor(() => !worker.IsBusy, "the simulator did not stop");

                    string name = SQLiteHelper.GetRecordTitleInfo(id).Rows[0]["GraphName"].ToString();
                    DateTime named;
                    // The stored name must parse exactly as yyyy-MM-dd HH:mm:ss, and the name
                    // itself is the failure message.
                    Assert.True(DateTime.TryParseExact(name, "yyyy-MM-dd HH:mm:ss", null, System.Globalization.DateTimeStyles.None, out named), name);
                    Assert.Equal("", Program.SavedTitleName);
                    SQLiteHelper.DeleteReplayStoreData(id);
                }
            }
            finally
            {
                form.Dispose();
                Program.log.Close();
                Program.TimeSpanForRealTime = 1.0m;
            }
        }

        [Fact]
        public void DebugConsoleShowsTheDevicesReplyAndAFailureWhenNoneCame()
        {
            string port;
            Process device = StartDevice(out port);
            // Created here and closed in finally, so the log is open only for this test.
            Program.log.Create();
            FormDebuger console = new FormDebuger();
            try
            {
                // The connect dialog's own probe opens the port as the program's connection.
                MethodInfo openPort = typeof(FormConnectForm).GetMethod("OpenPort", BindingFlags.Instance | BindingFlags.NonPublic);
                using (FormConnectForm connect = new FormConnectForm())
                {
                    Assert.True((bool)openPort.Invoke(connect, new object[] { port, true }));
                }

                console.Show();
                TextBox command = Field<TextBox>(console, "txtCommand");
                TextBox output = Field<TextBox>(console, "txtOutput");
                command.Text = "?Cs";
                Field<Button>(console, "btnSend").PerformClick();
                // The console writes the command after "> ", then the device's reply on the next
                // line.
                Assert.Equal(new[] { "> ?Cs", "CsTH000001" }, output.Lines.Take(2));

                // With the program's port closed, the second send gets no reply: the two lines
                // after the first pair are the same echo and the resource text g144.
                Program.CurrentPort.Close();
                Field<Button>(console, "btnSend").PerformClick();
                Assert.Equal(new[] { "> ?Cs", Program.RM.GetString("g144") }, output.Lines.Skip(2).Take(2));
            }
            finally
            {
                console.Dispose();
                // CurrentPort is left null so that no later test finds this closed port as the
                // program's connection.
                Program.CurrentPort = null;
                Program.log.Close();
                StopDevice(device);
            }
        }
    }
}

/*
 * Sets three values in the settings dialog with OK and reads them back from the device over the
 * open port. It then reopens the dialog and checks that it shows the same values. A UI-thread
 * timer works each dialog while the dialog is open.
 */
using System;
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
    /// The settings dialog against the thermometer stand-in (stubs/Thermometer), opened from the
    /// main window's button once the connect dialog has connected to the stand-in's port.
    /// </summary>
    [Collection("Program")]
    public class SettingDialogTests
    {
        /// <summary>
        /// Invokes a private handler by name with a null sender and empty EventArgs, as the button
        /// or menu item would.
        /// </summary>
        private static object Call(object target, string method)
        {
            return target.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(target, new object[] { null, EventArgs.Empty });
        }

        [Fact]
        public void ValuesSetInTheDialogAreWhatTheDeviceReturnsAndWhatTheDialogShowsNext()
        {
            string port;
            Process device = StartDevice(out port);
            if (Program.fs == null)
            {
                Program.fs = new FormSplash();
            }
            // Celsius as the display unit is why the high alarm reply is expected to end in "C",
            // as in "CH1500.5C".
            Program.DisplayUnit = UnitType.C;
            formMain form = new formMain();
            int opened = 0;
            decimal[] shown = null;
            // A Windows Forms timer ticks on the UI thread, so it keeps working while a dialog
            // holds that thread.
            System.Windows.Forms.Timer dialogs = new System.Windows.Forms.Timer { Interval = 100 };
            dialogs.Tick += (sender, e) =>
            {
                foreach (Form open in Application.OpenForms.Cast<Form>().Where(f => f.Visible).ToList())
                {
                    // Message boxes are matched by type name and closed so none is left waiting
                    // for a click.
                    if (open.GetType().Name == "MessageBoxForm")
                    {
                        open.Close();
                    }
                    else if (open is FormSetting)
                    {
                        NumericUpDown emissivity = Field<NumericUpDown>(open, "txtEmissivity"), transmittance = Field<NumericUpDown>(open, "txtTransmittance"), high = Field<NumericUpDown>(open, "txtHighAlarm");
                        // The first opening writes 0.85, 85.5 and 1500.5 and presses OK. The
                        // second opening only records what the dialog loaded, then cancels.
                        if (opened++ == 0)
                        {
                            emissivity.Value = 0.85m;
                            transmittance.Value = 85.5m;
                            high.Value = 1500.5m;
                            Field<Button>(open, "btnOK").PerformClick();
                        }
                        else
                        {
                            shown = new[] { emissivity.Value, transmittance.Value, high.Value };
                            Field<Button>(open, "btnCancel").PerformClick();
                        }
                    }
                }
            };
            try
            {
                form.Show();
                dialogs.Start();
                Connect(form, port);
                Assert.True(KCommon.Connected);

                // The timer fills in and confirms the dialog during this call. The device is then
                // queried directly for the three values.
                Call(form, "btnRealTimeSetting_Click");
                // Emissivity and transmittance go out as whole thousandths and tenths of a percent.
                string emissivityReply = "", transmittanceReply = "", highReply = "";
                Assert.True(Program.SendDataX("?CE", ref emissivityReply));
                Assert.True(Program.SendDataX("?Ct", ref transmittanceReply));
                Assert.True(Program.SendDataX("?CH", ref highReply));
                Assert.Equal(new[] { "CE850", "Ct855", "CH1500.5C" }, new[] { emissivityReply, transmittanceReply, highReply });

                Call(form, "btnRealTimeSetting_Click");
                // shown is filled only by the second opening, so it stays null if the dialog never
                // reappeared.
                Assert.Equal(new[] { 0.85m, 85.5m, 1500.5m }, shown);
            }
            finally
            {
                // The timer goes first so it cannot act on closing forms. Disconnecting comes
                // before the device process is stopped.
                dialogs.Dispose();
                Call(form, "disconnectToolStripMenuItem_Click");
                form.Dispose();
                Program.log.Close();
                StopDevice(device);
            }
        }
    }
}

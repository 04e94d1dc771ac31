using System;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Threading;
using System.Windows.Forms;
using Seltenor.DB;
using Xunit;

namespace Seltenor.Tests
{
    /// <summary>
    /// What the test classes share: a form's private members read by name, waiting while the
    /// window's messages run, a mouse click as the X server delivers it, and the thermometer
    /// stand-in (stubs/Thermometer) started on its own pseudo-terminal port and connected through
    /// the connect dialog. The test host runs with libptyshim.so preloaded
    /// (stubs/Thermometer/Thermometer.targets), as start.sh runs the program.
    /// </summary>
    static class TestHelpers
    {
        public static T Field<T>(object target, string name, Type owner = null)
        {
            return (T)(owner ?? target.GetType()).GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(target);
        }

        /// <summary>
        /// Runs the window's messages until done holds, failing with what after the given seconds.
        /// </summary>
        public static void WaitFor(Func<bool> done, string what, double seconds = 30)
        {
            DateTime end = DateTime.Now.AddSeconds(seconds);
            while (!done())
            {
                Assert.True(DateTime.Now < end, what);
                Application.DoEvents();
                Thread.Sleep(20);
            }
        }

        [DllImport("libX11.so.6")]
        public static extern IntPtr XOpenDisplay(string name);

        [DllImport("libX11.so.6")]
        public static extern int XCloseDisplay(IntPtr display);

        [DllImport("libX11.so.6")]
        public static extern int XFlush(IntPtr display);

        [DllImport("libXtst.so.6")]
        public static extern int XTestFakeMotionEvent(IntPtr display, int screen, int x, int y, UIntPtr delay);

        [DllImport("libXtst.so.6")]
        public static extern int XTestFakeButtonEvent(IntPtr display, uint button, bool press, UIntPtr delay);

        /// <summary>
        /// Presses and releases the left button over the control's middle through the X server,
        /// which hands the click to the window's message loop as it hands a person's.
        /// </summary>
        public static void MouseClick(Control control)
        {
            Point middle = control.PointToScreen(new Point(control.Width / 2, control.Height / 2));
            IntPtr display = XOpenDisplay(null);
            XTestFakeMotionEvent(display, -1, middle.X, middle.Y, UIntPtr.Zero);
            XTestFakeButtonEvent(display, 1, true, UIntPtr.Zero);
            XTestFakeButtonEvent(display, 1, false, UIntPtr.Zero);
            XCloseDisplay(display);
        }

        /// <summary>
        /// Starts the thermometer stand-in, which prints its port name first; it runs until its
        /// standard input closes (StopDevice).
        /// </summary>
        public static Process StartDevice(out string port)
        {
            ProcessStartInfo start = new ProcessStartInfo("mono", "\"" + Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Thermometer.exe") + "\"");
            start.UseShellExecute = false;
            start.RedirectStandardInput = true;
            start.RedirectStandardOutput = true;
            Process device = Process.Start(start);
            port = device.StandardOutput.ReadLine();
            Assert.StartsWith("/dev/ttyUSB", port);
            return device;
        }

        public static void StopDevice(Process device)
        {
            device.StandardInput.Close();
            if (!device.WaitForExit(10000))
            {
                device.Kill();
            }
        }

        /// <summary>
        /// Connects the window from File > Connect, picking the stand-in's port in the connect
        /// dialog; returns the text the dialog listed that port as.
        /// </summary>
        public static string Connect(formMain form, string port)
        {
            string listedAs = null;
            using (System.Windows.Forms.Timer dialog = new System.Windows.Forms.Timer { Interval = 100 })
            {
                dialog.Tick += (sender, e) =>
                {
                    FormConnectForm open = Application.OpenForms.OfType<FormConnectForm>().FirstOrDefault(f => f.Visible);
                    ComboBox list = open == null ? null : Field<ComboBox>(open, "comboCOMList");
                    PortItem item = list == null ? null : list.Items.Cast<PortItem>().FirstOrDefault(p => p.PortID == port.ToUpper());
                    if (item != null)
                    {
                        listedAs = item.DisplayText;
                        list.SelectedItem = item;
                        Field<Button>(open, "btnConnect").PerformClick();
                    }
                };
                dialog.Start();
                Field<ToolStripMenuItem>(form, "connectToolStripMenuItem").PerformClick();
            }
            return listedAs;
        }
    }
}

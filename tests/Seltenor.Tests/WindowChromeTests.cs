using System;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;
using Xunit;
using static Seltenor.Tests.TestHelpers;

namespace Seltenor.Tests
{
    /// <summary>
    /// The borderless main window's chrome, under Xvfb with no window manager: the pointer, driven
    /// through the X server's XTest extension, presses on the title bar or the status bar's grip,
    /// moves and is released. The press's handler holds the window's thread until the release, so
    /// another thread drives the pointer, once the pressed control has taken the capture.
    /// </summary>
    [Collection("Program")]
    public class WindowChromeTests
    {
        /// <summary>
        /// Presses the left button at a point of the form's control, moves the pointer by (dx, dy),
        /// releases it, and lets the form take in where its window went.
        /// </summary>
        private static void Drag(formMain form, Control control, Point at, int dx, int dy)
        {
            Point start = control.PointToScreen(at);
            Rectangle before = form.Bounds;
            Thread hand = new Thread(() =>
            {
                IntPtr display = XOpenDisplay(null);
                XTestFakeMotionEvent(display, -1, start.X, start.Y, UIntPtr.Zero);
                XTestFakeButtonEvent(display, 1, true, UIntPtr.Zero);
                XFlush(display);
                DateTime end = DateTime.Now.AddSeconds(20);
                while (!control.Capture && DateTime.Now < end)
                {
                    Thread.Sleep(20);
                }
                Thread.Sleep(500);
                XTestFakeMotionEvent(display, -1, start.X + dx, start.Y + dy, UIntPtr.Zero);
                XFlush(display);
                Thread.Sleep(500);
                XTestFakeButtonEvent(display, 1, false, UIntPtr.Zero);
                XCloseDisplay(display);
            });
            hand.Start();
            DateTime until = DateTime.Now.AddSeconds(30);
            while ((hand.IsAlive || form.Bounds == before) && DateTime.Now < until)
            {
                Application.DoEvents();
                Thread.Sleep(20);
            }
        }

        [Fact]
        public void TitleBarDragMovesTheWindowAndTheGripResizesIt()
        {
            if (Program.fs == null)
            {
                Program.fs = new FormSplash();
            }
            formMain form = new formMain();
            form.Show();
            try
            {
                Application.DoEvents();
                Point location = form.Location;
                Size size = form.Size;
                Drag(form, Field<Control>(form, "panelTop"), new Point(500, 16), -40, -30);
                Assert.Equal(new Point(location.X - 40, location.Y - 30), form.Location);
                Assert.Equal(size, form.Size);

                Control grip = Field<Control>(form, "StatusBarButtom");
                Drag(form, grip, new Point(grip.Width - 5, grip.Height - 5), 50, 40);
                Assert.Equal(new Point(location.X - 40, location.Y - 30), form.Location);
                Assert.Equal(new Size(size.Width + 50, size.Height + 40), form.Size);
            }
            finally
            {
                form.Dispose();
                Program.log.Close();
            }
        }
    }
}

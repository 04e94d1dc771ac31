/*
 * Draws a frame with a GL device into a panel on a shown form, then reads single pixels back from
 * the screen to check that the frame appears there and tracks the panel's size. Scene's OnRender
 * fills the whole surface red and draws a 20-by-20 blue square in the surface's bottom-right
 * corner. ScreenPixel samples the on-screen colour at a point relative to a control. The test
 * shows the form and pumps messages before Init, so the panel already has its window and a 200x150
 * client size when the device is bound to it.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Xceed.Chart.GraphicsCore;
using Xceed.Chart.GraphicsGL;
using Xunit;

namespace GraphicsGL.Tests
{
    // The GL device's window surface under Mono, through the Windows-API stand-in (stubs/native): the
    // frame shows in the control it was given, and is rendered again at the control's new size.
    public class NativeTests
    {
        class Scene : GLDevice
        {
            public override void OnRender()
            {
                Camera.Activate(null, false, false);
                // The red background covers every pixel outside the corner square, so any point
                // away from the corner should read red.
                BackgroundRenderer.RenderBackground(new FillEffectBase(Color.Red) { m_nType = FillEffectType.Color }, null);
                Activate2DRendering();
                Activate2DPolygons(false);
                ActivateFillEffect(new FillEffectBase(Color.Blue));
                // The square is placed from the surface's size at render time. At 200x150 it
                // covers x 180 to 199 and y 130 to 149.
                Size size = m_RenderSurface.SurfaceDimensions;
                Rectangle2D.Render(new RectangleF(size.Width - 20, size.Height - 20, 20, 20), 0);   // the bottom right corner
                Deactivate2DPolygons();
                Deactivate2DRendering();
            }
        }

        static Color ScreenPixel(Control control, int x, int y)
        {
            // A 1x1 bitmap receives one pixel, copied from the control-relative point converted to
            // screen coordinates. This reads what is actually on screen, so the form has to be
            // visible and uncovered at that point.
            using (Bitmap bmp = new Bitmap(1, 1))
            {
                using (Graphics g = Graphics.FromImage(bmp))
                    g.CopyFromScreen(control.PointToScreen(new Point(x, y)), Point.Empty, new Size(1, 1));
                return bmp.GetPixel(0, 0);
            }
        }

        [Fact]
        public void WindowSurfaceShowsTheFrameInItsControlAndFollowsItsSize()
        {
            using (Form form = new Form { ClientSize = new Size(200, 150), StartPosition = FormStartPosition.Manual, Location = new Point(0, 0) })
            using (Scene scene = new Scene())
            {
                Panel panel = new Panel { Dock = DockStyle.Fill };
                form.Controls.Add(panel);
                form.Show();
                Application.DoEvents();

                // The panel fills the form, so the size passed here is 200x150.
                scene.Init(false, panel, panel.ClientSize, 32, false);
                scene.m_RenderSurface.Refresh();
                Assert.Equal(Color.Red.ToArgb(), ScreenPixel(panel, 100, 75).ToArgb());
                // (100,75) is the centre and should be red; (190,140) falls inside the square at x
                // 180 to 199, y 130 to 149.
                Assert.Equal(Color.Blue.ToArgb(), ScreenPixel(panel, 190, 140).ToArgb());

                form.ClientSize = new Size(300, 220);
                Application.DoEvents();
                // No refresh is called after the resize, so the surface must redraw at 300x220
                // while messages are pumped. The old corner (190,140) now reads red, and the
                // square moves to x 280 to 299, y 200 to 219, which contains (290,210).
                Assert.Equal(Color.Red.ToArgb(), ScreenPixel(panel, 190, 140).ToArgb());
                Assert.Equal(Color.Blue.ToArgb(), ScreenPixel(panel, 290, 210).ToArgb());
            }
        }
    }
}

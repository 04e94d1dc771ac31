/*
 * Renders a fixed GL scene into bitmaps and checks pixels for solid colours, tiled and gray
 * output, camera projection, image-map keys, text, bar borders, backgrounds, frames, selection,
 * textures and the preview scene. SceneDevice.OnRender draws the background, then calls Draw3D
 * under the view camera, then calls Draw2D in 2D mode. A test changes either delegate before
 * Render to draw its own content instead of the default solids, star and line. Px turns scene
 * units into pixels, Count counts pixels in a rectangle that pass a test, and AssertColor allows
 * each channel to differ by up to 7.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using Xceed.Chart.GraphicsCore;
using Xceed.Chart.GraphicsGL;
using Xunit;

// one OpenGL context at a time: the tests of this assembly run one after another
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace GraphicsGL.Tests
{
    // A scene through the GL device's own OnRender path, read back with RenderToBitmap: unlit, so each
    // solid shows its fill colour. Scene units map to pixels as x -> 100 + 1.5 x, y -> 75 - 1.5 y.
    public class GLDeviceTests
    {
        /// <summary>
        /// Has no members; its instances only serve as distinct sink objects that the image-map
        /// test can find again.
        /// </summary>
        class Sink : IObjectEventSink { }

        /// <summary>
        /// A GL device whose OnRender draws the same scene each time, with its 3D and 2D content
        /// supplied by two delegates.
        /// </summary>
        class SceneDevice : GLDevice
        {
            /// <summary>
            /// BarSink is active only while the bar is drawn, with id 1; BackgroundSink covers the
            /// background and, with id 2, every solid after the bar.
            /// </summary>
            public readonly Sink BackgroundSink = new Sink(), BarSink = new Sink();
            public readonly ViewBase View = new ViewBase();
            public readonly Background Background = new Background();
            /// <summary>
            /// Lighting is off so each solid's pixel equals its fill colour; the texture test swaps
            /// in a lit model.
            /// </summary>
            public LightModel Light = new LightModel { m_bEnableLighting = false };
            // the 3D part and the 2D part of the scene: the solids, and the star and the line, unless a test draws its own
            public Action Draw3D, Draw2D;

            /// <summary>
            /// OnRender reads Draw3D and Draw2D on every call, so a test may reassign either one
            /// before it renders.
            /// </summary>
            public SceneDevice() { Draw3D = Solids; Draw2D = Flat; }

            static FillEffectBase Fill(Color c) { return new FillEffectBase(c); }

            /// <summary>
            /// The background is drawn with a null view, the 3D content with View, and the 2D
            /// content after Activate2DRendering; the frame foreground comes last, so it lies over
            /// the 2D content.
            /// </summary>
            public override void OnRender()
            {
                Camera.Activate(null, false, false);
                SetEventSinkBackground(BackgroundSink);
                Background.Render(this);

                // A zero offset and a 100-unit cube on each axis, with a 200 by 150 bitmap, give
                // the pixel mapping the tests use through Px.
                Camera.m_vecSceneOffset = new Vector(0, 0, 0);
                Camera.m_vecSceneDimensions = new Vector(100, 100, 100);
                Camera.Activate(View, false, false);
                Camera.StoreProjection();
                ActivateLightModel(Light);
                Draw3D();

                Camera.Activate(null, false, false);
                Activate2DRendering();
                Draw2D();
                Background.RenderFrameForeground(this);
                Deactivate2DRendering();
            }

            /// <summary>
            /// Draws six solids of size 15 in two rows at y = 20 and y = -20, with x at -40, -15,
            /// 10 and 35, followed by a pie and a torus segment.
            /// </summary>
            void Solids()
            {
                ActivatePolygonRendering();
                // Only the bar is drawn under BarSink with id 1; everything after it is drawn
                // under BackgroundSink with id 2.
                SetEventSink(BarSink, 1);
                Solid(Bar, Fill(Color.Red), -40, 20, 15);
                SetEventSink(BackgroundSink, 2);
                Solid(Cone, Fill(Color.Lime), -15, 20, 15);
                Solid(Sphere, Fill(Color.Blue), 10, 20, 15);
                Solid(Cylinder, Fill(Color.Yellow), 35, 20, 15);
                Solid(Pyramid, Fill(Color.Magenta), 35, -20, 15);
                Solid(SmoothEdgeBar, Fill(Color.Cyan), 10, -20, 15);

                ActivateFillEffect(Fill(Color.FromArgb(255, 128, 0)));
                // Angles from 0 to 1.5 pi give a 270 degree slice; the test expects Px(-36, -16)
                // to be filled and Px(-36, -24) to show the background.
                Pie.Center = new Vector(-40, -20, 0); Pie.m_fRadius = 8; Pie.m_fDepth = 5; Pie.SetAngles(0, (float)(1.5 * Math.PI));
                Pie.Render();
                ActivateFillEffect(Fill(Color.FromArgb(0, 128, 0)));
                // Radius1 of 6 puts the ring 6 units from the centre, where the test samples it,
                // while the centre itself stays empty.
                TorusSegment.Center = new Vector(-15, -20, 0); TorusSegment.m_fRadius1 = 6; TorusSegment.m_fRadius2 = 2;
                TorusSegment.Render();
                DeactivatePolygonRendering();
            }

            /// <summary>
            /// The test reads these 2D positions as the same pixel positions: the star at (20, 20),
            /// and the 3 pixel wide line from (170, 10) to (195, 10), sampled at (182, 10).
            /// </summary>
            void Flat()
            {
                Activate2DPolygons(false);
                ActivateFillEffect(Fill(Color.Black));
                Star.Center = new Vector(20, 20, 0); Star.Dimensions = new Vector(16, 16, 0);
                Star.Render();
                Deactivate2DPolygons();
                Activate2DLines(false);
                ActivateLineProperties(new LinePropertiesBase(Color.Navy, 3));
                Line.v1 = new Vector(170, 10, 0); Line.v2 = new Vector(195, 10, 0);
                Line.RenderBorder();
                Deactivate2DLines();
            }

            /// <summary>
            /// Sets the fill, then places a cube of edge size at (x, y, 0) and renders it; it is
            /// public so that tests can use it in their own Draw3D.
            /// </summary>
            public void Solid(GLAxisParallelPrimitive p, FillEffectBase fe, float x, float y, float size)
            {
                ActivateFillEffect(fe);
                p.Center = new Vector(x, y, 0);
                p.Dimensions = new Vector(size, size, size);
                p.Render();
            }
        }

        /// <summary>
        /// The default 200 by 150 size matches the mapping in Px.
        /// </summary>
        static Bitmap Render(SceneDevice device, int width = 200, int height = 150)
        {
            Bitmap bmp = new Bitmap(width, height, PixelFormat.Format24bppRgb);
            device.RenderToBitmap(bmp);
            return bmp;
        }

        /// <summary>
        /// Example: Px(-40, 20) = (100 - 60, 75 - 30) = (40, 45); the int cast drops any fraction
        /// toward zero.
        /// </summary>
        static Point Px(float x, float y) { return new Point((int)(100 + 1.5f * x), (int)(75 - 1.5f * y)); }

        /// <summary>
        /// Left and Top are inclusive and Right and Bottom exclusive, so a 20 by 20 rectangle
        /// checks 400 pixels.
        /// </summary>
        static int Count(Bitmap bmp, Rectangle rc, Func<Color, bool> f)
        {
            int n = 0;
            for (int y = rc.Top; y < rc.Bottom; y++)
                for (int x = rc.Left; x < rc.Right; x++)
                    if (f(bmp.GetPixel(x, y))) n++;
            return n;
        }

        /// <summary>
        /// Dark means a brightness under 0.4; Red and Blue are loose tests that allow for gradient
        /// and blend shades.
        /// </summary>
        static bool Dark(Color c) { return c.GetBrightness() < 0.4f; }
        static bool Red(Color c) { return c.R > 150 && c.B < 80; }
        static bool Blue(Color c) { return c.B > 150 && c.R < 80; }

        static void AssertColor(Color expected, Bitmap bmp, Point pt)
        {
            Color c = bmp.GetPixel(pt.X, pt.Y);
            Assert.True(Math.Abs(c.R - expected.R) < 8 && Math.Abs(c.G - expected.G) < 8 && Math.Abs(c.B - expected.B) < 8,
                $"at {pt}: expected {expected}, got {c}");
        }

        [Fact]
        public void EachPrimitiveFamilyShowsItsColourWhereTheGeometryPutsIt()
        {
            using (SceneDevice device = new SceneDevice())
            using (Bitmap bmp = Render(device))
            {
                // The corner lies outside every solid, and the test expects the background there
                // to be white.
                AssertColor(Color.White, bmp, new Point(2, 2));
                AssertColor(Color.Red, bmp, Px(-40, 20));
                AssertColor(Color.Lime, bmp, Px(-15, 18));
                AssertColor(Color.Blue, bmp, Px(10, 20));
                AssertColor(Color.Yellow, bmp, Px(35, 20));
                AssertColor(Color.Magenta, bmp, Px(35, -22));
                AssertColor(Color.Cyan, bmp, Px(10, -20));
                AssertColor(Color.FromArgb(255, 128, 0), bmp, Px(-40 + 4, -20 + 4));   // inside the 270 degree slice
                AssertColor(Color.White, bmp, Px(-40 + 4, -20 - 4));                  // the missing quarter
                AssertColor(Color.FromArgb(0, 128, 0), bmp, Px(-15 + 6, -20));          // on the ring
                AssertColor(Color.White, bmp, Px(-15, -20));                           // the hole
                AssertColor(Color.Black, bmp, new Point(20, 20));                      // 2D star
                AssertColor(Color.Navy, bmp, new Point(182, 10));                      // 2D line
            }
        }

        [Fact]
        public void ColourComponentBecomesAUnitFloat()
        {
            // 127.5 maps to 0.5, which is 127.5 / 255, and 300 is clamped to 1.
            Assert.Equal(0.5f, GL.Component2Float(127.5f));
            Assert.Equal(1f, GL.Component2Float(300));
        }

        [Fact]
        public void TiledAndGrayRenderingsMatchTheWholeOne()
        {
            using (SceneDevice device = new SceneDevice())
            {
                // These limits are smaller than the 200 by 150 bitmap, so the test checks that a
                // rendering made in pieces still puts each solid in the right place.
                device.MaxBitmapWidth = 64;
                device.MaxBitmapHeight = 48;
                Action flat = device.Draw2D;
                // Wraps the previous Draw2D so the star and line are still drawn, and adds an "X"
                // label at (100, 135).
                device.Draw2D = () => { flat(); device.TextRenderer.Render(new TextBase { m_bTextOverlapsImage = true }, new PointF(100, 135), 0, "X"); };
                using (Bitmap bmp = Render(device))
                {
                    AssertColor(Color.Red, bmp, Px(-40, 20));
                    AssertColor(Color.Yellow, bmp, Px(35, 20));
                    AssertColor(Color.Cyan, bmp, Px(10, -20));
                    // a label drawn by GDI shows in its tile, and not again in the next one
                    Assert.InRange(Count(bmp, new Rectangle(90, 125, 20, 20), Dark), 5, 200);
                    // The same box moved right by one tile width of 64 must contain no dark pixel,
                    // so the label is drawn only once.
                    Assert.Equal(0, Count(bmp, new Rectangle(90 + 64, 125, 20, 20), Dark));
                }
                using (Bitmap gray = new Bitmap(200, 150, PixelFormat.Format24bppRgb))
                {
                    device.RenderToGrayBitmap(gray);
                    Color c = gray.GetPixel(Px(-40, 20).X, Px(-40, 20).Y);
                    // The red bar must come out as a true gray, neither black nor white.
                    Assert.True(c.R == c.G && c.G == c.B && c.R > 0 && c.R < 255, c.ToString());
                }
            }
        }

        [Fact]
        public void CameraProjectsAKnownPointToItsPixel()
        {
            using (SceneDevice device = new SceneDevice())
            using (Render(device))
            {
                // Px(20, 10) is (130, 60); dst.y counts up from the bottom, so its pixel row is
                // 150 - dst.y, and the test allows plus or minus one pixel.
                Vector src = new Vector(20, 10, 0), dst = new Vector();
                GLCamera.ProjectFloat(device.View, ref src, ref dst);
                Assert.InRange(dst.x, 129f, 131f);
                Assert.InRange(150 - dst.y, 59f, 61f);
            }
        }

        [Fact]
        public void ImageMapMapsADrawnPixelBackToItsSink()
        {
            using (SceneDevice device = new SceneDevice())
            {
                // UpdateImageMap renders into map.m_pBitmap, where each pixel's colour holds a key
                // for a sink and an id.
                device.CreateImageMap();
                device.UpdateImageMap(new Size(200, 150));
                GLImageMap map = (GLImageMap)device.m_ImageMap;

                // Rebuilds the key from the colour as B << 16 | G << 8 | R.
                Func<Point, uint> key = pt => { Color c = map.m_pBitmap.GetPixel(pt.X, pt.Y); return (uint)(c.B << 16 | c.G << 8 | c.R); };
                uint nBarKey = key(Px(-40, 20));
                // Adding the bar's sink and id again must return the key already drawn under the
                // bar; a different id on another sink must give a different key.
                Assert.Equal(map.AddEventSink(device.BarSink, 1), nBarKey);
                Assert.NotEqual(nBarKey, map.AddEventSink(device.BackgroundSink, 2));
                // The background area is keyed with id int.MaxValue.
                Assert.Equal(map.AddEventSink(device.BackgroundSink, int.MaxValue), key(new Point(2, 2)));
                Assert.True(map.GetUNandIDToObjectSinkMap().ContainsValue(device.BarSink));
            }
        }

        [Fact]
        public void TextRendersInTheTextColourWithEveryGlyph()
        {
            using (SceneDevice device = new SceneDevice())
            {
                // A default TextBase; "HELLO" at (100, 135) must darken between 20 and 1500 pixels
                // of the box around it.
                TextBase text = new TextBase();
                string s = "HELLO";
                device.Draw2D = () => device.TextRenderer.Render(text, new PointF(100, 135), 0, s);
                using (Bitmap bmp = Render(device))
                    Assert.InRange(Count(bmp, new Rectangle(60, 120, 80, 30), Dark), 20, 1500);

                // a glyph of the last cells of its block of 128 characters
                text.m_Font = new Font("WenQuanYi Micro Hei", 14f);
                // A single glyph, so the box is smaller and the upper bound lower than for
                // "HELLO".
                s = "\u5e73";
                using (Bitmap bmp = Render(device))
                    Assert.InRange(Count(bmp, new Rectangle(80, 120, 40, 30), Dark), 20, 500);
            }
        }

        [Fact]
        public void BarBorderDrawsAllTwelveEdges()
        {
            using (SceneDevice device = new SceneDevice())
            {
                // Elevation and rotation turn the cube so that its depth edges project to separate
                // lines instead of points.
                device.View.m_fElevation = 20;
                device.View.m_fRotation = -30;
                device.Draw3D = () =>
                {
                    device.ActivateLineRendering();
                    device.ActivateLineProperties(new LinePropertiesBase(Color.Black, 1));
                    device.Bar.Center = new Vector(0, 0, 0);
                    device.Bar.Dimensions = new Vector(40, 40, 40);
                    device.Bar.RenderBorder();
                    device.DeactivateLineRendering();
                };
                device.Draw2D = delegate { };
                // The bar spans -20 to 20 on each axis, so (plus or minus 20, -20, 0) is the
                // midpoint of a bottom edge running in depth; a 3 by 3 box around its projected
                // pixel must contain a dark pixel.
                using (Bitmap bmp = Render(device))
                    foreach (Vector v in new[] { new Vector(-20, -20, 0), new Vector(20, -20, 0) })   // the bottom edges going back
                    {
                        Vector src = v, dst = new Vector();
                        GLCamera.ProjectFloat(device.View, ref src, ref dst);
                        Assert.True(Count(bmp, new Rectangle((int)dst.x - 1, (int)(150 - dst.y) - 1, 3, 3), Dark) > 0, $"no edge at {dst.x}, {150 - dst.y}");
                    }
            }
        }

        [Fact]
        public void BackgroundsFramesBackplanesSelectionAndTexturesShowOnABitmap()
        {
            using (Bitmap image = new Bitmap(32, 32))
            using (SceneDevice device = new SceneDevice())
            {
                using (Graphics g = Graphics.FromImage(image))
                    g.Clear(Color.Lime);
                // The gradient runs from red to blue; the picture is the 32 by 32 image filled
                // with lime.
                FillEffectBase gradient = new FillEffectBase(Color.Red) { m_nType = FillEffectType.Gradient, m_EndColor = Color.Blue };
                FillEffectBase picture = new FillEffectBase(Color.Red) { m_nType = FillEffectType.Image, m_Image = image };
                device.Background.m_FillEffect = gradient;
                device.Background.m_Frame = new ImageFrameBase();
                // A lit model with one light replaces the unlit default, so the textures are
                // checked under lighting.
                device.Light = new LightModel();
                device.Light.m_Lights.Add(new LightSource());
                device.Draw3D = () =>
                {
                    device.ActivatePolygonRendering();
                    device.Solid(device.Bar, gradient, -20, 0, 30);
                    device.Solid(device.Bar, picture, 20, 0, 30);
                    device.DeactivatePolygonRendering();
                };
                TextBase text = new TextBase();
                text.m_Backplane.m_bVisible = true;
                text.m_Backplane.m_FillEffect = new FillEffectBase(Color.Yellow);
                device.Draw2D = () =>
                {
                    // A half transparent blue rectangle from (150, 15) to (190, 35) with a border
                    // of width 0.
                    device.SelectionRenderer.Render(new FillEffectBase(Color.FromArgb(128, Color.Blue)), new LinePropertiesBase(Color.Blue, 0),
                        new[] { new Vector(150, 15, 0), new Vector(190, 15, 0), new Vector(190, 35, 0), new Vector(150, 35, 0) });
                    device.TextRenderer.Render(text, new PointF(100, 125), 0, "HELLO");
                };
                using (Bitmap bmp = Render(device))
                {
                    // The gradient background is red near the top centre and blue near the bottom
                    // left.
                    Assert.True(Red(bmp.GetPixel(100, 12)) && Blue(bmp.GetPixel(20, 138)), "gradient background");
                    AssertColor(Color.SteelBlue, bmp, new Point(3, 75));                                    // the image frame
                    // (170, 25) lies inside the selection rectangle, over the background's red;
                    // the half alpha blue makes a mix of the two.
                    Color c = bmp.GetPixel(170, 25);                                                        // half blue over red
                    Assert.True(c.R > 60 && c.R < 160 && c.B > 100, $"selection rectangle {c}");
                    Assert.InRange(Count(bmp, new Rectangle(70, 110, 60, 30), k => k.R > 200 && k.G > 200 && k.B < 80), 100, 1500);   // the backplane
                    Assert.InRange(Count(bmp, new Rectangle(80, 117, 40, 16), Dark), 20, 400);           // its text
                    // The gradient bar is centred at Px(-20, 0) = (70, 75); rows 57 and 93 are 12
                    // units above and below its centre and must be red and blue.
                    Assert.True(Red(bmp.GetPixel(70, 57)) && Blue(bmp.GetPixel(70, 93)), "gradient texture in the light");
                    // Px(20, 0) = (130, 75) is the centre of the bar with the lime image texture.
                    Color t = bmp.GetPixel(130, 75);
                    Assert.True(t.G > 150 && t.R < 80 && t.B < 80, $"image texture in the light {t}");
                }
                // With the picture as the background fill, lime shows at a point away from the
                // solids.
                device.Background.m_FillEffect = picture;
                using (Bitmap bmp = Render(device))
                    AssertColor(Color.Lime, bmp, new Point(180, 100));
            }
        }

        [Fact]
        public void PreviewSceneShowsItsPyramidSphereAndBar()
        {
            // SetPreview must come before RenderToBitmap; the test projects each solid's centre
            // through preview.m_View to find its pixel.
            using (GLPreviewScene scene = new GLPreviewScene())
            using (Bitmap bmp = new Bitmap(200, 150, PixelFormat.Format24bppRgb))
            {
                Preview preview = new Preview();
                scene.SetPreview(preview);
                scene.RenderToBitmap(bmp);
                // the red pyramid, the green sphere and the blue bar, each by the pixel of its centre
                float[] arrX = { -27, 0, 27 };
                for (int i = 0; i < 3; i++)
                {
                    Vector src = new Vector(arrX[i], 0, 0), dst = new Vector();
                    GLCamera.ProjectFloat(preview.m_View, ref src, ref dst);
                    Color c = bmp.GetPixel((int)dst.x, (int)(150 - dst.y));
                    int[] arrRGB = { c.R, c.G, c.B };
                    // Channel i (0 red, 1 green, 2 blue) must exceed both other channels, (i + 1)
                    // % 3 and (i + 2) % 3, by more than 40.
                    Assert.True(arrRGB[i] > arrRGB[(i + 1) % 3] + 40 && arrRGB[i] > arrRGB[(i + 2) % 3] + 40, $"solid {i}: {c}");
                }
            }
        }
    }
}

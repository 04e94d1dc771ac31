// Stand-in for the chart engine (see README.md): the GDI+ device of Xceed.Chart.Graphics2D that the GL
// device hands 2D text, backplanes, image frames, selection rectangles and overlays to, plus the
// small helpers of Xceed.Chart.Utilities and Xceed.Chart.Geometry. Plain drawing with System.Drawing.
using System;
using System.Collections;
using System.Drawing;
using System.Drawing.Drawing2D;
using Xceed.Chart.GraphicsCore;

namespace Xceed.Chart.Graphics2D
{
    public class GDICamera
    {
        readonly GraphicsDeviceGDI m_Device;
        public ViewBase m_View;
        public GDICamera(GraphicsDeviceGDI pDevice) { m_Device = pDevice; }
        // 2D only: the origin moves into the viewport margins when they are used
        public void Activate(ViewBase pView, bool bUseViewportMargins)
        {
            m_View = pView;
            if (m_Device.m_Graphics == null) return;
            m_Device.m_Graphics.ResetTransform();
            if (bUseViewportMargins)
                m_Device.m_Graphics.TranslateTransform(m_Device.m_CameraViewportMargin.Left, m_Device.m_CameraViewportMargin.Top);
        }
    }

    public class GraphicsDeviceGDI : GraphicsDeviceBase
    {
        public GDICamera Camera;
        public Shapes.TextDrawer TextDrawer;
        public SharedFontCollection m_SharedFonts;

        public void InitPrimitives()
        {
            Camera = new GDICamera(this);
            m_SharedFonts = new SharedFontCollection(this);
            TextDrawer = new Shapes.TextDrawer(this);
            TextRenderer = new TextRendererGDI(this);
            BackplaneRenderer = new BackplaneRendererGDI(this);
            BackgroundRenderer = new BackgroundRendererGDI(this);
            SelectionRenderer = new SelectionRectRendererGDI(this);
        }
        public void SetGraphics(Graphics g) { m_Graphics = g; }
        public override void DisposeUnusedObjects() { m_SharedFonts.DisposeUnusedObjects(); }
        public override void OnScale2DObjectsChanged() { m_SharedFonts?.Recreate2DFonts(m_fScale2DObjects); }
        public override void OnEnableAntialiasingChanged()
        {
            if (m_Graphics != null) m_Graphics.SmoothingMode = m_bEnableAntialiasing ? SmoothingMode.AntiAlias : SmoothingMode.None;
        }
        public override void Dispose() { m_SharedFonts?.Dispose(); }
    }

    public class TextRendererGDI : TextRendererBase
    {
        readonly GraphicsDeviceGDI m_Device;
        public TextRendererGDI(GraphicsDeviceGDI d) { m_Device = d; }
        public override void Render(TextBase t, PointF pt, float fZ, string s)
        {
            Shapes.TextDrawer td = m_Device.TextDrawer;
            td.m_sText = s; td.m_TextProps = t;
            td.m_Position = new PointF(pt.X + t.m_Offset.X * m_Device.m_fScale2DObjects, pt.Y + t.m_Offset.Y * m_Device.m_fScale2DObjects);
            SizeF sz = td.ParseAndMeasure();
            SizeF inflate = t.m_Backplane.GetBackplaneInflate(m_Device);
            SizeF outer = new SizeF(sz.Width + inflate.Width, sz.Height + inflate.Height);
            SizeF c = t.GetBackplaneOffset(ref outer);
            m_Device.BackplaneRenderer.RenderNoInflate(t.m_Backplane, new RectangleF(td.m_Position.X + c.Width - outer.Width / 2, td.m_Position.Y + c.Height - outer.Height / 2, outer.Width, outer.Height), 0, t.m_fOrientation != 0);
            td.Render();
        }
        public override void Render(TextBase t, RectangleF rc, float fZ, string s) { Render(t, new PointF(rc.X + rc.Width / 2, rc.Y + rc.Height / 2), fZ, s); }
        public override SizeF MeasureString(TextBase t, string s)
        {
            m_Device.TextDrawer.m_sText = s; m_Device.TextDrawer.m_TextProps = t;
            return m_Device.TextDrawer.ParseAndMeasure();
        }
        public override SharedFont GetSharedFont(TextBase t) { return m_Device.m_SharedFonts.GetSharedFont(t); }
    }

    public class BackplaneRendererGDI : BackplaneRendererBase
    {
        public BackplaneRendererGDI(GraphicsDeviceGDI d) { m_Device = d; }
        public override void Render(BackplaneBase b, RectangleF rc, float fZ, bool bRotated) { RenderNoInflate(b, GetInflatedBounds(b, ref rc), fZ, bRotated); }
        public override void RenderNoInflate(BackplaneBase b, RectangleF rc, float fZ, bool bRotated)
        {
            Graphics g = m_Device.m_Graphics;
            if (!b.m_bVisible || g == null) return;
            using (Brush br = new SolidBrush(b.m_FillEffect.GetColor())) g.FillRectangle(br, rc);
            if (b.m_Border.CanRender())
                using (Pen p = new Pen(b.m_Border.m_Color, b.m_Border.m_nWidth)) g.DrawRectangle(p, rc.X, rc.Y, rc.Width, rc.Height);
        }
    }

    public class BackgroundRendererGDI : BackgroundRendererBase
    {
        readonly GraphicsDeviceGDI m_Device;
        public BackgroundRendererGDI(GraphicsDeviceGDI d) { m_Device = d; }
        public override void RenderBackground(FillEffectBase fe, Frame f)
        {
            if (m_Device.m_Graphics == null) return;
            RectangleF rc = m_Device.m_Graphics.VisibleClipBounds;
            using (FillType ft = fe.GetFillType())
            using (Bitmap bmp = ft.GetBitmap(Size.Ceiling(rc.Size), System.Drawing.Imaging.PixelFormat.Format32bppArgb))
                m_Device.m_Graphics.DrawImage(bmp, rc);
        }
        // the frame as its tube: a ring of the frame's colour round rc, shadow first
        public void RenderImageFrame(ImageFrameBase f, Rectangle rc)
        {
            Graphics g = m_Device.m_Graphics;
            if (g == null || f.m_nType == ImageFrameType.None) return;
            float t = f.m_fTubeSize;
            if (f.m_Shadow.m_nType != ShadowType.None)
                using (Pen p = new Pen(f.m_Shadow.m_Color, t)) g.DrawRectangle(p, rc.X + t / 2 + f.m_Shadow.m_Offset.X, rc.Y + t / 2 + f.m_Shadow.m_Offset.Y, rc.Width - t, rc.Height - t);
            using (Pen p = new Pen(f.m_FillEffect.GetColor(), t)) g.DrawRectangle(p, rc.X + t / 2, rc.Y + t / 2, rc.Width - t, rc.Height - t);
        }
    }

    public class SelectionRectRendererGDI : SelectionRectRendererBase
    {
        readonly GraphicsDeviceGDI m_Device;
        public SelectionRectRendererGDI(GraphicsDeviceGDI d) { m_Device = d; }
        public override void Render(FillEffectBase fe, LinePropertiesBase lp, Vector[] arrPoints)
        {
            Graphics g = m_Device.m_Graphics;
            if (g == null) return;
            PointF[] pts = Array.ConvertAll(arrPoints, v => new PointF(v.x, v.y));
            using (Brush b = new SolidBrush(fe.GetColor())) g.FillPolygon(b, pts);
            if (lp.CanRender()) using (Pen p = new Pen(lp.m_Color, lp.m_nWidth)) g.DrawPolygon(p, pts);
        }
    }
}

namespace Xceed.Chart.Graphics2D.Shapes
{
    public class TextDrawer
    {
        readonly GraphicsDeviceGDI m_Device;
        public string m_sText;
        public TextBase m_TextProps;
        public PointF m_Position;
        public TextDrawer(GraphicsDeviceGDI pDevice) { m_Device = pDevice; }

        Font GetFont() { return m_Device.m_SharedFonts.GetSharedFont(m_TextProps).m_Font; }
        public SizeF ParseAndMeasure()
        {
            if (m_Device.m_Graphics != null) return m_Device.m_Graphics.MeasureString(m_sText, GetFont(), PointF.Empty, m_TextProps.m_StringFormat);
            using (Bitmap b = new Bitmap(1, 1)) using (Graphics g = Graphics.FromImage(b)) return g.MeasureString(m_sText, GetFont(), PointF.Empty, m_TextProps.m_StringFormat);
        }
        // the text at m_Position, aligned to it by the text's string format, shadow first
        public void Render()
        {
            Graphics g = m_Device.m_Graphics;
            if (g == null) return;
            GraphicsState st = g.Save();
            g.TranslateTransform(m_Position.X, m_Position.Y);
            if (m_TextProps.m_fOrientation != 0) g.RotateTransform(-m_TextProps.m_fOrientation);
            g.TextRenderingHint = m_Device.m_bEnableAntialiasing ? System.Drawing.Text.TextRenderingHint.AntiAlias : System.Drawing.Text.TextRenderingHint.SingleBitPerPixelGridFit;
            ShadowBase sh = m_TextProps.m_Shadow;
            if (sh.m_nType != ShadowType.None)
                using (Brush b = new SolidBrush(sh.m_Color)) g.DrawString(m_sText, GetFont(), b, sh.m_Offset, m_TextProps.m_StringFormat);
            using (Brush b = new SolidBrush(m_TextProps.m_FillEffect.GetColor())) g.DrawString(m_sText, GetFont(), b, PointF.Empty, m_TextProps.m_StringFormat);
            g.Restore(st);
        }
    }
}

namespace Xceed.Chart.Geometry
{
    // collects the rectangles of one object's area (for HTML image maps)
    public class OrthogonalPolygonManager
    {
        public readonly ArrayList m_Rectangles = new ArrayList();
        public void AddRectangle(Rectangle rc) { if (rc.Width > 0 && rc.Height > 0) m_Rectangles.Add(rc); }
    }
}

namespace Xceed.Chart.Utilities
{
    public static class CommonFunctions
    {
        public static float Degree2Rad(float fDegrees) { return (float)(fDegrees * Math.PI / 180.0); }
        // a frame part's size, no more than half of the rectangle it lies in
        public static int ClampSizeToRect(int nSize, ref RectangleF rc)
        {
            int nMax = (int)(Math.Min(rc.Width, rc.Height) / 2);
            return Math.Max(0, Math.Min(nSize, nMax));
        }
    }

    public class KeyCreator
    {
        readonly System.Text.StringBuilder m_Key;
        public KeyCreator(int nCapacity) { m_Key = new System.Text.StringBuilder(Math.Max(16, nCapacity)); }
        public void AddString(string s) { m_Key.Append(s?.Length ?? 0).Append(':').Append(s).Append('|'); }
        public void AddKey(string sKey) { AddString(sKey); }
        public string GetKeyString() { return m_Key.ToString(); }
    }
}

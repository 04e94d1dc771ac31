// Stand-in for the chart engine (see README.md): the device, renderer, surface and image-map bases of
// Xceed.Chart.GraphicsCore that the GL device derives from, plain.
using System;
using System.Collections;
using System.Drawing;
using System.Drawing.Imaging;
using System.Windows.Forms;

namespace Xceed.Chart.GraphicsCore
{
    public abstract class GraphicsDeviceBase : IDisposable
    {
        public RenderSurfaceBase m_RenderSurface;
        public DeviceRenderMode m_nRenderMode = DeviceRenderMode.RenderMode_RENDER;
        public bool m_bEnableAntialiasing, m_bTransparentBackground, m_bCacheSelectionRendering;
        public float m_fScale2DObjects = 1f;
        public RectangleF m_CameraViewportMargin;
        public ImageMapBase m_ImageMap;
        public IFormControlCallback m_pFormControlCallback;
        public Graphics m_Graphics;
        public TextRendererBase TextRenderer;
        public BackplaneRendererBase BackplaneRenderer;
        public BackgroundRendererBase BackgroundRenderer;
        public SelectionRectRendererBase SelectionRenderer;

        // the rendering stage the chart is drawn in (not the render target of m_nRenderMode)
        public DeviceRenderMode RenderMode { get; set; }
        public bool EnableJittering { get; set; }
        public bool EnableAntialiasing
        {
            get { return m_bEnableAntialiasing; }
            set { m_bEnableAntialiasing = value; OnEnableAntialiasingChanged(); }
        }
        public float Scale2DObjects
        {
            get { return m_fScale2DObjects; }
            set { m_fScale2DObjects = value; OnScale2DObjectsChanged(); }
        }
        public bool CacheSelectionRendering
        {
            get { return m_bCacheSelectionRendering; }
            set { m_bCacheSelectionRendering = value; OnCacheSelectionRenderingChanged(); }
        }

        public virtual void SetCameraViewportMargin(RectangleF rc) { m_CameraViewportMargin = rc; }
        public virtual void SetEventSink(IObjectEventSink pSink, int nID) { }
        public virtual void SetEventSinkBackground(IObjectEventSink pSink) { }
        public virtual string RenderSVGDocument(Size sz, SVG.SVGRenderSettings settings) { return null; }
        public virtual void CreateImageMap() { }
        public virtual void UpdateImageMap(Size sz) { }
        public virtual void Init(bool bRenderToBitmap, Control pOuterControl, Size sz, int nColorDepth, bool bTransparentBackground) { }
        public virtual void RenderToBitmap(Bitmap bmp) { }
        public virtual void RenderToGrayBitmap(Bitmap bmp) { }
        public virtual void RenderToBitmapAndLeaveSurface(Bitmap bmp) { }
        public virtual void OnScale2DObjectsChanged() { }
        public virtual void OnEnableAntialiasingChanged() { }
        public virtual void DisposeUnusedObjects() { }
        public virtual void ClearCachedObjects() { }
        public virtual Size GetImageBestSize(FillEffectBase fe)
        {
            using (FillType ft = fe.GetFillType()) return ft.GetBestSize();
        }
        public virtual void OnCacheSelectionRenderingChanged() { }
        public virtual void Dispose() { }
        public virtual void SetPreview(Preview pPreview) { }
    }

    public class TextRendererBase
    {
        public virtual void Render(TextBase t, PointF pt, float fZ, string s) { }
        public virtual void Render(TextBase t, RectangleF rc, float fZ, string s) { }
        public virtual SizeF MeasureString(TextBase t, string s) { return SizeF.Empty; }
        public virtual SharedFont GetSharedFont(TextBase t) { return null; }
    }

    public class SelectionRectRendererBase
    {
        public virtual void Render(FillEffectBase fe, LinePropertiesBase lp, Vector[] arrPoints) { }
    }

    public class BackgroundRendererBase
    {
        public virtual void RenderBackground(FillEffectBase fe, Frame f) { }
        public virtual void RenderBackgroundRect(FillEffectBase fe, Frame f, Rectangle rc) { }
        public virtual void RenderFrameForeground(Frame f) { }
        public virtual void RenderFrameForegroundRect(Frame f, Rectangle rc) { }
    }

    public class BackplaneRendererBase
    {
        protected GraphicsDeviceBase m_Device;
        public virtual void Render(BackplaneBase b, RectangleF rc, float fZ, bool bRotated) { }
        public virtual void RenderNoInflate(BackplaneBase b, RectangleF rc, float fZ, bool bRotated) { }
        protected RectangleF GetInflatedBounds(BackplaneBase b, ref RectangleF rc)
        {
            SizeF sz = b.GetBackplaneInflate(m_Device);
            RectangleF res = rc;
            res.Inflate(sz.Width / 2, sz.Height / 2);
            return res;
        }
    }

    public class RenderSurfaceBase : IDisposable
    {
        protected GraphicsDeviceBase m_Device;
        public Control OuterControl;
        public Size SurfaceDimensions;
        public RenderSurfaceBase(GraphicsDeviceBase pDevice) { m_Device = pDevice; }

        public virtual void Init(Control c, Size sz, int nColorDepth) { OuterControl = c; SurfaceDimensions = sz; }
        public virtual void Refresh() { }
        public virtual void Dispose() { }
        public virtual void Invalidate() { OuterControl?.Invalidate(); }
        public virtual void CaptureMouse() { if (OuterControl != null) OuterControl.Capture = true; }
        public virtual void ReleaseMouseCapture() { if (OuterControl != null) OuterControl.Capture = false; }
        public virtual void SetCursor(Cursor c) { if (OuterControl != null) OuterControl.Cursor = c; }
        public virtual void SetControlFlagsForOverlayDrawing() { }
        public virtual void SetNormalControlFlags() { }
        // the surface paints the whole control itself
        public void SetBitmapSurfaceControlFlags()
        {
            IFormControlCallback cb = OuterControl as IFormControlCallback;
            if (cb != null) cb.SetControlStyles(ControlStyles.AllPaintingInWmPaint | ControlStyles.Opaque | ControlStyles.UserPaint, true);
        }
        protected virtual void OnResize(EventArgs e) { }
        protected virtual void OnPaint(PaintEventArgs e) { }
    }

    public class UNandIDToObject : SortedList { }
    public class ShapeToSink { public object m_Shape; public object m_Sink; }
    public class HTMLMapContext { public int GridCellSize = 4; }

    public class ImageMapBase : IDisposable
    {
        public bool m_bValid;
        public virtual void Dispose() { }
        public virtual void Reset() { m_bValid = false; }
        public virtual void Clear() { Reset(); }
        public virtual UNandIDToObject GetUNandIDToObjectSinkMap() { return new UNandIDToObject(); }
    }

    public class BitmapFunctions : IDisposable
    {
        Bitmap m_Bitmap;
        public BitmapFunctions(Bitmap bmp) { m_Bitmap = bmp; }
        public BitmapFunctions(Size sz, PixelFormat format) { m_Bitmap = new Bitmap(Math.Max(1, sz.Width), Math.Max(1, sz.Height), format); }
        public Bitmap Bitmap { get { return m_Bitmap; } }

        // luminance of each pixel into R, G and B; alpha stays
        public void ConvertToGrayScale()
        {
            for (int y = 0; y < m_Bitmap.Height; y++)
                for (int x = 0; x < m_Bitmap.Width; x++)
                {
                    Color c = m_Bitmap.GetPixel(x, y);
                    int l = (int)(0.299 * c.R + 0.587 * c.G + 0.114 * c.B + 0.5);
                    m_Bitmap.SetPixel(x, y, Color.FromArgb(c.A, l, l, l));
                }
        }
        // leaves the bitmap to its owner
        public void Detach() { m_Bitmap = null; }
        public void Dispose() { m_Bitmap?.Dispose(); m_Bitmap = null; }
    }
}

namespace Xceed.Chart.GraphicsCore.SVG
{
    public class SVGRenderSettings { }
}

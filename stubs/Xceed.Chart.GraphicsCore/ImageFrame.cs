// Stand-in for the chart engine (see README.md): the image-frame drawer of Xceed.Chart.GraphicsCore
// (a tube of the frame's fill colour round the chart, four corners and four edges, with an optional
// shadow), plain: the GL drawer derives from it and draws the pieces it lays out.
using System;
using System.Collections;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;

namespace Xceed.Chart.GraphicsCore
{
    public enum ImageFrameCornerType { LeftTop, RightTop, LeftBottom, RightBottom }
    public enum ImageFrameEdgeType { Top, Right, Bottom, Left }

    public struct ShadingDrawContext
    {
        public SizeF m_Scale, m_Inflate;
        public RectangleF m_Rect, m_InnerRect;   // the shading bitmap's place, the hole inside it
        public PointF m_Offset;
        public void Offset(ref PointF pt) { m_Offset.X += pt.X; m_Offset.Y += pt.Y; }
        public RectangleF GetInnerPaintRectangle()
        {
            RectangleF rc = m_InnerRect;
            rc.Offset(m_Offset);
            return rc;
        }
    }

    public class ImageFrameComponent
    {
        public RectangleF m_Rect;
        public virtual void DrawShadowGL(GraphicsDeviceBase pDevice, ref ShadingDrawContext ctx, float fZ) { }
        // the part of the shading bitmap under this component, and where it is drawn
        public void GetShadowDrawRectsClipped(ref ShadingDrawContext ctx, ref RectangleF rcDraw, ref RectangleF rcTexture)
        {
            RectangleF rc = m_Rect;
            rc.Intersect(ctx.m_Rect);
            rcTexture = new RectangleF(rc.X - ctx.m_Rect.X, rc.Y - ctx.m_Rect.Y, rc.Width, rc.Height);
            rcDraw = rc;
            rcDraw.Offset(ctx.m_Offset);
        }
    }

    public class ImageFrameCorner : ImageFrameComponent
    {
        public ImageFrameCornerType m_nType;
        public SizeF m_Size, m_TubeSize;
        public float m_fTopEdgePercent, m_fBottomEdgePercent;
        public ImageFrameCorner(ImageFrameCornerType nType, SizeF size, SizeF tubeSize) { m_nType = nType; m_Size = size; m_TubeSize = tubeSize; }
        public string GetCornerTextureKey(ImageFrameDrawerBase pDrawer)
        {
            return "IFC:" + m_nType + ":" + m_Rect.Size + ":" + pDrawer.m_ImageFrameProperties.m_FillEffect.GetKey(true);
        }
        public virtual void DrawFillingGL(GraphicsDeviceBase pDevice, ImageFrameDrawerBase pDrawer, float fZ) { }
    }

    public class ImageFrameEdge : ImageFrameComponent
    {
        public ImageFrameEdgeType m_nType;
        public ImageFrameCorner m_NearCorner, m_FarCorner;
        public ImageFrameEdge(ImageFrameEdgeType nType, ImageFrameCorner pNear, ImageFrameCorner pFar) { m_nType = nType; m_NearCorner = pNear; m_FarCorner = pFar; }
        // the tube between the two corners
        public void Reposition()
        {
            RectangleF a = m_NearCorner.m_Rect, b = m_FarCorner.m_Rect;
            switch (m_nType)
            {
                case ImageFrameEdgeType.Top: m_Rect = RectangleF.FromLTRB(a.Right, a.Top, b.Left, a.Top + m_NearCorner.m_TubeSize.Height); break;
                case ImageFrameEdgeType.Bottom: m_Rect = RectangleF.FromLTRB(b.Right, a.Bottom - m_NearCorner.m_TubeSize.Height, a.Left, a.Bottom); break;
                case ImageFrameEdgeType.Right: m_Rect = RectangleF.FromLTRB(a.Right - m_NearCorner.m_TubeSize.Width, a.Bottom, a.Right, b.Top); break;
                default: m_Rect = RectangleF.FromLTRB(a.Left, b.Bottom, a.Left + m_NearCorner.m_TubeSize.Width, a.Top); break;
            }
        }
    }

    public class ImageFrameComponentCollection : ArrayList
    {
        public void Reposition(ref RectangleF rc)
        {
            foreach (object o in this)
            {
                ImageFrameCorner c = o as ImageFrameCorner;
                if (c == null) continue;
                float x = c.m_nType == ImageFrameCornerType.LeftTop || c.m_nType == ImageFrameCornerType.LeftBottom ? rc.Left : rc.Right - c.m_Size.Width;
                float y = c.m_nType == ImageFrameCornerType.LeftTop || c.m_nType == ImageFrameCornerType.RightTop ? rc.Top : rc.Bottom - c.m_Size.Height;
                c.m_Rect = new RectangleF(x, y, c.m_Size.Width, c.m_Size.Height);
            }
            foreach (object o in this) (o as ImageFrameEdge)?.Reposition();
        }
        public void DrawShadowGL(GraphicsDeviceBase pDevice, ref ShadingDrawContext ctx, float fZ)
        {
            foreach (ImageFrameComponent c in this) c.DrawShadowGL(pDevice, ref ctx, fZ);
        }
    }

    public class PathArray : ArrayList, IDisposable
    {
        public void FlattenPaths() { foreach (GraphicsPath p in this) p.Flatten(); }
        public void Dispose() { foreach (GraphicsPath p in this) p.Dispose(); Clear(); }
    }

    public class ImageFrameDrawerBase
    {
        public ImageFrameCorner m_LeftTopCorner, m_RightTopCorner, m_LeftBottomCorner, m_RightBottomCorner;
        public ImageFrameEdge m_TopEdge, m_RightEdge, m_BottomEdge, m_LeftEdge;
        public ImageFrameBase m_ImageFrameProperties;
        public ImageFrameComponentCollection m_ImageFrameComponents = new ImageFrameComponentCollection();
        public RectangleF m_Rect, m_BackgroundRect;
        public bool m_bDrawFrameBackground, m_bDrawLightEffect, m_bExcludeInnerPath;
        public GraphicsDeviceBase m_Device;

        public virtual void CreateImageFrameComponents() { }
        public void ConfigureDrawer()
        {
            m_bDrawLightEffect = m_ImageFrameProperties.m_nLightEffectSize > 0;
            m_bExcludeInnerPath = true;   // the shadow lies under the frame only, never over the chart inside it
        }
        public void GetCornerSizes(ref SizeF ltTube, ref SizeF rtTube, ref SizeF lbTube, ref SizeF rbTube, ref SizeF lt, ref SizeF rt, ref SizeF lb, ref SizeF rb)
        {
            ImageFrameBase f = m_ImageFrameProperties;
            ltTube = new SizeF(f.GetLeftTubeSize(), f.GetTopTubeSize());
            rtTube = new SizeF(f.GetRightTubeSize(), f.GetTopTubeSize());
            lbTube = new SizeF(f.GetLeftTubeSize(), f.GetBottomTubeSize());
            rbTube = new SizeF(f.GetRightTubeSize(), f.GetBottomTubeSize());
            lt = new SizeF(2 * ltTube.Width, 2 * ltTube.Height); rt = new SizeF(2 * rtTube.Width, 2 * rtTube.Height);
            lb = new SizeF(2 * lbTube.Width, 2 * lbTube.Height); rb = new SizeF(2 * rbTube.Width, 2 * rbTube.Height);
        }
        // a rounded corner of the tube in the frame's colour on a transparent ground
        public Bitmap GetCornerBitmap(ImageFrameCornerType nType, ref RectangleF rc)
        {
            int w = Math.Max(1, (int)Math.Ceiling(rc.Width)), h = Math.Max(1, (int)Math.Ceiling(rc.Height));
            Bitmap bmp = new Bitmap(w, h, PixelFormat.Format32bppArgb);
            using (Graphics g = Graphics.FromImage(bmp))
            using (Brush b = new SolidBrush(m_ImageFrameProperties.m_FillEffect.GetColor()))
            {
                g.Clear(Color.Transparent);
                float ox = nType == ImageFrameCornerType.LeftTop || nType == ImageFrameCornerType.LeftBottom ? 0 : -w;
                float oy = nType == ImageFrameCornerType.LeftTop || nType == ImageFrameCornerType.RightTop ? 0 : -h;
                g.FillEllipse(b, ox, oy, 2 * w, 2 * h);
            }
            return bmp;
        }
        public void CreatePathsInternal(ref RectangleF rc, ref PathArray paths, ref PathArray additionalPaths)
        {
            paths = new PathArray();
            GraphicsPath outer = new GraphicsPath();
            outer.AddRectangle(rc);
            paths.Add(outer);
            RectangleF inner = RectangleF.FromLTRB(rc.Left + m_ImageFrameProperties.GetLeftTubeSize(), rc.Top + m_ImageFrameProperties.GetTopTubeSize(),
                rc.Right - m_ImageFrameProperties.GetRightTubeSize(), rc.Bottom - m_ImageFrameProperties.GetBottomTubeSize());
            if (inner.Width > 0 && inner.Height > 0)
            {
                additionalPaths = new PathArray();
                GraphicsPath p = new GraphicsPath();
                p.AddRectangle(inner);
                additionalPaths.Add(p);
            }
        }
        public void PrepareShadingDrawContext(ref ShadingDrawContext ctx)
        {
            ctx.m_Rect = m_Rect;
            ctx.m_Rect.Inflate(ctx.m_Inflate);
            ctx.m_InnerRect = RectangleF.FromLTRB(m_Rect.Left + m_ImageFrameProperties.GetLeftTubeSize(), m_Rect.Top + m_ImageFrameProperties.GetTopTubeSize(),
                m_Rect.Right - m_ImageFrameProperties.GetRightTubeSize(), m_Rect.Bottom - m_ImageFrameProperties.GetBottomTubeSize());
        }
        public string CreateLightEffectBitmapKey(ref ShadingDrawContext ctx) { return "IFL:" + ctx.m_Rect.Size + ":" + m_ImageFrameProperties.m_nLightEffectSize; }
        public string CreateShadowBitmapKey(ref ShadingDrawContext ctx) { return "IFS:" + ctx.m_Rect.Size + ":" + m_ImageFrameProperties.m_Shadow.m_Color.ToArgb(); }
        // the frame's ring (the context's rectangle less the inner one) in the shadow colour, or a white glow
        public Bitmap CreateShadingBitmap(ref ShadingDrawContext ctx, bool bInner, bool bShadow, string sKey)
        {
            int w = Math.Max(1, (int)Math.Ceiling(ctx.m_Rect.Width)), h = Math.Max(1, (int)Math.Ceiling(ctx.m_Rect.Height));
            Bitmap bmp = new Bitmap(w, h, PixelFormat.Format32bppArgb);
            using (Graphics g = Graphics.FromImage(bmp))
            using (Brush b = new SolidBrush(bShadow ? m_ImageFrameProperties.m_Shadow.m_Color : Color.FromArgb(96, Color.White)))
            {
                g.Clear(Color.Transparent);
                g.FillRectangle(b, 0, 0, w, h);
                RectangleF inner = ctx.m_InnerRect;
                inner.Offset(-ctx.m_Rect.X, -ctx.m_Rect.Y);
                g.SetClip(inner);
                g.Clear(Color.Transparent);
            }
            return bmp;
        }
    }
}

// Stand-in for the chart engine (see README.md): the vector, colour, material and fill types of
// Xceed.Chart.GraphicsCore that the GL device reads, with plain working bodies.
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;

namespace Xceed.Chart.GraphicsCore
{
    public struct Vector
    {
        public float x, y, z;
        public Vector(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
        public void SetXYZ(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
        public void Add(ref Vector a, ref Vector b) { x = a.x + b.x; y = a.y + b.y; z = a.z + b.z; }
        public void Subtract(ref Vector a, ref Vector b) { x = a.x - b.x; y = a.y - b.y; z = a.z - b.z; }
        public Vector CrossProduct(ref Vector v) { return new Vector(y * v.z - z * v.y, z * v.x - x * v.z, x * v.y - y * v.x); }
        public void Normalize()
        {
            float l = (float)Math.Sqrt(x * x + y * y + z * z);
            if (l != 0) { x /= l; y /= l; z /= l; }
        }
        public void Invert() { x = -x; y = -y; z = -z; }
        // the unit normal of the triangle a, b, c (counter-clockwise front)
        public void CalculateNormal(ref Vector a, ref Vector b, ref Vector c)
        {
            Vector ab = new Vector(), ac = new Vector();
            ab.Subtract(ref b, ref a); ac.Subtract(ref c, ref a);
            this = ab.CrossProduct(ref ac);
            Normalize();
        }
    }

    public struct Vector2D { public float x, y; }

    public struct InternalColor
    {
        public float R, G, B, A;
        public InternalColor(Color c) { R = c.R / 255f; G = c.G / 255f; B = c.B / 255f; A = c.A / 255f; }
        public Color ToColor() { return Color.FromArgb((int)(A * 255 + .5f), (int)(R * 255 + .5f), (int)(G * 255 + .5f), (int)(B * 255 + .5f)); }
    }

    public struct Material
    {
        public InternalColor Ambient, Diffuse, Specular, Emission;
        public float Shininess;
        public static Material FromColor(Color c)
        {
            Material m = new Material();
            m.Diffuse = new InternalColor(c);
            m.Ambient = m.Diffuse;
            m.Specular = new InternalColor(Color.FromArgb(c.A, 0, 0, 0));
            m.Emission = m.Specular;
            return m;
        }
    }

    public enum FillEffectType { Solid, Color, Gradient, Image }
    public enum MapLayout { NoMap }

    public class FillEffectMapping { public MapLayout m_nMapLayout = MapLayout.NoMap; }

    // Makes the bitmap of a gradient or image fill.
    public class FillType : IDisposable
    {
        readonly FillEffectBase m_FillEffect;
        public FillType(FillEffectBase fe) { m_FillEffect = fe; }
        public Size GetBestSize() { return m_FillEffect.m_Image != null ? m_FillEffect.m_Image.Size : new Size(64, 64); }
        public Bitmap GetBitmap(Size size, PixelFormat format)
        {
            Bitmap bmp = new Bitmap(Math.Max(1, size.Width), Math.Max(1, size.Height), format);
            using (Graphics g = Graphics.FromImage(bmp))
            {
                Rectangle rc = new Rectangle(0, 0, bmp.Width, bmp.Height);
                if (m_FillEffect.m_nType == FillEffectType.Image && m_FillEffect.m_Image != null)
                    g.DrawImage(m_FillEffect.m_Image, rc);
                else if (m_FillEffect.m_nType == FillEffectType.Gradient)
                    using (Brush b = new LinearGradientBrush(new Rectangle(0, 0, bmp.Width, bmp.Height + 1), m_FillEffect.GetColor(), m_FillEffect.m_EndColor, LinearGradientMode.Vertical))
                        g.FillRectangle(b, rc);
                else
                    g.Clear(m_FillEffect.GetColor());
            }
            return bmp;
        }
        public void Dispose() { }
    }

    public class FillEffectBase
    {
        FillEffectType m_nFillType = FillEffectType.Solid;
        Color m_Color;   // the solid colour, a gradient's start, an image's border
        public Material m_Material;   // how the fill is lit
        public FillEffectMapping m_Mapping = new FillEffectMapping();
        public long m_nFastKey;
        public Color m_EndColor = Color.White;
        public Bitmap m_Image;

        public FillEffectBase() : this(Color.White) { }
        public FillEffectBase(Color c) { m_Color = c; m_Material = Material.FromColor(c); }
        // a gradient or an image is lit white: its colours are in its texture
        public FillEffectType m_nType
        {
            get { return m_nFillType; }
            set
            {
                m_nFillType = value;
                bool bTexture = value == FillEffectType.Gradient || value == FillEffectType.Image;
                m_Material = Material.FromColor(bTexture ? Color.FromArgb(m_Color.A, Color.White) : m_Color);
            }
        }
        public string GetKey(bool bTexture)
        {
            return "FE:" + m_nType + ":" + GetColor().ToArgb() + ":" + m_EndColor.ToArgb() + ":" + (m_Image == null ? 0 : m_Image.GetHashCode()) + ":" + bTexture;
        }
        public bool IsTransparent() { return m_Material.Diffuse.A < 1f || (m_nType == FillEffectType.Gradient && m_EndColor.A < 255); }
        public bool NeedsBorderColor() { return m_nType == FillEffectType.Image; }
        public Color GetColor() { return m_Color; }
        public FillType GetFillType() { return new FillType(this); }
    }

    public class LinePropertiesBase
    {
        public int m_nWidth = 1;
        public int m_nPattern = 0xffff;
        public int m_nFactor = 1;
        public Color m_Color = Color.Black;
        public LinePropertiesBase() { }
        public LinePropertiesBase(Color c, int nWidth) { m_Color = c; m_nWidth = nWidth; }
        public bool CanRender() { return m_nWidth > 0 && m_Color.A > 0; }
    }

    public class ShadowBase
    {
        public ShadowType m_nType = ShadowType.None;
        public SizeF m_Scale = new SizeF(1, 1);
        public SizeF m_ShadowArea = new SizeF(3, 3);
        public PointF m_Offset = new PointF(3, 3);
        public Color m_Color = Color.FromArgb(128, 0, 0, 0);

        // the part of rc that the shadowed object covers (the shadow takes the offset)
        public RectangleF GetInnerDrawRectangle(RectangleF rc)
        {
            if (m_nType == ShadowType.None) return rc;
            return new RectangleF(rc.X + Math.Max(0, -m_Offset.X), rc.Y + Math.Max(0, -m_Offset.Y),
                rc.Width - Math.Abs(m_Offset.X), rc.Height - Math.Abs(m_Offset.Y));
        }
        public SizeF GetBufferSize(SizeF sz, int nMargin)
        {
            SizeF res = new SizeF(sz.Width + 2 * nMargin, sz.Height + 2 * nMargin);
            if (m_nType != ShadowType.None)
            {
                res.Width += Math.Abs(m_Offset.X) + m_ShadowArea.Width;
                res.Height += Math.Abs(m_Offset.Y) + m_ShadowArea.Height;
            }
            return res;
        }
    }
}

// Stand-in for the chart engine (see README.md): frames, texts, backplanes, views, lights and the
// settings-dialog preview of Xceed.Chart.GraphicsCore, plain, with the bodies the GL device relies on.
using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;

namespace Xceed.Chart.GraphicsCore
{
    public class ViewBase
    {
        public float m_fElevation, m_fRotation;
        public RectangleF m_Margins = new RectangleF(0, 0, 100, 100);   // percent of the camera surface
        public RectangleF GetMarginsRect() { return m_Margins; }
    }

    public class Frame
    {
        public LinePropertiesBase m_Border = new LinePropertiesBase();
        // the space the frame takes at each side, handed to the device as the camera viewport margin
        protected virtual float GetFrameSize() { return m_Border.m_nWidth; }
        public void ConfigureViewportSettings(GraphicsDeviceBase pDevice, Rectangle rcSurface)
        {
            float f = GetFrameSize();
            pDevice.SetCameraViewportMargin(new RectangleF(f, f, f, f));
        }
    }

    public enum FrameBevelStyle { None, Raised, Sunken }

    public class StandardFrameBase : Frame
    {
        public FrameBevelStyle m_nOuterStyle, m_nInnerStyle;
        public int m_nBevelWidth, m_nBevelDistance;
        public Color m_BevelDistanceColor = Color.Gray;
        protected override float GetFrameSize()
        {
            return (m_nOuterStyle != FrameBevelStyle.None ? m_nBevelWidth : 0) + (m_nInnerStyle != FrameBevelStyle.None ? m_nBevelWidth : 0) + m_nBevelDistance + m_Border.m_nWidth;
        }
        static void GetColors(FrameBevelStyle s, ref Color light, ref Color dark)
        {
            light = s == FrameBevelStyle.Sunken ? Color.DimGray : Color.White;
            dark = s == FrameBevelStyle.Sunken ? Color.White : Color.DimGray;
        }
        public void GetColorsFromOuterStyle(ref Color light, ref Color dark) { GetColors(m_nOuterStyle, ref light, ref dark); }
        public void GetColorsFromInnerStyle(ref Color light, ref Color dark) { GetColors(m_nInnerStyle, ref light, ref dark); }
    }

    public enum ImageFrameType { None, ImageCentered, ImageStretched, Rounded }

    public class ImageFrameBase : Frame
    {
        public ImageFrameType m_nType = ImageFrameType.Rounded;
        public FillEffectBase m_FillEffect = new FillEffectBase(Color.SteelBlue);
        public Color m_BackgroundColor = Color.White;
        public ShadowBase m_Shadow = new ShadowBase();
        public float m_fOuterEdgePercent = 50, m_fInnerEdgePercent = 50;
        public int m_nLightEffectSize;
        public float m_fTubeSize = 8;
        public bool SupportsBackgroundFramePass() { return m_nType == ImageFrameType.ImageCentered || m_nType == ImageFrameType.ImageStretched; }
        public bool SupportsForegroundFramePass() { return m_nType != ImageFrameType.None; }
        public float GetTopTubeSize() { return m_fTubeSize; }
        public float GetBottomTubeSize() { return m_fTubeSize; }
        public float GetLeftTubeSize() { return m_fTubeSize; }
        public float GetRightTubeSize() { return m_fTubeSize; }
        protected override float GetFrameSize() { return m_fTubeSize; }
    }

    public enum DeviceRenderMode { RenderMode_RENDER, RenderMode_EVENT_SINK, Draw3D, SingleStageHardwareRendering }

    public interface IFormControlCallback { void SetControlStyles(ControlStyles styles, bool bValue); }
    public interface IObjectEventSink { }
    public interface IPreviewDevice { void SetPreview(Preview pPreview); }

    public class LightSource
    {
        public bool m_bDirectional = true;
        public Vector m_vPosition = new Vector(0, 0, 1);
        public Color m_AmbientColor = Color.FromArgb(64, 64, 64), m_DiffuseColor = Color.FromArgb(200, 200, 200), m_SpecularColor = Color.Black;
    }

    public class LightModel
    {
        public bool m_bEnableLighting = true;
        public Color m_GlobalAmbientLight = Color.FromArgb(50, 50, 50);
        public ArrayList m_Lights = new ArrayList();
    }

    public class Background
    {
        public FillEffectBase m_FillEffect = new FillEffectBase(Color.White) { m_nType = FillEffectType.Color };
        public Frame m_Frame;
        // in the event-sink pass the renderer only clears (the Draw3D stage), to the background's key that
        // SetEventSinkBackground made the clear colour; the frame still sets the viewport margins
        public void Render(GraphicsDeviceBase pDevice)
        {
            if (pDevice.m_nRenderMode != DeviceRenderMode.RenderMode_EVENT_SINK)
            {
                pDevice.BackgroundRenderer.RenderBackground(m_FillEffect, m_Frame);
                return;
            }
            DeviceRenderMode nStage = pDevice.RenderMode;
            pDevice.RenderMode = DeviceRenderMode.Draw3D;
            pDevice.BackgroundRenderer.RenderBackground(m_FillEffect, m_Frame);
            pDevice.RenderMode = nStage;
            if (m_Frame != null) m_Frame.ConfigureViewportSettings(pDevice, Rectangle.Empty);
            else pDevice.SetCameraViewportMargin(RectangleF.Empty);
        }
        public void RenderFrameForeground(GraphicsDeviceBase pDevice) { pDevice.BackgroundRenderer.RenderFrameForeground(m_Frame); }
    }

    // The scene of the settings dialogs' preview: a pyramid, a sphere and a bar on two white walls.
    public class Preview : IFormControlCallback
    {
        public Control m_Control;
        public Background m_Background = new Background();
        public ViewBase m_View = new ViewBase { m_fElevation = 20, m_fRotation = -30 };
        public LightModel m_LightModel = new LightModel();
        public FillEffectBase m_RedFE = new FillEffectBase(Color.Red), m_GreenFE = new FillEffectBase(Color.Green), m_BlueFE = new FillEffectBase(Color.Blue), m_WhiteFE = new FillEffectBase(Color.White);
        public LinePropertiesBase m_RedLP = new LinePropertiesBase(), m_GreenLP = new LinePropertiesBase(), m_BlueLP = new LinePropertiesBase(), m_WhiteLP = new LinePropertiesBase();
        public static Vector m_vDim1 = new Vector(20, 30, 20), m_vDim2 = new Vector(20, 20, 20), m_vDim3 = new Vector(20, 30, 20);
        public Preview() { m_LightModel.m_Lights.Add(new LightSource()); }
        public void SetControlStyles(ControlStyles styles, bool bValue)
        {
            if (m_Control is IFormControlCallback cb) cb.SetControlStyles(styles, bValue);
        }
        public Vector GetSceneOffset() { return new Vector(0, 0, 0); }
        public Vector GetSceneDimensions() { return new Vector(80, 42.5f, 40); }
    }

    public class BackplaneBase
    {
        public bool m_bVisible;
        public FillEffectBase m_FillEffect = new FillEffectBase(Color.White);
        public LinePropertiesBase m_Border = new LinePropertiesBase();
        public ShadowBase m_Shadow = new ShadowBase();
        public int m_nInflate = 4;
        public bool RequiresTextureRendering() { return m_FillEffect.m_nType == FillEffectType.Gradient || m_FillEffect.m_nType == FillEffectType.Image || m_Shadow.m_nType != ShadowType.None; }
        public SizeF GetBackplaneInflate(GraphicsDeviceBase pDevice)
        {
            if (!m_bVisible) return SizeF.Empty;
            float f = 2 * (m_nInflate + m_Border.m_nWidth) * pDevice.m_fScale2DObjects;
            return new SizeF(f, f);
        }
    }

    public class TextBase
    {
        public Font m_Font = new Font(FontFamily.GenericSansSerif, 9f);
        public PointF m_Offset;
        public bool m_bTextOverlapsImage;
        public float m_fOrientation;
        public BackplaneBase m_Backplane = new BackplaneBase();
        public FillEffectBase m_FillEffect = new FillEffectBase(Color.Black);
        public StringFormat m_StringFormat = new StringFormat { Alignment = StringAlignment.Center, LineAlignment = StringAlignment.Center };
        public ShadowBase m_Shadow = new ShadowBase();

        // where the centre of a box of this size lies from the anchor, by the alignment
        public SizeF GetBackplaneOffset(ref SizeF sz)
        {
            return new SizeF(Offset(m_StringFormat.Alignment, sz.Width), Offset(m_StringFormat.LineAlignment, sz.Height));
        }
        static float Offset(StringAlignment a, float f) { return a == StringAlignment.Near ? f / 2 : a == StringAlignment.Far ? -f / 2 : 0; }
        public bool IsOpenGLSimpleText() { return m_Shadow.m_nType == ShadowType.None && m_FillEffect.m_nType == FillEffectType.Solid; }
        public string GetKey()
        {
            return "T:" + m_Font.Name + ":" + m_Font.Size + ":" + m_Font.Style + ":" + m_FillEffect.GetKey(false) + ":" + m_StringFormat.Alignment + ":" + m_StringFormat.LineAlignment + ":" + m_fOrientation + ":" + m_Shadow.m_nType;
        }
    }
}

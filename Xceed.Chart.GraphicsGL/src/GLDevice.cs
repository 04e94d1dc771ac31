/*
 * Drives an OpenGL chart device: it owns the render surface (window or bitmap), the texture, font
 * and cached-texture collections, the shared vertex array, the drawing primitives, the camera and
 * the renderers. Drawing code calls the Activate/Deactivate pairs to switch GL state per kind of
 * drawing. Most non-NF methods first flush the vertex array, so queued vertices are drawn with the
 * state they were queued under, while the NF-suffixed methods here never flush. Init,
 * RenderToBitmap and the connect/disconnect methods swap surfaces and recreate GL resources; calls
 * that touch GL objects select the surface's context and release it in a finally block. In event
 * sink mode, objects are drawn in image-map colour keys instead of their real colours.
 */
using System;
using System.Runtime.InteropServices;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using System.Diagnostics;
using System.Runtime.CompilerServices;

using Xceed.Chart.GraphicsCore;
using Xceed.Chart.Graphics2D;
using Xceed.Chart.GraphicsGL;

namespace Xceed.Chart.GraphicsGL
{
    public partial class GLDevice : GraphicsDeviceBase
    {
        #region Constructor

        /// <summary>
        /// Primitives are not created here; Init or ConnectToRenderSurface creates them once there
        /// is a surface. The vertex array is sized by cVertexArraySize.
        /// </summary>
        public GLDevice()
        {

            m_pCurrentTexture = null;
            m_pFEMapping = null;

            m_nMaxTextureSize = 0;

            m_bMaxBitmapSizeEqualsScreen = false;
            // Defaults to 2048 x 2048 for MaxBitmapHeight and MaxBitmapWidth.
            m_nMaxBitmapHeight = 2048;
            m_nMaxBitmapWidth = 2048;

            m_fJitterOffsetX = 0.0f;
            m_fJitterOffsetY = 0.0f;

            m_pImageMap = null;
            m_nMaxLightsCount = 0;

            m_fCoordinatesRatio = 1.0f;
            m_pFormControlCallback = null;

            m_pTextBrush = null;

            m_bAlphaPassIsRequested = false;
            // The device starts in the opaque pass with no alpha pass requested.
            m_nRenderPass = RenderPass.OpaquePass;

            m_bRenderLinesOnTwoStages = true;

            m_bLightsEnabled = true;
            m_bRenderNormals = true;

            m_pTextureCollection = new GLTextureCollection( this );
            m_pCachedTextureCollection = new SlowKeySharedObjectCollection( this );
            m_pFontCollection = new GLFontCollection( this );
            GraphicsDeviceGDIToTexture = new GLGraphicsDeviceGDIToTexture( this );
            Camera = new GLCamera( this );

            BackplaneRenderer = new GLBackplaneRenderer( this );
            TextRenderer = new GLTextRenderer( this );
            BackgroundRenderer = new GLBackgroundRenderer( this );
            SelectionRenderer = new GLSelectionRectRenderer( this );

            m_pVertexArray = new GLVertexArray();
            m_pVertexArray.Init( GLDevice.cVertexArraySize );
        }
        #endregion

        #region virtual methods implementation

        /// <summary>
        /// InnerRender calls this for each pass (once per jitter sample when antialiasing by
        /// accumulation); the base version draws nothing.
        /// </summary>
        public virtual void OnRender() { }

        /// <summary>
        /// Returns false and does nothing when there is no surface. Callers pair a true call with a
        /// false call in a finally block.
        /// </summary>
        [return:MarshalAs(UnmanagedType.U1)]
        public bool SelectContext(
            [MarshalAs(UnmanagedType.U1)] bool bSelect)
        {
            if ( m_RenderSurface == null )
                return false;

            if( bSelect )
                ((GLRenderSurface)m_RenderSurface).Activate();
            else
                ((GLRenderSurface)m_RenderSurface).Deactivate();

            return true;
        }

        [return:MarshalAs(UnmanagedType.U1)]
        public bool IsBitmapRenderSurface()
        {
            if( m_RenderSurface == null )
                return false;

            return m_RenderSurface is GLBitmapRenderSurface;
        }

        /// <summary>
        /// Returns early when there is no surface or its GL context handle is zero, because the
        /// collections release their GL objects with the context current. Init, Dispose and the
        /// connect/disconnect methods call this before dropping or disposing a surface.
        /// </summary>
        public unsafe void ClearDeviceSpecificResources()
        {
            if( m_RenderSurface == null )
                return;

            if ( ((GLRenderSurface) m_RenderSurface).GetGLContext() == IntPtr.Zero )
                return;

            try
            {
                SelectContext( true );

                m_pTextureCollection.ClearDeviceSpecificResources();
                m_pCachedTextureCollection.ClearDeviceSpecificResources();
                m_pFontCollection.ClearDeviceSpecificResources();
                GraphicsDeviceGDIToTexture.ClearDeviceSpecificResources();
            }
            finally
            {
                SelectContext( false );
            }
        }

        /// <summary>
        /// Culling is enabled in every render mode. Only in RENDER mode are blending turned off and
        /// lighting plus the normal array turned on or off together by m_bLightsEnabled.
        /// m_bRenderNormals is kept equal to the normal array's client state.
        /// </summary>
        public void ActivatePolygonRendering()
        {
            GL.glEnable( GL.GL_CULL_FACE );

            if( m_nRenderMode == DeviceRenderMode.RenderMode_RENDER )
            {
                GL.glDisable( GL.GL_BLEND );

                if( m_bLightsEnabled )
                {
                    GL.glEnableClientState( GL.GL_NORMAL_ARRAY );
                    GL.glEnable( GL.GL_LIGHTING );
                    m_bRenderNormals = true;
                }
                else
                {
                    GL.glDisableClientState( GL.GL_NORMAL_ARRAY );
                    GL.glDisable( GL.GL_LIGHTING );
                    m_bRenderNormals = false;
                }
            }
        }

        /// <summary>
        /// Flushes so polygons still queued are drawn while the polygon state is active.
        /// </summary>
        public void DeactivatePolygonRendering()
        {
            m_pVertexArray.FlushArrays();
        }

        /// <summary>
        /// Like ActivatePolygonRendering, but blending is turned on and depth writes off, so
        /// translucent surfaces still test against depth without hiding one another.
        /// DeactivateAlphaRendering turns depth writes back on.
        /// </summary>
        public void ActivateAlphaRendering()
        {
            GL.glEnable( GL.GL_CULL_FACE );

            if( m_nRenderMode == DeviceRenderMode.RenderMode_RENDER )
            {
                GL.glEnable( GL.GL_BLEND );
                GL.glDepthMask(0);

                if( m_bLightsEnabled )
                {
                    GL.glEnableClientState( GL.GL_NORMAL_ARRAY );
                    GL.glEnable( GL.GL_LIGHTING );
                    m_bRenderNormals = true;
                }
                else
                {
                    GL.glDisableClientState( GL.GL_NORMAL_ARRAY );
                    GL.glDisable( GL.GL_LIGHTING );
                    m_bRenderNormals = false;
                }

            }
        }

        public void DeactivateAlphaRendering()
        {
            m_pVertexArray.FlushArrays();
            GL.glDepthMask(1);
        }

        /// <summary>
        /// Turns texturing off and also forgets the current texture and mapping. Otherwise
        /// SetTexture would see the same pair later, skip the change, and leave texturing disabled.
        /// </summary>
        public void ActivateLineRendering()
        {
            if( m_nRenderMode == DeviceRenderMode.RenderMode_RENDER )
            {
                GL.glDisable( GL.GL_TEXTURE_2D );
                m_pCurrentTexture = null;
                m_pFEMapping = null;
                GL.glDisable( GL.GL_LIGHTING );
                GL.glDisableClientState( GL.GL_NORMAL_ARRAY);
                m_bRenderNormals = false;

                // Smooth lines, smooth points and blending are used only with antialiasing on an
                // opaque background. Only this combination sets m_bRenderLinesOnTwoStages.
                if(m_bEnableAntialiasing && !m_bTransparentBackground)
                {
                    GL.glEnable( GL.GL_LINE_SMOOTH );
                    GL.glEnable( GL.GL_POINT_SMOOTH );
                    GL.glEnable( GL.GL_BLEND );

                    m_bRenderLinesOnTwoStages = true;
                }
                else
                {
                    GL.glDisable( GL.GL_LINE_SMOOTH );
                    GL.glDisable( GL.GL_POINT_SMOOTH );
                    GL.glDisable( GL.GL_BLEND );

                    m_bRenderLinesOnTwoStages = false;
                }
            }
            else
            {
                // Outside RENDER mode only line smoothing follows the antialiasing flag; textures,
                // lighting and blending are left untouched.
                if(m_bEnableAntialiasing)
                    GL.glEnable( GL.GL_LINE_SMOOTH );
                else
                    GL.glDisable( GL.GL_LINE_SMOOTH );
            }
        }

        /// <summary>
        /// After the flush, depth writes and all four colour channels are switched back on,
        /// whatever the line drawing changed. Line smoothing and blending are left as they are.
        /// </summary>
        public void DeactivateLineRendering()
        {
            m_pVertexArray.FlushArrays();

            GL.glDisable( GL.GL_POINT_SMOOTH );
            GL.glDepthMask(1);
            GL.glColorMask( 1, 1, 1, 1 );
        }

        /// <summary>
        /// On a bitmap surface, queued OpenGL commands are flushed before 2D drawing starts. Depth
        /// writes, the depth test, culling and fill polygon offset all go off, so 2D shapes draw in
        /// call order.
        /// </summary>
        public void Activate2DRendering()
        {
            if( IsBitmapRenderSurface() )
                GL.glFlush();

            GL.glDepthMask( 0 );
            GL.glDisable( GL.GL_DEPTH_TEST );
            GL.glDisable( GL.GL_CULL_FACE );
            GL.glDisable( GL.GL_POLYGON_OFFSET_FILL );

            if( m_nRenderMode == DeviceRenderMode.RenderMode_RENDER )
            {
                GL.glDisableClientState( GL.GL_NORMAL_ARRAY);
                GL.glDisable( GL.GL_LIGHTING );
                m_bRenderNormals = false;

                m_bRenderLinesOnTwoStages = false;
            }
        }

        /// <summary>
        /// Restores depth writes, the depth test and fill polygon offset, and turns blending off;
        /// culling is left off until an Activate method turns it on again.
        /// </summary>
        public void Deactivate2DRendering()
        {
            m_pVertexArray.FlushArrays();

            GL.glDepthMask(1);
            GL.glEnable( GL.GL_DEPTH_TEST );
            GL.glEnable( GL.GL_POLYGON_OFFSET_FILL );
            GL.glDisable( GL.GL_BLEND );
        }

        /// <summary>
        /// Blending is needed for text and the texture coordinate array for its glyph quads; both
        /// only matter in RENDER mode.
        /// </summary>
        public void Activate2DTexts()
        {
            if (m_nRenderMode == DeviceRenderMode.RenderMode_RENDER )
            {
                GL.glEnable( GL.GL_BLEND );
                GL.glEnableClientState( GL.GL_TEXTURE_COORD_ARRAY);
            }
        }

        public void Deactivate2DTexts()
        {
            // Flushes before the texture coordinate array is disabled, because queued text still
            // needs it.
            m_pVertexArray.FlushArrays();

            GL.glDisableClientState( GL.GL_TEXTURE_COORD_ARRAY);
        }

        public void Activate2DPolygons(
            [MarshalAs(UnmanagedType.U1)] bool bEnableBlending)
        {
            if (m_nRenderMode == DeviceRenderMode.RenderMode_RENDER )
            {
                if (bEnableBlending)
                    GL.glEnable( GL.GL_BLEND );
                else
                    GL.glDisable( GL.GL_BLEND );
            }
        }

        public void Deactivate2DPolygons()
        {
            m_pVertexArray.FlushArrays();
        }

        public void Activate2DLines(
            [MarshalAs(UnmanagedType.U1)] bool bEnableBlending)
        {
            if (m_nRenderMode == DeviceRenderMode.RenderMode_RENDER )
            {
                GL.glDisable( GL.GL_TEXTURE_2D );
                m_pCurrentTexture = null;
                m_pFEMapping = null;

                // Blending and line smoothing go on only when the caller asks for blending and
                // antialiasing is on over an opaque background; otherwise both go off.
                if(bEnableBlending && m_bEnableAntialiasing && !m_bTransparentBackground)
                {
                    GL.glEnable( GL.GL_BLEND );
                    GL.glEnable( GL.GL_LINE_SMOOTH );
                }
                else
                {
                    GL.glDisable( GL.GL_BLEND );
                    GL.glDisable( GL.GL_LINE_SMOOTH );
                }
            }
        }

        public void Deactivate2DLines()
        {
            m_pVertexArray.FlushArrays();
        }

        /// <summary>
        /// A solid fill, or a fill whose texture lookup returns null, gets the material colour with
        /// no texture. A textured fill gets white as the current colour, keeping the material's
        /// alpha so only transparency modulates the texture, plus the texture with nearest
        /// filtering. The NF setters are enough because the vertex array was flushed first.
        /// </summary>
        public void ActivateFillEffect( FillEffectBase fe )
        {
            GLTexture pTexture = null;

            m_pVertexArray.FlushArrays();

            if( fe.m_nType == FillEffectType.Solid )
            {
                SetColorMaterialNF( ref fe.m_Material );
                SetTextureNF( null, null, true );
            }
            else
            {
                pTexture = GetTextureFromFillEffect( fe );         

                if( pTexture == null )
                {
                    SetColorMaterialNF( ref fe.m_Material );
                    SetTextureNF( null, null, true );
                }
                else
                {
                    SetColorNF(1.0f, 1.0f, 1.0f, fe.m_Material.Diffuse.A);
                    SetMaterialNF( ref fe.m_Material );
                    SetTextureNF( pTexture, fe.m_Mapping, true );
                }
            }
        }

        public void ActivateLineProperties(LinePropertiesBase lp)
        {
            m_pVertexArray.FlushArrays();

            // Width, pattern and factor are narrowed to float and short; a pattern of 0xFFFF means
            // a solid line (see SetLinePropertiesNF).
            SetLinePropertiesNF( (float)lp.m_nWidth, (short)lp.m_nPattern, (short)lp.m_nFactor );
            SetColorNF( ref lp.m_Color );
        }

        public void ActivateFrameProperties(Frame fp)
        {
            m_pVertexArray.FlushArrays();

            // Frame borders always use width 1 with the border's own pattern and colour.
            SetLinePropertiesNF( 1.0f, (short) fp.m_Border.m_nPattern, 
                (short)fp.m_Border.m_nFactor );
            SetColorNF( ref fp.m_Border.m_Color );
        }

        /// <summary>
        /// Uses the line width as the offset factor and 1.5 as the units: width 2 gives
        /// glPolygonOffset(2, 1.5). A width of zero or less gives no offset.
        /// </summary>
        public void ActivateOffsetNF( LinePropertiesBase lp )
        {
            if (lp.m_nWidth > 0)
                GL.glPolygonOffset (lp.m_nWidth, 1.5f);
            else
                GL.glPolygonOffset (0, 0);
        }

        /// <summary>
        /// Only in event sink mode: the image map gives the object a colour key, and the key's low
        /// three bytes become red, green and blue. Key 0x030201 gives (1/255, 2/255, 3/255); bits
        /// above 24 are not used.
        /// </summary>
        public override void SetEventSink( IObjectEventSink pObjectEventSink, int nID )
        {
            if( m_nRenderMode == DeviceRenderMode.RenderMode_EVENT_SINK )
            {
                m_pVertexArray.FlushArrays();
                uint nColorKey =  m_pImageMap.AddEventSink( pObjectEventSink, nID );
                GL.glColor3f(
                    ( ( nColorKey        & 0xFF)/255.0f ),
                    ( ( ( nColorKey >>8  & 0xFF))/255.0f),
                    ( ( ( nColorKey >>16 & 0xFF))/255.0f));
            }
        }

        public override void SetEventSinkBackground( IObjectEventSink pObjectEventSink )
        {
            if( m_nRenderMode == DeviceRenderMode.RenderMode_EVENT_SINK )
            {
                m_pVertexArray.FlushArrays();
                // The background is registered with int.MaxValue as its ID, and its key becomes
                // the clear colour, so uncovered pixels map to the background sink.
                uint nColorKey = m_pImageMap.AddEventSink( pObjectEventSink, int.MaxValue );
                GL.glClearColor(
                    ((nColorKey      & 0xFF)/255.0f),
                    ((nColorKey>>8  & 0xFF)/255.0f),
                    ((nColorKey>>16 & 0xFF)/255.0f),
                    1.0f );
            }
        }

        /// <summary>
        /// Outside RENDER mode, only the current texture and mapping are forgotten. The same
        /// texture with the same mapping returns at once, without a flush and without touching the
        /// filter, so changing only bNearestFilter has no effect then. Otherwise the queue is
        /// flushed, the texture activated, and S/T texture coordinate generation enabled only when
        /// a mapping is given. The filter is set on the bound texture. A null texture disables
        /// GL_TEXTURE_2D.
        /// </summary>
        public void SetTexture(
            GLTexture pTexture, 
            FillEffectMapping pTextureMapper, 
            [MarshalAs(UnmanagedType.U1)] bool bNearestFilter)
        {
            if ( m_nRenderMode != DeviceRenderMode.RenderMode_RENDER )
            {
                m_pCurrentTexture = null;
                m_pFEMapping = null;
                return;
            }

            if ( m_pCurrentTexture == pTexture && m_pFEMapping == pTextureMapper )
                return;

            m_pVertexArray.FlushArrays();
            m_pCurrentTexture = pTexture;
            m_pFEMapping = pTextureMapper;

            if( pTexture != null )
            {
                pTexture.Activate();
                if(pTextureMapper != null) 
                {
                    GL.glEnable( GL.GL_TEXTURE_GEN_S );
                    GL.glEnable( GL.GL_TEXTURE_GEN_T );
                }
                else
                {
                    GL.glDisable( GL.GL_TEXTURE_GEN_S );
                    GL.glDisable( GL.GL_TEXTURE_GEN_T );
                }
                
                if(bNearestFilter)
                {
                    GL.glTexParameteri( GL.GL_TEXTURE_2D, GL.GL_TEXTURE_MAG_FILTER, GL.GL_NEAREST);
                    GL.glTexParameteri( GL.GL_TEXTURE_2D, GL.GL_TEXTURE_MIN_FILTER, GL.GL_NEAREST);
                }
                else
                {
                    GL.glTexParameteri( GL.GL_TEXTURE_2D, GL.GL_TEXTURE_MAG_FILTER, GL.GL_LINEAR);
                    GL.glTexParameteri( GL.GL_TEXTURE_2D, GL.GL_TEXTURE_MIN_FILTER, GL.GL_LINEAR);
                }
            }
            else
                GL.glDisable( GL.GL_TEXTURE_2D );
        }

        /// <summary>
        /// Components are 0..255 bytes scaled to 0..1 (128 gives about 0.502); the call does
        /// nothing outside RENDER mode.
        /// </summary>
        public void SetColor(ref System.Drawing.Color c)
        {
            if ( m_nRenderMode == DeviceRenderMode.RenderMode_RENDER ) 
            {
                m_pVertexArray.FlushArrays();
                GL.glColor4f(
                    ((float)c.R) / 255,
                    ((float)c.G) / 255,
                    ((float)c.B) / 255,
                    ((float)c.A) / 255);
            }
        }

        public void SetColor(float r,
                                    float g,
                                    float b,
                                    float a)
        {
            if ( m_nRenderMode == DeviceRenderMode.RenderMode_RENDER ) 
            {
                m_pVertexArray.FlushArrays();
                GL.glColor4f(r, g, b, a);
            }
        }

        /// <summary>
        /// Casting the short to ushort lets -1 match 0xFFFF, which turns stippling off. For other
        /// patterns each bit repeats nFactor pixels: 0x00FF with factor 2 draws 16 pixels on and 16
        /// off.
        /// </summary>
        public void SetLineProperties(float fWidth,
                                            short nPattern,
                                            short nFactor)
        {
            m_pVertexArray.FlushArrays();

            GL.glLineWidth(fWidth);

            if ((ushort)nPattern == 0xffff) 
                GL.glDisable(GL.GL_LINE_STIPPLE);
            else 
            {
                GL.glEnable(GL.GL_LINE_STIPPLE);
                GL.glLineStipple(nFactor, (ushort)nPattern);
            }
        }

        /// <summary>
        /// Same rules as SetTexture but with no flush, so the caller must flush first if vertices
        /// are queued under the old texture.
        /// </summary>
        public void SetTextureNF( 
            GLTexture pTexture, 
            FillEffectMapping pTextureMapper, 
            [MarshalAs(UnmanagedType.U1)] bool bNearestFilter)
        {
            if ( m_nRenderMode != DeviceRenderMode.RenderMode_RENDER )
            {
                m_pCurrentTexture = null;
                m_pFEMapping = null;
                return;
            }

            if ( m_pCurrentTexture == pTexture && m_pFEMapping == pTextureMapper )
                return;

            m_pCurrentTexture = pTexture;
            m_pFEMapping = pTextureMapper;

            if( pTexture != null )
            {
                pTexture.Activate();
				if(pTextureMapper != null) 
				{
                    GL.glEnable( GL.GL_TEXTURE_GEN_S );
                    GL.glEnable( GL.GL_TEXTURE_GEN_T );
				}
				else
				{
                    GL.glDisable( GL.GL_TEXTURE_GEN_S );
                    GL.glDisable( GL.GL_TEXTURE_GEN_T );
				}

                if( bNearestFilter )
                {
                    GL.glTexParameteri( GL.GL_TEXTURE_2D, GL.GL_TEXTURE_MAG_FILTER, GL.GL_NEAREST);
                    GL.glTexParameteri( GL.GL_TEXTURE_2D, GL.GL_TEXTURE_MIN_FILTER, GL.GL_NEAREST);
                }
                else
                {
                    GL.glTexParameteri( GL.GL_TEXTURE_2D, GL.GL_TEXTURE_MAG_FILTER, GL.GL_LINEAR);
                    GL.glTexParameteri( GL.GL_TEXTURE_2D, GL.GL_TEXTURE_MIN_FILTER, GL.GL_LINEAR);
                }
            }
            else
                GL.glDisable( GL.GL_TEXTURE_2D );
        }

        public void SetColorNF(ref System.Drawing.Color c)
        {
            if ( m_nRenderMode == DeviceRenderMode.RenderMode_RENDER ) 
            {
                GL.glColor4f(
                    ((float)c.R) / 255,
                    ((float)c.G) / 255,
                    ((float)c.B) / 255,
                    ((float)c.A) / 255);
            }
        }

        public void SetColorNF(float r,
            float g,
            float b,
            float a)
        {
            if ( m_nRenderMode == DeviceRenderMode.RenderMode_RENDER ) 
            {
                GL.glColor4f(r, g, b, a);
            }
        }

        public void SetLinePropertiesNF(float fWidth,
                                            short nPattern,
                                            short nFactor)
        {
            GL.glLineWidth(fWidth);

            if ((ushort)nPattern == 0xffff) 
                GL.glDisable(GL.GL_LINE_STIPPLE);
            else 
            {
                GL.glEnable(GL.GL_LINE_STIPPLE);
                GL.glLineStipple(nFactor, (ushort)nPattern);
            }
        }

        /// <summary>
        /// Both filter setters act on whichever texture is bound at the time.
        /// </summary>
        public void SetTextureFilterNearestNF()
        {
            GL.glTexParameteri( GL.GL_TEXTURE_2D, GL.GL_TEXTURE_MAG_FILTER, GL.GL_NEAREST);
            GL.glTexParameteri( GL.GL_TEXTURE_2D, GL.GL_TEXTURE_MIN_FILTER, GL.GL_NEAREST);
        }
        public void SetTextureFilterLinearNF()
        {
            GL.glTexParameteri( GL.GL_TEXTURE_2D, GL.GL_TEXTURE_MAG_FILTER, GL.GL_LINEAR);
            GL.glTexParameteri( GL.GL_TEXTURE_2D, GL.GL_TEXTURE_MIN_FILTER, GL.GL_LINEAR);
        }

        public void EnablePolygonOffsetNF()
        {
            GL.glEnable( GL.GL_POLYGON_OFFSET_FILL );
            
        }

        public void DisablePolygonOffsetNF()
        {
            GL.glDisable( GL.GL_POLYGON_OFFSET_FILL );
        }

        public void PolygonOffsetNF( float fFactor, float fUnits )
        {
            GL.glPolygonOffset( fFactor, fUnits );
        }

        public void EnableCullingNF()
        {
            GL.glEnable( GL.GL_CULL_FACE );
        }

        public void DisableCullingNF()
        {
            GL.glDisable( GL.GL_CULL_FACE );
        }

        public void EnableDepthTestNF()
        {
            GL.glEnable( GL.GL_DEPTH_TEST );
        }

        public void DisableDepthTestNF()
        {
            GL.glDisable( GL.GL_DEPTH_TEST );
        }

        /// <summary>
        /// Returns whether culling was on, so that DisableTwoSidedRenderingNF(returned value)
        /// restores it; the two must be called as a pair.
        /// </summary>
        [return:MarshalAs(UnmanagedType.U1)]
        public bool EnableTwoSidedRenderingNF()
        {
            bool bCullingEnabled = GL.glIsEnabled( GL.GL_CULL_FACE ) == 1;

            GL.glDisable( GL.GL_CULL_FACE );
            GL.glLightModeli(GL.GL_LIGHT_MODEL_TWO_SIDE, 1 );

            return bCullingEnabled;
        }

        public void DisableTwoSidedRenderingNF(
            [MarshalAs(UnmanagedType.U1)] bool bEnableCulling )
        {
            GL.glLightModeli(GL.GL_LIGHT_MODEL_TWO_SIDE, 0 );

            if( bEnableCulling )
                GL.glEnable( GL.GL_CULL_FACE );
        }

        public void EnableColorMaterialNF()
        {
            GL.glEnable( GL.GL_COLOR_MATERIAL );
        }

        public void DisableColorMaterialNF()
        {
            GL.glDisable( GL.GL_COLOR_MATERIAL );
        }

        public void DisableClipPlaneNF(
            int nClipPlane)
        {
            // nClipPlane is a zero-based index: 2 disables GL_CLIP_PLANE2.
            nClipPlane += (int)GL.GL_CLIP_PLANE0;
            GL.glDisable( (uint)nClipPlane );
        }

        /// <summary>
        /// Flushing before the push draws queued vertices under the outer matrix; EndTransform
        /// flushes before the pop so vertices queued inside use the inner one. The NF pair skips
        /// both flushes.
        /// </summary>
        public void BeginTransform()
        {
            m_pVertexArray.FlushArrays();
            GL.glPushMatrix();
        }

        public void EndTransform()
        {
            m_pVertexArray.FlushArrays();
            GL.glPopMatrix();
        }

        public void BeginTransformNF()
        {
            GL.glPushMatrix();
        }

        public void EndTransformNF()
        {
            GL.glPopMatrix();
        }


        public void SetRotationNF(float angle, float x, float y, float z)
        {
            GL.glRotatef(angle, x, y, z);
        }

        public void SetTranslationNF(float x, float y, float z)
        {
            GL.glTranslatef( x, y, z);
        }

        public void SetScaleNF(float x,
                                float y,
                                float z )
        {
            GL.glScalef( x, y, z );
        }

        public void FlushArrays()
        {
            m_pVertexArray.FlushArrays();
        }

        [return:MarshalAs(UnmanagedType.U1)]
        public bool IsVertexArrayEmpty()
        {
            return m_pVertexArray.IsEmpty();
        }

        #endregion

        #region public override methods implementation

        public override string RenderSVGDocument(
            Size szDimenisons,
            GraphicsCore.SVG.SVGRenderSettings psvgRenderSettings )
        {
            // This device produces no SVG; callers get null.
            return null;
        }

        public override void CreateImageMap()
        {
            m_pImageMap = new GLImageMap();
            // The typed field is used by the event-sink methods here, and the base field holds the
            // same object.
            m_ImageMap = m_pImageMap;
        }

        /// <summary>
        /// Renders the whole chart into the image map's bitmap in event sink mode, so each pixel
        /// holds the colour key of the object drawn there, then marks the map valid and restores
        /// the previous render mode.
        /// </summary>
        public override void UpdateImageMap(
            Size szControlDimensions)
        {
            DeviceRenderMode nOldRenderMode = m_nRenderMode;

            m_nRenderMode = DeviceRenderMode.RenderMode_EVENT_SINK;
            m_pImageMap.Init(szControlDimensions);

            RenderToBitmap( m_pImageMap.m_pBitmap );
            m_pImageMap.m_bValid = true;

            m_nRenderMode = nOldRenderMode;
        }

        public static unsafe SByte* GetGLWindowClassName()
        {
            return m_sGLWindowClassName;
        }

        public override void Init(
            [MarshalAs(UnmanagedType.U1)] bool bRenderToBitmap,
            Control pOuterControl,
            Size szDimensions,
            int nColorDepth,
            [MarshalAs(UnmanagedType.U1)] bool bTransparentBackground )
        {
            bool bReInitDeviceDepend = false;
            // With no surface yet, primitives are created unless LineArray still exists. With an
            // existing surface, its GL resources are released while its context is still usable,
            // and only then is it disposed. bReInitDeviceDepend records a switch between window
            // and bitmap surfaces.
            bool bReInitPrimitives = m_RenderSurface == null;

            if( bReInitPrimitives)
            {
                bReInitDeviceDepend = false;
                if( LineArray == null )     // a device disconnected from its surface keeps its primitives
                    InitPrimitives();
            }
            else
            {
                bReInitDeviceDepend = IsBitmapRenderSurface() != bRenderToBitmap;
                ClearDeviceSpecificResources();
                m_RenderSurface.Dispose();
            }

            // The cached GDI device belongs to the old surface, so it is dropped here.
            m_pCachedGraphicsDeviceGDI = null;
            m_bTransparentBackground = bTransparentBackground;

            if ( bRenderToBitmap )
                m_RenderSurface = new GLBitmapRenderSurface( this );
            else
                m_RenderSurface = new GLWindowRenderSurface( this );

            m_RenderSurface.Init( pOuterControl, szDimensions, nColorDepth );

            try
            {
                SelectContext( true );

                ObtainDeviceParams();

                // When the surface kind changed, incompatible resources are cleared before
                // recreating. Device resources are recreated only when an earlier surface existed,
                // since a first Init has none to rebuild.
                if( bReInitDeviceDepend )
                    ClearIncompatibleResources();
                if( !bReInitPrimitives )
                    CreateDeviceSpecificResources();
                SetDefaultGLStates();
            }
            finally
            {
                SelectContext( false );
            }
        }

        /// <summary>
        /// If the current surface already matches the bitmap's size and depth, it renders straight
        /// away. Otherwise the current surface is detached and kept, a 24-bit bitmap surface of the
        /// bitmap's size is created, and the tiles are rendered. ConnectToRenderSurface then
        /// reattaches the old surface and disposes the temporary one. With no surface at all, a
        /// bitmap surface with the bitmap's own pixel depth is created and stays attached.
        /// </summary>
        public override void RenderToBitmap(
            Bitmap pBitmap )
        {
            if ( m_RenderSurface != null )
            {
                GLRenderSurface pOldRenderSurface = null;

                GLRenderSurfaceInfo RSI_New = new GLRenderSurfaceInfo();
                RSI_New.m_bRenderToBitmap = true;
                RSI_New.m_pOuterControl = null;
                RSI_New.m_SurfaceDimensions = pBitmap.Size;
                RSI_New.m_nBitsPerPixel = Bitmap.GetPixelFormatSize( pBitmap.PixelFormat );

                GLRenderSurfaceInfo RSI_Old = new GLRenderSurfaceInfo();
                ((GLRenderSurface) m_RenderSurface).GetSurfaceInfo( ref RSI_Old );

                bool bEqual = RSI_Old == RSI_New;
                if ( bEqual == false )
                {
                    pOldRenderSurface = DisconnectFromRenderSurface();

                    Init( true, RSI_Old.m_pOuterControl, pBitmap.Size, 24, m_bTransparentBackground);
                }

                RenderLargeBitmap( pBitmap ); 

                if ( bEqual == false )
                    ConnectToRenderSurface( pOldRenderSurface );
            }
            else
            {
                Init( true, null, pBitmap.Size,
                    Image.GetPixelFormatSize( pBitmap.PixelFormat ), m_bTransparentBackground );

                RenderLargeBitmap( pBitmap );
            }
        }

        /// <summary>
        /// Renders in colour first, then converts the same bitmap to gray in place.
        /// </summary>
        public override void RenderToGrayBitmap(
            Bitmap pBitmap)
        {
            RenderToBitmap(pBitmap);

            BitmapFunctions pBitmapFunctions = null;
            pBitmapFunctions = new BitmapFunctions(pBitmap);
            pBitmapFunctions.ConvertToGrayScale();
            pBitmapFunctions.Detach();
        }

        /// <summary>
        /// Like RenderToBitmap, but the bitmap surface is kept and any surface it replaced is
        /// disposed. The surface is refreshed before the tiles are rendered.
        /// </summary>
        public override void RenderToBitmapAndLeaveSurface(Bitmap pBitmap)
        {
            if ( m_RenderSurface != null )
            {
                GLRenderSurfaceInfo RSI_New = new GLRenderSurfaceInfo();
                RSI_New.m_bRenderToBitmap = true;
                RSI_New.m_pOuterControl = null;
                RSI_New.m_SurfaceDimensions = pBitmap.Size;
                RSI_New.m_nBitsPerPixel = Bitmap.GetPixelFormatSize( pBitmap.PixelFormat );

                GLRenderSurfaceInfo RSI_Old = new GLRenderSurfaceInfo();
                ((GLRenderSurface) m_RenderSurface).GetSurfaceInfo( ref RSI_Old );

                bool bEqual = RSI_Old == RSI_New;
                GLRenderSurface pOldRenderSurface = null;
                if ( bEqual == false )
                {                    
                    pOldRenderSurface = DisconnectFromRenderSurface();
                    Init( true, RSI_Old.m_pOuterControl, pBitmap.Size, 24, m_bTransparentBackground);
                }

                if ( pOldRenderSurface != null )
                    pOldRenderSurface.Dispose();
            }
            else
            {
                Init( true, null, pBitmap.Size,
                    Image.GetPixelFormatSize( pBitmap.PixelFormat ), m_bTransparentBackground );
            }

            m_RenderSurface.Refresh();
            RenderLargeBitmap(pBitmap);
        }

        /// <summary>
        /// Passes the new scale to both GDI devices (the cached one only when present) and rebuilds
        /// the 2D fonts. The cached texture collection is released and emptied so nothing built at
        /// the old scale is reused. Runs with the context selected because fonts and textures are
        /// GL objects.
        /// </summary>
        public override void OnScale2DObjectsChanged()
        {
            try
            {
                SelectContext( true );

                if( m_pCachedGraphicsDeviceGDI != null )
                    m_pCachedGraphicsDeviceGDI.Scale2DObjects = m_fScale2DObjects;
                ((GraphicsDeviceGDI)GraphicsDeviceGDIToTexture.m_pGraphicsDeviceGDI).Scale2DObjects = m_fScale2DObjects;

                m_pFontCollection.Recreate2DFonts( m_fScale2DObjects );

                m_pCachedTextureCollection.ClearDeviceSpecificResources();
                m_pCachedTextureCollection.Clear();
            }
            finally
            {
                SelectContext( false );
            }
        }

        public override void OnEnableAntialiasingChanged()
        {
            if( m_pCachedGraphicsDeviceGDI != null )
                m_pCachedGraphicsDeviceGDI.EnableAntialiasing = m_bEnableAntialiasing;
            ((GraphicsDeviceGDI)GraphicsDeviceGDIToTexture.m_pGraphicsDeviceGDI).EnableAntialiasing = m_bEnableAntialiasing;
        }

        /// <summary>
        /// Runs without selecting a context; the cached GDI device is skipped when absent.
        /// </summary>
        public override void DisposeUnusedObjects()
        {
            m_pTextureCollection.DisposeUnusedObjects();
            m_pCachedTextureCollection.DisposeUnusedObjects();
            m_pFontCollection.DisposeUnusedObjects();

            if (m_pCachedGraphicsDeviceGDI != null)
                m_pCachedGraphicsDeviceGDI.DisposeUnusedObjects();
            GraphicsDeviceGDIToTexture.m_pGraphicsDeviceGDI.DisposeUnusedObjects();
        }

        public override void ClearCachedObjects()
        {
            try
            {
                SelectContext( true );

                m_pTextureCollection.Clear();
                m_pCachedTextureCollection.Clear();
                m_pFontCollection.Clear();
            }
            finally
            {
                SelectContext( false );
            }
        }

        /// <summary>
        /// The fill must be an image fill (asserted in debug builds). Bitmap surfaces ask the
        /// cached GDI device, which must exist. Otherwise the texture is looked up, or created, and
        /// its original pixel size returned.
        /// </summary>
        public override Size GetImageBestSize(
            FillEffectBase pFillEffect)
        {
            Debug.Assert( pFillEffect.m_nType == FillEffectType.Image );

            if( IsBitmapRenderSurface() )
                return m_pCachedGraphicsDeviceGDI.GetImageBestSize( pFillEffect );

            GLTexture pTexture = GetTextureFromFillEffect( pFillEffect );
            return new Size(pTexture.OriginalWidth, pTexture.OriginalHeight);
        }

        public override void OnCacheSelectionRenderingChanged()
        {
            // Turning selection caching off disposes the image map; CreateImageMap must run before
            // event sinks are used again.
            if( m_bCacheSelectionRendering == false && m_pImageMap != null )
            {
                m_pImageMap.Dispose();
                m_pImageMap = null;
            }
        }

        #endregion

        #region IDisposable methods implementation

        /// <summary>
        /// Device resources are released first, while the surface and its context still exist. Then
        /// the collections, the text brush and the surface are disposed, followed by the spheres,
        /// the line array and strip, and the image map. The vertex array reference is dropped last.
        /// </summary>
        public override void Dispose()
        {
            GC.SuppressFinalize( this );

            ClearDeviceSpecificResources();
            GraphicsDeviceGDIToTexture.Dispose();

            m_pTextureCollection.Dispose();
            m_pCachedTextureCollection.Dispose();
            m_pFontCollection.Dispose();

            if( m_pTextBrush != null)
            {
                m_pTextBrush.Dispose();
                m_pTextBrush = null;
            }

            if( m_RenderSurface != null )
            {
                m_RenderSurface.Dispose();
                m_RenderSurface = null;
            }

            if( Sphere != null )
            {
                Sphere.Dispose();
                Sphere = null;
            }

            if( Sphere1 != null )
            {
                Sphere1.Dispose();
                Sphere1 = null;
            }

            if( Sphere2 != null )
            {
                Sphere2.Dispose();
                Sphere2 = null;
            }

            if( Sphere3 != null )
            {
                Sphere3.Dispose();
                Sphere3 = null;
            }

            if( LineArray != null )
            {
                LineArray.Dispose();
                LineArray = null;
            }

            if( LineStrip != null )
            {
                LineStrip.Dispose();
                LineStrip = null;
            }

            if( m_pImageMap != null )
            {
                m_pImageMap.Dispose();
                m_pImageMap = null;
            }

            FreeUnmanagedResources();
        }

        #endregion

        #region Extended public methods and properties

        /// <summary>
        /// The cached GDI device gets the same margins, so 2D drawing done through it lines up with
        /// the camera's viewport.
        /// </summary>
        public override void SetCameraViewportMargin(RectangleF rcCameraViewportMargin)
        {
            m_CameraViewportMargin = rcCameraViewportMargin;

            if(m_pCachedGraphicsDeviceGDI != null)
                m_pCachedGraphicsDeviceGDI.m_CameraViewportMargin = rcCameraViewportMargin;
        }

        public GLTextureCollection TextureCollection
        {
            get{ return m_pTextureCollection; }
        }

        public GLFontCollection FontCollection

        {
            get{ return m_pFontCollection; }
        }

        /// <summary>
        /// RenderFrame sets the jitter offsets for each accumulation pass and resets them to zero
        /// afterwards; GLCamera.ApplyProjection reads them when jittering is enabled.
        /// </summary>
        public float JitterOffsetX
        {
            get
            {
                return m_fJitterOffsetX;
            }
        }

        public float JitterOffsetY
        {
            get
            {
                return m_fJitterOffsetY;
            }
        }

        public GLTexture CurrentTexture
        {
            get { return m_pCurrentTexture; }
        }

        public FillEffectMapping TextureMapper
        {
            get{return m_pFEMapping;}
        }

        public float CoordinatesRatio
        {
            get{return m_fCoordinatesRatio;}
            set{m_fCoordinatesRatio = value;}
        }

        /// <summary>
        /// MaxBitmapHeight and MaxBitmapWidth default to 2048; the size-equals-screen flag defaults
        /// to false.
        /// </summary>
        public bool MaxBitmapSizeEqualsScreen
        {
            [return:MarshalAs(UnmanagedType.U1)]
            get{return m_bMaxBitmapSizeEqualsScreen;}
            [param:MarshalAs(UnmanagedType.U1)]
            set{m_bMaxBitmapSizeEqualsScreen = value;}
        }

        public int MaxBitmapHeight
        {
            get{return m_nMaxBitmapHeight;}
            set{m_nMaxBitmapHeight = value;}
        }

        public int MaxBitmapWidth
        {
            get{return m_nMaxBitmapWidth;}
            set{m_nMaxBitmapWidth = value;}
        }

        public GraphicsDeviceGDI CachedGraphicsDeviceGDI
        {
            get{return m_pCachedGraphicsDeviceGDI;}
        }

        public Brush TextBrush
        {
            get{return m_pTextBrush;}
            // The device owns the brush: the previous one is disposed when replaced, and the
            // current one in Dispose.
            set
            {
                if( m_pTextBrush != null)
                {
                    m_pTextBrush.Dispose();
                    m_pTextBrush = null;
                }

                m_pTextBrush = value;
            }
        }

        public bool AlphaPassIsRequested
        {
            [return:MarshalAs(UnmanagedType.U1)]
            get{return m_bAlphaPassIsRequested;}
            [param:MarshalAs(UnmanagedType.U1)]
            set{m_bAlphaPassIsRequested = value;}
        }

        /// <summary>
        /// Write-only; the stored pass is not read anywhere in the code shown here.
        /// </summary>
        public RenderPass CurrentPass
        {
            set { m_nRenderPass = value; }
        }

        #endregion
        #region private methods

        private void FreeUnmanagedResources()
        {
            // Only drops the reference to the vertex array; nothing is freed explicitly.
            if ( m_pVertexArray != null )
            {
                m_pVertexArray = null;
            }
        }

        /// <summary>
        /// These defaults are set after every Init or connect. LEQUAL lets geometry at equal depth
        /// drawn later still pass. Counter-clockwise faces are front faces and back faces are
        /// culled. Blending mixes by source alpha: red at alpha 0.25 over blue gives 0.25 red +
        /// 0.75 blue. The vertex array client state and fill polygon offset start enabled.
        /// </summary>
        private void SetDefaultGLStates()
        {
            GL.glClearDepth(1.0);
            GL.glEnable( GL.GL_DEPTH_TEST );
            GL.glDepthFunc(GL.GL_LEQUAL);
            GL.glFrontFace(GL.GL_CCW);
            GL.glCullFace(GL.GL_BACK);

            GL.glHint( GL.GL_PERSPECTIVE_CORRECTION_HINT, GL.GL_NICEST);
            GL.glHint( GL.GL_LINE_SMOOTH_HINT, GL.GL_NICEST);

            GL.glBlendFunc( GL.GL_SRC_ALPHA, GL.GL_ONE_MINUS_SRC_ALPHA);

            GL.glEnableClientState( GL.GL_VERTEX_ARRAY );
            GL.glEnable( GL.GL_POLYGON_OFFSET_FILL );
        }

        /// <summary>
        /// Each primitive is created and bound to this device. The four spheres are initialised
        /// with arguments 1 to 4, and the line array and strip with 64.
        /// </summary>
        private void InitPrimitives()
        {
            Bar = new GLBar();
            Bar.Init( this);

            Pyramid = new GLPyramid();
            Pyramid.Init( this);

            InvertedPyramid = new GLInvertedPyramid();
            InvertedPyramid.Init( this);

            IntersectedPyramid = new GLIntersectedPyramid();
            IntersectedPyramid.Init( this);

            Cone = new GLCone();
            Cone.Init( this);

            InvertedCone = new GLInvertedCone();
            InvertedCone.Init( this);

            IntersectedCone = new GLIntersectedCone();
            IntersectedCone.Init( this);

            Quad = new GLQuad();
            Quad.Init( this);

            Pie = new GLPie();
            Pie.Init( this);

            Line = new GLLine();
            Line.Init( this );

            Cylinder = new GLCylinder();
            Cylinder.Init( this );

            Sphere1 = new GLSphere();
            Sphere1.Init( this, 1 );
            Sphere2 = new GLSphere();
            Sphere2.Init( this, 2 );
            Sphere3 = new GLSphere();
            Sphere3.Init( this, 3 );
            Sphere  = new GLSphere();
            Sphere.Init( this, 4 );

            Triangle = new GLTriangle();
            Triangle.Init( this );

            TorusSegment = new GLTorusSegment();
            TorusSegment.Init( this );

            Diamond2D = new GLDiamond2D();
            Diamond2D.Init( this );

            Triangle2D = new GLTriangle2D();
            Triangle2D.Init( this );

            InvertedTriangle2D = new GLInvertedTriangle2D();
            InvertedTriangle2D.Init( this );

            Rectangle = new GLRectangle();
            Rectangle.Init( this );

            FrameRectangle = new GLFrameRectangle();
            FrameRectangle.Init( this );

            Rectangle2D = new GLRectangle2D();
            Rectangle2D.Init( this );

            Ellipse = new GLEllipse();
            Ellipse.Init( this );

            Ellipse2D = new GLEllipse2D();
            Ellipse2D.Init( this );

            CutEdgeRect = new GLCutEdgeRect();
            CutEdgeRect.Init( this );

            CutEdgeRect2D = new GLCutEdgeRect2D();
            CutEdgeRect2D.Init( this );

            SmoothEdgeRect2D = new GLSmoothEdgeRect2D();
            SmoothEdgeRect2D.Init( this );

            Star = new GLStar();
            Star.Init( this );

            Cross = new GLCross();
            Cross.Init( this );

            DiagonalCross = new GLDiagonalCross();
            DiagonalCross.Init( this );

            Quad2S = new GL2SidedQuad();
            Quad2S.Init( this );

            Triangle2S = new GL2SidedTriangle();
            Triangle2S.Init( this );

            LineArray = new GLLineArray();
            LineArray.Init( this, 64 );

            LineStrip = new GLLineStrip();
            LineStrip.Init( this, 64 );

            Point = new GLPoint();
            Point.Init( this );

            SmoothEdgePie = new GLSmoothEdgePie();
            SmoothEdgePie.Init( this );

            SmoothEdgeBar = new GLSmoothEdgeBar();
            SmoothEdgeBar.Init( this );

            CutEdgeBar = new GLCutEdgeBar();
            CutEdgeBar.Init( this );

            SurfacePolygon = new GLSurfacePolygon();
            SurfacePolygon.Init( this );

            ImageFrameRectangle = new GLImageFrameRectangle();
            ImageFrameRectangle.Init( this );
        }

        /// <summary>
        /// Reads the current surface's settings and runs Init with them; Init disposes the current
        /// surface and builds a new one.
        /// </summary>
        internal void RecreateRenderSurface()
        {
            GLRenderSurfaceInfo RSI = new GLRenderSurfaceInfo();
            ((GLRenderSurface)m_RenderSurface).GetSurfaceInfo( ref RSI );

            Init( ref RSI );
        }

        /// <summary>
        /// Releases the surface's GL resources with its own context, then detaches it without
        /// disposing it. The caller owns the returned surface. Returns null when no surface is
        /// attached.
        /// </summary>
        internal GLRenderSurface DisconnectFromRenderSurface()
        {
            if ( m_RenderSurface == null )
                return null;

            GLRenderSurface pOldRenderSurface = (GLRenderSurface)m_RenderSurface;
            ClearDeviceSpecificResources();
            m_RenderSurface = null;

            return pOldRenderSurface;
        }

        internal void ConnectToRenderSurface(GLRenderSurface pRenderSurface)
        {
            bool bReInitPrimitives;

            // Without an attached surface, primitives are created unconditionally. Otherwise the
            // attached surface, such as RenderToBitmap's temporary one, has its resources released
            // and is disposed.
            if ( m_RenderSurface == null )
            {
                bReInitPrimitives = true;
                InitPrimitives();
            }
            else
            {
                bReInitPrimitives = false;
                ClearDeviceSpecificResources();
                m_RenderSurface.Dispose();
            }

            m_RenderSurface = pRenderSurface;
            // The incoming surface refreshes the device's cached members before its context is
            // selected and resources are recreated.
            pRenderSurface.UpdateGLDeviceCachedMembers();

            try
            {
                SelectContext( true );

                ObtainDeviceParams();
                CreateDeviceSpecificResources();
                SetDefaultGLStates();
            }
            finally
            {
                SelectContext( false );
            }
        }

        internal void InnerRender()
        {
            // In event sink mode, texturing, lighting and blending go off so each object's colour
            // key from SetEventSink reaches the framebuffer unchanged. Two-stage lines are off as
            // well.
            if ( m_nRenderMode == DeviceRenderMode.RenderMode_EVENT_SINK )
            {
                GL.glDisable( GL.GL_TEXTURE_2D );
                m_pCurrentTexture = null;
                m_pFEMapping = null;
                GL.glDisable( GL.GL_LIGHTING );
                GL.glDisableClientState(GL.GL_NORMAL_ARRAY);
                m_bRenderNormals = false;
                GL.glDisable( GL.GL_BLEND );
                m_bRenderLinesOnTwoStages = false;
            }

            OnRender();
            // Waits until the GPU has finished, so the following accumulation or read-back sees
            // the complete frame.
            GL.glFinish();
        }

        /// <summary>
        /// Two-level lookup. The fast key cached on the fill effect is tried first. On a miss, the
        /// string key is mapped to a fast key, where 0 means unknown: a new texture is created,
        /// added, and its returned fast key stored on the fill effect. Otherwise the known key is
        /// stored and its texture fetched. So a second fill effect with an equal key string shares
        /// the first one's texture. ActivateFillEffect handles a null result.
        /// </summary>
        internal GLTexture GetTextureFromFillEffect(
            FillEffectBase pFillEffect)
        {
            GLTexture pTexture = null;
            string sKey = null;
            long nLongKey;

            pTexture = (GLTexture)m_pTextureCollection.GetObjectFromFastKey( pFillEffect.m_nFastKey );
            if( pTexture == null )
            {
                sKey = pFillEffect.GetKey(true);
                nLongKey = m_pTextureCollection.GetFastKeyFromSlowKey( sKey );
                if( nLongKey == 0)
                {
                    pTexture = m_pTextureCollection.CreateTexture( pFillEffect );
                    pFillEffect.m_nFastKey = m_pTextureCollection.AddObject( sKey, pTexture );
                }

                else
                {
                    pFillEffect.m_nFastKey = nLongKey;
                    pTexture = (GLTexture)m_pTextureCollection.GetObjectFromFastKey(nLongKey);
                }
            }
            return pTexture;
        }

        /// <summary>
        /// Called from Init when switching between window and bitmap surfaces.
        /// </summary>
        internal void ClearIncompatibleResources()
        {
            m_pFontCollection.ClearIncompatibleResources();
            m_pTextureCollection.ClearIncompatibleResources();
            m_pCachedTextureCollection.ClearIncompatibleResources();
        }

        internal void CreateDeviceSpecificResources()
        {
            m_pTextureCollection.CreateDeviceSpecificResources();
            m_pCachedTextureCollection.CreateDeviceSpecificResources();
            m_pFontCollection.CreateDeviceSpecificResources();
            GraphicsDeviceGDIToTexture.CreateDeviceSpecificResources();
        }

        internal int GetMaxTextureSize()
        {
            return m_nMaxTextureSize;
        }

        internal int GetMaxLightsCount()
        {
            return m_nMaxLightsCount;
        }

        #endregion

        #region Members
        public static  unsafe SByte * m_sGLWindowClassName;

        public GLCamera Camera;

        public GLGraphicsDeviceGDIToTexture GraphicsDeviceGDIToTexture;

        /// <summary>
        /// Set by ActivateLightModel and read by ActivatePolygonRendering and
        /// ActivateAlphaRendering.
        /// </summary>
        internal bool m_bLightsEnabled;
        internal bool m_bRenderNormals;
        /// <summary>
        /// True only in RENDER mode with antialiasing on an opaque background; 2D rendering and
        /// event sink passes force it off.
        /// </summary>
        internal bool m_bRenderLinesOnTwoStages;

        internal float m_fCoordinatesRatio;
        /// <summary>
        /// Capacity passed to the vertex array's Init.
        /// </summary>
        internal const int cVertexArraySize = 1024;

        /// <summary>
        /// Together with m_pFEMapping, this is the pair SetTexture compares to skip redundant
        /// changes; setting both to null forces the next texture to be activated.
        /// </summary>
        internal GLTexture m_pCurrentTexture;
        internal GLTextureCollection m_pTextureCollection;
        internal GLFontCollection m_pFontCollection;
        internal GLVertexArray m_pVertexArray;
        internal FillEffectMapping m_pFEMapping;
        internal SlowKeySharedObjectCollection  m_pCachedTextureCollection;

        /// <summary>
        /// Init sets this to null; RenderOverlay, margin updates and bitmap-surface image frames
        /// use it when present.
        /// </summary>
        internal GraphicsDeviceGDI m_pCachedGraphicsDeviceGDI;

        #region primitives

        public GLBar Bar;

        public GLPyramid Pyramid;
        public GLInvertedPyramid InvertedPyramid;
        public GLIntersectedPyramid IntersectedPyramid;
        public GLCone Cone;
        public GLInvertedCone InvertedCone;
        public GLIntersectedCone IntersectedCone;
        public GLSphere Sphere;
        public GLSphere Sphere1;
        public GLSphere Sphere2;
        public GLSphere Sphere3;
        public GLCylinder Cylinder;

        public GLSmoothEdgeBar SmoothEdgeBar;
        public GLCutEdgeBar CutEdgeBar;

        public GLPie Pie;
        public GLSmoothEdgePie SmoothEdgePie;
        public GLTorusSegment TorusSegment;


        public GLQuad Quad;
        public GLTriangle Triangle;
        public GL2SidedQuad Quad2S;
        public GL2SidedTriangle Triangle2S;

        public GLSurfacePolygon SurfacePolygon;

        public GLPoint Point;
        public GLLine Line;
        public GLLineArray LineArray;
        public GLLineStrip LineStrip;

        public GLEllipse Ellipse;
        public GLRectangle Rectangle;
        public GLCutEdgeRect CutEdgeRect;

        public GLStar Star;
        public GLCross Cross;
        public GLDiagonalCross DiagonalCross;

        public GLEllipse2D Ellipse2D;
        public GLRectangle2D Rectangle2D;
        public GLCutEdgeRect2D CutEdgeRect2D;
        public GLSmoothEdgeRect2D SmoothEdgeRect2D;
        public GLDiamond2D Diamond2D;
        public GLTriangle2D Triangle2D;
        public GLInvertedTriangle2D InvertedTriangle2D;

        public GLFrameRectangle FrameRectangle;
        public GLImageFrameRectangle ImageFrameRectangle;

        #endregion

        /// <summary>
        /// Both limits are filled by ObtainDeviceParams each time a context is set up;
        /// ActivateLightModel loops over m_nMaxLightsCount lights.
        /// </summary>
        private int m_nMaxTextureSize;
        private int m_nMaxLightsCount;

        private bool   m_bMaxBitmapSizeEqualsScreen;
        private int    m_nMaxBitmapHeight;
        private int    m_nMaxBitmapWidth;

        /// <summary>
        /// Zero except during an accumulation pass in RenderFrame.
        /// </summary>
        private float m_fJitterOffsetX;
        private float m_fJitterOffsetY;

        /// <summary>
        /// Created by CreateImageMap and disposed when selection caching is turned off or the
        /// device is disposed.
        /// </summary>
        private GLImageMap m_pImageMap;

        private Brush m_pTextBrush;

        bool m_bAlphaPassIsRequested;
        private RenderPass m_nRenderPass;
        private unsafe GLSelectContext * m_pSelectContext;
        #endregion
    }
}

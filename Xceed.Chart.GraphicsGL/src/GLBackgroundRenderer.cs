/*
 * Draws the chart background and its frame through the OpenGL device. RenderBackground picks one
 * way to fill the surface: in 3D mode it only clears the buffers, and on a transparent surface it
 * clears to zero alpha. Otherwise it clears to a solid colour, draws a full-surface gradient or
 * textured quad, or clears to the image frame's background colour. It then runs the image frame's
 * background pass in 2D mode and sets the camera's viewport margins. RenderFrameForeground draws
 * the frame border afterwards. Each drawing path switches depth writes and the depth test off and
 * turns them back on before returning.
 */
using System.Diagnostics;

using Xceed.Chart.Utilities;
using Xceed.Chart.GraphicsCore;
using Xceed.Chart.Graphics2D;
using Xceed.Chart.Graphics2D.Shapes;

namespace Xceed.Chart.GraphicsGL
{
   public partial class GLBackgroundRenderer : Xceed.Chart.GraphicsCore.BackgroundRendererBase
   {

      /// <summary>
      /// Every method dereferences this without a null check; the constructor stores the device it
      /// is given.
      /// </summary>
      protected GLDevice m_pDevice; // 3Dev Reference: Guaranteed to be set on initialization

      public GLBackgroundRenderer( GLDevice pDevice )
      {
         m_pDevice = pDevice;

      }

      public override void RenderBackgroundRect( FillEffectBase pFillEffect , Frame pFrame, System.Drawing.Rectangle rcSurface )
      {
         Debug.Assert( false ); // not used
      }
      /// <summary>
      /// Must run before the scene is drawn, because every branch clears or overwrites the depth
      /// buffer, so anything drawn earlier would lose its depth.
      /// </summary>
      public override void RenderBackground(FillEffectBase pFillEffect , Frame pFrame )
      {

         // In 3D mode the buffers are cleared with whatever clear colour was last set, and the
         // viewport margins below are left as they are.
         if( m_pDevice.RenderMode == Xceed.Chart.GraphicsCore.DeviceRenderMode.Draw3D )
         {
            // We don't need to render black borders, so we'll just clear the buffer
            GL.glClear( GL.GL_COLOR_BUFFER_BIT | GL.GL_DEPTH_BUFFER_BIT );
         }
         else
         {
            // This one size feeds both the image frame's rectangle and the viewport margin
            // rectangle further down.
            System.Drawing.Size szSurfaceDimensions = ( m_pDevice.m_RenderSurface.SurfaceDimensions );
            System.Drawing.Rectangle rcSurface;


            // If the background is transparent, we must discard this call
            if( m_pDevice.m_bTransparentBackground )
            {
               // Zero alpha keeps the background pixels transparent when RenderLargeBitmap reads
               // the rendered alpha back into an ARGB bitmap.
               GL.glClearColor( 0, 0, 0, 0 );
               GL.glClear( GL.GL_COLOR_BUFFER_BIT | GL.GL_DEPTH_BUFFER_BIT );
            }
            else
            {
               Xceed.Chart.GraphicsCore.FillEffectType nType = pFillEffect.m_nType;
               ImageFrameBase pImageFrameBase = null;

               // Stays true unless the frame is a centred or stretched image frame whose own fill
               // is not transparent. In that case the device's fill is skipped and the surface is
               // only cleared to the frame's background colour, leaving the rest to the frame's
               // own fill.
               bool bFillEffectErasesImageBackground = true;
               if( pFrame != null )
               {
                  pImageFrameBase = pFrame as ImageFrameBase;
                  if( pImageFrameBase != null )
                  {
                     if( ( pImageFrameBase.m_nType == Xceed.Chart.GraphicsCore.ImageFrameType.ImageCentered ) ||
                         ( pImageFrameBase.m_nType == Xceed.Chart.GraphicsCore.ImageFrameType.ImageStretched ) )
                     {
                        if( !pImageFrameBase.m_FillEffect.IsTransparent() )
                        {
                           bFillEffectErasesImageBackground = false;
                        }
                     }
                  }
               }

               if( bFillEffectErasesImageBackground == true )
               {
                  if( nType == Xceed.Chart.GraphicsCore.FillEffectType.Color )
                  {
                     // The material's diffuse components are already floats, so they are passed
                     // through unscaled; alpha is forced to 1.
                     GL.glClearColor( pFillEffect.m_Material.Diffuse.R, pFillEffect.m_Material.Diffuse.G, pFillEffect.m_Material.Diffuse.B, 1 );
                     GL.glClear( GL.GL_COLOR_BUFFER_BIT | GL.GL_DEPTH_BUFFER_BIT );
                  }
                  else
                  {
                     // Depth test, lighting and blending go off so the quad lands unshaded and
                     // unblended. The depth buffer is cleared first, and depth writes stay off
                     // while the quad is drawn at depth 0.5, so the scene still sees a fully
                     // cleared depth buffer.
                     GL.glDisable( GL.GL_DEPTH_TEST );
                     GL.glDisable( GL.GL_LIGHTING );
                     GL.glDisable( GL.GL_BLEND );

                     GL.glClear( GL.GL_DEPTH_BUFFER_BIT );

                     GL.glDepthMask( 0 );

                     // Only an unmapped gradient gets per-vertex colours; a gradient with any map
                     // layout, and every other non-solid type, goes through the fill effect's
                     // texture.
                     if( nType == Xceed.Chart.GraphicsCore.FillEffectType.Gradient && pFillEffect.m_Mapping.m_nMapLayout ==
                        Xceed.Chart.GraphicsCore.MapLayout.NoMap )
                     {
                        RenderGradientBackground( pFillEffect );
                     }
                     else
                     {
                        RenderTextureBackground( pFillEffect );
                     }

                     // Depth writes and the depth test come back on, but lighting and blending
                     // stay off here.
                     GL.glDepthMask( 1 );

                     GL.glEnable( GL.GL_DEPTH_TEST );
                  }
               } // bFillEffectErasesImageBackground
               else
               {
                  // The image frame's background colour holds 0..255 bytes, so each channel is
                  // scaled to OpenGL's 0..1 range (for example 51 becomes 0.2).
                  GL.glClearColor( ( (float) pImageFrameBase.m_BackgroundColor.R / 255.0f ),
                     ( (float) pImageFrameBase.m_BackgroundColor.G / 255.0f ),
                     ( (float) pImageFrameBase.m_BackgroundColor.B / 255.0f ), 1.0f );
                  GL.glClear( GL.GL_COLOR_BUFFER_BIT | GL.GL_DEPTH_BUFFER_BIT );
               }

               if( pImageFrameBase != null && pImageFrameBase.SupportsBackgroundFramePass() )
               {
                  // The image goes over the whole surface in 2D mode, with no depth test and no
                  // culling.
                  m_pDevice.Activate2DRendering();

                  // Apply image
                  rcSurface = new System.Drawing.Rectangle( 0, 0, szSurfaceDimensions.Width, szSurfaceDimensions.Height );

                  RenderImageFrame( pImageFrameBase, rcSurface );

                  m_pDevice.Deactivate2DRendering();
               }
            }

            // Compute Viewport Margins [2D INTERACTION]
            
            if( pFrame != null )
            {
               // With a frame, the frame sets the camera margins from the full surface. Without
               // one, the margins are zeroed so the camera uses the whole surface. This runs for
               // transparent backgrounds as well.
               rcSurface = new System.Drawing.Rectangle( 0, 0, szSurfaceDimensions.Width, szSurfaceDimensions.Height );
               pFrame.ConfigureViewportSettings ( m_pDevice, rcSurface);
            }
            else
            {
               System.Drawing.RectangleF rclViewportMargin = new System.Drawing.RectangleF(0,0,0,0);
               m_pDevice.m_CameraViewportMargin = rclViewportMargin;
            }
         }
      }
      public override void RenderFrameForeground( Frame pFrame )
      {

         // The border is drawn only outside 3D mode and only on an opaque background.
         if( m_pDevice.RenderMode != Xceed.Chart.GraphicsCore.DeviceRenderMode.Draw3D )
         {
            if( !m_pDevice.m_bTransparentBackground )
            {
               System.Drawing.Size szSurfaceDimensions = m_pDevice.m_RenderSurface.SurfaceDimensions;
               System.Drawing.Rectangle rcSurface;

               rcSurface = new System.Drawing.Rectangle( 0, 0, szSurfaceDimensions.Width, szSurfaceDimensions.Height );

               // Render frame
               RenderFrameForegroundRect( pFrame, rcSurface );
            }
         }
      }
      /// <summary>
      /// A null frame draws nothing. Image frames are drawn only when they support a foreground
      /// pass. Any other frame must be a StandardFrameBase, or the cast throws.
      /// </summary>
      public override void RenderFrameForegroundRect( Frame pFrame , System.Drawing.Rectangle rcSurface )
      {
         ImageFrameBase pImageFrameBase = null;

         if( pFrame == null )
         {
            return;
         }

         pImageFrameBase = pFrame as ImageFrameBase;

         if( pImageFrameBase != null )
         {
            if( pImageFrameBase.SupportsForegroundFramePass() )
            {
               // Render all image-based frame types
               RenderImageFrame( pImageFrameBase, rcSurface );
            }
         }
         else
         {
            // Render sprite-based frames
            RenderStandardFrame( (StandardFrameBase)pFrame, rcSurface );
         }
      }


      /// <summary>
      /// The texture comes from the device's cache and is set with nearest filtering. The quad's
      /// corners lie one pixel outside each edge: a 640 x 480 surface gives a quad from (-1, -1) to
      /// (641, 481). White vertex colour leaves the texture's colours unchanged.
      /// </summary>
      protected void RenderTextureBackground(FillEffectBase pFillEffect)
      {
         GLTexture pTexture =  null;
         GLQuad pQuad = null;

         System.Drawing.Size szSurfaceDimensions = ( m_pDevice.m_RenderSurface.SurfaceDimensions );
         float fDepth = 0.5f;
        
         pTexture = m_pDevice.GetTextureFromFillEffect( pFillEffect );

         m_pDevice.SetTexture( pTexture, pFillEffect.m_Mapping, true );

         GL.glColor3f( 1, 1, 1 ); // OpenGL's default texture environment
         pQuad = m_pDevice.Quad;

         pQuad.v1.x =  -1;
         pQuad.v1.y =  -1;
         pQuad.v1.z =  fDepth;

         pQuad.v2.x  =  -1 ;
         pQuad.v2.y  =  (float) ( szSurfaceDimensions.Height + 1 );
         pQuad.v2.z  =  fDepth;

         pQuad.v3.x  =  (float) ( szSurfaceDimensions.Width  + 1 );
         pQuad.v3.y  =  (float) ( szSurfaceDimensions.Height + 1 );
         pQuad.v3.z  =  fDepth;

         pQuad.v4.x  =  (float) ( szSurfaceDimensions.Width  + 1 );
         pQuad.v4.y  =  -1;
         pQuad.v4.z  =  fDepth;

         // CurrentTexture is null when SetTexture declined the texture (render modes other than
         // RENDER) or the fill effect produced none; then no texture generation planes are set.
         if( m_pDevice.CurrentTexture != null )
         {
            m_pDevice.CurrentTexture.SetTextureGenerationPlanes( ref pQuad.v2, ref pQuad.v1, ref pQuad.v3 );
         }

         pQuad.Render();
      }


      protected void RenderStandardFrame( StandardFrameBase pFrame, System.Drawing.Rectangle rcSurface )
      {
         GLFrameRectangle pFrameRect = null;

         // Prepare frame rectangle
         pFrameRect = m_pDevice.FrameRectangle;
         pFrameRect.m_pFrameProperties = pFrame; // Set frame's description

         // Centre and size land on the outer pixels' centres: a (0, 0, 640, 480) rectangle gives
         // centre (319.5, 239.5) and size 639 x 479.
         pFrameRect.Center.SetXYZ( (float) ( rcSurface.Left + rcSurface.Width / 2.0 - 0.5 ), (float) ( rcSurface.Top + rcSurface.Height / 2.0 - 0.5 ), 0 );
         pFrameRect.Dimensions.SetXYZ( (float) ( rcSurface.Width - 1.0 ), (float) ( rcSurface.Height - 1.0 ), 0 );


         // Render FrameRectangle
         pFrameRect.RenderBorder();
      }

      /// <summary>
      /// Bitmap surfaces hand the frame to the cached GDI device's background renderer. Other
      /// surfaces use the device's shared ImageFrameRectangle. Whichever path is taken, depth
      /// writes and the depth test are switched back on at the end, whatever they were before,
      /// while lighting stays off.
      /// </summary>
      protected void RenderImageFrame( ImageFrameBase pFrame, System.Drawing.Rectangle rcSurface )
      {
         GLImageFrameRectangle pImageFrameRect = null;

         // IMPORTANT: Hack guarantees that render is done, even if the frame's the last object in scene
         GL.glFlush();

         // FRAME RENDERING REQUIRES: NO DEPTH TEST & NO LIGHTING, NO DEPTH RECORD, TEXTURING ON
         GL.glDisable( GL.GL_DEPTH_TEST );
         GL.glDisable( GL.GL_LIGHTING );
         GL.glDepthMask( 0 );

         if( m_pDevice.IsBitmapRenderSurface() )
         {
            ( (BackgroundRendererGDI) m_pDevice.CachedGraphicsDeviceGDI.BackgroundRenderer ).RenderImageFrame( pFrame, rcSurface );
         }
         else
         {
            // Width and height shrink by one so the right and bottom edges sit on the last pixel:
            // 640 x 480 becomes (0, 0, 639, 479).
            System.Drawing.RectangleF rcSurfaceF = new System.Drawing.RectangleF( (float) rcSurface.Left, (float) rcSurface.Top, (float) ( rcSurface.Width - 1 ), (float) ( rcSurface.Height - 1 ) );

            // Prepare frame rectangle
            pImageFrameRect = m_pDevice.ImageFrameRectangle;
            pImageFrameRect.m_pImageFrameProperties = pFrame; // Set frame's description
            // ImageFrameRectangle is shared by the device, so the background flag is set only for
            // this render and cleared straight after; later users then draw the frame without its
            // background.
            pImageFrameRect.m_bDrawFrameBackground = true;

            // Make Shadow offset the surface, and the background image surface smaller. [added for GL/QFE]
            Vector vecCenter = default(Vector), vecDimensions = default(Vector);

            // The frame rectangle's centre and size come from the shadow's inner rectangle, while
            // its background rectangle below comes from the unshadowed surface.
            System.Drawing.RectangleF rcShadowedSurfaceF = pFrame.m_Shadow.GetInnerDrawRectangle( rcSurfaceF );

            vecCenter = new Vector( (float) ( rcShadowedSurfaceF.Left + rcShadowedSurfaceF.Width / 2.0 ), (float) ( rcShadowedSurfaceF.Top + rcShadowedSurfaceF.Height / 2.0 ), 0 );
            vecDimensions = new Vector( rcShadowedSurfaceF.Width, rcShadowedSurfaceF.Height , 0 );

            pImageFrameRect.Center = vecCenter;
            pImageFrameRect.Dimensions = vecDimensions;

            // Extends background surface instead, to cover device's background. Note that this adjustment won't work in combination with
            //  a shadow, as the foreground frame does overlap the background surface.
            rcSurfaceF.Inflate( 1, 1 );
            // After the inflate, a 640 x 480 surface gives a background rectangle from (-1, -1) to
            // (641, 481), one pixel past each edge.
            pImageFrameRect.m_BackgroundRect = rcSurfaceF;

            // Render FrameRectangle
            pImageFrameRect.Render();

            // Byebye!
            pImageFrameRect.m_bDrawFrameBackground = false;
            
         }
         // RESTORES SCENE STATE: USED BY GL BACKGROUND FILLING
         GL.glDepthMask( 1 );
         GL.glEnable( GL.GL_DEPTH_TEST );
      }
   }
}

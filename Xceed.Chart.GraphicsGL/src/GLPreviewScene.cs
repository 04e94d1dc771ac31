/*
 * Draws a fixed preview scene on an OpenGL device: a frame background, then a red pyramid, green
 * sphere and blue bar with two white slabs, then the frame foreground in 2D. OnRender drives the
 * whole frame and runs the same geometry twice through MakeRenderPass, once filled under polygon
 * rendering and once as outlines under line rendering. Colors, sizes, lights, view and frame all
 * come from the Preview held in m_Preview, so SetPreview must be called before OnRender.
 */
using Xceed.Chart.Utilities;
using Xceed.Chart.GraphicsCore;
using Xceed.Chart.Graphics2D;
using Xceed.Chart.Graphics2D.Shapes;

namespace Xceed.Chart.GraphicsGL
{
   public class GLPreviewScene : GLDevice, Xceed.Chart.GraphicsCore.IPreviewDevice
   {
      protected Xceed.Chart.GraphicsCore.Preview m_Preview;

      public GLPreviewScene()
      {
         m_Preview = null;
         base.m_pFormControlCallback = null;

         base.EnableJittering = false;
         base.EnableAntialiasing = true;
      }

      // IPreviewDevice Interface
      public override void SetPreview(Xceed.Chart.GraphicsCore.Preview pPreview )
      {
         // The preview serves both as the data source read by every render method and as the
         // device's form callback, which the constructor leaves null.
         m_Preview = pPreview;
         m_pFormControlCallback = pPreview;
      }

      public override void OnRender()
      {
         // The camera is activated with no view and both flags off, as it is again before the
         // foreground, so the frame background and foreground are drawn under this setup rather
         // than the preview's view.
         Camera.Activate( null, false, false );

         // Render frame background
         m_Preview.m_Background.Render(this);

         // Utilize viewport margin info to set some quantities
         Xceed.Chart.GraphicsCore.Vector vecSceneDimensions;
         // Offset and dimensions are stored on the camera before it is activated with the
         // preview's view just below.
         Xceed.Chart.GraphicsCore.Vector vecSceneCenter = m_Preview.GetSceneOffset();
         Camera.m_vecSceneOffset = vecSceneCenter;
         vecSceneDimensions = m_Preview.GetSceneDimensions();
         Camera.m_vecSceneDimensions = vecSceneDimensions;


         Camera.Activate( m_Preview.m_View, true, true );
         Camera.StoreProjection();

         // Lights come from the preview and are set once, ahead of both the fill pass and the
         // border pass.
         ActivateLightModel( m_Preview.m_LightModel );

         // Polygon-based rendering
         ActivatePolygonRendering();

         // Render polygons
         RenderPolygons();

         // End polygon-based rendering
         DeactivatePolygonRendering();

         // Line-based rendering.
         ActivateLineRendering();

         // Render lines
         RenderLines();

         // End line-based rendering.
         DeactivateLineRendering();

         // Activate 2D rendering ONLY for foreground objects
         Activate2DRendering();

         Camera.Activate( null, false, false );

         // Render frame foreground
         m_Preview.m_Background.RenderFrameForeground(this);

         Deactivate2DRendering();

      }

      public void RenderPolygons( )
      {
         MakeRenderPass( false );
      }

      public void RenderLines( )
      {
         MakeRenderPass( true );
      }

      /// <summary>
      /// The border pass returns at once, so the sphere gets no outline and pLineProps goes unused.
      /// In the fill pass it takes a zero polygon offset, where the pyramid and the bar take one
      /// from their line properties.
      /// </summary>
      protected void RenderSphere( Vector vecCenter, Vector vecDimensions, FillEffectBase pFillEffect, LinePropertiesBase pLineProps, bool bRenderBorder )
      {
         if( bRenderBorder )
         {
            // No borders available for this object.
            return;
         }

         ActivateFillEffect( pFillEffect );
         PolygonOffsetNF( 0, 0 );

         Sphere.Center = vecCenter;
         Sphere.Dimensions = vecDimensions;
         Sphere.Render();
      }

      /// <summary>
      /// Center and dimensions are set before the branch, so the fill pass and the border pass draw
      /// the same shape. bRenderBorder picks either an outline drawn with the line properties or a
      /// fill with an offset taken from them.
      /// </summary>
      protected void RenderPyramid( Vector vecCenter, Vector vecDimensions, FillEffectBase pFillEffect, LinePropertiesBase pLineProps, bool bRenderBorder )
      {
         // Setup pyramid
         Pyramid.Center = vecCenter;
         Pyramid.Dimensions = vecDimensions;

         if( bRenderBorder )
         {
            ActivateLineProperties( pLineProps );
            Pyramid.RenderBorder();
         }
         else
         {
            ActivateFillEffect( pFillEffect );
            ActivateOffsetNF( pLineProps );
            Pyramid.Render();
         }
      }

      protected void RenderBar( Vector vecCenter, Vector vecDimensions, FillEffectBase pFillEffect, LinePropertiesBase pLineProps, bool bRenderBorder )
      {
         // Setup Bar
         Bar.Center = vecCenter;
         Bar.Dimensions = vecDimensions;

         if( bRenderBorder )
         {
            ActivateLineProperties( pLineProps );
            Bar.RenderBorder();
         }
         else
         {
            ActivateFillEffect( pFillEffect );
            ActivateOffsetNF( pLineProps );
            Bar.Render();
         }
      }

      /// <summary>
      /// Called once per pass with the same positions, so each outline falls on its filled shape.
      /// Pyramid, sphere and bar sit on the x axis at -27, 0 and 27, with y and z left at 0. Both
      /// white slabs are 80 wide: one is 80 by 2.5 by 40 centered at y = -20, and the other is 80
      /// by 40 by 2.5 centered at z = -20.
      /// </summary>
      protected void MakeRenderPass( bool bBorderPass)
      {
         Xceed.Chart.GraphicsCore.Vector vecCenter = new Xceed.Chart.GraphicsCore.Vector(0, 0, 0);

         vecCenter.x = -27;
         RenderPyramid( vecCenter, Xceed.Chart.GraphicsCore.Preview.m_vDim1, m_Preview.m_RedFE, m_Preview.m_RedLP, bBorderPass );

         vecCenter.x = 0;
         RenderSphere( vecCenter, Xceed.Chart.GraphicsCore.Preview.m_vDim2, m_Preview.m_GreenFE, m_Preview.m_GreenLP, bBorderPass );

         vecCenter.x = 27;
         RenderBar( vecCenter, Xceed.Chart.GraphicsCore.Preview.m_vDim3, m_Preview.m_BlueFE, m_Preview.m_BlueLP, bBorderPass );

         Xceed.Chart.GraphicsCore.Vector vecVer = new Xceed.Chart.GraphicsCore.Vector(80, 2.5f, 40);
         Xceed.Chart.GraphicsCore.Vector vecHorPos = new Xceed.Chart.GraphicsCore.Vector(0, -20, 0);
         RenderBar( vecHorPos, vecVer, m_Preview.m_WhiteFE, m_Preview.m_WhiteLP, bBorderPass );

         Xceed.Chart.GraphicsCore.Vector vecHor = new Xceed.Chart.GraphicsCore.Vector(80, 40, 2.5f);
         Xceed.Chart.GraphicsCore.Vector vecVerPos = new Xceed.Chart.GraphicsCore.Vector(0, 0, -20);
         RenderBar( vecVerPos, vecHor, m_Preview.m_WhiteFE, m_Preview.m_WhiteLP, bBorderPass );
     }

   }
}

using Xceed.Chart.Utilities;
using Xceed.Chart.GraphicsCore;
using Xceed.Chart.Graphics2D;
using Xceed.Chart.Graphics2D.Shapes;

namespace Xceed.Chart.GraphicsGL
{
   public class GLSelectionRectRenderer : Xceed.Chart.GraphicsCore.SelectionRectRendererBase
   {
      protected GLDevice m_pDevice; // 3Dev Reference: Guaranteed to be set on initialization

      public GLSelectionRectRenderer( GLDevice pDevice )
      {
         m_pDevice = pDevice;
      }

      public override void Render( FillEffectBase pfillEffect, LinePropertiesBase plineProperties, Xceed.Chart.GraphicsCore.Vector []
                                  arrPoints )
      {
         if( m_pDevice.IsBitmapRenderSurface() )
         {
            m_pDevice.CachedGraphicsDeviceGDI.SelectionRenderer.Render( pfillEffect, plineProperties, arrPoints );
         }
         else
         {
            GL2SidedQuad pQuad = m_pDevice.Quad2S;

            pQuad.v1 = arrPoints[ 0 ];
            pQuad.v2 = arrPoints[ 1 ];
            pQuad.v3 = arrPoints[ 2 ];
            pQuad.v4 = arrPoints[ 3 ];

// needed to set the depth of selection rect because it's seen at 3d zoom and
// becomes a little transparent even if its m_pFillEffect is not transparent
            pQuad.v1.z = 0;
            pQuad.v2.z = 0;
            pQuad.v3.z = 0;
            pQuad.v4.z = 0;

            m_pDevice.Activate2DPolygons( pfillEffect.IsTransparent() );
            m_pDevice.ActivateFillEffect( pfillEffect );
            pQuad.Render();
            m_pDevice.Deactivate2DPolygons();

            m_pDevice.Activate2DLines( true );
            m_pDevice.ActivateLineProperties( plineProperties );
            ( (GLQuad) pQuad ).RenderBorder();
            m_pDevice.Deactivate2DLines();

            m_pDevice.FlushArrays();

            GL.glFlush();

         }
      }

   }
}

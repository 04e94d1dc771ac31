/*
 * Draws the shadow for one frame edge. The edge's shadow rectangle and its texture rectangle are
 * clipped, and drawing is skipped when either has no area. Otherwise the part of the texture
 * already bound by the frame drawer is mapped onto the screen rectangle.
 */
using System.Drawing;
using System.Drawing.Drawing2D;
using Xceed.Chart.Utilities;
using Xceed.Chart.Graphics2D;
using Xceed.Chart.Graphics2D.Shapes;
using Xceed.Chart.GraphicsCore;



namespace Xceed.Chart.GraphicsGL
{
  public class GLImageFrameEdge : ImageFrameEdge
  {
    public GLImageFrameEdge( ImageFrameEdgeType nType, ImageFrameCorner pNearCorner, ImageFrameCorner pFarCorner )
      : base( nType, pNearCorner, pFarCorner )
    {
    }

    public override void DrawShadowGL( GraphicsDeviceBase pDevice, ref ShadingDrawContext pShadowContext, float fZ )
    {
      GLRectangle2D rectangle = null;
      RectangleF textureRect = new RectangleF();
      RectangleF drawRect = new RectangleF();

      this.GetShadowDrawRectsClipped( ref pShadowContext, ref drawRect, ref textureRect );
      // Stops when clipping leaves either rectangle without width or height, for example when an
      // edge is clipped away entirely.
      if( ( ( ( textureRect.Width <= 0.0 ) || ( textureRect.Height <= 0.0 ) ) || ( drawRect.Width <= 0.0 ) ) || ( drawRect.Height <= 0.0 ) )
      {
        return;
      }
      rectangle = ( (GLDevice)pDevice ).Rectangle2D;
      rectangle.RenderManualTextureCoords( drawRect, textureRect, fZ );
    }





  }
}

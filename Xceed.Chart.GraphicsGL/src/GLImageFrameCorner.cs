/*
 * Draws one frame corner. A bitmap from the frame drawer is turned into a GL texture once and kept
 * in the device's texture cache under a key for that corner. Later draws find it there, bind it
 * and render the corner as a textured 2D rectangle placed at m_Rect.
 */
using System.Drawing;
using Xceed.Chart.Utilities;
using Xceed.Chart.Graphics2D;
using Xceed.Chart.Graphics2D.Shapes;
using Xceed.Chart.GraphicsCore;



namespace Xceed.Chart.GraphicsGL
{
  public class GLImageFrameCorner : ImageFrameCorner
  {
    public GLImageFrameCorner( ImageFrameCornerType nType, SizeF size, SizeF tubeSize )
      : base( nType, size, tubeSize )
    {
      this.m_pTextureMapper = new FillEffectMapping();
    }

    public override void DrawFillingGL( GraphicsDeviceBase pDevice, ImageFrameDrawerBase pImageFrameDrawer, float fZ )
    {
      GLTexture texture;
      GLDevice device = null;
      Bitmap bitmap;
      string key = null;
      GLRectangle2D rectangle = null;
      device = (GLDevice)pDevice;
      key = this.GetCornerTextureKey( pImageFrameDrawer );
      texture = (GLTexture)device.m_pCachedTextureCollection.GetObjectFromSlowKey( key );
      if( texture == null )
      {
        // m_Rect is passed by ref, so the drawer can update the corner's rectangle while it
        // renders the bitmap.
        bitmap = pImageFrameDrawer.GetCornerBitmap( this.m_nType, ref this.m_Rect );
        texture = new GLTexture( device );
        texture.CreateFromBitmap( bitmap );
        device.m_pCachedTextureCollection.AddObject( key, (SharedObject)texture );
        bitmap.Dispose();
      }
      device.SetTextureNF( texture, null, true );
      rectangle = device.Rectangle2D;
			// The texture rectangle starts at 0,0 and has the corner's size, so the whole corner
			// bitmap is mapped onto the corner's position on screen at depth fZ.
			RectangleF rect1, rect2 = new RectangleF( 0, 0, this.m_Rect.Width, this.m_Rect.Height );
			rect1 = new RectangleF( (float)m_Rect.Left, (float)m_Rect.Top, (float)m_Rect.Width, (float)m_Rect.Height );
			rectangle.RenderManualTextureCoords( rect1, rect2, fZ );
    }






    // Fields
		protected FillEffectMapping m_pTextureMapper;
	}
}

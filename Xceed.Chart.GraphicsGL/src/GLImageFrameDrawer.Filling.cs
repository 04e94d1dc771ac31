/*
 * Fills an OpenGL image frame: the four edge rectangles are drawn untextured in the fill material
 * at depth m_fZ, then the four corners each draw their own filling after the colour is reset to
 * opaque white.
 */
using System.Drawing;
using Xceed.Chart.GraphicsCore;

namespace Xceed.Chart.GraphicsGL
{
	public partial class GLImageFrameDrawer
	{
		// the frame's tube: the edges in the frame's colour, then the corners' textures
		protected void DrawFillingGL()
		{
			GLRectangle2D rectangle = this.m_pGLDevice.Rectangle2D;
			FillEffectBase fill = this.m_ImageFrameProperties.m_FillEffect;

			this.m_pGLDevice.SetTextureNF( null, null, true );
			this.m_pGLDevice.SetColorMaterialNF( ref fill.m_Material );
			foreach( ImageFrameEdge edge in new ImageFrameEdge[] { this.m_TopEdge, this.m_RightEdge, this.m_BottomEdge, this.m_LeftEdge } )
			{
				// Edges with zero width or height are skipped.
				if( edge.m_Rect.Width > 0 && edge.m_Rect.Height > 0 )
					rectangle.Render( edge.m_Rect, this.m_fZ );
			}

			this.m_pGLDevice.SetColorNF( 1f, 1f, 1f, 1f );
			foreach( ImageFrameCorner corner in new ImageFrameCorner[] { this.m_LeftTopCorner, this.m_RightTopCorner, this.m_LeftBottomCorner, this.m_RightBottomCorner } )
				corner.DrawFillingGL( this.m_pGLDevice, this, this.m_fZ );
		}
	}
}

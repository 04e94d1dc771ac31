/*
 * Draws flat rectangles at a given depth as a four-vertex triangle strip. Render picks the texture
 * path from device state. With no current texture, plain vertices are sent. With a texture mapper,
 * generation planes are set from the rectangle's corners. Otherwise explicit coordinates cover the
 * used part of the texture image. The parameterless Render builds the rectangle from Center and
 * Dimensions.
 */
namespace Xceed.Chart.GraphicsGL
{
	using System.Runtime.InteropServices;
	using Xceed.Chart.GraphicsCore;
	
	[
	ClassInterface( ClassInterfaceType.AutoDual )
	]
	public class GLRectangle2D : GLAxisParallelPrimitive
	{
		#region .PUBLIC
		
		[System.ComponentModel.EditorBrowsable( System.ComponentModel.EditorBrowsableState.Never )]
		public void RenderNoTextureUpdate( System.Drawing.RectangleF rcDraw, float fZ )
		{
			//	left bottom
			GL.glBegin( GL.GL_TRIANGLE_STRIP );
			// Strip order bottom-left, bottom-right, top-left, top-right makes two triangles
			// covering the rectangle.
			GL.glVertex3f( rcDraw.Left, rcDraw.Bottom, fZ );
			GL.glVertex3f( rcDraw.Right, rcDraw.Bottom, fZ );
			GL.glVertex3f( rcDraw.Left, rcDraw.Top, fZ );
			GL.glVertex3f( rcDraw.Right, rcDraw.Top, fZ );
			GL.glEnd();
		}
		
		
		[System.ComponentModel.EditorBrowsable( System.ComponentModel.EditorBrowsableState.Never )]
		public void RenderManualTextureCoords( System.Drawing.RectangleF rcDraw, System.Drawing.RectangleF rcTexture, float fZ )
		{
			if( m_pDevice.CurrentTexture == null )
			{
				GL.glBegin( GL.GL_TRIANGLE_STRIP );
				GL.glVertex3f( rcDraw.Left, rcDraw.Bottom, fZ );
				GL.glVertex3f( rcDraw.Right, rcDraw.Bottom, fZ );
				GL.glVertex3f( rcDraw.Left, rcDraw.Top, fZ );
				GL.glVertex3f( rcDraw.Right, rcDraw.Top, fZ );
				GL.glEnd();
			}
			else
			{
				// Dividing the pixel texture rectangle by the texture size gives 0..1 coordinates:
				// Right 64 on a 128-wide texture maps to 0.5.
				float fWidth = m_pDevice.CurrentTexture.TextureWidth;
				float fHeight = m_pDevice.CurrentTexture.TextureHeight;
				
				GL.glBegin( GL.GL_TRIANGLE_STRIP );
				
				GL.glTexCoord2f( rcTexture.Left / fWidth, rcTexture.Bottom / fHeight );
				GL.glVertex3f( rcDraw.Left, rcDraw.Bottom, fZ );
				GL.glTexCoord2f( rcTexture.Right / fWidth, rcTexture.Bottom / fHeight );
				GL.glVertex3f( rcDraw.Right, rcDraw.Bottom, fZ );
				GL.glTexCoord2f( rcTexture.Left / fWidth, rcTexture.Top / fHeight );
				GL.glVertex3f( rcDraw.Left, rcDraw.Top, fZ );
				GL.glTexCoord2f( rcTexture.Right / fWidth, rcTexture.Top / fHeight );
				GL.glVertex3f( rcDraw.Right, rcDraw.Top, fZ );
				
				GL.glEnd();
			}
		}
		
		
		#endregion

		// the rectangle at the device's texture: generated coordinates for a mapped fill, the whole
		// image otherwise
		public void Render( System.Drawing.RectangleF rcDraw, float fZ )
		{
			GLTexture pTexture = m_pDevice.CurrentTexture;

			if( pTexture == null )
			{
				RenderNoTextureUpdate( rcDraw, fZ );
			}
			else if( m_pDevice.TextureMapper != null )
			{
				Vector vTopLeft = new Vector( rcDraw.Left, rcDraw.Top, fZ );
				Vector vBottomLeft = new Vector( rcDraw.Left, rcDraw.Bottom, fZ );
				Vector vBottomRight = new Vector( rcDraw.Right, rcDraw.Bottom, fZ );
				// Coordinates come from the planes through these three corners, so the vertices
				// carry none of their own.
				pTexture.SetTextureGenerationPlanes( ref vBottomLeft, ref vTopLeft, ref vBottomRight );
				RenderNoTextureUpdate( rcDraw, fZ );
			}
			else
			{
				// Only the NormX and NormY fractions of the texture hold the image: NormX 0.75 on
				// a 256-wide texture gives a 192-unit source width.
				System.Drawing.RectangleF rcImage = new System.Drawing.RectangleF( 0, 0, pTexture.NormX * pTexture.TextureWidth, pTexture.NormY * pTexture.TextureHeight );
				RenderManualTextureCoords( rcDraw, rcImage, fZ );
			}
		}

		[System.ComponentModel.EditorBrowsable( System.ComponentModel.EditorBrowsableState.Never )]
		public override void Render()
		{
			// Center (10,10) with Dimensions (4,6) gives the rectangle at 8,7 sized 4×6.
			Render( new System.Drawing.RectangleF( Center.x - Dimensions.x / 2, Center.y - Dimensions.y / 2, Dimensions.x, Dimensions.y ), Center.z );
		}
	}
}

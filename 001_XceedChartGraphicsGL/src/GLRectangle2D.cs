namespace Xceed.Chart.GraphicsGL
{
	using OpenGL;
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
			Module1.glBegin( GLDevice.GL_TRIANGLE_STRIP );
			Module1.glVertex3f( rcDraw.Left, rcDraw.Bottom, fZ );
			Module1.glVertex3f( rcDraw.Right, rcDraw.Bottom, fZ );
			Module1.glVertex3f( rcDraw.Left, rcDraw.Top, fZ );
			Module1.glVertex3f( rcDraw.Right, rcDraw.Top, fZ );
			Module1.glEnd();
		}
		
		
		[System.ComponentModel.EditorBrowsable( System.ComponentModel.EditorBrowsableState.Never )]
		public void RenderManualTextureCoords( System.Drawing.RectangleF rcDraw, System.Drawing.RectangleF rcTexture, float fZ )
		{
			if( m_pDevice.CurrentTexture == null )
			{
				Module1.glBegin( GLDevice.GL_TRIANGLE_STRIP );
				Module1.glVertex3f( rcDraw.Left, rcDraw.Bottom, fZ );
				Module1.glVertex3f( rcDraw.Right, rcDraw.Bottom, fZ );
				Module1.glVertex3f( rcDraw.Left, rcDraw.Top, fZ );
				Module1.glVertex3f( rcDraw.Right, rcDraw.Top, fZ );
				Module1.glEnd();
			}
			else
			{
				float fWidth = m_pDevice.CurrentTexture.TextureWidth;
				float fHeight = m_pDevice.CurrentTexture.TextureHeight;
				
				Module1.glBegin( GLDevice.GL_TRIANGLE_STRIP );
				
				Module1.glTexCoord2f( rcTexture.Left / fWidth, rcTexture.Bottom / fHeight );
				Module1.glVertex3f( rcDraw.Left, rcDraw.Bottom, fZ );
				Module1.glTexCoord2f( rcTexture.Right / fWidth, rcTexture.Bottom / fHeight );
				Module1.glVertex3f( rcDraw.Right, rcDraw.Bottom, fZ );
				Module1.glTexCoord2f( rcTexture.Left / fWidth, rcTexture.Top / fHeight );
				Module1.glVertex3f( rcDraw.Left, rcDraw.Top, fZ );
				Module1.glTexCoord2f( rcTexture.Right / fWidth, rcTexture.Top / fHeight );
				Module1.glVertex3f( rcDraw.Right, rcDraw.Top, fZ );
				
				Module1.glEnd();
			}
		}
		
		
		#endregion
	}
}

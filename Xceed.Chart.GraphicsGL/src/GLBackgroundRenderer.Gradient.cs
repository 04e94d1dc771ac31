using Xceed.Chart.GraphicsCore;

namespace Xceed.Chart.GraphicsGL
{
	public partial class GLBackgroundRenderer
	{
		// a full-surface quad shaded from the fill's colour at the top to its end colour at the bottom
		protected void RenderGradientBackground( FillEffectBase pFillEffect )
		{
			System.Drawing.Size szSurface = m_pDevice.m_RenderSurface.SurfaceDimensions;
			System.Drawing.Color top = pFillEffect.GetColor(), bottom = pFillEffect.m_EndColor;
			float fDepth = 0.5f;

			m_pDevice.SetTexture( null, null, true );
			GL.glBegin( GL.GL_QUADS );
			GL.glColor4f( top.R / 255f, top.G / 255f, top.B / 255f, 1f );
			GL.glVertex3f( -1, -1, fDepth );
			GL.glVertex3f( szSurface.Width + 1, -1, fDepth );
			GL.glColor4f( bottom.R / 255f, bottom.G / 255f, bottom.B / 255f, 1f );
			GL.glVertex3f( szSurface.Width + 1, szSurface.Height + 1, fDepth );
			GL.glVertex3f( -1, szSurface.Height + 1, fDepth );
			GL.glEnd();
		}
	}
}

using System;
using System.Drawing;
using System.Windows.Forms;

namespace Xceed.Chart.GraphicsGL
{
	// The bitmap surface's DIB section (the memory OpenGL renders into), its pixel format, the
	// transparent copy and the outer control's events.
	public unsafe partial class GLBitmapRenderSurface
	{
		protected void* m_pBits;
		PaintEventHandler m_PaintHandler;
		EventHandler m_ResizeHandler, m_DestroyHandler;

		// a bottom-up DIB section of the size (at least 1 x 1) and depth, for the memory DC
		protected IntPtr CreateDIB( Size size, int nBitsPerPixel )
		{
			tagBITMAPINFO bmi = new tagBITMAPINFO();
			bmi.biSize = 40;
			bmi.biWidth = Math.Max( 1, size.Width );
			bmi.biHeight = Math.Max( 1, size.Height );
			bmi.biPlanes = 1;
			bmi.biBitCount = (ushort)nBitsPerPixel;
			bmi.biCompression = 0;	// BI_RGB
			bmi.biClrUsed = nBitsPerPixel == 8 ? 256u : 0u;

			void* pBits = null;
			IntPtr hBitmap = GL.CreateDIBSection( m_hMemDC, &bmi, 0, &pBits, null, 0 );
			m_pBits = pBits;
			return hBitmap;
		}

		protected void SetupPixelFormat( IntPtr hDC, uint dwFlags )
		{
			m_nPixelFormat = GLWindowRenderSurface.ChoosePixelFormat( hDC, dwFlags, m_nBitsPerPixel, ref m_PixelFormatDescriptor );
		}

		// renders with the transparent background into the ARGB bitmap that Paint draws
		protected void UpdateTransparentBitmap()
		{
			if( m_pTransparentBitmap != null )
				m_pDevice.RenderLargeBitmap( m_pTransparentBitmap );
		}

		protected void AttachToControlEvents()
		{
			if( this.OuterControl == null || m_PaintHandler != null )
				return;

			m_PaintHandler = delegate( object sender, PaintEventArgs e ) { OnPaint( e ); };
			m_ResizeHandler = delegate( object sender, EventArgs e ) { OnResize( e ); };
			m_DestroyHandler = delegate( object sender, EventArgs e ) { OnDestroy( e ); };
			this.OuterControl.Paint += m_PaintHandler;
			this.OuterControl.Resize += m_ResizeHandler;
			this.OuterControl.HandleDestroyed += m_DestroyHandler;
		}

		protected void DetachFromControlEvents()
		{
			if( this.OuterControl == null || m_PaintHandler == null )
				return;

			this.OuterControl.Paint -= m_PaintHandler;
			this.OuterControl.Resize -= m_ResizeHandler;
			this.OuterControl.HandleDestroyed -= m_DestroyHandler;
			m_PaintHandler = null;
		}
	}
}

using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace Xceed.Chart.GraphicsGL
{
	// The window surface's inner window: a child window of the outer control with its own DC (the
	// OpenGL context lives on it), whose window procedure paints through the device.
	public unsafe partial class GLWindowRenderSurface
	{
		const uint WS_CHILD_VISIBLE_CLIP = 0x40000000 | 0x10000000 | 0x04000000 | 0x02000000;
		const uint CS_OWNDC_HREDRAW_VREDRAW = 0x20 | 0x2 | 0x1;
		const uint WM_DESTROY = 0x0002, WM_PAINT = 0x000F, WM_MOUSEFIRST = 0x0200, WM_MOUSELAST = 0x020A;

		[UnmanagedFunctionPointer(CallingConvention.StdCall)]
		delegate int WindowProcedure( IntPtr hWnd, uint nMessage, uint wParam, int lParam );

		static readonly WindowProcedure s_WindowProcedure = OnWindowMessage;
		static readonly object s_Lock = new object();

		protected void CreateInnerWindow()
		{
			RegisterWindowClass();

			sbyte nEmptyTitle = 0;
			m_hInnerWnd = GL.CreateWindowExA( 0, GLDevice.GetGLWindowClassName(), &nEmptyTitle, WS_CHILD_VISIBLE_CLIP,
				0, 0, this.SurfaceDimensions.Width, this.SurfaceDimensions.Height, this.OuterControl.Handle, IntPtr.Zero, IntPtr.Zero, null );

			lock( s_Lock )
				g_pmapHWNDToRenderSurface[ m_hInnerWnd.ToInt64() ] = this;
		}

		// the class of the inner windows, registered once
		static void RegisterWindowClass()
		{
			lock( s_Lock )
			{
				if( GLDevice.m_sGLWindowClassName != null )
					return;

				tagWNDCLASSA wc = new tagWNDCLASSA();
				wc.style = CS_OWNDC_HREDRAW_VREDRAW;
				wc.lpfnWndProc = Marshal.GetFunctionPointerForDelegate( s_WindowProcedure );
				wc.hCursor = GL.LoadCursorA( IntPtr.Zero, (sbyte*)32512 );	// IDC_ARROW
				wc.lpszClassName = (sbyte*)Marshal.StringToHGlobalAnsi( "XceedChartGLWindow" );
				GL.RegisterClassA( &wc );
				GLDevice.m_sGLWindowClassName = wc.lpszClassName;
			}
		}

		static int OnWindowMessage( IntPtr hWnd, uint nMessage, uint wParam, int lParam )
		{
			GLWindowRenderSurface pSurface;
			lock( s_Lock )
				pSurface = (GLWindowRenderSurface)g_pmapHWNDToRenderSurface[ hWnd.ToInt64() ];

			if( pSurface != null )
			{
				if( nMessage == WM_PAINT )
					pSurface.OnPaint( nMessage, wParam, lParam );
				else if( nMessage == WM_DESTROY )
				{
					pSurface.OnDestroy( nMessage, wParam, lParam );
					return 0;
				}
				else if( nMessage >= WM_MOUSEFIRST && nMessage <= WM_MOUSELAST )
					return GL.SendMessage( GL.GetParent( hWnd ), nMessage, wParam, lParam );
			}

			// validates the painted window too
			return GL.DefWindowProcA( hWnd, nMessage, wParam, lParam );
		}

		protected void SetupPixelFormat( IntPtr hDC, uint dwFlags )
		{
			m_nPixelFormat = ChoosePixelFormat( hDC, dwFlags, m_nBitsPerPixel, ref m_PixelFormatDescriptor );
		}

		// an RGBA format with depth and accumulation buffers for the DC, set on it and described
		internal static int ChoosePixelFormat( IntPtr hDC, uint dwFlags, int nBitsPerPixel, ref PIXELFORMATDESCRIPTOR pfdOut )
		{
			PIXELFORMATDESCRIPTOR pfd = new PIXELFORMATDESCRIPTOR();
			pfd.nSize = (ushort)sizeof( PIXELFORMATDESCRIPTOR );
			pfd.nVersion = 1;
			pfd.dwFlags = dwFlags;
			pfd.iPixelType = 0;	// PFD_TYPE_RGBA
			pfd.cColorBits = (byte)( nBitsPerPixel > 0 ? nBitsPerPixel : 24 );
			pfd.cAlphaBits = 8;
			pfd.cAccumBits = 64;
			pfd.cDepthBits = 24;

			int nFormat = GL.ChoosePixelFormat( hDC, &pfd );
			GL.SetPixelFormat( hDC, nFormat, &pfd );
			fixed( PIXELFORMATDESCRIPTOR* pOut = &pfdOut )
				GL.DescribePixelFormat( hDC, nFormat, (uint)sizeof( PIXELFORMATDESCRIPTOR ), pOut );
			return nFormat;
		}

		protected void ResizeHandler( object sender, EventArgs e )
		{
			OnResize( e );
		}

		// the inner window goes, and with it (through WM_DESTROY) the context and the device's resources
		protected override void Clear()
		{
			if( m_hInnerWnd == IntPtr.Zero )
			{
				base.Clear();
				return;
			}

			if( this.OuterControl != null )
				this.OuterControl.Resize -= new EventHandler( ResizeHandler );

			IntPtr hWnd = m_hInnerWnd;
			if( GL.IsWindow( hWnd ) != 0 )
				GL.DestroyWindow( hWnd );
			else
				base.Clear();
			GL.ReleaseDC( hWnd, m_hInnerWndDC );

			lock( s_Lock )
				g_pmapHWNDToRenderSurface.Remove( hWnd.ToInt64() );
			m_hInnerWnd = IntPtr.Zero;
			m_hInnerWndDC = IntPtr.Zero;
		}
	}
}

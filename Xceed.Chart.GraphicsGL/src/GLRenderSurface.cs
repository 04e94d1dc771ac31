/*
 * A base OpenGL render surface that keeps the GL context handle, the screen's colour depth, a
 * palette manager and viewport offsets; most of its virtual members only return defaults.
 * FromSurfaceInfo picks a window or a bitmap surface depending on whether an outer control is
 * given. Dispose suppresses finalization and calls Clear, which deletes the context once and
 * zeroes its handle. InitPaletteManager builds a palette only on an 8-bit display.
 */
using System;
using System.Runtime.InteropServices;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Windows.Forms;
using Xceed.Chart.Graphics2D;
using Xceed.Chart.Utilities;
using Xceed.Chart.GraphicsCore;

namespace Xceed.Chart.GraphicsGL
{
	[ClassInterface(ClassInterfaceType.AutoDual)]
	public class GLRenderSurface : RenderSurfaceBase
	{
		#region Member variables
	
		internal PIXELFORMATDESCRIPTOR			m_PixelFormatDescriptor;
		protected GLPaletteManager				m_pPaletteManager;
		protected GLDevice						m_pDevice;
		/// <summary>
		/// Zero means no context exists; Clear deletes a non-zero handle and resets it to zero.
		/// </summary>
		protected IntPtr						m_hGLContext;
		protected bool							m_bSelectionMode;
		protected int							m_nPixelFormat;
		/// <summary>
		/// The screen's colour depth, read in Init, which InitPaletteManager compares with 8.
		/// </summary>
		protected int							m_nBitsPerPixel;
		protected int							m_nActivateCount;
		protected int							m_nViewportOffsetX;
		protected int							m_nViewportOffsetY;

		#endregion

		#region Construction

		public GLRenderSurface(GLDevice pDevice)
			:base(pDevice)
		{
			m_nActivateCount		= 0;
			m_nViewportOffsetX		= 0;
			m_nViewportOffsetY		= 0;
			m_hGLContext			= IntPtr.Zero;
			m_bSelectionMode		= false;

			m_pDevice				= pDevice;
		}

		#endregion

		#region Initialization

		public override void Init(Control pOuterControl, Size rcSurfaceDimensions, int nColorDepth)
		{      
			int nPixelFormat   = 0;

			// Get the bits per pixel
			m_nBitsPerPixel = GetBitsPerPixel();

			this.OuterControl		= pOuterControl;
			
			// A zero width or height becomes 1, so 0 × 300 gives 1 × 300; any other value,
			// negative values too, is kept as given.
			if (rcSurfaceDimensions.Width == 0)
				this.SurfaceDimensions.Width = 1;
			else
				this.SurfaceDimensions.Width = rcSurfaceDimensions.Width;

			if (rcSurfaceDimensions.Height == 0)
				this.SurfaceDimensions.Height = 1;
			else
				this.SurfaceDimensions.Height = rcSurfaceDimensions.Height;

			// The as cast leaves the callback null when the control is null or does not implement
			// IFormControlCallback.
			m_Device.m_pFormControlCallback = pOuterControl as IFormControlCallback;
		}

		public override void Refresh()
		{}

	    public override void Dispose()
		{
			// Finalization is suppressed first, and because Clear is virtual, a derived surface's
			// override runs here too.
			GC.SuppressFinalize(this);

			Clear();
		}
		
		#endregion

		#region Public Methods
		
		/// <summary>
		/// Reads the colour depth of the whole screen through a DC for the desktop, not that of the
		/// outer control, and releases that DC before returning.
		/// </summary>
		public int GetBitsPerPixel()
		{
			int								nBitsPerPixel = 0;
			IntPtr								hMemDC;

			hMemDC = GL.GetDC(IntPtr.Zero);

			nBitsPerPixel = GL.GetDeviceCaps(hMemDC, (int) GL.DeviceCapabilities.BITSPIXEL);

			GL.ReleaseDC(IntPtr.Zero, hMemDC);

			return nBitsPerPixel;
		}

		public void SetViewport(int nX, int nY, int nWidth, int nHeight)
		{
			// Both offsets are added to the given position: with an X offset of 10, SetViewport(0,
			// 0, w, h) places the viewport at x = 10.
			GL.glViewport(nX + m_nViewportOffsetX, nY + m_nViewportOffsetY, nWidth, nHeight);
		}
		
		public virtual void Activate()
		{}

		public virtual void Deactivate()
		{}

		public bool SelectionMode
		{
			// Marshalled as a single byte for COM callers of the dual interface.
			[return: MarshalAs(UnmanagedType.U1)]
			get
			{
				return m_bSelectionMode;
			}
			[param: MarshalAs(UnmanagedType.U1)]
			set
			{
				m_bSelectionMode = value;
			}
		}			
		
		public int ViewportOffsetX
		{
			get
			{
				return m_nViewportOffsetX;
			}
			set
			{
				m_nViewportOffsetX = value;
			}			
		}

		public int ViewportOffsetY
		{
			get
			{
				return m_nViewportOffsetY;
			}
			set
			{
				m_nViewportOffsetY = value;
			}			
		}

        public GLDevice Device
		{
			get
			{
				return m_pDevice;
			}
		}

		#endregion

		#region Non-Public methods

		internal virtual void GetSurfaceInfo(ref GLRenderSurfaceInfo pRenderSurfaceInfo)
		{}
		
		internal virtual void GetPixelColor(int nX, int nY, IntPtr arrPoint)
		{}

		internal virtual void UpdateGLDeviceCachedMembers()
		{}

		internal virtual Xceed.Chart.Graphics2D.GraphicsDeviceGDI GetGraphicsDeviceGDI()
		{
			return null;
		}

		internal int GetActivateCount()
		{
			return m_nActivateCount;
		}

		internal IntPtr GetGLContext()
		{
			return m_hGLContext;
		}

		/// <summary>
		/// Returns 0 here, so GetBitmapPixelColorHDC leaves coordinates unshifted unless a subclass
		/// overrides this method.
		/// </summary>
		internal virtual int GetViewportOffsetX(int nXValue)
		{
			int												nOffset = 0;
			return nOffset;
		}
			
		internal virtual int GetViewportOffsetY(int nYValue)
		{
			int												nOffset = 0;
			return nOffset;
		}

		/// <summary>
		/// A non-null outer control gives a window surface; otherwise a bitmap surface is made, and
		/// its Init receives the null control. Both get the same dimensions and bit depth.
		/// </summary>
		static internal GLRenderSurface FromSurfaceInfo(GLDevice pDevice, ref GLRenderSurfaceInfo pRenderSurfaceInfo)
		{
			GLBitmapRenderSurface							pBitmapSurface			;
			GLWindowRenderSurface							pWindowSurface = null	;
			GLRenderSurface										pNewRenderSurface		;

			pBitmapSurface = null;
	
			if (pRenderSurfaceInfo.m_pOuterControl != null)
			{
				pWindowSurface = new GLWindowRenderSurface(pDevice);
				pWindowSurface.Init( 
					pRenderSurfaceInfo.m_pOuterControl ,
					(Size) pRenderSurfaceInfo.m_SurfaceDimensions ,
					(int)(pRenderSurfaceInfo.m_nBitsPerPixel) );
				pNewRenderSurface = pWindowSurface;
			}
			else
			{
				pBitmapSurface = new GLBitmapRenderSurface(pDevice);
				pBitmapSurface.Init(
					pRenderSurfaceInfo.m_pOuterControl ,
					(Size) pRenderSurfaceInfo.m_SurfaceDimensions ,
					(int)(pRenderSurfaceInfo.m_nBitsPerPixel) );
				pNewRenderSurface = pBitmapSurface;
			}

			return pNewRenderSurface;
		}
		
		#endregion

		#region Virtual function overrides

		protected virtual void Clear()
		{
			// The check and the reset make a second Clear or Dispose do nothing.
			if (m_hGLContext != IntPtr.Zero)
			{
				GL.wglDeleteContext(m_hGLContext);
				
				m_hGLContext = IntPtr.Zero;
			}
		}
		
		#endregion

		#region Virtual function implementation

		protected void InitPaletteManager()
		{
			// A palette is created only when the screen has 8 bits per pixel; otherwise
			// m_pPaletteManager is not touched.
			if(m_nBitsPerPixel == 8)
			{
				m_pPaletteManager = new GLPaletteManager();
				m_pPaletteManager.InitPalette(0);
			}
		}	

		protected void GetBitmapPixelColorHDC(IntPtr hDC, int nX, int nY, IntPtr arrColor)
		{
			// Flips y from bottom-up to top-down rows: with a height of 100, nY = 10 becomes 90.
			nY = this.SurfaceDimensions.Height - nY;

			nX = nX - GetViewportOffsetX(nX);
			nY = nY - GetViewportOffsetY(nY);

			// GetPixel returns a COLORREF with red in the low byte, then green and blue, so
			// arrColor receives red, green and blue in that order and needs room for three bytes.
			uint dwPixel			= GL.GetPixel(hDC, nX, nY);

			unsafe
			{
				sbyte* pArrColor = (sbyte*) arrColor.ToPointer(); 

				*(pArrColor) = (sbyte)((dwPixel)       & 0xff);
				*(pArrColor + 1) = (sbyte)((dwPixel >> 8) & 0xff);
				*(pArrColor + 2) = (sbyte)((dwPixel >> 16) & 0xff);
			}
		}

		#endregion
	}
}

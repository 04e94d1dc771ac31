/*
 * Renders the GL scene into an offscreen Windows GDI memory DC and DIB, then copies the result
 * onto the outer control when it paints. Init sizes the limits, builds the bitmap and DC, sets the
 * pixel format, creates the wgl context on the memory DC, and saves the DC state that OnPaint
 * restores. Refresh and OnResize only mark the bitmap dirty and invalidate; OnPaint re-renders
 * only when dirty, then either BitBlts the DC or draws the ARGB bitmap, and finally runs the 2D
 * overlay on the paint Graphics. Activate and Deactivate nest, so the context is bound and
 * released only at the outermost call.
 */
using System;
using System.Runtime.InteropServices;
using System.Drawing;
using System.Drawing.Drawing2D;
using Xceed.Chart.Graphics2D;
using Xceed.Chart.GraphicsCore;
using System.Drawing.Imaging;
using System.Windows.Forms;
 
namespace Xceed.Chart.GraphicsGL
{	
	[ClassInterface(ClassInterfaceType.AutoDual)]
	public	partial class GLBitmapRenderSurface :GLRenderSurface
	{
		#region Member variables
		
	    /// <summary>
	    /// Upper limits for the DIB size, set by InitMaxBitmapDimensions; requested sizes are
	    /// clamped to them and viewport offsets are multiples of them.
	    /// </summary>
	    protected int           m_nMaxBitmapWidth;
	    protected int           m_nMaxBitmapHeight;
	    
		/// <summary>
		/// DIB kept selected into m_hMemDC; m_hbmOldBitmap holds the bitmap it replaced, which is
		/// reselected before the DIB or the DC is deleted.
		/// </summary>
		protected IntPtr		m_hbmOutput;
		protected IntPtr		m_hbmOldBitmap;
		protected IntPtr		m_hMemDC;

		/// <summary>
		/// GDI device whose Graphics wraps m_hMemDC, so 2D drawing lands in the same bitmap as the
		/// GL output.
		/// </summary>
		protected GraphicsDeviceGDI	m_pCachedGraphicsDeviceGDI;
		protected System.Drawing.Graphics	m_pCachedGraphics;
		protected System.Drawing.Bitmap	m_pTransparentBitmap;

		protected int			m_nCacheRows;
		protected int			m_nCacheCols;
		protected int			m_nCacheBitmapWidth;
		protected int			m_nCacheBitmapHeight;
		/// <summary>
		/// Value returned by SaveDC in Init; OnPaint restores to it before and after rendering.
		/// </summary>
		protected int			m_nSaveDCCookie;

		/// <summary>
		/// Dirty flag: OnPaint re-renders only while it is set and clears it afterwards.
		/// </summary>
		protected bool			m_bUpdateBitmap;
		protected bool			m_bTransparentBackground;

		#endregion

		#region Construction

		public GLBitmapRenderSurface(GLDevice pDevice):
			base(pDevice)
		{
			m_hbmOutput				= IntPtr.Zero;
			m_hbmOldBitmap			= IntPtr.Zero;
			m_hMemDC				= IntPtr.Zero;
			m_pTransparentBitmap	= null;
			m_bTransparentBackground= false;
			m_bUpdateBitmap			= true;
			m_nMaxBitmapHeight		= 0;
			m_nMaxBitmapWidth		= 0;
			m_pCachedGraphics		= null;
			m_nSaveDCCookie			= 0;

			// The GDI device exists from construction, before any bitmap or Graphics is attached
			// by CreateOutputBitmap.
			m_pCachedGraphicsDeviceGDI = new GraphicsDeviceGDI();
			m_pCachedGraphicsDeviceGDI.InitPrimitives();
		}
		#endregion
		public override void Dispose()
		{
			Clear();
			GC.SuppressFinalize(this);
		}

		public override void Activate()
		{
			int												nCount;
			int												nPaletteMode = 0;

			// Post-increment, so nCount is the old depth: the first call sees 0 and binds the
			// context, a nested call sees 1 and does nothing.
			nCount = m_nActivateCount ++;

			if (nCount == 0)
			{
				if(m_pPaletteManager != null)
				{
					// palettized
					nPaletteMode = 0;
					// The palette is selected into the memory DC before the context is made
					// current on it; mode 0 is passed as the force-background flag.
					m_pPaletteManager.ApplyPalette(m_hMemDC, nPaletteMode);
				}

				GL.wglMakeCurrent( m_hMemDC, m_hGLContext );
			}
		}

		public override void Deactivate()
		{
			// Only the call that brings the depth back to zero waits for GL to finish and unbinds,
			// so the bitmap is complete before it is read.
			m_nActivateCount --;

			if (m_nActivateCount == 0)
			{
				GL.glFinish();

				GL.wglMakeCurrent( IntPtr.Zero, IntPtr.Zero );
			}
		}

		public override void Refresh()
		{
			// No drawing here; the scene is re-rendered on the next OnPaint that the invalidation
			// triggers.
			m_bUpdateBitmap = true;

			if (OuterControl != null)
				OuterControl.Invalidate();
		}

		public override void Init(Control pOuterControl, Size rcSurfaceDimensions, int nColorDepth)
		{
			try
			{
				Size	rcAdjustedDimensions = new Size();
		
				m_bTransparentBackground = m_pDevice.m_bTransparentBackground;

				InitMaxBitmapDimensions();
		
				rcAdjustedDimensions = rcSurfaceDimensions;
		
				// Only the bitmap is clamped: with a 1024x768 limit, a 3000x800 request yields a
				// 1024x768 DIB, while base.Init still receives 3000x800.
				if(rcAdjustedDimensions.Width > m_nMaxBitmapWidth)
					rcAdjustedDimensions.Width = m_nMaxBitmapWidth;
        
				if(rcAdjustedDimensions.Height > m_nMaxBitmapHeight)
					rcAdjustedDimensions.Height = m_nMaxBitmapHeight;

				base.Init(pOuterControl, rcSurfaceDimensions, nColorDepth);

				CreateOutputBitmap(rcAdjustedDimensions, nColorDepth);
                
				// The pixel format must be set on the memory DC before wglCreateContext, and it
				// requests drawing into a bitmap with GDI support.
				SetupPixelFormat(m_hMemDC, GL.PFD_DRAW_TO_BITMAP | GL.PFD_SUPPORT_GDI | GL.PFD_SUPPORT_OPENGL | GL.PFD_GENERIC_FORMAT);

				AttachToControlEvents();

				SetBitmapSurfaceControlFlags();

				// Zeroed first so the finally block can tell whether a context was created.
				m_hGLContext = IntPtr.Zero;

				m_hGLContext = GL.wglCreateContext(m_hMemDC);

				m_nSaveDCCookie = GL.SaveDC(m_hMemDC);
			}
			finally
			{
				// Runs on exceptions too, releasing any DC, bitmap and events already created; the
				// exception still propagates.
				if (m_hGLContext == IntPtr.Zero)			// if Init fails, cleanup
					Clear();
			}			
		}

		/// <summary>
		/// Toggles double buffering on the outer control through IFormControlCallback;
		/// SetNormalControlFlags below turns it off again.
		/// </summary>
		public override void SetControlFlagsForOverlayDrawing()
		{
			Object pControl = this.OuterControl;

			IFormControlCallback	pCallback = pControl as IFormControlCallback;

			pCallback.SetControlStyles(ControlStyles.DoubleBuffer, true);
		}

		public override void SetNormalControlFlags()
		{
			Object pControl = this.OuterControl;

			IFormControlCallback	pCallback = pControl as IFormControlCallback;
			
			pCallback.SetControlStyles(ControlStyles.DoubleBuffer, false);
		}

		/// <summary>
		/// Handles owned by this surface; CreateOutputBitmap and Clear delete and replace them, so
		/// callers should not keep them.
		/// </summary>
		public IntPtr OutputBitmap
		{
			get
			{
				return m_hbmOutput;
			}
		}

		public IntPtr OutputMemDC
		{
			get
			{
				return m_hMemDC;
			}
		}

		public System.Drawing.Bitmap TransparentBitmap
		{
			get
			{
				return m_pTransparentBitmap;
			}
		}

		public int MaxBitmapWidth
		{
			get
			{
				return m_nMaxBitmapWidth;
			}
		}

		public int MaxBitmapHeight
		{
			get
			{
				return m_nMaxBitmapHeight;
			}
		}

		/// <summary>
		/// Rounds down to a multiple of the bitmap width: x = 2500 with width 1024 gives 2 * 1024 =
		/// 2048; with the 1000000 limit every smaller x gives 0.
		/// </summary>
		internal override int GetViewportOffsetX(int nXValue)
		{
			int												nOffset;

			int nGroupValue			= nXValue / m_nMaxBitmapWidth;
			
			nOffset					=  nGroupValue * m_nMaxBitmapWidth;

			return nOffset;
		}
		
		internal override int GetViewportOffsetY(int nYValue)
		{
			int			nOffset;

			int nGroupValue			= nYValue / m_nMaxBitmapHeight;
			
			nOffset					=  nGroupValue * m_nMaxBitmapHeight;

			return nOffset;
		}

		internal override void GetPixelColor(int nX, int nY, IntPtr arrPointColor)
		{
			GetBitmapPixelColorHDC(m_hMemDC, nX, nY, arrPointColor);
		}

		/// <summary>
		/// A bitmap surface always reports m_bRenderToBitmap as true.
		/// </summary>
		internal override void GetSurfaceInfo(ref GLRenderSurfaceInfo pRenderSurfaceInfo)
		{
			pRenderSurfaceInfo.m_bRenderToBitmap			= true;
			pRenderSurfaceInfo.m_bTransparentBackground		= m_bTransparentBackground;
			pRenderSurfaceInfo.m_pOuterControl				= this.OuterControl;
			pRenderSurfaceInfo.m_SurfaceDimensions			= this.SurfaceDimensions;
			pRenderSurfaceInfo.m_nBitsPerPixel				= m_nBitsPerPixel;
		}

		internal override Xceed.Chart.Graphics2D.GraphicsDeviceGDI GetGraphicsDeviceGDI()
		{
			return this.m_pCachedGraphicsDeviceGDI;
		}

		internal virtual System.Drawing.Graphics GetCachedGraphicsObject()
		{
			return this.m_pCachedGraphics;
		}

		/// <summary>
		/// Called after every bitmap rebuild so the device holds the new Graphics rather than the
		/// disposed one.
		/// </summary>
		internal override void UpdateGLDeviceCachedMembers()
		{
			m_pDevice.m_Graphics				= m_pCachedGraphics;
			m_pDevice.m_pCachedGraphicsDeviceGDI= m_pCachedGraphicsDeviceGDI;
		}

		protected override void OnResize(System.EventArgs e)
		{
			Size size = new Size();
			Rectangle rect = new Rectangle();

			// SurfaceDimensions gets the full client size while the DIB is clamped, matching Init.
			rect = OuterControl.ClientRectangle;

			
			size          = new Size(rect.Width, rect.Height);
			SurfaceDimensions = size;
			
			if(size.Width > m_nMaxBitmapWidth)
				size.Width = m_nMaxBitmapWidth;

			if(size.Height > m_nMaxBitmapHeight)
				size.Height = m_nMaxBitmapHeight;

			// Recreating the DIB replaces the cached Graphics, then Refresh forces a full
			// re-render on the next paint.
			CreateOutputBitmap(size, m_nBitsPerPixel);

			Refresh();

			base.OnResize(e);
		}

		protected	virtual void OnDestroy(System.EventArgs e)
		{
			Clear();
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			System.Drawing.Graphics			pGraphics = null;
			IntPtr							hGraphicsDC;
			IntPtr							hDesktopDC;

			pGraphics = e.Graphics;

			hGraphicsDC = pGraphics.GetHdc();
			hDesktopDC = hGraphicsDC;
		
			// Returns the memory DC to the state saved in Init, then reselects the output bitmap
			// and zeroes both origins so rendering starts at the top-left.
			GL.RestoreDC(m_hMemDC, m_nSaveDCCookie);
		
			GL.SelectObject(m_hMemDC, m_hbmOutput);

			GL.SetWindowOrgEx(m_hMemDC, 0, 0, IntPtr.Zero);
			GL.SetViewportOrgEx(m_hMemDC, 0, 0, IntPtr.Zero);
				
			
			if (m_bUpdateBitmap)
			{	
				// With a transparent background the frame goes into m_pTransparentBitmap;
				// otherwise the device renders into the memory DC.
				if (m_pDevice.m_bTransparentBackground)
				{
					UpdateTransparentBitmap();
				}		
				else
				{	
					m_pDevice.Render();
				}
					
				m_bUpdateBitmap = false;
			}
		
			
			GL.RestoreDC(m_hMemDC, m_nSaveDCCookie);

			if (!m_pDevice.m_bTransparentBackground)
			{
				// Copies SurfaceDimensions pixels from the memory DC to the paint DC at the
				// origin.
				GL.BitBlt(hDesktopDC, 0, 0, 
					this.SurfaceDimensions.Width, this.SurfaceDimensions.Height,
					m_hMemDC, 0, 0, 
					GL.SRCCOPY);
				
			}

			// The paint HDC must be released before GDI+ calls such as DrawImage can use the
			// Graphics again.
			pGraphics.ReleaseHdc(hDesktopDC);

			if (m_pDevice.m_bTransparentBackground)
			{
				// The ARGB bitmap is drawn through GDI+ so its alpha blends with what is behind
				// the control.
				pGraphics.DrawImage((m_pTransparentBitmap), 0,0 ,
					this.SurfaceDimensions.Width, this.SurfaceDimensions.Height);

			}
			
			//====Call Back for 2D Part =============================
			
			Graphics pOriginalGraphics = ((m_pCachedGraphicsDeviceGDI.m_Graphics));
			((GraphicsDeviceBase)(m_pCachedGraphicsDeviceGDI)).m_Graphics = e.Graphics as System.Drawing.Graphics;

			// The cached GDI device temporarily draws on the paint Graphics so the overlay goes
			// straight to the screen; its own Graphics is put back afterwards.
			m_pDevice.RenderOverlay();

			((GraphicsDeviceBase)(m_pCachedGraphicsDeviceGDI)).m_Graphics = pOriginalGraphics;
		}
		/// <summary>
		/// Releases in dependency order: device resources first, then the old bitmap is reselected
		/// and the Graphics over the DC disposed before DeleteDC, then the DIB is deleted once no
		/// DC holds it, then the ARGB bitmap, control events and base state.
		/// </summary>
		protected override void Clear()
		{
			if( m_pDevice != null )
				this.m_pDevice.ClearDeviceSpecificResources();
		
			if (m_hMemDC != IntPtr.Zero)
			{
				if (m_hbmOldBitmap != IntPtr.Zero)
					GL.SelectObject(m_hMemDC, m_hbmOldBitmap);
                
				//clear the graphics object
				m_pCachedGraphics.Dispose();
				m_pCachedGraphics = null;

				GL.DeleteDC(m_hMemDC);

				m_hMemDC = IntPtr.Zero;

				m_hbmOldBitmap = IntPtr.Zero;
			}

			if (m_hbmOutput != IntPtr.Zero)
			{
				GL.DeleteObject(m_hbmOutput);
		
				m_hbmOutput = IntPtr.Zero;
			}

			if (m_pTransparentBitmap != null)
			{
				m_pTransparentBitmap.Dispose();
				m_pTransparentBitmap = null;
			}

			DetachFromControlEvents();
			
			base.Clear();
		}
		
		protected void InitMaxBitmapDimensions()
		{
			// Without portions the limit is 1000000, so clamping and viewport offsets have no
			// effect in practice; otherwise the screen resolution or the device's own limits
			// apply.
			if(!m_pDevice.RenderLargeBitmapsOnPortions)
			{
				m_nMaxBitmapWidth = 1000000;
				m_nMaxBitmapHeight = 1000000;
			}
			else if(m_pDevice.MaxBitmapSizeEqualsScreen)
			{
				IntPtr								hMemDC;

				// Reads HORZRES and VERTRES from the desktop DC and releases that DC immediately.
				hMemDC = GL.GetDC(IntPtr.Zero);

				m_nMaxBitmapWidth   = GL.GetDeviceCaps(hMemDC, 
					(int) GL.DeviceCapabilities.HORZRES);

				m_nMaxBitmapHeight  = GL.GetDeviceCaps(hMemDC, 
					(int)GL.DeviceCapabilities.VERTRES);

				GL.ReleaseDC(IntPtr.Zero, hMemDC);
			}
			else 
			{
				m_nMaxBitmapWidth   = m_pDevice.MaxBitmapWidth;
				m_nMaxBitmapHeight  = m_pDevice.MaxBitmapHeight;
			}    
		}
		
		/// <summary>
		/// Builds or rebuilds the DIB; a colour depth of -1 means 24 bits per pixel. The memory DC
		/// is created only once, compatible with the desktop; later calls first reselect the old
		/// bitmap and delete the previous DIB. Always returns true.
		/// </summary>
		[return: MarshalAs(UnmanagedType.U1)]
		protected bool CreateOutputBitmap(Size Size, int nColorDepth)
		{
			System.Drawing.Graphics pGraphics = null;
			

			int nBitsPerPixel;
			IntPtr hDesktopDC= new IntPtr();
			
		
			if (nColorDepth == -1)
			{
				nBitsPerPixel = 24;
			}
			else
			{
				nBitsPerPixel = nColorDepth;
			}

			if (m_hMemDC == IntPtr.Zero)
			{
				hDesktopDC = GL.GetDC(IntPtr.Zero);
				
             
				m_hMemDC = GL.CreateCompatibleDC(hDesktopDC);

				GL.ReleaseDC(IntPtr.Zero, hDesktopDC);				
			}
			else
			{
				if (m_hbmOutput != IntPtr.Zero)
				{
					// clear old output bitmap
					GL.SelectObject(m_hMemDC, m_hbmOldBitmap);
					GL.DeleteObject(m_hbmOutput);

					m_hbmOutput = IntPtr.Zero;
				}
			}
			
			if (m_pDevice.m_bTransparentBackground)
			{
				if (m_pTransparentBitmap != null)
				{
					m_pTransparentBitmap.Dispose();
					m_pTransparentBitmap = null;
				}
				// A zero width or height leaves the ARGB bitmap null.
				if (Size.Width > 0 && Size.Height > 0)
				{
					m_pTransparentBitmap = new Bitmap(Size.Width, Size.Height, PixelFormat.Format32bppArgb);
				}
			}
			if (m_hMemDC != IntPtr.Zero)
			{
				// init bitmap for output
				m_hbmOutput	= CreateDIB(Size, nBitsPerPixel);
				m_hbmOldBitmap = GL.SelectObject(m_hMemDC, m_hbmOutput);

				IntPtr pGraphicsPtr = m_hMemDC;

				// The new Graphics wraps the memory DC with the DIB already selected; the previous
				// one is disposed only after it is replaced.
				pGraphics = Graphics.FromHdc(pGraphicsPtr);				
				
				if (m_pCachedGraphics != null)
					m_pCachedGraphics.Dispose();

				m_pCachedGraphics = pGraphics;
				
				Color color = System.Drawing.Color.Transparent;
				// Clears to transparent so no earlier content shows through.
				m_pCachedGraphics.Clear(color);

				//Using a memory drawing bitmap, we set the smoothing mode here so that
				//subsequent calls to SetGraphics, if any, will retain the set value setting.
				SmoothingMode newSmoothingMode;

				if(m_pDevice.EnableAntialiasing)
					newSmoothingMode = SmoothingMode.AntiAlias;
				else
					newSmoothingMode = SmoothingMode.None;

				m_pCachedGraphics.SmoothingMode = newSmoothingMode;
				//
				// Replace the current graphics object of the gdi device with 
				// the normal surface one.
				//
				m_pCachedGraphicsDeviceGDI.SetGraphics(m_pCachedGraphics);
				((GraphicsDeviceBase)(m_pCachedGraphicsDeviceGDI)).Scale2DObjects = m_pDevice.Scale2DObjects;
				((GraphicsDeviceBase)(m_pCachedGraphicsDeviceGDI)).EnableAntialiasing = m_pDevice.EnableAntialiasing;
	
				// Hands the new Graphics and GDI device to the GL device.
				UpdateGLDeviceCachedMembers();
			}

			m_nBitsPerPixel = nBitsPerPixel;
			InitPaletteManager();

			// For 8-bit output the palette manager's colour table is written into the DIB selected
			// in the memory DC.
			if (m_nBitsPerPixel == 8)
			{
				m_pPaletteManager.SetBitmapColorTable(m_hMemDC);
			}

			return true;
		}		
	}
}

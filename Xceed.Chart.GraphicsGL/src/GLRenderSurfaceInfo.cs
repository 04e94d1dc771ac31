/*
 * Snapshot of a render surface's configuration (size, control, colour depth, bitmap and
 * transparency flags), compared field by field to tell whether the surface setup has changed.
 */
using System;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows.Forms;


namespace Xceed.Chart.GraphicsGL
{
	internal	struct GLRenderSurfaceInfo
	{
		public		System.Drawing.Size					m_SurfaceDimensions;
		public		Control								m_pOuterControl;
		public		int									m_nBitsPerPixel;
		public		bool								m_bRenderToBitmap;
		public		bool								m_bTransparentBackground;
		
		public GLRenderSurfaceInfo()
		{
			m_SurfaceDimensions		= Size.Empty;
			m_pOuterControl			= null;
			m_nBitsPerPixel			= 0;
			// Defaults to bitmap rendering.
			m_bRenderToBitmap		= true;
			m_bTransparentBackground= false;
		}

		[return: MarshalAs(UnmanagedType.U1)]
		public static bool operator ==(GLRenderSurfaceInfo RenderSurface1, GLRenderSurfaceInfo RenderSurface2)
		{
			// The outer control is compared by reference and the size by value; any single
			// difference makes the infos unequal.
			if( RenderSurface1.m_SurfaceDimensions.Equals(RenderSurface2.m_SurfaceDimensions)==true && 
				RenderSurface1.m_pOuterControl == RenderSurface2.m_pOuterControl &&
				RenderSurface1.m_nBitsPerPixel == RenderSurface2.m_nBitsPerPixel &&
				RenderSurface1.m_bRenderToBitmap == RenderSurface2.m_bRenderToBitmap &&
				RenderSurface1.m_bTransparentBackground == RenderSurface2.m_bTransparentBackground)
				return true;

			return false;
		}

		public static bool operator !=(GLRenderSurfaceInfo RenderSurface1, GLRenderSurfaceInfo RenderSurface2)
		{
			return !(RenderSurface1 == RenderSurface2);
		}
	}
}

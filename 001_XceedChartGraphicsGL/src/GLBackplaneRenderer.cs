using System.Drawing;
using System.Runtime.InteropServices;
using Xceed.Chart.Graphics2D;
using Xceed.Chart.GraphicsCore;

namespace Xceed.Chart.GraphicsGL
{
	public class GLBackplaneRenderer : BackplaneRendererBase
	{
		public GLBackplaneRenderer( GLDevice pDevice )
		{
			m_Device = pDevice;
		}

		public override void Render(
			BackplaneBase pBackplane,
			RectangleF rcBounds,
			float fZ,
			[MarshalAs( UnmanagedType.U1 )] bool bRotated )
		{
			GLDevice pDevice = null;

			if( pBackplane.m_bVisible == false )
				return;

			pDevice = ( GLDevice )m_Device;

			if( pDevice.RenderMode == DeviceRenderMode.SingleStageHardwareRendering )
			{
				rcBounds = GetInflatedBounds( pBackplane, ref rcBounds );
				RenderGL( pBackplane, ref rcBounds, fZ, bRotated );
			}
			// Check if it should render to the same destination surface
			else if( pDevice.IsBitmapRenderSurface() == true &&
							 pDevice.m_bTransparentBackground == false &&
							 fZ == 0 )
			{
				// Much faster than rendering to a texture using GL.
				pDevice.CachedGraphicsDeviceGDI.BackplaneRenderer.Render( pBackplane,
					rcBounds, 0, bRotated );
			}
			else
			{
				rcBounds = GetInflatedBounds( pBackplane, ref rcBounds );

				if( pBackplane.RequiresTextureRendering() == true )
				{
					RenderFromTexture( pBackplane, ref rcBounds, fZ, bRotated );
				}
				else
				{
					RenderGL( pBackplane, ref rcBounds, fZ, bRotated );
				}
			}
		}

		public override void RenderNoInflate(
			BackplaneBase pBackplane,
			RectangleF rcBounds,
			float fZ,
			[MarshalAs( UnmanagedType.U1 )] bool bRotated )
		{
			GLDevice pDevice = null;

			if( pBackplane.m_bVisible == false )
				return;

			pDevice = ( GLDevice )m_Device;

			// Check if it should render to the same destination surface
			if( pDevice.IsBitmapRenderSurface() == true &&
							 pDevice.m_bTransparentBackground == false &&
							 fZ == 0 )
			{
				// Much faster than rendering to a texture using GL.
				pDevice.CachedGraphicsDeviceGDI.BackplaneRenderer.RenderNoInflate( pBackplane,
					rcBounds, 0, bRotated );
			}
			else if( pBackplane.RequiresTextureRendering() == true )
			{
				RenderFromTexture( pBackplane, ref rcBounds, fZ, bRotated );
			}
			else
			{
				RenderGL( pBackplane, ref rcBounds, fZ, bRotated );
			}
		}
	}
}

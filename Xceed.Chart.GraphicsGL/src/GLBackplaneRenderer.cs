/*
 * Draws a chart backplane, a filled rectangle with an optional border, on the OpenGL device by one
 * of three routes. In single-stage hardware mode the fill and border are always drawn with GL
 * calls. When the target is an opaque bitmap surface and the plane lies at depth zero, the cached
 * GDI device draws straight onto that surface. Otherwise, backplanes that need texture rendering
 * are painted by a GDI device into a texture cached by key, and the rest go through the GL calls.
 * Render inflates the bounds first on its GL routes, while RenderNoInflate never does.
 */
using System;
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
			// Stored in the inherited field; every method casts it back to GLDevice, so a device
			// of any other type throws an invalid cast on the first render.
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

			// This mode skips both the GDI shortcut and the texture test, so even a backplane that
			// would otherwise need a texture is drawn with the plain GL fill and border.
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
				// The GDI route above hands the raw bounds to the GDI renderer's Render rather
				// than its RenderNoInflate; only the GL routes inflate here.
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

		// the backplane's solid fill and border drawn with OpenGL
		protected void RenderGL( BackplaneBase pBackplane, ref RectangleF rcBounds, float fZ, bool bRotated )
		{
			GLDevice pDevice = ( GLDevice )m_Device;

			pDevice.Activate2DPolygons( pBackplane.m_FillEffect.IsTransparent() );
			pDevice.ActivateFillEffect( pBackplane.m_FillEffect );
			pDevice.Rectangle2D.Render( rcBounds, fZ );
			pDevice.Deactivate2DPolygons();

			// The border is drawn after the fill so it lies on top, and the fifth point repeats
			// the first to close the outline.
			if( pBackplane.m_Border.CanRender() )
			{
				GLLineStrip pLineStrip = pDevice.LineStrip;
				pDevice.Activate2DLines( true );
				pDevice.ActivateLineProperties( pBackplane.m_Border );
				pLineStrip.AddPoint( rcBounds.Left, rcBounds.Top, fZ );
				pLineStrip.AddPoint( rcBounds.Right, rcBounds.Top, fZ );
				pLineStrip.AddPoint( rcBounds.Right, rcBounds.Bottom, fZ );
				pLineStrip.AddPoint( rcBounds.Left, rcBounds.Bottom, fZ );
				pLineStrip.AddPoint( rcBounds.Left, rcBounds.Top, fZ );
				pLineStrip.RenderBorder();
				pDevice.Deactivate2DLines();
			}
		}

		// the backplane drawn by the GDI device into a cached texture, then the texture at its place
		protected void RenderFromTexture( BackplaneBase pBackplane, ref RectangleF rcBounds, float fZ, bool bRotated )
		{
			GLDevice pDevice = ( GLDevice )m_Device;
			GLGraphicsDeviceGDIToTexture pToTexture = pDevice.GraphicsDeviceGDIToTexture;
			// One pixel is added after rounding up, so bounds of 100.3 by 40 give a 102 by 41
			// image.
			Size szImage = new Size( (int)Math.Ceiling( rcBounds.Width ) + 1, (int)Math.Ceiling( rcBounds.Height ) + 1 );

			// The cache key joins the image size, the fill effect's key, the border colour and
			// width and the shadow type, so any backplane matching on all of these reuses the same
			// texture.
			Xceed.Chart.Utilities.KeyCreator pKey = new Xceed.Chart.Utilities.KeyCreator( 0 );
			pKey.AddString( "Backplane" );
			pKey.AddString( szImage.ToString() );
			pKey.AddKey( pBackplane.m_FillEffect.GetKey( true ) );
			pKey.AddString( pBackplane.m_Border.m_Color.ToArgb() + ":" + pBackplane.m_Border.m_nWidth + ":" + pBackplane.m_Shadow.m_nType );
			string sKey = pKey.GetKeyString();

			GLTexture pTexture = ( GLTexture )pDevice.m_pCachedTextureCollection.GetObjectFromSlowKey( sKey );
			if( pTexture == null )
			{
				// On a cache miss the GDI device draws the backplane at the origin of an
				// image-sized surface, and the exported texture is stored so later calls with the
				// same key skip this drawing.
				pToTexture.PrepareToRender( szImage );
				pToTexture.m_pGraphicsDeviceGDI.BackplaneRenderer.RenderNoInflate( pBackplane, new RectangleF( 0, 0, rcBounds.Width, rcBounds.Height ), 0, bRotated );
				pTexture = pToTexture.ExportToTexture();
				pDevice.m_pCachedTextureCollection.AddObject( sKey, pTexture );
			}

			// The centre comes from the image size, not the bounds, so in the example above it
			// lies 51 by 20.5 from the top-left corner.
			Vector vecCenter = new Vector( rcBounds.Left + szImage.Width / 2f, rcBounds.Top + szImage.Height / 2f, fZ );
			pToTexture.Render( ref vecCenter, pTexture, !bRotated );
		}
	}
}

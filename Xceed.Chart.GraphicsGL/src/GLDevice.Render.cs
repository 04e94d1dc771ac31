using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Runtime.InteropServices;
using Xceed.Chart.GraphicsCore;
using Xceed.Chart.Graphics2D;

namespace Xceed.Chart.GraphicsGL
{
	// The device's frame, overlay, tiled read-back, lighting and materials.
	public partial class GLDevice
	{
		// sub-pixel offsets of the jittered (accumulated) antialiasing passes
		static readonly float[] c_arrJitter = { -0.125f, -0.25f, 0.375f, 0.25f, -0.375f, 0.25f, 0.125f, -0.25f };

		private bool m_bRenderLargeBitmapsOnPortions = true;

		// tiles a bitmap larger than MaxBitmapWidth x MaxBitmapHeight (else one surface of its size)
		public bool RenderLargeBitmapsOnPortions
		{
			[return: MarshalAs(UnmanagedType.U1)]
			get { return m_bRenderLargeBitmapsOnPortions; }
			[param: MarshalAs(UnmanagedType.U1)]
			set { m_bRenderLargeBitmapsOnPortions = value; }
		}

		// one frame on the current surface (WM_PAINT of a window surface, Paint of a bitmap surface)
		public void Render()
		{
			if( m_RenderSurface == null )
				return;

			try
			{
				SelectContext( true );
				RenderFrame();
			}
			finally
			{
				SelectContext( false );
			}
		}

		// after the bitmap surface is shown: the host draws 2D overlays with the GDI device on the control
		public void RenderOverlay()
		{
			if( m_pCachedGraphicsDeviceGDI == null || m_pCachedGraphicsDeviceGDI.m_Graphics == null )
				return;

			m_pCachedGraphicsDeviceGDI.Camera.Activate( null, true );
			OnRenderOverlay( m_pCachedGraphicsDeviceGDI );
		}

		public virtual void OnRenderOverlay( GraphicsDeviceGDI pOverlayDevice ) { }

		// the scene once, or accumulated over jittered passes when jittering and antialiasing are on
		private void RenderFrame()
		{
			if( !EnableJittering || !m_bEnableAntialiasing || m_nRenderMode != DeviceRenderMode.RenderMode_RENDER )
			{
				InnerRender();
				return;
			}

			int nPasses = c_arrJitter.Length / 2;
			for( int i = 0; i < nPasses; i++ )
			{
				m_fJitterOffsetX = c_arrJitter[ 2 * i ];
				m_fJitterOffsetY = c_arrJitter[ 2 * i + 1 ];
				InnerRender();
				GL.glAccum( i == 0 ? GL.GL_LOAD : GL.GL_ACCUM, 1.0f / nPasses );
			}
			GL.glAccum( GL.GL_RETURN, 1.0f );
			GL.glFinish();
			m_fJitterOffsetX = 0;
			m_fJitterOffsetY = 0;
		}

		// renders into the bitmap surface tile by tile (each MaxBitmapWidth x MaxBitmapHeight at most,
		// the viewport moved under it) and copies each tile into pBitmap: with BitBlt from the surface's
		// memory DC (which holds the GDI drawing too), or, for a transparent background, with the alpha
		// that OpenGL rendered
		internal unsafe void RenderLargeBitmap( Bitmap pBitmap )
		{
			GLBitmapRenderSurface pSurface = m_RenderSurface as GLBitmapRenderSurface;
			if( pSurface == null )
				return;

			int nWidth = pBitmap.Width, nHeight = pBitmap.Height;
			int nTileWidth = Math.Min( pSurface.MaxBitmapWidth, nWidth );
			int nTileHeight = Math.Min( pSurface.MaxBitmapHeight, nHeight );

			Graphics pGraphics = null;
			IntPtr hBitmapDC = IntPtr.Zero;
			BitmapData data = null;
			byte[] arrTile = null;
			if( m_bTransparentBackground )
			{
				data = pBitmap.LockBits( new Rectangle( 0, 0, nWidth, nHeight ), ImageLockMode.WriteOnly, PixelFormat.Format32bppArgb );
				arrTile = new byte[ nTileWidth * nTileHeight * 4 ];
			}
			else
			{
				pGraphics = Graphics.FromImage( pBitmap );
				hBitmapDC = pGraphics.GetHdc();
			}

			try
			{
				SelectContext( true );

				for( int nTop = 0; nTop < nHeight; nTop += nTileHeight )
				{
					int h = Math.Min( nTileHeight, nHeight - nTop );
					for( int nLeft = 0; nLeft < nWidth; nLeft += nTileWidth )
					{
						int w = Math.Min( nTileWidth, nWidth - nLeft );

						// OpenGL's viewport and the memory DC's GDI origin move under the tile
						pSurface.ViewportOffsetX = -nLeft;
						pSurface.ViewportOffsetY = -( nHeight - nTop - h );
						GL.SetViewportOrgEx( pSurface.OutputMemDC, -nLeft, -( nTop - ( nTileHeight - h ) ), IntPtr.Zero );

						RenderFrame();

						if( data == null )
						{
							// the tile lies in the bottom rows of the surface (logical coordinates of the DC)
							GL.BitBlt( hBitmapDC, nLeft, nTop, w, h, pSurface.OutputMemDC, nLeft, nTop, GL.SRCCOPY );
							continue;
						}

						fixed( byte* pTile = arrTile )
						{
							GL.glPixelStorei( GL.GL_PACK_ALIGNMENT, 1 );
							GL.glReadPixels( 0, 0, w, h, GL.GL_BGRA, GL.GL_UNSIGNED_BYTE, pTile );

							// OpenGL rows go up from the bottom, the bitmap's down from the top
							for( int y = 0; y < h; y++ )
								Marshal.Copy( arrTile, ( h - 1 - y ) * w * 4, data.Scan0 + ( nTop + y ) * data.Stride + nLeft * 4, w * 4 );
						}
					}
				}
			}
			finally
			{
				pSurface.ViewportOffsetX = 0;
				pSurface.ViewportOffsetY = 0;
				GL.SetViewportOrgEx( pSurface.OutputMemDC, 0, 0, IntPtr.Zero );
				SelectContext( false );
				if( data != null )
					pBitmap.UnlockBits( data );
				if( pGraphics != null )
				{
					pGraphics.ReleaseHdc( hBitmapDC );
					pGraphics.Dispose();
				}
			}
		}

		internal unsafe void ObtainDeviceParams()
		{
			int n;
			GL.glGetIntegerv( GL.GL_MAX_TEXTURE_SIZE, &n );
			m_nMaxTextureSize = n;
			GL.glGetIntegerv( GL.GL_MAX_LIGHTS, &n );
			m_nMaxLightsCount = n;
		}

		// the lit surface's colours
		public unsafe void SetMaterialNF( ref Material material )
		{
			if( m_nRenderMode != DeviceRenderMode.RenderMode_RENDER )
				return;

			float* arr = stackalloc float[ 4 ];
			SetMaterialColor( GL.GL_AMBIENT, ref material.Ambient, arr );
			SetMaterialColor( GL.GL_DIFFUSE, ref material.Diffuse, arr );
			SetMaterialColor( GL.GL_SPECULAR, ref material.Specular, arr );
			SetMaterialColor( GL.GL_EMISSION, ref material.Emission, arr );
			arr[ 0 ] = material.Shininess;
			GL.glMaterialfv( GL.GL_FRONT_AND_BACK, GL.GL_SHININESS, arr );
		}

		// the material, and its diffuse colour as the current colour (for unlit drawing)
		public void SetColorMaterialNF( ref Material material )
		{
			SetColorNF( material.Diffuse.R, material.Diffuse.G, material.Diffuse.B, material.Diffuse.A );
			SetMaterialNF( ref material );
		}

		private static unsafe void SetMaterialColor( uint nName, ref InternalColor c, float* arr )
		{
			arr[ 0 ] = c.R; arr[ 1 ] = c.G; arr[ 2 ] = c.B; arr[ 3 ] = c.A;
			GL.glMaterialfv( GL.GL_FRONT_AND_BACK, nName, arr );
		}

		// global ambient light and the model's lights (in world space: call after Camera.Activate)
		public unsafe void ActivateLightModel( LightModel pLightModel )
		{
			m_pVertexArray.FlushArrays();
			m_bLightsEnabled = pLightModel != null && pLightModel.m_bEnableLighting;

			if( m_nRenderMode != DeviceRenderMode.RenderMode_RENDER || pLightModel == null )
				return;

			float* arr = stackalloc float[ 4 ];
			Color c = pLightModel.m_GlobalAmbientLight;
			GLUtils.Color2FloatArray( ref c, arr );
			GL.glLightModelfv( GL.GL_LIGHT_MODEL_AMBIENT, arr );

			for( int i = 0; i < m_nMaxLightsCount; i++ )
			{
				uint nLight = GL.GL_LIGHT0 + (uint)i;
				if( i >= pLightModel.m_Lights.Count )
				{
					GL.glDisable( nLight );
					continue;
				}

				LightSource pLight = (LightSource)pLightModel.m_Lights[ i ];
				GLUtils.Vector2FloatArray4( ref pLight.m_vPosition, arr );
				arr[ 3 ] = pLight.m_bDirectional ? 0f : 1f;
				GL.glLightfv( nLight, GL.GL_POSITION, arr );
				c = pLight.m_AmbientColor;
				GLUtils.Color2FloatArray( ref c, arr );
				GL.glLightfv( nLight, GL.GL_AMBIENT, arr );
				c = pLight.m_DiffuseColor;
				GLUtils.Color2FloatArray( ref c, arr );
				GL.glLightfv( nLight, GL.GL_DIFFUSE, arr );
				c = pLight.m_SpecularColor;
				GLUtils.Color2FloatArray( ref c, arr );
				GL.glLightfv( nLight, GL.GL_SPECULAR, arr );
				GL.glEnable( nLight );
			}
		}

		// re-attaches to a surface like a saved one
		internal void Init( ref GLRenderSurfaceInfo pRenderSurfaceInfo )
		{
			Init( pRenderSurfaceInfo.m_bRenderToBitmap, pRenderSurfaceInfo.m_pOuterControl, pRenderSurfaceInfo.m_SurfaceDimensions,
				pRenderSurfaceInfo.m_nBitsPerPixel, pRenderSurfaceInfo.m_bTransparentBackground );
		}
	}
}

using System;
using System.Drawing;
using System.Drawing.Imaging;
using Xceed.Chart.GraphicsCore;

namespace Xceed.Chart.GraphicsGL
{
	// The texture's image and OpenGL half: the bitmap copied into a power-of-two RGB(A) image (rows from
	// the top, so texture t grows downwards like bitmap y), uploaded on demand, and object-linear
	// coordinate generation for mapped fill effects.
	public partial class GLTexture
	{
		protected unsafe void CreateFromBitmapInternal( Bitmap pBitmap, Rectangle rcSource )
		{
			m_nOriginalWidth = rcSource.Width;
			m_nOriginalHeight = rcSource.Height;
			m_bAlphaTexture = Image.IsAlphaPixelFormat( pBitmap.PixelFormat );

			Size szTexture = GetTextureCompliantSize( m_pDevice, rcSource.Size );
			m_nTextureWidth = szTexture.Width;
			m_nTextureHeight = szTexture.Height;
			m_nUsedTextureWidth = Math.Min( rcSource.Width, m_nTextureWidth );
			m_nUsedTextureHeight = Math.Min( rcSource.Height, m_nTextureHeight );
			m_fNormX = (float)m_nUsedTextureWidth / m_nTextureWidth;
			m_fNormY = (float)m_nUsedTextureHeight / m_nTextureHeight;

			// a source larger than the device allows is scaled down to the texture
			using( Bitmap pUsed = new Bitmap( m_nUsedTextureWidth, m_nUsedTextureHeight, PixelFormat.Format32bppArgb ) )
			{
				using( Graphics g = Graphics.FromImage( pUsed ) )
				{
					g.Clear( Color.Transparent );
					g.CompositingMode = System.Drawing.Drawing2D.CompositingMode.SourceCopy;
					g.DrawImage( pBitmap, new Rectangle( 0, 0, m_nUsedTextureWidth, m_nUsedTextureHeight ), rcSource, GraphicsUnit.Pixel );
				}

				int nBytesPerPixel = m_bAlphaTexture ? 4 : 3;
				m_pImage = new byte[ m_nTextureWidth * m_nTextureHeight * nBytesPerPixel ];
				BitmapData data = pUsed.LockBits( new Rectangle( 0, 0, m_nUsedTextureWidth, m_nUsedTextureHeight ), ImageLockMode.ReadOnly, PixelFormat.Format32bppArgb );
				try
				{
					for( int y = 0; y < m_nUsedTextureHeight; y++ )
					{
						byte* pSrc = (byte*)data.Scan0 + y * data.Stride;
						int nDst = y * m_nTextureWidth * nBytesPerPixel;
						for( int x = 0; x < m_nUsedTextureWidth; x++, pSrc += 4 )
						{
							m_pImage[ nDst++ ] = pSrc[ 2 ];
							m_pImage[ nDst++ ] = pSrc[ 1 ];
							m_pImage[ nDst++ ] = pSrc[ 0 ];
							if( m_bAlphaTexture )
								m_pImage[ nDst++ ] = pSrc[ 3 ];
						}
					}
				}
				finally
				{
					pUsed.UnlockBits( data );
				}
			}
		}

		// uploads the image into a texture object of the current context
		protected unsafe void GenerateTexture()
		{
			if( m_pImage == null )
				return;

			uint nIndex = m_nTextureIndex;
			if( nIndex == 0 )
			{
				NativeMethods.glGenTextures( 1, &nIndex );
				m_nTextureIndex = nIndex;
			}

			uint nFormat = m_bAlphaTexture ? GL.RGBA : GL.RGB;
			NativeMethods.glBindTexture( GL.TEXTURE_2D, nIndex );
			NativeMethods.glPixelStorei( GL.UNPACK_ALIGNMENT, 1 );
			NativeMethods.glTexParameteri( GL.TEXTURE_2D, GL.TEXTURE_WRAP_S, (int)GL.CLAMP );
			NativeMethods.glTexParameteri( GL.TEXTURE_2D, GL.TEXTURE_WRAP_T, (int)GL.CLAMP );
			NativeMethods.glTexParameteri( GL.TEXTURE_2D, GL.TEXTURE_MAG_FILTER, (int)GL.GL_LINEAR );
			NativeMethods.glTexParameteri( GL.TEXTURE_2D, GL.TEXTURE_MIN_FILTER, (int)GL.GL_LINEAR );
			fixed( byte* pImage = m_pImage )
			{
				NativeMethods.glTexImage2D( GL.TEXTURE_2D, 0, (int)nFormat, m_nTextureWidth, m_nTextureHeight, 0, nFormat, GL.UNSIGNED_BYTE, pImage );
			}
		}

		public override unsafe void ClearDeviceSpecificResources()
		{
			uint nIndex = m_nTextureIndex;
			if( nIndex != 0 )
				NativeMethods.glDeleteTextures( 1, &nIndex );
			m_nTextureIndex = 0;
		}

		public void SetTextureGenerationPlanes( ref Vector v1, ref Vector v2, ref Vector v3 )
		{
			SetTextureGenerationPlanes( v1.x, v1.y, v1.z, v2.x, v2.y, v2.z, v3.x, v3.y, v3.z );
		}

		public unsafe void SetTextureGenerationPlanes( GLInternalVector* v1, GLInternalVector* v2, GLInternalVector* v3 )
		{
			SetTextureGenerationPlanes( v1->x, v1->y, v1->z, v2->x, v2->y, v2->z, v3->x, v3->y, v3->z );
		}

		// the image's left edge runs from p2 (its top) to p1 (its bottom), its bottom edge from p1 to p3:
		// s goes 0..NormX from p1 to p3, t goes 0..NormY from p2 to p1
		protected unsafe void SetTextureGenerationPlanes( float x1, float y1, float z1, float x2, float y2, float z2, float x3, float y3, float z3 )
		{
			m_pDevice.FlushArrays();

			GLInternalVector p1, p2, n;
			GLPlane plane;
			float* arr = stackalloc float[ 4 ];

			Module1.InitVector( &p1, x1, y1, z1 );
			Module1.InitVector( &p2, x2, y2, z2 );

			Module1.InitVector( &n, x3 - x1, y3 - y1, z3 - z1 );
			float fLength = Module1.VectorLength( &n );
			Module1.MultiplyVector( &n, fLength == 0 ? 0 : m_fNormX / ( fLength * fLength ) );
			Module1.InitPlane( &plane, &n, &p1 );
			Module1.GetPlaneValues( &plane, arr );
			NativeMethods.glTexGeni( GL.S, GL.TEXTURE_GEN_MODE, (int)GL.OBJECT_LINEAR );
			NativeMethods.glTexGenfv( GL.S, GL.OBJECT_PLANE, arr );

			Module1.InitVector( &n, x1 - x2, y1 - y2, z1 - z2 );
			fLength = Module1.VectorLength( &n );
			Module1.MultiplyVector( &n, fLength == 0 ? 0 : m_fNormY / ( fLength * fLength ) );
			Module1.InitPlane( &plane, &n, &p2 );
			Module1.GetPlaneValues( &plane, arr );
			NativeMethods.glTexGeni( GL.T, GL.TEXTURE_GEN_MODE, (int)GL.OBJECT_LINEAR );
			NativeMethods.glTexGenfv( GL.T, GL.OBJECT_PLANE, arr );
		}
	}
}

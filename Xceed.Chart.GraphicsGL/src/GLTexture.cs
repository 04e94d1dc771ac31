using System;
using System.Drawing;
using System.Drawing.Imaging;
using Xceed.Chart.GraphicsCore;

namespace Xceed.Chart.GraphicsGL
{
	// The texture's image and OpenGL object: the bitmap copied into a power-of-two RGB(A) image (rows from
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
				GL.glGenTextures( 1, &nIndex );
				m_nTextureIndex = nIndex;
			}

			uint nFormat = m_bAlphaTexture ? GL.GL_RGBA : GL.GL_RGB;
			GL.glBindTexture( GL.GL_TEXTURE_2D, nIndex );
			GL.glPixelStorei( GL.GL_UNPACK_ALIGNMENT, 1 );
			GL.glTexParameteri( GL.GL_TEXTURE_2D, GL.GL_TEXTURE_WRAP_S, GL.GL_CLAMP );
			GL.glTexParameteri( GL.GL_TEXTURE_2D, GL.GL_TEXTURE_WRAP_T, GL.GL_CLAMP );
			GL.glTexParameteri( GL.GL_TEXTURE_2D, GL.GL_TEXTURE_MAG_FILTER, GL.GL_LINEAR );
			GL.glTexParameteri( GL.GL_TEXTURE_2D, GL.GL_TEXTURE_MIN_FILTER, GL.GL_LINEAR );
			fixed( byte* pImage = m_pImage )
			{
				GL.glTexImage2D( GL.GL_TEXTURE_2D, 0, (int)nFormat, m_nTextureWidth, m_nTextureHeight, 0, nFormat, GL.GL_UNSIGNED_BYTE, pImage );
			}
		}

		public override unsafe void ClearDeviceSpecificResources()
		{
			uint nIndex = m_nTextureIndex;
			if( nIndex != 0 )
				GL.glDeleteTextures( 1, &nIndex );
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

			GL.InitVector( &p1, x1, y1, z1 );
			GL.InitVector( &p2, x2, y2, z2 );

			GL.InitVector( &n, x3 - x1, y3 - y1, z3 - z1 );
			float fLength = GL.VectorLength( &n );
			GL.MultiplyVector( &n, fLength == 0 ? 0 : m_fNormX / ( fLength * fLength ) );
			GL.InitPlane( &plane, &n, &p1 );
			GL.GetPlaneValues( &plane, arr );
			GL.glTexGeni( GL.GL_S, GL.GL_TEXTURE_GEN_MODE, GL.GL_OBJECT_LINEAR );
			GL.glTexGenfv( GL.GL_S, GL.GL_OBJECT_PLANE, arr );

			GL.InitVector( &n, x1 - x2, y1 - y2, z1 - z2 );
			fLength = GL.VectorLength( &n );
			GL.MultiplyVector( &n, fLength == 0 ? 0 : m_fNormY / ( fLength * fLength ) );
			GL.InitPlane( &plane, &n, &p2 );
			GL.GetPlaneValues( &plane, arr );
			GL.glTexGeni( GL.GL_T, GL.GL_TEXTURE_GEN_MODE, GL.GL_OBJECT_LINEAR );
			GL.glTexGenfv( GL.GL_T, GL.GL_OBJECT_PLANE, arr );
		}
	}
}

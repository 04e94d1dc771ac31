using System;
using System.Collections;

namespace Xceed.Chart.GraphicsGL
{
	// The 3-3-2 palette of 8-bit displays: red in bits 0-2, green in 3-5, blue in 6-7.
	public unsafe partial class GLPaletteManager
	{
		public void InitPalette( int nReserved )
		{
			LOGPALETTE pal = new LOGPALETTE();
			pal.palVersion = 0x300;
			pal.palNumEntries = 256;
			pal.palPalEntry = new byte[ 1024 ];
			InitPalEntries( ref pal );
			m_hPalette = GL.CreatePalette( ref pal );
		}

		// the palette's colours as the colour table of the DIB selected into hDC
		public void SetBitmapColorTable( IntPtr hDC )
		{
			tagRGBQUAD* arrColors = stackalloc tagRGBQUAD[ 256 ];
			for( int i = 0; i < 256; i++ )
			{
				arrColors[ i ].rgbRed = (byte)ComponentFromIndex( i, 3, 0 );
				arrColors[ i ].rgbGreen = (byte)ComponentFromIndex( i, 3, 3 );
				arrColors[ i ].rgbBlue = (byte)ComponentFromIndex( i, 2, 6 );
			}
			GL.SetDIBColorTable( hDC, 0, 256, arrColors );
		}

		// the 0..255 intensity of the nBits-wide component at nShift in the palette index
		protected int ComponentFromIndex( int i, int nBits, int nShift )
		{
			if( m_threeto8 == null )
			{
				m_oneto8 = Scale( 1 );
				m_twoto8 = Scale( 2 );
				m_threeto8 = Scale( 3 );
			}

			int nValue = ( i >> nShift ) & ( ( 1 << nBits ) - 1 );
			ArrayList table = nBits == 1 ? m_oneto8 : nBits == 2 ? m_twoto8 : m_threeto8;
			return (int)table[ nValue ];
		}

		static ArrayList Scale( int nBits )
		{
			int nMax = ( 1 << nBits ) - 1;
			ArrayList table = new ArrayList();
			for( int i = 0; i <= nMax; i++ )
				table.Add( i * 255 / nMax );
			return table;
		}
	}
}

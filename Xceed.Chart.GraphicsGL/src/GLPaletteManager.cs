/*
 * Wraps a GDI palette handle for palettized output: it selects and realizes the palette into a DC,
 * reads single entries back, and fills a 256-entry logical palette whose colours come from
 * splitting each index into red, green and blue parts.
 */
using System;
using System.Collections;
using System.Runtime.InteropServices;


namespace Xceed.Chart.GraphicsGL
{
	/// <summary>
	/// Sequential four-byte layout matching the Win32 PALETTEENTRY for interop.
	/// </summary>
	[StructLayout(LayoutKind.Sequential), ComVisible(true)]
	public struct PALETTEENTRY
	{
		public byte peRed;
		public byte peGreen;
		public byte peBlue;
		public byte peFlags;
	}

	public partial class GLPaletteManager
	{
		#region Construction
		public GLPaletteManager()
		{
			m_hPalette = IntPtr.Zero;
		}
		#endregion

		#region Public Methods
		
		/// <summary>
		/// Does nothing while no palette exists; the flag is passed to SelectPalette unchanged.
		/// </summary>
		public void ApplyPalette(IntPtr hDC, int bForceBackground)
		{
			if (m_hPalette != IntPtr.Zero)
			{
				GL.SelectPalette(hDC, m_hPalette, bForceBackground);
				GL.RealizePalette(hDC);
			}
		}
		public void GetPalEntry(int nIndex, ref PALETTEENTRY pPalEntry)
		{
			GL.GetPaletteEntries(m_hPalette, nIndex, 1, ref pPalEntry);
		}

		public IntPtr GetPalette()
		{
			return m_hPalette;
		}

		#endregion 

		#region Private methods

		protected void InitPalEntries(ref LOGPALETTE pPal)
		{
			int												i;

			// Four bytes per entry in a flat array: index i fills bytes 4i to 4i+3, with
			// components from argument pairs (3,0), (3,3), (2,6) and flags zero.
			for (i = 0; i < 256; i ++)
			{
				pPal.palPalEntry[i*4]		= (byte)ComponentFromIndex(i, 3, 0);		/* Red   */
				pPal.palPalEntry[i*4 + 1]	= (byte)ComponentFromIndex(i, 3, 3);		/* Green */
				pPal.palPalEntry[i*4 + 2]	= (byte)ComponentFromIndex(i, 2, 6);		/* Blue  */
				pPal.palPalEntry[i*4 + 3]	= 0;										/* flags */
			}
		}

		protected void DeleteContents()
		{
			GL.DeleteObject(m_hPalette);
		}		

		#endregion

      
		#region Private data

		protected IntPtr								m_hPalette;
		
		static protected ArrayList						m_threeto8;
		static protected ArrayList						m_twoto8 ;
		static protected ArrayList						m_oneto8 ;
		static protected ArrayList						m_defaultOverride;
		static protected ArrayList						m_defaultPalEntry;
			
		#endregion		
	}	
}

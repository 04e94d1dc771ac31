/*
 * Supplies the shared font collection with OpenGL fonts: its factory override builds a GL2DFont on
 * the collection's device from the requested name, size, style, unit, character set and vertical
 * flag, and calls Create on it before handing it back.
 */
using System.Drawing;
using System.Runtime.InteropServices;
using Xceed.Chart.GraphicsCore;

namespace Xceed.Chart.GraphicsGL
{
	/// <summary>
	/// Summary description for GLFontCollection.
	/// </summary>
	[ClassInterface( ClassInterfaceType.AutoDual )]
	public class GLFontCollection : SharedFontCollection
	{
		// Constructor definition
		public GLFontCollection( GLDevice pDevice )
			: base( pDevice )
		{
		}

		// Creates a new shared font
		protected override SharedFont CreateSharedFont(
				string psFontName,
				float emSize,
				FontStyle style,
				GraphicsUnit unit,
				byte gdiCharSet,
				[MarshalAs( UnmanagedType.U1 )]  bool gdiVerticalFont )
		{
			GL2DFont pFont = null;

			pFont = new GL2DFont( (GLDevice)m_GraphicsDevice, psFontName, emSize, style, unit, gdiCharSet, gdiVerticalFont );
			pFont.Create();

			return pFont;
		}
	}
}

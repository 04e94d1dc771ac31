/*
 * Builds GL textures for fill effects on the collection's device. CreateTexture asks the fill type
 * for a bitmap at its preferred size in 32-bit ARGB, turns the whole bitmap into a texture, and
 * disposes the fill type afterwards. The fill effect's colour is passed as the border colour only
 * when the effect needs one; otherwise black is passed with border drawing turned off.
 */
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Runtime.InteropServices;
using Xceed.Chart.Utilities;
using Xceed.Chart.GraphicsCore;

namespace Xceed.Chart.GraphicsGL
{
	/// <summary>
	/// Summary description for GLTextureCollection.
	/// </summary>
	[ClassInterface( ClassInterfaceType.AutoDual )]
	public class GLTextureCollection : SharedObjectCollection
	{
		// Constructor definition
		public GLTextureCollection( GLDevice pDevice )
			: base( pDevice )
		{
		}

		public GLTexture CreateTexture( FillEffectBase pFillEffect )
		{
			Bitmap pBitmap;
			FillType pFillType = null;
			GLTexture pTexture = null;

			pBitmap = null;
			Color borderColor;

			bool bRenderBorder;
			if( pFillEffect.NeedsBorderColor() == true )
			{
				borderColor = pFillEffect.GetColor();
				bRenderBorder = true;
			}
			else
			{
				borderColor = Color.Black;
				bRenderBorder = false;
			}

			pFillType = pFillEffect.GetFillType();

			Size size;

			size = pFillType.GetBestSize();
			pBitmap = pFillType.GetBitmap( size, PixelFormat.Format32bppArgb );

			pTexture = new GLTexture( (GLDevice)m_GraphicsDevice );
			Rectangle RenderRect = new Rectangle( 0, 0, pBitmap.Width, pBitmap.Height );

			pTexture.CreateFromBitmap( pBitmap, ref RenderRect, bRenderBorder, borderColor );
			pFillType.Dispose();

			return pTexture;
		}

	}
}

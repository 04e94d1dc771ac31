/*
 * Turns a GDI+ font into glyph textures and draws strings with them as textured quads.
 * InitFontParameters stores the font and fills an approximate text metric from measured glyphs. It
 * sets the shared texture width and can release the device resources of blocks already built. Each
 * GL2DFontCharacterBlock.Create measures its characters into padded cells, renders them white into
 * one bitmap and turns the cell pixels into texture coordinates. DrawStringInternalTextured
 * selects the block for each character and writes four vertices per glyph into m_pArray.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Drawing.Text;
using Xceed.Chart.GraphicsCore;

namespace Xceed.Chart.GraphicsGL
{
	// A run of characters of a GL font (GLFont keeps 512 blocks of 128, built when first drawn).
	public abstract class GLFontCharacterBlock : IDisposable
	{
		internal abstract GLCharacterInfo GetCharacterInfo( int nChar );
		public abstract void ClearDeviceSpecificResources();
		public abstract void CreateDeviceSpecificResources();
		public abstract bool IsObjectCompatibleWithDevice();
		public abstract void Dispose();
	}

	// The 2D font's metrics, glyph textures and textured strings.
	public partial class GL2DFont
	{
		/// <summary>
		/// Pixels of margin on each side of every glyph cell; cells grow by twice this, and drawing
		/// shifts each quad back by it so the glyph sits at the pen position.
		/// </summary>
		internal const int c_nGlyphPadding = 2;

		// the font's text metrics, from the font itself
		protected void InitTextMetric( Graphics pGraphics )
		{
			m_TextMetrics = new tagTEXTMETRICA();
			m_TextMetrics.tmHeight = GetHeight();
			m_TextMetrics.tmDescent = GetDescent();
			m_TextMetrics.tmAscent = GetAscent();
			// 700 and 400 are the GDI bold and normal weights.
			m_TextMetrics.tmWeight = ( m_Font.Style & FontStyle.Bold ) != 0 ? 700 : 400;
			m_TextMetrics.tmItalic = (byte)( ( m_Font.Style & FontStyle.Italic ) != 0 ? 1 : 0 );
			m_TextMetrics.tmCharSet = m_Font.GdiCharSet;
			m_TextMetrics.tmLastChar = 255;
			m_TextMetrics.tmDefaultChar = (byte)'?';
			m_TextMetrics.tmBreakChar = (byte)' ';
			using( Graphics g = CreateMeasureGraphics() )
			{
				// Average width comes from "x" and maximum width from "W", each rounded up, for
				// example 7.2 becomes 8.
				SizeF sz = g.MeasureString( "x", m_Font, PointF.Empty, StringFormat.GenericTypographic );
				m_TextMetrics.tmAveCharWidth = (int)Math.Ceiling( sz.Width );
				sz = g.MeasureString( "W", m_Font, PointF.Empty, StringFormat.GenericTypographic );
				m_TextMetrics.tmMaxCharWidth = (int)Math.Ceiling( sz.Width );
			}
		}

		// the width of a block's glyph texture: 16 columns of the widest glyph cell (its height follows the cells, see Create)
		protected void InitFontParameters( Font pFont, bool bResetBlocks )
		{
			m_Font = pFont;
			InitTextMetric( m_pDevice.m_Graphics );
			// With tmMaxCharWidth 12 and padding 2 this gives 16 * 16 = 256 pixels.
			m_nTextureWidht = 16 * ( m_TextMetrics.tmMaxCharWidth + 2 * c_nGlyphPadding );
			if( bResetBlocks && m_arrCharacterBlocks != null )
			{
				// Only device resources are released; blocks that are still null have nothing to
				// release.
				for( int i = 0; i < m_nCharacterBlocks; i++ )
				{
					if( m_arrCharacterBlocks[ i ] != null )
						m_arrCharacterBlocks[ i ].ClearDeviceSpecificResources();
				}
			}
		}

		/// <summary>
		/// A 1x1 bitmap gives a Graphics only for measuring; callers dispose the Graphics with
		/// using.
		/// </summary>
		internal static Graphics CreateMeasureGraphics()
		{
			return Graphics.FromImage( new Bitmap( 1, 1 ) );
		}

		// the text as textured quads, line by line, each line placed by the alignment in fTextWidth
		protected unsafe void DrawStringInternalTextured( float fX, float fY, float fZ, string pText, float fTextWidth, StringAlignment nHorizontalAlign, float fOrientation )
		{
			int nCurrentBlock = -1;
			GL2DFontCharacterBlock block = null;
			float fLineHeight = GetHeight();
			float fCharX = fX + GetLineOrigin( fTextWidth, pText, 0, nHorizontalAlign );
			float fCharY = fY;
			int nPrevChar = 0;

			for( int i = 0; i < pText.Length; i++ )
			{
				int nChar = pText[ i ];
				// Carriage returns are skipped, so "\r\n" and "\n" both break the line once.
				if( nChar == 13 )
					continue;
				if( nChar == 10 )
				{
					fCharY += fLineHeight;
					// Each new line gets its own alignment origin, from the text after the line
					// feed, and kerning restarts.
					fCharX = fX + GetLineOrigin( fTextWidth, pText, i + 1, nHorizontalAlign );
					nPrevChar = 0;
					continue;
				}

				// The block changes only when the index changes, so a run of characters from one
				// block selects it once; with a block size of 128, character 233 falls in block 1.
				int nBlock = nChar / m_nCharacterBlockSize;
				if( nBlock != nCurrentBlock )
				{
					block = SetCurrentCharacterBlock( nBlock, fOrientation == 0 );
					nCurrentBlock = nBlock;
				}

				// Kerning against the previous character is applied before the glyph is placed.
				fCharX += GetKernAmount( (ushort)nPrevChar, (ushort)nChar );
				GL2DCharacterInfo info = (GL2DCharacterInfo)block.GetCharacterInfo( nChar );
				// The pen position is floored to whole pixels, then moved back by the padding so
				// the rendered glyph's origin lands on it.
				float fLeft = (float)Math.Floor( fCharX ) - c_nGlyphPadding, fTop = (float)Math.Floor( fCharY ) - c_nGlyphPadding;
				float fRight = fLeft + info.m_fCharacterWidth, fBottom = fTop + info.m_fHeight;

				GLInternalVector* pV;
				GLInternalVector2D* pT;
				m_pArray.GetVertexSpace( GL.GL_QUADS, 4, &pV, &pT );
				// The corners go top-left, bottom-left, bottom-right and top-right, with texture
				// begin at top and left, matching y growing downward.
				InitFont2DVertex( pV, pT, fLeft, fTop, fZ, info.m_fXBegin, info.m_fYBegin );
				InitFont2DVertex( pV + 1, pT + 1, fLeft, fBottom, fZ, info.m_fXBegin, info.m_fYEnd );
				InitFont2DVertex( pV + 2, pT + 2, fRight, fBottom, fZ, info.m_fXEnd, info.m_fYEnd );
				InitFont2DVertex( pV + 3, pT + 3, fRight, fTop, fZ, info.m_fXEnd, info.m_fYBegin );

				// The advance is rounded to whole pixels, so 6.4 moves the pen by 6 and 6.5 moves
				// it by 7.
				fCharX += (int)( info.m_fWidth + 0.5 );
				nPrevChar = nChar;
			}
		}

		// 128 glyphs drawn white on transparent into one texture, with each glyph's advance and texture cell
		internal class GL2DFontCharacterBlock : GLFontCharacterBlock
		{
			readonly GL2DFont m_pFont;
			readonly int m_nFirst, m_nLast;
			readonly GL2DCharacterInfo[] m_arrInfo;
			internal GLTexture m_pTexture;
			/// <summary>
			/// The rendered bitmap is kept so CreateDeviceSpecificResources can rebuild the texture
			/// without drawing the glyphs again.
			/// </summary>
			Bitmap m_pBitmap;

			public GL2DFontCharacterBlock( GL2DFont pFont, int nFirst, int nLast )
			{
				m_pFont = pFont;
				m_nFirst = nFirst;
				m_nLast = nLast;
				// nLast is exclusive: entries cover nFirst up to nLast - 1.
				m_arrInfo = new GL2DCharacterInfo[ nLast - nFirst ];
			}

			public void Create()
			{
				Font font = m_pFont.m_Font;
				// For a font height of 14 every cell is 18 pixels high.
				int nCellHeight = m_pFont.GetHeight() + 2 * c_nGlyphPadding;
				int nTextureWidth = Math.Max( 1, m_pFont.m_nTextureWidht );
				StringFormat format = new StringFormat( StringFormat.GenericTypographic );
				// Without MeasureTrailingSpaces, typographic measuring would give a space no
				// width.
				format.FormatFlags |= StringFormatFlags.MeasureTrailingSpaces;

				// the cells measured first, row by row; the texture is as high as their rows
				int nX = 0, nY = 0;
				using( Graphics g = CreateMeasureGraphics() )
				{
					for( int nChar = m_nFirst; nChar < m_nLast; nChar++ )
					{
						string s = ( (char)nChar ).ToString();
						// Control and surrogate characters are not drawn; they get zero advance
						// and a cell only as wide as the padding, 4 pixels.
						bool bDrawable = !char.IsControl( (char)nChar ) && !char.IsSurrogate( (char)nChar );
						float fAdvance = bDrawable ? g.MeasureString( s, font, PointF.Empty, format ).Width : 0;
						int nCellWidth = (int)Math.Ceiling( fAdvance ) + 2 * c_nGlyphPadding;
						// A cell that would cross the right edge starts a new row; with width 256
						// and 12-pixel cells, 21 cells fit per row.
						if( nX + nCellWidth > nTextureWidth )
						{
							nX = 0;
							nY += nCellHeight;
						}

						GL2DCharacterInfo info = new GL2DCharacterInfo();
						info.m_fWidth = fAdvance;
						info.m_fHeight = nCellHeight;
						info.m_fCharacterWidth = nCellWidth;
						info.m_fXBegin = nX;
						info.m_fYBegin = nY;
						m_arrInfo[ nChar - m_nFirst ] = info;
						nX += nCellWidth;
					}
				}
				// The height covers every row up to the last one.
				int nTextureHeight = nY + nCellHeight;
				Size szTexture = GLTexture.GetTextureCompliantSize( m_pFont.m_pDevice, new Size( nTextureWidth, nTextureHeight ) );

				m_pBitmap = new Bitmap( nTextureWidth, nTextureHeight, PixelFormat.Format32bppArgb );
				using( Graphics g = Graphics.FromImage( m_pBitmap ) )
				{
					g.Clear( Color.Transparent );
					g.TextRenderingHint = TextRenderingHint.AntiAlias;
					for( int nChar = m_nFirst; nChar < m_nLast; nChar++ )
					{
						GL2DCharacterInfo info = m_arrInfo[ nChar - m_nFirst ];
						if( !char.IsControl( (char)nChar ) && !char.IsSurrogate( (char)nChar ) )
							g.DrawString( ( (char)nChar ).ToString(), font, Brushes.White, info.m_fXBegin + c_nGlyphPadding, info.m_fYBegin + c_nGlyphPadding, format );

						// The end coordinates are computed before the begin values are divided,
						// because they need the pixel positions; a cell at x 48, 12 wide, in a
						// 256-wide texture gives 0.1875 to 0.234.
						info.m_fXEnd = ( info.m_fXBegin + info.m_fCharacterWidth ) / szTexture.Width;
						info.m_fYEnd = ( info.m_fYBegin + nCellHeight ) / szTexture.Height;
						info.m_fXBegin /= szTexture.Width;
						info.m_fYBegin /= szTexture.Height;
					}
				}
				CreateDeviceSpecificResources();
			}

			internal override GLCharacterInfo GetCharacterInfo( int nChar )
			{
				return m_arrInfo[ nChar - m_nFirst ];
			}

			public override void CreateDeviceSpecificResources()
			{
				// Recreating replaces any earlier texture; Create must have run first, since the
				// bitmap is needed.
				if( m_pTexture != null )
					m_pTexture.Dispose();
				Rectangle rc = new Rectangle( 0, 0, m_pBitmap.Width, m_pBitmap.Height );
				m_pTexture = new GLTexture( m_pFont.m_pDevice );
				m_pTexture.CreateFromBitmap( m_pBitmap, ref rc, false, Color.Transparent );
			}

			public override void ClearDeviceSpecificResources()
			{
				// The texture object is kept, and only its device part is released.
				if( m_pTexture != null )
					m_pTexture.ClearDeviceSpecificResources();
			}

			public override bool IsObjectCompatibleWithDevice()
			{
				// A block with no texture yet counts as compatible.
				return m_pTexture == null || m_pTexture.IsObjectCompatibleWithDevice();
			}

			public override void Dispose()
			{
				ClearDeviceSpecificResources();
				// The fields are set to null afterwards, so a second Dispose does nothing.
				if( m_pTexture != null )
					m_pTexture.Dispose();
				m_pTexture = null;
				if( m_pBitmap != null )
					m_pBitmap.Dispose();
				m_pBitmap = null;
			}
		}
	}
}

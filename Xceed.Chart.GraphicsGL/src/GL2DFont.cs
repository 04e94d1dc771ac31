/*
 * Draws text in OpenGL by splitting the 65,536 UTF-16 code units into blocks of 128 characters;
 * each block is a GL2DFontCharacterBlock with its own texture, created only when a character from
 * its range is first needed. Create must run before drawing: it reads the text metrics, records
 * the rounded pixel height and builds block 0. Each draw call first creates any missing blocks for
 * the string, then turns the alignment into an offset with GLFont.GetOffset and hands the text to
 * DrawStringInternalTextured. ScaleFont and Dispose both tear the blocks down; ScaleFont then
 * rebuilds only block 0.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Microsoft.VisualC;
using Xceed.Chart.Utilities;
using Xceed.Chart.Graphics2D;
using Xceed.Chart.GraphicsCore;

namespace Xceed.Chart.GraphicsGL
{
  [ClassInterface(ClassInterfaceType.AutoDual)]
  public partial class GL2DFont : GLFont
  {
    /// <summary>
    /// Keeps the device's shared vertex array and 2D scale. The block table gets 0x10000/128 = 512
    /// slots, one for each range of 128 characters, and every slot stays empty until
    /// PrepareCharacterBlock fills it.
    /// </summary>
    public GL2DFont( GLDevice pDevice, string familyName, float emSize, FontStyle style, GraphicsUnit unit, byte gdiCharSet, [MarshalAs(UnmanagedType.U1)] bool gdiVerticalFont ) : base( pDevice, familyName, emSize, style, unit, gdiCharSet, gdiVerticalFont )
    {
      this.m_pArray = this.m_pDevice.m_pVertexArray;
      this.m_fScale = pDevice.m_fScale2DObjects;
      this.m_nOriginalHeight = 0;
      this.m_nCharacterBlockSize = 128;
      this.m_nCharacterBlocks = 0x10000/this.m_nCharacterBlockSize;
      this.m_arrCharacterBlocks = new GLFontCharacterBlock[this.m_nCharacterBlocks];
      for( int index = 0; index < this.m_nCharacterBlocks; index++ )
      {
        this.m_arrCharacterBlocks[index] = null;
      }
    }




		public override void Dispose()
		{
      GC.SuppressFinalize( this );
			// Clear leaves the block table null, so the font cannot prepare blocks or draw after
			// Dispose.
			this.Clear();
		}

		public override void Create()
		{
			this.InitTextMetric( this.m_pDevice.m_Graphics );
			// Rounds the GDI+ line height to the nearest pixel; for example, 14.6 becomes 15.
			// ScaleFont does not update this value.
			this.m_nOriginalHeight = (int)( this.m_Font.Height + 0.5 );
			this.CreateInternal();
		}

		public override void DrawStringAlign( float fStartX, float fStartY, float fZ, string pText, StringAlignment nHorizontalAlign, StringAlignment nVerticalAlign, float fOrientation )
		{
			SizeF szDimensions = new SizeF();
			PointF ptOffset = new PointF();

			// Runs before measuring so every block the string touches exists; GetLineOrigin casts
			// blocks from the table without checking for null.
			this.PrepareToDrawString( pText );
			szDimensions = this.MeasureString( pText );
			ptOffset = GLFont.GetOffset( nHorizontalAlign, nVerticalAlign, ref szDimensions );
			fStartX += ptOffset.X;
			fStartY += ptOffset.Y;
			// Passes on the measured width and the horizontal alignment, which are the inputs
			// GetLineOrigin uses to place each line inside the text block.
			this.DrawStringInternalTextured( fStartX, fStartY, fZ, pText, szDimensions.Width, nHorizontalAlign, fOrientation );
		}

		/// <summary>
		/// Uses the caller's dimensions instead of measuring, so they must match the text. The
		/// blocks are still prepared, because nothing else here creates them.
		/// </summary>
		public override void DrawMeasuredStringAlign( float fStartX, float fStartY, float fZ, SizeF szDimensions, string pText, StringAlignment nHorizontalAlign, StringAlignment nVerticalAlign, float fOrientation )
		{
			this.PrepareToDrawString( pText );
			PointF ptOffset = new PointF();

			ptOffset = GLFont.GetOffset( nHorizontalAlign, nVerticalAlign, ref szDimensions );
			fStartX += ptOffset.X;
			fStartY += ptOffset.Y;
			this.DrawStringInternalTextured( fStartX, fStartY, fZ, pText, szDimensions.Width, nHorizontalAlign, fOrientation );
		}

		public override void CreateDeviceSpecificResources()
		{
			this.InitFontParameters( this.m_Font, true );
			base.CreateDeviceSpecificResources();
		}

		/// <summary>
		/// Order matters: the base class rescales first, then the old device resources and every
		/// block are released, and CreateInternal rebuilds block 0 at the new size. Blocks for
		/// other ranges are rebuilt lazily the next time text uses them.
		/// </summary>
		public override void ScaleFont( float fScale, Graphics pGraphics )
		{
			base.ScaleFont( fScale, pGraphics );
      this.ClearDeviceSpecificResources();
      this.DeleteCharacterBlocks();
      this.CreateInternal();
		}

		/// <summary>
		/// The block must already be prepared, since its texture is read without a null check.
		/// Clamping both wrap directions keeps glyphs at the texture edge from sampling the
		/// opposite side.
		/// </summary>
		internal GL2DFontCharacterBlock SetCurrentCharacterBlock( int nCharacterBlock, [MarshalAs(UnmanagedType.U1)] bool bTextureFilterNearest )
		{
			GL2DFontCharacterBlock block = null;
			block = (GL2DFontCharacterBlock)this.m_arrCharacterBlocks[ nCharacterBlock ];
			this.m_pDevice.SetTexture( block.m_pTexture, null, bTextureFilterNearest );
			GL.glTexParameteri( GL.GL_TEXTURE_2D, GL.GL_TEXTURE_WRAP_S, GL.GL_CLAMP );
			GL.glTexParameteri( GL.GL_TEXTURE_2D, GL.GL_TEXTURE_WRAP_T, GL.GL_CLAMP );
			return block;
		}

		/// <summary>
		/// Only block 0 (characters 0 to 127) is built up front; the other ranges wait for
		/// PrepareToDrawString or MeasureString.
		/// </summary>
		protected void CreateInternal()
		{
			this.InitFontParameters( this.m_Font, true );
			this.PrepareCharacterBlock( 0 );
		}

		/// <summary>
		/// Disposes and empties each slot but keeps the array, so blocks can be prepared again
		/// afterwards.
		/// </summary>
		protected void DeleteCharacterBlocks()
		{
			if( this.m_arrCharacterBlocks != null )
			{
				for( int index = 0; index < this.m_nCharacterBlocks; index++ )
				{
          if( this.m_arrCharacterBlocks[index] != null )
          {
            ( (IDisposable)this.m_arrCharacterBlocks[index] ).Dispose();
            this.m_arrCharacterBlocks[index] = null;
          }
				}
			}
		}

		/// <summary>
		/// Hides GLFont.Clear. It calls the base version first to dispose the GDI+ font and the
		/// kerning pairs, then drops the blocks and the table.
		/// </summary>
		protected void Clear()
		{
			base.Clear();
			this.DeleteCharacterBlocks();
			this.m_arrCharacterBlocks = null;
		}

		/// <summary>
		/// Returns the left padding for the line that starts at nIndex. The padding is 0 for Near
		/// alignment or when nIndex is past the end. Otherwise the line's width is summed up to the
		/// next LF, including kerning and rounded glyph widths. With fTextWidth 100 and a line
		/// width of 60, Center gives 20 and Far gives 40.
		/// </summary>
		protected float GetLineOrigin( float fTextWidth, string pText, int nIndex, StringAlignment nHorizontalAlign )
		{
			float fLineWidth;
			int nChar;
			int nPos;
			float fLeftSpace;
			int nBlock;
			int nLength;
      GL2DCharacterInfo charInfo = null;
			GL2DFontCharacterBlock block = null;
			if( nHorizontalAlign == StringAlignment.Near )
			{
				fLeftSpace = 0f;
			}
			else
			{
				nLength = pText.Length;
				if( nIndex >= nLength )
				{
					fLeftSpace = 0f;
				}
				else
				{
					fLineWidth = 0f;
					int nPrevChar = 0;
					int nCurrentBlock = -1;
					for( nPos = nIndex; nPos < nLength; nPos++ )
					{
						nChar = (int)pText[ nPos ];
						// CR is skipped, so a CRLF line ends at the LF just like a plain LF line.
						if( nChar == 13 ) continue;
						if( nChar == 10 ) break;
						// The first character is kerned against 0, and GetKernAmount returns 0 for
						// that pair unless one was added.
						fLineWidth += this.GetKernAmount( (ushort)nPrevChar, (ushort)nChar );
						nBlock = nChar/this.m_nCharacterBlockSize;
						if( nCurrentBlock != nBlock )
						{
							block = (GL2DFontCharacterBlock)this.m_arrCharacterBlocks[ nBlock ];
						}
						charInfo = (GL2DCharacterInfo)block.GetCharacterInfo( nChar );
						// Rounds each glyph width the same way MeasureString does; for example,
						// 7.4 adds 7 and 7.5 adds 8.
						fLineWidth += (int)( charInfo.m_fWidth + 0.5 );
						nPrevChar = nChar;
					}

					if( nHorizontalAlign == StringAlignment.Center )
					{
						fLeftSpace = (float)( ( (double)fTextWidth - (double)fLineWidth )/2.0 );
					}
					else
					{
						fLeftSpace = (float)( (double)fTextWidth - (double)fLineWidth );
					}
				}
			}
			return fLeftSpace;
		}

		/// <summary>
		/// Covers nFirst = nKey*128 and nLast = nFirst+128; for example, key 2 gives 256 and 384.
		/// The block is created before it is stored in the table.
		/// </summary>
		protected override void PrepareCharacterBlock( int nKey )
		{
			GL2DFontCharacterBlock block = null;
			int nFirst = nKey*this.m_nCharacterBlockSize;
			int nLast = nFirst + this.m_nCharacterBlockSize;
			block = new GL2DFontCharacterBlock( this, nFirst, nLast );
			block.Create();
			this.m_arrCharacterBlocks[ nKey ] = block;
		}

    /// <summary>
    /// Writes three position floats and two texture-coordinate floats through raw pointers; t goes
    /// first and u second. The caller must pass pointers that have room for them.
    /// </summary>
    protected unsafe void InitFont2DVertex( GLInternalVector* pVertices, GLInternalVector2D* pTextureCoords, float x, float y, float z, float t, float u )
    {
      *( (float*)pVertices ) = x;
      *( (float*)pVertices + 1 ) = y;
      *( (float*)pVertices + 2 ) = z;
      *( (float*)pTextureCoords ) = t;
      *( (float*)pTextureCoords + 1 ) = u;
    }




    // Fields
		protected GLVertexArray m_pArray;
		/// <summary>
		/// Copied from the device's 2D scale once, at construction.
		/// </summary>
		protected float m_fScale;
		protected int m_nOriginalHeight;
		protected int m_nTextureWidht;
		protected int m_nTextureHeight;
	}
}

/*
 * Base class for OpenGL fonts built on SharedFont. It holds the table of character blocks that
 * subclasses fill through PrepareCharacterBlock, along with a sorted kerning table keyed by
 * character pair. It passes device-resource creation, removal and compatibility checks on to each
 * block that has been prepared. The drawing methods here are empty hooks. MeasureString and
 * GetOffset supply the size and alignment math that subclasses use before drawing.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Microsoft.VisualC;
using Xceed.Chart.GraphicsCore;



namespace Xceed.Chart.GraphicsGL
{
  public class GLFont : SharedFont
  {
    /// <summary>
    /// Does not allocate m_arrCharacterBlocks; a subclass must, because MeasureString and
    /// PrepareToDrawString index the table without a null check.
    /// </summary>
    public GLFont( GLDevice pDevice, string familyName, float emSize, FontStyle style, GraphicsUnit unit, byte gdiCharSet, [MarshalAs(UnmanagedType.U1)] bool gdiVerticalFont ) : base( pDevice.m_fScale2DObjects, familyName, emSize, style, unit, gdiCharSet, gdiVerticalFont )
    {
      this.m_pDevice = pDevice;
      this.m_pKerningPairs = new SortedList();
      this.m_nCharacterBlockSize = 128;
      this.m_nCharacterBlocks = 0x10000/this.m_nCharacterBlockSize;
    }

    
		public override void Dispose()
		{
			this.Clear();
		}

		public override void ClearDeviceSpecificResources()
		{
			int index = 0;
			// Releases device resources only; the blocks stay in the table so
			// CreateDeviceSpecificResources can restore them.
			if( this.m_arrCharacterBlocks == null ) return;
			for( ; index < this.m_nCharacterBlocks; index++ )
			{
				if( this.m_arrCharacterBlocks[ index ] == null ) continue;
				this.m_arrCharacterBlocks[ index ].ClearDeviceSpecificResources();
			}
		}

		public override void CreateDeviceSpecificResources()
		{
			int index = 0;
			if( this.m_arrCharacterBlocks == null ) return;

			try
			{
				// The GL context is selected before any block creates GL objects, and the finally
				// block releases it even if a block throws.
				this.m_pDevice.SelectContext( true );
				for( ; index < this.m_nCharacterBlocks; index++ )
				{
                    if( this.m_arrCharacterBlocks[ index ] == null ) continue;
					this.m_arrCharacterBlocks[ index ].CreateDeviceSpecificResources();
				}
			}
			finally
			{
				this.m_pDevice.SelectContext( false );
			}
		}

		/// <summary>
		/// Returns true when there is no table or when every prepared block is compatible; it stops
		/// at the first block that is not.
		/// </summary>
		[return: MarshalAs(UnmanagedType.U1)]
		public override bool IsObjectCompatibleWithDevice()
		{
			int index = 0;
			bool bCompatible = true;
			if( this.m_arrCharacterBlocks != null )
			{
				for( ; index < this.m_nCharacterBlocks; index++ )
				{
					if( this.m_arrCharacterBlocks[ index ] == null ) continue;
					if( !this.m_arrCharacterBlocks[ index ].IsObjectCompatibleWithDevice() )
					{
						bCompatible = false;
						break;
					}
				}
			}
			return bCompatible;
		}

		
		public virtual void Create()
		{
		}

		public virtual void DrawStringAlign( float fStartX, float fStartY, float fZ, string pText, StringAlignment nHorizontalAlign, StringAlignment nVerticalAlign, float fOrientation )
		{
		}

		public virtual void DrawMeasuredStringAlign( float fStartX, float fStartY, float fZ, SizeF ptDimensions, string pText, StringAlignment nHorizontalAlign, StringAlignment nVerticalAlign, float fOrientation )
		{
		}

		public virtual void DrawString( float fStartX, float fStartY, float fZ, string pText, float fOrientation )
		{
		}

		[return: MarshalAs(UnmanagedType.U1)]
		public virtual bool IsGLFont()
		{
			return true;
		}

		public int GetAscent()
		{
			// For example, a height of 16 and a descent of 4 give an ascent of 12.
			int nAscent = this.GetHeight() - this.GetDescent();
			return nAscent;
		}

		/// <summary>
		/// Returns the widest line and one line height per line. For example, "ab\ncde" with glyphs
		/// 7 wide gives width 21 and height 2*GetHeight(). An empty string gives 0 by 0. Kerning is
		/// not added here. Missing blocks are prepared as they are met.
		/// </summary>
		public SizeF MeasureString( string pText )
		{
			float fLineWidth;
			int nBlock;
			float fMaxWidth;
			int index;
			int nChar;
			GLFontCharacterBlock block = null;
			int nCurrentBlock;
			SizeF size = new SizeF();
			fMaxWidth = 0f;
			fLineWidth = 0f;
			if( pText.Length == 0 )
			{
				size.Width = 0f;
				size.Height = 0f;
			}
			else
			{
				nCurrentBlock = -1;
				size.Width = 0f;
				size.Height = (float)this.GetHeight();
				for( index = 0; index < pText.Length; index++ )
				{
					nChar = (int)pText[ index ];
					if( nChar == 10 )
					{
						if( fLineWidth > fMaxWidth )
						{
							fMaxWidth = fLineWidth;
						}
						fLineWidth = 0f;
						// A trailing LF still adds a line, so "a\n" is two lines high.
						size.Height = (float)( size.Height + this.GetHeight() );
					}
					else
					{
						nBlock = nChar/this.m_nCharacterBlockSize;
						// Caches the last block so that consecutive characters from the same range
						// of 128 reuse it without another table lookup.
						if( nBlock != nCurrentBlock )
						{
							if( this.m_arrCharacterBlocks[ nBlock ] == null )
							{
								this.PrepareCharacterBlock( nBlock );
							}
							block = this.m_arrCharacterBlocks[ nBlock ];
							nCurrentBlock = nBlock;
						}
						fLineWidth += (int)( block.GetCharacterInfo( nChar ).m_fWidth + 0.5 );
					}
				}
				// The last line has no LF after it, so it is compared here.
				if( fLineWidth > fMaxWidth )
				{
					fMaxWidth = fLineWidth;
				}
				size.Width = fMaxWidth;
			}
			return size;
		}

		public GLDevice Device
		{
			get
			{
				return this.m_pDevice;
			}
		}

    /// <summary>
    /// Converts alignment into an offset from the anchor to the top-left corner. Near gives 0, Far
    /// gives minus the full size, and Center gives minus half the size rounded to the nearest whole
    /// number. For example, width 101 gives -(int)(50.5+0.5) = -51, and height 15 gives -8.
    /// szDimensions is passed by ref but never changed.
    /// </summary>
    public static PointF GetOffset( StringAlignment nHorizontalAlign, StringAlignment nVerticalTextAlign, ref SizeF szDimensions )
    {
      PointF ptOffset = new PointF();
      switch( nHorizontalAlign )
      {
        case StringAlignment.Near:
          ptOffset.X = 0f;
          break;
        case StringAlignment.Center:
          ptOffset.X = (float)(int)( -( szDimensions.Width/2.0 + 0.5 ) );
          break;
        case StringAlignment.Far:
          ptOffset.X = -szDimensions.Width;
          break;
      }
      switch( nVerticalTextAlign )
      {
        case StringAlignment.Near:
          ptOffset.Y = 0f;
          break;
        case StringAlignment.Center:
          ptOffset.Y = -(float)(int)( szDimensions.Height/2.0 + 0.5 );
          break;
        case StringAlignment.Far:
          ptOffset.Y = -szDimensions.Height;
          break;
      }
      return ptOffset;
    }



		/// <summary>
		/// Leaves the blocks alone; GL2DFont.Clear removes them.
		/// </summary>
		protected void Clear()
		{
			if( this.m_Font != null )
			{
				this.m_Font.Dispose();
				this.m_Font = null;
			}
			this.m_pKerningPairs.Clear();
		}

		/// <summary>
		/// Creates the block for every character that lacks one; the table must already be
		/// allocated.
		/// </summary>
		protected void PrepareToDrawString( string pText )
		{
			int index;
			GLFontCharacterBlock block = null;
			for( index = 0; index < pText.Length; index++ )
			{
				int nBlock;
				int nChar = (int)pText[ index ];
				nBlock = nChar/this.m_nCharacterBlockSize;
				block = this.m_arrCharacterBlocks[ nBlock ];
				if( block == null )
				{
					this.PrepareCharacterBlock( nBlock );
				}
			}
		}

		protected virtual void PrepareCharacterBlock( int nKey )
		{
		}

    /// <summary>
    /// The key puts the first character in the low 16 bits and the second in the high 16 bits; for
    /// example, 'A' (65) and 'V' (86) give 65 | 86&lt;&lt;16 = 5636161. If a pair is added twice,
    /// the first amount is kept.
    /// </summary>
    protected void AddPair( ushort nFirst, ushort nSecond, int nKernAmount )
    {
      int nIndex;
      int nKey = ( nFirst&0xFFFF ) | ( ( nSecond&0xFFFF ) << 0x10 );
      nIndex = this.m_pKerningPairs.IndexOfKey( nKey );
      if( nIndex == -1 )
      {
        this.m_pKerningPairs.Add( nKey, nKernAmount );
      }
    }

    /// <summary>
    /// Uses the same key as AddPair and returns 0 for any pair that was never added.
    /// </summary>
    protected int GetKernAmount( ushort nFirst, ushort nSecond )
    {
      int nResult, nIndex;
      int nKey = ( nFirst&0xFFFF ) | ( ( nSecond&0xFFFF ) << 0x10 );
      nIndex = this.m_pKerningPairs.IndexOfKey( nKey );
      if( nIndex == -1 )
      {
        nResult = 0;
      }
      else
      {
        nResult = Convert.ToInt32( this.m_pKerningPairs.GetByIndex( nIndex ) );
      }
      return nResult;
    }




		// Fields
		protected GLDevice m_pDevice;
		protected tagTEXTMETRICA m_TextMetrics;
		protected GLFontCharacterBlock[] m_arrCharacterBlocks;
		protected SortedList m_pKerningPairs;
		protected int m_nCharacterBlockSize;
		/// <summary>
		/// 512 for the block size of 128.
		/// </summary>
		protected int m_nCharacterBlocks;
	}
}

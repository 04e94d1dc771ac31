/*
 * Maps pixels of a colour-coded bitmap back to chart objects for HTML image maps. AddEventSink
 * gives each object a unique number and each object-and-part pair a small integer colour key, kept
 * in three tables that must stay in step. The bitmap is sized by Init and, once drawn, sampled by
 * InitColorToShapeArray on a grid, which turns runs of equal colour into rectangles on the shape
 * for that key. Reset empties the tables but keeps the bitmap, and Clear also disposes it.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Drawing.Imaging;
using System.Drawing.Drawing2D;
using System.Runtime.InteropServices;
using Xceed.Chart.Utilities;
using Xceed.Chart.Geometry;
using Xceed.Chart.Graphics2D;
using Xceed.Chart.GraphicsCore;


namespace Xceed.Chart.GraphicsGL
{
	/// <summary>
	/// Summary description for GLImageMap.
	/// </summary>
	[ClassInterface( ClassInterfaceType.AutoDual )]
	public class GLImageMap : ImageMapBase
	{
		/// <exclude/>
		internal Bitmap m_pBitmap;
		/// <exclude/>
		protected SortedList m_pmapUNAndID2Color;
		/// <exclude/>
		protected ArrayList m_pmapColor2UNAndID;
		/// <summary>
		/// Unique number to event sink object; the unique number is the upper 32 bits of every key.
		/// </summary>
		protected SortedList m_pmapUN2Object;
		/// <summary>
		/// Next unique number to hand out; it only grows until Reset sets it back to zero.
		/// </summary>
		protected int m_nObjectCounter;

		public GLImageMap()
			: base()
		{
			m_pBitmap = null;
			m_pmapUNAndID2Color = new SortedList();
			m_pmapColor2UNAndID = new ArrayList();
			m_pmapUN2Object = new SortedList();
		}

		public override void Dispose()
		{
			GC.SuppressFinalize( this );
			Clear();
		}


		/// <summary>
		/// Empties all three tables and restarts unique numbers at zero but keeps the bitmap, so
		/// Init can reuse it at the same size.
		/// </summary>
		public override void Reset()
		{
			m_pmapUNAndID2Color.Clear();
			m_pmapColor2UNAndID.Clear();
			m_pmapUN2Object.Clear();

			m_nObjectCounter = 0;

			m_bValid = false;
		}


		public override void Clear()
		{
			if( m_pBitmap != null )
			{
				m_pBitmap.Dispose();
				m_pBitmap = null;
			}

			this.Reset();
		}


		public override UNandIDToObject GetUNandIDToObjectSinkMap()
		{
			UNandIDToObject copy = null;

			copy = new UNandIDToObject();

			// Each key's upper 32 bits pick the object, so every part ID of one object maps to
			// that same object in the copy.
			for( int i = 0; i < m_pmapUNAndID2Color.Count; ++i )
			{
				Int64 nKey = Convert.ToInt64( m_pmapUNAndID2Color.GetKey( i ) );

				int nUniqueNumber = ( int )( ( nKey & unchecked( ( long )0xffffffff00000000 ) ) >> 32 );
				int nUN2ObjectIndex = m_pmapUN2Object.IndexOfKey( nUniqueNumber );

				( ( SortedList )copy ).Add( nKey, m_pmapUN2Object.GetByIndex( nUN2ObjectIndex ) );
			}

			return copy;
		}


		public void Init( Size szDimensions )
		{
			// A bitmap of the same size is reused as it is; any other size disposes the old one
			// first.
			if( m_pBitmap != null )
			{
				if( m_pBitmap.Width == szDimensions.Width &&
					 m_pBitmap.Height == szDimensions.Height )
				{
					return;
				}

				m_pBitmap.Dispose();
			}

			m_pBitmap = new Bitmap( szDimensions.Width, szDimensions.Height,
				PixelFormat.Format24bppRgb );
		}


		public int Count
		{
			get
			{
				return m_pmapColor2UNAndID.Count;
			}
		}


		public int ObjectCounter
		{
			get
			{
				return m_nObjectCounter;
			}
		}

		// This method need not be under syncronization control because it's only
		// called from GetUniqueNumber() from SinkList, which uses it's own 
		// synchronization control method.
		internal void IncreaseObjectCounter()
		{
			m_nObjectCounter++;
		}


		protected void WriteRect(
			ArrayList parrColorToShape,
			int nColorIndex,
			Rectangle rcAreaRect )
		{
			ShapeToSink pShapeToSink = null;

			// Colours for which no key was handed out fall outside the array and are dropped.
			if( nColorIndex >= parrColorToShape.Count ||
					nColorIndex < 0 )
				return;

			pShapeToSink = ( ShapeToSink )parrColorToShape[ nColorIndex ];
			if( pShapeToSink != null )
			{
				Xceed.Chart.Geometry.OrthogonalPolygonManager opm = ( Xceed.Chart.Geometry.OrthogonalPolygonManager )pShapeToSink.m_Shape;
				opm.AddRectangle( rcAreaRect );
			}
		}


		// Method returns a index with "pmapColor2BrushID" filled.
		protected unsafe ArrayList InitColorToShapeArray( HTMLMapContext pMapContext )
		{
			int nGridCellY, nGridCellX;
			int minX, maxX;
			int nPackedRGB, nPackedRGBRunning;

			ArrayList parrColorToShape = null;
			int nLocalGridCellWidth;
			int nLocalGridCellHeight = 0;

			int nBitmapWidth;
			int nBitmapHeight;

			BitmapData pBitmapData = null;

			parrColorToShape = CreateColorToShapeArray( pMapContext );


			nPackedRGB = 0;
			nPackedRGBRunning = 0;

			int nGridCellSize = pMapContext.GridCellSize;

			nBitmapWidth = m_pBitmap.Width;
			nBitmapHeight = m_pBitmap.Height;

			try
			{
				Rectangle rcBitmapRect = new Rectangle( 0, 0, m_pBitmap.Width, m_pBitmap.Height );

				pBitmapData = m_pBitmap.LockBits(
					rcBitmapRect,
					ImageLockMode.ReadWrite,
					PixelFormat.Format24bppRgb );


				IntPtr scan0 = pBitmapData.Scan0;
				byte* p24RGBData = ( byte* )scan0.ToPointer();
				int nStride = pBitmapData.Stride;

				// Each grid cell is represented by the single pixel at its centre, and
				// neighbouring cells in a row with the same packed colour are merged into one
				// rectangle spanning them.
				for( nGridCellY = 0; nGridCellY < nBitmapHeight; nGridCellY += nGridCellSize )
				{
					minX = 0;
					maxX = 0;

					for( nGridCellX = 0; nGridCellX < nBitmapWidth; nGridCellX += nGridCellSize )
					{
						// The last column and row are clipped to the bitmap: with width 10 and
						// grid size 4, cells start at 0, 4 and 8, the last only 2 wide, and are
						// sampled at x 2, 6 and 9.
						if( ( nGridCellX + nGridCellSize ) >= nBitmapWidth )
						{
							nLocalGridCellWidth = nBitmapWidth - nGridCellX;
						}
						else
						{
							nLocalGridCellWidth = nGridCellSize;
						}

						if( ( nGridCellY + nGridCellSize ) >= nBitmapHeight )
						{
							nLocalGridCellHeight = nBitmapHeight - nGridCellY;
						}
						else
						{
							nLocalGridCellHeight = nGridCellSize;
						}

						byte* p24BPPRGBData;

						p24BPPRGBData = p24RGBData +
							( ( nGridCellY + nLocalGridCellHeight / 2 ) * nStride ) +
							( ( nGridCellX + nLocalGridCellWidth / 2 ) * 3 ); // 24 BPP! 

						// The three bytes are packed in memory order, which for Format24bppRgb is
						// blue, green, red, and the result is used directly as the colour key
						// index.
						nPackedRGB = ( p24BPPRGBData[ 0 ] << 16 ) |
							( p24BPPRGBData[ 1 ] << 8 ) |
							( p24BPPRGBData[ 2 ] );

						if( nPackedRGB == nPackedRGBRunning )
						{
							maxX = nGridCellX + nLocalGridCellWidth;
						}
						else
						{
							// Key 0 is left out here, so uncovered pixels are never written during
							// the scan; the open run ends and a new one starts at this cell.
							if( nPackedRGBRunning != 0 )
							{
								Rectangle rcAreaRect = new Rectangle(
									minX,
									nGridCellY, maxX - minX,
									nLocalGridCellHeight );

								this.WriteRect( parrColorToShape,
									nPackedRGBRunning,
									rcAreaRect );
							}

							minX = nGridCellX;
							maxX = nGridCellX + nLocalGridCellWidth;

							nPackedRGBRunning = nPackedRGB;
						}
					}

					// This is required by the last mapping scan line.

					if( nPackedRGBRunning != 0 )
					{
						Rectangle rcAreaRect = new Rectangle( minX, nGridCellY, maxX - minX,
							nLocalGridCellHeight );

						this.WriteRect( parrColorToShape, nPackedRGBRunning, rcAreaRect );
					}
				}
			}
			finally
			{
				// Runs even if the scan throws, so the bitmap is not left locked.
				m_pBitmap.UnlockBits( pBitmapData );
			}

			// Key 0 then gets a single rectangle covering the whole bitmap.
			Rectangle rcAreaRect1 = new Rectangle( 0, 0, m_pBitmap.Width, m_pBitmap.Height );
			WriteRect( parrColorToShape, 0, rcAreaRect1 );

			return parrColorToShape;
		}

		/// <exclude/>
		protected long GetKeyFromUniqueNumberAndID( int nUniqueNumber, int nID )
		{
			// The unique number fills the upper 32 bits and the ID is added into the lower ones,
			// so unique number 2 with ID 7 gives 8589934599.
			long nKey = ( ( ( long )nUniqueNumber ) << 32 ) + ( nID );

			return nKey;
		}

		/// <exclude/>
		protected unsafe void GetUniqueNumberAndIDFromKey(
			long nKey,
			int* pnUniqueNumber,
			int* pnID )
		{
			*pnUniqueNumber = ( int )( ( nKey & unchecked( ( long )0xffffffff00000000 ) ) >> 32 );
			*pnID = ( int )( nKey & 0x00000000ffffffff );

			return;
		}

		// the colour key of an object (and its part nID) for the event-sink rendering; key 0 stays for
		// pixels that no object covers
		public uint AddEventSink( IObjectEventSink pObjectEventSink, int nID )
		{
			int nUniqueNumber;
			// An object already known keeps its unique number; a new one takes the counter's
			// value, and the counter is then advanced.
			int nIndex = m_pmapUN2Object.IndexOfValue( pObjectEventSink );
			if( nIndex >= 0 )
			{
				nUniqueNumber = ( int )m_pmapUN2Object.GetKey( nIndex );
			}
			else
			{
				nUniqueNumber = m_nObjectCounter;
				IncreaseObjectCounter();
				m_pmapUN2Object.Add( nUniqueNumber, pObjectEventSink );
			}

			long nKey = GetKeyFromUniqueNumberAndID( nUniqueNumber, nID );
			nIndex = m_pmapUNAndID2Color.IndexOfKey( nKey );
			// Adding the same object and ID again returns the colour it already has.
			if( nIndex >= 0 )
				return ( uint )m_pmapUNAndID2Color.GetByIndex( nIndex );

			// Slot 0 is filled with null on first use, so colours start at 1: the first pair added
			// gets 1 and the next new pair gets 2.
			if( m_pmapColor2UNAndID.Count == 0 )
				m_pmapColor2UNAndID.Add( null );

			uint nColor = ( uint )m_pmapColor2UNAndID.Count;
			m_pmapColor2UNAndID.Add( nKey );
			m_pmapUNAndID2Color.Add( nKey, nColor );
			return nColor;
		}

		// one shape (a set of rectangles) for each colour key, with the object the key stands for
		protected ArrayList CreateColorToShapeArray( HTMLMapContext pMapContext )
		{
			ArrayList parrColorToShape = new ArrayList();
			for( int nColor = 0; nColor < m_pmapColor2UNAndID.Count; nColor++ )
			{
				ShapeToSink pShapeToSink = new ShapeToSink();
				pShapeToSink.m_Shape = new Xceed.Chart.Geometry.OrthogonalPolygonManager();
				// The null in slot 0 leaves that shape without a sink.
				object key = m_pmapColor2UNAndID[ nColor ];
				if( key != null )
					pShapeToSink.m_Sink = m_pmapUN2Object[ ( int )( ( long )key >> 32 ) ];
				parrColorToShape.Add( pShapeToSink );
			}
			return parrColorToShape;
		}
	}
}

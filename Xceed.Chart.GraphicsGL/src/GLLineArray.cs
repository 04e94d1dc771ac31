/*
 * Batches separate line segments in a pinned vertex array and draws them as GL_LINES. Init must
 * run first: it sizes the array at two vertices per line and pins it for GL to read through
 * m_pArrVertex. AddLine writes two endpoints at the current line's slot and flushes through
 * RenderBorder when full. RenderBorder draws the queued lines and resets the count for reuse.
 */
using System;
using Xceed.Chart.GraphicsCore;
using System.ComponentModel;

namespace Xceed.Chart.GraphicsGL
{
	
	public class GLLineArray : GLPrimitive, IDisposable
	{
		#region .PUBLIC
		
		public unsafe GLLineArray()
		{
			m_pArrVertex = null;
		}
		
		public virtual void Dispose()
		{
			GC.SuppressFinalize( this );
			FreeUnmanagedResources();
		}
		
		public override unsafe void RenderBorder()
		{
			// Two vertices per line, so 3 queued lines give 6 vertices.
			int nVertCount = m_nLinesCount * 2;
			
			// In two-stage mode the vertices are drawn once in the line color pass, then the depth
			// pass is enabled for the draw below.
			if( m_pDevice.m_bRenderLinesOnTwoStages )
			{
				GLPrimitive.EnableLineColorPass();
				GL.glVertexPointer( 3, GL.GL_FLOAT, 0, m_pArrVertex );
				GL.glDrawArrays( GL.GL_LINES, 0, nVertCount );
				
				GLPrimitive.EnableLineDepthPass();
			}
			
			GL.glVertexPointer( 3, GL.GL_FLOAT, 0, m_pArrVertex );
			GL.glDrawArrays( GL.GL_LINES, 0, nVertCount );
			m_nLinesCount = 0;
		}
		
		[
		EditorBrowsable( EditorBrowsableState.Never )
		]
		public void Init( GLDevice pDevice, int nMaxLines )
		{
			m_pArray = null;
			m_pDevice = pDevice;
			
			m_nMaxLines = nMaxLines;
			m_nLinesCount = 0;
			
			//allocate memory for the vertices
			m_pArrVertexGC = new Vector[ nMaxLines * 2 ];
			// Pinning keeps the array at a fixed address; stride 0 means GL reads each Vector as
			// three packed floats.
			unsafe { m_pArrVertex = (GLInternalVector*)System.Runtime.InteropServices.GCHandle.Alloc( m_pArrVertexGC, System.Runtime.InteropServices.GCHandleType.Pinned ).AddrOfPinnedObject(); }
		}
		
		[
		EditorBrowsable( EditorBrowsableState.Never )
		]
		public unsafe void AddLine( float x1, float y1, float z1, float x2, float y2, float z2 )
		{
			// A full batch is drawn and the count reset before writing, so extra lines start a new
			// batch instead of running past the array.
			if( m_nLinesCount == m_nMaxLines )
			{
				RenderBorder();
			}
			
			// Line n uses vertices 2n and 2n+1; with count 2 this writes vertices 4 and 5.
			GLInternalVector *pVertexV = m_pArrVertex + ( m_nLinesCount * 2 );
			
			//set the coord on the next VECTOR, the next X must add 1 GLInternalVector
			pVertexV->x = x1;
			pVertexV->y = y1;
			pVertexV->z = z1;
			
			pVertexV = pVertexV + 1;
			pVertexV->x = x2;
			pVertexV->y = y2;
			pVertexV->z = z2;
			
			m_nLinesCount = m_nLinesCount + 1;
		}
		
		
		[
		EditorBrowsable( EditorBrowsableState.Never )
		]
		public unsafe void AddLine( ref Vector v1, ref Vector v2 )
		{
			if( m_nLinesCount == m_nMaxLines )
			{
				RenderBorder();
			}
			
			//	go the begginning of the memory block
			GLInternalVector *pVertexV = m_pArrVertex + ( m_nLinesCount * 2 );
			
			//set the coord on the next VECTOR, the next X must add 1 GLInternalVector
			pVertexV->x = v1.x;
			pVertexV->y = v1.y;
			pVertexV->z = v1.z;
			
			pVertexV = pVertexV + 1; // move to the next pointer
			pVertexV->x = v2.x;
			pVertexV->y = v2.y;
			pVertexV->z = v2.z;
			
			m_nLinesCount = m_nLinesCount + 1;
		}
		
		#endregion
		
		#region .INTERNAL
		
		internal unsafe void FreeUnmanagedResources()
		{
			if( m_pArrVertex != null )
			{
				m_pArrVertex = null;
			}
		}
		
		
		#endregion
		
		#region .MEMBERS
		//	memory for a graphics core array
		internal Vector[] m_pArrVertexGC;
		
		// unmanaged pointer to the vertices
		internal unsafe GLInternalVector *m_pArrVertex;
		
		internal int m_nLinesCount;
		internal int m_nMaxLines;
		
		#endregion
	}
}

using System;

namespace Xceed.Chart.GraphicsGL
{
	using Xceed.Chart.GraphicsCore;
	
	public class GLLineStrip : GLPrimitive, IDisposable
	{
		#region .PUBLIC
		
		public unsafe GLLineStrip()
		{
			m_pArrVertex = null;
		}
		
		public virtual void Dispose()
		{
			GC.SuppressFinalize( this );
		}
		
		public override void RenderBorder()
		{
			if( m_pDevice.m_bRenderLinesOnTwoStages )
			{
				GLPrimitive.EnableLineColorPass();
				unsafe
				{
					GL.glVertexPointer( 3, GL.GL_FLOAT, 0, m_pArrVertex );
				}
				GL.glDrawArrays( GL.GL_LINE_STRIP, 0, m_nVertexCount );
				GLPrimitive.EnableLineDepthPass();
			}
			
			unsafe
			{
				GL.glVertexPointer( 3, GL.GL_FLOAT, 0, m_pArrVertex );
			}
			GL.glDrawArrays( GL.GL_LINE_STRIP, 0, m_nVertexCount );
			m_nVertexCount = 0;
		}
		
		
		public void Init( GLDevice pDevice, int nMaxVertices )
		{
			m_pArray = null;
			m_pDevice = pDevice;
			
			m_nMaxVertices = nMaxVertices;
			m_nVertexCount = 0;
			
			//allocate the memory for the vertices, the size is the number of ITEMS NOT IN BYTES, the number of bytes is nMaxVertices * sizeof(VECTOR)
			m_pArrVertexGC = new Vector[ nMaxVertices ];
			unsafe { m_pArrVertex = (GLInternalVector*)System.Runtime.InteropServices.GCHandle.Alloc( m_pArrVertexGC, System.Runtime.InteropServices.GCHandleType.Pinned ).AddrOfPinnedObject(); }
		}
		
		public unsafe void AddPoint( float x, float y, float z )
		{
			if( m_nVertexCount == m_nMaxVertices )
			{
				RenderBorder();
				//	copy the last point as the initial point of the new segment
				GLInternalVector *pLastVertex = m_pArrVertex + ( m_nMaxVertices - 1 );
				
				*m_pArrVertex = *pLastVertex;
				
				m_nVertexCount = 1;
			}
			
			GLInternalVector *pVertexV = m_pArrVertex + m_nVertexCount;
			
			//set the coord on the next VECTOR, the next X must add 1 GLInternalVector
			pVertexV->x = x;
			pVertexV->y = y;
			pVertexV->z = z;
			
			m_nVertexCount = m_nVertexCount + 1;
		}
		
		public unsafe void AddPoint( ref Vector v )
		{
			if( m_nVertexCount == m_nMaxVertices )
			{
				RenderBorder();
				//	copy the last point as the initial point of the new segment
				GLInternalVector *pLastVertex = m_pArrVertex + ( m_nMaxVertices - 1 );
				
				*m_pArrVertex = *pLastVertex;
				
				m_nVertexCount = 1;
			}
			
			GLInternalVector *pVertexV = m_pArrVertex + m_nVertexCount;
			
			//set the coord on the next VECTOR, the next X must add 1 GLInternalVector
			pVertexV->x = v.x;
			pVertexV->y = v.y;
			pVertexV->z = v.z;
			
			m_nVertexCount = m_nVertexCount + 1;
		}
		
		#endregion
		
		#region .MEMBERS
		//	memory for a graphics core array
		internal Vector[] m_pArrVertexGC;
		
		// unmanaged pointer to the vertices
		internal unsafe GLInternalVector *m_pArrVertex;
		
		internal int m_nVertexCount;
		internal int m_nMaxVertices;
		#endregion
	}
}

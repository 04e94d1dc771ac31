/*
 * Holds the corner-cut size for rectangles with clipped edges: EdgePercent, 25 by default, scales
 * half the shorter side and is capped at that half.
 */
using System;

namespace Xceed.Chart.GraphicsGL
{
	
	public partial class GLCutEdgeRect : GLAxisParallelPrimitive
	{
		
		protected float m_fEdgePercent;
		public GLCutEdgeRect()
		{
			m_fEdgePercent = 25f;
		}
		
		public float EdgePercent
		{
			get { return m_fEdgePercent; }
			set { m_fEdgePercent = value; }
		}
		
		protected float CalcEdgeSize()
		{
			float fMinRadius;
			float fEdgeSizeTmp;
			fMinRadius = ( float )( System.Math.Min( Dimensions.x, Dimensions.y ) / 2 );
			// Dimensions 40×20 give fMinRadius 10, and 25 percent gives 10*25/50 = 5; any percent
			// above 50 is capped at 10.
			fEdgeSizeTmp = ( float )( ( ( double )fMinRadius * ( double )m_fEdgePercent ) / 50d );
			if( fEdgeSizeTmp > fMinRadius )
			{
				return fMinRadius;
			}
			else
			{
				return fEdgeSizeTmp;
			}
		}
	}
	
	public class GLCutEdgeRect2D : GLCutEdgeRect
	{
		public GLCutEdgeRect2D()
		{
		}
	}
	
	
}

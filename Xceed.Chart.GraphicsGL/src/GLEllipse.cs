using System;

namespace Xceed.Chart.GraphicsGL
{
	
	public partial class GLEllipse : GLAxisParallelPrimitive
	{
		#region .PUBLIC
		
		public GLEllipse()
		{
			m_nLevelOfDetail = 32;
		}
		
		#endregion
		
		#region .PROPERTIES
		
		public int LevelOfDetail
		{
			get { return m_nLevelOfDetail; }
			set
			{
				int nMax = 512;
				if( value <= 0 )
				{
					value = 1;
				}
				if( value > nMax )
				{
					value = nMax;
				}
				m_nLevelOfDetail = value;
			}
		}
		
		#endregion
		
		#region .INTERNAL
		internal unsafe void GetVectorFromAngle( GLInternalVector* v, float fAngle )
		{
			v->x = ( float )( Center.x + System.Math.Cos( fAngle ) * ( Dimensions.x / 2 ) );
			v->y = ( float )( Center.y + System.Math.Sin( fAngle ) * ( Dimensions.y / 2 ) );
			v->z = Center.z;
		}
		
		internal float GetIncrementAngleFromLOD()
		{
			//	the circle has a radius of 1 unit, meaning it is made from a square of 2.0f unit lenght and x axis will be the 
			//	perimeter of the circle
			
			//	this function just takes the LOD into account: lod * 2PI * r / (LOD*2) , means that if LOD would be 10, the square lenght 
			//	and the perimeter would be 2 * 10PI
			float fAngle = ( float )( System.Math.PI / m_nLevelOfDetail );
			return fAngle;
		}
		#endregion
		
		#region .MEMBERS
		internal int m_nLevelOfDetail;
		#endregion
	}
	
	public class GLEllipse2D : GLEllipse
	{
		#region .PUBLIC
		
		public GLEllipse2D()
		{
		}
		
		#endregion
	}
}

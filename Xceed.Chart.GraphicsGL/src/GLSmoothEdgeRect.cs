/*
 * Rounded-corner rectangle primitives built on the cut-edge size, with corners approximated in
 * angle steps of PI over the level of detail. The base class renders nothing. The 2D subclass
 * provides helpers that emit a corner arc either as its own triangle fan or as bare vertices
 * inside a caller's open glBegin block. Several other axis-parallel primitives are declared with
 * empty constructors.
 */
using System;

namespace Xceed.Chart.GraphicsGL
{
	using Xceed.Chart.GraphicsCore;
	using System.ComponentModel;
	
	
	public class GLSmoothEdgeRect : GLCutEdgeRect
	{
		/// <summary>
		/// Defaults to 32; the property keeps it between 1 and 64.
		/// </summary>
		protected int m_nLevelOfDetail;
		
		public GLSmoothEdgeRect()
		{
			m_nLevelOfDetail = 32;
		}
		
		[EditorBrowsable( EditorBrowsableState.Never )]
		public override void Render()
		{
			//	empty implementation for the parent, implements the rect's drawing on 2D specialized classes
		}
		
		[EditorBrowsable( EditorBrowsableState.Never )]
		public override void RenderBorder()
		{
			//	empty implementation for the parent, implements the rect's drawing on 2D specialized classes
		}
		public int LevelOfDetail
		{
			get { return m_nLevelOfDetail; }
			set
			{
				// A value of 0 becomes 1 and 100 becomes 64.
				int nMax = 64;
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
		
		/// <summary>
		/// At the default 32 the step is PI/32, about 0.098 radians, so a quarter-circle corner
		/// takes 16 steps.
		/// </summary>
		protected float GetIncrementAngleFromLOD()
		{
			//	the circle has a radius of 1 unit, meaning it is made from a square of 2.0f unit lenght and x axis will be the 
			//	perimeter of the circle
			
			float fAngle = ( float )( System.Math.PI / m_nLevelOfDetail );
			return fAngle;
		}
	}
	
	
	public partial class GLSmoothEdgeRect2D : GLSmoothEdgeRect
	{
		#region .PUBLIC
		
		public GLSmoothEdgeRect2D()
		{
		}
		
		#endregion
		
		#region .INTERNAL
		
		protected unsafe void DrawCircleSegment( GLInternalVector* vc, float fBeginAngle, float fEndAngle, float fIncrement, float fRad )
		{
			GL.glBegin( GL.GL_TRIANGLE_FAN );
			GL.glVertex3f( vc->x, vc->y, vc->z );
			float x, y;
			// y subtracts sin, so rising angles move toward smaller y. The vertex after the loop
			// lands exactly on fEndAngle. If fBeginAngle is not below fEndAngle, only that end
			// vertex follows the center.
			while( fBeginAngle < fEndAngle )
			{
				x = ( float )( vc->x + System.Math.Cos( fBeginAngle ) * fRad );
				y = ( float )( vc->y - System.Math.Sin( fBeginAngle ) * fRad );
				GL.glVertex3f( x, y, vc->z );
				fBeginAngle = fBeginAngle + fIncrement;
			}
			x = ( float )( vc->x + System.Math.Cos( fEndAngle ) * fRad );
			y = ( float )( vc->y - System.Math.Sin( fEndAngle ) * fRad );
			GL.glVertex3f( x, y, vc->z );
			GL.glEnd();
		}
		
		/// <summary>
		/// Emits the same arc points as DrawCircleSegment but without glBegin/glEnd or the center.
		/// The caller must open the primitive and can chain several corners into one outline.
		/// </summary>
		protected unsafe void DrawBorderSegment( GLInternalVector* vc, float fBeginAngle, float fEndAngle, float fIncrement, float fRad )
		{
			float x, y;
			while( fBeginAngle < fEndAngle )
			{
				x = ( float )( vc->x + System.Math.Cos( fBeginAngle ) * fRad );
				y = ( float )( vc->y - System.Math.Sin( fBeginAngle ) * fRad );
				GL.glVertex3f( x, y, vc->z );
				fBeginAngle = fBeginAngle + fIncrement;
			}
			x = ( float )( vc->x + System.Math.Cos( fEndAngle ) * fRad );
			y = ( float )( vc->y - System.Math.Sin( fEndAngle ) * fRad );
			GL.glVertex3f( x, y, vc->z );
		}
		
		#endregion
	}
	
	public partial class GLTriangle2D : GLAxisParallelPrimitive
	{
		public GLTriangle2D()
		{
		}
	}
	
	public partial class GLInvertedTriangle2D : GLAxisParallelPrimitive
	{
		public GLInvertedTriangle2D()
		{
		}
	}
	
	public partial class GLDiamond2D : GLAxisParallelPrimitive
	{
		public GLDiamond2D()
		{
		}
	}
	
	public partial class GLStar : GLAxisParallelPrimitive
	{
		public GLStar()
		{
		}
	}
	
	public partial class GLCross : GLAxisParallelPrimitive
	{
		public GLCross()
		{
		}
	}
}

/*
 * Draws a segment of a torus between a begin angle and an end angle. The constructor sets both the
 * sweep and the elevation range to a full turn, with a level of detail of 34. Render cuts the
 * sweep into steps of PI divided by the level of detail, draws quads for each full step and then
 * one final partial step, and closes the ends with begin and end caps. When a texture is bound, it
 * flushes the vertex array and sets the texture mapping for the body and again for each cap.
 */
using System.ComponentModel;

namespace Xceed.Chart.GraphicsGL
{
	public partial class GLTorusSegment : GLSegmentPrimitive
	{
		#region .PUBLIC
		
		public GLTorusSegment()
		{
			m_fRadius1 = 0.5f;
			m_fRadius2 = 0.5f;
			m_fBeginAngle = 0;
			m_fEndAngle = (float)( 2.0f * System.Math.PI );
			m_fElevationAngleBegin = 0;
			m_fElevationAngleEnd = (float)( 2.0f * System.Math.PI );
			m_nLevelOfDetail = 34;
		}
		
		[EditorBrowsable( EditorBrowsableState.Never )]
		public override void Render()
		{
			// At a level of detail of 34 each step is PI / 34, about 0.092 radians, so a full turn
			// takes 68 steps.
			float fIncrementAngle = GetIncrementAngleFromLOD();
			float fStart = m_fBeginAngle;
			float fEnd = fStart + fIncrementAngle;
			
			if( m_pDevice.CurrentTexture == null )
			{
				// The loop stops before the end angle is reached and the call after it covers the
				// remainder. So at least one segment is drawn even when the sweep is shorter than
				// one step.
				while( fEnd < m_fEndAngle )
				{
					DrawSegmentQuads( fStart, fEnd );
					fStart = fEnd;
					fEnd += fIncrementAngle;
				}
				
				DrawSegmentQuads( fStart, m_fEndAngle );
				DrawBeginAngleTap();
				DrawEndAngleTap();
			}
			else
			{
				// Pending vertices are flushed before the texture mapping changes, so they keep
				// the mapping they were built with.
				m_pArray.FlushArrays();
				
				SetTorusTextureFace();
				
				while( fEnd < m_fEndAngle )
				{
					DrawSegmentQuads( fStart, fEnd );
					fStart = fEnd;
					fEnd += fIncrementAngle;
				}
				
				DrawSegmentQuads( fStart, m_fEndAngle );
				
				// Each cap gets a mapping for its own angle before it is drawn, because it faces a
				// different way from the body.
				SetTapTextureFace( m_fBeginAngle );
				DrawBeginAngleTap();
				SetTapTextureFace( m_fEndAngle );
				DrawEndAngleTap();
			}
		}
		
		[EditorBrowsable( EditorBrowsableState.Never )]
		public void SetElevationAngles( float fBegin, float fEnd )
		{
			// Stores both angles as given, with no check on their order or range.
			m_fElevationAngleBegin = fBegin;
			m_fElevationAngleEnd = fEnd;
		}
		
		#endregion
		
		#region .PROPERTIES
		
		public int LevelOfDetail
		{
			get { return m_nLevelOfDetail; }
			set
			{
				// The value is clamped to the range 1 to 200: 0 becomes 1 and 500 becomes 200.
				// This keeps the step PI / value finite and stops the number of segments from
				// growing without limit.
				if( value <= 0 )
				{
					value = 1;
				}
				if( value > 200 )
				{
					value = 200;
				}
				m_nLevelOfDetail = value;
			}
		}
		#endregion
		
		#region .PROTECTED
		
		protected float GetIncrementAngleFromLOD()
		{
			//	the torus is 1 unit wide, meaning it is made from a circle of 0.5unit radius(0.2*PI*r) and the thickness of float tube
			//	will be 
			
			//	this way it is possible to calculate the amount of grisds for a specific LOD
			float fAngle = (float)( System.Math.PI / m_nLevelOfDetail );
			return fAngle;
		}
		#endregion
		
		#region .MEMBERS
		
		public float m_fRadius1;
		public float m_fRadius2;
		protected int m_nLevelOfDetail;
		protected float m_fElevationAngleBegin;
		protected float m_fElevationAngleEnd;
		#endregion
	}
}

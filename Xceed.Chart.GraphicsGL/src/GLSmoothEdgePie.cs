/*
 * Draws parts of a pie slice with a rounded outer rim, building on a torus segment. The flat sides
 * at the begin and end angles are each split into three depth bands, with an extra strip reaching
 * out to the full radius in the middle band. The rim is swept in angle steps. Helpers compute
 * points on the slice's two circles, set texture generation planes and choose a quarter-turn span
 * of the inherited elevation angles.
 */
using System;
using Xceed.Chart.Graphics2D;
using Xceed.Chart.GraphicsCore;

namespace Xceed.Chart.GraphicsGL
{
	/// <summary>
	/// The GLSmoothEdgePie class represents a pie shape with the outside edge in a curved state.
	/// </summary>
	/// <category>Primitive</category>
	public partial class GLSmoothEdgePie : GLTorusSegment
	{
		public float m_fRadius; // Controls the width of the pie.
		public float m_fDepth; // Controls the depth of the pie. 

		protected int m_nEdgePercent;

		public GLSmoothEdgePie()
		{
			m_fDepth = 1.0F;
			m_fRadius = 1.0F;
			m_nEdgePercent = 25;
		}

		public int EdgePercent
		{
			get
			{
				return m_nEdgePercent;
			}
			set
			{
				// Values are clamped rather than rejected, so -5 becomes 0 and 70 becomes 50.
				if( value < 0 )
					value = 0;
				if( value > 50 )
					value = 50; // only up to 50 makes sense - if it was 100% we would see nothing

				m_nEdgePercent = value;
			}
		}



		/// <summary>
		/// The span is cut into steps of the given angle plus a shorter last one: begin 0, end 1
		/// and step 0.3 draw 0–0.3, 0.3–0.6, 0.6–0.9 and 0.9–1. A step of zero or less never ends
		/// the loop, and one at least as wide as the span draws a single segment.
		/// </summary>
		protected void DrawSmoothEdge( float fIncrementAngle )
		{
			float fEndIncrementAngle;
			float fBeginIncrementAngle = m_fBeginAngle;
			for( fEndIncrementAngle = m_fBeginAngle + fIncrementAngle; fEndIncrementAngle < m_fEndAngle; fEndIncrementAngle += fIncrementAngle )
			{
				DrawSegmentQuads( fBeginIncrementAngle, fEndIncrementAngle );
				fBeginIncrementAngle = fEndIncrementAngle;
			}

			DrawSegmentQuads( fBeginIncrementAngle, m_fEndAngle );
		}

		protected void DrawBeginAngleInnerSides()
		{
			float x0, y0, z0, z1, z2, z3;
			float depth2 = (float)( m_fDepth / 2.0 );
			float beginAngle;
			float x1, y1;
			float cosAngle = (float)Math.Cos( m_fBeginAngle );
			float sinAngle = (float)Math.Sin( m_fBeginAngle );
			// With depth 1, m_fRadius2 0.25 and centre z 0, the bands are split at z 0.5, 0.25,
			// -0.25 and -0.5.
			z0 = (float)( this.Center.z + depth2 );
			z1 = (float)( this.Center.z + depth2 - m_fRadius2 );
			z2 = (float)( this.Center.z - depth2 + m_fRadius2 );
			z3 = (float)( this.Center.z - depth2 );
			x0 = (float)( this.Center.x + ( cosAngle * m_fRadius1 ) );
			y0 = (float)( this.Center.y + ( sinAngle * m_fRadius1 ) );
			x1 = (float)( this.Center.x + ( cosAngle * m_fRadius ) );
			y1 = (float)( this.Center.y + ( sinAngle * m_fRadius ) );
			// The normal is the radial direction turned back a quarter turn, so it faces away from
			// the slice on the begin side.
			beginAngle = (float)( m_fBeginAngle - Math.PI / 2.0F );
			GL.glNormal3f( (float)Math.Cos( beginAngle ), (float)Math.Sin( beginAngle ), 0.0F );
			GL.glBegin( GL.GL_QUADS );
			GL.glVertex3f( this.Center.x, this.Center.y, z1 );
			GL.glVertex3f( x0, y0, z1 );
			GL.glVertex3f( x0, y0, z0 );
			GL.glVertex3f( this.Center.x, this.Center.y, z0 );
			GL.glVertex3f( this.Center.x, this.Center.y, z2 );
			GL.glVertex3f( x0, y0, z2 );
			GL.glVertex3f( x0, y0, z1 );
			GL.glVertex3f( this.Center.x, this.Center.y, z1 );
			GL.glVertex3f( this.Center.x, this.Center.y, z3 );
			GL.glVertex3f( x0, y0, z3 );
			GL.glVertex3f( x0, y0, z2 );
			GL.glVertex3f( this.Center.x, this.Center.y, z2 );
			// The last quad reaches from m_fRadius1 out to m_fRadius, in the middle band only.
			GL.glVertex3f( x0, y0, z2 );
			GL.glVertex3f( x1, y1, z2 );
			GL.glVertex3f( x1, y1, z1 );
			GL.glVertex3f( x0, y0, z1 );
			GL.glEnd();
		}

		protected void DrawEndAngleInnerSides()
		{
			float x0, y0, z0, z1, z2, z3;
			float depth2 = (float)( m_fDepth / 2.0 );
			float angle;
			float x1, y1;
			float cosAngle = (float)Math.Cos( m_fEndAngle );
			float sinAngle = (float)Math.Sin( m_fEndAngle );

			z0 = (float)( Center.z + depth2 );
			z1 = (float)( Center.z + ( depth2 - m_fRadius2 ) );
			z2 = (float)( Center.z - ( depth2 - m_fRadius2 ) );
			z3 = (float)( Center.z - depth2 );

			x0 = (float)( Center.x + ( cosAngle * m_fRadius1 ) );
			y0 = (float)( Center.y + ( sinAngle * m_fRadius1 ) );
			x1 = (float)( Center.x + ( cosAngle * m_fRadius ) );
			y1 = (float)( Center.y + ( sinAngle * m_fRadius ) );

			// Here the normal turns forward a quarter turn and the vertices run the other way,
			// mirroring the begin side.
			angle = (float)( m_fEndAngle + ( Math.PI / 2.0F ) );
			GL.glNormal3f( (float)Math.Cos( angle ), (float)Math.Sin( angle ), 0.0F );
			GL.glBegin( GL.GL_QUADS );
			GL.glVertex3f( Center.x, Center.y, z0 );
			GL.glVertex3f( x0, y0, z0 );
			GL.glVertex3f( x0, y0, z1 );
			GL.glVertex3f( Center.x, Center.y, z1 );
			GL.glVertex3f( Center.x, Center.y, z1 );
			GL.glVertex3f( x0, y0, z1 );
			GL.glVertex3f( x0, y0, z2 );
			GL.glVertex3f( Center.x, Center.y, z2 );
			GL.glVertex3f( Center.x, Center.y, z2 );
			GL.glVertex3f( x0, y0, z2 );
			GL.glVertex3f( x0, y0, z3 );
			GL.glVertex3f( Center.x, Center.y, z3 );
			GL.glVertex3f( x0, y0, z1 );
			GL.glVertex3f( x1, y1, z1 );
			GL.glVertex3f( x1, y1, z2 );
			GL.glVertex3f( x0, y0, z2 );
			GL.glEnd();
		}

		protected unsafe void SetOuterSidesTextureFace(
		  GLInternalVector* v1,
		  GLInternalVector* v2,
		  GLInternalVector* v3 )
		{
			float depth2 = (float)( m_fDepth / 2.0 );

			// After the copy, v2 is raised by half the depth while v1 and v3 are lowered by it,
			// and the three points then set the current texture's generation planes.
			GL.CopyVector( v2, v1 );
			v2->z += depth2;
			v1->z -= depth2;
			v3->z -= depth2;
			this.m_pDevice.CurrentTexture.SetTextureGenerationPlanes( v1, v2, v3 );
		}

		protected unsafe void GetFaceVectorFromAngle(
		  GLInternalVector* v,
		  float fAngle )
		{
			// The point lies on the m_fRadius1 circle at the given angle and at the centre's
			// depth; GetVectorFromAngle below does the same on the m_fRadius circle.
			v->x = (float)( Center.x + (float)Math.Cos( fAngle ) * (double)m_fRadius1 );
			v->y = (float)( Center.y + (float)Math.Sin( fAngle ) * (double)m_fRadius1 );
			v->z = this.Center.z;
		}

		protected unsafe void GetVectorFromAngle(
		  GLInternalVector* v,
		  float fAngle )
		{
			v->x = (float)( Center.x + (float)Math.Cos( fAngle ) * (double)m_fRadius );
			v->y = (float)( Center.y + (float)Math.Sin( fAngle ) * (double)m_fRadius );
			v->z = this.Center.z;
		}

		protected void SetTopEdgeElevations()
		{
			// A quarter turn from 3π/2 to 2π; SetBottomEdgeElevations uses 0 to π/2 instead.
			m_fElevationAngleBegin = (float)( Math.PI * 3.0 / 2.0 );
			m_fElevationAngleEnd = (float)( Math.PI * 2.0 );
		}

		protected void SetBottomEdgeElevations()
		{
			m_fElevationAngleBegin = 0;
			m_fElevationAngleEnd = (float)( Math.PI / 2.0 );
		}


	}
}

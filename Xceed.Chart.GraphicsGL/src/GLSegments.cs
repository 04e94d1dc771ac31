using System;
using System.ComponentModel;
using Xceed.Chart.GraphicsCore;

namespace Xceed.Chart.GraphicsGL
{
	// Pie slices, torus segments and smooth-edge bars: angles count counter-clockwise in the x, y plane
	// from +x, depth runs along z.

	public unsafe partial class GLPie
	{
		[EditorBrowsable( EditorBrowsableState.Never )]
		public override void Render()
		{
			float fInc = GetIncrementAngleFromLOD();
			float zFront = Center.z + m_fDepth / 2, zBack = Center.z - m_fDepth / 2;
			bool bTexture = m_pDevice.CurrentTexture != null && m_pDevice.TextureMapper != null;
			GLInternalVector v, w, n;

			m_pArray.FlushArrays();
			if( bTexture )
			{
				Vector v1 = new Vector( Center.x - m_fRadius, Center.y - m_fRadius, zFront ), v2 = new Vector( v1.x, Center.y + m_fRadius, zFront ), v3 = new Vector( Center.x + m_fRadius, v1.y, zFront );
				m_pDevice.CurrentTexture.SetTextureGenerationPlanes( ref v1, ref v2, ref v3 );
			}

			// front (+z) and back (-z) faces
			GL.glNormal3f( 0, 0, 1 );
			GL.glBegin( GL.GL_TRIANGLE_FAN );
			GL.glVertex3f( Center.x, Center.y, zFront );
			for( float a = m_fBeginAngle; ; a += fInc )
			{
				GetVectorFromAngle( &v, Math.Min( a, m_fEndAngle ) );
				GL.glVertex3f( v.x, v.y, zFront );
				if( a >= m_fEndAngle ) break;
			}
			GL.glEnd();

			GL.glNormal3f( 0, 0, -1 );
			GL.glBegin( GL.GL_TRIANGLE_FAN );
			GL.glVertex3f( Center.x, Center.y, zBack );
			for( float a = m_fEndAngle; ; a -= fInc )
			{
				GetVectorFromAngle( &v, Math.Max( a, m_fBeginAngle ) );
				GL.glVertex3f( v.x, v.y, zBack );
				if( a <= m_fBeginAngle ) break;
			}
			GL.glEnd();

			// the outer side, quad by quad (each with its own texture face when textured)
			for( float a = m_fBeginAngle; a < m_fEndAngle; a += fInc )
			{
				float a1 = Math.Min( a + fInc, m_fEndAngle );
				if( bTexture )
				{
					GLInternalVector t1, t2, t3;
					GetVectorFromAngle( &t1, a );
					GetVectorFromAngle( &t3, a1 );
					SetOuterSidesTextureFace( &t1, &t2, &t3 );
				}
				GetVectorFromAngle( &v, a );
				GetVectorFromAngle( &w, a1 );
				GL.glBegin( GL.GL_QUADS );
				GL.glNormal3f( (float)Math.Cos( a ), (float)Math.Sin( a ), 0 );
				GL.glVertex3f( v.x, v.y, zBack );
				GL.glNormal3f( (float)Math.Cos( a1 ), (float)Math.Sin( a1 ), 0 );
				GL.glVertex3f( w.x, w.y, zBack );
				GL.glVertex3f( w.x, w.y, zFront );
				GL.glNormal3f( (float)Math.Cos( a ), (float)Math.Sin( a ), 0 );
				GL.glVertex3f( v.x, v.y, zFront );
				GL.glEnd();
			}

			// the two cut sides, from the centre to the rim
			GetVectorFromAngle( &v, m_fBeginAngle );
			GL.InitVector( &n, (float)Math.Sin( m_fBeginAngle ), -(float)Math.Cos( m_fBeginAngle ), 0 );
			DrawCutSide( &v, &n, zFront, zBack, false );
			GetVectorFromAngle( &v, m_fEndAngle );
			GL.InitVector( &n, -(float)Math.Sin( m_fEndAngle ), (float)Math.Cos( m_fEndAngle ), 0 );
			DrawCutSide( &v, &n, zFront, zBack, true );
		}

		void DrawCutSide( GLInternalVector* pRim, GLInternalVector* pNormal, float zFront, float zBack, bool bEnd )
		{
			GL.EmitNormal( pNormal );
			GL.glBegin( GL.GL_QUADS );
			GL.glVertex3f( Center.x, Center.y, bEnd ? zBack : zFront );
			GL.glVertex3f( Center.x, Center.y, bEnd ? zFront : zBack );
			GL.glVertex3f( pRim->x, pRim->y, bEnd ? zFront : zBack );
			GL.glVertex3f( pRim->x, pRim->y, bEnd ? zBack : zFront );
			GL.glEnd();
		}

		// the slice's outline on the front and back faces, and the rim edges joining them
		protected void WireBorders( float fIncrementAngle )
		{
			GLInternalVector v;
			float zFront = Center.z + m_fDepth / 2, zBack = Center.z - m_fDepth / 2;

			foreach( float z in new float[] { zFront, zBack } )
			{
				GL.glBegin( GL.GL_LINE_LOOP );
				GL.glVertex3f( Center.x, Center.y, z );
				for( float a = m_fBeginAngle; ; a += fIncrementAngle )
				{
					GetVectorFromAngle( &v, Math.Min( a, m_fEndAngle ) );
					GL.glVertex3f( v.x, v.y, z );
					if( a >= m_fEndAngle ) break;
				}
				GL.glEnd();
			}

			GL.glBegin( GL.GL_LINES );
			GL.glVertex3f( Center.x, Center.y, zFront );
			GL.glVertex3f( Center.x, Center.y, zBack );
			foreach( float a in new float[] { m_fBeginAngle, m_fEndAngle } )
			{
				GetVectorFromAngle( &v, a );
				GL.glVertex3f( v.x, v.y, zFront );
				GL.glVertex3f( v.x, v.y, zBack );
			}
			GL.glEnd();
		}
	}

	// The ring (radius m_fRadius1 round Center, in the x, y plane) of a tube (radius m_fRadius2) between two
	// ring angles, over the tube's elevation range.
	public unsafe partial class GLTorusSegment
	{
		void TubePoint( float fAngle, float fElevation, bool bNormal )
		{
			float r = m_fRadius1 + m_fRadius2 * (float)Math.Cos( fElevation );
			float ca = (float)Math.Cos( fAngle ), sa = (float)Math.Sin( fAngle );
			if( bNormal )
				GL.glNormal3f( (float)Math.Cos( fElevation ) * ca, (float)Math.Cos( fElevation ) * sa, (float)Math.Sin( fElevation ) );
			GL.glVertex3f( Center.x + r * ca, Center.y + r * sa, Center.z + m_fRadius2 * (float)Math.Sin( fElevation ) );
		}

		protected void DrawSegmentQuads( float fBeginAngle, float fEndAngle )
		{
			float fInc = GetIncrementAngleFromLOD();
			GL.glBegin( GL.GL_TRIANGLE_STRIP );
			for( float e = m_fElevationAngleBegin; ; e += fInc )
			{
				float fElevation = Math.Min( e, m_fElevationAngleEnd );
				TubePoint( fBeginAngle, fElevation, true );
				TubePoint( fEndAngle, fElevation, true );
				if( e >= m_fElevationAngleEnd ) break;
			}
			GL.glEnd();
		}

		// the tube's cut at an angle: facing back along the ring at the begin angle, forward at the end
		void DrawTap( float fAngle, bool bEnd )
		{
			float fInc = GetIncrementAngleFromLOD();
			float fSign = bEnd ? 1f : -1f;
			GL.glNormal3f( -fSign * (float)Math.Sin( fAngle ), fSign * (float)Math.Cos( fAngle ), 0 );
			GL.glBegin( GL.GL_TRIANGLE_FAN );
			GL.glVertex3f( Center.x + m_fRadius1 * (float)Math.Cos( fAngle ), Center.y + m_fRadius1 * (float)Math.Sin( fAngle ), Center.z );
			if( !bEnd )
			{
				for( float e = m_fElevationAngleBegin; ; e += fInc )
				{
					TubePoint( fAngle, Math.Min( e, m_fElevationAngleEnd ), false );
					if( e >= m_fElevationAngleEnd ) break;
				}
			}
			else
			{
				for( float e = m_fElevationAngleEnd; ; e -= fInc )
				{
					TubePoint( fAngle, Math.Max( e, m_fElevationAngleBegin ), false );
					if( e <= m_fElevationAngleBegin ) break;
				}
			}
			GL.glEnd();
		}

		protected void DrawBeginAngleTap()
		{
			DrawTap( m_fBeginAngle, false );
		}

		protected void DrawEndAngleTap()
		{
			DrawTap( m_fEndAngle, true );
		}

		// the texture over the whole ring in the x, y plane
		protected void SetTorusTextureFace()
		{
			float r = m_fRadius1 + m_fRadius2;
			Vector v1 = new Vector( Center.x - r, Center.y - r, Center.z ), v2 = new Vector( v1.x, Center.y + r, Center.z ), v3 = new Vector( Center.x + r, v1.y, Center.z );
			m_pDevice.CurrentTexture.SetTextureGenerationPlanes( ref v1, ref v2, ref v3 );
		}

		// the texture over the tube's cut at fAngle
		protected void SetTapTextureFace( float fAngle )
		{
			float ca = (float)Math.Cos( fAngle ), sa = (float)Math.Sin( fAngle );
			float cx = Center.x + m_fRadius1 * ca, cy = Center.y + m_fRadius1 * sa, r = m_fRadius2;
			Vector v1 = new Vector( cx - r * ca, cy - r * sa, Center.z - r ), v2 = new Vector( v1.x, v1.y, Center.z + r ), v3 = new Vector( cx + r * ca, cy + r * sa, Center.z - r );
			m_pDevice.CurrentTexture.SetTextureGenerationPlanes( ref v1, ref v2, ref v3 );
		}
	}

	// The box with rounded edges: flat faces inset by the edge, quarter tubes along the edges and sphere
	// octants at the corners.
	public unsafe partial class GLSmoothEdgeBar
	{
		protected void RenderWithTexture()
		{
			m_pArray.FlushArrays();
			if( m_pDevice.TextureMapper != null )
			{
				Vector v1 = new Vector( Center.x - Dimensions.x / 2, Center.y - Dimensions.y / 2, Center.z + Dimensions.z / 2 );
				Vector v2 = new Vector( v1.x, Center.y + Dimensions.y / 2, v1.z ), v3 = new Vector( Center.x + Dimensions.x / 2, v1.y, v1.z );
				m_pDevice.CurrentTexture.SetTextureGenerationPlanes( ref v1, ref v2, ref v3 );
			}
			RenderNoTexture();
		}

		protected void RenderNoTexture()
		{
			const float PI = (float)Math.PI;
			GLSmoothBarRenderInfo ri;
			GLSmoothBarRenderInfo* r = &ri;
			GLInternalVector vc, vd;

			m_pArray.FlushArrays();
			InitRenderInfo( r );

			// the four sides
			GL.glBegin( GL.GL_QUADS );
			FrontFace( r );
			LeftFace( r );
			BackFace( r );
			RightFace( r );
			GL.glEnd();

			// top and bottom: the inner rectangle; without a rounded edge there, the border strips and
			// rounded corners too
			TopFace( r );
			BottomFace( r );
			if( r->fTopEdgeHeight <= 0 )
				DrawTopFaceRects( r );
			if( r->fBottomEdgeHeight <= 0 )
				DrawBottomFaceRects( r );
			float[] arrCornerX = { r->fRightMinorLine, r->fRightMinorLine, r->fLeftMinorLine, r->fLeftMinorLine };
			float[] arrCornerZ = { r->fBackMinorLine, r->fFrontMinorLine, r->fBackMinorLine, r->fFrontMinorLine };
			float[] arrCornerAngle = { 0, 1.5f * PI, 0.5f * PI, PI };	// back-right, front-right, back-left, front-left
			for( int i = 0; i < 4; i++ )
			{
				float a = arrCornerAngle[ i ];
				GL.InitVector( &vc, arrCornerX[ i ], r->fTopMajorLine, arrCornerZ[ i ] );
				GL.glNormal3f( 0, 1, 0 );
				if( r->fTopEdgeHeight <= 0 )
					DrawTopCircleSegment( &vc, a, a + PI / 2, r );
				vc.y = r->fBottomMajorLine;
				GL.glNormal3f( 0, -1, 0 );
				if( r->fBottomEdgeHeight <= 0 )
					DrawBottomCircleSegment( &vc, a, a + PI / 2, r );

				// the vertical edge
				GL.InitVector( &vd, r->fEdgeWidth, 0, r->fEdgeWidth );
				DrawYTube( a, a + PI / 2, &vc, &vd, r );
			}

			// the edges along x (top and bottom, back and front) and along z (top and bottom, right and left)
			float[] arrEdgeY = { r->fTopMinorLine, r->fTopMinorLine, r->fBottomMinorLine, r->fBottomMinorLine };
			float[] arrEdgeHeight = { r->fTopEdgeHeight, r->fTopEdgeHeight, r->fBottomEdgeHeight, r->fBottomEdgeHeight };
			float[] arrXTubeZ = { r->fBackMinorLine, r->fFrontMinorLine, r->fBackMinorLine, r->fFrontMinorLine };
			float[] arrXTubeAngle = { 0, 0.5f * PI, 1.5f * PI, PI };
			float[] arrZTubeX = { r->fRightMinorLine, r->fLeftMinorLine, r->fRightMinorLine, r->fLeftMinorLine };
			float[] arrZTubeAngle = { 0, 0.5f * PI, 1.5f * PI, PI };
			for( int i = 0; i < 4; i++ )
			{
				if( arrEdgeHeight[ i ] <= 0 )
					continue;
				GL.InitVector( &vc, 0, arrEdgeY[ i ], arrXTubeZ[ i ] );
				GL.InitVector( &vd, 0, arrEdgeHeight[ i ], r->fEdgeWidth );
				DrawXTube( arrXTubeAngle[ i ], arrXTubeAngle[ i ] + PI / 2, &vc, &vd, r );
				GL.InitVector( &vc, arrZTubeX[ i ], arrEdgeY[ i ], 0 );
				GL.InitVector( &vd, r->fEdgeWidth, arrEdgeHeight[ i ], 0 );
				DrawZTube( arrZTubeAngle[ i ], arrZTubeAngle[ i ] + PI / 2, &vc, &vd, r );
			}

			// the eight corners: sphere octants scaled to the edge's size (normals renormalized)
			GLSphereSegment segment;
			GL.glEnable( GL.GL_NORMALIZE );
			for( int i = 0; i < 8; i++ )
			{
				bool bTop = i < 4;
				float fHeight = bTop ? r->fTopEdgeHeight : r->fBottomEdgeHeight;
				if( fHeight <= 0 || r->fEdgeWidth <= 0 )
					continue;
				float a = arrCornerAngle[ i % 4 ];
				m_pDevice.BeginTransformNF();
				m_pDevice.SetTranslationNF( arrCornerX[ i % 4 ], bTop ? r->fTopMinorLine : r->fBottomMinorLine, arrCornerZ[ i % 4 ] );
				m_pDevice.SetScaleNF( r->fEdgeWidth, fHeight, r->fEdgeWidth );
				GL.SetThetaRange( &segment, a, a + PI / 2 );
				GL.SetPhiRange( &segment, bTop ? 0 : -PI / 2, bTop ? PI / 2 : 0 );
				GL.DrawThetaSlices( &segment, r->fIncrementAngle );
				m_pDevice.EndTransformNF();
			}
			GL.glDisable( GL.GL_NORMALIZE );
		}
	}

	// A pie slice whose rim is rounded on both faces: flat faces out to m_fRadius1, quarter tubes of
	// radius m_fRadius2 (EdgePercent of the smaller of radius and depth) round them, a flat band between.
	public unsafe partial class GLSmoothEdgePie
	{
		[EditorBrowsable( EditorBrowsableState.Never )]
		public override void Render()
		{
			float fInc = GetIncrementAngleFromLOD();
			float fDepth2 = m_fDepth / 2, zCenter = Center.z;
			m_fRadius2 = Math.Min( m_fRadius, m_fDepth ) * m_nEdgePercent / 100f;
			m_fRadius1 = m_fRadius - m_fRadius2;
			float z0 = zCenter + fDepth2, z1 = z0 - m_fRadius2, z3 = zCenter - fDepth2, z2 = z3 + m_fRadius2;
			GLInternalVector v, w;

			m_pArray.FlushArrays();
			if( m_pDevice.CurrentTexture != null && m_pDevice.TextureMapper != null )
				SetTorusTextureFace();

			// the two faces, inside the rounded rim
			GL.glNormal3f( 0, 0, 1 );
			GL.glBegin( GL.GL_TRIANGLE_FAN );
			GL.glVertex3f( Center.x, Center.y, z0 );
			for( float a = m_fBeginAngle; ; a += fInc )
			{
				GetFaceVectorFromAngle( &v, Math.Min( a, m_fEndAngle ) );
				GL.glVertex3f( v.x, v.y, z0 );
				if( a >= m_fEndAngle ) break;
			}
			GL.glEnd();
			GL.glNormal3f( 0, 0, -1 );
			GL.glBegin( GL.GL_TRIANGLE_FAN );
			GL.glVertex3f( Center.x, Center.y, z3 );
			for( float a = m_fEndAngle; ; a -= fInc )
			{
				GetFaceVectorFromAngle( &v, Math.Max( a, m_fBeginAngle ) );
				GL.glVertex3f( v.x, v.y, z3 );
				if( a <= m_fBeginAngle ) break;
			}
			GL.glEnd();

			// the flat band of the rim between the rounded edges
			GL.glBegin( GL.GL_QUADS );
			for( float a = m_fBeginAngle; a < m_fEndAngle; a += fInc )
			{
				float a1 = Math.Min( a + fInc, m_fEndAngle );
				GetVectorFromAngle( &v, a );
				GetVectorFromAngle( &w, a1 );
				GL.glNormal3f( (float)Math.Cos( a ), (float)Math.Sin( a ), 0 );
				GL.glVertex3f( v.x, v.y, z2 );
				GL.glNormal3f( (float)Math.Cos( a1 ), (float)Math.Sin( a1 ), 0 );
				GL.glVertex3f( w.x, w.y, z2 );
				GL.glVertex3f( w.x, w.y, z1 );
				GL.glNormal3f( (float)Math.Cos( a ), (float)Math.Sin( a ), 0 );
				GL.glVertex3f( v.x, v.y, z1 );
			}
			GL.glEnd();

			// the rounded edges towards +z and -z, each closed at the cut sides
			if( m_fRadius2 > 0 )
			{
				SetBottomEdgeElevations();
				Center.z = z1;
				DrawSmoothEdge( fInc );
				DrawBeginAngleTap();
				DrawEndAngleTap();
				SetTopEdgeElevations();
				Center.z = z2;
				DrawSmoothEdge( fInc );
				DrawBeginAngleTap();
				DrawEndAngleTap();
				Center.z = zCenter;
			}

			DrawBeginAngleInnerSides();
			DrawEndAngleInnerSides();
		}
	}
}

/*
 * Draws three solids in OpenGL: a box with chamfered edges, a pyramid cut by two horizontal planes
 * and a cone cut the same way. Each Render fills a stack-local info struct through a preparation
 * method. When the device has both a current texture and a texture mapper, it sets texture planes
 * before drawing. The bar and the pyramid flush m_pArray and then emit quads directly between
 * glBegin and glEnd, while the cone writes its side into quad space reserved in m_pArray. Each
 * RenderBorder draws the outlines once, or twice in two-stage line mode: once after the colour
 * pass is enabled and again after the depth pass is enabled.
 */
using System;
using System.ComponentModel;
using Xceed.Chart.GraphicsCore;

namespace Xceed.Chart.GraphicsGL
{
	// The box with chamfered edges: the octagonal prism of its sides, the top and bottom faces, and the
	// chamfers between them.
	public unsafe partial class GLCutEdgeBar
	{
		[EditorBrowsable( EditorBrowsableState.Never )]
		public override void Render()
		{
			GLEdgeBarRenderInfo ri;
			// ri lives on the stack, so its address can be taken without fixed, and the face
			// helpers and Chamfer all read the same positions through r.
			GLEdgeBarRenderInfo* r = &ri;
			InitRenderInfo( r );

			m_pArray.FlushArrays();
			if( m_pDevice.CurrentTexture != null && m_pDevice.TextureMapper != null )
				GLPyramidFaces.SetFrontTexturePlanes( m_pDevice, ref Center, ref Dimensions );

			// One GL_QUADS block holds the sides, middle edges, faces and chamfers, so each helper
			// called inside it has to emit vertices in groups of four.
			GL.glBegin( GL.GL_QUADS );
			FrontFace( r );
			LeftFace( r );
			BackFace( r );
			RightFace( r );
			FrontMiddleEdges( r );
			BackMiddleEdges( r );
			TopFace( r );
			BottomFace( r );
			// A chamfer is drawn only where its height is positive, since at zero height the
			// octagon and the face lie at the same level.
			if( r->m_fTopHeight > 0 )
				Chamfer( r, r->m_fTopEdgePosY, r->m_fTopPosY, true );
			if( r->m_fBottomHeight > 0 )
				Chamfer( r, r->m_fBottomEdgePosY, r->m_fBottomPosY, false );
			GL.glEnd();
		}

		// from the octagon of the sides at y0 to the inset face at y1: four slopes and four corner triangles
		void Chamfer( GLEdgeBarRenderInfo* r, float y0, float y1, bool bUp )
		{
			// The sides' octagon as eight (x, z) corners: along the front from left to right, down
			// the right side, along the back from right to left, then up the left side. Straight
			// edges lie on the outer planes and diagonal ones cut each corner.
			float[] arrOctagon = {
				r->m_fLeftEdgePosX, r->m_fFrontPosZ, r->m_fRightEdgePosX, r->m_fFrontPosZ, r->m_fRightPosX, r->m_fFrontEdgePosZ, r->m_fRightPosX, r->m_fBackEdgePosZ,
				r->m_fRightEdgePosX, r->m_fBackPosZ, r->m_fLeftEdgePosX, r->m_fBackPosZ, r->m_fLeftPosX, r->m_fBackEdgePosZ, r->m_fLeftPosX, r->m_fFrontEdgePosZ };
			// The inset face as eight points paired with the octagon's, where each face corner
			// appears twice. For a diagonal octagon edge both ends therefore map to one face
			// corner; for example, i = 1 uses face points 1 and 2, both (RightEdgePosX,
			// FrontEdgePosZ).
			float[] arrFace = {
				r->m_fLeftEdgePosX, r->m_fFrontEdgePosZ, r->m_fRightEdgePosX, r->m_fFrontEdgePosZ, r->m_fRightEdgePosX, r->m_fFrontEdgePosZ, r->m_fRightEdgePosX, r->m_fBackEdgePosZ,
				r->m_fRightEdgePosX, r->m_fBackEdgePosZ, r->m_fLeftEdgePosX, r->m_fBackEdgePosZ, r->m_fLeftEdgePosX, r->m_fBackEdgePosZ, r->m_fLeftEdgePosX, r->m_fFrontEdgePosZ };

			for( int i = 0; i < 8; i++ )
			{
				// j wraps to 0 after 7, so the last slope joins the left side's front end back to
				// the first corner.
				int j = ( i + 1 ) % 8;
				Vector a = new Vector( arrOctagon[ 2 * i ], y0, arrOctagon[ 2 * i + 1 ] ), b = new Vector( arrOctagon[ 2 * j ], y0, arrOctagon[ 2 * j + 1 ] );
				// c and d take the face points in the opposite order to a and b, so a, b, c, d go
				// round the quad without crossing.
				Vector c = new Vector( arrFace[ 2 * j ], y1, arrFace[ 2 * j + 1 ] ), d = new Vector( arrFace[ 2 * i ], y1, arrFace[ 2 * i + 1 ] );
				// The bottom chamfer faces downward, so both pairs are swapped to reverse the
				// winding and with it the computed normal.
				if( !bUp )
				{
					Vector t = a; a = b; b = t;
					t = c; c = d; d = t;
				}
				Vector n = new Vector();
				// An octagon edge of zero length, as when the edge positions equal the outer
				// positions, would give a quad with no area, so it is skipped.
				if( a.x == b.x && a.z == b.z )
					continue;
				// The normal comes from two rim points and a face point, which gives the slope's
				// plane; all four vertices share it, so each chamfer shades flat.
				n.CalculateNormal( ref a, ref b, ref c.x == d.x && c.z == d.z ? ref d : ref c );
				GL.glNormal3f( n.x, n.y, n.z );
				GL.glVertex3f( a.x, a.y, a.z );
				GL.glVertex3f( b.x, b.y, b.z );
				// For a diagonal corner slope, c and d are the same point, so the quad draws as a
				// triangle.
				GL.glVertex3f( c.x, c.y, c.z );
				GL.glVertex3f( d.x, d.y, d.z );
			}
		}
	}

	// A pyramid cut by two horizontal planes (m_fIntersectCoord1 and 2).
	public unsafe partial class GLIntersectedPyramid
	{
		/// <summary>
		/// Copies the prepared heights and the x, z extents into p, with x2 and z2 going to n1 and
		/// n2 and x1 and z1 going to m1 and m2, before PrepareCoordinates runs on p. Render and the
		/// wire helpers read p's corner fields after this call.
		/// </summary>
		void PrepareFrustum( GLIntersectedPyramidInfo* p )
		{
			GLIntersectedPrimitiveInfo ri;
			PrepareRenderInfo( &ri );
			p->y1 = ri.y1;
			p->y2 = ri.y2;
			p->n1 = ri.x2;
			p->n2 = ri.z2;
			p->m1 = ri.x1;
			p->m2 = ri.z1;
			PrepareCoordinates( p );
		}

		[EditorBrowsable( EditorBrowsableState.Never )]
		public override void Render()
		{
			GLIntersectedPyramidInfo p;
			PrepareFrustum( &p );
			m_pArray.FlushArrays();
			if( m_pDevice.CurrentTexture != null && m_pDevice.TextureMapper != null )
				GLPyramidFaces.SetFrontTexturePlanes( m_pDevice, ref Center, ref Dimensions );

			// low rectangle x1..x2 by z1 (front)..z2, high rectangle x3..x4 by z3 (front)..z4
			float[] q = {
				p.x1, p.y1, p.z1, p.x2, p.y1, p.z1, p.x4, p.y2, p.z3, p.x3, p.y2, p.z3,
				p.x2, p.y1, p.z1, p.x2, p.y1, p.z2, p.x4, p.y2, p.z4, p.x4, p.y2, p.z3,
				p.x2, p.y1, p.z2, p.x1, p.y1, p.z2, p.x3, p.y2, p.z4, p.x4, p.y2, p.z4,
				p.x1, p.y1, p.z2, p.x1, p.y1, p.z1, p.x3, p.y2, p.z3, p.x3, p.y2, p.z4,
				p.x3, p.y2, p.z3, p.x4, p.y2, p.z3, p.x4, p.y2, p.z4, p.x3, p.y2, p.z4,
				p.x2, p.y1, p.z1, p.x1, p.y1, p.z1, p.x1, p.y1, p.z2, p.x2, p.y1, p.z2 };
			// Each 12-float row of q is one quad: the side at z1, the side at x2, the side at z2,
			// the side at x1, then the high rectangle at y2 and the low one at y1.
			GL.glBegin( GL.GL_QUADS );
			for( int i = 0; i < q.Length; i += 12 )
			{
				Vector a = new Vector( q[ i ], q[ i + 1 ], q[ i + 2 ] ), b = new Vector( q[ i + 3 ], q[ i + 4 ], q[ i + 5 ] ), c = new Vector( q[ i + 6 ], q[ i + 7 ], q[ i + 8 ] ), n = new Vector();
				// The normal comes from each row's first three vertices, so the order within a row
				// decides which way the face is lit.
				n.CalculateNormal( ref a, ref b, ref c );
				GL.glNormal3f( n.x, n.y, n.z );
				for( int k = 0; k < 12; k += 3 )
					GL.glVertex3f( q[ i + k ], q[ i + k + 1 ], q[ i + k + 2 ] );
			}
			GL.glEnd();
		}

		[EditorBrowsable( EditorBrowsableState.Never )]
		public override void RenderBorder()
		{
			GLIntersectedPyramidInfo p;
			PrepareFrustum( &p );
			// In two-stage mode the outline is drawn after the colour pass is enabled and then
			// again after the depth pass is enabled; otherwise it is drawn once in the current
			// state.
			if( m_pDevice.m_bRenderLinesOnTwoStages )
			{
				EnableLineColorPass();
				WireHiRect( &p );
				WireLowRect( &p );
				WireSideLines( &p );
				EnableLineDepthPass();
			}
			WireHiRect( &p );
			WireLowRect( &p );
			WireSideLines( &p );
		}
	}

	// A cone cut by two horizontal planes.
	public unsafe partial class GLIntersectedCone
	{
		[EditorBrowsable( EditorBrowsableState.Never )]
		public override void Render()
		{
			GLIntersectedPrimitiveInfo ri;
			PrepareRenderInfo( &ri );
			float fInc = GetIncrementAngleFromLOD();
			float h = ri.y2 - ri.y1;
			GLInternalVector* pV;
			GLInternalVector* pN;

			if( m_pDevice.CurrentTexture != null && m_pDevice.TextureMapper != null )
				GLConeGeometry.SetSidePlanes( m_pDevice, ref Center, ref Dimensions );

			// the side between the low circle (radii x2, z2) and the high one (x1, z1)
			for( float a = 0; a < 2 * Math.PI - 1e-4; a += fInc )
			{
				// a1 is clamped so the last quad ends exactly at 2π. For example, with fInc = 0.5
				// the last step runs from 6.0 to 6.283, not 6.5. The 1e-4 margin in the loop bound
				// stops float drift from adding a sliver quad.
				float a1 = (float)Math.Min( a + fInc, 2 * Math.PI );
				// Reserves one quad of four vertices and four normals in m_pArray; pV and pN point
				// into that space and are filled below.
				m_pArray.GetVertexSpace( GL.GL_QUADS, 4, &pV, &pN );
				GL.InitVector( pV, Center.x + ri.x2 * (float)Math.Cos( a ), ri.y1, Center.z - ri.z2 * (float)Math.Sin( a ) );
				GL.InitVector( pV + 1, Center.x + ri.x2 * (float)Math.Cos( a1 ), ri.y1, Center.z - ri.z2 * (float)Math.Sin( a1 ) );
				GL.InitVector( pV + 2, Center.x + ri.x1 * (float)Math.Cos( a1 ), ri.y2, Center.z - ri.z1 * (float)Math.Sin( a1 ) );
				GL.InitVector( pV + 3, Center.x + ri.x1 * (float)Math.Cos( a ), ri.y2, Center.z - ri.z1 * (float)Math.Sin( a ) );
				// Vertices 2 and 3 sit above vertices 1 and 0 on the same angles, so they reuse
				// those normals and neighbouring quads shade smoothly.
				SideNormal( pN, a, h, ri.x2 - ri.x1 );
				SideNormal( pN + 1, a1, h, ri.x2 - ri.x1 );
				pN[ 2 ] = pN[ 1 ];
				pN[ 3 ] = pN[ 0 ];
			}

			// Twice the radii, that is the widths along x and z, for the high disk at y2 and the
			// low disk at y1.
			Vector vHigh = new Vector( 2 * ri.x1, 0, 2 * ri.z1 ), vLow = new Vector( 2 * ri.x2, 0, 2 * ri.z2 );
			GLConeGeometry.DrawDisk( m_pArray, ref Center, ref vHigh, ri.y2, fInc, true );
			GLConeGeometry.DrawDisk( m_pArray, ref Center, ref vLow, ri.y1, fInc, false );
		}

		static void SideNormal( GLInternalVector* n, float a, float h, float fRadiusDrop )
		{
			// (cos a·h, drop, −sin a·h) is perpendicular to the slant from the low circle to the
			// high one. For example, h = 2, drop = 1 and a = 0 give (2, 1, 0)/√5, which tilts
			// upward as the radius shrinks.
			GL.InitVector( n, (float)Math.Cos( a ) * h, fRadiusDrop, -(float)Math.Sin( a ) * h );
			GL.Normalize( n );
		}

		[EditorBrowsable( EditorBrowsableState.Never )]
		public override void RenderBorder()
		{
			GLIntersectedPrimitiveInfo ri;
			PrepareRenderInfo( &ri );
			float fInc = GetIncrementAngleFromLOD();
			Vector vHigh = new Vector( 2 * ri.x1, 0, 2 * ri.z1 ), vLow = new Vector( 2 * ri.x2, 0, 2 * ri.z2 );
			// Starting at pass 1 outside two-stage mode draws the circles once and skips both pass
			// switches.
			for( int nPass = m_pDevice.m_bRenderLinesOnTwoStages ? 0 : 1; nPass < 2; nPass++ )
			{
				if( nPass == 0 )
					EnableLineColorPass();
				GLConeGeometry.WireCircle( ref Center, ref vHigh, ri.y2, fInc );
				GLConeGeometry.WireCircle( ref Center, ref vLow, ri.y1, fInc );
				if( nPass == 0 )
					EnableLineDepthPass();
			}
		}
	}
}

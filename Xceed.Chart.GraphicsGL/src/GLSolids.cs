/*
 * Builds the faces and wire edges of the 3D solids: bars, pyramids, cones, cylinders and spheres.
 * Bars, cones, cylinders and spheres write vertices and normals straight into space handed out by
 * m_pArray.GetVertexSpace. Pyramid faces, every wire edge and the sphere slices go out in
 * immediate mode between glBegin and glEnd, which is why the pyramid Render methods flush m_pArray
 * first. Texture planes are set on the device's current texture from three points: the front face
 * for bars, pyramids and spheres, and the side or a base for cones and cylinders. Bar and pyramid
 * borders repeat their lines across the colour and depth passes when m_bRenderLinesOnTwoStages is
 * set.
 */
using System;
using System.ComponentModel;
using Xceed.Chart.GraphicsCore;

namespace Xceed.Chart.GraphicsGL
{
	// The geometry of the 3D solids. Front faces wind counter-clockwise seen from outside (culling
	// keeps them); a texture is mapped with object-linear planes on the front (x, y) face.

	public unsafe partial class GLBar
	{
		[EditorBrowsable( EditorBrowsableState.Never )]
		public override void Render()
		{
			GLInternalVector* arrVertices = stackalloc GLInternalVector[ 8 ];
			InitVertices( arrVertices );

			// Corners 0, 1 and 2 of the eight from InitVertices set the planes, but only when both
			// a texture and a mapper exist.
			if( m_pDevice.CurrentTexture != null && m_pDevice.TextureMapper != null )
				m_pDevice.CurrentTexture.SetTextureGenerationPlanes( arrVertices, arrVertices + 1, arrVertices + 2 );

			GLInternalVector* pV;
			GLInternalVector* pN;
			// Face f takes m_pBarVertexIndices[4f .. 4f + 3]; for example, face 2 uses entries 8
			// to 11. All four of its vertices get m_pBarNormalVectors[f], so each face is shaded
			// flat.
			for( int nFace = 0; nFace < 6; nFace++ )
			{
				m_pArray.GetVertexSpace( GL.GL_QUADS, 4, &pV, &pN );
				for( int i = 0; i < 4; i++ )
				{
					pV[ i ] = arrVertices[ m_pBarVertexIndices[ nFace * 4 + i ] ];
					pN[ i ] = m_pBarNormalVectors[ nFace ];
				}
			}
		}

		[EditorBrowsable( EditorBrowsableState.Never )]
		public override void RenderBorder()
		{
			GLInternalVector* arrVertices = stackalloc GLInternalVector[ 8 ];
			InitVertices( arrVertices );

			if( m_pDevice.m_bRenderLinesOnTwoStages )
			{
				EnableLineColorPass();
				WireEdges( arrVertices );
				EnableLineDepthPass();
			}
			WireEdges( arrVertices );
		}

		// the 12 edges: the four sides of the top and bottom faces, and the four joining them (corners 2k and 2k + 1)
		unsafe void WireEdges( GLInternalVector* v )
		{
			// GL_LINES pairs vertices. Faces 4 and 5 give eight edges, with the wrap (i + 1) % 4
			// closing each square. The run 0 to 7 below pairs as (0, 1), (2, 3), (4, 5), (6, 7),
			// for 24 vertices in all.
			GL.glBegin( GL.GL_LINES );
			for( int nFace = 4; nFace < 6; nFace++ )
			{
				for( int i = 0; i < 4; i++ )
				{
					GL.EmitVertex( v + m_pBarVertexIndices[ nFace * 4 + i ] );
					GL.EmitVertex( v + m_pBarVertexIndices[ nFace * 4 + ( i + 1 ) % 4 ] );
				}
			}
			for( int i = 0; i < 8; i++ )
				GL.EmitVertex( v + i );
			GL.glEnd();
		}
	}

	// a pyramid's or inverted pyramid's triangles and base quad, and their edges
	internal static unsafe class GLPyramidFaces
	{
		/// <summary>
		/// Each index triple is one triangle with its own normal, so the faces shade flat. arrSides
		/// must hold a multiple of 3 entries and arrBase at least four. The base normal comes from
		/// its first three indices, so their order decides which way it faces.
		/// </summary>
		public static void Draw( GLInternalVector* v, int[] arrSides, int[] arrBase )
		{
			Vector n = new Vector();
			GL.glBegin( GL.GL_TRIANGLES );
			for( int i = 0; i < arrSides.Length; i += 3 )
			{
				Normal( ref n, v + arrSides[ i ], v + arrSides[ i + 1 ], v + arrSides[ i + 2 ] );
				GL.glNormal3f( n.x, n.y, n.z );
				for( int k = 0; k < 3; k++ )
					GL.EmitVertex( v + arrSides[ i + k ] );
			}
			GL.glEnd();

			Normal( ref n, v + arrBase[ 0 ], v + arrBase[ 1 ], v + arrBase[ 2 ] );
			GL.glNormal3f( n.x, n.y, n.z );
			GL.glBegin( GL.GL_QUADS );
			for( int k = 0; k < 4; k++ )
				GL.EmitVertex( v + arrBase[ k ] );
			GL.glEnd();
		}

		// the edges, first in the line colour pass when the device draws lines in two stages
		public static void Border( GLDevice pDevice, GLInternalVector* v )
		{
			if( pDevice.m_bRenderLinesOnTwoStages )
			{
				GLPrimitiveAccess.ColorPass();
				Wire( v );
				GLPrimitiveAccess.DepthPass();
			}
			Wire( v );
		}

		static void Wire( GLInternalVector* v )
		{
			// v[0..3] are the base corners and v[4] is the apex. Each i adds the base edge to the
			// next corner (3 wraps to 0) and the edge up to the apex, 8 lines in all.
			GL.glBegin( GL.GL_LINES );
			for( int i = 0; i < 4; i++ )
			{
				GL.EmitVertex( v + i );
				GL.EmitVertex( v + ( i + 1 ) % 4 );
				GL.EmitVertex( v + i );
				GL.EmitVertex( v + 4 );
			}
			GL.glEnd();
		}

		static void Normal( ref Vector n, GLInternalVector* a, GLInternalVector* b, GLInternalVector* c )
		{
			Vector va = new Vector( a->x, a->y, a->z ), vb = new Vector( b->x, b->y, b->z ), vc = new Vector( c->x, c->y, c->z );
			n.CalculateNormal( ref va, ref vb, ref vc );
		}

		public static void SetFrontTexturePlanes( GLDevice pDevice, ref Vector vCenter, ref Vector vDimensions )
		{
			if( pDevice.CurrentTexture == null || pDevice.TextureMapper == null )
				return;
			// Uses three corners of the face at z + Dimensions.z / 2. For example, Center (0, 0,
			// 0) with Dimensions (2, 4, 6) gives (-1, -2, 3), then (-1, 2, 3) above it, then (1,
			// -2, 3) to its right.
			Vector v1 = new Vector( vCenter.x - vDimensions.x / 2, vCenter.y - vDimensions.y / 2, vCenter.z + vDimensions.z / 2 );
			Vector v2 = new Vector( v1.x, vCenter.y + vDimensions.y / 2, v1.z );
			Vector v3 = new Vector( vCenter.x + vDimensions.x / 2, v1.y, v1.z );
			pDevice.CurrentTexture.SetTextureGenerationPlanes( ref v1, ref v2, ref v3 );
		}
	}

	public unsafe partial class GLPyramid
	{
		/// <summary>
		/// All four side triangles share index 4, the apex. The base runs 0, 3, 2, 1, against the
		/// sides' 0, 1, 2, 3 sweep.
		/// </summary>
		static readonly int[] c_arrSides = { 0, 1, 4, 1, 2, 4, 2, 3, 4, 3, 0, 4 };
		static readonly int[] c_arrBase = { 0, 3, 2, 1 };

		[EditorBrowsable( EditorBrowsableState.Never )]
		public override void Render()
		{
			GLInternalVector* v = stackalloc GLInternalVector[ 5 ];
			InitVertices( v );
			m_pArray.FlushArrays();
			GLPyramidFaces.SetFrontTexturePlanes( m_pDevice, ref Center, ref Dimensions );
			GLPyramidFaces.Draw( v, c_arrSides, c_arrBase );
		}

		[EditorBrowsable( EditorBrowsableState.Never )]
		public override void RenderBorder()
		{
			GLInternalVector* v = stackalloc GLInternalVector[ 5 ];
			InitVertices( v );
			GLPyramidFaces.Border( m_pDevice, v );
		}
	}

	public unsafe partial class GLInvertedPyramid
	{
		/// <summary>
		/// Each triple is swapped against GLPyramid's (1, 0, 4 rather than 0, 1, 4) and the base
		/// runs 0, 1, 2, 3, which turns every winding over.
		/// </summary>
		static readonly int[] c_arrSides = { 1, 0, 4, 2, 1, 4, 3, 2, 4, 0, 3, 4 };
		static readonly int[] c_arrBase = { 0, 1, 2, 3 };

		[EditorBrowsable( EditorBrowsableState.Never )]
		public override void Render()
		{
			GLInternalVector* v = stackalloc GLInternalVector[ 5 ];
			InitVertices( v );
			m_pArray.FlushArrays();
			GLPyramidFaces.SetFrontTexturePlanes( m_pDevice, ref Center, ref Dimensions );
			GLPyramidFaces.Draw( v, c_arrSides, c_arrBase );
		}

		[EditorBrowsable( EditorBrowsableState.Never )]
		public override void RenderBorder()
		{
			GLInternalVector* v = stackalloc GLInternalVector[ 5 ];
			InitVertices( v );
			GLPyramidFaces.Border( m_pDevice, v );
		}
	}

	// a cone (apex up) or an inverted cone (apex down) round the y axis: radius Dimensions.x/2 along x and
	// Dimensions.z/2 along z, Dimensions.y high
	internal static unsafe class GLConeGeometry
	{
		public static void DrawSide( GLVertexArray pArray, ref Vector c, ref Vector d, float fInc, bool bInverted )
		{
			float rx = d.x / 2, rz = d.z / 2, h = d.y;
			float fSign = bInverted ? -1f : 1f;
			// fSign swaps base and apex. For example, Center.y = 0 with h = 4 gives yBase = -2 and
			// yApex = 2; when inverted it gives yBase = 2 and yApex = -2.
			float yBase = c.y - fSign * h / 2, yApex = c.y + fSign * h / 2;
			GLInternalVector* pV;
			GLInternalVector* pN;

			// The loop stops 1e-4 short of 2π so rounding in the summed angle cannot add a sliver
			// wedge. a1 is capped at 2π so the last wedge closes exactly; for example, fInc = π/4
			// gives eight wedges.
			for( float a = 0; a < 2 * Math.PI - 1e-4; a += fInc )
			{
				float a1 = (float)Math.Min( a + fInc, 2 * Math.PI );
				float a0 = bInverted ? a1 : a, a2 = bInverted ? a : a1;	// keeps the outside counter-clockwise
				pArray.GetVertexSpace( GL.GL_TRIANGLES, 3, &pV, &pN );
				// z = c.z - rz·sin, so the angle turns from +x towards -z. DrawDisk, WireCircle
				// and DrawTube use the same convention.
				GL.InitVector( pV, c.x + rx * (float)Math.Cos( a0 ), yBase, c.z - rz * (float)Math.Sin( a0 ) );
				GL.InitVector( pV + 1, c.x + rx * (float)Math.Cos( a2 ), yBase, c.z - rz * (float)Math.Sin( a2 ) );
				GL.InitVector( pV + 2, c.x, yApex, c.z );
				SideNormal( pN, a0, rx, rz, h, fSign );
				SideNormal( pN + 1, a2, rx, rz, h, fSign );
				SideNormal( pN + 2, ( a0 + a2 ) / 2, rx, rz, h, fSign );
			}
		}

		static void SideNormal( GLInternalVector* n, float a, float rx, float rz, float h, float fSign )
		{
			// This is the side surface's gradient, normalized; the apex uses the wedge's middle
			// angle. For example, rx = rz = 1, h = 2, a = 0 with no inversion gives (1, 0.5, 0),
			// which normalizes to (0.894, 0.447, 0). The 1e-6 floors prevent division by a zero
			// radius or height.
			GL.InitVector( n, (float)Math.Cos( a ) / Math.Max( rx, 1e-6f ), fSign / Math.Max( h, 1e-6f ), -(float)Math.Sin( a ) / Math.Max( rz, 1e-6f ) );
			GL.Normalize( n );
		}

		// the disk at y, facing up or down
		public static void DrawDisk( GLVertexArray pArray, ref Vector c, ref Vector d, float y, float fInc, bool bUp )
		{
			float rx = d.x / 2, rz = d.z / 2;
			GLInternalVector* pV;
			GLInternalVector* pN;

			for( float a = 0; a < 2 * Math.PI - 1e-4; a += fInc )
			{
				float a1 = (float)Math.Min( a + fInc, 2 * Math.PI );
				// Each wedge is a triangle from the centre, and bUp picks the rim order so the
				// winding matches the facing.
				float a0 = bUp ? a : a1, a2 = bUp ? a1 : a;
				pArray.GetVertexSpace( GL.GL_TRIANGLES, 3, &pV, &pN );
				GL.InitVector( pV, c.x, y, c.z );
				GL.InitVector( pV + 1, c.x + rx * (float)Math.Cos( a0 ), y, c.z - rz * (float)Math.Sin( a0 ) );
				GL.InitVector( pV + 2, c.x + rx * (float)Math.Cos( a2 ), y, c.z - rz * (float)Math.Sin( a2 ) );
				for( int i = 0; i < 3; i++ )
					GL.InitVector( pN + i, 0, bUp ? 1 : -1, 0 );
			}
		}

		// the outline of the disk at y
		public static void WireCircle( ref Vector c, ref Vector d, float y, float fInc )
		{
			GL.glBegin( GL.GL_LINE_LOOP );
			for( float a = 0; a < 2 * Math.PI - 1e-4; a += fInc )
				GL.glVertex3f( c.x + d.x / 2 * (float)Math.Cos( a ), y, c.z - d.z / 2 * (float)Math.Sin( a ) );
			GL.glEnd();
		}

		// texture planes on the side (x up y) and on a base (x across z)
		public static void SetSidePlanes( GLDevice pDevice, ref Vector c, ref Vector d )
		{
			// CurrentTexture is used without a null test, so a texture must be set before this
			// call or SetBasePlanes.
			Vector v1 = new Vector( c.x - d.x / 2, c.y - d.y / 2, c.z ), v2 = new Vector( v1.x, c.y + d.y / 2, c.z ), v3 = new Vector( c.x + d.x / 2, v1.y, c.z );
			pDevice.CurrentTexture.SetTextureGenerationPlanes( ref v1, ref v2, ref v3 );
		}

		public static void SetBasePlanes( GLDevice pDevice, ref Vector c, ref Vector d, float y )
		{
			Vector v1 = new Vector( c.x - d.x / 2, y, c.z + d.z / 2 ), v2 = new Vector( v1.x, y, c.z - d.z / 2 ), v3 = new Vector( c.x + d.x / 2, y, v1.z );
			pDevice.CurrentTexture.SetTextureGenerationPlanes( ref v1, ref v2, ref v3 );
		}
	}

	public unsafe partial class GLCone
	{
		protected void DrawConeAndBase()
		{
			DrawCone();
			DrawBase();
		}

		protected void DrawCone()
		{
			GLConeGeometry.DrawSide( m_pArray, ref Center, ref Dimensions, GetIncrementAngleFromLOD(), false );
		}

		protected void DrawBase()
		{
			GLConeGeometry.DrawDisk( m_pArray, ref Center, ref Dimensions, Center.y - Dimensions.y / 2, GetIncrementAngleFromLOD(), false );
		}

		protected void SetConeTextureFace()
		{
			GLConeGeometry.SetSidePlanes( m_pDevice, ref Center, ref Dimensions );
		}

		protected void SetBaseTextureFace()
		{
			GLConeGeometry.SetBasePlanes( m_pDevice, ref Center, ref Dimensions, Center.y - Dimensions.y / 2 );
		}
	}

	public unsafe partial class GLInvertedCone
	{
		protected void DrawConeAndBase()
		{
			DrawCone();
			DrawBase();
		}

		protected void DrawCone()
		{
			GLConeGeometry.DrawSide( m_pArray, ref Center, ref Dimensions, GetIncrementAngleFromLOD(), true );
		}

		protected void DrawBase()
		{
			// The inverted cone's base sits at the top, where DrawSide puts yBase when inverted,
			// and faces up.
			GLConeGeometry.DrawDisk( m_pArray, ref Center, ref Dimensions, Center.y + Dimensions.y / 2, GetIncrementAngleFromLOD(), true );
		}

		protected void SetConeTextureFace()
		{
			GLConeGeometry.SetSidePlanes( m_pDevice, ref Center, ref Dimensions );
		}

		protected void SetBaseTextureFace()
		{
			GLConeGeometry.SetBasePlanes( m_pDevice, ref Center, ref Dimensions, Center.y + Dimensions.y / 2 );
		}
	}

	public unsafe partial class GLCylinder
	{
		protected void DrawTube()
		{
			float fInc = GetIncrementAngleFromLOD();
			float rx = Dimensions.x / 2, rz = Dimensions.z / 2;
			float yBottom = Center.y - Dimensions.y / 2, yTop = Center.y + Dimensions.y / 2;
			GLInternalVector* pV;
			GLInternalVector* pN;

			// Each wedge is one quad: bottom a, bottom a1, top a1, top a. The bottom and top at
			// the same angle share a horizontal normal, so neighbouring quads shade smoothly round
			// the tube.
			for( float a = 0; a < 2 * Math.PI - 1e-4; a += fInc )
			{
				float a1 = (float)Math.Min( a + fInc, 2 * Math.PI );
				m_pArray.GetVertexSpace( GL.GL_QUADS, 4, &pV, &pN );
				float c0 = (float)Math.Cos( a ), s0 = (float)Math.Sin( a ), c1 = (float)Math.Cos( a1 ), s1 = (float)Math.Sin( a1 );
				GL.InitVector( pV, Center.x + rx * c0, yBottom, Center.z - rz * s0 );
				GL.InitVector( pV + 1, Center.x + rx * c1, yBottom, Center.z - rz * s1 );
				GL.InitVector( pV + 2, Center.x + rx * c1, yTop, Center.z - rz * s1 );
				GL.InitVector( pV + 3, Center.x + rx * c0, yTop, Center.z - rz * s0 );
				GL.InitVector( pN, c0, 0, -s0 );
				GL.InitVector( pN + 1, c1, 0, -s1 );
				GL.InitVector( pN + 2, c1, 0, -s1 );
				GL.InitVector( pN + 3, c0, 0, -s0 );
			}
		}

		protected void DrawTaps()
		{
			float fInc = GetIncrementAngleFromLOD();
			GLConeGeometry.DrawDisk( m_pArray, ref Center, ref Dimensions, Center.y + Dimensions.y / 2, fInc, true );
			GLConeGeometry.DrawDisk( m_pArray, ref Center, ref Dimensions, Center.y - Dimensions.y / 2, fInc, false );
		}

		protected void SetTubeTextureFace()
		{
			GLConeGeometry.SetSidePlanes( m_pDevice, ref Center, ref Dimensions );
		}

		protected void SetTapsTextureFace()
		{
			// m_pArray is flushed before the base planes replace the current ones, so geometry
			// queued earlier goes out first. The planes use the top cap's y.
			m_pArray.FlushArrays();
			GLConeGeometry.SetBasePlanes( m_pDevice, ref Center, ref Dimensions, Center.y + Dimensions.y / 2 );
		}

		protected void WireBorders( float fIncrementAngle )
		{
			GLConeGeometry.WireCircle( ref Center, ref Dimensions, Center.y + Dimensions.y / 2, fIncrementAngle );
			GLConeGeometry.WireCircle( ref Center, ref Dimensions, Center.y - Dimensions.y / 2, fIncrementAngle );
		}
	}

	public unsafe partial class GLSphere
	{
		// the unit icosahedron subdivided nComplexity - 1 times
		public void Init( GLDevice pDevice, int nComplexity )
		{
			Init( pDevice );

			// There are 20·4^(nComplexity - 1) triangles. For example, nComplexity = 3 gives 320
			// triangles and 960 vertices; any value of 1 or less keeps 20.
			int nTriangles = 20;
			for( int i = 1; i < nComplexity; i++ )
				nTriangles *= 4;

			m_pArrVertexGC = new Vector[ nTriangles * 3 ];
			// The array is pinned so m_pArrVertex stays valid while Subdivide writes through it
			// and Render reads it. Reading Vector[] as GLInternalVector* requires the two structs
			// to share one layout.
			m_pArrVertex = (GLInternalVector*)System.Runtime.InteropServices.GCHandle.Alloc( m_pArrVertexGC, System.Runtime.InteropServices.GCHandleType.Pinned ).AddrOfPinnedObject();

			int nCurrentVertex = 0;
			for( int i = 0; i < 20; i++ )
			{
				// Subdivide writes at nCurrentVertex and advances it; the final count becomes
				// m_nVertexCount.
				Subdivide( ref c_arrvdata[ c_arrtindirecs[ i ].a ], ref c_arrvdata[ c_arrtindirecs[ i ].b ], ref c_arrvdata[ c_arrtindirecs[ i ].c ], nComplexity, &nCurrentVertex );
			}
			m_nVertexCount = nCurrentVertex;
		}

		// the unit sphere's triangles scaled to Dimensions round Center, its points as normals
		[EditorBrowsable( EditorBrowsableState.Never )]
		public override void Render()
		{
			if( m_pDevice.CurrentTexture != null && m_pDevice.TextureMapper != null )
				GLPyramidFaces.SetFrontTexturePlanes( m_pDevice, ref Center, ref Dimensions );

			// For example, Center (5, 5, 5) with Dimensions (2, 4, 2) sends the unit point (0, 1,
			// 0) to (5, 7, 5).
			float sx = Dimensions.x / 2, sy = Dimensions.y / 2, sz = Dimensions.z / 2;
			GLInternalVector* pV;
			GLInternalVector* pN;
			for( int i = 0; i < m_nVertexCount; i += 3 )
			{
				m_pArray.GetVertexSpace( GL.GL_TRIANGLES, 3, &pV, &pN );
				for( int k = 0; k < 3; k++ )
				{
					GLInternalVector* s = m_pArrVertex + i + k;
					pN[ k ] = *s;
					GL.InitVector( pV + k, Center.x + s->x * sx, Center.y + s->y * sy, Center.z + s->z * sz );
				}
			}
		}
	}
}

internal unsafe partial class GL
{
	// one slice of a sphere segment: the unit sphere between the longitudes fStart and fEnd, from its
	// start to its end latitude in fIncrementAngle steps
	internal static void DrawThetaSlice( Xceed.Chart.GraphicsGL.GLSphereSegment* pSegment, float fIncrementAngle, float fStart, float fEnd )
	{
		// Each latitude row adds one vertex at fStart and one at fEnd, so the strip fills the band
		// between them. The last step is clamped onto endPhi. For example, startPhi = 0, endPhi =
		// 1 and a step of 0.4 give rows 0, 0.4, 0.8, 1.0, which is 8 vertices and 6 triangles. If
		// startPhi exceeds endPhi, a single row is drawn. fIncrementAngle must be positive for the
		// loop to end.
		glBegin( GL.GL_TRIANGLE_STRIP );
		float fPhi = pSegment->startPhi;
		while( true )
		{
			if( fPhi > pSegment->endPhi )
				fPhi = pSegment->endPhi;
			SpherePoint( fStart, fPhi );
			SpherePoint( fEnd, fPhi );
			if( fPhi >= pSegment->endPhi )
				break;
			fPhi += fIncrementAngle;
		}
		glEnd();
	}

	static void SpherePoint( float fTheta, float fPhi )
	{
		// φ is measured up from the equator, and the z sign matches the cones, so θ = π/2 points
		// to -z. On the unit sphere each point serves as its own normal.
		float x = (float)( Math.Cos( fPhi ) * Math.Cos( fTheta ) ), y = (float)Math.Sin( fPhi ), z = -(float)( Math.Cos( fPhi ) * Math.Sin( fTheta ) );
		glNormal3f( x, y, z );
		glVertex3f( x, y, z );
	}
}

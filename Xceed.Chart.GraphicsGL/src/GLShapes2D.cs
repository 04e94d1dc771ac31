/*
 * Draws flat 2D markers and rectangles in OpenGL immediate mode, either filled or outlined. Most
 * shapes produce an outline as a flat array of x, y pairs and pass it to GLOutline.Draw, which
 * fills it as a fan from Center or traces it as a line loop. Some outlines come from a fixed unit
 * array run through GLOutline.Scale; others are computed from the edge size or the level of
 * detail. GLSmoothEdgeRect2D builds its fill from three quads and four corner arcs instead. Each
 * Render flushes the shape's vertex array before its own glBegin/glEnd calls.
 */
using System;
using System.ComponentModel;
using Xceed.Chart.GraphicsCore;

namespace Xceed.Chart.GraphicsGL
{
	// The flat shapes (markers, rectangles) in the x, y plane at Center.z, Dimensions wide and high:
	// Render fills them, RenderBorder outlines them.

	internal static class GLOutline
	{
		// fills an outline that every ray from the centre crosses once as a fan from the centre, or draws it as a closed line
		public static void Draw( GLDevice pDevice, ref Vector c, float[] arrPoints, bool bBorder )
		{
			// For a border the fill below is skipped. With two-stage lines the loop is drawn once
			// between ColorPass and DepthPass, then once more after DepthPass.
			if( bBorder )
			{
				if( pDevice.m_bRenderLinesOnTwoStages )
				{
					GLPrimitiveAccess.ColorPass();
					Loop( ref c, arrPoints );
					GLPrimitiveAccess.DepthPass();
				}
				Loop( ref c, arrPoints );
				return;
			}

			GL.glNormal3f( 0, 0, 1 );
			GL.glBegin( GL.GL_TRIANGLE_FAN );
			GL.glVertex3f( c.x, c.y, c.z );
			// i runs up to Length inclusive, and the modulo wraps that last step back to the first
			// pair, which closes the fan. For example, four corners (8 floats) give i = 0, 2, 4,
			// 6, 8 and five rim vertices, the last one equal to the first.
			for( int i = 0; i <= arrPoints.Length; i += 2 )
				GL.glVertex3f( arrPoints[ i % arrPoints.Length ], arrPoints[ ( i + 1 ) % arrPoints.Length ], c.z );
			GL.glEnd();
		}

		static void Loop( ref Vector c, float[] arrPoints )
		{
			// GL_LINE_LOOP joins the last point back to the first by itself, so unlike the fan no
			// pair is repeated here.
			GL.glBegin( GL.GL_LINE_LOOP );
			for( int i = 0; i < arrPoints.Length; i += 2 )
				GL.glVertex3f( arrPoints[ i ], arrPoints[ i + 1 ], c.z );
			GL.glEnd();
		}

		// the points (x, y pairs) at the fractions of the half dimensions round the centre
		public static float[] Scale( ref Vector c, ref Vector d, float[] arrUnit )
		{
			// Unit values in [-1, 1] map onto the box round Center. For example, Center (10, 20)
			// with Dimensions (4, 6) turns the unit corner (-1, -1) into (8, 17). Center.z is
			// ignored here; Draw supplies the z.
			float[] arr = new float[ arrUnit.Length ];
			for( int i = 0; i < arr.Length; i += 2 )
			{
				arr[ i ] = c.x + arrUnit[ i ] * d.x / 2;
				arr[ i + 1 ] = c.y + arrUnit[ i + 1 ] * d.y / 2;
			}
			return arr;
		}
	}

	/// <summary>
	/// Wraps GLPrimitive's EnableLineColorPass and EnableLineDepthPass in public statics, so the
	/// static helpers in this file can switch passes without a GLPrimitive instance.
	/// </summary>
	internal class GLPrimitiveAccess : GLPrimitive
	{
		public static void ColorPass() { EnableLineColorPass(); }
		public static void DepthPass() { EnableLineDepthPass(); }
	}

	public partial class GLRectangle
	{
		static readonly float[] c_arrUnit = { -1, -1, 1, -1, 1, 1, -1, 1 };

		[EditorBrowsable( EditorBrowsableState.Never )]
		public override void Render()
		{
			// m_pArray is flushed before GLOutline.Draw's immediate-mode calls, so whatever it
			// holds goes out first.
			m_pArray.FlushArrays();
			GLOutline.Draw( m_pDevice, ref Center, GLOutline.Scale( ref Center, ref Dimensions, c_arrUnit ), false );
		}

		[EditorBrowsable( EditorBrowsableState.Never )]
		public override void RenderBorder()
		{
			GLOutline.Draw( m_pDevice, ref Center, GLOutline.Scale( ref Center, ref Dimensions, c_arrUnit ), true );
		}
	}

	public unsafe partial class GLEllipse
	{
		/// <summary>
		/// Produces one point per fInc step from angle 0, with the step count rounded up. For
		/// example, fInc = 0.5 gives ceil(12.566) = 13 points at 0, 0.5, …, 6.0, and the fan's wrap
		/// to the first point closes the last, shorter gap. Only the x and y that
		/// GetVectorFromAngle writes are kept.
		/// </summary>
		float[] GetOutline()
		{
			float fInc = GetIncrementAngleFromLOD();
			int nPoints = (int)Math.Ceiling( 2 * Math.PI / fInc );
			float[] arr = new float[ 2 * nPoints ];
			GLInternalVector v;
			for( int i = 0; i < nPoints; i++ )
			{
				GetVectorFromAngle( &v, i * fInc );
				arr[ 2 * i ] = v.x;
				arr[ 2 * i + 1 ] = v.y;
			}
			return arr;
		}

		[EditorBrowsable( EditorBrowsableState.Never )]
		public override void Render()
		{
			m_pArray.FlushArrays();
			GLOutline.Draw( m_pDevice, ref Center, GetOutline(), false );
		}

		[EditorBrowsable( EditorBrowsableState.Never )]
		public override void RenderBorder()
		{
			GLOutline.Draw( m_pDevice, ref Center, GetOutline(), true );
		}
	}

	public partial class GLCutEdgeRect
	{
		// the rectangle with its corners cut off by the edge size
		float[] GetOutline()
		{
			// Lists eight points counter-clockwise (y up). For example, Center (0, 0), Dimensions
			// (10, 6) and e = 1 give (-4, -3), (4, -3), (5, -2), (5, 2), (4, 3), (-4, 3), (-5, 2),
			// (-5, -2).
			float e = CalcEdgeSize();
			float l = Center.x - Dimensions.x / 2, r = Center.x + Dimensions.x / 2, b = Center.y - Dimensions.y / 2, t = Center.y + Dimensions.y / 2;
			return new float[] { l + e, b, r - e, b, r, b + e, r, t - e, r - e, t, l + e, t, l, t - e, l, b + e };
		}

		[EditorBrowsable( EditorBrowsableState.Never )]
		public override void Render()
		{
			m_pArray.FlushArrays();
			GLOutline.Draw( m_pDevice, ref Center, GetOutline(), false );
		}

		[EditorBrowsable( EditorBrowsableState.Never )]
		public override void RenderBorder()
		{
			GLOutline.Draw( m_pDevice, ref Center, GetOutline(), true );
		}
	}

	public unsafe partial class GLSmoothEdgeRect2D
	{
		// the inner cross of rectangles and the four rounded corners (screen y grows downwards)
		[EditorBrowsable( EditorBrowsableState.Never )]
		public override void Render()
		{
			float e = CalcEdgeSize(), fInc = GetIncrementAngleFromLOD(), z = Center.z;
			float l = Center.x - Dimensions.x / 2, r = Center.x + Dimensions.x / 2, t = Center.y - Dimensions.y / 2, b = Center.y + Dimensions.y / 2;

			m_pArray.FlushArrays();
			// Worked example with l = 0, r = 10, t = 0, b = 6, e = 2. This gives the middle band
			// (2, 0)–(8, 6) and the strips (0, 2)–(2, 4) and (8, 2)–(10, 4). Four 2 by 2 corner
			// squares are left over for the arcs.
			GL.glBegin( GL.GL_QUADS );
			Quad( l + e, t, r - e, b, z );
			Quad( l, t + e, l + e, b - e, z );
			Quad( r - e, t + e, r, b - e, z );
			GL.glEnd();

			GLInternalVector vc;
			// Corner i gets the quarter from i·π/2 to (i + 1)·π/2 with radius e. In the example
			// the arc centres are (8, 2), (2, 2), (2, 4) and (8, 4).
			for( int i = 0; i < 4; i++ )
			{
				Corner( i, l, r, t, b, e, &vc );
				DrawCircleSegment( &vc, i * (float)Math.PI / 2, ( i + 1 ) * (float)Math.PI / 2, fInc, e );
			}
		}

		[EditorBrowsable( EditorBrowsableState.Never )]
		public override void RenderBorder()
		{
			float e = CalcEdgeSize(), fInc = GetIncrementAngleFromLOD();
			float l = Center.x - Dimensions.x / 2, r = Center.x + Dimensions.x / 2, t = Center.y - Dimensions.y / 2, b = Center.y + Dimensions.y / 2;
			GLInternalVector vc;

			// Every DrawBorderSegment call falls between this glBegin and glEnd, so the vertices
			// they emit join into one closed loop.
			GL.glBegin( GL.GL_LINE_LOOP );
			for( int i = 0; i < 4; i++ )
			{
				Corner( i, l, r, t, b, e, &vc );
				DrawBorderSegment( &vc, i * (float)Math.PI / 2, ( i + 1 ) * (float)Math.PI / 2, fInc, e );
			}
			GL.glEnd();
		}

		// the centres of the corner arcs: top-right, top-left, bottom-left, bottom-right
		void Corner( int i, float l, float r, float t, float b, float e, GLInternalVector* vc )
		{
			// Each centre sits e in from both sides of its corner, so an arc of radius e ends
			// flush with the adjoining sides.
			GL.InitVector( vc, i == 0 || i == 3 ? r - e : l + e, i < 2 ? t + e : b - e, Center.z );
		}

		/// <summary>
		/// Callers wrap these calls in glBegin(GL_QUADS)/glEnd.
		/// </summary>
		static void Quad( float x1, float y1, float x2, float y2, float z )
		{
			GL.glVertex3f( x1, y1, z );
			GL.glVertex3f( x2, y1, z );
			GL.glVertex3f( x2, y2, z );
			GL.glVertex3f( x1, y2, z );
		}
	}

	// markers in screen space (y grows downwards): the unit outlines, in half dimensions
	public partial class GLTriangle2D
	{
		/// <summary>
		/// With y growing downward, the unit point (0, -1) scales to Center.y - Dimensions.y / 2,
		/// which is the top, so the apex points up.
		/// </summary>
		static readonly float[] c_arrUnit = { 0, -1, 1, 1, -1, 1 };
		[EditorBrowsable( EditorBrowsableState.Never )]
		public override void Render() { m_pArray.FlushArrays(); GLOutline.Draw( m_pDevice, ref Center, GLOutline.Scale( ref Center, ref Dimensions, c_arrUnit ), false ); }
		[EditorBrowsable( EditorBrowsableState.Never )]
		public override void RenderBorder() { GLOutline.Draw( m_pDevice, ref Center, GLOutline.Scale( ref Center, ref Dimensions, c_arrUnit ), true ); }
	}

	public partial class GLInvertedTriangle2D
	{
		/// <summary>
		/// The apex (0, 1) lands at the bottom, mirroring GLTriangle2D.
		/// </summary>
		static readonly float[] c_arrUnit = { -1, -1, 1, -1, 0, 1 };
		[EditorBrowsable( EditorBrowsableState.Never )]
		public override void Render() { m_pArray.FlushArrays(); GLOutline.Draw( m_pDevice, ref Center, GLOutline.Scale( ref Center, ref Dimensions, c_arrUnit ), false ); }
		[EditorBrowsable( EditorBrowsableState.Never )]
		public override void RenderBorder() { GLOutline.Draw( m_pDevice, ref Center, GLOutline.Scale( ref Center, ref Dimensions, c_arrUnit ), true ); }
	}

	public partial class GLDiamond2D
	{
		/// <summary>
		/// The points are the midpoints of the top, right, bottom and left sides.
		/// </summary>
		static readonly float[] c_arrUnit = { 0, -1, 1, 0, 0, 1, -1, 0 };
		[EditorBrowsable( EditorBrowsableState.Never )]
		public override void Render() { m_pArray.FlushArrays(); GLOutline.Draw( m_pDevice, ref Center, GLOutline.Scale( ref Center, ref Dimensions, c_arrUnit ), false ); }
		[EditorBrowsable( EditorBrowsableState.Never )]
		public override void RenderBorder() { GLOutline.Draw( m_pDevice, ref Center, GLOutline.Scale( ref Center, ref Dimensions, c_arrUnit ), true ); }
	}

	public partial class GLStar
	{
		// five points, the inner corners at 0.38 of the outer radius, the first point up
		static readonly float[] c_arrUnit = MakeStar();
		/// <summary>
		/// For example, i = 1 lies at -π/2 + π/5 = -54 degrees on radius 0.38, giving (0.223,
		/// -0.307). Unequal Dimensions stretch the star.
		/// </summary>
		static float[] MakeStar()
		{
			float[] arr = new float[ 20 ];
			for( int i = 0; i < 10; i++ )
			{
				double a = -Math.PI / 2 + i * Math.PI / 5, f = i % 2 == 0 ? 1 : 0.38;
				arr[ 2 * i ] = (float)( f * Math.Cos( a ) );
				arr[ 2 * i + 1 ] = (float)( f * Math.Sin( a ) );
			}
			return arr;
		}
		[EditorBrowsable( EditorBrowsableState.Never )]
		public override void Render() { m_pArray.FlushArrays(); GLOutline.Draw( m_pDevice, ref Center, GLOutline.Scale( ref Center, ref Dimensions, c_arrUnit ), false ); }
		[EditorBrowsable( EditorBrowsableState.Never )]
		public override void RenderBorder() { GLOutline.Draw( m_pDevice, ref Center, GLOutline.Scale( ref Center, ref Dimensions, c_arrUnit ), true ); }
	}

	public partial class GLCross
	{
		// a plus sign, its arms a third of the size wide
		static readonly float[] c_arrUnit = { -1f / 3, -1, 1f / 3, -1, 1f / 3, -1f / 3, 1, -1f / 3, 1, 1f / 3, 1f / 3, 1f / 3, 1f / 3, 1, -1f / 3, 1, -1f / 3, 1f / 3, -1, 1f / 3, -1, -1f / 3, -1f / 3, -1f / 3 };
		[EditorBrowsable( EditorBrowsableState.Never )]
		public override void Render() { m_pArray.FlushArrays(); GLOutline.Draw( m_pDevice, ref Center, GLOutline.Scale( ref Center, ref Dimensions, c_arrUnit ), false ); }
		[EditorBrowsable( EditorBrowsableState.Never )]
		public override void RenderBorder() { GLOutline.Draw( m_pDevice, ref Center, GLOutline.Scale( ref Center, ref Dimensions, c_arrUnit ), true ); }
	}

	public partial class GLDiagonalCross
	{
		// the plus sign turned by 45 degrees
		static readonly float[] c_arrUnit = MakeDiagonal();
		/// <summary>
		/// Each point (x, y) becomes ((x - y)·√½, (x + y)·√½). For example, the arm tip (1, -1/3)
		/// goes to (0.943, 0.471) and the corner (1/3, 1/3) goes to (0, 0.471). No coordinate
		/// exceeds 0.943, so the turned cross stays inside the half dimensions.
		/// </summary>
		static float[] MakeDiagonal()
		{
			float f = 1f / 3, g = (float)Math.Sqrt( 0.5 );
			float[] plus = { -f, -1, f, -1, f, -f, 1, -f, 1, f, f, f, f, 1, -f, 1, -f, f, -1, f, -1, -f, -f, -f };
			float[] arr = new float[ plus.Length ];
			for( int i = 0; i < arr.Length; i += 2 )
			{
				arr[ i ] = ( plus[ i ] - plus[ i + 1 ] ) * g;
				arr[ i + 1 ] = ( plus[ i ] + plus[ i + 1 ] ) * g;
			}
			return arr;
		}
		[EditorBrowsable( EditorBrowsableState.Never )]
		public override void Render() { m_pArray.FlushArrays(); GLOutline.Draw( m_pDevice, ref Center, GLOutline.Scale( ref Center, ref Dimensions, c_arrUnit ), false ); }
		[EditorBrowsable( EditorBrowsableState.Never )]
		public override void RenderBorder() { GLOutline.Draw( m_pDevice, ref Center, GLOutline.Scale( ref Center, ref Dimensions, c_arrUnit ), true ); }
	}
}

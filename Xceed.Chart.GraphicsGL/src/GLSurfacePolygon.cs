/*
 * Thin wrappers over immediate-mode GL for drawing arbitrary polygons: a caller opens a primitive
 * with one of the Begin methods, issues normals, colours and vertices, then closes it with End.
 * Only BeginLines is an instance method, because it reads the device's two-stage flag. Colour
 * channels are scaled from 0–255 to 0–1, so 128 becomes about 0.502, and one overload takes alpha
 * from the caller instead of from the colour.
 */
using System.Drawing;
using Xceed.Chart.Geometry;
using Xceed.Chart.Graphics2D;
using Xceed.Chart.GraphicsCore;
using Xceed.Chart.Utilities;

namespace Xceed.Chart.GraphicsGL
{
	/// <summary>
	/// The GLSurfacePolygon class draws non-specific filled polygons.
	/// </summary>
	/// <category>Primitive</category>
	public class GLSurfacePolygon : GLPrimitive
	{
		public GLSurfacePolygon()
		{
		}

		public void BeginLines()
		{
			if( m_pDevice.m_bRenderLinesOnTwoStages )
			{
				GLPrimitive.EnableColorAndDepth();
			}

			GL.glBegin( GL.GL_LINES );
		}

		public static void BeginTriangles()
		{
			GL.glBegin( GL.GL_TRIANGLES );
		}

		public static void BeginFan()
		{
			GL.glBegin( GL.GL_TRIANGLE_FAN );
		}

		public static void End()
		{
			GL.glEnd();
		}

		public static void Vertex( float x, float y, float z )
		{
			GL.glVertex3f( x, y, z );
		}

		public static void Vertex( ref Vector v )
		{
			GL.glVertex3f( v.x, v.y, v.z );
		}

		public static void Normal( float x, float y, float z )
		{
			GL.glNormal3f( x, y, z );
		}

		public static void Color( Color c, float fAlpha )
		{
			GL.glColor4f( (float)c.R / 255, (float)c.G / 255, (float)c.B / 255, fAlpha );
		}

		public static void Color( Color c )
		{
			GL.glColor4f( (float)c.R / 255,
												(float)c.G / 255,
												(float)c.B / 255,
												(float)c.A / 255 );
		}

	}
}

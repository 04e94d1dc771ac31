/*
 * Draws a triangle visible from both sides by sending it twice, the second time with v2 and v3
 * swapped to reverse the winding. When the device renders normals, the first copy gets the normal
 * from CalculateNormal and the second its inverse.
 */
using Xceed.Chart.GraphicsCore;
using System.ComponentModel;

namespace Xceed.Chart.GraphicsGL
{
	public class GL2SidedTriangle : GLTriangle
	{
		#region .PUBLIC
		
		[EditorBrowsable( EditorBrowsableState.Never )]
		public override void Render()
		{
			Vector vNormal = new Vector();
			if( m_pDevice.m_bRenderNormals )
			{
				vNormal.CalculateNormal( ref v1, ref v2, ref v3 );
				// The normal is set before glBegin, which GL allows, and stays current for the
				// first three vertices.
				GL.glNormal3f( vNormal.x, vNormal.y, vNormal.z );
				GL.glBegin( GL.GL_TRIANGLES );
				GL.glVertex3f( v1.x, v1.y, v1.z );
				GL.glVertex3f( v2.x, v2.y, v2.z );
				GL.glVertex3f( v3.x, v3.y, v3.z );
				
				vNormal.Invert();
				GL.glNormal3f( vNormal.x, vNormal.y, vNormal.z );
				GL.glVertex3f( v1.x, v1.y, v1.z );
				GL.glVertex3f( v3.x, v3.y, v3.z );
				GL.glVertex3f( v2.x, v2.y, v2.z );
				GL.glEnd();
			}
			else
			{
				GL.glBegin( GL.GL_TRIANGLES );
				GL.glVertex3f( v1.x, v1.y, v1.z );
				GL.glVertex3f( v2.x, v2.y, v2.z );
				GL.glVertex3f( v3.x, v3.y, v3.z );
				GL.glVertex3f( v1.x, v1.y, v1.z );
				GL.glVertex3f( v3.x, v3.y, v3.z );
				GL.glVertex3f( v2.x, v2.y, v2.z );
				GL.glEnd();
			}
		}
		#endregion
	}
}

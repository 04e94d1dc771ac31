/*
 * Draws a quad so both faces show by sending each face twice with opposite winding. When the
 * device asks for normals, the quad is split along the v2–v4 diagonal into triangles v1-v2-v4 and
 * v4-v2-v3, each sent once with a computed normal and once reversed with the inverted normal.
 * Otherwise the four corners go out as GL_QUADS, forward and then in reverse.
 */
using Xceed.Chart.GraphicsCore;
using System.ComponentModel;

namespace Xceed.Chart.GraphicsGL
{
	public class GL2SidedQuad : GLQuad
	{
		#region .PUBLIC
		[EditorBrowsable( EditorBrowsableState.Never )]
		public override void Render()
		{
			if( m_pDevice.m_bRenderNormals )
			{
				//	normal
				Vector vNormal = new Vector();
				
				Vector vSub1 = new Vector();
				Vector vSub2 = new Vector();
				Vector vS = new Vector();
				
				// All three edge vectors start at v2: vS runs to v4 along the shared diagonal,
				// vSub2 to v1 and vSub1 to v3, so each triangle's normal is a cross product of two
				// of them.
				vS.Subtract( ref v4, ref v2 );
				vSub2.Subtract( ref v1, ref v2 );
				vSub1.Subtract( ref v3, ref v2 );
				
				//	side 1
				GL.glBegin( GL.GL_TRIANGLES );
				vNormal = vS.CrossProduct( ref vSub2 );
				vNormal.Normalize();
				GL.glNormal3f( vNormal.x, vNormal.y, vNormal.z );
				
				GL.glVertex3f( v1.x, v1.y, v1.z );
				GL.glVertex3f( v2.x, v2.y, v2.z );
				GL.glVertex3f( v4.x, v4.y, v4.z );
				
				// The inverted normal matches the reversed winding of the copy that follows.
				vNormal.Invert();
				GL.glNormal3f( vNormal.x, vNormal.y, vNormal.z );
				
				GL.glVertex3f( v2.x, v2.y, v2.z );
				GL.glVertex3f( v1.x, v1.y, v1.z );
				GL.glVertex3f( v4.x, v4.y, v4.z );
				
				//	side 2
				vNormal = vSub1.CrossProduct( ref vS );
				vNormal.Normalize();
				GL.glNormal3f( vNormal.x, vNormal.y, vNormal.z );
				
				GL.glVertex3f( v4.x, v4.y, v4.z );
				GL.glVertex3f( v2.x, v2.y, v2.z );
				GL.glVertex3f( v3.x, v3.y, v3.z );
				
				vNormal.Invert();
				GL.glNormal3f( vNormal.x, vNormal.y, vNormal.z );
				
				GL.glVertex3f( v4.x, v4.y, v4.z );
				GL.glVertex3f( v3.x, v3.y, v3.z );
				GL.glVertex3f( v2.x, v2.y, v2.z );
				
				GL.glEnd();
			}
			else
			{
				//	side 1
				GL.glBegin( GL.GL_QUADS );
				GL.glVertex3f( v1.x, v1.y, v1.z );
				GL.glVertex3f( v2.x, v2.y, v2.z );
				GL.glVertex3f( v3.x, v3.y, v3.z );
				GL.glVertex3f( v4.x, v4.y, v4.z );
				
				//	side 2
				GL.glVertex3f( v4.x, v4.y, v4.z );
				GL.glVertex3f( v3.x, v3.y, v3.z );
				GL.glVertex3f( v2.x, v2.y, v2.z );
				GL.glVertex3f( v1.x, v1.y, v1.z );
				
				GL.glEnd();
			}
		}
		#endregion
	}
}

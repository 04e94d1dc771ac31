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
			Vector vTmp = new Vector();
			if( m_pDevice.m_bRenderNormals )
			{
				vTmp.CalculateNormal( ref v1, ref v2, ref v3 );
				Module1.glNormal3f( vTmp.x, vTmp.y, vTmp.z );
				Module1.glBegin( GLDevice.GL_TRIANGLES );
				Module1.glVertex3f( v1.x, v1.y, v1.z );
				Module1.glVertex3f( v2.x, v2.y, v2.z );
				Module1.glVertex3f( v3.x, v3.y, v3.z );
				
				vTmp.Invert();
				Module1.glNormal3f( vTmp.x, vTmp.y, vTmp.z );
				Module1.glVertex3f( v1.x, v1.y, v1.z );
				Module1.glVertex3f( v3.x, v3.y, v3.z );
				Module1.glVertex3f( v2.x, v2.y, v2.z );
				Module1.glEnd();
			}
			else
			{
				Module1.glBegin( GLDevice.GL_TRIANGLES );
				Module1.glVertex3f( v1.x, v1.y, v1.z );
				Module1.glVertex3f( v2.x, v2.y, v2.z );
				Module1.glVertex3f( v3.x, v3.y, v3.z );
				Module1.glVertex3f( v1.x, v1.y, v1.z );
				Module1.glVertex3f( v3.x, v3.y, v3.z );
				Module1.glVertex3f( v2.x, v2.y, v2.z );
				Module1.glEnd();
			}
		}
		#endregion
	}
}

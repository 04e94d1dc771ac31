/*
 * Draws a triangle from v1, v2 and v3, filled by Render and outlined by RenderBorder. Render
 * computes one normal from the three vertices only when the device asks for normals. RenderBorder
 * draws the outline as a line loop: when the device draws lines in two stages it draws first after
 * EnableLineColorPass and again after EnableLineDepthPass, and otherwise it draws once.
 */
using System.ComponentModel;
using Xceed.Chart.GraphicsCore;

namespace Xceed.Chart.GraphicsGL {
	public class GLTriangle : GLPrimitive {
		// Class Variables.
		// Public Variables.
		public Vector v1;
		public Vector v2;
		public Vector v3;

        [EditorBrowsable(EditorBrowsableState.Never)]
        public override void Render() {
			unsafe {
				Vector v = new Vector();
				if(m_pDevice.m_bRenderNormals) {
					// The normal is set before glBegin and stays current, so all three vertices
					// share it; when normals are off, whatever normal is current applies.
					v.CalculateNormal(ref v1, ref v2, ref v3);
					GL.glNormal3f(v.x, v.y, v.z);
				}

				GL.glBegin(GL.GL_TRIANGLES);
				GL.glVertex3f(v1.x, v1.y, v1.z);
				GL.glVertex3f(v2.x, v2.y, v2.z);
				GL.glVertex3f(v3.x, v3.y, v3.z);
				GL.glEnd();
			}
		}

        [EditorBrowsable(EditorBrowsableState.Never)]
        public override void RenderBorder() {
            unsafe {
                if (m_pDevice.m_bRenderLinesOnTwoStages) {
                    EnableLineColorPass();
                    GL.glBegin(GL.GL_LINE_LOOP);
                    GL.glVertex3f(v1.x, v1.y, v1.z);
                    GL.glVertex3f(v2.x, v2.y, v2.z);
                    GL.glVertex3f(v3.x, v3.y, v3.z);
                    GL.glEnd();
                    EnableLineDepthPass();
                }

                // This draw always runs; with the two-stage flag off it uses whatever line state
                // is current.
                GL.glBegin(GL.GL_LINE_LOOP);
                GL.glVertex3f(v1.x, v1.y, v1.z);
                GL.glVertex3f(v2.x, v2.y, v2.z);
                GL.glVertex3f(v3.x, v3.y, v3.z);
                GL.glEnd();
            }
        }
	}
}

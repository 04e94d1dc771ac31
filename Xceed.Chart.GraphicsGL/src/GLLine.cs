/*
 * Draws one straight segment from v1 to v2 as a GL_LINES pair. RenderBorder and
 * RenderBorderOverlap check the device's m_bRenderLinesOnTwoStages flag. When it is set,
 * RenderBorder calls EnableColorAndDepth first, and RenderBorderOverlap draws the segment after
 * EnableLineColorPass and again after EnableLineDepthPass. RenderBorderSinglePass ignores the flag
 * and draws once with whatever state is current.
 */
using System.ComponentModel;
using System.Drawing.Imaging;
using System.Windows.Forms;
using Xceed.Chart.GraphicsCore;

namespace Xceed.Chart.GraphicsGL {
	public class GLLine : GLPrimitive {
		// Class Variables.
		// Public Variables.
		public Vector v1;
		public Vector v2;

        [EditorBrowsable(EditorBrowsableState.Never)]
        public override void RenderBorder() {
            unsafe {
                if (m_pDevice.m_bRenderLinesOnTwoStages) {
                    EnableColorAndDepth();
                }

                GL.glBegin(GL.GL_LINES);
                GL.glVertex3f(v1.x, v1.y, v1.z);
                GL.glVertex3f(v2.x, v2.y, v2.z);
                GL.glEnd();
            }
        }

		// Public Functions.
        [EditorBrowsable(EditorBrowsableState.Never)]
        public void RenderBorderSinglePass() {
            unsafe {
                GL.glBegin(GL.GL_LINES);
                GL.glVertex3f(v1.x, v1.y, v1.z);
                GL.glVertex3f(v2.x, v2.y, v2.z);
                GL.glEnd();
            }
		}

        [EditorBrowsable(EditorBrowsableState.Never)]
        public void RenderBorderOverlap() {
			unsafe {
				// Mapping depth into [0, 0.999] instead of [0, 1] pulls every depth of this line
				// slightly toward the viewer, so it can pass the depth test where it lies on a
				// surface drawn with the full range.
				GL.glDepthRange(0.0, 0.999);

                if(m_pDevice.m_bRenderLinesOnTwoStages) {
                    EnableLineColorPass();
                    GL.glBegin(GL.GL_LINES);
                    GL.glVertex3f(v1.x, v1.y, v1.z);
                    GL.glVertex3f(v2.x, v2.y, v2.z);
                    GL.glEnd();
                    EnableLineDepthPass();
                }

				GL.glBegin(GL.GL_LINES);
                GL.glVertex3f(v1.x, v1.y, v1.z);
				GL.glVertex3f(v2.x, v2.y, v2.z);
				GL.glEnd();

				// Restores the default range; without this, every later draw would keep the
				// compressed range.
				GL.glDepthRange(0.0, 1.0);
			}
		}
	}
}

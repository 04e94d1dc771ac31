/*
 * Draws a four-cornered face whose corners v1 to v4 run in order around its outline, plus a
 * special floor slab. Render splits the face along the v2–v4 diagonal into triangles v1, v2, v4
 * and v4, v2, v3. It gives each triangle its own normal when the device asks for normals, and
 * otherwise emits them as one triangle strip. RenderBorder draws the outline as a line loop, twice
 * when the device draws lines in two stages. FloorSpecialRender ignores the corners and builds its
 * geometry from its own arguments.
 */
using System;
using System.ComponentModel;
using Xceed.Chart.GraphicsCore;

namespace Xceed.Chart.GraphicsGL {
    public class GLQuad : GLPrimitive {
        public Vector v1, v2, v3, v4;

        [EditorBrowsable(EditorBrowsableState.Never)]
        public override void Render() {
            unsafe {
                if (m_pDevice.m_bRenderNormals) {
                    // Each edge vector is built with v2 as the second operand, since v2 is the
                    // corner both triangles share; each triangle's normal comes from a cross
                    // product of two of them.
                    Vector v, v1v2 = new Vector(), v2v1 = new Vector(), v2v3 = new Vector();

                    v1v2.Subtract(ref v4, ref v2);
                    v2v1.Subtract(ref v1, ref v2);
                    v2v3.Subtract(ref v3, ref v2);

                    GL.glBegin(GL.GL_TRIANGLES);

                    // First quad triangle.
                    v = v1v2.CrossProduct(ref v2v1);
                    // Normalizing hands lighting a unit-length normal; the raw cross product's
                    // length grows with the edge lengths.
                    v.Normalize();
                    GL.glNormal3f(v.x, v.y, v.z);
                    GL.glVertex3f(v1.x, v1.y, v1.z);
                    GL.glVertex3f(v2.x, v2.y, v2.z);
                    GL.glVertex3f(v4.x, v4.y, v4.z);

                    // Second quad triangle.
                    v = v2v3.CrossProduct(ref v1v2);
                    v.Normalize();
                    GL.glNormal3f(v.x, v.y, v.z);
                    GL.glVertex3f(v4.x, v4.y, v4.z);
                    GL.glVertex3f(v2.x, v2.y, v2.z);
                    GL.glVertex3f(v3.x, v3.y, v3.z);
                    GL.glEnd();
                } else {
                    // Strip order v1, v2, v4, v3 yields the same two triangles as the normal path.
                    // Feeding the outline order v1, v2, v3, v4 to a strip would give v1, v2, v3
                    // and v2, v3, v4, which overlap and leave part of the face uncovered.
                    GL.glBegin(GL.GL_TRIANGLE_STRIP);
                    GL.glVertex3f(v1.x, v1.y, v1.z);
                    GL.glVertex3f(v2.x, v2.y, v2.z);
                    GL.glVertex3f(v4.x, v4.y, v4.z);
                    GL.glVertex3f(v3.x, v3.y, v3.z);
                    GL.glEnd();
                }
            }
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        public override void RenderBorder() {
            unsafe {
                if(m_pDevice.m_bRenderLinesOnTwoStages) {
                    EnableLineColorPass();
                    // The loop closes itself from v4 back to v1. The same loop is drawn again
                    // after EnableLineDepthPass, and only that second draw runs when the flag is
                    // off.
                    GL.glBegin(GL.GL_LINE_LOOP);
                    GL.glVertex3f(v1.x, v1.y, v1.z);
                    GL.glVertex3f(v2.x, v2.y, v2.z);

                    GL.glVertex3f(v3.x, v3.y, v3.z);
                    GL.glVertex3f(v4.x, v4.y, v4.z);
                    GL.glEnd();
                    EnableLineDepthPass();
                }

	            GL.glBegin(GL.GL_LINE_LOOP);
                GL.glVertex3f(v1.x, v1.y, v1.z);
                GL.glVertex3f(v2.x, v2.y, v2.z);

                GL.glVertex3f(v3.x, v3.y, v3.z);
                GL.glVertex3f(v4.x, v4.y, v4.z);
                GL.glEnd();
            }
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        public unsafe void FloorSpecialRender(float x2, float x3, float z2, float z3,
            float y2, float y1) {
            float y;
            float x_plus_offset;
            float x_minus_offset;
            float z_plus_offset;
            float z_minus_offset;

            // The inner rectangle is inset by 0.1 on every side, which shrinks it only when x2 <
            // x3 and z2 < z3; for x2 = 0 and x3 = 5 it spans 0.1 to 4.9.
            x_plus_offset = (float)((double)x2 + 0.1);
            x_minus_offset = (float)((double)x3 - 0.1);
            z_plus_offset = (float)((double)z2 + 0.1);
            z_minus_offset = (float)((double)z3 - 0.1);

            // The inner rectangle sits 0.18 below y2 but no lower than y1: for y2 = 1 and y1 = 0.9
            // the raw 0.82 becomes 0.9.
            y = (float)((double)y2 - 0.18);

            if (y < y1) {
                y = y1;
            }

            // A factor of 0.8 and units of 1.0 push the floor's depth away from the viewer while
            // polygon offset fill is enabled, so geometry drawn on the floor wins the depth test.
            GL.glPolygonOffset(0.8f, 1.0f);       // Special Polygon Offset For The Floor.
            
            // One upward normal serves all five quads, so the four sloped sides are lit like the
            // flat one.
            GL.glNormal3f(0.0f, 1.0f, 0.0f);
            GL.glBegin(GL.GL_QUADS);
            // Each of the four side quads joins one edge of the outer rectangle at y2 to the
            // matching edge of the inset rectangle at y.
            GL.glVertex3f(x2, y2, z3);
            GL.glVertex3f(x3, y2, z3);
            GL.glVertex3f(x_minus_offset, y, z_minus_offset);
            GL.glVertex3f(x_plus_offset, y, z_minus_offset);

            GL.glVertex3f(x3, y2, z3);
            GL.glVertex3f(x3, y2, z2);
            GL.glVertex3f(x_minus_offset, y, z_plus_offset);
            GL.glVertex3f(x_minus_offset, y, z_minus_offset);

            GL.glVertex3f(x3, y2, z2);
            GL.glVertex3f(x2, y2, z2);
            GL.glVertex3f(x_plus_offset, y, z_plus_offset);
            GL.glVertex3f(x_minus_offset, y, z_plus_offset);

            GL.glVertex3f(x2, y2, z2);
            GL.glVertex3f(x2, y2, z3);
            GL.glVertex3f(x_plus_offset, y, z_minus_offset);
            GL.glVertex3f(x_plus_offset, y, z_plus_offset);
            
            // The fifth quad fills the inset rectangle itself.
            GL.glVertex3f(x_plus_offset, y, z_minus_offset);
            GL.glVertex3f(x_minus_offset, y, z_minus_offset);
            GL.glVertex3f(x_minus_offset, y, z_plus_offset);
            GL.glVertex3f(x_plus_offset, y, z_plus_offset);
            GL.glEnd();
        }
    }
}

/*
 * Builds a box with rounded edges from a center and dimensions. InitRenderInfo fills a
 * GLSmoothBarRenderInfo with each outer face plane (major line) and the plane inset from it by the
 * edge width (minor line). Every drawing helper reads only that struct, so it must be filled
 * first. Flat parts span minor lines, curved edges are triangle strips swept around an axis, and
 * corner caps are triangle fans, all stepping by π divided by the level of detail. Render picks a
 * textured or untextured path depending on whether the device has a current texture.
 */
using System;
using System.ComponentModel;
using Xceed.Chart.GraphicsCore;

namespace Xceed.Chart.GraphicsGL {
	public partial class GLSmoothEdgeBar : GLEdgeBar {
		protected int m_nLevelOfDetail;

		// Public Constructor.
		public GLSmoothEdgeBar() {
			// By default the edges take 25% of the smaller of width and depth, both top and bottom
			// are rounded, and curves step by π/16, about 0.196 radians.
			m_nEdgePercent = 25;
			m_nLevelOfDetail = 16;
			m_bHasTopEdge = true;
			m_bHasBottomEdge = true;
		}

		// OpenGL Binding Render.
        [EditorBrowsable(EditorBrowsableState.Never)]
        public override void Render() {
			unsafe {
				if (m_pDevice.CurrentTexture != null) {
					RenderWithTexture();
				} else {
					RenderNoTexture();
				}
			}
		}

		// Public Properties.
		public int LevelOfDetail {
			get {
				return m_nLevelOfDetail;
			}

			set {
				unsafe {
					// Values of 1 or less become 1 and values above 64 become 64; for example 0
					// gives 1 and 100 gives 64. This keeps the divisor in GetIncrementAngleFromLOD
					// non-zero.
					int nMinimumLevelOfDetail = 1;
					int nMaximumLevelOfDetail = 64;

					if (value <= nMinimumLevelOfDetail) {
						value = nMinimumLevelOfDetail;
					}

					if (value > nMaximumLevelOfDetail) {
						value = nMaximumLevelOfDetail;
					}

					m_nLevelOfDetail = value;
				}
			}
		}

		// Internal Functions.
		// InitRenderInfo.
		protected unsafe void InitRenderInfo(GLSmoothBarRenderInfo* r) {
			r->fIncrementAngle = GetIncrementAngleFromLOD();

			// Calculate The Width Of The Edge.
			float fMinimumDimension;
			// The edge width comes from the smaller of width and depth so the rounding fits in
			// both; for x = 10, z = 4 and 25% it is 4 × 25 / 100 = 1.
			if (Dimensions.x < Dimensions.z) {
				fMinimumDimension = Dimensions.x;
			} else {
				fMinimumDimension = Dimensions.z;
			}

			r->fEdgeWidth = fMinimumDimension;

			r->fEdgeWidth = (float)((double)r->fEdgeWidth * (double)((float)m_nEdgePercent)
				/ 100.0f);
		 
			// Calculate The Height Of The Edges.
			if (m_bHasTopEdge) {
				r->fTopEdgeHeight = r->fEdgeWidth;
			} else {
				r->fTopEdgeHeight = 0.0f;
			}

			if (m_bHasBottomEdge) {
				r->fBottomEdgeHeight = r->fEdgeWidth;
			} else {
				r->fBottomEdgeHeight = 0.0f;
			}

			// Verify That The Edges Are Not Too Wide.
			if (((double)r->fTopEdgeHeight + (double)r->fBottomEdgeHeight) >
				(double)Dimensions.y) {
				// When both heights together exceed the bar's height, the rounded sides share it.
				// For a height of 1.5 and an edge width of 1, both heights become 0.75; a single
				// rounded side takes all of it. The edge width used for the x and z insets is not
				// reduced.
				if (r->fTopEdgeHeight == 0.0) {
					r->fBottomEdgeHeight = Dimensions.y;
				} else {
					if (r->fBottomEdgeHeight == 0.0) {
						r->fTopEdgeHeight = Dimensions.y;
					} else {
						r->fBottomEdgeHeight = Dimensions.y / 2;
						r->fTopEdgeHeight = r->fBottomEdgeHeight;
					}
				}
			}

			unsafe {
				// Calculate Horizontal Dimensions.
				r->fLeftMajorLine = (float)(Center.x - Dimensions.x / 2.0);
				r->fRightMajorLine = (float)(Center.x + Dimensions.x / 2.0);
				r->fLeftMinorLine = r->fLeftMajorLine + r->fEdgeWidth;
				r->fRightMinorLine = r->fRightMajorLine - r->fEdgeWidth;

				// Calculate Vertical Dimensions.
				r->fBottomMajorLine = (float)(Center.y - Dimensions.y / 2.0);
				r->fTopMajorLine = (float)(Center.y + Dimensions.y / 2.0);
				r->fBottomMinorLine = r->fBottomMajorLine + r->fBottomEdgeHeight;
				r->fTopMinorLine = r->fTopMajorLine - r->fTopEdgeHeight;

				// Calculate Depth.
				r->fFrontMajorLine = (float)(Center.z + Dimensions.z / 2.0);
				r->fBackMajorLine = (float)(Center.z - Dimensions.z / 2.0);
				r->fFrontMinorLine = r->fFrontMajorLine - r->fEdgeWidth;
				r->fBackMinorLine = r->fBackMajorLine + r->fEdgeWidth;
			}
		}

		// TopFace.
		protected unsafe void TopFace(GLSmoothBarRenderInfo* r) {
			// Fills the inner part of the top, bounded by the minor lines in x and z, at the top
			// major line; DrawTopFaceRects covers strips of the border around it.
			GL.glNormal3f(0.0f, 1.0f, 0.0f);

			// Top Face.
			GL.glBegin(GL.GL_QUADS);
				// Vertex 1.
				GL.glVertex3f((float)r->fLeftMinorLine, (float)r->fTopMajorLine,
					(float)r->fFrontMinorLine);

				// Vertex 2.
				GL.glVertex3f((float)r->fRightMinorLine, (float)r->fTopMajorLine,
					(float)r->fFrontMinorLine);

				// Vertex 3.
				GL.glVertex3f((float)r->fRightMinorLine, (float)r->fTopMajorLine,
					(float)r->fBackMinorLine);

				// Vertex 4.
				GL.glVertex3f((float)r->fLeftMinorLine, (float)r->fTopMajorLine,
					(float)r->fBackMinorLine);
			GL.glEnd();
		}

		// BottomFace.
		protected unsafe void BottomFace(GLSmoothBarRenderInfo* r) {
			// Draws the same rectangle on the bottom, with vertex order reversed relative to
			// TopFace so the face winds the other way and faces down.
			GL.glNormal3f(0.0f, -1.0f, 0.0f);
		
			// Bottom Face.
			GL.glBegin(GL.GL_QUADS);
				// Vertex 4.
				GL.glVertex3f((float)r->fRightMinorLine, (float)r->fBottomMajorLine,
					(float)r->fFrontMinorLine);

				// Vertex 3.
				GL.glVertex3f((float)r->fLeftMinorLine, (float)r->fBottomMajorLine,
					(float)r->fFrontMinorLine);

				// Vertex 2.
				GL.glVertex3f((float)r->fLeftMinorLine, (float)r->fBottomMajorLine,
					(float)r->fBackMinorLine);

				// Vertex 1.
				GL.glVertex3f((float)r->fRightMinorLine, (float)r->fBottomMajorLine,
					(float)r->fBackMinorLine);
			GL.glEnd();
		}
		
		// FrontFace.
		protected unsafe void FrontFace(GLSmoothBarRenderInfo* r) {
			// Unlike TopFace and BottomFace, this and the three other side helpers emit a normal
			// and four vertices without glBegin or glEnd, so the caller must have a GL_QUADS batch
			// open. This one spans the minor lines in x and y on the front major plane.
			GL.glNormal3f(0.0f, 0.0f, 1.0f);
			GL.glVertex3f((float)r->fLeftMinorLine, (float)r->fBottomMinorLine,
				(float)r->fFrontMajorLine);

			GL.glVertex3f((float)r->fRightMinorLine, (float)r->fBottomMinorLine,
				(float)r->fFrontMajorLine);

			GL.glVertex3f((float)r->fRightMinorLine, (float)r->fTopMinorLine,
				(float)r->fFrontMajorLine);

			GL.glVertex3f((float)r->fLeftMinorLine, (float)r->fTopMinorLine,
				(float)r->fFrontMajorLine);
		}


		// LeftFace.
		protected unsafe void LeftFace(GLSmoothBarRenderInfo* r) {
			// The left side lies on the left major plane, spanning the minor lines in y and z.
			GL.glNormal3f(-1.0f, 0.0f, 0.0f);
			GL.glVertex3f((float)r->fLeftMajorLine, (float)r->fBottomMinorLine,
				(float)r->fBackMinorLine);

			GL.glVertex3f((float)r->fLeftMajorLine, (float)r->fBottomMinorLine,
				(float)r->fFrontMinorLine);

			GL.glVertex3f((float)r->fLeftMajorLine, (float)r->fTopMinorLine,
				(float)r->fFrontMinorLine);

			GL.glVertex3f((float)r->fLeftMajorLine, (float)r->fTopMinorLine,
				(float)r->fBackMinorLine);
		}


		// BackFace.
		protected unsafe void BackFace(GLSmoothBarRenderInfo* r) {
			GL.glNormal3f(0.0f, 0.0f, -1.0f);
			GL.glVertex3f((float)r->fRightMinorLine, (float)r->fBottomMinorLine,
				(float)r->fBackMajorLine);

			GL.glVertex3f((float)r->fLeftMinorLine, (float)r->fBottomMinorLine,
				(float)r->fBackMajorLine);

			GL.glVertex3f((float)r->fLeftMinorLine, (float)r->fTopMinorLine,
				(float)r->fBackMajorLine);

			GL.glVertex3f((float)r->fRightMinorLine, (float)r->fTopMinorLine,
				(float)r->fBackMajorLine);
		}


		// RightFace.
		protected unsafe void RightFace(GLSmoothBarRenderInfo* r) {
			GL.glNormal3f(1.0f, 0.0f, 0.0f);
			GL.glVertex3f((float)r->fRightMajorLine,
				(float)r->fBottomMinorLine, (float)r->fFrontMinorLine);

			GL.glVertex3f((float)r->fRightMajorLine,
				(float)r->fBottomMinorLine, (float)r->fBackMinorLine);

			GL.glVertex3f((float)r->fRightMajorLine, (float)r->fTopMinorLine,
				(float)r->fBackMinorLine);

			GL.glVertex3f((float)r->fRightMajorLine, (float)r->fTopMinorLine,
				(float)r->fFrontMinorLine);
		}


		// DrawTopFaceRects.
		protected unsafe void DrawTopFaceRects(GLSmoothBarRenderInfo* r) {
			// The front and back strips span only the minor x range, from the major to the minor z
			// line, and the right and left strips span only the minor z range. The four corner
			// squares lying between minor and major lines in both x and z are left empty.
			GL.glBegin(GL.GL_QUADS);
				// Front And Back Small Rects.
					GL.glVertex3f((float)r->fLeftMinorLine, (float)r->fTopMajorLine,
						(float)r->fFrontMajorLine);

					GL.glVertex3f((float)r->fRightMinorLine, (float)r->fTopMajorLine,
						(float)r->fFrontMajorLine);

					GL.glVertex3f((float)r->fRightMinorLine, (float)r->fTopMajorLine,
						(float)r->fFrontMinorLine);

					GL.glVertex3f((float)r->fLeftMinorLine, (float)r->fTopMajorLine,
						(float)r->fFrontMinorLine);

					GL.glVertex3f((float)r->fLeftMinorLine, (float)r->fTopMajorLine,
						(float)r->fBackMinorLine);

					GL.glVertex3f((float)r->fRightMinorLine, (float)r->fTopMajorLine,
						(float)r->fBackMinorLine);

					GL.glVertex3f((float)r->fRightMinorLine, (float)r->fTopMajorLine,
						(float)r->fBackMajorLine);

					GL.glVertex3f((float)r->fLeftMinorLine, (float)r->fTopMajorLine,
						(float)r->fBackMajorLine);

			 	// Right Small Rect.
					GL.glVertex3f((float)r->fRightMinorLine, (float)r->fTopMajorLine,
						(float)r->fFrontMinorLine);

					GL.glVertex3f((float)r->fRightMajorLine, (float)r->fTopMajorLine,
						(float)r->fFrontMinorLine);

					GL.glVertex3f((float)r->fRightMajorLine, (float)r->fTopMajorLine,
						(float)r->fBackMinorLine);

					GL.glVertex3f((float)r->fRightMinorLine, (float)r->fTopMajorLine,
						(float)r->fBackMinorLine);

				// Left Small Rect.
					GL.glVertex3f((float)r->fLeftMajorLine, (float)r->fTopMajorLine,
						(float)r->fFrontMinorLine);

					GL.glVertex3f((float)r->fLeftMinorLine, (float)r->fTopMajorLine,
						(float)r->fFrontMinorLine);

					GL.glVertex3f((float)r->fLeftMinorLine, (float)r->fTopMajorLine,
						(float)r->fBackMinorLine);

					GL.glVertex3f((float)r->fLeftMajorLine, (float)r->fTopMajorLine,
						(float)r->fBackMinorLine);
			GL.glEnd();
		}


		// DrawBottomFaceRects.
		protected unsafe void DrawBottomFaceRects(GLSmoothBarRenderInfo* r) {
			// Mirrors DrawTopFaceRects at the bottom major line, with each quad in reverse order
			// so it faces down.
			GL.glBegin(GL.GL_QUADS);
				// Front And Back Small Rects.
					GL.glVertex3f((float)r->fRightMinorLine, (float)r->fBottomMajorLine, 
						(float)r->fFrontMajorLine);

					GL.glVertex3f((float)r->fLeftMinorLine, (float)r->fBottomMajorLine, 
						(float)r->fFrontMajorLine);

					GL.glVertex3f((float)r->fLeftMinorLine, (float)r->fBottomMajorLine, 
						(float)r->fFrontMinorLine);

					GL.glVertex3f((float)r->fRightMinorLine, (float)r->fBottomMajorLine, 
						(float)r->fFrontMinorLine);

					GL.glVertex3f((float)r->fRightMinorLine, (float)r->fBottomMajorLine,
						(float)r->fBackMinorLine);

					GL.glVertex3f((float)r->fLeftMinorLine, (float)r->fBottomMajorLine,
						(float)r->fBackMinorLine);

					GL.glVertex3f((float)r->fLeftMinorLine, (float)r->fBottomMajorLine,
						(float)r->fBackMajorLine);

					GL.glVertex3f((float)r->fRightMinorLine, (float)r->fBottomMajorLine,
						(float)r->fBackMajorLine);

				// Right Small Rect.
					GL.glVertex3f((float)r->fRightMajorLine, (float)r->fBottomMajorLine, 
						(float)r->fFrontMinorLine);

					GL.glVertex3f((float)r->fRightMinorLine, (float)r->fBottomMajorLine, 
						(float)r->fFrontMinorLine);

					GL.glVertex3f((float)r->fRightMinorLine, (float)r->fBottomMajorLine, 
						(float)r->fBackMinorLine);

					GL.glVertex3f((float)r->fRightMajorLine, (float)r->fBottomMajorLine, 
						(float)r->fBackMinorLine);

				// Left Small Rect.
					GL.glVertex3f((float)r->fLeftMinorLine, (float)r->fBottomMajorLine,
						(float)r->fFrontMinorLine);

					GL.glVertex3f((float)r->fLeftMajorLine, (float)r->fBottomMajorLine, 
						(float)r->fFrontMinorLine);

					GL.glVertex3f((float)r->fLeftMajorLine, (float)r->fBottomMajorLine, 
						(float)r->fBackMinorLine);

					GL.glVertex3f((float)r->fLeftMinorLine, (float)r->fBottomMajorLine,
						(float)r->fBackMinorLine);
			GL.glEnd();
		}


		// DrawTopCircleSegment.
		protected unsafe void DrawTopCircleSegment(GLInternalVector* vc, float fBeginAngle,
			float fEndAngle, GLSmoothBarRenderInfo* r) {
			// Fans around the corner center vc at vc's height. A point at angle a lies at vc.x +
			// cos(a)·w and vc.z − sin(a)·w, so growing angles turn from +x toward −z.
			GL.glBegin(GL.GL_TRIANGLE_FAN);	// Begin Drawing Triangle Fan
			GL.glVertex3f(vc->x, vc->y, vc->z);

			// Steps from the begin angle while the running angle stays below the end angle; for 0
			// to π/2 with step π/16 it emits 0, π/16 and onward. The point after the loop lands
			// exactly on the end angle even when the step does not divide the span.
			while (fBeginAngle < fEndAngle) {
				float x;
				float z;
				x = (float)vc->x + (float)Math.Cos(fBeginAngle) *
					(float)r->fEdgeWidth;

				z = (float)vc->z - (float)Math.Sin(fBeginAngle) *
					(float)r->fEdgeWidth;

				GL.glVertex3f(x, vc->y, z);
				fBeginAngle += r->fIncrementAngle;
			}

			unsafe {
				float x;
				float z;
				x = (float)vc->x + (float)Math.Cos(fEndAngle) *
					r->fEdgeWidth;

				z = (float)vc->z - (float)Math.Sin(fEndAngle) *
					r->fEdgeWidth;

				GL.glVertex3f(x, vc->y, z);
			}

			GL.glEnd();	// End Drawing Triangle Fan
		}


		// DrawBottomCircleSegment.
		protected unsafe void DrawBottomCircleSegment(GLInternalVector* vc,
			float fBeginAngle, float fEndAngle, GLSmoothBarRenderInfo* r) {
			GL.glBegin(GL.GL_TRIANGLE_FAN);	// Begin Drawing Triangle Fan
			GL.glVertex3f(vc->x, vc->y, vc->z);
			// Walks from the end angle down to the begin angle, the reverse of
			// DrawTopCircleSegment, so the fan winds the other way for a downward-facing cap.
			while (fEndAngle > fBeginAngle) {
				float x;
				float z;

				x = (float)(vc->x + Math.Cos(fEndAngle) * r->fEdgeWidth);
				z = (float)(vc->z - Math.Sin(fEndAngle) * r->fEdgeWidth); 
				GL.glVertex3f(x, vc->y, z);
				fEndAngle -= r->fIncrementAngle;
			}

			float xLast = (float)(vc->x + Math.Cos(fBeginAngle) *
				(float)r->fEdgeWidth);

			float zLast = (float)(vc->z - Math.Sin(fBeginAngle) *
				(float)r->fEdgeWidth);

			GL.glVertex3f(xLast, vc->y, zLast);
			GL.glEnd();	// End Drawing Triangle Fan
		}


		// DrawXTube.
		protected unsafe void DrawXTube(float fBeginAngle, float fEndAngle,
			GLInternalVector* vc, GLInternalVector* vd, GLSmoothBarRenderInfo* r) {
			// Begin Drawing Triangle Strip.
			GL.glBegin(GL.GL_TRIANGLE_STRIP);

			// Sweeps around an axis along x between the left and right minor lines. y and z follow
			// an ellipse with radii vd.y and vd.z around vc, and each step adds one vertex at each
			// end so the strip forms the curved band.
			while (fBeginAngle < fEndAngle) {
				float y;
				float z;
				z = (float)Math.Cos(fBeginAngle);
				y = (float)Math.Sin(fBeginAngle);
				// The normal (0, sin a, −cos a) is the unit circle direction before it is scaled
				// by vd.
				GL.glNormal3f(0, y, -z);
				y = (float)(vc->y + y * vd->y);
				z = (float)(vc->z - z * vd->z);

				GL.glVertex3f(r->fRightMinorLine, y, z);
				GL.glVertex3f(r->fLeftMinorLine, y, z);

				fBeginAngle += r->fIncrementAngle;
			}

			unsafe {
				float y;
				float z;

				// The final pair sits exactly on the end angle so the band closes there.
				z = (float)Math.Cos(fEndAngle);
				y = (float)Math.Sin(fEndAngle);
				GL.glNormal3f(0, y, -z);
				y = (float)(vc->y + y * vd->y);
				z = (float)(vc->z - z * vd->z);

				GL.glVertex3f(r->fRightMinorLine, y, z);
				GL.glVertex3f(r->fLeftMinorLine, y, z);
			}

			GL.glEnd();	// End Drawing Triangle Strip.
		}

		// DrawYTube.
		protected unsafe void DrawYTube(float fBeginAngle, float fEndAngle,
			GLInternalVector* vc, GLInternalVector* vd, GLSmoothBarRenderInfo* r) {
			// Begin Drawing Triangle Strip.
			GL.glBegin(GL.GL_TRIANGLE_STRIP);

			// The axis runs along y between the top and bottom minor lines. The direction (cos a,
			// 0, −sin a) serves as the normal and, scaled by vd.x and vd.z, as the offset from vc.
			while (fBeginAngle < fEndAngle) {
				float x;
				float z;
				x = (float)Math.Cos(fBeginAngle);
				z = -(float)Math.Sin(fBeginAngle);
				GL.glNormal3f(x, 0, z);
				x = (float)(vc->x + x * vd->x);
				z = (float)(vc->z + z * vd->z);
				GL.glVertex3f(x, r->fTopMinorLine, z);
				GL.glVertex3f(x, r->fBottomMinorLine, z);

				fBeginAngle += r->fIncrementAngle;
			}

			unsafe {
				float x;
				float z;
				x = (float)Math.Cos(fEndAngle);
				z = -(float)Math.Sin(fEndAngle);
				GL.glNormal3f(x, 0, z);
				x = (float)(vc->x + x * vd->x);
				z = (float)(vc->z + z * vd->z);
				GL.glVertex3f(x, r->fTopMinorLine, z);
				GL.glVertex3f(x, r->fBottomMinorLine, z);
			}

			GL.glEnd();	// End Drawing Triangle Strip.
		}


		// DrawZTube.
		protected unsafe void DrawZTube(float fBeginAngle, float fEndAngle, GLInternalVector* vc,
			GLInternalVector* vd, GLSmoothBarRenderInfo* r) {
			// Begin Drawing Triangle Strip.
			GL.glBegin(GL.GL_TRIANGLE_STRIP);

			// The axis runs along z between the front and back minor lines; here angles turn from
			// +x toward +y, with no sign flip.
			while (fBeginAngle < fEndAngle) {
				float x;
				float y;
				x = (float)Math.Cos(fBeginAngle);
				y = (float)Math.Sin(fBeginAngle);
				GL.glNormal3f(x, y, 0);
				x = (float)(vc->x + x * vd->x);
				y = (float)(vc->y + y * vd->y);
				GL.glVertex3f(x, y, r->fFrontMinorLine);
				GL.glVertex3f(x, y, r->fBackMinorLine);

				fBeginAngle += r->fIncrementAngle;
			}

			unsafe {
				float x;
				float y;
				x = (float)Math.Cos(fEndAngle);
				y = (float)Math.Sin(fEndAngle);
				GL.glNormal3f(x, y, 0);
				x = (float)(vc->x + x * vd->x);
				y = (float)(vc->y + y * vd->y);
				GL.glVertex3f(x, y, r->fFrontMinorLine);
				GL.glVertex3f(x, y, r->fBackMinorLine);
			}

			GL.glEnd();	// End Drawing Triangle Strip.
		}


		// GetIncrementAngleFromLOD.
		protected float GetIncrementAngleFromLOD() {
			// For the default level of 16 this is π/16; the setter keeps the level between 1 and
			// 64, so the step falls between π/64 and π.
			return (float)Math.PI / m_nLevelOfDetail;
		}
	}
}

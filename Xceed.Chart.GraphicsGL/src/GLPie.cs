/*
 * Holds the radius, depth and level of detail of a pie segment, and supplies helpers that turn
 * them into geometry. The level of detail sets the angular step, π divided by the level, which
 * RenderBorder passes to WireBorders. WireBorders runs once per pass when the device draws lines
 * in two stages. GetVectorFromAngle puts a point on the rim at Center's z, and
 * SetOuterSidesTextureFace spreads three points across the depth to set texture generation planes.
 */
using System;
using System.ComponentModel;
using Xceed.Chart.GraphicsCore;

namespace Xceed.Chart.GraphicsGL {
	public partial class GLPie : GLSegmentPrimitive {
		// Class Variables.
		// Public Variables.
		public float m_fRadius;
		public float m_fDepth;

		// Protected Variables.
		protected int m_nLevelOfDetail;

		// Class Constructor.
        public GLPie() {
			// The defaults give a half pie from 0 to π with radius and depth 1 and a step of π/34,
			// about 0.092 radians.
			m_fRadius = 1.0f;
			m_fDepth = 1.0f;
			m_fBeginAngle = 0;
            m_fEndAngle = (float)Math.PI;
            m_nLevelOfDetail = 34;
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        public override void RenderBorder() {
            float fIncrementAngle = GetIncrementAngleFromLOD();

            if (m_pDevice.m_bRenderLinesOnTwoStages) {
                EnableLineColorPass();
                WireBorders(fIncrementAngle);
                EnableLineDepthPass();
            }

			WireBorders(fIncrementAngle);
		}

		// Public Properties.
		public int LevelOfDetail {
			get {
				return m_nLevelOfDetail;
			}

			set {
				unsafe {
					// Any value of 1 or less, including zero and negatives, becomes 1, and
					// anything above 200 becomes 200; for example -5 gives 1 and 500 gives 200.
					// This keeps the divisor set through this property non-zero.
					int nMinimumLevelOfDetail = 1;
					int nMaximumLevelOfDetail = 200;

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
		protected unsafe void GetVectorFromAngle(GLInternalVector* v, float fAngle) {
			// The angle is measured in the x-y plane around Center, so 0 points toward +x and π/2
			// toward +y.
			v->x = (float)(Center.x + Math.Cos(fAngle) * m_fRadius);
			v->y = (float)(Center.y + Math.Sin(fAngle) * m_fRadius);
			v->z = Center.z;
		}
		

		// GetIncrementAngleFromLOD.
		protected float GetIncrementAngleFromLOD() {
			return (float)Math.PI / m_nLevelOfDetail;
		}


		// SetOuterSidesTextureFace.
		protected unsafe void SetOuterSidesTextureFace(GLInternalVector* v1, GLInternalVector* v2,
			GLInternalVector* v3) {
			float fDepth = (float)(m_fDepth / 2.0);

			// CopyVector leaves v1 and v2 at the same point. Then v2 moves half the depth toward
			// +z while v1 and v3 move half toward -z, so v1 to v2 spans the full depth.
			GL.CopyVector(v2, v1);

			v2->z += fDepth;
			v1->z -= fDepth;
			v3->z -= fDepth;

			m_pDevice.CurrentTexture.SetTextureGenerationPlanes(v1, v2, v3);
		}
	}
}

/*
 * Renders charts through OpenGL. A camera derives the viewport, an orthographic pixel projection
 * and an orbiting model-view matrix from the render surface, the device's margins and the attached
 * view's elevation and rotation. A vertex batch hands out slots in pinned parallel arrays and
 * draws them with one glDrawArrays call whenever the primitive mode changes, the capacity would
 * overflow or a flush is requested. A window render surface owns an inner window, its device
 * context and a WGL context, and counts nested activations so only the outermost pair binds the
 * context and swaps buffers. A texture copies bitmap pixels into a buffer, can frame them with a
 * one-pixel border and uploads them lazily.
 */
using System;
using System.ComponentModel;
using System.Runtime.InteropServices;
using System.Drawing;
using System.Windows.Forms;
using Xceed.Chart.GraphicsCore;
using Xceed.Chart.Utilities;

namespace Xceed.Chart.GraphicsGL {
    public partial class GLCamera {
        public Vector m_vecSceneDimensions;
        /// <summary>
        /// Translation applied after gluLookAt in SetModelViewMatrix, so it shifts the scene in
        /// world space before it is viewed.
        /// </summary>
        public Vector m_vecSceneOffset;
        protected float m_fViewWidth;
        protected float m_fViewHeight;
        protected float m_fNear;
        protected float m_fFar;
        protected bool m_bUseJittering;
        protected bool m_bUseViewportMargins;
        protected float m_fSurfaceWidth;
        protected float m_fSurfaceHeight;
        protected float m_fAspect;
        protected float m_fViewportWidth;
        protected float m_fViewportHeight;
        protected float m_fViewingVolume;
        protected GLDevice m_pDevice;
        protected ViewBase m_pView;
        /// <summary>
        /// Starts with a 100 x 100 view, a viewing volume of 150, zero near and far planes, and
        /// both margins and jittering enabled. No view is attached until Activate supplies one.
        /// </summary>
        public GLCamera(GLDevice pDevice) {
            this.m_pDevice = pDevice;
            this.m_pView = null;
            this.m_bUseViewportMargins = true;
            this.m_bUseJittering = true;
            this.m_fViewWidth = 100f;
            this.m_fViewHeight = 100f;
            this.m_fViewingVolume = 150f;
            this.m_fNear = 0f;
            this.m_fFar = 0f;
        }
        /// <summary>
        /// Flushes batched vertices first so they are drawn with the old camera's matrices before
        /// any state changes. The cached GDI device's camera is activated with no view, and only
        /// when that device exists. InternalActivate then gets the device-wide jitter switch, which
        /// CalculateOrthoFrustrumViewport combines with this camera's own flag.
        /// </summary>
        public void Activate(ViewBase pView, bool bUseJittering, bool bUseViewportMargins) {
            this.m_pDevice.FlushArrays();
            this.m_pView = pView;
            this.m_bUseJittering = bUseJittering;
            this.m_bUseViewportMargins = bUseViewportMargins;
            if (this.m_pDevice.CachedGraphicsDeviceGDI != null) {
                this.m_pDevice.CachedGraphicsDeviceGDI.Camera.Activate(null, bUseViewportMargins);
            }
            this.InternalActivate(this.m_pDevice.EnableJittering);
        }
        /// <summary>
        /// Resets both matrices and maps one unit to one viewport pixel, with the origin at the
        /// top-left: x runs 0..width and y runs 0..height downward, because bottom and top are
        /// swapped. With a zero-sized viewport the projection stays identity.
        /// </summary>
        protected void CalculateOrthoFrustrumViewport(bool bEnableJittering, Point ptOffsetInPixels, bool bIgnoreZoom) {
            GL.glMatrixMode(GL.GL_MODELVIEW);
            GL.glLoadIdentity();
            GL.glMatrixMode(GL.GL_PROJECTION);
            GL.glLoadIdentity();
            if (this.m_fViewportWidth != 0.0 && this.m_fViewportHeight != 0.0) {
                GL.glOrtho(0.0, this.m_fViewportWidth, this.m_fViewportHeight, 0.0, 0.0, -1.0);
                // Fixed sub-pixel shift of 0.3 units, which is 0.3 pixel in this pixel-mapped
                // projection.
                GL.glTranslatef(0.3f, 0.3f, 0f);
                // Jitter is applied only when the caller enables it and this camera was activated
                // with jittering on.
                if (bEnableJittering && this.m_bUseJittering) {
                    // The Y jitter is negated to match this projection's downward y axis.
                    GL.glTranslatef(this.m_pDevice.JitterOffsetX, -this.m_pDevice.JitterOffsetY, 0f);
                }
            }
        }
        /// <summary>
        /// Computes the drawable area inside the device's margins and passes it to the surface.
        /// Example: a 400 x 300 surface with margins L10 T20 R30 B40 gives width 370 and height
        /// 260, so the viewport is 360 x 240. Its GL origin is (10, 40), because GL counts y from
        /// the bottom.
        /// </summary>
        protected void SetViewport() {
            Size surfaceDimensions = this.m_pDevice.m_RenderSurface.SurfaceDimensions;
            int nLeft = 0;
            int nTop = 0;
            int width = surfaceDimensions.Width;
            int height = surfaceDimensions.Height;
            int nBottom = 0;
            if (this.m_bUseViewportMargins) {
                nLeft += (int)this.m_pDevice.m_CameraViewportMargin.Left;
                nTop += (int)this.m_pDevice.m_CameraViewportMargin.Top;
                width = width - (int)this.m_pDevice.m_CameraViewportMargin.Right;
                height = height - (int)this.m_pDevice.m_CameraViewportMargin.Bottom;
                nBottom = (int)this.m_pDevice.m_CameraViewportMargin.Bottom;
            }
            int nViewportWidth = width - nLeft;
            int nViewportHeight = height - nTop;
            // Margins wider than the surface would give a negative size. Clamping keeps the
            // viewport at zero instead.
            if (nViewportWidth < 0) {
                nViewportWidth = 0;
            }
            if (nViewportHeight < 0) {
                nViewportHeight = 0;
            }
            ((GLRenderSurface)this.m_pDevice.m_RenderSurface).SetViewport(nLeft, nBottom, nViewportWidth, nViewportHeight);
            // Stored sizes feed CalculateOrthoFrustrumViewport and the aspect ratio.
            this.m_fViewportWidth = nViewportWidth;
            this.m_fViewportHeight = nViewportHeight;
            this.m_fAspect = this.m_fViewportWidth / this.m_fViewportHeight;
        }
        /// <summary>
        /// Places the eye on a sphere of radius fCamDistance around the origin. Elevation tilts the
        /// eye up from the XZ plane, and rotation spins it around Y.
        /// </summary>
        protected void SetModelViewMatrix(float fCamDistance) {
            GL.glMatrixMode(GL.GL_MODELVIEW);
            GL.glLoadIdentity();
            float fElevation = CommonFunctions.Degree2Rad(this.m_pView.m_fElevation);
            // The extra 90 degrees puts rotation 0 on the +Z axis: cos 90 = 0 and sin 90 = 1, so
            // elevation 0 gives eye (0, 0, d).
            float fRotation = CommonFunctions.Degree2Rad(this.m_pView.m_fRotation + 90f);
            float fCosElevation = (float)Math.Cos((double)fElevation);
            float fSinElevation = (float)Math.Sin((double)fElevation);
            float fCosRotation = (float)Math.Cos((double)fRotation);
            float fSinRotation = (float)Math.Sin((double)fRotation);
            float fEyeX = (float)((double)fCamDistance * fCosElevation * fCosRotation);
            float fEyeY = fCamDistance * fSinElevation;
            float fEyeZ = (float)((double)fCamDistance * fCosElevation * fSinRotation);
            // The up vector is the eye direction turned 90 degrees toward +Y, so it stays
            // perpendicular to the line of sight. At elevation 0 it is (0, 1, 0). At elevation 90
            // with rotation 0 the eye is (0, d, 0) and up is (0, 0, -1), so a straight-down view
            // still has a valid up vector.
            float fUpX = -(fSinElevation * fCosRotation);
            float fUpY = fCosElevation;
            float fUpZ = -(fSinElevation * fSinRotation);
            GL.gluLookAt(fEyeX, fEyeY, fEyeZ, 0.0, 0.0, 0.0, fUpX, fUpY, fUpZ);
            GL.glTranslatef(this.m_vecSceneOffset.x, this.m_vecSceneOffset.y, this.m_vecSceneOffset.z);
        }
        /// <summary>
        /// Surface size minus the left+right and top+bottom margins, or the whole surface when
        /// margins are off. Each margin pair is summed as floats before truncation, while
        /// SetViewport truncates each margin separately.
        /// </summary>
        protected Size GetAvailableCameraSurfaceDimensions() {
            Size surfaceDimensions = this.m_pDevice.m_RenderSurface.SurfaceDimensions;
            if (this.m_bUseViewportMargins) {
                return new Size(surfaceDimensions.Width - (int)((double)this.m_pDevice.m_CameraViewportMargin.Left + this.m_pDevice.m_CameraViewportMargin.Right), surfaceDimensions.Height - (int)((double)this.m_pDevice.m_CameraViewportMargin.Top + this.m_pDevice.m_CameraViewportMargin.Bottom));
            }
            return surfaceDimensions;
        }
        /// <summary>
        /// Fixed scene extents, the same values the constructor uses for view width, view height
        /// and viewing volume.
        /// </summary>
        protected Vector GetXYZDimensions() {
            return new Vector(100f, 100f, 150f);
        }
        /// <summary>
        /// Scales each axis independently, so the cube fills the view and may be distorted.
        /// Example: view 400 x 200 and cube 100 x 100 give scales 4 and 2.
        /// </summary>
        protected unsafe void ApplyStretchStrategy(Size szCameraViewSize, Size szBoundCubeSize, float* fScaleX, float* fScaleY) {
            *fScaleX = (float)szCameraViewSize.Width / (float)szBoundCubeSize.Width;
            *fScaleY = (float)szCameraViewSize.Height / (float)szBoundCubeSize.Height;
        }
        /// <summary>
        /// Picks one uniform scale from the tighter dimension so the cube keeps its proportions.
        /// Example: view 400 x 200 (aspect 2) and cube 100 x 100 (aspect 1). The cube aspect is not
        /// larger, so the scale is 200 / 100 = 2 and the cube becomes 200 x 200, fitting the
        /// height.
        /// </summary>
        protected unsafe void ApplyFitStrategy(Size szCameraViewSize, Size szBoundCubeSize, float* fScale) {
            float fCameraAspect = (float)szCameraViewSize.Width / (float)szCameraViewSize.Height;
            float fCubeAspect = (float)szBoundCubeSize.Width / (float)szBoundCubeSize.Height;
            if (fCubeAspect > fCameraAspect) {
                *fScale = (float)szCameraViewSize.Width / (float)szBoundCubeSize.Width;
            } else {
                *fScale = (float)szCameraViewSize.Height / (float)szBoundCubeSize.Height;
            }
        }
        /// <summary>
        /// Applies and stores a projection with a zero pixel offset first, so the measured cube
        /// rectangle carries no earlier centering shift. It then returns the shift that centers
        /// that rectangle between the view's margins.
        /// </summary>
        protected Point GetOffsetInPixels(float fScaleX, float fScaleY, GLBoundCube pBoundCube) {
            Point ptNoOffset = new Point(0, 0);
            this.ApplyProjection(false, ptNoOffset, fScaleX, fScaleY, true);
            this.StoreProjectionInternal();
            return this.CalculateOffsetInPixels(pBoundCube);
        }
        /// <summary>
        /// Margins are percentages of the available surface. X is the margin midpoint minus the
        /// cube's centre. Y is the cube's centre minus the margin midpoint, opposite in sign to X.
        /// Example: a 400-wide surface with Left 10 and Right 90 gives 40 and 360, midpoint 200. A
        /// cube rectangle at left 50, width 100 has centre 100, so X = 100. With height 300, Top 10
        /// and Bottom 90 give midpoint 150, and a cube at top 20, height 60 gives Y = 50 - 150 =
        /// -100.
        /// </summary>
        protected Point CalculateOffsetInPixels(GLBoundCube pBoundCube) {
            Size availableCameraSurfaceDimensions = this.GetAvailableCameraSurfaceDimensions();
            RectangleF cubeBoundRectangle = pBoundCube.GetCubeBoundRectangle(this.m_pView);
            RectangleF marginsRect = this.m_pView.GetMarginsRect();
            float fLeftMargin = (float)((double)marginsRect.Left * availableCameraSurfaceDimensions.Width / 100.0);
            float fTopMargin = (float)((double)marginsRect.Top * availableCameraSurfaceDimensions.Height / 100.0);
            float fRightMargin = (float)((double)marginsRect.Right * availableCameraSurfaceDimensions.Width / 100.0);
            float fBottomMargin = (float)((double)marginsRect.Bottom * availableCameraSurfaceDimensions.Height / 100.0);
            float fHalfWidth = (float)((double)cubeBoundRectangle.Width / 2.0);
            float fHalfHeight = (float)((double)cubeBoundRectangle.Height / 2.0);
            return new Point((int)(((double)fLeftMargin + (double)fRightMargin) / 2.0) - (int)((double)cubeBoundRectangle.Left + (double)fHalfWidth), (int)((double)cubeBoundRectangle.Top + (double)fHalfHeight) - (int)(((double)fTopMargin + (double)fBottomMargin) / 2.0));
        }
    }
    public struct GLUtils {
        /// <summary>
        /// The minimum is tested first, so when nMinValue exceeds nMaxValue, a value below the
        /// minimum becomes the minimum. In-range values are left unchanged.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public static unsafe void ClampValueInt(int nMinValue, int nMaxValue, int* nValue) {
            if (nMinValue > *nValue) {
                *nValue = nMinValue;
            } else if (nMaxValue < *nValue) {
                *nValue = nMaxValue;
            }
        }
        [EditorBrowsable(EditorBrowsableState.Never)]
        public static unsafe void ClampValueFloat(float fMinValue, float fMaxValue, float* fValue) {
            if (fMinValue > *fValue) {
                *fValue = fMinValue;
            } else if (fMaxValue < *fValue) {
                *fValue = fMaxValue;
            }
        }
        /// <summary>
        /// Writes R, G, B, A as 0..1 floats into four consecutive elements, so the caller must
        /// supply room for four.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public static unsafe void Color2FloatArray(ref Color rgbColor, float* arrColors) {
            *arrColors = rgbColor.R / 255f;
            arrColors[1] = rgbColor.G / 255f;
            arrColors[2] = rgbColor.B / 255f;
            arrColors[3] = rgbColor.A / 255f;
        }
        /// <summary>
        /// Reads the four floats in R, G, B, A order. Color.FromArgb takes alpha first, hence the
        /// reordering. Values are truncated, so 0.5 becomes 127. A value outside 0..1 yields an int
        /// outside 0..255, which FromArgb rejects with an ArgumentException.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public static unsafe Color FloatArray2Color(float* arrColors) {
            return Color.FromArgb((int)(arrColors[3] * 255.0), (int)(*arrColors * 255.0), (int)(arrColors[1] * 255.0), (int)(arrColors[2] * 255.0));
        }
        /// <summary>
        /// Fills only the first three elements with x, y and z. The fourth element keeps whatever
        /// the caller put there.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public static unsafe void Vector2FloatArray4(ref Vector vecVector, float* arrCoordinates) {
            *arrCoordinates = vecVector.x;
            arrCoordinates[1] = vecVector.y;
            arrCoordinates[2] = vecVector.z;
        }
    }
    /// <summary>
    /// Accumulates vertices for one primitive mode in preallocated parallel arrays and draws them
    /// in one batch. Slot i of the vertex, normal and texture arrays all describe the same vertex.
    /// </summary>
    public unsafe class GLVertexArray {
        /// <summary>
        /// Managed storage. The matching pointer fields below address the same pinned memory.
        /// </summary>
        internal Vector[] m_pVertexDataGC;
        internal Vector[] m_pNormalDataGC;
        internal Vector2D[] m_pTextureDataGC;
        /// <summary>
        /// Raw pointers into the pinned managed arrays, reinterpreted as GL vertex structs for
        /// glVertexPointer and related calls.
        /// </summary>
        internal GLInternalVector* m_pVertexData;
        internal GLInternalVector* m_pNormalData;
        internal GLInternalVector2D* m_pTextureData;
        internal uint m_PrimitiveMode;
        /// <summary>
        /// Number of leading slots filled since the last flush. glDrawArrays draws exactly this
        /// many.
        /// </summary>
        internal int m_nOccupied;
        internal int m_nMaxSize;
        public GLVertexArray() {
            this.m_pVertexData = null;
            this.m_pNormalData = null;
            this.m_pTextureData = null;
            this.m_PrimitiveMode = GL.GL_TRIANGLES;
            this.m_nOccupied = 0;
            this.m_nMaxSize = 0;
        }
        /// <summary>
        /// Pinning stops the garbage collector from moving the arrays, so the raw pointers stay
        /// valid across GL calls. Calling Init again allocates fresh arrays and empties the batch.
        /// </summary>
        public void Init(int nMaxSize) {
            this.m_pVertexDataGC = new Vector[nMaxSize];
            this.m_pNormalDataGC = new Vector[nMaxSize];
            this.m_pTextureDataGC = new Vector2D[nMaxSize];
            this.m_pVertexData = (GLInternalVector*)GCHandle.Alloc(this.m_pVertexDataGC, GCHandleType.Pinned).AddrOfPinnedObject();
            this.m_pNormalData = (GLInternalVector*)GCHandle.Alloc(this.m_pNormalDataGC, GCHandleType.Pinned).AddrOfPinnedObject();
            this.m_pTextureData = (GLInternalVector2D*)GCHandle.Alloc(this.m_pTextureDataGC, GCHandleType.Pinned).AddrOfPinnedObject();
            this.m_nMaxSize = nMaxSize;
            this.m_nOccupied = 0;
        }
        /// <summary>
        /// Claims the first nVertices slots and drops any pending count without drawing it. No
        /// capacity test is made, so nVertices must not exceed the Init size.
        /// </summary>
        public void OccupyArray(uint mode, int nVertices, GLInternalVector** pV) {
            this.m_PrimitiveMode = mode;
            this.m_nOccupied = nVertices;
            *pV = this.m_pVertexData;
        }
        public void OccupyArray(uint mode, int nVertices, GLInternalVector** pV, GLInternalVector** pN) {
            this.m_PrimitiveMode = mode;
            this.m_nOccupied = nVertices;
            *pV = this.m_pVertexData;
            *pN = this.m_pNormalData;
        }
        /// <summary>
        /// Returns a pointer to the next free slots and reserves them. A new mode flushes the
        /// pending batch and leaves the buffer empty. The same mode flushes only on overflow.
        /// Example: with capacity 300, 290 occupied and 12 requested, the batch is drawn and the
        /// returned pointer is slot 0, with 12 occupied.
        /// </summary>
        public void GetVertexSpace(uint mode, int nVertices, GLInternalVector** pV) {
            if (mode != this.m_PrimitiveMode) {
                if (this.m_nOccupied > 0) {
                    this.FlushArraysNC();
                }
                this.m_PrimitiveMode = mode;
            } else if (this.m_nOccupied + nVertices > this.m_nMaxSize) {
                this.FlushArraysNC();
            }
            *pV = this.m_pVertexData + this.m_nOccupied;
            this.m_nOccupied = this.m_nOccupied + nVertices;
        }
        /// <summary>
        /// Same reservation as the vertex-only overload, also returning texture slots at the same
        /// index so both arrays stay aligned.
        /// </summary>
        public void GetVertexSpace(uint mode, int nVertices, GLInternalVector** pV, GLInternalVector2D** pT) {
            if (mode != this.m_PrimitiveMode) {
                if (this.m_nOccupied > 0) {
                    this.FlushArraysNC();
                }
                this.m_PrimitiveMode = mode;
            } else if (this.m_nOccupied + nVertices > this.m_nMaxSize) {
                this.FlushArraysNC();
            }
            *pV = this.m_pVertexData + this.m_nOccupied;
            *pT = this.m_pTextureData + this.m_nOccupied;
            this.m_nOccupied = this.m_nOccupied + nVertices;
        }
        /// <summary>
        /// Same reservation, returning vertex, normal and texture slots at one shared index.
        /// </summary>
        public void GetVertexSpace(uint mode, int nVertices, GLInternalVector** pV, GLInternalVector** pN, GLInternalVector2D** pT) {
            if (mode != this.m_PrimitiveMode) {
                if (this.m_nOccupied > 0) {
                    this.FlushArraysNC();
                }
                this.m_PrimitiveMode = mode;
            } else if (this.m_nOccupied + nVertices > this.m_nMaxSize) {
                this.FlushArraysNC();
            }
            *pV = this.m_pVertexData + this.m_nOccupied;
            *pN = this.m_pNormalData + this.m_nOccupied;
            *pT = this.m_pTextureData + this.m_nOccupied;
            this.m_nOccupied = this.m_nOccupied + nVertices;
        }
        /// <summary>
        /// Same reservation, returning aligned vertex and normal slots.
        /// </summary>
        public void GetVertexSpace(uint mode, int nVertices, GLInternalVector** pV, GLInternalVector** pN) {
            if (mode != this.m_PrimitiveMode) {
                if (this.m_nOccupied > 0) {
                    this.FlushArraysNC();
                }
                this.m_PrimitiveMode = mode;
            } else if (this.m_nOccupied + nVertices > this.m_nMaxSize) {
                this.FlushArraysNC();
            }
            *pV = this.m_pVertexData + this.m_nOccupied;
            *pN = this.m_pNormalData + this.m_nOccupied;
            this.m_nOccupied = this.m_nOccupied + nVertices;
        }
        /// <summary>
        /// Draws and empties the batch only when it holds vertices. All three pointers are bound
        /// each time; GL reads only those whose client arrays are enabled.
        /// </summary>
        public void FlushArrays() {
            if (this.m_nOccupied > 0) {
                GL.glVertexPointer(3, GL.GL_FLOAT, 0, (void*)this.m_pVertexData);
                GL.glNormalPointer(GL.GL_FLOAT, 0, (void*)this.m_pNormalData);
                GL.glTexCoordPointer(2, GL.GL_FLOAT, 0, (void*)this.m_pTextureData);
                GL.glDrawArrays(this.m_PrimitiveMode, 0, this.m_nOccupied);
                this.m_nOccupied = 0;
            }
        }
        /// <summary>
        /// Draws unconditionally; with nothing occupied, glDrawArrays gets a count of zero and
        /// draws nothing. GetVertexSpace uses this once it has decided a flush is needed.
        /// </summary>
        public void FlushArraysNC() {
            GL.glVertexPointer(3, GL.GL_FLOAT, 0, (void*)this.m_pVertexData);
            GL.glNormalPointer(GL.GL_FLOAT, 0, (void*)this.m_pNormalData);
            GL.glTexCoordPointer(2, GL.GL_FLOAT, 0, (void*)this.m_pTextureData);
            GL.glDrawArrays(this.m_PrimitiveMode, 0, this.m_nOccupied);
            this.m_nOccupied = 0;
        }
        /// <summary>
        /// Draws the batch but keeps the occupied count, so LineStage2Flush can draw the same
        /// vertices again after the caller changes GL state. Only the vertex pointer is bound.
        /// </summary>
        public void LineStage1Flush() {
            GL.glVertexPointer(3, GL.GL_FLOAT, 0, (void*)this.m_pVertexData);
            GL.glDrawArrays(this.m_PrimitiveMode, 0, this.m_nOccupied);
        }
        /// <summary>
        /// Second pass over the same vertices. Unlike stage 1, it empties the batch afterward.
        /// </summary>
        public void LineStage2Flush() {
            GL.glVertexPointer(3, GL.GL_FLOAT, 0, (void*)this.m_pVertexData);
            GL.glDrawArrays(this.m_PrimitiveMode, 0, this.m_nOccupied);
            this.m_nOccupied = 0;
        }
        public bool IsEmpty() {
            return this.m_nOccupied == 0;
        }
    }
    public unsafe partial class GLWindowRenderSurface : GLRenderSurface {
        /// <summary>
        /// Child window that GL renders into, created inside the outer control and resized with it.
        /// </summary>
        protected IntPtr m_hInnerWnd;
        protected IntPtr m_hInnerWndDC;
        public GLWindowRenderSurface(GLDevice pDevice) : base(pDevice) {
            this.m_hInnerWnd = IntPtr.Zero;
            this.m_hInnerWndDC = IntPtr.Zero;
        }
        /// <summary>
        /// Order matters here. The DC comes from the inner window, so that window must exist first.
        /// The pixel format must be set on the DC before wglCreateContext. Bitmap-surface flags are
        /// applied only if a context was created; otherwise m_hGLContext stays zero.
        /// </summary>
        public override void Init(Control pOuterControl, Size rcSurfaceDimensions, int nColorDepth) {
            base.Init(pOuterControl, rcSurfaceDimensions, nColorDepth);
            this.CreateInnerWindow();
            pOuterControl.Resize += new System.EventHandler(ResizeHandler);
            this.m_hInnerWndDC = GL.GetDC(this.m_hInnerWnd);
            this.UpdateGLDeviceCachedMembers();
            this.SetupPixelFormat(this.m_hInnerWndDC, GL.PFD_DRAW_TO_WINDOW | GL.PFD_SUPPORT_OPENGL | GL.PFD_DOUBLEBUFFER);
            this.InitPaletteManager();
            this.m_hGLContext = GL.wglCreateContext(this.m_hInnerWndDC);
            if (this.m_hGLContext != IntPtr.Zero) {
                base.SetBitmapSurfaceControlFlags();
            }
        }
        public override void Dispose() {
            GC.SuppressFinalize(this);
            this.Clear();
        }
        /// <summary>
        /// Reference-counted, so nested Activate/Deactivate pairs bind the context once. Only the
        /// outermost call applies the palette (mode 0 in selection mode, 1 otherwise) and makes the
        /// context current.
        /// </summary>
        public override void Activate() {
            if (this.m_nActivateCount++ == 0) {
                if (this.m_pPaletteManager != null) {
                    int nPaletteMode;
                    if (this.m_bSelectionMode) {
                        nPaletteMode = 0;
                    } else {
                        nPaletteMode = 1;
                    }
                    this.m_pPaletteManager.ApplyPalette(this.m_hInnerWndDC, nPaletteMode);
                }
                GL.wglMakeCurrent(this.m_hInnerWndDC, this.m_hGLContext);
            }
        }
        /// <summary>
        /// When the outermost activation ends, the context is released and the back buffer is
        /// presented, so each outer pair shows one frame.
        /// </summary>
        public override void Deactivate() {
            this.m_nActivateCount--;
            if (this.m_nActivateCount == 0) {
                GL.wglMakeCurrent(IntPtr.Zero, IntPtr.Zero);
                GL.SwapBuffers(this.m_hInnerWndDC);
            }
        }
        /// <summary>
        /// Invalidates the whole client area with background erase. Does nothing before the inner
        /// window exists.
        /// </summary>
        public override void Refresh() {
            if (this.m_hInnerWnd != IntPtr.Zero) {
                GL.InvalidateRect(this.m_hInnerWnd, null, 1);
            }
        }
        /// <summary>
        /// Same whole-window invalidation as Refresh.
        /// </summary>
        public override void Invalidate() {
            if (this.m_hInnerWnd != IntPtr.Zero) {
                GL.InvalidateRect(this.m_hInnerWnd, null, 1);
            }
        }
        /// <summary>
        /// Routes mouse input to the inner window, not the outer control.
        /// </summary>
        public override void CaptureMouse() {
            if (this.m_hInnerWnd != IntPtr.Zero) {
                GL.SetCapture(this.m_hInnerWnd);
            }
        }
        public override void SetCursor(Cursor pCursor) {
            Cursor.Current = pCursor;
        }
        public override void ReleaseMouseCapture() {
            if (this.m_hInnerWnd != IntPtr.Zero) {
                GL.ReleaseCapture();
            }
        }
        public IntPtr InnerHWND { get {
            return this.m_hInnerWnd;
        } }
        /// <summary>
        /// A paint message re-renders the device's whole scene into this window.
        /// </summary>
        internal void OnPaint(uint message, uint wParam, int lParam) {
            this.m_pDevice.Render();
        }
        /// <summary>
        /// On window destruction, device resources are freed before the base surface clears its own
        /// state.
        /// </summary>
        internal void OnDestroy(uint message, uint wParam, int lParam) {
            this.m_pDevice.ClearDeviceSpecificResources();
            base.Clear();
        }
        /// <summary>
        /// Pack alignment 1 lets one 3-byte RGB pixel be read without row padding, so arrPoint
        /// needs at least 3 bytes. Coordinates are GL window coordinates, with y counted from the
        /// bottom. Dithering is restored after the read.
        /// </summary>
        internal override void GetPixelColor(int nX, int nY, IntPtr arrPoint) {
            GL.glPixelStorei(GL.GL_PACK_ALIGNMENT, 1);
            GL.glDisable(GL.GL_DITHER);
            GL.glReadPixels(nX, nY, 1, 1, GL.GL_RGB, GL.GL_UNSIGNED_BYTE, (void*)arrPoint);
            GL.glEnable(GL.GL_DITHER);
        }
        /// <summary>
        /// Reports a window target rather than a bitmap, with the current control, size and colour
        /// depth.
        /// </summary>
        internal override void GetSurfaceInfo(ref GLRenderSurfaceInfo pRenderSurfaceInfo) {
            pRenderSurfaceInfo.m_bRenderToBitmap = false;
            pRenderSurfaceInfo.m_pOuterControl = this.OuterControl;
            pRenderSurfaceInfo.m_SurfaceDimensions = this.SurfaceDimensions;
            pRenderSurfaceInfo.m_nBitsPerPixel = this.m_nBitsPerPixel;
        }
        internal virtual IntPtr GetRenderSurfaceHDC() {
            return this.m_hInnerWndDC;
        }
        /// <summary>
        /// Wraps the inner window's DC in a GDI+ Graphics. The cached GDI device is cleared, so
        /// GLCamera.Activate skips it until it is set again.
        /// </summary>
        internal override void UpdateGLDeviceCachedMembers() {
            this.m_pDevice.m_Graphics = Graphics.FromHdc(this.m_hInnerWndDC);
            this.m_pDevice.m_pCachedGraphicsDeviceGDI = null;
        }
        /// <summary>
        /// Surface dimensions are updated before the base handler runs, so it sees the new size.
        /// The inner window is moved to the origin and stretched over the outer client area, with
        /// repaint requested.
        /// </summary>
        protected override void OnResize(System.EventArgs e) {
            Size clientSize = this.OuterControl.ClientSize;
            this.SurfaceDimensions = clientSize;
            GL.MoveWindow(this.m_hInnerWnd, 0, 0, clientSize.Width, clientSize.Height, 1);
            base.OnResize(e);
        }
        internal static System.Collections.SortedList g_pmapHWNDToRenderSurface = new System.Collections.SortedList();
    }
    [ClassInterface(ClassInterfaceType.AutoDual)]
    public partial class GLTexture : SharedObject {
        protected int m_nTextureWidth;
        protected int m_nTextureHeight;
        /// <summary>
        /// Region of the texture buffer actually covered by the bitmap. Row stride still uses
        /// m_nTextureWidth.
        /// </summary>
        protected int m_nUsedTextureWidth;
        protected int m_nUsedTextureHeight;
        protected int m_nOriginalWidth;
        protected int m_nOriginalHeight;
        protected float m_fNormX;
        protected float m_fNormY;
        protected bool m_bHasBorder;
        protected bool m_bAlphaTexture;
        protected Color m_BorderColor;
        protected byte[] m_pImage;
        /// <summary>
        /// GL texture name; 0 means no GL texture has been generated yet.
        /// </summary>
        protected uint m_nTextureIndex;
        protected GLDevice m_pDevice;
        /// <summary>
        /// Defaults to 128 x 128 with no image and texture name 0, so the first Activate generates
        /// the texture.
        /// </summary>
        public GLTexture(GLDevice pDevice) {
            this.m_bAlphaTexture = false;
            this.m_nTextureWidth = 128;
            this.m_nTextureHeight = 128;
            this.m_nOriginalWidth = 0;
            this.m_nOriginalHeight = 0;
            this.m_nTextureIndex = 0;
            this.m_pImage = null;
            this.m_bHasBorder = false;
            this.m_bAlphaTexture = false;
            this.m_BorderColor = Color.Black;
            this.m_pDevice = pDevice;
        }
        /// <summary>
        /// Creates the GL texture on first use, then binds and enables 2D texturing.
        /// </summary>
        public virtual void Activate() {
            if (this.m_nTextureIndex == 0) {
                this.GenerateTexture();
            }
            GL.glBindTexture(GL.GL_TEXTURE_2D, this.m_nTextureIndex);
            GL.glEnable(GL.GL_TEXTURE_2D);
        }
        public override void Dispose() {
            GC.SuppressFinalize(this);
            this.DeleteContents();
        }
        public override void CreateDeviceSpecificResources() {
            this.GenerateTexture();
        }
        /// <summary>
        /// Compatible only when both buffer dimensions fit the device's maximum texture size.
        /// </summary>
        public override bool IsObjectCompatibleWithDevice() {
            int maxTextureSize = this.m_pDevice.GetMaxTextureSize();
            return this.m_nTextureWidth <= maxTextureSize && this.m_nTextureHeight <= maxTextureSize;
        }
        /// <summary>
        /// Uses the full bitmap as the source rectangle and sets the border flag, keeping the
        /// current border colour.
        /// </summary>
        public void CreateFromBitmap(Bitmap pBitmap) {
            this.m_bHasBorder = true;
            Rectangle pRect = default(Rectangle);
            pRect.X = 0;
            pRect.Y = 0;
            pRect.Width = pBitmap.Width;
            pRect.Height = pBitmap.Height;
            this.CreateFromBitmapInternal(pBitmap, pRect);
            this.GenerateTexture();
        }
        /// <summary>
        /// The border is drawn after the pixels are copied, overwriting the outer ring of the
        /// image, and before upload, so the GL texture includes it.
        /// </summary>
        public void CreateFromBitmap(Bitmap pBitmap, ref Rectangle pRect, bool bHasBorder, Color BorderColor) {
            this.m_BorderColor = BorderColor;
            this.m_bHasBorder = bHasBorder;
            this.CreateFromBitmapInternal(pBitmap, pRect);
            this.AddBorder();
            this.GenerateTexture();
        }
        public bool IsAlphaTexture { get {
            return this.m_bAlphaTexture;
        } }
        public bool HasBorder { get {
            return this.m_bHasBorder;
        } }
        public Color BorderColor { get {
            return this.m_BorderColor;
        } }
        public int TextureWidth { get {
            return this.m_nTextureWidth;
        } }
        public int TextureHeight { get {
            return this.m_nTextureHeight;
        } }
        public int OriginalWidth { get {
            return this.m_nOriginalWidth;
        } }
        public int OriginalHeight { get {
            return this.m_nOriginalHeight;
        } }
        public Size Size { get {
            return new Size(this.m_nOriginalWidth, this.m_nOriginalHeight);
        } }
        public float NormX { get {
            return this.m_fNormX;
        } }
        public float NormY { get {
            return this.m_fNormY;
        } }
        /// <summary>
        /// Finds the smallest power of two, starting at 2, that covers each dimension, without
        /// exceeding the device maximum. Example: 300 x 70 with a maximum of 1024 gives 512 x 128.
        /// A 2000-wide bitmap stops at 1024, and sizes of 0 or 1 give 2.
        /// </summary>
        public static Size GetTextureCompliantSize(GLDevice pDevice, Size szBitmapSize) {
            Size szSize = default(Size);
            szSize.Width = 2;
            szSize.Height = 2;
            while (szSize.Width < szBitmapSize.Width && szSize.Width * 2 <= pDevice.GetMaxTextureSize()) {
                szSize.Width = szSize.Width * 2;
            }
            while (szSize.Height < szBitmapSize.Height && szSize.Height * 2 <= pDevice.GetMaxTextureSize()) {
                szSize.Height = szSize.Height * 2;
            }
            return szSize;
        }
        /// <summary>
        /// Paints a one-pixel frame around the used region, in RGB or RGBA byte order depending on
        /// whether the texture carries alpha. Offsets step by the full texture row. Example: an
        /// alpha texture 256 wide with a used area of 200 x 100 has stride 1024, bottom row at byte
        /// 101376 and right column starting at byte 796.
        /// </summary>
        protected void AddBorder() {
            if (this.m_bHasBorder) {
                int nBytesPerPixel;
                if (this.m_bAlphaTexture) {
                    nBytesPerPixel = 4;
                } else {
                    nBytesPerPixel = 3;
                }
                int nRowStride = this.m_nTextureWidth * nBytesPerPixel;
                int nBottom = nRowStride * (this.m_nUsedTextureHeight - 1);
                int nTop = 0;
                byte byRed = this.m_BorderColor.R;
                byte byGreen = this.m_BorderColor.G;
                byte byBlue = this.m_BorderColor.B;
                byte byAlpha = this.m_BorderColor.A;
                int i;
                if (this.m_bAlphaTexture) {
                    for (i = 0; i < this.m_nUsedTextureWidth; i++) {
                        this.m_pImage[nTop++] = byRed;
                        this.m_pImage[nTop++] = byGreen;
                        this.m_pImage[nTop++] = byBlue;
                        this.m_pImage[nTop++] = byAlpha;
                        this.m_pImage[nBottom++] = byRed;
                        this.m_pImage[nBottom++] = byGreen;
                        this.m_pImage[nBottom++] = byBlue;
                        this.m_pImage[nBottom++] = byAlpha;
                    }
                } else {
                    for (i = 0; i < this.m_nUsedTextureWidth; i++) {
                        this.m_pImage[nTop++] = byRed;
                        this.m_pImage[nTop++] = byGreen;
                        this.m_pImage[nTop++] = byBlue;
                        this.m_pImage[nBottom++] = byRed;
                        this.m_pImage[nBottom++] = byGreen;
                        this.m_pImage[nBottom++] = byBlue;
                    }
                }
                // Second pass paints the left and right columns, stepping one row stride per
                // iteration.
                int nLeft = 0;
                int nRight = this.m_nUsedTextureWidth * nBytesPerPixel - nBytesPerPixel;
                int j;
                if (this.m_bAlphaTexture) {
                    for (j = 0; j < this.m_nUsedTextureHeight; j++) {
                        this.m_pImage[nLeft] = byRed;
                        this.m_pImage[nLeft + 1] = byGreen;
                        this.m_pImage[nLeft + 2] = byBlue;
                        this.m_pImage[nLeft + 3] = byAlpha;
                        this.m_pImage[nRight] = byRed;
                        this.m_pImage[nRight + 1] = byGreen;
                        this.m_pImage[nRight + 2] = byBlue;
                        this.m_pImage[nRight + 3] = byAlpha;
                        nLeft += nRowStride;
                        nRight += nRowStride;
                    }
                } else {
                    for (j = 0; j < this.m_nUsedTextureHeight; j++) {
                        this.m_pImage[nLeft] = byRed;
                        this.m_pImage[nLeft + 1] = byGreen;
                        this.m_pImage[nLeft + 2] = byBlue;
                        this.m_pImage[nRight] = byRed;
                        this.m_pImage[nRight + 1] = byGreen;
                        this.m_pImage[nRight + 2] = byBlue;
                        nLeft += nRowStride;
                        nRight += nRowStride;
                    }
                }
            }
        }
        /// <summary>
        /// Frees the GL resources and returns sizes, border flag and border colour to their
        /// constructor defaults.
        /// </summary>
        protected void DeleteContents() {
            this.ClearDeviceSpecificResources();
            this.m_nTextureWidth = 128;
            this.m_nTextureHeight = 128;
            this.m_nOriginalWidth = 0;
            this.m_nOriginalHeight = 0;
            this.m_bHasBorder = false;
            this.m_BorderColor = Color.Black;
        }
    }
}

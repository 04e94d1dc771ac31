/*
 * Defines OpenGL chart shapes (bar, pyramid, cone, cylinder, sphere and their inverted and
 * intersected forms) as primitives placed by a Center and a Dimensions vector; bar and pyramid
 * vertices are a unit shape scaled by Dimensions and moved by Center. Each primitive must get its
 * device through Init, which also caches the device's shared vertex array that cone and cylinder
 * Render methods flush. Intersected shapes first compute, in PrepareRenderInfo, the band of the
 * shape between two heights and its half-widths there. The cylinder's RenderBorder shows the
 * two-pass line scheme: colour without depth writes, then depth without colour, selected by the
 * device's m_bRenderLinesOnTwoStages flag. The sphere's Subdivide turns a shared icosahedron table
 * into triangles on the unit sphere.
 */
using System;
using System.ComponentModel;


using Xceed.Chart.GraphicsCore;

namespace Xceed.Chart.GraphicsGL
{
    public class GLPrimitive
    {
        protected GLDevice m_pDevice;
        protected GLVertexArray m_pArray;

        /// <summary>
        /// Does nothing in the base class; shapes that draw override it.
        /// </summary>
        [EditorBrowsable( EditorBrowsableState.Never )]
        public virtual void Render()
        {
        }

        [EditorBrowsable( EditorBrowsableState.Never )]
        public virtual void RenderBorder()
        {
        }

        /// <summary>
        /// Must be called before Render: it stores the device and caches its vertex array in
        /// m_pArray.
        /// </summary>
        [EditorBrowsable( EditorBrowsableState.Never )]
        public void Init( GLDevice pDevice )
        {
            m_pDevice   = pDevice;
            m_pArray    = pDevice.m_pVertexArray;
        }

        /// <summary>
        /// First pass of two-stage line drawing: lines write colour but leave the depth buffer
        /// unchanged.
        /// </summary>
        protected static void EnableLineColorPass()
        {
            GL.glDepthMask( GL.GL_FALSE );
            GL.glColorMask( GL.GL_TRUE,
                        GL.GL_TRUE,
                        GL.GL_TRUE,
                        GL.GL_TRUE );
        }
	    
        /// <summary>
        /// Second pass: the same lines are drawn again writing only depth, so the colours already
        /// drawn are untouched. Colour writes stay off after this until EnableColorAndDepth or
        /// other code turns them back on.
        /// </summary>
        protected static void EnableLineDepthPass()
        {
            GL.glDepthMask( GL.GL_TRUE );
            GL.glColorMask( GL.GL_FALSE,
                        GL.GL_FALSE,
                        GL.GL_FALSE,
                        GL.GL_FALSE );
        }

        /// <summary>
        /// Restores normal drawing with both colour and depth writes enabled.
        /// </summary>
        protected static void EnableColorAndDepth()
        {
            GL.glDepthMask( GL.GL_TRUE );
            GL.glColorMask( GL.GL_TRUE,
                        GL.GL_TRUE,
                        GL.GL_TRUE,
                        GL.GL_TRUE );
        }
    }

    public class GLAxisParallelPrimitive : GLPrimitive
    {
        /// <summary>
        /// Center is the middle of the shape and Dimensions its full size per axis; the shapes
        /// below place vertices at Center ± Dimensions/2.
        /// </summary>
        public Vector Center;
        public Vector Dimensions;
    }

    public class GLSegmentPrimitive : GLPrimitive
    {
        public Vector Center;
	    
        /// <summary>
        /// Stored as given by SetAngles, with no ordering or range check.
        /// </summary>
        protected float m_fBeginAngle;
        protected float m_fEndAngle;
	    

        public void SetAngles( float fBegin, float fEnd )
        {
            m_fBeginAngle   = fBegin;
            m_fEndAngle     = fEnd;
        }
    }

    public class GLEdgeBar : GLAxisParallelPrimitive
    {
        public int EdgePercent
        {
            get
            {
                return m_nEdgePercent;
            }

            // Clamped to 0..50, e.g. 75 is stored as 50 and -5 as 0.
            set
            {
                // make sure that the value is between 0 and 50
                if ( value < 0 )
                {
                    value = 0;
                }

                if ( value > 50 )
                {
                    value = 50;
                }

                m_nEdgePercent = value;
            }
        }

        public bool m_bHasTopEdge;
        public bool m_bHasBottomEdge;
        protected int m_nEdgePercent;
    }

    public class GLIntersectedPrimitive : GLAxisParallelPrimitive
    {
        /// <summary>
        /// Fills ri with the vertical band to draw and the half-widths at its two ends. y1..y2 is
        /// the overlap of [min(c1,c2), max(c1,c2)] with the shape's own span [Center.y - Dy/2,
        /// Center.y + Dy/2]; x1/z1 belong to y2 and x2/z2 to y1. Example: Center.y 0, Dy 10, Dx 4,
        /// coords 2 and -8 give y1 = -5 and y2 = 2; not inverted, x1 = 0.2*(5-2) = 0.6 and x2 =
        /// 0.2*10 = 2.
        /// </summary>
        unsafe protected void PrepareRenderInfo( GLIntersectedPrimitiveInfo* ri )
        {
            float fHighCoord;
            float fLowCoord;
            
            fHighCoord = (float)(Center.y + Dimensions.y/2);
            fLowCoord = (float)(Center.y - Dimensions.y/2);

            float fMin; 
            float fMax;
            float fIntersectCoordLow, fIntersectCoordHigh;
            
            // The two coordinates may come in either order; the smaller becomes the band's low end
            // and the larger its high end.
            if ( m_fIntersectCoord1 < m_fIntersectCoord2 )
            {
                fMin = m_fIntersectCoord1;
            }
            else
            {
                fMin = m_fIntersectCoord2;
            }

            fIntersectCoordLow = fMin;
            
            if ( m_fIntersectCoord1 > m_fIntersectCoord2 )
            {
                fMax = m_fIntersectCoord1;
            }
            else
            {
                fMax = m_fIntersectCoord2;
            }

            fIntersectCoordHigh = fMax;

            // If the whole range lies above or below the shape, these clamps collapse the band
            // onto the shape's top or bottom edge, e.g. both coords above the top give y1 = y2 =
            // top.
            if ( fIntersectCoordLow > fHighCoord )
            {
                fIntersectCoordLow = fHighCoord;
            }

            if ( fIntersectCoordHigh < fLowCoord )
            {
                fIntersectCoordHigh = fLowCoord;
            }

            // Taking the larger of the two low ends and the smaller of the two high ends keeps the
            // band inside the shape.
            if ( fIntersectCoordLow > fLowCoord )
            {
                ri->y1 = fIntersectCoordLow;
            }
            else
            {
                ri->y1 = fLowCoord;
            }

            if ( fIntersectCoordHigh < fHighCoord )
            {
                ri->y2 = fIntersectCoordHigh;
            }
            else
            {
                ri->y2 = fHighCoord;
            }

            // we need to calculate the 4 points we'll use to range 
            // everything in the segmented, and inverted pyramid
            // when just computing the two planes, we don't need this
            // since it takes more vertices to draw it. 

            double dAxisLength;
            
            // Zero height is handled on its own to avoid dividing by Dimensions.y; the full
            // half-width goes to one end and zero to the other, depending on which way the shape
            // points.
            if ( Dimensions.y == 0 )
            {
                if ( m_bInverted )
                {
                    ri->x1 = (float) (Dimensions.x/2);
                    ri->z1 = (float) (Dimensions.z/2);
                    ri->x2 = 0;
                    ri->z2 = 0;
                }
                else
                {
                    ri->x1 = 0;
                    ri->z1 = 0;
                    ri->x2 = (float) (Dimensions.x/2);
                    ri->z2 = (float) (Dimensions.z/2);
                }
            }
            else
            {
                float radiusPerYLength;
                
                // Half-width grows linearly with distance from the apex, from 0 to Dx/2 over the
                // full height Dy, i.e. Dx/(2·Dy) per unit of y; dAxisLength does the same for z.
                radiusPerYLength = (float) (Dimensions.x/(Dimensions.y*2));
                dAxisLength = Dimensions.z/(Dimensions.y*2);
                
                // Inverted shapes have their apex at the bottom, so distance is measured up from
                // fLowCoord; otherwise the apex is at the top and distance is measured down from
                // fHighCoord.
                if ( m_bInverted )
                {
                    ri->x1 = (float) (radiusPerYLength*(ri->y2 - fLowCoord));
                    ri->z1 = (float)  ( dAxisLength*(ri->y2 - fLowCoord));
                    ri->x2 = (float) (radiusPerYLength*(ri->y1 - fLowCoord));
                    ri->z2 = (float)  ( dAxisLength*(ri->y1 - fLowCoord));
                }
                else
                {
                    ri->x1 = (float) (radiusPerYLength*(fHighCoord - ri->y2));
                    ri->z1 = (float) (dAxisLength*(fHighCoord - ri->y2));
                    ri->x2 = (float) (radiusPerYLength*(fHighCoord - ri->y1));
                    ri->z2 = (float) (dAxisLength*(fHighCoord - ri->y1));
                }
            }
        }

        /// <summary>
        /// Two heights bounding the part of the shape to draw; either may be the larger.
        /// </summary>
        public float m_fIntersectCoord1;
        public float m_fIntersectCoord2;
        /// <summary>
        /// Selects the apex at the bottom (true) or at the top (false) in PrepareRenderInfo.
        /// </summary>
        public bool m_bInverted;
    }

   
    unsafe public partial class GLBar : GLAxisParallelPrimitive
    {
        /// <summary>
        /// Builds the per-bar face tables: six outward unit normals (+z, +x, -z, -x, +y, -y) and,
        /// for each face in that same order, four indices into the eight corners written by
        /// InitVertices. For example quad 0 (0,2,3,1) takes the four corners at z = Center.z +
        /// Dz/2, matching normal +z, and quad 4 (1,3,5,7) takes the four at y = Center.y + Dy/2.
        /// </summary>
        public GLBar()
        {
            m_BarNormalVectors = new Vector[6];
            m_BarNormalVectors[0].SetXYZ(0,0,1);
            m_BarNormalVectors[1].SetXYZ(1,0,0);
            m_BarNormalVectors[2].SetXYZ(0,0,-1);
            m_BarNormalVectors[3].SetXYZ(-1,0,0);
            m_BarNormalVectors[4].SetXYZ(0,1,0);
            m_BarNormalVectors[5].SetXYZ(0,-1,0);
            
            m_BarVertexIndices = new byte[24];
            
            m_BarVertexIndices[0]   = 0;
            m_BarVertexIndices[1]   = 2;
            m_BarVertexIndices[2]   = 3;
            m_BarVertexIndices[3]   = 1;

            m_BarVertexIndices[4]   = 2;
            m_BarVertexIndices[5]   = 4;
            m_BarVertexIndices[6]   = 5;
            m_BarVertexIndices[7]   = 3;

            m_BarVertexIndices[8]   = 4;
            m_BarVertexIndices[9]   = 6;
            m_BarVertexIndices[10]  = 7;
            m_BarVertexIndices[11]  = 5;
             
            m_BarVertexIndices[12]  = 6;
            m_BarVertexIndices[13]  = 0;
            m_BarVertexIndices[14]  = 1;
            m_BarVertexIndices[15]  = 7;

            m_BarVertexIndices[16]  = 1;
            m_BarVertexIndices[17]  = 3;
            m_BarVertexIndices[18]  = 5;
            m_BarVertexIndices[19]  = 7;


            m_BarVertexIndices[20]  = 2;
            m_BarVertexIndices[21]  = 0;
            m_BarVertexIndices[22]  = 6;
            m_BarVertexIndices[23]  = 4;

            // Both arrays are pinned so the garbage collector cannot move them while the raw
            // pointers stored in the fields below are used.
            m_pBarNormalVectors = (GLInternalVector*)System.Runtime.InteropServices.GCHandle.Alloc( m_BarNormalVectors, System.Runtime.InteropServices.GCHandleType.Pinned ).AddrOfPinnedObject();
            m_pBarVertexIndices = (byte*)System.Runtime.InteropServices.GCHandle.Alloc( m_BarVertexIndices, System.Runtime.InteropServices.GCHandleType.Pinned ).AddrOfPinnedObject();
        }

        /// <summary>
        /// Writes the eight bar corners into v, three floats each: first x and y of a unit square,
        /// then scaled by Dimensions and moved by Center. Corners 0–3 get z = Center.z + Dz/2 and
        /// corners 4–7 get Center.z - Dz/2; e.g. Center (10,0,0) and Dimensions (2,4,6) turn corner
        /// 0 into (9, -2, 3).
        /// </summary>
        unsafe protected void InitVertices( GLInternalVector* v )
        {
            float* f = (float*) v;
            float* p;

            // 4 first points - rear
            GL.InitVector( v                           , -.5f, -.5f );
            // Each corner takes 3 floats, so corner k starts at f + 3k.
            GL.InitVector( (GLInternalVector*) (f + 3) , -.5f,  .5f );
            GL.InitVector( (GLInternalVector*) (f + 6) ,  .5f, -.5f );
            GL.InitVector( (GLInternalVector*) (f + 9) ,  .5f,  .5f );

            // 4 last points - front
            GL.InitVector( (GLInternalVector*) (f +12) ,  .5f, -.5f );
            GL.InitVector( (GLInternalVector*) (f +15) ,  .5f,  .5f );
            GL.InitVector( (GLInternalVector*) (f +18) , -.5f, -.5f );
            GL.InitVector( (GLInternalVector*) (f +21) , -.5f,  .5f );

            // make the points in the right position and amount
            p = f;
            float fZPos = (float) (0.5*this.Dimensions.z + this.Center.z);

            for ( int i = 0; i < 4; i++ )
            {
                p[0] = (float) (p[0]*this.Dimensions.x + this.Center.x);
                p[1] = (float) (p[1]*this.Dimensions.y + this.Center.y);
                p[2] = fZPos;
                p   += 3;
            }

            fZPos = (float) (-0.5*this.Dimensions.z + this.Center.z);

            for ( int i = 4; i < 8; i++ )
            {
                p[0] = (float) (p[0]*this.Dimensions.x + this.Center.x);
                p[1] = (float) (p[1]*this.Dimensions.y + this.Center.y);
                p[2] = fZPos;
                p   += 3;
            }

        }


        internal Vector[]           m_BarNormalVectors;
        internal unsafe GLInternalVector*   m_pBarNormalVectors;
        internal byte[]                     m_BarVertexIndices;
        internal unsafe byte*               m_pBarVertexIndices;
        
    }

    unsafe public partial class GLPyramid : GLAxisParallelPrimitive
    {
        /// <summary>
        /// Writes five vertices, a unit square base at y = -0.5 as corners 0–3 and the apex at (0,
        /// 0.5, 0), then scales each axis by Dimensions and adds Center. With Center at the origin
        /// and Dimensions (2,4,2), the apex lands at (0,2,0) and corner 0 at (-1,-2,1).
        /// </summary>
        protected void InitVertices( GLInternalVector* v )
        {
            float* f = (float*) v;
            float* p;

            // 0 is the lowerest left
            // continue counter clock wise
            // from top
            GL.InitVector ( v                          , -.5f, -.5f,  .5f  );
            GL.InitVector ( (GLInternalVector*) (f+ 3) ,  .5f, -.5f,  .5f  );
            GL.InitVector ( (GLInternalVector*) (f+ 6) ,  .5f, -.5f, -.5f  );
            GL.InitVector ( (GLInternalVector*) (f+ 9) , -.5f, -.5f, -.5f  );
            GL.InitVector ( (GLInternalVector*) (f+12) ,   0f,  .5f,   0f  );
                        
            p = f;

            for ( int i = 0; i < 5; i++ )
            {
                p[0] = (float) (p[0]*this.Dimensions.x + this.Center.x);
                p[1] = (float) (p[1]*this.Dimensions.y + this.Center.y);
                p[2] = (float) (p[2]*this.Dimensions.z + this.Center.z);
                p   += 3;
            }
        }
    }

    unsafe public partial class GLInvertedPyramid : GLAxisParallelPrimitive
    {
        /// <summary>
        /// Same layout as GLPyramid mirrored in y: the square sits at y = +0.5 and the apex at y =
        /// -0.5, so the point faces down.
        /// </summary>
        protected void InitVertices( GLInternalVector* v )
        {
            float* f = (float*) v;
            float* p;

            // 0 is the lowerest left
            // continue counter clock wise
            // from top
            GL.InitVector ( v                          , -.5f,  .5f,  .5f  );
            GL.InitVector ( (GLInternalVector*) (f+ 3) ,  .5f,  .5f,  .5f  );
            GL.InitVector ( (GLInternalVector*) (f+ 6) ,  .5f,  .5f, -.5f  );
            GL.InitVector ( (GLInternalVector*) (f+ 9) , -.5f,  .5f, -.5f  );
            GL.InitVector ( (GLInternalVector*) (f+12) ,   0f, -.5f,   0f  );
                        
            p = f;

            for ( int i = 0; i < 5; i++ )
            {
                p[0] = (float) (p[0]*this.Dimensions.x + this.Center.x);
                p[1] = (float) (p[1]*this.Dimensions.y + this.Center.y);
                p[2] = (float) (p[2]*this.Dimensions.z + this.Center.z);
                p   += 3;
            }
        }
    }

    unsafe public partial class GLIntersectedPyramid : GLIntersectedPrimitive
    {
        /// <summary>
        /// Turns the half-extents n1/n2 and m1/m2 into absolute corner coordinates around Center;
        /// the Wire methods read x1,x2,z1,z2 at height y1 and x3,x4,z3,z4 at height y2. E.g.
        /// Center.x 5 and n1 1.5 give x1 = 3.5 and x2 = 6.5.
        /// </summary>
        unsafe protected void PrepareCoordinates( GLIntersectedPyramidInfo* p )
        {
            p->x1 = (float) (Center.x - p->n1);     // n1 x 
            p->x2 = (float) (Center.x + p->n1);     // n1 x
            p->z1 = (float) (Center.z + p->n2);     // n2 z
            p->z2 = (float) (Center.z - p->n2);     // n2 z
            p->x3 = (float) (Center.x - p->m1);     // m1 x
            p->x4 = (float) (Center.x + p->m1);     // m1 x
            p->z3 = (float) (Center.z + p->m2);     // m2 z
            p->z4 = (float) (Center.z - p->m2);     // m2 z
        }

        /// <summary>
        /// Reads only corners already computed, so PrepareCoordinates must run first.
        /// </summary>
        unsafe protected void WireHiRect( GLIntersectedPyramidInfo* p )
        {
            // the high rectangle is at this h, and it's simple
            GL.glBegin( GL.GL_LINE_LOOP );
                GL.glVertex3f( p->x3, p->y2, p->z3 );
                GL.glVertex3f( p->x4, p->y2, p->z3 );
                GL.glVertex3f( p->x4, p->y2, p->z4 );
                GL.glVertex3f( p->x3, p->y2, p->z4 );
            GL.glEnd();
        } 

        unsafe protected void WireLowRect( GLIntersectedPyramidInfo* p )
        {
            // lower plane
            GL.glBegin( GL.GL_LINE_LOOP );
                GL.glVertex3f( p->x1, p->y1, p->z1 );
                GL.glVertex3f( p->x2, p->y1, p->z1 );
                GL.glVertex3f( p->x2, p->y1, p->z2 );
                GL.glVertex3f( p->x1, p->y1, p->z2 );
            GL.glEnd();  
        }

        /// <summary>
        /// Four separate segments, each joining a corner of the y1 rectangle to the matching corner
        /// of the y2 rectangle; together with the two loops they form the full frustum wireframe.
        /// </summary>
        unsafe protected void WireSideLines( GLIntersectedPyramidInfo* p )
        {
            // from low to high
            GL.glBegin( GL.GL_LINES );

                GL.glVertex3f( p->x1, p->y1, p->z1 );
                GL.glVertex3f( p->x3, p->y2, p->z3 );
                
                GL.glVertex3f( p->x2, p->y1, p->z1 );
                GL.glVertex3f( p->x4, p->y2, p->z3 );
                
                GL.glVertex3f( p->x2, p->y1, p->z2 );
                GL.glVertex3f( p->x4, p->y2, p->z4 );
                
                GL.glVertex3f( p->x1, p->y1, p->z2 );
                GL.glVertex3f( p->x3, p->y2, p->z4 );
        
            GL.glEnd();    
        }

    }

    unsafe public partial class GLCone : GLAxisParallelPrimitive
    {
        public GLCone()
        {
            m_nLevelOfDetail    = 17;
        }

        [EditorBrowsable( EditorBrowsableState.Never )]
        public override void Render()
        {
            // Without a texture, one call draws the cone and its base together. With a texture,
            // the sides and the base are drawn separately so each gets its own texture face setup,
            // and the vertex arrays are flushed before each setup so vertices already queued are
            // sent with the state current when they were added.
            if ( this.m_pDevice.CurrentTexture == null ) 
            {
                this.DrawConeAndBase();
            }
            else
            {
                // flush the current contents of the texture array
                // to prevent the current texture setup on it
                m_pArray.FlushArrays();

                SetConeTextureFace();
                this.DrawCone();

                // flush the non common vertices array
                m_pArray.FlushArraysNC();

                // draw the bases
                SetBaseTextureFace();
                this.DrawBase();
            }
        }

        #region LevelOfDetail Proprety

        public int LevelOfDetail
        {
            get
            {
                return m_nLevelOfDetail;
            }

            set
            {
                // Clamped to 1..85, e.g. 0 becomes 1 and 100 becomes 85.
                if ( value <= 0 )
                {
                    // small as 1 possible, to let the user see something
                    value = 1; 
                }

                if ( value > 85 )
                {
                    value = 85;
                }
                
                m_nLevelOfDetail = value;
            }
        }

        #endregion

        /// <summary>
        /// Returns π/LOD radians, so 2·LOD steps make a full turn; the default 17 gives about 0.185
        /// radians (about 10.6°).
        /// </summary>
        protected float GetIncrementAngleFromLOD()
        {
            const float PI = 3.1415926535897932384626433832795f;
            float fIncrementAngle = (float) ( PI / (float) m_nLevelOfDetail );

            return fIncrementAngle;
        }

        protected int m_nLevelOfDetail;
    }

    unsafe public partial class GLInvertedCone : GLAxisParallelPrimitive
    {
        public GLInvertedCone()
        {
            m_nLevelOfDetail    = 16;
        }

        [EditorBrowsable( EditorBrowsableState.Never )]
        public override void Render()
        {
            // Same two paths as GLCone.Render: a single combined draw without a texture, or sides
            // and base drawn with their own texture faces and flushes between them.
            if ( this.m_pDevice.CurrentTexture == null ) 
            {
                this.DrawConeAndBase();
            }
            else
            {
                // flush the current contents of the texture array
                // to prevent the current texture setup on it
                m_pArray.FlushArrays();

                SetConeTextureFace();
                this.DrawCone();
                
                // flush the non common vertices array
                m_pArray.FlushArraysNC();

                // draw the base
                SetBaseTextureFace();
                this.DrawBase();
            }
        }


        #region LevelOfDetail property

        public int LevelOfDetail
        {
            get
            {
                return m_nLevelOfDetail;
            }
            
            set
            {
                // Same 1..85 clamp as GLCone.
                if ( value <= 0 )
                {
                    // small as 1 possible, to let the user see something
                    value = 1; 
                }

                if  ( value > 85 )
                {
                    value = 85;
                }

                m_nLevelOfDetail = value;
            }
        }

        #endregion 

        /// <summary>
        /// π/LOD; the default 16 gives about 0.196 radians (11.25°).
        /// </summary>
        protected float GetIncrementAngleFromLOD()
        {
            const float PI = 3.1415926535897932384626433832795f;
            float fIncrementAngle = (float) ( PI / (float) m_nLevelOfDetail );

            return fIncrementAngle;
        }

        protected int m_nLevelOfDetail;
    }

    unsafe public partial class GLIntersectedCone : GLIntersectedPrimitive
    {
        /// <summary>
        /// Default 17 as for GLCone, but the setter allows up to 170.
        /// </summary>
        public GLIntersectedCone()
        {
            m_nLevelOfDetail    = 17;
        }

        // -- LevelOfDetail Property -----------------------------------------------------
        public int LevelOfDetail
        {
            get
            {
                return m_nLevelOfDetail;
            }

            set
            {
                // Clamped to 1..170, e.g. 200 becomes 170.
                if ( value <= 0 )
                {
                    // small as 1 possible, to let the user see something
                    value = 1; 
                }

                if ( value > 170 )
                {
                    value = 170;
                }
                
                m_nLevelOfDetail = value;
            }
        }

        /// <summary>
        /// π/LOD; at the maximum of 170 the step is about 0.0185 radians (about 1.06°).
        /// </summary>
        protected float GetIncrementAngleFromLOD()
        {
            const float PI = 3.1415926535897932384626433832795f;
            float fIncrementAngle = (float) ( PI/(float)m_nLevelOfDetail);

            return fIncrementAngle;
        }

        protected int m_nLevelOfDetail;

    }

    unsafe public partial class GLCylinder : GLAxisParallelPrimitive
    {
        /// <summary>
        /// Defaults: 16 steps and end caps drawn.
        /// </summary>
        public GLCylinder()
        {
            m_nLevelOfDetail = 16;
            m_bDrawTaps      = true;
        }

        [EditorBrowsable( EditorBrowsableState.Never )]
        public override void Render()
        {
            // Flushing first sends any vertices already queued in the shared array before this
            // cylinder's texture faces are set up.
            m_pArray.FlushArrays();

            if ( this.m_pDevice.CurrentTexture == null ) 
            { 
                // No texture : so we need the whole thing.
                this.DrawTube();

                // Caps are drawn only when m_bDrawTaps is set; on the textured path each part gets
                // its own face setup right before it is drawn.
                if (m_bDrawTaps) 
                    this.DrawTaps();
            }
            else
            {
                SetTubeTextureFace();
                this.DrawTube();

                if (m_bDrawTaps)
                {
                    SetTapsTextureFace();
                    this.DrawTaps();
                }
            }
        }
        
        [EditorBrowsable( EditorBrowsableState.Never )]
        public override void RenderBorder()
        {
            // With two-stage lines the outline is drawn twice, colour only and then depth only;
            // without it a single draw uses whatever masks are current. Both draws use the same
            // π/LOD step.
            float fIncrementAngle = GetIncrementAngleFromLOD();

            if ( m_pDevice.m_bRenderLinesOnTwoStages )
            {
                EnableLineColorPass();
                WireBorders( fIncrementAngle );
                EnableLineDepthPass();
            }

            WireBorders( fIncrementAngle );
        }

        #region LevelOfDetail Property

        public int LevelOfDetail
        {
            get
            {
                return m_nLevelOfDetail;
            }

            set
            {
                // Clamped to 1..255, e.g. 300 becomes 255.
                if ( value  <= 0 )
                {
                    // small as 1 possible, to let the user see something
                    value = 1;
                }
                
                if ( value > 255 )
                {
                    value = 255;
                }

                m_nLevelOfDetail    = value;
            }
        }

        #endregion

        /// <summary>
        /// π/LOD; the default 16 gives about 0.196 radians.
        /// </summary>
        protected float GetIncrementAngleFromLOD()
        {
            const float PI = 3.1415926535897932384626433832795f;
            float fIncrementAngle = (float) ( PI / (float) m_nLevelOfDetail );

            return fIncrementAngle;
        }

        protected int m_nLevelOfDetail;

        /// <summary>
        /// When false, Render draws only the tube, with no end caps.
        /// </summary>
        public bool m_bDrawTaps;
    }

    /// <summary>
    /// One triangle given as three indices into GLSphere.c_arrvdata.
    /// </summary>
    struct GLSphereIndirections
    {
        public int a;
        public int b;
        public int c;
        
        public void SetABC( int na, int nb, int nc )
        {
            a   = na;
            b   = nb;
            c   = nc;
        }
    }

    unsafe public partial class GLSphere : GLAxisParallelPrimitive, System.IDisposable
    {
        /// <summary>
        /// Output array that Subdivide fills with three vectors per triangle; it must be large
        /// enough for every vector written.
        /// </summary>
        internal Vector[]                   m_pArrVertexGC;
        internal unsafe GLInternalVector*   m_pArrVertex;

        /// <summary>
        /// Builds the 12 vertices and 20 triangles of an icosahedron. Each vertex has unit length
        /// because X² + Z² = 1 (0.2764 + 0.7236), so the midpoints normalized in Subdivide stay on
        /// the same unit sphere.
        /// </summary>
        static GLSphere()
        {
            float X = .525731112119133606f;
            float Z = .850650808352039932f;

            c_arrvdata = new Vector[12];
            c_arrvdata[0].SetXYZ( -X, 0,  Z );     
            c_arrvdata[1].SetXYZ(  X, 0,  Z );     
            c_arrvdata[2].SetXYZ( -X, 0, -Z );     
            c_arrvdata[3].SetXYZ(  X, 0, -Z );     
            c_arrvdata[4].SetXYZ(  0,  Z,  X );    
            c_arrvdata[5].SetXYZ(  0,  Z, -X );    
            c_arrvdata[6].SetXYZ(  0, -Z,  X );    
            c_arrvdata[7].SetXYZ(  0, -Z, -X );    
            c_arrvdata[8].SetXYZ(  Z,  X,  0 );    
            c_arrvdata[9].SetXYZ( -Z,  X,  0 );    
            c_arrvdata[10].SetXYZ( Z, -X,  0 );    
            c_arrvdata[11].SetXYZ(-Z, -X,  0 );    

            // Each entry names a face by three indices into c_arrvdata; every index lies in 0..11.
            c_arrtindirecs = new GLSphereIndirections[20];
            
            c_arrtindirecs[0].SetABC( 0, 4, 1 ); 
            c_arrtindirecs[1].SetABC( 0, 9, 4 );
            c_arrtindirecs[2].SetABC( 9, 5, 4 ); 
            c_arrtindirecs[3].SetABC( 4, 5, 8 ); 
            c_arrtindirecs[4].SetABC( 4, 8, 1 );
            c_arrtindirecs[5].SetABC( 8, 10, 1); 
            c_arrtindirecs[6].SetABC( 8, 3, 10);  
            c_arrtindirecs[7].SetABC( 5, 3, 8 );  
            c_arrtindirecs[8].SetABC( 5, 2, 3 );  
            c_arrtindirecs[9].SetABC( 2, 7, 3 );  
            c_arrtindirecs[10].SetABC( 7, 10, 3 );
            c_arrtindirecs[11].SetABC( 7, 6, 10 );
            c_arrtindirecs[12].SetABC( 7, 11, 6 );
            c_arrtindirecs[13].SetABC( 11, 0, 6 );
            c_arrtindirecs[14].SetABC( 0, 1, 6 ); 
            c_arrtindirecs[15].SetABC( 6, 1, 10 );
            c_arrtindirecs[16].SetABC( 9, 0, 11 );
            c_arrtindirecs[17].SetABC( 9, 11, 2 );
            c_arrtindirecs[18].SetABC( 9, 2, 5 ); 
            c_arrtindirecs[19].SetABC( 7, 2, 11 );
        }

        /// <summary>
        /// Recursively splits a triangle on the unit sphere into four and appends the leaf
        /// triangles to m_pArrVertexGC at *nCurrentVertex, a write cursor shared by all recursive
        /// calls. A call with nComplexity n emits 4^(n-1) triangles: n = 1 writes the triangle
        /// itself, n = 2 writes 4 triangles (12 vectors), so all 20 faces at n = 2 need 240
        /// entries. The count stops only at exactly zero, so callers must pass at least 1.
        /// </summary>
        unsafe private void Subdivide( ref Vector v1, ref Vector v2, ref Vector v3, int nComplexity,
            int* nCurrentVertex )
        {
            nComplexity--;

            // at this level, we need to generate vertices
            if ( nComplexity == 0 )
            {
                // Vertices are written as v1, v3, v2, reversing the order in which they were
                // passed.
                m_pArrVertexGC[(*nCurrentVertex)++] = v1;
                m_pArrVertexGC[(*nCurrentVertex)++] = v3;
                m_pArrVertexGC[(*nCurrentVertex)++] = v2;
            }
            else
            {
                // create local vectors
                Vector m12;
                Vector m23;
                Vector m31;

                m12 = new Vector();
                m23 = new Vector();
                m31 = new Vector();
                
                // Each edge midpoint is the normalized sum of its endpoints, which moves it out
                // onto the unit sphere instead of leaving it on the flat face.
                m12.Add( ref v1, ref v2 );
                m12.Normalize();

                m23.Add( ref v2, ref v3 );
                m23.Normalize();

                m31.Add( ref v3, ref v1 );
                m31.Normalize();

                // Three corner triangles and the middle one; all four reuse the same midpoints, so
                // neighbouring sub-triangles share identical vertex values.
                this.Subdivide( ref v1, ref m12, ref m31, nComplexity, nCurrentVertex );
                this.Subdivide( ref m12, ref v2, ref m23, nComplexity, nCurrentVertex );
                this.Subdivide( ref m23, ref v3, ref m31, nComplexity, nCurrentVertex );
                this.Subdivide( ref m12, ref m23, ref m31, nComplexity, nCurrentVertex );
            }
        }

        /// <summary>
        /// Starts with a zero vertex count and a null vertex pointer.
        /// </summary>
        unsafe public GLSphere()
        {
            m_nVertexCount = 0;
            m_pArrVertex   = null;
        }

        /// <summary>
        /// Only suppresses finalization; it releases nothing itself.
        /// </summary>
        public virtual void Dispose()
        {
            System.GC.SuppressFinalize( this );
        }

        private int m_nVertexCount;
        
        internal static GLSphereIndirections[] c_arrtindirecs;
        internal static Vector[] c_arrvdata;
    }
}

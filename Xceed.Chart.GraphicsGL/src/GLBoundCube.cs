/*
 * Models an axis-aligned box centred on the origin and moved by a scene offset, and projects it to
 * a screen rectangle. ConstructBoundCube must run first to fill the eight corners and half
 * extents; GetCubeBoundRectangle projects every corner through GLCamera.ProjectInt and takes the
 * extremes. StretchBoundCubeHeight measures how many screen units one scene unit spans along each
 * axis.
 */
using System;
using Xceed.Chart.GraphicsCore;
using System.Windows.Forms;
using System.Drawing;

namespace Xceed.Chart.GraphicsGL
{
	public class GLBoundCube
	{
		/// <summary>
		/// Corners 0–3 have y = -half height and 4–7 have y = +half height; each group runs
		/// (-x,-z), (-x,+z), (+x,+z), (+x,-z).
		/// </summary>
		public Vector[] m_arrSceneCube;
		public Vector m_vecSemiDimensions;

        public GLBoundCube()
        {
            m_arrSceneCube = new Vector[8];
        }

        public void ConstructBoundCube(Vector vecDimensions , Vector vecSceneOffset)
        {
            int nIndex;
            Vector vecOffSet;

            // Dimensions (4, 2, 6) give half extents (2, 1, 3); these stay centred and are not
            // offset.
            m_vecSemiDimensions = new Vector((float)vecDimensions.x/2 , (float)vecDimensions.y/2 , (float)vecDimensions.z/2);

            Vector	vecP0;
			Vector	vecP1;
			Vector	vecP2;
			Vector	vecP3;
			Vector	vecP4;
			Vector	vecP5;
			Vector	vecP6;
			Vector	vecP7;
					
            vecP0 = new Vector(-m_vecSemiDimensions.x , -m_vecSemiDimensions.y, -m_vecSemiDimensions.z);
			m_arrSceneCube[0] = vecP0;						
			vecP1 = new Vector(-m_vecSemiDimensions.x , -m_vecSemiDimensions.y, m_vecSemiDimensions.z);
			m_arrSceneCube[1] = vecP1;						
			vecP2 = new Vector(m_vecSemiDimensions.x,  -m_vecSemiDimensions.y, m_vecSemiDimensions.z);
			m_arrSceneCube[2] = vecP2;						
			vecP3 = new Vector(m_vecSemiDimensions.x,  -m_vecSemiDimensions.y, -m_vecSemiDimensions.z);
			m_arrSceneCube[3] = vecP3;						
			vecP4 = new Vector(-m_vecSemiDimensions.x , m_vecSemiDimensions.y, -m_vecSemiDimensions.z);
			m_arrSceneCube[4] = vecP4;						
			vecP5 = new Vector(-m_vecSemiDimensions.x , m_vecSemiDimensions.y, m_vecSemiDimensions.z);
			m_arrSceneCube[5] = vecP5;						
			vecP6 = new Vector(m_vecSemiDimensions.x,  m_vecSemiDimensions.y, m_vecSemiDimensions.z);
			m_arrSceneCube[6] = vecP6;						
			vecP7 = new Vector(m_vecSemiDimensions.x, m_vecSemiDimensions.y, -m_vecSemiDimensions.z);
			m_arrSceneCube[7] = vecP7;

			// Each corner is moved by minus the offset: (-2, -1, -3) with offset (1, 0, 0) becomes
			// (-3, -1, -3).
			for(nIndex=0 ; nIndex<8 ; nIndex++)
			{
				vecOffSet = new Vector(((float)m_arrSceneCube[nIndex].x) - vecSceneOffset.x, ((float)m_arrSceneCube[nIndex].y) - vecSceneOffset.y, ((float)m_arrSceneCube[nIndex].z) - vecSceneOffset.z);
				m_arrSceneCube[nIndex] = vecOffSet;
			}
        }

        public RectangleF GetCubeBoundRectangle(ViewBase pView)
        {
            int nIndex;
			float fMinX, fMaxX, fMinY, fMaxY;
			Vector vecProjected = new Vector();

			// The first projected corner seeds all four extremes, so the loop starts at index 1.
			GLCamera.ProjectInt(pView, ref m_arrSceneCube[0] , ref vecProjected); 
			fMinX = (float)vecProjected.x;
			fMinY = (float)vecProjected.y;
			fMaxX = (float)vecProjected.x; 
			fMaxY = (float)vecProjected.y;

			for (nIndex=1; nIndex < 8 ; nIndex ++)
			{	
				GLCamera.ProjectInt(pView, ref m_arrSceneCube[nIndex] , ref vecProjected);   
				if ((float)fMinX > (float) vecProjected.x)
					fMinX = (float) vecProjected.x;				
				if ((float)fMinY > (float) vecProjected.y)
					fMinY = (float) vecProjected.y;
				if ((float)fMaxX < (float) vecProjected.x)
					fMaxX = (float) vecProjected.x;
				if ((float)fMaxY < (float) vecProjected.y)
					fMaxY = (float) vecProjected.y;
			}		

            // Projected x from 10 to 50 and y from 20 to 80 give the rectangle (10, 20, 40, 60).
            RectangleF projectedCube = new RectangleF(fMinX , fMinY , Math.Abs((float)(fMaxX - fMinX)) , Math.Abs((float)(fMaxY - fMinY)));
			return projectedCube;
        }

        public void StretchBoundCubeHeight(ViewBase pView, float fRatio)
        {
            float fZScale, fYScale, fXScale, TBest;
			Vector vecPositiveX, vecNegativeX, vecPositiveY, vecNegativeY,vecPositiveZ, vecNegativeZ;
			Vector vecOriginPoint , vecProjected;
			vecProjected = new Vector();
			vecOriginPoint = new Vector();

			vecPositiveX = new Vector();
			vecPositiveY = new Vector();
			vecPositiveZ = new Vector();
			vecNegativeX = new Vector();
			vecNegativeY = new Vector();
			vecNegativeZ = new Vector();


			vecPositiveX.SetXYZ(m_vecSemiDimensions.x , 0, 0);
			vecPositiveY.SetXYZ(0, m_vecSemiDimensions.y , 0);
			vecPositiveZ.SetXYZ(0 , 0 , m_vecSemiDimensions.z);
			vecNegativeX.SetXYZ(-m_vecSemiDimensions.x , 0, 0);
			vecNegativeY.SetXYZ(0, -m_vecSemiDimensions.y , 0);
			vecNegativeZ.SetXYZ(0 , 0 , -m_vecSemiDimensions.z);
			
			// Determining the ScaleFactor along the X,Y,Z axis to make sure that 
            // the cube fit the view
            GLCamera.ProjectInt(pView, ref vecPositiveX, ref vecOriginPoint);
			GLCamera.ProjectInt(pView, ref vecNegativeX, ref vecProjected);
			fXScale = (float)(Math.Abs(vecOriginPoint.x - vecProjected.x));
			fXScale = fXScale/m_vecSemiDimensions.x;
			
			GLCamera.ProjectInt(pView, ref vecPositiveY, ref vecOriginPoint);
			GLCamera.ProjectInt(pView, ref vecNegativeY, ref vecProjected);
			fYScale = (float)(Math.Abs(vecOriginPoint.y - vecProjected.y));
			fYScale = fYScale/m_vecSemiDimensions.y;

			GLCamera.ProjectInt(pView, ref vecPositiveZ, ref vecOriginPoint);
			GLCamera.ProjectInt(pView, ref vecNegativeZ, ref vecProjected);
			// The depth axis is measured by its horizontal spread on screen, not its vertical one.
			fZScale = (float)(Math.Abs(vecOriginPoint.x - vecProjected.x));
			fZScale = fZScale/m_vecSemiDimensions.z;
		
			// The larger of the X and Y scales becomes the minimum for the Z scale.
			if (fXScale > fYScale)
				TBest = fXScale;
			else
				TBest = fYScale;

			if (TBest > fZScale)
				fZScale = TBest;
        }
		

		public void StretchBoundCubeWidht(ViewBase pView, float fRatio)
        {
		
        }
	}
}

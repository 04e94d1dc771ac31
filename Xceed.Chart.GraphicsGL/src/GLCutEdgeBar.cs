using System;
using System.Drawing.Drawing2D;
using System.Security.Permissions;
using Xceed.Chart.Utilities;
using Xceed.Chart.Graphics2D;
using Xceed.Chart.GraphicsCore;

namespace Xceed.Chart.GraphicsGL
{
	/// <summary>
	/// The GLCutEdgeBar class renders a rectangular box with a chamfered edge with smooth transition to
	/// the back and top faces.
	/// </summary>
	/// <category>Primitive</category>
	public partial class GLCutEdgeBar : GLEdgeBar
	{
		/// <summary>
		/// Creates GLCutEdgeBar that can display a chamfered or a smooth edge.
		/// </summary>
		public GLCutEdgeBar()
			: base()
		{
			m_nEdgePercent = 25;
			m_bHasTopEdge = true;
			m_bHasBottomEdge = true;
			return;
		}

		// Sets information of dimension and items coordinates
		/// <exclude/>
		protected unsafe void InitRenderInfo( GLEdgeBarRenderInfo* r )
		{
			float fMinDist;
			float top = 0;
			float bottom = 0;

			// Calculate smallest dimension.
			if( (float)Dimensions.x < (float)Dimensions.z )
			{
				fMinDist = Dimensions.x;
			}
			else
			{
				fMinDist = Dimensions.z;
			}

			// Calcultate the edge size which is the same for all edges.
			r->m_fEdgeSize = Convert.ToSingle( fMinDist * (float)m_nEdgePercent / 100 );

			if( m_bHasTopEdge == true )
			{
				top = r->m_fEdgeSize;
			}
			else
			{
				top = 0.0F;
			}
			r->m_fTopHeight = top;

			if( m_bHasBottomEdge == true )
			{
				bottom = r->m_fEdgeSize;
			}
			else
			{
				bottom = 0.0F;
			}
			r->m_fBottomHeight = bottom;


			// Resize the height if it is smaller than the sum of the bottom and the
			// top edge height.
			if( ( r->m_fTopHeight + r->m_fBottomHeight ) > Dimensions.y )
			{
				if( r->m_fTopHeight == 0 )
				{
					// If there is one-sided edges only, set the edge to full height.
					r->m_fBottomHeight = Dimensions.y;
				}
				else if( r->m_fBottomHeight == 0 )
				{
					// If there is one-sided edges only, set the edge to full height.
					r->m_fTopHeight = Dimensions.y;
				}
				else
				{
					r->m_fBottomHeight = (float)( Dimensions.y / 2.0 );
					r->m_fTopHeight = r->m_fBottomHeight;
				}
			}

			r->m_fLeftPosX = (float)( Center.x - Dimensions.x / 2.0 );
			r->m_fRightPosX = (float)( Center.x + Dimensions.x / 2.0 );
			r->m_fLeftEdgePosX = r->m_fLeftPosX + r->m_fEdgeSize;
			r->m_fRightEdgePosX = r->m_fRightPosX - r->m_fEdgeSize;

			r->m_fBottomPosY = (float)( Center.y - Dimensions.y / 2.0 );
			r->m_fTopPosY = (float)( Center.y + Dimensions.y / 2.0 );
			r->m_fBottomEdgePosY = r->m_fBottomPosY + r->m_fBottomHeight;
			r->m_fTopEdgePosY = r->m_fTopPosY - r->m_fTopHeight;

			r->m_fFrontPosZ = (float)( Center.z + Dimensions.z / 2.0 );
			r->m_fBackPosZ = (float)( Center.z - Dimensions.z / 2.0 );
			r->m_fFrontEdgePosZ = r->m_fFrontPosZ - r->m_fEdgeSize;
			r->m_fBackEdgePosZ = r->m_fBackPosZ + r->m_fEdgeSize;

			return;
		}

		// Draws the top face of the cutedge bar.
		/// <exclude/>
		protected unsafe void TopFace( GLEdgeBarRenderInfo* r )
		{
			GL.glNormal3f( 0.0F, 1.0F, 0.0F );

			GL.glVertex3f( r->m_fLeftEdgePosX, r->m_fTopPosY, r->m_fFrontEdgePosZ );
			GL.glVertex3f( r->m_fRightEdgePosX, r->m_fTopPosY, r->m_fFrontEdgePosZ );
			GL.glVertex3f( r->m_fRightEdgePosX, r->m_fTopPosY, r->m_fBackEdgePosZ );
			GL.glVertex3f( r->m_fLeftEdgePosX, r->m_fTopPosY, r->m_fBackEdgePosZ );

			return;
		}

		// Draws the bottom face of the cutedge bar.
		/// <exclude/>
		protected unsafe void BottomFace( GLEdgeBarRenderInfo* r )
		{
			GL.glNormal3f( 0.0F, -1.0F, 0.0F );

			GL.glVertex3f( r->m_fRightEdgePosX, r->m_fBottomPosY, r->m_fFrontEdgePosZ );
			GL.glVertex3f( r->m_fLeftEdgePosX, r->m_fBottomPosY, r->m_fFrontEdgePosZ );
			GL.glVertex3f( r->m_fLeftEdgePosX, r->m_fBottomPosY, r->m_fBackEdgePosZ );
			GL.glVertex3f( r->m_fRightEdgePosX, r->m_fBottomPosY, r->m_fBackEdgePosZ );

			return;
		}

		// Draws the front face of the cutedge bar.
		/// <exclude/>
		protected unsafe void FrontFace( GLEdgeBarRenderInfo* r )
		{
			GL.glNormal3f( 0.0F, 0.0F, 1.0F );

			GL.glVertex3f( r->m_fLeftEdgePosX, r->m_fBottomEdgePosY, r->m_fFrontPosZ );
			GL.glVertex3f( r->m_fRightEdgePosX, r->m_fBottomEdgePosY, r->m_fFrontPosZ );
			GL.glVertex3f( r->m_fRightEdgePosX, r->m_fTopEdgePosY, r->m_fFrontPosZ );
			GL.glVertex3f( r->m_fLeftEdgePosX, r->m_fTopEdgePosY, r->m_fFrontPosZ );

			return;
		}

		// Draws the left face of the cutedge bar.
		/// <exclude/>
		protected unsafe void LeftFace( GLEdgeBarRenderInfo* r )
		{
			GL.glNormal3f( -1.0F, 0.0F, 0.0F );

			GL.glVertex3f( r->m_fLeftPosX, r->m_fBottomEdgePosY, r->m_fBackEdgePosZ );
			GL.glVertex3f( r->m_fLeftPosX, r->m_fBottomEdgePosY, r->m_fFrontEdgePosZ );
			GL.glVertex3f( r->m_fLeftPosX, r->m_fTopEdgePosY, r->m_fFrontEdgePosZ );
			GL.glVertex3f( r->m_fLeftPosX, r->m_fTopEdgePosY, r->m_fBackEdgePosZ );

			return;
		}

		// Draws the back face of the cutedge bar.
		/// <exclude/>
		protected unsafe void BackFace( GLEdgeBarRenderInfo* r )
		{
			GL.glNormal3f( 0.0F, 0.0F, -1.0F );

			GL.glVertex3f( r->m_fRightEdgePosX, r->m_fBottomEdgePosY, r->m_fBackPosZ );
			GL.glVertex3f( r->m_fLeftEdgePosX, r->m_fBottomEdgePosY, r->m_fBackPosZ );
			GL.glVertex3f( r->m_fLeftEdgePosX, r->m_fTopEdgePosY, r->m_fBackPosZ );
			GL.glVertex3f( r->m_fRightEdgePosX, r->m_fTopEdgePosY, r->m_fBackPosZ );

			return;
		}

		// Draws the right face of the cutedge bar.
		/// <exclude/>
		protected unsafe void RightFace( GLEdgeBarRenderInfo* r )
		{
			GL.glNormal3f( 1.0F, 0.0F, 0.0F );

			GL.glVertex3f( r->m_fRightPosX, r->m_fBottomEdgePosY, r->m_fFrontEdgePosZ );
			GL.glVertex3f( r->m_fRightPosX, r->m_fBottomEdgePosY, r->m_fBackEdgePosZ );
			GL.glVertex3f( r->m_fRightPosX, r->m_fTopEdgePosY, r->m_fBackEdgePosZ );
			GL.glVertex3f( r->m_fRightPosX, r->m_fTopEdgePosY, r->m_fFrontEdgePosZ );

			return;
		}

		// Front and middle faces between edges
		/// <exclude/>
		protected unsafe void FrontMiddleEdges( GLEdgeBarRenderInfo* r )
		{
			GL.glNormal3f( -GL.sqrt2d2, 0.0F, GL.sqrt2d2 );

			GL.glVertex3f( r->m_fLeftPosX, r->m_fBottomEdgePosY, r->m_fFrontEdgePosZ );
			GL.glVertex3f( r->m_fLeftEdgePosX, r->m_fBottomEdgePosY, r->m_fFrontPosZ );
			GL.glVertex3f( r->m_fLeftEdgePosX, r->m_fTopEdgePosY, r->m_fFrontPosZ );
			GL.glVertex3f( r->m_fLeftPosX, r->m_fTopEdgePosY, r->m_fFrontEdgePosZ );


			GL.glNormal3f( GL.sqrt2d2, 0.0F, GL.sqrt2d2 );

			GL.glVertex3f( r->m_fRightEdgePosX, r->m_fBottomEdgePosY, r->m_fFrontPosZ );
			GL.glVertex3f( r->m_fRightPosX, r->m_fBottomEdgePosY, r->m_fFrontEdgePosZ );
			GL.glVertex3f( r->m_fRightPosX, r->m_fTopEdgePosY, r->m_fFrontEdgePosZ );
			GL.glVertex3f( r->m_fRightEdgePosX, r->m_fTopEdgePosY, r->m_fFrontPosZ );
		}

		// Back and middle faces between edges
		/// <exclude/>
		protected unsafe void BackMiddleEdges( GLEdgeBarRenderInfo* r )
		{
			GL.glNormal3f( GL.sqrt2d2, 0.0F, -GL.sqrt2d2 );

			GL.glVertex3f( r->m_fRightPosX, r->m_fBottomEdgePosY, r->m_fBackEdgePosZ );
			GL.glVertex3f( r->m_fRightEdgePosX, r->m_fBottomEdgePosY, r->m_fBackPosZ );
			GL.glVertex3f( r->m_fRightEdgePosX, r->m_fTopEdgePosY, r->m_fBackPosZ );
			GL.glVertex3f( r->m_fRightPosX, r->m_fTopEdgePosY, r->m_fBackEdgePosZ );


			GL.glNormal3f( -GL.sqrt2d2, 0.0F, -GL.sqrt2d2 );

			GL.glVertex3f( r->m_fLeftEdgePosX, r->m_fBottomEdgePosY, r->m_fBackPosZ );
			GL.glVertex3f( r->m_fLeftPosX, r->m_fBottomEdgePosY, r->m_fBackEdgePosZ );
			GL.glVertex3f( r->m_fLeftPosX, r->m_fTopEdgePosY, r->m_fBackEdgePosZ );
			GL.glVertex3f( r->m_fLeftEdgePosX, r->m_fTopEdgePosY, r->m_fBackPosZ );
		}
	}
}

using System;
using System.Drawing;
using Xceed.Chart.GraphicsCore;

namespace Xceed.Chart.GraphicsGL
{
	// The camera's projection: a 2D pixel projection without a view, else an orthographic view of
	// the scene cube from the view's elevation and rotation, fitted into the viewport margins.
	public partial class GLCamera
	{
		// the matrices and viewport of the last StoreProjection (ProjectFloat/ProjectInt use them)
		static readonly double[] s_arrModelView = new double[ 16 ];
		static readonly double[] s_arrProjection = new double[ 16 ];
		static readonly int[] s_arrViewport = new int[ 4 ];

		protected unsafe void InternalActivate( bool bEnableJittering )
		{
			SetViewport();

			if( m_pView == null )
			{
				CalculateOrthoFrustrumViewport( bEnableJittering, new Point( 0, 0 ), false );
				return;
			}

			GLBoundCube pBoundCube = new GLBoundCube();
			pBoundCube.ConstructBoundCube( m_vecSceneDimensions, m_vecSceneOffset );

			// the cube's projected size at one pixel a unit gives the scale that fits it into the margins
			ApplyProjection( false, new Point( 0, 0 ), 1f, 1f, true );
			StoreProjectionInternal();
			RectangleF rcCube = pBoundCube.GetCubeBoundRectangle( m_pView );
			Size szAvailable = GetAvailableCameraSurfaceDimensions();
			RectangleF rcMargins = m_pView.GetMarginsRect();
			Size szCameraView = new Size( Math.Max( 1, (int)( szAvailable.Width * rcMargins.Width / 100f ) ), Math.Max( 1, (int)( szAvailable.Height * rcMargins.Height / 100f ) ) );
			Size szCube = new Size( Math.Max( 1, (int)Math.Ceiling( rcCube.Width ) ), Math.Max( 1, (int)Math.Ceiling( rcCube.Height ) ) );

			float fScale;
			ApplyFitStrategy( szCameraView, szCube, &fScale );

			Point ptOffset = GetOffsetInPixels( fScale, fScale, pBoundCube );
			ApplyProjection( bEnableJittering, ptOffset, fScale, fScale, false );
		}

		// orthographic projection: fScaleX/Y pixels a unit, the scene moved by ptOffsetInPixels (x right,
		// y down) and by the device's jitter; then the model-view of the view
		protected void ApplyProjection( bool bEnableJittering, Point ptOffsetInPixels, float fScaleX, float fScaleY, bool bIgnoreZoom )
		{
			float fRadius = (float)Math.Sqrt( m_vecSceneDimensions.x * m_vecSceneDimensions.x + m_vecSceneDimensions.y * m_vecSceneDimensions.y +
				m_vecSceneDimensions.z * m_vecSceneDimensions.z ) / 2f +
				(float)Math.Sqrt( m_vecSceneOffset.x * m_vecSceneOffset.x + m_vecSceneOffset.y * m_vecSceneOffset.y + m_vecSceneOffset.z * m_vecSceneOffset.z ) + 1f;
			float fCamDistance = 2f * fRadius;
			m_fNear = fCamDistance - fRadius;
			m_fFar = fCamDistance + fRadius;

			float fWidth = Math.Max( 1f, m_fViewportWidth ), fHeight = Math.Max( 1f, m_fViewportHeight );
			float fHalfWidth = fWidth / ( 2f * fScaleX ), fHalfHeight = fHeight / ( 2f * fScaleY );

			GL.glMatrixMode( GL.GL_PROJECTION );
			GL.glLoadIdentity();
			GL.glTranslatef( 2f * ptOffsetInPixels.X / fWidth, -2f * ptOffsetInPixels.Y / fHeight, 0f );
			if( bEnableJittering && m_bUseJittering )
				GL.glTranslatef( 2f * m_pDevice.JitterOffsetX / fWidth, 2f * m_pDevice.JitterOffsetY / fHeight, 0f );
			GL.glOrtho( -fHalfWidth, fHalfWidth, -fHalfHeight, fHalfHeight, m_fNear, m_fFar );

			SetModelViewMatrix( fCamDistance );
		}

		// keeps the current projection for ProjectFloat/ProjectInt
		public void StoreProjection()
		{
			StoreProjectionInternal();
		}

		protected unsafe void StoreProjectionInternal()
		{
			fixed( double* pModelView = s_arrModelView, pProjection = s_arrProjection )
			fixed( int* pViewport = s_arrViewport )
			{
				GL.glGetDoublev( GL.GL_MODELVIEW_MATRIX, pModelView );
				GL.glGetDoublev( GL.GL_PROJECTION_MATRIX, pProjection );
				GL.glGetIntegerv( GL.GL_VIEWPORT, pViewport );
			}
		}

		// viewport coordinates (pixels from the viewport's left and bottom, depth 0..1) of a scene point
		public static unsafe void ProjectFloat( ViewBase pView, ref Vector vecSource, ref Vector vecDest )
		{
			double x, y, z;
			int* pViewport = stackalloc int[ 4 ];
			pViewport[ 2 ] = s_arrViewport[ 2 ];
			pViewport[ 3 ] = s_arrViewport[ 3 ];
			fixed( double* pModelView = s_arrModelView, pProjection = s_arrProjection )
			{
				GL.gluProject( vecSource.x, vecSource.y, vecSource.z, pModelView, pProjection, pViewport, &x, &y, &z );
			}
			vecDest.SetXYZ( (float)x, (float)y, (float)z );
		}

		// the same, x and y rounded to whole pixels
		public static void ProjectInt( ViewBase pView, ref Vector vecSource, ref Vector vecDest )
		{
			ProjectFloat( pView, ref vecSource, ref vecDest );
			vecDest.x = (float)Math.Round( vecDest.x );
			vecDest.y = (float)Math.Round( vecDest.y );
		}
	}
}

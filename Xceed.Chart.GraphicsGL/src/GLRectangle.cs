/*
 * Rectangle primitives for chart frames. GLImageFrameRectangle hands rendering to a
 * GLImageFrameDrawer that it reconfigures from its public fields on every Render. GLFrameRectangle
 * draws a standard frame from m_pFrameProperties as nested one-unit line rings through the
 * device's shared GLLineArray. The layers run outer bevel, bevel distance, inner bevel, border,
 * and each layer shrinks the bounds so the next sits inside it.
 */
using Xceed.Chart.GraphicsCore;
using System.ComponentModel;
using System.Drawing;

namespace Xceed.Chart.GraphicsGL
{
	public partial class GLRectangle : GLAxisParallelPrimitive
	{
		#region .PUBLIC
		
		public GLRectangle()
		{
		}
		
		#endregion
	}
	
	public class GLImageFrameRectangle : GLRectangle
	{
		#region .PUBLIC
		
		public GLImageFrameRectangle()
		{
			m_pImageFrameDrawer = new GLImageFrameDrawer();
		}
		
		[EditorBrowsable( EditorBrowsableState.Never )]
		public override void Render()
		{
			// A negative width or height draws nothing; zero still reaches the drawer.
			if( Dimensions.x < 0 || Dimensions.y < 0 )
				return;
			
			InitDrawer();
			m_pImageFrameDrawer.DrawGL();
		}
		
		#endregion
		
		#region .PROTECTED
		
		protected void InitDrawer()
		{
			// Center (50,30) with Dimensions (20,10) gives X 40, Y 25, width 20, height 10.
			RectangleF rc = new RectangleF( (float)( Center.x - Dimensions.x / 2 ), (float)( Center.y - Dimensions.y / 2 ), (float)( Dimensions.x ), (float)( Dimensions.y ) );
			
			m_pImageFrameDrawer.m_bDrawFrameBackground = m_bDrawFrameBackground;
			m_pImageFrameDrawer.m_ImageFrameProperties = m_pImageFrameProperties;
			m_pImageFrameDrawer.m_Rect = rc;
			m_pImageFrameDrawer.m_fZ = Center.z;
			m_pImageFrameDrawer.m_BackgroundRect = m_BackgroundRect;
			
			m_pImageFrameDrawer.m_Device = m_pDevice.GraphicsDeviceGDIToTexture.m_pGraphicsDeviceGDI;
			m_pImageFrameDrawer.m_pGLDevice = m_pDevice;
			
			// These run after every field is assigned, so the drawer builds from this render's
			// values.
			m_pImageFrameDrawer.CreateImageFrameComponents();
			m_pImageFrameDrawer.ConfigureDrawer();
		}
		
		#endregion
		
		#region .MEMBERS
		
		public ImageFrameBase m_pImageFrameProperties;
		public bool m_bDrawFrameBackground;
		public RectangleF m_BackgroundRect;
		public GLImageFrameDrawer m_pImageFrameDrawer;
		#endregion
		
	}
	
	public class GLFrameRectangle : GLRectangle
	{
		#region .PUBLIC
		
		[EditorBrowsable( EditorBrowsableState.Never )]
		public override void RenderBorder()
		{
			int nSize;
			// Left is truncated and top gets 0.5 added before the cast: center x 10.7 with width 5
			// gives left 8, center y 10.3 with height 5 gives 7.8+0.5 → 8.
			System.Drawing.RectangleF rcBounds = new System.Drawing.RectangleF( (float)( (int)( Center.x - Dimensions.x / 2 ) ),
				(float)( (int)( Center.y - Dimensions.y / 2 + 0.5 ) ), (float)Dimensions.x, (float)Dimensions.y );
			System.Drawing.Color pColorDark = new System.Drawing.Color();
			System.Drawing.Color pColorLight = new System.Drawing.Color();
			
			m_pDevice.Activate2DLines( false );
			
			//	render the outer bevel
			if( m_pFrameProperties.m_nOuterStyle != FrameBevelStyle.None )
			{
				// After drawing, the bounds shrink by the clamped size on every side, so 100×60
				// with size 3 becomes 94×54 for the next layer.
				nSize = Xceed.Chart.Utilities.CommonFunctions.ClampSizeToRect( m_pFrameProperties.m_nBevelWidth, ref rcBounds );
				
				m_pFrameProperties.GetColorsFromOuterStyle( ref pColorLight, ref pColorDark );
				// The dark color fills RenderBevel's first color parameter, so it colors the left
				// and Top edges drawn first, and the light color colors the right and Bottom.
				RenderBevel( ref rcBounds, nSize, ref pColorDark, ref pColorLight );
				
				//	update the bounds
				rcBounds.Inflate( (float)( -nSize ), (float)( -nSize ) );
			}
			
			//	render the bevel distance
			if( m_pFrameProperties.m_nBevelDistance != 0 )
			{
				nSize = Xceed.Chart.Utilities.CommonFunctions.ClampSizeToRect( m_pFrameProperties.m_nBevelDistance, ref rcBounds );
				// The gap ring is nSize nested outlines in the bevel distance color.
				m_pDevice.SetColorNF( ref m_pFrameProperties.m_BevelDistanceColor );
				
				RenderFrameSize( rcBounds, nSize );
				
				//	update the bounds
				rcBounds.Inflate( (float)( -nSize ), (float)( -nSize ) );
			}
			
			//	render the inner bevel
			if( m_pFrameProperties.m_nInnerStyle != FrameBevelStyle.None )
			{
				nSize = Xceed.Chart.Utilities.CommonFunctions.ClampSizeToRect( m_pFrameProperties.m_nBevelWidth, ref rcBounds );
				
				m_pFrameProperties.GetColorsFromInnerStyle( ref pColorLight, ref pColorDark );
				RenderBevel( ref rcBounds, nSize, ref pColorDark, ref pColorLight );
				
				//	update the bounds
				rcBounds.Inflate( (float)( -nSize ), (float)( -nSize ) );
			}
			
			//	render the border
			if( m_pFrameProperties.m_Border.m_nWidth != 0 )
			{
				nSize = Xceed.Chart.Utilities.CommonFunctions.ClampSizeToRect( m_pFrameProperties.m_Border.m_nWidth, ref rcBounds );
				
				m_pDevice.ActivateFrameProperties( m_pFrameProperties );
				RenderFrameSize( rcBounds, nSize );
			}
			
			m_pDevice.Deactivate2DLines();
		}
		
		#endregion
		
		#region .PROTECTED
		
		/// <summary>
		/// vTopLeft starts at (Left, Bottom) and vBottomLeft at (Left, Top). Each color batch is
		/// flushed before the next color is set.
		/// </summary>
		protected void RenderBevel( ref System.Drawing.RectangleF prcBounds, int nSize, ref System.Drawing.Color pColorLight, ref System.Drawing.Color pColorDark )
		{
			int i;
			GLLineArray pArray = m_pDevice.LineArray;
			Vector vTopLeft;
			Vector vBottomRight;
			Vector vBottomLeft;
			float fZ = Center.z;
			
			vTopLeft.x = prcBounds.Left;
			vTopLeft.y = prcBounds.Bottom;
			vTopLeft.z = fZ;
			
			vBottomLeft.x = prcBounds.Left;
			vBottomLeft.y = prcBounds.Top;
			vBottomLeft.z = fZ;
			
			vBottomRight.x = prcBounds.Right;
			vBottomRight.y = prcBounds.Top;
			vBottomRight.z = fZ;
			
			m_pDevice.SetColorNF( ref pColorLight );
			
			for( i = 0; i < nSize; i++ )
			{
				pArray.AddLine( ref vTopLeft, ref vBottomLeft );
				// Moving vBottomLeft one unit left extends the Top line past the corner; the +2
				// below undoes that and steps one unit right, so each ring moves one unit inward.
				vBottomLeft.x -= 1f;
				pArray.AddLine( ref vBottomRight, ref vBottomLeft );
				vTopLeft.x += 1f;
				vTopLeft.y -= 1f;
				vBottomLeft.x += 2f;
				vBottomLeft.y += 1f;
				vBottomRight.x -= 1f;
				vBottomRight.y += 1f;
			}
			
			// Drawing now, while the first color is current, keeps these lines from taking the
			// second color.
			pArray.RenderBorder();
			
			vTopLeft.x = prcBounds.Left;
			vTopLeft.y = prcBounds.Bottom;
			vTopLeft.z = fZ;
			
			vBottomLeft.x = prcBounds.Right;
			vBottomLeft.y = prcBounds.Bottom;
			vBottomLeft.z = fZ;
			
			vBottomRight.x = prcBounds.Right;
			vBottomRight.y = prcBounds.Top - 1f;
			vBottomRight.y = prcBounds.Top;
			vBottomRight.z = fZ;
			
			m_pDevice.SetColorNF( ref pColorDark );
			
			for( i = 0; i < nSize; i++ )
			{
				pArray.AddLine( ref vTopLeft, ref vBottomLeft );
				pArray.AddLine( ref vBottomLeft, ref vBottomRight );
				
				vTopLeft.x += 1f;
				vTopLeft.y -= 1f;
				vBottomLeft.x -= 1f;
				vBottomLeft.y -= 1f;
				vBottomRight.x -= 1f;
				vBottomRight.y += 1f;
			}
			
			pArray.RenderBorder();
		}
		
		protected void RenderFrameSize( System.Drawing.RectangleF rcBounds, int nSize )
		{
			float x1, x2, y1, y2;
			GLLineArray pArray = m_pDevice.LineArray;
			float fZ = Center.z;
			
			x1 = rcBounds.Left;
			y1 = rcBounds.Top;
			x2 = rcBounds.Right;
			y2 = rcBounds.Bottom;
			// Ring i is the outline inset by i: bounds (0,0,10,10) with nSize 2 draw (0,0)-(10,10)
			// then (1,1)-(9,9). The right edge runs to y2+1 to cover its corner.
			for( int i = 0; i < nSize; i++ )
			{
				pArray.AddLine( x1, y2, fZ, x1, y1, fZ );
				pArray.AddLine( x1, y1, fZ, x2, y1, fZ );
				pArray.AddLine( x2, y1, fZ, x2, y2 + 1f, fZ );
				pArray.AddLine( x1, y2, fZ, x2, y2, fZ );
				x1 += 1;
				y1 += 1;
				x2 -= 1;
				y2 -= 1;
			}
			
			pArray.RenderBorder();
		}
		
		#endregion
		
		#region .MEMBERS
		/// <summary>
		/// Must be set before RenderBorder, which reads its styles, widths, distance, colors and
		/// border.
		/// </summary>
		public StandardFrameBase m_pFrameProperties;
		#endregion
	}
}

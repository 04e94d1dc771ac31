/*
 * Draws a framed image border in OpenGL. CreateImageFrameComponents builds four corners and four
 * edges, where each edge links its two neighbouring corners. DrawGL then draws, in order, the
 * background bands, the shadow, the textured filling and the light effect as 2D polygons, and the
 * border lines last. The shadow and light-effect bitmaps become textures cached on the device by
 * key, so later draws with the same settings reuse them. m_pGLDevice must be set before drawing.
 */
using System.Collections;
using System.Drawing;
using System.Drawing.Drawing2D;
using Microsoft.VisualC;
using Xceed.Chart.Utilities;
using Xceed.Chart.Graphics2D;
using Xceed.Chart.Graphics2D.Shapes;
using Xceed.Chart.GraphicsCore;



namespace Xceed.Chart.GraphicsGL
{
  public partial class GLImageFrameDrawer : ImageFrameDrawerBase
  {
    public GLImageFrameDrawer()
    {
      this.m_fZ = 0.0f;
    }

    /// <summary>
    /// Corner sizes come from GetCornerSizes. The edges run clockwise: top joins left-top to
    /// right-top, right joins right-top to right-bottom, and so on, so each corner is shared by two
    /// edges.
    /// </summary>
    public override void CreateImageFrameComponents()
    {
      SizeF leftTopTubeSize = new SizeF();
      SizeF rightTopTubeSize = new SizeF();
      SizeF leftBottomTubeSize = new SizeF();
      SizeF rightBottomTubeSize = new SizeF();
      SizeF leftTopSize = new SizeF();
      SizeF rightTopSize = new SizeF();
      SizeF leftBottomSize = new SizeF();
      SizeF rightBottomSize = new SizeF();

      this.GetCornerSizes( ref leftTopTubeSize, ref rightTopTubeSize, ref leftBottomTubeSize, ref rightBottomTubeSize, ref leftTopSize, ref rightTopSize, ref leftBottomSize, ref rightBottomSize );
      this.m_LeftTopCorner = new GLImageFrameCorner( ImageFrameCornerType.LeftTop, leftTopSize, leftTopTubeSize );
      this.m_RightTopCorner = new GLImageFrameCorner( ImageFrameCornerType.RightTop, rightTopSize, rightTopTubeSize );
      this.m_LeftBottomCorner = new GLImageFrameCorner( ImageFrameCornerType.LeftBottom, leftBottomSize, leftBottomTubeSize );
      this.m_RightBottomCorner = new GLImageFrameCorner( ImageFrameCornerType.RightBottom, rightBottomSize, rightBottomTubeSize );
      this.m_TopEdge = new GLImageFrameEdge( ImageFrameEdgeType.Top, this.m_LeftTopCorner, this.m_RightTopCorner );
      this.m_RightEdge = new GLImageFrameEdge( ImageFrameEdgeType.Right, this.m_RightTopCorner, this.m_RightBottomCorner );
      this.m_BottomEdge = new GLImageFrameEdge( ImageFrameEdgeType.Bottom, this.m_RightBottomCorner, this.m_LeftBottomCorner );
      this.m_LeftEdge = new GLImageFrameEdge( ImageFrameEdgeType.Left, this.m_LeftBottomCorner, this.m_LeftTopCorner );
      // Every corner gets the same outer percentage as its top edge and the same inner percentage
      // as its bottom edge.
      this.m_LeftTopCorner.m_fTopEdgePercent = this.m_ImageFrameProperties.m_fOuterEdgePercent;
      this.m_LeftTopCorner.m_fBottomEdgePercent = this.m_ImageFrameProperties.m_fInnerEdgePercent;
      this.m_RightTopCorner.m_fTopEdgePercent = this.m_ImageFrameProperties.m_fOuterEdgePercent;
      this.m_RightTopCorner.m_fBottomEdgePercent = this.m_ImageFrameProperties.m_fInnerEdgePercent;
      this.m_LeftBottomCorner.m_fTopEdgePercent = this.m_ImageFrameProperties.m_fOuterEdgePercent;
      this.m_LeftBottomCorner.m_fBottomEdgePercent = this.m_ImageFrameProperties.m_fInnerEdgePercent;
      this.m_RightBottomCorner.m_fTopEdgePercent = this.m_ImageFrameProperties.m_fOuterEdgePercent;
      this.m_RightBottomCorner.m_fBottomEdgePercent = this.m_ImageFrameProperties.m_fInnerEdgePercent;
      ArrayList list = this.m_ImageFrameComponents;
      // Cleared first so that calling this again replaces the components instead of adding
      // duplicates; the list then alternates corner and edge clockwise from the top left.
      list.Clear();
      list.Add( this.m_LeftTopCorner );
      list.Add( this.m_TopEdge );
      list.Add( this.m_RightTopCorner );
      list.Add( this.m_RightEdge );
      list.Add( this.m_RightBottomCorner );
      list.Add( this.m_BottomEdge );
      list.Add( this.m_LeftBottomCorner );
      list.Add( this.m_LeftEdge );
    }

    public void DrawGL()
    {
      // Lays out every component for the current m_Rect before anything is drawn.
      this.m_ImageFrameComponents.Reposition( ref this.m_Rect );
      // Flushes pending vertex arrays before switching into 2D polygon mode.
      this.m_pGLDevice.FlushArrays();
      this.m_pGLDevice.Activate2DPolygons( true );
      this.DrawBackground();
      // Shadow, filling and light effect are drawn only when the frame is wider and taller than
      // half a pixel; for example, a width of 0.4 skips all three, while the background is still
      // drawn.
      if( ( this.m_Rect.Width > 0.5 ) && ( this.m_Rect.Height > 0.5 ) )
      {
        this.DrawShadow();
        this.DrawFillingGL();
        this.DrawLightEffectGL();
      }
      this.m_pGLDevice.Deactivate2DPolygons();
      // Border lines are drawn after polygon mode ends, in line mode, so they sit on top of the
      // filling.
      this.DrawLinesGL();
    }

    /// <summary>
    /// Fills four bands between m_BackgroundRect and m_Rect, each reaching inward by that side's
    /// tube size so it runs under the frame. For example, with the background top at 0, the frame
    /// top at 10 and a top tube of 5, the top band is 15 high. Only the top and bottom bands span
    /// the full background width; the side bands cover m_Rect's height.
    /// </summary>
    protected void DrawBackground()
    {
      GLRectangle2D rectangle = null;
      if( !this.m_bDrawFrameBackground )
      {
        return;
      }
      rectangle = this.m_pGLDevice.Rectangle2D;
      this.m_pGLDevice.SetColorMaterialNF( ref this.m_Material );
      // Texture is turned off so the bands show the flat background color.
      this.m_pGLDevice.SetTextureNF( null, null, true );
      this.m_pGLDevice.SetColorNF( ref this.m_ImageFrameProperties.m_BackgroundColor );
      RectangleF rect1 = new RectangleF();
      rect1.X = this.m_BackgroundRect.X;
      rect1.Y = this.m_BackgroundRect.Y;
      rect1.Width = this.m_BackgroundRect.Width;
      rect1.Height = (float)( ( this.m_Rect.Y - this.m_BackgroundRect.Y ) + this.m_ImageFrameProperties.GetTopTubeSize() );
      rectangle.Render( rect1, this.m_fZ );
      rect1.X = this.m_BackgroundRect.X;
      rect1.Y = (float)( this.m_Rect.Bottom - this.m_ImageFrameProperties.GetBottomTubeSize() );
      rect1.Width = this.m_BackgroundRect.Width;
      rect1.Height = (float)( ( this.m_BackgroundRect.Bottom - this.m_Rect.Bottom ) + this.m_ImageFrameProperties.GetBottomTubeSize() );
      rectangle.Render( rect1, this.m_fZ );
      rect1.X = this.m_BackgroundRect.X;
      rect1.Y = this.m_Rect.Y;
      rect1.Width = (float)( ( this.m_Rect.X - this.m_BackgroundRect.X ) + this.m_ImageFrameProperties.GetLeftTubeSize() );
      rect1.Height = this.m_Rect.Height;
      rectangle.Render( rect1, this.m_fZ );
      rect1.X = (float)( this.m_Rect.Right - this.m_ImageFrameProperties.GetRightTubeSize() );
      rect1.Y = this.m_Rect.Y;
      rect1.Width = (float)( ( this.m_BackgroundRect.Right - this.m_Rect.Right ) + this.m_ImageFrameProperties.GetRightTubeSize() );
      rect1.Height = this.m_Rect.Height;
      rectangle.Render( rect1, this.m_fZ );
    }

    /// <summary>
    /// Draws the border only when it can render. The paths for m_Rect are flattened into points,
    /// and each path is drawn as a closed line strip. The optional additional paths are drawn the
    /// same way, and every path array is disposed after use.
    /// </summary>
    protected void DrawLinesGL()
    {
      GraphicsPath path;
      GLLineStrip lineStrip;
      int nPath;
      int nPoint;
      PathArray paths = null;
      PathArray additionalPaths = null;
      if( !( (Frame)this.m_ImageFrameProperties ).m_Border.CanRender() )
      {
        return;
      }
      this.CreatePathsInternal( ref this.m_Rect, ref paths, ref additionalPaths );
      lineStrip = this.m_pGLDevice.LineStrip;
      this.m_pGLDevice.Activate2DLines( true );
      this.m_pGLDevice.ActivateLineProperties( ( (Frame)this.m_ImageFrameProperties ).m_Border );
      paths.FlattenPaths();
      for( nPath = 0; nPath < paths.Count; nPath++ )
      {
        path = (GraphicsPath)paths[nPath];
        for( nPoint = 0; nPoint < path.PathPoints.Length; nPoint++ )
        {
          lineStrip.AddPoint( path.PathPoints[nPoint].X, path.PathPoints[nPoint].Y, this.m_fZ );
        }
        if( path.PathPoints.Length > 0 )
        {
          // Repeats the first point so the strip closes back to its start.
          lineStrip.AddPoint( path.PathPoints[0].X, path.PathPoints[0].Y, this.m_fZ );
        }
        lineStrip.RenderBorder();
      }
      paths.Dispose();
      if( additionalPaths != null )
      {
        additionalPaths.FlattenPaths();
        for( nPath = 0; nPath < additionalPaths.Count; nPath++ )
        {
          path = (GraphicsPath)additionalPaths[nPath];
          for( nPoint = 0; nPoint < path.PathPoints.Length; nPoint++ )
          {
            lineStrip.AddPoint( path.PathPoints[nPoint].X, path.PathPoints[nPoint].Y, this.m_fZ );
          }
          if( path.PathPoints.Length > 0 )
          {
            lineStrip.AddPoint( path.PathPoints[0].X, path.PathPoints[0].Y, this.m_fZ );
          }
          lineStrip.RenderBorder();
        }
        additionalPaths.Dispose();
      }
      this.m_pGLDevice.Deactivate2DLines();
    }

    /// <summary>
    /// Returns early when the light effect is off or its size is 0. The context uses a scale of 1
    /// and no inflation, and the key is derived from it, so the same frame layout reuses the cached
    /// texture.
    /// </summary>
    protected void DrawLightEffectGL()
    {
      GLTexture texture;
      string key = null;
      Bitmap bitmap = null;
      if( !this.m_bDrawLightEffect || ( this.m_ImageFrameProperties.m_nLightEffectSize == 0 ) )
      {
        return;
      }
      this.m_ImageFrameComponents.Reposition( ref this.m_Rect );
      ShadingDrawContext context = new ShadingDrawContext();
      context.m_Scale = new SizeF( 1f, 1f );
      context.m_Inflate = (SizeF)new Size( 0, 0 );
      this.PrepareShadingDrawContext( ref context );
      key = this.CreateLightEffectBitmapKey( ref context );
      texture = this.m_pGLDevice.m_pCachedTextureCollection.GetObjectFromSlowKey( key ) as GLTexture;
      if( texture == null )
      {
        // Differs from the shadow's call only in its third argument.
        bitmap = this.CreateShadingBitmap( ref context, false, false, key );
        texture = new GLTexture( this.m_pGLDevice );
        texture.CreateFromBitmap( bitmap );
        bitmap.Dispose();
        this.m_pGLDevice.m_pCachedTextureCollection.AddObject( key, texture );
      }
      this.m_pGLDevice.SetColorNF( 1f, 1f, 1f, 1f );
      this.m_pGLDevice.SetMaterialNF( ref this.m_Material );
      this.m_pGLDevice.SetTextureNF( texture, null, true );
      // The components draw their own pieces of the bound texture, each using the shared context.
      this.m_ImageFrameComponents.DrawShadowGL( this.m_pGLDevice, ref context, this.m_fZ );
    }

    /// <summary>
    /// Returns early for ShadowType.None. The bitmap and its cache key are built from the un-offset
    /// context, and the offset is applied only afterwards, so the same texture is reused for any
    /// shadow offset.
    /// </summary>
    protected void DrawShadow()
    {
      GLTexture texture;
      ShadowBase shadow = null;
      string key = null;
      Bitmap bitmap = null;
      GLRectangle2D rectangle = null;
      shadow = this.m_ImageFrameProperties.m_Shadow;
      if( shadow.m_nType == ShadowType.None )
      {
        return;
      }
      ShadingDrawContext context = new ShadingDrawContext();
      context.m_Scale = shadow.m_Scale;
      context.m_Inflate = shadow.m_ShadowArea;
      this.PrepareShadingDrawContext( ref context );
      key = this.CreateShadowBitmapKey( ref context );
      texture = this.m_pGLDevice.m_pCachedTextureCollection.GetObjectFromSlowKey( key ) as GLTexture;
      if( texture == null )
      {
        bitmap = this.CreateShadingBitmap( ref context, false, true, key );
        texture = new GLTexture( this.m_pGLDevice );
        texture.CreateFromBitmap( bitmap );
        bitmap.Dispose();
        this.m_pGLDevice.m_pCachedTextureCollection.AddObject( key, texture );
      }
      this.m_pGLDevice.SetColorNF( 1f, 1f, 1f, 1f );
      this.m_pGLDevice.SetMaterialNF( ref this.m_Material );
      this.m_pGLDevice.SetTextureNF( texture, null, true );
      context.Offset( ref shadow.m_Offset );
      this.m_ImageFrameComponents.DrawShadowGL( this.m_pGLDevice, ref context, this.m_fZ );
      // Unless the inner path is excluded, the area inside the frame is also shadowed as a solid
      // rectangle in the shadow color with texturing off; an inner rectangle with no area is
      // skipped.
      if( !this.m_bExcludeInnerPath )
      {
        RectangleF innerRect = new RectangleF();
        innerRect = context.GetInnerPaintRectangle();
        if( ( innerRect.Width > 0.0 ) && ( innerRect.Height > 0.0 ) )
        {
          rectangle = this.m_pGLDevice.Rectangle2D;
          this.m_pGLDevice.SetTextureNF( null, null, false );
          this.m_pGLDevice.SetColorNF( ref this.m_ImageFrameProperties.m_Shadow.m_Color );
          rectangle.Render( innerRect, this.m_fZ );
        }
      }
    }




    // Fields
		public GLDevice m_pGLDevice;
		/// <summary>
		/// Depth used for every element the drawer renders; the constructor sets it to 0.
		/// </summary>
		public float m_fZ;
		protected Material m_Material;
	}
}

/*
 * Draws and measures chart text on an OpenGL device by choosing one of three paths. If the surface
 * is a bitmap with an opaque background and the text overlaps the image, the cached GDI device's
 * text renderer does the work. Text for which IsOpenGLSimpleText holds is drawn with a shared 2D
 * GL font. Any other text is measured by a GDI TextDrawer, drawn into a GDI image and turned into
 * a texture cached under a key built from the string and the text properties. MeasureString and
 * GetSharedFont make the same three-way choice, so a measurement comes from the same path that
 * draws the text. Each drawing path sits between PrepareGLDevice and RestoreGLDevice, which must
 * be called as a pair because they open and close a rotation transform and switch depth testing.
 */
namespace Xceed.Chart.GraphicsGL
{
  /// <summary>
  /// Renders 2D Text
  /// </summary>
    public class GLTextRenderer : Xceed.Chart.GraphicsCore.TextRendererBase
    {

      /// <summary>
      /// Set only by the constructor; every method here dereferences it without a null check.
      /// </summary>
      protected GLDevice m_pDevice; // 3Dev Reference: Guaranteed to be set on initialization

      public GLTextRenderer( GLDevice pDevice )
      {
         m_pDevice = pDevice;

      }
      /// <summary>
      /// In Draw3D mode this draws only a rectangle sized by the measured text and no glyphs. In 2D
      /// mode it draws a backplane and then the text, using either a GL font or a cached texture.
      /// </summary>
      public override void Render( Xceed.Chart.GraphicsCore.TextBase pTextProps, System.Drawing.PointF ptPosition, float fZ, string psToDraw )
      {

         Xceed.Chart.GraphicsCore.Vector vecProjectedOrigin = default(Xceed.Chart.GraphicsCore.Vector);
         GL2DFont        p2DFont = null;
         System.Drawing.StringFormat  pStringFormat = null;
         System.Drawing.SizeF         sz2DText = default(System.Drawing.SizeF);

         if( m_pDevice.RenderMode == Xceed.Chart.GraphicsCore.DeviceRenderMode.Draw3D )
         {

            if( !pTextProps.m_Offset.IsEmpty )
            {
               // The text's own offset is scaled by the device's 2D object scale: an offset of (2,
               // 3) with a scale of 1.5 moves the point by (3, 4.5).
               ptPosition.X += (float)(pTextProps.m_Offset.X*m_pDevice.m_fScale2DObjects);
               ptPosition.Y += (float)(pTextProps.m_Offset.Y*m_pDevice.m_fScale2DObjects);
            }

            // The origin must be set before PrepareGLDevice, which translates to it and then
            // zeroes x and y when the text is rotated.
            vecProjectedOrigin.SetXYZ(ptPosition.X, ptPosition.Y, fZ );

            System.Drawing.SizeF sz2DTextOffset = default(System.Drawing.SizeF);

            PrepareGLDevice( pTextProps, ref vecProjectedOrigin );

            sz2DText = MeasureString( pTextProps, psToDraw );

            // The backplane offset is worked out from the measured size, so it can only come after
            // MeasureString.
            sz2DTextOffset = pTextProps.GetBackplaneOffset( ref sz2DText );
            vecProjectedOrigin.x += sz2DTextOffset.Width;
            vecProjectedOrigin.y += sz2DTextOffset.Height;
        
            DrawSelectionBackplane( pTextProps, ref sz2DText, ref vecProjectedOrigin );

            // Batched geometry is drawn here, while the rotation and depth state set by
            // PrepareGLDevice are still active.
            m_pDevice.FlushArrays();

            RestoreGLDevice( pTextProps );
         }
         else
         {
            // When rendering to a bitmap surface with an opaque background and the text
            //  overlaps the image, the text is rendered by the GDI device based on the cached GDI bitmap
            if( m_pDevice.IsBitmapRenderSurface() && 
                !m_pDevice.m_bTransparentBackground && 
                pTextProps.m_bTextOverlapsImage )
            {
               // The GDI renderer receives the position before any offset has been added in this
               // method.
               m_pDevice.CachedGraphicsDeviceGDI.TextRenderer.Render( pTextProps, ptPosition, fZ, psToDraw );
            }
            else
            {
               if( !pTextProps.m_Offset.IsEmpty )
               {
                  ptPosition.X += (float)(pTextProps.m_Offset.X*m_pDevice.m_fScale2DObjects);
                  ptPosition.Y += (float)(pTextProps.m_Offset.Y*m_pDevice.m_fScale2DObjects);
               }

               vecProjectedOrigin = new Xceed.Chart.GraphicsCore.Vector(ptPosition.X, ptPosition.Y, fZ );
               
               sz2DText = default(System.Drawing.SizeF);

               PrepareGLDevice( pTextProps, ref vecProjectedOrigin );

               // GL font path: the backplane is drawn first and the glyphs after it, so the text
               // lands on top of the backplane.
               if( pTextProps.IsOpenGLSimpleText() )
               {
                  // Use a 2D font
                  p2DFont = (GL2DFont)m_pDevice.m_pFontCollection.GetSharedFont( pTextProps );

                  // Get text size
                  sz2DText = p2DFont.MeasureString( psToDraw ) ;

                  System.Drawing.SizeF szText, sz2DTextOffset = default(System.Drawing.SizeF);


                  // szText first holds the backplane inflate and is then reused for the offset of
                  // the inflated box. For example, a 40x10 text with a 4x4 inflate gives a 44x14
                  // box.
                  szText = pTextProps.m_Backplane.GetBackplaneInflate( m_pDevice );
                  System.Drawing.SizeF szTextAfterBackplane = new System.Drawing.SizeF( (float) ( sz2DText.Width  + szText.Width ),
                                                     (float) ( sz2DText.Height + szText.Height ) );
                  sz2DTextOffset   = pTextProps.GetBackplaneOffset( ref szText );
                  szText   = pTextProps.GetBackplaneOffset( ref szTextAfterBackplane );

                  byte bFlatten = 0;
                  // Any nonzero orientation asks RenderNoInflate to flatten the backplane.
                  if (pTextProps.m_fOrientation != 0) bFlatten = 1;

                  // The box is centred on the origin shifted by the offset: if GetBackplaneOffset
                  // gives (22, 7) for a 44x14 box and the origin x is 100, the left edge is 100 +
                  // 22 - 22 = 100.
                  System.Drawing.RectangleF rcText = new System.Drawing.RectangleF(
                                                        (float) ( vecProjectedOrigin.x ) + szText.Width - szTextAfterBackplane.Width / 2,
                                                        (float) ( vecProjectedOrigin.y ) + szText.Height - szTextAfterBackplane.Height / 2,
                                                        szTextAfterBackplane.Width,
                                                        szTextAfterBackplane.Height );

                  
                  m_pDevice.BackplaneRenderer.RenderNoInflate( pTextProps.m_Backplane, rcText, vecProjectedOrigin.z, (bFlatten != 0) );

                  // Activate2DTexts and Deactivate2DTexts bracket the font draw, and the colour is
                  // set between them.
                  m_pDevice.Activate2DTexts();

                  // The diffuse colour of the fill material is used as the text colour.
                  Xceed.Chart.GraphicsCore.InternalColor col = pTextProps.m_FillEffect.m_Material.Diffuse;
                  m_pDevice.SetColor(col.R, col.G, col.B, col.A);

                  pStringFormat = pTextProps.m_StringFormat;

                  // we draw ours strings with a small offset compared with the GDI platform
                  // because GDI tends to draw with an imprecision down of about 0.7 to 1 pixel in Y
                  p2DFont.DrawMeasuredStringAlign(
                     (float)(vecProjectedOrigin.x) + sz2DTextOffset.Width + 0.7f,
                     ( float) ( vecProjectedOrigin.y + sz2DTextOffset.Height ) + 0.3f, vecProjectedOrigin.z,
                     sz2DText, psToDraw, pStringFormat.Alignment, pStringFormat.LineAlignment, pTextProps.m_fOrientation );

                  m_pDevice.Deactivate2DTexts();

               }
               else
               {
                  // The overlap case and the simple-text case are both ruled out at this point, so
                  // MeasureString reaches its TextDrawer branch, matching how the texture is
                  // drawn.
                  sz2DText = MeasureString( pTextProps, psToDraw );

                  System.Drawing.SizeF szText, sz2DTextOffset;

                  szText = pTextProps.m_Backplane.GetBackplaneInflate( m_pDevice );
                  System.Drawing.SizeF szTextAfterBackplane = new System.Drawing.SizeF( (float) ( sz2DText.Width  + szText.Width ),
                                                     (float) ( sz2DText.Height + szText.Height ) );

                  sz2DTextOffset   = pTextProps.GetBackplaneOffset( ref szText );
                  szText   = pTextProps.GetBackplaneOffset( ref szTextAfterBackplane );

                  byte bFlatten = 0;
                  if (pTextProps.m_fOrientation != 0) bFlatten = 1;

                  System.Drawing.RectangleF rcText = new System.Drawing.RectangleF(
                                                        (float) ( vecProjectedOrigin.x ) + szText.Width - szTextAfterBackplane.Width / 2,
                                                        (float) ( vecProjectedOrigin.y ) + szText.Height - szTextAfterBackplane.Height/2 ,
                                                        szTextAfterBackplane.Width,
                                                        szTextAfterBackplane.Height );

                  
                  m_pDevice.BackplaneRenderer.RenderNoInflate( pTextProps.m_Backplane, rcText, vecProjectedOrigin.z, (bFlatten != 0) );

                  // The origin is shifted by the inflate offset here, and RenderFromTexture then
                  // adds the text offset on top of it.
                  vecProjectedOrigin.x += sz2DTextOffset.Width;
                  vecProjectedOrigin.y += sz2DTextOffset.Height;

                  RenderFromTexture( pTextProps, ref vecProjectedOrigin, ref sz2DText, psToDraw );
               }

               // Shared by both 2D branches; it is skipped in the delegated GDI case, because
               // PrepareGLDevice was never called there.
               RestoreGLDevice( pTextProps );
            }
         }
      }
      /// <summary>
      /// This rectangle overload does nothing.
      /// </summary>
      public override void Render( Xceed.Chart.GraphicsCore.TextBase pTextProps, System.Drawing.RectangleF rcPosition, float fZ, string psToDraw )
      {
         // Not used
      }
      /// <summary>
      /// Returns the size from the same renderer that Render would use for these properties.
      /// </summary>
      public override System.Drawing.SizeF MeasureString( Xceed.Chart.GraphicsCore.TextBase pTextProps, string psToDraw )
      {
         // When rendering to a bitmap surface with an opaque background and the text
         //  overlaps the image, the text is measured by the GDI device based on the cached GDI bitmap
         if( m_pDevice.IsBitmapRenderSurface() &&
             !m_pDevice.m_bTransparentBackground &&  
             pTextProps.m_bTextOverlapsImage )
         {
            return m_pDevice.CachedGraphicsDeviceGDI.TextRenderer.MeasureString( pTextProps, psToDraw );
         }

         if( pTextProps.IsOpenGLSimpleText() )
         {
            // Use a 2D font
            GL2DFont p2DFont = (GL2DFont)m_pDevice.m_pFontCollection.GetSharedFont( pTextProps );

            return p2DFont.MeasureString( psToDraw );
         
         }
         else
         {
            GLGraphicsDeviceGDIToTexture pGraphicsDeviceGDIToTexture = m_pDevice.GraphicsDeviceGDIToTexture;

            Xceed.Chart.Graphics2D.GraphicsDeviceGDI pGraphicsDeviceGDI = pGraphicsDeviceGDIToTexture.m_pGraphicsDeviceGDI;

            Xceed.Chart.Graphics2D.Shapes.TextDrawer pTextDrawer = pGraphicsDeviceGDI.TextDrawer;

            // Writes the text and properties into the GDI device's shared TextDrawer, replacing
            // whatever a previous call left there; ParseAndMeasure then reads those fields.
            pTextDrawer.m_sText = psToDraw;
            pTextDrawer.m_TextProps = pTextProps;

            return pTextDrawer.ParseAndMeasure();
         }
      }
      /// <summary>
      /// Picks the font source with the same three-way test as MeasureString.
      /// </summary>
      public override Xceed.Chart.GraphicsCore.SharedFont GetSharedFont( Xceed.Chart.GraphicsCore.TextBase pTextProps )
      {
         // When rendering to a bitmap surface with an opaque background and the text
         //  overlaps the image, the font is provided by the GDI device based on the cached GDI bitmap
         if( m_pDevice.IsBitmapRenderSurface() &&
             !m_pDevice.m_bTransparentBackground &&  
             pTextProps.m_bTextOverlapsImage )
         {
            return m_pDevice.CachedGraphicsDeviceGDI.TextRenderer.GetSharedFont( pTextProps );
         }

         if( pTextProps.IsOpenGLSimpleText() )
         {
            return m_pDevice.m_pFontCollection.GetSharedFont( pTextProps );
         }
         else
         {
            return m_pDevice.GraphicsDeviceGDIToTexture.m_pGraphicsDeviceGDI.m_SharedFonts.GetSharedFont( pTextProps );
         }
      }
    
      /// <summary>
      /// Flushes first so that geometry already batched is not drawn with the new transform or
      /// depth state. The orientation is cut to an integer before the modulo: 360 or 720.4 gives 0
      /// and no transform, 0.5 gives 0, and 45.5 gives 45. When rotating, it translates to the
      /// origin and rotates about -z there, so the origin's x and y become 0 in the new frame while
      /// z is kept. Overlapping text gets a fixed z of 0.001 and the depth test is left unchanged;
      /// other text turns the depth test on.
      /// </summary>
      protected void PrepareGLDevice(Xceed.Chart.GraphicsCore.TextBase pTextProps, ref Xceed.Chart.GraphicsCore.Vector pvecProjectedOrigin)
      {
         m_pDevice.FlushArrays();

         // Checks if we need to save the present state of the device
         if( ((int)pTextProps.m_fOrientation % 360) != 0 )
         {
            m_pDevice.BeginTransformNF();
            m_pDevice.SetTranslationNF( pvecProjectedOrigin.x, pvecProjectedOrigin.y, 0 );

            // rotate around the z axis
            m_pDevice.SetRotationNF( pTextProps.m_fOrientation, 0, 0, -1 );
            pvecProjectedOrigin.x = 0;
            pvecProjectedOrigin.y = 0;
         }


         if( pTextProps.m_bTextOverlapsImage == true )
         {
            pvecProjectedOrigin.z = 0.001f;
         }
         else
         {
            // enable depth test
            m_pDevice.EnableDepthTestNF();
         }
      }

      /// <summary>
      /// Undoes PrepareGLDevice in reverse order using the same two tests. The orientation and the
      /// overlap flag must therefore be the same as when PrepareGLDevice ran, or the transform and
      /// depth calls will not match up.
      /// </summary>
      protected void RestoreGLDevice( Xceed.Chart.GraphicsCore.TextBase pTextProps )
      {
         if( pTextProps.m_bTextOverlapsImage == false )
         {
            // Disable depth test
            m_pDevice.DisableDepthTestNF();
         }

         // restore the initial state
         if( ((int)pTextProps.m_fOrientation % 360) != 0 )
         {
            m_pDevice.EndTransformNF();
         }
      }
    
      /// <summary>
      /// Draws the device's shared 2D rectangle centred on the origin as passed in, not on the
      /// offset point.
      /// </summary>
      protected void DrawSelectionBackplane( Xceed.Chart.GraphicsCore.TextBase pTextProps, ref System.Drawing.SizeF TextDimensions, ref Xceed.Chart.GraphicsCore.Vector vecProjectedOrigin )
      {
         GLRectangle2D pRectangle2D = null;
         System.Drawing.SizeF sz2DTextOffset = default(System.Drawing.SizeF);

         Xceed.Chart.GraphicsCore.Vector vecProjectedOffset = default(Xceed.Chart.GraphicsCore.Vector);
         // Each dimension is cut to an integer and an odd value is raised to the next even one: a
         // width of 41.3 gives 41 / 2 + 41 % 2 = 21, then 42, while 40.7 gives 40.
         Xceed.Chart.GraphicsCore.Vector vecDimensions2D    = default(Xceed.Chart.GraphicsCore.Vector);

         // Gets the device's 2D Rectangle
         pRectangle2D = m_pDevice.Rectangle2D;

         // Let's resize the text's Dimensions
         vecDimensions2D.x = ( ( (int) (TextDimensions.Width)  / 2 + (int) (TextDimensions.Width ) % 2) * 2);
         vecDimensions2D.y = ( ( (int) (TextDimensions.Height) / 2 + (int) (TextDimensions.Height) % 2) * 2);

         // Gets the offset
         sz2DTextOffset = pTextProps.GetBackplaneOffset( ref TextDimensions );
         vecProjectedOffset = vecProjectedOrigin;
         vecProjectedOffset.x += sz2DTextOffset.Width;
         vecProjectedOffset.y += sz2DTextOffset.Height;

         // Sets the Rectangle's Center WITHOUT the OFFSET!
         pRectangle2D.Center = vecProjectedOrigin;

         // Sets the Rectangle's Dimensions
         pRectangle2D.Dimensions = vecDimensions2D;

         // Renders the Rectangle
         pRectangle2D.Render();

      }
    
      /// <summary>
      /// Builds or reuses a texture holding the text drawn by GDI, then draws it at the origin plus
      /// the backplane offset. On a cache miss, the GDI surface is prepared at the image size, the
      /// text is positioned and drawn, and the result is exported and stored under the key.
      /// </summary>
      protected void RenderFromTexture( Xceed.Chart.GraphicsCore.TextBase pTextProps, ref Xceed.Chart.GraphicsCore.Vector vecProjectedOrigin, ref
                                        System.Drawing.SizeF textDimensions, string psToDraw )
      {
         System.Drawing.PointF ptTextLocationInImage = default(System.Drawing.PointF);

         GLTexture pGLTexture = null;

         System.Drawing.SizeF sz2DTextOffset;
         GLGraphicsDeviceGDIToTexture pGLGraphicDeviceGDIToTexture = null;

         Xceed.Chart.Graphics2D.Shapes.TextDrawer pTextDrawer = null;

         byte pRotateFlag = 0;
         System.Drawing.Size szImageSizeInPixels = default(System.Drawing.Size);
         System.Drawing.SizeF szImageSize        = default(System.Drawing.SizeF);

         string sSlowKey = null;

         Xceed.Chart.Utilities.KeyCreator pSlowKey = new Xceed.Chart.Utilities.KeyCreator(0);

         Xceed.Chart.Graphics2D.GraphicsDeviceGDI pGraphicsDeviceGDI = null;

         // Gets the device pointer
         GLDevice pDevice = m_pDevice;

         // Gets the device's GDI Wrapper
         pGLGraphicDeviceGDIToTexture = pDevice.GraphicsDeviceGDIToTexture;
         pGraphicsDeviceGDI = pGLGraphicDeviceGDIToTexture.m_pGraphicsDeviceGDI;
         pTextDrawer = pGraphicsDeviceGDI.TextDrawer;

         // Gets the dimensions in pixels of our final image
         szImageSize = pTextProps.m_Shadow.GetBufferSize( textDimensions, 10 );
         // Rounds to the nearest pixel by adding 0.5 and truncating: 63.4 gives 63 and 63.5 gives
         // 64.
         szImageSizeInPixels = new System.Drawing.Size( (int) ( szImageSize.Width  + 0.5 ), (int) ( szImageSize.Height + 0.5 ) );

         // We need a slow key
         pSlowKey.AddString( psToDraw );
         pSlowKey.AddKey( pTextProps.GetKey() );
         // The key joins the string with the properties' key, so the same words with different
         // properties get separate textures.
         sSlowKey = pSlowKey.GetKeyString();

         // We want to know if the string was already constructed and cached
         pGLTexture = (GLTexture) pDevice.m_pCachedTextureCollection.GetObjectFromSlowKey( sSlowKey );

         if( pGLTexture == null )
         {
            pGLGraphicDeviceGDIToTexture.PrepareToRender( szImageSizeInPixels );
         
            // The alignment anchor is moved by half the slack between the image and the text. For
            // example, a 60-pixel image holding 40-pixel text with Near alignment puts X at 0 + 10
            // = 10, and with Center alignment at 20 + 10 = 30.
            ptTextLocationInImage = GetTextLocationInTexture( pTextProps, ref textDimensions );

            pTextDrawer.m_Position = ptTextLocationInImage;
            pTextDrawer.m_Position.X += ( ( (float) szImageSizeInPixels.Width ) - textDimensions.Width ) / 2;
            pTextDrawer.m_Position.Y += ( ( (float) szImageSizeInPixels.Height ) - textDimensions.Height ) / 2;
            pTextDrawer.Render();


            pGLTexture = pGLGraphicDeviceGDIToTexture.ExportToTexture();
         
            // Later calls with the same key skip the GDI drawing and reuse this texture.
            pDevice.m_pCachedTextureCollection.AddObject( sSlowKey, pGLTexture );
         }
   
         // Offset this position
         sz2DTextOffset = pTextProps.GetBackplaneOffset( ref textDimensions );
         vecProjectedOrigin.x += sz2DTextOffset.Width;
         vecProjectedOrigin.y += sz2DTextOffset.Height;
      
         // Take orientation into account
         if (pTextProps.m_fOrientation != 0) 
            pRotateFlag = 1;
         // Any nonzero orientation sets the flag, including 360, which PrepareGLDevice treats as
         // no rotation.
         pGLGraphicDeviceGDIToTexture.Render( ref vecProjectedOrigin , pGLTexture, pRotateFlag != 0 );
      }

      /// <summary>
      /// Returns the alignment anchor inside the text box: Near gives 0, Center gives half and Far
      /// gives the full size. For example, 40x10 text with Center and Far gives (20, 10). An
      /// alignment outside these three leaves that coordinate at 0.
      /// </summary>
      protected System.Drawing.PointF GetTextLocationInTexture( Xceed.Chart.GraphicsCore.TextBase pTextProps, ref System.Drawing.SizeF szTextDimensions )
      {
         System.Drawing.PointF ptTextLocation = default(System.Drawing.PointF);
         switch( pTextProps.m_StringFormat.Alignment )
         {
            case System.Drawing.StringAlignment.Near: {
               ptTextLocation.X = 0;
            } break;
            case System.Drawing.StringAlignment.Center: {
               ptTextLocation.X = (float) (szTextDimensions.Width / 2);
            } break;
            case System.Drawing.StringAlignment.Far: {
               ptTextLocation.X = szTextDimensions.Width;
            } break;
         }

         switch( pTextProps.m_StringFormat.LineAlignment )
         {
            case System.Drawing.StringAlignment.Near: {
               ptTextLocation.Y = 0;
            } break;
            case System.Drawing.StringAlignment.Center: {
               ptTextLocation.Y = (float) (szTextDimensions.Height/2);
            } break;
            case System.Drawing.StringAlignment.Far: {
               ptTextLocation.Y = szTextDimensions.Height;
            } break;
         }

         return ptTextLocation;
      }
   }
}

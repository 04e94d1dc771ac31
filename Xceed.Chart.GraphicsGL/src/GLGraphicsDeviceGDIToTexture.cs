/*
 * Renders 2D content with GDI+ into an off-screen 32-bit ARGB bitmap, turns that bitmap into an
 * OpenGL texture, and draws such a texture as a white, textured 2D rectangle. PrepareToRender must
 * run before any drawing: it replaces the bitmap and its Graphics, rebinds them to the GDI device
 * held in m_pGraphicsDeviceGDI, and clears everything to transparent. Callers then draw through
 * that device, call ExportToTexture to copy the bitmap region of the stored size into a new
 * GLTexture, and pass that texture to Render with a center point. Dispose frees the bitmap and
 * Graphics but keeps the GDI device and mapper, so PrepareToRender can rebuild them later.
 */
using System.Runtime.InteropServices;

using System.Drawing;
using System.Drawing.Imaging;

using Xceed.Chart.GraphicsCore;
using Xceed.Chart.Graphics2D;

namespace Xceed.Chart.GraphicsGL
{
    public class GLGraphicsDeviceGDIToTexture : SharedObject
    {
        // --- GraphicsDeviceGDIToTexture ------------------------------------------------ 
        public GLGraphicsDeviceGDIToTexture( GLDevice pDevice )
        {
            m_pDevice = pDevice;

            m_pGraphicsDeviceGDI = new GraphicsDeviceGDI();
            m_pGraphicsDeviceGDI.InitPrimitives();

            m_pTextureMapper = new FillEffectMapping();

            // precreate the bitmaps
            Size size = new Size( 1, 1 );

            // Preparing a 1×1 bitmap here gives the GDI device a Graphics target before the first
            // sized PrepareToRender call.
            PrepareToRender( size );
        }

        // --- PrepareToRender -----------------------------------------------------
        public void PrepareToRender(
            Size szBitmapSize
            )
        {
            // The GDI device and texture mapper are rebuilt only when the public device field has
            // been set to null; otherwise the existing device is reused and just rebound to the
            // new Graphics below.
            if ( m_pGraphicsDeviceGDI == null )
            {
                m_pGraphicsDeviceGDI = new GraphicsDeviceGDI();
                m_pGraphicsDeviceGDI.InitPrimitives();
                m_pTextureMapper = new FillEffectMapping();
            }

            if ( m_pGraphics != null )
            {
                // The Graphics is disposed before the bitmap it was created from.
                m_pGraphics.Dispose();
                m_pGraphics = null;
            }

            if ( m_pBitmap != null )
            {
                m_pBitmap.Dispose();
                m_pBitmap = null;
            }

            // After the disposal above, this branch runs on every call, so each call allocates a
            // bitmap of exactly the requested size, e.g. 128×64.
            if ( m_pBitmap == null )
            {
                m_pBitmap = new BitmapFunctions( szBitmapSize, PixelFormat.Format32bppArgb );
                m_pGraphics = System.Drawing.Graphics.FromImage( m_pBitmap.Bitmap );
                m_pGraphicsDeviceGDI.SetGraphics( m_pGraphics );
            }

            // ExportToTexture later copies a region of this size, so it must match the bitmap
            // created just above.
            m_Dimensions = szBitmapSize;
            System.Drawing.Color backColor = Color.Transparent;
            // Transparent has zero alpha, so only what is drawn afterwards shows up in the
            // exported texture.
            m_pGraphics.Clear( backColor );
        }

        // --- Render ---------------------------------------------------------------
        public void Render( ref Vector vecCenter, GLTexture pTexture, [ MarshalAs( UnmanagedType.U1 ) ]bool bNearestFilter )
        {
            // Draws the texture as a flat 2D rectangle whose size is the texture's original width
            // and height, centered on vecCenter; 2D polygon mode is switched on only for this one
            // rectangle.
            GLRectangle2D pRect = null;
            Vector vecDimension;

            // White at full alpha, so whatever current colour the device combines with the texture
            // does not tint it.
            m_pDevice.SetColorNF( 1, 1, 1, 1 );

            m_pDevice.SetTextureNF( pTexture, m_pTextureMapper, bNearestFilter );
            m_pDevice.Activate2DPolygons( true );
            pRect = m_pDevice.Rectangle2D;

            // The z size is 0 because the rectangle is flat.
            vecDimension = new Vector( pTexture.OriginalWidth, 
                                       pTexture.OriginalHeight, 
                                       0 );

            pRect.Dimensions = vecDimension;
            pRect.Center = vecCenter;

            pRect.Render();

            // Must pair with Activate2DPolygons above so the device leaves 2D polygon mode once
            // the rectangle is drawn.
            m_pDevice.Deactivate2DPolygons();
        }

        // --- ExportToTexture -----------------------------------------------------
        public GLTexture ExportToTexture()
        {
            // Creates a new texture on every call from the region 0,0 to the stored dimensions; it
            // is returned and not kept by this class.
            GLTexture pTexture = null;
            System.Drawing.Rectangle importRect = new System.Drawing.Rectangle( 0, 0, 
                m_Dimensions.Width, m_Dimensions.Height );
            pTexture = new GLTexture( m_pDevice );
            System.Drawing.Color color = System.Drawing.Color.Transparent;
            pTexture.CreateFromBitmap( m_pBitmap.Bitmap, ref importRect, true, color );

            return pTexture;
        }

        // --- Dispose --------------------------------------------------------------
        public override void Dispose()
        {
            // Only the Graphics and bitmap are released, in the same order as in PrepareToRender;
            // the GDI device and mapper remain, so PrepareToRender can be called again afterwards.
            if ( m_pGraphics != null )
            {
                m_pGraphics.Dispose();
                m_pGraphics = null;
            }

            if ( m_pBitmap != null )
            {
                m_pBitmap.Dispose();
                m_pBitmap = null;
            }
        }

        // --- members -------------------------------------------------------------
        public GraphicsDeviceGDI m_pGraphicsDeviceGDI;
        /// <summary>
        /// Size of the current bitmap, set by PrepareToRender and read by ExportToTexture.
        /// </summary>
        protected Size m_Dimensions;
        protected Graphics m_pGraphics;
        protected BitmapFunctions m_pBitmap;
        protected Material m_Material;
        /// <summary>
        /// Mapping passed to the device each time Render binds a texture.
        /// </summary>
        protected FillEffectMapping m_pTextureMapper;
        protected GLDevice m_pDevice;
        protected static int c_nTextSizeX = 256;
        protected static int c_nTextSizeY = 256;
    }
}

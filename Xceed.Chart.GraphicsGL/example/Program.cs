// The GL library's example: it does the chart engine's part, a GLDevice whose OnRender draws a scene the
// way GLPreviewScene does, and no more. It writes gl-scene.png and gl-scene-gray.png (rendered in tiles),
// prints which objects lie under two pixels, then shows the scene live in a window surface on a form.
// Usage: GLExample [seconds the window stays open; it stays until closed if none]
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Windows.Forms;
using Xceed.Chart.GraphicsCore;
using Xceed.Chart.GraphicsGL;

namespace GLExample
{
	// an object of the scene, as the image map hands it back
	class SceneObject : IObjectEventSink
	{
		public readonly string Name;
		public SceneObject( string sName ) { Name = sName; }
		public override string ToString() { return Name; }
	}

	class ExampleScene : GLDevice
	{
		public readonly SceneObject[] Objects = { new SceneObject( "background" ), new SceneObject( "bars" ), new SceneObject( "cone" ),
			new SceneObject( "sphere" ), new SceneObject( "pie" ), new SceneObject( "line" ) };

		readonly Background m_Background = new Background
		{
			m_FillEffect = new FillEffectBase( Color.LightSteelBlue ) { m_nType = FillEffectType.Gradient, m_EndColor = Color.White },
			m_Frame = new StandardFrameBase { m_nOuterStyle = FrameBevelStyle.Raised, m_nBevelWidth = 4 }
		};
		readonly ViewBase m_View = new ViewBase { m_fElevation = 20, m_fRotation = -30 };
		readonly LightModel m_LightModel = new LightModel();
		readonly LinePropertiesBase m_Border = new LinePropertiesBase( Color.Black, 1 );
		readonly TextBase m_Label = new TextBase { m_Font = new Font( FontFamily.GenericSansSerif, 14f, FontStyle.Bold ) };

		public ExampleScene()
		{
			m_LightModel.m_Lights.Add( new LightSource { m_vPosition = new Vector( 1, 1, 1 ) } );
		}

		public override void OnRender()
		{
			// background and frame
			Camera.Activate( null, false, false );
			SetEventSinkBackground( Objects[ 0 ] );
			m_Background.Render( this );

			// the scene's box, the view and the lights
			Camera.m_vecSceneOffset = new Vector( 0, 0, 0 );
			Camera.m_vecSceneDimensions = new Vector( 110, 60, 40 );
			Camera.Activate( m_View, false, true );
			Camera.StoreProjection();
			ActivateLightModel( m_LightModel );

			ActivatePolygonRendering();
			RenderObjects( false );
			DeactivatePolygonRendering();

			ActivateLineRendering();
			RenderObjects( true );
			DeactivateLineRendering();

			// the label and the frame's foreground
			Activate2DRendering();
			Camera.Activate( null, false, false );
			Size size = m_RenderSurface.SurfaceDimensions;
			TextRenderer.Render( m_Label, new PointF( size.Width / 2f, 24 ), 0, "GL device on Mesa" );
			m_Background.RenderFrameForeground( this );
			Deactivate2DRendering();
		}

		// the solids' fill (bBorder false) or their edges, the line and the points (bBorder true)
		void RenderObjects( bool bBorder )
		{
			SetEventSink( Objects[ 1 ], 0 );
			for( int i = 0; i < 3; i++ )
			{
				Bar.Center = new Vector( -50 + 10 * i, -30 + 5 * ( i + 1 ), 0 );
				Bar.Dimensions = new Vector( 8, 10 * ( i + 1 ), 8 );
				Draw( Bar, Color.FromArgb( 220, 40 + 80 * i, 40 ), bBorder );
			}

			SetEventSink( Objects[ 2 ], 0 );
			Cone.Center = new Vector( -5, -15, 0 );
			Cone.Dimensions = new Vector( 14, 30, 14 );
			Draw( Cone, Color.LimeGreen, bBorder );

			SetEventSink( Objects[ 3 ], 0 );
			Sphere.Center = new Vector( 20, -15, 0 );
			Sphere.Dimensions = new Vector( 16, 16, 16 );
			if( !bBorder )
				Draw( Sphere, Color.RoyalBlue, false );

			SetEventSink( Objects[ 4 ], 0 );
			Pie.Center = new Vector( 45, -20, 0 );
			Pie.m_fRadius = 10;
			Pie.m_fDepth = 5;
			Pie.SetAngles( 0, (float)( 1.5 * Math.PI ) );
			if( !bBorder )
			{
				ActivateFillEffect( new FillEffectBase( Color.Orange ) );
				Pie.Render();
				return;
			}

			SetEventSink( Objects[ 5 ], 0 );
			ActivateLineProperties( new LinePropertiesBase( Color.DarkRed, 2 ) );
			for( int i = 0; i <= 10; i++ )
				LineStrip.AddPoint( -50 + 10 * i, 20 + 6 * (float)Math.Sin( i ), 0 );
			LineStrip.RenderBorder();

			ActivateLineProperties( new LinePropertiesBase( Color.Black, 1 ) );
			Point.PointSize = 6;
			for( int i = 0; i <= 10; i++ )
			{
				Point.v = new Vector( -50 + 10 * i, 20 + 6 * (float)Math.Sin( i ), 0 );
				Point.RenderBorder();
			}
		}

		void Draw( GLAxisParallelPrimitive pPrimitive, Color color, bool bBorder )
		{
			if( bBorder )
			{
				ActivateLineProperties( m_Border );
				pPrimitive.RenderBorder();
			}
			else
			{
				ActivateFillEffect( new FillEffectBase( color ) );
				ActivateOffsetNF( m_Border );
				pPrimitive.Render();
			}
		}
	}

	static class Program
	{
		// the object whose colour key the event-sink rendering (the one UpdateImageMap makes) leaves at the pixel
		static SceneObject Pick( ExampleScene scene, Size size, Point pt )
		{
			GLImageMap map = (GLImageMap)scene.m_ImageMap;
			UNandIDToObject drawn = map.GetUNandIDToObjectSinkMap();
			Color c;
			using( Bitmap keys = new Bitmap( size.Width, size.Height, PixelFormat.Format24bppRgb ) )
			{
				scene.m_nRenderMode = DeviceRenderMode.RenderMode_EVENT_SINK;
				scene.RenderToBitmap( keys );
				scene.m_nRenderMode = DeviceRenderMode.RenderMode_RENDER;
				c = keys.GetPixel( pt.X, pt.Y );
			}
			uint nKey = (uint)( c.B << 16 | c.G << 8 | c.R );
			foreach( SceneObject o in scene.Objects )
				if( drawn.ContainsValue( o ) && map.AddEventSink( o, o == scene.Objects[ 0 ] ? int.MaxValue : 0 ) == nKey )
					return o;
			return null;
		}

		[STAThread]
		static void Main( string[] args )
		{
			using( ExampleScene scene = new ExampleScene() )
			{
				// 1. to PNG files, larger than the tile size so the tiles are rendered one by one
				Size size = new Size( 640, 400 );
				scene.MaxBitmapWidth = 256;
				scene.MaxBitmapHeight = 256;
				using( Bitmap bmp = new Bitmap( size.Width, size.Height, PixelFormat.Format24bppRgb ) )
				{
					scene.RenderToBitmap( bmp );
					bmp.Save( "gl-scene.png", ImageFormat.Png );
					scene.RenderToGrayBitmap( bmp );
					bmp.Save( "gl-scene-gray.png", ImageFormat.Png );
				}
				Console.WriteLine( "wrote gl-scene.png and gl-scene-gray.png (640 x 400, tiles of 256 x 256)" );

				// 2. pick: the image map tells which object lies under a pixel
				scene.CreateImageMap();
				scene.UpdateImageMap( size );
				foreach( Point pt in new[] { new Point( 297, 290 ), new Point( 600, 60 ) } )
					Console.WriteLine( "under pixel {0}: {1}", pt, Pick( scene, size, pt ) );

				// 3. live in a window surface, repainted when the form is resized
				Form form = new Form { Text = "Xceed.Chart.GraphicsGL example", ClientSize = size };
				Panel panel = new Panel { Dock = DockStyle.Fill };
				form.Controls.Add( panel );
				form.Shown += delegate
				{
					scene.Init( false, panel, panel.ClientSize, 32, false );
					scene.m_RenderSurface.Refresh();
				};
				if( args.Length > 0 )
				{
					Timer timer = new Timer { Interval = (int)( double.Parse( args[ 0 ] ) * 1000 ) };
					timer.Tick += delegate { form.Close(); };
					timer.Start();
				}
				Application.Run( form );
			}
		}
	}
}

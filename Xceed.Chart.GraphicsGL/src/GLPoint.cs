/*
 * Draws single points with immediate-mode GL. RenderBorder emits one point at v using the stored
 * size, while BeginPoints and EndPoints bracket a batch of vertices that the caller issues between
 * them. Both starting paths first re-enable colour and depth when the device draws lines in two
 * stages.
 */
using System.ComponentModel;
using Xceed.Chart.Utilities;
using Xceed.Chart.GraphicsCore;

namespace Xceed.Chart.GraphicsGL
{
	/// <summary>
	/// The GLPoint class represents a primitive point that is rendered as a pixel.
	/// </summary>
	/// <category>Primitive</category>
	public class GLPoint : GLPrimitive
	{
		public Vector v;
		protected float m_fPointSize;

		public GLPoint()
		{
			m_fPointSize = 1;
		}

		[EditorBrowsable( EditorBrowsableState.Never )]
		public override void RenderBorder()
		{
			GL.glPointSize( m_fPointSize );

			if( m_pDevice.m_bRenderLinesOnTwoStages )
			{
				GLPrimitive.EnableColorAndDepth();
			}

			GL.glBegin( GL.GL_POINTS );
			GL.glVertex3f( v.x, v.y, v.z );
			GL.glEnd();

		}

		public float PointSize
		{
			get
			{
				return m_fPointSize;
			}
			set
			{
				m_fPointSize = value;
			}
		}

		/// <summary>
		/// Sets the GL point size from the argument, not from PointSize, and leaves a glBegin open
		/// until EndPoints is called.
		/// </summary>
		public void BeginPoints( float fPointSize )
		{
			GL.glPointSize( fPointSize );

			if( m_pDevice.m_bRenderLinesOnTwoStages )
			{
				GLPrimitive.EnableColorAndDepth();
			}

			GL.glBegin( GL.GL_POINTS );
		}

		public void EndPoints()
		{
			GL.glEnd();
		}

	}
}

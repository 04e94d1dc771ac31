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

			return;
		}

		[EditorBrowsable( EditorBrowsableState.Never )]
		public override void RenderBorder()
		{
			Module1.glPointSize( m_fPointSize );

			if( m_pDevice.m_bRenderLinesOnTwoStages == true )
			{
				GLPrimitive.EnableColorAndDepth();
			}

			Module1.glBegin( (uint)GLConstants.GL_POINTS );
			Module1.glVertex3f( v.x, v.y, v.z );
			Module1.glEnd();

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

		public void BeginPoints( float fPointSize )
		{
			Module1.glPointSize( fPointSize );

			if( m_pDevice.m_bRenderLinesOnTwoStages == true )
			{
				GLPrimitive.EnableColorAndDepth();
			}

			Module1.glBegin( (uint)GLConstants.GL_POINTS );
		}

		public void EndPoints()
		{
			Module1.glEnd();
		}

	}
}

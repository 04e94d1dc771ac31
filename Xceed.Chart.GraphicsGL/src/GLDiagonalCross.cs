/*
 * Declares GLDiagonalCross, an axis-parallel primitive with an empty constructor.
 */
namespace Xceed.Chart.GraphicsGL
{
	public partial class GLDiagonalCross : GLAxisParallelPrimitive
	{
		#region .PUBLIC
		public GLDiagonalCross()
		{
		}
		#endregion
	}
}

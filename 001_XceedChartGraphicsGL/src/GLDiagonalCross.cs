namespace Xceed.Chart.GraphicsGL
{
	public class GLDiagonalCross : GLAxisParallelPrimitive
	{
		#region .PUBLIC
		public GLDiagonalCross()
		{
		}
		#endregion
	}
}

/*
 * Holds per-glyph metrics; MeasureString and GetLineOrigin sum the rounded m_fWidth values.
 */
namespace Xceed.Chart.GraphicsGL
{
	internal class GLCharacterInfo
	{
		public float m_fWidth;
		public float m_fHeight;
	}

  internal class GL2DCharacterInfo : GLCharacterInfo
  {
    public float m_fCharacterWidth;
    public float m_fXBegin;
    public float m_fYBegin;
    public float m_fXEnd;
    public float m_fYEnd;
  }
}

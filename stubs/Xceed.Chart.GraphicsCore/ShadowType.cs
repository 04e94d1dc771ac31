// Stand-in for the chart engine's Xceed.Chart.GraphicsCore namespace (see README.md): shared by the
// chart control stand-in and the GL library.
namespace Xceed.Chart.GraphicsCore
{
    public enum ShadowType { None, Solid, Blur }
}

// Stand-in for the chart control library (see README.md): the enums the program names.
namespace Xceed.Chart.GraphicsCore
{
    public enum RenderDevice { GDI }

    /// <summary>Manual places the plot area by Chart.Margins; the other modes fit it around the axis labels.</summary>
    public enum MarginMode { Auto, Manual, SetByWidth, FillChart }

    public enum LinePattern { Solid, Dot }
}

namespace Xceed.Chart.Utilities
{
    /// <summary>Default: general text; DateTime: the value as an OLE Automation date; Custom: ValueFormatting.CustomFormat.</summary>
    public enum ValueFormat { Default, DateTime, Custom }
}

namespace Xceed.Chart.Core
{
    public enum StandardAxis { PrimaryY, PrimaryX, Depth }

    public enum AxisScaleMode { Numeric, DateTime }

    public enum ChartWallType { Floor, Left }

    public enum SeriesType { Line }

    public enum SeriesLegendMode { None, SeriesLogic }

    public enum PointStyle { Circle, SquareFrame }

    public enum DataLabelsMode { None, SeriesValues }

    public enum SeriesTooltipMode { None, Default }
}

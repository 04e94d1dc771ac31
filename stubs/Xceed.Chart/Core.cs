// Stand-in for the chart control library (see README.md): the Xceed.Chart.Core types the program
// calls. Plain serializable classes whose parameterless constructors give a working default; the
// ChartControl draws them (ChartPainter.cs).
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Data;
using System.Drawing;
using System.Globalization;
using Xceed.Chart.GraphicsCore;
using Xceed.Chart.Utilities;

namespace Xceed.Chart.Core
{
    [Serializable]
    public class Settings
    {
        public RenderDevice RenderDevice { get; set; } = RenderDevice.GDI;
    }

    [Serializable]
    public class InteractivityOperationsCollection
    {
    }

    [Serializable]
    public class LegendCollection
    {
    }

    /// <summary>The charts of a control; a new collection holds one chart, so Charts[0] always exists.</summary>
    [Serializable]
    public class ChartCollection : Collection<Chart>
    {
        public ChartCollection()
        {
            Add(new Chart());
        }
    }

    [Serializable]
    public class Chart
    {
        private readonly Dictionary<StandardAxis, Axis> axes = new Dictionary<StandardAxis, Axis>();

        /// <summary>Width, Height and Depth are the chart's model size: marker sizes and tick lengths are in these units.</summary>
        public float Width { get; set; } = 100;
        public float Height { get; set; } = 100;
        public float Depth { get; set; } = 10;
        public MarginMode MarginMode { get; set; } = MarginMode.Auto;
        /// <summary>The plot area in percent of the control (x, y, width, height), used when MarginMode is Manual.</summary>
        public RectangleF Margins { get; set; } = new RectangleF(10, 10, 80, 80);
        public SeriesCollection Series { get; } = new SeriesCollection();

        public Axis Axis(StandardAxis axis)
        {
            Axis a;
            if (!axes.TryGetValue(axis, out a))
            {
                a = new Axis();
                axes[axis] = a;
            }
            return a;
        }
    }

    [Serializable]
    public class SeriesCollection : Collection<LineSeries>
    {
        public LineSeries Add(SeriesType type)
        {
            LineSeries series = new LineSeries();
            Add(series);
            return series;
        }
    }

    [Serializable]
    public class Axis
    {
        private readonly AxisScaleValue scale = new AxisScaleValue();
        private readonly List<ChartWallType> majorWalls = new List<ChartWallType>();

        public bool Visible { get; set; } = true;
        /// <summary>How the axis reads its values: numbers, or OLE Automation dates.</summary>
        public AxisScaleMode ScaleMode { get; set; } = AxisScaleMode.Numeric;
        /// <summary>NumericScale and DateTimeScale are the axis' one range, read as numbers or as dates by ScaleMode.</summary>
        public AxisScaleValue NumericScale { get { return scale; } }
        public AxisScaleValue DateTimeScale { get { return scale; } }
        public ValueFormatting ValueFormatting { get; } = new ValueFormatting();
        public LineProperties MajorGridLine { get; } = new LineProperties(Color.Silver);
        public float OuterTickLength { get; set; } = 2;
        public float MinorTickLength { get; set; } = 1;

        /// <summary>Records the walls that show the major grid lines. The stand-in draws the chart flat, on its back
        /// wall, where the floor and the left wall are the plot's bottom and left edges: the grid is drawn there
        /// whatever is recorded.</summary>
        public void SetMajorShowAtWall(ChartWallType wall, bool show)
        {
            majorWalls.Remove(wall);
            if (show) majorWalls.Add(wall);
        }

        internal string FormatValue(double value)
        {
            return ValueFormatting.FormatValue(value, ScaleMode == AxisScaleMode.DateTime);
        }
    }

    /// <summary>An axis range: with AutoMin/AutoMax the bound follows the data, else Min/Max.</summary>
    [Serializable]
    public class AxisScaleValue
    {
        public bool AutoMin { get; set; } = true;
        public bool AutoMax { get; set; } = true;
        public double Min { get; set; }
        public double Max { get; set; }
    }

    [Serializable]
    public class ValueFormatting
    {
        public ValueFormat Format { get; set; } = ValueFormat.Default;
        public string CustomFormat { get; set; } = "";
        public CultureInfo CultureInfo { get; set; } = CultureInfo.CurrentCulture;

        internal string FormatValue(double value, bool dateScale)
        {
            CultureInfo culture = CultureInfo ?? CultureInfo.CurrentCulture;
            bool asDate = dateScale || Format == ValueFormat.DateTime;
            string format = Format != ValueFormat.Default && !string.IsNullOrEmpty(CustomFormat) ? CustomFormat : "G";
            if (asDate)
            {
                if (value < -657434.0 || value > 2958465.99999999) return value.ToString(culture);
                return DateTime.FromOADate(value).ToString(format, culture);
            }
            return value.ToString(format, culture);
        }
    }

    [Serializable]
    public class LineProperties
    {
        public LineProperties()
            : this(Color.Black)
        {
        }

        public LineProperties(Color color)
        {
            Color = color;
        }

        public Color Color { get; set; }
        public int Width { get; set; } = 1;
        public LinePattern Pattern { get; set; } = LinePattern.Solid;
    }

    [Serializable]
    public class FillEffect
    {
        public Color Color { get; set; } = Color.White;

        public void SetSolidColor(Color color)
        {
            Color = color;
        }
    }

    /// <summary>A list of values; each added object is read as a double (DBNull or null leave a gap).</summary>
    [Serializable]
    public class DataSeries
    {
        private readonly List<double> values = new List<double>();

        public int Count { get { return values.Count; } }

        internal double this[int index] { get { return values[index]; } }

        public void Add(object value)
        {
            values.Add(value == null || value is DBNull ? double.NaN : Convert.ToDouble(value, CultureInfo.InvariantCulture));
        }

        public void Clear()
        {
            values.Clear();
        }

        /// <summary>Replaces the values by the given column of every row (the column name is matched as DataTable matches it).</summary>
        public void FillFromDataTable(DataTable table, string column)
        {
            DataColumn col = table.Columns[column];
            if (col == null) throw new ArgumentException("No column '" + column + "' in the table.", "column");
            values.Clear();
            foreach (DataRow row in table.Rows)
            {
                Add(row[col]);
            }
        }
    }

    [Serializable]
    public class SeriesLegend
    {
        public SeriesLegendMode Mode { get; set; } = SeriesLegendMode.None;
    }

    [Serializable]
    public class Markers
    {
        public bool Visible { get; set; } = true;
        public PointStyle Style { get; set; } = PointStyle.Circle;
        public float Width { get; set; } = 2;
        public float Height { get; set; } = 2;
        public bool AutoDepth { get; set; }
        public LineProperties Border { get; } = new LineProperties(Color.Black);
        public FillEffect FillEffect { get; } = new FillEffect();
    }

    [Serializable]
    public class Backplane
    {
        public Xceed.Chart.Standard.StandardFrame StandardFrame { get; } = new Xceed.Chart.Standard.StandardFrame();
    }

    [Serializable]
    public class TextProperties
    {
        public Backplane Backplane { get; } = new Backplane();
    }

    [Serializable]
    public class DataLabels
    {
        public DataLabelsMode Mode { get; set; } = DataLabelsMode.None;
        public TextProperties Text { get; } = new TextProperties();
    }

    [Serializable]
    public class SeriesInteractivity
    {
        public SeriesTooltipMode TooltipMode { get; set; } = SeriesTooltipMode.None;
    }

    [Serializable]
    public class Shadow
    {
        public ShadowType Type { get; set; } = ShadowType.None;
        public PointF Offset { get; set; } = new PointF(2, 2);
        /// <summary>Width in pixels over which a Blur shadow fades out.</summary>
        public int FadeArea { get; set; } = 2;
        public Color Color { get; set; } = Color.Gray;
    }

    /// <summary>A line through the values; X is XValues[i] when UseXValues is set, else the index i.</summary>
    [Serializable]
    public class LineSeries
    {
        public string Name { get; set; } = "";
        public DataSeries Values { get; } = new DataSeries();
        public DataSeries XValues { get; } = new DataSeries();
        public bool UseXValues { get; set; }
        /// <summary>When true an automatic axis range is widened by half a marker so edge markers stay inside.</summary>
        public bool InflateMargins { get; set; } = true;
        public LineProperties LineBorder { get; } = new LineProperties(Color.Black);
        /// <summary>The fill of the line's 3D ribbon; the flat drawing uses LineBorder only.</summary>
        public FillEffect LineFillEffect { get; } = new FillEffect();
        public Markers Markers { get; } = new Markers();
        public SeriesLegend Legend { get; } = new SeriesLegend();
        public DataLabels DataLabels { get; } = new DataLabels();
        public SeriesInteractivity Interactivity { get; } = new SeriesInteractivity();
        public Shadow Shadow { get; } = new Shadow();

        internal double XAt(int index)
        {
            return UseXValues && index < XValues.Count ? XValues[index] : index;
        }
    }
}

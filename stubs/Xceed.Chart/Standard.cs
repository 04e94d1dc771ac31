// Stand-in for the chart control library (see README.md): the Xceed.Chart.Standard types the program
// names. The control's designer assigns the first three from resources; they hold no settings here.
using System;
using Xceed.Chart.Core;

namespace Xceed.Chart.Standard
{
    [Serializable]
    public class Background
    {
    }

    [Serializable]
    public class ChartLabelCollection
    {
    }

    [Serializable]
    public class WatermarkCollection
    {
    }

    /// <summary>The frame drawn around a data label.</summary>
    [Serializable]
    public class StandardFrame
    {
        public LineProperties Border { get; } = new LineProperties(System.Drawing.Color.Black);
    }
}

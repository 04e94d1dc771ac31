/*
 * Checks how gauge pointers and chart axes follow each other in the live graph control and in
 * formMain's trend tab. Graph builds a ucDisplayGraph from readings one second apart, starting at
 * T0. Drag sets a pointer's value and then calls the gauge's event delegate itself, so the owner's
 * handlers run as if the pointer had been dragged. The default event stands for moving a pointer
 * and PointerChanged for letting it go, which on the trend tab reloads the points.
 */
using System;
using System.Reflection;
using System.Windows.Forms;
using DevComponents.AdvTree;
using DevComponents.Instrumentation;
using Seltenor.DB;
using Xceed.Chart;
using Xceed.Chart.Core;
using Xunit;
using static Seltenor.Tests.TestHelpers;

namespace Seltenor.Tests
{
    /// <summary>
    /// The gauges that choose what the charts show: the live graph (ucDisplayGraph) and the trend
    /// tab. A drag moves the pointer and raises the gauge's own event, as the gauge does.
    /// </summary>
    [Collection("Program")]
    public class GaugeChartTests
    {
        private const BindingFlags Hidden = BindingFlags.Instance | BindingFlags.NonPublic;
        /// <summary>
        /// A fixed time with milliseconds, so the X axis limits can be compared exactly with the
        /// OADate values of T0 plus whole seconds.
        /// </summary>
        private static readonly DateTime T0 = new DateTime(2026, 1, 2, 3, 4, 5, 250);

        private static GaugeScale Scale(object owner, string gauge)
        {
            return Field<GaugeControl>(owner, gauge).LinearScales[0];
        }

        private static Chart Plot(object owner, string chart)
        {
            return Field<ChartControl>(owner, chart).Charts[0];
        }

        /// <summary>
        /// Pointer 0 is the upper or end pointer and pointer 1 the lower or start one, as the
        /// assertions below use them. The event is read from its backing delegate field, so a gauge
        /// with no handler attached makes the call throw NullReferenceException.
        /// </summary>
        private static void Drag(object owner, string gauge, int pointer, double value, string evt = "PointerValueChanged")
        {
            GaugeControl control = Field<GaugeControl>(owner, gauge);
            GaugePointer moved = control.LinearScales[0].Pointers[pointer];
            moved.Value = value;
            Field<EventHandler<PointerChangedEventArgs>>(control, evt)(control, new PointerChangedEventArgs(moved));
        }

        private static ucDisplayGraph Graph(params double[] readings)
        {
            ucDisplayGraph graph = new ucDisplayGraph();
            for (int i = 0; i < readings.Length; i++)
            {
                graph.Add(new CurrentRecord { Temperature = readings[i], CreationDate = T0.AddSeconds(i) });
            }
            return graph;
        }

        [Fact]
        public void AddMovesTheGaugesAndTheLiveChartFollows()
        {
            using (ucDisplayGraph graph = Graph(25.5, 27, 24, 26))
            {
                GaugeScale b = Scale(graph, "gcReplayBottom"), r = Scale(graph, "gcReplayRight");
                // Four readings put the end pointer and the bottom scale's maximum at the count,
                // 4, and the start pointer at 0. The right gauge's pointers sit at the highest and
                // lowest readings, 27 and 24, and its limits and section match them.
                Assert.Equal(new[] { 4.0, 0, 4, 4, 4 }, new[] { b.Pointers[0].Value, b.Pointers[1].Value, b.MaxValue, b.MaxLimit, b.Sections[0].EndValue });
                Assert.Equal(new[] { 27.0, 24, 24, 24, 27, 27, 24, 27 }, new[] { r.Pointers[0].Value, r.Pointers[1].Value, r.MinValue, r.MinLimit, r.MaxValue, r.MaxLimit, r.Sections[0].StartValue, r.Sections[0].EndValue });
                Chart c = Plot(graph, "chartDisplay");
                AxisScaleValue x = c.Axis(StandardAxis.PrimaryX).DateTimeScale, y = c.Axis(StandardAxis.PrimaryY).NumericScale;
                // The X axis runs from the first reading's time to the last, T0 to T0 plus 3
                // seconds, and Y runs from 24 to 27. All four readings are in the series.
                Assert.Equal(new[] { T0.ToOADate(), T0.AddSeconds(3).ToOADate(), 24, 27, 4 }, new[] { x.Min, x.Max, y.Min, y.Max, c.Series[0].Values.Count });
            }
            // The first reading opens the band one degree above it.
            using (ucDisplayGraph graph = Graph(25.5))
            {
                Assert.Equal(26.5, Scale(graph, "gcReplayRight").Pointers[0].Value);
            }
            // A first reading of 0 seeds the band as any other does: later readings only widen it.
            using (ucDisplayGraph graph = Graph(0, 30, 20))
            {
                GaugeScale r = Scale(graph, "gcReplayRight");
                // The later 20 lies inside 0 to 30, so neither pointer moves for it.
                Assert.Equal(new[] { 30.0, 0 }, new[] { r.Pointers[0].Value, r.Pointers[1].Value });
            }
        }

        [Fact]
        public void DraggingTheLiveGaugesChoosesRowsAndBand()
        {
            using (ucDisplayGraph graph = Graph(500, 600, 700, 800, 900))
            {
                Chart c = Plot(graph, "chartDisplay");
                AxisScaleValue x = c.Axis(StandardAxis.PrimaryX).DateTimeScale, y = c.Axis(StandardAxis.PrimaryY).NumericScale;
                // A start of 2 among five readings shows rows 2 to 4: times T0 plus 2 and plus 4
                // seconds, three values.
                Drag(graph, "gcReplayBottom", 1, 2);
                Assert.Equal(new[] { T0.AddSeconds(2).ToOADate(), T0.AddSeconds(4).ToOADate(), 3 }, new[] { x.Min, x.Max, c.Series[0].Values.Count });
                // The start dragged past the end (5) stays one row below it.
                Drag(graph, "gcReplayBottom", 1, 6);
                Assert.Equal(new[] { 4, T0.AddSeconds(4).ToOADate(), 1 }, new[] { Scale(graph, "gcReplayBottom").Pointers[1].Value, x.Min, c.Series[0].Values.Count });
                // A start just below the end draws the row it lies in.
                Drag(graph, "gcReplayBottom", 1, 4.6);
                Assert.Equal(new[] { T0.AddSeconds(4).ToOADate(), 1 }, new[] { x.Min, c.Series[0].Values.Count });

                GaugeScale r = Scale(graph, "gcReplayRight");
                // The lower pointer goes to 650 first. The upper, dragged to 640 below it, is held
                // at 651, one above, and the Y axis follows the band from 650 to 651.
                Drag(graph, "gcReplayRight", 1, 650);
                Drag(graph, "gcReplayRight", 0, 640);
                Assert.Equal(new[] { 651.0, 650, 650, 651 }, new[] { r.Pointers[0].Value, r.Pointers[1].Value, y.Min, y.Max });

                // After Clean the next reading is the first row again and seeds the band.
                graph.Clean();
                graph.Add(new CurrentRecord { Temperature = 100, CreationDate = T0 });
                // The start pointer goes back to 0 and the end to 1, the band to 101 over 100, and
                // the series keeps one value.
                Assert.Equal(new[] { 0, 1, 101.0, 100, 1 }, new[] { Scale(graph, "gcReplayBottom").Pointers[1].Value, Scale(graph, "gcReplayBottom").Pointers[0].Value, r.Pointers[0].Value, r.Pointers[1].Value, c.Series[0].Values.Count });
            }
        }

        [Fact]
        public void TrendGaugesSetTheRangeAndReloadThePoints()
        {
            // The splash form is shared and made only when none exists yet.
            Program.fs = Program.fs ?? new FormSplash();
            formMain form = new formMain();
            try
            {
                form.Show();
                TrendCurvePointer trend = new TrendCurvePointer();
                foreach (double t in new[] { 500.0, 600, 700, 800 })
                {
                    trend.TrendCurveRecords.Add(new TrendCurveRecord { Temperature = t });
                }
                // The trend tree's NodeClick handler is invoked directly with a node whose DataKey
                // is the four-point curve from 500 to 800. Its band opens at 810 over 490, ten
                // outside the readings.
                typeof(formMain).GetMethod("atTrendTime_NodeClick", Hidden).Invoke(form, new object[] { null, new TreeNodeMouseEventArgs(new Node { DataKey = trend }, MouseButtons.Left, 1, 0, 0) });
                Chart c = Plot(form, "chartTrendGraph");
                AxisScaleValue x = c.Axis(StandardAxis.PrimaryX).NumericScale, y = c.Axis(StandardAxis.PrimaryY).NumericScale;
                GaugeScale b = Scale(form, "gcTrendBottom"), r = Scale(form, "gcTrendRight");
                Assert.Equal(new[] { 810.0, 490 }, new[] { r.Pointers[0].Value, r.Pointers[1].Value });

                // The upper pointer dragged below the lower (600) stays 5 above it.
                Drag(form, "gcTrendRight", 1, 600);
                Drag(form, "gcTrendRight", 0, 595);
                Assert.Equal(new[] { 600.0, 605 }, new[] { y.Min, r.Pointers[0].Value });

                // While a pointer is being dragged, the X axis follows the bottom pointers, here 2
                // to 3.5.
                Drag(form, "gcTrendBottom", 1, 2);
                Drag(form, "gcTrendBottom", 0, 3.5);
                Assert.Equal(new[] { 2, 3.5 }, new[] { x.Min, x.Max });
                // Releasing reloads points 2..3 only; the X axis goes back to its fixed 0..360.
                Drag(form, "gcTrendBottom", 0, 3.5, "PointerChanged");
                // 590 and 710 are ten outside 600 and 700, the second and third readings, just as
                // 490 and 810 were around 500 and 800; the series holds those two.
                Assert.Equal(new[] { 0.0, 360, 590, 710, 2 }, new[] { x.Min, x.Max, y.Min, y.Max, c.Series[0].Values.Count });

                // OnDoubleClick is protected, so it is reached by reflection; on a four-point
                // curve it puts the pointers back at 4.5 and 1.
                typeof(Control).GetMethod("OnDoubleClick", Hidden).Invoke(Field<GaugeControl>(form, "gcTrendBottom"), new object[] { EventArgs.Empty });
                Assert.Equal(new[] { 4.5, 1 }, new[] { b.Pointers[0].Value, b.Pointers[1].Value });

                // A curve of no points draws nothing.
                typeof(formMain).GetMethod("atTrendTime_NodeClick", Hidden).Invoke(form, new object[] { null, new TreeNodeMouseEventArgs(new Node { DataKey = new TrendCurvePointer() }, MouseButtons.Left, 1, 0, 0) });
                Assert.Empty(c.Series);
            }
            finally
            {
                form.Dispose();
                Program.log.Close();
            }
        }
    }
}

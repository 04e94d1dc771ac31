// Stand-in for the chart control library (see README.md): draws a chart flat with GDI+: the plot
// area, the X and Y axes scaled to their ranges with ticks, labels and grid lines, then each line
// series with its shadow, markers, data labels and legend entry.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using Xceed.Chart.GraphicsCore;

namespace Xceed.Chart.Core
{
    internal static class ChartPainter
    {
        internal struct Tip
        {
            public PointF Location;
            public string Text;
        }

        private const float LabelGap = 3;

        internal static List<Tip> Paint(Graphics g, Rectangle bounds, Font font, Color foreColor, ChartCollection charts)
        {
            List<Tip> tips = new List<Tip>();
            g.SmoothingMode = SmoothingMode.AntiAlias;
            foreach (Chart chart in charts)
            {
                PaintChart(g, bounds, font, foreColor, chart, tips);
            }
            return tips;
        }

        private static void PaintChart(Graphics g, Rectangle bounds, Font font, Color foreColor, Chart chart, List<Tip> tips)
        {
            // Only the primary X and Y axes are read, and every series is drawn flat in 2D; the
            // chart's Depth and its walls play no part in this stub, unlike the library, which can
            // draw the chart in 3D.
            Axis xAxis = chart.Axis(StandardAxis.PrimaryX);
            Axis yAxis = chart.Axis(StandardAxis.PrimaryY);

            // Data extent of all series.
            double dxMin = double.MaxValue, dxMax = double.MinValue, dyMin = double.MaxValue, dyMax = double.MinValue;
            bool inflate = false;
            foreach (LineSeries s in chart.Series)
            {
                for (int i = 0; i < s.Values.Count; i++)
                {
                    double x = s.XAt(i), y = s.Values[i];
                    if (double.IsNaN(x) || double.IsNaN(y)) continue;
                    dxMin = Math.Min(dxMin, x); dxMax = Math.Max(dxMax, x);
                    dyMin = Math.Min(dyMin, y); dyMax = Math.Max(dyMax, y);
                }
                inflate |= s.InflateMargins && s.Markers.Visible;
            }
            double xMin, xMax, yMin, yMax;
            bool xOk = Range(xAxis.NumericScale, dxMin, dxMax, out xMin, out xMax);
            bool yOk = Range(yAxis.NumericScale, dyMin, dyMax, out yMin, out yMax);

            // Plot area.
            float fontHeight = font.GetHeight(g);
            RectangleF plot;
            if (chart.MarginMode == MarginMode.Manual)
            {
                RectangleF m = chart.Margins;
                plot = new RectangleF(bounds.X + bounds.Width * m.X / 100f, bounds.Y + bounds.Height * m.Y / 100f,
                    bounds.Width * m.Width / 100f, bounds.Height * m.Height / 100f);
            }
            else
            {
                float left = 8, bottom = 8, right = 8, top = fontHeight / 2 + 4;
                if (yAxis.Visible && yOk)
                {
                    float estimate = bounds.Height - top - fontHeight - 12;
                    foreach (double t in MajorTicks(yMin, yMax, yAxis.ScaleMode == AxisScaleMode.DateTime, estimate, fontHeight * 2))
                        left = Math.Max(left, g.MeasureString(yAxis.FormatValue(t), font).Width + 12);
                }
                if (xAxis.Visible && xOk)
                {
                    bottom = fontHeight + 12;
                    right = Math.Max(right, g.MeasureString(xAxis.FormatValue(xMax), font).Width / 2 + 2);
                }
                plot = RectangleF.FromLTRB(bounds.Left + left, bounds.Top + top, bounds.Right - right, bounds.Bottom - bottom);
            }
            if (plot.Width < 2 || plot.Height < 2) return;

            float unit = Math.Min(chart.Width > 0 ? plot.Width / chart.Width : 1, chart.Height > 0 ? plot.Height / chart.Height : 1);
            if (inflate)
            {
                // Half of the largest marker stays inside the plot for an automatic bound.
                float mw = 3, mh = 3;
                foreach (LineSeries s in chart.Series)
                {
                    mw = Math.Max(mw, s.Markers.Width * unit);
                    mh = Math.Max(mh, s.Markers.Height * unit);
                }
                Inflate(xAxis.NumericScale, ref xMin, ref xMax, mw / 2 / plot.Width);
                Inflate(yAxis.NumericScale, ref yMin, ref yMax, mh / 2 / plot.Height);
            }

            // The plot area is always filled white in this stub; neither the control's Background
            // nor any wall fill is applied.
            using (Brush plotBrush = new SolidBrush(Color.White))
                g.FillRectangle(plotBrush, plot);

            Func<double, float> px = x => Clamp(plot.Left + (float)((x - xMin) / (xMax - xMin)) * plot.Width);
            Func<double, float> py = y => Clamp(plot.Bottom - (float)((y - yMin) / (yMax - yMin)) * plot.Height);

            using (Brush textBrush = new SolidBrush(foreColor))
            using (Pen axisPen = new Pen(foreColor))
            {
                if (xAxis.Visible && xOk)
                {
                    bool dates = xAxis.ScaleMode == AxisScaleMode.DateTime;
                    float labelWidth = Math.Max(g.MeasureString(xAxis.FormatValue(xMin), font).Width, g.MeasureString(xAxis.FormatValue(xMax), font).Width);
                    List<double> ticks = MajorTicks(xMin, xMax, dates, plot.Width, labelWidth + 12);
                    float outer = Math.Max(2, xAxis.OuterTickLength * unit), minor = Math.Max(1, xAxis.MinorTickLength * unit);
                    using (Pen grid = GridPen(xAxis))
                    {
                        foreach (double t in ticks)
                        {
                            float x = px(t);
                            g.DrawLine(grid, x, plot.Top, x, plot.Bottom);
                            g.DrawLine(axisPen, x, plot.Bottom, x, plot.Bottom + outer);
                            string text = xAxis.FormatValue(t);
                            SizeF size = g.MeasureString(text, font);
                            float left = Math.Max(bounds.Left, Math.Min(bounds.Right - size.Width, x - size.Width / 2));
                            g.DrawString(text, font, textBrush, left, plot.Bottom + outer + LabelGap);
                        }
                    }
                    foreach (double t in MinorTicks(ticks, xMin, xMax))
                        g.DrawLine(axisPen, px(t), plot.Bottom, px(t), plot.Bottom + minor);
                }
                if (yAxis.Visible && yOk)
                {
                    bool dates = yAxis.ScaleMode == AxisScaleMode.DateTime;
                    List<double> ticks = MajorTicks(yMin, yMax, dates, plot.Height, fontHeight * 2);
                    float outer = Math.Max(2, yAxis.OuterTickLength * unit), minor = Math.Max(1, yAxis.MinorTickLength * unit);
                    using (Pen grid = GridPen(yAxis))
                    {
                        foreach (double t in ticks)
                        {
                            float y = py(t);
                            g.DrawLine(grid, plot.Left, y, plot.Right, y);
                            g.DrawLine(axisPen, plot.Left - outer, y, plot.Left, y);
                            string text = yAxis.FormatValue(t);
                            SizeF size = g.MeasureString(text, font);
                            g.DrawString(text, font, textBrush, plot.Left - outer - LabelGap - size.Width, y - size.Height / 2);
                        }
                    }
                    foreach (double t in MinorTicks(ticks, yMin, yMax))
                        g.DrawLine(axisPen, plot.Left - minor, py(t), plot.Left, py(t));
                }
                g.DrawRectangle(axisPen, plot.X, plot.Y, plot.Width, plot.Height);
            }
            if (!xOk || !yOk) return;

            // Data labels show the values to one decimal more than the Y axis' major step.
            List<double> yTicks = MajorTicks(yMin, yMax, false, plot.Height, font.GetHeight(g) * 2);
            int decimals = yTicks.Count > 1 ? Math.Max(0, Math.Min(15, 1 - (int)Math.Floor(Math.Log10(yTicks[1] - yTicks[0])))) : 2;
            List<RectangleF> labelRects = new List<RectangleF>();
            foreach (LineSeries s in chart.Series)
            {
                List<PointF> points = new List<PointF>();
                List<List<PointF>> runs = new List<List<PointF>>();
                List<PointF> run = null;
                List<double> yValues = new List<double>();
                for (int i = 0; i < s.Values.Count; i++)
                {
                    double x = s.XAt(i), y = s.Values[i];
                    if (double.IsNaN(x) || double.IsNaN(y)) { run = null; continue; }
                    PointF p = new PointF(px(x), py(y));
                    if (run == null) { run = new List<PointF>(); runs.Add(run); }
                    run.Add(p);
                    points.Add(p);
                    yValues.Add(y);
                    if (s.Interactivity.TooltipMode == SeriesTooltipMode.Default
                        && x >= Math.Min(xMin, xMax) && x <= Math.Max(xMin, xMax) && y >= Math.Min(yMin, yMax) && y <= Math.Max(yMin, yMax))
                        tips.Add(new Tip { Location = p, Text = (s.Name.Length > 0 ? s.Name + ": " : "") + xAxis.FormatValue(x) + "; " + yAxis.FormatValue(y) });
                }

                GraphicsState state = g.Save();
                g.SetClip(plot);
                float lineWidth = Math.Max(1, s.LineBorder.Width);
                if (s.Shadow.Type != ShadowType.None)
                    DrawShadow(g, runs, s.Shadow, lineWidth);
                using (Pen pen = new Pen(s.LineBorder.Color, lineWidth) { LineJoin = LineJoin.Round })
                    foreach (List<PointF> r in runs)
                        if (r.Count > 1) g.DrawLines(pen, r.ToArray());
                if (s.Markers.Visible)
                {
                    float w = Math.Max(3, s.Markers.Width * unit), h = Math.Max(3, s.Markers.Height * unit);
                    foreach (PointF p in points)
                        DrawMarker(g, s.Markers, new RectangleF(p.X - w / 2, p.Y - h / 2, w, h));
                }
                g.Restore(state);

                if (s.DataLabels.Mode == DataLabelsMode.SeriesValues)
                {
                    float markerHalf = s.Markers.Visible ? Math.Max(3, s.Markers.Height * unit) / 2 : 0;
                    using (Brush textBrush = new SolidBrush(foreColor))
                    using (Pen frame = new Pen(s.DataLabels.Text.Backplane.StandardFrame.Border.Color))
                    {
                        for (int i = 0; i < points.Count; i++)
                        {
                            PointF p = points[i];
                            if (!plot.Contains(p)) continue;
                            string text = yAxis.FormatValue(Math.Round(yValues[i], decimals));
                            SizeF size = g.MeasureString(text, font);
                            RectangleF r = new RectangleF(p.X - size.Width / 2 - 1, p.Y - markerHalf - size.Height - 3, size.Width + 2, size.Height);
                            // A label that would cover one already drawn is left out.
                            if (labelRects.Exists(o => o.IntersectsWith(r))) continue;
                            labelRects.Add(r);
                            g.FillRectangle(Brushes.White, r);
                            g.DrawRectangle(frame, r.X, r.Y, r.Width, r.Height);
                            g.DrawString(text, font, textBrush, r.X + 1, r.Y);
                        }
                    }
                }
            }
            // The legend is built directly from the series names and drawn at the control's top
            // right; the control's Legends collection is not consulted.
            DrawLegend(g, bounds, font, foreColor, chart);
        }

        /// <summary>The axis range: the set Min/Max, or the data's extent where AutoMin/AutoMax is set.
        /// False when an automatic bound, or an empty range, has no data.</summary>
        private static bool Range(AxisScaleValue scale, double dataMin, double dataMax, out double min, out double max)
        {
            bool hasData = dataMin <= dataMax;
            min = scale.AutoMin ? dataMin : scale.Min;
            max = scale.AutoMax ? dataMax : scale.Max;
            if ((scale.AutoMin || scale.AutoMax) && !hasData) return false;
            if (double.IsNaN(min) || double.IsNaN(max) || double.IsInfinity(min) || double.IsInfinity(max)) return false;
            if (min > max) { double t = min; min = max; max = t; }
            if (min == max)
            {
                if (!hasData) return false;
                double pad = min == 0 ? 1 : Math.Abs(min) * 0.01;
                min -= pad;
                max += pad;
            }
            return true;
        }

        private static void Inflate(AxisScaleValue scale, ref double min, ref double max, double fraction)
        {
            double pad = (max - min) * fraction;
            if (scale.AutoMin) min -= pad;
            if (scale.AutoMax) max += pad;
        }

        /// <summary>Major tick values: a round step (1, 2 or 5 times a power of ten, or a whole number of
        /// seconds, minutes, hours or days on a date axis) that leaves room for each label.</summary>
        private static List<double> MajorTicks(double min, double max, bool dates, float length, float labelExtent)
        {
            List<double> ticks = new List<double>();
            int count = Math.Max(1, (int)(length / Math.Max(1, labelExtent)));
            double raw = (max - min) / count;
            double step = dates ? DateStep(raw) : NiceStep(raw);
            if (step <= 0 || double.IsNaN(step) || double.IsInfinity(step)) return ticks;
            double first = Math.Ceiling(min / step - 1e-9), last = Math.Floor(max / step + 1e-9);
            for (double k = first; k <= last && ticks.Count < 1000; k++)
            {
                double t = k * step;
                if (Math.Abs(t) < 1e15 && Math.Abs(step) > 1e-15)
                    t = (double)((decimal)k * (decimal)step);
                ticks.Add(t);
            }
            return ticks;
        }

        private static IEnumerable<double> MinorTicks(List<double> ticks, double min, double max)
        {
            if (ticks.Count == 0) yield break;
            double step = ticks.Count > 1 ? ticks[1] - ticks[0] : max - min;
            double t = ticks[0] - step / 2;
            for (int i = 0; i <= ticks.Count; i++, t += step)
                if (t > min && t < max) yield return t;
        }

        private static double NiceStep(double raw)
        {
            if (raw <= 0) return 0;
            double power = Math.Pow(10, Math.Floor(Math.Log10(raw)));
            double f = raw / power;
            return (f <= 1 ? 1 : f <= 2 ? 2 : f <= 5 ? 5 : 10) * power;
        }

        // Steps in days (OLE Automation dates count days).
        private static readonly double[] DateSteps =
        {
            1 / 86400.0, 2 / 86400.0, 5 / 86400.0, 10 / 86400.0, 15 / 86400.0, 30 / 86400.0,
            1 / 1440.0, 2 / 1440.0, 5 / 1440.0, 10 / 1440.0, 15 / 1440.0, 30 / 1440.0,
            1 / 24.0, 2 / 24.0, 3 / 24.0, 6 / 24.0, 12 / 24.0, 1, 2, 7, 14
        };

        private static double DateStep(double raw)
        {
            if (raw < DateSteps[0] || raw > DateSteps[DateSteps.Length - 1]) return NiceStep(raw);
            foreach (double step in DateSteps)
                if (step >= raw) return step;
            return NiceStep(raw);
        }

        private static Pen GridPen(Axis axis)
        {
            Pen pen = new Pen(axis.MajorGridLine.Color, Math.Max(1, axis.MajorGridLine.Width));
            if (axis.MajorGridLine.Pattern == LinePattern.Dot) pen.DashStyle = DashStyle.Dot;
            return pen;
        }

        private static void DrawShadow(Graphics g, List<List<PointF>> runs, Shadow shadow, float lineWidth)
        {
            // Solid: one copy of the line in the shadow colour at the offset. Blur: wider, fainter
            // copies over FadeArea pixels that add up to the colour at the middle.
            int passes = shadow.Type == ShadowType.Blur ? Math.Max(1, shadow.FadeArea) : 1;
            using (Matrix offset = new Matrix())
            {
                offset.Translate(shadow.Offset.X, shadow.Offset.Y);
                for (int pass = passes; pass >= 1; pass--)
                {
                    float width = lineWidth + (shadow.Type == ShadowType.Blur ? 2 * (pass - 1) : 0);
                    int alpha = shadow.Type == ShadowType.Blur ? shadow.Color.A / passes : shadow.Color.A;
                    using (Pen pen = new Pen(Color.FromArgb(Math.Max(1, alpha), shadow.Color), width) { LineJoin = LineJoin.Round })
                        foreach (List<PointF> r in runs)
                        {
                            if (r.Count < 2) continue;
                            PointF[] moved = r.ToArray();
                            offset.TransformPoints(moved);
                            g.DrawLines(pen, moved);
                        }
                }
            }
        }

        private static void DrawMarker(Graphics g, Markers markers, RectangleF r)
        {
            bool border = markers.Border.Width > 0;
            using (Brush fill = new SolidBrush(markers.FillEffect.Color))
            using (Pen pen = new Pen(markers.Border.Color, Math.Max(1, markers.Border.Width)))
            {
                if (markers.Style == PointStyle.SquareFrame)
                {
                    float ring = Math.Max(1, Math.Min(r.Width, r.Height) / 4);
                    using (Pen framePen = new Pen(markers.FillEffect.Color, ring))
                        g.DrawRectangle(framePen, r.X + ring / 2, r.Y + ring / 2, r.Width - ring, r.Height - ring);
                    if (border) g.DrawRectangle(pen, r.X, r.Y, r.Width, r.Height);
                }
                else
                {
                    g.FillEllipse(fill, r);
                    if (border) g.DrawEllipse(pen, r);
                }
            }
        }

        /// <summary>One entry (a line sample and the series name) for each named series whose legend mode is not None.</summary>
        private static void DrawLegend(Graphics g, Rectangle bounds, Font font, Color foreColor, Chart chart)
        {
            List<LineSeries> shown = new List<LineSeries>();
            float textWidth = 0;
            foreach (LineSeries s in chart.Series)
            {
                if (s.Legend.Mode == SeriesLegendMode.None || string.IsNullOrEmpty(s.Name)) continue;
                shown.Add(s);
                textWidth = Math.Max(textWidth, g.MeasureString(s.Name, font).Width);
            }
            if (shown.Count == 0) return;
            float row = font.GetHeight(g) + 2, sample = 20;
            RectangleF box = new RectangleF(bounds.Right - textWidth - sample - 14, bounds.Top + 4, textWidth + sample + 10, row * shown.Count + 4);
            g.FillRectangle(Brushes.White, box);
            using (Pen border = new Pen(foreColor))
                g.DrawRectangle(border, box.X, box.Y, box.Width, box.Height);
            using (Brush text = new SolidBrush(foreColor))
                for (int i = 0; i < shown.Count; i++)
                {
                    float y = box.Top + 2 + i * row;
                    using (Pen line = new Pen(shown[i].LineBorder.Color, Math.Max(1, shown[i].LineBorder.Width)))
                        g.DrawLine(line, box.Left + 3, y + row / 2, box.Left + 3 + sample, y + row / 2);
                    g.DrawString(shown[i].Name, font, text, box.Left + sample + 6, y);
                }
        }

        private static float Clamp(float v)
        {
            return Math.Max(-100000f, Math.Min(100000f, v));
        }
    }
}

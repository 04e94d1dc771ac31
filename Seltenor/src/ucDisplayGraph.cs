/*
 * Keeps every temperature reading in a table and draws the readings as a time-based line chart.
 * The bottom gauge chooses which rows are drawn, by row index, and the right gauge chooses the
 * temperature band shown on the Y axis. Add appends a row, moves the bottom gauge's end pointer to
 * the newest row, widens the right gauge to cover the new reading and then redraws. Moving either
 * gauge's pointers keeps each pair in order and redraws. UpdateDisplayGraph always rebuilds the
 * line from the current pointer positions and never keeps points between calls.
 */
using Seltenor.Properties;
using Xceed.Chart.Core;
using DevComponents.Instrumentation;
using System;
using System.Data;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;
using Xceed.Chart;
using Xceed.Chart.GraphicsCore;
using Xceed.Chart.Utilities;
using Seltenor.DB;

namespace Seltenor
{
    public partial class ucDisplayGraph : ucDisplayPanel
    {
        /// <summary>
        /// Highest and lowest temperature seen by Add. The first row of the table seeds both
        /// fields.
        /// </summary>
        private double maxValue;
        private double minValue;

        /// <summary>
        /// Holds every reading in arrival order. A row index is the unit of the bottom gauge, so
        /// gauge value n stands for row n.
        /// </summary>
        DataTable showData = new DataTable();
        public ucDisplayGraph()
        {
            InitializeComponent();
            InitData();
        }
        /// <summary>
        /// Adds the table columns and starts the bottom gauge at range 0..1 with its start pointer
        /// at 0. Both axes are set to manual min and max so that the bounds written by
        /// UpdateDisplayGraph are used.
        /// </summary>
        void InitData()
        {
            showData.Columns.Add("Temperature", Type.GetType("System.Double"));
            showData.Columns.Add("ReadDate", Type.GetType("System.DateTime"));
            gcReplayBottom.LinearScales[0].MinLimit = 0;
            gcReplayBottom.LinearScales[0].MinValue = 0;
            gcReplayBottom.LinearScales[0].Pointers[1].Value = 0;
            gcReplayBottom.LinearScales[0].MaxValue = 1;
            gcReplayBottom.LinearScales[0].MaxLimit = 1;
            chartDisplay.Settings.RenderDevice = RenderDevice.GDI;
            Chart chart = chartDisplay.Charts[0];
            //报表外框
            chart.Width = 200;
            chart.Height = 100;
            chart.Depth = 10;
            chart.MarginMode = MarginMode.SetByWidth;
            chart.MarginMode = MarginMode.FillChart;
            chart.Margins = new RectangleF(10, 10, 80, 80);

            //隐藏Z轴
            chart.Axis(StandardAxis.Depth).Visible = false;

            //X轴
            chart.Axis(StandardAxis.PrimaryX).SetMajorShowAtWall(ChartWallType.Left, true); //左侧竖线
            chart.Axis(StandardAxis.PrimaryX).MajorGridLine.Pattern = LinePattern.Dot; //带点辅助线
            // X values are OLE Automation dates, which is why UpdateDisplayGraph converts ReadDate
            // with ToOADate.
            chart.Axis(StandardAxis.PrimaryX).ScaleMode = AxisScaleMode.DateTime;
            chart.Axis(StandardAxis.PrimaryX).OuterTickLength = 1.5f; //主刻度大小
            chart.Axis(StandardAxis.PrimaryX).MinorTickLength = 1f; //次刻度大小
            //刻度范围
            chart.Axis(StandardAxis.PrimaryX).DateTimeScale.AutoMin = false;
            chart.Axis(StandardAxis.PrimaryX).DateTimeScale.AutoMax = false;
            //字符格式
            chart.Axis(StandardAxis.PrimaryX).ValueFormatting.Format = ValueFormat.Custom;
            chart.Axis(StandardAxis.PrimaryX).ValueFormatting.CustomFormat = "HH:mm:ss";

            //Y轴
            chart.Axis(StandardAxis.PrimaryY).MajorGridLine.Pattern = LinePattern.Dot;
            chart.Axis(StandardAxis.PrimaryY).ScaleMode = AxisScaleMode.Numeric;
            //刻度范围
            chart.Axis(StandardAxis.PrimaryY).NumericScale.AutoMin = false;
            chart.Axis(StandardAxis.PrimaryY).NumericScale.AutoMax = false;
        }

        /// <summary>
        /// Removes the rows and moves the start pointer back to row 0, so the next reading is the
        /// first row drawn and seeds maxValue/minValue again. The limits keep their current values.
        /// </summary>
        public void Clean()
        {
            showData.Clear();
            gcReplayBottom.LinearScales[0].Pointers[1].Value = 0;
        }

        public void Add(CurrentRecord cr)
        {
            if (cr == null) return;
            DataRow dr = showData.NewRow();
            dr["Temperature"] = cr.Temperature;
            // The time is formatted to millisecond precision and stored in the DateTime column.
            dr["ReadDate"] = cr.CreationDate.ToString("yyyy-MM-dd HH:mm:ss.fff");
            showData.Rows.Add(dr);
            int i = showData.Rows.Count;

            //时间轴浏览组件
            gcReplayBottom.LinearScales[0].MaxLimit = i;
            gcReplayBottom.LinearScales[0].MaxValue = i;
            gcReplayBottom.LinearScales[0].Pointers[0].Value = i;
            gcReplayBottom.LinearScales[0].Sections[0].EndValue = i;

            //温度值浏览组件
            if (i == 1)
            {
                maxValue = cr.Temperature;
                minValue = cr.Temperature;
                gcReplayRight.LinearScales[0].Pointers[1].Value = minValue;
                gcReplayRight.LinearScales[0].Pointers[0].Value = maxValue + 1;
                gcReplayRight.LinearScales[0].Sections[0].StartValue = minValue;
                gcReplayRight.LinearScales[0].Sections[0].EndValue = maxValue + 1;
                gcReplayRight.LinearScales[0].MinValue = minValue;
                gcReplayRight.LinearScales[0].MinLimit = minValue;
            }
            else
            {
                // Later readings only push the edges outward. After 25.3, a reading of 27 moves
                // the max pointer and the scale top to 27, and a reading of 24 moves the min
                // pointer and the scale bottom to 24. A reading inside the range changes nothing
                // here.
                if (cr.Temperature > maxValue)
                {
                    maxValue = cr.Temperature;
                    gcReplayRight.LinearScales[0].Pointers[0].Value = maxValue;
                    gcReplayRight.LinearScales[0].MaxLimit = maxValue;
                    gcReplayRight.LinearScales[0].MaxValue = maxValue;
                    gcReplayRight.LinearScales[0].Sections[0].EndValue = maxValue;
                }
                if (cr.Temperature < minValue)
                {
                    minValue = cr.Temperature;
                    gcReplayRight.LinearScales[0].Pointers[1].Value = minValue;
                    gcReplayRight.LinearScales[0].MinLimit = minValue;
                    gcReplayRight.LinearScales[0].MinValue = minValue;
                    gcReplayRight.LinearScales[0].Sections[0].StartValue = minValue;
                }
            }

            UpdateDisplayGraph(showData);
        }

        /// <summary>
        /// Draws the rows from the bottom gauge's Pointers[1] (start, inclusive) up to Pointers[0]
        /// (end, exclusive), clipped to the temperature band of the right gauge. It returns early
        /// on an empty table because there are no rows to index.
        /// </summary>
        private void UpdateDisplayGraph(DataTable data)
        {
            if (data.Rows.Count == 0) return;
            Chart chart = chartDisplay.Charts[0];
            // A dragged, fractional start is cut to the whole row it lies in, which stays below the
            // end; Convert.ToInt32 rounds the end to the nearest whole row index.
            int first = (int)gcReplayBottom.LinearScales[0].Pointers[1].Value;
            int last = Convert.ToInt32(gcReplayBottom.LinearScales[0].Pointers[0].Value);
            // X bounds come from the dates of the first and last plotted rows. For example, start
            // 2 and end 5 span the date of row 2 to the date of row 4.
            chart.Axis(StandardAxis.PrimaryX).DateTimeScale.Min = Convert.ToDateTime(data.Rows[first]["ReadDate"]).ToOADate();
            chart.Axis(StandardAxis.PrimaryX).DateTimeScale.Max = Convert.ToDateTime(data.Rows[last - 1]["ReadDate"]).ToOADate();
            // The right gauge's Pointers[1] is the lower temperature bound and Pointers[0] is the
            // upper one.
            chart.Axis(StandardAxis.PrimaryY).NumericScale.Min = gcReplayRight.LinearScales[0].Pointers[1].Value;
            chart.Axis(StandardAxis.PrimaryY).ValueFormatting.CultureInfo = CultureInfo.InvariantCulture;
            chart.Axis(StandardAxis.PrimaryY).ValueFormatting.CustomFormat = "G";
            chart.Axis(StandardAxis.PrimaryY).NumericScale.Max = gcReplayRight.LinearScales[0].Pointers[0].Value;

            // The series is rebuilt from scratch on every call, so the work grows with the number
            // of rows in the window.
            chart.Series.Clear();
            LineSeries lineSeries = (LineSeries)chart.Series.Add(SeriesType.Line);

            //线条颜色
            lineSeries.Legend.Mode = SeriesLegendMode.None;
            lineSeries.InflateMargins = false;
            lineSeries.LineBorder.Color = Color.Navy;
            lineSeries.Markers.Border.Color = Color.Navy;
            lineSeries.Markers.Style = PointStyle.Circle;
            lineSeries.Markers.Width = 0.7f;
            lineSeries.Markers.Height = 0.7f;
            lineSeries.Markers.AutoDepth = true;
            //显示标签
            lineSeries.DataLabels.Mode = DataLabelsMode.None;
            //Y轴数据满足X轴条件
            lineSeries.UseXValues = true;
            //绘制数据图
            for (int i = first; i < last; i++)
            {
                lineSeries.Values.Add(data.Rows[i]["Temperature"]);
                lineSeries.XValues.Add(Convert.ToDateTime(data.Rows[i]["ReadDate"]).ToOADate());
            }
            chartDisplay.Refresh();
        }
        /// <summary>
        /// "Pointer2" is Pointers[1], the start index, and the other pointer is the end. Each
        /// branch keeps the start at least one below the end, so the window always holds at least
        /// one row. For example, with the end at 5 and the start dragged to 6, the start is set to
        /// 4 and only row 4 is plotted.
        /// </summary>
        private void gcReplayBottom_PointerValueChanged(object sender, PointerChangedEventArgs e)
        {
            if (e.Pointer.Name == "Pointer2")
            {
                chartDisplay.Charts[0].Axis(StandardAxis.PrimaryX).DateTimeScale.Min = e.Pointer.Value;
                if (gcReplayBottom.LinearScales[0].Pointers[1].Value >= gcReplayBottom.LinearScales[0].Pointers[0].Value)
                {
                    gcReplayBottom.LinearScales[0].Pointers[1].Value = gcReplayBottom.LinearScales[0].Pointers[0].Value - 1;
                }
            }
            else
            {
                chartDisplay.Charts[0].Axis(StandardAxis.PrimaryX).DateTimeScale.Max = e.Pointer.Value;
                if (gcReplayBottom.LinearScales[0].Pointers[0].Value <= gcReplayBottom.LinearScales[0].Pointers[1].Value)
                {
                    gcReplayBottom.LinearScales[0].Pointers[0].Value = gcReplayBottom.LinearScales[0].Pointers[1].Value + 1;
                }
            }
            // The redraw recomputes the X axis bounds from the row dates, replacing the value
            // written to the axis above.
            UpdateDisplayGraph(showData);
        }

        /// <summary>
        /// Applies the same rule to the temperature band: the lower pointer is kept at least 1
        /// below the upper one. For example, with the upper pointer at 27 and the lower dragged to
        /// 27.5, the lower is set to 26. The chart is then redrawn with the new Y bounds.
        /// </summary>
        private void gcReplayRight_PointerValueChanged(object sender, PointerChangedEventArgs e)
        {
            if (e.Pointer.Name == "Pointer2")
            {
                chartDisplay.Charts[0].Axis(StandardAxis.PrimaryY).NumericScale.Min = e.Pointer.Value;
                if (gcReplayRight.LinearScales[0].Pointers[1].Value >= gcReplayRight.LinearScales[0].Pointers[0].Value)
                {
                    gcReplayRight.LinearScales[0].Pointers[1].Value = gcReplayRight.LinearScales[0].Pointers[0].Value - 1;
                }
            }
            else
            {
                chartDisplay.Charts[0].Axis(StandardAxis.PrimaryY).NumericScale.Max = e.Pointer.Value;
                if (gcReplayRight.LinearScales[0].Pointers[0].Value <= gcReplayRight.LinearScales[0].Pointers[1].Value)
                {
                    gcReplayRight.LinearScales[0].Pointers[0].Value = gcReplayRight.LinearScales[0].Pointers[1].Value + 1;
                }
            }
            UpdateDisplayGraph(showData);
        }

        private void gcReplayBottom_PointerChanged(object sender, PointerChangedEventArgs e)
        {

        }
    }
}

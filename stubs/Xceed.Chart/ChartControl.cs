// Stand-in for the chart control library (see README.md): a Windows Forms control that draws its
// charts as flat line charts with GDI+ (ChartPainter.cs).
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Xceed.Chart.Core;
using Xceed.Chart.Standard;

namespace Xceed.Chart
{
    public class ChartControl : Control
    {
        private Settings settings = new Settings();
        private ChartCollection charts = new ChartCollection();
        private Background background = new Background();
        private InteractivityOperationsCollection interactivityOperations = new InteractivityOperationsCollection();
        private ChartLabelCollection labels = new ChartLabelCollection();
        private LegendCollection legends = new LegendCollection();
        private WatermarkCollection watermarks = new WatermarkCollection();
        private List<ChartPainter.Tip> tips = new List<ChartPainter.Tip>();
        private ToolTip toolTip;
        private string toolTipText;

        public ChartControl()
        {
            SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw | ControlStyles.UserPaint, true);
        }

        // Each setter below ignores null and keeps the current object, so the control keeps working
        // when the designer reads an absent or null resource.
        public Settings Settings
        {
            get { return settings; }
            set { if (value != null) settings = value; }
        }

        public ChartCollection Charts
        {
            get { return charts; }
            set { if (value != null) charts = value; }
        }

        public Background Background
        {
            get { return background; }
            set { if (value != null) background = value; }
        }

        public InteractivityOperationsCollection InteractivityOperations
        {
            get { return interactivityOperations; }
            set { if (value != null) interactivityOperations = value; }
        }

        public ChartLabelCollection Labels
        {
            get { return labels; }
            set { if (value != null) labels = value; }
        }

        public LegendCollection Legends
        {
            get { return legends; }
            set { if (value != null) legends = value; }
        }

        public WatermarkCollection Watermarks
        {
            get { return watermarks; }
            set { if (value != null) watermarks = value; }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            // Only the Charts collection is painted in this stub; Settings (with its render
            // device), Background, Labels, Legends and Watermarks are kept but never drawn,
            // whereas the library's control renders them.
            tips = ChartPainter.Paint(e.Graphics, ClientRectangle, Font, ForeColor, charts);
        }

        /// <summary>Shows the value of the nearest point of a series whose TooltipMode is Default.</summary>
        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            string text = null;
            float best = 6 * 6;
            foreach (ChartPainter.Tip tip in tips)
            {
                float dx = tip.Location.X - e.X, dy = tip.Location.Y - e.Y;
                if (dx * dx + dy * dy <= best)
                {
                    best = dx * dx + dy * dy;
                    text = tip.Text;
                }
            }
            if (text == toolTipText) return;
            toolTipText = text;
            if (toolTip == null) toolTip = new ToolTip();
            toolTip.SetToolTip(this, text);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && toolTip != null) toolTip.Dispose();
            base.Dispose(disposing);
        }
    }
}

// Stand-in for the DevComponents control library (namespace DevComponents.Instrumentation): the
// scales, pointers, sections, colours and enums a GaugeControl is built from.
using System;
using System.Collections.ObjectModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace DevComponents.Instrumentation
{
    public enum GradientFillType
    {
        /// <summary>From Color1 at the top to Color2 at the bottom.</summary>
        Auto,
        /// <summary>Color1 at the top and bottom edges, Color2 along the middle.</summary>
        VerticalCenter
    }

    public enum GaugeTickMarkOverlap
    {
        Default,
        ShowBothScales
    }

    public enum GaugeMarkerStyle
    {
        Rectangle,
        RoundRectangle,
        Circle
    }

    public enum PointerOrigin
    {
        Default,
        CenterOfScale
    }

    public enum BarPointerStyle
    {
        Square,
        Needle
    }

    public enum NeedlePointerStyle
    {
        Default,
        TaperedCapWithInterior
    }

    public enum BulbStyle
    {
        Default,
        StraightLine
    }

    /// <summary>A fill of one or two colours with an optional border.</summary>
    public class GradientFillColor
    {
        public Color Color1 { get; set; } = Color.White;

        /// <summary>Empty fills with Color1 alone.</summary>
        public Color Color2 { get; set; } = Color.Empty;

        public Color BorderColor { get; set; } = Color.Empty;

        public int BorderWidth { get; set; }

        public GradientFillType GradientFillType { get; set; }

        internal void Fill(Graphics g, GraphicsPath path, RectangleF bounds)
        {
            if (bounds.Width < 1 || bounds.Height < 1)
            {
                return;
            }
            if (Color2.IsEmpty || Color2 == Color1)
            {
                using (Brush brush = new SolidBrush(Color1))
                {
                    g.FillPath(brush, path);
                }
            }
            else
            {
                RectangleF r = RectangleF.Inflate(bounds, 0, 1);
                using (LinearGradientBrush brush = new LinearGradientBrush(r, Color1, Color2, LinearGradientMode.Vertical))
                {
                    if (GradientFillType == GradientFillType.VerticalCenter)
                    {
                        brush.Blend = new Blend { Factors = new[] { 0f, 1f, 0f }, Positions = new[] { 0f, 0.5f, 1f } };
                    }
                    g.FillPath(brush, path);
                }
            }
            if (BorderWidth > 0 && !BorderColor.IsEmpty && BorderColor.A > 0)
            {
                using (Pen pen = new Pen(BorderColor, BorderWidth))
                {
                    g.DrawPath(pen, path);
                }
            }
        }

        internal void Fill(Graphics g, RectangleF bounds)
        {
            using (GraphicsPath path = new GraphicsPath())
            {
                path.AddRectangle(bounds);
                Fill(g, path, bounds);
            }
        }
    }

    /// <summary>The gauge's background and border.</summary>
    public class GaugeFrame
    {
        public GradientFillColor BackColor { get; set; } = new GradientFillColor { Color1 = SystemColors.Control };

        public GradientFillColor FrameColor { get; set; } = new GradientFillColor { Color1 = SystemColors.ControlDark };

        /// <summary>Width of the frame ring inside the outer one, as a fraction of the smaller side.</summary>
        public float InnerBevel { get; set; }

        /// <summary>Width of the frame ring, as a fraction of the smaller side.</summary>
        public float OuterBevel { get; set; }

        /// <summary>Corner radius as a fraction of the smaller side; 0 gives square corners.</summary>
        public float RoundRectangleArc { get; set; }

        public float FrameSigmaScale { get; set; }
    }

    public class GaugeLabelLayout
    {
        public bool Visible { get; set; } = true;
    }

    public class GaugeTickMarkLayout
    {
        public GradientFillColor FillColor { get; set; } = new GradientFillColor { Color1 = SystemColors.ControlDarkDark };

        public GaugeTickMarkOverlap Overlap { get; set; }

        public GaugeMarkerStyle Style { get; set; }
    }

    public class GaugeTickMark
    {
        public GaugeTickMarkLayout Layout { get; } = new GaugeTickMarkLayout();

        public bool Visible { get; set; } = true;
    }

    public class GaugePinLabel
    {
        public string Text { get; set; }
    }

    /// <summary>A marker at one end of the scale.</summary>
    public class GaugePin
    {
        public string Name { get; set; }

        public bool Visible { get; set; }

        public GaugeMarkerStyle Style { get; set; } = GaugeMarkerStyle.Circle;

        public GaugePinLabel Label { get; } = new GaugePinLabel();
    }

    /// <summary>A list of gauge parts that tells the gauge to redraw when it changes.</summary>
    public class GaugeCollection<T> : Collection<T> where T : class
    {
        private readonly Action<T> attach;
        private readonly Action changed;

        internal GaugeCollection(Action<T> attach, Action changed)
        {
            this.attach = attach;
            this.changed = changed;
        }

        public void AddRange(T[] items)
        {
            foreach (T item in items)
            {
                Add(item);
            }
        }

        protected override void InsertItem(int index, T item)
        {
            base.InsertItem(index, item);
            attach(item);
            changed();
        }

        protected override void SetItem(int index, T item)
        {
            base.SetItem(index, item);
            attach(item);
            changed();
        }

        protected override void RemoveItem(int index)
        {
            base.RemoveItem(index);
            changed();
        }

        protected override void ClearItems()
        {
            base.ClearItems();
            changed();
        }
    }

    /// <summary>
    /// A scale running from MinValue to MaxValue, with pointers and sections on it. The user can drag
    /// a pointer only between MinLimit and MaxLimit (within MinValue..MaxValue); values set by code
    /// are kept as given.
    /// </summary>
    public abstract class GaugeScale
    {
        private double minValue;
        private double maxValue = 100;
        private double minLimit;
        private double maxLimit = 100;

        protected GaugeScale()
        {
            Pointers = new GaugeCollection<GaugePointer>(p => p.Scale = this, Changed);
            Sections = new GaugeCollection<GaugeSection>(s => s.Scale = this, Changed);
        }

        public string Name { get; set; }

        public double MinValue
        {
            get { return minValue; }
            set { minValue = value; Changed(); }
        }

        public double MaxValue
        {
            get { return maxValue; }
            set { maxValue = value; Changed(); }
        }

        public double MinLimit
        {
            get { return minLimit; }
            set { minLimit = value; Changed(); }
        }

        public double MaxLimit
        {
            get { return maxLimit; }
            set { maxLimit = value; Changed(); }
        }

        public GaugeCollection<GaugePointer> Pointers { get; }

        public GaugeCollection<GaugeSection> Sections { get; }

        public Color BorderColor { get; set; } = Color.Empty;

        public GaugeLabelLayout Labels { get; } = new GaugeLabelLayout();

        public GaugeTickMark MajorTickMarks { get; } = new GaugeTickMark();

        public GaugeTickMark MinorTickMarks { get; } = new GaugeTickMark();

        public GaugePin MaxPin { get; } = new GaugePin();

        public GaugePin MinPin { get; } = new GaugePin();

        internal GaugeControl Owner { get; set; }

        internal void Changed()
        {
            Owner?.Invalidate();
        }

        /// <summary>The range a dragged pointer is kept in.</summary>
        internal void DragRange(out double low, out double high)
        {
            low = Math.Min(minValue, maxValue);
            high = Math.Max(minValue, maxValue);
            double limitLow = Math.Max(low, Math.Min(minLimit, maxLimit));
            double limitHigh = Math.Min(high, Math.Max(minLimit, maxLimit));
            if (limitLow <= limitHigh)
            {
                low = limitLow;
                high = limitHigh;
            }
        }
    }

    public class GaugePointer
    {
        private double value;

        public string Name { get; set; }

        public double Value
        {
            get { return value; }
            set
            {
                this.value = value;
                Scale?.Changed();
            }
        }

        /// <summary>Whether the user may drag the pointer.</summary>
        public bool AllowUserChange { get; set; }

        /// <summary>Length across the scale, as a fraction of the gauge's size across it.</summary>
        public float Length { get; set; } = 0.2F;

        /// <summary>Width along the scale, as a fraction of the gauge's size across it.</summary>
        public float Width { get; set; } = 0.1F;

        public GaugeMarkerStyle MarkerStyle { get; set; }

        public GradientFillColor FillColor { get; } = new GradientFillColor { Color1 = Color.WhiteSmoke, BorderColor = Color.DimGray, BorderWidth = 1 };

        public GradientFillColor CapFillColor { get; } = new GradientFillColor();

        public GradientFillColor ThermoBackColor { get; } = new GradientFillColor();

        public PointerOrigin Origin { get; set; }

        public BarPointerStyle BarStyle { get; set; }

        public NeedlePointerStyle NeedleStyle { get; set; }

        public float CapOuterBevel { get; set; }

        public float CapWidth { get; set; }

        public float BulbSize { get; set; }

        public BulbStyle BulbStyle { get; set; }

        internal GaugeScale Scale { get; set; }
    }

    /// <summary>A band of the scale from StartValue to EndValue.</summary>
    public abstract class GaugeStrip
    {
        private double startValue;
        private double endValue;

        public string Name { get; set; }

        public double StartValue
        {
            get { return startValue; }
            set { startValue = value; Scale?.Changed(); }
        }

        public double EndValue
        {
            get { return endValue; }
            set { endValue = value; Scale?.Changed(); }
        }

        internal GaugeScale Scale { get; set; }
    }

    public class GaugeSection : GaugeStrip
    {
        public GradientFillColor FillColor { get; } = new GradientFillColor { Color1 = SystemColors.ControlDark };

        public GradientFillColor MajorTickMarkFillColor { get; } = new GradientFillColor();

        public GradientFillColor PointerFillColor { get; } = new GradientFillColor();
    }

    public class PointerChangedEventArgs : EventArgs
    {
        public PointerChangedEventArgs(GaugePointer pointer)
        {
            Pointer = pointer;
        }

        public GaugePointer Pointer { get; }
    }
}

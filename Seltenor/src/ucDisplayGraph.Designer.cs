namespace Seltenor
{
    partial class ucDisplayGraph
    {
        /// <summary> 
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region 组件设计器生成的代码

        /// <summary> 
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ucDisplayGraph));
            DevComponents.Instrumentation.GradientFillColor gradientFillColor1 = new DevComponents.Instrumentation.GradientFillColor();
            DevComponents.Instrumentation.GradientFillColor gradientFillColor2 = new DevComponents.Instrumentation.GradientFillColor();
            DevComponents.Instrumentation.GaugeLinearScale gaugeLinearScale5 = new DevComponents.Instrumentation.GaugeLinearScale();
            DevComponents.Instrumentation.GradientFillColor gradientFillColor3 = new DevComponents.Instrumentation.GradientFillColor();
            DevComponents.Instrumentation.GradientFillColor gradientFillColor4 = new DevComponents.Instrumentation.GradientFillColor();
            DevComponents.Instrumentation.GaugePointer gaugePointer9 = new DevComponents.Instrumentation.GaugePointer();
            DevComponents.Instrumentation.GaugePointer gaugePointer10 = new DevComponents.Instrumentation.GaugePointer();
            DevComponents.Instrumentation.GaugeSection gaugeSection1 = new DevComponents.Instrumentation.GaugeSection();
            DevComponents.Instrumentation.GradientFillColor gradientFillColor5 = new DevComponents.Instrumentation.GradientFillColor();
            DevComponents.Instrumentation.GradientFillColor gradientFillColor6 = new DevComponents.Instrumentation.GradientFillColor();
            DevComponents.Instrumentation.GaugeLinearScale gaugeLinearScale6 = new DevComponents.Instrumentation.GaugeLinearScale();
            DevComponents.Instrumentation.GradientFillColor gradientFillColor7 = new DevComponents.Instrumentation.GradientFillColor();
            DevComponents.Instrumentation.GradientFillColor gradientFillColor8 = new DevComponents.Instrumentation.GradientFillColor();
            DevComponents.Instrumentation.GaugePointer gaugePointer11 = new DevComponents.Instrumentation.GaugePointer();
            DevComponents.Instrumentation.GaugePointer gaugePointer12 = new DevComponents.Instrumentation.GaugePointer();
            DevComponents.Instrumentation.GaugeSection gaugeSection2 = new DevComponents.Instrumentation.GaugeSection();
            this.chartDisplay = new Xceed.Chart.ChartControl();
            this.gcReplayBottom = new DevComponents.Instrumentation.GaugeControl();
            this.gcReplayRight = new DevComponents.Instrumentation.GaugeControl();
            ((System.ComponentModel.ISupportInitialize)(this.gcReplayBottom)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gcReplayRight)).BeginInit();
            this.SuspendLayout();
            // 
            // btnFullScreen
            // 
            this.btnFullScreen.Location = new System.Drawing.Point(441, 1);
            // 
            // chartDisplay
            // 
            this.chartDisplay.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.chartDisplay.BackColor = System.Drawing.SystemColors.Control;
            this.chartDisplay.Background = ((Xceed.Chart.Standard.Background)(resources.GetObject("chartDisplay.Background")));
            this.chartDisplay.Charts = ((Xceed.Chart.Core.ChartCollection)(resources.GetObject("chartDisplay.Charts")));
            this.chartDisplay.InteractivityOperations = ((Xceed.Chart.Core.InteractivityOperationsCollection)(resources.GetObject("chartDisplay.InteractivityOperations")));
            this.chartDisplay.Labels = ((Xceed.Chart.Standard.ChartLabelCollection)(resources.GetObject("chartDisplay.Labels")));
            this.chartDisplay.Legends = ((Xceed.Chart.Core.LegendCollection)(resources.GetObject("chartDisplay.Legends")));
            this.chartDisplay.Location = new System.Drawing.Point(3, 21);
            this.chartDisplay.Name = "chartDisplay";
            this.chartDisplay.Settings = ((Xceed.Chart.Core.Settings)(resources.GetObject("chartDisplay.Settings")));
            this.chartDisplay.Size = new System.Drawing.Size(545, 215);
            this.chartDisplay.TabIndex = 14;
            this.chartDisplay.Text = "chartControl1";
            this.chartDisplay.Watermarks = ((Xceed.Chart.Standard.WatermarkCollection)(resources.GetObject("chartDisplay.Watermarks")));
            // 
            // gcReplayBottom
            // 
            this.gcReplayBottom.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.gcReplayBottom.BackColor = System.Drawing.Color.Transparent;
            this.gcReplayBottom.BackgroundImage = global::Seltenor.Properties.Resources.a_cancel;
            this.gcReplayBottom.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            gradientFillColor1.Color1 = System.Drawing.Color.Gainsboro;
            gradientFillColor1.Color2 = System.Drawing.Color.DarkGray;
            this.gcReplayBottom.Frame.BackColor = gradientFillColor1;
            gradientFillColor2.BorderColor = System.Drawing.Color.Gainsboro;
            gradientFillColor2.BorderWidth = 1;
            gradientFillColor2.Color1 = System.Drawing.Color.White;
            gradientFillColor2.Color2 = System.Drawing.Color.DimGray;
            this.gcReplayBottom.Frame.FrameColor = gradientFillColor2;
            this.gcReplayBottom.Frame.InnerBevel = 0F;
            this.gcReplayBottom.Frame.OuterBevel = 0F;
            this.gcReplayBottom.Frame.RoundRectangleArc = 0F;
            gaugeLinearScale5.BorderColor = System.Drawing.Color.Transparent;
            gaugeLinearScale5.Labels.Visible = false;
            gaugeLinearScale5.Location = ((System.Drawing.PointF)(resources.GetObject("gaugeLinearScale1.Location")));
            gradientFillColor3.BorderColor = System.Drawing.Color.DimGray;
            gradientFillColor3.BorderWidth = 1;
            gradientFillColor3.Color1 = System.Drawing.Color.DarkGray;
            gradientFillColor3.Color2 = System.Drawing.Color.White;
            gradientFillColor3.GradientFillType = DevComponents.Instrumentation.GradientFillType.VerticalCenter;
            gaugeLinearScale5.MajorTickMarks.Layout.FillColor = gradientFillColor3;
            gaugeLinearScale5.MajorTickMarks.Layout.Overlap = DevComponents.Instrumentation.GaugeTickMarkOverlap.ShowBothScales;
            gaugeLinearScale5.MajorTickMarks.Layout.Style = DevComponents.Instrumentation.GaugeMarkerStyle.RoundRectangle;
            gaugeLinearScale5.MajorTickMarks.Visible = false;
            gaugeLinearScale5.MaxLimit = 100D;
            gaugeLinearScale5.MaxPin.Label.Text = "End";
            gaugeLinearScale5.MaxPin.Name = "MaxPin";
            gaugeLinearScale5.MaxPin.Style = DevComponents.Instrumentation.GaugeMarkerStyle.Circle;
            gaugeLinearScale5.MaxPin.Visible = false;
            gaugeLinearScale5.MinLimit = 0D;
            gradientFillColor4.BorderColor = System.Drawing.Color.DimGray;
            gradientFillColor4.BorderWidth = 1;
            gradientFillColor4.Color1 = System.Drawing.Color.DarkGray;
            gradientFillColor4.Color2 = System.Drawing.Color.White;
            gradientFillColor4.GradientFillType = DevComponents.Instrumentation.GradientFillType.VerticalCenter;
            gaugeLinearScale5.MinorTickMarks.Layout.FillColor = gradientFillColor4;
            gaugeLinearScale5.MinorTickMarks.Layout.Style = DevComponents.Instrumentation.GaugeMarkerStyle.RoundRectangle;
            gaugeLinearScale5.MinorTickMarks.Visible = false;
            gaugeLinearScale5.MinPin.Name = "MinPin";
            gaugeLinearScale5.MinPin.Visible = false;
            gaugeLinearScale5.Name = "Scale1";
            gaugePointer9.AllowUserChange = true;
            gaugePointer9.CapFillColor.BorderColor = System.Drawing.Color.DimGray;
            gaugePointer9.CapFillColor.BorderWidth = 1;
            gaugePointer9.CapFillColor.Color1 = System.Drawing.Color.WhiteSmoke;
            gaugePointer9.CapFillColor.Color2 = System.Drawing.Color.DimGray;
            gaugePointer9.FillColor.BorderColor = System.Drawing.Color.DimGray;
            gaugePointer9.FillColor.BorderWidth = 1;
            gaugePointer9.FillColor.Color1 = System.Drawing.Color.WhiteSmoke;
            gaugePointer9.FillColor.GradientFillType = DevComponents.Instrumentation.GradientFillType.VerticalCenter;
            gaugePointer9.Length = 0.3F;
            gaugePointer9.MarkerStyle = DevComponents.Instrumentation.GaugeMarkerStyle.RoundRectangle;
            gaugePointer9.Name = "Pointer1";
            gaugePointer9.ThermoBackColor.BorderColor = System.Drawing.Color.Black;
            gaugePointer9.ThermoBackColor.BorderWidth = 1;
            gaugePointer9.ThermoBackColor.Color1 = System.Drawing.Color.FromArgb(((int)(((byte)(100)))), ((int)(((byte)(60)))), ((int)(((byte)(60)))), ((int)(((byte)(60)))));
            gaugePointer9.Value = 100D;
            gaugePointer10.AllowUserChange = true;
            gaugePointer10.CapFillColor.BorderColor = System.Drawing.Color.DimGray;
            gaugePointer10.CapFillColor.BorderWidth = 1;
            gaugePointer10.CapFillColor.Color1 = System.Drawing.Color.WhiteSmoke;
            gaugePointer10.CapFillColor.Color2 = System.Drawing.Color.DimGray;
            gaugePointer10.FillColor.BorderColor = System.Drawing.Color.DimGray;
            gaugePointer10.FillColor.BorderWidth = 1;
            gaugePointer10.FillColor.Color1 = System.Drawing.Color.WhiteSmoke;
            gaugePointer10.FillColor.GradientFillType = DevComponents.Instrumentation.GradientFillType.VerticalCenter;
            gaugePointer10.Length = 0.3F;
            gaugePointer10.MarkerStyle = DevComponents.Instrumentation.GaugeMarkerStyle.RoundRectangle;
            gaugePointer10.Name = "Pointer2";
            gaugePointer10.Origin = DevComponents.Instrumentation.PointerOrigin.CenterOfScale;
            gaugePointer10.ThermoBackColor.BorderColor = System.Drawing.Color.Black;
            gaugePointer10.ThermoBackColor.BorderWidth = 1;
            gaugePointer10.ThermoBackColor.Color1 = System.Drawing.Color.FromArgb(((int)(((byte)(100)))), ((int)(((byte)(60)))), ((int)(((byte)(60)))), ((int)(((byte)(60)))));
            gaugeLinearScale5.Pointers.AddRange(new DevComponents.Instrumentation.GaugePointer[] {
            gaugePointer9,
            gaugePointer10});
            gaugeSection1.EndValue = 100D;
            gaugeSection1.FillColor.Color1 = System.Drawing.SystemColors.ControlDark;
            gaugeSection1.MajorTickMarkFillColor.Color1 = System.Drawing.Color.Red;
            gaugeSection1.Name = "Section1";
            gaugeSection1.PointerFillColor.GradientFillType = DevComponents.Instrumentation.GradientFillType.VerticalCenter;
            gaugeSection1.StartValue = 0D;
            gaugeLinearScale5.Sections.AddRange(new DevComponents.Instrumentation.GaugeSection[] {
            gaugeSection1});
            gaugeLinearScale5.Size = new System.Drawing.SizeF(0.98F, 2F);
            this.gcReplayBottom.LinearScales.AddRange(new DevComponents.Instrumentation.GaugeLinearScale[] {
            gaugeLinearScale5});
            this.gcReplayBottom.Location = new System.Drawing.Point(0, 236);
            this.gcReplayBottom.Margin = new System.Windows.Forms.Padding(0);
            this.gcReplayBottom.Name = "gcReplayBottom";
            this.gcReplayBottom.Size = new System.Drawing.Size(536, 35);
            this.gcReplayBottom.TabIndex = 52;
            this.gcReplayBottom.Text = "gaugeControl1";
            this.gcReplayBottom.PointerChanged += new System.EventHandler<DevComponents.Instrumentation.PointerChangedEventArgs>(this.gcReplayBottom_PointerChanged);
            this.gcReplayBottom.PointerValueChanged += new System.EventHandler<DevComponents.Instrumentation.PointerChangedEventArgs>(this.gcReplayBottom_PointerValueChanged);

            // 
            // gcReplayRight
            // 
            this.gcReplayRight.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.gcReplayRight.BackColor = System.Drawing.Color.Transparent;
            this.gcReplayRight.BackgroundImage = global::Seltenor.Properties.Resources.a_cancel;
            this.gcReplayRight.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            gradientFillColor5.Color1 = System.Drawing.Color.Gainsboro;
            gradientFillColor5.Color2 = System.Drawing.Color.DarkGray;
            this.gcReplayRight.Frame.BackColor = gradientFillColor5;
            gradientFillColor6.BorderColor = System.Drawing.Color.Gainsboro;
            gradientFillColor6.BorderWidth = 1;
            gradientFillColor6.Color1 = System.Drawing.Color.White;
            gradientFillColor6.Color2 = System.Drawing.Color.DimGray;
            this.gcReplayRight.Frame.FrameColor = gradientFillColor6;
            this.gcReplayRight.Frame.FrameSigmaScale = 0F;
            this.gcReplayRight.Frame.InnerBevel = 0F;
            this.gcReplayRight.Frame.OuterBevel = 0F;
            this.gcReplayRight.Frame.RoundRectangleArc = 0F;
            gaugeLinearScale6.BorderColor = System.Drawing.Color.Transparent;
            gaugeLinearScale6.Labels.Visible = false;
            gaugeLinearScale6.Location = ((System.Drawing.PointF)(resources.GetObject("gaugeLinearScale2.Location")));
            gradientFillColor7.BorderColor = System.Drawing.Color.DimGray;
            gradientFillColor7.BorderWidth = 1;
            gradientFillColor7.Color1 = System.Drawing.Color.DarkGray;
            gradientFillColor7.Color2 = System.Drawing.Color.White;
            gradientFillColor7.GradientFillType = DevComponents.Instrumentation.GradientFillType.VerticalCenter;
            gaugeLinearScale6.MajorTickMarks.Layout.FillColor = gradientFillColor7;
            gaugeLinearScale6.MajorTickMarks.Layout.Overlap = DevComponents.Instrumentation.GaugeTickMarkOverlap.ShowBothScales;
            gaugeLinearScale6.MajorTickMarks.Layout.Style = DevComponents.Instrumentation.GaugeMarkerStyle.RoundRectangle;
            gaugeLinearScale6.MajorTickMarks.Visible = false;
            gaugeLinearScale6.MaxLimit = 100D;
            gaugeLinearScale6.MaxPin.Label.Text = "End";
            gaugeLinearScale6.MaxPin.Name = "MaxPin";
            gaugeLinearScale6.MaxPin.Style = DevComponents.Instrumentation.GaugeMarkerStyle.Circle;
            gaugeLinearScale6.MaxPin.Visible = false;
            gaugeLinearScale6.MinLimit = 0D;
            gradientFillColor8.BorderColor = System.Drawing.Color.DimGray;
            gradientFillColor8.BorderWidth = 1;
            gradientFillColor8.Color1 = System.Drawing.Color.DarkGray;
            gradientFillColor8.Color2 = System.Drawing.Color.White;
            gradientFillColor8.GradientFillType = DevComponents.Instrumentation.GradientFillType.VerticalCenter;
            gaugeLinearScale6.MinorTickMarks.Layout.FillColor = gradientFillColor8;
            gaugeLinearScale6.MinorTickMarks.Layout.Style = DevComponents.Instrumentation.GaugeMarkerStyle.RoundRectangle;
            gaugeLinearScale6.MinorTickMarks.Visible = false;
            gaugeLinearScale6.MinPin.Name = "MinPin";
            gaugeLinearScale6.MinPin.Visible = false;
            gaugeLinearScale6.Name = "Scale1";
            gaugeLinearScale6.Orientation = System.Windows.Forms.Orientation.Vertical;
            gaugePointer11.AllowUserChange = true;
            gaugePointer11.BarStyle = DevComponents.Instrumentation.BarPointerStyle.Needle;
            gaugePointer11.CapFillColor.BorderColor = System.Drawing.Color.DimGray;
            gaugePointer11.CapFillColor.BorderWidth = 1;
            gaugePointer11.CapFillColor.Color1 = System.Drawing.Color.WhiteSmoke;
            gaugePointer11.CapFillColor.Color2 = System.Drawing.Color.DimGray;
            gaugePointer11.CapOuterBevel = 0F;
            gaugePointer11.CapWidth = 1F;
            gaugePointer11.FillColor.BorderColor = System.Drawing.Color.DimGray;
            gaugePointer11.FillColor.BorderWidth = 1;
            gaugePointer11.FillColor.Color1 = System.Drawing.Color.WhiteSmoke;
            gaugePointer11.FillColor.GradientFillType = DevComponents.Instrumentation.GradientFillType.VerticalCenter;
            gaugePointer11.Length = 0.7F;
            gaugePointer11.MarkerStyle = DevComponents.Instrumentation.GaugeMarkerStyle.RoundRectangle;
            gaugePointer11.Name = "Pointer1";
            gaugePointer11.NeedleStyle = DevComponents.Instrumentation.NeedlePointerStyle.TaperedCapWithInterior;
            gaugePointer11.ThermoBackColor.BorderColor = System.Drawing.Color.Black;
            gaugePointer11.ThermoBackColor.BorderWidth = 1;
            gaugePointer11.ThermoBackColor.Color1 = System.Drawing.Color.FromArgb(((int)(((byte)(100)))), ((int)(((byte)(60)))), ((int)(((byte)(60)))), ((int)(((byte)(60)))));
            gaugePointer11.Value = 1D;
            gaugePointer11.Width = 0.3F;
            gaugePointer12.AllowUserChange = true;
            gaugePointer12.BulbSize = 0.7F;
            gaugePointer12.BulbStyle = DevComponents.Instrumentation.BulbStyle.StraightLine;
            gaugePointer12.CapFillColor.BorderColor = System.Drawing.Color.DimGray;
            gaugePointer12.CapFillColor.BorderWidth = 1;
            gaugePointer12.CapFillColor.Color1 = System.Drawing.Color.WhiteSmoke;
            gaugePointer12.CapFillColor.Color2 = System.Drawing.Color.DimGray;
            gaugePointer12.FillColor.BorderColor = System.Drawing.Color.DimGray;
            gaugePointer12.FillColor.BorderWidth = 1;
            gaugePointer12.FillColor.Color1 = System.Drawing.Color.WhiteSmoke;
            gaugePointer12.FillColor.GradientFillType = DevComponents.Instrumentation.GradientFillType.VerticalCenter;
            gaugePointer12.Length = 0.7F;
            gaugePointer12.MarkerStyle = DevComponents.Instrumentation.GaugeMarkerStyle.RoundRectangle;
            gaugePointer12.Name = "Pointer2";
            gaugePointer12.Origin = DevComponents.Instrumentation.PointerOrigin.CenterOfScale;
            gaugePointer12.ThermoBackColor.BorderColor = System.Drawing.Color.Black;
            gaugePointer12.ThermoBackColor.BorderWidth = 1;
            gaugePointer12.ThermoBackColor.Color1 = System.Drawing.Color.FromArgb(((int)(((byte)(100)))), ((int)(((byte)(60)))), ((int)(((byte)(60)))), ((int)(((byte)(60)))));
            gaugePointer12.Value = 0D;
            gaugePointer12.Width = 0.3F;
            gaugeLinearScale6.Pointers.AddRange(new DevComponents.Instrumentation.GaugePointer[] {
            gaugePointer11,
            gaugePointer12});
            gaugeSection2.EndValue = 100D;
            gaugeSection2.FillColor.Color1 = System.Drawing.SystemColors.ControlDark;
            gaugeSection2.MajorTickMarkFillColor.Color1 = System.Drawing.Color.Red;
            gaugeSection2.Name = "Section1";
            gaugeSection2.PointerFillColor.GradientFillType = DevComponents.Instrumentation.GradientFillType.VerticalCenter;
            gaugeSection2.StartValue = 0D;
            gaugeLinearScale6.Sections.AddRange(new DevComponents.Instrumentation.GaugeSection[] {
            gaugeSection2});
            gaugeLinearScale6.Size = new System.Drawing.SizeF(1F, 0.96F);
            gaugeLinearScale6.Width = 0.15F;
            this.gcReplayRight.LinearScales.AddRange(new DevComponents.Instrumentation.GaugeLinearScale[] {
            gaugeLinearScale6});
            this.gcReplayRight.Location = new System.Drawing.Point(551, 21);
            this.gcReplayRight.Margin = new System.Windows.Forms.Padding(0);
            this.gcReplayRight.Name = "gcReplayRight";
            this.gcReplayRight.Size = new System.Drawing.Size(32, 215);
            this.gcReplayRight.TabIndex = 53;
            this.gcReplayRight.Text = "gaugeControl2";
            this.gcReplayRight.PointerValueChanged += new System.EventHandler<DevComponents.Instrumentation.PointerChangedEventArgs>(this.gcReplayRight_PointerValueChanged);



            // ucDisplayGraph
            // 

            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.gcReplayBottom);
            this.Controls.Add(this.gcReplayRight);
            this.Controls.Add(this.chartDisplay);
            this.Name = "ucDisplayGraph";
            this.Size = new System.Drawing.Size(584, 305);
            this.Controls.SetChildIndex(this.btnFullScreen, 0);
            this.Controls.SetChildIndex(this.chartDisplay, 0);
            this.Controls.SetChildIndex(this.gcReplayRight, 0);
            this.Controls.SetChildIndex(this.gcReplayBottom, 0);
            ((System.ComponentModel.ISupportInitialize)(this.gcReplayBottom)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gcReplayRight)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion

        private Xceed.Chart.ChartControl chartDisplay;
        private DevComponents.Instrumentation.GaugeControl gcReplayBottom;
        private DevComponents.Instrumentation.GaugeControl gcReplayRight;
    }
}

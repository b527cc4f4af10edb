/*
 * Wraps a WinForms Chart in a user control that always works on its first chart area, with helpers
 * for axis ranges, label formats, colors, titles and series order. The X axis has two modes that
 * replace each other. In one, the user selects a region with the mouse to zoom. In the other, a
 * panel appears with a track bar that sets the visible width and a scroll bar that sets its start.
 * StartXscale and EndXscale switch between the modes. They share the Xmin, Xmax, Xstart, Xsize and
 * XFullSize fields with the two scroll handlers. ChartParameterCtrl's scale-style event also
 * drives the switch. The constructor leaves no chart area, so ClearChart has to run before the
 * axis methods, which otherwise catch the failure and report it through
 * AccessoryLibrary.ShowException.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;

namespace ClassLibraryBase
    {
    public partial class ChartControl : UserControlBase
        {
        #region Axis setup.
        /// <summary>
        /// SetChartArea applies AxisColor to the X and Y1 axis lines and labels, and Axis2Color to
        /// Y2.
        /// </summary>
        Color AxisColor = Color.Navy;
        Color Axis2Color = Color.Navy;
        /// <summary>
        /// Upper limit on the font size when axis labels are auto-fitted; SetChartArea copies it to
        /// all three axes.
        /// </summary>
        int LabelAutoFitMaxFontSize = 8;
        /// <summary>
        /// Links the parameter panel to the chart, then removes the series and chart area the
        /// designer created. The designer's title is kept because SetTitle and ClearChart write to
        /// Titles[0] and expect it to exist.
        /// </summary>
        public ChartControl()
            : base()
            {
            InitializeComponent();

            // Initialize the control...
            ChartParameterCtrl.ChartCtrl = Chart;
            Chart.Series.Clear();
            Chart.ChartAreas.Clear();
            Chart.Titles[0].Text = string.Empty;
            this.ToggleChartStyleCtrlVisibility = false;
            DefaultLegendVisible = true;
            }
        public bool DefaultLegendVisible { get; set; }
        /// <summary>
        /// The chart draws series in collection order, so removing Item and adding it back at the
        /// end makes it draw last, on top. The IndexOf check stops this from adding a series that
        /// belongs to another chart.
        /// </summary>
        public void BringToFront(Series Item)
            {
            if (Chart.Series.IndexOf(Item) >= 0)
                {
                Chart.Series.Remove(Item);
                Chart.Series.Add(Item);
                }
            }
        /// <summary>
        /// Inserting at index 0 makes Item draw first, beneath all other series. A series not in
        /// this chart is ignored.
        /// </summary>
        public void SendToBack(Series Item)
            {
            if(Chart.Series.IndexOf(Item) >= 0)
                {
                Chart.Series.Remove(Item);
                Chart.Series.Insert(0,Item);
                }
            }
        /// <summary>
        /// When true, a right click that finds nothing zoomed shows or hides the parameter panel.
        /// </summary>
        public bool ToggleChartStyleCtrlVisibility { get; set; }
        /// <summary>
        /// This and the properties below only forward to ChartParameterCtrl, which holds the
        /// values.
        /// </summary>
        public bool ShowChartStyleCtrl
            {
            get{return ChartParameterCtrl.Visible;}
            set{ChartParameterCtrl.Visible = value;}
            }
        public int LineThickness
            {
            get{return ChartParameterCtrl.LineThickness;}
            set{ChartParameterCtrl.LineThickness = value;}
            }
        public bool ShowValue
            {
            get{return ChartParameterCtrl.ShowValue;}
            set{ChartParameterCtrl.ShowValue = value;}
            }
        public bool ShowMarker
            {
            get{return ChartParameterCtrl.ShowMarker;}
            set{ChartParameterCtrl.ShowMarker = value;}
            }
        public int MarkerStep
            {
            get{return ChartParameterCtrl.MarkerStep;}
            set{ChartParameterCtrl.MarkerStep = value;}
            }
        public int MarkerSize
            {
            get{return ChartParameterCtrl.MarkerSize;}
            set{ChartParameterCtrl.MarkerSize = value;}
            }
        public void UpdateParameter(Series Item){ChartParameterCtrl.UpdateParameter(Item);}
        /// <summary>
        /// Applies one color to the line, its border, the marker fill and border, and the value
        /// labels, so the whole series reads as one color.
        /// </summary>
        public static void SetSeriesColor(Series Item, Color SeriesColor)
            {
            Item.LabelForeColor = SeriesColor;
            Item.MarkerColor = SeriesColor;
            Item.MarkerBorderColor = SeriesColor;
            Item.Color = SeriesColor;
            Item.BorderColor = SeriesColor;
            }
        #endregion
        /// <summary>
        /// Raised from Chart_AxisViewChanged, one per axis of the first chart area, only while
        /// mouse zooming is active.
        /// </summary>
        public event EventHandler<ViewEventArgs> XaxisViewChanged;
        public event EventHandler<ViewEventArgs> Y1axisViewChanged;
        public event EventHandler<ViewEventArgs> Y2axisViewChanged;
        /// <summary>
        /// False in the designer. If the chart has no area, the failure is reported and false is
        /// returned.
        /// </summary>
        public bool IsXzoomed { get { if (DesignMode) return false; try { return Chart.ChartAreas[0].AxisX.ScaleView.IsZoomed; } catch (Exception e) { AccessoryLibrary.ShowException(e); return false; } } }
        public bool IsY1zoomed { get { if (DesignMode) return false; try { return Chart.ChartAreas[0].AxisY.ScaleView.IsZoomed; } catch (Exception e) { AccessoryLibrary.ShowException(e); return false; } } }
        public bool IsY2zoomed { get { if (DesignMode) return false; try { return Chart.ChartAreas[0].AxisY2.ScaleView.IsZoomed; } catch (Exception e) { AccessoryLibrary.ShowException(e); return false; } } }
        /// <summary>
        /// Compares the changed axis with X, then Y1, then Y2 and raises only the first matching
        /// event that has subscribers. Any exception is ignored.
        /// </summary>
        private void Chart_AxisViewChanged(object sender, ViewEventArgs e)
            {
            try
                {
                if (XaxisViewChanged != null && Chart.ChartAreas[0].AxisX.Equals(e.Axis)) XaxisViewChanged(sender, e);
                else if (Y1axisViewChanged != null && Chart.ChartAreas[0].AxisY.Equals(e.Axis)) Y1axisViewChanged(sender, e);
                else if (Y2axisViewChanged != null && Chart.ChartAreas[0].AxisY2.Equals(e.Axis)) Y2axisViewChanged(sender, e);
                }
            catch
                {
                }
            }
        /// <summary>
        /// Slider state, all in X data units. Xmin and Xmax bound the full range and XFullSize is
        /// their difference. Xstart is the left edge of the visible window and Xsize is its width.
        /// </summary>
        private double Xmin, Xmax;
        private double Xstart, Xsize, XFullSize;
        /// <summary>
        /// Enters slider mode with the whole range visible. Nothing happens beyond EndXscale if
        /// there is no area, no series, or the range is empty or reversed.
        /// </summary>
        public void StartXscale(double Xmin, double Xmax)
            {
            if(Chart.ChartAreas.Count == 0)
                {
                EndXscale();
                return;
                }
            if (Chart.Series.Count == 0)
                {
                EndXscale();
                return;
                }
            if (Xmin >= Xmax)
                {
                EndXscale();
                return;
                }

            this.Xmin = Xmin;
            this.Xmax = Xmax;
            Xstart = Xmin;
            Xsize = Xmax - Xmin;
            XFullSize = Xmax - Xmin;

            // Mouse selection and zoom are turned off, and the view-changed relay is detached, so
            // only the slider moves the axis.
            Chart.ChartAreas[0].CursorX.IsUserSelectionEnabled = false;
            Chart.ChartAreas[0].CursorY.IsUserSelectionEnabled = false;
            Chart.ChartAreas[0].AxisX.ScaleView.Zoomable = false;
            Chart.ChartAreas[0].AxisY.ScaleView.Zoomable = false;
            Chart.ChartAreas[0].AxisY2.ScaleView.Zoomable = false;

            Chart.AxisViewChanged -= Chart_AxisViewChanged;
            PanelHScale.Visible = true;

            // The track bar runs from 1 to 101 and the value 101 means the full width.
            // HTrackBarCtrl_Scroll caps Xsize at XFullSize.
            HTrackBarCtrl.Maximum = Convert.ToInt32(101);
            HTrackBarCtrl.Minimum = Convert.ToInt32(1);
            HTrackBarCtrl.Value = Convert.ToInt32(101);

            // A WinForms scroll bar can reach at most Maximum - LargeChange + 1. With LargeChange
            // 101 on a 0 to 100 bar, the thumb fills the track and Value stays at 0, which matches
            // a full-width view.
            HScrollBarCtrl.Maximum = Convert.ToInt32(100);
            HScrollBarCtrl.Minimum = Convert.ToInt32(0);
            HScrollBarCtrl.Value = Convert.ToInt32(0);
            HScrollBarCtrl.LargeChange = Convert.ToInt32(101);

            Chart.ChartAreas[0].AxisX.Maximum = Xmax;
            Chart.ChartAreas[0].AxisX.Minimum = Xmin;
            HTrackBarCtrl.Scroll += HTrackBarCtrl_Scroll;
            HScrollBarCtrl.Scroll += HScrollBarCtrl_Scroll;

            // The handler is detached while the style is set so that, if setting the style raises
            // OnScaleStyleXChanged, this control does not call back into StartXscale or EndXscale.
            ChartParameterCtrl.OnScaleStyleXChanged -= ChartParameterCtrl_OnScaleStyleXChanged;
            ChartParameterCtrl.ScaleStyleAxisX = ScaleStyle.UseSlider;
            ChartParameterCtrl.OnScaleStyleXChanged += ChartParameterCtrl_OnScaleStyleXChanged;
            }
        /// <summary>
        /// Enters slider mode with only part of the range showing. NaN visible bounds default to
        /// the full range, and bounds outside it are clamped. A call with two arguments binds to
        /// the overload above, because C# prefers the candidate that omits no optional parameters.
        /// </summary>
        public void StartXscale(double Xmin, double Xmax, double VisibleXmin = double.NaN, double VisibleXmax = double.NaN)
            {
            if(Chart.ChartAreas.Count == 0)
                {
                EndXscale();
                return;
                }
            if (Chart.Series.Count == 0)
                {
                EndXscale();
                return;
                }
            if (double.IsNaN(VisibleXmin)) VisibleXmin = Xmin;
            if (double.IsNaN(VisibleXmax)) VisibleXmax = Xmax;
            // Clamping uses Xmin and Xmax before any swap, so with a reversed full range the
            // visible bounds are clamped against the reversed values.
            if (VisibleXmin < Xmin) VisibleXmin = Xmin;
            if (VisibleXmax > Xmax) VisibleXmax = Xmax;
            if(Xmin > Xmax)
                {double Utmp = Xmin; Xmin = Xmax; Xmax = Utmp;}
            if (Xmin >= Xmax)
                {
                EndXscale();
                return;
                }
            if(VisibleXmin > VisibleXmax)
                {double Utmp = VisibleXmin; VisibleXmin = VisibleXmax; VisibleXmax = Utmp;}

            // For example, a full range of 0 to 200 with 50 to 100 visible gives XFullSize 200,
            // Xstart 50 and Xsize 50.
            this.Xmin = Xmin;
            this.Xmax = Xmax;
            XFullSize = Xmax - Xmin;
            Xstart = VisibleXmin;
            Xsize = VisibleXmax - VisibleXmin;

            Chart.ChartAreas[0].CursorX.IsUserSelectionEnabled = false;
            Chart.ChartAreas[0].CursorY.IsUserSelectionEnabled = false;
            Chart.ChartAreas[0].AxisX.ScaleView.Zoomable = false;
            Chart.ChartAreas[0].AxisY.ScaleView.Zoomable = false;
            Chart.ChartAreas[0].AxisY2.ScaleView.Zoomable = false;

            Chart.AxisViewChanged -= Chart_AxisViewChanged;
            PanelHScale.Visible = true;

            HTrackBarCtrl.Maximum = Convert.ToInt32(101);
            HTrackBarCtrl.Minimum = Convert.ToInt32(1);
            // With the example values, the track bar is set to 1 + (int)(100*50/200) = 26, the
            // scroll bar value to (int)(100*50/200) = 25 and LargeChange to 25, so the thumb
            // covers a quarter of the track.
            HTrackBarCtrl.Value = 1 + (int)(100*Xsize/XFullSize);

            HScrollBarCtrl.Maximum = Convert.ToInt32(100);
            HScrollBarCtrl.Minimum = Convert.ToInt32(0);
            HScrollBarCtrl.Value = (int)(100*(Xstart-Xmin)/XFullSize);
            HScrollBarCtrl.LargeChange = (int)(100*Xsize/XFullSize);

            // The axis shows only the visible window, here 50 to 100. The full range exists only
            // in the fields.
            Chart.ChartAreas[0].AxisX.Maximum = Xstart + Xsize;
            Chart.ChartAreas[0].AxisX.Minimum = Xstart;
            HTrackBarCtrl.Scroll += HTrackBarCtrl_Scroll;
            HScrollBarCtrl.Scroll += HScrollBarCtrl_Scroll;

            ChartParameterCtrl.OnScaleStyleXChanged -= ChartParameterCtrl_OnScaleStyleXChanged;
            ChartParameterCtrl.ScaleStyleAxisX = ScaleStyle.UseSlider;
            ChartParameterCtrl.OnScaleStyleXChanged += ChartParameterCtrl_OnScaleStyleXChanged;
            }
        /// <summary>
        /// Returns to mouse zoom mode and hides the slider panel. The view-changed relay is
        /// detached first, so re-attaching it never leaves two subscriptions. It is attached again
        /// only when a chart area exists.
        /// </summary>
        public void EndXscale()
            {
            Chart.AxisViewChanged -= Chart_AxisViewChanged;
            if (Chart.ChartAreas.Count > 0)
                {
                Chart.ChartAreas[0].CursorX.IsUserSelectionEnabled = true;
                Chart.ChartAreas[0].CursorY.IsUserSelectionEnabled = true;
                Chart.ChartAreas[0].AxisX.ScaleView.Zoomable = true;
                Chart.ChartAreas[0].AxisY.ScaleView.Zoomable = true;
                Chart.ChartAreas[0].AxisY2.ScaleView.Zoomable = true;
                Chart.AxisViewChanged += Chart_AxisViewChanged;
                }
            PanelHScale.Visible = false;
            // Detaching the scroll handlers means that slider changes made while hidden no longer
            // move the axis.
            HTrackBarCtrl.Scroll -= HTrackBarCtrl_Scroll;
            HScrollBarCtrl.Scroll -= HScrollBarCtrl_Scroll;

            ChartParameterCtrl.OnScaleStyleXChanged -= ChartParameterCtrl_OnScaleStyleXChanged;
            ChartParameterCtrl.ScaleStyleAxisX = ScaleStyle.EnableZooming;
            ChartParameterCtrl.OnScaleStyleXChanged += ChartParameterCtrl_OnScaleStyleXChanged;
            }
        /// <summary>
        /// Raised after each slider change with the new X axis minimum and maximum.
        /// </summary>
        public event EventHandler<EventArgsMinMaxX> OnXscaled;
        /// <summary>
        /// Maps the scroll position, a percentage of the full range, to the window start while
        /// keeping its width. For example, Xmin 0, XFullSize 200 and Value 25 give Xstart 50, and
        /// with Xsize 50 the axis becomes 50 to 100.
        /// </summary>
        private void HScrollBarCtrl_Scroll(object sender, ScrollEventArgs e)
            {
            Xstart = Xmin + XFullSize * HScrollBarCtrl.Value / 100.0;
            Chart.ChartAreas[0].AxisX.Maximum = Xstart + Xsize;
            Chart.ChartAreas[0].AxisX.Minimum = Xstart;

            if (OnXscaled != null)
                OnXscaled(this, new EventArgsMinMaxX(Chart.ChartAreas[0].AxisX.Minimum, Chart.ChartAreas[0].AxisX.Maximum));
            }
        /// <summary>
        /// Sets the window width as a percentage of the full range while keeping Xstart. For
        /// example, Value 50 with XFullSize 200 gives Xsize 100. Value 101 would give 202, which is
        /// capped at 200. LargeChange follows the value so the scroll thumb shows the visible
        /// fraction.
        /// </summary>
        private void HTrackBarCtrl_Scroll(object sender, EventArgs e)
            {
            HScrollBarCtrl.LargeChange = HTrackBarCtrl.Value;
            Xsize = Math.Min(XFullSize, XFullSize * HTrackBarCtrl.Value / 100.0);
            Chart.ChartAreas[0].AxisX.Maximum = Xstart + Xsize;
            Chart.ChartAreas[0].AxisX.Minimum = Xstart;
            if (OnXscaled != null)
                OnXscaled(this, new EventArgsMinMaxX(Chart.ChartAreas[0].AxisX.Minimum, Chart.ChartAreas[0].AxisX.Maximum));
            }
        public event EventHandler OnZoomReset;
        /// <summary>
        /// ZoomReset(1) undoes one step of an axis's zoom history, so each axis loops until it is
        /// no longer zoomed. Returns true and raises OnZoomReset only if at least one axis was
        /// zoomed. The click handlers use the result to decide whether the click does anything
        /// else.
        /// </summary>
        bool ExecResetScale()
            {
            bool Result = false;
            if (Chart.ChartAreas.Count > 0)
                {
                ChartArea CA = Chart.ChartAreas[0];
                while (CA.AxisX.ScaleView.IsZoomed)
                    {
                    CA.AxisX.ScaleView.ZoomReset(1);
                    Result = true;
                    }
                while (CA.AxisY.ScaleView.IsZoomed)
                    {
                    CA.AxisY.ScaleView.ZoomReset(1);
                    Result = true;
                    }
                while (CA.AxisX2.ScaleView.IsZoomed)
                    {
                    CA.AxisX2.ScaleView.ZoomReset(1);
                    Result = true;
                    }
                while (CA.AxisY2.ScaleView.IsZoomed)
                    {
                    CA.AxisY2.ScaleView.ZoomReset(1);
                    Result = true;
                    }
                }
            if (Result)
                if (OnZoomReset != null)
                    OnZoomReset(this, new EventArgs());
            return Result;
            }

        /// <summary>
        /// Makes the chart recompute the scale of the first area's axes from its current data.
        /// </summary>
        public virtual void ResetAxes()
            {
            try
                {
                Chart.ChartAreas[0].RecalculateAxesScale();
                }
            catch (Exception e)
                {
                AccessoryLibrary.ShowException(e);
                }
            }
        /// <summary>
        /// A NaN bound leaves that bound as it is. The logarithmic flag is always written, so
        /// omitting it switches the axis back to linear.
        /// </summary>
        public virtual void SetAxisXMinMax(double MinX, double MaxX, bool IsLogarithmic = false)
            {
            try
                {
                ChartArea CA = Chart.ChartAreas[0];
                if (!double.IsNaN(MaxX)) CA.AxisX.Maximum = MaxX;
                if (!double.IsNaN(MinX)) CA.AxisX.Minimum = MinX;
                CA.AxisX.IsLogarithmic = IsLogarithmic;
                }
            catch (Exception e)
                {
                AccessoryLibrary.ShowException(e);
                }
            }
        /// <summary>
        /// Writes both bounds and returns true. If there is no chart area, it returns false and
        /// leaves both ref values as passed.
        /// </summary>
        public virtual bool GetAxisXMinMax(ref double MinX, ref double MaxX)
            {
            bool Result = true;
            try
                {
                ChartArea CA = Chart.ChartAreas[0];
                MaxX = CA.AxisX.Maximum;
                MinX = CA.AxisX.Minimum;
                }
            catch (Exception e)
                {
                Result = false;
                AccessoryLibrary.ShowException(e);
                }
            return Result;
            }
        /// <summary>
        /// Same NaN rule as SetAxisXMinMax, applied to the primary Y axis. IsLogarithmic is always
        /// written.
        /// </summary>
        public virtual void SetAxisY1MinMax(double MinY1, double MaxY1, bool IsLogarithmic = false)
            {
            try
                {
                ChartArea CA = Chart.ChartAreas[0];
                if(!double.IsNaN(MaxY1))
                    CA.AxisY.Maximum = MaxY1;
                if(!double.IsNaN(MinY1))
                    CA.AxisY.Minimum = MinY1;
                CA.AxisY.IsLogarithmic = IsLogarithmic;
                }
            catch (Exception e)
                {
                AccessoryLibrary.ShowException(e);
                }
            }
        /// <summary>
        /// Same NaN rule, applied to the secondary Y axis. IsLogarithmic is always written.
        /// </summary>
        public virtual void SetAxisY2MinMax(double MinY2, double MaxY2, bool IsLogarithmic = false)
            {
            try
                {
                ChartArea CA = Chart.ChartAreas[0];
                if (!double.IsNaN(MaxY2))
                    CA.AxisY2.Maximum = MaxY2;
                if (!double.IsNaN(MinY2))
                    CA.AxisY2.Minimum = MinY2;
                CA.AxisY2.IsLogarithmic = IsLogarithmic;
                }
            catch (Exception e)
                {
                AccessoryLibrary.ShowException(e);
                }
            }
        /// <summary>
        /// Reads all four bounds. It returns false, with no value changed, when there is no chart
        /// area.
        /// </summary>
        public virtual bool GetAxisYMinMax(ref double MinY1, ref double MaxY1, ref double MinY2, ref double MaxY2)
            {
            bool Result = true;
            try
                {
                ChartArea CA = Chart.ChartAreas[0];
                MaxY1 = CA.AxisY.Maximum;
                MinY1 = CA.AxisY.Minimum;
                MaxY2 = CA.AxisY2.Maximum;
                MinY2 = CA.AxisY2.Minimum;
                }
            catch (Exception e)
                {
                Result = false;
                AccessoryLibrary.ShowException(e);
                }
            return Result;
            }
        /// <summary>
        /// Sets Y1 and Y2 together, skipping NaN bounds. Unlike the single-axis setters, it leaves
        /// the logarithmic flags unchanged.
        /// </summary>
        public virtual void SetAxisYMinMax(double MinY1, double MaxY1, double MinY2, double MaxY2)
            {
            try
                {
                ChartArea CA = Chart.ChartAreas[0];
                if (!double.IsNaN(MaxY1)) CA.AxisY.Maximum = MaxY1;
                if (!double.IsNaN(MinY1)) CA.AxisY.Minimum = MinY1;
                if (!double.IsNaN(MaxY2)) CA.AxisY2.Maximum = MaxY2;
                if (!double.IsNaN(MinY2)) CA.AxisY2.Minimum = MinY2;
                }

            catch (Exception e)
                {
                AccessoryLibrary.ShowException(e);
                }
            }
        /// <summary>
        /// Applies the default look and mouse behavior to the first chart area, which ClearChart
        /// has just created.
        /// </summary>
        protected virtual void SetChartArea(bool IsXvalueDateTime)
            {
            try
                {
                ChartArea CA = Chart.ChartAreas[0];
                // Cursor interval 0 stops the selection from snapping to an interval. The cursor
                // line is transparent, so only the lime selection band is visible while dragging.
                CA.CursorX.IsUserSelectionEnabled = true;
                CA.CursorX.IsUserEnabled = true;
                CA.CursorX.LineColor = Color.Transparent;
                CA.CursorX.SelectionColor = Color.Lime;
                CA.CursorX.Interval = 0;
                CA.CursorY.IsUserSelectionEnabled = true;
                CA.CursorY.IsUserEnabled = true;
                CA.CursorY.LineColor = Color.Transparent;
                CA.CursorY.SelectionColor = Color.Lime;
                CA.CursorY.Interval = 0;

                CA.AxisX.ScaleView.SmallScrollSizeType = DateTimeIntervalType.Auto;
                CA.AxisX.ScaleView.SmallScrollSize = 1;
                CA.AxisX.ScaleView.Zoomable = true;
                CA.AxisY.ScaleView.Zoomable = true;
                CA.AxisY2.ScaleView.Zoomable = true;
                // Removing the handler before adding it keeps exactly one subscription when this
                // runs more than once.
                Chart.AxisViewChanged -= Chart_AxisViewChanged;
                Chart.AxisViewChanged += Chart_AxisViewChanged;


                CA.AxisX.LineColor = AxisColor;
                CA.AxisX.LabelStyle.ForeColor = AxisColor;
                CA.AxisX.LabelAutoFitMaxFontSize = LabelAutoFitMaxFontSize;
                // Date-time X values get a two-line date and time label. Other X values are shown
                // rounded to whole numbers.
                if (IsXvalueDateTime)
                    CA.AxisX.LabelStyle.Format = "yyyy-MM-dd\nHH:mm:ss";
                else
                    CA.AxisX.LabelStyle.Format = "#0";

                CA.AxisY.LineColor = AxisColor;
                CA.AxisY.LabelStyle.ForeColor = AxisColor;
                CA.AxisY.LabelAutoFitMaxFontSize = LabelAutoFitMaxFontSize;
                CA.AxisY.LabelStyle.Format = "0.###";

                CA.AxisY2.LineColor = Axis2Color;
                CA.AxisY2.LabelStyle.ForeColor = Axis2Color;
                CA.AxisY2.LabelAutoFitMaxFontSize = LabelAutoFitMaxFontSize;
                CA.AxisY2.LabelStyle.Format = "0.###";

                CA.AxisX.MajorGrid.Enabled = true;
                CA.AxisX.MajorGrid.LineColor = System.Drawing.Color.DarkGray;
                CA.AxisX.MajorGrid.LineDashStyle = ChartDashStyle.Dash;
                CA.AxisX.MinorGrid.Enabled = true;
                CA.AxisX.MinorGrid.LineColor = System.Drawing.Color.Silver;
                CA.AxisX.MinorGrid.LineDashStyle = ChartDashStyle.Dot;

                CA.AxisY.MajorGrid.Enabled = true;
                CA.AxisY.MajorGrid.LineColor = System.Drawing.Color.DarkGray;
                CA.AxisY.MajorGrid.LineDashStyle = ChartDashStyle.Dash;
                CA.AxisY.MinorGrid.Enabled = true;
                CA.AxisY.MinorGrid.LineColor = System.Drawing.Color.Silver;
                CA.AxisY.MinorGrid.LineDashStyle = ChartDashStyle.Dot;

                // The Y2 grid uses black dash-dot-dot major lines with no minor grid, so it can be
                // told apart from the Y1 grid.
                CA.AxisY2.MajorGrid.Enabled = true;
                CA.AxisY2.MajorGrid.LineColor = System.Drawing.Color.Black;
                CA.AxisY2.MajorGrid.LineDashStyle = ChartDashStyle.DashDotDot;
                CA.AxisY2.MinorGrid.Enabled = false;
                CA.AxisY2.MinorGrid.LineColor = System.Drawing.Color.Silver;
                CA.AxisY2.MinorGrid.LineDashStyle = ChartDashStyle.Dot;

                // Each axis scales to the data's own range instead of being forced to include
                // zero.
                CA.AxisX.IsStartedFromZero = false;
                CA.AxisY.IsStartedFromZero = false;
                CA.AxisY2.IsStartedFromZero = false;
                }
            catch (Exception e)
                {
                AccessoryLibrary.ShowException(e);
                }
            }
        /// <summary>
        /// Uses one color for the Y1 line, interlace, labels and both grids, replacing the grid
        /// colors SetChartArea chose.
        /// </summary>
        public virtual void SetAxisY1Color(Color Clr)
            {
            try
                {
                ChartArea CA = Chart.ChartAreas[0];
                CA.AxisY.LineColor = Clr;
                CA.AxisY.InterlacedColor = Clr;
                CA.AxisY.LabelStyle.ForeColor = Clr;
                CA.AxisY.MajorGrid.LineColor = Clr;
                CA.AxisY.MinorGrid.LineColor = Clr;
                }
            catch (Exception e)
                {
                AccessoryLibrary.ShowException(e);
                }
            }
        /// <summary>
        /// Same as SetAxisY1Color, applied to the secondary Y axis.
        /// </summary>
        public virtual void SetAxisY2Color(Color Clr)
            {
            try
                {
                ChartArea CA = Chart.ChartAreas[0];
                CA.AxisY2.LineColor = Clr;
                CA.AxisY2.InterlacedColor = Clr;
                CA.AxisY2.LabelStyle.ForeColor = Clr;
                CA.AxisY2.MajorGrid.LineColor = Clr;
                CA.AxisY2.MinorGrid.LineColor = Clr;
                }
            catch (Exception e)
                {
                AccessoryLibrary.ShowException(e);
                }
            }
        /// <summary>
        /// This and the next two setters change only the logarithmic flag of one axis. Bounds and
        /// formats are left as they are.
        /// </summary>
        public virtual void SetAxisXLogarithmic(bool AxisX)
            {
            try
                {
                ChartArea CA = Chart.ChartAreas[0];
                CA.AxisX.IsLogarithmic = AxisX;
                }
            catch (Exception e)
                {
                AccessoryLibrary.ShowException(e);
                }
            }
        public virtual void SetAxisY1Logarithmic(bool AxisY)
            {
            try
                {
                ChartArea CA = Chart.ChartAreas[0];
                CA.AxisY.IsLogarithmic = AxisY;
                }
            catch (Exception e)
                {
                AccessoryLibrary.ShowException(e);
                }
            }
        public virtual void SetAxisY2Logarithmic(bool AxisY2)
            {
            try
                {
                ChartArea CA = Chart.ChartAreas[0];
                CA.AxisY2.IsLogarithmic = AxisY2;
                }
            catch (Exception e)
                {
                AccessoryLibrary.ShowException(e);
                }
            }
        /// <summary>
        /// A null title leaves that axis title unchanged, while an empty string clears it.
        /// </summary>
        public virtual void SetAxisTitle(string Xstring, string Ystring, string Y2string)
            {
            try
                {
                if (Xstring != null)
                    Chart.ChartAreas[0].AxisX.Title = Xstring;
                if (Ystring != null)
                    Chart.ChartAreas[0].AxisY.Title = Ystring;
                if (Y2string != null)
                    Chart.ChartAreas[0].AxisY2.Title = Y2string;
                }
            catch (Exception e)
                {
                AccessoryLibrary.ShowException(e);
                }
            }
        public void ClearChart()
            {
            ClearChart(false);
            }
        /// <summary>
        /// Removes all series and replaces the chart area with a new one. Earlier bounds, formats,
        /// colors and zoom history are lost, and SetChartArea then reapplies the defaults. The
        /// scale style is set back to mouse zooming.
        /// </summary>
        public void ClearChart(bool IsXvalueDateTime)
            {
            try
                {
                Chart.Series.Clear();
                Chart.ChartAreas.Clear();
                Chart.ChartAreas.Add(new ChartArea());
                Chart.Titles[0].Text = string.Empty;
                SetChartArea(IsXvalueDateTime);
                ChartParameterCtrl.ScaleStyleAxisX = ScaleStyle.EnableZooming;
                }
            catch (Exception e)
                {
                AccessoryLibrary.ShowException(e);
                }
            }
        /// <summary>
        /// Builds a fresh non-date chart, then overrides the label formats that are not null. Y1
        /// starts from zero by default, unlike the SetChartArea default. Y2's zero setting is left
        /// unchanged.
        /// </summary>
        public void ClearChart(string XFormat, string Y1Format, string Y2Format, bool AxisYStartedFromZero = true)
            {
            ClearChart(false);
            try
                {
                if (XFormat != null)
                    Chart.ChartAreas[0].AxisX.LabelStyle.Format = XFormat;
                if (Y1Format != null)
                    Chart.ChartAreas[0].AxisY.LabelStyle.Format = Y1Format;
                if (Y2Format != null)
                    Chart.ChartAreas[0].AxisY2.LabelStyle.Format = Y2Format;

                Chart.ChartAreas[0].AxisY.IsStartedFromZero = AxisYStartedFromZero;
                }
            catch (Exception e)
                {
                AccessoryLibrary.ShowException(e);
                }
            }
        /// <summary>
        /// Titles[0] is the title the designer created, which the constructor keeps.
        /// </summary>
        public void SetTitle(string Text)
            {
            try{Chart.Titles[0].Text = Text;}
            catch (Exception e){AccessoryLibrary.ShowException(e);}
            }
        /// <summary>
        /// Sets both X bounds directly and does not skip NaN values.
        /// </summary>
        public void SetXRange(double Xmin, double Xmax)
            {
            try
                {
                Chart.ChartAreas[0].AxisX.Minimum = Xmin;
                Chart.ChartAreas[0].AxisX.Maximum = Xmax;
                }
            catch (Exception e)
                {
                AccessoryLibrary.ShowException(e);
                }
            }
        /// <summary>
        /// A double click first undoes any zoom. Only when nothing was zoomed is it passed on as
        /// this control's DoubleClick.
        /// </summary>
        private void Chart_DoubleClick(object sender, EventArgs e)
            {
            if (!ExecResetScale())
                this.OnDoubleClick(e);
            }
        /// <summary>
        /// A right click also undoes zoom first. When nothing was zoomed, and toggling is allowed,
        /// it shows or hides the parameter panel.
        /// </summary>
        private void Chart_MouseClick(object sender, MouseEventArgs e)
            {
            if (e.Button == MouseButtons.Right)
                {
                if (!ExecResetScale())
                    if(ToggleChartStyleCtrlVisibility) ShowChartStyleCtrl = !ShowChartStyleCtrl;
                }
            }
        /// <summary>
        /// Resets every zoomed axis of the first area and ignores whether anything changed.
        /// </summary>
        public void ZoomReset()
            {
            ExecResetScale();
            }
        /// <summary>
        /// Enters slider mode using the current X axis bounds as the full range, all of it visible.
        /// </summary>
        private void StartXscale()
            {
            if(Chart.ChartAreas.Count == 0)
                {
                EndXscale();
                return;
                }
            StartXscale(Chart.ChartAreas[0].AxisX.Minimum, Chart.ChartAreas[0].AxisX.Maximum);
            }
        /// <summary>
        /// Called when the user picks a scale style in the parameter panel. Zooming returns to
        /// mouse mode and UseSlider starts slider mode. Other values do nothing.
        /// </summary>
        private void ChartParameterCtrl_OnScaleStyleXChanged(object sender, ScaleStyleArgs e)
            {
            switch (e.ScaleStyleAxisX)
                {
                case ScaleStyle.EnableZooming:
                    EndXscale();
                    break;
                case ScaleStyle.UseSlider:
                    StartXscale();
                    break;
                }
            }
        }
    }

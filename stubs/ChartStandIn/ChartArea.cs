// Stand-in for the framework chart control (System.Windows.Forms.DataVisualization), which Mono
// lacks: chart area, axes with their scale view, labels, grids and the selection cursors.
using System.Collections.Generic;
using System.Drawing;

namespace System.Windows.Forms.DataVisualization.Charting
{
    public class ChartArea : ChartNamedElement
    {
        public ChartArea()
        {
            AxisX = new Axis(this, Axis.Kind.X);
            AxisX2 = new Axis(this, Axis.Kind.X2);
            AxisY = new Axis(this, Axis.Kind.Y);
            AxisY2 = new Axis(this, Axis.Kind.Y2);
        }
        public Axis AxisX { get; }
        public Axis AxisX2 { get; }
        public Axis AxisY { get; }
        public Axis AxisY2 { get; }
        public Cursor CursorX { get; } = new Cursor();
        public Cursor CursorY { get; } = new Cursor();
        /// <summary>Automatic bounds are worked out from the data at each paint, so a repaint is all it takes.</summary>
        public void RecalculateAxesScale() { Chart?.Invalidate(); }
        /// <summary>The plot rectangle of the last paint, for mouse selection.</summary>
        internal Rectangle PlotRect;
    }

    public class Axis
    {
        internal enum Kind { X, X2, Y, Y2 }
        internal readonly ChartArea Area;
        internal readonly Kind Which;
        private double _Minimum = double.NaN, _Maximum = double.NaN;
        /// <summary>The range of the last paint, for mouse selection.</summary>
        internal double DrawMin, DrawMax;

        internal Axis(ChartArea area, Kind which)
        {
            Area = area;
            Which = which;
            ScaleView = new AxisScaleView(this);
        }
        public bool IsStartedFromZero { get; set; } = true;
        public LabelStyle LabelStyle { get; } = new LabelStyle();
        public Grid MajorGrid { get; } = new Grid(true);
        public Grid MinorGrid { get; } = new Grid(false);
        public AxisScaleView ScaleView { get; }
        /// <summary>Kept as set; nothing in the project sets it to true, so the axis is drawn linear.</summary>
        public bool IsLogarithmic { get; set; }
        public Color LineColor { get; set; } = Color.Black;
        public Color InterlacedColor { get; set; } = Color.White;
        public int LabelAutoFitMaxFontSize { get; set; } = 10;
        public string Title { get; set; } = string.Empty;

        /// <summary>The set bound, or (NaN set) the automatic one from the data; NaN without data.</summary>
        public double Minimum
        {
            get { if (!double.IsNaN(_Minimum)) return _Minimum; AutoRange(out double min, out _); return min; }
            set { _Minimum = value; Repaint(); }
        }
        public double Maximum
        {
            get { if (!double.IsNaN(_Maximum)) return _Maximum; AutoRange(out _, out double max); return max; }
            set { _Maximum = value; Repaint(); }
        }

        internal void Repaint() { Area.Chart?.Invalidate(); }

        /// <summary>X values are dates when a series of the area says so.</summary>
        internal bool IsDateTime
        {
            get
            {
                if (Which != Kind.X || Area.Chart == null) return false;
                foreach (Series s in Area.Chart.Series)
                    if (Area.Chart.IsInArea(s, Area) && s.XValueType == ChartValueType.DateTime) return true;
                return false;
            }
        }

        /// <summary>
        /// Data range of the area's series on this axis (Y2 holds the Secondary ones), taking in 0
        /// when IsStartedFromZero (not on date axes) and rounded outward to a round step on
        /// number axes. NaN when there is no data.
        /// </summary>
        internal void AutoRange(out double min, out double max)
        {
            min = double.PositiveInfinity;
            max = double.NegativeInfinity;
            Chart chart = Area.Chart;
            if (chart != null && Which != Kind.X2)
                foreach (Series s in chart.Series)
                {
                    if (!chart.IsInArea(s, Area)) continue;
                    if (Which != Kind.X && (s.YAxisType == AxisType.Secondary) != (Which == Kind.Y2)) continue;
                    foreach (DataPoint p in s.Points)
                    {
                        double v = Which == Kind.X ? p.XValue : p.YValues[0];
                        if (double.IsNaN(v) || double.IsInfinity(v)) continue;
                        min = Math.Min(min, v);
                        max = Math.Max(max, v);
                    }
                }
            if (min > max)
            {
                min = max = double.NaN;
                return;
            }
            bool date = IsDateTime;
            if (IsStartedFromZero && !date)
            {
                min = Math.Min(min, 0);
                max = Math.Max(max, 0);
            }
            if (min == max)
            {
                double d = date ? 1 / 24.0 : (min == 0 ? 1 : Math.Abs(min) * 0.1);
                min -= d;
                max += d;
            }
            if (!date)
            {
                double step = Chart.NiceStep(max - min, 5);
                min = Math.Floor(min / step) * step;
                max = Math.Ceiling(max / step) * step;
            }
        }

        /// <summary>The range drawn: the zoomed view, else Minimum/Maximum; 0..1 when nothing gives one.</summary>
        internal void ViewRange(out double min, out double max)
        {
            if (ScaleView.IsZoomed)
            {
                min = ScaleView.Position;
                max = min + ScaleView.Size;
                return;
            }
            min = Minimum;
            max = Maximum;
            if (double.IsNaN(min)) min = double.IsNaN(max) ? 0 : max - 1;
            if (double.IsNaN(max) || max <= min) max = min + 1;
        }
    }

    /// <summary>
    /// The zoomed part of an axis. Each zoom keeps the view before it, and ZoomReset(n) steps back
    /// n views; the axis is zoomed while a view size is set.
    /// </summary>
    public class AxisScaleView
    {
        private readonly Axis Axis;
        private readonly Stack<double[]> History = new Stack<double[]>();
        internal double Position = double.NaN, Size = double.NaN;

        internal AxisScaleView(Axis axis) { Axis = axis; }
        public bool Zoomable { get; set; } = true;
        public DateTimeIntervalType SmallScrollSizeType { get; set; }
        public double SmallScrollSize { get; set; } = double.NaN;
        public bool IsZoomed { get { return !double.IsNaN(Size); } }

        internal void Zoom(double start, double end)
        {
            History.Push(new[] { Position, Size });
            Position = Math.Min(start, end);
            Size = Math.Abs(end - start);
            Axis.Repaint();
        }

        public void ZoomReset(int numberOfViews)
        {
            for (int i = 0; i < numberOfViews; i++)
            {
                if (History.Count == 0)
                {
                    Position = Size = double.NaN;
                    break;
                }
                double[] view = History.Pop();
                Position = view[0];
                Size = view[1];
            }
            Axis.Repaint();
        }
    }

    public class LabelStyle
    {
        /// <summary>.NET format string for the axis labels (a date format on date axes).</summary>
        public string Format { get; set; } = string.Empty;
        public Color ForeColor { get; set; } = Color.Black;
    }

    public class Grid
    {
        internal Grid(bool enabled) { Enabled = enabled; }
        public bool Enabled { get; set; }
        public Color LineColor { get; set; } = Color.Black;
        public ChartDashStyle LineDashStyle { get; set; } = ChartDashStyle.Solid;
    }

    /// <summary>
    /// Mouse selection on one direction of an area: while IsUserSelectionEnabled, a drag over the
    /// plot shows a band in SelectionColor and zooms the axis (when its view is Zoomable).
    /// IsUserEnabled, LineColor and Interval are kept as set.
    /// </summary>
    public class Cursor
    {
        public bool IsUserSelectionEnabled { get; set; }
        public bool IsUserEnabled { get; set; }
        public Color LineColor { get; set; } = Color.Red;
        public Color SelectionColor { get; set; } = Color.LightGray;
        public double Interval { get; set; } = 1;
    }

    public class ViewEventArgs : EventArgs
    {
        internal ViewEventArgs(Axis axis) { Axis = axis; }
        public Axis Axis { get; }
    }
}

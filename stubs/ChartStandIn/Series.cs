// Stand-in for the framework chart control (System.Windows.Forms.DataVisualization), which Mono
// lacks: a series, its data points and its label style.
using System.Collections.ObjectModel;
using System.Drawing;
using System.Globalization;

namespace System.Windows.Forms.DataVisualization.Charting
{
    public class Series : ChartNamedElement
    {
        public Series() { Points = new DataPointCollection(this); }
        /// <summary>Name of the area it is drawn in; empty or unknown means the first area.</summary>
        public string ChartArea { get; set; } = string.Empty;
        public SeriesChartType ChartType { get; set; } = SeriesChartType.Line;
        public string Legend { get; set; } = string.Empty;
        /// <summary>Legend entry; the series name when empty.</summary>
        public string LegendText { get; set; } = string.Empty;
        /// <summary>Line colour; empty takes the next palette colour.</summary>
        public Color Color { get; set; } = Color.Empty;
        public Color BorderColor { get; set; } = Color.Empty;
        // Settings that the chart style panel changes on shown series repaint at once.
        public int BorderWidth { get { return _BorderWidth; } set { _BorderWidth = value; Chart?.Invalidate(); } }
        private int _BorderWidth = 1;
        public ChartDashStyle BorderDashStyle { get; set; } = ChartDashStyle.Solid;
        public Color LabelForeColor { get; set; } = Color.Black;
        public Color MarkerColor { get { return _MarkerColor; } set { _MarkerColor = value; Chart?.Invalidate(); } }
        private Color _MarkerColor = Color.Empty;
        public Color MarkerBorderColor { get { return _MarkerBorderColor; } set { _MarkerBorderColor = value; Chart?.Invalidate(); } }
        private Color _MarkerBorderColor = Color.Empty;
        public MarkerStyle MarkerStyle { get { return _MarkerStyle; } set { _MarkerStyle = value; Chart?.Invalidate(); } }
        private MarkerStyle _MarkerStyle = MarkerStyle.None;
        public int MarkerSize { get { return _MarkerSize; } set { _MarkerSize = value; Chart?.Invalidate(); } }
        private int _MarkerSize = 5;
        /// <summary>A marker on every n-th point.</summary>
        public int MarkerStep { get { return _MarkerStep; } set { _MarkerStep = value; Chart?.Invalidate(); } }
        private int _MarkerStep = 1;
        public bool IsVisibleInLegend { get; set; } = true;
        public bool IsValueShownAsLabel { get { return _IsValueShownAsLabel; } set { _IsValueShownAsLabel = value; Chart?.Invalidate(); } }
        private bool _IsValueShownAsLabel;
        public ChartValueType XValueType { get; set; } = ChartValueType.Double;
        public ChartValueType YValueType { get; set; } = ChartValueType.Double;
        public AxisType YAxisType { get; set; } = AxisType.Primary;
        public SmartLabelStyle SmartLabelStyle { get; set; } = new SmartLabelStyle();
        public DataPointCollection Points { get; }
    }

    public class DataPoint
    {
        internal readonly double XValue;
        internal readonly double[] YValues;
        internal DataPoint(double x, double[] y)
        {
            XValue = x;
            YValues = y;
        }
    }

    public class DataPointCollection : Collection<DataPoint>
    {
        private readonly Series Series;
        internal DataPointCollection(Series series) { Series = series; }

        public int AddXY(double xValue, double yValue)
        {
            Add(new DataPoint(xValue, new[] { yValue }));
            return Count - 1;
        }

        /// <summary>Dates are kept as OLE automation dates, other values as doubles; null is an empty (NaN) value.</summary>
        public int AddXY(object xValue, params object[] yValue)
        {
            if (yValue == null || yValue.Length == 0) throw new ArgumentNullException(nameof(yValue));
            Add(new DataPoint(ToDouble(xValue), Array.ConvertAll(yValue, ToDouble)));
            return Count - 1;
        }

        private static double ToDouble(object value)
        {
            if (value == null || value is DBNull) return double.NaN;
            if (value is DateTime date) return date.ToOADate();
            return Convert.ToDouble(value, CultureInfo.InvariantCulture);
        }

        protected override void InsertItem(int index, DataPoint item)
        {
            base.InsertItem(index, item);
            Series.Chart?.Invalidate();
        }
    }

    /// <summary>Kept as set: value labels are drawn plainly above their points.</summary>
    public class SmartLabelStyle
    {
        public bool IsMarkerOverlappingAllowed { get; set; } = true;
        public bool IsOverlappedHidden { get; set; } = true;
        public Color CalloutLineColor { get; set; } = Color.Black;
        public LabelCalloutStyle CalloutStyle { get; set; }
        public bool Enabled { get; set; } = true;
    }
}

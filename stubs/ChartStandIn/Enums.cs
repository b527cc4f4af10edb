// Stand-in for the framework chart control (System.Windows.Forms.DataVisualization), which Mono
// lacks: the enumerations, holding only the values the project uses.
namespace System.Windows.Forms.DataVisualization.Charting
{
    public enum SeriesChartType { Line }

    public enum ChartValueType { Double, DateTime }

    public enum AxisType { Primary, Secondary }

    public enum MarkerStyle { None, Circle }

    public enum ChartDashStyle { Solid, Dash, Dot, DashDotDot }

    public enum DateTimeIntervalType { Auto }

    public enum LabelCalloutStyle { Box }
}

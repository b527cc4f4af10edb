/*
 * Builds chart series from caller-supplied lists of X and Y values and attaches them to the
 * inherited Chart, rather than streaming points in as they arrive. AddY1Series and AddY2Series
 * both route through AddSeries and differ only in whether the series uses the primary or the
 * secondary Y axis. Remove and Append let callers detach and reattach a returned Series without
 * creating duplicates.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;

namespace ClassLibraryBase
{
    /// <summary>
    /// 自分で用意したListでのチャート表示
    /// リアルタイムではなくて、作り込み逐次実行
    /// </summary>
    public class ArrayChartControl : ChartControl
    {
        /// <summary>
        /// Windows デザイナー
        /// </summary>
        private IContainer components;

        /// <summary>
        /// 自分で用意したListでのチャート表示
        /// リアルタイムではなくて、作り込み逐次実行
        /// </summary>
        public ArrayChartControl()
            : base()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// Returns the series even when an exception is caught and shown. In that case the series
        /// may not have been added to the chart, or may hold only some of its points.
        /// </summary>
        private Series AddSeries(string LineName, SeriesChartType ChartType, ChartDashStyle DashStyle, MarkerStyle MarkerStyle, List<double> ListX, List<double> ListY, AxisType YAxis)
        {
            Series series = new Series();
            try
            {
                this.Cursor = Cursors.WaitCursor;

                // Runs before the explicit assignments below, so the arguments override any of the
                // same properties it sets.
                this.UpdateParameter(series);

                series.Name = LineName;
                series.ChartType = ChartType;
                series.BorderDashStyle = DashStyle;
                series.IsVisibleInLegend = this.DefaultLegendVisible;
                series.IsValueShownAsLabel = false;
                series.XValueType = ChartValueType.Double;
                series.YValueType = ChartValueType.Double;
                series.YAxisType = YAxis;
                series.MarkerStyle = MarkerStyle;

                // If either list is null, the series is still added to the chart, just with no
                // points.
                if (ListX != null && ListY != null)
                {
                    // Points are paired by index up to the length of the shorter list. For
                    // example, 5 X values and 3 Y values give 3 points, and the last 2 X values
                    // are ignored.
                    for (int i = 0; i < ListX.Count && i < ListY.Count; i++)
                    {
                        series.Points.AddXY(ListX[i], ListY[i]);
                    }
                }
                this.Chart.Series.Add(series);

            }
            catch (System.Exception e)
            {
                AccessoryLibrary.ShowException(e);
            }
            finally
            {
                // Restored in finally so the wait cursor set above never outlives the call, even
                // after an exception.
                this.Cursor = Cursors.Default;
            }
            return series;
        }

        public void Remove(Series ChartSeries)
        {
            // The IndexOf check makes removing a series that is not on the chart a no-op.
            if (this.Chart.Series.IndexOf(ChartSeries) >= 0)
            {
                this.Chart.Series.Remove(ChartSeries);
            }
        }

        public void Append(Series ChartSeries)
        {
            // Adding only when the series is absent keeps the same Series object from appearing
            // twice in the collection.
            if (this.Chart.Series.IndexOf(ChartSeries) < 0)
            {
                this.Chart.Series.Add(ChartSeries);
            }
        }


        public Series AddY1Series(string LineName, SeriesChartType ChartType = SeriesChartType.Line, ChartDashStyle DashStyle = ChartDashStyle.Solid, MarkerStyle MarkerStyle = MarkerStyle.Circle, List<double> ListX = null, List<double> ListY = null)
        {
            return AddSeries(LineName, ChartType, DashStyle, MarkerStyle, ListX, ListY, AxisType.Primary);
        }

        public Series AddY2Series(string LineName, SeriesChartType ChartType = SeriesChartType.Line, ChartDashStyle DashStyle = ChartDashStyle.Solid, MarkerStyle MarkerStyle = MarkerStyle.Circle, List<double> ListX = null, List<double> ListY = null)
        {
            return AddSeries(LineName, ChartType, DashStyle, MarkerStyle, ListX, ListY, AxisType.Secondary);
        }

        /// <summary>
        /// 使用されているリソースに対してクリーンアップを実行します。
        /// </summary>
        /// <param name="disposing">マネージ リソースが破棄される場合 true、破棄されない場合は false です。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows フォーム デザイナーで生成されたコード

        /// <summary>
        /// デザイナー サポートに必要なメソッドです。このメソッドの内容を
        /// コード エディターで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.AutoScaleMode = AutoScaleMode.Font;
        }

        #endregion
    }
}

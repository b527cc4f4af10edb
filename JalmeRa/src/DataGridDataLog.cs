/*
 * Shows logged samples in a grid and plots selected columns as line series on up to three charts.
 * SetUpGridColumn rebuilds the grid columns and creates one series per charted column, recording
 * each series in ChartItemList under its column name. AppendRecord then adds a row through the
 * base class and plots every item whose column name matches a recorded series, using the record's
 * DateTime item as the X value. Charts must be assigned before SetUpGridColumn runs, and
 * SetUpGridColumn must run before AppendRecord, or no series exist to receive points.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Printing;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting; // Series

using ClassLibraryBase;

namespace JalmeRa
{
    [ToolboxItem(true)]
    public class DataGridDataLog : DataGridSass0000
    {
        /// <summary>
        /// Designer container; Dispose releases it only when it is non-null.
        /// </summary>
        private IContainer components = null;

        #region "Chart"
        /// <summary>
        /// A null chart gets no series in SetUpGridColumn, so nothing is plotted for its columns.
        /// </summary>
        private ChartControl _ChartFlow = null;
        private ChartControl _ChartTemperature = null;
        private ChartControl _ChartPressure = null;

        /// <summary>
        /// The setter only stores the reference; series made by an earlier SetUpGridColumn stay on
        /// the old chart and keep receiving points until setup runs again.
        /// </summary>
        public ChartControl ChartFlow
        {
            get { return (_ChartFlow); }
            set { _ChartFlow = value; }
        }

        public ChartControl ChartTemperature
        {
            get { return (_ChartTemperature); }
            set { _ChartTemperature = value; }
        }

        public ChartControl ChartPressure
        {
            get { return (_ChartPressure); }
            set { _ChartPressure = value; }
        }

        /// <summary>
        /// Used as BorderWidth, the line thickness, of every series this class creates.
        /// </summary>
        private const Int32 LinePenWidth = 2;

        /// <summary>
        /// Pairs a series with the grid column name whose values it plots; AppendRecord matches on
        /// Name, so it must equal the column's ColName.
        /// </summary>
        private struct ChartItem
        {
            public Series Line;
            public String Name;

            public ChartItem(Series Line, String Name)
            {
                this.Line = Line;
                this.Name = Name;
            }
        }
        /// <summary>
        /// Rebuilt from scratch by each SetUpGridColumn call and only read by AppendRecord.
        /// </summary>
        private List<ChartItem> ChartItemList = new List<ChartItem>();
        #endregion

        #region "Column Set Control"
        /// <summary>
        /// The ToString of each member is the column key that grid columns use and that
        /// AppendRecord compares with DataControl.ColumnName, so renaming a member changes that
        /// key.
        /// </summary>
        public enum ColumnName
        {
            DateTime,
            AmbientTemp,
            Pressure,
            FilterTemp,
            Flow,
            PumpBoxTemp
        };

        /// <summary>
        /// Default column definitions; FilterList and FlowList start empty and must be filled by
        /// the caller, one entry per filter or flow channel.
        /// </summary>
        public class ColControlSet
        {
            public ColControl ColDateTime = new ColControl(ColumnName.DateTime.ToString(), "Date/Time", String.Empty, UtilityFunc.ISO_DateTimeFormat);
            public ColControl ColAmbientTemp = new ColControl(ColumnName.AmbientTemp.ToString(), "Ambient T", "(C)", UtilityFunc.OneDecimalFormat);
            public ColControl ColPressure = new ColControl(ColumnName.Pressure.ToString(), "Pressure", "(mmHg)", UtilityFunc.ZeroDecimalFormat);
            public List<ColControl> FilterList = new List<ColControl>();
            public List<ColControl> FlowList = new List<ColControl>();
            public ColControl ColPumpBoxTemp = new ColControl(ColumnName.PumpBoxTemp.ToString(), "PumpBox T", "(C)", UtilityFunc.OneDecimalFormat);
        }
        #endregion

        /// <summary>
        /// Pixel widths: the date/time column gets 150 and every other column 100.
        /// </summary>
        private const Int32 DateTimeColumnWidth = 150;
        private const Int32 ColumnWidth = 100;

        public DataGridDataLog() : base()
        {
            InitializeComponent();

            SetGridType(DataGridType.DataLog);
        }

        /// <summary>
        /// Base adds the row first, so a row is appended even when nothing is charted. The first
        /// item named "DateTime" supplies X for every point. If there is none, no point is plotted
        /// for this record. Example: items DateTime, AmbientTemp=21.5 and Pressure=760 with only
        /// the pressure chart set up give one point (time, 760) on the pressure series. AmbientTemp
        /// is ignored because it has no series.
        /// </summary>
        public override void AppendRecord(List<DataControl> Items)
        {
            base.AppendRecord(Items);

            #region "Chart DateTime"
            DataControl oDateTime = null;
            foreach (DataControl oItem in Items)
            {
                if (oItem.ColumnName == ColumnName.DateTime.ToString())
                {
                    oDateTime = oItem;
                    break;
                }
            }
            #endregion

            #region "Chart the Rest"
            if (oDateTime != null)
            {
                foreach (DataControl oItem in Items)
                {
                    // No series is ever named DateTime, so the date item itself adds no point. The
                    // break means that if two series share a name, only the first one gets the
                    // value.
                    foreach (ChartItem oChartItem in ChartItemList)
                    {
                        if (oItem.ColumnName == oChartItem.Name)
                        {
                            oChartItem.Line.Points.AddXY(oDateTime.Value, oItem.Value);
                            break;
                        }
                    }
                }
            }
            #endregion
        }

        /// <summary>
        /// Grid columns are added in the order date/time, ambient, pressure, filters, flows, then
        /// pump box. Chart series are added per chart. The date/time header uses ColLabel and the
        /// others use ColLabelWithUnit. Legends use ColLabel only, so they carry no unit.
        /// </summary>
        public void SetUpGridColumn(ColControlSet ColCtrlSet, Boolean PumpBoxTempExists)
        {
            #region "Clear data grid view"
            // Both are cleared so that calling setup again does not duplicate columns or leave
            // stale series in the lookup list.
            DataGridViewCtrl.Columns.Clear();
            ChartItemList.Clear();
            #endregion

            #region "SetUp Data Grid"
            this.AddColumn(ColCtrlSet.ColDateTime.ColName, ColCtrlSet.ColDateTime.ColLabel, DateTimeColumnWidth,
                DataGridViewAutoSizeColumnMode.None);
            this.SetFormat(ColCtrlSet.ColDateTime.ColName, ColCtrlSet.ColDateTime.ColFormat);
            // Frozen keeps the date/time column visible while the other columns scroll
            // horizontally.
            this.SetFrozen(ColCtrlSet.ColDateTime.ColName, true);

            this.AddColumn(ColCtrlSet.ColAmbientTemp.ColName, ColCtrlSet.ColAmbientTemp.ColLabelWithUnit, ColumnWidth, 
                DataGridViewAutoSizeColumnMode.None);
            this.SetFormat(ColCtrlSet.ColAmbientTemp.ColName, ColCtrlSet.ColAmbientTemp.ColFormat);

            this.AddColumn(ColCtrlSet.ColPressure.ColName, ColCtrlSet.ColPressure.ColLabelWithUnit, ColumnWidth,
                DataGridViewAutoSizeColumnMode.None);
            this.SetFormat(ColCtrlSet.ColPressure.ColName, ColCtrlSet.ColPressure.ColFormat);

            foreach (ColControl oCol in ColCtrlSet.FilterList)
            {
                this.AddColumn(oCol.ColName, oCol.ColLabelWithUnit, ColumnWidth, DataGridViewAutoSizeColumnMode.None);
                this.SetFormat(oCol.ColName, oCol.ColFormat);
            }

            foreach (ColControl oCol in ColCtrlSet.FlowList)
            {
                this.AddColumn(oCol.ColName, oCol.ColLabelWithUnit, ColumnWidth, DataGridViewAutoSizeColumnMode.None);
                this.SetFormat(oCol.ColName, oCol.ColFormat);
            }

            // The same flag gates the pump box series on the temperature chart, so the column and
            // its line appear together.
            if (PumpBoxTempExists)
            {
                this.AddColumn(ColCtrlSet.ColPumpBoxTemp.ColName, ColCtrlSet.ColPumpBoxTemp.ColLabelWithUnit, ColumnWidth,
                    DataGridViewAutoSizeColumnMode.None);
                this.SetFormat(ColCtrlSet.ColPumpBoxTemp.ColName, ColCtrlSet.ColPumpBoxTemp.ColFormat);
            }
            #endregion

            #region "Chart Flow"
            // Each flow column gets its own line on the flow chart. X is typed DateTime to match
            // the DateTime value that AppendRecord passes to AddXY.
            if (this.ChartFlow != null)
            {
                this.ChartFlow.ClearChart(true);

                foreach (ColControl oCol in ColCtrlSet.FlowList)
                {
                    Series oLine = new Series();
                    oLine.ChartType = SeriesChartType.Line;
                    oLine.BorderWidth = LinePenWidth;
                    oLine.LegendText = oCol.ColLabel;
                    oLine.XValueType = ChartValueType.DateTime;
                    oLine.YValueType = ChartValueType.Double;

                    ChartItemList.Add(new ChartItem(oLine, oCol.ColName));

                    this.ChartFlow.Chart.Series.Add(oLine);
                }
            }
            #endregion

            #region "Chart Temperature"
            // The temperature chart holds ambient, each filter, and pump box when present, in the
            // same order as the grid columns.
            if (ChartTemperature != null)
            {
                this.ChartTemperature.ClearChart(true);

                Series oLineAmbientTemp = new Series();
                oLineAmbientTemp.ChartType = SeriesChartType.Line;
                oLineAmbientTemp.BorderWidth = LinePenWidth;
                oLineAmbientTemp.LegendText = ColCtrlSet.ColAmbientTemp.ColLabel;
                oLineAmbientTemp.XValueType = ChartValueType.DateTime;
                oLineAmbientTemp.YValueType = ChartValueType.Double;

                ChartItemList.Add(new ChartItem(oLineAmbientTemp, ColCtrlSet.ColAmbientTemp.ColName));

                this.ChartTemperature.Chart.Series.Add(oLineAmbientTemp);

                foreach (ColControl oCol in ColCtrlSet.FilterList)
                {
                    Series oLine = new Series();
                    oLine.ChartType = SeriesChartType.Line;
                    oLine.BorderWidth = LinePenWidth;
                    oLine.LegendText = oCol.ColLabel;
                    oLine.XValueType = ChartValueType.DateTime;
                    oLine.YValueType = ChartValueType.Double;

                    ChartItemList.Add(new ChartItem(oLine, oCol.ColName));

                    this.ChartTemperature.Chart.Series.Add(oLine);
                }

                if (PumpBoxTempExists)
                {
                    Series oLinePumpBoxTemp = new Series();
                    oLinePumpBoxTemp.ChartType = SeriesChartType.Line;
                    oLinePumpBoxTemp.BorderWidth = LinePenWidth;
                    oLinePumpBoxTemp.LegendText = ColCtrlSet.ColPumpBoxTemp.ColLabel;
                    oLinePumpBoxTemp.XValueType = ChartValueType.DateTime;
                    oLinePumpBoxTemp.YValueType = ChartValueType.Double;

                    ChartItemList.Add(new ChartItem(oLinePumpBoxTemp, ColCtrlSet.ColPumpBoxTemp.ColName));

                    this.ChartTemperature.Chart.Series.Add(oLinePumpBoxTemp);
                }
            }
            #endregion

            #region "Chart Pressure"
            // The pressure chart carries exactly one series, fed by the pressure column.
            if (this.ChartPressure != null)
            {
                this.ChartPressure.ClearChart(true);

                Series oLine = new Series();
                oLine.ChartType = SeriesChartType.Line;
                oLine.BorderWidth = LinePenWidth;
                oLine.LegendText = ColCtrlSet.ColPressure.ColLabel;
                oLine.XValueType = ChartValueType.DateTime;
                oLine.YValueType = ChartValueType.Double;

                ChartItemList.Add(new ChartItem(oLine, ColCtrlSet.ColPressure.ColName));

                this.ChartPressure.Chart.Series.Add(oLine);
            }
            #endregion
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout; the control name assigned here differs from the class name.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // DataGridDataLog0010
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Name = "DataGridDataLog0010";
            this.Size = new Size(701, 315);
            this.ResumeLayout(false);
        }
    }
}

namespace ClassLibraryBase
    {
    partial class ChartControl
        {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
            {
            if (disposing && (components != null))
                {
                components.Dispose();
                }
            base.Dispose(disposing);
            }

        #region Component Designer generated code

        private void InitializeComponent()
            {
            System.Windows.Forms.DataVisualization.Charting.ChartArea chartArea1 = new System.Windows.Forms.DataVisualization.Charting.ChartArea();
            System.Windows.Forms.DataVisualization.Charting.Legend legend1 = new System.Windows.Forms.DataVisualization.Charting.Legend();
            System.Windows.Forms.DataVisualization.Charting.Series series1 = new System.Windows.Forms.DataVisualization.Charting.Series();
            System.Windows.Forms.DataVisualization.Charting.Title title1 = new System.Windows.Forms.DataVisualization.Charting.Title();
            this.Chart = new System.Windows.Forms.DataVisualization.Charting.Chart();
            this.PanelHScale = new System.Windows.Forms.Panel();
            this.HTrackBarCtrl = new System.Windows.Forms.TrackBar();
            this.HScrollBarCtrl = new System.Windows.Forms.HScrollBar();
            this.PanelVScale = new System.Windows.Forms.Panel();
            this.ChartParameterCtrl = new ChartParameterControl();
            ((System.ComponentModel.ISupportInitialize)(this.Chart)).BeginInit();
            this.PanelHScale.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.HTrackBarCtrl)).BeginInit();
            this.SuspendLayout();
            // 
            // Chart
            // 
            chartArea1.AxisX.IsStartedFromZero = false;
            chartArea1.AxisX.LabelStyle.Format = "yyyy/MM/dd\nHH:mm:ss";
            chartArea1.AxisX.MajorGrid.LineColor = System.Drawing.Color.DarkGray;
            chartArea1.AxisX.MajorGrid.LineDashStyle = System.Windows.Forms.DataVisualization.Charting.ChartDashStyle.Dash;
            chartArea1.AxisX.MinorGrid.Enabled = true;
            chartArea1.AxisX.MinorGrid.LineColor = System.Drawing.Color.Silver;
            chartArea1.AxisX.MinorGrid.LineDashStyle = System.Windows.Forms.DataVisualization.Charting.ChartDashStyle.Dot;
            chartArea1.AxisX2.IsStartedFromZero = false;
            chartArea1.AxisY.IsStartedFromZero = false;
            chartArea1.AxisY.LabelStyle.Format = "#0.0";
            chartArea1.AxisY.MajorGrid.LineColor = System.Drawing.Color.DarkGray;
            chartArea1.AxisY.MajorGrid.LineDashStyle = System.Windows.Forms.DataVisualization.Charting.ChartDashStyle.Dash;
            chartArea1.AxisY.MinorGrid.Enabled = true;
            chartArea1.AxisY.MinorGrid.LineColor = System.Drawing.Color.Silver;
            chartArea1.AxisY.MinorGrid.LineDashStyle = System.Windows.Forms.DataVisualization.Charting.ChartDashStyle.Dot;
            chartArea1.AxisY2.IsStartedFromZero = false;
            chartArea1.Name = "ChartArea1";
            this.Chart.ChartAreas.Add(chartArea1);
            this.Chart.Dock = System.Windows.Forms.DockStyle.Fill;
            legend1.Name = "Legend1";
            this.Chart.Legends.Add(legend1);
            this.Chart.Location = new System.Drawing.Point(0, 0);
            this.Chart.Name = "Chart";
            series1.ChartArea = "ChartArea1";
            series1.ChartType = System.Windows.Forms.DataVisualization.Charting.SeriesChartType.Line;
            series1.Legend = "Legend1";
            series1.Name = "Series1";
            this.Chart.Series.Add(series1);
            this.Chart.Size = new System.Drawing.Size(815, 517);
            this.Chart.TabIndex = 0;
            this.Chart.Text = "Chart";
            title1.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            title1.ForeColor = System.Drawing.SystemColors.MenuHighlight;
            title1.Name = "Title1";
            title1.Text = "test";
            this.Chart.Titles.Add(title1);
            this.Chart.DoubleClick += new System.EventHandler(this.Chart_DoubleClick);
            this.Chart.MouseClick += new System.Windows.Forms.MouseEventHandler(this.Chart_MouseClick);
            // 
            // PanelHScale
            // 
            this.PanelHScale.Controls.Add(this.HTrackBarCtrl);
            this.PanelHScale.Controls.Add(this.HScrollBarCtrl);
            this.PanelHScale.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.PanelHScale.Location = new System.Drawing.Point(0, 517);
            this.PanelHScale.Name = "PanelHScale";
            this.PanelHScale.Size = new System.Drawing.Size(815, 36);
            this.PanelHScale.TabIndex = 2;
            this.PanelHScale.Visible = false;
            // 
            // HTrackBarCtrl
            // 
            this.HTrackBarCtrl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.HTrackBarCtrl.Location = new System.Drawing.Point(0, 0);
            this.HTrackBarCtrl.Maximum = 100;
            this.HTrackBarCtrl.Minimum = 1;
            this.HTrackBarCtrl.Name = "HTrackBarCtrl";
            this.HTrackBarCtrl.Size = new System.Drawing.Size(815, 19);
            this.HTrackBarCtrl.TabIndex = 2;
            this.HTrackBarCtrl.Value = 100;
            // 
            // HScrollBarCtrl
            // 
            this.HScrollBarCtrl.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.HScrollBarCtrl.LargeChange = 101;
            this.HScrollBarCtrl.Location = new System.Drawing.Point(0, 19);
            this.HScrollBarCtrl.Name = "HScrollBarCtrl";
            this.HScrollBarCtrl.Size = new System.Drawing.Size(815, 17);
            this.HScrollBarCtrl.TabIndex = 1;
            // 
            // PanelVScale
            // 
            this.PanelVScale.Dock = System.Windows.Forms.DockStyle.Right;
            this.PanelVScale.Location = new System.Drawing.Point(815, 0);
            this.PanelVScale.Name = "PanelVScale";
            this.PanelVScale.Size = new System.Drawing.Size(40, 553);
            this.PanelVScale.TabIndex = 3;
            this.PanelVScale.Visible = false;
            // 
            // ChartParameterCtrl
            // 
            this.ChartParameterCtrl.ChartCtrl = null;
            this.ChartParameterCtrl.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.ChartParameterCtrl.Font = new System.Drawing.Font("Tahoma", 9F);
            this.ChartParameterCtrl.LineThickness = 2;
            this.ChartParameterCtrl.Location = new System.Drawing.Point(0, 553);
            this.ChartParameterCtrl.MarkerSize = 8;
            this.ChartParameterCtrl.MarkerStep = 1;
            this.ChartParameterCtrl.Name = "ChartParameterCtrl";
            this.ChartParameterCtrl.ScaleStyleAxisX = ScaleStyle.EnableZooming;
            this.ChartParameterCtrl.ShowMarker = false;
            this.ChartParameterCtrl.ShowValue = false;
            this.ChartParameterCtrl.Size = new System.Drawing.Size(855, 53);
            this.ChartParameterCtrl.TabIndex = 1;
            this.ChartParameterCtrl.OnScaleStyleXChanged += new System.EventHandler<ScaleStyleArgs>(this.ChartParameterCtrl_OnScaleStyleXChanged);
            // 
            // ChartControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 14F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.Chart);
            this.Controls.Add(this.PanelHScale);
            this.Controls.Add(this.PanelVScale);
            this.Controls.Add(this.ChartParameterCtrl);
            this.Name = "ChartControl";
            this.Size = new System.Drawing.Size(855, 606);
            ((System.ComponentModel.ISupportInitialize)(this.Chart)).EndInit();
            this.PanelHScale.ResumeLayout(false);
            this.PanelHScale.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.HTrackBarCtrl)).EndInit();
            this.ResumeLayout(false);
            }

        #endregion

        public System.Windows.Forms.DataVisualization.Charting.Chart Chart;
        private ChartParameterControl ChartParameterCtrl;
        private System.Windows.Forms.Panel PanelHScale;
        private System.Windows.Forms.TrackBar HTrackBarCtrl;
        private System.Windows.Forms.HScrollBar HScrollBarCtrl;
        private System.Windows.Forms.Panel PanelVScale;
        }
    }

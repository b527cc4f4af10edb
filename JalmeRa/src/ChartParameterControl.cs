/*
 * A strip of controls that applies line width, value labels and markers to every series of the
 * chart held in ChartCtrl. Each change handler loops over all series and rewrites only its own
 * properties. UpdateChart calls the width, label and marker handlers in turn to re-apply the whole
 * panel state at once, for instance after series were added. While ChartCtrl is null every handler
 * returns without doing anything.
 */
using ClassLibraryBase;
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;

namespace JalmeRa
{
    /// <summary>
    /// This class provides a interface for users to easy control the prarmeter of a chart ctonrol.
    /// </summary>
    public class ChartParameterControl : UserControlBase
    {
        private System.ComponentModel.IContainer components = null;
        private GroupBox GroupBoxLineThickness;
        private NumericUpDown NumericUpDownLineThickness;
        private CheckBox CheckBoxShowValue;
        private CheckBox CheckBoxShowMarker;
        private NumericUpDown NumericUpDownMarkerStep;
        private GroupBox GroupBoxMarker;
        private GroupBox GroupBoxValue;

        public ChartParameterControl()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The chart whose series are edited; it can stay null, in which case no setting reaches
        /// any chart.
        /// </summary>
        public Chart ChartCtrl { get; set; }

        /// <summary>
        /// Apply the current line, value and marker settings to all series of the chart.
        /// </summary>
        public void UpdateChart()
        {
            // Line width is applied first because the marker handler sizes markers from
            // BorderWidth and must see the new width.
            NumericUpDownLineThickness_ValueChanged(this, new EventArgs());
            CheckBoxShowValue_CheckedChanged(this, new EventArgs());
            CheckBoxShowMarker_CheckedChanged(this, new EventArgs());
        }

        private void NumericUpDownLineThickness_ValueChanged(object sender, EventArgs e)
        {
            if (ChartCtrl != null)
                foreach (var datapoint in ChartCtrl.Series)
                {
                    datapoint.BorderWidth = (int)NumericUpDownLineThickness.Value;
                    // Markers only grow here and never shrink: with thickness 4 and marker size 5,
                    // MarkerSize becomes max(5, 12) = 12, and lowering the thickness later leaves
                    // it at 12.
                    datapoint.MarkerSize = Math.Max(datapoint.MarkerSize, datapoint.BorderWidth * 3);
                }
        }

        private void CheckBoxShowValue_CheckedChanged(object sender, EventArgs e)
        {
            if (ChartCtrl != null)
                foreach (var datapoint in ChartCtrl.Series)
                {
                    if (CheckBoxShowValue.Checked)
                    {
                        // A new SmartLabelStyle per series lets the callout box take that series'
                        // own color; labels may not cover markers, and overlapped labels are
                        // hidden.
                        SmartLabelStyle smartLabelStyle = new SmartLabelStyle();
                        smartLabelStyle.IsMarkerOverlappingAllowed = false;
                        smartLabelStyle.IsOverlappedHidden = true;
                        smartLabelStyle.CalloutLineColor = datapoint.Color;
                        smartLabelStyle.CalloutStyle = LabelCalloutStyle.Box;
                        smartLabelStyle.Enabled = true;
                        datapoint.SmartLabelStyle = smartLabelStyle;
                        datapoint.IsValueShownAsLabel = true;
                    }
                    else
                    {
                        // Unchecking only turns labels off; the smart label style set earlier
                        // stays on the series.
                        datapoint.IsValueShownAsLabel = false;
                    }
                }
        }

        private void CheckBoxShowMarker_CheckedChanged(object sender, EventArgs e)
        {
            if (ChartCtrl != null)
                foreach (var datapoint in ChartCtrl.Series)
                {
                    if (CheckBoxShowMarker.Checked)
                    {
                        // Marker fill and border take the series color so markers match their
                        // line.
                        datapoint.MarkerBorderColor = datapoint.Color;
                        datapoint.MarkerColor = datapoint.Color;
                        datapoint.MarkerSize = Math.Max(datapoint.MarkerSize, datapoint.BorderWidth * 3);
                        datapoint.MarkerStyle = MarkerStyle.Circle;
                        // The step is copied here as well so that showing markers uses the current
                        // step at once; a step of 2 places a marker on every second point.
                        datapoint.MarkerStep = (int)NumericUpDownMarkerStep.Value;
                    }
                    else
                    {
                        // Hiding markers keeps their size and step, so checking again brings them
                        // back unchanged.
                        datapoint.MarkerStyle = MarkerStyle.None;
                    }
                }
        }

        private void NumericUpDownMarkerStep_ValueChanged(object sender, EventArgs e)
        {
            // The step is written even while markers are hidden, so it is already in place when
            // they are shown again.
            if (ChartCtrl != null)
                foreach (var datapoint in ChartCtrl.Series)
                    datapoint.MarkerStep = (int)NumericUpDownMarkerStep.Value;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.GroupBoxLineThickness = new GroupBox();
            this.NumericUpDownLineThickness = new NumericUpDown();
            this.CheckBoxShowValue = new CheckBox();
            this.CheckBoxShowMarker = new CheckBox();
            this.NumericUpDownMarkerStep = new NumericUpDown();
            this.GroupBoxMarker = new GroupBox();
            this.GroupBoxValue = new GroupBox();
            this.GroupBoxLineThickness.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.NumericUpDownLineThickness)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.NumericUpDownMarkerStep)).BeginInit();
            this.GroupBoxMarker.SuspendLayout();
            this.GroupBoxValue.SuspendLayout();
            this.SuspendLayout();
            //
            // GroupBoxLineThickness
            //
            this.GroupBoxLineThickness.Controls.Add(this.NumericUpDownLineThickness);
            this.GroupBoxLineThickness.Dock = DockStyle.Left;
            this.GroupBoxLineThickness.Location = new Point(0, 0);
            this.GroupBoxLineThickness.Name = "GroupBoxLineThickness";
            this.GroupBoxLineThickness.Size = new Size(101, 49);
            this.GroupBoxLineThickness.TabIndex = 0;
            this.GroupBoxLineThickness.TabStop = false;
            this.GroupBoxLineThickness.Text = "Line Thickness";
            //
            // NumericUpDownLineThickness
            //
            this.NumericUpDownLineThickness.Location = new Point(6, 19);
            this.NumericUpDownLineThickness.Maximum = 10;
            this.NumericUpDownLineThickness.Minimum = 1;
            this.NumericUpDownLineThickness.Name = "NumericUpDownLineThickness";
            this.NumericUpDownLineThickness.Size = new Size(89, 20);
            this.NumericUpDownLineThickness.TabIndex = 0;
            this.NumericUpDownLineThickness.TextAlign = HorizontalAlignment.Center;
            this.NumericUpDownLineThickness.Value = 2;
            this.NumericUpDownLineThickness.ValueChanged += new EventHandler(this.NumericUpDownLineThickness_ValueChanged);
            //
            // CheckBoxShowValue
            //
            this.CheckBoxShowValue.AutoSize = true;
            this.CheckBoxShowValue.Location = new Point(6, 20);
            this.CheckBoxShowValue.Name = "CheckBoxShowValue";
            this.CheckBoxShowValue.Size = new Size(83, 17);
            this.CheckBoxShowValue.TabIndex = 1;
            this.CheckBoxShowValue.Text = "Show Value";
            this.CheckBoxShowValue.UseVisualStyleBackColor = true;
            this.CheckBoxShowValue.CheckedChanged += new EventHandler(this.CheckBoxShowValue_CheckedChanged);
            //
            // CheckBoxShowMarker
            //
            this.CheckBoxShowMarker.AutoSize = true;
            this.CheckBoxShowMarker.Location = new Point(6, 20);
            this.CheckBoxShowMarker.Name = "CheckBoxShowMarker";
            this.CheckBoxShowMarker.Size = new Size(56, 17);
            this.CheckBoxShowMarker.TabIndex = 2;
            this.CheckBoxShowMarker.Text = "Visible";
            this.CheckBoxShowMarker.UseVisualStyleBackColor = true;
            this.CheckBoxShowMarker.CheckedChanged += new EventHandler(this.CheckBoxShowMarker_CheckedChanged);
            //
            // NumericUpDownMarkerStep
            //
            this.NumericUpDownMarkerStep.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.NumericUpDownMarkerStep.Location = new Point(84, 19);
            this.NumericUpDownMarkerStep.Maximum = 10;
            this.NumericUpDownMarkerStep.Minimum = 1;
            this.NumericUpDownMarkerStep.Name = "NumericUpDownMarkerStep";
            this.NumericUpDownMarkerStep.Size = new Size(54, 20);
            this.NumericUpDownMarkerStep.TabIndex = 3;
            this.NumericUpDownMarkerStep.TextAlign = HorizontalAlignment.Center;
            this.NumericUpDownMarkerStep.Value = 1;
            this.NumericUpDownMarkerStep.ValueChanged += new EventHandler(this.NumericUpDownMarkerStep_ValueChanged);
            //
            // GroupBoxMarker
            //
            this.GroupBoxMarker.Controls.Add(this.CheckBoxShowMarker);
            this.GroupBoxMarker.Controls.Add(this.NumericUpDownMarkerStep);
            this.GroupBoxMarker.Dock = DockStyle.Left;
            this.GroupBoxMarker.Location = new Point(101, 0);
            this.GroupBoxMarker.Name = "GroupBoxMarker";
            this.GroupBoxMarker.Size = new Size(144, 49);
            this.GroupBoxMarker.TabIndex = 4;
            this.GroupBoxMarker.TabStop = false;
            this.GroupBoxMarker.Text = "Marker";
            //
            // GroupBoxValue
            //
            this.GroupBoxValue.Controls.Add(this.CheckBoxShowValue);
            this.GroupBoxValue.Dock = DockStyle.Left;
            this.GroupBoxValue.Location = new Point(245, 0);
            this.GroupBoxValue.Name = "GroupBoxValue";
            this.GroupBoxValue.Size = new Size(104, 49);
            this.GroupBoxValue.TabIndex = 5;
            this.GroupBoxValue.TabStop = false;
            this.GroupBoxValue.Text = "Y Value";
            //
            // ChartParameterControl
            //
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.GroupBoxValue);
            this.Controls.Add(this.GroupBoxMarker);
            this.Controls.Add(this.GroupBoxLineThickness);
            this.Name = "ChartParameterControl";
            this.Size = new Size(456, 49);
            this.GroupBoxLineThickness.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.NumericUpDownLineThickness)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.NumericUpDownMarkerStep)).EndInit();
            this.GroupBoxMarker.ResumeLayout(false);
            this.GroupBoxMarker.PerformLayout();
            this.GroupBoxValue.ResumeLayout(false);
            this.GroupBoxValue.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}

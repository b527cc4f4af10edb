/*
 * Lets a user edit line thickness, marker visibility, interval and size, value labels and the
 * X-axis scale mode, and applies all but the scale mode to the series of the chart held in
 * ChartCtrl. Each child control's change handler calls the matching UpdateParameter* method with a
 * null series, which applies the current control value to every series in ChartCtrl.
 * UpdateParameter instead targets one series and runs all five updates in a fixed order. The
 * public properties read and write the child controls directly, so setting one fires the same
 * change handler whenever the value actually changes. The X-scale choice is not applied to the
 * chart here but reported through OnScaleStyleXChanged.
 */
using System;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using System.Drawing;

namespace ClassLibraryBase
{
    public partial class ChartParameterControl : UserControlBase
    {
        // ---------------------------------------------------------
        // Constructor
        // ---------------------------------------------------------
        public ChartParameterControl()
        {
            InitializeComponent();
        }

        // ---------------------------------------------------------
        public Chart ChartCtrl { set; get; }

        // ---------------------------------------------------------
        public void UpdateParameter(System.Windows.Forms.DataVisualization.Charting.Series Item)
        {
            // Order matters: the marker-visibility and thickness steps raise MarkerSize to at
            // least three times BorderWidth, but the final step overwrites MarkerSize with the
            // MarkerSize control value, so that value is what the series ends up with.
            UpdateParameterShowValue(Item);
            UpdateParameterShowMarker(Item);
            UpdateParameterLineThickNess(Item);
            UpdateParameterMarkerStep(Item);
            UpdateParameterMarkerSize(Item);
        }

        /// <summary>
        /// Setting this to a different value raises CheckedChanged, which pushes the label setting
        /// to every series in ChartCtrl, not only to one series.
        /// </summary>
        public bool ShowValue
        {
            get
            {
                return CheckBoxShowValue.Checked;
            }

            set
            {
                CheckBoxShowValue.Checked = value;
            }
        }

        public bool ShowMarker
        {
            get
            {
                return CheckBoxShowMarker.Checked;
            }

            set
            {
                CheckBoxShowMarker.Checked = value;
            }
        }

        public int LineThickness
        {
            get
            {
                return (int)NumericUpDownLineThickness.Value;
            }

            // NumericUpDown rejects values outside its Minimum and Maximum (1 to 10 here) with
            // ArgumentOutOfRangeException. A new in-range value triggers the thickness update for
            // all series.
            set
            {
                NumericUpDownLineThickness.Value = value;
            }
        }

        public int MarkerStep
        {
            get
            {
                return (int)NumericUpDownMarkerStep.Value;
            }

            set
            {
                // The allowed range is 1 to 10; a changed value is applied to every series through
                // the ValueChanged handler.
                NumericUpDownMarkerStep.Value = value;
            }
        }

        public int MarkerSize
        {
            get
            {
                return (int)NumericUpDownMarkerSize.Value;
            }

            set
            {
                // The allowed range is 1 to 99; a changed value replaces MarkerSize on every
                // series through the ValueChanged handler.
                NumericUpDownMarkerSize.Value = value;
            }
        }

        /// <summary>
        /// Only two results are possible: EnableZooming while the zoom radio button is checked,
        /// otherwise UseSlider.
        /// </summary>
        public ScaleStyle ScaleStyleAxisX
        {
            get
            {
                if (RadioButtonZoom.Checked)
                {
                    return (ScaleStyle.EnableZooming);
                }
                else
                {
                    
                    return (ScaleStyle.UseSlider);
                }
            }
            set
            {
                // Any value other than EnableZooming selects the scroll-bar button. Because both
                // buttons share a group box, checking one unchecks the other.
                if (value == ScaleStyle.EnableZooming)
                {
                    RadioButtonZoom.Checked = true;
                }
                else
                {
                    RadioButtonSlideBar.Checked = true;
                }

            }
        }

        /// <summary>
        /// Every update method does nothing while ChartCtrl is null, even when a specific series is
        /// passed.
        /// </summary>
        private void UpdateParameterShowValue(System.Windows.Forms.DataVisualization.Charting.Series Item)
        {
            if (ChartCtrl == null)
            {
                return;
            }

            if (Item != null)
            {
                if (ShowValue)
                {
                    // Each enable builds a fresh SmartLabelStyle whose callout box uses the series
                    // color and hides overlapping labels. Turning labels off leaves the last style
                    // in place.
                    Item.SmartLabelStyle = (new SmartLabelStyle() { IsMarkerOverlappingAllowed = false, IsOverlappedHidden = true, CalloutLineColor = Item.Color, CalloutStyle = LabelCalloutStyle.Box, Enabled = true });
                    Item.IsValueShownAsLabel = true;
                }
                else
                {
                    Item.IsValueShownAsLabel = false;
                }
            }
            else
            {
                foreach (System.Windows.Forms.DataVisualization.Charting.Series s1 in ChartCtrl.Series)
                {
                    if (ShowValue)
                    {
                        s1.SmartLabelStyle = (new SmartLabelStyle() { IsMarkerOverlappingAllowed = false, IsOverlappedHidden = true, CalloutLineColor = s1.Color, CalloutStyle = LabelCalloutStyle.Box, Enabled = true });
                        s1.IsValueShownAsLabel = true;
                    }
                    else
                    {
                        s1.IsValueShownAsLabel = false;
                    }
                }
            }
        }

        /// <summary>
        /// When showing markers, an existing marker style is kept and only None becomes Circle.
        /// Hiding markers sets the style to None but leaves size and step unchanged.
        /// </summary>
        private void UpdateParameterShowMarker(System.Windows.Forms.DataVisualization.Charting.Series Item)
        {
            if (ChartCtrl == null)
            {
                return;
            }

            if (Item != null)
            {
                if (ShowMarker)
                {
                    Item.MarkerBorderColor = Item.Color;
                    Item.MarkerColor = Item.Color;
                    Item.MarkerStyle = Item.MarkerStyle == MarkerStyle.None ? MarkerStyle.Circle : Item.MarkerStyle;
                    // Keeps markers visible over thick lines: with BorderWidth 2 and MarkerSize 5
                    // the size becomes max(5, 6) = 6.
                    Item.MarkerSize = Math.Max(Item.MarkerSize, Item.BorderWidth * 3);
                    Item.MarkerStep = MarkerStep;

                }
                else
                {
                    Item.MarkerStyle = MarkerStyle.None;
                }
            }
            else
            {
                foreach (System.Windows.Forms.DataVisualization.Charting.Series s1 in ChartCtrl.Series)
                {
                    if (ShowMarker)
                    {
                        s1.MarkerBorderColor = s1.Color;
                        s1.MarkerColor = s1.Color;
                        s1.MarkerStyle = s1.MarkerStyle == MarkerStyle.None ? MarkerStyle.Circle : s1.MarkerStyle;
                        s1.MarkerSize = Math.Max(s1.MarkerSize, s1.BorderWidth * 3);
                        s1.MarkerStep = (int)NumericUpDownMarkerStep.Value;

                    }
                    else
                    {
                        s1.MarkerStyle = MarkerStyle.None;
                    }
                }
            }            
        }

        private void UpdateParameterLineThickNess(System.Windows.Forms.DataVisualization.Charting.Series Item)
        {            
            if (ChartCtrl == null)
            {
                return;
            }

            if (Item != null)
            {
                Item.BorderWidth = LineThickness;
                // Thickness is applied first so the floor uses the new width: width 4 with
                // MarkerSize 8 gives max(8, 12) = 12.
                Item.MarkerSize = Math.Max(Item.MarkerSize, Item.BorderWidth * 3);
            }
            else
            {
                foreach (System.Windows.Forms.DataVisualization.Charting.Series s1 in ChartCtrl.Series)
                {
                    s1.BorderWidth = LineThickness;
                    s1.MarkerSize = Math.Max(s1.MarkerSize, s1.BorderWidth * 3);
                }
            }
        }

        private void UpdateParameterMarkerStep(System.Windows.Forms.DataVisualization.Charting.Series Item)
        {
            if (ChartCtrl == null)
            {
                return;
            }

            if (Item != null)
            {
                Item.MarkerStep = MarkerStep;
            }
            else
            {
                foreach (System.Windows.Forms.DataVisualization.Charting.Series s1 in ChartCtrl.Series)
                {
                    s1.MarkerStep = MarkerStep;
                }
            }
        }

        /// <summary>
        /// Unlike the other steps, this one sets the control value outright, without the
        /// three-times-width floor.
        /// </summary>
        private void UpdateParameterMarkerSize(System.Windows.Forms.DataVisualization.Charting.Series Item)
        {
            if (ChartCtrl == null)
            {
                return;
            }

            if (Item != null)
            {
                Item.MarkerSize = MarkerSize;
            }
            else
            {
                foreach (System.Windows.Forms.DataVisualization.Charting.Series s1 in ChartCtrl.Series)
                {
                    s1.MarkerSize = MarkerSize;
                }
            }
        }

        // ---------------------------------------------------------
        public event EventHandler<ScaleStyleArgs> OnScaleStyleXChanged;
        /// <summary>
        /// Both radio buttons share this handler, so one switch between them raises
        /// OnScaleStyleXChanged twice, once for each button whose state changes. Each call reports
        /// ScaleStyleAxisX as read at that moment.
        /// </summary>
        private void RadioButtonScaleStyleX_CheckedChanged(object sender, EventArgs e)
        {

            // Checks for subscribers, because raising an event that has none would throw a
            // NullReferenceException.
            if (OnScaleStyleXChanged != null)
            {
                OnScaleStyleXChanged(this, new ScaleStyleArgs(ScaleStyleAxisX));
            }
        }

        /// <summary>
        /// The handlers below pass null so the change reaches every series in ChartCtrl.
        /// </summary>
        private void CheckBoxShowValueCheckedChanged(object sender, EventArgs e)
        {
            UpdateParameterShowValue(null);
        }

        private void checkBoxShowMarkerCheckedChanged(object sender, EventArgs e)
        {
            UpdateParameterShowMarker(null);
        }

        private void numericUpDownLineThicknessValueChanged(object sender, EventArgs e)
        {
            UpdateParameterLineThickNess(null);
        }

        private void numericUpDownMarkerStepValueChanged(object sender, EventArgs e)
        {
            UpdateParameterMarkerStep(null);
        }
        private void numericUpDownMarkerSizeValueChanged(object sender, EventArgs e)
        {
            UpdateParameterMarkerSize(null);
        }
    }
}

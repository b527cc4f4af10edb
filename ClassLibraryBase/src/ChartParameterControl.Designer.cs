using System.Windows.Forms;
namespace ClassLibraryBase
{
    partial class ChartParameterControl
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.GroupBoxLineThickness = new System.Windows.Forms.GroupBox();
            this.NumericUpDownLineThickness = new System.Windows.Forms.NumericUpDown();
            this.CheckBoxShowValue = new System.Windows.Forms.CheckBox();
            this.CheckBoxShowMarker = new System.Windows.Forms.CheckBox();
            this.NumericUpDownMarkerStep = new System.Windows.Forms.NumericUpDown();
            this.GroupBoxMarker = new System.Windows.Forms.GroupBox();
            this.NumericUpDownMarkerSize = new System.Windows.Forms.NumericUpDown();
            this.GroupBoxValue = new System.Windows.Forms.GroupBox();
            this.GroupBoxScale = new System.Windows.Forms.GroupBox();
            this.RadioButtonSlideBar = new System.Windows.Forms.RadioButton();
            this.RadioButtonZoom = new System.Windows.Forms.RadioButton();
            this.GroupBoxLineThickness.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.NumericUpDownLineThickness)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.NumericUpDownMarkerStep)).BeginInit();
            this.GroupBoxMarker.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.NumericUpDownMarkerSize)).BeginInit();
            this.GroupBoxValue.SuspendLayout();
            this.GroupBoxScale.SuspendLayout();
            this.SuspendLayout();
            // 
            // GroupBoxLineThickness
            // 
            this.GroupBoxLineThickness.Controls.Add(this.NumericUpDownLineThickness);
            this.GroupBoxLineThickness.Dock = System.Windows.Forms.DockStyle.Left;
            this.GroupBoxLineThickness.Location = new System.Drawing.Point(0, 0);
            this.GroupBoxLineThickness.Name = "GroupBoxLineThickness";
            this.GroupBoxLineThickness.Size = new System.Drawing.Size(118, 48);
            this.GroupBoxLineThickness.TabIndex = 0;
            this.GroupBoxLineThickness.TabStop = false;
            this.GroupBoxLineThickness.Text = "Line Thickness";
            // 
            // NumericUpDownLineThickness
            // 
            this.NumericUpDownLineThickness.Location = new System.Drawing.Point(7, 20);
            this.NumericUpDownLineThickness.Maximum = new decimal(new int[] { 10, 0, 0, 0 });
            this.NumericUpDownLineThickness.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            this.NumericUpDownLineThickness.Name = "NumericUpDownLineThickness";
            this.NumericUpDownLineThickness.Size = new System.Drawing.Size(104, 22);
            this.NumericUpDownLineThickness.TabIndex = 0;
            this.NumericUpDownLineThickness.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.NumericUpDownLineThickness.Value = new decimal(new int[] { 2, 0, 0, 0 });
            this.NumericUpDownLineThickness.ValueChanged += new System.EventHandler(this.numericUpDownLineThicknessValueChanged);
            // 
            // CheckBoxShowValue
            // 
            this.CheckBoxShowValue.AutoSize = true;
            this.CheckBoxShowValue.Location = new System.Drawing.Point(7, 23);
            this.CheckBoxShowValue.Name = "CheckBoxShowValue";
            this.CheckBoxShowValue.Size = new System.Drawing.Size(91, 18);
            this.CheckBoxShowValue.TabIndex = 1;
            this.CheckBoxShowValue.Text = "Show Value";
            this.CheckBoxShowValue.UseVisualStyleBackColor = true;
            this.CheckBoxShowValue.CheckedChanged += new System.EventHandler(this.CheckBoxShowValueCheckedChanged);
            // 
            // CheckBoxShowMarker
            // 
            this.CheckBoxShowMarker.AutoSize = true;
            this.CheckBoxShowMarker.Location = new System.Drawing.Point(7, 23);
            this.CheckBoxShowMarker.Name = "CheckBoxShowMarker";
            this.CheckBoxShowMarker.Size = new System.Drawing.Size(59, 18);
            this.CheckBoxShowMarker.TabIndex = 2;
            this.CheckBoxShowMarker.Text = "Visible";
            this.CheckBoxShowMarker.UseVisualStyleBackColor = true;
            this.CheckBoxShowMarker.CheckedChanged += new System.EventHandler(this.checkBoxShowMarkerCheckedChanged);
            // 
            // NumericUpDownMarkerStep
            // 
            this.NumericUpDownMarkerStep.Location = new System.Drawing.Point(72, 21);
            this.NumericUpDownMarkerStep.Maximum = new decimal(new int[] { 10, 0, 0, 0 });
            this.NumericUpDownMarkerStep.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            this.NumericUpDownMarkerStep.Name = "NumericUpDownMarkerStep";
            this.NumericUpDownMarkerStep.Size = new System.Drawing.Size(63, 22);
            this.NumericUpDownMarkerStep.TabIndex = 3;
            this.NumericUpDownMarkerStep.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.NumericUpDownMarkerStep.Value = new decimal(new int[] { 1, 0, 0, 0 });
            this.NumericUpDownMarkerStep.ValueChanged += new System.EventHandler(this.numericUpDownMarkerStepValueChanged);
            // 
            // GroupBoxMarker
            // 
            this.GroupBoxMarker.Controls.Add(this.NumericUpDownMarkerSize);
            this.GroupBoxMarker.Controls.Add(this.CheckBoxShowMarker);
            this.GroupBoxMarker.Controls.Add(this.NumericUpDownMarkerStep);
            this.GroupBoxMarker.Dock = System.Windows.Forms.DockStyle.Left;
            this.GroupBoxMarker.Location = new System.Drawing.Point(118, 0);
            this.GroupBoxMarker.Name = "GroupBoxMarker";
            this.GroupBoxMarker.Size = new System.Drawing.Size(217, 48);
            this.GroupBoxMarker.TabIndex = 4;
            this.GroupBoxMarker.TabStop = false;
            this.GroupBoxMarker.Text = "Marker / Interval / Size";
            // 
            // NumericUpDownMarkerSize
            // 
            this.NumericUpDownMarkerSize.Location = new System.Drawing.Point(141, 21);
            this.NumericUpDownMarkerSize.Maximum = new decimal(new int[] { 99, 0, 0, 0 });
            this.NumericUpDownMarkerSize.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            this.NumericUpDownMarkerSize.Name = "NumericUpDownMarkerSize";
            this.NumericUpDownMarkerSize.Size = new System.Drawing.Size(63, 22);
            this.NumericUpDownMarkerSize.TabIndex = 4;
            this.NumericUpDownMarkerSize.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.NumericUpDownMarkerSize.Value = new decimal(new int[] { 8, 0, 0, 0 });
            this.NumericUpDownMarkerSize.ValueChanged += new System.EventHandler(this.numericUpDownMarkerSizeValueChanged);
            // 
            // GroupBoxValue
            // 
            this.GroupBoxValue.Controls.Add(this.CheckBoxShowValue);
            this.GroupBoxValue.Dock = System.Windows.Forms.DockStyle.Left;
            this.GroupBoxValue.Location = new System.Drawing.Point(335, 0);
            this.GroupBoxValue.Name = "GroupBoxValue";
            this.GroupBoxValue.Size = new System.Drawing.Size(121, 48);
            this.GroupBoxValue.TabIndex = 5;
            this.GroupBoxValue.TabStop = false;
            this.GroupBoxValue.Text = "Y Value";
            // 
            // GroupBoxScale
            // 
            this.GroupBoxScale.Controls.Add(this.RadioButtonSlideBar);
            this.GroupBoxScale.Controls.Add(this.RadioButtonZoom);
            this.GroupBoxScale.Dock = System.Windows.Forms.DockStyle.Left;
            this.GroupBoxScale.Location = new System.Drawing.Point(456, 0);
            this.GroupBoxScale.Name = "GroupBoxScale";
            this.GroupBoxScale.Size = new System.Drawing.Size(259, 48);
            this.GroupBoxScale.TabIndex = 6;
            this.GroupBoxScale.TabStop = false;
            this.GroupBoxScale.Text = "X Scale";
            // 
            // RadioButtonSlideBar
            // 
            this.RadioButtonSlideBar.AutoSize = true;
            this.RadioButtonSlideBar.Location = new System.Drawing.Point(133, 23);
            this.RadioButtonSlideBar.Name = "RadioButtonSlideBar";
            this.RadioButtonSlideBar.Padding = new System.Windows.Forms.Padding(7, 0, 0, 0);
            this.RadioButtonSlideBar.Size = new System.Drawing.Size(105, 18);
            this.RadioButtonSlideBar.TabIndex = 1;
            this.RadioButtonSlideBar.Text = "Use Scroll Bar";
            this.RadioButtonSlideBar.UseVisualStyleBackColor = true;
            this.RadioButtonSlideBar.CheckedChanged += new System.EventHandler(this.RadioButtonScaleStyleX_CheckedChanged);
            // 
            // RadioButtonZoom
            // 
            this.RadioButtonZoom.AutoSize = true;
            this.RadioButtonZoom.Checked = true;
            this.RadioButtonZoom.Location = new System.Drawing.Point(7, 23);
            this.RadioButtonZoom.Name = "RadioButtonZoom";
            this.RadioButtonZoom.Padding = new System.Windows.Forms.Padding(7, 0, 0, 0);
            this.RadioButtonZoom.Size = new System.Drawing.Size(119, 18);
            this.RadioButtonZoom.TabIndex = 0;
            this.RadioButtonZoom.TabStop = true;
            this.RadioButtonZoom.Text = "Enable Zooming";
            this.RadioButtonZoom.UseVisualStyleBackColor = true;
            this.RadioButtonZoom.CheckedChanged += new System.EventHandler(this.RadioButtonScaleStyleX_CheckedChanged);
            // 
            // ChartParameterControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 14F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.GroupBoxScale);
            this.Controls.Add(this.GroupBoxValue);
            this.Controls.Add(this.GroupBoxMarker);
            this.Controls.Add(this.GroupBoxLineThickness);
            this.Name = "ChartParameterControl";
            this.Size = new System.Drawing.Size(720, 48);
            this.GroupBoxLineThickness.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.NumericUpDownLineThickness)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.NumericUpDownMarkerStep)).EndInit();
            this.GroupBoxMarker.ResumeLayout(false);
            this.GroupBoxMarker.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.NumericUpDownMarkerSize)).EndInit();
            this.GroupBoxValue.ResumeLayout(false);
            this.GroupBoxValue.PerformLayout();
            this.GroupBoxScale.ResumeLayout(false);
            this.GroupBoxScale.PerformLayout();
            this.ResumeLayout(false);

        }
        #endregion

        private System.Windows.Forms.GroupBox GroupBoxLineThickness;
        private System.Windows.Forms.NumericUpDown NumericUpDownLineThickness;
        private System.Windows.Forms.CheckBox CheckBoxShowValue;
        private System.Windows.Forms.CheckBox CheckBoxShowMarker;
        private System.Windows.Forms.NumericUpDown NumericUpDownMarkerStep;
        private System.Windows.Forms.GroupBox GroupBoxMarker;
        private System.Windows.Forms.GroupBox GroupBoxValue;
        private System.Windows.Forms.GroupBox GroupBoxScale;
        private System.Windows.Forms.RadioButton RadioButtonSlideBar;
        private System.Windows.Forms.RadioButton RadioButtonZoom;
        private System.Windows.Forms.NumericUpDown NumericUpDownMarkerSize;
    }
}

namespace ClassLibraryBase
{
    partial class DataSpanControl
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
            this.DateTimePickerBegin = new System.Windows.Forms.DateTimePicker();
            this.DateTimePickerEnd = new System.Windows.Forms.DateTimePicker();
            this.NumericUpDownSpan = new System.Windows.Forms.NumericUpDown();
            this.CheckBoxLock = new System.Windows.Forms.CheckBox();
            this.PanelSpacing = new System.Windows.Forms.Panel();
            ((System.ComponentModel.ISupportInitialize)(this.NumericUpDownSpan)).BeginInit();
            this.SuspendLayout();
            // 
            // DateTimePickerBegin
            // 
            this.DateTimePickerBegin.CustomFormat = "";
            this.DateTimePickerBegin.Dock = System.Windows.Forms.DockStyle.Left;
            this.DateTimePickerBegin.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.DateTimePickerBegin.Location = new System.Drawing.Point(0, 0);
            this.DateTimePickerBegin.Name = "DateTimePickerBegin";
            this.DateTimePickerBegin.Size = new System.Drawing.Size(152, 20);
            this.DateTimePickerBegin.TabIndex = 0;
            this.DateTimePickerBegin.ValueChanged += new System.EventHandler(this.DateTimePickerBegin_ValueChanged);
            this.DateTimePickerBegin.Enter += new System.EventHandler(this.DateTimePickerBegin_Enter);
            // 
            // DateTimePickerEnd
            // 
            this.DateTimePickerEnd.CustomFormat = "";
            this.DateTimePickerEnd.Dock = System.Windows.Forms.DockStyle.Left;
            this.DateTimePickerEnd.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.DateTimePickerEnd.Location = new System.Drawing.Point(235, 0);
            this.DateTimePickerEnd.Name = "DateTimePickerEnd";
            this.DateTimePickerEnd.Size = new System.Drawing.Size(152, 20);
            this.DateTimePickerEnd.TabIndex = 1;
            this.DateTimePickerEnd.ValueChanged += new System.EventHandler(this.DateTimePickerEnd_ValueChanged);
            this.DateTimePickerEnd.Enter += new System.EventHandler(this.DateTimePickerEnd_Enter);
            // 
            // NumericUpDownSpan
            // 
            this.NumericUpDownSpan.Dock = System.Windows.Forms.DockStyle.Left;
            this.NumericUpDownSpan.Location = new System.Drawing.Point(173, 0);
            this.NumericUpDownSpan.Maximum = new decimal(new int[] { 9999, 0, 0, 0 });
            this.NumericUpDownSpan.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            this.NumericUpDownSpan.Name = "NumericUpDownSpan";
            this.NumericUpDownSpan.Size = new System.Drawing.Size(56, 20);
            this.NumericUpDownSpan.TabIndex = 2;
            this.NumericUpDownSpan.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.NumericUpDownSpan.Value = new decimal(new int[] { 1, 0, 0, 0 });
            this.NumericUpDownSpan.ValueChanged += new System.EventHandler(this.NumericUpDownSpan_ValueChanged);
            // 
            // CheckBoxLock
            // 
            this.CheckBoxLock.AutoSize = true;
            this.CheckBoxLock.Checked = true;
            this.CheckBoxLock.CheckState = System.Windows.Forms.CheckState.Checked;
            this.CheckBoxLock.Cursor = System.Windows.Forms.Cursors.Default;
            this.CheckBoxLock.Dock = System.Windows.Forms.DockStyle.Left;
            this.CheckBoxLock.Location = new System.Drawing.Point(152, 0);
            this.CheckBoxLock.Name = "CheckBoxLock";
            this.CheckBoxLock.Padding = new System.Windows.Forms.Padding(6, 0, 0, 0);
            this.CheckBoxLock.Size = new System.Drawing.Size(21, 20);
            this.CheckBoxLock.TabIndex = 3;
            this.CheckBoxLock.UseVisualStyleBackColor = true;
            this.CheckBoxLock.CheckedChanged += new System.EventHandler(this.CheckBoxLock_CheckedChanged);
            // 
            // PanelSpacing
            // 
            this.PanelSpacing.Dock = System.Windows.Forms.DockStyle.Left;
            this.PanelSpacing.Location = new System.Drawing.Point(229, 0);
            this.PanelSpacing.Name = "PanelSpacing";
            this.PanelSpacing.Size = new System.Drawing.Size(6, 20);
            this.PanelSpacing.TabIndex = 4;
            // 
            // DataSpanControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.DateTimePickerEnd);
            this.Controls.Add(this.PanelSpacing);
            this.Controls.Add(this.NumericUpDownSpan);
            this.Controls.Add(this.CheckBoxLock);
            this.Controls.Add(this.DateTimePickerBegin);
            this.Name = "DataSpanControl";
            this.Size = new System.Drawing.Size(387, 20);
            this.SizeChanged += new System.EventHandler(this.DataSpanControl_SizeChanged);
            ((System.ComponentModel.ISupportInitialize)(this.NumericUpDownSpan)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.DateTimePicker DateTimePickerBegin;
        private System.Windows.Forms.DateTimePicker DateTimePickerEnd;
        private System.Windows.Forms.NumericUpDown NumericUpDownSpan;
        private System.Windows.Forms.CheckBox CheckBoxLock;
        private System.Windows.Forms.Panel PanelSpacing;
    }
}

namespace JalmeRa
{
    partial class UsbSelector
    {
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.ListBox ListBoxUSB;
        private System.Windows.Forms.Button ButtonRefresh;
        private System.Windows.Forms.GroupBox GroupBoxSerialNumber;
        private System.Windows.Forms.GroupBox GroupBoxUSB;
        private SerialNumberTextBox SerialNumberTextBoxCtrl;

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
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnOK = new System.Windows.Forms.Button();
            this.ListBoxUSB = new System.Windows.Forms.ListBox();
            this.ButtonRefresh = new System.Windows.Forms.Button();
            this.GroupBoxSerialNumber = new System.Windows.Forms.GroupBox();
            this.SerialNumberTextBoxCtrl = new JalmeRa.SerialNumberTextBox();
            this.GroupBoxUSB = new System.Windows.Forms.GroupBox();
            this.GroupBoxSerialNumber.SuspendLayout();
            this.GroupBoxUSB.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(258, 293);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(100, 26);
            this.btnCancel.TabIndex = 6;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            // 
            // btnOK
            // 
            this.btnOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnOK.Enabled = false;
            this.btnOK.Location = new System.Drawing.Point(152, 293);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(100, 26);
            this.btnOK.TabIndex = 5;
            this.btnOK.Text = "OK";
            this.btnOK.UseVisualStyleBackColor = true;
            // 
            // ListBoxUSB
            // 
            this.ListBoxUSB.Dock = System.Windows.Forms.DockStyle.Top;
            this.ListBoxUSB.FormattingEnabled = true;
            this.ListBoxUSB.Location = new System.Drawing.Point(6, 19);
            this.ListBoxUSB.Name = "ListBoxUSB";
            this.ListBoxUSB.Size = new System.Drawing.Size(352, 173);
            this.ListBoxUSB.TabIndex = 7;
            this.ListBoxUSB.SelectedIndexChanged += new System.EventHandler(this.ListBoxUSB_SelectedIndexChanged);
            // 
            // ButtonRefresh
            // 
            this.ButtonRefresh.Location = new System.Drawing.Point(6, 198);
            this.ButtonRefresh.Name = "ButtonRefresh";
            this.ButtonRefresh.Size = new System.Drawing.Size(100, 26);
            this.ButtonRefresh.TabIndex = 8;
            this.ButtonRefresh.Text = "Refresh";
            this.ButtonRefresh.UseVisualStyleBackColor = true;
            this.ButtonRefresh.Click += new System.EventHandler(this.ButtonRefresh_Click);
            // 
            // GroupBoxSerialNumber
            // 
            this.GroupBoxSerialNumber.Controls.Add(this.SerialNumberTextBoxCtrl);
            this.GroupBoxSerialNumber.Dock = System.Windows.Forms.DockStyle.Top;
            this.GroupBoxSerialNumber.Location = new System.Drawing.Point(6, 6);
            this.GroupBoxSerialNumber.Name = "GroupBoxSerialNumber";
            this.GroupBoxSerialNumber.Size = new System.Drawing.Size(364, 52);
            this.GroupBoxSerialNumber.TabIndex = 9;
            this.GroupBoxSerialNumber.TabStop = false;
            this.GroupBoxSerialNumber.Text = "Serial Number";
            // 
            // SerialNumberTextBoxCtrl
            // 
            this.SerialNumberTextBoxCtrl.Flags = JalmeRa.SerialNumberTextBoxFlags.None;
            this.SerialNumberTextBoxCtrl.Location = new System.Drawing.Point(12, 19);
            this.SerialNumberTextBoxCtrl.Name = "SerialNumberTextBoxCtrl";
            this.SerialNumberTextBoxCtrl.NumDigits = 5;
            this.SerialNumberTextBoxCtrl.Size = new System.Drawing.Size(100, 20);
            this.SerialNumberTextBoxCtrl.TabIndex = 12;
            this.SerialNumberTextBoxCtrl.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.SerialNumberTextBoxCtrl.TextChanged += new System.EventHandler(this.SerialNumberTextBoxCtrl_TextChanged);
            // 
            // GroupBoxUSB
            // 
            this.GroupBoxUSB.Controls.Add(this.ListBoxUSB);
            this.GroupBoxUSB.Controls.Add(this.ButtonRefresh);
            this.GroupBoxUSB.Dock = System.Windows.Forms.DockStyle.Top;
            this.GroupBoxUSB.Location = new System.Drawing.Point(6, 58);
            this.GroupBoxUSB.Name = "GroupBoxUSB";
            this.GroupBoxUSB.Padding = new System.Windows.Forms.Padding(6);
            this.GroupBoxUSB.Size = new System.Drawing.Size(364, 235);
            this.GroupBoxUSB.TabIndex = 10;
            this.GroupBoxUSB.TabStop = false;
            this.GroupBoxUSB.Text = "Available USB storage device";
            // 
            // UsbSelector
            // 
            this.AcceptButton = this.btnOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSize = true;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(376, 331);
            this.ControlBox = false;
            this.Controls.Add(this.GroupBoxUSB);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.GroupBoxSerialNumber);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Name = "UsbSelector";
            this.Padding = new System.Windows.Forms.Padding(6, 6, 6, 0);
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "USB Selector";
            this.Shown += new System.EventHandler(this.UsbSelecter_Shown);
            this.GroupBoxSerialNumber.ResumeLayout(false);
            this.GroupBoxSerialNumber.PerformLayout();
            this.GroupBoxUSB.ResumeLayout(false);
            this.ResumeLayout(false);

        }
    }
}

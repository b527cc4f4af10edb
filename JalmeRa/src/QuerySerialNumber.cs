using System;
using System.Windows.Forms;

namespace JalmeRa
{
    /// <summary>
    /// Asks for the serial number a schedule is saved under.
    /// </summary>
    public class QuerySerialNumber : Form
    {
        private GroupBox GroupBoxSerialNumber;
        private SerialNumberTextBox SerialNumberTextBoxCtrl;
        private Button ButtonOK;
        private Button ButtonCancel;

        public QuerySerialNumber()
        {
            InitializeComponent();
        }

        public string SerialNumber
        {
            get { return SerialNumberTextBoxCtrl.Text.ToUpper(); }
            set { SerialNumberTextBoxCtrl.Text = value; }
        }

        private void SerialNumberTextBoxCtrl_TextChanged(object sender, EventArgs e)
        {
            ButtonOK.Enabled = !String.IsNullOrEmpty(SerialNumberTextBoxCtrl.Text);
        }

        private void InitializeComponent()
        {
            this.GroupBoxSerialNumber = new GroupBox();
            this.SerialNumberTextBoxCtrl = new SerialNumberTextBox();
            this.ButtonOK = new Button();
            this.ButtonCancel = new Button();
            this.GroupBoxSerialNumber.SuspendLayout();
            this.SuspendLayout();
            // 
            // GroupBoxSerialNumber
            // 
            this.GroupBoxSerialNumber.Controls.Add(this.SerialNumberTextBoxCtrl);
            this.GroupBoxSerialNumber.Location = new System.Drawing.Point(12, 12);
            this.GroupBoxSerialNumber.Name = "GroupBoxSerialNumber";
            this.GroupBoxSerialNumber.Size = new System.Drawing.Size(222, 50);
            this.GroupBoxSerialNumber.TabIndex = 0;
            this.GroupBoxSerialNumber.TabStop = false;
            this.GroupBoxSerialNumber.Text = "Serial Number";
            // 
            // SerialNumberTextBoxCtrl
            // 
            this.SerialNumberTextBoxCtrl.Dock = DockStyle.Top;
            this.SerialNumberTextBoxCtrl.Name = "SerialNumberTextBoxCtrl";
            this.SerialNumberTextBoxCtrl.NumDigits = 5;
            this.SerialNumberTextBoxCtrl.TabIndex = 0;
            this.SerialNumberTextBoxCtrl.TextAlign = HorizontalAlignment.Center;
            this.SerialNumberTextBoxCtrl.TextChanged += new EventHandler(this.SerialNumberTextBoxCtrl_TextChanged);
            // 
            // ButtonOK
            // 
            this.ButtonOK.DialogResult = DialogResult.OK;
            this.ButtonOK.Enabled = false;
            this.ButtonOK.Location = new System.Drawing.Point(78, 72);
            this.ButtonOK.Name = "ButtonOK";
            this.ButtonOK.Size = new System.Drawing.Size(75, 23);
            this.ButtonOK.TabIndex = 1;
            this.ButtonOK.Text = "OK";
            // 
            // ButtonCancel
            // 
            this.ButtonCancel.DialogResult = DialogResult.Cancel;
            this.ButtonCancel.Location = new System.Drawing.Point(159, 72);
            this.ButtonCancel.Name = "ButtonCancel";
            this.ButtonCancel.Size = new System.Drawing.Size(75, 23);
            this.ButtonCancel.TabIndex = 2;
            this.ButtonCancel.Text = "Cancel";
            // 
            // QuerySerialNumber
            // 
            this.AcceptButton = this.ButtonOK;
            this.CancelButton = this.ButtonCancel;
            this.ClientSize = new System.Drawing.Size(246, 107);
            this.Controls.Add(this.GroupBoxSerialNumber);
            this.Controls.Add(this.ButtonOK);
            this.Controls.Add(this.ButtonCancel);
            this.FormBorderStyle = FormBorderStyle.FixedToolWindow;
            this.Name = "QuerySerialNumber";
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Serial Number";
            this.GroupBoxSerialNumber.ResumeLayout(false);
            this.GroupBoxSerialNumber.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}

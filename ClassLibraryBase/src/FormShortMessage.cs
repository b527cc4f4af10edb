/*
 * Shows a small topmost, modeless message window whose text can be changed while it is open.
 * ShowMessage sets the text and then does one of two things: with a positive delay it enables a
 * close timer, and with a negative delay it starts a one-second timer that adds the elapsed
 * seconds to the original message. Double-clicking the form, the panel or the label closes the
 * window. Closing disables both timers.
 */
using System;
using System.Windows.Forms;

namespace ClassLibraryBase
{
    public class FormShortMessage : FormBase
    {
        /// <summary>
        /// Keeps the text as given to ShowMessage, so each progress tick rebuilds the label from it
        /// instead of adding onto the previous suffix.
        /// </summary>
        private string OriginalMessage = string.Empty;
        private int Counter = 0;

        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Panel PanelToken;
        private System.Windows.Forms.Timer TimerClose;
        private System.Windows.Forms.Label LabelMessage;
        private System.Windows.Forms.Timer TimerProgress;

        public FormShortMessage()
        {
            InitializeComponent();
        }

        public string Message
        {
            get { return LabelMessage.Text; }
            set
            {
                ClassLibraryBase.VisualComponentProc.SetCtrlText(LabelMessage, value);
                // Pumps pending window messages so the new label text is painted at once, even
                // when the caller is busy on the UI thread.
                Application.DoEvents();
            }
        }

        public void ShowMessage(string Msg, int DelaySecs)
        {
            Message = Msg;
            OriginalMessage = Msg;
            Counter = 0;
            // Delays under 60 are taken as seconds and multiplied, e.g. 5 becomes 5000 ms, while
            // 60 or more is used unchanged as the interval, e.g. 1500 stays 1500 ms.
            if (DelaySecs > 0)
            {
                if (DelaySecs < 60)
                    DelaySecs = DelaySecs * 1000;
                TimerCloseWindow.Interval = DelaySecs;
                TimerCloseWindow.Enabled = true;
            }
            else
            {
                // A delay of 0 enables no timer, while a negative delay turns on the
                // elapsed-seconds display.
                TimerProgress.Enabled = (DelaySecs < 0);
            }
            TopMost = true;
            Show();
            Application.DoEvents();
        }

        private void FormShortMessage_FormClosing(object sender, System.Windows.Forms.FormClosingEventArgs e)
        {
            TimerProgress.Enabled = false;
            // Stops both timers so that no tick runs against a form that is closing.
            TimerCloseWindow.Enabled = false;
        }

        private void FormShortMessage_Shown(object sender, System.EventArgs e)
        {
            // With no window border, the panel draws a 3D frame of its own so the message still
            // has a visible edge.
            if (FormBorderStyle == FormBorderStyle.None)
            {
                PanelToken.BorderStyle = BorderStyle.Fixed3D;
            }
            else
            {
                PanelToken.BorderStyle = BorderStyle.None;
            }
        }

        private void TimerProgress_Tick(object sender, System.EventArgs e)
        {
            Counter++;
            // Picks the singular on the first tick only, e.g. "Saving...1 Second", then
            // "Saving...2 Seconds".
            if (Counter == 1)
                Message = OriginalMessage + "..." + Counter.ToString() + " Second";
            else
                Message = OriginalMessage + "..." + Counter.ToString() + " Seconds";
        }

        private void Ctrl_DoubleClick(object sender, System.EventArgs e)
        {
            Close();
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
            this.components = new System.ComponentModel.Container();
            this.PanelToken = new System.Windows.Forms.Panel();
            this.LabelMessage = new System.Windows.Forms.Label();
            this.TimerClose = new System.Windows.Forms.Timer(this.components);
            this.TimerProgress = new System.Windows.Forms.Timer(this.components);
            this.PanelToken.SuspendLayout();
            this.SuspendLayout();
            // 
            // PanelToken
            // 
            this.PanelToken.Controls.Add(this.LabelMessage);
            this.PanelToken.Dock = System.Windows.Forms.DockStyle.Fill;
            this.PanelToken.Location = new System.Drawing.Point(3, 3);
            this.PanelToken.Name = "PanelToken";
            this.PanelToken.Padding = new System.Windows.Forms.Padding(7, 6, 7, 6);
            this.PanelToken.Size = new System.Drawing.Size(507, 59);
            this.PanelToken.TabIndex = 1;
            this.PanelToken.DoubleClick += new System.EventHandler(this.Ctrl_DoubleClick);
            // 
            // LabelMessage
            // 
            this.LabelMessage.Dock = System.Windows.Forms.DockStyle.Fill;
            this.LabelMessage.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.LabelMessage.Location = new System.Drawing.Point(7, 6);
            this.LabelMessage.Name = "LabelMessage";
            this.LabelMessage.Size = new System.Drawing.Size(493, 47);
            this.LabelMessage.TabIndex = 0;
            this.LabelMessage.Text = "Message Not Assigned";
            this.LabelMessage.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.LabelMessage.DoubleClick += new System.EventHandler(this.Ctrl_DoubleClick);
            // 
            // TimerProgress
            // 
            this.TimerProgress.Interval = 1000;
            this.TimerProgress.Tick += new System.EventHandler(this.TimerProgress_Tick);
            // 
            // FormShortMessage
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 14F);
            this.ClientSize = new System.Drawing.Size(513, 65);
            this.Controls.Add(this.PanelToken);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormShortMessage";
            this.Padding = new System.Windows.Forms.Padding(3);
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.Text = "Message";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FormShortMessage_FormClosing);
            this.Shown += new System.EventHandler(this.FormShortMessage_Shown);
            this.DoubleClick += new System.EventHandler(this.Ctrl_DoubleClick);
            this.PanelToken.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}

/*
 * Shows a one-line message above an animated busy bar in a top-most form with no taskbar entry,
 * which is borderless unless a caller changes the style. Callers set Message, then call Start to
 * run the bar and Stop to halt it. Closing the form, which a double-click on the form, the label
 * or the bar also does, stops and disposes the bar.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Xml.Schema;
using ClassLibraryBase;

namespace ClassLibraryBase
{
  public class BusyBarMessageBox : FormBase
  {
    private IContainer components;
    private Label LabelMessage;
    private ColorFadeBusyBar BusyBar;

    public BusyBarMessageBox()
      : base()
    {
      InitializeComponent();
    }

    #region Exec Method for User Class
    public void Start()
    {
      // Checking IsRunning first makes repeated Start calls do nothing.
      if (!BusyBar.IsRunning) BusyBar.Start();
    }
    public void Stop()
    {
      // Checking IsRunning first makes repeated Stop calls do nothing.
      if (BusyBar.IsRunning) BusyBar.Stop();
    }
    #endregion

    #region Form Event Handler
    private void BusyBarMessageBox_FormClosing(object sender, FormClosingEventArgs e)
    {
      Stop();
      BusyBar.Dispose();
    }
    #endregion

    public string Message
    {
      set
      {
        VisualComponentProc.SetCtrlText(LabelMessage, value);
      }
      get
      {
        return LabelMessage.Text;
      }
    }

    private void Ctrl_DoubleClick(object sender, EventArgs e)
    {
      this.Close();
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
      this.LabelMessage = new Label();
      this.BusyBar = new ColorFadeBusyBar();
      this.SuspendLayout();
      // 
      // LabelMessage
      // 
      this.LabelMessage.BackColor = Color.Transparent;
      this.LabelMessage.Dock = DockStyle.Top;
      this.LabelMessage.Location = new Point(12, 11);
      this.LabelMessage.Name = "LabelMessage";
      this.LabelMessage.Size = new Size(433, 37);
      this.LabelMessage.TabIndex = 1;
      this.LabelMessage.Text = "Connecting/Retrieving Information.....";
      this.LabelMessage.TextAlign = ContentAlignment.MiddleCenter;
      this.LabelMessage.DoubleClick += new EventHandler(this.Ctrl_DoubleClick);
      // 
      // BusyBar
      // 
      this.BusyBar.BackColor = SystemColors.Control;
      this.BusyBar.BorderStyle3D = Border3DStyle.SunkenInner;
      this.BusyBar.Color2 = SystemColors.Control;
      this.BusyBar.Dock = DockStyle.Top;
      this.BusyBar.FadeLength = -1;
      this.BusyBar.ForeColor = SystemColors.Highlight;
      this.BusyBar.Location = new Point(12, 48);
      this.BusyBar.Name = "BusyBar";
      this.BusyBar.PingPong = true;
      this.BusyBar.ShowBorder = false;
      this.BusyBar.Size = new Size(433, 20);
      this.BusyBar.StepSize = 5;
      this.BusyBar.StepTimeout = 50;
      this.BusyBar.TabIndex = 2;
      this.BusyBar.TextColor = SystemColors.Control;
      this.BusyBar.DoubleClick += new EventHandler(this.Ctrl_DoubleClick);
      // 
      // BusyBarMessageBox
      // 
      this.AutoScaleDimensions = new SizeF(7F, 14F);
      this.AutoScaleMode = AutoScaleMode.Font;
      this.AutoSize = true;
      this.ClientSize = new Size(457, 86);
      this.ControlBox = false;
      this.Controls.Add(this.BusyBar);
      this.Controls.Add(this.LabelMessage);
      this.FormBorderStyle = FormBorderStyle.None;
      this.Name = "BusyBarMessageBox";
      this.Padding = new Padding(12, 11, 12, 11);
      this.ShowInTaskbar = false;
      this.Text = "Message";
      this.TopMost = true;
      this.FormClosing += new FormClosingEventHandler(this.BusyBarMessageBox_FormClosing);
      this.DoubleClick += new EventHandler(this.Ctrl_DoubleClick);
      this.ResumeLayout(false);
    }
  }
}

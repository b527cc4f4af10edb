/*
 * Keeps at most one transient notice in static state. Show first closes any notice from this class
 * or ShortMessageWithBusyBar, then picks a form by Duration. Close clears both kinds, while
 * ExecClose clears only this class's form and timer, so each class's Close can call the other's
 * ExecClose without looping. One timer serves both a delayed busy-bar show and a deferred close,
 * so a Tick handler is detached before the timer is reused.
 */
using System;
using System.Windows.Forms;
using System.Threading;
using System.Xml.Schema;
using ClassLibraryBase;

namespace ClassLibraryBase
{
  public class ShortMessage
  {
    #region Short Dialog use as a Short Message
    private static string _Msg = string.Empty;
    private static FormBorderStyle _BorderStyle = FormBorderStyle.FixedDialog;
    private static System.Windows.Forms.Timer TimerFunc = new System.Windows.Forms.Timer();
    private static FormShortMessage MessageCtrl = null;
    private static int DefaultDuration = 10;
    public static FormBorderStyle DefaultBorderStyle = FormBorderStyle.FixedDialog;
    public static void Show(string Msg)
    {
      Show(Msg, DefaultDuration, DefaultBorderStyle);
    }
    public static void Show(string Msg, int Duration)
    {
      Show(Msg, Duration, DefaultBorderStyle);
    }
    public static void Show(string Msg, int Duration, FormBorderStyle BorderStyle)
    {
      Close();
      // A null or empty message still closes the previous notice but shows nothing.
      if (Msg != null && Msg.Length > 0)
      {
        // Duration below -1, such as -2, delays a busy-bar notice by one 1000 ms tick; exactly -1
        // shows it at once; zero or more goes to FormShortMessage.ShowMessage.
        if (Duration < -1)
        {
          _Msg = Msg;
          _BorderStyle = BorderStyle;
          TimerFunc.Tick += new EventHandler(TimerWaitDelay_Tick);
          TimerFunc.Interval = 1000;
          TimerFunc.Enabled = true;
          Application.DoEvents();
          return;
        }
        if (Duration < 0)
        {
          ShortMessageWithBusyBar.Show(Msg, BorderStyle);
          return;
        }
        MessageCtrl = new FormShortMessage();
        MessageCtrl.FormBorderStyle = BorderStyle;
        MessageCtrl.ShowMessage(Msg, Duration);
      }
    }

    private static void TimerWaitDelay_Tick(object sender, EventArgs e)
    {
      // Detaching first makes the delayed show run once.
      TimerFunc.Tick -= new EventHandler(TimerWaitDelay_Tick);
      TimerFunc.Enabled = false;
      ShortMessageWithBusyBar.Show(_Msg, _BorderStyle);
    }

    public static string Message
    {
      set
      {
        if (MessageCtrl != null)
        {
          MessageCtrl.Message = value;
        }
      }
      get
      {
        if (MessageCtrl != null)
        {
          return MessageCtrl.Message;
        }
        else
        {
          return string.Empty;
        }
      }
    }

    public static void Close()
    {
      ShortMessageWithBusyBar.ExecClose();
      ExecClose();
    }
    public static void ExecClose()
    {
      // Cancels a pending delayed show, so a Show or Close issued before the tick keeps it from
      // appearing.
      TimerFunc.Tick -= new EventHandler(TimerWaitDelay_Tick);
      TimerFunc.Enabled = false;
      if (MessageCtrl != null)
      {
        MessageCtrl.Message = string.Empty;
        // Here the posted delegate only starts the timer, and TimerClose_Tick does the close a
        // second later.
        if (MessageCtrl.InvokeRequired)
        {
          MessageCtrl.BeginInvoke(new MethodInvoker(delegate
          {
            TimerFunc.Tick += new EventHandler(TimerClose_Tick);
            TimerFunc.Interval = 1000;
            TimerFunc.Enabled = true;
          }));
        }
        else
        {
          MessageCtrl.Close();
        }
      }
    }

    #region Timer Events Handler
    private static void TimerClose_Tick(object sender, EventArgs e)
    {
      TimerFunc.Enabled = false;
      TimerFunc.Tick -= new EventHandler(TimerClose_Tick);
      MessageCtrl.Close();
    }
    #endregion

    #endregion
  }

}

/*
 * Keeps at most one BusyBarMessageBox as a non-modal, top-most notice in a static field. Show
 * closes any earlier notice of this class or ShortMessage, then builds, shows and starts a new
 * box. Message reads or writes the current box's text and gives an empty string when there is
 * none. On either close path the bar is stopped before the form closes.
 */
using System;
using System.Windows.Forms;
using System.Threading;
using System.Xml.Schema;
using ClassLibraryBase;

namespace ClassLibraryBase
{
  public class ShortMessageWithBusyBar
  {
    #region Short Dialog use as a Short Message
    private static BusyBarMessageBox MessageCtrl = null;
    static public FormBorderStyle DefaultBorderStyle = FormBorderStyle.FixedDialog;
    public static void Show(string Msg)
    {
      ShortMessageWithBusyBar.Show(Msg, DefaultBorderStyle);
    }
    public static void Show(string Msg, FormBorderStyle BorderStyle)
    {
      Close();
      if (Msg != null && Msg.Length > 0)
      {
        MessageCtrl = new BusyBarMessageBox();
        // The caller's style replaces the form's own borderless setting; the default here is
        // FixedDialog.
        MessageCtrl.FormBorderStyle = BorderStyle;
        MessageCtrl.Message = Msg;
        MessageCtrl.TopMost = true;
        MessageCtrl.Show();
        MessageCtrl.Start();
        // Pumps pending messages so the new box paints before control returns to the caller.
        Application.DoEvents();
      }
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
      // Calls ShortMessage.ExecClose rather than its Close, since that Close calls back into this
      // class's ExecClose.
      ShortMessage.ExecClose();
      ExecClose();
    }

    public static void ExecClose()
    {
      if (MessageCtrl != null)
      {
        MessageCtrl.Message = string.Empty;
        // From another thread the form is not closed directly. The bar is stopped on the form's
        // thread and the close is deferred to a one-second tick of the shared timer.
        if (MessageCtrl.InvokeRequired)
        {
          MessageCtrl.BeginInvoke(new MethodInvoker(delegate
          {
            MessageCtrl.Stop();
            TimerFunc.Tick += new EventHandler(TimerFunc_Tick);
            TimerFunc.Interval = 1000;
            TimerFunc.Enabled = true;
          }));
        }
        else
        {
          // A direct close also cancels a deferred one, so it cannot close a later notice.
          TimerFunc.Enabled = false;
          MessageCtrl.Stop();
          MessageCtrl.Close();
        }
      }
    }


    /// <summary>
    /// A timer of its own, separate from ShortMessage's, used only for the deferred close.
    /// </summary>
    private static System.Windows.Forms.Timer TimerFunc = new System.Windows.Forms.Timer();

    #region Timer Events Handler
    /// <summary>
    /// Disabling and detaching here makes the deferred close fire once.
    /// </summary>
    private static void TimerFunc_Tick(object sender, EventArgs e)
    {
      TimerFunc.Enabled = false;
      TimerFunc.Tick -= new EventHandler(TimerFunc_Tick);
      MessageCtrl.Close();
    }
    #endregion

    #endregion
  }
}

using System;
using System.Windows.Forms;

namespace JalmeRa
{
    /// <summary>
    /// Base of the remote-control panels. The device thread calls the InterfaceRemoteControl
    /// members from its own thread; they are carried over to the UI thread here, and the panel
    /// itself only overrides ExecSetUpEventHandler, StartCtrl, StopCtrl and PushToCtrl.
    /// </summary>
    public class RemoteControlBase : UserControl, InterfaceRemoteControl
    {
        public event EventHandler<RemtoeControlCommandEventArgs> OnRemoteCmd;
        public event EventHandler<RemoteControlStatusEventArgs> OnRemoteStatus;

        public RemoteControlStatus DeviceStatus { get; private set; } = RemoteControlStatus.NONE;

        public void StartRemoteCtrl()
        {
            RunOnUiThread(delegate
            {
                ExecSetUpEventHandler();
                StartCtrl();
            });
        }

        public void StopRemoteCtrl()
        {
            RunOnUiThread(StopCtrl);
        }

        /// <summary>
        /// Queued to the UI thread in arrival order, without waiting.
        /// </summary>
        public void PushToRemoteCtrl(String Data)
        {
            PostToUiThread(delegate { PushToCtrl(Data); });
        }

        public void PushToRemoteCtrl(Byte[] Data, Int32 Index, Int32 Count)
        {
            // Copied now, because the caller may reuse its buffer before the UI thread runs.
            byte[] Part = new byte[Count];
            Array.Copy(Data, Index, Part, 0, Count);
            PostToUiThread(delegate { PushToCtrl(Part); });
        }

        protected virtual void ExecSetUpEventHandler()
        {
        }

        protected virtual void StartCtrl()
        {
        }

        protected virtual void StopCtrl()
        {
        }

        protected virtual void PushToCtrl(byte[] Data)
        {
        }

        protected virtual void PushToCtrl(string Data)
        {
        }

        /// <summary>
        /// Takes the status name the panel reports; a name RemoteControlStatus lacks counts as
        /// NONE.
        /// </summary>
        protected void ProcRemoteStatus(string Status)
        {
            RemoteControlStatus NewStatus;
            if (!Enum.TryParse(Status, true, out NewStatus)) NewStatus = RemoteControlStatus.NONE;
            DeviceStatus = NewStatus;
            OnRemoteStatus?.Invoke(this, new RemoteControlStatusEventArgs(NewStatus));
        }

        protected void ProcRemoteCmd(string Cmd)
        {
            OnRemoteCmd?.Invoke(this, new RemtoeControlCommandEventArgs(Cmd));
        }

        private void RunOnUiThread(MethodInvoker Action)
        {
            if (InvokeRequired) Invoke(Action);
            else Action();
        }

        private void PostToUiThread(MethodInvoker Action)
        {
            if (IsDisposed) return;
            if (IsHandleCreated) BeginInvoke(Action);
            else Action();
        }
    }
}

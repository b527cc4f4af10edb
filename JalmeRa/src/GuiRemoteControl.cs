/*
 * Hosts a BAM1022RC widget and connects it to the base-class hooks it overrides. StartCtrl and
 * StopCtrl start and stop the widget. Commands the widget raises go to ProcRemoteCmd, status
 * events go to ProcRemoteStatus, and PushToCtrl sends outgoing bytes through TxSioOutputByte.
 * DeviceStatus gates this flow: while it is STOPPED, incoming commands and outgoing data are
 * dropped, and a status event that leaves it STOPPED detaches both handlers until
 * ExecSetUpEventHandler runs again. Exceptions in the command and push paths are swallowed.
 */
using System;
using System.Windows.Forms;

namespace JalmeRa
{
    public partial class GuiRemoteControl : RemoteControlBase
    {
        public GuiRemoteControl()
        {
            InitializeComponent();
            // The designer places the widget at (6, 6), so adding 12 leaves a 6-pixel border on
            // each side, e.g. 480 + 12 = 492 wide.
            this.Width = RemoteCtrl.Width + 12;
            this.Height = RemoteCtrl.Height + 12;
        }
        private BAM1022RemoteControlPlugin.BAM1022RC RemoteCtrl;

        protected override void StartCtrl()
        {
            this.RemoteCtrl.Start();
        }

        protected override void StopCtrl()
        {
            this.RemoteCtrl.Stop();
        }

        protected override void ExecSetUpEventHandler()
        {
            base.ExecSetUpEventHandler();
            // Removing before adding stops a repeated setup call from subscribing twice; removing
            // a handler that is not attached does nothing.
            RemoteCtrl.CmdToSend -= new EventHandler<BAM1022RemoteControlPlugin.CommandEventArgs>(RemoteCtrl_CmdToSend);
            RemoteCtrl.CmdToSend += new EventHandler<BAM1022RemoteControlPlugin.CommandEventArgs>(RemoteCtrl_CmdToSend);
            RemoteCtrl.EStatus -= new EventHandler<BAM1022RemoteControlPlugin.StatusEvent>(RemoteCtrl_EStatus);
            RemoteCtrl.EStatus += new EventHandler<BAM1022RemoteControlPlugin.StatusEvent>(RemoteCtrl_EStatus);
        }

        void RemoteCtrl_EStatus(object sender, BAM1022RemoteControlPlugin.StatusEvent e)
        {
            this.ProcRemoteStatus(e.status);
            // Checked after ProcRemoteStatus, so it sees the status that call left.
            if (DeviceStatus == RemoteControlStatus.STOPPED)
            {
                RemoteCtrl.CmdToSend -= new EventHandler<BAM1022RemoteControlPlugin.CommandEventArgs>(RemoteCtrl_CmdToSend);
                RemoteCtrl.EStatus -= new EventHandler<BAM1022RemoteControlPlugin.StatusEvent>(RemoteCtrl_EStatus);
            }
        }

        void RemoteCtrl_CmdToSend(object sender, BAM1022RemoteControlPlugin.CommandEventArgs e)
        {
            try
            {
                if (DeviceStatus == RemoteControlStatus.STOPPED)
                {
                    return;
                }
                ProcRemoteCmd(e.cmd);
            }
            catch
            {
            }
        }

        protected override void PushToCtrl(byte[] Data)
        {
            try
            {
                if (DeviceStatus == RemoteControlStatus.STOPPED)
                {
                    return;
                }
                RemoteCtrl.TxSioOutputByte(Data);
            }
            catch
            {
            }
        }

        protected override void PushToCtrl(string Data)
        {
            try
            {
                if (DeviceStatus == RemoteControlStatus.STOPPED)
                {
                    return;
                }
                // Each char is cast to one byte, which keeps only its low 8 bits, e.g. 'A' gives
                // 65; an empty string sends a zero-length array.
                byte[] TxData = new byte[Data.Length];
                for (int i = 0; i < Data.Length; i++)
                {
                    TxData[i] = (byte)Data[i];
                }                
                RemoteCtrl.TxSioOutputByte(TxData);
            }
            catch
            {
            }
        }

    }
}

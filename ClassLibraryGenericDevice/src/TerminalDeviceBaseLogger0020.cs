/*
 * Logger variant of the terminal device that creates a TerminalThreadBaseLogger0020 by default and
 * turns job results into OnDeviceActive and OnDeviceInactive events. Opening or closing the port
 * raises the matching event once that job is done. A ParsingData job seen while
 * TerminalCtrl.PortStatus is false marks the device active and disables the connect button while
 * the job is processing. When that job completes or fails, the device is marked inactive and the
 * button is enabled again. Every handler calls its base first.
 */
using ClassLibraryBase;
using System;

namespace ClassLibraryGenericDevice
{
    public partial class TerminalDeviceBaseLogger0020 : TerminalDeviceBase0010
    {
        /// <summary>
        /// Both events are raised with this control as sender and empty EventArgs, and are skipped
        /// when nobody subscribes.
        /// </summary>
        public event EventHandler OnDeviceActive;
        public event EventHandler OnDeviceInactive;

        public TerminalDeviceBaseLogger0020()
        {
            this.InitializeComponent();

        }

        protected override void CreateDefaultThreadControl()
        {
            if (this.ThreadCtrl == null)
            {
                this.ThreadCtrl = new TerminalThreadBaseLogger0020(this);
                this.ExecReleaseThreadCtrl = true; //This control will help release ThreadCtrl
            }

            base.CreateDefaultThreadControl();
        }

        protected override void ExecWhenJobProcessing(ThreadResultControl ResultInfo)
        {
            base.ExecWhenJobProcessing(ResultInfo);

            switch (ResultInfo.JobToDo)
            {
                case ThreadJobType.ParsingData:
                    // Only a parse that runs while the port is not open marks the device active.
                    if (!TerminalCtrl.PortStatus)
                    {
                        this.IsDeviceActive = true;
                        if (OnDeviceActive != null) OnDeviceActive(this, new EventArgs());
                        this.VistaButtonConnect.Enabled = false;
                    }
                    break;

            }
        }

        protected override void ExecWhenJobDone(ThreadResultControl ResultInfo)
        {
            base.ExecWhenJobDone(ResultInfo);

            switch (ResultInfo.JobToDo)
            {
                case ThreadJobType.OpenPort:
                    {
                        // Raised only after the open job completes. A failed open raises nothing
                        // here.
                        if (OnDeviceActive != null) OnDeviceActive(this, new EventArgs());
                    }
                    break;
                case ThreadJobType.ClosePort:
                    {
                        if (OnDeviceInactive != null) OnDeviceInactive(this, new EventArgs());
                    }
                    break;
                case ThreadJobType.WakeUpLogger:
                    {
                        // PanelSwitched is enabled again once the wake-up job is done.
                        this.PanelSwitched.Enabled = true;
                    }
                    break;
                case ThreadJobType.ParsingData:
                    {
                        if (!TerminalCtrl.PortStatus)
                        {
                            this.IsDeviceActive = false;
                            if (OnDeviceInactive != null) OnDeviceInactive(this, new EventArgs());
                            this.VistaButtonConnect.Enabled = true;
                        }
                    }
                    break;
                    
            }
        }

        protected override void ExecWhenJobFailed(ThreadResultControl ResultInfo)
        {
            base.ExecWhenJobFailed(ResultInfo);

            
            switch (ResultInfo.JobToDo)
            {
                case ThreadJobType.ParsingData:
                    // Mirrors the done branch, so a failed parse also restores the connect button
                    // and the inactive state.
                    if (!TerminalCtrl.PortStatus)
                    {
                        this.IsDeviceActive = false;
                        if (OnDeviceInactive != null) OnDeviceInactive(this, new EventArgs());
                        this.VistaButtonConnect.Enabled = true;
                    }
                    break;

            }
        }
    }
}

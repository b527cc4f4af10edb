using System;
using System.Windows.Forms;
using System.Drawing;
using System.ComponentModel;
using ClassLibraryBase;

namespace ClassLibraryGenericDevice
{
    public partial class TerminalDevice0020 : TerminalDevice0010
    {

        private System.ComponentModel.IContainer components;

        public TerminalDevice0020() : base()
        {

            // This call is required by the Windows Form Designer.
            InitializeComponent();

        }

        protected override void CreateDefaultThreadControl()
        {
            if (ThreadCtrl == null)
            {
                ThreadCtrl = new TerminalThreadBaseLogger0020(this);
                ExecReleaseThreadCtrl = true;
            }

            base.CreateDefaultThreadControl();
        }

        public event EventHandler OnDeviceActive;
        public event EventHandler OnDeviceInactive;

        protected override void ExecWhenJobProcessing(ThreadResultControl ResultInfo)
        {
            base.ExecWhenJobProcessing(ResultInfo);

            switch (ResultInfo.JobToDo)
            {
                case ThreadJobType.ParsingData:
                    if (!TerminalCtrl.PortStatus)
                    {
                        IsDeviceActive = true;
                        if (OnDeviceActive != null)
                        {
                            OnDeviceActive(this, new EventArgs());
                        }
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
                    if (OnDeviceActive != null)
                    {
                        OnDeviceActive(this, new EventArgs());
                    }
                    break;

                case ThreadJobType.ClosePort:
                    if (OnDeviceInactive != null)
                    {
                        OnDeviceInactive(this, new EventArgs());
                    }
                    break;

                case ThreadJobType.ParsingData:
                    if (!TerminalCtrl.PortStatus)
                    {
                        IsDeviceActive = false;
                        if (OnDeviceInactive != null)
                        {
                            OnDeviceInactive(this, new EventArgs());
                        }
                    }
                    break;

                case ThreadJobType.WakeUpLogger:
                    break;
            }


        }


        protected override void ExecWhenJobFailed(ThreadResultControl ResultInfo)
        {
            base.ExecWhenJobFailed(ResultInfo);

            switch (ResultInfo.JobToDo)
            {
                case ThreadJobType.ParsingData:
                    if (!TerminalCtrl.PortStatus)
                    {
                        IsDeviceActive = false;
                        if (OnDeviceInactive != null)
                        {
                            OnDeviceInactive(this, new EventArgs());
                        }
                    }
                    break;
            }

        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            PanelTerminalSignal.SuspendLayout();
            PanelTerminal.SuspendLayout();
            this.SuspendLayout();
            // 
            // TerminalCtrl
            // 
            TerminalCtrl.Size = new Size(742, 432);
            // 
            // PanelTerminalSignal
            // 
            PanelTerminalSignal.Size = new Size(752, 32);
            // 
            // PanelTerminal
            // 
            PanelTerminal.Size = new Size(752, 442);
            // 
            // VistaButtonClearTerminal
            // 
            VistaButtonClearTerminal.Location = new Point(723, 0);
            // 
            // VistaButtonLoggerType
            // 
            VistaButtonLoggerType.Size = new Size(317, 29);
            // 
            // VistaButtonTXD
            // 
            VistaButtonTXD.Location = new Point(317, 0);
            // 
            // VistaButtonRXD
            // 
            VistaButtonRXD.Location = new Point(375, 0);
            // 
            // VistaButtonDTR
            // 
            VistaButtonDTR.Location = new Point(433, 0);
            // 
            // VistaButtonDSR
            // 
            VistaButtonDSR.Location = new Point(491, 0);
            // 
            // VistaButtonDCD
            // 
            VistaButtonDCD.Location = new Point(549, 0);
            // 
            // VistaButtonRTS
            // 
            VistaButtonRTS.Location = new Point(607, 0);
            // 
            // VistaButtonCTS
            // 
            VistaButtonCTS.Location = new Point(665, 0);
            // 
            // TerminalDevice0020
            // 
            this.AutoScaleDimensions = new SizeF(7F, 14F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Name = "TerminalDevice0020";
            this.Size = new Size(752, 474);
            PanelTerminalSignal.ResumeLayout(false);
            PanelTerminal.ResumeLayout(false);
            this.ResumeLayout(false);

        }
    }
}

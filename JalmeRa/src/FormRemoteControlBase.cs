/*
 * Runs a remote-control session in a tool window that hosts a terminal device control. StartRemote
 * brings the window to the top, asks subclasses for a controller through GetRemoteCtrlInstance,
 * and queues a series of jobs on the terminal device. The device reports back through events.
 * Messages go to a dialog, to a short message or to an in-form panel, and thread termination
 * closes the form. Closing while the device thread runs interrupts the job, cancels the close and
 * retries it from a timer.
 */
using System;
using System.Windows.Forms;
using ClassLibraryBase;
using ClassLibraryGenericDevice;

namespace JalmeRa
{
    public partial class FormRemoteControlBase : Form
    {
        /// <summary>
        /// Panel docked to the left for subclasses to fill; declared here so the designer's
        /// InitializeComponent can create it.
        /// </summary>
        protected Panel PanelRemoteCtrl;

        public FormRemoteControlBase()
            : base()
        {
            InitializeComponent();

            // Replaces the fixed tool-window border set by the designer so the form can be
            // resized.
            this.FormBorderStyle = FormBorderStyle.SizableToolWindow;
            this.TerminalDevice.TerminalReceiveData = true;   // enable RAW data output
            this.TerminalDevice.Visible = true;
        }

        /// <summary>
        /// Subclasses return the object handed to the remote-control job as its DataTag; this base
        /// version gives the job null.
        /// </summary>
        protected virtual InterfaceRemoteControl GetRemoteCtrlInstance()
        {
            return null;
        }

        public void StartRemote(ConnectInfoType ConnectInfo)
        {
            // The window starts above others; double-clicking the form toggles TopMost later.
            this.TopMost = true;
            this.Show();
            this.BringToFront();

            InterfaceRemoteControl ctrl;
            ctrl = this.GetRemoteCtrlInstance();

            // Jobs run in queue order: open port, optional dial, optional switch, remote control,
            // optional hang-up, close port, stop the thread (which closes this window).
            ThreadJobControl JobClear = new ThreadJobControl(ThreadJobType.OpenPort);
            JobClear.ConnectInfo = ConnectInfo;
            JobClear.ClearDisplay = true;
            this.TerminalDevice.AddQueue(JobClear);

            ThreadJobControl JobDial;
            // Dial and hang-up are keyed on the same DialPhoneNumber flag, so a queued dial is
            // always followed later by a hang-up.
            if (ConnectInfo.ModemInfo.DialPhoneNumber)
            {
                JobDial = new ThreadJobControl(ThreadJobType.DialPhone);
                JobDial.ConnectInfo = ConnectInfo;
                JobDial.SequentialJob.RequirePreviousJobDone = true;
                this.TerminalDevice.AddQueue(JobDial);
            }

            ThreadJobControl JobSwitch;
            // The switch job is added only when SwitchPort is non-null and non-empty.
            if (!string.IsNullOrEmpty(ConnectInfo.ModemInfo.SwitchPort))
            {
                JobSwitch = new ThreadJobControl(ThreadJobType.SwitchPort);
                JobSwitch.ConnectInfo = ConnectInfo;
                JobSwitch.SequentialJob.RequirePreviousJobDone = true;
                this.TerminalDevice.AddQueue(JobSwitch);
            }

            ThreadJobControl JobRemote = new ThreadJobControl(ThreadJobType.RemoteControl);
            JobRemote.ConnectInfo = ConnectInfo;
            // The remote job waits on whichever job came before it: switch, dial or the port opening.
            JobRemote.SequentialJob.RequirePreviousJobDone = true;
            JobRemote.DataTag = ctrl;
            this.TerminalDevice.AddQueue(JobRemote);

            if (ConnectInfo.ModemInfo.DialPhoneNumber)
            {
                // Unlike the dial, switch and remote jobs, the hang-up, close-port and stop jobs
                // leave RequirePreviousJobDone at its default.
                this.TerminalDevice.AddQueue(new ThreadJobControl(ThreadJobType.HangUp));
            }

            this.TerminalDevice.AddQueue(new ThreadJobControl(ThreadJobType.ClosePort));

            this.TerminalDevice.AddQueue(new ThreadJobControl(ThreadJobType.StopThreadLoop));
        }

        private void FormRemoteControlBase_DoubleClick(object sender, EventArgs e)
        {
            this.TopMost = !this.TopMost;
        }

        private void FormRemoteControlBase_FormClosing(object sender, FormClosingEventArgs e)
        {
            // While the device thread runs, the running job is interrupted and this close is
            // cancelled; the timer then calls Close again, which passes through this handler and
            // repeats until the thread has stopped.
            if (this.TerminalDevice.IsThreadRunning)
            {
                this.TerminalDevice.InterruptJob();
                e.Cancel = true;
                this.TimerClose.Enabled = true;
            }
        }

        private void TimerClose_Tick(object sender, EventArgs e)
        {
            // Disabled first so each cancelled close produces a single retry.
            this.TimerClose.Enabled = false;
            this.Close();
        }

        private void TerminalDevice_OnThreadTerminated(object sender, EventArgs e)
        {
            // If the thread still reports running at this point, FormClosing defers the close
            // through the timer.
            this.Close();
        }

        private void FormRemoteControlBase_SizeChanged(object sender, EventArgs e)
        {
        }

        private void TerminalDevice_OnMessageAvailable(object sender, ThreadResultControl e)
        {
            // MessageBox and ShortMessage results hide the panel and show the text elsewhere;
            // other job types drive the panel, where a null or empty MsgString hides it and any
            // other text is shown.
            switch (e.JobToDo)
            {
                case ThreadJobType.MessageBox:
                    this.PanelMessage.Visible = false;
                    MessageBox.Show(e.MsgString);
                    break;

                case ThreadJobType.ShortMessage:
                    this.PanelMessage.Visible = false;
                    ClassLibraryBase.ShortMessage.Show(e.MsgString, 10);
                    break;

                default:
                    if (string.IsNullOrEmpty(e.MsgString))
                    {
                        this.PanelMessage.Visible = false;
                    }
                    else
                    {
                        this.LabelMessage.Text = e.MsgString;
                        this.PanelMessage.Visible = true;
                        // Keeps the panel above the remote-control panel and the terminal device,
                        // which share its parent.
                        this.PanelMessage.BringToFront();
                    }
                    break;
            }
        }
    }
}

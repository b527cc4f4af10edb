/*
 * Runs a data retrieval from a unit through the embedded TerminalDevice and keeps the results for
 * the caller. Retrieve builds one sequential job list: open port, an optional dial, an optional
 * port switch, a wake-up, config, alarm and diagnostic downloads for some models, then the data
 * download. It queues that list, followed by hang-up, close-port and stop-loop jobs. Job status
 * events store the serial number, the temporary file names and the last failed job type in the
 * form's properties. When the worker thread ends, the form either stays open in terminal mode with
 * a Close or Next button, or reports any failure and closes itself through TimerClose.
 */
using System;
using System.ComponentModel;
using System.IO;
using System.Windows.Forms;
using ClassLibraryGenericDevice;
using ClassLibraryBase;

namespace JalmeRa
{
    /// <summary>
    /// FormXmodem
    /// </summary>
    public partial class FormXmodem : Form
    {
        /// <summary>
        /// Unit Node
        /// </summary>
        public UnitNodeControl UnitCtrl;

        /// <summary>
        /// ShowTerminal
        /// </summary>
        private bool _ShowTerminal;

        // For display the job failed
        private ThreadJobType FailedJobType = ThreadJobType.None;

        /// <summary>
        /// Constractor
        /// </summary>
        public FormXmodem()
        {
            // Builds the designer controls and attaches the button, timer, form and terminal
            // device handlers; no jobs run until Retrieve is called.
            this.InitializeComponent();
        }

        private void FormXmodem_DoubleClick(object sender, EventArgs e)
        {
            // Double-clicking toggles always-on-top, overriding the StayOnTop value passed to
            // Retrieve.
            this.TopMost = !this.TopMost;
        }

        private void FormXmodem_FormClosing(object sender, FormClosingEventArgs e)
        {
            // A close is refused while the worker thread runs. The thread is asked to stop, and
            // TimerClose retries the close every second (Interval 1000) until IsThreadRunning is
            // false.
            if (this.TerminalDevice.IsThreadRunning)
            {
                this.TerminalDevice.TerminateThread();
                e.Cancel = true;
            }
            // The timer runs only while a close is pending; a close that goes through turns it
            // off.
            this.TimerClose.Enabled =  e.Cancel;           
        }

        private void TimerClose_Tick(object sender, EventArgs e)
        {
            // Disabled first so each tick makes exactly one close attempt; FormClosing enables it
            // again if the thread is still running.
            this.TimerClose.Enabled = false;
            this.Close();
        }

        private void ButtonCancel_Click(object sender, EventArgs e)
        {
            // While jobs run, the button only stops the thread, and OnThreadTerminated then
            // relabels it or closes the form. Once the thread has stopped, the same button (by
            // then labelled Close or Next) closes the form.
            if (this.TerminalDevice.IsThreadRunning)
            {
                this.TerminalDevice.TerminateThread();
            }
            else
            {
                this.Close();
            }
        }

        /// <summary>
        /// Dispose
        /// </summary>
        /// <param name="disposing"></param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && this.components != null)
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Form height used in terminal mode; Retrieve overwrites it with its TerminalHeight
        /// argument before setting ShowTerminal.
        /// </summary>
        private int TerminalHeight = 340;

        private bool ShowTerminal
        {
            get {return this._ShowTerminal;}
            set 
            {
                this._ShowTerminal = value;
                // Data reception on the terminal follows the mode: it is on only when the terminal
                // view is shown.
                this.TerminalDevice.TerminalReceiveData = value;
                // Terminal mode docks the device to fill the form at TerminalHeight; message mode
                // shrinks the form to a fixed 140 pixels and shows only the centred message label.
                if (this.ShowTerminal)
                {
                    this.Height = this.TerminalHeight;
                    this.PanelMessage.Visible = false;
                    this.TerminalDevice.Visible = true;
                    this.TerminalDevice.Dock = DockStyle.Fill;
                    this.TerminalDevice.BringToFront();
                }
                else
                {
                    this.Height = 140;  
                    this.TerminalDevice.Visible = false;
                    this.PanelMessage.Visible = true;
                    this.PanelMessage.Dock = DockStyle.Fill;
                    this.PanelMessage.BringToFront();
                }
            }
        }

        /// <summary>
        /// Start Retrieval
        /// </summary>
        /// <param name="ShowTerminal"></param>
        /// <param name="StayOnTop"></param>
        /// <param name="UnitCtrl"></param>
        /// <param name="TerminalHeight">Terminal height in Pixels</param>
        public void Retrieve(UnitNodeControl UnitCtrl, bool ShowTerminal, bool StayOnTop, int TerminalHeight)
        {
            // Reception is switched off first; the ShowTerminal setter below turns it back on only
            // in terminal mode.
            this.TerminalDevice.TerminalReceiveData = false;
            this.UnitCtrl = UnitCtrl;
            // Must be stored before ShowTerminal is set, because the setter reads TerminalHeight.
            this.TerminalHeight = TerminalHeight;
            this.ShowTerminal = ShowTerminal;
            this.TopMost = StayOnTop;

            // !Visible
            if (!this.Visible)
            {
                // Shown non-modally. Retrieve returns as soon as the jobs are queued, and all
                // results arrive later through the TerminalDevice events.
                this.Show();
            }
            
            // Initial
            this.IsDataAvailable = false;
            // Results from an earlier run are cleared, so a reused form does not report old files.
            this.EventFileName = string.Empty;
            this.DataFileName = string.Empty;
            this.AlarmFileName = string.Empty;
            this.SettingFileName = string.Empty;
            this.DiagnosticFileName = string.Empty;
            this.SerialNumber = string.Empty;

            // Change WaitNextByte
            this.UnitCtrl.ConnectInfo.TimeInfo.WaitNextByte = AccessoryLibrary.DefaultWaitNextByte * 3;

            // Add Jobs-----------------------------------------
            // -------------------------------------------------
            // Data Retrieval, Open Port, Dial, Switch

            ThreadJobControl NewJob;

            // Every connection and download step goes into one container job. Each step after
            // OpenPort is marked RequirePreviousJobDone, which links it to the step before it.
            ThreadJobControl Container = new ThreadJobControl(ThreadJobType.SequentialJobList);
            Container.SequentialJob.JobName = "Data Retrieval";

            NewJob = new ThreadJobControl(ThreadJobType.OpenPort);
            NewJob.ConnectInfo = UnitCtrl.ConnectInfo;
            // Only the first job clears the terminal display, so the output of all later steps
            // stays visible.
            NewJob.ClearDisplay = true; // First Job
            Container.SequentialJob.AddJob(NewJob);

            // Dialing is added only when the modem info asks for it; the same flag decides whether
            // HangUp is queued below.
            if (this.UnitCtrl.ConnectInfo.ModemInfo.DialPhoneNumber)
            {
                NewJob = new ThreadJobControl(ThreadJobType.DialPhone);
                NewJob.ConnectInfo = UnitCtrl.ConnectInfo;
                NewJob.SequentialJob.RequirePreviousJobDone = true;
                Container.SequentialJob.AddJob(NewJob);
            }

            // A null or empty SwitchPort skips the port-switch step.
            if (!string.IsNullOrEmpty(this.UnitCtrl.ConnectInfo.ModemInfo.SwitchPort))
            {
                NewJob = new ThreadJobControl(ThreadJobType.SwitchPort);
                NewJob.ConnectInfo = UnitCtrl.ConnectInfo;
                NewJob.SequentialJob.RequirePreviousJobDone = true;
                Container.SequentialJob.AddJob(NewJob);
            }

            // When this job reports Done, the status handler stores its SerialNumber.
            ThreadJobControl GlobalInfoJob = new ThreadJobControl(ThreadJobType.WakeUpLogger);
            GlobalInfoJob.ConnectInfo = UnitCtrl.ConnectInfo;
            GlobalInfoJob.SequentialJob.RequirePreviousJobDone = true;
            GlobalInfoJob.DataTag = UnitCtrl;
            Container.SequentialJob.AddJob(GlobalInfoJob);

            // Only SequentialFRM and EFrmDC units get config, alarm and diagnostic downloads;
            // every other model goes straight to the data download. Each download writes to its
            // own file from Path.GetTempFileName, which creates an empty file on disk.
            switch (this.UnitCtrl.UnitModel)
            {
                case UnitModelType.SequentialFRM:
                case UnitModelType.EFrmDC:
                    NewJob = new ThreadJobControl(ThreadJobType.GetConfig);
                    NewJob.SequentialJob.RequirePreviousJobDone = true;
                    NewJob.ConnectInfo = UnitCtrl.ConnectInfo;
                    // When this job reports Done, this path becomes SettingFileName.
                    NewJob.DataRetrievalJob.RetrievedTextFileName = Path.GetTempFileName();
                    NewJob.DataTag = UnitCtrl;
                    Container.SequentialJob.AddJob(NewJob);

                    NewJob = new ThreadJobControl(ThreadJobType.RetrieveAlarm);
                    NewJob.SequentialJob.RequirePreviousJobDone = true;
                    NewJob.ConnectInfo = UnitCtrl.ConnectInfo;
                    NewJob.DataRetrievalJob.RetrievedTextFileName = Path.GetTempFileName();
                    NewJob.DataTag = UnitCtrl;
                    Container.SequentialJob.AddJob(NewJob);
            
                    NewJob = new ThreadJobControl(ThreadJobType.RetrieveDiagnostic);
                    NewJob.SequentialJob.RequirePreviousJobDone = true;
                    NewJob.ConnectInfo = UnitCtrl.ConnectInfo;
                    NewJob.DataRetrievalJob.RetrievedTextFileName = Path.GetTempFileName();
                    NewJob.DataTag = UnitCtrl;
                    Container.SequentialJob.AddJob(NewJob);
                    break;

                default:
                    break;
            }

            // Data download. IsRetrieveAll is true only when the unit's Option is All. Events and
            // data go to two separate temporary files, which are exposed as EventFileName and
            // DataFileName once the job reports Done.
            NewJob = new ThreadJobControl(ThreadJobType.RetrieveData);
            NewJob.ConnectInfo = UnitCtrl.ConnectInfo;
            NewJob.DataRetrievalJob.IsRetrieveAll = UnitCtrl.Option == UnitNodeControl.RetrievalOption.All;
            NewJob.DataTag = UnitCtrl;
            NewJob.SequentialJob.RequirePreviousJobDone = true;
            NewJob.DebugInfoLevel = ThreadJobControl.DebugLevel.Xmodem;
            NewJob.DataRetrievalJob.RetrievedEventFileName = Path.GetTempFileName();
            NewJob.DataRetrievalJob.RetrievedDataFileName = Path.GetTempFileName();
            Container.SequentialJob.AddJob(NewJob);
            
            // The container is queued first; the HangUp, ClosePort and StopThreadLoop jobs follow
            // it as separate queue entries.
            this.TerminalDevice.AddQueue(Container);

            // Hang up only when a dial was queued. This check must match the one that added
            // DialPhone.
            if (this.UnitCtrl.ConnectInfo.ModemInfo.DialPhoneNumber)
            {
                this.TerminalDevice.AddQueue(new ThreadJobControl(ThreadJobType.HangUp));
            }

            // ClosePort follows any HangUp, and StopThreadLoop is queued last.
            this.TerminalDevice.AddQueue(new ThreadJobControl(ThreadJobType.ClosePort));
            this.TerminalDevice.AddQueue(new ThreadJobControl(ThreadJobType.StopThreadLoop));
        }

        /// <summary>
        /// If the data retrieval was succeed.
        /// </summary>
        public bool IsDataAvailable { get; private set; }

        /// <summary>
        /// Gets the event file name.
        /// </summary>
        public string EventFileName { get; private set; }

        /// <summary>
        /// Gets the data file name.
        /// </summary>
        public string DataFileName { get; private set; }

        /// <summary>
        /// Gets the alarm file name.
        /// </summary>
        public string AlarmFileName { get; private set; }

        /// <summary>
        /// Gets the setting file name.
        /// </summary>
        public string SettingFileName { get; private set; }

        /// <summary>
        /// Gets the diagnostic file name.
        /// </summary>
        public string DiagnosticFileName { get; private set; }
        
        /// <summary>
        /// SerialNumber
        /// </summary>
        public string SerialNumber { get; private set; }

        /// <summary>
        /// TopMost is cleared while this handler runs so the message boxes it shows are not kept
        /// behind this form, then restored at the end.
        /// </summary>
        private void TerminalDevice_OnThreadTerminated(object sender, EventArgs e)
        {
            bool IsPreviousTopMostValue = this.TopMost;
            this.TopMost = false;

            // In terminal mode the form stays open. A failure in OpenPort, WakeUpLogger or a data
            // download only relabels the button Close. Any other value, including None, shows the
            // done message and labels the button Next. For example, if GetConfig failed but
            // RetrieveData later succeeded, FailedJobType is None, so the result is Next.
            if (this.ShowTerminal)
            {
                // FailedJobType holds the last failure reported. It is cleared only when a later
                // save or download job completes, not by WakeUpLogger.
                switch (this.FailedJobType)
                {
                    case ThreadJobType.OpenPort:
                    case ThreadJobType.WakeUpLogger:
                    case ThreadJobType.RetrieveData:
                    case ThreadJobType.RetrieveDataAll:
                        this.ButtonCancel.Text = "Close";
                        break;
                    default:
                        MessageBox.Show("Xmodem Done" + CtrlString.LF + "Click [Next] To Conitnue", "Data Retrieval", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        this.ButtonCancel.Text = "Next";
                        break;
                }
                this.ButtonCancel.Focus();
            }
            else
            {
                // In message mode only OpenPort, WakeUpLogger and data download failures get a
                // message box; any other failure closes silently. The form then closes through
                // TimerClose about a second later.
                switch (this.FailedJobType)
                {
                    case ThreadJobType.OpenPort:
                        MessageBox.Show("Open Port Failed", "Data Retrieval", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        break;
                    case ThreadJobType.WakeUpLogger:
                        MessageBox.Show("Device Error", "Data Retrieval", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        break;
                    case ThreadJobType.RetrieveData:
                    case ThreadJobType.RetrieveDataAll:
                        MessageBox.Show("Data Retrieval Failed", "Data Retrieval", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        break;
                    default:
                        break;
                }
                this.TimerClose.Enabled = true;
            }

            this.TopMost = IsPreviousTopMostValue;
        }

        private void TerminalDevice_OnMessageAvailable(object sender, ThreadResultControl e)
        {
            // Progress text is copied to the label only in message mode; in terminal mode the
            // device displays its own output.
            if(this.PanelMessage.Visible)
            {
                this.LabelMessage.Text = e.MsgString;               
            }
        }

        private void TerminalDevice_OnJobStatusAvailable(object sender, ThreadResultControl e)
        {
            ThreadJobStatusType Status = e.JobStatus;

            switch (Status)
            {
                // Processing is reported when a job starts, so an OpenPort start shows
                // "Connecting..." in the label.
                case ThreadJobStatusType.Processing:
                    ThreadJobType JobCompleted = e.JobToDo;
                    switch (JobCompleted)
                    {
                        case ThreadJobType.OpenPort:
                            if(this.PanelMessage.Visible)
                            {
                                this.LabelMessage.Text = "Connecting...";
                            }
                            break;
                            
                        default:
                            break;
                    }
                    break;

                case ThreadJobStatusType.Done:
                    ThreadJobType Job = e.JobToDo;
                    switch (Job)
                    {
                        case ThreadJobType.WakeUpLogger:
                            // The serial number comes from the wake-up job, so it is still empty
                            // if the run fails before this step.
                            this.SerialNumber = e.JobCtrl.SerialNumber;
                            break;

                        case ThreadJobType.RetrieveData:
                        case ThreadJobType.RetrieveDataAll:
                            // A successful download clears any failure recorded by an earlier
                            // step, so the outcome shown at thread end follows the last failure
                            // that no later download overwrote. IsDataAvailable is set by the
                            // data, alarm and diagnostic downloads, but not by GetConfig.
                            this.FailedJobType = ThreadJobType.None;
                            this.EventFileName = e.JobCtrl.DataRetrievalJob.RetrievedEventFileName;
                            this.DataFileName = e.JobCtrl.DataRetrievalJob.RetrievedDataFileName;
                            this.IsDataAvailable = true;
                            break;

                        case ThreadJobType.RetrieveAlarm:
                            this.FailedJobType = ThreadJobType.None;
                            this.AlarmFileName = e.JobCtrl.DataRetrievalJob.RetrievedTextFileName;
                            this.IsDataAvailable = true;
                            break;

                        case ThreadJobType.GetConfig:
                            this.FailedJobType = ThreadJobType.None;
                            this.SettingFileName = e.JobCtrl.DataRetrievalJob.RetrievedTextFileName;
                            break;

                        case ThreadJobType.RetrieveDiagnostic:
                            this.FailedJobType = ThreadJobType.None;
                            this.DiagnosticFileName = e.JobCtrl.DataRetrievalJob.RetrievedTextFileName;
                            this.IsDataAvailable = true;
                            break;

                        default:
                            break;
                    }
                    break;

                // Each failed step records its type for OnThreadTerminated.
                case ThreadJobStatusType.Failed:
                    // The container reports its own failure after the failed step; keep the step.
                    if (e.JobToDo != ThreadJobType.SequentialJobList)
                    {
                        // The container job itself is skipped here, so the step that actually
                        // failed is the one kept.
                        this.FailedJobType = e.JobToDo;
                    }
                    break;

                default:
                    break;
            }
        }
    }
}

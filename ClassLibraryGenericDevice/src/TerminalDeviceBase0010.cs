/*
 * A WinForms user control that pairs a terminal view with a connection-settings panel and runs
 * connect and disconnect work on a BackgroundWorker, fed by a queue of job objects. Buttons and
 * public calls build ordered job sequences (open port, dial, wake up; or hang up, close, stop
 * loop) and queue them through AddQueue, which starts the worker when needed. The worker hands
 * control to the thread controller's job loop, whose progress reports come back through
 * ProgressChanged. There, status hooks update buttons, the idle deadline and the message label,
 * and the controller's manual reset event is released after every report. The controller is either
 * created here and owned, so it is disposed when the worker completes, or supplied through
 * SetThreadControl and never disposed here. A one-second timer enforces an idle timeout, shows a
 * countdown in the last five minutes, and disconnects once the deadline passes.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.IO.Ports;
using System.Windows.Forms;
using ClassLibraryBase;

namespace ClassLibraryGenericDevice
{
    /// <summary>
    /// Kept out of the designer toolbox. The virtual members (GlobalizeText, the ExecWhen hooks,
    /// CancelPeriodicOperation, BackGroundWorkerArgument, CreateDefaultThreadControl) keep the base
    /// behaviour below unless a derived control overrides them.
    /// </summary>
    [ToolboxItem(false)]
    public class TerminalDeviceBase0010 : UserControlBase
    {
        public TerminalDeviceBase0010()
        {
            InitializeComponent();
            // Saves the designer width (58) before anything can zero it, so
            // ExtendFuncSwitchVisible = true can restore it. This replaces the field's initial 50.
            VistaButtonExtendFuncWidth = VistaButtonExtendFunc.Width;
            // Nothing is pressed yet, so this hides the config panel and its splitter, which
            // starts the layout collapsed.
            CheckCommConfigVisible();
            // Makes the clear button square: with its designer height of 29 it becomes 29 by 29
            // instead of 31 wide.
            VistaButtonClearTerminal.Width = VistaButtonClearTerminal.Height;
            IsDeviceActive = false;
        }

        private void TerminalDeviceBase0010_Load(object sender, EventArgs e)
        {
            // Runs on Load rather than in the constructor, so an override sees every child control
            // already built.
            GlobalizeText();
        }

        public virtual void GlobalizeText()
        {
        }

        /// <summary>
        /// Creates a controller only when none is present and marks it owned, so Release_Object
        /// disposes it and sets it to null when the worker finishes. The next Start then builds a
        /// fresh one, while a controller supplied through SetThreadControl is kept across runs.
        /// </summary>
        protected virtual void CreateDefaultThreadControl()
        {
            if (ThreadCtrl == null)
            {
                ThreadCtrl = new TerminalThreadBase0010(this);
                ExecReleaseThreadCtrl = true;
            }
        }

        public void SetThreadControl(InterfaceThreadControl<ThreadJobControl> ThreadCtrl)
        {
            if (ThreadCtrl == null)
            {
                MessageBox.Show("Null ThreadCtrl");
                return;
            }

            // The controller is not replaced while the worker is running on it.
            if (IsThreadRunning) return;

            // The previous controller is disposed only if this panel created it. The new
            // one is marked as not owned, so it is never disposed here.
            if (ExecReleaseThreadCtrl && this.ThreadCtrl is IDisposable) (this.ThreadCtrl as IDisposable).Dispose();
            this.ThreadCtrl = ThreadCtrl;
            ExecReleaseThreadCtrl = false;
        }

        /// <summary>
        /// Called from RunWorkerCompleted. A supplied controller (not owned) is left untouched so
        /// it can be reused by the next Start.
        /// </summary>
        protected void Release_Object()
        {
            if (ExecReleaseThreadCtrl) if (ThreadCtrl is IDisposable) (ThreadCtrl as IDisposable).Dispose();
            if (ExecReleaseThreadCtrl) ThreadCtrl = null;
        }

        protected virtual object BackGroundWorkerArgument()
        {
            // Whatever this returns is passed to RunWorkerAsync and reaches DoThreadJob as
            // DoWorkEventArgs.Argument.
            TerminalThreadArgumentControl ThreadArgument = new TerminalThreadArgumentControl();
            ThreadArgument.TerminalCtrl = TerminalCtrl;
            return ThreadArgument;
        }

        public void Start()
        {
            // RunWorkerAsync throws if the worker is already busy, so repeated calls are harmless
            // no-ops while it runs.
            if (IsThreadRunning == false)
            {
                // Must come before RunWorkerAsync, so DoWork never runs with a null controller.
                CreateDefaultThreadControl();
                BackgroundWorkerCtrl.RunWorkerAsync(BackGroundWorkerArgument());
            }
        }

        public void Stop()
        {
            if (IsThreadRunning)
            {
                // The current job is interrupted first. CancelAsync only sets CancellationPending,
                // and the controller's loop has to observe it.
                InterruptJob();
                BackgroundWorkerCtrl.CancelAsync();
            }
        }

        public virtual void AddQueue(ThreadJobControl JobCtrl)
        {
            // Start also creates the default controller, so it must come before the enqueue, or
            // the first AddQueue would reach a null controller.
            Start();
            JobCtrl.TimeAddInQueue = DateTime.Now;
            ThreadCtrl.AddQueue(JobCtrl);
        }

        public void ClearQueue()
        {
            ThreadCtrl.ClearQueue();
        }

        public int JobCount
        {
            get
            {
                // Reports 0 before the first Start and after an owned controller has been
                // released.
                if (ThreadCtrl != null)
                    return ThreadCtrl.GetQueueJobCount();
                return 0;
            }
        }

        public bool IsThreadRunning
        {
            // Every guard in this class that asks whether work is running (Start, Stop,
            // SetThreadControl, InterruptJob, TerminateThread, connect-info changes) reads this.
            get => BackgroundWorkerCtrl.IsBusy;
        }

        public void InterruptJob()
        {
            if (IsThreadRunning)
                ThreadCtrl.InterruptJob();
        }

        public bool PortStatus
        {
            get => TerminalCtrl.PortStatus;
        }

        public bool TerminalActive
        {
            get => TerminalCtrl.TerminalActive;
            set => TerminalCtrl.TerminalActive = value;
        }

        public void TerminateThread()
        {
            // Queues the full teardown (hang up, close, stop loop) instead of cancelling the
            // worker outright.
            if (IsThreadRunning)
                Disconnect();
        }

        public event EventHandler OnThreadStarted;

        private void BackgroundWorkerCtrl_DoWork(object sender, DoWorkEventArgs e)
        {
            // DoWork runs on the worker thread, so the start event is posted to the UI thread with
            // BeginInvoke and is not awaited.
            if (OnThreadStarted != null)
                BeginInvoke(OnThreadStarted, this, new EventArgs());
            // Blocks this thread until the controller's loop returns; the worker stays busy for
            // that whole time.
            ThreadCtrl.DoThreadJob(BackgroundWorkerCtrl, e);
        }

        public event EventHandler OnThreadTerminated;

        private void BackgroundWorkerCtrl_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // Release happens before the event fires, so handlers of an owned controller already
            // see ThreadCtrl as null and JobCount as 0.
            Release_Object();
            if (OnThreadTerminated != null)
                OnThreadTerminated(this, new EventArgs());
        }

        #region Message

        public event EventHandler<ThreadResultControl> OnMessageAvailable;
        public event EventHandler<ThreadResultControl> OnJobStatusAvailable;

        public bool MessageVisible
        {
            get => _MessageVisible;

            // Turning it off realigns and hides the label. Turning it on shows nothing until the
            // next non-empty message arrives.
            set
            {
                _MessageVisible = value;
                if (_MessageVisible == false)
                {
                    // Right-aligns the label 30 px inside the terminal's right edge. With the
                    // designer sizes this is 3 + 562 - 292 - 30 = 243.
                    LabelMessage.Left = TerminalCtrl.Left + TerminalCtrl.Width - LabelMessage.Width - 30;
                    LabelMessage.Visible = value;
                }
            }
        }

        private void BackgroundWorkerCtrl_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            try
            {
                // Every report pushes the idle deadline forward, whatever its status, so only a
                // silent worker times out.
                IamAlive();
                // UserState must be a ThreadResultControl; anything else throws here and is shown
                // by the catch block below.
                var ResultInfo = (ThreadResultControl)e.UserState;
                switch (ResultInfo.JobStatus)
                {
                    case ThreadJobStatusType.Processing:
                    {
                        // The hook runs before the public event, so subscribers see the buttons
                        // already updated.
                        ExecWhenJobProcessing(ResultInfo);
                        if (OnJobStatusAvailable != null)
                            OnJobStatusAvailable(this, ResultInfo);
                        break;
                    }

                    case ThreadJobStatusType.Done:
                    {
                        ExecWhenJobDone(ResultInfo);
                        if (OnJobStatusAvailable != null)
                            OnJobStatusAvailable(this, ResultInfo);
                        break;
                    }

                    case ThreadJobStatusType.Failed:
                    {
                        ExecWhenJobFailed(ResultInfo);
                        if (OnJobStatusAvailable != null)
                            OnJobStatusAvailable(this, ResultInfo);
                        break;
                    }

                    case ThreadJobStatusType.Message:
                    {
                        // The label reflects messages only when MessageVisible is set. The hook
                        // and the event below fire either way.
                        if (MessageVisible)
                        {
                            if (string.IsNullOrEmpty(ResultInfo.MsgString) == false)
                            {
                                LabelMessage.Text = ResultInfo.MsgString;
                                // Repositioning happens only when the label becomes visible, so it
                                // stays put while it keeps showing messages.
                                if (LabelMessage.Visible == false)
                                {
                                    LabelMessage.Left = TerminalCtrl.Left + TerminalCtrl.Width - LabelMessage.Width - 30;
                                    LabelMessage.Visible = true;
                                    LabelMessage.BringToFront();
                                }
                            }
                            else if (LabelMessage.Visible)
                            {
                                LabelMessage.Text = string.Empty;
                                LabelMessage.Visible = false;
                            }
                        }

                        ExecWhenMessageAvailable(ResultInfo);
                        if (OnMessageAvailable != null)
                            OnMessageAvailable(this, ResultInfo);
                        break;
                    }
                }
            }

            catch (Exception ex)
            {
                AccessoryLibrary.ShowException(ex);
            }

            finally
            {
                // Runs even when a handler throws, and is skipped when no controller is present.
                if (ThreadCtrl != null)
                    ThreadCtrl.ReleaseManualResetEvent();
            }
        }

        #endregion

        #region "自訂function"

        /// <summary>
        /// Becomes true when OpenPort or StartListening reports Done. It becomes false when
        /// ClosePort or StopListening reports Done, or when StartListening fails.
        /// </summary>
        public bool IsDeviceActive { get; protected set; }

        /// <summary>
        /// While opening or listening, the settings are locked and collapsed, and Connect is held
        /// down and disabled until Done. The job's connect info is written back into the config
        /// panel so it shows the settings actually in use.
        /// </summary>
        protected virtual void ExecWhenJobProcessing(ThreadResultControl ResultInfo)
        {
            switch (ResultInfo.JobToDo)
            {
                case ThreadJobType.OpenPort:
                case ThreadJobType.StartListening:
                {
                    CommConfigCtrl.Enabled = false;
                    VistaButtonCommConfig.Down = false;
                    CheckCommConfigVisible();
                    VistaButtonConnect.Down = true;
                    VistaButtonConnect.Enabled = false;
                    SetConnectInfo(ResultInfo.JobCtrl.ConnectInfo);
                    break;
                }
            }
        }

        protected virtual void ExecWhenJobDone(ThreadResultControl ResultInfo)
        {
            switch (ResultInfo.JobToDo)
            {
                case ThreadJobType.OpenPort:
                case ThreadJobType.StartListening:
                {
                    VistaButtonConnect.Down = true;
                    VistaButtonConnect.Enabled = true;
                    // IamAlive already ran for this report, so the countdown starts from the
                    // moment the port opened.
                    TimerTimeOut.Enabled = TerminalTimeOutEnabled;
                    IsDeviceActive = true;
                    break;
                }

                case ThreadJobType.ClosePort:
                case ThreadJobType.StopListening:
                {
                    // Config editing is re-enabled only if the config button itself is enabled.
                    CommConfigCtrl.Enabled = VistaButtonCommConfig.Enabled;
                    VistaButtonConnect.Down = false;
                    VistaButtonConnect.Enabled = true;
                    TimerTimeOut.Enabled = false;
                    VistaButtonTimeLeft.OptionalButtonText = string.Empty;
                    IsDeviceActive = false;
                    break;
                }
            }
        }

        protected virtual void ExecWhenJobFailed(ThreadResultControl ResultInfo)
        {
            switch (ResultInfo.JobToDo)
            {
                case ThreadJobType.OpenPort:
                case ThreadJobType.DialPhone:
                {
                    // Pending jobs that depend on the link, such as a queued WakeUpLogger, are
                    // dropped before teardown is queued. The button and config reset then happen
                    // when the queued ClosePort reports Done.
                    ThreadCtrl.ClearQueue();
                    Disconnect();
                    break;
                }

                case ThreadJobType.StartListening:
                {
                    CommConfigCtrl.Enabled = VistaButtonCommConfig.Enabled;
                    // A failed listen queues no teardown, so the UI is reset here directly.
                    PanelSwitched.Enabled = false;
                    VistaButtonConnect.Down = false;
                    VistaButtonConnect.Enabled = true;
                    TimerTimeOut.Enabled = false;
                    VistaButtonTimeLeft.OptionalButtonText = string.Empty;
                    IsDeviceActive = false;
                    break;
                }
            }
        }

        protected virtual void ExecWhenMessageAvailable(ThreadResultControl ResultInfo)
        {
        }

        #endregion

        #region Build Connect

        public virtual void BuildConnect()
        {
            // The parameterless form discards pending jobs first. The overload below only appends.
            if (ThreadCtrl != null)
                ThreadCtrl.ClearQueue();
            BuildConnect(true, null);
        }

        /// <summary>
        /// Example: a serial link with dialing enabled and ExecWakeUpLogger true queues OpenPort,
        /// DialPhone and WakeUpLogger in that order. Each AddQueue calls Start, so the first job
        /// also starts the worker.
        /// </summary>
        public virtual void BuildConnect(bool ExecWakeUpLogger, object DataTag)
        {
            var ConnectInfo = GetConnectInfo();
            var JobCtrl = default(ThreadJobControl);

            // Socket: Server
            if (ConnectInfo.ConnectType == ConnectType.TCPIP && ConnectInfo.NetWorkInfo.OperateType == SocketOperateType.SocketServer)
            {
                JobCtrl = new ThreadJobControl(ThreadJobType.StartListening);
                JobCtrl.ConnectInfo = ConnectInfo;
                JobCtrl.DataTag = DataTag;
                AddQueue(JobCtrl);
                return;
            }

            // Open Port
            JobCtrl = new ThreadJobControl(ThreadJobType.OpenPort);
            JobCtrl.ConnectInfo = ConnectInfo;
            JobCtrl.DataTag = DataTag;
            AddQueue(JobCtrl);

            // Dial Phone
            if (ConnectInfo.ModemInfo.DialPhoneNumber)
            {
                JobCtrl = new ThreadJobControl(ThreadJobType.DialPhone);
                JobCtrl.ConnectInfo = ConnectInfo;
                JobCtrl.DataTag = DataTag;
                AddQueue(JobCtrl);
            }

            // Execute Command
            if (ExecWakeUpLogger)
            {
                // The wake-up job carries only the tag, not the connect info.
                JobCtrl = new ThreadJobControl(ThreadJobType.WakeUpLogger);
                JobCtrl.DataTag = DataTag;
                AddQueue(JobCtrl);
            }
        }

        #endregion

        #region Disconnect

        public virtual void Disconnect()
        {
            Disconnect(true, null);
        }

        public virtual void Disconnect(bool ExecStopThreadLoop, object DataTag)
        {
            // Calls from another thread are re-posted to the UI thread and return at once, without
            // waiting for the jobs to be queued.
            if (InvokeRequired)
            {
                var dg = new DelegateDisconnect(Disconnect);
                BeginInvoke(dg, ExecStopThreadLoop, DataTag);
                return;
            }

            // Pending jobs are dropped and the running one is interrupted, so the teardown below
            // runs next.
            if (ThreadCtrl != null)
                ThreadCtrl.ClearQueue();

            CancelPeriodicOperation();
            InterruptJob();

            // Hang up and close port
            switch (TerminalCtrl.ConnectType)
            {
                case ConnectType.DIRECT:
                {
                    var ConnectInfo = GetConnectInfo();
                    var JobCtrl = default(ThreadJobControl);
                    if (ConnectInfo.ModemInfo.DialPhoneNumber)
                    {
                        JobCtrl = new ThreadJobControl(ThreadJobType.HangUp);
                        JobCtrl.DataTag = DataTag;
                        AddQueue(JobCtrl);
                    }

                    JobCtrl = new ThreadJobControl(ThreadJobType.ClosePort);
                    JobCtrl.DataTag = DataTag;
                    AddQueue(JobCtrl);
                    break;
                }

                case ConnectType.TCPIP:
                {
                    switch (TerminalCtrl.OperateType)
                    {
                        case SocketOperateType.SocketClient:
                        {
                            var ConnectInfo = GetConnectInfo();
                            var JobCtrl = default(ThreadJobControl);
                            if (ConnectInfo.ModemInfo.DialPhoneNumber)
                            {
                                JobCtrl = new ThreadJobControl(ThreadJobType.HangUp);
                                JobCtrl.DataTag = DataTag;
                                AddQueue(JobCtrl);
                            }

                            JobCtrl = new ThreadJobControl(ThreadJobType.ClosePort);
                            JobCtrl.DataTag = DataTag;
                            AddQueue(JobCtrl);
                            break;
                        }

                        case SocketOperateType.SocketServer:
                        {
                            var JobCtrl = new ThreadJobControl(ThreadJobType.StopListening);
                            JobCtrl.DataTag = DataTag;
                            AddQueue(JobCtrl);
                            break;
                        }
                    }

                    break;
                }
            }

            // Stop Thread
            if (ExecStopThreadLoop)
            {
                var JobCtrl = new ThreadJobControl(ThreadJobType.StopThreadLoop);
                JobCtrl.DataTag = DataTag;
                AddQueue(JobCtrl);
            }
        }

        #endregion

        #region Interface

        /// <summary>
        /// Empty hook, called from Disconnect before any teardown job is queued.
        /// </summary>
        protected virtual void CancelPeriodicOperation()
        {
        }

        #endregion

        #region Socket Client connected and disconnected

        private void TerminalCtrl_OnSocketClientConnected(object sender, EventArgs e)
        {
            switch (TerminalCtrl.OperateType)
            {
                case SocketOperateType.SocketClient:
                    {
                        break;
                    }
                case SocketOperateType.SocketServer:
                    {
                        break;
                    }
            }
        }

        private void TerminalCtrl_OnSocketClientDisconnected(object sender, EventArgs e)
        {
            switch (TerminalCtrl.OperateType)
            {
                case SocketOperateType.SocketClient:
                    {
                        // Only a client tears down when the socket drops. Disconnect re-posts
                        // itself if this is raised off the UI thread.
                        Disconnect();
                        break;
                    }

                case SocketOperateType.SocketServer:
                    {
                        break;
                    }
            }
        }

        #endregion

        #region Visibility

        /// <summary>
        /// Unlike the clear button, which clears only the terminal text, this also hides the
        /// message label.
        /// </summary>
        public void ClearTerminal()
        {
            TerminalCtrl.ClearTerminal();
            LabelMessage.Text = string.Empty;
            LabelMessage.Visible = false;
        }

        private void VistaButtonClearTerminal_Click(object sender, EventArgs e)
        {
            TerminalCtrl.ClearTerminal();
        }

        public bool PanelTerminalSignalVisible
        {
            get => PanelTerminalSignal.Visible;
            set => PanelTerminalSignal.Visible = value;
        }

        public bool VisibleTXD
        {
            get => VistaButtonTXD.Visible;
            set => VistaButtonTXD.Visible = value;
        }

        public bool VisibleRXD
        {
            get => VistaButtonRXD.Visible;
            set => VistaButtonRXD.Visible = value;
        }

        public bool VisibleDTR
        {
            get => VistaButtonDTR.Visible;
            set => VistaButtonDTR.Visible = value;
        }

        public bool VisibleDSR
        {
            get => VistaButtonDSR.Visible;
            set => VistaButtonDSR.Visible = value;
        }

        public bool VisibleDCD
        {
            get => VistaButtonDCD.Visible;
            set => VistaButtonDCD.Visible = value;
        }

        public bool VisibleRTS
        {
            get => VistaButtonRTS.Visible;
            set => VistaButtonRTS.Visible = value;
        }

        public bool VisibleCTS
        {
            get => VistaButtonCTS.Visible;
            set => VistaButtonCTS.Visible = value;
        }

        private ClassLibraryBase.LoggerModelType _LoggerType;

        private void UpdateLoggerTypeString()
        {
            // A NONE logger type falls back to the device name, which is empty until
            // SetDeviceName is called.
            if (ShowLoggerTypeString && LoggerType != ClassLibraryBase.LoggerModelType.NONE)
            {
                VistaButtonLoggerType.ButtonText = LoggerTypeSet.GetLoggerTypeString(LoggerType);
            }

            else
            {
                VistaButtonLoggerType.ButtonText = DeviceName;
            }
        }

        private string DeviceName = string.Empty;

        /// <summary>
        /// The name is stored before the flag changes, because that setter refreshes the label and
        /// must already see the new name.
        /// </summary>
        public void SetDeviceName(string Data)
        {
            DeviceName = Data;
            ShowLoggerTypeString = false;
        }

        private bool _ShowLoggerTypeString = true;

        public bool ShowLoggerTypeString
        {
            get => _ShowLoggerTypeString;

            set
            {
                // Any change refreshes the label text at once.
                _ShowLoggerTypeString = value;
                UpdateLoggerTypeString();
            }
        }

        public ClassLibraryBase.LoggerModelType LoggerType
        {
            get => _LoggerType;

            set
            {
                _LoggerType = value;
                UpdateLoggerTypeString();
            }
        }

        /// <summary>
        /// Read by IamAlive at each report, so a new value takes effect at the next report.
        /// </summary>
        private int _TerminalTimeOutInMinutes = 10;

        public int TerminalTimeOutInMinutes
        {
            get => _TerminalTimeOutInMinutes;
            set => _TerminalTimeOutInMinutes = value;
        }

        private bool _TerminalTimeOutEnabled;

        public bool TerminalTimeOutEnabled
        {
            get => _TerminalTimeOutEnabled;

            set
            {
                // The timer is touched only while the port is open. Otherwise it is picked up when
                // OpenPort next reports Done.
                _TerminalTimeOutEnabled = value;
                if (TerminalCtrl.PortStatus)
                {
                    TimerTimeOut.Enabled = value;
                    if (value == false)
                        VistaButtonTimeLeft.OptionalButtonText = string.Empty;
                }
            }
        }

        /// <summary>
        /// Idle deadline, moved forward by IamAlive on every progress report.
        /// </summary>
        private DateTime TimeDue;

        private void IamAlive()
        {
            TimeDue = DateTime.Now.AddMinutes(TerminalTimeOutInMinutes);
        }

        /// <summary>
        /// Ticks every 1000 ms. The timer stops itself and clears the countdown as soon as the
        /// timeout is off or the port is closed.
        /// </summary>
        private void TimerTimeOut_Tick(object sender, EventArgs e)
        {
            if (TerminalTimeOutEnabled && TerminalCtrl.PortStatus)
            {
                if (DateTime.Now > TimeDue)
                {
                    TimerTimeOut.Enabled = false;
                    // The notice is written into the terminal before teardown is queued, and the
                    // timer is stopped first so it fires only once.
                    TerminalCtrl.SendToTerminal("Idle Time Out...Connection is shutting down" + ClassLibraryBase.CtrlString.LF);
                    Disconnect();
                }

                else
                {
                    TimeSpan ts = TimeDue - DateTime.Now;
                    // Example: 3 min 7 s left gives "03:" + "07" = "03:07". At five minutes or
                    // more the text stays blank.
                    if (ts.TotalMinutes < 5d)
                    {
                        VistaButtonTimeLeft.OptionalButtonText = ts.Minutes.ToString("00:") + ts.Seconds.ToString("00");
                    }

                    else
                    {
                        VistaButtonTimeLeft.OptionalButtonText = string.Empty;
                    }
                }
            }

            else
            {
                TimerTimeOut.Enabled = false;
                VistaButtonTimeLeft.OptionalButtonText = string.Empty;
            }
        }

        public ClassLibraryBase.ConnectInfoType ConnectInfo
        {
            // No copy is kept in this class; both directions go through the config panel each
            // time.
            get => GetConnectInfo();
            set => SetConnectInfo(value);
        }

        public ClassLibraryBase.ConnectInfoType GetConnectInfo()
        {
            return CommConfigCtrl.GetConnectInfo();
        }

        public void SetConnectInfo(ClassLibraryBase.ConnectInfoType ConnectInfo)
        {
            CommConfigCtrl.SetConnectInfo(ConnectInfo);
        }

        public bool PanelPhoneVisible
        {
            get => CommConfigCtrl.PanelPhoneVisible;
            set => CommConfigCtrl.PanelPhoneVisible = value;
        }

        public bool PanelTcpIpVisible
        {
            get => CommConfigCtrl.PanelTcpIpVisible;
            set => CommConfigCtrl.PanelTcpIpVisible = value;
        }

        public bool PanelSerialVisible
        {
            get => CommConfigCtrl.PanelSerialVisible;
            set => CommConfigCtrl.PanelSerialVisible = value;
        }

        public virtual void EnableTerminalDevice(bool Enabled)
        {
            VistaButtonExtendFunc.Enabled = Enabled;
            VistaButtonConnect.Enabled = Enabled;
            PanelUnSwitched.Enabled = Enabled;
        }

        private void VistaButtonCommConfig_Click(object sender, EventArgs e)
        {
            VistaButtonCommConfig.Down = !VistaButtonCommConfig.Down;
            CheckCommConfigVisible();
        }

        private void CommConfigCtrl_OnConnectInfoChanged(object sender, EventArgs e)
        {
            if (IsThreadRunning == false)
            {
                // Ignored while the worker runs. Choosing DISABLED turns off Connect, the Func
                // button and the unswitched panel.
                EnableTerminalDevice(!(CommConfigCtrl.ConnectType == ClassLibraryBase.ConnectType.DISABLED));
            }
        }

        private void SplitterCommConfig_VisibleChanged(object sender, EventArgs e)
        {
            // WinForms docks controls by z-order, so raising the splitter when it appears affects
            // where it lands beside the config panel.
            if (SplitterCommConfig.Visible)
                SplitterCommConfig.BringToFront();
        }

        public bool CommConfigEnabled
        {
            get => VistaButtonCommConfig.Enabled;

            set
            {
                VistaButtonCommConfig.Enabled = value;
                CommConfigCtrl.Enabled = value;
                // When disabled, the button shrinks to the spacer's width (14) and loses its text,
                // leaving only a gap.
                if (VistaButtonCommConfig.Enabled)
                {
                    VistaButtonCommConfig.Width = 50;
                    VistaButtonCommConfig.ButtonText = "Conn";
                }

                else
                {
                    VistaButtonCommConfig.Width = VistaButtonFuncDummy1.Width;
                    VistaButtonCommConfig.ButtonText = string.Empty;
                }
            }
        }

        private void CheckCommConfigVisible()
        {
            // The panel and its splitter always follow the button's pressed state together.
            CommConfigCtrl.Visible = VistaButtonCommConfig.Down;
            SplitterCommConfig.Visible = VistaButtonCommConfig.Down;
        }

        public int CommConfigWidth
        {
            get => CommConfigCtrl.Width;
            set => CommConfigCtrl.Width = value;
        }

        private bool _CoupleUnSwitchedPanelWithSwitchedPanel = false;

        public bool CoupleUnSwitchedPanelWithSwitchedPanel
        {
            get => _CoupleUnSwitchedPanelWithSwitchedPanel;
            set => _CoupleUnSwitchedPanelWithSwitchedPanel = value;
        }

        public bool ExtendFuncSwitchVisible
        {
            // Hidden means zero width, not Visible = false, so the button keeps its place in the
            // dock order.
            get => VistaButtonExtendFunc.Width > 0;

            set
            {
                if (value)
                {
                    VistaButtonExtendFunc.Width = VistaButtonExtendFuncWidth;
                }

                else
                {
                    VistaButtonExtendFunc.Width = 0;
                }
            }
        }

        public bool PanelFuncButtonVisible
        {
            get => PanelFuncButton.Visible;
            set => PanelFuncButton.Visible = value;
        }

        public bool PanelExecVisible
        {
            get => PanelExec.Visible;
            set => PanelExec.Visible = value;
        }

        #endregion

        #region 額外功能切換

        private int VistaButtonExtendFuncWidth = 50;

        protected void SetExtendFunc(bool Visible)
        {
            VistaButtonExtendFunc.Down = Visible;
            PanelSwitched.Visible = Visible;
            // When coupling is on, the unswitched panel is shown exactly when the switched one is
            // hidden.
            if (CoupleUnSwitchedPanelWithSwitchedPanel)
                PanelUnSwitched.Visible = !Visible;
        }

        private void VistaButtonExtendFunc_Click(object sender, EventArgs e)
        {
            SetExtendFunc(!VistaButtonExtendFunc.Down);
        }

        #endregion

        #region Main Button

        protected virtual void ExecVistaButtonConnectClick()
        {
            // Down means connected: Processing and Done for OpenPort or StartListening press it,
            // and closing releases it. It is disabled between Processing and Done, so clicks
            // cannot interleave.
            if (VistaButtonConnect.Down)
            {
                Disconnect();
            }

            else
            {
                BuildConnect();
            }
        }

        private void VistaButtonConnect_Click(object sender, EventArgs e)
        {
            ExecVistaButtonConnectClick();
        }

        #endregion

        #region Component Designer

        protected override void Dispose(bool disposing)
        {
            // The container holds the timer; child controls are disposed by the base Control
            // through its Controls collection.
            if (disposing && components != null)
                components.Dispose();
            base.Dispose(disposing);
        }

        /// <summary>
        /// The terminal receives the seven signal buttons as references. The worker is set to
        /// report progress and support cancellation, which ProgressChanged and Stop rely on.
        /// PanelExec and PanelFuncButton start hidden.
        /// </summary>
        private void InitializeComponent()
        {
            components = new Container();
            PanelTerminalSignal = new Panel();
            VistaButtonLoggerType = new VistaButton();
            VistaButtonTXD = new VistaButton();
            VistaButtonRXD = new VistaButton();
            VistaButtonDTR = new VistaButton();
            VistaButtonDSR = new VistaButton();
            VistaButtonDCD = new VistaButton();
            VistaButtonRTS = new VistaButton();
            VistaButtonCTS = new VistaButton();
            VistaButtonClearTerminal = new VistaButton();
            PanelTerminal = new Panel();
            LabelMessage = new Label();
            TerminalCtrl = new TerminalControl();
            SplitterCommConfig = new Splitter();
            CommConfigCtrl = new CommConfig();
            PanelExec = new Panel();
            VistaButtonTimeLeft = new VistaButton();
            VistaButtonConnect = new VistaButton();
            VistaButtonDummy1 = new VistaButton();
            VistaButtonDummy0 = new VistaButton();
            PanelFuncButton = new Panel();
            VistaButtonFuncDummy = new VistaButton();
            PanelSwitched = new Panel();
            PanelUnSwitched = new Panel();
            VistaButtonExtendFunc = new VistaButton();
            VistaButtonFuncDummy1 = new VistaButton();
            VistaButtonCommConfig = new VistaButton();
            BackgroundWorkerCtrl = new BackgroundWorker();
            TimerTimeOut = new Timer(components);
            PanelTerminalSignal.SuspendLayout();
            PanelTerminal.SuspendLayout();
            PanelExec.SuspendLayout();
            PanelFuncButton.SuspendLayout();
            SuspendLayout();

            // PanelTerminalSignal
            PanelTerminalSignal.Controls.Add(VistaButtonLoggerType);
            PanelTerminalSignal.Controls.Add(VistaButtonTXD);
            PanelTerminalSignal.Controls.Add(VistaButtonRXD);
            PanelTerminalSignal.Controls.Add(VistaButtonDTR);
            PanelTerminalSignal.Controls.Add(VistaButtonDSR);
            PanelTerminalSignal.Controls.Add(VistaButtonDCD);
            PanelTerminalSignal.Controls.Add(VistaButtonRTS);
            PanelTerminalSignal.Controls.Add(VistaButtonCTS);
            PanelTerminalSignal.Controls.Add(VistaButtonClearTerminal);
            PanelTerminalSignal.Dock = DockStyle.Top;
            PanelTerminalSignal.Font = new Font("Tahoma", 9F, FontStyle.Regular, GraphicsUnit.Point, 0);
            PanelTerminalSignal.Location = new Point(0, 0);
            PanelTerminalSignal.Name = "PanelTerminalSignal";
            PanelTerminalSignal.Padding = new Padding(0, 0, 0, 3);
            PanelTerminalSignal.Size = new Size(752, 32);
            PanelTerminalSignal.TabIndex = 7;

            // VistaButtonLoggerType
            VistaButtonLoggerType.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            VistaButtonLoggerType.BackColor = Color.Transparent;
            VistaButtonLoggerType.BaseColor = Color.DimGray;
            VistaButtonLoggerType.ButtonText = "";
            VistaButtonLoggerType.ButtonTextDown = "";
            VistaButtonLoggerType.CornerRadius = 0;
            VistaButtonLoggerType.Dock = DockStyle.Fill;
            VistaButtonLoggerType.Enabled = false;
            VistaButtonLoggerType.FollowThemeColorTone = true;
            VistaButtonLoggerType.Font = new Font("Tahoma", 9F);
            VistaButtonLoggerType.FontDisabled = new Font("Tahoma", 9F);
            VistaButtonLoggerType.FontEnabled = new Font("Tahoma", 9F);
            VistaButtonLoggerType.ForeColorDisabled = Color.White;
            VistaButtonLoggerType.ForeColorDown = Color.White;
            VistaButtonLoggerType.ForeColorDownDisabled = Color.White;
            VistaButtonLoggerType.GlowColor = Color.FromArgb(200, 200, 200);
            VistaButtonLoggerType.HintText = "";
            VistaButtonLoggerType.Location = new Point(0, 0);
            VistaButtonLoggerType.Name = "VistaButtonLoggerType";
            VistaButtonLoggerType.OptionalButtonText = null;
            VistaButtonLoggerType.OptionalTextAlign = ContentAlignment.BottomRight;
            VistaButtonLoggerType.OptionalTextColor = Color.DarkGray;
            VistaButtonLoggerType.OptionalTextFont = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 136);
            VistaButtonLoggerType.Size = new Size(315, 29);
            VistaButtonLoggerType.SyncButtonForeColor = true;
            VistaButtonLoggerType.TabIndex = 33;

            // VistaButtonTXD
            VistaButtonTXD.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            VistaButtonTXD.BackColor = Color.Transparent;
            VistaButtonTXD.BaseColor = Color.DimGray;
            VistaButtonTXD.ButtonText = "TXD";
            VistaButtonTXD.ButtonTextDown = "TXD";
            VistaButtonTXD.CornerRadius = 0;
            VistaButtonTXD.Dock = DockStyle.Right;
            VistaButtonTXD.FollowThemeColorTone = true;
            VistaButtonTXD.Font = new Font("Tahoma", 9F);
            VistaButtonTXD.FontDisabled = new Font("Tahoma", 9F);
            VistaButtonTXD.FontEnabled = new Font("Tahoma", 9F);
            VistaButtonTXD.ForeColor = Color.Lime;
            VistaButtonTXD.ForeColorDisabled = Color.Lime;
            VistaButtonTXD.ForeColorDown = Color.White;
            VistaButtonTXD.ForeColorDownDisabled = Color.DarkGray;
            VistaButtonTXD.GlowColor = Color.FromArgb(200, 200, 200);
            VistaButtonTXD.HintText = "";
            VistaButtonTXD.Location = new Point(315, 0);
            VistaButtonTXD.Name = "VistaButtonTXD";
            VistaButtonTXD.OptionalButtonText = null;
            VistaButtonTXD.OptionalTextAlign = ContentAlignment.BottomRight;
            VistaButtonTXD.OptionalTextColor = Color.DarkGray;
            VistaButtonTXD.OptionalTextFont = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 136);
            VistaButtonTXD.Size = new Size(58, 29);
            VistaButtonTXD.SyncButtonForeColor = true;
            VistaButtonTXD.TabIndex = 41;

            // VistaButtonRXD
            VistaButtonRXD.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            VistaButtonRXD.BackColor = Color.Transparent;
            VistaButtonRXD.BaseColor = Color.DimGray;
            VistaButtonRXD.ButtonText = "RXD";
            VistaButtonRXD.ButtonTextDown = "RXD";
            VistaButtonRXD.CornerRadius = 0;
            VistaButtonRXD.Dock = DockStyle.Right;
            VistaButtonRXD.FollowThemeColorTone = true;
            VistaButtonRXD.Font = new Font("Tahoma", 9F);
            VistaButtonRXD.FontDisabled = new Font("Tahoma", 9F);
            VistaButtonRXD.FontEnabled = new Font("Tahoma", 9F);
            VistaButtonRXD.ForeColor = Color.Lime;
            VistaButtonRXD.ForeColorDisabled = Color.Lime;
            VistaButtonRXD.ForeColorDown = Color.White;
            VistaButtonRXD.ForeColorDownDisabled = Color.DarkGray;
            VistaButtonRXD.GlowColor = Color.FromArgb(200, 200, 200);
            VistaButtonRXD.HintText = "";
            VistaButtonRXD.Location = new Point(373, 0);
            VistaButtonRXD.Name = "VistaButtonRXD";
            VistaButtonRXD.OptionalButtonText = null;
            VistaButtonRXD.OptionalTextAlign = ContentAlignment.BottomRight;
            VistaButtonRXD.OptionalTextColor = Color.DarkGray;
            VistaButtonRXD.OptionalTextFont = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 136);
            VistaButtonRXD.Size = new Size(58, 29);
            VistaButtonRXD.SyncButtonForeColor = true;
            VistaButtonRXD.TabIndex = 40;

            // VistaButtonDTR
            VistaButtonDTR.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            VistaButtonDTR.BackColor = Color.Transparent;
            VistaButtonDTR.BaseColor = Color.DimGray;
            VistaButtonDTR.ButtonText = "DTR";
            VistaButtonDTR.ButtonTextDown = "DTR";
            VistaButtonDTR.CornerRadius = 0;
            VistaButtonDTR.Dock = DockStyle.Right;
            VistaButtonDTR.FollowThemeColorTone = true;
            VistaButtonDTR.Font = new Font("Tahoma", 9F);
            VistaButtonDTR.FontDisabled = new Font("Tahoma", 9F);
            VistaButtonDTR.FontEnabled = new Font("Tahoma", 9F);
            VistaButtonDTR.ForeColor = Color.Lime;
            VistaButtonDTR.ForeColorDisabled = Color.Lime;
            VistaButtonDTR.ForeColorDown = Color.White;
            VistaButtonDTR.ForeColorDownDisabled = Color.DarkGray;
            VistaButtonDTR.GlowColor = Color.FromArgb(200, 200, 200);
            VistaButtonDTR.HintText = "";
            VistaButtonDTR.Location = new Point(431, 0);
            VistaButtonDTR.Name = "VistaButtonDTR";
            VistaButtonDTR.OptionalButtonText = null;
            VistaButtonDTR.OptionalTextAlign = ContentAlignment.BottomRight;
            VistaButtonDTR.OptionalTextColor = Color.DarkGray;
            VistaButtonDTR.OptionalTextFont = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 136);
            VistaButtonDTR.Size = new Size(58, 29);
            VistaButtonDTR.SyncButtonForeColor = true;
            VistaButtonDTR.TabIndex = 39;

            // VistaButtonDSR
            VistaButtonDSR.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            VistaButtonDSR.BackColor = Color.Transparent;
            VistaButtonDSR.BaseColor = Color.DimGray;
            VistaButtonDSR.ButtonText = "DSR";
            VistaButtonDSR.ButtonTextDown = "DSR";
            VistaButtonDSR.CornerRadius = 0;
            VistaButtonDSR.Dock = DockStyle.Right;
            VistaButtonDSR.FollowThemeColorTone = true;
            VistaButtonDSR.Font = new Font("Tahoma", 9F);
            VistaButtonDSR.FontDisabled = new Font("Tahoma", 9F);
            VistaButtonDSR.FontEnabled = new Font("Tahoma", 9F);
            VistaButtonDSR.ForeColor = Color.Lime;
            VistaButtonDSR.ForeColorDisabled = Color.Lime;
            VistaButtonDSR.ForeColorDown = Color.White;
            VistaButtonDSR.ForeColorDownDisabled = Color.DarkGray;
            VistaButtonDSR.GlowColor = Color.FromArgb(200, 200, 200);
            VistaButtonDSR.HintText = "";
            VistaButtonDSR.Location = new Point(489, 0);
            VistaButtonDSR.Name = "VistaButtonDSR";
            VistaButtonDSR.OptionalButtonText = null;
            VistaButtonDSR.OptionalTextAlign = ContentAlignment.BottomRight;
            VistaButtonDSR.OptionalTextColor = Color.DarkGray;
            VistaButtonDSR.OptionalTextFont = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 136);
            VistaButtonDSR.Size = new Size(58, 29);
            VistaButtonDSR.SyncButtonForeColor = true;
            VistaButtonDSR.TabIndex = 38;

            // VistaButtonDCD
            VistaButtonDCD.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            VistaButtonDCD.BackColor = Color.Transparent;
            VistaButtonDCD.BaseColor = Color.DimGray;
            VistaButtonDCD.ButtonText = "DCD";
            VistaButtonDCD.ButtonTextDown = "DCD";
            VistaButtonDCD.CornerRadius = 0;
            VistaButtonDCD.Dock = DockStyle.Right;
            VistaButtonDCD.FollowThemeColorTone = true;
            VistaButtonDCD.Font = new Font("Tahoma", 9F);
            VistaButtonDCD.FontDisabled = new Font("Tahoma", 9F);
            VistaButtonDCD.FontEnabled = new Font("Tahoma", 9F);
            VistaButtonDCD.ForeColor = Color.Lime;
            VistaButtonDCD.ForeColorDisabled = Color.Lime;
            VistaButtonDCD.ForeColorDown = Color.White;
            VistaButtonDCD.ForeColorDownDisabled = Color.DarkGray;
            VistaButtonDCD.GlowColor = Color.FromArgb(200, 200, 200);
            VistaButtonDCD.HintText = "";
            VistaButtonDCD.Location = new Point(547, 0);
            VistaButtonDCD.Name = "VistaButtonDCD";
            VistaButtonDCD.OptionalButtonText = null;
            VistaButtonDCD.OptionalTextAlign = ContentAlignment.BottomRight;
            VistaButtonDCD.OptionalTextColor = Color.DarkGray;
            VistaButtonDCD.OptionalTextFont = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 136);
            VistaButtonDCD.Size = new Size(58, 29);
            VistaButtonDCD.SyncButtonForeColor = true;
            VistaButtonDCD.TabIndex = 37;

            // VistaButtonRTS
            VistaButtonRTS.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            VistaButtonRTS.BackColor = Color.Transparent;
            VistaButtonRTS.BaseColor = Color.DimGray;
            VistaButtonRTS.ButtonText = "RTS";
            VistaButtonRTS.ButtonTextDown = "RTS";
            VistaButtonRTS.CornerRadius = 0;
            VistaButtonRTS.Dock = DockStyle.Right;
            VistaButtonRTS.FollowThemeColorTone = true;
            VistaButtonRTS.Font = new Font("Tahoma", 9F);
            VistaButtonRTS.FontDisabled = new Font("Tahoma", 9F);
            VistaButtonRTS.FontEnabled = new Font("Tahoma", 9F);
            VistaButtonRTS.ForeColor = Color.Lime;
            VistaButtonRTS.ForeColorDisabled = Color.Lime;
            VistaButtonRTS.ForeColorDown = Color.White;
            VistaButtonRTS.ForeColorDownDisabled = Color.DarkGray;
            VistaButtonRTS.GlowColor = Color.FromArgb(200, 200, 200);
            VistaButtonRTS.HintText = "";
            VistaButtonRTS.Location = new Point(605, 0);
            VistaButtonRTS.Name = "VistaButtonRTS";
            VistaButtonRTS.OptionalButtonText = null;
            VistaButtonRTS.OptionalTextAlign = ContentAlignment.BottomRight;
            VistaButtonRTS.OptionalTextColor = Color.DarkGray;
            VistaButtonRTS.OptionalTextFont = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 136);
            VistaButtonRTS.Size = new Size(58, 29);
            VistaButtonRTS.SyncButtonForeColor = true;
            VistaButtonRTS.TabIndex = 36;

            // VistaButtonCTS
            VistaButtonCTS.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            VistaButtonCTS.BackColor = Color.Transparent;
            VistaButtonCTS.BaseColor = Color.DimGray;
            VistaButtonCTS.ButtonText = "CTS";
            VistaButtonCTS.ButtonTextDown = "CTS";
            VistaButtonCTS.CornerRadius = 0;
            VistaButtonCTS.Dock = DockStyle.Right;
            VistaButtonCTS.FollowThemeColorTone = true;
            VistaButtonCTS.Font = new Font("Tahoma", 9F);
            VistaButtonCTS.FontDisabled = new Font("Tahoma", 9F);
            VistaButtonCTS.FontEnabled = new Font("Tahoma", 9F);
            VistaButtonCTS.ForeColor = Color.Lime;
            VistaButtonCTS.ForeColorDisabled = Color.Lime;
            VistaButtonCTS.ForeColorDown = Color.White;
            VistaButtonCTS.ForeColorDownDisabled = Color.DarkGray;
            VistaButtonCTS.GlowColor = Color.FromArgb(200, 200, 200);
            VistaButtonCTS.HintText = "";
            VistaButtonCTS.Location = new Point(663, 0);
            VistaButtonCTS.Name = "VistaButtonCTS";
            VistaButtonCTS.OptionalButtonText = null;
            VistaButtonCTS.OptionalTextAlign = ContentAlignment.BottomRight;
            VistaButtonCTS.OptionalTextColor = Color.DarkGray;
            VistaButtonCTS.OptionalTextFont = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 136);
            VistaButtonCTS.Size = new Size(58, 29);
            VistaButtonCTS.SyncButtonForeColor = true;
            VistaButtonCTS.TabIndex = 35;

            // VistaButtonClearTerminal
            VistaButtonClearTerminal.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            VistaButtonClearTerminal.BackColor = Color.Transparent;
            VistaButtonClearTerminal.BaseColor = Color.DimGray;
            VistaButtonClearTerminal.ButtonText = "";
            VistaButtonClearTerminal.ButtonTextDown = "";
            VistaButtonClearTerminal.CornerRadius = 0;
            VistaButtonClearTerminal.Dock = DockStyle.Right;
            VistaButtonClearTerminal.Enabled = false;
            VistaButtonClearTerminal.FollowThemeColorTone = true;
            VistaButtonClearTerminal.Font = new Font("Tahoma", 9F);
            VistaButtonClearTerminal.FontDisabled = new Font("Tahoma", 9F);
            VistaButtonClearTerminal.FontEnabled = new Font("Tahoma", 9F);
            VistaButtonClearTerminal.ForeColorDisabled = Color.DarkGray;
            VistaButtonClearTerminal.ForeColorDown = Color.White;
            VistaButtonClearTerminal.ForeColorDownDisabled = Color.DarkGray;
            VistaButtonClearTerminal.GlowColor = Color.FromArgb(200, 200, 200);
            VistaButtonClearTerminal.HintText = "";
            VistaButtonClearTerminal.Location = new Point(721, 0);
            VistaButtonClearTerminal.Name = "VistaButtonClearTerminal";
            VistaButtonClearTerminal.OptionalButtonText = null;
            VistaButtonClearTerminal.OptionalTextAlign = ContentAlignment.BottomRight;
            VistaButtonClearTerminal.OptionalTextColor = Color.DarkGray;
            VistaButtonClearTerminal.OptionalTextFont = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 136);
            VistaButtonClearTerminal.Size = new Size(31, 29);
            VistaButtonClearTerminal.SyncButtonForeColor = true;
            VistaButtonClearTerminal.TabIndex = 34;
            VistaButtonClearTerminal.Click += VistaButtonClearTerminal_Click;

            // PanelTerminal
            PanelTerminal.BorderStyle = BorderStyle.Fixed3D;
            PanelTerminal.Controls.Add(LabelMessage);
            PanelTerminal.Controls.Add(TerminalCtrl);
            PanelTerminal.Controls.Add(SplitterCommConfig);
            PanelTerminal.Controls.Add(CommConfigCtrl);
            PanelTerminal.Dock = DockStyle.Fill;
            PanelTerminal.Location = new Point(0, 32);
            PanelTerminal.Name = "PanelTerminal";
            PanelTerminal.Padding = new Padding(3);
            PanelTerminal.Size = new Size(752, 366);
            PanelTerminal.TabIndex = 105;

            // LabelMessage
            LabelMessage.BorderStyle = BorderStyle.Fixed3D;
            LabelMessage.Font = new Font("Tahoma", 9.75F, FontStyle.Regular, GraphicsUnit.Point, 0);
            LabelMessage.ForeColor = Color.Red;
            LabelMessage.Location = new Point(12, 15);
            LabelMessage.Name = "LabelMessage";
            LabelMessage.Size = new Size(292, 36);
            LabelMessage.TabIndex = 2;
            LabelMessage.Text = "Message";
            LabelMessage.TextAlign = ContentAlignment.MiddleCenter;
            LabelMessage.Visible = false;

            // TerminalCtrl
            TerminalCtrl.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            TerminalCtrl.BackColor = Color.DarkGreen;
            TerminalCtrl.CTS = VistaButtonCTS;
            TerminalCtrl.DCD = VistaButtonDCD;
            TerminalCtrl.Delimiter1 = '\n';
            TerminalCtrl.Delimiter2 = '\r';
            TerminalCtrl.DiscardNullCharWhenRecordingTypeIsNotBYTE = false;
            TerminalCtrl.Dock = DockStyle.Fill;
            TerminalCtrl.DSR = VistaButtonDSR;
            TerminalCtrl.DTR = VistaButtonDTR;
            TerminalCtrl.DTRstatus = false;
            TerminalCtrl.Font = new Font("Courier New", 9F, FontStyle.Regular, GraphicsUnit.Point, 0);
            TerminalCtrl.ForeColor = Color.Yellow;
            TerminalCtrl.Handshake = Handshake.None;
            TerminalCtrl.IpAddress = "127.0.0.1";
            TerminalCtrl.Location = new Point(3, 3);
            TerminalCtrl.ModemInitString = "ATE1V1";
            TerminalCtrl.Name = "TerminalCtrl";
            TerminalCtrl.RTS = VistaButtonRTS;
            TerminalCtrl.RXD = VistaButtonRXD;
            TerminalCtrl.SendOutCharWait = 50;
            TerminalCtrl.Size = new Size(562, 356);
            TerminalCtrl.SocketBreakUpCount = 20;
            TerminalCtrl.SocketPollWaitTime = 5;
            TerminalCtrl.StatusOffColor = Color.Lime;
            TerminalCtrl.TabIndex = 1;
            TerminalCtrl.TerminalActive = true;
            TerminalCtrl.TerminalReceiveData = false;
            TerminalCtrl.TXD = VistaButtonTXD;
            TerminalCtrl.UseDelimiter = false;
            TerminalCtrl.OnSocketClientConnected += TerminalCtrl_OnSocketClientConnected;
            TerminalCtrl.OnSocketClientDisconnected += TerminalCtrl_OnSocketClientDisconnected;

            // SplitterCommConfig
            SplitterCommConfig.Dock = DockStyle.Right;
            SplitterCommConfig.Location = new Point(565, 3);
            SplitterCommConfig.Name = "SplitterCommConfig";
            SplitterCommConfig.Size = new Size(3, 356);
            SplitterCommConfig.TabIndex = 4;
            SplitterCommConfig.TabStop = false;
            SplitterCommConfig.VisibleChanged += SplitterCommConfig_VisibleChanged;

            // CommConfigCtrl
            CommConfigCtrl.AdvancedTabVisible = true;
            CommConfigCtrl.AutoScroll = true;
            CommConfigCtrl.Dock = DockStyle.Right;
            CommConfigCtrl.Font = new Font("Tahoma", 9F);
            CommConfigCtrl.Location = new Point(568, 3);
            CommConfigCtrl.Name = "CommConfigCtrl";
            CommConfigCtrl.OperateType = SocketOperateType.SocketClient;
            CommConfigCtrl.Padding = new Padding(3);
            CommConfigCtrl.PanelDisableVisible = true;
            CommConfigCtrl.PanelPhoneVisible = true;
            CommConfigCtrl.PanelSerialVisible = true;
            CommConfigCtrl.PanelSocketVisible = true;
            CommConfigCtrl.PanelSwitchPortVisible = false;
            CommConfigCtrl.PanelTcpIpVisible = true;
            CommConfigCtrl.PhoneNumber = "";
            CommConfigCtrl.SendCharWait = 50;
            CommConfigCtrl.Size = new Size(177, 356);
            CommConfigCtrl.SwitchPort = "";
            CommConfigCtrl.TabIndex = 3;
            CommConfigCtrl.UseAdvancedSetting = false;
            CommConfigCtrl.Visible = false;
            CommConfigCtrl.WaitFirstByte = 3000;
            CommConfigCtrl.WaitNextByte = 100;
            CommConfigCtrl.OnConnectInfoChanged += CommConfigCtrl_OnConnectInfoChanged;

            // PanelExec
            PanelExec.Controls.Add(VistaButtonTimeLeft);
            PanelExec.Controls.Add(VistaButtonConnect);
            PanelExec.Controls.Add(VistaButtonDummy1);
            PanelExec.Controls.Add(VistaButtonDummy0);
            PanelExec.Dock = DockStyle.Bottom;
            PanelExec.Font = new Font("Tahoma", 9F, FontStyle.Regular, GraphicsUnit.Point, 0);
            PanelExec.Location = new Point(0, 431);
            PanelExec.Name = "PanelExec";
            PanelExec.Padding = new Padding(0, 3, 0, 0);
            PanelExec.Size = new Size(752, 43);
            PanelExec.TabIndex = 106;
            PanelExec.Visible = false;

            // VistaButtonTimeLeft
            VistaButtonTimeLeft.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            VistaButtonTimeLeft.BackColor = Color.Transparent;
            VistaButtonTimeLeft.BaseColor = Color.Black;
            VistaButtonTimeLeft.ButtonText = "";
            VistaButtonTimeLeft.ButtonTextDown = "";
            VistaButtonTimeLeft.CornerRadius = 0;
            VistaButtonTimeLeft.Dock = DockStyle.Fill;
            VistaButtonTimeLeft.Enabled = false;
            VistaButtonTimeLeft.FollowThemeColorTone = true;
            VistaButtonTimeLeft.Font = new Font("Tahoma", 9F);
            VistaButtonTimeLeft.FontDisabled = new Font("Tahoma", 9F);
            VistaButtonTimeLeft.FontEnabled = new Font("Tahoma", 9F);
            VistaButtonTimeLeft.ForeColorDisabled = Color.DarkGray;
            VistaButtonTimeLeft.ForeColorDown = Color.White;
            VistaButtonTimeLeft.ForeColorDownDisabled = Color.DarkGray;
            VistaButtonTimeLeft.GlowColor = Color.FromArgb(200, 200, 200);
            VistaButtonTimeLeft.HintText = "";
            VistaButtonTimeLeft.Location = new Point(14, 3);
            VistaButtonTimeLeft.Margin = new Padding(3, 4, 3, 4);
            VistaButtonTimeLeft.Name = "VistaButtonTimeLeft";
            VistaButtonTimeLeft.OptionalButtonText = "";
            VistaButtonTimeLeft.OptionalTextAlign = ContentAlignment.BottomLeft;
            VistaButtonTimeLeft.OptionalTextColor = Color.DarkGray;
            VistaButtonTimeLeft.OptionalTextFont = new Font("Microsoft Sans Serif", 9.75F, FontStyle.Regular, GraphicsUnit.Point, 0);
            VistaButtonTimeLeft.Size = new Size(584, 40);
            VistaButtonTimeLeft.SyncButtonForeColor = true;
            VistaButtonTimeLeft.TabIndex = 76;

            // VistaButtonConnect
            VistaButtonConnect.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            VistaButtonConnect.BackColor = Color.Transparent;
            VistaButtonConnect.BaseColor = Color.Black;
            VistaButtonConnect.ButtonColor = Color.Maroon;
            VistaButtonConnect.ButtonColorDisabled = Color.Maroon;
            VistaButtonConnect.ButtonColorDown = Color.Maroon;
            VistaButtonConnect.ButtonText = "Connect";
            VistaButtonConnect.ButtonTextDown = "Connect";
            VistaButtonConnect.CornerRadius = 0;
            VistaButtonConnect.Dock = DockStyle.Right;
            VistaButtonConnect.Enabled = false;
            VistaButtonConnect.FollowThemeColorTone = true;
            VistaButtonConnect.Font = new Font("Tahoma", 9F);
            VistaButtonConnect.FontDisabled = new Font("Tahoma", 9F);
            VistaButtonConnect.FontEnabled = new Font("Tahoma", 9F);
            VistaButtonConnect.ForeColorDisabled = Color.DarkGray;
            VistaButtonConnect.ForeColorDown = Color.White;
            VistaButtonConnect.ForeColorDownDisabled = Color.DarkGray;
            VistaButtonConnect.GlowColor = Color.FromArgb(200, 200, 200);
            VistaButtonConnect.HintText = "";
            VistaButtonConnect.Location = new Point(598, 3);
            VistaButtonConnect.Margin = new Padding(6, 4, 6, 4);
            VistaButtonConnect.Name = "VistaButtonConnect";
            VistaButtonConnect.OptionalButtonText = null;
            VistaButtonConnect.OptionalTextAlign = ContentAlignment.BottomRight;
            VistaButtonConnect.OptionalTextColor = Color.DarkGray;
            VistaButtonConnect.OptionalTextFont = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 136);
            VistaButtonConnect.Size = new Size(140, 40);
            VistaButtonConnect.SyncButtonForeColor = true;
            VistaButtonConnect.TabIndex = 70;
            VistaButtonConnect.Click += VistaButtonConnect_Click;

            // VistaButtonDummy1
            VistaButtonDummy1.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            VistaButtonDummy1.BackColor = Color.Transparent;
            VistaButtonDummy1.BaseColor = Color.Black;
            VistaButtonDummy1.ButtonText = null;
            VistaButtonDummy1.ButtonTextDown = null;
            VistaButtonDummy1.CornerRadius = 0;
            VistaButtonDummy1.Dock = DockStyle.Left;
            VistaButtonDummy1.Enabled = false;
            VistaButtonDummy1.FollowThemeColorTone = true;
            VistaButtonDummy1.Font = new Font("Tahoma", 9F);
            VistaButtonDummy1.FontDisabled = new Font("Tahoma", 9F);
            VistaButtonDummy1.FontEnabled = new Font("Tahoma", 9F);
            VistaButtonDummy1.ForeColorDisabled = Color.DarkGray;
            VistaButtonDummy1.ForeColorDown = Color.White;
            VistaButtonDummy1.ForeColorDownDisabled = Color.DarkGray;
            VistaButtonDummy1.GlowColor = Color.FromArgb(200, 200, 200);
            VistaButtonDummy1.HintText = "";
            VistaButtonDummy1.Location = new Point(0, 3);
            VistaButtonDummy1.Name = "VistaButtonDummy1";
            VistaButtonDummy1.OptionalButtonText = null;
            VistaButtonDummy1.OptionalTextAlign = ContentAlignment.BottomRight;
            VistaButtonDummy1.OptionalTextColor = Color.DarkGray;
            VistaButtonDummy1.OptionalTextFont = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 136);
            VistaButtonDummy1.Size = new Size(14, 40);
            VistaButtonDummy1.SyncButtonForeColor = true;
            VistaButtonDummy1.TabIndex = 74;

            // VistaButtonDummy0
            VistaButtonDummy0.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            VistaButtonDummy0.BackColor = Color.Transparent;
            VistaButtonDummy0.BaseColor = Color.Black;
            VistaButtonDummy0.ButtonText = null;
            VistaButtonDummy0.ButtonTextDown = null;
            VistaButtonDummy0.CornerRadius = 0;
            VistaButtonDummy0.Dock = DockStyle.Right;
            VistaButtonDummy0.Enabled = false;
            VistaButtonDummy0.FollowThemeColorTone = true;
            VistaButtonDummy0.Font = new Font("Tahoma", 9F);
            VistaButtonDummy0.FontDisabled = new Font("Tahoma", 9F);
            VistaButtonDummy0.FontEnabled = new Font("Tahoma", 9F);
            VistaButtonDummy0.ForeColorDisabled = Color.DarkGray;
            VistaButtonDummy0.ForeColorDown = Color.White;
            VistaButtonDummy0.ForeColorDownDisabled = Color.DarkGray;
            VistaButtonDummy0.GlowColor = Color.FromArgb(200, 200, 200);
            VistaButtonDummy0.HintText = "";
            VistaButtonDummy0.Location = new Point(738, 3);
            VistaButtonDummy0.Name = "VistaButtonDummy0";
            VistaButtonDummy0.OptionalButtonText = null;
            VistaButtonDummy0.OptionalTextAlign = ContentAlignment.BottomRight;
            VistaButtonDummy0.OptionalTextColor = Color.DarkGray;
            VistaButtonDummy0.OptionalTextFont = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 136);
            VistaButtonDummy0.Size = new Size(14, 40);
            VistaButtonDummy0.SyncButtonForeColor = true;
            VistaButtonDummy0.TabIndex = 73;

            // PanelFuncButton
            PanelFuncButton.Controls.Add(VistaButtonFuncDummy);
            PanelFuncButton.Controls.Add(PanelSwitched);
            PanelFuncButton.Controls.Add(PanelUnSwitched);
            PanelFuncButton.Controls.Add(VistaButtonExtendFunc);
            PanelFuncButton.Controls.Add(VistaButtonFuncDummy1);
            PanelFuncButton.Controls.Add(VistaButtonCommConfig);
            PanelFuncButton.Dock = DockStyle.Bottom;
            PanelFuncButton.Font = new Font("Tahoma", 9F, FontStyle.Regular, GraphicsUnit.Point, 0);
            PanelFuncButton.Location = new Point(0, 398);
            PanelFuncButton.Name = "PanelFuncButton";
            PanelFuncButton.Padding = new Padding(0, 3, 0, 0);
            PanelFuncButton.Size = new Size(752, 33);
            PanelFuncButton.TabIndex = 107;
            PanelFuncButton.Visible = false;

            // VistaButtonFuncDummy
            VistaButtonFuncDummy.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            VistaButtonFuncDummy.BackColor = Color.Transparent;
            VistaButtonFuncDummy.BaseColor = Color.Black;
            VistaButtonFuncDummy.ButtonText = "";
            VistaButtonFuncDummy.ButtonTextDown = "";
            VistaButtonFuncDummy.CornerRadius = 0;
            VistaButtonFuncDummy.Dock = DockStyle.Fill;
            VistaButtonFuncDummy.Enabled = false;
            VistaButtonFuncDummy.FollowThemeColorTone = true;
            VistaButtonFuncDummy.Font = new Font("Tahoma", 9F);
            VistaButtonFuncDummy.FontDisabled = new Font("Tahoma", 9F);
            VistaButtonFuncDummy.FontEnabled = new Font("Tahoma", 9F);
            VistaButtonFuncDummy.ForeColorDisabled = Color.DarkGray;
            VistaButtonFuncDummy.ForeColorDown = Color.White;
            VistaButtonFuncDummy.ForeColorDownDisabled = Color.DarkGray;
            VistaButtonFuncDummy.GlowColor = Color.FromArgb(200, 200, 200);
            VistaButtonFuncDummy.HintText = "";
            VistaButtonFuncDummy.Location = new Point(14, 3);
            VistaButtonFuncDummy.Name = "VistaButtonFuncDummy";
            VistaButtonFuncDummy.OptionalButtonText = null;
            VistaButtonFuncDummy.OptionalTextAlign = ContentAlignment.BottomRight;
            VistaButtonFuncDummy.OptionalTextColor = Color.DarkGray;
            VistaButtonFuncDummy.OptionalTextFont = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 136);
            VistaButtonFuncDummy.Size = new Size(622, 30);
            VistaButtonFuncDummy.SyncButtonForeColor = true;
            VistaButtonFuncDummy.TabIndex = 76;

            // PanelSwitched
            PanelSwitched.Dock = DockStyle.Right;
            PanelSwitched.Enabled = false;
            PanelSwitched.Location = new Point(636, 3);
            PanelSwitched.Name = "PanelSwitched";
            PanelSwitched.Size = new Size(0, 30);
            PanelSwitched.TabIndex = 78;

            // PanelUnSwitched
            PanelUnSwitched.Dock = DockStyle.Left;
            PanelUnSwitched.Location = new Point(14, 3);
            PanelUnSwitched.Name = "PanelUnSwitched";
            PanelUnSwitched.Size = new Size(0, 30);
            PanelUnSwitched.TabIndex = 77;

            // VistaButtonExtendFunc
            VistaButtonExtendFunc.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            VistaButtonExtendFunc.BackColor = Color.Transparent;
            VistaButtonExtendFunc.BaseColor = Color.Black;
            VistaButtonExtendFunc.ButtonText = "Func";
            VistaButtonExtendFunc.ButtonTextDown = "Func";
            VistaButtonExtendFunc.CornerRadius = 0;
            VistaButtonExtendFunc.Dock = DockStyle.Right;
            VistaButtonExtendFunc.FollowThemeColorTone = true;
            VistaButtonExtendFunc.Font = new Font("Tahoma", 9F);
            VistaButtonExtendFunc.FontDisabled = new Font("Tahoma", 9F);
            VistaButtonExtendFunc.FontEnabled = new Font("Tahoma", 9F);
            VistaButtonExtendFunc.ForeColorDisabled = Color.DarkGray;
            VistaButtonExtendFunc.ForeColorDown = Color.White;
            VistaButtonExtendFunc.ForeColorDownDisabled = Color.DarkGray;
            VistaButtonExtendFunc.GlowColor = Color.FromArgb(200, 200, 200);
            VistaButtonExtendFunc.HintText = "";
            VistaButtonExtendFunc.Location = new Point(636, 3);
            VistaButtonExtendFunc.Name = "VistaButtonExtendFunc";
            VistaButtonExtendFunc.OptionalButtonText = null;
            VistaButtonExtendFunc.OptionalTextAlign = ContentAlignment.BottomRight;
            VistaButtonExtendFunc.OptionalTextColor = Color.DarkGray;
            VistaButtonExtendFunc.OptionalTextFont = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 136);
            VistaButtonExtendFunc.Size = new Size(58, 30);
            VistaButtonExtendFunc.SyncButtonForeColor = true;
            VistaButtonExtendFunc.TabIndex = 73;
            VistaButtonExtendFunc.Click += VistaButtonExtendFunc_Click;

            // VistaButtonFuncDummy1
            VistaButtonFuncDummy1.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            VistaButtonFuncDummy1.BackColor = Color.Transparent;
            VistaButtonFuncDummy1.BaseColor = Color.Black;
            VistaButtonFuncDummy1.ButtonText = null;
            VistaButtonFuncDummy1.ButtonTextDown = null;
            VistaButtonFuncDummy1.CornerRadius = 0;
            VistaButtonFuncDummy1.Dock = DockStyle.Left;
            VistaButtonFuncDummy1.Enabled = false;
            VistaButtonFuncDummy1.FollowThemeColorTone = true;
            VistaButtonFuncDummy1.Font = new Font("Tahoma", 9F);
            VistaButtonFuncDummy1.FontDisabled = new Font("Tahoma", 9F);
            VistaButtonFuncDummy1.FontEnabled = new Font("Tahoma", 9F);
            VistaButtonFuncDummy1.ForeColorDisabled = Color.DarkGray;
            VistaButtonFuncDummy1.ForeColorDown = Color.White;
            VistaButtonFuncDummy1.ForeColorDownDisabled = Color.DarkGray;
            VistaButtonFuncDummy1.GlowColor = Color.FromArgb(200, 200, 200);
            VistaButtonFuncDummy1.HintText = "";
            VistaButtonFuncDummy1.Location = new Point(0, 3);
            VistaButtonFuncDummy1.Name = "VistaButtonFuncDummy1";
            VistaButtonFuncDummy1.OptionalButtonText = null;
            VistaButtonFuncDummy1.OptionalTextAlign = ContentAlignment.BottomRight;
            VistaButtonFuncDummy1.OptionalTextColor = Color.DarkGray;
            VistaButtonFuncDummy1.OptionalTextFont = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 136);
            VistaButtonFuncDummy1.Size = new Size(14, 30);
            VistaButtonFuncDummy1.SyncButtonForeColor = true;
            VistaButtonFuncDummy1.TabIndex = 74;

            // VistaButtonCommConfig
            VistaButtonCommConfig.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            VistaButtonCommConfig.BackColor = Color.Transparent;
            VistaButtonCommConfig.BaseColor = Color.Black;
            VistaButtonCommConfig.ButtonText = "Conn";
            VistaButtonCommConfig.ButtonTextDown = "Conn";
            VistaButtonCommConfig.CornerRadius = 0;
            VistaButtonCommConfig.Dock = DockStyle.Right;
            VistaButtonCommConfig.Enabled = false;
            VistaButtonCommConfig.FollowThemeColorTone = true;
            VistaButtonCommConfig.Font = new Font("Tahoma", 9F);
            VistaButtonCommConfig.FontDisabled = new Font("Tahoma", 9F);
            VistaButtonCommConfig.FontEnabled = new Font("Tahoma", 9F);
            VistaButtonCommConfig.ForeColorDisabled = Color.DarkGray;
            VistaButtonCommConfig.ForeColorDown = Color.White;
            VistaButtonCommConfig.ForeColorDownDisabled = Color.DarkGray;
            VistaButtonCommConfig.GlowColor = Color.FromArgb(200, 200, 200);
            VistaButtonCommConfig.HintText = "";
            VistaButtonCommConfig.Location = new Point(694, 3);
            VistaButtonCommConfig.Name = "VistaButtonCommConfig";
            VistaButtonCommConfig.OptionalButtonText = null;
            VistaButtonCommConfig.OptionalTextAlign = ContentAlignment.BottomRight;
            VistaButtonCommConfig.OptionalTextColor = Color.DarkGray;
            VistaButtonCommConfig.OptionalTextFont = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 136);
            VistaButtonCommConfig.Size = new Size(58, 30);
            VistaButtonCommConfig.SyncButtonForeColor = true;
            VistaButtonCommConfig.TabIndex = 79;
            VistaButtonCommConfig.Click += VistaButtonCommConfig_Click;

            // BackgroundWorkerCtrl
            BackgroundWorkerCtrl.WorkerReportsProgress = true;
            BackgroundWorkerCtrl.WorkerSupportsCancellation = true;
            BackgroundWorkerCtrl.DoWork += BackgroundWorkerCtrl_DoWork;
            BackgroundWorkerCtrl.ProgressChanged += BackgroundWorkerCtrl_ProgressChanged;
            BackgroundWorkerCtrl.RunWorkerCompleted += BackgroundWorkerCtrl_RunWorkerCompleted;

            // TimerTimeOut
            TimerTimeOut.Interval = 1000;
            TimerTimeOut.Tick += TimerTimeOut_Tick;

            // TerminalDeviceBase0010
            AutoScaleDimensions = new SizeF(7F, 14F);
            AutoScaleMode = AutoScaleMode.Font;
            Controls.Add(PanelTerminal);
            Controls.Add(PanelFuncButton);
            Controls.Add(PanelExec);
            Controls.Add(PanelTerminalSignal);
            Font = new Font("Tahoma", 9F, FontStyle.Regular, GraphicsUnit.Point, 0);
            Name = "TerminalDeviceBase0010";
            Size = new Size(752, 474);
            Load += TerminalDeviceBase0010_Load;
            PanelTerminalSignal.ResumeLayout(false);
            PanelTerminal.ResumeLayout(false);
            PanelExec.ResumeLayout(false);
            PanelFuncButton.ResumeLayout(false);
            ResumeLayout(false);
        }

        #endregion

        #region Declare

        /// <summary>
        /// Signature used by Disconnect to re-post itself to the UI thread with BeginInvoke.
        /// </summary>
        private delegate void DelegateDisconnect(bool ExecStopThreadLoop, object DataTag);

        protected InterfaceThreadControl<ThreadJobControl> ThreadCtrl;
        /// <summary>
        /// True means this control owns ThreadCtrl and disposes it; SetThreadControl sets it to
        /// false.
        /// </summary>
        protected bool ExecReleaseThreadCtrl = true;
        /// <summary>
        /// Starts false, so worker messages stay off the label until MessageVisible is set.
        /// </summary>
        private bool _MessageVisible;

        private IContainer components;
        protected TerminalControl TerminalCtrl;
        private VistaButton VistaButtonDummy0;
        private VistaButton VistaButtonDummy1;
        private BackgroundWorker BackgroundWorkerCtrl;
        protected Panel PanelSwitched;
        protected Panel PanelUnSwitched;
        private Timer TimerTimeOut;
        private Label LabelMessage;
        private VistaButton VistaButtonExtendFunc;
        protected Panel PanelExec;
        protected Panel PanelFuncButton;
        protected Panel PanelTerminalSignal;
        protected Panel PanelTerminal;
        protected VistaButton VistaButtonConnect;
        protected VistaButton VistaButtonTimeLeft;
        protected VistaButton VistaButtonFuncDummy;
        protected VistaButton VistaButtonClearTerminal;
        private Splitter SplitterCommConfig;
        protected VistaButton VistaButtonFuncDummy1;
        private VistaButton VistaButtonCommConfig;
        protected CommConfig CommConfigCtrl;
        protected VistaButton VistaButtonLoggerType;
        protected VistaButton VistaButtonTXD;
        protected VistaButton VistaButtonRXD;
        protected VistaButton VistaButtonDTR;
        protected VistaButton VistaButtonDSR;
        protected VistaButton VistaButtonDCD;
        protected VistaButton VistaButtonRTS;
        protected VistaButton VistaButtonCTS;

        #endregion
    }
}

/*
 * Runs a terminal connection as a queue of jobs on a BackgroundWorker, inside a WinForms panel
 * that shows signal buttons and a message overlay. BuildConnect, Disconnect and AddQueue put jobs
 * such as OpenPort, DialPhone, WakeUpLogger, HangUp, ClosePort and StopThreadLoop on the thread
 * controller's queue. AddQueue starts the worker when it is idle, and the worker passes control to
 * the controller's DoThreadJob. The controller reports back through ProgressChanged on the UI
 * thread, where device state, the message label and the idle deadline are updated, events are
 * raised and the controller's manual reset event is released. A one-second timer disconnects the
 * terminal once the idle deadline passes. A default controller is created on Start, or one is
 * injected with SetThreadControl, and only a default one is disposed when the worker completes.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace ClassLibraryGenericDevice {
	[ToolboxItem(false)]
	public class TerminalDevice0010 : ClassLibraryBase.UserControlBase {
		/// <summary>
		/// The controller the worker runs. It is null until Start creates a default one or
		/// SetThreadControl injects one, and it goes back to null after completion only when this
		/// panel owns it.
		/// </summary>
		protected InterfaceThreadControl<ThreadJobControl> ThreadCtrl = null;
		/// <summary>
		/// True while this panel owns ThreadCtrl and must dispose it. SetThreadControl clears it,
		/// and CreateDefaultThreadControl sets it again.
		/// </summary>
		protected bool ExecReleaseThreadCtrl = true;
		/// <summary>
		/// Gates whether Message reports are shown in LabelMessage.
		/// </summary>
		private bool _MessageVisible;
		private ClassLibraryBase.LoggerModelType _LoggerType = ClassLibraryBase.LoggerModelType.NONE;
		/// <summary>
		/// Text used on the logger-type button when the type string is hidden or the logger type is
		/// NONE.
		/// </summary>
		private string DeviceName = string.Empty;
		private bool _ShowLoggerTypeString = true;
		/// <summary>
		/// Length of the idle window in minutes. IamAlive adds it to the current time to get
		/// TimeDue.
		/// </summary>
		private int _TerminalTimeOutInMinutes = 10;
		private bool _TerminalTimeOutEnabled = false;
		/// <summary>
		/// Idle deadline checked by TimerTimeOut_Tick. Every progress report moves it forward.
		/// </summary>
		private DateTime TimeDue;

		/// <summary>
		/// Has the same signature as Disconnect(bool, object), so that call can be posted to the UI
		/// thread with BeginInvoke.
		/// </summary>
		private delegate void DelegateDisconnect(bool ExecStopThreadLoop, object DataTag);

		public override void SyncControlColor() {
			base.SyncControlColor();
			ClassLibraryBase.NativeDllImport.SyncButton(this);
		}
		//###########################
		public TerminalDevice0010() {
			// Gives ConnectInfo a starting value before the designer code runs. BuildConnect and
			// Disconnect read its ConnectType and modem settings.
			ConnectInfo = new ClassLibraryBase.ConnectInfoType(null);
			InitializeComponent();
			// Makes the clear button square, giving it a width equal to its height of 29 from the
			// designer.
			VistaButtonClearTerminal.Width = VistaButtonClearTerminal.Height;
			IsDeviceActive = false;
		}
		//###########################
		private void TerminalDeviceBase0010_Load(object sender, EventArgs e) {
			GlobalizeText();
		}
		//###########################
		public virtual void GlobalizeText() {
		}
		//###########################
		protected virtual void CreateDefaultThreadControl() {
			// Creates a controller only when none is set, so an injected controller is kept across
			// runs.
			if (ThreadCtrl == null) {
				ThreadCtrl = new TerminalThreadBase0010(this);
				ExecReleaseThreadCtrl = true;
			}
		}
		/// <summary>
		/// Installs an externally owned controller. A null argument shows a message box, and the
		/// call does nothing while the worker runs.
		/// </summary>
		public void SetThreadControl(InterfaceThreadControl<ThreadJobControl> ThreadCtrl) {
			if (ThreadCtrl == null) {
				System.Windows.Forms.MessageBox.Show("Null ThreadCtrl");
				return;
			}
			// The controller is not replaced while the worker is running on it.
			if (IsThreadRunning) return;
			// An injected controller replaces the current one, and the current one is disposed
			// only if this panel created it. The injected one is never disposed by this panel,
			// because ExecReleaseThreadCtrl is false.
			if (ExecReleaseThreadCtrl && this.ThreadCtrl is IDisposable) { (this.ThreadCtrl as IDisposable).Dispose(); }
			this.ThreadCtrl = ThreadCtrl;//ThreadCtrl is object reference
			ExecReleaseThreadCtrl = false;
		}
		/// <summary>
		/// Called when the worker completes. An owned controller is disposed and dropped, so the
		/// next Start builds a fresh default one. An injected controller stays set and is reused.
		/// </summary>
		protected void Release_Object() {
			if (ExecReleaseThreadCtrl) {
				if (ThreadCtrl is IDisposable) { (ThreadCtrl as IDisposable).Dispose(); }
				ThreadCtrl = null;
			}
		}
		/// <summary>
		/// Builds the argument for RunWorkerAsync, which reaches DoThreadJob through
		/// DoWorkEventArgs.Argument. Subclasses can override it to pass more than the terminal
		/// control.
		/// </summary>
		protected virtual object BackGroundWorkerArgument() {
			return new TerminalThreadArgumentControl() { TerminalCtrl = TerminalCtrl };
		}
		//###########################
		public void Start() {
			// RunWorkerAsync throws InvalidOperationException on a busy worker, so Start does
			// nothing while a run is active.
			if (!IsThreadRunning) {
				// The controller has to exist before the worker runs, because DoWork calls
				// ThreadCtrl.DoThreadJob straight away.
				CreateDefaultThreadControl();
				BackgroundWorkerCtrl.RunWorkerAsync(BackGroundWorkerArgument());
			}
		}
		//###########################
		public void Stop() {
			if (IsThreadRunning) {
				// The current job is interrupted first. CancelAsync only sets CancellationPending,
				// and the controller's loop has to check that flag to end.
				InterruptJob();
				BackgroundWorkerCtrl.CancelAsync();
			}
		}
		//###########################
		public virtual void AddQueue(ThreadJobControl JobCtrl) {
			// Start runs first so that a controller exists before the job is queued. The job is
			// then stamped with the time it was queued.
			Start();
			JobCtrl.TimeAddInQueue = DateTime.Now;
			ThreadCtrl.AddQueue(JobCtrl);
		}
		public void ClearQueue() {
			ThreadCtrl.ClearQueue();
		}
		public int JobCount {
			get {
				// Returns 0 while no controller is set.
				return ThreadCtrl != null ? ThreadCtrl.GetQueueJobCount() : 0;
			}
		}
		public bool IsThreadRunning {
			get { return BackgroundWorkerCtrl.IsBusy; }
		}
		public void InterruptJob() {
			if (IsThreadRunning) {
				ThreadCtrl.InterruptJob();
			}
		}

		public bool PortStatus { get { return TerminalCtrl.PortStatus; } }
		public bool TerminalActive { get { return TerminalCtrl.TerminalActive; } set { TerminalCtrl.TerminalActive = value; } }
		//###########################
		public void TerminateThread() {
			if (IsThreadRunning) {
				Disconnect();
			}
		}
		//###########################
		public event EventHandler OnThreadStarted;
		/// <summary>
		/// DoWork runs on a pool thread, so OnThreadStarted is posted to the UI thread rather than
		/// raised here. The worker completes when DoThreadJob returns.
		/// </summary>
		private void BackgroundWorkerCtrl_DoWork(object sender, DoWorkEventArgs e) {
			if (OnThreadStarted != null) {
				this.BeginInvoke(OnThreadStarted, new object[] { this, new EventArgs() });
			}
			ThreadCtrl.DoThreadJob(BackgroundWorkerCtrl, e);
		}
		//###########################
		public event EventHandler OnThreadTerminated;
		/// <summary>
		/// Runs after DoThreadJob returns. An owned controller is released before
		/// OnThreadTerminated is raised.
		/// </summary>
		private void BackgroundWorkerCtrl_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e) {
			Release_Object();
			if (OnThreadTerminated != null) {
				OnThreadTerminated(this, new EventArgs());
			}
		}
		//===========================
		public bool MessageVisible {
			get { return _MessageVisible; }
			set {
				_MessageVisible = value;
				if (_MessageVisible == false) {
					// Acts only when the flag is turned off, hiding and repositioning the label.
					// Turning it on shows nothing until the next non-empty Message report.
					// Example: terminal Left 3, Width 742 and label width 292 give Left = 3 + 742
					// - 292 - 30 = 423.
					LabelMessage.Left = TerminalCtrl.Left + TerminalCtrl.Width - LabelMessage.Width - 30;
					LabelMessage.Visible = value;
				}
			}
		}
		//............
		public event EventHandler<ThreadResultControl> OnMessageAvailable;
		public event EventHandler<ThreadResultControl> OnJobStatusAvailable;
		//----------------
		private void BackgroundWorkerCtrl_ProgressChanged(object sender, ProgressChangedEventArgs e) {
			try {
				// Each report from the worker pushes the idle deadline forward, whatever its
				// status.
				IamAlive();
				// If UserState is not a ThreadResultControl, ResultInfo is null, the switch
				// throws, and the catch shows the exception.
				ThreadResultControl ResultInfo = e.UserState as ThreadResultControl;
				switch (ResultInfo.JobStatus) {
				case ThreadJobStatusType.Processing:
					ExecWhenJobProcessing(ResultInfo);
					OnJobStatusAvailable?.Invoke(this, ResultInfo);
					break;
				case ThreadJobStatusType.Done:
					ExecWhenJobDone(ResultInfo);
					OnJobStatusAvailable?.Invoke(this, ResultInfo);
					break;
				case ThreadJobStatusType.Failed:
					ExecWhenJobFailed(ResultInfo);
					OnJobStatusAvailable?.Invoke(this, ResultInfo);
					break;
				case ThreadJobStatusType.Message:
					// Non-empty text places and shows the label the first time it is needed, and
					// empty text hides it. The subclass hook and OnMessageAvailable run whether or
					// not the label is shown.
					if (MessageVisible) {
						if (!string.IsNullOrEmpty(ResultInfo.MsgString)) {
							LabelMessage.Text = ResultInfo.MsgString;
							if (!LabelMessage.Visible) {
								LabelMessage.Left = TerminalCtrl.Left + TerminalCtrl.Width - LabelMessage.Width - 30;
								LabelMessage.Visible = true;
								LabelMessage.BringToFront();
							}
						} else {
							if (LabelMessage.Visible) {
								LabelMessage.Text = string.Empty;
								LabelMessage.Visible = false;
							}
						}
					}
					ExecWhenMessageAvailable(ResultInfo);
					OnMessageAvailable?.Invoke(this, ResultInfo);
					break;
				}
			} catch (Exception ex) {
				ClassLibraryBase.AccessoryLibrary.ShowException(ex);
			} finally {
				// Runs after every report, including one whose handling threw. It is skipped when
				// the controller has already been released.
				if (ThreadCtrl != null) { ThreadCtrl.ReleaseManualResetEvent(); }
			}
		}
		/// <summary>
		/// Set true when OpenPort or StartListening finishes. Set false when closing or stopping
		/// finishes, or when StartListening fails.
		/// </summary>
		public bool IsDeviceActive { get; protected set; }
		protected virtual void ExecWhenJobProcessing(ThreadResultControl ResultInfo) {
			switch (ResultInfo.JobToDo) {
			case ThreadJobType.OpenPort:
			case ThreadJobType.StartListening:
				// While opening or listening is in progress, the job's ConnectInfo is copied back
				// into the panel.
				ConnectInfo = ResultInfo.JobCtrl.ConnectInfo;
				break;
			}
		}
		protected virtual void ExecWhenJobDone(ThreadResultControl ResultInfo) {
			switch (ResultInfo.JobToDo) {
			case ThreadJobType.OpenPort:
			case ThreadJobType.StartListening:
				// The idle timer runs only from this point if TerminalTimeOutEnabled is set.
				TimerTimeOut.Enabled = TerminalTimeOutEnabled;
				IsDeviceActive = true;
				break;
			case ThreadJobType.ClosePort:
			case ThreadJobType.StopListening:
				TimerTimeOut.Enabled = false;
				IsDeviceActive = false;
				break;
			}
		}
		protected virtual void ExecWhenJobFailed(ThreadResultControl ResultInfo) {
			switch (ResultInfo.JobToDo) {
			case ThreadJobType.OpenPort:
			case ThreadJobType.DialPhone:
				// A failed open or dial drops the rest of the queue, such as a pending DialPhone
				// or WakeUpLogger. Disconnect then queues teardown and StopThreadLoop.
				ThreadCtrl.ClearQueue();
				Disconnect();
				break;
			case ThreadJobType.StartListening:
				TimerTimeOut.Enabled = false;
				IsDeviceActive = false;
				break;
			}
		}
		protected virtual void ExecWhenMessageAvailable(ThreadResultControl ResultInfo) {
		}
		//-------------------------------------------------------
		public virtual void BuildConnect() {
			// Pending jobs are dropped before the connect jobs are queued, and a wake-up is always
			// requested.
			if (ThreadCtrl != null) {
				ThreadCtrl.ClearQueue();
			}
			BuildConnect(true, null);
		}
		public virtual void BuildConnect(bool ExecWakeUpLogger, object DataTag) {
			// With the connection disabled, nothing is queued and the worker is not started.
			if (ConnectInfo.ConnectType == ClassLibraryBase.ConnectType.DISABLED) {
				return;
            }
			// Server mode queues one StartListening job, with no OpenPort, dial or wake-up.
			if (ConnectInfo.ConnectType == ClassLibraryBase.ConnectType.TCPIP && ConnectInfo.NetWorkInfo.OperateType == ClassLibraryBase.SocketOperateType.SocketServer) {
				ThreadJobControl JobCtrl = new ThreadJobControl(ThreadJobType.StartListening);
				JobCtrl.ConnectInfo = ConnectInfo;
				JobCtrl.DataTag = DataTag;
				AddQueue(JobCtrl);
				return;
            }

			// Jobs are queued as OpenPort, then DialPhone if a number is configured, then
			// WakeUpLogger if asked. With both flags set, three jobs are queued.
			ThreadJobControl J0 = new ThreadJobControl(ThreadJobType.OpenPort);
			J0.ConnectInfo = ConnectInfo;
			J0.DataTag = DataTag;
			AddQueue(J0);

			ClassLibraryBase.ConnectInfoType INFO = ConnectInfo;
			if (INFO.ModemInfo.DialPhoneNumber) {
				ThreadJobControl J1 = new ThreadJobControl(ThreadJobType.DialPhone);
				J1.ConnectInfo = ConnectInfo;
				J1.DataTag = DataTag;
				AddQueue(J1);
			}

			if (ExecWakeUpLogger) {
				ThreadJobControl J3 = new ThreadJobControl(ThreadJobType.WakeUpLogger);
				J3.DataTag = DataTag;
				AddQueue(J3);
			}
		}
		//-------------------------------------------------------
		public virtual void Disconnect() {
			Disconnect(true, null);
		}
		public virtual void Disconnect(bool ExecStopThreadLoop, object DataTag) {
			// Can be called from any thread. Off the UI thread it posts itself with BeginInvoke
			// and returns at once.
			if (this.InvokeRequired) {
				DelegateDisconnect DC = Disconnect;
				this.BeginInvoke(DC, new object[] { ExecStopThreadLoop, DataTag });
				return;
			}
			if (ThreadCtrl != null) {
				ThreadCtrl.ClearQueue();
			}
			CancelPeriodicOperation();
			InterruptJob();
			// Teardown is chosen by the terminal's current ConnectType and OperateType, while the
			// hang-up step depends on ConnectInfo's modem setting. Any other connect type queues
			// only StopThreadLoop.
			switch (TerminalCtrl.ConnectType) {
			case ClassLibraryBase.ConnectType.TCPIP:
				switch (TerminalCtrl.OperateType) {
					case ClassLibraryBase.SocketOperateType.SocketClient:
						ClassLibraryBase.ConnectInfoType NetInfo = ConnectInfo;
						if (NetInfo.ModemInfo.DialPhoneNumber) {
							ThreadJobControl JHN = new ThreadJobControl(ThreadJobType.HangUp);
							JHN.DataTag = DataTag;
							AddQueue(JHN);
						}
						ThreadJobControl JC = new ThreadJobControl(ThreadJobType.ClosePort);
						JC.DataTag = DataTag;
						AddQueue(JC);
						break;
					case ClassLibraryBase.SocketOperateType.SocketServer:
						ThreadJobControl JS = new ThreadJobControl(ThreadJobType.StopListening);
						JS.DataTag = DataTag;
						AddQueue(JS);
						break;
				}
				break;
			case ClassLibraryBase.ConnectType.DIRECT:
				// With ConnectType DIRECT the terminal is treated as a serial or modem line. It
				// hangs up only when the connect info says a number was dialled.
				ClassLibraryBase.ConnectInfoType INFO = ConnectInfo;
				if (INFO.ModemInfo.DialPhoneNumber) {
					ThreadJobControl JHU = new ThreadJobControl(ThreadJobType.HangUp);
					JHU.DataTag = DataTag;
					AddQueue(JHU);
				}
				ThreadJobControl JO = new ThreadJobControl(ThreadJobType.ClosePort);
				JO.DataTag = DataTag;
				AddQueue(JO);
				break;
			}
			// StopThreadLoop is queued after the teardown jobs. Because AddQueue starts an idle
			// worker, calling Disconnect on an idle panel still starts a run.
			if (ExecStopThreadLoop) {
				ThreadJobControl JT = new ThreadJobControl(ThreadJobType.StopThreadLoop);
				JT.DataTag = DataTag;
				AddQueue(JT);
			}
		}
		/// <summary>
		/// Subclass hook, called after the queue is cleared and before the running job is
		/// interrupted.
		/// </summary>
		protected virtual void CancelPeriodicOperation() {
		}
		private void TerminalCtrl_OnSocketClientConnected(object sender, EventArgs e) {
			// Neither mode reacts to a socket connecting.
			switch (TerminalCtrl.OperateType) {
				case ClassLibraryBase.SocketOperateType.SocketClient:
					break;
				case ClassLibraryBase.SocketOperateType.SocketServer:
					break;
			}
		}
		//............
		private void TerminalCtrl_OnSocketClientDisconnected(object sender, EventArgs e) {
			// A dropped socket in client mode starts a full Disconnect. Server mode ignores it.
			switch (TerminalCtrl.OperateType) {
				case ClassLibraryBase.SocketOperateType.SocketClient:
					Disconnect();
					break;
				case ClassLibraryBase.SocketOperateType.SocketServer:
					break;
            }
		}
		//-------------------------------------------------------

		public void ClearTerminal() {
			// Also hides the message overlay, while the clear button handler clears only the
			// terminal.
			TerminalCtrl.ClearTerminal();
			LabelMessage.Text = string.Empty;
			LabelMessage.Visible = false;
		}

		private void VistaButtonClearTerminal_Click(object sender, EventArgs e) {
			TerminalCtrl.ClearTerminal();
		}

		public bool PanelTerminalSignalVisible { get { return PanelTerminalSignal.Visible; } set { PanelTerminalSignal.Visible = value; } }
		public bool VisibleTXD { get { return VistaButtonTXD.Visible; } set { VistaButtonTXD.Visible = value; } }
		public bool VisibleRXD { get { return VistaButtonRXD.Visible; } set { VistaButtonRXD.Visible = value; } }
		public bool VisibleDTR { get { return VistaButtonDTR.Visible; } set { VistaButtonDTR.Visible = value; } }
		public bool VisibleDSR { get { return VistaButtonDSR.Visible; } set { VistaButtonDSR.Visible = value; } }
		public bool VisibleDCD { get { return VistaButtonDCD.Visible; } set { VistaButtonDCD.Visible = value; } }
		public bool VisibleRTS { get { return VistaButtonRTS.Visible; } set { VistaButtonRTS.Visible = value; } }
		public bool VisibleCTS { get { return VistaButtonCTS.Visible; } set { VistaButtonCTS.Visible = value; } }

		private void UpdateLoggerTypeString() {
			// The name is the fallback when the logger type is NONE, and then it is shown even
			// if ShowLoggerTypeString is true.
			if (ShowLoggerTypeString && LoggerType != ClassLibraryBase.LoggerModelType.NONE) {
				VistaButtonLoggerType.ButtonText = ClassLibraryBase.LoggerTypeSet.GetLoggerTypeString(LoggerType);
			} else {
				VistaButtonLoggerType.ButtonText = DeviceName;
			}
		}

		/// <summary>
		/// Setting ShowLoggerTypeString to false refreshes the button, so the new name shows at
		/// once.
		/// </summary>
		public void SetDeviceName(string Data) {
			DeviceName = Data;
			ShowLoggerTypeString = false;
		}
		public bool ShowLoggerTypeString {
			get { return _ShowLoggerTypeString; }
			set {
				_ShowLoggerTypeString = value;
				UpdateLoggerTypeString();
			}
		}
		public ClassLibraryBase.LoggerModelType LoggerType {
			get { return _LoggerType; }
			set {
				_LoggerType = value;
				UpdateLoggerTypeString();
            }
		}
		public int TerminalTimeOutInMinutes {
			get { return _TerminalTimeOutInMinutes; }
			set {
				_TerminalTimeOutInMinutes = value;
			}
		}
		public bool TerminalTimeOutEnabled {
			get { return _TerminalTimeOutEnabled; }
			set {
				_TerminalTimeOutEnabled = value;
				// The timer is switched only while the port is open. Otherwise the stored flag
				// takes effect when ExecWhenJobDone next runs for an open.
				if (TerminalCtrl.PortStatus) {
					TimerTimeOut.Enabled = value;
					if (!value) { VistaButtonLoggerType.OptionalButtonText = string.Empty; }
				}
			}
		}
		private void IamAlive() {
			// Example: a report at 10:00 with 10 minutes sets the deadline to 10:10.
			TimeDue = DateTime.Now.AddMinutes(TerminalTimeOutInMinutes);
		}
		private void TimerTimeOut_Tick(object sender, EventArgs e) {
			// Runs every 1000 ms. A countdown is shown only in the last five minutes, so 3 minutes
			// 7 seconds left shows "03:07".
			if (TerminalTimeOutEnabled && TerminalCtrl.PortStatus) {
				if (DateTime.Now > TimeDue) {
					// The timer is stopped before the notice and Disconnect, so the timeout fires
					// only once.
					TimerTimeOut.Enabled = false;
					TerminalCtrl.SendToTerminal("Idle Time Out...Connection is shutting down" + ClassLibraryBase.CtrlString.LF);
					Disconnect();
				} else {
					TimeSpan Due = TimeDue - DateTime.Now;
					if (Due.TotalMinutes < 5) {
						VistaButtonLoggerType.OptionalButtonText = Due.Minutes.ToString("00:") + Due.Seconds.ToString("00");
					} else {
						VistaButtonLoggerType.OptionalButtonText = string.Empty;
					}
				}
			} else {
				// With the timeout off or the port closed, the timer stops itself and clears the
				// countdown.
				TimerTimeOut.Enabled = false;
				VistaButtonLoggerType.OptionalButtonText = string.Empty;
			}
		}

		/// <summary>
		/// Read by BuildConnect and Disconnect, and replaced on Processing reports for OpenPort and
		/// StartListening.
		/// </summary>
		public ClassLibraryBase.ConnectInfoType ConnectInfo { get; set; }
		protected override void Dispose(bool disposing) {
			// The designer container holds TimerTimeOut, so disposing it also stops and disposes
			// the timer.
			if (disposing && (components != null)) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Component Designer generated code

		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent() {
			this.components = new System.ComponentModel.Container();
			this.PanelTerminalSignal = new System.Windows.Forms.Panel();
			this.VistaButtonLoggerType = new ClassLibraryBase.VistaButton();
			this.VistaButtonTXD = new ClassLibraryBase.VistaButton();
			this.VistaButtonRXD = new ClassLibraryBase.VistaButton();
			this.VistaButtonDTR = new ClassLibraryBase.VistaButton();
			this.VistaButtonDSR = new ClassLibraryBase.VistaButton();
			this.VistaButtonDCD = new ClassLibraryBase.VistaButton();
			this.VistaButtonRTS = new ClassLibraryBase.VistaButton();
			this.VistaButtonCTS = new ClassLibraryBase.VistaButton();
			this.VistaButtonClearTerminal = new ClassLibraryBase.VistaButton();
			this.PanelTerminal = new System.Windows.Forms.Panel();
			this.LabelMessage = new System.Windows.Forms.Label();
			this.TerminalCtrl = new ClassLibraryBase.TerminalControl();
			this.BackgroundWorkerCtrl = new System.ComponentModel.BackgroundWorker();
			this.TimerTimeOut = new System.Windows.Forms.Timer(this.components);
			this.PanelTerminalSignal.SuspendLayout();
			this.PanelTerminal.SuspendLayout();
			this.SuspendLayout();
			// 
			// PanelTerminalSignal
			// 
			this.PanelTerminalSignal.Controls.Add(this.VistaButtonLoggerType);
			this.PanelTerminalSignal.Controls.Add(this.VistaButtonTXD);
			this.PanelTerminalSignal.Controls.Add(this.VistaButtonRXD);
			this.PanelTerminalSignal.Controls.Add(this.VistaButtonDTR);
			this.PanelTerminalSignal.Controls.Add(this.VistaButtonDSR);
			this.PanelTerminalSignal.Controls.Add(this.VistaButtonDCD);
			this.PanelTerminalSignal.Controls.Add(this.VistaButtonRTS);
			this.PanelTerminalSignal.Controls.Add(this.VistaButtonCTS);
			this.PanelTerminalSignal.Controls.Add(this.VistaButtonClearTerminal);
			this.PanelTerminalSignal.Dock = System.Windows.Forms.DockStyle.Top;
			this.PanelTerminalSignal.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.PanelTerminalSignal.Location = new System.Drawing.Point(0, 0);
			this.PanelTerminalSignal.Name = "PanelTerminalSignal";
			this.PanelTerminalSignal.Padding = new System.Windows.Forms.Padding(0, 0, 0, 3);
			this.PanelTerminalSignal.Size = new System.Drawing.Size(752, 32);
			this.PanelTerminalSignal.TabIndex = 7;
			// 
			// VistaButtonLoggerType
			// 
			this.VistaButtonLoggerType.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.VistaButtonLoggerType.BackColor = System.Drawing.Color.Transparent;
			this.VistaButtonLoggerType.BaseColor = System.Drawing.Color.DimGray;
			this.VistaButtonLoggerType.ButtonText = "";
			this.VistaButtonLoggerType.ButtonTextDown = "";
			this.VistaButtonLoggerType.CornerRadius = 0;
			this.VistaButtonLoggerType.Dock = System.Windows.Forms.DockStyle.Fill;
			this.VistaButtonLoggerType.Enabled = false;
			this.VistaButtonLoggerType.FollowThemeColorTone = true;
			this.VistaButtonLoggerType.Font = new System.Drawing.Font("Tahoma", 9F);
			this.VistaButtonLoggerType.FontDisabled = new System.Drawing.Font("Tahoma", 9F);
			this.VistaButtonLoggerType.FontEnabled = new System.Drawing.Font("Tahoma", 9F);
			this.VistaButtonLoggerType.ForeColorDisabled = System.Drawing.Color.White;
			this.VistaButtonLoggerType.ForeColorDown = System.Drawing.Color.White;
			this.VistaButtonLoggerType.ForeColorDownDisabled = System.Drawing.Color.White;
			this.VistaButtonLoggerType.GlowColor = System.Drawing.Color.FromArgb(((int)(((byte)(200)))), ((int)(((byte)(200)))), ((int)(((byte)(200)))));
			this.VistaButtonLoggerType.HintText = "";
			this.VistaButtonLoggerType.Location = new System.Drawing.Point(0, 0);
			this.VistaButtonLoggerType.Name = "VistaButtonLoggerType";
			this.VistaButtonLoggerType.OptionalButtonText = null;
			this.VistaButtonLoggerType.OptionalTextAlign = System.Drawing.ContentAlignment.BottomRight;
			this.VistaButtonLoggerType.OptionalTextColor = System.Drawing.Color.DarkGray;
			this.VistaButtonLoggerType.OptionalTextFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
			this.VistaButtonLoggerType.Size = new System.Drawing.Size(315, 29);
			this.VistaButtonLoggerType.SyncButtonForeColor = true;
			this.VistaButtonLoggerType.TabIndex = 33;
			// 
			// VistaButtonTXD
			// 
			this.VistaButtonTXD.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.VistaButtonTXD.BackColor = System.Drawing.Color.Transparent;
			this.VistaButtonTXD.BaseColor = System.Drawing.Color.DimGray;
			this.VistaButtonTXD.ButtonText = "TXD";
			this.VistaButtonTXD.ButtonTextDown = "TXD";
			this.VistaButtonTXD.CornerRadius = 0;
			this.VistaButtonTXD.Dock = System.Windows.Forms.DockStyle.Right;
			this.VistaButtonTXD.FollowThemeColorTone = true;
			this.VistaButtonTXD.Font = new System.Drawing.Font("Tahoma", 9F);
			this.VistaButtonTXD.FontDisabled = new System.Drawing.Font("Tahoma", 9F);
			this.VistaButtonTXD.FontEnabled = new System.Drawing.Font("Tahoma", 9F);
			this.VistaButtonTXD.ForeColor = System.Drawing.Color.Lime;
			this.VistaButtonTXD.ForeColorDisabled = System.Drawing.Color.Lime;
			this.VistaButtonTXD.ForeColorDown = System.Drawing.Color.White;
			this.VistaButtonTXD.ForeColorDownDisabled = System.Drawing.Color.DarkGray;
			this.VistaButtonTXD.GlowColor = System.Drawing.Color.FromArgb(((int)(((byte)(200)))), ((int)(((byte)(200)))), ((int)(((byte)(200)))));
			this.VistaButtonTXD.HintText = "";
			this.VistaButtonTXD.Location = new System.Drawing.Point(315, 0);
			this.VistaButtonTXD.Name = "VistaButtonTXD";
			this.VistaButtonTXD.OptionalButtonText = null;
			this.VistaButtonTXD.OptionalTextAlign = System.Drawing.ContentAlignment.BottomRight;
			this.VistaButtonTXD.OptionalTextColor = System.Drawing.Color.DarkGray;
			this.VistaButtonTXD.OptionalTextFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
			this.VistaButtonTXD.Size = new System.Drawing.Size(58, 29);
			this.VistaButtonTXD.SyncButtonForeColor = true;
			this.VistaButtonTXD.TabIndex = 41;
			// 
			// VistaButtonRXD
			// 
			this.VistaButtonRXD.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.VistaButtonRXD.BackColor = System.Drawing.Color.Transparent;
			this.VistaButtonRXD.BaseColor = System.Drawing.Color.DimGray;
			this.VistaButtonRXD.ButtonText = "RXD";
			this.VistaButtonRXD.ButtonTextDown = "RXD";
			this.VistaButtonRXD.CornerRadius = 0;
			this.VistaButtonRXD.Dock = System.Windows.Forms.DockStyle.Right;
			this.VistaButtonRXD.FollowThemeColorTone = true;
			this.VistaButtonRXD.Font = new System.Drawing.Font("Tahoma", 9F);
			this.VistaButtonRXD.FontDisabled = new System.Drawing.Font("Tahoma", 9F);
			this.VistaButtonRXD.FontEnabled = new System.Drawing.Font("Tahoma", 9F);
			this.VistaButtonRXD.ForeColor = System.Drawing.Color.Lime;
			this.VistaButtonRXD.ForeColorDisabled = System.Drawing.Color.Lime;
			this.VistaButtonRXD.ForeColorDown = System.Drawing.Color.White;
			this.VistaButtonRXD.ForeColorDownDisabled = System.Drawing.Color.DarkGray;
			this.VistaButtonRXD.GlowColor = System.Drawing.Color.FromArgb(((int)(((byte)(200)))), ((int)(((byte)(200)))), ((int)(((byte)(200)))));
			this.VistaButtonRXD.HintText = "";
			this.VistaButtonRXD.Location = new System.Drawing.Point(373, 0);
			this.VistaButtonRXD.Name = "VistaButtonRXD";
			this.VistaButtonRXD.OptionalButtonText = null;
			this.VistaButtonRXD.OptionalTextAlign = System.Drawing.ContentAlignment.BottomRight;
			this.VistaButtonRXD.OptionalTextColor = System.Drawing.Color.DarkGray;
			this.VistaButtonRXD.OptionalTextFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
			this.VistaButtonRXD.Size = new System.Drawing.Size(58, 29);
			this.VistaButtonRXD.SyncButtonForeColor = true;
			this.VistaButtonRXD.TabIndex = 40;
			// 
			// VistaButtonDTR
			// 
			this.VistaButtonDTR.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.VistaButtonDTR.BackColor = System.Drawing.Color.Transparent;
			this.VistaButtonDTR.BaseColor = System.Drawing.Color.DimGray;
			this.VistaButtonDTR.ButtonText = "DTR";
			this.VistaButtonDTR.ButtonTextDown = "DTR";
			this.VistaButtonDTR.CornerRadius = 0;
			this.VistaButtonDTR.Dock = System.Windows.Forms.DockStyle.Right;
			this.VistaButtonDTR.FollowThemeColorTone = true;
			this.VistaButtonDTR.Font = new System.Drawing.Font("Tahoma", 9F);
			this.VistaButtonDTR.FontDisabled = new System.Drawing.Font("Tahoma", 9F);
			this.VistaButtonDTR.FontEnabled = new System.Drawing.Font("Tahoma", 9F);
			this.VistaButtonDTR.ForeColor = System.Drawing.Color.Lime;
			this.VistaButtonDTR.ForeColorDisabled = System.Drawing.Color.Lime;
			this.VistaButtonDTR.ForeColorDown = System.Drawing.Color.White;
			this.VistaButtonDTR.ForeColorDownDisabled = System.Drawing.Color.DarkGray;
			this.VistaButtonDTR.GlowColor = System.Drawing.Color.FromArgb(((int)(((byte)(200)))), ((int)(((byte)(200)))), ((int)(((byte)(200)))));
			this.VistaButtonDTR.HintText = "";
			this.VistaButtonDTR.Location = new System.Drawing.Point(431, 0);
			this.VistaButtonDTR.Name = "VistaButtonDTR";
			this.VistaButtonDTR.OptionalButtonText = null;
			this.VistaButtonDTR.OptionalTextAlign = System.Drawing.ContentAlignment.BottomRight;
			this.VistaButtonDTR.OptionalTextColor = System.Drawing.Color.DarkGray;
			this.VistaButtonDTR.OptionalTextFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
			this.VistaButtonDTR.Size = new System.Drawing.Size(58, 29);
			this.VistaButtonDTR.SyncButtonForeColor = true;
			this.VistaButtonDTR.TabIndex = 39;
			// 
			// VistaButtonDSR
			// 
			this.VistaButtonDSR.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.VistaButtonDSR.BackColor = System.Drawing.Color.Transparent;
			this.VistaButtonDSR.BaseColor = System.Drawing.Color.DimGray;
			this.VistaButtonDSR.ButtonText = "DSR";
			this.VistaButtonDSR.ButtonTextDown = "DSR";
			this.VistaButtonDSR.CornerRadius = 0;
			this.VistaButtonDSR.Dock = System.Windows.Forms.DockStyle.Right;
			this.VistaButtonDSR.FollowThemeColorTone = true;
			this.VistaButtonDSR.Font = new System.Drawing.Font("Tahoma", 9F);
			this.VistaButtonDSR.FontDisabled = new System.Drawing.Font("Tahoma", 9F);
			this.VistaButtonDSR.FontEnabled = new System.Drawing.Font("Tahoma", 9F);
			this.VistaButtonDSR.ForeColor = System.Drawing.Color.Lime;
			this.VistaButtonDSR.ForeColorDisabled = System.Drawing.Color.Lime;
			this.VistaButtonDSR.ForeColorDown = System.Drawing.Color.White;
			this.VistaButtonDSR.ForeColorDownDisabled = System.Drawing.Color.DarkGray;
			this.VistaButtonDSR.GlowColor = System.Drawing.Color.FromArgb(((int)(((byte)(200)))), ((int)(((byte)(200)))), ((int)(((byte)(200)))));
			this.VistaButtonDSR.HintText = "";
			this.VistaButtonDSR.Location = new System.Drawing.Point(489, 0);
			this.VistaButtonDSR.Name = "VistaButtonDSR";
			this.VistaButtonDSR.OptionalButtonText = null;
			this.VistaButtonDSR.OptionalTextAlign = System.Drawing.ContentAlignment.BottomRight;
			this.VistaButtonDSR.OptionalTextColor = System.Drawing.Color.DarkGray;
			this.VistaButtonDSR.OptionalTextFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
			this.VistaButtonDSR.Size = new System.Drawing.Size(58, 29);
			this.VistaButtonDSR.SyncButtonForeColor = true;
			this.VistaButtonDSR.TabIndex = 38;
			// 
			// VistaButtonDCD
			// 
			this.VistaButtonDCD.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.VistaButtonDCD.BackColor = System.Drawing.Color.Transparent;
			this.VistaButtonDCD.BaseColor = System.Drawing.Color.DimGray;
			this.VistaButtonDCD.ButtonText = "DCD";
			this.VistaButtonDCD.ButtonTextDown = "DCD";
			this.VistaButtonDCD.CornerRadius = 0;
			this.VistaButtonDCD.Dock = System.Windows.Forms.DockStyle.Right;
			this.VistaButtonDCD.FollowThemeColorTone = true;
			this.VistaButtonDCD.Font = new System.Drawing.Font("Tahoma", 9F);
			this.VistaButtonDCD.FontDisabled = new System.Drawing.Font("Tahoma", 9F);
			this.VistaButtonDCD.FontEnabled = new System.Drawing.Font("Tahoma", 9F);
			this.VistaButtonDCD.ForeColor = System.Drawing.Color.Lime;
			this.VistaButtonDCD.ForeColorDisabled = System.Drawing.Color.Lime;
			this.VistaButtonDCD.ForeColorDown = System.Drawing.Color.White;
			this.VistaButtonDCD.ForeColorDownDisabled = System.Drawing.Color.DarkGray;
			this.VistaButtonDCD.GlowColor = System.Drawing.Color.FromArgb(((int)(((byte)(200)))), ((int)(((byte)(200)))), ((int)(((byte)(200)))));
			this.VistaButtonDCD.HintText = "";
			this.VistaButtonDCD.Location = new System.Drawing.Point(547, 0);
			this.VistaButtonDCD.Name = "VistaButtonDCD";
			this.VistaButtonDCD.OptionalButtonText = null;
			this.VistaButtonDCD.OptionalTextAlign = System.Drawing.ContentAlignment.BottomRight;
			this.VistaButtonDCD.OptionalTextColor = System.Drawing.Color.DarkGray;
			this.VistaButtonDCD.OptionalTextFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
			this.VistaButtonDCD.Size = new System.Drawing.Size(58, 29);
			this.VistaButtonDCD.SyncButtonForeColor = true;
			this.VistaButtonDCD.TabIndex = 37;
			// 
			// VistaButtonRTS
			// 
			this.VistaButtonRTS.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.VistaButtonRTS.BackColor = System.Drawing.Color.Transparent;
			this.VistaButtonRTS.BaseColor = System.Drawing.Color.DimGray;
			this.VistaButtonRTS.ButtonText = "RTS";
			this.VistaButtonRTS.ButtonTextDown = "RTS";
			this.VistaButtonRTS.CornerRadius = 0;
			this.VistaButtonRTS.Dock = System.Windows.Forms.DockStyle.Right;
			this.VistaButtonRTS.FollowThemeColorTone = true;
			this.VistaButtonRTS.Font = new System.Drawing.Font("Tahoma", 9F);
			this.VistaButtonRTS.FontDisabled = new System.Drawing.Font("Tahoma", 9F);
			this.VistaButtonRTS.FontEnabled = new System.Drawing.Font("Tahoma", 9F);
			this.VistaButtonRTS.ForeColor = System.Drawing.Color.Lime;
			this.VistaButtonRTS.ForeColorDisabled = System.Drawing.Color.Lime;
			this.VistaButtonRTS.ForeColorDown = System.Drawing.Color.White;
			this.VistaButtonRTS.ForeColorDownDisabled = System.Drawing.Color.DarkGray;
			this.VistaButtonRTS.GlowColor = System.Drawing.Color.FromArgb(((int)(((byte)(200)))), ((int)(((byte)(200)))), ((int)(((byte)(200)))));
			this.VistaButtonRTS.HintText = "";
			this.VistaButtonRTS.Location = new System.Drawing.Point(605, 0);
			this.VistaButtonRTS.Name = "VistaButtonRTS";
			this.VistaButtonRTS.OptionalButtonText = null;
			this.VistaButtonRTS.OptionalTextAlign = System.Drawing.ContentAlignment.BottomRight;
			this.VistaButtonRTS.OptionalTextColor = System.Drawing.Color.DarkGray;
			this.VistaButtonRTS.OptionalTextFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
			this.VistaButtonRTS.Size = new System.Drawing.Size(58, 29);
			this.VistaButtonRTS.SyncButtonForeColor = true;
			this.VistaButtonRTS.TabIndex = 36;
			// 
			// VistaButtonCTS
			// 
			this.VistaButtonCTS.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.VistaButtonCTS.BackColor = System.Drawing.Color.Transparent;
			this.VistaButtonCTS.BaseColor = System.Drawing.Color.DimGray;
			this.VistaButtonCTS.ButtonText = "CTS";
			this.VistaButtonCTS.ButtonTextDown = "CTS";
			this.VistaButtonCTS.CornerRadius = 0;
			this.VistaButtonCTS.Dock = System.Windows.Forms.DockStyle.Right;
			this.VistaButtonCTS.FollowThemeColorTone = true;
			this.VistaButtonCTS.Font = new System.Drawing.Font("Tahoma", 9F);
			this.VistaButtonCTS.FontDisabled = new System.Drawing.Font("Tahoma", 9F);
			this.VistaButtonCTS.FontEnabled = new System.Drawing.Font("Tahoma", 9F);
			this.VistaButtonCTS.ForeColor = System.Drawing.Color.Lime;
			this.VistaButtonCTS.ForeColorDisabled = System.Drawing.Color.Lime;
			this.VistaButtonCTS.ForeColorDown = System.Drawing.Color.White;
			this.VistaButtonCTS.ForeColorDownDisabled = System.Drawing.Color.DarkGray;
			this.VistaButtonCTS.GlowColor = System.Drawing.Color.FromArgb(((int)(((byte)(200)))), ((int)(((byte)(200)))), ((int)(((byte)(200)))));
			this.VistaButtonCTS.HintText = "";
			this.VistaButtonCTS.Location = new System.Drawing.Point(663, 0);
			this.VistaButtonCTS.Name = "VistaButtonCTS";
			this.VistaButtonCTS.OptionalButtonText = null;
			this.VistaButtonCTS.OptionalTextAlign = System.Drawing.ContentAlignment.BottomRight;
			this.VistaButtonCTS.OptionalTextColor = System.Drawing.Color.DarkGray;
			this.VistaButtonCTS.OptionalTextFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
			this.VistaButtonCTS.Size = new System.Drawing.Size(58, 29);
			this.VistaButtonCTS.SyncButtonForeColor = true;
			this.VistaButtonCTS.TabIndex = 35;
			// 
			// VistaButtonClearTerminal
			// 
			this.VistaButtonClearTerminal.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.VistaButtonClearTerminal.BackColor = System.Drawing.Color.Transparent;
			this.VistaButtonClearTerminal.BaseColor = System.Drawing.Color.DimGray;
			this.VistaButtonClearTerminal.ButtonText = "";
			this.VistaButtonClearTerminal.ButtonTextDown = "";
			this.VistaButtonClearTerminal.CornerRadius = 0;
			this.VistaButtonClearTerminal.Dock = System.Windows.Forms.DockStyle.Right;
			this.VistaButtonClearTerminal.Enabled = false;
			this.VistaButtonClearTerminal.FollowThemeColorTone = true;
			this.VistaButtonClearTerminal.Font = new System.Drawing.Font("Tahoma", 9F);
			this.VistaButtonClearTerminal.FontDisabled = new System.Drawing.Font("Tahoma", 9F);
			this.VistaButtonClearTerminal.FontEnabled = new System.Drawing.Font("Tahoma", 9F);
			this.VistaButtonClearTerminal.ForeColorDisabled = System.Drawing.Color.DarkGray;
			this.VistaButtonClearTerminal.ForeColorDown = System.Drawing.Color.White;
			this.VistaButtonClearTerminal.ForeColorDownDisabled = System.Drawing.Color.DarkGray;
			this.VistaButtonClearTerminal.GlowColor = System.Drawing.Color.FromArgb(((int)(((byte)(200)))), ((int)(((byte)(200)))), ((int)(((byte)(200)))));
			this.VistaButtonClearTerminal.HintText = "";
			this.VistaButtonClearTerminal.Location = new System.Drawing.Point(721, 0);
			this.VistaButtonClearTerminal.Name = "VistaButtonClearTerminal";
			this.VistaButtonClearTerminal.OptionalButtonText = null;
			this.VistaButtonClearTerminal.OptionalTextAlign = System.Drawing.ContentAlignment.BottomRight;
			this.VistaButtonClearTerminal.OptionalTextColor = System.Drawing.Color.DarkGray;
			this.VistaButtonClearTerminal.OptionalTextFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
			this.VistaButtonClearTerminal.Size = new System.Drawing.Size(31, 29);
			this.VistaButtonClearTerminal.SyncButtonForeColor = true;
			this.VistaButtonClearTerminal.TabIndex = 34;
			this.VistaButtonClearTerminal.Click += new System.EventHandler(this.VistaButtonClearTerminal_Click);
			// 
			// PanelTerminal
			// 
			this.PanelTerminal.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.PanelTerminal.Controls.Add(this.LabelMessage);
			this.PanelTerminal.Controls.Add(this.TerminalCtrl);
			this.PanelTerminal.Dock = System.Windows.Forms.DockStyle.Fill;
			this.PanelTerminal.Location = new System.Drawing.Point(0, 32);
			this.PanelTerminal.Name = "PanelTerminal";
			this.PanelTerminal.Padding = new System.Windows.Forms.Padding(3);
			this.PanelTerminal.Size = new System.Drawing.Size(752, 442);
			this.PanelTerminal.TabIndex = 105;
			// 
			// LabelMessage
			// 
			this.LabelMessage.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.LabelMessage.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.LabelMessage.ForeColor = System.Drawing.Color.Red;
			this.LabelMessage.Location = new System.Drawing.Point(12, 15);
			this.LabelMessage.Name = "LabelMessage";
			this.LabelMessage.Size = new System.Drawing.Size(292, 36);
			this.LabelMessage.TabIndex = 2;
			this.LabelMessage.Text = "Message";
			this.LabelMessage.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.LabelMessage.Visible = false;
			// 
			// TerminalCtrl
			// 
			this.TerminalCtrl.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.TerminalCtrl.BackColor = System.Drawing.Color.DarkGreen;
			this.TerminalCtrl.CTS = this.VistaButtonCTS;
			this.TerminalCtrl.DCD = this.VistaButtonDCD;
			this.TerminalCtrl.Delimiter1 = '\n';
			this.TerminalCtrl.Delimiter2 = '\r';
			this.TerminalCtrl.DiscardNullCharWhenRecordingTypeIsNotBYTE = false;
			this.TerminalCtrl.Dock = System.Windows.Forms.DockStyle.Fill;
			this.TerminalCtrl.DSR = this.VistaButtonDSR;
			this.TerminalCtrl.DTR = this.VistaButtonDTR;
			this.TerminalCtrl.DTRstatus = false;
			this.TerminalCtrl.Font = new System.Drawing.Font("Courier New", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.TerminalCtrl.ForeColor = System.Drawing.Color.Yellow;
			this.TerminalCtrl.Handshake = System.IO.Ports.Handshake.None;
			this.TerminalCtrl.IpAddress = "127.0.0.1";
			this.TerminalCtrl.Location = new System.Drawing.Point(3, 3);
			this.TerminalCtrl.ModemInitString = "ATE1V1";
			this.TerminalCtrl.Name = "TerminalCtrl";
			this.TerminalCtrl.RTS = this.VistaButtonRTS;
			this.TerminalCtrl.RXD = this.VistaButtonRXD;
			this.TerminalCtrl.SendOutCharWait = 50;
			this.TerminalCtrl.Size = new System.Drawing.Size(742, 432);
			this.TerminalCtrl.SocketBreakUpCount = 20;
			this.TerminalCtrl.SocketPollWaitTime = 5;
			this.TerminalCtrl.StatusOffColor = System.Drawing.Color.Lime;
			this.TerminalCtrl.TabIndex = 1;
			this.TerminalCtrl.TerminalActive = true;
			this.TerminalCtrl.TerminalReceiveData = false;
			this.TerminalCtrl.TXD = this.VistaButtonTXD;
			this.TerminalCtrl.UseDelimiter = false;
			this.TerminalCtrl.OnSocketClientConnected += new System.EventHandler(this.TerminalCtrl_OnSocketClientConnected);
			this.TerminalCtrl.OnSocketClientDisconnected += new System.EventHandler(this.TerminalCtrl_OnSocketClientDisconnected);
			// 
			// BackgroundWorkerCtrl
			// 
			this.BackgroundWorkerCtrl.WorkerReportsProgress = true;
			this.BackgroundWorkerCtrl.WorkerSupportsCancellation = true;
			this.BackgroundWorkerCtrl.DoWork += new System.ComponentModel.DoWorkEventHandler(this.BackgroundWorkerCtrl_DoWork);
			this.BackgroundWorkerCtrl.ProgressChanged += new System.ComponentModel.ProgressChangedEventHandler(this.BackgroundWorkerCtrl_ProgressChanged);
			this.BackgroundWorkerCtrl.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.BackgroundWorkerCtrl_RunWorkerCompleted);
			// 
			// TimerTimeOut
			// 
			this.TimerTimeOut.Interval = 1000;
			this.TimerTimeOut.Tick += new System.EventHandler(this.TimerTimeOut_Tick);
			// 
			// TerminalDevice0010
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 14F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.PanelTerminal);
			this.Controls.Add(this.PanelTerminalSignal);
			this.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.Name = "TerminalDevice0010";
			this.Size = new System.Drawing.Size(752, 474);
			this.Load += new System.EventHandler(this.TerminalDeviceBase0010_Load);
			this.PanelTerminalSignal.ResumeLayout(false);
			this.PanelTerminal.ResumeLayout(false);
			this.ResumeLayout(false);

        }

        #endregion
        //----------------------
        protected Panel PanelTerminalSignal;
        /// <summary>
        /// The designer links this terminal to the seven signal buttons and subscribes to its
        /// socket events. Its ConnectType, OperateType and PortStatus drive teardown and the
        /// timeout.
        /// </summary>
        protected ClassLibraryBase.TerminalControl TerminalCtrl;
        protected Panel PanelTerminal;
        /// <summary>
        /// Reports progress and supports cancellation. Its three handlers are wired in
        /// InitializeComponent.
        /// </summary>
        private System.ComponentModel.BackgroundWorker BackgroundWorkerCtrl;
        protected ClassLibraryBase.VistaButton VistaButtonClearTerminal;
        protected ClassLibraryBase.VistaButton VistaButtonLoggerType;
		protected ClassLibraryBase.VistaButton VistaButtonTXD;
		protected ClassLibraryBase.VistaButton VistaButtonRXD;
		protected ClassLibraryBase.VistaButton VistaButtonDTR;
		protected ClassLibraryBase.VistaButton VistaButtonDSR;
		protected ClassLibraryBase.VistaButton VistaButtonDCD;
		protected ClassLibraryBase.VistaButton VistaButtonRTS;
		protected ClassLibraryBase.VistaButton VistaButtonCTS;
		private System.Windows.Forms.Timer TimerTimeOut;
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Red overlay inside PanelTerminal for Message reports, hidden until MessageVisible lets
        /// text through.
        /// </summary>
        private Label LabelMessage;
    }
}

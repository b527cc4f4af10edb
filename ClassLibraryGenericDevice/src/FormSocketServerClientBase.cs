/*
 * A WinForms window that drives one TerminalControl either as a TCP listener or as a client
 * connecting to the address and port typed in, with two BackgroundWorker message queues on top.
 * Buttons and the public StartListen, StopListen and SendMessageToServer calls act on the
 * terminal, and its events then update buttons, title and the PortOPtype mode field, which the
 * port opened, closed and failed handlers read to decide whether to touch the client controls.
 * Outgoing messages are added to ClientControlInfo and handled by a job object on the client
 * worker thread, which reports each step back as a ProgressPercentage command that the form
 * carries out on the UI thread. Received server messages come back the same way as progress
 * strings and are logged, passed to ProcessXml and raised as OnServerReceiveMessage. Closing is
 * refused while either worker is busy, after that worker is asked to cancel and the client wait
 * handles are set.
 */
using System;
using System.Windows.Forms;
using System.Threading;
using System.IO.Ports;
using System.ComponentModel;
using ClassLibraryBase;

namespace ClassLibraryGenericDevice
{
    /// <summary>
    /// Form for SocketServer / SocketClient, Can control by Thread Message port(s)
    /// </summary>
    public class FormSocketServerClientBase : FormBaseStyle
    {
        /// <summary>
        /// Designer container; Dispose releases it only when it is not null.
        /// </summary>
        private IContainer components = null;

        /* Socket Port Operating Type */
        private SocketOperateType PortOPtype;

        private GroupBox GroupBoxServerInfo;
        private ComboBox ComboBoxIPaddr;
        /// <summary>
        /// Its Checked value decides ServerControlInfo.QueueEnabled and which tab is shown;
        /// SendMessageToServer and StartListen set it in code.
        /// </summary>
        protected CheckBox CheckBoxMessageQueue;
        private Panel PanelSystem;
        /// <summary>
        /// The one connection object of the form; both queue info objects get this same instance in
        /// Load.
        /// </summary>
        private TerminalControl TerminalCtrl;
        private Panel PanelBottom;
        private VistaButton VistaButtonConnect;
        private VistaButton VistaButtonListen;
        private VistaButton VistaButtonBmsg;
        protected VistaButton VistaButtonTx;
        protected VistaButton VistaButtonRx;
        private VistaButton VistaButtonHost;
        private VistaButton VistaButtonRemote;
        private BackgroundWorker BackgroundWorkerClientMessageQueue;
        private Splitter SplitterH;
        protected TabControl TabControlSystem;
        private TabPage TabPageMessageQueue;
        private ListBox ListBoxOut;
        private ListBox ListBoxIn;
        private BackgroundWorker BackgroundWorkerServerMessageQueue;
        private GroupBox GroupBoxMessageSent;
        private GroupBox GroupBoxReceivedMessage;
        private CheckBox CheckBoxDisplayMessageOut;
        private CheckBox CheckBoxDisplayMessageIn;
        protected GroupBox GroupBoxMessageQueueSetting;
        /// <summary>
        /// The designer limits this to 0..65535, so assigning a port outside that range from code
        /// throws instead of being clamped.
        /// </summary>
        private NumericUpDown NumericUpDownIpPort;
        protected VistaButton VistaButtonClearTerminal;
        protected TabPage TabPageTerminal;

        #region - Client Server Definition -
        /// <summary>
        /// State shared between the UI thread and the client worker: the queue of SocketMessageSet
        /// items, plus ClientConnectDone, which the form sets after every opened, closed or failed
        /// event, and ClientSetTextDone, which it sets once ClientQueue_SetUp has filled the target
        /// controls.
        /// </summary>
        private ThreadSocketClientQueueJobInfo ClientControlInfo = new ThreadSocketClientQueueJobInfo();
        /// <summary>
        /// State for the server worker; the form keeps its QueueEnabled in step with
        /// CheckBoxMessageQueue and gives it the terminal in Load.
        /// </summary>
        private ThreadSocketServerQueueJobInfo ServerControlInfo = new ThreadSocketServerQueueJobInfo();
        #endregion - Client Server Definition -

        #region - WM_MESSAGE COMMAND OPERATE -
        /// <summary>
        /// Windows Color Tone Changed operator
        /// </summary>
        protected override void OnWindowsColorToneChagned()
        {
            // The base handler runs first, then this form is passed to NativeDllImport.SyncColor.
            base.OnWindowsColorToneChagned();
            NativeDllImport.SyncColor(this);
        }
        #endregion - WM_MESSAGE COMMAND OPERATE -

        #region - Custom class initial -
        /// <summary>
        /// Form for Socket Server/Client
        /// </summary>
        public FormSocketServerClientBase()
        {
            // With no mode given, neither button is hidden and the designer title stays.
            InitializeComponent();
        }

        /// <summary>
        /// Form for Socket Server/Client
        /// </summary>
        public FormSocketServerClientBase(SocketOperateType OperateType)
        {
            // Server mode shows only Listen and client mode only Connect; any other
            // SocketOperateType value leaves both buttons and the designer title as they are.
            InitializeComponent();

            // SocketFormSetup;
            if (OperateType == SocketOperateType.SocketServer)
            {
                this.Text = "Socket Communication Module : Socket Server Mode";

                VistaButtonListen.Visible = true;
                VistaButtonConnect.Visible = false;
            }
            else if (OperateType == SocketOperateType.SocketClient)
            {
                this.Text = "Socket Communication Module : Socket Client Mode";

                VistaButtonListen.Visible = false;
                VistaButtonConnect.Visible = true;
            }
        }
        #endregion - Custom class initial -

        #region - FORM DISPLAY & UN-DISPLAY -

        private void FormSocketServerClientBase_Load(object sender, EventArgs e)
        {
            // CheckedChanged only fires on a change, so calling the handler by hand brings
            // QueueEnabled and the selected tab in line with the check box's starting state.
            CheckBoxMessageQueue_CheckedChanged(CheckBoxMessageQueue, new EventArgs());

            /* DO SocketControlInfo initial job here..............*/
            ClientControlInfo.TerminalCtrl = this.TerminalCtrl;
            // Both info objects share this form's single TerminalCtrl.
            ServerControlInfo.TerminalCtrl = this.TerminalCtrl;
            ServerControlInfo.QueueEnabled = CheckBoxMessageQueue.Checked;

            // The bottom panel gets a font one point larger than the form's, so a 9 pt form font
            // gives a 10 pt panel.
            PanelBottom.Font = new System.Drawing.Font(this.Font.Name, this.Font.Size + 1);
        }
        private void FormSocketServerClientBase_FormClosing(object sender, FormClosingEventArgs e)
        {
            // The same cancel decision is passed to the base close timer, which gets true while a
            // worker is still stopping.
            e.Cancel = IsCancelWindowClose();
            base.EnableCloseWindowTimer(e.Cancel);
        }

        /// <summary>
        /// Returns true while a worker still runs, cancelling it on the way. The client worker is
        /// checked first, so when both are busy one close attempt cancels only the client one and a
        /// later attempt reaches the server one. Setting both client wait handles lets nothing stay
        /// blocked on them; the 10 ms sleep gives the worker a moment before the close is refused.
        /// Derived forms can override this to add their own conditions.
        /// </summary>
        protected virtual bool IsCancelWindowClose()
        {
            #region - IsCancelWindowClose -
            if (BackgroundWorkerClientMessageQueue.IsBusy)
            {
                BackgroundWorkerClientMessageQueue.CancelAsync();
                this.ReleaseAllManualResetEvent();
                Thread.Sleep(10);
                return true;
            }
            if (BackgroundWorkerServerMessageQueue.IsBusy)
            {
                BackgroundWorkerServerMessageQueue.CancelAsync();
                this.ReleaseAllManualResetEvent();
                Thread.Sleep(10);
                return true;
            }
            return false;
            #endregion - IsCancelWindowClose -
        }

        #endregion - FORM DISPLAY & UN-DISPLAY -

        #region - GUI control -
        private void CheckBoxMessageQueue_CheckedChanged(object sender, EventArgs e)
        {
            // Runs on every toggle, including the ones made from code in SendMessageToServer and
            // StartListen.
            ServerControlInfo.QueueEnabled = CheckBoxMessageQueue.Checked;

            if (CheckBoxMessageQueue.Checked)
            {
                TabControlSystem.SelectedTab = TabPageMessageQueue;
            }
            else
            {
                TabControlSystem.SelectedTab = TabPageTerminal;
            }
        }
        #endregion - GUI control -

        #region - GUI utility -
        private void VistaButtonClearTerminal_Click(object sender, System.EventArgs e)
        {
            // Only the terminal and the two lists are cleared; the counters that trigger automatic
            // clearing keep counting.
            TerminalCtrl.ClearTerminal();
            ListBoxIn.Items.Clear();
            ListBoxOut.Items.Clear();
        }

        /// <summary>
        /// Wired to VistaButtonTmsg2 in the designer. After OK it queues 100 messages, "Test
        /// Message0" to "Test Message99", each with a retry count of 3, to the current target;
        /// while listening none are queued.
        /// </summary>
        private void VistaButtonTest_Click(object sender, EventArgs e)
        {
            #region - Example : Insert Message Here -
            if (MessageBox.Show("Test sending 100 message to SocketServer ?",
                                "Socket Connection Test",
                                MessageBoxButtons.OKCancel,
                                MessageBoxIcon.Exclamation) == DialogResult.OK)
            {
                // - Test Send Some Message to Server -
                for (int i = 0; i < 100; i++)
                {
                    SendMessageToServer(ComboBoxIPaddr.Text, (int)NumericUpDownIpPort.Value, "Test Message" + i.ToString(), 3);
                }
            }
            #endregion - Example : Insert Message Here -
        }

        #endregion - GUI utility -

        #region - GUI Function -
        /// <summary>
        /// Returns the value read back from the terminal after the assignment, not the argument.
        /// </summary>
        protected bool SetTerminalReceiveData(bool Enabled)
        {
            TerminalCtrl.TerminalReceiveData = Enabled;
            return TerminalCtrl.TerminalReceiveData;
        }

        /// <summary>
        /// Only clicks when Listen is not down, so calling this while already listening does not
        /// turn listening off.
        /// </summary>
        protected void StartListen()
        {
            if (!VistaButtonListen.Down)
            { VistaButtonListen_Click(VistaButtonListen, new EventArgs()); }
        }
        #endregion - GUI Function -

        #region - GUI control SocketServer Operate -
        /// <summary>
        /// Toggle: when down it stops listening, otherwise it listens on the numeric port only, and
        /// the address box plays no part. Both buttons stay disabled until the terminal raises its
        /// listening or stop event, and those handlers set Down and Enabled again.
        /// </summary>
        private void VistaButtonListen_Click(object sender, System.EventArgs e)
        {
            VistaButtonListen.Enabled = false;
            VistaButtonConnect.Enabled = false;
            if (VistaButtonListen.Down)
            {
                TerminalCtrl.StopListen();
            }
            else
            {
                TerminalCtrl.Listen((int)NumericUpDownIpPort.Value);
            }
        }

        private void TerminalCtrl_SocketServerListening(object sender, System.EventArgs e)
        {
            // After a remote client leaves, the terminal listens again from its socket thread:
            // the handler then runs on the form's thread (a disposed form is left alone).
            if (InvokeRequired) { if (IsHandleCreated) BeginInvoke(new EventHandler(TerminalCtrl_SocketServerListening), sender, e); return; }
            // In SocketServer mode SendMessageToServer queues nothing and the comm port handlers
            // leave the client controls alone.
            TitleMessage = RemoteMsgCode.SocketServerListening.ToString();
            PortOPtype = SocketOperateType.SocketServer;

            VistaButtonListen.Enabled = true;
            VistaButtonListen.ButtonText = "Listening";
            VistaButtonListen.Down = true;

            // The target cannot be edited while listening; Connect also stays disabled until
            // listening stops.
            ComboBoxIPaddr.Enabled = false;
            NumericUpDownIpPort.Enabled = false;

            // Listening can be raised again after each remote client leaves, so the worker is
            // started only if it is not already running and QueueEnabled is refreshed each time.
            ServerControlInfo.QueueEnabled = CheckBoxMessageQueue.Checked;
            if (!BackgroundWorkerServerMessageQueue.IsBusy)
            {
                BackgroundWorkerServerMessageQueue.RunWorkerAsync();
            }
        }

        private void TerminalCtrl_SocketServerStopListen(object sender, System.EventArgs e)
        {
            // After a remote client leaves, the terminal listens again from its socket thread:
            // the handler then runs on the form's thread (a disposed form is left alone).
            if (InvokeRequired) { if (IsHandleCreated) BeginInvoke(new EventHandler(TerminalCtrl_SocketServerStopListen), sender, e); return; }
            // CancelAsync only requests the stop; the worker ends on its own, after these UI
            // changes.
            if (BackgroundWorkerServerMessageQueue.IsBusy)
            {
                BackgroundWorkerServerMessageQueue.CancelAsync();
            }
            TitleMessage = RemoteMsgCode.SocketServerStopListen.ToString();

            VistaButtonListen.Enabled = true;
            VistaButtonListen.ButtonText = "Listen";
            VistaButtonListen.Down = false;

            ComboBoxIPaddr.Enabled = true;
            NumericUpDownIpPort.Enabled = true;
            VistaButtonConnect.Enabled = true;

            // Returns to None so the comm port handlers and SendMessageToServer act as outside
            // server mode.
            PortOPtype = SocketOperateType.None;
        }

        // The terminal raises the two client events on a socket thread, so the button text goes
        // through VisualComponentProc, as TitleMessage does.
        private void TerminalCtrl_SocketClientConnected(object sender, System.EventArgs e)
        {
            // While a remote client is attached the Listen button reads "Connected", and it goes
            // back to "Listening" when that client leaves.
            TitleMessage = "RemoteClientConnected";
            VisualComponentProc.SetVistaButtonText(VistaButtonListen, "Connected");
        }

        private void TerminalCtrl_SocketClientDisconnected(object sender, System.EventArgs e)
        {
            TitleMessage = "RemoteClientClosed";
            VisualComponentProc.SetVistaButtonText(VistaButtonListen, "Listening");
        }
        #endregion - GUI control SocketServer Operate -

        #region - GUI control SocketClient Operate -
        private void VistaButtonConnect_Click(object sender, System.EventArgs e)
        {
            // The mode is set before any port call so the opened, closed or failed event that
            // follows updates the client controls. When Connect is down the port is closed;
            // otherwise the target is copied from the address box and port control and opened.
            PortOPtype = SocketOperateType.SocketClient;

            VistaButtonListen.Enabled = false;
            VistaButtonConnect.Enabled = false;
            if (VistaButtonConnect.Down)
            {
                TerminalCtrl.ClosePort();
            }
            else
            {
                TerminalCtrl.IpAddress = ComboBoxIPaddr.Text;
                TerminalCtrl.IpPort = (int)NumericUpDownIpPort.Value;
                TerminalCtrl.OpenPort(true);
            }
        }

        private void TerminalCtrl_CommPortOpened(object sender, System.EventArgs e)
        {
            // Only in client mode does this write to the terminal, put the Connect button in its
            // connected state and lock the target fields.
            if (PortOPtype == SocketOperateType.SocketClient)
            {
                TitleMessage = RemoteMsgCode.ConnectionDone.ToString();

                TerminalCtrl.SendToTerminal("Connected" + CtrlString.CRLF);

                VisualComponentProc.SetVistaButtonParam(VistaButtonConnect, true, true, "Connected");
                VisualComponentProc.SetCtrlEnabled(ComboBoxIPaddr, false);
                VisualComponentProc.SetCtrlEnabled(NumericUpDownIpPort, false);
            }
            // Set in every mode, so anything waiting on ClientConnectDone is released whatever
            // caused the port to open.
            ClientControlInfo.ClientConnectDone.Set();
        }

        private void TerminalCtrl_CommPortClosed(object sender, System.EventArgs e)
        {
            // Undoes the connected state and returns the mode to None; outside client mode only
            // the wait handle is set.
            if (PortOPtype == SocketOperateType.SocketClient)
            {
                TitleMessage = RemoteMsgCode.ConnectionStop.ToString();

                TerminalCtrl.SendToTerminal("Disconnected" + CtrlString.CRLF);

                VisualComponentProc.SetVistaButtonParam(VistaButtonConnect, true, false, "Connect");
                VisualComponentProc.SetCtrlEnabled(VistaButtonListen, true);
                VisualComponentProc.SetCtrlEnabled(ComboBoxIPaddr, true);
                VisualComponentProc.SetCtrlEnabled(NumericUpDownIpPort, true);

                PortOPtype = SocketOperateType.None;
            }
            // Set on close as well, so a wait ends on every outcome, not only on success.
            ClientControlInfo.ClientConnectDone.Set();
        }

        private void TerminalCtrl_CommPortFailed(object sender, System.EventArgs e)
        {
            // Same restore as a normal close but with a "Connect Failed" terminal line, so the
            // next queue step or click starts from None.
            if (PortOPtype == SocketOperateType.SocketClient)
            {
                TitleMessage = RemoteMsgCode.ConnectionStop.ToString();

                TerminalCtrl.SendToTerminal("Connect Failed" + CtrlString.CRLF);

                VisualComponentProc.SetVistaButtonParam(VistaButtonConnect, true, false, "Connect");
                VisualComponentProc.SetCtrlEnabled(VistaButtonListen, true);
                VisualComponentProc.SetCtrlEnabled(ComboBoxIPaddr, true);
                VisualComponentProc.SetCtrlEnabled(NumericUpDownIpPort, true);

                PortOPtype = SocketOperateType.None;
            }
            ClientControlInfo.ClientConnectDone.Set();
        }
        #endregion - GUI control SocketClient Operate -

        #region - SocketClient - MessageQueue -
        /// <summary>
        /// Raised on the UI thread once per finished queue item: true when it was sent, false when
        /// it failed and was removed.
        /// </summary>
        public event EventHandler<SocketMessageEventArgs> OnClientSendMessage;

        /// <summary>
        /// Socket Client Setup remote IP and Port
        /// </summary>
        /// <param name="IpAddr">set remote IpAddr</param>
        /// <param name="IpPort">set remote IpPort</param>
        public void SetUpSocketClient(string IpAddr, int IpPort)
        {
            // Ignored while either worker runs, so this method never changes the target under a
            // running queue.
            if (BackgroundWorkerClientMessageQueue.IsBusy) return;
            if (BackgroundWorkerServerMessageQueue.IsBusy) return;

            ComboBoxIPaddr.Text = IpAddr;
            NumericUpDownIpPort.Value = IpPort;
        }

        /// <summary>
        /// Send message to remote Socket
        /// </summary>
        /// <param name="IpAddr">set remote IpAddr</param>
        /// <param name="IpPort">set remote IpPort</param>
        /// <param name="Msg">send string data</param>
        /// <param name="Retry">Retry count</param>
        /// <returns></returns>
        public bool SendMessageToServer(string IpAddr, int IpPort, string Msg, int Retry)
        {
            // Messages are queued only when the form is not listening (SocketServer). The return
            // value is always true, even when nothing is queued.
            if (PortOPtype != SocketOperateType.SocketServer)
            {
                // Checking the box raises CheckedChanged, which shows the MessageQueue tab and
                // sets the server QueueEnabled. The worker is started only when idle; if it is
                // running the new item just joins the queue.
                CheckBoxMessageQueue.Checked = true;
                ClientControlInfo.AddQueue(new SocketMessageSet(IpAddr, IpPort, Msg, Retry));
                if (!BackgroundWorkerClientMessageQueue.IsBusy)
                {
                    BackgroundWorkerClientMessageQueue.RunWorkerAsync();
                };
            }
            return true;
        }

        /// <summary>
        /// Release ThreadSocketClientQueueJobInfo.ClientConnectDone WaitHandle
        /// </summary>
        private void ReleaseAllManualResetEvent()
        {
            // Both handles are set, so any wait on either ends; IsCancelWindowClose uses this
            // while stopping a worker.
            ClientControlInfo.ClientConnectDone.Set();
            ClientControlInfo.ClientSetTextDone.Set();
        }

        /// <summary>
        /// ExecAddToListBoxOut 
        /// </summary>
        /// <param name="Data"></param>
        int CountMessageOutToClear = 0;
        /// <summary>
        /// Newest lines go on top, and once the list passes 100 items the last (oldest) is removed,
        /// so at 101 items index 100 goes. The counter counts every call even when display is off;
        /// on the 101st call it passes 100, the terminal is cleared and the count restarts, so the
        /// terminal is cleared once per 101 outgoing messages.
        /// </summary>
        private void ExecAddToListBoxOut(string Data)
        {
            CountMessageOutToClear++;
            if (CheckBoxDisplayMessageOut.Checked)
                ListBoxOut.Items.Insert(0, Data);
            if (ListBoxOut.Items.Count > 100)
                ListBoxOut.Items.RemoveAt(ListBoxOut.Items.Count - 1);
            if (CountMessageOutToClear > 100)
            { TerminalCtrl.ClearTerminal(); CountMessageOutToClear = 0; }
        }

        #endregion - SocketClient - MessageQueue -

        #region - BackgroundWorkerClientMessageQueue : ProgressChanged -
        /// <summary>
        /// BackgroundWorkerClientMessageQueue : ProgressChanged
        /// Progress COMMAND (defined by SocketClientQueueJobStepType)
        /// (object sender, ProgressChangedEventArgs e)
        /// </summary>
        private void BackgroundWorkerClientMessageQueue_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            // ProgressPercentage carries a SocketClientQueueJobStepType command rather than a
            // percentage, and UserState holds the SocketMessageSet for SetUp, Done and Failed.
            // These cases run on the UI thread, so the worker reaches the controls only through
            // here; unlisted values are ignored.
            switch (e.ProgressPercentage)
            {
                #region - UI control -
                case (int)SocketClientQueueJobStepType.ClientQueue_SetUp:
                    // The target is written into the controls, and ClientSetTextDone is set only
                    // after both are filled so that ClientQueue_Open reads the new values; a port
                    // outside 0..65535 throws here before the handle is set.
                    ComboBoxIPaddr.Text = (e.UserState as SocketMessageSet).IpAddr;
                    NumericUpDownIpPort.Value = (e.UserState as SocketMessageSet).IpPort;
                    ClientControlInfo.ClientSetTextDone.Set();
                    break;
                #endregion - UI control -

                #region - Add To ListBox -
                case (int)SocketClientQueueJobStepType.ClientQueue_Done:
                    // The line is stamped with the current time in AccessoryLibrary's format, so a
                    // message "abc" shows as "<time>abc".
                    this.ExecAddToListBoxOut("<" + DateTime.Now.ToString(AccessoryLibrary.FormatDateHourMinuteSecond, AccessoryLibrary.CultureInfoCtrl) + ">" + (e.UserState as SocketMessageSet).Msg);
                    if (OnClientSendMessage != null)
                    {
                        OnClientSendMessage(this, new SocketMessageEventArgs(new SocketMessageStatus((e.UserState as SocketMessageSet).Msg, true)));
                    }
                    break;
                #endregion - Add To ListBox -

                #region -Add to ListBoxOut (Retry Failed)-
                case (int)SocketClientQueueJobStepType.ClientQueue_Failed:
                    // Same stamp as Done with "[Failed/Removed]>" before the text.
                    this.ExecAddToListBoxOut("<" + DateTime.Now.ToString(AccessoryLibrary.FormatDateHourMinuteSecond, AccessoryLibrary.CultureInfoCtrl) + ">[Failed/Removed]>" + (e.UserState as SocketMessageSet).Msg);
                    if (OnClientSendMessage != null)
                    {
                        OnClientSendMessage(this, new SocketMessageEventArgs(new SocketMessageStatus((e.UserState as SocketMessageSet).Msg, false)));
                    }
                    break;
                #endregion -Add to ListBoxOut (Retry Failed)-

                #region - Open Port -
                // The port is opened from the combo box and numeric control, so this relies on
                // ClientQueue_SetUp having filled them first. Any port already open is closed
                // before reopening with the new target.
                case (int)SocketClientQueueJobStepType.ClientQueue_Open:
                    // Both buttons are disabled until a port handler restores them.
                    VistaButtonListen.Enabled = false;
                    VistaButtonConnect.Enabled = false;

                    if (TerminalCtrl.PortStatus)
                    {
                        TerminalCtrl.ClosePort();
                    }
                    // PortOPtype must be SocketClient before OpenPort. The opened, closed and
                    // failed handlers only update the client UI in that mode.
                    PortOPtype = SocketOperateType.SocketClient;
                    TerminalCtrl.IpAddress = ComboBoxIPaddr.Text;
                    TerminalCtrl.IpPort = (int)NumericUpDownIpPort.Value;
                    TerminalCtrl.OpenPort(true);
                    break;
                #endregion - Open Port -

                #region - Close Port -
                // The closed handler restores the buttons only if the mode is still SocketClient.
                case (int)SocketClientQueueJobStepType.ClientQueue_Close:
                    VistaButtonListen.Enabled = false;
                    VistaButtonConnect.Enabled = false;

                    TerminalCtrl.ClosePort();
                    break;
                    #endregion - Close Port -
            }
        }
        #endregion - BackgroundWorkerClientMessageQueue : ProgressChanged -

        #region - BackgroundWorkerClientMessageQueue : DoWork -
        /// <summary>
        /// BackgroundWorkerClientMessageQueue : DoWork
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void BackgroundWorkerClientMessageQueue_DoWork(object sender, DoWorkEventArgs e)
        {
            // A new job object is made for each run and given this worker, the shared
            // ClientControlInfo and the DoWork arguments; it runs on the worker thread and reports
            // back through ProgressChanged.
            ThreadSocketClientQueueJobControl JobControl = new ThreadSocketClientQueueJobControl();
            JobControl.DoThreadJob(sender as BackgroundWorker, ClientControlInfo, e);
        }
        #endregion - BackgroundWorkerClientMessageQueue : DoWork -

        #region - SocketServer - MessageQueue -
        /// <summary>
        /// Set and turn on Socket SocketServer, return message from event of OnServerReceiveMessage
        /// </summary>
        /// <param name="IpPort">set Socket port</param>
        /// <param name="MessageQueueEnabled">set Message Queue enabled</param>
        public bool StartListen(int IpPort, bool MessageQueueEnabled)
        {
            // Forwards with an empty address to the full overload.
            return StartListen(string.Empty, IpPort, MessageQueueEnabled);
        }

        /// <summary>
        /// Set and turn on Socket SocketServer, return message from event of OnServerReceiveMessage
        /// </summary>
        /// <param name="IpAddr">set Ip Address</param>
        /// <param name="IpPort">set Socket port</param>
        /// <param name="MessageQueueEnabled">set Message Queue enabled</param>
        public bool StartListen(string IpAddr, int IpPort, bool MessageQueueEnabled)
        {         
            // need to set this first, or Socket Server may not execute the queue.
            CheckBoxMessageQueue.Checked = MessageQueueEnabled;
            // CheckedChanged does not fire when the value is unchanged, so QueueEnabled is also
            // set directly.
            ServerControlInfo.QueueEnabled = MessageQueueEnabled;

            // When already listening, the port is left unchanged and only the queue setting is
            // applied; true is returned in both cases.
            if (!VistaButtonListen.Down)
            {
                NumericUpDownIpPort.Value = IpPort;
                VistaButtonListen_Click(VistaButtonListen, new EventArgs());
            }
            return true;
        }

        /// <summary>
        /// Stop Socket SocketServer
        /// </summary>
        public bool StopListen()
        {
            // Toggles only when listening, so a second call does nothing; the return value is true
            // either way.
            if (VistaButtonListen.Down)
            {
                VistaButtonListen_Click(VistaButtonListen, new EventArgs());
            }
            return true;
        }

        /// <summary>
        /// Raised on the UI thread for each received string, after ProcessXml has run.
        /// </summary>
        public event EventHandler<SocketMessageEventArgs> OnServerReceiveMessage;

        /// <summary>
        /// ExecAddToListBoxIn
        /// </summary>
        /// <param name="Data"></param>
        int CountMessageInToClear = 0;
        /// <summary>
        /// Same bounds as the outgoing list: at most 100 shown lines, and the terminal is cleared
        /// once per 101 incoming messages.
        /// </summary>
        private void ExecAddToListBoxIn(string Data)
        {
            CountMessageInToClear++;
            if (CheckBoxDisplayMessageIn.Checked)
                ListBoxIn.Items.Insert(0, Data);
            if (ListBoxIn.Items.Count > 100)
                ListBoxIn.Items.RemoveAt(ListBoxIn.Items.Count - 1);
            if (CountMessageInToClear > 100)
            { TerminalCtrl.ClearTerminal(); CountMessageInToClear = 0; }
        }

        /// <summary>
        /// Process received XML message
        /// </summary>
        /// <param name="XmlMessageString"></param>
        protected virtual void ProcessXml(string XmlMessageString)
        {
        }
        #endregion - SocketServer - MessageQueue -

        #region - BackgroundWorkerServerMessageQueue : ProgressChanged -
        /// <summary>
        /// BackgroundWorkerServerMessageQueue : ProgressChanged
        /// Progress Listening Data String
        /// </summary>
        private void BackgroundWorkerServerMessageQueue_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            // The server worker reports each received message as its UserState string.
            string tmp = (string)e.UserState;

            // Add to List Box In 
            this.ExecAddToListBoxIn("<" + DateTime.Now.ToString(AccessoryLibrary.FormatDateHourMinuteSecond, AccessoryLibrary.CultureInfoCtrl) + ">" + tmp);

            // A derived form's ProcessXml sees the message before the OnServerReceiveMessage
            // subscribers do.
            this.ProcessXml(tmp);

            if (OnServerReceiveMessage != null)
            {
                OnServerReceiveMessage(this, new SocketMessageEventArgs(new SocketMessageStatus(tmp, true)));
            }
        }
        #endregion - BackgroundWorkerServerMessageQueue : ProgressChanged -

        #region - BackgroundWorkerServerMessageQueue : DoWork -
        /// <summary>
        /// BackgroundWorkerServerMessageQueue : DoWork
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void BackgroundWorkerServerMessageQueue_DoWork(object sender, DoWorkEventArgs e)
        {
            // Same pattern as the client worker: a fresh job object given the shared
            // ServerControlInfo, running on the worker thread.
            ThreadSocketServerQueueJobControl JobControl = new ThreadSocketServerQueueJobControl();
            JobControl.DoThreadJob(sender as BackgroundWorker, ServerControlInfo, e);
        }
        #endregion - BackgroundWorkerServerMessageQueue : DoWork -

        #region - InitializeComponent -
        /// <summary>
        /// The designer container is disposed only when disposing is true, then the base form
        /// releases the rest.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the layout and connects the handlers: the terminal's seven events, the Listen,
        /// Connect, clear and test buttons, the check box, Load and FormClosing. Both workers are
        /// set to report progress and to support cancellation, which the ProgressChanged command
        /// cases and the CancelAsync calls need.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormSocketServerClientBase));
            this.GroupBoxServerInfo = new System.Windows.Forms.GroupBox();
            this.NumericUpDownIpPort = new System.Windows.Forms.NumericUpDown();
            this.ComboBoxIPaddr = new System.Windows.Forms.ComboBox();
            this.CheckBoxMessageQueue = new System.Windows.Forms.CheckBox();
            this.PanelSystem = new System.Windows.Forms.Panel();
            this.TabControlSystem = new System.Windows.Forms.TabControl();
            this.TabPageTerminal = new System.Windows.Forms.TabPage();
            this.TerminalCtrl = new ClassLibraryBase.TerminalControl();
            this.VistaButtonRemote = new ClassLibraryBase.VistaButton();
            this.VistaButtonHost = new ClassLibraryBase.VistaButton();
            this.VistaButtonRx = new ClassLibraryBase.VistaButton();
            this.VistaButtonTx = new ClassLibraryBase.VistaButton();
            this.TabPageMessageQueue = new System.Windows.Forms.TabPage();
            this.SplitterH = new System.Windows.Forms.Splitter();
            this.GroupBoxMessageSent = new System.Windows.Forms.GroupBox();
            this.ListBoxOut = new System.Windows.Forms.ListBox();
            this.GroupBoxReceivedMessage = new System.Windows.Forms.GroupBox();
            this.ListBoxIn = new System.Windows.Forms.ListBox();
            this.GroupBoxMessageQueueSetting = new System.Windows.Forms.GroupBox();
            this.CheckBoxDisplayMessageOut = new System.Windows.Forms.CheckBox();
            this.CheckBoxDisplayMessageIn = new System.Windows.Forms.CheckBox();
            this.PanelBottom = new System.Windows.Forms.Panel();
            this.VistaButtonBmsg = new ClassLibraryBase.VistaButton();
            this.VistaButtonConnect = new ClassLibraryBase.VistaButton();
            this.VistaButtonListen = new ClassLibraryBase.VistaButton();
            this.VistaButtonClearTerminal = new ClassLibraryBase.VistaButton();
            this.BackgroundWorkerClientMessageQueue = new System.ComponentModel.BackgroundWorker();
            this.BackgroundWorkerServerMessageQueue = new System.ComponentModel.BackgroundWorker();
            this.PanelTop.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.TrackBarOpacity)).BeginInit();
            this.GroupBoxServerInfo.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.NumericUpDownIpPort)).BeginInit();
            this.PanelSystem.SuspendLayout();
            this.TabControlSystem.SuspendLayout();
            this.TabPageTerminal.SuspendLayout();
            this.TabPageMessageQueue.SuspendLayout();
            this.GroupBoxMessageSent.SuspendLayout();
            this.GroupBoxReceivedMessage.SuspendLayout();
            this.GroupBoxMessageQueueSetting.SuspendLayout();
            this.PanelBottom.SuspendLayout();
            this.SuspendLayout();
            // 
            // PanelTop
            // 
            this.PanelTop.Controls.Add(this.VistaButtonTx);
            this.PanelTop.Controls.Add(this.VistaButtonRx);
            this.PanelTop.Controls.Add(this.VistaButtonHost);
            this.PanelTop.Controls.Add(this.VistaButtonRemote);
            this.PanelTop.Size = new System.Drawing.Size(624, 27);
            this.PanelTop.Controls.SetChildIndex(this.VistaButtonOpacity, 0);
            this.PanelTop.Controls.SetChildIndex(this.VistaButtonTmsg2, 0);
            this.PanelTop.Controls.SetChildIndex(this.VistaButtonTmsg1, 0);
            this.PanelTop.Controls.SetChildIndex(this.VistaButtonThreadMessage, 0);
            this.PanelTop.Controls.SetChildIndex(this.VistaButtonHide, 0);
            this.PanelTop.Controls.SetChildIndex(this.VistaButtonStayOnTop, 0);
            this.PanelTop.Controls.SetChildIndex(this.VistaButtonRemote, 0);
            this.PanelTop.Controls.SetChildIndex(this.VistaButtonHost, 0);
            this.PanelTop.Controls.SetChildIndex(this.VistaButtonRx, 0);
            this.PanelTop.Controls.SetChildIndex(this.VistaButtonTx, 0);
            this.PanelTop.Controls.SetChildIndex(this.VistaButtonFormMover, 0);
            // 
            // VistaButtonFormMover
            // 
            this.VistaButtonFormMover.ButtonColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(62)))), ((int)(((byte)(118)))), ((int)(((byte)(210)))));
            this.VistaButtonFormMover.ButtonColorDisabled = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(62)))), ((int)(((byte)(118)))), ((int)(((byte)(210)))));
            this.VistaButtonFormMover.ButtonColorDown = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(62)))), ((int)(((byte)(118)))), ((int)(((byte)(210)))));
            this.VistaButtonFormMover.ForeColorDown = System.Drawing.Color.Red;
            this.VistaButtonFormMover.Size = new System.Drawing.Size(358, 27);
            // 
            // VistaButtonHide
            // 
            this.VistaButtonHide.ButtonColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(62)))), ((int)(((byte)(118)))), ((int)(((byte)(210)))));
            this.VistaButtonHide.ButtonColorDisabled = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(62)))), ((int)(((byte)(118)))), ((int)(((byte)(210)))));
            this.VistaButtonHide.ButtonColorDown = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(62)))), ((int)(((byte)(118)))), ((int)(((byte)(210)))));
            this.VistaButtonHide.ForeColorDown = System.Drawing.Color.Red;
            this.VistaButtonHide.Location = new System.Drawing.Point(507, 0);
            // 
            // VistaButtonThreadMessage
            // 
            this.VistaButtonThreadMessage.ButtonColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(62)))), ((int)(((byte)(118)))), ((int)(((byte)(210)))));
            this.VistaButtonThreadMessage.ButtonColorDisabled = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(62)))), ((int)(((byte)(118)))), ((int)(((byte)(210)))));
            this.VistaButtonThreadMessage.ButtonColorDown = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(62)))), ((int)(((byte)(118)))), ((int)(((byte)(210)))));
            this.VistaButtonThreadMessage.ForeColorDown = System.Drawing.Color.Red;
            // 
            // VistaButtonTmsg1
            // 
            this.VistaButtonTmsg1.ButtonColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(62)))), ((int)(((byte)(118)))), ((int)(((byte)(210)))));
            this.VistaButtonTmsg1.ButtonColorDisabled = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(62)))), ((int)(((byte)(118)))), ((int)(((byte)(210)))));
            this.VistaButtonTmsg1.ButtonColorDown = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(62)))), ((int)(((byte)(118)))), ((int)(((byte)(210)))));
            this.VistaButtonTmsg1.ForeColorDown = System.Drawing.Color.Red;
            this.VistaButtonTmsg1.Location = new System.Drawing.Point(582, 0);
            // 
            // VistaButtonTmsg2
            // 
            this.VistaButtonTmsg2.ButtonColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(62)))), ((int)(((byte)(118)))), ((int)(((byte)(210)))));
            this.VistaButtonTmsg2.ButtonColorDisabled = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(62)))), ((int)(((byte)(118)))), ((int)(((byte)(210)))));
            this.VistaButtonTmsg2.ButtonColorDown = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(62)))), ((int)(((byte)(118)))), ((int)(((byte)(210)))));
            this.VistaButtonTmsg2.Enabled = true;
            this.VistaButtonTmsg2.ForeColorDown = System.Drawing.Color.Red;
            this.VistaButtonTmsg2.Location = new System.Drawing.Point(596, 0);
            this.VistaButtonTmsg2.Click += new System.EventHandler(this.VistaButtonTest_Click);
            // 
            // VistaButtonOpacity
            // 
            this.VistaButtonOpacity.ButtonColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(62)))), ((int)(((byte)(118)))), ((int)(((byte)(210)))));
            this.VistaButtonOpacity.ButtonColorDisabled = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(62)))), ((int)(((byte)(118)))), ((int)(((byte)(210)))));
            this.VistaButtonOpacity.ButtonColorDown = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(62)))), ((int)(((byte)(118)))), ((int)(((byte)(210)))));
            this.VistaButtonOpacity.ForeColorDown = System.Drawing.Color.Red;
            this.VistaButtonOpacity.Location = new System.Drawing.Point(610, 0);
            // 
            // TrackBarOpacity
            // 
            this.TrackBarOpacity.Size = new System.Drawing.Size(624, 15);
            // 
            // VistaButtonStayOnTop
            // 
            this.VistaButtonStayOnTop.ButtonColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(62)))), ((int)(((byte)(118)))), ((int)(((byte)(210)))));
            this.VistaButtonStayOnTop.ButtonColorDisabled = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(62)))), ((int)(((byte)(118)))), ((int)(((byte)(210)))));
            this.VistaButtonStayOnTop.ButtonColorDown = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(62)))), ((int)(((byte)(118)))), ((int)(((byte)(210)))));
            this.VistaButtonStayOnTop.ForeColorDown = System.Drawing.Color.Red;
            this.VistaButtonStayOnTop.Location = new System.Drawing.Point(507, 0);
            // 
            // GroupBoxServerInfo
            // 
            this.GroupBoxServerInfo.Controls.Add(this.NumericUpDownIpPort);
            this.GroupBoxServerInfo.Controls.Add(this.ComboBoxIPaddr);
            this.GroupBoxServerInfo.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.GroupBoxServerInfo.Location = new System.Drawing.Point(6, 285);
            this.GroupBoxServerInfo.Name = "GroupBoxServerInfo";
            this.GroupBoxServerInfo.Size = new System.Drawing.Size(612, 54);
            this.GroupBoxServerInfo.TabIndex = 26;
            this.GroupBoxServerInfo.TabStop = false;
            this.GroupBoxServerInfo.Text = "Socket Server";
            // 
            // NumericUpDownIpPort
            // 
            this.NumericUpDownIpPort.Dock = System.Windows.Forms.DockStyle.Left;
            this.NumericUpDownIpPort.Location = new System.Drawing.Point(204, 18);
            this.NumericUpDownIpPort.Maximum = new decimal(new int[] {
            65535,
            0,
            0,
            0});
            this.NumericUpDownIpPort.Name = "NumericUpDownIpPort";
            this.NumericUpDownIpPort.Size = new System.Drawing.Size(99, 22);
            this.NumericUpDownIpPort.TabIndex = 23;
            this.NumericUpDownIpPort.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.NumericUpDownIpPort.Value = new decimal(new int[] {
            4001,
            0,
            0,
            0});
            // 
            // ComboBoxIPaddr
            // 
            this.ComboBoxIPaddr.Dock = System.Windows.Forms.DockStyle.Left;
            this.ComboBoxIPaddr.FormattingEnabled = true;
            this.ComboBoxIPaddr.Location = new System.Drawing.Point(3, 18);
            this.ComboBoxIPaddr.Name = "ComboBoxIPaddr";
            this.ComboBoxIPaddr.Size = new System.Drawing.Size(201, 22);
            this.ComboBoxIPaddr.TabIndex = 20;
            // 
            // CheckBoxMessageQueue
            // 
            this.CheckBoxMessageQueue.AutoSize = true;
            this.CheckBoxMessageQueue.Dock = System.Windows.Forms.DockStyle.Top;
            this.CheckBoxMessageQueue.Location = new System.Drawing.Point(3, 18);
            this.CheckBoxMessageQueue.Name = "CheckBoxMessageQueue";
            this.CheckBoxMessageQueue.Padding = new System.Windows.Forms.Padding(3);
            this.CheckBoxMessageQueue.Size = new System.Drawing.Size(142, 24);
            this.CheckBoxMessageQueue.TabIndex = 23;
            this.CheckBoxMessageQueue.Text = "Enabled";
            this.CheckBoxMessageQueue.UseVisualStyleBackColor = true;
            this.CheckBoxMessageQueue.CheckedChanged += new System.EventHandler(this.CheckBoxMessageQueue_CheckedChanged);
            // 
            // PanelSystem
            // 
            this.PanelSystem.Controls.Add(this.TabControlSystem);
            this.PanelSystem.Controls.Add(this.GroupBoxServerInfo);
            this.PanelSystem.Dock = System.Windows.Forms.DockStyle.Fill;
            this.PanelSystem.Location = new System.Drawing.Point(0, 27);
            this.PanelSystem.Name = "PanelSystem";
            this.PanelSystem.Padding = new System.Windows.Forms.Padding(6, 5, 6, 5);
            this.PanelSystem.Size = new System.Drawing.Size(624, 344);
            this.PanelSystem.TabIndex = 28;
            // 
            // TabControlSystem
            // 
            this.TabControlSystem.Controls.Add(this.TabPageTerminal);
            this.TabControlSystem.Controls.Add(this.TabPageMessageQueue);
            this.TabControlSystem.Dock = System.Windows.Forms.DockStyle.Fill;
            this.TabControlSystem.Location = new System.Drawing.Point(6, 5);
            this.TabControlSystem.Name = "TabControlSystem";
            this.TabControlSystem.SelectedIndex = 0;
            this.TabControlSystem.Size = new System.Drawing.Size(612, 280);
            this.TabControlSystem.TabIndex = 29;
            // 
            // TabPageTerminal
            // 
            this.TabPageTerminal.Controls.Add(this.TerminalCtrl);
            this.TabPageTerminal.Location = new System.Drawing.Point(4, 23);
            this.TabPageTerminal.Name = "TabPageTerminal";
            this.TabPageTerminal.Padding = new System.Windows.Forms.Padding(3);
            this.TabPageTerminal.Size = new System.Drawing.Size(604, 253);
            this.TabPageTerminal.TabIndex = 0;
            this.TabPageTerminal.Text = "Terminal";
            this.TabPageTerminal.UseVisualStyleBackColor = true;
            // 
            // TerminalCtrl
            // 
            this.TerminalCtrl.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.TerminalCtrl.BackColor = System.Drawing.Color.DarkGreen;
            this.TerminalCtrl.ConnectType = ClassLibraryBase.ConnectType.TCPIP;
            this.TerminalCtrl.Delimiter1 = '\n';
            this.TerminalCtrl.Delimiter2 = '\r';
            this.TerminalCtrl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.TerminalCtrl.DSR = this.VistaButtonRemote;
            this.TerminalCtrl.DTR = this.VistaButtonHost;
            this.TerminalCtrl.DTRstatus = false;
            this.TerminalCtrl.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.TerminalCtrl.ForeColor = System.Drawing.Color.Yellow;
            this.TerminalCtrl.Handshake = System.IO.Ports.Handshake.None;
            this.TerminalCtrl.IpAddress = "127.0.0.1";
            this.TerminalCtrl.Location = new System.Drawing.Point(3, 3);
            this.TerminalCtrl.ModemInitString = "ATE1V1";
            this.TerminalCtrl.Name = "TerminalCtrl";
            this.TerminalCtrl.RXD = this.VistaButtonRx;
            this.TerminalCtrl.SendOutCharWait = 50;
            this.TerminalCtrl.Size = new System.Drawing.Size(598, 247);
            this.TerminalCtrl.SocketBreakUpCount = 5;
            this.TerminalCtrl.SocketPollWaitTime = 5;
            this.TerminalCtrl.StatusColorItem = ClassLibraryBase.StatusColorItemType.ForeColor;
            this.TerminalCtrl.StatusOffColor = System.Drawing.Color.White;
            this.TerminalCtrl.TabIndex = 28;
            this.TerminalCtrl.TerminalActive = true;
            this.TerminalCtrl.TerminalReceiveData = true;
            this.TerminalCtrl.TXD = this.VistaButtonTx;
            this.TerminalCtrl.UseDelimiter = false;
            this.TerminalCtrl.OnCommPortOpened += new System.EventHandler(this.TerminalCtrl_CommPortOpened);
            this.TerminalCtrl.OnCommPortFailed += new System.EventHandler(this.TerminalCtrl_CommPortFailed);
            this.TerminalCtrl.OnCommPortClosed += new System.EventHandler(this.TerminalCtrl_CommPortClosed);
            this.TerminalCtrl.OnSocketServerListening += new System.EventHandler(this.TerminalCtrl_SocketServerListening);
            this.TerminalCtrl.OnSocketServerStopListen += new System.EventHandler(this.TerminalCtrl_SocketServerStopListen);
            this.TerminalCtrl.OnSocketClientConnected += new System.EventHandler(this.TerminalCtrl_SocketClientConnected);
            this.TerminalCtrl.OnSocketClientDisconnected += new System.EventHandler(this.TerminalCtrl_SocketClientDisconnected);
            // 
            // VistaButtonRemote
            // 
            this.VistaButtonRemote.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.VistaButtonRemote.BackColor = System.Drawing.Color.Transparent;
            this.VistaButtonRemote.BaseColor = System.Drawing.Color.DimGray;
            this.VistaButtonRemote.ButtonColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(62)))), ((int)(((byte)(118)))), ((int)(((byte)(210)))));
            this.VistaButtonRemote.ButtonColorDisabled = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(62)))), ((int)(((byte)(118)))), ((int)(((byte)(210)))));
            this.VistaButtonRemote.ButtonColorDown = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(62)))), ((int)(((byte)(118)))), ((int)(((byte)(210)))));
            this.VistaButtonRemote.ButtonText = "Remote";
            this.VistaButtonRemote.ButtonTextDown = "Remote";
            this.VistaButtonRemote.CornerRadius = 0;
            this.VistaButtonRemote.Dock = System.Windows.Forms.DockStyle.Right;
            this.VistaButtonRemote.Enabled = false;
            this.VistaButtonRemote.FollowThemeColorTone = true;
            this.VistaButtonRemote.FontDisabled = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            this.VistaButtonRemote.FontEnabled = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
            this.VistaButtonRemote.ForeColorDisabled = System.Drawing.Color.DarkGray;
            this.VistaButtonRemote.ForeColorDown = System.Drawing.Color.Red;
            this.VistaButtonRemote.ForeColorDownDisabled = System.Drawing.Color.DarkGray;
            this.VistaButtonRemote.GlowColor = System.Drawing.Color.FromArgb(((int)(((byte)(200)))), ((int)(((byte)(200)))), ((int)(((byte)(200)))));
            this.VistaButtonRemote.HintText = "";
            this.VistaButtonRemote.Location = new System.Drawing.Point(500, 0);
            this.VistaButtonRemote.Name = "VistaButtonRemote";
            this.VistaButtonRemote.OptionalButtonText = null;
            this.VistaButtonRemote.OptionalTextAlign = System.Drawing.ContentAlignment.BottomRight;
            this.VistaButtonRemote.OptionalTextColor = System.Drawing.Color.DarkGray;
            this.VistaButtonRemote.OptionalTextFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            this.VistaButtonRemote.Size = new System.Drawing.Size(82, 27);
            this.VistaButtonRemote.SyncButtonForeColor = true;
            this.VistaButtonRemote.TabIndex = 15;
            // 
            // VistaButtonHost
            // 
            this.VistaButtonHost.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.VistaButtonHost.BackColor = System.Drawing.Color.Transparent;
            this.VistaButtonHost.BaseColor = System.Drawing.Color.DimGray;
            this.VistaButtonHost.ButtonColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(62)))), ((int)(((byte)(118)))), ((int)(((byte)(210)))));
            this.VistaButtonHost.ButtonColorDisabled = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(62)))), ((int)(((byte)(118)))), ((int)(((byte)(210)))));
            this.VistaButtonHost.ButtonColorDown = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(62)))), ((int)(((byte)(118)))), ((int)(((byte)(210)))));
            this.VistaButtonHost.ButtonText = "Host";
            this.VistaButtonHost.ButtonTextDown = "Host";
            this.VistaButtonHost.CornerRadius = 0;
            this.VistaButtonHost.Dock = System.Windows.Forms.DockStyle.Right;
            this.VistaButtonHost.Enabled = false;
            this.VistaButtonHost.FollowThemeColorTone = true;
            this.VistaButtonHost.FontDisabled = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            this.VistaButtonHost.FontEnabled = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
            this.VistaButtonHost.ForeColorDisabled = System.Drawing.Color.DarkGray;
            this.VistaButtonHost.ForeColorDown = System.Drawing.Color.Red;
            this.VistaButtonHost.ForeColorDownDisabled = System.Drawing.Color.DarkGray;
            this.VistaButtonHost.GlowColor = System.Drawing.Color.FromArgb(((int)(((byte)(200)))), ((int)(((byte)(200)))), ((int)(((byte)(200)))));
            this.VistaButtonHost.HintText = "";
            this.VistaButtonHost.Location = new System.Drawing.Point(418, 0);
            this.VistaButtonHost.Name = "VistaButtonHost";
            this.VistaButtonHost.OptionalButtonText = null;
            this.VistaButtonHost.OptionalTextAlign = System.Drawing.ContentAlignment.BottomRight;
            this.VistaButtonHost.OptionalTextColor = System.Drawing.Color.DarkGray;
            this.VistaButtonHost.OptionalTextFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            this.VistaButtonHost.Size = new System.Drawing.Size(82, 27);
            this.VistaButtonHost.SyncButtonForeColor = true;
            this.VistaButtonHost.TabIndex = 16;
            // 
            // VistaButtonRx
            // 
            this.VistaButtonRx.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.VistaButtonRx.BackColor = System.Drawing.Color.Transparent;
            this.VistaButtonRx.BaseColor = System.Drawing.Color.DimGray;
            this.VistaButtonRx.ButtonColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(62)))), ((int)(((byte)(118)))), ((int)(((byte)(210)))));
            this.VistaButtonRx.ButtonColorDisabled = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(62)))), ((int)(((byte)(118)))), ((int)(((byte)(210)))));
            this.VistaButtonRx.ButtonColorDown = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(62)))), ((int)(((byte)(118)))), ((int)(((byte)(210)))));
            this.VistaButtonRx.ButtonText = "R";
            this.VistaButtonRx.ButtonTextDown = "R";
            this.VistaButtonRx.CornerRadius = 0;
            this.VistaButtonRx.Dock = System.Windows.Forms.DockStyle.Right;
            this.VistaButtonRx.Enabled = false;
            this.VistaButtonRx.FollowThemeColorTone = true;
            this.VistaButtonRx.FontDisabled = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            this.VistaButtonRx.FontEnabled = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
            this.VistaButtonRx.ForeColorDisabled = System.Drawing.Color.DarkGray;
            this.VistaButtonRx.ForeColorDown = System.Drawing.Color.Red;
            this.VistaButtonRx.ForeColorDownDisabled = System.Drawing.Color.DarkGray;
            this.VistaButtonRx.GlowColor = System.Drawing.Color.FromArgb(((int)(((byte)(200)))), ((int)(((byte)(200)))), ((int)(((byte)(200)))));
            this.VistaButtonRx.HintText = "";
            this.VistaButtonRx.Location = new System.Drawing.Point(395, 0);
            this.VistaButtonRx.Name = "VistaButtonRx";
            this.VistaButtonRx.OptionalButtonText = null;
            this.VistaButtonRx.OptionalTextAlign = System.Drawing.ContentAlignment.BottomRight;
            this.VistaButtonRx.OptionalTextColor = System.Drawing.Color.DarkGray;
            this.VistaButtonRx.OptionalTextFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            this.VistaButtonRx.Size = new System.Drawing.Size(23, 27);
            this.VistaButtonRx.SyncButtonForeColor = true;
            this.VistaButtonRx.TabIndex = 17;
            // 
            // VistaButtonTx
            // 
            this.VistaButtonTx.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.VistaButtonTx.BackColor = System.Drawing.Color.Transparent;
            this.VistaButtonTx.BaseColor = System.Drawing.Color.DimGray;
            this.VistaButtonTx.ButtonColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(62)))), ((int)(((byte)(118)))), ((int)(((byte)(210)))));
            this.VistaButtonTx.ButtonColorDisabled = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(62)))), ((int)(((byte)(118)))), ((int)(((byte)(210)))));
            this.VistaButtonTx.ButtonColorDown = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(62)))), ((int)(((byte)(118)))), ((int)(((byte)(210)))));
            this.VistaButtonTx.ButtonText = "T";
            this.VistaButtonTx.ButtonTextDown = "T";
            this.VistaButtonTx.CornerRadius = 0;
            this.VistaButtonTx.Dock = System.Windows.Forms.DockStyle.Right;
            this.VistaButtonTx.Enabled = false;
            this.VistaButtonTx.FollowThemeColorTone = true;
            this.VistaButtonTx.FontDisabled = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            this.VistaButtonTx.FontEnabled = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
            this.VistaButtonTx.ForeColorDisabled = System.Drawing.Color.DarkGray;
            this.VistaButtonTx.ForeColorDown = System.Drawing.Color.Red;
            this.VistaButtonTx.ForeColorDownDisabled = System.Drawing.Color.DarkGray;
            this.VistaButtonTx.GlowColor = System.Drawing.Color.FromArgb(((int)(((byte)(200)))), ((int)(((byte)(200)))), ((int)(((byte)(200)))));
            this.VistaButtonTx.HintText = "";
            this.VistaButtonTx.Location = new System.Drawing.Point(372, 0);
            this.VistaButtonTx.Name = "VistaButtonTx";
            this.VistaButtonTx.OptionalButtonText = null;
            this.VistaButtonTx.OptionalTextAlign = System.Drawing.ContentAlignment.BottomRight;
            this.VistaButtonTx.OptionalTextColor = System.Drawing.Color.DarkGray;
            this.VistaButtonTx.OptionalTextFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            this.VistaButtonTx.Size = new System.Drawing.Size(23, 27);
            this.VistaButtonTx.SyncButtonForeColor = true;
            this.VistaButtonTx.TabIndex = 18;
            // 
            // TabPageMessageQueue
            // 
            this.TabPageMessageQueue.Controls.Add(this.SplitterH);
            this.TabPageMessageQueue.Controls.Add(this.GroupBoxMessageSent);
            this.TabPageMessageQueue.Controls.Add(this.GroupBoxReceivedMessage);
            this.TabPageMessageQueue.Controls.Add(this.GroupBoxMessageQueueSetting);
            this.TabPageMessageQueue.Location = new System.Drawing.Point(4, 23);
            this.TabPageMessageQueue.Name = "TabPageMessageQueue";
            this.TabPageMessageQueue.Padding = new System.Windows.Forms.Padding(3);
            this.TabPageMessageQueue.Size = new System.Drawing.Size(604, 253);
            this.TabPageMessageQueue.TabIndex = 1;
            this.TabPageMessageQueue.Text = "MessageQueue";
            this.TabPageMessageQueue.UseVisualStyleBackColor = true;
            // 
            // SplitterH
            // 
            this.SplitterH.Dock = System.Windows.Forms.DockStyle.Top;
            this.SplitterH.Location = new System.Drawing.Point(3, 106);
            this.SplitterH.Name = "SplitterH";
            this.SplitterH.Size = new System.Drawing.Size(450, 3);
            this.SplitterH.TabIndex = 7;
            this.SplitterH.TabStop = false;
            // 
            // GroupBoxMessageSent
            // 
            this.GroupBoxMessageSent.Controls.Add(this.ListBoxOut);
            this.GroupBoxMessageSent.Dock = System.Windows.Forms.DockStyle.Fill;
            this.GroupBoxMessageSent.Location = new System.Drawing.Point(3, 106);
            this.GroupBoxMessageSent.Name = "GroupBoxMessageSent";
            this.GroupBoxMessageSent.Size = new System.Drawing.Size(450, 144);
            this.GroupBoxMessageSent.TabIndex = 4;
            this.GroupBoxMessageSent.TabStop = false;
            this.GroupBoxMessageSent.Text = "Out Message";
            // 
            // ListBoxOut
            // 
            this.ListBoxOut.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ListBoxOut.FormattingEnabled = true;
            this.ListBoxOut.ItemHeight = 14;
            this.ListBoxOut.Location = new System.Drawing.Point(3, 18);
            this.ListBoxOut.Name = "ListBoxOut";
            this.ListBoxOut.Size = new System.Drawing.Size(444, 123);
            this.ListBoxOut.TabIndex = 3;
            // 
            // GroupBoxReceivedMessage
            // 
            this.GroupBoxReceivedMessage.Controls.Add(this.ListBoxIn);
            this.GroupBoxReceivedMessage.Dock = System.Windows.Forms.DockStyle.Top;
            this.GroupBoxReceivedMessage.Location = new System.Drawing.Point(3, 3);
            this.GroupBoxReceivedMessage.Name = "GroupBoxReceivedMessage";
            this.GroupBoxReceivedMessage.Size = new System.Drawing.Size(450, 103);
            this.GroupBoxReceivedMessage.TabIndex = 5;
            this.GroupBoxReceivedMessage.TabStop = false;
            this.GroupBoxReceivedMessage.Text = "In  Message";
            // 
            // ListBoxIn
            // 
            this.ListBoxIn.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ListBoxIn.FormattingEnabled = true;
            this.ListBoxIn.ItemHeight = 14;
            this.ListBoxIn.Location = new System.Drawing.Point(3, 18);
            this.ListBoxIn.Name = "ListBoxIn";
            this.ListBoxIn.Size = new System.Drawing.Size(444, 82);
            this.ListBoxIn.TabIndex = 1;
            // 
            // GroupBoxMessageQueueSetting
            // 
            this.GroupBoxMessageQueueSetting.Controls.Add(this.CheckBoxDisplayMessageOut);
            this.GroupBoxMessageQueueSetting.Controls.Add(this.CheckBoxDisplayMessageIn);
            this.GroupBoxMessageQueueSetting.Controls.Add(this.CheckBoxMessageQueue);
            this.GroupBoxMessageQueueSetting.Dock = System.Windows.Forms.DockStyle.Right;
            this.GroupBoxMessageQueueSetting.Location = new System.Drawing.Point(453, 3);
            this.GroupBoxMessageQueueSetting.Name = "GroupBoxMessageQueueSetting";
            this.GroupBoxMessageQueueSetting.Size = new System.Drawing.Size(148, 247);
            this.GroupBoxMessageQueueSetting.TabIndex = 8;
            this.GroupBoxMessageQueueSetting.TabStop = false;
            this.GroupBoxMessageQueueSetting.Text = "SetUp";
            // 
            // CheckBoxDisplayMessageOut
            // 
            this.CheckBoxDisplayMessageOut.AutoSize = true;
            this.CheckBoxDisplayMessageOut.Dock = System.Windows.Forms.DockStyle.Top;
            this.CheckBoxDisplayMessageOut.Location = new System.Drawing.Point(3, 66);
            this.CheckBoxDisplayMessageOut.Name = "CheckBoxDisplayMessageOut";
            this.CheckBoxDisplayMessageOut.Padding = new System.Windows.Forms.Padding(3);
            this.CheckBoxDisplayMessageOut.Size = new System.Drawing.Size(142, 24);
            this.CheckBoxDisplayMessageOut.TabIndex = 25;
            this.CheckBoxDisplayMessageOut.Text = "Display Out Msg";
            this.CheckBoxDisplayMessageOut.UseVisualStyleBackColor = true;
            // 
            // CheckBoxDisplayMessageIn
            // 
            this.CheckBoxDisplayMessageIn.AutoSize = true;
            this.CheckBoxDisplayMessageIn.Dock = System.Windows.Forms.DockStyle.Top;
            this.CheckBoxDisplayMessageIn.Location = new System.Drawing.Point(3, 42);
            this.CheckBoxDisplayMessageIn.Name = "CheckBoxDisplayMessageIn";
            this.CheckBoxDisplayMessageIn.Padding = new System.Windows.Forms.Padding(3);
            this.CheckBoxDisplayMessageIn.Size = new System.Drawing.Size(142, 24);
            this.CheckBoxDisplayMessageIn.TabIndex = 24;
            this.CheckBoxDisplayMessageIn.Text = "Display In Msg";
            this.CheckBoxDisplayMessageIn.UseVisualStyleBackColor = true;
            // 
            // PanelBottom
            // 
            this.PanelBottom.Controls.Add(this.VistaButtonBmsg);
            this.PanelBottom.Controls.Add(this.VistaButtonConnect);
            this.PanelBottom.Controls.Add(this.VistaButtonListen);
            this.PanelBottom.Controls.Add(this.VistaButtonClearTerminal);
            this.PanelBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.PanelBottom.Location = new System.Drawing.Point(0, 371);
            this.PanelBottom.Name = "PanelBottom";
            this.PanelBottom.Size = new System.Drawing.Size(624, 38);
            this.PanelBottom.TabIndex = 87;
            this.PanelBottom.Tag = "NoFontSync";
            // 
            // VistaButtonBmsg
            // 
            this.VistaButtonBmsg.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.VistaButtonBmsg.BackColor = System.Drawing.Color.Transparent;
            this.VistaButtonBmsg.BaseColor = System.Drawing.Color.Black;
            this.VistaButtonBmsg.ButtonColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(62)))), ((int)(((byte)(118)))), ((int)(((byte)(210)))));
            this.VistaButtonBmsg.ButtonColorDisabled = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(62)))), ((int)(((byte)(118)))), ((int)(((byte)(210)))));
            this.VistaButtonBmsg.ButtonColorDown = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(62)))), ((int)(((byte)(118)))), ((int)(((byte)(210)))));
            this.VistaButtonBmsg.ButtonText = null;
            this.VistaButtonBmsg.ButtonTextDown = null;
            this.VistaButtonBmsg.CornerRadius = 0;
            this.VistaButtonBmsg.Dock = System.Windows.Forms.DockStyle.Fill;
            this.VistaButtonBmsg.Enabled = false;
            this.VistaButtonBmsg.FollowThemeColorTone = true;
            this.VistaButtonBmsg.FontDisabled = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            this.VistaButtonBmsg.FontEnabled = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
            this.VistaButtonBmsg.ForeColorDisabled = System.Drawing.Color.DarkGray;
            this.VistaButtonBmsg.ForeColorDown = System.Drawing.Color.Red;
            this.VistaButtonBmsg.ForeColorDownDisabled = System.Drawing.Color.DarkGray;
            this.VistaButtonBmsg.GlowColor = System.Drawing.Color.FromArgb(((int)(((byte)(200)))), ((int)(((byte)(200)))), ((int)(((byte)(200)))));
            this.VistaButtonBmsg.HintText = "";
            this.VistaButtonBmsg.Location = new System.Drawing.Point(0, 0);
            this.VistaButtonBmsg.Name = "VistaButtonBmsg";
            this.VistaButtonBmsg.OptionalButtonText = null;
            this.VistaButtonBmsg.OptionalTextAlign = System.Drawing.ContentAlignment.BottomRight;
            this.VistaButtonBmsg.OptionalTextColor = System.Drawing.Color.DarkGray;
            this.VistaButtonBmsg.OptionalTextFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            this.VistaButtonBmsg.Size = new System.Drawing.Size(376, 38);
            this.VistaButtonBmsg.SyncButtonForeColor = true;
            this.VistaButtonBmsg.TabIndex = 7;
            // 
            // VistaButtonConnect
            // 
            this.VistaButtonConnect.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.VistaButtonConnect.BackColor = System.Drawing.Color.Transparent;
            this.VistaButtonConnect.BaseColor = System.Drawing.Color.Black;
            this.VistaButtonConnect.ButtonColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(62)))), ((int)(((byte)(118)))), ((int)(((byte)(210)))));
            this.VistaButtonConnect.ButtonColorDisabled = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(62)))), ((int)(((byte)(118)))), ((int)(((byte)(210)))));
            this.VistaButtonConnect.ButtonColorDown = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(62)))), ((int)(((byte)(118)))), ((int)(((byte)(210)))));
            this.VistaButtonConnect.ButtonText = "Connect";
            this.VistaButtonConnect.ButtonTextDown = "Connect";
            this.VistaButtonConnect.CornerRadius = 0;
            this.VistaButtonConnect.Dock = System.Windows.Forms.DockStyle.Right;
            this.VistaButtonConnect.FollowThemeColorTone = true;
            this.VistaButtonConnect.FontDisabled = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            this.VistaButtonConnect.FontEnabled = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
            this.VistaButtonConnect.ForeColorDisabled = System.Drawing.Color.DarkGray;
            this.VistaButtonConnect.ForeColorDown = System.Drawing.Color.Red;
            this.VistaButtonConnect.ForeColorDownDisabled = System.Drawing.Color.DarkGray;
            this.VistaButtonConnect.GlowColor = System.Drawing.Color.FromArgb(((int)(((byte)(200)))), ((int)(((byte)(200)))), ((int)(((byte)(200)))));
            this.VistaButtonConnect.HintText = "";
            this.VistaButtonConnect.Location = new System.Drawing.Point(376, 0);
            this.VistaButtonConnect.Name = "VistaButtonConnect";
            this.VistaButtonConnect.OptionalButtonText = null;
            this.VistaButtonConnect.OptionalTextAlign = System.Drawing.ContentAlignment.BottomRight;
            this.VistaButtonConnect.OptionalTextColor = System.Drawing.Color.DarkGray;
            this.VistaButtonConnect.OptionalTextFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            this.VistaButtonConnect.Size = new System.Drawing.Size(117, 38);
            this.VistaButtonConnect.SyncButtonForeColor = true;
            this.VistaButtonConnect.TabIndex = 5;
            this.VistaButtonConnect.Click += new System.EventHandler(this.VistaButtonConnect_Click);
            // 
            // VistaButtonListen
            // 
            this.VistaButtonListen.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.VistaButtonListen.BackColor = System.Drawing.Color.Transparent;
            this.VistaButtonListen.BaseColor = System.Drawing.Color.Black;
            this.VistaButtonListen.ButtonColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(62)))), ((int)(((byte)(118)))), ((int)(((byte)(210)))));
            this.VistaButtonListen.ButtonColorDisabled = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(62)))), ((int)(((byte)(118)))), ((int)(((byte)(210)))));
            this.VistaButtonListen.ButtonColorDown = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(62)))), ((int)(((byte)(118)))), ((int)(((byte)(210)))));
            this.VistaButtonListen.ButtonText = "Listen";
            this.VistaButtonListen.ButtonTextDown = "Listen";
            this.VistaButtonListen.CornerRadius = 0;
            this.VistaButtonListen.Dock = System.Windows.Forms.DockStyle.Right;
            this.VistaButtonListen.FollowThemeColorTone = true;
            this.VistaButtonListen.FontDisabled = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            this.VistaButtonListen.FontEnabled = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
            this.VistaButtonListen.ForeColorDisabled = System.Drawing.Color.DarkGray;
            this.VistaButtonListen.ForeColorDown = System.Drawing.Color.Red;
            this.VistaButtonListen.ForeColorDownDisabled = System.Drawing.Color.DarkGray;
            this.VistaButtonListen.GlowColor = System.Drawing.Color.FromArgb(((int)(((byte)(200)))), ((int)(((byte)(200)))), ((int)(((byte)(200)))));
            this.VistaButtonListen.HintText = "";
            this.VistaButtonListen.Location = new System.Drawing.Point(493, 0);
            this.VistaButtonListen.Name = "VistaButtonListen";
            this.VistaButtonListen.OptionalButtonText = null;
            this.VistaButtonListen.OptionalTextAlign = System.Drawing.ContentAlignment.BottomRight;
            this.VistaButtonListen.OptionalTextColor = System.Drawing.Color.DarkGray;
            this.VistaButtonListen.OptionalTextFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            this.VistaButtonListen.Size = new System.Drawing.Size(117, 38);
            this.VistaButtonListen.SyncButtonForeColor = true;
            this.VistaButtonListen.TabIndex = 12;
            this.VistaButtonListen.Click += new System.EventHandler(this.VistaButtonListen_Click);
            // 
            // VistaButtonClearTerminal
            // 
            this.VistaButtonClearTerminal.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.VistaButtonClearTerminal.BackColor = System.Drawing.Color.Transparent;
            this.VistaButtonClearTerminal.BaseColor = System.Drawing.Color.Black;
            this.VistaButtonClearTerminal.ButtonColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(62)))), ((int)(((byte)(118)))), ((int)(((byte)(210)))));
            this.VistaButtonClearTerminal.ButtonColorDisabled = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(62)))), ((int)(((byte)(118)))), ((int)(((byte)(210)))));
            this.VistaButtonClearTerminal.ButtonColorDown = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(62)))), ((int)(((byte)(118)))), ((int)(((byte)(210)))));
            this.VistaButtonClearTerminal.ButtonText = null;
            this.VistaButtonClearTerminal.ButtonTextDown = null;
            this.VistaButtonClearTerminal.CornerRadius = 0;
            this.VistaButtonClearTerminal.Dock = System.Windows.Forms.DockStyle.Right;
            this.VistaButtonClearTerminal.FollowThemeColorTone = true;
            this.VistaButtonClearTerminal.FontDisabled = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            this.VistaButtonClearTerminal.FontEnabled = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
            this.VistaButtonClearTerminal.ForeColorDisabled = System.Drawing.Color.DarkGray;
            this.VistaButtonClearTerminal.ForeColorDown = System.Drawing.Color.Red;
            this.VistaButtonClearTerminal.ForeColorDownDisabled = System.Drawing.Color.DarkGray;
            this.VistaButtonClearTerminal.GlowColor = System.Drawing.Color.FromArgb(((int)(((byte)(200)))), ((int)(((byte)(200)))), ((int)(((byte)(200)))));
            this.VistaButtonClearTerminal.HintText = "";
            this.VistaButtonClearTerminal.Location = new System.Drawing.Point(610, 0);
            this.VistaButtonClearTerminal.Name = "VistaButtonClearTerminal";
            this.VistaButtonClearTerminal.OptionalButtonText = null;
            this.VistaButtonClearTerminal.OptionalTextAlign = System.Drawing.ContentAlignment.BottomRight;
            this.VistaButtonClearTerminal.OptionalTextColor = System.Drawing.Color.DarkGray;
            this.VistaButtonClearTerminal.OptionalTextFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            this.VistaButtonClearTerminal.Size = new System.Drawing.Size(14, 38);
            this.VistaButtonClearTerminal.SyncButtonForeColor = true;
            this.VistaButtonClearTerminal.TabIndex = 6;
            this.VistaButtonClearTerminal.Click += new System.EventHandler(this.VistaButtonClearTerminal_Click);
            // 
            // BackgroundWorkerClientMessageQueue
            // 
            this.BackgroundWorkerClientMessageQueue.WorkerReportsProgress = true;
            this.BackgroundWorkerClientMessageQueue.WorkerSupportsCancellation = true;
            this.BackgroundWorkerClientMessageQueue.DoWork += new System.ComponentModel.DoWorkEventHandler(this.BackgroundWorkerClientMessageQueue_DoWork);
            this.BackgroundWorkerClientMessageQueue.ProgressChanged += new System.ComponentModel.ProgressChangedEventHandler(this.BackgroundWorkerClientMessageQueue_ProgressChanged);
            // 
            // BackgroundWorkerServerMessageQueue
            // 
            this.BackgroundWorkerServerMessageQueue.WorkerReportsProgress = true;
            this.BackgroundWorkerServerMessageQueue.WorkerSupportsCancellation = true;
            this.BackgroundWorkerServerMessageQueue.DoWork += new System.ComponentModel.DoWorkEventHandler(this.BackgroundWorkerServerMessageQueue_DoWork);
            this.BackgroundWorkerServerMessageQueue.ProgressChanged += new System.ComponentModel.ProgressChangedEventHandler(this.BackgroundWorkerServerMessageQueue_ProgressChanged);
            // 
            // FormSocketServerClientBase
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 14F);
            this.ClientSize = new System.Drawing.Size(624, 409);
            this.Controls.Add(this.PanelSystem);
            this.Controls.Add(this.PanelBottom);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "FormSocketServerClientBase";
            this.Text = "Socket Communication Module";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FormSocketServerClientBase_FormClosing);
            this.Load += new System.EventHandler(this.FormSocketServerClientBase_Load);
            this.Controls.SetChildIndex(this.PanelBottom, 0);
            this.Controls.SetChildIndex(this.PanelTop, 0);
            this.Controls.SetChildIndex(this.TrackBarOpacity, 0);
            this.Controls.SetChildIndex(this.PanelSystem, 0);
            this.PanelTop.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.TrackBarOpacity)).EndInit();
            this.GroupBoxServerInfo.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.NumericUpDownIpPort)).EndInit();
            this.PanelSystem.ResumeLayout(false);
            this.TabControlSystem.ResumeLayout(false);
            this.TabPageTerminal.ResumeLayout(false);
            this.TabPageMessageQueue.ResumeLayout(false);
            this.GroupBoxMessageSent.ResumeLayout(false);
            this.GroupBoxReceivedMessage.ResumeLayout(false);
            this.GroupBoxMessageQueueSetting.ResumeLayout(false);
            this.GroupBoxMessageQueueSetting.PerformLayout();
            this.PanelBottom.ResumeLayout(false);
            this.ResumeLayout(false);
        }
        #endregion - InitializeComponent -
    }
}

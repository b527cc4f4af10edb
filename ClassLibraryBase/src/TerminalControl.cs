/*
 * Turns a WinForms user control into a terminal that talks over one of three links: a serial port,
 * an outgoing TCP client socket, or a listening server socket. Bytes arriving on any link go
 * through a receive handler. It echoes them to the embedded text box, pushes them into the
 * PortDataControl recording while Recording is set, raises the delimiter and data events, and adds
 * to LastReceivedCount. Outgoing data goes through the WriteToPort overloads, which choose the
 * link from ConnectType and OperateType and can pace characters by SendOutCharWait. The
 * TalkToLogger methods chain StartRecording, a write, and a blocking wait on a worker thread that
 * polls LastReceivedCount and PortDataCtrl until a timeout, a found response, a closed port or
 * InterruptJob. Connection settings change only while PortStatus is false, and SetPortStatus keeps
 * the terminal flags, indicators and open/closed events in step with it.
 */
using System;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using System.IO.Ports;
using System.Net.Sockets;

namespace ClassLibraryBase
{
    /// <summary>
    /// The serial port, socket and helper components are created into the components container in
    /// InitializeComponent, so Dispose releases them all together.
    /// </summary>
    [System.ComponentModel.ToolboxItem(true)]
    public class TerminalControl : UserControlBase
    {
        /// <summary>
        /// Owns every component built in InitializeComponent; Dispose disposes it only after any
        /// open port has been closed.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private System.IO.Ports.SerialPort SerialPortCtrl;
        /// <summary>
        /// Receives pushed bytes only while Recording is true, and supplies WaitResponseFound and
        /// TotalReceivedDataLength, which decide the TalkToLogger results.
        /// </summary>
        private PortDataControl PortDataCtrl;
        /// <summary>
        /// Indexed by ComPortSignalType; it holds each line's on/off state, colours any indicator
        /// control attached through the properties below, and RaisePortStatusSignal pulses a line
        /// for the length given as its second argument.
        /// </summary>
        private TerminalStatusControl PortStatusCtrl;
        private ClientSocketControl ClientSocketCtrl;
        private ServerSocketControl ServerSocketCtrl;

        /// <summary>
        /// Created by a field initializer, so it already exists before the constructor body and
        /// InitializeComponent run.
        /// </summary>
        private TerminalTextControl TerminalTextCtrl = new TerminalTextControl();

        /// <summary>
        /// Set only through SetDisplayOutGoingData and read by the ExecDisplayOutGoingData
        /// overloads, which print nothing while it is false.
        /// </summary>
        private bool DisplayOutGoingData;
        /// <summary>
        /// Computed by SetRecordingType and passed on every PushToPortStream call, so a change
        /// takes effect at the next recording setup.
        /// </summary>
        private bool ExecDiscardNull;
        /// <summary>
        /// Shared by the serial handler and both socket handlers. While one handler is reading, the
        /// socket handlers return without reading.
        /// </summary>
        private bool PortDataProcessing;
        /// <summary>
        /// Serialises the serial DataReceived handler, so a later call waits and then reads.
        /// </summary>
        private readonly object SerialReadLock = new object();
        /// <summary>
        /// Running count of bytes received by any handler since the last SetRecordingType. The
        /// WaitData loops only compare it with an earlier snapshot, so only its changes matter, not
        /// its value.
        /// </summary>
        private long LastReceivedCount;
        /// <summary>
        /// Gates PushToPortStream in all three receive handlers; bytes received while it is false
        /// still reach the terminal and the data events.
        /// </summary>
        private bool Recording;

        /// <summary>
        /// Shared between the thread that calls InterruptJob and the WaitData worker thread. Every
        /// TalkToLogger overload clears it with ResetJob before it starts.
        /// </summary>
        private MutexedItem<bool> InterruptJobExec = new MutexedItem<bool>();
        protected bool IsInterruptJobPending
        { get { return (InterruptJobExec.Value); } }
        /// <summary>
        /// Makes a running WaitData loop return at its next pass, so the blocked TalkToLogger call
        /// stops its wait, stops recording and returns whatever was gathered so far.
        /// </summary>
        public void InterruptJob() { InterruptJobExec.Value = true; }
        public void ResetJob() { InterruptJobExec.Value = false; }

        /// <summary>
        /// Starts as a direct serial connection; the property setters below write through to this
        /// object.
        /// </summary>
        private ConnectInfoType ConnectInfo = new ConnectInfoType(ConnectType.DIRECT);
        /// <summary>
        /// After construction it changes only inside SetPortStatus, which also raises
        /// OnCommPortOpened and OnCommPortClosed on a real change.
        /// </summary>
        public bool PortStatus { get; private set; }
        /// <summary>
        /// Holds the latest SocketMessageType reported by either socket's events or set by
        /// OpenPort.
        /// </summary>
        private SocketMessageType SocketPortDataStatus;

        public TerminalControl()
            : base()
        {
            this.InitializeComponent();
            // Replaces the Courier New font set in InitializeComponent with the terminal font from
            // AccessoryLibrary, keeping its size of 8.25.
            this.Font = AccessoryLibrary.GetTerminalFont(this.Font.Size);


            // Every key typed in the text box goes through TerminalTextCtrl_TerminalKeyPress,
            // which sends it to the port when the port is open.
            this.TerminalTextCtrl.TerminalKeyPress += new EventHandler<KeyBoardEventArgs>(TerminalTextCtrl_TerminalKeyPress);
            // InitializeComponent sets BackColor and ForeColor before it wires the changed
            // handlers, so the starting colours are copied here by hand.
            this.TerminalTextCtrl.BackColor = this.BackColor;
            this.TerminalTextCtrl.Font = this.Font;
            this.TerminalTextCtrl.ForeColor = this.ForeColor;
            this.TerminalTextCtrl.Text = string.Empty;
            this.TerminalTextCtrl.WordWrap = false;
            this.TerminalTextCtrl.ScrollBars = RichTextBoxScrollBars.Both;
            this.TerminalTextCtrl.Dock = DockStyle.Fill;
            this.Controls.Add(this.TerminalTextCtrl);

            // With 50, the string and byte-array WriteToPort overloads send one character at a
            // time and wait 50 TickCount units before each one.
            this.ConnectInfo.TimeInfo.SendCharWait = 50;
            this.PortStatus = false;
            // With true, SetPortStatus turns typing and echo on whenever the port opens.
            this.DefaultTerminalActive = true;
            this.OperateType = SocketOperateType.None;
            this.DiscardNullCharWhenRecordingTypeIsNotBYTE = true;
        }

        /// <summary>
        /// Runs on every call, even when the value is unchanged: TerminalReceiveData and
        /// TerminalActive become DefaultTerminalActive AND value. Events fire only when PortStatus
        /// actually flips. When called off the UI thread they are posted with BeginInvoke, and
        /// nothing is raised before the window handle exists.
        /// </summary>
        private void SetPortStatus(bool value)
        {
            this.TerminalReceiveData = (this.DefaultTerminalActive && value);
            this.TerminalActive = (this.DefaultTerminalActive && value);

            // A repeated Connected or a second close reaches this check and raises no event twice.
            if (value != this.PortStatus)
            {
                this.PortStatus = value;
                if (value)
                {
                    if (this.OnCommPortOpened != null && this.IsHandleCreated)
                    {
                        if (this.InvokeRequired)
                        {
                            this.BeginInvoke(this.OnCommPortOpened, this, new System.EventArgs());
                        }
                        else
                        {
                            this.OnCommPortOpened(this, new System.EventArgs());
                        }
                    }
                }
                else
                {
                    if (this.OnCommPortClosed != null && this.IsHandleCreated)
                    {
                        if (this.InvokeRequired)
                        {
                            this.BeginInvoke(this.OnCommPortClosed, this, new System.EventArgs());
                        }
                        else
                        {
                            this.OnCommPortClosed(this, new System.EventArgs());
                        }
                    }
                }
            }
            // Clears every indicator on each false call, even when the port was already closed.
            if (!value) PortStatusCtrl.ClearSignal();
        }

        /// <summary>
        /// Reads the indicator state, which SerialPortCtrl_PinChanged updates from CDHolding.
        /// </summary>
        public bool DCDstatus
        { get { return (this.PortStatusCtrl[ComPortSignalType.DCD]); } }
        /// <summary>
        /// The setter acts only for DIRECT links, where it drives the DTR line and its indicator
        /// together; for TCPIP the value is ignored.
        /// </summary>
        public bool DTRstatus
        {
            get { return (this.PortStatusCtrl[ComPortSignalType.DTR]); }
            set
            {
                if (this.ConnectType == ConnectType.DIRECT)
                {
                    this.SerialPortCtrl.DtrEnable = value;
                    this.PortStatusCtrl[ComPortSignalType.DTR] = value;
                }
            }
        }

        /// <summary>
        /// Passed straight through to the client socket; InitializeComponent sets it to 20.
        /// </summary>
        public int SocketBreakUpCount
        {
            get { return (this.ClientSocketCtrl.SocketBreakUpCount); }
            set { this.ClientSocketCtrl.SocketBreakUpCount = value; }
        }

        public int SocketPollWaitTime
        {
            get { return (this.ClientSocketCtrl.SocketPollWaitTime); }
            set { this.ClientSocketCtrl.SocketPollWaitTime = value; }
        }

        /// <summary>
        /// The getter always reads the serial port, even on a TCPIP link; the setter is ignored
        /// unless ConnectType is DIRECT.
        /// </summary>
        public Handshake Handshake
        {
            get { return (this.SerialPortCtrl.Handshake); }
            set
            {
                if (this.ConnectType == ConnectType.DIRECT)
                {
                    this.SerialPortCtrl.Handshake = value;
                }
            }
        }
        /// <summary>
        /// Has an empty body, as does WakeUp below, so calling either changes nothing.
        /// </summary>
        public void Sleep()
        {
        }

        public void WakeUp()
        {
        }
        #region Port Status Control
        /// <summary>
        /// Each of these properties attaches a control supplied by the caller as the indicator for
        /// one line; PortStatusCtrl colours it with StatusOnColor or StatusOffColor on the property
        /// chosen by StatusColorItem.
        /// </summary>
        [System.ComponentModel.DefaultValue(null)]
        [System.ComponentModel.Category("Data")]
        [System.ComponentModel.Description("Control which displays Line Status")]
        public Control TXD
        {
            get { return (this.PortStatusCtrl.GetStatusObject(ComPortSignalType.TXD)); }
            set { this.PortStatusCtrl.SetStatusObject(ComPortSignalType.TXD, value); }
        }

        [System.ComponentModel.DefaultValue(null)]
        [System.ComponentModel.Category("Data")]
        [System.ComponentModel.Description("Control which displays Line Status")]
        public Control RXD
        {
            get { return (this.PortStatusCtrl.GetStatusObject(ComPortSignalType.RXD)); }
            set { this.PortStatusCtrl.SetStatusObject(ComPortSignalType.RXD, value); }
        }

        [System.ComponentModel.DefaultValue(null)]
        [System.ComponentModel.Category("Data")]
        [System.ComponentModel.Description("Control which displays Line Status")]
        public Control RTS
        {
            get { return (this.PortStatusCtrl.GetStatusObject(ComPortSignalType.RTS)); }
            set { this.PortStatusCtrl.SetStatusObject(ComPortSignalType.RTS, value); }
        }

        [System.ComponentModel.DefaultValue(null)]
        [System.ComponentModel.Category("Data")]
        [System.ComponentModel.Description("Control which displays Line Status")]
        public Control CTS
        {
            get { return (this.PortStatusCtrl.GetStatusObject(ComPortSignalType.CTS)); }
            set { this.PortStatusCtrl.SetStatusObject(ComPortSignalType.CTS, value); }
        }

        [System.ComponentModel.DefaultValue(null)]
        [System.ComponentModel.Category("Data")]
        [System.ComponentModel.Description("Control which displays Line Status")]
        public Control DCD
        {
            get { return (this.PortStatusCtrl.GetStatusObject(ComPortSignalType.DCD)); }
            set { this.PortStatusCtrl.SetStatusObject(ComPortSignalType.DCD, value); }
        }

        [System.ComponentModel.DefaultValue(null)]
        [System.ComponentModel.Category("Data")]
        [System.ComponentModel.Description("Control which displays Line Status")]
        public Control DTR
        {
            get { return (this.PortStatusCtrl.GetStatusObject(ComPortSignalType.DTR)); }
            set { this.PortStatusCtrl.SetStatusObject(ComPortSignalType.DTR, value); }
        }

        [System.ComponentModel.DefaultValue(null)]
        [System.ComponentModel.Category("Data")]
        [System.ComponentModel.Description("Control which displays Line Status")]
        public Control BREAK
        {
            get { return (this.PortStatusCtrl.GetStatusObject(ComPortSignalType.BREAK)); }
            set { this.PortStatusCtrl.SetStatusObject(ComPortSignalType.BREAK, value); }
        }

        [System.ComponentModel.DefaultValue(null)]
        [System.ComponentModel.Category("Data")]
        [System.ComponentModel.Description("Control which displays Line Status")]
        public Control RING
        {
            get { return (this.PortStatusCtrl.GetStatusObject(ComPortSignalType.RING)); }
            set { this.PortStatusCtrl.SetStatusObject(ComPortSignalType.RING, value); }
        }

        [System.ComponentModel.DefaultValue(null)]
        [System.ComponentModel.Category("Data")]
        [System.ComponentModel.Description("Control which displays Line Status")]
        public Control DSR
        {
            get { return (this.PortStatusCtrl.GetStatusObject(ComPortSignalType.DSR)); }
            set { this.PortStatusCtrl.SetStatusObject(ComPortSignalType.DSR, value); }
        }

        [System.ComponentModel.DefaultValue(typeof(System.Drawing.Color), "Red")]
        [System.ComponentModel.Category("Data")]
        [System.ComponentModel.Description("Line Status ON Color")]
        public System.Drawing.Color StatusOnColor
        {
            get { return (this.PortStatusCtrl.OnColor); }
            set { this.PortStatusCtrl.OnColor = value; }
        }

        [System.ComponentModel.DefaultValue(typeof(System.Drawing.Color), "DarkGreen")]
        [System.ComponentModel.Category("Data")]
        [System.ComponentModel.Description("Line Status OFF Color")]
        public System.Drawing.Color StatusOffColor
        {
            get { return (this.PortStatusCtrl.OffColor); }
            set { this.PortStatusCtrl.OffColor = value; }
        }

        [System.ComponentModel.DefaultValue(typeof(StatusColorItemType), "ForeColor")]
        [System.ComponentModel.Category("Data")]
        [System.ComponentModel.Description("The property for Status Color")]
        public StatusColorItemType StatusColorItem
        {
            get { return (this.PortStatusCtrl.StatusColorItem); }
            set { this.PortStatusCtrl.StatusColorItem = value; }
        }
        #endregion Port Status Control

        /// <summary>
        /// Set only by Listen, StopListen, OpenPort and ExecClosePort. On a TCPIP link it picks
        /// which socket WriteToPort, StopRecording and UpdatePortStatus use; with None they touch
        /// no socket.
        /// </summary>
        [System.ComponentModel.DefaultValue(typeof(SocketOperateType), "None")]
        [System.ComponentModel.Category("Data")]
        [System.ComponentModel.Description("Socket Operate Type: None, SocketClient, SocketServer")]
        public SocketOperateType OperateType { get; private set; }

        public ConnectInfoType GetConnectInfo()
        { return (ConnectInfo); }
        /// <summary>
        /// Refused with false while the port is open. Otherwise it stores the object and pushes its
        /// port name, baud rate and parity through the property setters, so the SerialPort matches
        /// it. An empty or null port name leaves the SerialPort name unchanged.
        /// </summary>
        public bool SetConnectInfo(ConnectInfoType ConnectInfo)
        {
            if (this.PortStatus == false)
            {
                this.ConnectInfo = ConnectInfo;
                this.ComPortName = this.ConnectInfo.ComPortInfo.ComPortName;
                this.ComPortBaudRate = this.ConnectInfo.ComPortInfo.BaudRate;
                this.Parity = this.ConnectInfo.ComPortInfo.Parity;
                return (true);
            }
            else
                return (false);
        }

        [System.ComponentModel.DefaultValue(typeof(Parity), "None")]
        [System.ComponentModel.Category("Data")]
        [System.ComponentModel.Description("Parity Check")]
        public Parity Parity
        {
            get { return (this.ConnectInfo.ComPortInfo.Parity); }
            set
            {
                if (this.PortStatus == false)
                {
                    try
                    {
                        // The SerialPort is assigned first, so a value it rejects leaves
                        // ConnectInfo unchanged too, and the exception is swallowed.
                        this.SerialPortCtrl.Parity = value;
                        this.ConnectInfo.ComPortInfo.Parity = value;
                    }
                    catch { }
                }
            }
        }

        [System.ComponentModel.DefaultValue(typeof(ConnectType), "DIRECT")]
        [System.ComponentModel.Category("Data")]
        [System.ComponentModel.Description("Connect Type")]
        public ConnectType ConnectType
        {
            // ExecClosePort, WriteToPort and StopRecording branch on this value, so it is only
            // changeable while closed, which keeps them on the link that was actually opened.
            get { return (this.ConnectInfo.ConnectType); }
            set
            {
                if (this.PortStatus == false)
                {
                    this.ConnectInfo.ConnectType = value;
                }
            }
        }

        [System.ComponentModel.DefaultValue("COM1")]
        [System.ComponentModel.Category("Data")]
        [System.ComponentModel.Description("Com Port Name")]
        public string ComPortName
        {
            get { return (this.SerialPortCtrl.PortName); }
            set
            {
                // Null or empty names, and any name the SerialPort rejects, are silently dropped.
                if (this.PortStatus == false && string.IsNullOrEmpty(value) == false)
                {
                    try
                    {
                        this.SerialPortCtrl.PortName = value;
                        this.ConnectInfo.ComPortInfo.ComPortName = value;
                    }
                    catch { }
                }
            }
        }

        [System.ComponentModel.DefaultValue(9600)]
        [System.ComponentModel.Category("Data")]
        [System.ComponentModel.Description("Com Port Baud Rate")]
        public int ComPortBaudRate
        {
            get { return (this.SerialPortCtrl.BaudRate); }
            set
            {
                // ConnectInfo is written before the SerialPort, and no exception is caught here,
                // unlike Parity and ComPortName.
                if (this.PortStatus == false)
                {
                    this.ConnectInfo.ComPortInfo.BaudRate = value;
                    this.SerialPortCtrl.BaudRate = value;
                }
            }
        }

        [System.ComponentModel.DefaultValue("ATQ0E1V1")]
        [System.ComponentModel.Category("Data")]
        [System.ComponentModel.Description("Modem Init String")]
        public string ModemInitString
        {
            // The modem and network settings below are stored in ConnectInfo and accepted only
            // while the port is closed.
            get { return (this.ConnectInfo.ModemInfo.ModemInitString); }
            set
            {
                if (this.PortStatus == false)
                {
                    this.ConnectInfo.ModemInfo.ModemInitString = value;
                }
            }
        }

        [System.ComponentModel.DefaultValue("ATDT")]
        [System.ComponentModel.Category("Data")]
        [System.ComponentModel.Description("Dial Phone Command")]
        public string DialPhoneCmd
        {
            get { return (this.ConnectInfo.ModemInfo.DialPhoneCmd); }
            set
            {
                if (this.PortStatus == false)
                {
                    this.ConnectInfo.ModemInfo.DialPhoneCmd = value;
                }
            }
        }

        [System.ComponentModel.DefaultValue("")]
        [System.ComponentModel.Category("Data")]
        [System.ComponentModel.Description("IP Address")]
        public string IpAddress
        {
            // OpenPort reads this together with IpPort when ConnectType is TCPIP.
            get { return (this.ConnectInfo.NetWorkInfo.IpAddress); }
            set
            {
                if (this.PortStatus == false)
                {
                    this.ConnectInfo.NetWorkInfo.IpAddress = value;
                }
            }
        }

        [System.ComponentModel.DefaultValue(4001)]
        [System.ComponentModel.Category("Data")]
        [System.ComponentModel.Description("TCP/IP Port")]
        public int IpPort
        {
            get { return (this.ConnectInfo.NetWorkInfo.IpPort); }
            set
            {
                if (this.PortStatus == false)
                {
                    this.ConnectInfo.NetWorkInfo.IpPort = value;
                }
            }
        }

        /// <summary>
        /// Can be changed while the port is open. With 0 or less the string and byte-array
        /// WriteToPort overloads send the whole buffer in one write.
        /// </summary>
        public int SendOutCharWait
        {
            get { return (this.ConnectInfo.TimeInfo.SendCharWait); }
            set { this.ConnectInfo.TimeInfo.SendCharWait = value; }
        }

        /// <summary>
        /// Read only inside SetPortStatus, so a change takes effect at the next open, close or
        /// connection event.
        /// </summary>
        [System.ComponentModel.DefaultValue(true)]
        [System.ComponentModel.Category("Data")]
        [System.ComponentModel.Description("Default Terminal Active/Inactive after port opened")]
        public bool DefaultTerminalActive { get; set; }

        [System.ComponentModel.DefaultValue(null)]
        [System.ComponentModel.Category("Key")]
        [System.ComponentModel.Description("Occurs when the control has focus and the user presses and releases a key.")]
        public event EventHandler<KeyBoardEventArgs> OnTerminalKeyPress;

        [System.ComponentModel.DefaultValue(null)]
        [System.ComponentModel.Category("Key")]
        [System.ComponentModel.Description("Occurs when the control receives Delimiter char.")]
        public event EventHandler OnDelimiterData;

        #region Key Control
        /// <summary>
        /// The key is sent only while the port is open and TerminalActive is set, but
        /// OnTerminalKeyPress is raised for every key either way.
        /// </summary>
        void TerminalTextCtrl_TerminalKeyPress(object sender, KeyBoardEventArgs e)
        {
            if (this.PortStatus == true && this.TerminalActive)
            {
                this.WriteToPort(e.Argument);
            }
            if (this.OnTerminalKeyPress != null) OnTerminalKeyPress(this, e);
        }
        #endregion
        public void SetDisplayOutGoingData(bool Value)
        { DisplayOutGoingData = Value; }

        [System.ComponentModel.DefaultValue(null)]
        [System.ComponentModel.Category("Property Changed")]
        [System.ComponentModel.Description("Occurs when Port is Opened")]
        public event EventHandler OnCommPortOpened;

        [System.ComponentModel.DefaultValue(null)]
        [System.ComponentModel.Category("Property Changed")]
        [System.ComponentModel.Description("Occurs when Open Port Failed")]
        public event EventHandler OnCommPortFailed;

        [System.ComponentModel.DefaultValue(null)]
        [System.ComponentModel.Category("Property Changed")]
        [System.ComponentModel.Description("Occurs when Port is Closed")]
        public event EventHandler OnCommPortClosed;

        [System.ComponentModel.DefaultValue(null)]
        [System.ComponentModel.Category("Property Changed")]
        [System.ComponentModel.Description("Occurs when Socket Server begins listening")]
        public event EventHandler OnSocketServerListening;

        [System.ComponentModel.DefaultValue(null)]
        [System.ComponentModel.Category("Property Changed")]
        [System.ComponentModel.Description("Occurs when Socket Server stops listening")]
        public event EventHandler OnSocketServerStopListen;

        [System.ComponentModel.DefaultValue(null)]
        [System.ComponentModel.Category("Property Changed")]
        [System.ComponentModel.Description("Occurs when Socket Client Connected")]
        public event EventHandler OnSocketClientConnected;

        [System.ComponentModel.DefaultValue(null)]
        [System.ComponentModel.Category("Property Changed")]
        [System.ComponentModel.Description("Occurs when Socket Client Disconnected")]
        public event EventHandler OnSocketClientDisconnected;

        /// <summary>
        /// Both data events are raised on whatever thread runs the receive handler. SerialPort
        /// raises DataReceived on a secondary thread, so a subscriber that touches the UI must
        /// marshal the call itself.
        /// </summary>
        public event EventHandler OnDataAvailable;
        public event EventHandler<PortDataEventArg> OnDataReceived;

        #region Terminal Font
        /// <summary>
        /// These three handlers keep the text box's colours and font in step with the control's.
        /// </summary>
        private void TerminalControl_BackColorChanged(object sender, EventArgs e)
        {
            if (TerminalTextCtrl != null) this.TerminalTextCtrl.BackColor = this.BackColor;
        }

        private void TerminalControl_ForeColorChanged(object sender, EventArgs e)
        {
            if (TerminalTextCtrl != null) this.TerminalTextCtrl.ForeColor = this.ForeColor;
        }

        private void TerminalControl_FontChanged(object sender, EventArgs e)
        {
            if (TerminalTextCtrl != null) this.TerminalTextCtrl.Font = this.Font;
        }
        #endregion Terminal Font

        #region Socket Server Methods
        /// <summary>
        /// OperateType is set only after ServerSocketCtrl.Listen returns, so an exception from
        /// Listen leaves it unchanged. WriteToPort still needs ConnectType to be TCPIP before it
        /// writes to the server's client socket.
        /// </summary>
        public void Listen(int IpPort)
        {
            this.ServerSocketCtrl.Listen(IpPort);
            OperateType = SocketOperateType.SocketServer;
        }
        public void StopListen()
        {
            this.ServerSocketCtrl.StopListen();
            OperateType = SocketOperateType.None;
        }
        /// <summary>
        /// ServerListening lights only the DTR indicator; PortStatus turns true only when a client
        /// is Connected. ConnectFailed and Disconnected share one path, and ServerStop also closes
        /// the status.
        /// </summary>
        private void ServerSocketCtrl_OnEventMessage(object sender, SocketPortMessageEventArgs e)
        {
            this.SocketPortDataStatus = e.Argument;
            switch (e.Argument)
            {
                case SocketMessageType.ServerListening:
                    this.PortStatusCtrl[ComPortSignalType.DTR] = true;
                    if (this.OnSocketServerListening != null) OnSocketServerListening(this, new EventArgs());
                    break;
                case SocketMessageType.ServerStop:
                    this.SetPortStatus(false);
                    this.PortStatusCtrl[ComPortSignalType.DTR] = false;
                    if (this.OnSocketServerStopListen != null) OnSocketServerStopListen(this, new EventArgs());
                    break;
                case SocketMessageType.Connected:
                    this.SetPortStatus(true);
                    this.PortStatusCtrl[ComPortSignalType.DSR] = true;
                    if (this.OnSocketClientConnected != null) OnSocketClientConnected(this, new EventArgs());
                    break;
                case SocketMessageType.ConnectFailed:
                case SocketMessageType.Disconnected:
                    this.SetPortStatus(false);
                    this.PortStatusCtrl[ComPortSignalType.DSR] = false;
                    if (this.OnSocketClientDisconnected != null) OnSocketClientDisconnected(this, new EventArgs());
                    break;
                default: break;
            }
        }

        /// <summary>
        /// Skips reading while any handler, serial or socket, has PortDataProcessing set. That
        /// early return leaves out ResetDataAvailableNotification.
        /// </summary>
        private void ServerSocketCtrl_OnDataAvailable(object sender, SocketPortDataEventArgs e)
        {
            this.SocketPortDataStatus = e.Argument.DataType;
            if (this.PortDataProcessing)
            {
                this.SocketPortDataStatus = e.Argument.DataType;
                return;
            }
            // The buffer is sized from Available, but Count is then taken from what Read actually
            // returned.
            if (e.Argument.ClientSocketCtrl.Available > 0)
            {
                this.PortDataProcessing = true;
                this.PortStatusCtrl.RaisePortStatusSignal(ComPortSignalType.RXD, 100);

                try
                {
                    int Count = e.Argument.ClientSocketCtrl.Available;
                    byte[] Data = new byte[Count];

                    Count = e.Argument.ClientSocketCtrl.Read(Data);
                    if (Count > 0)
                    {
                        if (this.TerminalReceiveData)
                        {
                            this.TerminalTextCtrl.SendToTerminal(Data);
                        }
                        if (this.Recording)
                        {
                            bool DelimitedEventExec = false;
                            // PushToPortStream sets the ref flag when delimited data was
                            // completed, so OnDelimiterData fires at most once per chunk;
                            // DelimitedDataListCount gives how many entries are waiting.
                            this.PortDataCtrl.PushToPortStream(Data, 0, Count, this.ExecDiscardNull, ref DelimitedEventExec);
                            if (DelimitedEventExec)
                            {
                                if (this.OnDelimiterData != null) OnDelimiterData(this, new EventArgs());
                            }
                        }
                        // Bumped after recording and echo; the WaitData loops see this change and
                        // restart their interval timer.
                        this.LastReceivedCount += Count;

                        if (this.OnDataReceived != null)
                        { this.OnDataReceived(this, new PortDataEventArg(null, Data, 0, Count)); }
                        if (this.OnDataAvailable != null) { this.OnDataAvailable(this, new EventArgs()); }
                    }

                }
                catch
                {
                    // Any read or handler error is swallowed after a notice is printed to the
                    // terminal.
                    this.SendToTerminal(CtrlString.LF + "SocketPort.Read Error" + CtrlString.LF);
                }
                finally
                {
                    this.PortDataProcessing = false;
                }
            }
            // Reached on every path except the early return while another handler is busy.
            e.Argument.ClientSocketCtrl.ResetDataAvailableNotification();
        }
        #endregion Socket Server Methods

        #region Port
        /// <summary>
        /// The port is closed before the components container is disposed, so ExecClosePort can
        /// still drive the serial port and sockets.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (this.PortStatus == true)
                this.ExecClosePort();
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion Port

        #region Port Control Methods
        /// <summary>
        /// Unlike the Handshake property, this applies whatever ConnectType is. OpenPort forces
        /// Handshake to None before each open, so a mode set earlier is replaced; call this after
        /// OpenPort.
        /// </summary>
        public void SetSerialPortHandShakeMode(Handshake HandShake)
        { this.SerialPortCtrl.Handshake = HandShake; }

        /// <summary>
        /// Opens the link chosen by ConnectType. On failure it prints a message when ShowMsg is
        /// set, resets OperateType and raises OnCommPortFailed on the calling thread. Any other
        /// ConnectType value opens nothing and reports failure. Returns the resulting PortStatus.
        /// </summary>
        public bool OpenPort(bool ShowMsg = true)
        {
            if (this.ConnectType == ConnectType.DIRECT)
            {
                try
                {
                    if (ShowMsg) this.SendToTerminal("Opening " + this.ComPortName + ":" +
                                            this.ComPortBaudRate.ToString() + CtrlString.LF);
                    // Handshake is forced to None here, so the RTS step below always runs and RTS
                    // follows PortStatus after every open.
                    this.SerialPortCtrl.Handshake = System.IO.Ports.Handshake.None;
                    System.Threading.Thread.Sleep(10);
                    // Throws for a missing or busy port; the catch prints the port name, and the
                    // finally block still resyncs the status.
                    this.SerialPortCtrl.Open();
                    this.SetPortStatus(this.SerialPortCtrl.IsOpen);
                    this.SerialPortCtrl.DtrEnable = this.PortStatus;
                    if (this.SerialPortCtrl.IsOpen == true)
                    {
                        // Drops bytes already waiting in the driver when the port opens.
                        this.SerialPortCtrl.ReadExisting();
                    }
                    if (this.SerialPortCtrl.Handshake == Handshake.None)
                        this.SerialPortCtrl.RtsEnable = this.PortStatus;
                }
                catch
                {
                    if (ShowMsg) this.SendToTerminal("Serial Port Error : " + this.SerialPortCtrl.PortName + CtrlString.LF);
                }
                finally
                {
                    // Runs even after an exception, so PortStatus and the DTR/RTS indicators end
                    // up matching IsOpen.
                    SetPortStatus(this.SerialPortCtrl.IsOpen);
                    this.UpdatePortStatus();
                }
            }
            else if (this.ConnectType == ConnectType.TCPIP)
            {
                try
                {
                    if (ShowMsg) SendToTerminal("Connecting.." + this.IpAddress + ":" +
                                                this.IpPort.ToString() + CtrlString.LF);
                    // Set before Connect, so a Connected message raised during the attempt finds
                    // the client mode already chosen; a failed attempt is reset to None further
                    // down.
                    OperateType = SocketOperateType.SocketClient;
                    SocketPortDataStatus = SocketMessageType.Connecting;
                    ClientSocketCtrl.Connect(this.IpAddress, this.IpPort);
                    // Drops any input already queued when the connection is made.
                    ClientSocketCtrl.DiscardInBuffer();
                }
                catch
                {
                    if (ShowMsg) this.SendToTerminal("Socket Port Error" + CtrlString.LF);
                }
                finally
                {
                    // PortStatus comes from IsConnected here, while
                    // ClientSocketCtrl_OnEventMessage can also set it when a Connected message
                    // arrives.
                    SetPortStatus(this.ClientSocketCtrl.IsConnected);
                    this.UpdatePortStatus();
                }
            }
            // Runs for every ConnectType, success or failure.
            this.LineFeedTerminal();
            if (this.PortStatus == false)
            {
                this.OperateType = SocketOperateType.None;
                if (this.OnCommPortFailed != null) OnCommPortFailed(this, new System.EventArgs());
            }
            return (this.PortStatus);
        }
        /// <summary>
        /// TerminalReceiveData is cleared first, so bytes still arriving during the close are not
        /// echoed. The serial branch drops DTR and, with no handshake, RTS, discards both buffers
        /// with 50 ms pauses and then closes. The socket branch disconnects the client or stops the
        /// server. The final SetPortStatus(false) raises OnCommPortClosed only if the port had been
        /// open.
        /// </summary>
        private void ExecClosePort()
        {
            TerminalReceiveData = false;
            if (this.ConnectType == ConnectType.DIRECT)
            {
                if (this.SerialPortCtrl.IsOpen == true)
                {
                    this.SerialPortCtrl.DtrEnable = false;
                    if (this.SerialPortCtrl.Handshake == Handshake.None)
                        this.SerialPortCtrl.RtsEnable = false;
                    this.SerialPortCtrl.DiscardOutBuffer();
                    System.Threading.Thread.Sleep(50);
                    this.SerialPortCtrl.DiscardInBuffer();
                    System.Threading.Thread.Sleep(50);
                    this.SerialPortCtrl.Close();
                }
            }
            else if (this.ConnectType == ConnectType.TCPIP)
            {
                switch (OperateType)
                {
                    case SocketOperateType.SocketClient:
                        if (ClientSocketCtrl.IsConnected == true) ClientSocketCtrl.Disconnect();
                        break;
                    case SocketOperateType.SocketServer:
                        // StopListen can also report ServerStop, which runs SetPortStatus(false)
                        // through the server message handler.
                        ServerSocketCtrl.StopListen();
                        break;
                    default: break;
                }
                OperateType = SocketOperateType.None;
            }
            SetPortStatus(false);
        }
        /// <summary>
        /// Exceptions from the serial calls propagate. After a completed close the result is false,
        /// so it tells whether the port is still open, not whether closing succeeded.
        /// </summary>
        public bool ClosePort()
        {
            this.ExecClosePort();
            this.UpdatePortStatus();
            return (this.PortStatus);
        }

        /// <summary>
        /// Disconnects only a connected TCPIP client, but sets PortStatus false for every
        /// ConnectType and leaves OperateType as it was.
        /// </summary>
        public bool CloseSocketClient()
        {
            if (this.ConnectType == ConnectType.TCPIP && ClientSocketCtrl.IsConnected)
            {
                ClientSocketCtrl.Disconnect();
            }
            SetPortStatus(false);
            this.UpdatePortStatus();
            return (this.PortStatus);
        }

        /// <summary>
        /// Shows the serial DTR and RTS output lines on their indicators; RTS is shown only when
        /// Handshake is None. For TCPIP the DTR indicator shows the socket's connection state, and
        /// with OperateType None nothing changes.
        /// </summary>
        private void UpdatePortStatus()
        {
            if (this.ConnectType == ConnectType.DIRECT)
            {
                if (this.SerialPortCtrl.Handshake == Handshake.None)
                    this.PortStatusCtrl[ComPortSignalType.RTS] = this.SerialPortCtrl.RtsEnable;
                this.PortStatusCtrl[ComPortSignalType.DTR] = this.SerialPortCtrl.DtrEnable;
            }
            else if (this.ConnectType == ConnectType.TCPIP)
            {
                if (this.OperateType == SocketOperateType.SocketClient)
                {
                    this.PortStatusCtrl[ComPortSignalType.DTR] = this.ClientSocketCtrl.IsConnected;
                }
                else if (this.OperateType == SocketOperateType.SocketServer)
                {
                    this.PortStatusCtrl[ComPortSignalType.DTR] = this.ServerSocketCtrl.IsConnected;
                }
            }
        }

        /// <summary>
        /// Casts the char to a byte and formats it as one bracketed token.
        /// </summary>
        private string GetDisplayOutGoingDataString(char Data)
        { return (GetDisplayOutGoingDataString((byte)Data)); }
        /// <summary>
        /// Known control bytes become names such as "[TAB]" or "[CR]". A value matching no case,
        /// say 200, becomes "[0xC8]", because X2 gives two uppercase hex digits.
        /// </summary>
        private string GetDisplayOutGoingDataString(byte Value)
        {
            string Str = "[";
            switch (Value)
            {
                case CtrlChar.Bc_Tab: Str += "TAB"; break;
                case CtrlChar.Bc_SOH: Str += "SOH"; break;
                case CtrlChar.Bc_STX: Str += "STX"; break;
                case CtrlChar.Bc_ETX: Str += "ETX"; break;
                case CtrlChar.Bc_EOT: Str += "EOT"; break;
                case CtrlChar.Bc_ACK: Str += "ACK"; break;
                case CtrlChar.Bc_NAK: Str += "NAK"; break;
                case CtrlChar.Bc_CAN: Str += "CAN"; break;
                case CtrlChar.Bc_Return: Str += "CR"; break;
                case CtrlChar.Bc_ESC: Str += "ESC"; break;
                case CtrlChar.Bc_LineFeed: Str += "LF"; break;
                default:
                    Str += "0x";
                    Str += Value.ToString("X2");
                    break;
            }
            Str += "]";
            return (Str);
        }

        /// <summary>
        /// Prints nothing unless DisplayOutGoingData is set; otherwise prints "&gt;" followed by
        /// the token, then a line feed.
        /// </summary>
        private void ExecDisplayOutGoingData(char Data)
        {
            if (this.DisplayOutGoingData == true)
            {
                string Str = ">" + this.GetDisplayOutGoingDataString(Data);

                this.SendToTerminal(Str + CtrlString.LF);
            }
        }
        /// <summary>
        /// One token per character after a leading "&gt;", then a line feed: "AB", with neither
        /// character matching a named case, prints "&gt;[0x41][0x42]".
        /// </summary>
        private void ExecDisplayOutGoingData(string Data)
        {
            if (this.DisplayOutGoingData == true)
            {
                string Str = ">";

                for (int i = 0; i < Data.Length; i++)
                {
                    Str += this.GetDisplayOutGoingDataString(Data[i]);
                }
                this.SendToTerminal(Str + CtrlString.LF);
            }
        }
        /// <summary>
        /// Index is a local copy, so the caller's value is untouched; it prints Data[Index] through
        /// Data[Index+Count-1].
        /// </summary>
        private void ExecDisplayOutGoingData(byte[] Data, int Index, int Count)
        {
            if (this.DisplayOutGoingData == true)
            {
                string Str = ">";

                for (int i = 0; i < Count; i++)
                {
                    Str += this.GetDisplayOutGoingDataString(Data[Index++]);
                }
                this.SendToTerminal(Str + CtrlString.LF);
            }
        }
        private void ExecDisplayOutGoingData(char[] Data, int Index, int Count)
        {
            if (this.DisplayOutGoingData == true)
            {
                string Str = ">";

                for (int i = 0; i < Count; i++)
                {
                    Str += this.GetDisplayOutGoingDataString(Data[Index++]);
                }
                this.SendToTerminal(Str + CtrlString.LF);
            }
        }

        /// <summary>
        /// Returns false without writing when the port is closed. With pacing, each character, the
        /// first included, waits SendOutCharWait, so "ABC" at 50 takes at least 150. The port state
        /// is checked between characters, and with no handshake RTS is raised before each write.
        /// The first failing write ends the loop with false; characters already sent stay sent. On
        /// a TCPIP link with OperateType None nothing is written, yet the result stays true.
        /// </summary>
        public bool WriteToPort(string Data)
        {
            bool Done = this.PortStatus;

            if (Done)
            {
                if (this.SendOutCharWait > 0)
                {
                    for (int i = 0; i < Data.Length; i++)
                    {
                        int WaitDone = Environment.TickCount + this.SendOutCharWait;
                        // Polls with 1 ms sleeps until TickCount reaches the deadline, blocking
                        // the calling thread, which is the UI thread when the call comes from a
                        // key press.
                        while (Environment.TickCount < WaitDone)
                        {
                            System.Threading.Thread.Sleep(1);
                        }
                        // A close during a paced send stops it at once with false.
                        if (this.PortStatus == false) return (false);
                        this.PortStatusCtrl.RaisePortStatusSignal(ComPortSignalType.TXD, 50);
                        if (this.ConnectType == ConnectType.DIRECT)
                        {
                            if (this.SerialPortCtrl.Handshake == Handshake.None)
                            {
                                SerialPortCtrl.RtsEnable = true;
                            }
                            try
                            {
                                this.SerialPortCtrl.Write(Data[i].ToString());
                            }
                            catch
                            {
                                Done = false;
                                break;
                            }
                        }
                        else if (this.ConnectType == ConnectType.TCPIP)
                        {
                            if (this.OperateType == SocketOperateType.SocketClient)
                            {
                                try
                                {
                                    ClientSocketCtrl.WriteAsync(Data[i]);
                                }
                                catch
                                {
                                    Done = false;
                                    break;
                                }
                            }
                            else if (this.OperateType == SocketOperateType.SocketServer)
                            {
                                try
                                {
                                    this.ServerSocketCtrl.ClientSocketCtrl.WriteAsync(Data[i]);
                                }
                                catch
                                {
                                    Done = false;
                                    break;
                                }
                            }
                        }
                    }
                }
                else
                {
                    // Unpaced path: one indicator pulse and a single write of the whole string.
                    this.PortStatusCtrl.RaisePortStatusSignal(ComPortSignalType.TXD, 100);
                    if (this.ConnectType == ConnectType.DIRECT)
                    {
                        if (this.SerialPortCtrl.Handshake == Handshake.None)
                        {
                            SerialPortCtrl.RtsEnable = true;
                        }
                        try
                        {
                            this.SerialPortCtrl.Write(Data);
                        }
                        catch
                        {
                            Done = false;
                        }
                    }
                    else if (this.ConnectType == ConnectType.TCPIP)
                    {
                        if (this.OperateType == SocketOperateType.SocketClient)
                        {
                            try
                            {
                                ClientSocketCtrl.WriteAsync(Data);
                            }
                            catch
                            {
                                Done = false;
                            }
                        }
                        else if (this.OperateType == SocketOperateType.SocketServer)
                        {
                            try
                            {
                                this.ServerSocketCtrl.ClientSocketCtrl.WriteAsync(Data);
                            }
                            catch
                            {
                                Done = false;
                            }
                        }
                    }
                }
            }
            return (Done);
        }
        /// <summary>
        /// Works like the string overload over Data[Index] through Data[Index+Count-1]; Index is
        /// advanced only after each successful one-byte write. Index 2 and Count 3 send Data[2],
        /// Data[3] and Data[4], in that order.
        /// </summary>
        public bool WriteToPort(byte[] Data, int Index, int Count)
        {
            bool Done = this.PortStatus;

            if (Done)
            {
                if (this.SendOutCharWait > 0)
                {
                    for (int i = 0; i < Count; i++)
                    {
                        int WaitDone = Environment.TickCount + this.SendOutCharWait;
                        while (Environment.TickCount < WaitDone)
                        {
                            System.Threading.Thread.Sleep(1);
                        }
                        if (this.PortStatus == false) return (false);
                        this.PortStatusCtrl.RaisePortStatusSignal(ComPortSignalType.TXD, 50);
                        if (this.ConnectType == ConnectType.DIRECT)
                        {
                            if (this.SerialPortCtrl.Handshake == Handshake.None)
                            {
                                SerialPortCtrl.RtsEnable = true;
                            }
                            try
                            {
                                this.SerialPortCtrl.Write(Data, Index, 1);
                                Index++;
                            }
                            catch
                            {
                                Done = false;
                                break;
                            }
                        }
                        else if (this.ConnectType == ConnectType.TCPIP)
                        {
                            if (this.OperateType == SocketOperateType.SocketClient)
                            {
                                try
                                {
                                    ClientSocketCtrl.WriteAsync(Data[Index]);
                                    Index++;
                                }
                                catch
                                {
                                    Done = false;
                                    break;
                                }
                            }
                            else if (this.OperateType == SocketOperateType.SocketServer)
                            {
                                try
                                {
                                    this.ServerSocketCtrl.ClientSocketCtrl.WriteAsync(Data[Index]);
                                    Index++;
                                }
                                catch
                                {
                                    Done = false;
                                    break;
                                }
                            }
                        }
                    }
                }
                else
                {
                    this.PortStatusCtrl.RaisePortStatusSignal(ComPortSignalType.TXD, 100);
                    if (this.ConnectType == ConnectType.DIRECT)
                    {
                        if (this.SerialPortCtrl.Handshake == Handshake.None)
                        {
                            SerialPortCtrl.RtsEnable = true;
                        }
                        try
                        {
                            this.SerialPortCtrl.Write(Data, Index, Count);
                        }
                        catch
                        {
                            Done = false;
                        }
                    }
                    else if (this.ConnectType == ConnectType.TCPIP)
                    {
                        if (this.OperateType == SocketOperateType.SocketClient)
                        {
                            try
                            {
                                ClientSocketCtrl.WriteAsync(Data, Index, Count);
                            }
                            catch
                            {
                                Done = false;
                            }
                        }
                        else if (this.OperateType == SocketOperateType.SocketServer)
                        {
                            try
                            {
                                this.ServerSocketCtrl.ClientSocketCtrl.WriteAsync(Data, Index, Count);
                            }
                            catch
                            {
                                Done = false;
                            }
                        }
                    }
                }
            }
            return (Done);
        }
        /// <summary>
        /// Sends the whole array; a null array throws a NullReferenceException when its Length is
        /// read.
        /// </summary>
        public bool WriteToPort(byte[] Data)
        { return (this.WriteToPort(Data, 0, Data.Length)); }
        /// <summary>
        /// Sends one character with no pacing; the result is false only when the port is closed or
        /// the write throws.
        /// </summary>
        public bool WriteToPort(char Data)
        {
            bool Done = this.PortStatus;

            if (Done)
            {
                this.PortStatusCtrl.RaisePortStatusSignal(ComPortSignalType.TXD, 50);
                if (this.ConnectType == ConnectType.DIRECT)
                {
                    if (this.SerialPortCtrl.Handshake == Handshake.None)
                    {
                        SerialPortCtrl.RtsEnable = true;
                    }
                    try
                    {
                        this.SerialPortCtrl.Write(Data.ToString());
                    }
                    catch
                    {
                        Done = false;
                    }
                }
                else if (this.ConnectType == ConnectType.TCPIP)
                {
                    if (this.OperateType == SocketOperateType.SocketClient)
                    {
                        try
                        {
                            ClientSocketCtrl.WriteAsync(Data);
                        }
                        catch
                        {
                            Done = false;
                        }
                    }
                    else if (this.OperateType == SocketOperateType.SocketServer)
                    {
                        try
                        {
                            this.ServerSocketCtrl.ClientSocketCtrl.WriteAsync(Data);
                        }
                        catch
                        {
                            Done = false;
                        }
                    }
                }
            }
            return (Done);
        }

        /// <summary>
        /// The constructor sets it to true; it only takes effect at the next SetRecordingType or
        /// StartRecording.
        /// </summary>
        public bool DiscardNullCharWhenRecordingTypeIsNotBYTE { get; set; }

        /// <summary>
        /// Stops recording first so no handler pushes data while the stream is rebuilt.
        /// ExecDiscardNull is true only when the flag is on and the type is not Byte:
        /// ByteMemoryStream with the flag on drops zero bytes, Byte keeps them.
        /// </summary>
        public void SetRecordingType(PortRecordingType RecordingType)
        {
            this.StopRecording();
            this.ExecDiscardNull = this.DiscardNullCharWhenRecordingTypeIsNotBYTE && (RecordingType != PortRecordingType.Byte);
            // On the serial line the flag also goes to SerialPort.DiscardNull. Zero bytes are then
            // removed before Read, so they vanish from the terminal and OnDataReceived as well,
            // not only from the recording.
            // Mono leaves DiscardNull unimplemented; the recording still drops zero bytes through ExecDiscardNull.
            try { this.SerialPortCtrl.DiscardNull = this.ExecDiscardNull; } catch (NotImplementedException) { }
            // Resetting the counter does not disturb the WaitData loops, which only compare it
            // with their own snapshot.
            this.LastReceivedCount = 0L;
            this.PortDataCtrl.ResetForInitPortStream();
            this.PortDataCtrl.InitPortStream(RecordingType);
            // StartRecording sets Recording only after this returns, so handlers push nothing into
            // PortDataCtrl until all three PortDataCtrl calls have run in this order.
            this.PortDataCtrl.WaitOneForInitPortStream();
        }
        public void StartRecording(PortRecordingType RecordingType)
        {
            SetRecordingType(RecordingType);
            this.Recording = true;
        }
        public void SetRecordingType(System.IO.FileStream Writer)
        {
            this.StopRecording();
            // With a file stream there is no recording type to check, so the flag alone decides.
            this.ExecDiscardNull = this.DiscardNullCharWhenRecordingTypeIsNotBYTE;
            // Mono leaves DiscardNull unimplemented; the recording still drops zero bytes through ExecDiscardNull.
            try { this.SerialPortCtrl.DiscardNull = this.ExecDiscardNull; } catch (NotImplementedException) { }
            this.LastReceivedCount = 0L;
            this.PortDataCtrl.ResetForInitPortStream();
            this.PortDataCtrl.InitPortStream(Writer);
            this.PortDataCtrl.WaitOneForInitPortStream();
        }
        public void StartRecording(System.IO.FileStream Writer)
        {
            SetRecordingType(Writer);
            this.Recording = true;
        }

        /// <summary>
        /// Recording is cleared first; input still queued on the active link is then discarded, so
        /// it never reaches the terminal or a later recording. Serial errors are swallowed here,
        /// socket ones are not.
        /// </summary>
        public void StopRecording()
        {
            this.Recording = false;
            if (this.ConnectType == ConnectType.DIRECT)
            {
                if (this.SerialPortCtrl.IsOpen == true)
                {
                    try
                    {
                        this.SerialPortCtrl.DiscardInBuffer();
                    }
                    catch { ;}
                }
            }
            else if (this.ConnectType == ConnectType.TCPIP)
            {
                if (this.OperateType == SocketOperateType.SocketClient)
                {
                    if (this.ClientSocketCtrl.IsConnected == true)
                    {
                        this.ClientSocketCtrl.DiscardInBuffer();
                    }
                }
                else if (this.OperateType == SocketOperateType.SocketServer)
                {
                    if (this.ServerSocketCtrl.IsConnected)
                    {
                        this.ServerSocketCtrl.ClientSocketCtrl.DiscardInBuffer();
                    }
                }
            }
        }

        /// <summary>
        /// These readers return what PortDataCtrl has gathered; the recording type chosen at
        /// StartRecording decides what that is.
        /// </summary>
        public string GetPortString()
        { return (this.PortDataCtrl.GetPortString()); }
        public byte[] GetPortByteArray()
        { return (this.PortDataCtrl.GetPortByteArray()); }
        public int TotalReceivedDataLength
        { get { return (this.PortDataCtrl.TotalReceivedDataLength); } }
        public int DelimitedDataCount
        { get { return (this.PortDataCtrl.AccumulatedDelimitedDataCount); } }

        /// <summary>
        /// Saves the lines shown in the terminal, not the recorded port data.
        /// </summary>
        public void SaveToFile(string FileName)
        {
            FileReadWriteUtility.WriteToFile(FileName, this.TerminalTextCtrl.Lines);
        }
        #endregion Port Control Methods

        #region Fax-Modem Interface
        /// <summary>
        /// The forms without a recording type record into the ring buffer (ByteCircularArray).
        /// </summary>
        public bool TalkToLogger(string Command, bool Recording)
        { return (this.TalkToLogger(Command, Recording, PortRecordingType.ByteCircularArray)); }
        /// <summary>
        /// Uses the same ring-buffer recording type as the form above.
        /// </summary>
        public bool TalkToLogger(string Command, string WaitResponse, int TimeOutForFirstByte, int TimeOutForInterval)
        { return (this.TalkToLogger(Command, WaitResponse, TimeOutForFirstByte, TimeOutForInterval, PortRecordingType.ByteCircularArray)); }
        /// <summary>
        /// ResetJob runs first so an old interrupt cannot cut this job short. ByteFileStream is
        /// remapped to ByteMemoryStream, because a file recording needs the FileStream overloads.
        /// It does not wait: true means the write succeeded, and with Recording set the recording
        /// keeps running for the caller to read and stop. A closed port returns false and leaves
        /// the recording state as it was.
        /// </summary>
        public bool TalkToLogger(string Command, bool Recording, PortRecordingType RecordingType)
        {
            this.ResetJob();
            if (RecordingType == PortRecordingType.ByteFileStream) RecordingType = PortRecordingType.ByteMemoryStream;
            if (this.PortStatus)
            {
                if (Recording)
                    this.StartRecording(RecordingType);
                else
                    this.StopRecording();
                if (this.WriteToPort(Command)) return (true);
                else
                    this.StopRecording();
            }
            return (false);
        }
        /// <summary>
        /// Byte-array twin of the overload above, with the same remapping, write and
        /// stop-on-failure order.
        /// </summary>
        public bool TalkToLogger(byte[] Command, bool Recording, PortRecordingType RecordingType)
        {
            this.ResetJob();
            if (RecordingType == PortRecordingType.ByteFileStream) RecordingType = PortRecordingType.ByteMemoryStream;
            if (this.PortStatus)
            {
                if (Recording)
                    this.StartRecording(RecordingType);
                else
                    this.StopRecording();
                if (this.WriteToPort(Command)) return (true);
                else
                    this.StopRecording();
            }
            return (false);
        }
        /// <summary>
        /// A null WaitResponse delegates to the overload that succeeds on any data. Otherwise it
        /// records, sets the response to look for after StartRecording has reset the stream,
        /// writes, and blocks on Join until WaitData0202 ends. It then stops recording and returns
        /// whether the response was seen.
        /// </summary>
        public bool TalkToLogger(string Command, string WaitResponse,
                               int TimeOutForFirstByte, int TimeOutForInterval,
                               PortRecordingType RecordingType)
        {
            if (WaitResponse == null) return (this.TalkToLogger(Command, TimeOutForFirstByte, TimeOutForInterval, RecordingType));
            this.ResetJob();
            if (RecordingType == PortRecordingType.ByteFileStream) RecordingType = PortRecordingType.ByteMemoryStream;
            if (this.PortStatus == false) return (false);
            this.StartRecording(RecordingType);
            this.PortDataCtrl.WaitResponse = WaitResponse;
            if (this.WriteToPort(Command) == false)
            {
                this.StopRecording();
                return (false);
            }
            WaitControl ObjWaitControl = new WaitControl(TimeOutForFirstByte, TimeOutForInterval, WaitResponse);
            // A separate thread that is joined at once still blocks the caller for the whole wait,
            // including a UI thread.
            System.Threading.Thread ThreadExec = new System.Threading.Thread(WaitData0202) { Priority = System.Threading.ThreadPriority.Normal };
            ThreadExec.Start(ObjWaitControl);
            ThreadExec.Join();
            this.StopRecording();
            return (this.PortDataCtrl.WaitResponseFound);
        }
        /// <summary>
        /// Same sequence, with the recording going to the given FileStream.
        /// </summary>
        public bool TalkToLogger(string Command, string WaitResponse,
                               int TimeOutForFirstByte, int TimeOutForInterval,
                               System.IO.FileStream Writer)
        {
            if (WaitResponse == null) return (this.TalkToLogger(Command, TimeOutForFirstByte, TimeOutForInterval, Writer));
            this.ResetJob();
            if (this.PortStatus == false) return (false);
            this.StartRecording(Writer);
            this.PortDataCtrl.WaitResponse = WaitResponse;
            if (this.WriteToPort(Command) == false)
            {
                this.StopRecording();
                return (false);
            }
            WaitControl ObjWaitControl = new WaitControl(TimeOutForFirstByte, TimeOutForInterval, WaitResponse);
            System.Threading.Thread ThreadExec = new System.Threading.Thread(WaitData0202) { Priority = System.Threading.ThreadPriority.Normal };
            ThreadExec.Start(ObjWaitControl);
            ThreadExec.Join();
            this.StopRecording();
            return (this.PortDataCtrl.WaitResponseFound);
        }
        /// <summary>
        /// Waits first on the long countdown for the first byte; each change of LastReceivedCount
        /// switches it to the short countdown and restarts it. With timeouts 3000 and 500, silence
        /// ends the wait at 3000; bytes at 1000, 1200 and 1400 end it about 500 after 1400. It
        /// leaves early on a closed port, a found response or an interrupt.
        /// </summary>
        private void WaitData0202(object ObjWaitCtrl)
        {
            WaitControl ObjWaitControl = ObjWaitCtrl as WaitControl;
            // Bytes counted before this snapshot, for example a reply already received while the
            // thread was starting, do not switch the wait to the short countdown.
            long LastCount = this.LastReceivedCount;
            ObjWaitControl.StartLongTimerCountDown();
            while (ObjWaitControl.NotTimeOut())
            {
                if (this.PortStatus == false) break;
                if (this.IsInterruptJobPending) return;
                if (this.PortDataCtrl.WaitResponseFound) break;
                if (LastCount != this.LastReceivedCount)
                {
                    LastCount = this.LastReceivedCount;
                    ObjWaitControl.StartShortTimerCountDown();
                }
                ObjWaitControl.Sleep();
            }
        }
        /// <summary>
        /// Succeeds when anything at all was recorded, even if the wait ended through an interrupt
        /// or a closed port.
        /// </summary>
        public bool TalkToLogger(string Command,
                               int TimeOutForFirstByte, int TimeOutForInterval,
                               PortRecordingType RecordingType)
        {
            this.ResetJob();
            if (RecordingType == PortRecordingType.ByteFileStream) RecordingType = PortRecordingType.ByteMemoryStream;
            if (this.PortStatus == false) return (false);
            this.StartRecording(RecordingType);
            if (this.WriteToPort(Command) == false)
            {
                this.StopRecording();
                return (false);
            }
            WaitControl ObjWaitControl = new WaitControl(TimeOutForFirstByte, TimeOutForInterval);
            System.Threading.Thread ThreadExec = new System.Threading.Thread(WaitData0301) { Priority = System.Threading.ThreadPriority.Normal };
            ThreadExec.Start(ObjWaitControl);
            ThreadExec.Join();
            this.StopRecording();
            return ((this.PortDataCtrl.TotalReceivedDataLength > 0));
        }
        public bool TalkToLogger(byte[] Command,
                               int TimeOutForFirstByte, int TimeOutForInterval,
                               PortRecordingType RecordingType)
        {
            this.ResetJob();
            if (RecordingType == PortRecordingType.ByteFileStream) RecordingType = PortRecordingType.ByteMemoryStream;
            if (this.PortStatus == false) return (false);
            this.StartRecording(RecordingType);
            if (this.WriteToPort(Command) == false)
            {
                this.StopRecording();
                return (false);
            }
            WaitControl ObjWaitControl = new WaitControl(TimeOutForFirstByte, TimeOutForInterval);
            System.Threading.Thread ThreadExec = new System.Threading.Thread(WaitData0301) { Priority = System.Threading.ThreadPriority.Normal };
            ThreadExec.Start(ObjWaitControl);
            ThreadExec.Join();
            this.StopRecording();
            return ((this.PortDataCtrl.TotalReceivedDataLength > 0));
        }
        public bool TalkToLogger(string Command,
                               int TimeOutForFirstByte, int TimeOutForInterval,
                               System.IO.FileStream Writer)
        {
            this.ResetJob();
            if (this.PortStatus == false) return (false);
            this.StartRecording(Writer);
            if (this.WriteToPort(Command) == false)
            {
                this.StopRecording();
                return (false);
            }
            WaitControl ObjWaitControl = new WaitControl(TimeOutForFirstByte, TimeOutForInterval);
            System.Threading.Thread ThreadExec = new System.Threading.Thread(WaitData0301) { Priority = System.Threading.ThreadPriority.Normal };
            ThreadExec.Start(ObjWaitControl);
            ThreadExec.Join();
            this.StopRecording();
            return ((this.PortDataCtrl.TotalReceivedDataLength > 0));
        }
        public bool TalkToLogger(byte[] Command,
                               int TimeOutForFirstByte, int TimeOutForInterval,
                               System.IO.FileStream Writer)
        {
            this.ResetJob();
            if (this.PortStatus == false) return (false);
            this.StartRecording(Writer);
            if (this.WriteToPort(Command) == false)
            {
                this.StopRecording();
                return (false);
            }
            WaitControl ObjWaitControl = new WaitControl(TimeOutForFirstByte, TimeOutForInterval);
            System.Threading.Thread ThreadExec = new System.Threading.Thread(WaitData0301) { Priority = System.Threading.ThreadPriority.Normal };
            ThreadExec.Start(ObjWaitControl);
            ThreadExec.Join();
            this.StopRecording();
            return ((this.PortDataCtrl.TotalReceivedDataLength > 0));
        }
        /// <summary>
        /// Same countdown scheme as WaitData0202 but with no response check, so only a timeout, a
        /// closed port or an interrupt ends it.
        /// </summary>
        private void WaitData0301(object ObjWaitCtrl)
        {
            WaitControl ObjWaitControl = ObjWaitCtrl as WaitControl;
            long LastCount = this.LastReceivedCount;
            ObjWaitControl.StartLongTimerCountDown();
            while (ObjWaitControl.NotTimeOut())
            {
                if (this.PortStatus == false) return;
                if (this.IsInterruptJobPending) return;
                if (LastCount != this.LastReceivedCount)
                {
                    LastCount = this.LastReceivedCount;
                    ObjWaitControl.StartShortTimerCountDown();
                }
                ObjWaitControl.Sleep();
            }
        }

        /// <summary>
        /// Unlike TalkToLogger, the first timeout covers the whole search for the response rather
        /// than just the first byte, and incoming data does not shorten it.
        /// </summary>
        public bool TalkToLoggerAndWaitUntil(string Command, string WaitResponse,
                               int TimeOutForResponseString, int TimeOutForInterval,
                               PortRecordingType RecordingType)
        {
            this.ResetJob();
            if (RecordingType == PortRecordingType.ByteFileStream) RecordingType = PortRecordingType.ByteMemoryStream;
            if (this.PortStatus == false) return (false);
            this.StartRecording(RecordingType);
            this.PortDataCtrl.WaitResponse = WaitResponse;
            if (this.WriteToPort(Command) == false)
            {
                this.StopRecording();
                return (false);
            }
            WaitControl ObjWaitControl = new WaitControl(TimeOutForResponseString, TimeOutForInterval, WaitResponse);
            System.Threading.Thread ThreadExec = new System.Threading.Thread(WaitData0401) { Priority = System.Threading.ThreadPriority.Normal };
            ThreadExec.Start(ObjWaitControl);
            ThreadExec.Join();
            this.StopRecording();
            return (this.PortDataCtrl.WaitResponseFound);
        }
        /// <summary>
        /// Phase one waits out the long countdown for the response, ignoring the data flow. If any
        /// bytes came during it, phase two continues while data keeps arriving, restarting the
        /// short countdown on each change. With 5000 and 500 and data still flowing at 5000, it
        /// waits until 500 pass with no byte or the response is found; if nothing arrived during
        /// phase one it returns straight away.
        /// </summary>
        private void WaitData0401(object ObjWaitCtrl)
        {
            WaitControl ObjWaitControl = ObjWaitCtrl as WaitControl;
            long LastCount = this.LastReceivedCount;
            ObjWaitControl.StartLongTimerCountDown();
            while (ObjWaitControl.NotTimeOut())
            {
                if (this.PortStatus == false) return;
                if (this.IsInterruptJobPending) return;
                if (this.PortDataCtrl.WaitResponseFound) return;
                ObjWaitControl.Sleep();
            }
            if (LastCount != this.LastReceivedCount)
            {
                LastCount = this.LastReceivedCount;
                ObjWaitControl.StartShortTimerCountDown();
                while (ObjWaitControl.NotTimeOut())
                {
                    if (this.PortStatus == false) return;
                    if (this.IsInterruptJobPending) return;
                    if (this.PortDataCtrl.WaitResponseFound) return;
                    if (LastCount != this.LastReceivedCount)
                    {
                        LastCount = this.LastReceivedCount;
                        ObjWaitControl.StartShortTimerCountDown();
                    }
                    ObjWaitControl.Sleep();
                }
            }
        }
        #endregion Fax-Modem Interface

        /// <summary>
        /// Controls whether key presses are sent; SetPortStatus overwrites it on every open and
        /// close.
        /// </summary>
        public bool TerminalActive
        {
            get { return (this.TerminalTextCtrl.TerminalActive); }
            set { this.TerminalTextCtrl.TerminalActive = value; }
        }
        /// <summary>
        /// Gates the echo of received bytes in all three handlers; ExecClosePort clears it before
        /// closing.
        /// </summary>
        public bool TerminalReceiveData
        {
            get { return (this.TerminalTextCtrl.TerminalReceiveData); }
            set { this.TerminalTextCtrl.TerminalReceiveData = value; }
        }

        public bool ResetTerminalFont
        {
            get { return (this.TerminalTextCtrl.ResetTerminalFont); }
            set { this.TerminalTextCtrl.ResetTerminalFont = value; }
        }
        /// <summary>
        /// Writes only to the local terminal display; nothing goes to the port.
        /// </summary>
        public void SendToTerminal(char CharData)
        { this.TerminalTextCtrl.SendToTerminal(CharData); }
        public void SendToTerminal(string StringData)
        { this.TerminalTextCtrl.SendToTerminal(StringData); }
        public void LineFeedTerminal()
        { this.TerminalTextCtrl.SendToTerminal('\n'); }
        public void ClearTerminal()
        { this.TerminalTextCtrl.ClearTerminal(); }

        /// <summary>
        /// Defaults are carriage return and line feed, with UseDelimiter off, as set in
        /// InitializeComponent.
        /// </summary>
        public char Delimiter1
        {
            get { return (this.PortDataCtrl.Delimiter1); }
            set { this.PortDataCtrl.Delimiter1 = value; }
        }
        public char Delimiter2
        {
            get { return (this.PortDataCtrl.Delimiter2); }
            set { this.PortDataCtrl.Delimiter2 = value; }
        }
        public bool UseDelimiter
        {
            get { return (this.PortDataCtrl.UseDelimiter); }
            set { this.PortDataCtrl.UseDelimiter = value; }
        }

        /// <summary>
        /// Takes the next entry from PortDataCtrl's delimited list; DelimitedDataListCount tells
        /// how many are left.
        /// </summary>
        public string PopDelimitedString()
        { return (this.PortDataCtrl.PopFromDelimitedDataList()); }
        public int DelimitedDataListCount
        { get { return (this.PortDataCtrl.DelimitedDataListCount); } }

        #region // Serial Port Events //
        /// <summary>
        /// Raised by SerialPort on a secondary thread. It copies the reported line state into its
        /// indicator, pulses RING for 500 and then refreshes the DTR and RTS indicators.
        /// </summary>
        private void SerialPortCtrl_PinChanged(object sender, SerialPinChangedEventArgs e)
        {
            switch (e.EventType)
            {
                case SerialPinChange.Break:
                    this.PortStatusCtrl[ComPortSignalType.BREAK] = this.SerialPortCtrl.BreakState;
                    break;
                case SerialPinChange.CDChanged:
                    this.PortStatusCtrl[ComPortSignalType.DCD] = this.SerialPortCtrl.CDHolding;
                    break;
                case SerialPinChange.CtsChanged:
                    this.PortStatusCtrl[ComPortSignalType.CTS] = this.SerialPortCtrl.CtsHolding;
                    break;
                case SerialPinChange.DsrChanged:
                    this.PortStatusCtrl[ComPortSignalType.DSR] = this.SerialPortCtrl.DsrHolding;
                    break;
                case SerialPinChange.Ring:
                    this.PortStatusCtrl.RaisePortStatusSignal(ComPortSignalType.RING, 500);
                    break;
            }
            this.UpdatePortStatus();
        }

        /// <summary>
        /// Holds SerialReadLock for the whole read and sets PortDataProcessing, so socket handlers
        /// skip their reads meanwhile. Bytes are counted before recording and echo, the reverse of
        /// the socket handlers. Errors are swallowed with no terminal message.
        /// </summary>
        private void SerialPortCtrl_DataReceived(object sender, SerialDataReceivedEventArgs e)
        {
            if (this.SerialPortCtrl.IsOpen == false) return;
            // Re-entry guard: a DataReceived raised while the previous one is still running
            // waits for it to finish and then reads what is left in the driver buffer.
            Monitor.Enter(this.SerialReadLock);
            this.PortDataProcessing = true;
            try
            {
                this.PortStatusCtrl.RaisePortStatusSignal(ComPortSignalType.RXD, 100);
                int Count = this.SerialPortCtrl.BytesToRead;
                if (Count > 0)
                {
                    byte[] Data = new byte[Count];
                    // Data.Length equals Count here, so Math.Min yields Count; Read may still
                    // return fewer bytes, and Count takes that value.
                    Count = this.SerialPortCtrl.Read(Data, 0, Math.Min(Count, Data.Length));
                    if (Count > 0)
                    {
                        this.LastReceivedCount += Count;
                        if (this.TerminalReceiveData)
                        {
                            this.TerminalTextCtrl.SendToTerminal(Data);
                        }
                        if (this.Recording)
                        {
                            bool IsDelimiterFound = false;
                            this.PortDataCtrl.PushToPortStream(Data, 0, Count, this.ExecDiscardNull, ref IsDelimiterFound);
                            if (IsDelimiterFound)
                            {
                                if (this.OnDelimiterData != null) this.OnDelimiterData(this, new EventArgs());
                            }
                        }
                        if (this.OnDataReceived != null)
                        { this.OnDataReceived(this, new PortDataEventArg(null, Data, 0, Count)); }
                        if (this.OnDataAvailable != null) { this.OnDataAvailable(this, new EventArgs()); }
                    }
                }
            }
            catch
            {
                ;
            }
            finally
            {
                // Cleared before the lock is released, so a waiting DataReceived call finds the
                // flag already down when it enters.
                this.PortDataProcessing = false;
                Monitor.Exit(this.SerialReadLock);
            }
        }
        #endregion // Serial Port Events //

        #region Socket Client Events
        /// <summary>
        /// Same read path as the server handler, but it reads from the client socket passed in the
        /// event arguments.
        /// </summary>
        private void ClientSocketCtrl_OnDataAvailable(object sender, SocketPortDataEventArgs e)
        {
            this.SocketPortDataStatus = e.Argument.DataType;
            if (this.PortDataProcessing)
            {
                this.SocketPortDataStatus = e.Argument.DataType;
                return;
            }
            if (e.Argument.ClientSocketCtrl.Available > 0)
            {
                this.PortDataProcessing = true;
                this.PortStatusCtrl.RaisePortStatusSignal(ComPortSignalType.RXD, 100);

                try
                {
                    int Count = e.Argument.ClientSocketCtrl.Available;
                    byte[] Data = new byte[Count];

                    Count = e.Argument.ClientSocketCtrl.Read(Data);
                    if (Count > 0)
                    {
                        if (this.TerminalReceiveData)
                        {
                            this.TerminalTextCtrl.SendToTerminal(Data);
                        }
                        if (this.Recording)
                        {
                            bool DelimiterDataAvailable = false;
                            this.PortDataCtrl.PushToPortStream(Data, 0, Count, this.ExecDiscardNull, ref DelimiterDataAvailable);
                            if (DelimiterDataAvailable)
                            {
                                if (this.OnDelimiterData != null) OnDelimiterData(this, new EventArgs());
                            }
                        }
                        this.LastReceivedCount += Count;
                        if (this.OnDataReceived != null)
                        { this.OnDataReceived(this, new PortDataEventArg(null, Data, 0, Count)); }
                        if (this.OnDataAvailable != null) { this.OnDataAvailable(this, new EventArgs()); }
                    }

                }
                catch
                {
                    this.SendToTerminal(CtrlString.LF + "SocketPort.Read Error" + CtrlString.LF);
                }
                finally
                {
                    this.PortDataProcessing = false;
                }
            }
            e.Argument.ClientSocketCtrl.ResetDataAvailableNotification();
        }
        #endregion Socket Client Events

        /// <summary>
        /// Connected and Disconnected may arrive off the UI thread; SetPortStatus posts the open
        /// and closed events with BeginInvoke, but the socket events here are raised on the
        /// arriving thread. Other message types only update SocketPortDataStatus.
        /// </summary>
        private void ClientSocketCtrl_OnEventMessage(object sender, SocketPortMessageEventArgs e)
        {
            this.SocketPortDataStatus = e.Argument;
            switch (e.Argument)
            {
                case SocketMessageType.Connected:
                    this.SetPortStatus(true);
                    this.PortStatusCtrl[ComPortSignalType.DSR] = true;
                    if (this.OnSocketClientConnected != null) OnSocketClientConnected(this, new EventArgs());
                    break;
                case SocketMessageType.ConnectFailed:
                case SocketMessageType.Disconnected:
                    this.SetPortStatus(false);
                    this.PortStatusCtrl[ComPortSignalType.DSR] = false;
                    if (this.OnSocketClientDisconnected != null) OnSocketClientDisconnected(this, new EventArgs());
                    break;
                default: break;
            }
        }

        /// <summary>
        /// Builds every component into the container and sets defaults: CR and LF delimiters with
        /// delimiting off, red and dark green indicator colours, client socket values, and a
        /// Courier New font that the constructor then replaces. The colour and font handlers are
        /// wired only after the initial values are set, so the constructor copies those values to
        /// the text box itself.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.SerialPortCtrl = new System.IO.Ports.SerialPort(this.components);
            this.PortDataCtrl = new PortDataControl(this.components);
            this.PortStatusCtrl = new TerminalStatusControl(this.components);
            this.ClientSocketCtrl = new ClientSocketControl(this.components);
            this.ServerSocketCtrl = new ServerSocketControl(this.components);
            this.SuspendLayout();
            // 
            // SerialPortCtrl
            // 
            this.SerialPortCtrl.PinChanged += new System.IO.Ports.SerialPinChangedEventHandler(this.SerialPortCtrl_PinChanged);
            this.SerialPortCtrl.DataReceived += new System.IO.Ports.SerialDataReceivedEventHandler(this.SerialPortCtrl_DataReceived);
            // 
            // PortDataCtrl
            // 
            this.PortDataCtrl.Delimiter1 = '\r';
            this.PortDataCtrl.Delimiter2 = '\n';
            this.PortDataCtrl.UseDelimiter = false;
            // 
            // PortStatusCtrl
            // 
            this.PortStatusCtrl.OffColor = System.Drawing.Color.DarkGreen;
            this.PortStatusCtrl.OnColor = System.Drawing.Color.Red;
            this.PortStatusCtrl.StatusColorItem = StatusColorItemType.ForeColor;
            // 
            // ClientSocketCtrl
            // 
            this.ClientSocketCtrl.RemoteIpAddress = "127.0.0.1";
            this.ClientSocketCtrl.SocketBreakUpCount = 20;
            this.ClientSocketCtrl.SocketClient = null;
            this.ClientSocketCtrl.SocketPollWaitTime = 5;
            this.ClientSocketCtrl.OnEventMessage += new System.EventHandler<SocketPortMessageEventArgs>(this.ClientSocketCtrl_OnEventMessage);
            this.ClientSocketCtrl.OnDataAvailable += new System.EventHandler<SocketPortDataEventArgs>(this.ClientSocketCtrl_OnDataAvailable);
            // 
            // ServerSocketCtrl
            // 
            this.ServerSocketCtrl.OnEventMessage += new System.EventHandler<SocketPortMessageEventArgs>(this.ServerSocketCtrl_OnEventMessage);
            this.ServerSocketCtrl.OnDataAvailable += new System.EventHandler<SocketPortDataEventArgs>(this.ServerSocketCtrl_OnDataAvailable);
            // 
            // TerminalControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 14F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.BackColor = System.Drawing.Color.DarkGreen;
            this.Font = new System.Drawing.Font("Courier New", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ForeColor = System.Drawing.Color.Yellow;
            this.Name = "TerminalControl";
            this.Size = new System.Drawing.Size(401, 284);
            this.BackColorChanged += new System.EventHandler(this.TerminalControl_BackColorChanged);
            this.FontChanged += new System.EventHandler(this.TerminalControl_FontChanged);
            this.ForeColorChanged += new System.EventHandler(this.TerminalControl_ForeColorChanged);
            this.ResumeLayout(false);
        }
    }
}

/*
 * Accepts one TCP client at a time on a port and wraps it in a ClientSocketControl, forwarding
 * that client's message and data events as its own. Listen opens a dual-mode IPv6 socket, falling
 * back to IPv4, then binds and starts one asynchronous accept. AcceptConn builds the client
 * control and closes the listening socket. When the client reports Disconnected and KeepListen is
 * still set, the forwarding handler calls Listen again to wait for the next client. StopListen
 * clears KeepListen before dropping the client, so that disconnect does not reopen the listener.
 */
using System;
using System.ComponentModel;
using System.Net;
using System.Net.Sockets;
using System.Windows.Forms;

namespace ClassLibraryBase
{
    [ToolboxItem(true)]
    public class ServerSocketControl : Component
    {
        #region --- Class Members ---
        /// <summary>
        /// Tells the client's Disconnected handler whether to reopen the listener; Listen sets it
        /// and StopListen clears it.
        /// </summary>
        private bool KeepListen;
        private Socket SocketServer;
        private IContainer components;
        #endregion // Class Members


        public ServerSocketControl()
        {
            InitializeComponent();
        }

        public ServerSocketControl(IContainer container)
        {
            container.Add(this);

            InitializeComponent();
        }


        [Category("Data"), DefaultValue(4001), Description("Remote TCP/IP Port")]
        public int IpPort { get; set; }

        [Category("Message Available"), DefaultValue(null), Description("Occurs when Status Changed")]
        public event EventHandler<SocketPortMessageEventArgs> OnEventMessage;

        [Category("Message Available"), DefaultValue(null), Description("Occurs when Data is Available")]
        public event EventHandler<SocketPortDataEventArgs> OnDataAvailable;


        public void Listen()
        {
            this.Listen(IpPort);
        }
        /// <summary>
        /// Tears down any current client and listener, then listens on IpPort and starts a single
        /// asynchronous accept. The result is reported through OnEventMessage as ServerListening or
        /// ServerStop.
        /// </summary>
        public void Listen(int IpPort)
        {
            // Kept false while the old client is dropped, so if that raises Disconnected, the
            // handler does not call Listen again from inside this call.
            KeepListen = false;
            this.IpPort = IpPort;

            if (ClientSocketCtrl != null && ClientSocketCtrl.IsConnected)
            {
                ClientSocketCtrl.Disconnect();
            }
            this.ClientSocketCtrl = null;
            KeepListen = true;
            if (SocketServer != null)
            {
                SocketServer.Close();
            }
            IPEndPoint ipLocalEndPoint = new IPEndPoint(IPAddress.Any, IpPort);
            try
            {
                // A dual-mode IPv6 socket takes both IPv6 and IPv4 clients; where IPv6 is
                // unavailable, the catch falls back to an IPv4 socket.
                SocketServer = new Socket(AddressFamily.InterNetworkV6, SocketType.Stream, ProtocolType.Tcp);
                SocketServer.SetSocketOption(SocketOptionLevel.IPv6, SocketOptionName.IPv6Only, false);
            }
            catch
            {
                SocketServer = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);
            }

            SocketServer.Blocking = false;
            bool IsSuccessExec = false;

            try
            {
                SocketServer.Bind(ipLocalEndPoint);
                IsSuccessExec = true;
            }
            catch
            {
                MessageBox.Show("Socket Server, Binding Error" + CtrlString.LF + "Port already in use");
                SocketServer = null;
                IsSuccessExec = false;
            }

            if (IsSuccessExec)
            {
                try
                {
                    // AcceptConn closes this socket after one accept, so a second client cannot
                    // connect until Listen runs again.
                    SocketServer.Listen(0);
                    SocketServer.BeginAccept(new AsyncCallback(AcceptConn), SocketServer);
                }
                catch(Exception ex)
                {
                    AccessoryLibrary.ShowException(ex);
                    SocketServer = null;
                    IsSuccessExec = false;
                }
            }

            if(IsSuccessExec)
            {
                if(OnEventMessage != null)
                    OnEventMessage(this, new SocketPortMessageEventArgs(SocketMessageType.ServerListening));
            }
            else
            {
                if(OnEventMessage != null)
                    OnEventMessage(this, new SocketPortMessageEventArgs(SocketMessageType.ServerStop));
            }
        }
        public ClientSocketControl ClientSocketCtrl { get; private set; }

        /// <summary>
        /// Completes the accept on a callback thread, wraps the socket in a new ClientSocketControl
        /// with its events forwarded, and closes the listener. If EndAccept throws, for example
        /// because the listener was closed, the client reference is cleared and Disconnected is
        /// raised.
        /// </summary>
        private void AcceptConn(IAsyncResult AsyncResult)
        {
            try
            {
                Socket _ServerSocket = (Socket)AsyncResult.AsyncState;
                Socket _ClientSocket = _ServerSocket.EndAccept(AsyncResult);
                _ClientSocket.ReceiveBufferSize = 4096;
                ClientSocketCtrl = new ClientSocketControl();
                ClientSocketCtrl.OnEventMessage += new EventHandler<SocketPortMessageEventArgs>(ClientSocketPortCtrl_OnEventMessage);
                ClientSocketCtrl.OnDataAvailable += new EventHandler<SocketPortDataEventArgs>(ClientSocketPortCtrl_OnDataAvailable);
                ClientSocketCtrl.SocketClient = _ClientSocket;
                ClientSocketCtrl.ResetDataAvailableNotification();
                _ServerSocket.Close();
                if(OnEventMessage != null)
                    OnEventMessage(this, new SocketPortMessageEventArgs(SocketMessageType.Connected));
            }
            catch
            {
                // A listener that Listen replaced leaves the new listener and its client alone.
                if (SocketServer != null && SocketServer != AsyncResult.AsyncState) return;
                ClientSocketCtrl = null;

                if(OnEventMessage != null)
                    OnEventMessage(this, new SocketPortMessageEventArgs(SocketMessageType.Disconnected));
            }
        }

        private void ClientSocketPortCtrl_OnDataAvailable(object sender, SocketPortDataEventArgs e)
        {
            if(OnDataAvailable != null) OnDataAvailable(sender, e);
        }

        /// <summary>
        /// Forwards the client's message, then restarts listening on Disconnected unless StopListen
        /// has cleared KeepListen.
        /// </summary>
        private void ClientSocketPortCtrl_OnEventMessage(object sender, SocketPortMessageEventArgs e)
        {
            if(OnEventMessage != null) OnEventMessage(sender, e);
            
            if(e.Argument == SocketMessageType.Disconnected && KeepListen) Listen();
        }

        public bool IsConnected
        {
            get
            {
                if(ClientSocketCtrl == null) return false;
                return ClientSocketCtrl.IsConnected;
            }
        }
        /// <summary>
        /// KeepListen is cleared first so the client's disconnect cannot reopen the listener.
        /// ServerStop is raised even when nothing was running.
        /// </summary>
        public void StopListen()
        {
            KeepListen = false;
            if(ClientSocketCtrl != null)
            {
                ClientSocketCtrl.Disconnect();
                ClientSocketCtrl = null;
            }

            if(SocketServer != null)
            {
                SocketServer.Close();
                SocketServer = null;
            }
            if(OnEventMessage != null)
            {
                OnEventMessage(this, new SocketPortMessageEventArgs(SocketMessageType.ServerStop));
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// IpPort is assigned here because DefaultValue only informs the designer and does not set
        /// the property.
        /// </summary>
        private void InitializeComponent()
        {
            components = new Container();
            IpPort = 4001;
        }
    }
}

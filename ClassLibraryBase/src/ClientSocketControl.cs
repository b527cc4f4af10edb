using System;
using System.ComponentModel;
using System.Net.Sockets;
using System.Threading;

namespace ClassLibraryBase
{
    /// <summary>
    /// TCP client transport. A watcher thread polls the socket: it raises OnDataAvailable once when
    /// data waits, and again only after the reader calls ResetDataAvailableNotification; a closed
    /// peer raises OnEventMessage(Disconnected).
    /// </summary>
    public class ClientSocketControl : Component
    {
        public event EventHandler<SocketPortMessageEventArgs> OnEventMessage;
        public event EventHandler<SocketPortDataEventArgs> OnDataAvailable;

        private Socket _SocketClient;
        private Thread Watcher;
        private volatile bool NotificationPending;
        /// <summary>Writes begun and not yet completed; Disconnect lets them finish first.</summary>
        private int PendingSends;

        public string RemoteIpAddress { get; set; }
        public int SocketBreakUpCount { get; set; }
        /// <summary>Poll period of the watcher, in milliseconds.</summary>
        public int SocketPollWaitTime { get; set; }

        public ClientSocketControl() { SocketPollWaitTime = 5; }
        public ClientSocketControl(IContainer Container) : this() { Container.Add(this); }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Socket SocketClient
        {
            get { return (_SocketClient); }
            set
            {
                _SocketClient = value;
                if (value != null)
                {
                    Watcher = new Thread(Watch) { IsBackground = true };
                    Watcher.Start(value);
                }
            }
        }

        public bool IsConnected
        {
            get { return (_SocketClient != null && _SocketClient.Connected); }
        }

        public int Available
        {
            get { return (IsConnected ? _SocketClient.Available : 0); }
        }

        public void Connect(string IpAddress, int IpPort)
        {
            RemoteIpAddress = IpAddress;
            RaiseMessage(SocketMessageType.Connecting);
            Socket NewSocket = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);
            try
            {
                NewSocket.Connect(IpAddress, IpPort);
            }
            catch (Exception)
            {
                NewSocket.Close();
                RaiseMessage(SocketMessageType.ConnectFailed);
                return;
            }
            SocketClient = NewSocket;
            RaiseMessage(SocketMessageType.Connected);
        }

        public void Disconnect()
        {
            Socket OldSocket = _SocketClient;
            _SocketClient = null;
            if (OldSocket == null) return;
            // Under Mono a begun send may not have reached the socket yet: wait (up to 1 s) so
            // closing right after a write does not drop it.
            for (int i = 0; i < 100 && PendingSends > 0; i++) Thread.Sleep(10);
            try { OldSocket.Shutdown(SocketShutdown.Both); } catch (Exception) { }
            OldSocket.Close();
            RaiseMessage(SocketMessageType.Disconnected);
        }

        public void DiscardInBuffer()
        {
            byte[] Data = new byte[4096];
            while (Available > 0) Read(Data);
        }

        public int Read(byte[] Data)
        {
            return (_SocketClient.Receive(Data, 0, Math.Min(Data.Length, Math.Max(1, Available)), SocketFlags.None));
        }

        /// <summary>Characters go out one byte each (their low byte), as on the serial line.</summary>
        public void WriteAsync(char Data) { WriteAsync((byte)Data); }
        public void WriteAsync(string Data) { WriteAsync(Array.ConvertAll(Data.ToCharArray(), c => (byte)c)); }
        public void WriteAsync(byte Data) { WriteAsync(new byte[] { Data }, 0, 1); }
        public void WriteAsync(byte[] Data) { WriteAsync(Data, 0, Data.Length); }
        public void WriteAsync(byte[] Data, int Index, int Count)
        {
            Interlocked.Increment(ref PendingSends);
            try { _SocketClient.BeginSend(Data, Index, Count, SocketFlags.None, SendCompleted, _SocketClient); }
            catch (Exception) { Interlocked.Decrement(ref PendingSends); throw; }
        }

        private void SendCompleted(IAsyncResult Result)
        {
            try
            {
                ((Socket)Result.AsyncState).EndSend(Result);
                RaiseMessage(SocketMessageType.SocketDataSent);
            }
            catch (Exception) { }
            finally { Interlocked.Decrement(ref PendingSends); }
        }

        public void ResetDataAvailableNotification()
        {
            NotificationPending = false;
        }

        private void Watch(object State)
        {
            Socket WatchedSocket = (Socket)State;
            try
            {
                while (WatchedSocket == _SocketClient)
                {
                    if (NotificationPending || !WatchedSocket.Poll(SocketPollWaitTime * 1000, SelectMode.SelectRead))
                    {
                        if (NotificationPending) Thread.Sleep(Math.Max(1, SocketPollWaitTime));
                        continue;
                    }
                    if (WatchedSocket.Available == 0) break;
                    NotificationPending = true;
                    if (OnDataAvailable != null) OnDataAvailable(this, new SocketPortDataEventArgs(this, SocketMessageType.SocketDataAvailable));
                }
            }
            catch (Exception) { }
            if (WatchedSocket == _SocketClient) Disconnect();
        }

        private void RaiseMessage(SocketMessageType MessageType)
        {
            if (OnEventMessage != null) OnEventMessage(this, new SocketPortMessageEventArgs(MessageType));
        }
    }
}

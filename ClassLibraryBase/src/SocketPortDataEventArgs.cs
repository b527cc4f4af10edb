using System;

namespace ClassLibraryBase
{
    /// <summary>
    /// Data waiting on a client socket: the socket to read it from, and what kind of event it is.
    /// </summary>
    public class SocketPortDataEventArgs : GenericEventArgs<SocketPortDataEventArgs.SocketPortData>
    {
        public class SocketPortData
        {
            public ClientSocketControl ClientSocketCtrl;
            public SocketMessageType DataType;
        }

        public SocketPortDataEventArgs(ClientSocketControl ClientSocketCtrl, SocketMessageType DataType)
            : base(new SocketPortData() { ClientSocketCtrl = ClientSocketCtrl, DataType = DataType }) { }
    }
}

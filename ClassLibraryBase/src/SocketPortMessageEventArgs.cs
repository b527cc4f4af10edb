using System;

namespace ClassLibraryBase
{
    /// <summary>
    /// A socket event (connected, disconnected, listening ...).
    /// </summary>
    public class SocketPortMessageEventArgs : GenericEventArgs<SocketMessageType>
    {
        public SocketPortMessageEventArgs(SocketMessageType MessageType) : base(MessageType) { }
    }
}

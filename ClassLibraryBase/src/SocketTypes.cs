/*
 * Enums for socket handling: the kinds of event message a socket reports, and whether the socket
 * works as a client or a server.
 */
namespace ClassLibraryBase
{
    public enum SocketMessageType
    {
        None,
        Connecting,
        Connected,
        ConnectFailed,
        Disconnected,
        RemoteHostEntry,
        SocketDataSent,
        SocketDataAvailable,
        ServerListening,
        ServerStop,
    }

    public enum SocketOperateType
    {
        None,
        SocketClient,
        SocketServer,
    }
}

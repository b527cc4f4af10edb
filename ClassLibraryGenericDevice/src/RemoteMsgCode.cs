namespace ClassLibraryGenericDevice
{
    /// <summary>
    /// Socket states that FormSocketServerClientBase shows as its title message (by name).
    /// </summary>
    public enum RemoteMsgCode
    {
        SocketServerListening,
        SocketServerStopListen,
        ConnectionDone,
        ConnectionStop,
    }
}

/*
 * Carries socket message text: one type for a queued send with its target and retry count, and one
 * for reporting whether the send finished.
 */
namespace ClassLibraryGenericDevice
{
    public class SocketMessage
    {
        public string Msg;

        public SocketMessage(string Msg)
        {

            this.Msg = Msg;
        }
    }

    /// <summary>
    /// IpAddr and IpPort name the peer for this job, and Retry is lowered by the client thread
    /// after each failed attempt.
    /// </summary>
    public class SocketMessageSet : SocketMessage
    {
        public string IpAddr;
        public int IpPort;
        public int Retry;

        public SocketMessageSet(string IpAddr, int IpPort, string Msg, int Retry) : base(Msg)
        {
            this.IpAddr = IpAddr;
            this.IpPort = IpPort;
            this.Retry = Retry;
        }
    }

    public class SocketMessageStatus : SocketMessage
    {
        /// <summary>
        /// Reports whether the send of Msg was completed.
        /// </summary>
        public bool JobDone;

        public SocketMessageStatus(string Msg, bool JobDone) : base(Msg)
        {
            this.JobDone = JobDone;
        }
    }
}

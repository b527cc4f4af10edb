/*
 * Holds the shared state between the socket client worker and its progress handler. It keeps the
 * job queue under a mutex, the two handshake events the worker waits on, and the terminal it sends
 * through.
 */
using System.Collections.Generic;
using System.Threading;
using ClassLibraryBase;

namespace ClassLibraryGenericDevice
{
    public class ThreadSocketClientQueueJobInfo
    {
        /// <summary>
        /// Only reached through AddQueue and GetJobInQueue, which both take MutexQueue first.
        /// </summary>
        private Queue<SocketMessageSet> JobQueue = new Queue<SocketMessageSet>();
        private Mutex MutexQueue = new Mutex();
        /// <summary>
        /// Both events start signaled, so a WaitOne before any Reset returns at once.
        /// </summary>
        public ManualResetEvent ClientConnectDone = new ManualResetEvent(true);
        public ManualResetEvent ClientSetTextDone = new ManualResetEvent(true);
        public TerminalControl TerminalCtrl;

        public void AddQueue(SocketMessageSet Job)
        {
            // A null job is ignored, so the queue never holds null, and a null from GetJobInQueue
            // always means empty.
            if (Job != null)
                if (MutexQueue.WaitOne())
                    try
                    {
                        JobQueue.Enqueue(Job);
                    }
                    finally
                    {
                        MutexQueue.ReleaseMutex();
                    }
        }

        /// <summary>
        /// Returns null when the queue is empty; the client worker treats that as the end of its
        /// loop.
        /// </summary>
        public SocketMessageSet GetJobInQueue()
        {
            SocketMessageSet Ret = null;
            if (MutexQueue.WaitOne())
            {
                try
                {
                    if (JobQueue.Count > 0)
                        Ret = JobQueue.Dequeue();
                }
                catch
                {
                    Ret = null;
                }
                finally
                {
                    MutexQueue.ReleaseMutex();
                }
            }
            return Ret;
        }

        /// <summary>
        /// Setting both events releases a worker blocked at any handshake step, so it can check
        /// cancellation and stop.
        /// </summary>
        public void ReleaseAllManualResetEvent()
        {
            ClientConnectDone.Set();
            ClientSetTextDone.Set();
        }
    }
}

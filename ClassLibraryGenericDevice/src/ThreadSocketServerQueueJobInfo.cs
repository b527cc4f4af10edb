/*
 * Shares the terminal and an enable flag with the socket server worker.
 */
using ClassLibraryBase;

namespace ClassLibraryGenericDevice
{
    public class ThreadSocketServerQueueJobInfo
    {
        public TerminalControl TerminalCtrl;
        public bool QueueEnabled;
    }
}

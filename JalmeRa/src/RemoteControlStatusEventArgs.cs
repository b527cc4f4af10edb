/*
 * Event data that carries one RemoteControlStatus value, fixed when constructed.
 */
using System;

namespace JalmeRa
{
    public class RemoteControlStatusEventArgs : EventArgs
    {
        public RemoteControlStatus Status { get; private set; }

        public RemoteControlStatusEventArgs(RemoteControlStatus Status)
        {
            this.Status = Status;
        }
    }
}

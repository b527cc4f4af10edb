using System;

namespace BAM1022RemoteControlPlugin
{
    /// <summary>
    /// Carries the name of the new BAM1022RC.EventStatus through EStatus.
    /// </summary>
    public class StatusEvent : EventArgs
    {
        public string status;

        public StatusEvent(string status)
        {
            this.status = status;
        }
    }
}

using System;

namespace BAM1022RemoteControlPlugin
{
    /// <summary>
    /// Carries text that BAM1022RC sends to the instrument through CmdToSend.
    /// </summary>
    public class CommandEventArgs : EventArgs
    {
        public string cmd;

        public CommandEventArgs(string cmd)
        {
            this.cmd = cmd;
        }

        public CommandEventArgs(char c)
        {
            this.cmd = c.ToString();
        }
    }
}

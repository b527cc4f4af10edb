/*
 * Declares a remote-control channel that can be started and stopped, pushes outgoing data, and
 * raises events for commands and status.
 */
using System;

namespace JalmeRa
{
    public interface InterfaceRemoteControl
    {
        event EventHandler<RemtoeControlCommandEventArgs> OnRemoteCmd;
        event EventHandler<RemoteControlStatusEventArgs> OnRemoteStatus;
        void StartRemoteCtrl();
        void StopRemoteCtrl();
        void PushToRemoteCtrl(String Data);
        /// <summary>
        /// Sends Count bytes of Data starting at Index.
        /// </summary>
        void PushToRemoteCtrl(Byte[] Data, Int32 Index, Int32 Count);
        RemoteControlStatus DeviceStatus { get; }
    }
}

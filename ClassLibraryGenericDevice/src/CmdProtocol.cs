/*
 * Lists the command protocols a device can use, with Failed as -1 and None as zero.
 */
using ClassLibraryBase;

namespace ClassLibraryGenericDevice
{
    public enum CmdProtocol
    {
        Failed = -1,
        None = 0,
        CmdLegacy,
        Cmd7500
    }
}

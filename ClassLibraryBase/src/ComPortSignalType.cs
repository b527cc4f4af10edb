using System.Windows.Forms;

namespace ClassLibraryBase
{
    /// <summary>
    /// The lines carry no explicit values, so each value follows declaration order from 0 (TXD is
    /// 0, BREAK is 8). Reordering them changes those numbers.
    /// </summary>
    public enum ComPortSignalType
    {
        TXD,                // Transmit Serial Date wire
        RXD,                // Received Serial Date wire
        RTS,                // Request To Send
        CTS,                // Clear to Send
        DCD,                // Carrier Detect
        DTR,                // Data Terminal Ready
        DSR,                // Data Set Ready
        RING,               // Ring Indicator
        BREAK,              // Break Indicator
    }
}

using System;

namespace ClassLibraryBase
{
    /// <summary>
    /// Control characters as byte constants, for case labels.
    /// </summary>
    public static class CtrlChar
    {
        public const byte Bc_SOH = 0x01;
        public const byte Bc_STX = 0x02;
        public const byte Bc_ETX = 0x03;
        public const byte Bc_EOT = 0x04;
        public const byte Bc_ACK = 0x06;
        public const byte Bc_Tab = 0x09;
        public const byte Bc_LineFeed = 0x0A;
        public const byte Bc_Return = 0x0D;
        public const byte Bc_NAK = 0x15;
        public const byte Bc_CAN = 0x18;
        public const byte Bc_ESC = 0x1B;
    }
}

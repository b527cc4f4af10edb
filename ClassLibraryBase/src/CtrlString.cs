using System;

namespace ClassLibraryBase
{
    /// <summary>
    /// Control characters and separators as strings, for building commands and text lines.
    /// </summary>
    public static class CtrlString
    {
        public const string CR = "\r";
        public const string LF = "\n";
        public const string CRLF = "\r\n";
        public const string TAB = "\t";
        public const string COMMA = ",";
        public const string DOT = ".";
        public const string SPACE = " ";
        public const string SEMICOLON = ";";
        public const string FF = "\f";
        public const string SOH = "\x01";
        public const string STX = "\x02";
        public const string ETX = "\x03";
        public const string EOT = "\x04";
        public const string ACK = "\x06";
        public const string NAK = "\x15";
        public const string CAN = "\x18";
        public const string ESC = "\x1B";
    }
}

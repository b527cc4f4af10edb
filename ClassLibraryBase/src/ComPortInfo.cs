/*
 * Serial-port settings: port name, baud rate and parity. The Dummy constructor ignores its
 * argument and gives COM1 at 9600 baud with no parity, and the two-argument constructor also sets
 * Parity.None.
 */
using System;
using System.IO.Ports;

namespace ClassLibraryBase
{
    public struct ComPortInfo
    {
        public string ComPortName;
        public Int32 BaudRate;
        public Parity Parity;

        public ComPortInfo(object Dummy)
        {
            ComPortName = "COM1";
            BaudRate = 9600;
            Parity = Parity.None;
        }

        public ComPortInfo(string ComPortName, Int32 BaudRate)
        {
            this.ComPortName = ComPortName;
            this.BaudRate = BaudRate;
            Parity = Parity.None;
        }
    }
}

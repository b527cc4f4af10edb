using System;
using System.Text;

namespace ClassLibraryGenericDevice
{
    /// <summary>
    /// Checksums used on the device links: CRC16 is CRC-16/MODBUS (sent low byte first),
    /// CRC16CCITT is the CRC-16/XMODEM of an XMODEM-CRC block (sent high byte first). Run over a
    /// frame that ends with its own CRC, either one gives 0 when the frame is intact.
    /// </summary>
    public static class DortevikCRC
    {
        /// <summary>
        /// CRC-16/MODBUS: initial value 0xFFFF, reflected polynomial 0xA001.
        /// </summary>
        public static UInt16 CRC16(byte[] Data, int Index, int Count)
        {
            UInt16 Crc = 0xFFFF;
            for (int i = Index; i < Index + Count; i++)
            {
                Crc ^= Data[i];
                for (int Bit = 0; Bit < 8; Bit++)
                {
                    Crc = (Crc & 0x0001) != 0 ? (UInt16)((Crc >> 1) ^ 0xA001) : (UInt16)(Crc >> 1);
                }
            }
            return Crc;
        }

        /// <summary>
        /// CRC16 over the UTF-8 bytes of the text.
        /// </summary>
        public static UInt16 CRC16(string Text)
        {
            byte[] Data = Encoding.UTF8.GetBytes(Text);
            return CRC16(Data, 0, Data.Length);
        }

        /// <summary>
        /// CRC-16/XMODEM: initial value 0, polynomial 0x1021, most significant bit first.
        /// </summary>
        public static UInt16 CRC16CCITT(byte[] Data, int Index, int Count)
        {
            UInt16 Crc = 0;
            for (int i = Index; i < Index + Count; i++)
            {
                Crc ^= (UInt16)(Data[i] << 8);
                for (int Bit = 0; Bit < 8; Bit++)
                {
                    Crc = (Crc & 0x8000) != 0 ? (UInt16)((Crc << 1) ^ 0x1021) : (UInt16)(Crc << 1);
                }
            }
            return Crc;
        }

        /// <summary>
        /// The XMODEM block number is followed by this value of it, e.g. 0x01 by 0xFE.
        /// </summary>
        public static byte OnesComplement(byte Value)
        {
            return (byte)~Value;
        }
    }
}

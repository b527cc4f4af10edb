using System;
using ClassLibraryBase;

namespace ClassLibraryGenericDevice
{
    /// <summary>
    /// Byte and word conversions of the ModBus client. The Get methods take their parts least
    /// significant first (bytes of a word, words of a 32-bit value) and join them through
    /// ClassLibraryBase's little-endian UnionConverter; ToUInt16 splits a value the same way.
    /// </summary>
    public static class EncodingConvertTools
    {
        public static byte HighByte(UInt16 Value)
        {
            return (byte)(Value >> 8);
        }

        public static byte LowByte(UInt16 Value)
        {
            return (byte)(Value & 0xFF);
        }

        public static UInt16 GetUInt16(byte LowByte, byte HighByte)
        {
            return new UnionConverter(Endian.LittleEndian).GetUInt16(LowByte, HighByte);
        }

        public static Int16 GetInt16(byte LowByte, byte HighByte)
        {
            return new UnionConverter(Endian.LittleEndian).GetInt16(LowByte, HighByte);
        }

        public static UInt32 GetUInt32(UInt16 LowWord, UInt16 HighWord)
        {
            return new UnionConverter(Endian.LittleEndian).GetUInt32(LowByte(LowWord), HighByte(LowWord), LowByte(HighWord), HighByte(HighWord));
        }

        public static Int32 GetInt32(UInt16 LowWord, UInt16 HighWord)
        {
            return new UnionConverter(Endian.LittleEndian).GetInt32(LowByte(LowWord), HighByte(LowWord), LowByte(HighWord), HighByte(HighWord));
        }

        public static float GetSingle(UInt16 LowWord, UInt16 HighWord)
        {
            return new UnionConverter(Endian.LittleEndian).GetFloat32(LowByte(LowWord), HighByte(LowWord), LowByte(HighWord), HighByte(HighWord));
        }

        /// <summary>
        /// { low word, high word }.
        /// </summary>
        public static UInt16[] ToUInt16(UInt32 Value)
        {
            return new UInt16[] { (UInt16)(Value & 0xFFFF), (UInt16)(Value >> 16) };
        }

        /// <summary>
        /// The IEEE bit pattern of the float, { low word, high word }.
        /// </summary>
        public static UInt16[] ToUInt16(float Value)
        {
            return ToUInt16(BitConverter.ToUInt32(BitConverter.GetBytes(Value), 0));
        }
    }
}

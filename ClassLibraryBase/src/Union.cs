using System;
using System.Runtime.InteropServices;

namespace ClassLibraryBase
{
    /// <summary>
    /// Sixteen bytes overlaid with the numeric types, least significant byte first (little endian).
    /// </summary>
    [StructLayout(LayoutKind.Explicit)]
    public struct Union
    {
        [FieldOffset(0)] public byte Byte0;
        [FieldOffset(1)] public byte Byte1;
        [FieldOffset(2)] public byte Byte2;
        [FieldOffset(3)] public byte Byte3;
        [FieldOffset(4)] public byte Byte4;
        [FieldOffset(5)] public byte Byte5;
        [FieldOffset(6)] public byte Byte6;
        [FieldOffset(7)] public byte Byte7;
        [FieldOffset(8)] public byte Byte8;
        [FieldOffset(9)] public byte Byte9;
        [FieldOffset(10)] public byte Byte10;
        [FieldOffset(11)] public byte Byte11;
        [FieldOffset(12)] public byte Byte12;
        [FieldOffset(13)] public byte Byte13;
        [FieldOffset(14)] public byte Byte14;
        [FieldOffset(15)] public byte Byte15;
        [FieldOffset(0)] public Int16 ValueInt16;
        [FieldOffset(0)] public UInt16 ValueUInt16;
        [FieldOffset(0)] public Int32 ValueInt32;
        [FieldOffset(0)] public UInt32 ValueUInt32;
        [FieldOffset(0)] public Int64 ValueInt64;
        [FieldOffset(0)] public UInt64 ValueUInt64;
        [FieldOffset(0)] public float ValueFloat32;
        [FieldOffset(0)] public double ValueDouble64;
        [FieldOffset(0)] public decimal ValueDecimal128;

        public void Clear()
        {
            ValueDecimal128 = 0;
            ValueUInt64 = 0;
            Byte8 = Byte9 = Byte10 = Byte11 = Byte12 = Byte13 = Byte14 = Byte15 = 0;
        }
    }
}

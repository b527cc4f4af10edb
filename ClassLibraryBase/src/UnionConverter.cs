/*
 * Converts raw bytes from a stream with a chosen byte order into integer, floating and decimal
 * values. It writes the bytes into the byte slots of a shared Union buffer and reads a typed value
 * back. Each type has five getter forms: from the start of an array, from a given index, from an
 * index passed by ref and advanced, from explicit bytes, and with no argument to re-read what the
 * buffer holds now. Apart from UInt8, every form ends in a Push method, which puts the least
 * significant byte into Byte0. Because the buffer persists between calls, the parameterless
 * getters depend on the last push.
 */
using System;

namespace ClassLibraryBase
{
    public class UnionConverter
    {
        /// <summary>
        /// Names the host order the layout is built for: in little-endian order the least
        /// significant byte comes first, and the Push methods always put that byte into Byte0.
        /// </summary>
        const Endian ThisMachineEndian = Endian.LittleEndian;
        /// <summary>
        /// Set once in the constructor, this chooses the branch in every Push method; a value other
        /// than the two handled cases matches no branch and leaves the buffer as it was.
        /// </summary>
        Endian DataStreamEndian;
        /// <summary>
        /// Each conversion overwrites only the byte slots its width needs, so the higher slots keep
        /// bytes from earlier calls until a wider push replaces them.
        /// </summary>
        Union Buffer;

        public UnionConverter(Endian DataStreamEndian)
        {
            this.DataStreamEndian = DataStreamEndian;
        }

        public void Clear()
        {
            Buffer.Clear();
        }

        /// <summary>
        /// Keeps 12 bits: the more significant stream byte gives only its low nibble. Big-endian
        /// example: B0=0xF3, B1=0x45 gives Byte0=0x45 and Byte1=0x03, which read as 16 bits is
        /// 0x0345, or 837. The result always lies between 0 and 4095.
        /// </summary>
        void PushADC12(byte B0, byte B1)
        {
            switch (DataStreamEndian)
            {
                case Endian.BigEndian:
                    {
                        Int32 b1 = B0 & 0x0F;
                        Buffer.Byte0 = B1;
                        Buffer.Byte1 = (byte)b1;
                    }
                    break;

                case Endian.LittleEndian:
                    {
                        Int32 b1 = B1 & 0x0F;
                        Buffer.Byte0 = B0;
                        Buffer.Byte1 = (byte)b1;
                    }
                    break;

            }
        }

        /// <summary>
        /// Big-endian streams send the most significant byte first, so the bytes are swapped. For
        /// example, 0x12 0x34 gives Byte0=0x34 and Byte1=0x12, the value 0x1234. Little-endian
        /// input is stored in stream order.
        /// </summary>
        void PushByteData(byte B0, byte B1)
        {
            switch (DataStreamEndian)
            {
                case Endian.BigEndian:
                    Buffer.Byte0 = B1;
                    Buffer.Byte1 = B0;
                    break;

                case Endian.LittleEndian:
                    Buffer.Byte0 = B0;
                    Buffer.Byte1 = B1;
                    break;

            }
        }

        /// <summary>
        /// Same mirroring over four bytes: the big-endian stream 0x00 0x00 0x01 0x02 puts 0x02 in
        /// Byte0 and 0x01 in Byte1, the value 258.
        /// </summary>
        void PushByteData(byte B0, byte B1, byte B2, byte B3)
        {
            switch (DataStreamEndian)
            {
                case Endian.BigEndian:
                    Buffer.Byte0 = B3;
                    Buffer.Byte1 = B2;
                    Buffer.Byte2 = B1;
                    Buffer.Byte3 = B0;

                    break;

                case Endian.LittleEndian:
                    Buffer.Byte0 = B0;
                    Buffer.Byte1 = B1;
                    Buffer.Byte2 = B2;
                    Buffer.Byte3 = B3;
                    break;

            }
        }

        /// <summary>
        /// Eight-byte version: in big-endian mode B0, the most significant byte in the stream, goes
        /// to Byte7.
        /// </summary>
        void PushByteData(byte B0, byte B1, byte B2, byte B3, byte B4, byte B5, byte B6, byte B7)
        {
            switch (DataStreamEndian)
            {
                case Endian.BigEndian:
                    Buffer.Byte0 = B7;
                    Buffer.Byte1 = B6;
                    Buffer.Byte2 = B5;
                    Buffer.Byte3 = B4;
                    Buffer.Byte4 = B3;
                    Buffer.Byte5 = B2;
                    Buffer.Byte6 = B1;
                    Buffer.Byte7 = B0;

                    break;

                case Endian.LittleEndian:
                    Buffer.Byte0 = B0;
                    Buffer.Byte1 = B1;
                    Buffer.Byte2 = B2;
                    Buffer.Byte3 = B3;
                    Buffer.Byte4 = B4;
                    Buffer.Byte5 = B5;
                    Buffer.Byte6 = B6;
                    Buffer.Byte7 = B7;
                    break;
            }
        }

        /// <summary>
        /// Sixteen-byte version used only by the decimal getters, mirrored across every slot for
        /// big-endian input.
        /// </summary>
        void PushByteData(byte B0, byte B1, byte B2, byte B3, byte B4, byte B5, byte B6, byte B7, byte B8, byte B9, byte B10, byte B11, byte B12, byte B13, byte B14, byte B15)
        {
            switch (DataStreamEndian)
            {
                case Endian.BigEndian:
                    Buffer.Byte0 = B15;
                    Buffer.Byte1 = B14;
                    Buffer.Byte2 = B13;
                    Buffer.Byte3 = B12;
                    Buffer.Byte4 = B11;
                    Buffer.Byte5 = B10;
                    Buffer.Byte6 = B9;
                    Buffer.Byte7 = B8;
                    Buffer.Byte8 = B7;
                    Buffer.Byte9 = B6;
                    Buffer.Byte10 = B5;
                    Buffer.Byte11 = B4;
                    Buffer.Byte12 = B3;
                    Buffer.Byte13 = B2;
                    Buffer.Byte14 = B1;
                    Buffer.Byte15 = B0;

                    break;

                case Endian.LittleEndian:
                    Buffer.Byte0 = B0;
                    Buffer.Byte1 = B1;
                    Buffer.Byte2 = B2;
                    Buffer.Byte3 = B3;
                    Buffer.Byte4 = B4;
                    Buffer.Byte5 = B5;
                    Buffer.Byte6 = B6;
                    Buffer.Byte7 = B7;
                    Buffer.Byte8 = B8;
                    Buffer.Byte9 = B9;
                    Buffer.Byte10 = B10;
                    Buffer.Byte11 = B11;
                    Buffer.Byte12 = B12;
                    Buffer.Byte13 = B13;
                    Buffer.Byte14 = B14;
                    Buffer.Byte15 = B15;
                    break;
            }
        }

        public Int16 GetUInt8(byte[] Data)
        {
            return GetUInt8(Data, 0);
        }

        public Int16 GetUInt8(byte[] Data, Int64 Index)
        {
            return GetUInt8(Data, ref Index);
        }

        /// <summary>
        /// A single byte needs no reordering, so no Push method is used. Index moves forward by
        /// one.
        /// </summary>
        public Int16 GetUInt8(byte[] Data, ref long Index)
        {
            return GetUInt8(Data[Index++]);
        }

        /// <summary>
        /// Writes only Byte0 and returns it widened to Int16, so the result is 0 to 255. The higher
        /// slots are left untouched.
        /// </summary>
        public Int16 GetUInt8(byte B0)
        {
            Buffer.Byte0 = B0;
            return Buffer.Byte0;
        }

        public Int16 GetUInt8()
        {
            // Returns Byte0 as last written, by whatever conversion wrote it.
            return Buffer.Byte0;
        }

        public Int16 GetInt16(byte[] Data)
        {
            return GetInt16(Data, 0);
        }

        /// <summary>
        /// Index is passed by value, so the caller's variable does not move; the ref overload only
        /// advances this method's copy.
        /// </summary>
        public Int16 GetInt16(byte[] Data, Int64 Index)
        {
            return GetInt16(Data, ref Index);
        }

        public Int16 GetInt16(byte[] Data, ref long Index)
        {
            // C# evaluates arguments left to right, so the first Index++ reads B0 and the second
            // reads the byte after it, leaving Index two past where it started. An index beyond
            // the array throws IndexOutOfRangeException before the buffer changes.
            return GetInt16(Data[Index++], Data[Index++]);
        }

        public Int16 GetInt16(byte B0, byte B1)
        {
            PushByteData(B0, B1);
            return Buffer.ValueInt16;
        }

        public Int16 GetInt16()
        {
            // Reinterprets Byte0 and Byte1 as they stand, without reading any new data.
            return Buffer.ValueInt16;
        }

        public UInt16 GetUInt16(byte[] Data)
        {
            return GetUInt16(Data, 0);
        }

        public UInt16 GetUInt16(byte[] Data, Int64 Index)
        {
            return GetUInt16(Data, ref Index);
        }

        public UInt16 GetUInt16(byte[] Data, ref long Index)
        {
            return GetUInt16(Data[Index++], Data[Index++]);
        }

        public UInt16 GetUInt16(byte B0, byte B1)
        {
            PushByteData(B0, B1);
            return Buffer.ValueUInt16;
        }

        public UInt16 GetUInt16()
        {
            return Buffer.ValueUInt16;
        }

        public UInt16 GetADC16(byte[] Data)
        {
            return GetADC16(Data, 0);
        }

        public UInt16 GetADC16(byte[] Data, Int64 Index)
        {
            return GetADC16(Data, ref Index);
        }

        public UInt16 GetADC16(byte[] Data, ref long Index)
        {
            // Uses the same path as GetUInt16 with no masking, so all 16 bits are kept and the
            // result ranges from 0 to 65535.
            return GetUInt16(Data[Index++], Data[Index++]);
        }

        public UInt16 GetADC16(byte B0, byte B1)
        {
            // The GetUInt16 result is thrown away and the same value is read again from the
            // buffer.
            GetUInt16(B0, B1);
            return Buffer.ValueUInt16;
        }

        public UInt16 GetADC16()
        {
            return Buffer.ValueUInt16;
        }

        public UInt16 GetADC12(byte[] Data)
        {
            return GetADC12(Data, 0);
        }

        public UInt16 GetADC12(byte[] Data, Int64 Index)
        {
            return GetADC12(Data, ref Index);
        }

        public UInt16 GetADC12(byte[] Data, ref long Index)
        {
            // Takes two bytes like GetUInt16 but passes them through PushADC12, which keeps only
            // 12 bits.
            return GetADC12(Data[Index++], Data[Index++]);
        }

        public UInt16 GetADC12(byte B0, byte B1)
        {
            PushADC12(B0, B1);
            return Buffer.ValueUInt16;
        }

        public UInt16 GetADC12()
        {
            // Only reads the 16-bit view, so after a push other than ADC12 the upper four bits are
            // not masked off.
            return Buffer.ValueUInt16;
        }

        public Int32 GetInt32(byte[] Data)
        {
            return GetInt32(Data, 0);
        }

        public Int32 GetInt32(byte[] Data, Int64 Index)
        {
            return GetInt32(Data, ref Index);
        }

        public Int32 GetInt32(byte[] Data, ref long Index)
        {
            // Takes four bytes in stream order, and Index moves forward by four.
            return GetInt32(Data[Index++], Data[Index++], Data[Index++], Data[Index++]);
        }

        public Int32 GetInt32(byte B0, byte B1, byte B2, byte B3)
        {
            PushByteData(B0, B1, B2, B3);
            return Buffer.ValueInt32;
        }

        public Int32 GetInt32()
        {
            // Byte2 and Byte3 are only current if the last push was four or more bytes wide; after
            // a two-byte push they still hold older data.
            return Buffer.ValueInt32;
        }

        public UInt32 GetUInt32(byte[] Data)
        {
            return GetUInt32(Data, 0);
        }

        public UInt32 GetUInt32(byte[] Data, Int64 Index)
        {
            return GetUInt32(Data, ref Index);
        }

        public UInt32 GetUInt32(byte[] Data, ref long Index)
        {
            return GetUInt32(Data[Index++], Data[Index++], Data[Index++], Data[Index++]);
        }

        public UInt32 GetUInt32(byte B0, byte B1, byte B2, byte B3)
        {
            // Places the bytes the same way as GetInt32; only the typed view read back is
            // different.
            PushByteData(B0, B1, B2, B3);
            return Buffer.ValueUInt32;
        }

        public UInt32 GetUInt32()
        {
            return Buffer.ValueUInt32;
        }

        public Int64 GetInt64(byte[] Data)
        {
            return GetInt64(Data, 0);
        }

        public Int64 GetInt64(byte[] Data, Int64 Index)
        {
            return GetInt64(Data, ref Index);
        }

        public Int64 GetInt64(byte[] Data, ref long Index)
        {
            // Takes eight bytes in stream order, and Index moves forward by eight.
            return GetInt64(Data[Index++], Data[Index++], Data[Index++], Data[Index++], Data[Index++], Data[Index++], Data[Index++], Data[Index++]);
        }

        public Int64 GetInt64(byte B0, byte B1, byte B2, byte B3, byte B4, byte B5, byte B6, byte B7)
        {
            PushByteData(B0, B1, B2, B3, B4, B5, B6, B7);
            return Buffer.ValueInt64;
        }

        public Int64 GetInt64()
        {
            return Buffer.ValueInt64;
        }

        public UInt64 GetUInt64(byte[] Data)
        {
            return GetUInt64(Data, 0);
        }

        public UInt64 GetUInt64(byte[] Data, Int64 Index)
        {
            return GetUInt64(Data, ref Index);
        }

        public UInt64 GetUInt64(byte[] Data, ref long Index)
        {
            return GetUInt64(Data[Index++], Data[Index++], Data[Index++], Data[Index++], Data[Index++], Data[Index++], Data[Index++], Data[Index++]);
        }

        public UInt64 GetUInt64(byte B0, byte B1, byte B2, byte B3, byte B4, byte B5, byte B6, byte B7)
        {
            PushByteData(B0, B1, B2, B3, B4, B5, B6, B7);
            return Buffer.ValueUInt64;
        }

        public UInt64 GetUInt64()
        {
            return Buffer.ValueUInt64;
        }

        public Single GetFloat32(byte[] Data)
        {
            return GetFloat32(Data, 0);
        }

        public Single GetFloat32(byte[] Data, Int64 Index)
        {
            return GetFloat32(Data, ref Index);
        }

        public Single GetFloat32(byte[] Data, ref long Index)
        {
            return GetFloat32(Data[Index++], Data[Index++], Data[Index++], Data[Index++]);
        }

        public Single GetFloat32(byte B0, byte B1, byte B2, byte B3)
        {
            // Float bytes go through the same reversal as integers, so big-endian IEEE 754 data is
            // put in order before it is read as a Single.
            PushByteData(B0, B1, B2, B3);
            return Buffer.ValueFloat32;
        }

        public Single GetFloat32()
        {
            return Buffer.ValueFloat32;
        }

        public Double GetDouble64(byte[] Data)
        {
            return GetDouble64(Data, 0);
        }

        public Double GetDouble64(byte[] Data, Int64 Index)
        {
            return GetDouble64(Data, ref Index);
        }

        public Double GetDouble64(byte[] Data, ref long Index)
        {
            return GetDouble64(Data[Index++], Data[Index++], Data[Index++], Data[Index++], Data[Index++], Data[Index++], Data[Index++], Data[Index++]);
        }

        public Double GetDouble64(byte B0, byte B1, byte B2, byte B3, byte B4, byte B5, byte B6, byte B7)
        {
            // Uses the same eight-byte placement as GetInt64, then reads the buffer as a Double.
            PushByteData(B0, B1, B2, B3, B4, B5, B6, B7);
            return Buffer.ValueDouble64;
        }

        public Double GetDouble64()
        {
            return Buffer.ValueDouble64;
        }

        public Decimal GetDecimal128(byte[] Data)
        {
            return GetDecimal128(Data, 0);
        }

        public Decimal GetDecimal128(byte[] Data, Int64 Index)
        {
            return GetDecimal128(Data, ref Index);
        }

        public Decimal GetDecimal128(byte[] Data, ref long Index)
        {
            // Takes sixteen bytes in stream order, and Index moves forward by sixteen.
            return GetDecimal128(Data[Index++], Data[Index++], Data[Index++], Data[Index++], Data[Index++], Data[Index++], Data[Index++], Data[Index++], Data[Index++], Data[Index++], Data[Index++], Data[Index++], Data[Index++], Data[Index++], Data[Index++], Data[Index++]);
        }

        public Decimal GetDecimal128(byte B0, byte B1, byte B2, byte B3, byte B4, byte B5, byte B6, byte B7, byte B8, byte B9, byte B10, byte B11, byte B12, byte B13, byte B14, byte B15)
        {
            // All sixteen byte slots are overwritten, so no bytes from earlier, narrower
            // conversions remain.
            PushByteData(B0, B1, B2, B3, B4, B5, B6, B7, B8, B9, B10, B11, B12, B13, B14, B15);
            return Buffer.ValueDecimal128;
        }

        public Decimal GetDecimal128()
        {
            // Reads back the sixteen bytes most recently placed in the buffer.
            return Buffer.ValueDecimal128;
        }
    }
}

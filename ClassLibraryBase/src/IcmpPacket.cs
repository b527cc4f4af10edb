/*
 * Holds one ICMP message's fields, which ICMP.Serialize writes out in declaration order.
 */
using System;

namespace ClassLibraryBase
{
    public class IcmpPacket
    {
        public byte Type;
        public byte SubCode;
        public UInt16 CheckSum;
        public UInt16 Identifier;
        public UInt16 SequenceNumber;
        public byte[] Data;
    }
}

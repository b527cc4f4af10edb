/*
 * Sends one ICMP echo request to a named host over a raw IPv4 socket and reports the outcome as a
 * bool plus a text message. PingHost resolves the remote and local hosts to their first IPv4
 * addresses and builds an IcmpPacket. It serializes the packet once with a zero checksum so that
 * GetCheckSum can sum the bytes as 16-bit words. It then stores that checksum and serializes again
 * for sending. Finally it waits for data on the socket and times the wait with
 * Environment.TickCount.
 */
using System;
using System.Net;
using System.Net.Sockets;

namespace ClassLibraryBase
{
    public class ICMP
    {

        private const int SOCKET_ERROR = -1;
        private const int ICMP_ECHO = 8;

        /// <summary>
        /// Returns true only when some data arrives on the socket. Each early failure sets Result
        /// to its own text; otherwise Result is reset to empty and then overwritten with the reply
        /// summary or a failure reason.
        /// </summary>
        public static bool PingHost(string Host, ref string Result)
        {
            EndPoint epSrc = null;
            EndPoint epDest = null;

            try
            {
                // Array.Find returns null when the host has no IPv4 address; the IPEndPoint
                // constructor then throws and the catch reports a DNS failure.
                epDest = new IPEndPoint(Array.Find(Dns.GetHostEntry(Host).AddressList, a => a.AddressFamily == AddressFamily.InterNetwork), 0);
            }
            catch
            {
                Result = "DNS : Remote Host not found";
                return false;
            }

            try
            {
                // The socket is later bound to this first IPv4 address of the local machine.
                epSrc = new IPEndPoint(Array.Find(Dns.GetHostEntry(Dns.GetHostName()).AddressList, a => a.AddressFamily == AddressFamily.InterNetwork), 0);
            }
            catch
            {
                Result = "DNS : Local Host Error";
                return false;
            }

            IcmpPacket objIcmpPacket = new IcmpPacket();
            objIcmpPacket.Type = ICMP_ECHO;
            objIcmpPacket.SubCode = 0;
            objIcmpPacket.CheckSum = 0;
            objIcmpPacket.Identifier = 45;
            objIcmpPacket.SequenceNumber = 0;
            int PingDataSize = 32;
            objIcmpPacket.Data = new byte[PingDataSize];

            for (int i = 0; i < PingDataSize; i++)
                objIcmpPacket.Data[i] = 35;

            // 8 header bytes (type, code, checksum, identifier, sequence number) plus 32 data
            // bytes give 40.
            int PacketSize = PingDataSize + 8;
            byte[] IcmpPacketDataBuffer = new byte[PacketSize];

            // This first pass runs with CheckSum still 0, which is the state the checksum must be
            // computed over.
            int Index = Serialize(objIcmpPacket, IcmpPacketDataBuffer, PacketSize, PingDataSize);

            if (Index == -1)
            {
                Result = "Error in Making Packet. Packet Size";
                return false;
            }

            // Packs the bytes into 16-bit words in the machine's byte order; 40 bytes give Dummy
            // 20.
            int Dummy = Convert.ToInt32(Math.Ceiling(Convert.ToDouble(Index) / 2));
            ushort[] IcmpPacketDataBuffer2 = new ushort[Dummy];
            Index = 0;
            for (int i = 0; i < Dummy; i++)
            {
                IcmpPacketDataBuffer2[i] = BitConverter.ToUInt16(IcmpPacketDataBuffer, Index);
                Index += 2;
            }
            UInt16 U16CheckSum = GetCheckSum(IcmpPacketDataBuffer2, Dummy);

            objIcmpPacket.CheckSum = U16CheckSum;

            byte[] SendData = new byte[PacketSize];
            // The second pass writes the same bytes with the computed checksum in place.
            Index = Serialize(objIcmpPacket, SendData, PacketSize, PingDataSize);

            if (Index == -1)
            {
                Result = "Error in Making Packet. CheckSum";
                return false;
            }
            Result = string.Empty;
            bool Status = false;
            Socket socket = null;
            // Any exception from creating, binding, connecting, sending or receiving falls to the
            // catch with one message, and finally closes the socket on every path.
            try
            {
                socket = new Socket(AddressFamily.InterNetwork, SocketType.Raw, ProtocolType.Icmp);

                socket.SendTimeout = 500;
                // Receive blocks up to 3000 ms; a timeout throws, and the catch reports the host
                // as not responding.
                socket.ReceiveTimeout = 3000;
                socket.Bind(epSrc);
                socket.Connect(epDest);

                if (socket.Connected)
                {
                    int TickCount = Environment.TickCount;

                    if (socket.Send(SendData, PacketSize, SocketFlags.None) == SOCKET_ERROR)
                    {
                        Result = "Socket Error : Cannot Send Packet";
                    }
                    else
                    {
                        byte[] ReceiveData = new byte[256];
                        // Polls until data arrives; after an empty read it sleeps 5 ms and gives
                        // up once about 1000 ms have passed since the send.
                        while (true)
                        {
                            int BytesReceived = socket.Receive(ReceiveData, ReceiveData.Length, SocketFlags.None);
                            if (BytesReceived == SOCKET_ERROR)
                            {
                                Result = "Host not Responding";
                                break;
                            }
                            else
                            {
                                if (BytesReceived > 0)
                                {
                                    // Milliseconds from just before Send to the first received
                                    // data.
                                    int Time = Environment.TickCount - TickCount;
                                    Result = "Reply from " + epDest.ToString() + " in " + Time + " ms ;Bytes Received " + BytesReceived;
                                    Status = true;
                                    break;
                                }
                                else
                                {
                                    if (Math.Abs(Environment.TickCount - TickCount) > 1000) { Result = "Time Out"; break; }
                                    System.Threading.Thread.Sleep(5);
                                }
                            }
                        }
                    }
                }
            }
            catch { Result = "Host not Responding"; }
            finally { if (socket != null) socket.Close(); }

            return Status;
        }

        /// <summary>
        /// Writes type, code, checksum, identifier and sequence number (8 bytes, multibyte fields
        /// in machine byte order), then PingDataSize data bytes, into IcmpData. It returns the byte
        /// count, or -1 when that count differs from IcmpDataSize.
        /// </summary>
        public static int Serialize(IcmpPacket IcmpPacketCtrl, byte[] IcmpData, int IcmpDataSize, int PingDataSize)
        {
            byte[] Type_Buffer = { IcmpPacketCtrl.Type };
            byte[] SubCode_Buffer = { IcmpPacketCtrl.SubCode };
            byte[] CheckSum_Buffer = BitConverter.GetBytes(IcmpPacketCtrl.CheckSum);
            byte[] PingId_Buffer = BitConverter.GetBytes(IcmpPacketCtrl.Identifier);
            byte[] SeqNumber_Buffer = BitConverter.GetBytes(IcmpPacketCtrl.SequenceNumber);
            int Index = 0;
            Array.Copy(Type_Buffer, 0, IcmpData, Index, Type_Buffer.Length);
            Index += Type_Buffer.Length;
            Array.Copy(SubCode_Buffer, 0, IcmpData, Index, SubCode_Buffer.Length);
            Index += SubCode_Buffer.Length;
            Array.Copy(CheckSum_Buffer, 0, IcmpData, Index, CheckSum_Buffer.Length);
            Index += CheckSum_Buffer.Length;
            Array.Copy(PingId_Buffer, 0, IcmpData, Index, PingId_Buffer.Length);
            Index += PingId_Buffer.Length;
            Array.Copy(SeqNumber_Buffer, 0, IcmpData, Index, SeqNumber_Buffer.Length);
            Index += SeqNumber_Buffer.Length;
            Array.Copy(IcmpPacketCtrl.Data, 0, IcmpData, Index, PingDataSize);
            Index += PingDataSize;
            if (Index != IcmpDataSize) return -1;
            return Index;
        }

        /// <summary>
        /// Adds the words into an int, folds carries above bit 15 back into the low 16 bits twice,
        /// and returns the one's complement. For example, a sum of 0x1FFFE folds to 0xFFFF and
        /// returns 0.
        /// </summary>
        public static UInt16 GetCheckSum(ushort[] Data, int Size)
        {
            int CheckSum = 0;
            for (int i = 0; i < Size; i++) CheckSum += Data[i];
            CheckSum = (CheckSum >> 16) + (CheckSum & 0xffff);
            CheckSum += (CheckSum >> 16);
            return (UInt16)~CheckSum;
        }

    }
}

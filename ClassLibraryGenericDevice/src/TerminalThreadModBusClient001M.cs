/*
 * Talks to Modbus slave devices through the terminal's port. It reads holding and input registers
 * and writes holding registers, framed as RTU or ASCII. The protected ModBusRead and ModBusWrite
 * families go through ExecRead or ExecWrite, which pick the function code and value type. Typed
 * helpers then pack or unpack registers, using the word and byte orders set by SetEncoding. Every
 * request ends in TalkToModBus, which adds the CRC or LRC, sends through TerminalCtrl and retries.
 * It checks the reply and leaves it in ModBusResponse, which the read helpers parse straight
 * afterwards, while ModBusStatus and ModBusExceptionCode hold the outcome.
 */
using System;
using ClassLibraryBase;

namespace ClassLibraryGenericDevice
{
    /// <summary>
    /// Every entry point except SetEncoding is protected. A subclass sets the encoding, then calls
    /// the ModBusRead and ModBusWrite families with a device address, a register address and a
    /// register type.
    /// </summary>
    public class TerminalThreadModBusClient001M : TerminalThreadBase0010
    {
        /// <summary>
        /// Word order for 32-bit values. With BigEndian the word at index 1 of a split value
        /// travels first; with LittleEndian the word at index 0 does. The read helpers use the same
        /// choice to pair registers back up.
        /// </summary>
        protected NumericEncodeType DeviceNumericEndian;
        /// <summary>
        /// Byte order inside each register for strings. BigEndian keeps characters in sending
        /// order. LittleEndian swaps the two bytes of every register, both when writing and when
        /// reading.
        /// </summary>
        protected NumericEncodeType DeviceStringEndian;

        /// <summary>
        /// Bytes of the latest reply that TalkToModBus received; in ASCII framing these are the
        /// decoded hex pairs. Each exchange replaces it, so the read helpers parse it right after
        /// their own call and before any other exchange.
        /// </summary>
        private byte[] ModBusResponse;

        /// <summary>
        /// Number of send attempts for an exchange that waits for a reply; the CheckModBusResponse
        /// setter keeps it in step with the wait length below.
        /// </summary>
        private int ModBusRetry = 3;
        /// <summary>
        /// Reply length a write waits for. Eight bytes is the echo of a register write: address,
        /// function, two address bytes, two value or count bytes and two CRC bytes. Zero makes
        /// TalkToModBus send without waiting.
        /// </summary>
        private int CheckModBusResponseLength = 8;
        private bool _CheckModBusResponse = true;

        /// <summary>
        /// Defaults are RTU framing, the DortevikCRC algorithm and a cleared status. SetEncoding must
        /// still be called, otherwise both endian fields keep their default enum value.
        /// </summary>
        public TerminalThreadModBusClient001M(object ParentCtrl) : base( ParentCtrl )
        {
            // Timing is set up here, and the ActiveTimeInfo first-byte and next-byte waits used by
            // TalkToModBus are what limit each attempt.
            DefaultTerminalReceiveData = false;
            SetDefaultTerminalTimeInfo(-1, 3000, 1000);

            // Requests are framed as RTU with an appended CRC unless a subclass sets
            // MessageFraming to ASCII before its first exchange.
            MessageFraming = ModBusMessageFrameType.RTU;
            ModBusCrc = ModBusCrcType.DortevikCRC;

            // Both start cleared and change only when an exchange runs.
            ModBusExceptionCode = 0;
            ModBusStatus = DortevikModBusStatusType.None;
        }

        /// <summary>
        /// Decoding of 32-bit values and strings depends on both fields. They can be changed at any
        /// time, for example through the toggle methods when a device answers in the other order.
        /// </summary>
        public void SetEncoding(NumericEncodeType DeviceNumericEndian, NumericEncodeType DeviceStringEndian)
        {
            this.DeviceNumericEndian = DeviceNumericEndian;
            this.DeviceStringEndian = DeviceStringEndian;
        }

        protected void ToggleNumericEndian()
        {
            // Any value other than BigEndian, an unset one included, becomes BigEndian. Two calls
            // in a row therefore give LittleEndian then BigEndian, not the starting value.
            if (DeviceNumericEndian == NumericEncodeType.BigEndian)
                DeviceNumericEndian = NumericEncodeType.LittleEndian;
            else
                DeviceNumericEndian = NumericEncodeType.BigEndian;
        }

        protected void ToggleStringEndian()
        {
            // Same rule as ToggleNumericEndian, applied to the string byte order.
            if (DeviceStringEndian == NumericEncodeType.BigEndian)
                DeviceStringEndian = NumericEncodeType.LittleEndian;
            else
                DeviceStringEndian = NumericEncodeType.BigEndian;
        }

        /// <summary>
        /// Taken from byte 2 of a reply whose function byte is the request's function plus 128. It
        /// keeps its value until the next exception reply and is not cleared by a successful
        /// exchange.
        /// </summary>
        protected byte ModBusExceptionCode { get; private set; }
        /// <summary>
        /// Written by TalkToModBus on each attempt, and by the read and write helpers when they
        /// succeed. After a failed exchange it holds the reason found on the last attempt.
        /// </summary>
        protected DortevikModBusStatusType ModBusStatus { get; private set; }
        /// <summary>
        /// Chooses the frame that TalkToModBus builds and parses. Only ASCII is handled on its own
        /// path; any other value is sent and checked as RTU.
        /// </summary>
        protected ModBusMessageFrameType MessageFraming { get; set; }

        protected enum ModBusMessageFrameType
        {
            ASCII = 0,
            RTU = 1
        }

        /// <summary>
        /// Selects which CRC implementation GetCRC and ValidateCRC use. Any value that is not
        /// listed falls back to DortevikCRC. All four name the same CRC-16/MODBUS, which
        /// DortevikCRC.CRC16 computes for each of them.
        /// </summary>
        protected enum ModBusCrcType
        {
            DortevikCRC = 0,
            ModBusRtuCRC = 1,

            ModBusCRC8BitTable = 2,
            ModBusCRC16BitTable = 3
        }

        /// <summary>
        /// Each value is the byte placed at position 1 of a request, right after the device
        /// address.
        /// </summary>
        private enum ModBusFunctionCode
        {
            ReadCoils = 1,
            ReadDiscreteInputs = 2,
            ReadHoldingRegisters = 3,
            ReadInputRegisters = 4,
            WriteSingleCoil = 5,
            WriteSingleRegister = 6,
            WriteMultipleCoils = 15,
            WriteMultipleRegisters = 16
        }

        /// <summary>
        /// GetCRC and ValidateCRC read this on every call, so a change takes effect on the next
        /// exchange.
        /// </summary>
        protected ModBusCrcType ModBusCrc { get; set; }
        /// <summary>
        /// Returns the CRC over the first Count bytes of Data. TalkToModBus appends it behind the
        /// message, low byte first, then high byte.
        /// </summary>
        private UInt16 GetCRC(byte[] Data, int Count)
        {
            UInt16 ModBusCRC = 0;
            switch (ModBusCrc)
            {
                case ModBusCrcType.ModBusRtuCRC:
                    ModBusCRC = DortevikCRC.CRC16(Data, 0, Count);
                    break;
                case ModBusCrcType.ModBusCRC8BitTable:
                    ModBusCRC = DortevikCRC.CRC16(Data, 0, Count);
                    break;
                case ModBusCrcType.ModBusCRC16BitTable:
                    ModBusCRC = DortevikCRC.CRC16(Data, 0, Count);
                    break;
                default:
                    ModBusCRC = DortevikCRC.CRC16(Data, 0, Count);
                    break;
            }

            return ModBusCRC;
        }

        /// <summary>
        /// Runs the CRC over a whole reply, including its two trailing CRC bytes. When the CRC was
        /// sent low byte first, as it is in the requests built here, an intact frame yields zero,
        /// so zero means valid. Count is the expected reply length, so any bytes past it are not
        /// checked.
        /// </summary>
        private Boolean ValidateCRC(byte[] Data, int Count)
        {
            UInt16 ModBusCRC = 0;
            switch (ModBusCrc)
            {
                case ModBusCrcType.ModBusRtuCRC:
                    ModBusCRC = DortevikCRC.CRC16(Data, 0, Count);
                    break;
                case ModBusCrcType.ModBusCRC8BitTable:
                    ModBusCRC = DortevikCRC.CRC16(Data, 0, Count);
                    break;
                case ModBusCrcType.ModBusCRC16BitTable:
                    ModBusCRC = DortevikCRC.CRC16(Data, 0, Count);
                    break;
                default:
                    ModBusCRC = DortevikCRC.CRC16(Data, 0, Count);
                    break;
            }

            return ModBusCRC == 0;
        }

        /// <summary>
        /// Turning it off makes writes fire and forget: one attempt, and a wait length of 0 that
        /// sends TalkToModBus down its no-reply path. Reads pass their own wait length, so they
        /// still wait for a reply but get only one attempt.
        /// </summary>
        protected Boolean CheckModBusResponse
        {
            get
            {
                return _CheckModBusResponse;
            }
            set
            {
                _CheckModBusResponse = value;
                if( _CheckModBusResponse )
                {
                    ModBusRetry = 3;
                    CheckModBusResponseLength = 8;
                }
                else
                {
                    ModBusRetry = 1;
                    CheckModBusResponseLength = 0;
                }
            }
        }
        
        /// <summary>
        /// Frames the first MessageLength bytes of Message and sends them. When WaitCount is
        /// positive it waits for a reply of at least WaitCount bytes. Returns true only when the
        /// reply's slave address and function code match Message[0] and Message[1], and in RTU also
        /// when its CRC checks out; the reply is left in ModBusResponse for the caller.
        /// </summary>
        private Boolean TalkToModBus(byte[] Message, int MessageLength, int WaitCount)
        {
            string ModBusASCIIMessage = string.Empty;
            // Only one of the two frames is filled in, chosen by MessageFraming. The send calls
            // below pick the matching one with the same switch.
            byte[] ModBusRTUMessage = null;
            switch(MessageFraming)
            {
                case ModBusMessageFrameType.ASCII:
                    {
                        byte Checksum;
                        // ASCII frame: each byte is written as two uppercase hex digits. The
                        // checksum is the LRC of the message bytes, appended as two more hex
                        // digits, followed by CRLF. The leading colon is added last, so it is not
                        // part of the checksum.
                        for (int i = 0; i < MessageLength; i++)
                            ModBusASCIIMessage += Message[i].ToString("X2");

                        // Worked example: the bytes 01 03 00 00 00 0A sum to 0x0E, with byte
                        // addition wrapping modulo 256. Negating gives 0xF2, so the frame ends in
                        // F2 before CRLF.
                        Checksum = 0;
                        for (int i = 0; i < MessageLength; i++)
                            Checksum += Message[i];
                        Checksum = (byte)(-Checksum);

                        ModBusASCIIMessage += Checksum.ToString("X2");
                        ModBusASCIIMessage += CtrlString.CRLF;

                        ModBusASCIIMessage = ":" + ModBusASCIIMessage;
                    }
                    break;
                default:
                    {
                        // Two extra bytes hold the CRC behind the copied message, so a 6-byte
                        // request becomes an 8-byte RTU frame.
                        ModBusRTUMessage = new byte[MessageLength + 2];

                        int i = 0;
                        for (; i < MessageLength; i++)
                            ModBusRTUMessage[i] = Message[i];

                        UInt16 ModBusCRC = GetCRC(Message, MessageLength);
                        ModBusRTUMessage[i++] = (byte)((ModBusCRC >> 0) & 0xFF);
                        ModBusRTUMessage[i++] = (byte)((ModBusCRC >> 8) & 0xFF);
                    }
                    break;
            }

            // The result of the last send decides the return value on the no-wait path and drives
            // the status on every attempt of the retry loop.
            Boolean bOK = false;
            // A wait length of zero or less means send only: one try and no reply read. The status
            // becomes WriteSuccessful as soon as TalkToLogger reports success, and PortError
            // otherwise.
            if (WaitCount <= 0)
            {
                switch (MessageFraming)
                {
                    case ModBusMessageFrameType.ASCII:
                        bOK = TerminalCtrl.TalkToLogger(ModBusASCIIMessage, false, PortRecordingType.ByteCircularArray);
                        break;
                    default:
                        bOK = TerminalCtrl.TalkToLogger(ModBusRTUMessage, false, PortRecordingType.ByteCircularArray);
                        break;
                }
                if (bOK)
                    ModBusStatus = DortevikModBusStatusType.WriteSuccessful;
                else
                    ModBusStatus = DortevikModBusStatusType.PortError;
                return bOK;
            }

            // Every path through the loop either returns true or uses up one attempt. Attempts
            // without a port reply are recorded as a timeout and move on to the next one.
            int Retry = ModBusRetry;
            // With CheckModBusResponse off, ModBusRetry is 1, so a read gets exactly one attempt.
            while (Retry > 0)
            {
                Retry -= 1;

                switch (MessageFraming)
                {
                    case ModBusMessageFrameType.ASCII:
                        // The overload with the two wait times waits for the device's answer. The
                        // overload used above without them only sends.
                        bOK = TerminalCtrl.TalkToLogger(ModBusASCIIMessage, ActiveTimeInfo.WaitFirstByte, ActiveTimeInfo.WaitNextByte, PortRecordingType.ByteCircularArray);
                        if (bOK)
                        {
                            // The reply is a colon, two hex digits a byte and CRLF; it is turned
                            // back into its bytes. They end in a one-byte LRC where an RTU reply
                            // ends in a two-byte CRC, so one byte more is kept and the length
                            // checks below hold for both framings.
                            string ModBusASCIIResponse = System.Text.Encoding.ASCII.GetString(TerminalCtrl.GetPortByteArray()).Trim().TrimStart(':');
                            ModBusResponse = new byte[ModBusASCIIResponse.Length / 2 + 1];
                            // Parses two hex digits at a time. A pair that is not valid hex leaves
                            // 0 in its slot, a lone trailing digit is skipped, and the extra slot
                            // allocated above stays 0.
                            for (int i = 0; i + 1 < ModBusASCIIResponse.Length; i += 2)
                                byte.TryParse(ModBusASCIIResponse.Substring(i, 2), System.Globalization.NumberStyles.HexNumber, null, out ModBusResponse[i / 2]);
                        }
                        break;
                    default:
                        bOK = TerminalCtrl.TalkToLogger(ModBusRTUMessage, ActiveTimeInfo.WaitFirstByte, ActiveTimeInfo.WaitNextByte, PortRecordingType.ByteCircularArray);
                        if (bOK)
                            ModBusResponse = TerminalCtrl.GetPortByteArray();
                        break;
                }

                if (bOK == false)
                {
                    ModBusStatus = DortevikModBusStatusType.TimeOut;
                    continue;
                }

                int ResponseLength = ModBusResponse.Length;
                // A full-length reply is checked by address, then function code, then CRC over
                // exactly WaitCount bytes. Example: reading 2 registers waits for 9 bytes, which
                // are the address, function, byte count, 4 data bytes and 2 CRC bytes.
                if (ResponseLength >= WaitCount)
                {
                    if (ModBusResponse[0] != Message[0])
                        ModBusStatus = DortevikModBusStatusType.SlaveAddressNotMatch;
                    else if (ModBusResponse[1] != Message[1])
                    {
                        // A function byte equal to the request's plus 128 marks a Modbus exception
                        // reply, whose byte 2 is the exception code. A request with function 3,
                        // for example, gets 131 back.
                        if (ModBusResponse[1] == (byte)(Message[1] + 128))
                        {
                            ModBusExceptionCode = ModBusResponse[2];
                            ModBusStatus = DortevikModBusStatusType.ModBusException;
                        }
                        else
                            ModBusStatus = DortevikModBusStatusType.FunctionCodeNotMatch;
                    }
                    else
                    {
                        switch (MessageFraming)
                        {
                            // ASCII replies are accepted once address and function match; the LRC
                            // byte at the end is not compared here.
                            case ModBusMessageFrameType.ASCII:
                                return true;
                            default:
                                if (ValidateCRC(ModBusResponse, WaitCount) == true)
                                    return true;
                                else
                                    ModBusStatus = DortevikModBusStatusType.CrcError;
                                break;
                        }
                    }
                    // A mismatch or CRC error uses up this attempt, and the request is sent again
                    // while attempts remain.
                    continue;
                }

                // A shorter reply is judged by its first bytes only. Fewer than 5 bytes cannot
                // hold even an exception reply (address, function, code and two CRC bytes), so it
                // counts as a timeout.
                if (ResponseLength < 5)
                {
                    ModBusStatus = DortevikModBusStatusType.TimeOut;
                    continue;
                }

                // A short reply from another slave is reported as an address mismatch, the same as
                // in the full-length case.
                if (ModBusResponse[0] != Message[0])
                    ModBusStatus = DortevikModBusStatusType.SlaveAddressNotMatch;
                else
                {
                    // The right function code in a short reply means a partial data reply, which
                    // counts as a timeout. Exception replies are short by nature and are recorded
                    // here with their code.
                    if (ModBusResponse[1] == Message[1])
                        ModBusStatus = DortevikModBusStatusType.TimeOut;
                    else if (ModBusResponse[1] == (byte)(Message[1] + 128))
                    {
                        ModBusExceptionCode = ModBusResponse[2];
                        ModBusStatus = DortevikModBusStatusType.ModBusException;
                    }
                    else
                        ModBusStatus = DortevikModBusStatusType.FunctionCodeNotMatch;
                }
            }

            // All attempts are used up. ModBusStatus tells why the last one failed.
            return false;
        }

        /// <summary>
        /// Builds a Write Single Register request: address, function 6, register address, then
        /// value, each 16-bit field high byte first. That is six bytes before the CRC.
        /// </summary>
        private Boolean WriteUInt16(byte DeviceAddress, UInt16 ModBusAddress, UInt16 UInt16Value)
        {
            byte[] ModBusMessage = new byte[2 + 4];
            int c = 0;
            ModBusMessage[c++] = DeviceAddress;
            ModBusMessage[c++] = (byte)ModBusFunctionCode.WriteSingleRegister;

            ModBusMessage[c++] = EncodingConvertTools.HighByte(ModBusAddress);
            ModBusMessage[c++] = EncodingConvertTools.LowByte(ModBusAddress);
            ModBusMessage[c++] = EncodingConvertTools.HighByte(UInt16Value);
            ModBusMessage[c++] = EncodingConvertTools.LowByte(UInt16Value);


            bool bOK = TalkToModBus(ModBusMessage, c, CheckModBusResponseLength);
            // TalkToModBus sets WriteSuccessful only on its send-only path, so a write that waited
            // for its echo gets that status here.
            if (bOK)
                ModBusStatus = DortevikModBusStatusType.WriteSuccessful;
            return bOK;
        }

        /// <summary>
        /// Builds a Write Multiple Registers request from UInt16Count values starting at
        /// UInt16StartIndex. The header is address, function 16, start address, register count and
        /// byte count, so the request has 7 + 2 × count bytes; 3 registers give 13 bytes with a
        /// byte count of 6.
        /// </summary>
        private Boolean WriteUInt16(byte DeviceAddress, UInt16 ModBusStartAddress, UInt16[] UInt16Values, int UInt16StartIndex, int UInt16Count)
        {
            byte[] ModBusMessage = new byte[2 + 5 + UInt16Count * 2];
            int c = 0;
            ModBusMessage[c++] = DeviceAddress;
            ModBusMessage[c++] = (byte)ModBusFunctionCode.WriteMultipleRegisters;

            ModBusMessage[c++] = EncodingConvertTools.HighByte(ModBusStartAddress);
            ModBusMessage[c++] = EncodingConvertTools.LowByte(ModBusStartAddress);

            ModBusMessage[c++] = EncodingConvertTools.HighByte((UInt16)UInt16Count);
            ModBusMessage[c++] = EncodingConvertTools.LowByte((UInt16)UInt16Count);
            // The cast keeps only the low eight bits of count × 2. For example, 130 registers make
            // 260, which is sent as 4.
            ModBusMessage[c++] = (byte)(UInt16Count << 1);

            // Values are read from UInt16StartIndex onward. The caller must supply at least
            // UInt16StartIndex + UInt16Count entries, otherwise the array index throws.
            int i = UInt16StartIndex;
            for (int n = 0; n < UInt16Count; n++)
            {
                ModBusMessage[c++] = EncodingConvertTools.HighByte(UInt16Values[i]);
                ModBusMessage[c++] = EncodingConvertTools.LowByte(UInt16Values[i]);
                i++;
            }

            bool bOK = TalkToModBus(ModBusMessage, c, CheckModBusResponseLength);
            if ( bOK )
                ModBusStatus = DortevikModBusStatusType.WriteSuccessful;
            return bOK;
        }

        /// <summary>
        /// Splits each 32-bit value into two registers and writes them all in one multi-register
        /// request. UInt32Count values occupy 2 × UInt32Count registers from ModBusStartAddress, so
        /// 3 values make a 6-register write.
        /// </summary>
        private Boolean WriteUInt32(byte DeviceAddress, ushort ModBusStartAddress, UInt32[] UInt32Values, int UInt32StartIndex, int UInt32Count)
        {
            UInt16[] ModBusValues = new UInt16[UInt32Count + UInt32Count];
            int c = 0;

            int i = UInt32StartIndex;
            for (int n = 0; n < UInt32Count; n++)
            {
                UInt16[] SourceValue = EncodingConvertTools.ToUInt16(UInt32Values[i]);
                i += 1;
                // The read helpers undo this order with the same DeviceNumericEndian switch.
                switch (DeviceNumericEndian)
                {
                    case NumericEncodeType.BigEndian:
                        ModBusValues[c++] = SourceValue[1];
                        ModBusValues[c++] = SourceValue[0];
                        break;
                    case NumericEncodeType.LittleEndian:
                        ModBusValues[c++] = SourceValue[0];
                        ModBusValues[c++] = SourceValue[1];
                        break;
                }
            }

            return WriteUInt16(DeviceAddress, ModBusStartAddress, ModBusValues, 0, UInt32Count + UInt32Count);
        }

        /// <summary>
        /// Same as WriteUInt32, but for floats. The float overload of ToUInt16 splits each value
        /// into two words, which are then ordered by DeviceNumericEndian.
        /// </summary>
        private Boolean WriteSingle32(byte DeviceAddress, ushort ModBusStartAddress, float[] Single32Values, int Single32StartIndex, int Single32Count)
        {
            UInt16[] ModBusValues = new UInt16[Single32Count + Single32Count];
            int c = 0;

            int i = Single32StartIndex;
            for (int n = 0; n < Single32Count; n++)
            {
                UInt16[] SourceValue = EncodingConvertTools.ToUInt16(Single32Values[i]);
                i += 1;
                switch (DeviceNumericEndian)
                {
                    case NumericEncodeType.BigEndian:
                        ModBusValues[c++] = SourceValue[1];
                        ModBusValues[c++] = SourceValue[0];
                        break;
                    case NumericEncodeType.LittleEndian:
                        ModBusValues[c++] = SourceValue[0];
                        ModBusValues[c++] = SourceValue[1];
                        break;
                }
            }

            return WriteUInt16(DeviceAddress, ModBusStartAddress, ModBusValues, 0, Single32Count + Single32Count);
        }

        /// <summary>
        /// Reads DataCount consecutive registers with function 3 or 4. Any other function code sets
        /// ReadFunctionCodeError and returns null.
        /// </summary>
        private UInt16[] ReadUInt16(byte DeviceAddress, ModBusFunctionCode FunctionCode, UInt16 ModBusStartAddress, int DataCount)
        {
            if ((FunctionCode == ModBusFunctionCode.ReadHoldingRegisters) || (FunctionCode == ModBusFunctionCode.ReadInputRegisters))
            {

                byte[] ModBusMessage = new byte[2 + 4];
                int c = 0;
                ModBusMessage[c++] = DeviceAddress;
                ModBusMessage[c++] = (byte)FunctionCode;

                ModBusMessage[c++] = EncodingConvertTools.HighByte(ModBusStartAddress);
                ModBusMessage[c++] = EncodingConvertTools.LowByte(ModBusStartAddress);

                ModBusMessage[c++] = EncodingConvertTools.HighByte((UInt16)DataCount);
                ModBusMessage[c++] = EncodingConvertTools.LowByte((UInt16)DataCount);

                // The expected reply is 5 + 2 × DataCount bytes: address, function, byte count,
                // the data and two CRC bytes. Ten registers, for example, wait for 25 bytes.
                bool bOK = TalkToModBus(ModBusMessage, c, 5 + (2 * DataCount));
                if (bOK)
                {
                    byte HighByte;
                    byte LowByte;
                    c = 2;
                    // Byte 2 of the reply is the data byte count; halving it gives the register
                    // count. If that differs from the request, null is returned and ModBusStatus
                    // is left as it was.
                    int MessageCount = ModBusResponse[c++] >> 1;
                    if (DataCount != MessageCount)
                        return null;

                    UInt16[] UInt16Values = new UInt16[DataCount];
                    for (int i = 0; i < DataCount; i++)
                    {
                        // Register data starts at byte 3, with each register's high byte sent
                        // first.
                        HighByte = ModBusResponse[c++];
                        LowByte = ModBusResponse[c++];

                        UInt16Values[i] = EncodingConvertTools.GetUInt16(LowByte, HighByte);
                    }

                    ModBusStatus = DortevikModBusStatusType.ReadSuccessful;
                    return UInt16Values;
                }
            }
            else
                ModBusStatus = DortevikModBusStatusType.ReadFunctionCodeError;
            return null;
        }

        /// <summary>
        /// Builds each Int16 from the high and low byte of the register read. A null from the
        /// register read passes straight through.
        /// </summary>
        private Int16[] ReadInt16(byte DeviceAddress, ModBusFunctionCode FunctionCode, UInt16 ModBusStartAddress, int DataCount)
        {
            UInt16[] UInt16Values = ReadUInt16(DeviceAddress, FunctionCode, ModBusStartAddress, DataCount);
            if( UInt16Values != null)
            {
                Int16[] Int16Values = new Int16[UInt16Values.Length];
                byte HighByte;
                byte LowByte;

                for (int i = 0; i < DataCount; i++)
                {
                    HighByte = EncodingConvertTools.HighByte(UInt16Values[i]);
                    LowByte = EncodingConvertTools.LowByte(UInt16Values[i]);

                    Int16Values[i] = EncodingConvertTools.GetInt16(LowByte, HighByte);
                }

                return Int16Values;
            }
            return null;
        }

        /// <summary>
        /// Requests 2 × DataCount registers and joins each consecutive pair into one value. Four
        /// values read 8 registers and wait for a 21-byte reply.
        /// </summary>
        private UInt32[] ReadUInt32(byte DeviceAddress, ModBusFunctionCode FunctionCode, UInt16 ModBusStartAddress, int DataCount)
        {
            UInt16[] UInt16Values = ReadUInt16(DeviceAddress, FunctionCode, ModBusStartAddress, DataCount + DataCount);
            if (UInt16Values != null)
            {
                UInt32[] UInt32Values = new UInt32[DataCount];
                UInt16 HighByte = 0;
                UInt16 LowByte = 0;
                int c = 0;

                for (int i = 0; i < DataCount; i++)
                {
                    // DeviceNumericEndian decides which register of each pair is passed to
                    // GetUInt32 as its first argument. The two cases take the pair in opposite
                    // order.
                    switch (DeviceNumericEndian)
                    {
                        case NumericEncodeType.BigEndian:
                            LowByte = UInt16Values[c++];
                            HighByte = UInt16Values[c++];
                            break;
                        case NumericEncodeType.LittleEndian:
                            HighByte = UInt16Values[c++];
                            LowByte = UInt16Values[c++];
                            break;
                    }
                    UInt32Values[i] = EncodingConvertTools.GetUInt32(HighByte, LowByte);
                }

                return UInt32Values;
            }
            return null;
        }

        /// <summary>
        /// Same register pairing as ReadUInt32, with GetInt32 building a signed value from each
        /// pair.
        /// </summary>
        private Int32[] ReadInt32(byte DeviceAddress, ModBusFunctionCode FunctionCode, UInt16 ModBusStartAddress, int DataCount)
        {
            UInt16[] UInt16Values = ReadUInt16(DeviceAddress, FunctionCode, ModBusStartAddress, DataCount + DataCount);
            if (UInt16Values != null)
            {
                Int32[] Int32Values = new Int32[DataCount];
                UInt16 HighByte = 0;
                UInt16 LowByte = 0;
                int c = 0;

                for (int i = 0; i < DataCount; i++)
                {
                    switch (DeviceNumericEndian)
                    {
                        case NumericEncodeType.BigEndian:
                            LowByte = UInt16Values[c++];
                            HighByte = UInt16Values[c++];
                            break;
                        case NumericEncodeType.LittleEndian:
                            HighByte = UInt16Values[c++];
                            LowByte = UInt16Values[c++];
                            break;
                    }
                    Int32Values[i] = EncodingConvertTools.GetInt32(HighByte, LowByte);
                }

                return Int32Values;
            }
            return null;
        }

        /// <summary>
        /// Same register pairing again, with GetSingle building a float from each pair. The word
        /// order has to match what the device sends for the float to come out right.
        /// </summary>
        private float[] ReadSingle32(byte DeviceAddress, ModBusFunctionCode FunctionCode, UInt16 ModBusStartAddress, int DataCount)
        {
            UInt16[] UInt16Values = ReadUInt16(DeviceAddress, FunctionCode, ModBusStartAddress, DataCount + DataCount);
            if (UInt16Values != null)
            {
                float[] Single32Values = new float[DataCount];
                UInt16 HighByte = 0;
                UInt16 LowByte = 0;
                int c = 0;

                for (int i = 0; i < DataCount; i++)
                {
                    switch (DeviceNumericEndian)
                    {
                        case NumericEncodeType.BigEndian:
                            LowByte = UInt16Values[c++];
                            HighByte = UInt16Values[c++];
                            break;
                        case NumericEncodeType.LittleEndian:
                            HighByte = UInt16Values[c++];
                            LowByte = UInt16Values[c++];
                            break;
                    }
                    Single32Values[i] = EncodingConvertTools.GetSingle(HighByte, LowByte);
                }

                return Single32Values;
            }
            return null;
        }
        
        /// <summary>
        /// Reads CharCount characters, rounded up to whole registers, with function 3 or 4. Returns
        /// an empty string when no valid reply arrives or the reply holds fewer bytes than
        /// requested.
        /// </summary>
        private string ReadString(byte DeviceAddress, ModBusFunctionCode FunctionCode, UInt16 ModBusStartAddress, int CharCount)
        {
            string Str = "";

            // An odd count is rounded up. For example, 5 characters become 6 bytes, so 3 registers
            // are read and the reply waited for is 5 + 6 = 11 bytes.
            int RegisterCount = (CharCount >> 1) << 1;
            if (RegisterCount != CharCount)
                CharCount += 1;
            RegisterCount = CharCount >> 1;

            if ((FunctionCode == ModBusFunctionCode.ReadHoldingRegisters) || (FunctionCode == ModBusFunctionCode.ReadInputRegisters))
            {

                byte[] ModBusMessage = new byte[2 + 4];
                int c = 0;
                ModBusMessage[c++] = DeviceAddress;
                ModBusMessage[c++] = (byte)FunctionCode;

                ModBusMessage[c++] = EncodingConvertTools.HighByte(ModBusStartAddress);
                ModBusMessage[c++] = EncodingConvertTools.LowByte(ModBusStartAddress);

                ModBusMessage[c++] = EncodingConvertTools.HighByte((UInt16)RegisterCount);
                ModBusMessage[c++] = EncodingConvertTools.LowByte((UInt16)RegisterCount);

                bool bOK = TalkToModBus(ModBusMessage, c, 5 + 2 * RegisterCount);
                if (bOK)
                {
                    c = 2;
                    int MessageCount = ModBusResponse[c++];
                    // Byte 2 is the byte count. A reply carrying fewer bytes than the rounded
                    // character count gives an empty string and leaves ModBusStatus unchanged.
                    if (CharCount > MessageCount)
                        return Str;

                    switch (DeviceStringEndian)
                    {
                        case NumericEncodeType.BigEndian:
                            // BigEndian takes bytes in order from byte 3 and stops at the first
                            // zero byte or after CharCount characters.
                            for (int i = 0; i < CharCount; i++)
                            {
                                if (ModBusResponse[c] == 0)
                                    break;
                                Str += ((char)ModBusResponse[c]).ToString();
                                c += 1;
                            }
                            break;
                        case NumericEncodeType.LittleEndian:
                            // LittleEndian swaps each register's two bytes, taking the second one
                            // first, and stops at any zero. The loop runs up to the last data byte
                            // before the two trailing bytes, not up to CharCount. With an 11-byte
                            // reply, c takes 3, 5 and 7, covering bytes 3 to 8.
                            while (c < (ModBusResponse.Length - 3))
                            {
                                int d = c;
                                d += 1;
                                if (ModBusResponse[d] == 0)
                                    break;
                                Str += ((char)ModBusResponse[d]).ToString();
                                if (ModBusResponse[c] == 0)
                                    break;
                                Str += ((char)ModBusResponse[c]).ToString();
                                c = d;
                                c += 1;
                            }
                            break;
                    }

                    ModBusStatus = DortevikModBusStatusType.ReadSuccessful;
                }
            }
            else
                ModBusStatus = DortevikModBusStatusType.ReadFunctionCodeError;
            return Str;
        }

        /// <summary>
        /// Writes a string into MaxLen bytes of holding registers, with MaxLen rounded down to an
        /// even number. For MaxLen of 2 or more, at least one zero byte follows the text, and the
        /// rest is padded with zeros. Each character is cast to a byte, so only its low eight bits
        /// are sent.
        /// </summary>
        private Boolean WriteString(byte DeviceAddress, UInt16 ModBusStartAddress, string Value, int MaxLen)
        {
            int MaxCount = MaxLen;
            MaxCount = (MaxCount >> 1) << 1;
            int CharLen = MaxCount;

           // need to be Even bytes.

            int Len = Value.Length;
            // Example: MaxLen 7 rounds down to 6 bytes, so at most 5 characters are sent into 3
            // registers. "HELLO WORLD" is cut to "HELLO" plus one zero byte.
            if (Len > (MaxCount-1))
                Len = MaxCount-1;

            MaxCount = MaxCount >> 1;

            // MaxCount now counts registers, so the request has the 7 header bytes plus 2 bytes
            // per register.
            byte[] ModBusMessage = new byte[2 + 5 + MaxCount * 2];
            int c = 0;
            ModBusMessage[c++] = DeviceAddress;
            ModBusMessage[c++] = (byte)ModBusFunctionCode.WriteMultipleRegisters;

            ModBusMessage[c++] = EncodingConvertTools.HighByte(ModBusStartAddress);
            ModBusMessage[c++] = EncodingConvertTools.LowByte(ModBusStartAddress);

            ModBusMessage[c++] = EncodingConvertTools.HighByte((UInt16)MaxCount);
            ModBusMessage[c++] = EncodingConvertTools.LowByte((UInt16)MaxCount);
            ModBusMessage[c++] = (byte)(MaxCount << 1);

            // i marks where the text begins, at byte 7, so the swap below touches only the data
            // area.
            int i = c;
            for (int n = 0; n < Len; n++)
                ModBusMessage[c++] = (byte)Value[n];

            // Zero padding continues up to the full even byte count, so every register is written
            // completely.
            for (int n = Len; n < CharLen; n++)
                ModBusMessage[c++] = (byte)0;

            if (DeviceStringEndian == NumericEncodeType.LittleEndian)
                for (int e = c - 1; i < e; i += 2)
                {
                    byte HighByte = ModBusMessage[i];
                    ModBusMessage[i] = ModBusMessage[i + 1];
                    ModBusMessage[i + 1] = HighByte;
                }

            bool bOK = TalkToModBus(ModBusMessage, c, CheckModBusResponseLength);

            if (bOK)
                ModBusStatus = DortevikModBusStatusType.WriteSuccessful;
            return bOK;
        }

        /// <summary>
        /// Maps the register type to function 3 or 4 and dispatches by value type. DataCount counts
        /// values for numbers and characters for strings. Any other register type, and any value
        /// type not listed, returns null.
        /// </summary>
        private Object ExecRead(byte DeviceAddress, UInt16 ModBusStartAddress, ModBusRegisterType ModBusRegister, ModBusRegisterValueType ModBusDataType, int DataCount)
        {
            ModBusFunctionCode FunctionCode;
            object Value = null;

            switch (ModBusRegister)
            {
                case ModBusRegisterType.HoldingRegister:
                    FunctionCode = ModBusFunctionCode.ReadHoldingRegisters;
                    break;
                case ModBusRegisterType.InputRegister:
                    FunctionCode = ModBusFunctionCode.ReadInputRegisters;
                    break;
                default:
                    return Value;
            }

            switch (ModBusDataType)
            {
                case ModBusRegisterValueType.UInt16:
                    Value = ReadUInt16(DeviceAddress, FunctionCode, ModBusStartAddress, DataCount);
                    break;
                case ModBusRegisterValueType.UInt32:
                    Value = ReadUInt32(DeviceAddress, FunctionCode, ModBusStartAddress, DataCount);
                    break;
                case ModBusRegisterValueType.Int16:
                    Value = ReadInt16(DeviceAddress, FunctionCode, ModBusStartAddress, DataCount);
                    break;
                case ModBusRegisterValueType.Int32:
                    Value = ReadInt32(DeviceAddress, FunctionCode, ModBusStartAddress, DataCount);
                    break;
                case ModBusRegisterValueType.Single32:
                    Value = ReadSingle32(DeviceAddress, FunctionCode, ModBusStartAddress, DataCount);
                    break;
                case ModBusRegisterValueType.String:
                    Value = ReadString(DeviceAddress, FunctionCode, ModBusStartAddress, DataCount);
                    break;
            }

            return Value;
        }

        /// <summary>
        /// Writes only to holding registers, and only when DataCount is positive. Any exception
        /// raised inside a branch is caught, and whatever bOK holds at that point is returned.
        /// </summary>
        private Boolean ExecWrite(byte DeviceAddress, UInt16 ModBusStartAddress, ModBusRegisterType ModBusRegister, ModBusRegisterValueType ModBusDataType, object DataValue, int StartIndex, int DataCount)
        {
            bool bOK = false;

            if (DataCount <= 0)
                return bOK;

            if (ModBusRegister != ModBusRegisterType.HoldingRegister)
                return bOK;

            UInt16 ValueData;
            UInt16[] ValueDataArray;

            switch (ModBusDataType)
            {
                case ModBusRegisterValueType.UInt16:
                    try
                    {
                        // With a single value, DataValue is parsed from its ToString, so a boxed
                        // number and a numeric string both work. With more values, DataValue must
                        // be an array of exactly the matching element type, otherwise the result
                        // is false.
                        if (DataCount == 1)
                        {
                            ValueData = 0;
                            bOK = UInt16.TryParse(DataValue.ToString(), out ValueData);
                            if (bOK)
                                bOK = WriteUInt16(DeviceAddress, ModBusStartAddress, ValueData);
                        }
                        else
                        {
                            if (DataValue is UInt16[])
                            {
                                ValueDataArray = (UInt16[])DataValue;
                                bOK = WriteUInt16(DeviceAddress, ModBusStartAddress, ValueDataArray, StartIndex, DataCount);
                            }
                        }
                    }
                    catch
                    { }
                    break;
                case ModBusRegisterValueType.Int16:
                    try
                    {
                        if (DataCount == 1)
                        {
                            Int16 Value = 0;
                            bOK = Int16.TryParse(DataValue.ToString(), out Value);
                            if (bOK == true)
                            {
                                // The signed value goes through its bytes to the unsigned register
                                // pattern, so -1 is written as 65535.
                                byte[] ValueBytes = BitConverter.GetBytes(Value);
                                ValueData = BitConverter.ToUInt16(ValueBytes, 0);
                                bOK = WriteUInt16(DeviceAddress, ModBusStartAddress, ValueData);
                            }
                        }
                        else
                        {
                            if (DataValue is Int16[])
                            {
                                // Values from StartIndex onward are copied into a new array, which
                                // is then written starting at its index 0.
                                Int16[] Int16Values = (Int16[])DataValue;

                                UInt16[] UInt16Values = new UInt16[DataCount];
                                byte[] BytesForConvert;
                                int c = StartIndex;
                                for (int i = 0; i < DataCount; i++)
                                {
                                    BytesForConvert = BitConverter.GetBytes(Int16Values[c++]);
                                    UInt16Values[i] = BitConverter.ToUInt16(BytesForConvert, 0);
                                }

                                bOK = WriteUInt16(DeviceAddress, ModBusStartAddress, UInt16Values, 0, DataCount);
                            }
                        }
                    }
                    catch
                    { }
                    break;
                case ModBusRegisterValueType.UInt32:
                    try
                    {
                        if (DataCount == 1)
                        {
                            // The single value is wrapped in a one-element array so it takes the
                            // same path as an array write.
                            UInt32 Value = 0;
                            bOK = UInt32.TryParse(DataValue.ToString(), out Value);
                            if (bOK)
                                bOK = WriteUInt32(DeviceAddress, ModBusStartAddress, new UInt32[] { Value }, 0, 1);
                        }
                        else
                        {
                            if (DataValue is UInt32[])
                            {
                                UInt32[] UInt32Values = (UInt32[])DataValue;
                                bOK = WriteUInt32(DeviceAddress, ModBusStartAddress, UInt32Values, StartIndex, DataCount);
                            }
                        }
                    }
                    catch
                    { }
                    break;
                case ModBusRegisterValueType.Int32:
                    try
                    {
                        if (DataCount == 1)
                        {
                            Int32 Value = 0;
                            bOK = Int32.TryParse(DataValue.ToString(), out Value);
                            if (bOK == true)
                            {
                                byte[] ValueBytes = BitConverter.GetBytes(Value);
                                // The bytes carry -1 across as 0xFFFFFFFF, which WriteUInt32 then
                                // splits into two registers.
                                UInt32 ValueData32 = BitConverter.ToUInt32(ValueBytes, 0);
                                bOK = WriteUInt32(DeviceAddress, ModBusStartAddress, new UInt32[] { ValueData32 }, 0, 1);
                            }
                        }
                        else
                        {
                            if (DataValue is Int32[])
                            {
                                Int32[] Int32Values = (Int32[])DataValue;
                                UInt32[] UInt32Values = new UInt32[DataCount];
                                byte[] BytesForConvert;
                                int c = StartIndex;
                                for (int i = 0; i < DataCount; i++)
                                {
                                    BytesForConvert = BitConverter.GetBytes(Int32Values[c++]);
                                    UInt32Values[i] = BitConverter.ToUInt32(BytesForConvert, 0);
                                }

                                bOK = WriteUInt32(DeviceAddress, ModBusStartAddress, UInt32Values, 0, DataCount);
                            }
                        }
                    }
                    catch
                    { }
                    break;
                case ModBusRegisterValueType.Single32:
                    try
                    {
                        // float.TryParse uses the current culture's number format, so the text of
                        // a value must match it.
                        if (DataCount == 1)
                        {
                            float Value = 0;
                            bOK = float.TryParse(DataValue.ToString(), out Value);
                            if (bOK)
                                bOK = WriteSingle32(DeviceAddress, ModBusStartAddress, new float[] { Value }, 0, 1);
                        }
                        else
                        {
                            if (DataValue is float[])
                            {
                                float[] Single32Values = (float[])DataValue;
                                bOK = WriteSingle32(DeviceAddress, ModBusStartAddress, Single32Values, StartIndex, DataCount);
                            }
                        }
                    }
                    catch
                    { }
                    break;
                case ModBusRegisterValueType.String:
                    try
                    {
                        // For strings, DataCount is the byte capacity handed to WriteString as
                        // MaxLen, not a count of values.
                        bOK = WriteString(DeviceAddress, ModBusStartAddress, DataValue.ToString(), DataCount);                        
                    }
                    catch
                    { }
                    break;
                default:
                    return bOK;
            }
            return bOK;
        }
        
        /// <summary>
        /// Reads one value of the given type. It returns the one-element array the typed reader
        /// builds, a string for the String type, or null.
        /// </summary>
        protected Object ModBusRead(byte DeviceAddress, UInt16 ModBusAddress, ModBusRegisterType ModBusRegister, ModBusRegisterValueType ModBusDataType)
        {
            return (ExecRead(DeviceAddress, ModBusAddress, ModBusRegister, ModBusDataType, 1));
        }

        /// <summary>
        /// Single-value readers return 0 both when the read fails and when the register really
        /// holds 0. Exceptions are passed to AccessoryLibrary.ShowException instead of being thrown
        /// to the caller.
        /// </summary>
        protected UInt16 ModBusReadUInt16(byte DeviceAddress, UInt16 ModBusAddress, ModBusRegisterType ModBusRegister)
        {
            UInt16 Value = (UInt16)0;
            try
            {
                object ReturnValue = ExecRead(DeviceAddress, ModBusAddress, ModBusRegister, ModBusRegisterValueType.UInt16, 1);
                if (ReturnValue != null)
                    Value = ((UInt16[])ReturnValue)[0];
            }
            catch (Exception ex)
            {
                AccessoryLibrary.ShowException(ex);
                Value = (UInt16)0;
            }
            return Value;
        }

        /// <summary>
        /// Array readers return null on any failure, including a reply whose register count differs
        /// from the request.
        /// </summary>
        protected UInt16[] ModBusReadUInt16(byte DeviceAddress, UInt16 ModBusStartAddress, ModBusRegisterType ModBusRegister, int DataCount)
        {
            UInt16[] Values = null;
            try
            {
                object ReturnValue = ExecRead(DeviceAddress, ModBusStartAddress, ModBusRegister,  ModBusRegisterValueType.UInt16, DataCount);
                if (ReturnValue != null)
                    Values = (UInt16[])ReturnValue;
            }
            catch (Exception ex)
            {
                AccessoryLibrary.ShowException(ex);
                Values = null;
            }
            return Values;
        }

        /// <summary>
        /// Same pattern as the UInt16 reader: 0 on failure, exceptions shown rather than thrown.
        /// </summary>
        protected Int16 ModBusReadInt16(byte DeviceAddress, UInt16 ModBusAddress, ModBusRegisterType ModBusRegister)
        {
            Int16 Value = (Int16)0;
            try
            {
                object ReturnValue = ExecRead(DeviceAddress, ModBusAddress, ModBusRegister, ModBusRegisterValueType.Int16, 1);
                if (ReturnValue != null)
                    Value = ((Int16[])ReturnValue)[0];
            }
            catch (Exception ex)
            {
                AccessoryLibrary.ShowException(ex);
                Value = (Int16)0;
            }
            return Value;
        }

        /// <summary>
        /// Returns DataCount signed values, or null when the read fails.
        /// </summary>
        protected Int16[] ModBusReadInt16(byte DeviceAddress, UInt16 ModBusStartAddress, ModBusRegisterType ModBusRegister, int DataCount)
        {
            Int16[] Values = null;
            try
            {
                object ReturnValue = ExecRead(DeviceAddress, ModBusStartAddress, ModBusRegister, ModBusRegisterValueType.Int16, DataCount);
                if (ReturnValue != null)
                    Values = (Int16[])ReturnValue;
            }
            catch (Exception ex)
            {
                AccessoryLibrary.ShowException(ex);
                Values = null;
            }
            return Values;
        }

        /// <summary>
        /// Reads two registers and joins them according to DeviceNumericEndian.
        /// </summary>
        protected UInt32 ModBusReadUInt32(byte DeviceAddress, UInt16 ModBusAddress, ModBusRegisterType ModBusRegister)
        {
            UInt32 Value = (UInt32)0;
            try
            {
                object ReturnValue = ExecRead(DeviceAddress, ModBusAddress, ModBusRegister, ModBusRegisterValueType.UInt32, 1);
                if (ReturnValue != null)
                    Value = ((UInt32[])ReturnValue)[0];
            }
            catch (Exception ex)
            {
                AccessoryLibrary.ShowException(ex);
                Value = (UInt32)0;
            }
            return Value;
        }

        /// <summary>
        /// Reads 2 × DataCount registers; null on failure.
        /// </summary>
        protected UInt32[] ModBusReadUInt32(byte DeviceAddress, UInt16 ModBusStartAddress, ModBusRegisterType ModBusRegister, int DataCount)
        {
            UInt32[] Values = null;
            try
            {
                object ReturnValue = ExecRead(DeviceAddress, ModBusStartAddress, ModBusRegister, ModBusRegisterValueType.UInt32, DataCount);
                if (ReturnValue != null)
                    Values = (UInt32[])ReturnValue;
            }
            catch (Exception ex)
            {
                AccessoryLibrary.ShowException(ex);
                Values = null;
            }
            return Values;
        }

        /// <summary>
        /// Returns 0 when the read fails, as well as when the value read is 0.
        /// </summary>
        protected Int32 ModBusReadInt32(byte DeviceAddress, UInt16 ModBusAddress, ModBusRegisterType ModBusRegister)
        {
            Int32 Value = 0;
            try
            {
                object ReturnValue = ExecRead(DeviceAddress, ModBusAddress, ModBusRegister, ModBusRegisterValueType.Int32, 1);
                if (ReturnValue != null)
                    Value = ((Int32[])ReturnValue)[0];
                else
                    Value = 0;
            }
            catch (Exception ex)
            {
                AccessoryLibrary.ShowException(ex);
                Value = 0;
            }
            return Value;
        }

        /// <summary>
        /// Reads 2 × DataCount registers and joins each pair into a signed value; null on failure.
        /// </summary>
        protected Int32[] ModBusReadInt32(byte DeviceAddress, UInt16 ModBusStartAddress, ModBusRegisterType ModBusRegister, int DataCount)
        {
            Int32[] Values = null;
            try
            {
                object ReturnValue = ExecRead(DeviceAddress, ModBusStartAddress, ModBusRegister, ModBusRegisterValueType.Int32, DataCount);
                if (ReturnValue != null)
                    Values = (Int32[])ReturnValue;
            }
            catch (Exception ex)
            {
                AccessoryLibrary.ShowException(ex);
                Values = null;
            }
            return Values;
        }

        /// <summary>
        /// Returns 0 when the read fails, so a failed read cannot be told apart from a stored 0.0
        /// by the result alone.
        /// </summary>
        protected float ModBusReadSingle32(byte DeviceAddress, UInt16 ModBusAddress, ModBusRegisterType ModBusRegister)
        {
            float Value = 0;
            try
            {
                object ReturnValue = ExecRead(DeviceAddress, ModBusAddress, ModBusRegister, ModBusRegisterValueType.Single32, 1);
                if (ReturnValue != null)
                    Value = ((float[])ReturnValue)[0];
                else
                    Value = 0;
            }
            catch (Exception ex)
            {
                AccessoryLibrary.ShowException(ex);
                Value = 0;
            }
            return Value;
        }

        /// <summary>
        /// Reads 2 × DataCount registers, one float per pair; null on failure.
        /// </summary>
        protected float[] ModBusReadSingle32(byte DeviceAddress, UInt16 ModBusStartAddress, ModBusRegisterType ModBusRegister, int DataCount)
        {
            float[] Values = null;
            try
            {
                object ReturnValue = ExecRead(DeviceAddress, ModBusStartAddress, ModBusRegister, ModBusRegisterValueType.Single32, DataCount);
                if (ReturnValue != null)
                    Values = (float[])ReturnValue;
            }
            catch (Exception ex)
            {
                AccessoryLibrary.ShowException(ex);
                Values = null;
            }
            return Values;
        }

        /// <summary>
        /// ReadString rounds CharacterCount up to an even number of bytes. A holding or input
        /// register read that gets no valid reply returns an empty string.
        /// </summary>
        protected string ModBusReadString(byte DeviceAddress, UInt16 ModBusAddress, ModBusRegisterType ModBusRegister, int CharacterCount)
        {
            return (ExecRead(DeviceAddress, ModBusAddress, ModBusRegister, ModBusRegisterValueType.String, CharacterCount).ToString());
        }

        /// <summary>
        /// Writes one value. DataValue may be the number itself or its text, because ExecWrite
        /// parses it from ToString.
        /// </summary>
        protected Boolean ModBusWrite(byte DeviceAddress, UInt16 ModBusAddress, ModBusRegisterType ModBusRegister, ModBusRegisterValueType ModBusDataType, object DataValue)
        {
            return ExecWrite(DeviceAddress, ModBusAddress, ModBusRegister, ModBusDataType, DataValue, 0, 1);
        }

        /// <summary>
        /// Writes DataCount values from an array, starting at StartIndex. With a DataCount of 1,
        /// DataValue.ToString() is parsed instead, so an array there yields its type name and the
        /// write returns false.
        /// </summary>
        protected Boolean ModBusWrite(byte DeviceAddress, UInt16 ModBusAddress, ModBusRegisterType ModBusRegister, ModBusRegisterValueType ModBusDataType, object DataValue, int StartIndex, int DataCount)
        {
            return ExecWrite(DeviceAddress, ModBusAddress, ModBusRegister, ModBusDataType, DataValue, StartIndex, DataCount);
        }

        /// <summary>
        /// CharacterCount is the number of bytes reserved on the device, rounded down to even, with
        /// room kept for a terminating zero byte.
        /// </summary>
        protected Boolean ModBusWrite(byte DeviceAddress, UInt16 ModBusAddress, ModBusRegisterType ModBusRegister, string DataValue, int CharacterCount)
        {
            return ExecWrite(DeviceAddress, ModBusAddress, ModBusRegister, ModBusRegisterValueType.String, DataValue, 0, CharacterCount);
        }
    }
}

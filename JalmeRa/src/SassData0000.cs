/*
 * Reads the binary header of a unit file to learn which unit model wrote it, and supplies shared
 * pieces for binary record classes. SassData0000 wraps a subclass's read so it can note where a
 * record began in the stream and how many bytes it took. SwapBytes reverses the byte order of
 * values stored with the other endianness. SassIdentifier.GetUnitInfo opens a file, and its
 * private reader first tries a signed header read without swapping. If that fails, it reads a
 * leading model number in the caller's byte order and parses the matching model structure from
 * offset zero.
 */
using ClassLibraryBase;
using System;
using System.IO;

namespace JalmeRa
{
    /// <summary>
    /// Base for records read from and written to binary streams; subclasses put the field layout in
    /// ExecBinaryRead and ExecBinaryWrite and call BinaryRead, so that StartLoc and RecSize
    /// describe the record afterwards.
    /// </summary>
    public abstract class SassData0000
    {
        // Binary data fields
        protected const int SizeOfByte = sizeof(byte);
        protected const int SizeOfInt16 = sizeof(Int16);
        protected const int SizeOfInt32 = sizeof(Int32);
        protected const int SizeOfUInt32 = sizeof(UInt32);

        private long _StartLoc;
        public long StartLoc { get { return _StartLoc; } }
        private int _RecSize;
        public int RecSize { get { return _RecSize; } }

        protected abstract void ExecBinaryRead(BinaryReader Reader, DataSwapType SwapData);
        protected abstract void ExecBinaryWrite(BinaryWriter Writer);

        /// <summary>
        /// Saves the stream position before the subclass read and stores the bytes consumed, e.g. a
        /// read starting at 100 and ending at 164 gives RecSize 64; if ExecBinaryRead throws,
        /// StartLoc is already updated but RecSize keeps its previous value.
        /// </summary>
        protected void BinaryRead(BinaryReader Reader, DataSwapType SwapData)
        {
            this._StartLoc = Reader.BaseStream.Position;
            ExecBinaryRead(Reader, SwapData);
            _RecSize = (int)(Reader.BaseStream.Position - this._StartLoc);
        }
        /// <summary>
        /// Writes through the subclass only; StartLoc and RecSize are not changed by writing.
        /// </summary>
        public void Write(BinaryWriter Writer)
        {
            ExecBinaryWrite(Writer);
        }
    }

    /// <summary>
    /// Each overload turns a value into its bytes, reverses them and rebuilds the same type, e.g.
    /// Int16 0x0102 becomes 0x0201, and applying it twice gives back the original; because the
    /// bytes are always reversed, the result is a swap whatever the machine's own byte order.
    /// </summary>
    public class SwapBytes
    {
        public static Int16 Convert(Int16 Value)
        {
            byte[] ba = BitConverter.GetBytes(Value);
            Array.Reverse(ba);
            return BitConverter.ToInt16(ba, 0);
        }

        public static Int32 Convert(Int32 Value)
        {
            byte[] ba = BitConverter.GetBytes(Value);
            Array.Reverse(ba);
            return BitConverter.ToInt32(ba, 0);
        }

        public static Int64 Convert(Int64 Value)
        {
            byte[] ba = BitConverter.GetBytes(Value);
            Array.Reverse(ba);
            return BitConverter.ToInt64(ba, 0);
        }

        public static UInt16 Convert(UInt16 Value)
        {
            byte[] ba = BitConverter.GetBytes(Value);
            Array.Reverse(ba);
            return BitConverter.ToUInt16(ba, 0);
        }

        public static UInt32 Convert(UInt32 Value)
        {
            byte[] ba = BitConverter.GetBytes(Value);
            Array.Reverse(ba);
            return BitConverter.ToUInt32(ba, 0);
        }

        public static UInt64 Convert(UInt64 Value)
        {
            byte[] ba = BitConverter.GetBytes(Value);
            Array.Reverse(ba);
            return BitConverter.ToUInt64(ba, 0);
        }

        public static Single Convert(Single Value)
        {
            byte[] ba = BitConverter.GetBytes(Value);
            Array.Reverse(ba);
            return BitConverter.ToSingle(ba, 0);
        }

        public static Double Convert(Double Value)
        {
            byte[] ba = BitConverter.GetBytes(Value);
            Array.Reverse(ba);
            return BitConverter.ToDouble(ba, 0);
        }
    }

    public class SassIdentifier
    {
        private enum UnitModelType2 : int { SupperSASS = 0xFFFF } // 65535
        /// <summary>
        /// ReverseSignature is Signature with its two bytes exchanged, which is the value the
        /// signature takes when the header is read in the other byte order.
        /// </summary>
        public const UInt16 Signature = 0xBEEF; // 48879
        public const UInt16 ReverseSignature = 0xEFBE; // 61374

        /// <summary>
        /// Set true for the sequential FRM and FRM DC models, and from the header version for EFRM
        /// and older SASS files; ExecBinaryRead does not reset it, GetUnitInfo does.
        /// </summary>
        public bool Is7500 { get; private set; }

        public UnitModelType UnitModel { get; private set; } = UnitModelType.NONE;
        public DataSwapType SwapData { get; private set; } = DataSwapType.DoSwap;
        public int UnitID {get; private set; }
        public string UnitName { get; private set; } = string.Empty;
        private string SerialNumber = string.Empty;

        /// <summary>
        /// Leaves UnitModel at NONE when neither path recognizes the file; on success it sets the
        /// swap order, unit ID and unit name that match the header found.
        /// </summary>
        private void ExecBinaryRead(BinaryReader Reader, DataSwapType PreSetSwapData)
        {
            SwapData = PreSetSwapData;
            UnitModel = UnitModelType.NONE;
            Reader.BaseStream.Position = 0;

            // The signed header is read from offset zero and always without swapping; a null
            // result, a different signature or a model number with no case below all fall through
            // to the model-number path.
            SeqFRM0000DataStructure.ModelType ModelPublic = SeqFRM0000DataStructure.ModelType.Read(Reader, DataSwapType.NoSwap);
            if (ModelPublic != null && ModelPublic.usSignature != ReverseSignature && ModelPublic.usSignature == Signature)
            {
                // Each signed model forces NoSwap, fills the same fields from the header and
                // returns at once, so the model-number path is never reached for it.
                switch (ModelPublic.usModel)
                {
                    case 3: // FRM sequential
                        SwapData = DataSwapType.NoSwap;
                        UnitModel = UnitModelType.SequentialFRM;
                        UnitID = ModelPublic.usUnitID;
                        UnitName = ModelPublic.UnitName;
                        SerialNumber = ModelPublic.SerialNum;
                        this.Is7500 = true;
                        return;
                    case 5: // FRM DC
                        SwapData = DataSwapType.NoSwap;
                        UnitModel = UnitModelType.EFrmDC;
                        UnitID = ModelPublic.usUnitID;
                        UnitName = ModelPublic.UnitName;
                        SerialNumber = ModelPublic.SerialNum;
                        this.Is7500 = true;
                        return;
                    case 7:
                        SwapData = DataSwapType.NoSwap;
                        UnitModel = UnitModelType.SuperSASS2;
                        UnitID = ModelPublic.usUnitID;
                        UnitName = ModelPublic.UnitName;
                        SerialNumber = ModelPublic.SerialNum;
                        this.Is7500 = false;
                        return;
                    case 8:
                        SwapData = DataSwapType.NoSwap;
                        UnitModel = UnitModelType.SASS2;
                        UnitID = ModelPublic.usUnitID;
                        UnitName = ModelPublic.UnitName;
                        SerialNumber = ModelPublic.SerialNum;
                        this.Is7500 = false;
                        return;
                    case 9:
                        SwapData = DataSwapType.NoSwap;
                        UnitModel = UnitModelType.ToxicSampler;
                        UnitID = ModelPublic.usUnitID;
                        UnitName = ModelPublic.UnitName;
                        SerialNumber = ModelPublic.SerialNum;
                        this.Is7500 = false;
                        return;
                    case 10:
                        SwapData = DataSwapType.NoSwap;
                        UnitModel = UnitModelType.IndiaSASS;
                        UnitID = ModelPublic.usUnitID;
                        UnitName = ModelPublic.UnitName;
                        SerialNumber = ModelPublic.SerialNum;
                        this.Is7500 = false;
                        return;
                }
            }

            // Rewinds because the header read above advanced the stream; the first 16-bit value is
            // then taken as the model number, in the caller's preset byte order.
            Reader.BaseStream.Position = 0;
            UInt16 ModelID = 0;
            switch (SwapData)
            {
                case DataSwapType.NoSwap: ModelID = (UInt16)Reader.ReadUInt16(); break;
                case DataSwapType.DoSwap: ModelID = (UInt16)SwapBytes.Convert(Reader.ReadUInt16()); break;
            }
            // Rewinds again so that each model structure below is parsed from the start of the
            // file.
            Reader.BaseStream.Position = 0;
            // A model number with no case here, and model 3, leave UnitModel at NONE.
            switch (ModelID)
            {
                case 4: // PesticideSASS
                    UnitModel = UnitModelType.PesticideSASS;
                    PesticideSASS0000DataStructure.ModelType ModelPest = PesticideSASS0000DataStructure.ModelType.Read(Reader, SwapData);
                    UnitID = ModelPest.ssUnitID;
                    UnitName = ModelPest.UnitName;
                    break;

                case 1: // EFRM
                    {
                        UnitModel = UnitModelType.EFRM;
                        EFRM0000DataStructure.ModelType ModelEFRM = EFRM0000DataStructure.ModelType.Read(Reader, SwapData);
                        UnitID = ModelEFRM.ssUnitID;
                        UnitName = ModelEFRM.UnitName;
                        // EFRM headers count as 7500 from version 512 on, e.g. version 600 gives
                        // true and version 300 gives false.
                        this.Is7500 = (ModelEFRM.usVersion >= 512) ? true : false;
                    }
                    break;

                case 2: // 7500 Sass
                    UnitModel = UnitModelType.CarbonSASS;
                    CarbonSASS0000DataStructure.ModelType ModelCarbon = CarbonSASS0000DataStructure.ModelType.Read(Reader, SwapData);
                    UnitID = ModelCarbon.ssUnitID;
                    UnitName = ModelCarbon.UnitName;
                    break;

                // Model numbers 255 and 65535 both map to SuperSASS and are read with the SASS
                // header layout.
                case 255:
                case 65535: // (UInt16)FileModelType.SupperSASS:
                    UnitModel = UnitModelType.SuperSASS;
                    SASS0000DataStructure.ModelType ModelSass = SASS0000DataStructure.ModelType.Read(Reader, SwapData);
                    UnitID = ModelSass.ssUnitID;
                    UnitName = ModelSass.UnitName;
                    break;

                case 0:
                    UnitModel = UnitModelType.SASS;
                    SASS0000DataStructure.ModelType ModelSass0 = SASS0000DataStructure.ModelType.Read(Reader, SwapData);
                    UnitID = ModelSass0.ssUnitID;
                    UnitName = ModelSass0.UnitName;
                    // The version decides the final model: 1024 or more keeps SASS, 257 to 1023
                    // becomes CarbonSASS with Is7500 true from 512, and 256 or less stays SASS;
                    // e.g. version 600 gives CarbonSASS with Is7500 true, and version 300 gives
                    // CarbonSASS with Is7500 false.
                    if (ModelSass0.usVersion >= 1024)
                    {
                        UnitModel = UnitModelType.SASS;
                        return;
                    }
                    else if (ModelSass0.usVersion >= 256 + 1)
                    {
                        Is7500 = (ModelSass0.usVersion >= 512) ? true : false;
                        UnitModel = UnitModelType.CarbonSASS;
                    }
                    break;

                case 3: // doesn't have implementation code
                    break;
            }
        }


        /// <summary>
        /// Returns NONE for a missing file, for a file of 128 bytes or less, or when no header
        /// matches; the unit ID, unit name and swap order found stay on the object for the caller
        /// to read afterwards.
        /// </summary>
        public UnitModelType GetUnitInfo(string FileName, DataSwapType PreSetSwapData)
        {
            UnitModel = UnitModelType.NONE;
            Is7500 = false;
            if (File.Exists(FileName))
            {
                BinaryReader Reader = null;
                // An exception while opening or reading is shown to the user, and the method still
                // returns whatever model had been set before the failure; the reader is closed in
                // every case.
                try
                {
                    Reader = new BinaryReader(new FileStream(FileName, FileMode.Open, FileAccess.Read));
                    if (Reader.BaseStream.Length > 128) // Size of identification
                        ExecBinaryRead(Reader, PreSetSwapData);
                }
                catch (Exception ex) { AccessoryLibrary.ShowException(ex); }
                finally
                {
                    if (Reader != null)
                    {
                        Reader.Close();
                        Reader.Dispose();
                    }
                }
            }
            return UnitModel;
        }
    }
}

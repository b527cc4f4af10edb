/*
 * Defines the fixed-layout binary records this program reads and writes, each as a nested class of
 * an abstract base. Every record derives from SassData0000 and overrides ExecBinaryWrite and
 * ExecBinaryRead, writing its fields in a fixed order and reading them back in that same order.
 * The DoSwap read branch passes each numeric value through SwapBytes.Convert. Each static Read
 * creates an instance, calls BinaryRead, and returns null instead of throwing when the read fails.
 * Larger records nest smaller ones: EventType reads a ModelType, five StatType blocks, a WarnType
 * and a ScheduleType in turn, and BramEventType wraps one EventType. Accessor properties turn raw
 * integer fields into DateTime values, TimeSpans or display strings.
 */
namespace JalmeRa
{
    using ClassLibraryBase;
    using System;
    using System.IO;

    /// <summary>
    /// Groups the record types as nested classes. It is abstract with a protected constructor, so
    /// it is used only through derived classes, which can also reach the protected nested types.
    /// </summary>
    public abstract class SeqFRM0000DataStructure : SassUnit0010Print
    {
        protected SeqFRM0000DataStructure()
        {
        }

        /// <summary>
        /// Sizes that match the literal counts used in the layouts. eSTATE_N matches the five tStat
        /// slots and N_POWER the ten slTimeStamp entries. N_FILTER_ID matches the 12-char FilterID,
        /// N_REVISION the 14-char Revision, N_SN the 8-char SerialNum and N_POC the 20-byte POC
        /// field.
        /// </summary>
        public class ConstantSet
        {
            public const int eSTATE_N = 5;
            public const int N_FILTER_ID = 12;
            public const int N_POC = 20;
            public const int N_POWER = 10;
            public const int N_REVISION = 14;
            public const int N_SN = 8;
        }

        /// <summary>
        /// One 48-byte statistics block. StaticRecSize 0x30 equals four floats (16 bytes), two time
        /// ints (8), two doubles (16) and two spare ints (8).
        /// </summary>
        protected class StatType : SassData0000
        {
            /// <summary>
            /// The spare words are read and written so the block keeps its 48-byte size.
            /// </summary>
            private int ulSpare1;
            private int ulSpare2;
            public static readonly int StaticRecSize = 0x30;
            public float flEngr;
            public float flMax;
            public float flMean;
            public float flMin;
            public double flSumX;
            public double flSumXX;
            public int slTimeMax;
            public int slTimeMin;

            /// <summary>
            /// This order is the on-disk order and must stay identical to both branches of
            /// ExecBinaryRead. flMin comes before flMax and the times follow the four floats, which
            /// is not the declaration order. There is no swap option on the write side: every write
            /// uses BinaryWriter's little-endian encoding, whatever SwapData was used to read the
            /// record.
            /// </summary>
            protected override void ExecBinaryWrite(BinaryWriter Writer)
            {
                Writer.Write(this.flEngr);
                Writer.Write(this.flMean);
                Writer.Write(this.flMin);
                Writer.Write(this.flMax);
                Writer.Write(this.slTimeMin);
                Writer.Write(this.slTimeMax);
                Writer.Write(this.flSumX);
                Writer.Write(this.flSumXX);
                Writer.Write(this.ulSpare1);
                Writer.Write(this.ulSpare2);
            }

            /// <summary>
            /// Reads the same sequence that ExecBinaryWrite writes. NoSwap keeps each value as
            /// BinaryReader decodes it, and DoSwap passes each value through SwapBytes.Convert. Any
            /// other DataSwapType value consumes no bytes and leaves every field at its default.
            /// </summary>
            protected override void ExecBinaryRead(BinaryReader Reader, DataSwapType SwapData)
            {
                if (SwapData == DataSwapType.NoSwap)
                {
                    this.flEngr = Reader.ReadSingle();
                    this.flMean = Reader.ReadSingle();
                    this.flMin = Reader.ReadSingle();
                    this.flMax = Reader.ReadSingle();
                    this.slTimeMin = Reader.ReadInt32();
                    this.slTimeMax = Reader.ReadInt32();
                    this.flSumX = Reader.ReadDouble();
                    this.flSumXX = Reader.ReadDouble();
                    this.ulSpare1 = Reader.ReadInt32();
                    this.ulSpare2 = Reader.ReadInt32();
                }
                else if (SwapData == DataSwapType.DoSwap)
                {
                    this.flEngr = SwapBytes.Convert(Reader.ReadSingle());
                    this.flMean = SwapBytes.Convert(Reader.ReadSingle());
                    this.flMin = SwapBytes.Convert(Reader.ReadSingle());
                    this.flMax = SwapBytes.Convert(Reader.ReadSingle());
                    this.slTimeMin = SwapBytes.Convert(Reader.ReadInt32());
                    this.slTimeMax = SwapBytes.Convert(Reader.ReadInt32());
                    this.flSumX = SwapBytes.Convert(Reader.ReadDouble());
                    this.flSumXX = SwapBytes.Convert(Reader.ReadDouble());
                    this.ulSpare1 = SwapBytes.Convert(Reader.ReadInt32());
                    this.ulSpare2 = SwapBytes.Convert(Reader.ReadInt32());
                }
            }

            /// <summary>
            /// EventType uses this factory for each tStat slot. Any exception from BinaryRead, such
            /// as reaching the end of the stream, is caught and null is returned, so callers must
            /// check for null. After a failure the reader stays wherever the read stopped.
            /// </summary>
            public static SeqFRM0000DataStructure.StatType Read(BinaryReader Reader, DataSwapType SwapData)
            {
                SeqFRM0000DataStructure.StatType type = new SeqFRM0000DataStructure.StatType();
                try
                {
                    type.BinaryRead(Reader, SwapData);
                }
                catch
                {
                    type = null;
                }
                return type;
            }

            /// <summary>
            /// slTimeMax and slTimeMin stay raw ints, and UtilityFunc.GetDateTime converts them on
            /// every access, so nothing is cached.
            /// </summary>
            public DateTime TimeMax =>
                UtilityFunc.GetDateTime(this.slTimeMax);

            public DateTime TimeMin =>
                UtilityFunc.GetDateTime(this.slTimeMin);

            /// <summary>
            /// Names the five tStat slots of EventType in order. eSTAT_N is 5, the slot count, not
            /// a slot.
            /// </summary>
            public enum StatIdx
            {
                eSTAT_AT,
                eSTAT_BP,
                eSTAT_FT,
                eSTAT_FLOW,
                eSTAT_SPARE,
                eSTAT_N
            }
        }

        /// <summary>
        /// A 32-byte schedule block: ulState 4, FilterID 12 chars, two times 8, two ushorts 4 and
        /// spare 4, which totals 0x20 with one byte per FilterID char.
        /// </summary>
        protected class ScheduleType : SassData0000
        {
            public static readonly int StaticRecSize = 0x20;
            public string FilterID;
            public int slStartTime;
            public int slStopTime;
            public int ulSpare;
            public uint ulState;
            public ushort usPMInlet;
            public ushort usStdTemp;

            /// <summary>
            /// FilterID goes through UtilityFunc.BinaryWriteChars with a count of 12, the same
            /// count BinaryReadChars reads back. The fields after it depend on that width staying
            /// fixed.
            /// </summary>
            protected override void ExecBinaryWrite(BinaryWriter Writer)
            {
                Writer.Write(this.ulState);
                UtilityFunc.BinaryWriteChars(Writer, this.FilterID, 0, 12);
                Writer.Write(this.slStartTime);
                Writer.Write(this.slStopTime);
                Writer.Write(this.usPMInlet);
                Writer.Write(this.usStdTemp);
                Writer.Write(this.ulSpare);
            }

            /// <summary>
            /// FilterID is read the same way in both branches; only the numeric fields go through
            /// SwapBytes.Convert. NoSwap reads ulState as Int32 and casts it, which keeps the bit
            /// pattern: a stored -1 becomes 4294967295, and StatusString then returns its fallback
            /// text.
            /// </summary>
            protected override void ExecBinaryRead(BinaryReader Reader, DataSwapType SwapData)
            {
                if (SwapData == DataSwapType.NoSwap)
                {
                    this.ulState = (uint) Reader.ReadInt32();
                    this.FilterID = DirectoryFunc.FixFileName(UtilityFunc.BinaryReadChars(Reader, 12));
                    this.slStartTime = Reader.ReadInt32();
                    this.slStopTime = Reader.ReadInt32();
                    this.usPMInlet = Reader.ReadUInt16();
                    this.usStdTemp = Reader.ReadUInt16();
                    this.ulSpare = Reader.ReadInt32();
                }
                else if (SwapData == DataSwapType.DoSwap)
                {
                    this.ulState = SwapBytes.Convert(Reader.ReadUInt32());
                    this.FilterID = DirectoryFunc.FixFileName(UtilityFunc.BinaryReadChars(Reader, 12));
                    this.slStartTime = SwapBytes.Convert(Reader.ReadInt32());
                    this.slStopTime = SwapBytes.Convert(Reader.ReadInt32());
                    this.usPMInlet = SwapBytes.Convert(Reader.ReadUInt16());
                    this.usStdTemp = SwapBytes.Convert(Reader.ReadUInt16());
                    this.ulSpare = Reader.ReadInt32();
                }
            }

            /// <summary>
            /// This is the same null-on-failure factory as StatType.Read; EventType stores its
            /// result in tSchedule.
            /// </summary>
            public static SeqFRM0000DataStructure.ScheduleType Read(BinaryReader Reader, DataSwapType SwapData)
            {
                SeqFRM0000DataStructure.ScheduleType type = new SeqFRM0000DataStructure.ScheduleType();
                try
                {
                    type.BinaryRead(Reader, SwapData);
                }
                catch
                {
                    type = null;
                }
                return type;
            }

            /// <summary>
            /// StartTime and StopTime convert on every access, like the other time accessors.
            /// </summary>
            public DateTime StartTime =>
                UtilityFunc.GetDateTime(this.slStartTime);

            public DateTime StopTime =>
                UtilityFunc.GetDateTime(this.slStopTime);

            /// <summary>
            /// Maps usPMInlet in the order of PMtype_e, 0 for ePM_CUSTOM through 6 for eTSP. The
            /// value 7, which is ePM_N, and anything larger return "UNKNOWN".
            /// </summary>
            public string PMtypeString
            {
                get
                {
                    switch (this.usPMInlet)
                    {
                        case 0:
                            return "CUSTOM";

                        case 1:
                            return "PM2.5 VSCC";

                        case 2:
                            return "PM2.5 SCC";

                        case 3:
                            return "PM2.5 WINS";

                        case 4:
                            return "PM10";

                        case 5:
                            return "PM1 SCC";

                        case 6:
                            return "TSP";
                    }
                    return "UNKNOWN";
                }
            }

            /// <summary>
            /// Follows the order of StdTemp_e, so 0, 1 and 2 map to e0C, e20C and e25C. A value of
            /// 3 (eSTD_TEMP_N) or more returns "UNKNOWN".
            /// </summary>
            public string StandardTemperatureString
            {
                get
                {
                    switch (this.usStdTemp)
                    {
                        case 0:
                            return "0 C";

                        case 1:
                            return "20 C";

                        case 2:
                            return "25 C";
                    }
                    return "UNKNOWN";
                }
            }

            /// <summary>
            /// Follows the order of EventState, so 8 (eEVT_HARD_STOP) shows as "Error Stop". A
            /// value of 10 (eEVT_N) or more falls through to the "Bogas" default.
            /// </summary>
            public string StatusString
            {
                get
                {
                    switch (this.ulState)
                    {
                        case 0:
                            return "Empty";

                        case 1:
                            return "Waiting";

                        case 2:
                            return "Waiting Move";

                        case 3:
                            return "Sampling";

                        case 4:
                            return "Stopping";

                        case 5:
                            return "Finished";

                        case 6:
                            return "Store Last";

                        case 7:
                            return "Waiting Down";

                        case 8:
                            return "Error Stop";

                        case 9:
                            return "Error";
                    }
                    return "Bogas";
                }
            }

            private enum EventState
            {
                eEVT_EMPTY,
                eEVT_WAITING,
                eEVT_WAITING_MOVE,
                eEVT_SAMPLING,
                eEVT_STOPPING,
                eEVT_FINISHED,
                eEVT_STORE_LAST,
                eEVT_WAIT_DOWN,
                eEVT_HARD_STOP,
                eEVT_ERROR,
                eEVT_N
            }

            private enum PMtype_e
            {
                ePM_CUSTOM,
                ePM25_VSCC,
                ePM25_SCC,
                ePM25_WINS,
                ePM10,
                ePM1_SCC,
                eTSP,
                ePM_N
            }

            private enum StdTemp_e
            {
                e0C,
                e20C,
                e25C,
                eSTD_TEMP_N
            }
        }

        /// <summary>
        /// A 128-byte warning block: ten scalar fields (40 bytes), ten slTimeStamp entries (40),
        /// ulAlarms (4) and eleven spare ints (44) add up to 0x80.
        /// </summary>
        protected class WarnType : SassData0000
        {
            /// <summary>
            /// Indexed by AlarmIdx. Entry n labels AlarmBit value 1 &lt;&lt; (n - 1); for example,
            /// index 5, "TRANSPORT", labels bit 16, and index 7 labels bit 64.
            /// </summary>
            private static readonly string[] sAlarmType = new string[] { "NONE", "POWER OUTAGE", "FLOW FAILURE", "TEMP DELTA", "ELAPSED TIME", "TRANSPORT", "SENSOR RANGE", "FLOW LINK DOWN", "MAINTENANCE" };
            private int[] ulSpare = new int[11];
            public static readonly int StaticRecSize = 0x80;
            /// <summary>
            /// AlarmStr is not part of the binary layout. It is filled from ulAlarms at the end of
            /// ExecBinaryRead and is never written back.
            /// </summary>
            public string AlarmStr;
            public int slFilterWarningTimeStamp;
            public float flFilterDiff;
            public int slFilterTimeStamp;
            public int slElapsedTime;
            public int slElapseWarning;
            public int slFlowCutCan;
            public float flFlowCutValue;
            public int slFlowCutTimeStamp;
            public float flFlow;
            public int slFlowTimeStamp;
            private uint ulAlarms;
            /// <summary>
            /// PowerFailureTimeStamp reads these ten entries. The read and write loops use the
            /// array Length, so resizing the array changes the record size.
            /// </summary>
            public int[] slTimeStamp = new int[10];

            /// <summary>
            /// Returns one label even when several bits are set, testing 0x40 first, then 0x10,
            /// then 0x20. If none of these is set, it returns the whole mask as a decimal string.
            /// Because ulAlarms is unsigned, &lt;= 0 matches only 0, which gives an empty string.
            /// For example, 0x30 gives "TRANSPORT" because 0x10 is tested before 0x20, 0x41 gives
            /// "FLOW LINK DOWN", and 0x03 gives "3".
            /// </summary>
            private string GetAlarmString() => 
                (this.ulAlarms <= 0) ? string.Empty : ((this.ulAlarms & 0x40) == 0 ? ((this.ulAlarms & 0x10) == 0 ? ((this.ulAlarms & 0x20) == 0 ? this.ulAlarms.ToString() : sAlarmType[6]) : sAlarmType[5]) : sAlarmType[7]);

            /// <summary>
            /// ulAlarms is stored after the ten timestamps, apart from the other scalars, and the
            /// spare ints come last. The read branches must keep exactly this order.
            /// </summary>
            protected override void ExecBinaryWrite(BinaryWriter Writer)
            {
                Writer.Write(this.slFilterWarningTimeStamp);
                Writer.Write(this.flFilterDiff);
                Writer.Write(this.slFilterTimeStamp);
                Writer.Write(this.slElapsedTime);
                Writer.Write(this.slElapseWarning);
                Writer.Write(this.slFlowCutCan);
                Writer.Write(this.flFlowCutValue);
                Writer.Write(this.slFlowCutTimeStamp);
                Writer.Write(this.flFlow);
                Writer.Write(this.slFlowTimeStamp);
                for (int i = 0; i < this.slTimeStamp.Length; i++)
                {
                    Writer.Write(this.slTimeStamp[i]);
                }
                Writer.Write(this.ulAlarms);
                for (int j = 0; j < this.ulSpare.Length; j++)
                {
                    Writer.Write(this.ulSpare[j]);
                }
            }

            /// <summary>
            /// AlarmStr is derived after either branch, so it always reflects the ulAlarms just
            /// read. With an unrecognised swap mode, ulAlarms stays 0 and AlarmStr is empty.
            /// </summary>
            protected override void ExecBinaryRead(BinaryReader Reader, DataSwapType SwapData)
            {
                if (SwapData == DataSwapType.NoSwap)
                {
                    this.slFilterWarningTimeStamp = Reader.ReadInt32();
                    this.flFilterDiff = Reader.ReadSingle();
                    this.slFilterTimeStamp = Reader.ReadInt32();
                    this.slElapsedTime = Reader.ReadInt32();
                    this.slElapseWarning = Reader.ReadInt32();
                    this.slFlowCutCan = Reader.ReadInt32();
                    this.flFlowCutValue = Reader.ReadSingle();
                    this.slFlowCutTimeStamp = Reader.ReadInt32();
                    this.flFlow = Reader.ReadSingle();
                    this.slFlowTimeStamp = Reader.ReadInt32();
                    for (int i = 0; i < this.slTimeStamp.Length; i++)
                    {
                        this.slTimeStamp[i] = Reader.ReadInt32();
                    }
                    this.ulAlarms = (uint) Reader.ReadInt32();
                    for (int j = 0; j < this.ulSpare.Length; j++)
                    {
                        this.ulSpare[j] = Reader.ReadInt32();
                    }
                }
                else if (SwapData == DataSwapType.DoSwap)
                {
                    this.slFilterWarningTimeStamp = SwapBytes.Convert(Reader.ReadInt32());
                    this.flFilterDiff = SwapBytes.Convert(Reader.ReadSingle());
                    this.slFilterTimeStamp = SwapBytes.Convert(Reader.ReadInt32());
                    this.slElapsedTime = SwapBytes.Convert(Reader.ReadInt32());
                    this.slElapseWarning = SwapBytes.Convert(Reader.ReadInt32());
                    this.slFlowCutCan = SwapBytes.Convert(Reader.ReadInt32());
                    this.flFlowCutValue = SwapBytes.Convert(Reader.ReadSingle());
                    this.slFlowCutTimeStamp = SwapBytes.Convert(Reader.ReadInt32());
                    this.flFlow = SwapBytes.Convert(Reader.ReadSingle());
                    this.slFlowTimeStamp = SwapBytes.Convert(Reader.ReadInt32());
                    for (int i = 0; i < this.slTimeStamp.Length; i++)
                    {
                        this.slTimeStamp[i] = SwapBytes.Convert(Reader.ReadInt32());
                    }
                    this.ulAlarms = SwapBytes.Convert(Reader.ReadUInt32());
                    for (int j = 0; j < this.ulSpare.Length; j++)
                    {
                        this.ulSpare[j] = SwapBytes.Convert(Reader.ReadInt32());
                    }
                }
                this.AlarmStr = this.GetAlarmString();
            }

            /// <summary>
            /// Returns null when BinaryRead throws; EventType stores the result in tWarn.
            /// </summary>
            public static SeqFRM0000DataStructure.WarnType Read(BinaryReader Reader, DataSwapType SwapData)
            {
                SeqFRM0000DataStructure.WarnType type = new SeqFRM0000DataStructure.WarnType();
                try
                {
                    type.BinaryRead(Reader, SwapData);
                }
                catch
                {
                    type = null;
                }
                return type;
            }

            public DateTime FilterTimeStamp =>
                UtilityFunc.GetDateTime(this.slFilterTimeStamp);

            public DateTime FilterWarningTimeStamp =>
                UtilityFunc.GetDateTime(this.slFilterWarningTimeStamp);

            public DateTime FlowCutTimeStamp =>
                UtilityFunc.GetDateTime(this.slFlowCutTimeStamp);

            public DateTime FlowTimeStamp =>
                UtilityFunc.GetDateTime(this.slFlowTimeStamp);

            /// <summary>
            /// II must be from 0 to 9, since any other index throws IndexOutOfRangeException from
            /// the array access.
            /// </summary>
            public DateTime PowerFailureTimeStamp(int II) =>
                UtilityFunc.GetDateTime(this.slTimeStamp[II]);

            /// <summary>
            /// Treats the raw int as seconds, so 5400 gives 1 hour 30 minutes and a negative value
            /// gives a negative span.
            /// </summary>
            public TimeSpan TsElapsedTime =>
                TimeSpan.FromSeconds((double) this.slElapsedTime);

            public TimeSpan TsElapseWarning =>
                TimeSpan.FromSeconds((double) this.slElapseWarning);

            /// <summary>
            /// Bit masks within ulAlarms. GetAlarmString tests 64, 16 and 32 as literal values
            /// rather than through these names.
            /// </summary>
            private enum AlarmBit
            {
                bNONE = 0,
                bPOWER_OUTAGE = 1,
                bFLOW_FAILURE = 2,
                bFILTER_TEMP = 4,
                bELAPSED = 8,
                bTRANSPORT = 16,
                bSENSOR_RANGE = 32,
                bDIGITAL_LINK = 64,
                bMAINTENANCE = 128
            }

            /// <summary>
            /// Positions in sAlarmType. Each value is the bit number of the matching AlarmBit plus
            /// one, with bNONE at 0.
            /// </summary>
            private enum AlarmIdx
            {
                bNONE,
                bPOWER_OUTAGE,
                bFLOW_FAILURE,
                bFILTER_TEMP,
                bELAPSED,
                bTRANSPORT,
                bSENSOR_RANGE,
                bDIGITAL_LINK,
                bMAINTENANCE
            }
        }

        /// <summary>
        /// A 32-byte identification block, and the only nested record here that is public. Start
        /// time 4, three ushorts 6, Revision 14 chars and SerialNum 8 chars add up to 0x20 with one
        /// byte per char.
        /// </summary>
        public class ModelType : SassData0000
        {
            public static readonly int StaticRecSize = 0x20;
            public string Revision;
            public string SerialNum;
            public int slStartTime;
            public ushort usModel;
            public ushort usSignature;
            public ushort usUnitID;

            /// <summary>
            /// Revision sits between usModel and usUnitID, and SerialNum comes last. Moving either
            /// one shifts every field after it.
            /// </summary>
            protected override void ExecBinaryWrite(BinaryWriter Writer)
            {
                Writer.Write(this.slStartTime);
                Writer.Write(this.usSignature);
                Writer.Write(this.usModel);
                UtilityFunc.BinaryWriteChars(Writer, this.Revision, 0, 14);
                Writer.Write(this.usUnitID);
                UtilityFunc.BinaryWriteChars(Writer, this.SerialNum, 0, 8);
            }

            /// <summary>
            /// Revision and SerialNum are read the same way in both branches; only the integer
            /// fields go through SwapBytes.Convert. EventType reads and writes slStartTime through
            /// its forwarding property.
            /// </summary>
            protected override void ExecBinaryRead(BinaryReader Reader, DataSwapType SwapData)
            {
                if (SwapData == DataSwapType.NoSwap)
                {
                    this.slStartTime = Reader.ReadInt32();
                    this.usSignature = Reader.ReadUInt16();
                    this.usModel = Reader.ReadUInt16();
                    this.Revision = UtilityFunc.BinaryReadChars(Reader, 14);
                    this.usUnitID = Reader.ReadUInt16();
                    this.SerialNum = UtilityFunc.BinaryReadChars(Reader, 8);
                }
                else if (SwapData == DataSwapType.DoSwap)
                {
                    this.slStartTime = SwapBytes.Convert(Reader.ReadInt32());
                    this.usSignature = SwapBytes.Convert(Reader.ReadUInt16());
                    this.usModel = SwapBytes.Convert(Reader.ReadUInt16());
                    this.Revision = UtilityFunc.BinaryReadChars(Reader, 14);
                    this.usUnitID = SwapBytes.Convert(Reader.ReadUInt16());
                    this.SerialNum = UtilityFunc.BinaryReadChars(Reader, 8);
                }
            }

            /// <summary>
            /// EventType calls this first during its own read. A null result leaves
            /// EventType.tModel null, and every EventType property that forwards to tModel then
            /// throws NullReferenceException.
            /// </summary>
            public static SeqFRM0000DataStructure.ModelType Read(BinaryReader Reader, DataSwapType SwapData)
            {
                SeqFRM0000DataStructure.ModelType type = new SeqFRM0000DataStructure.ModelType();
                try
                {
                    type.BinaryRead(Reader, SwapData);
                }
                catch
                {
                    type = null;
                }
                return type;
            }

            public DateTime StartTime =>
                UtilityFunc.GetDateTime(this.slStartTime);

            /// <summary>
            /// Falls back to the value "A99999" when SerialNum is null, empty or whitespace;
            /// otherwise it returns SerialNum as read.
            /// </summary>
            public string UnitName =>
                string.IsNullOrWhiteSpace(this.SerialNum) ? "A99999" : this.SerialNum;
        }

        /// <summary>
        /// A 512-byte event record. The layout adds up to 0x200: model 32, stop and last times 8,
        /// five stats 240, ulN 4, five floats 20, warning 128, schedule 32, POC signature 4, POC
        /// 20, five spare ints 20 and CRC 4.
        /// </summary>
        protected class EventType : SassData0000
        {
            /// <summary>
            /// tModel is private. Its start time, revision, serial number, model, signature and
            /// unit ID are exposed through the forwarding properties at the end of the class.
            /// </summary>
            private SeqFRM0000DataStructure.ModelType tModel;
            public static readonly int StaticRecSize = 0x200;
            /// <summary>
            /// Set only during a read: true when the signature bytes, with zero bytes dropped,
            /// spell exactly "POC".
            /// </summary>
            public bool IsPOC_Sig;

            public SeqFRM0000DataStructure.ScheduleType tSchedule;

            public SeqFRM0000DataStructure.WarnType tWarn;

            /// <summary>
            /// Five slots in StatIdx order. A slot whose read failed holds null, and the outer read
            /// still goes on to the next slot.
            /// </summary>
            public SeqFRM0000DataStructure.StatType[] tStat = new SeqFRM0000DataStructure.StatType[5];
            public int slStopTime;
            public int slLastTime;
            private uint ulCrc;
            public uint ulN;
            public float flActVol;
            public float flStdDev;
            public float flCV;
            public float flStdSumX;
            public float flStdVol;
            /// <summary>
            /// Both strings start empty, so the write loops can index them without a null check.
            /// Each read resets them before rebuilding them.
            /// </summary>
            public string POC_Sig = string.Empty;
            public string POC = string.Empty;
            /// <summary>
            /// Byte buffers sized to the on-disk field widths of 4 and 20; both read and write
            /// overwrite them in full.
            /// </summary>
            private byte[] ucPOC_Sig = new byte[4];
            private byte[] ucPOC = new byte[20];
            private int[] ulSpare = new int[5];

            /// <summary>
            /// Requires tModel, every tStat entry, tWarn and tSchedule to be non-null, because each
            /// one writes itself through Write. The nested records are written at the same
            /// positions their Reads take in ExecBinaryRead.
            /// </summary>
            protected override void ExecBinaryWrite(BinaryWriter Writer)
            {
                this.tModel.Write(Writer);
                Writer.Write(this.slStopTime);
                Writer.Write(this.slLastTime);
                for (int i = 0; i < this.tStat.Length; i++)
                {
                    this.tStat[i].Write(Writer);
                }
                Writer.Write(this.ulN);
                Writer.Write(this.flActVol);
                Writer.Write(this.flStdDev);
                Writer.Write(this.flCV);
                Writer.Write(this.flStdSumX);
                Writer.Write(this.flStdVol);
                this.tWarn.Write(Writer);
                this.tSchedule.Write(Writer);
                // Copies up to 4 chars of POC_Sig and pads the rest with zero bytes. A longer
                // string is cut to 4, and each char is cast to a byte, which keeps only its low 8
                // bits. For example, "POC" is written as P, O, C and one 0.
                for (int j = 0; j < this.ucPOC_Sig.Length; j++)
                {
                    if (j < this.POC_Sig.Length)
                    {
                        this.ucPOC_Sig[j] = (byte) this.POC_Sig[j];
                    }
                    else
                    {
                        this.ucPOC_Sig[j] = 0;
                    }
                    Writer.Write(this.ucPOC_Sig[j]);
                }
                // Does the same for POC into 20 bytes, so "AB" becomes A, B and 18 zeros. POC is
                // written whatever IsPOC_Sig holds.
                for (int k = 0; k < this.ucPOC.Length; k++)
                {
                    if (k < this.POC.Length)
                    {
                        this.ucPOC[k] = (byte) this.POC[k];
                    }
                    else
                    {
                        this.ucPOC[k] = 0;
                    }
                    Writer.Write(this.ucPOC[k]);
                }
                for (int i = 0; i < this.ulSpare.Length; i++)
                {
                    Writer.Write(this.ulSpare[i]);
                }
                Writer.Write(this.ulCrc);
            }

            /// <summary>
            /// Both branches consume the same number of bytes, so the stream stays aligned for the
            /// next record. Each nested record is read through its own Read with the same SwapData.
            /// </summary>
            protected override void ExecBinaryRead(BinaryReader Reader, DataSwapType SwapData)
            {
                if (SwapData == DataSwapType.NoSwap)
                {
                    this.tModel = SeqFRM0000DataStructure.ModelType.Read(Reader, SwapData);
                    this.slStopTime = Reader.ReadInt32();
                    this.slLastTime = Reader.ReadInt32();
                    for (int i = 0; i < this.tStat.Length; i++)
                    {
                        this.tStat[i] = SeqFRM0000DataStructure.StatType.Read(Reader, SwapData);
                    }
                    this.ulN = (uint) Reader.ReadInt32();
                    this.flActVol = Reader.ReadSingle();
                    this.flStdDev = Reader.ReadSingle();
                    this.flCV = Reader.ReadSingle();
                    this.flStdSumX = Reader.ReadSingle();
                    this.flStdVol = Reader.ReadSingle();
                    this.tWarn = SeqFRM0000DataStructure.WarnType.Read(Reader, SwapData);
                    this.tSchedule = SeqFRM0000DataStructure.ScheduleType.Read(Reader, SwapData);
                    this.POC_Sig = string.Empty;
                    this.POC = string.Empty;
                    // Zero bytes are skipped rather than treated as an end marker, so the bytes P,
                    // 0, O, C still build "POC".
                    for (int i = 0; i < this.ucPOC_Sig.Length; i++)
                    {
                        this.ucPOC_Sig[i] = Reader.ReadByte();
                        if (this.ucPOC_Sig[i] != 0)
                        {
                            this.POC_Sig = this.POC_Sig + ((char) this.ucPOC_Sig[i]);
                        }
                    }
                    // Only an exact "POC" turns on POC collection. The 20 POC bytes are read
                    // either way, which keeps the stream position correct.
                    this.IsPOC_Sig = this.POC_Sig == "POC";
                    int j;
                    for (j = 0; j < this.ucPOC.Length; j++)
                    {
                        this.ucPOC[j] = Reader.ReadByte();
                        if (this.IsPOC_Sig && (this.ucPOC[j] != 0))
                        {
                            this.POC = this.POC + ((char) this.ucPOC[j]);
                        }
                    }
                    for (j = 0; j < this.ulSpare.Length; j++)
                    {
                        this.ulSpare[j] = Reader.ReadInt32();
                    }
                    this.ulCrc = (uint) Reader.ReadInt32();
                }
                else if (SwapData == DataSwapType.DoSwap)
                {
                    this.tModel = SeqFRM0000DataStructure.ModelType.Read(Reader, SwapData);
                    this.slStopTime = SwapBytes.Convert(Reader.ReadInt32());
                    this.slLastTime = SwapBytes.Convert(Reader.ReadInt32());
                    for (int i = 0; i < this.tStat.Length; i++)
                    {
                        this.tStat[i] = SeqFRM0000DataStructure.StatType.Read(Reader, SwapData);
                    }
                    this.ulN = SwapBytes.Convert(Reader.ReadUInt32());
                    this.flActVol = SwapBytes.Convert(Reader.ReadSingle());
                    this.flStdDev = SwapBytes.Convert(Reader.ReadSingle());
                    this.flCV = SwapBytes.Convert(Reader.ReadSingle());
                    this.flStdSumX = SwapBytes.Convert(Reader.ReadSingle());
                    this.flStdVol = SwapBytes.Convert(Reader.ReadSingle());
                    this.tWarn = SeqFRM0000DataStructure.WarnType.Read(Reader, SwapData);
                    this.tSchedule = SeqFRM0000DataStructure.ScheduleType.Read(Reader, SwapData);
                    this.POC_Sig = string.Empty;
                    this.POC = string.Empty;
                    // Same signature and POC rules as the NoSwap branch; single bytes need no
                    // swapping.
                    for (int i = 0; i < this.ucPOC_Sig.Length; i++)
                    {
                        this.ucPOC_Sig[i] = Reader.ReadByte();
                        if (this.ucPOC_Sig[i] != 0)
                        {
                            this.POC_Sig = this.POC_Sig + ((char) this.ucPOC_Sig[i]);
                        }
                    }
                    this.IsPOC_Sig = this.POC_Sig == "POC";
                    int j;
                    for (j = 0; j < this.ucPOC.Length; j++)
                    {
                        this.ucPOC[j] = Reader.ReadByte();
                        if (this.IsPOC_Sig && (this.ucPOC[j] != 0))
                        {
                            this.POC = this.POC + ((char) this.ucPOC[j]);
                        }
                    }
                    for (j = 0; j < this.ulSpare.Length; j++)
                    {
                        this.ulSpare[j] = SwapBytes.Convert(Reader.ReadInt32());
                    }
                    this.ulCrc = SwapBytes.Convert(Reader.ReadUInt32());
                }
                // Runs after either branch. A zero start time in the model block is replaced by
                // the stop time through the slStartTime property, so a start of 0 with a stop of
                // 1000 becomes a start of 1000. This requires tModel to be non-null.
                if (this.slStartTime == 0)
                {
                    this.slStartTime = this.slStopTime;
                }
            }

            /// <summary>
            /// BramEventType calls this for its tEvent. It returns null when BinaryRead throws.
            /// </summary>
            public static SeqFRM0000DataStructure.EventType Read(BinaryReader Reader, DataSwapType SwapData)
            {
                SeqFRM0000DataStructure.EventType type = new SeqFRM0000DataStructure.EventType();
                try
                {
                    type.BinaryRead(Reader, SwapData);
                }
                catch
                {
                    type = null;
                }
                return type;
            }

            public DateTime LastTime =>
                UtilityFunc.GetDateTime(this.slLastTime);

            /// <summary>
            /// Comes from tModel rather than from a field of this class, so it requires tModel to
            /// be non-null.
            /// </summary>
            public DateTime StartTime =>
                UtilityFunc.GetDateTime(this.tModel.slStartTime);

            public DateTime StopTime =>
                UtilityFunc.GetDateTime(this.slStopTime);

            /// <summary>
            /// These forwarding properties let callers treat the model fields as EventType's own.
            /// Every getter and setter goes straight to tModel.
            /// </summary>
            public int slStartTime
            {
                get => 
                    this.tModel.slStartTime;
                set => 
                    this.tModel.slStartTime = value;
            }

            public string Revision
            {
                get => 
                    this.tModel.Revision;
                set => 
                    this.tModel.Revision = value;
            }

            public string SerialNum
            {
                get => 
                    this.tModel.SerialNum;
                set => 
                    this.tModel.SerialNum = value;
            }

            public string UnitName =>
                this.tModel.UnitName;

            public ushort usModel
            {
                get => 
                    this.tModel.usModel;
                set => 
                    this.tModel.usModel = value;
            }

            public ushort usSignature
            {
                get => 
                    this.tModel.usSignature;
                set => 
                    this.tModel.usSignature = value;
            }

            public ushort usUnitID
            {
                get => 
                    this.tModel.usUnitID;
                set => 
                    this.tModel.usUnitID = value;
            }
        }

        /// <summary>
        /// Wraps one EventType between a 2-byte header, a 2-byte spare and a trailing CRC, 4 + 512
        /// + 4 = 520 bytes. It declares no StaticRecSize. Its ulCrc is separate from the ulCrc
        /// inside tEvent.
        /// </summary>
        protected class BramEventType : SassData0000
        {
            public uint ulCrc;
            public ushort usHeader;
            public ushort usSpare;
            public SeqFRM0000DataStructure.EventType tEvent;

            /// <summary>
            /// Requires tEvent to be non-null. The header and spare come first, then the inner
            /// event, then the outer CRC.
            /// </summary>
            protected override void ExecBinaryWrite(BinaryWriter Writer)
            {
                Writer.Write(this.usHeader);
                Writer.Write(this.usSpare);
                this.tEvent.Write(Writer);
                Writer.Write(this.ulCrc);
            }

            protected override void ExecBinaryRead(BinaryReader Reader, DataSwapType SwapData)
            {
                if (SwapData == DataSwapType.NoSwap)
                {
                    this.usHeader = Reader.ReadUInt16();
                    this.usSpare = Reader.ReadUInt16();
                    // If the inner read fails, tEvent is left null, and the outer CRC is then read
                    // from wherever the stream stopped.
                    this.tEvent = SeqFRM0000DataStructure.EventType.Read(Reader, SwapData);
                    this.ulCrc = (uint) Reader.ReadInt32();
                }
                else if (SwapData == DataSwapType.DoSwap)
                {
                    this.usHeader = SwapBytes.Convert(Reader.ReadUInt16());
                    this.usSpare = SwapBytes.Convert(Reader.ReadUInt16());
                    this.tEvent = SeqFRM0000DataStructure.EventType.Read(Reader, SwapData);
                    this.ulCrc = SwapBytes.Convert(Reader.ReadUInt32());
                }
            }

            /// <summary>
            /// Same null-on-failure factory pattern as the other records.
            /// </summary>
            public static SeqFRM0000DataStructure.BramEventType Read(BinaryReader Reader, DataSwapType SwapData)
            {
                SeqFRM0000DataStructure.BramEventType type = new SeqFRM0000DataStructure.BramEventType();
                try
                {
                    type.BinaryRead(Reader, SwapData);
                }
                catch
                {
                    type = null;
                }
                return type;
            }
        }

        /// <summary>
        /// A 24-byte log sample: time and status ints (8 bytes) plus four floats (16) make 0x18.
        /// </summary>
        protected class DatalogType : SassData0000
        {
            public static readonly int StaticRecSize = 0x18;
            public float flAT;
            public float flBP;
            public float flFlow;
            public float flFT;
            public int slTime;
            public uint ulStatus;

            /// <summary>
            /// The floats go in the order AT, BP, FT, Flow. FactType instead puts FT straight after
            /// AT, so the two layouts cannot be read with each other's code.
            /// </summary>
            protected override void ExecBinaryWrite(BinaryWriter Writer)
            {
                Writer.Write(this.slTime);
                Writer.Write(this.ulStatus);
                Writer.Write(this.flAT);
                Writer.Write(this.flBP);
                Writer.Write(this.flFT);
                Writer.Write(this.flFlow);
            }

            /// <summary>
            /// In the NoSwap branch ulStatus is read as Int32 and cast, and in the DoSwap branch as
            /// UInt32; both start from the same 32 bits.
            /// </summary>
            protected override void ExecBinaryRead(BinaryReader Reader, DataSwapType SwapData)
            {
                if (SwapData == DataSwapType.NoSwap)
                {
                    this.slTime = Reader.ReadInt32();
                    this.ulStatus = (uint) Reader.ReadInt32();
                    this.flAT = Reader.ReadSingle();
                    this.flBP = Reader.ReadSingle();
                    this.flFT = Reader.ReadSingle();
                    this.flFlow = Reader.ReadSingle();
                }
                else if (SwapData == DataSwapType.DoSwap)
                {
                    this.slTime = SwapBytes.Convert(Reader.ReadInt32());
                    this.ulStatus = SwapBytes.Convert(Reader.ReadUInt32());
                    this.flAT = SwapBytes.Convert(Reader.ReadSingle());
                    this.flBP = SwapBytes.Convert(Reader.ReadSingle());
                    this.flFT = SwapBytes.Convert(Reader.ReadSingle());
                    this.flFlow = SwapBytes.Convert(Reader.ReadSingle());
                }
            }

            /// <summary>
            /// Returns null instead of throwing when the sample cannot be read.
            /// </summary>
            public static SeqFRM0000DataStructure.DatalogType Read(BinaryReader Reader, DataSwapType SwapData)
            {
                SeqFRM0000DataStructure.DatalogType type = new SeqFRM0000DataStructure.DatalogType();
                try
                {
                    type.BinaryRead(Reader, SwapData);
                }
                catch
                {
                    type = null;
                }
                return type;
            }

            public DateTime TimeStamp =>
                UtilityFunc.GetDateTime(this.slTime);
        }

        /// <summary>
        /// A 40-byte record: time and status (8 bytes) plus eight floats (32). It declares no
        /// StaticRecSize, so its size cannot be taken from this class.
        /// </summary>
        protected class FactType : SassData0000
        {
            public float flAT;
            public float flBP;
            public float flBRH;
            public float flBT;
            public float flFlow;
            public float flFP;
            public float flFRH;
            public float flFT;
            public int slTime;
            public uint ulStatus;

            /// <summary>
            /// The on-disk float order is AT, FT, BT, FRH, BRH, BP, FP, Flow, not the declaration
            /// order. Both read branches follow it.
            /// </summary>
            protected override void ExecBinaryWrite(BinaryWriter Writer)
            {
                Writer.Write(this.slTime);
                Writer.Write(this.ulStatus);
                Writer.Write(this.flAT);
                Writer.Write(this.flFT);
                Writer.Write(this.flBT);
                Writer.Write(this.flFRH);
                Writer.Write(this.flBRH);
                Writer.Write(this.flBP);
                Writer.Write(this.flFP);
                Writer.Write(this.flFlow);
            }

            protected override void ExecBinaryRead(BinaryReader Reader, DataSwapType SwapData)
            {
                if (SwapData == DataSwapType.NoSwap)
                {
                    this.slTime = Reader.ReadInt32();
                    this.ulStatus = (uint) Reader.ReadInt32();
                    this.flAT = Reader.ReadSingle();
                    this.flFT = Reader.ReadSingle();
                    this.flBT = Reader.ReadSingle();
                    this.flFRH = Reader.ReadSingle();
                    this.flBRH = Reader.ReadSingle();
                    this.flBP = Reader.ReadSingle();
                    this.flFP = Reader.ReadSingle();
                    this.flFlow = Reader.ReadSingle();
                }
                else if (SwapData == DataSwapType.DoSwap)
                {
                    this.slTime = SwapBytes.Convert(Reader.ReadInt32());
                    this.ulStatus = SwapBytes.Convert(Reader.ReadUInt32());
                    this.flAT = SwapBytes.Convert(Reader.ReadSingle());
                    this.flFT = SwapBytes.Convert(Reader.ReadSingle());
                    this.flBT = SwapBytes.Convert(Reader.ReadSingle());
                    this.flFRH = SwapBytes.Convert(Reader.ReadSingle());
                    this.flBRH = SwapBytes.Convert(Reader.ReadSingle());
                    this.flBP = SwapBytes.Convert(Reader.ReadSingle());
                    this.flFP = SwapBytes.Convert(Reader.ReadSingle());
                    this.flFlow = SwapBytes.Convert(Reader.ReadSingle());
                }
            }

            /// <summary>
            /// Returns null instead of throwing when the record cannot be read.
            /// </summary>
            public static SeqFRM0000DataStructure.FactType Read(BinaryReader Reader, DataSwapType SwapData)
            {
                SeqFRM0000DataStructure.FactType type = new SeqFRM0000DataStructure.FactType();
                try
                {
                    type.BinaryRead(Reader, SwapData);
                }
                catch
                {
                    type = null;
                }
                return type;
            }

            /// <summary>
            /// Converts slTime on every access through UtilityFunc.GetDateTime; nothing is cached.
            /// </summary>
            public DateTime TimeStamp =>
                UtilityFunc.GetDateTime(this.slTime);
        }
    }
}

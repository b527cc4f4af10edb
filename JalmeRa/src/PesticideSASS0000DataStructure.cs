/*
 * Defines the fixed-layout binary records for one unit: identity, per-channel statistics, a
 * schedule entry, warnings, an event record that nests several of these, and a short data-log
 * record. They are nested inside an abstract class derived from SassUnit0010Print. Each record
 * derives from SassData0000 and overrides ExecBinaryWrite and ExecBinaryRead so that its fields
 * move in one fixed order. Each also has a static Read that builds an instance, runs the inherited
 * BinaryRead, and returns null if that throws. Reads take a DataSwapType: NoSwap keeps values as
 * BinaryReader returns them, DoSwap passes each multi-byte number through SwapBytes.Convert, and
 * any other value reads nothing. Writes have no swap choice, so they always use BinaryWriter's own
 * little-endian order.
 */
using System;
using System.Linq;
using System.Text;
using System.IO;
using Newtonsoft.Json;

namespace JalmeRa
{
    /// <summary>
    /// The record types are reached through this class's name, for example
    /// PesticideSASS0000DataStructure.ModelType. The protected ones (StatType, ScheduleType,
    /// WarnType, EventType, DatalogType) can only be named from this class and from classes derived
    /// from it.
    /// </summary>
    abstract public class PesticideSASS0000DataStructure : SassUnit0010Print
    {
        /// <summary>
        /// Constant
        /// </summary>
        public class ConstantSet
        {
            /// <summary>
            /// Indices 0x00 to 0x07 form one contiguous group. WarnType sizes its three filter
            /// arrays as ucFLTR_T8 + 1, which is 8, so adding or moving an entry here changes those
            /// arrays and the 152-byte WarnType layout.
            /// </summary>
            public const int ucFLTR_T1 = 0x00;
            public const int ucFLTR_T2 = 0x01;
            public const int ucFLTR_T3 = 0x02;
            public const int ucFLTR_T4 = 0x03;
            public const int ucFLTR_T5 = 0x04;
            public const int ucFLTR_T6 = 0x05;
            public const int ucFLTR_T7 = 0x06;
            public const int ucFLTR_T8 = 0x07;
            /// <summary>
            /// These continue the same index space straight after the 0x00 to 0x07 group, running
            /// from 0x08 to 0x0C.
            /// </summary>
            public const int ucFLOW_1 = 0x08;
            public const int ucFLOW_2 = 0x09;
            public const int ucFLOW_3 = 0x0A;
            public const int ucFLOW_4 = 0x0B;
            public const int ucFLOW_5 = 0x0C;
            public const int ucAMB_T = 0x0D;
            public const int ucAMB_P = 0x0E;
            public const int ucBRD_T = 0x0F;
            /// <summary>
            /// ucLCHAN is 0x10, which is 16 and one past the last index ucBRD_T (0x0F). It serves
            /// as a count: EventType.tStat has ucLCHAN elements, so an event carries 16 StatType
            /// records, matching the StatType.StaticRecSize * 16 term in EventType.StaticRecSize.
            /// </summary>
            public const int ucLCHAN = 0x10;

            /// <summary>
            /// This second group restarts at zero, so it is a separate index space and must not be
            /// mixed with the constants above. ucNFLOW (3) is its count and sizes WarnType.ssFlow
            /// and WarnType.slFlowTimeStamp.
            /// </summary>
            public const int ucWFLOW_1 = 0x00;
            public const int ucWFLOW_2 = 0x01;
            public const int ucWFLOW_3 = 0x02;
            public const int ucNFLOW = 0x03;

            /// <summary>
            /// These are the character counts passed to UtilityFunc.BinaryWriteChars and
            /// BinaryReadChars for ModelType's three text fields. StaticRecSize is a separate
            /// literal, so a change here must be matched there by hand.
            /// </summary>
            public const int N_REVISION = 14;
            public const int N_SN = 8;
            public const int SPARE_N = 38;
        }
        /// <summary>
        /// Unit Type
        /// </summary>
        public class ModelType : SassData0000
        {
            /// <summary>
            /// constants for ModelType Class
            /// </summary>
            static public readonly int StaticRecSize = 64;

            /// <summary>
            /// Model Number
            /// </summary>
            public short usModel;

            /// <summary>
            /// Revision
            /// </summary>
            public string Revision;

            /// <summary>
            /// Unit ID
            /// </summary>
            public short ssUnitID;

            /// <summary>
            /// Serial Number
            /// </summary>
            public string SerialNum;
            /// <summary>
            /// Because it is filled on read and written back out by ExecBinaryWrite, the spare area
            /// is carried through a read-then-write of the same object. Being private, it is not
            /// reachable from outside ModelType.
            /// </summary>
            private string Spare; // for future

            /// <summary>
            /// long name of Unit, 
            /// use Serial Number
            /// </summary>
            [JsonIgnore] 
            public string UnitName
            {
                get
                {
                    // A serial number that is null, empty or only whitespace makes UnitName return
                    // the fixed text "A99999". Any other value, including one with surrounding
                    // spaces, is returned unchanged.
                    if (String.IsNullOrWhiteSpace(this.SerialNum))
                        return "A99999";
                    else
                        return SerialNum;
                }
            }
            /// <summary>
            /// write binary
            /// </summary>
            /// <param name="Writer">file handle for saving</param>
            protected override void ExecBinaryWrite(BinaryWriter Writer)
            {
                // The write order must stay identical to the read order in ExecBinaryRead. The two
                // shorts go through BinaryWriter, so they come out little-endian even if the
                // object was read with DoSwap.
                Writer.Write(usModel);
                UtilityFunc.BinaryWriteChars(Writer, Revision, 0, ConstantSet.N_REVISION);
                Writer.Write(ssUnitID);
                UtilityFunc.BinaryWriteChars(Writer, SerialNum, 0, ConstantSet.N_SN);
                UtilityFunc.BinaryWriteChars(Writer, Spare, 0, ConstantSet.SPARE_N);
            }
            /// <summary>
            /// read binary
            /// </summary>
            /// <param name="Reader">file handle for saving</param>
            /// <param name="SwapData">swap data</param>
            protected override void ExecBinaryRead(BinaryReader Reader, DataSwapType SwapData)
            {
                // The layout is fixed at 64: 2 + 14 + 2 + 8 + 38. A SwapData value other than NoSwap
                // or DoSwap reads nothing, so the fields keep their defaults and the stream does
                // not advance.
                if (SwapData == DataSwapType.NoSwap)
                {
                    // NoSwap takes each value exactly as BinaryReader decodes it, which is
                    // little-endian.
                    usModel = Reader.ReadInt16();
                    Revision = UtilityFunc.BinaryReadChars(Reader, ConstantSet.N_REVISION);
                    ssUnitID = Reader.ReadInt16();
                    SerialNum = UtilityFunc.BinaryReadChars(Reader, ConstantSet.N_SN);
                    Spare = UtilityFunc.BinaryReadChars(Reader, ConstantSet.SPARE_N);
                }

                else if (SwapData == DataSwapType.DoSwap)
                {
                    // Only the two shorts pass through SwapBytes.Convert. The character fields are
                    // read the same way in both branches.
                    usModel = SwapBytes.Convert(Reader.ReadInt16());
                    Revision = UtilityFunc.BinaryReadChars(Reader, ConstantSet.N_REVISION);
                    ssUnitID = SwapBytes.Convert(Reader.ReadInt16());
                    SerialNum = UtilityFunc.BinaryReadChars(Reader, ConstantSet.N_SN);
                    Spare = UtilityFunc.BinaryReadChars(Reader, ConstantSet.SPARE_N);
                }
            }

            /// <summary>
            /// A new instance is filled by the inherited BinaryRead. If an exception escapes, the
            /// caller gets null rather than a partly filled object, but the reader may already have
            /// moved past some bytes.
            /// </summary>
            public static PesticideSASS0000DataStructure.ModelType Read(BinaryReader Reader, DataSwapType SwapData)
            {
                PesticideSASS0000DataStructure.ModelType Temp = new PesticideSASS0000DataStructure.ModelType();

                try
                {
                    Temp.BinaryRead(Reader, SwapData);

                }
                catch
                {
                    // The bare catch maps every exception type to null, so callers must test the
                    // result for null; the cause is not kept.
                    Temp = null;
                }

                return Temp;
            }
        }
        /// <summary>
        /// Statstics Type
        /// </summary>
        protected class StatType : SassData0000
        {
            /// <summary>
            /// constants for StatType Class
            /// </summary>
            static public readonly int StaticRecSize = 36;

            /// <summary>
            /// Engineering Reading mean value
            /// </summary>
            public short ssEngr;

            /// <summary>
            /// Reading increment by Engineering
            /// </summary>
            public float flIEngr;

            /// <summary>
            /// Reading mean value
            /// </summary>
            public short ssMean;

            /// <summary>
            /// Reading stdev value
            /// </summary>
            public short ssStdDev;

            public short ssCV;

            /// <summary>
            /// Reading minimum value
            /// </summary>
            public short ssMin;

            /// <summary>
            /// Reading maximum value
            /// </summary>
            public short ssMax;

            /// <summary>
            /// time of minimum value
            /// </summary>
            public int tMin;

            /// <summary>
            /// time of maximum value
            /// </summary>
            public int tMax;

            /// <summary>
            /// x to be added
            /// </summary>
            public float flSumX;

            /// <summary>
            /// x to be added
            /// </summary>
            public double flSumXX;
            /// <summary>
            /// This is computed on each access from tMin through UtilityFunc.GetDateTime.
            /// JsonIgnore keeps it out of Newtonsoft JSON, so only the raw integer is serialized.
            /// </summary>
            [JsonIgnore] 
            public DateTime TimeMin { get { return UtilityFunc.GetDateTime(tMin); } }
            [JsonIgnore] 
            public DateTime TimeMax { get { return UtilityFunc.GetDateTime(tMax); } }

            /// <summary>
            /// write binary
            /// </summary>
            /// <param name="Writer">file handle for saving</param>
            protected override void ExecBinaryWrite(BinaryWriter Writer)
            {
                // The field order here defines the 36-byte layout. Both read branches must list
                // the same fields in the same order and with the same widths.
                Writer.Write(ssEngr);
                Writer.Write(flIEngr);
                Writer.Write(ssMean);
                Writer.Write(ssStdDev);
                Writer.Write(ssCV);
                Writer.Write(ssMin);
                Writer.Write(ssMax);
                Writer.Write(tMin);
                Writer.Write(tMax);
                Writer.Write(flSumX);
                Writer.Write(flSumXX);
            }
            /// <summary>
            /// read binary
            /// </summary>
            /// <param name="Reader">file handle for saving</param>
            /// <param name="SwapData">swap data</param>
            protected override void ExecBinaryRead(BinaryReader Reader, DataSwapType SwapData)
            {
                // In this branch the float and double are read directly with ReadSingle and
                // ReadDouble.
                if (SwapData == DataSwapType.NoSwap)
                {
                    ssEngr = Reader.ReadInt16();
                    flIEngr = Reader.ReadSingle();
                    ssMean = Reader.ReadInt16();
                    ssStdDev = Reader.ReadInt16();
                    ssCV = Reader.ReadInt16();
                    ssMin = Reader.ReadInt16();
                    ssMax = Reader.ReadInt16();
                    tMin = Reader.ReadInt32();
                    tMax = Reader.ReadInt32();
                    flSumX = Reader.ReadSingle();
                    flSumXX = Reader.ReadDouble();
                }

                else if (SwapData == DataSwapType.DoSwap)
                {
                    // In this branch every field, including the float and the double, goes through
                    // SwapBytes.Convert, because all of them are wider than one byte.
                    ssEngr = SwapBytes.Convert(Reader.ReadInt16());
                    flIEngr = SwapBytes.Convert(Reader.ReadSingle());
                    ssMean = SwapBytes.Convert(Reader.ReadInt16());
                    ssStdDev = SwapBytes.Convert(Reader.ReadInt16());
                    ssCV = SwapBytes.Convert(Reader.ReadInt16());
                    ssMin = SwapBytes.Convert(Reader.ReadInt16());
                    ssMax = SwapBytes.Convert(Reader.ReadInt16());
                    tMin = SwapBytes.Convert(Reader.ReadInt32());
                    tMax = SwapBytes.Convert(Reader.ReadInt32());
                    flSumX = SwapBytes.Convert(Reader.ReadSingle());
                    flSumXX = SwapBytes.Convert(Reader.ReadDouble());
                }
            }

            /// <summary>
            /// This behaves like ModelType.Read. EventType calls it 16 times in a row, once for
            /// each element of tStat.
            /// </summary>
            public static PesticideSASS0000DataStructure.StatType Read(BinaryReader Reader, DataSwapType SwapData)
            {
                PesticideSASS0000DataStructure.StatType Temp = new PesticideSASS0000DataStructure.StatType();

                try
                {
                    Temp.BinaryRead(Reader, SwapData);
                }
                catch
                {
                    Temp = null;
                }

                return Temp;
            }
        }
        /// <summary>
        /// A 16-byte schedule entry: 2 (usStatus) + 4 (slStartTime) + 4 (slStopTime) + 4
        /// (slElapsed) + 2 (usCanisters).
        /// </summary>
        protected class ScheduleType : SassData0000
        {
            /// <summary>
            /// constants for ScheduleType Class
            /// </summary>
            static public readonly int StaticRecSize = 16;

            /// <summary>
            /// These are the usStatus codes that StatusString maps to text. They are private, so
            /// code outside this class sees only the raw number.
            /// </summary>
            private const short ucEMPTY = 0;
            private const short ucWAITING = 1;
            private const short ucSTARTING = 2;
            private const short ucSAMPLING = 3;
            private const short ucSTOPPING = 4;
            private const short ucFINISHED = 5;
            private const short ucFLOW_FAIL = 6;

            public short usStatus;
            public int slStartTime;
            public int slStopTime;
            public int slElapsed;
            public short usCanisters;

            [JsonIgnore] 
            public string StatusString
            {
                get
                {
                    // The switch turns usStatus into display text, covering codes 1 to 6.
                    switch (usStatus)
                    {
                        case ucFLOW_FAIL:
                            return "Flow Fail";
                        case ucFINISHED:
                            return "Finished";
                        case ucWAITING:
                            return "Waiting";
                        case ucSTARTING:
                            return "Starting";
                        case ucSAMPLING:
                            return "Sampling";
                        case ucSTOPPING:
                            return "Stopping";
                        default:
                            // Every value with no case here lands on this default. That includes
                            // ucEMPTY (0), which has no case of its own, and any number above 6 or
                            // below 0.
                            return "Bogas";
                    }
                }
            }
            [JsonIgnore] 
            public DateTime StartTime { get { return UtilityFunc.GetDateTime(slStartTime); } }
            [JsonIgnore] 
            public DateTime StopTime { get { return UtilityFunc.GetDateTime(slStopTime); } }            
            /// <summary>
            /// slElapsed is read as a count of seconds. For example, 5400 gives a TimeSpan of 1
            /// hour 30 minutes.
            /// </summary>
            [JsonIgnore] 
            public TimeSpan TsElapsed { get { return TimeSpan.FromSeconds(slElapsed); } }
            /// <summary>
            /// write binary
            /// </summary>
            /// <param name="Writer">file handle for saving</param>
            protected override void ExecBinaryWrite(BinaryWriter Writer)
            {
                // This write order matches the 2 + 4 + 4 + 4 + 2 layout above, and the read
                // branches follow the same order.
                Writer.Write(usStatus);
                Writer.Write(slStartTime);
                Writer.Write(slStopTime);
                Writer.Write(slElapsed);
                Writer.Write(usCanisters);
            }
            /// <summary>
            /// read binary
            /// </summary>
            /// <param name="Reader">file handle for saving</param>
            /// <param name="SwapData">swap data</param>
            protected override void ExecBinaryRead(BinaryReader Reader, DataSwapType SwapData)
            {
                // NoSwap reads the five fields in write order, leaving their byte order as
                // BinaryReader gives it.
                if (SwapData == DataSwapType.NoSwap)
                {
                    usStatus = Reader.ReadInt16();
                    slStartTime = Reader.ReadInt32();
                    slStopTime = Reader.ReadInt32();
                    slElapsed = Reader.ReadInt32();
                    usCanisters = Reader.ReadInt16();
                }

                else if (SwapData == DataSwapType.DoSwap)
                {
                    // In the DoSwap branch all five fields are multi-byte, so each one is
                    // converted.
                    usStatus = SwapBytes.Convert(Reader.ReadInt16());
                    slStartTime = SwapBytes.Convert(Reader.ReadInt32());
                    slStopTime = SwapBytes.Convert(Reader.ReadInt32());
                    slElapsed = SwapBytes.Convert(Reader.ReadInt32());
                    usCanisters = SwapBytes.Convert(Reader.ReadInt16());
                }
            }

            /// <summary>
            /// EventType uses this method for its tSchedule field. A null result is stored there as
            /// is.
            /// </summary>
            public static PesticideSASS0000DataStructure.ScheduleType Read(BinaryReader Reader, DataSwapType SwapData)
            {
                PesticideSASS0000DataStructure.ScheduleType Temp = new PesticideSASS0000DataStructure.ScheduleType();

                try
                {
                    Temp.BinaryRead(Reader, SwapData);

                }
                catch
                {
                    Temp = null;
                }

                return Temp;
            }
        }
        /// <summary>
        /// The 152 bytes add up as follows. The three filter arrays take 8 × 4 + 8 × 2 + 8 × 4 =
        /// 80. slElapseWarning, ssFlowCutCan, ssFlowCutValue and slFlowCutTimeStamp add 4 + 2 + 2 +
        /// 4 = 12, giving 92. ssFlow and slFlowTimeStamp add 3 × 2 + 3 × 4 = 18, giving 110.
        /// ssN_power adds 2, giving 112, and slTimeStamp adds 10 × 4 = 40, for a total of 152.
        /// </summary>
        protected class WarnType : SassData0000
        {
            /// <summary>
            /// constants for WarnType Class
            /// </summary>
            static public readonly int StaticRecSize = 152;

            /// <summary>
            /// This is computed from slFlowCutTimeStamp through UtilityFunc.GetDateTime and is not
            /// serialized to JSON.
            /// </summary>
            [JsonIgnore] 
            public DateTime FlowCutTimeStamp { get { return UtilityFunc.GetDateTime(slFlowCutTimeStamp); } }

            /// <summary>
            /// no use now
            /// </summary>
            public int[] slFilterWarningTimeStamp = new int[ConstantSet.ucFLTR_T8 + 1];
            /// <summary>
            /// no use now
            /// </summary>
            public short[] ssFilterDiff = new short[ConstantSet.ucFLTR_T8 + 1];
            /// <summary>
            /// no use now
            /// </summary>
            public int[] slFilterTimeStamp = new int[ConstantSet.ucFLTR_T8 + 1];
            public int slElapseWarning;
            /// <summary>
            /// canister cut the flow rate more than 20% from nominal
            /// </summary>
            public short ssFlowCutCan;
            /// <summary>
            /// the actual cut value
            /// </summary>
            public short ssFlowCutValue;
            /// <summary>
            /// the time stamp for flow cut
            /// </summary>
            public int slFlowCutTimeStamp;

            /// <summary>
            /// nominal flow for three units repsectively
            /// </summary>
            public short[] ssFlow = new short[ConstantSet.ucNFLOW];
            /// <summary>
            /// no flow time
            /// </summary>
            public int[] slFlowTimeStamp = new int[ConstantSet.ucNFLOW];

            // power warning
            public short ssN_power;

            /// <summary>
            /// reserved for things futhure
            /// </summary>
            public int[] slTimeStamp = new int[10];
            /// <summary>
            /// write binary
            /// </summary>
            /// <param name="Writer">file handle for saving</param>
            protected override void ExecBinaryWrite(BinaryWriter Writer)
            {
                // Each loop is bounded by its array's Length, so resizing an array changes the
                // bytes written and read. StaticRecSize stays 152 until it is edited by hand.
                int Index;
                for (Index = 0; Index < slFilterWarningTimeStamp.Length; Index++)
                    Writer.Write(slFilterWarningTimeStamp[Index]);

                for (Index = 0; Index < ssFilterDiff.Length; Index++)
                    Writer.Write(ssFilterDiff[Index]);

                for (Index = 0; Index < slFilterTimeStamp.Length; Index++)
                    Writer.Write(slFilterTimeStamp[Index]);

                Writer.Write(slElapseWarning);
                Writer.Write(ssFlowCutCan);
                Writer.Write(ssFlowCutValue);
                Writer.Write(slFlowCutTimeStamp);

                for (Index = 0; Index < ssFlow.Length; Index++)
                    Writer.Write(ssFlow[Index]);

                for (Index = 0; Index < slFlowTimeStamp.Length; Index++)
                    Writer.Write(slFlowTimeStamp[Index]);

                Writer.Write(ssN_power);

                for (Index = 0; Index < slTimeStamp.Length; Index++)
                    Writer.Write(slTimeStamp[Index]);
            }
            /// <summary>
            /// read binary
            /// </summary>
            /// <param name="Reader">file handle for saving</param>
            /// <param name="SwapData">swap data</param>
            protected override void ExecBinaryRead(BinaryReader Reader, DataSwapType SwapData)
            {
                // The arrays are allocated by their field initializers, and the read loops
                // overwrite their elements in place rather than replacing the arrays.
                int Index;
                if (SwapData == DataSwapType.NoSwap)
                {
                    // The arrays are read in the same order ExecBinaryWrite writes them. Each loop
                    // reads exactly Length elements, 8, 8, 8, 3, 3 and 10 in turn.
                    for (Index = 0; Index < slFilterWarningTimeStamp.Length; Index++)
                        slFilterWarningTimeStamp[Index] = Reader.ReadInt32();

                    for (Index = 0; Index < ssFilterDiff.Length; Index++)
                        ssFilterDiff[Index] = Reader.ReadInt16();

                    for (Index = 0; Index < slFilterTimeStamp.Length; Index++)
                        slFilterTimeStamp[Index] = Reader.ReadInt32();

                    slElapseWarning = Reader.ReadInt32();
                    ssFlowCutCan = Reader.ReadInt16();
                    ssFlowCutValue = Reader.ReadInt16();
                    slFlowCutTimeStamp = Reader.ReadInt32();


                    for (Index = 0; Index < ssFlow.Length; Index++)
                        ssFlow[Index] = Reader.ReadInt16();

                    for (Index = 0; Index < slFlowTimeStamp.Length; Index++)
                        slFlowTimeStamp[Index] = Reader.ReadInt32();

                    ssN_power = Reader.ReadInt16();
                    for (Index = 0; Index < slTimeStamp.Length; Index++)
                        slTimeStamp[Index] = Reader.ReadInt32();
                }

                else if (SwapData == DataSwapType.DoSwap)
                {
                    // This mirrors the NoSwap branch element for element, with every short and int
                    // passed through SwapBytes.Convert.
                    for (Index = 0; Index < slFilterWarningTimeStamp.Length; Index++)
                        slFilterWarningTimeStamp[Index] = SwapBytes.Convert(Reader.ReadInt32());

                    for (Index = 0; Index < ssFilterDiff.Length; Index++)
                        ssFilterDiff[Index] = SwapBytes.Convert(Reader.ReadInt16());

                    for (Index = 0; Index < slFilterTimeStamp.Length; Index++)
                        slFilterTimeStamp[Index] = SwapBytes.Convert(Reader.ReadInt32());

                    slElapseWarning = SwapBytes.Convert(Reader.ReadInt32());
                    ssFlowCutCan = SwapBytes.Convert(Reader.ReadInt16());
                    ssFlowCutValue = SwapBytes.Convert(Reader.ReadInt16());
                    slFlowCutTimeStamp = SwapBytes.Convert(Reader.ReadInt32());

                    for (Index = 0; Index < ssFlow.Length; Index++)
                        ssFlow[Index] = SwapBytes.Convert(Reader.ReadInt16());

                    for (Index = 0; Index < slFlowTimeStamp.Length; Index++)
                        slFlowTimeStamp[Index] = SwapBytes.Convert(Reader.ReadInt32());

                    ssN_power = SwapBytes.Convert(Reader.ReadInt16());

                    for (Index = 0; Index < slTimeStamp.Length; Index++)
                        slTimeStamp[Index] = SwapBytes.Convert(Reader.ReadInt32());
                }
            }

            /// <summary>
            /// This works like the other static Read methods. EventType stores its result, which
            /// may be null, in tWarn.
            /// </summary>
            public static PesticideSASS0000DataStructure.WarnType Read(BinaryReader Reader, DataSwapType SwapData)
            {
                PesticideSASS0000DataStructure.WarnType Temp = new PesticideSASS0000DataStructure.WarnType();

                try
                {
                    Temp.BinaryRead(Reader, SwapData);

                }
                catch
                {
                    Temp = null;
                }

                return Temp;
            }
        }
        /// <summary>
        /// StaticRecSize is assembled from the nested sizes. The terms are 4 (slTimeStamp) + 16
        /// (ScheduleType) + 4 (ulN) + 36 × 16 (StatType, 576) + 152 (WarnType) + 4 (slBegin) + 4
        /// (slEnd) + 1 (ucHeader) + 1 (ucChkSum), which comes to 762 bytes.
        /// </summary>
        protected class EventType : SassData0000
        {
            /// <summary>
            /// constants for EventType Class
            /// </summary>
            static public readonly int StaticRecSize = 4 + ScheduleType.StaticRecSize + 4 + (StatType.StaticRecSize * 16)
                     + WarnType.StaticRecSize + 4 + 4 + 1 + 1;
            public int slTimeStamp;

            /// <summary>
            /// tSchedule is null until a read assigns it, and a failed nested read also leaves it
            /// null. ExecBinaryWrite calls tSchedule.Write without checking it first.
            /// </summary>
            public ScheduleType tSchedule;

            public int ulN;

            /// <summary>
            /// The array has ucLCHAN (16) slots but no elements until ExecBinaryRead fills it.
            /// Every slot must hold an object before ExecBinaryWrite runs, because that method
            /// calls Write on each slot.
            /// </summary>
            public StatType[] tStat = new StatType[PesticideSASS0000DataStructure.ConstantSet.ucLCHAN];

            public WarnType tWarn;

            public int slBegin;

            public int slEnd;

            public byte ucHeader;

            /// <summary>
            /// These are single bytes, so neither read branch passes them through
            /// SwapBytes.Convert.
            /// </summary>
            public byte ucChkSum;
            [JsonIgnore] 
            public DateTime TimeStamp { get { return UtilityFunc.GetDateTime(slTimeStamp); } }

            /// <summary>
            /// write binary
            /// </summary>
            /// <param name="Writer">file handle for saving</param>
            protected override void ExecBinaryWrite(BinaryWriter Writer)
            {
                int Index;

                Writer.Write(slTimeStamp);
                // Nested records write themselves through their inherited Write, in the same
                // position each holds in the read order.
                tSchedule.Write(Writer);
                Writer.Write(ulN);

                // Exactly tStat.Length records are written, which is 16 at the array's initial
                // size and matches the StatType term in StaticRecSize.
                for (Index = 0; Index < tStat.Length; Index++)
                    tStat[Index].Write(Writer);

                tWarn.Write(Writer);
                Writer.Write(slBegin);
                Writer.Write(slEnd);
                Writer.Write(ucHeader);
                Writer.Write(ucChkSum);
            }
            /// <summary>
            /// read binary
            /// </summary>
            /// <param name="Reader">file handle for saving</param>
            /// <param name="SwapData">swap data</param>
            protected override void ExecBinaryRead(BinaryReader Reader, DataSwapType SwapData)
            {
                int Index;
                if (SwapData == DataSwapType.NoSwap)
                {
                    slTimeStamp = Reader.ReadInt32();
                    // Each nested Read catches its own exceptions and returns null. A failure
                    // inside tSchedule, tStat or tWarn therefore does not end this method: the
                    // slot is set to null and reading continues from wherever the stream stopped.
                    tSchedule = ScheduleType.Read(Reader, SwapData);
                    ulN = Reader.ReadInt32();
                    // This loop fills all 16 slots, reading one 36-byte StatType per slot in
                    // order.
                    for (Index = 0; Index < tStat.Length; Index++)
                        tStat[Index] = StatType.Read(Reader, SwapData);
                    tWarn = WarnType.Read(Reader, SwapData);
                    slBegin = Reader.ReadInt32();
                    slEnd = Reader.ReadInt32();
                    // The two trailing bytes are read as plain bytes, with no byte-order handling.
                    ucHeader = Reader.ReadByte();
                    ucChkSum = Reader.ReadByte();
                }

                else if (SwapData == DataSwapType.DoSwap)
                {
                    // Only this class's own multi-byte fields are converted here. The nested
                    // records receive the same SwapData and convert their own fields.
                    slTimeStamp = SwapBytes.Convert(Reader.ReadInt32());
                    tSchedule = ScheduleType.Read(Reader, SwapData);
                    ulN = SwapBytes.Convert(Reader.ReadInt32());
                    for (Index = 0; Index < tStat.Length; Index++)
                        tStat[Index] = StatType.Read(Reader, SwapData);
                    tWarn = WarnType.Read(Reader, SwapData);
                    slBegin = SwapBytes.Convert(Reader.ReadInt32());
                    slEnd = SwapBytes.Convert(Reader.ReadInt32());
                    // These single bytes are read the same way in both branches.
                    ucHeader = Reader.ReadByte();
                    ucChkSum = Reader.ReadByte();
                }
            }

            /// <summary>
            /// This works like the other static Read methods. Any exception thrown from one of the
            /// nested reads inside the event has already become a null field, so it does not reach
            /// this catch.
            /// </summary>
            public static PesticideSASS0000DataStructure.EventType Read(BinaryReader Reader, DataSwapType SwapData)
            {
                PesticideSASS0000DataStructure.EventType Temp = new PesticideSASS0000DataStructure.EventType();

                try
                {
                    Temp.BinaryRead(Reader, SwapData);

                }
                catch
                {
                    Temp = null;
                }

                return Temp;
            }
        }
        /// <summary>
        /// The record is 38 bytes: 4 (slTimeStamp) + 2 × 16 (ssMean) + 1 (ucNotUsed) + 1
        /// (ucChkSum).
        /// </summary>
        protected class DatalogType : SassData0000
        {
            /// <summary>
            /// constants for DatalogType Class
            /// </summary>
            static public readonly int StaticRecSize = 4 + (2 * 16) + 1 + 1;

            public int slTimeStamp;

            [JsonIgnore] 
            public DateTime TimeStamp { get { return UtilityFunc.GetDateTime(slTimeStamp); } }

            /// <summary>
            /// The length is the literal 16, matching the 2 * 16 in StaticRecSize. It is not tied
            /// to ConstantSet.ucLCHAN, so changing that constant does not resize this array.
            /// </summary>
            public short[] ssMean = new short[16];
            /// <summary>
            /// ucNotUsed is written and read back like every other field, so it stays in the byte
            /// layout and keeps the offset of ucChkSum at 37.
            /// </summary>
            public byte ucNotUsed;

            public byte ucChkSum;

            /// <summary>
            /// write binary
            /// </summary>
            /// <param name="Writer">file handle for saving</param>
            protected override void ExecBinaryWrite(BinaryWriter Writer)
            {
                int Index;

                // This writes the timestamp, then the 16 shorts in index order, then the two
                // bytes. Both read branches use the same sequence.
                Writer.Write(slTimeStamp);
                for (Index = 0; Index < ssMean.Length; Index++)
                    Writer.Write(ssMean[Index]);
                Writer.Write(ucNotUsed);
                Writer.Write(ucChkSum);
            }
            /// <summary>
            /// read binary
            /// </summary>
            /// <param name="Reader">file handle for saving</param>
            /// <param name="SwapData">swap data</param>
            protected override void ExecBinaryRead(BinaryReader Reader, DataSwapType SwapData)
            {
                int Index;
                if (SwapData == DataSwapType.NoSwap)
                {
                    // In this branch the 16 means are read into the existing array in place.
                    slTimeStamp = Reader.ReadInt32();
                    for (Index = 0; Index < ssMean.Length; Index++)
                        ssMean[Index] = Reader.ReadInt16();
                    ucNotUsed = Reader.ReadByte();
                    ucChkSum = Reader.ReadByte();
                }

                else if (SwapData == DataSwapType.DoSwap)
                {
                    slTimeStamp = SwapBytes.Convert(Reader.ReadInt32());
                    for (Index = 0; Index < ssMean.Length; Index++)
                        ssMean[Index] = SwapBytes.Convert(Reader.ReadInt16());
                    // These two single bytes are read without conversion, while the int and the
                    // shorts above were swapped.
                    ucNotUsed = Reader.ReadByte();
                    ucChkSum = Reader.ReadByte();
                }
            }

            /// <summary>
            /// This works like the other static Read methods and returns null if the inherited
            /// BinaryRead throws.
            /// </summary>
            public static PesticideSASS0000DataStructure.DatalogType Read(BinaryReader Reader, DataSwapType SwapData)
            {
                PesticideSASS0000DataStructure.DatalogType Temp = new PesticideSASS0000DataStructure.DatalogType();

                try
                {
                    Temp.BinaryRead(Reader, SwapData);

                }
                catch
                {
                    Temp = null;
                }

                return Temp;
            }
        }
    }
}

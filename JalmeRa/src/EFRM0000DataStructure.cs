/*
 * Declares the fixed-layout binary records that this program reads from and writes to streams, all
 * nested in one abstract base that builds on SassUnit0010Print. Each record class derives from
 * SassData0000 and fills in ExecBinaryWrite and ExecBinaryRead. Reading goes through a static Read
 * factory that returns null when anything throws. Field order in both methods defines the byte
 * layout, and when DataSwapType.DoSwap is given, every multi-byte field is passed through
 * SwapBytes.Convert. EventType nests a ScheduleType, eight StatType records and a WarnType, and
 * passes its Version down so that the widths of the stat records follow it.
 */
using System;
using System.IO;
using System.Data;
using System.Windows.Forms;
using ClassLibraryBase;
using System.Windows.Forms.DataVisualization.Charting;

namespace JalmeRa
{
    /// <summary>
    /// Abstract holder for the record types; the nested classes other than ConstantSet and
    /// ModelType are protected, so only derived classes can use them.
    /// </summary>
    public abstract class EFRM0000DataStructure : SassUnit0010Print
    {

        protected EFRM0000DataStructure(): base()
        {

        }

        // Constants, e.g. valid values.
        public class ConstantSet
        {
            public const int ucFLTR_T1 = 0;
            public const int ucFLOW_1 = 1;
            public const int ucSMP_P = 2;
            public const int ucAMB_T = 3;
            public const int ucAMB_P = 4;
            public const int ucBRD_T = 5;
            public const int ucSpare1 = 6;
            public const int ucSpare2 = 7;
            public const int ucLCHAN = 8;
            /// <summary>
            /// ucWFLOW_1 has the same value, 0, as ucFLTR_T1, so the two cannot be told apart by
            /// value alone.
            /// </summary>
            public const int ucWFLOW_1 = 0;
        }

        /// <summary>
        /// Record of 70 bytes written in field order: usModel, usVersion and ssUnitID as 16-bit
        /// values, then 64 spare bytes.
        /// </summary>
        public class ModelType : SassData0000
        {
            /// <summary>
            /// 3 shorts × 2 bytes + 64 spare bytes = 70; this must change if a field or the Spare
            /// length changes.
            /// </summary>
            public static readonly int StaticRecSize = 70;
            public short usModel;
            public short usVersion;
            public short ssUnitID;
            /// <summary>
            /// The Spare length sets how many bytes are read and written, so a record read from a
            /// stream keeps whatever length ReadBytes returned.
            /// </summary>
            public byte[] Spare = new byte[64];
            public string UnitName
            {
                get
                {
                    // Pads the ID to at least five digits, e.g. 42 gives "00042" and 123456 gives
                    // "123456"; a negative ID keeps its sign in front, e.g. -42 gives "-00042".
                    return ssUnitID.ToString("00000");
                }
            }

            /// <summary>
            /// Writes in the same order that ExecBinaryRead reads, with no byte swapping, so output
            /// is always in this machine's BinaryWriter order.
            /// </summary>
            protected override void ExecBinaryWrite(BinaryWriter Writer)
            {
                Writer.Write(usModel);
                Writer.Write(usVersion);
                Writer.Write(ssUnitID);
                Writer.Write(Spare, 0, Spare.Length);
            }

            protected override void ExecBinaryRead(BinaryReader Reader, DataSwapType SwapData)
            {
                // DoSwap reverses each 16-bit field through SwapBytes.Convert; any other
                // DataSwapType value reads the fields as stored.
                switch (SwapData)
                {
                    case DataSwapType.DoSwap:
                        usModel = SwapBytes.Convert(Reader.ReadInt16());
                        usVersion = SwapBytes.Convert(Reader.ReadInt16());
                        ssUnitID = SwapBytes.Convert(Reader.ReadInt16());
                        // Spare bytes are copied raw in both branches, because byte order does not
                        // apply to single bytes; at the end of the stream ReadBytes can return
                        // fewer bytes than asked for.
                        Spare = Reader.ReadBytes(Spare.Length);
                        break;
                    default:
                        usModel = Reader.ReadInt16();
                        usVersion = Reader.ReadInt16();
                        ssUnitID = Reader.ReadInt16();
                        Spare = Reader.ReadBytes(Spare.Length);
                        break;
                }
            }

            // Static members.
            public static ModelType Read(BinaryReader Reader, DataSwapType SwapData)
            {
                // A fresh instance is loaded through the inherited BinaryRead, which leads to
                // ExecBinaryRead above.
                ModelType NewData = new ModelType();

                try
                {
                    NewData.BinaryRead(Reader, SwapData);
                }
                catch
                {
                    // Any exception, including a stream that ends early, is swallowed and turned
                    // into a null result, so callers must check for null rather than catch.
                    NewData = null;
                }

                return NewData;
            }
        }

        /// <summary>
        /// Statistics record whose size depends on Version: 30 bytes when Version is 258 or less,
        /// 34 bytes when it is above 258, because only the last field changes width.
        /// </summary>
        protected class StatType : SassData0000
        {
            /// <summary>
            /// Seven shorts (14) + tMin, tMax and flSumX (12) + a 4-byte flSumXX0100 = 30;
            /// replacing the last field with an 8-byte double gives 34.
            /// </summary>
            public static readonly int StaticRecSize0 = 30;
            public static readonly int StaticRecSize1 = 34;
            public short ssEngr;
            public short ssIEngr;
            public short ssMean;
            public short ssStdDev;
            public short ssCV;
            public short ssMin;
            public short ssMax;
            /// <summary>
            /// tMin and tMax are raw 32-bit time values; TimeMin and TimeMax turn them into
            /// DateTime through UtilityFunc.GetDateTime.
            /// </summary>
            public int tMin;
            public int tMax;

            public DateTime TimeMin
            {
                get
                {
                    return UtilityFunc.GetDateTime(tMin);
                }
            }

            public DateTime TimeMax
            {
                get
                {
                    return UtilityFunc.GetDateTime(tMax);
                }
            }
            public int flSumX;
            /// <summary>
            /// flSumXX and flSumXX0100 hold the same sum in two forms; a read fills both, whichever
            /// one the stream carries.
            /// </summary>
            public double flSumXX;
            public int flSumXX0100;
            /// <summary>
            /// Set only by the constructor and used to choose the layout of the last field on both
            /// read and write.
            /// </summary>
            private int Version;

            public StatType( int Version )
            {
                this.Version = Version;
            }

            protected override void ExecBinaryWrite(BinaryWriter Writer)
            {
                Writer.Write(ssEngr);
                Writer.Write(ssIEngr);
                Writer.Write(ssMean);
                Writer.Write(ssStdDev);
                Writer.Write(ssCV);
                Writer.Write(ssMin);
                Writer.Write(ssMax);
                Writer.Write(tMin);
                Writer.Write(tMax);
                Writer.Write(flSumX);
                // The same Version test as in ExecBinaryRead, so a record written here reads back
                // with the same width.
                if (Version > 258)
                {
                    Writer.Write(flSumXX);
                }
                else
                {
                    Writer.Write(flSumXX0100);
                }
            }

            protected override void ExecBinaryRead(BinaryReader Reader, DataSwapType SwapData)
            {
                switch (SwapData)
                {
                    case DataSwapType.DoSwap:
                        ssEngr = SwapBytes.Convert(Reader.ReadInt16());
                        ssIEngr = SwapBytes.Convert(Reader.ReadInt16());
                        ssMean = SwapBytes.Convert(Reader.ReadInt16());
                        ssStdDev = SwapBytes.Convert(Reader.ReadInt16());
                        ssCV = SwapBytes.Convert(Reader.ReadInt16());
                        ssMin = SwapBytes.Convert(Reader.ReadInt16());
                        ssMax = SwapBytes.Convert(Reader.ReadInt16());
                        tMin = SwapBytes.Convert(Reader.ReadInt32());
                        tMax = SwapBytes.Convert(Reader.ReadInt32());
                        flSumX = SwapBytes.Convert(Reader.ReadInt32());
                        // Above 258 the sum is an 8-byte double; at 258 or below it is a 4-byte
                        // integer.
                        if (Version > 258)
                        {
                            flSumXX = SwapBytes.Convert(Reader.ReadDouble());
                            // The int copy is truncated toward zero, e.g. 1234.9 becomes 1234 and
                            // -7.6 becomes -7.
                            flSumXX0100 = (int)(flSumXX);
                        }
                        else
                        {
                            flSumXX0100 = SwapBytes.Convert(Reader.ReadInt32());
                            // The older integer form is widened into flSumXX so that code reading
                            // flSumXX works for both layouts, e.g. 5000 becomes 5000.0.
                            flSumXX = flSumXX0100;
                        }
                        break;
                    default:
                        ssEngr = Reader.ReadInt16();
                        ssIEngr = Reader.ReadInt16();
                        ssMean = Reader.ReadInt16();
                        ssStdDev = Reader.ReadInt16();
                        ssCV = Reader.ReadInt16();
                        ssMin = Reader.ReadInt16();
                        ssMax = Reader.ReadInt16();
                        tMin = Reader.ReadInt32();
                        tMax = Reader.ReadInt32();
                        flSumX = Reader.ReadInt32();
                        if (Version > 258)
                        {
                            flSumXX = Reader.ReadDouble();
                            flSumXX0100 = (int)(flSumXX);
                        }
                        else
                        {
                            flSumXX0100 = Reader.ReadInt32();
                            flSumXX = flSumXX0100;
                        }
                        break;
                }

            }

            /// <summary>
            /// Version must match the one used for the enclosing record, or every later field in
            /// the stream is read at the wrong offset.
            /// </summary>
            public static StatType Read(BinaryReader Reader, DataSwapType SwapData, int Version)
            {
                StatType NewData = new StatType(Version);

                try
                {
                    NewData.BinaryRead(Reader, SwapData);
                }
                catch
                {
                    NewData = null;
                }

                return NewData;
            }
        }

        /// <summary>
        /// Schedule record of 52 bytes: a status, three 32-bit times, four 16-bit settings and 30
        /// spare bytes.
        /// </summary>
        protected class ScheduleType : SassData0000
        {
            /// <summary>
            /// 2 + 3 × 4 + 4 × 2 + 30 = 52.
            /// </summary>
            public static readonly int StaticRecSize = 52;

            /// <summary>
            /// Status codes compared against usStatus in StatusString.
            /// </summary>
            private const int ucEMPTY = 0;
            private const int ucWAITING = 1;
            private const int ucSTARTING = 2;
            private const int ucSAMPLING = 3;
            private const int ucSTOPPING = 4;
            private const int ucFINISHED = 5;
            private const int ucFLOW_FAIL = 6;
            public short usStatus;

            public int slStartTime;

            public int slStopTime;

            public int slElapsed;

            public short usCanisters;

            public short usCassetteID;

            public short usPMtype;

            /// <summary>
            /// The literal cases in PMtypeString follow this order, so ePM25_VSCC is 0 and TSP is
            /// 5; ePM_N, at 6, is past the last named type.
            /// </summary>
            private enum PMtype_e
            {
                ePM25_VSCC,
                ePM25_SCC,
                ePM25_WINS,
                ePM10,
                ePM1_SCC,
                eTSP,
                ePM_N
            };

            private enum StdTemp_e
            {
                e0C,
                e20C,
                e25C,
                eSTD_TEMP_N
            };
            public short usStdTemp;
            public string PMtypeString
            {
                get
                {
                    // Any value outside 0 to 5, including ePM_N (6), gives "UNKNOWN".
                    switch (usPMtype)
                    {
                        case 0:
                            return "PM2.5 VSCC";
                        case 1:
                            return "PM2.5 SCC";
                        case 2:
                            return "PM2.5 WINS";
                        case 3:
                            return "PM10";
                        case 4:
                            return "PM1 SCC";
                        case 5:
                            return "TSP";
                    }

                    return "UNKNOWN";
                }
            }
            public string StandardTemperatureString
            {
                get
                {
                    // The cases follow the order of StdTemp_e; eSTD_TEMP_N (3) and any other value
                    // give "UNKNOWN".
                    switch (usStdTemp)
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

            public string StatusString
            {
                get
                {
                    // ucEMPTY (0) has no case, so an empty status, like any unlisted value, falls
                    // through to the default text.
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
                    }

                    // Returned for 0 and for any code outside 1 to 6.
                    return "Bogas";
                }

            }
            public byte[] Spare = new byte[30];

            public DateTime StartTime
            {
                get
                {
                    return UtilityFunc.GetDateTime(slStartTime);
                }
            }

            public DateTime StopTime
            {
                get
                {
                    return UtilityFunc.GetDateTime(slStopTime);
                }
            }

            public TimeSpan TsElapsed
            {
                get
                {
                    // slElapsed is read as whole seconds, e.g. 3725 gives 1 hour, 2 minutes and 5
                    // seconds.
                    return TimeSpan.FromSeconds(slElapsed);
                }
            }

            /// <summary>
            /// The order here must mirror ExecBinaryRead exactly: status, start, stop, elapsed,
            /// canisters, cassette, PM type, standard temperature, then spare bytes.
            /// </summary>
            protected override void ExecBinaryWrite(BinaryWriter Writer)
            {
                Writer.Write(usStatus);
                Writer.Write(slStartTime);
                Writer.Write(slStopTime);
                Writer.Write(slElapsed);
                Writer.Write(usCanisters);
                Writer.Write(usCassetteID);
                Writer.Write(usPMtype);
                Writer.Write(usStdTemp);
                Writer.Write(Spare, 0, Spare.Length);
            }

            /// <summary>
            /// The three time fields are 32-bit and the rest are 16-bit, so the swap branch must
            /// call the matching ReadInt16 or ReadInt32 for each field.
            /// </summary>
            protected override void ExecBinaryRead(BinaryReader Reader, DataSwapType SwapData)
            {
                switch (SwapData)
                {
                    case DataSwapType.DoSwap:
                        usStatus = SwapBytes.Convert(Reader.ReadInt16());
                        slStartTime = SwapBytes.Convert(Reader.ReadInt32());
                        slStopTime = SwapBytes.Convert(Reader.ReadInt32());
                        slElapsed = SwapBytes.Convert(Reader.ReadInt32());
                        usCanisters = SwapBytes.Convert(Reader.ReadInt16());
                        usCassetteID = SwapBytes.Convert(Reader.ReadInt16());
                        usPMtype = SwapBytes.Convert(Reader.ReadInt16());
                        usStdTemp = SwapBytes.Convert(Reader.ReadInt16());
                        Spare = Reader.ReadBytes(Spare.Length);
                        break;
                    default:
                        usStatus = Reader.ReadInt16();
                        slStartTime = Reader.ReadInt32();
                        slStopTime = Reader.ReadInt32();
                        slElapsed = Reader.ReadInt32();
                        usCanisters = Reader.ReadInt16();
                        usCassetteID = Reader.ReadInt16();
                        usPMtype = Reader.ReadInt16();
                        usStdTemp = Reader.ReadInt16();
                        Spare = Reader.ReadBytes(Spare.Length);
                        break;
                }

            }

            /// <summary>
            /// Returns null if the read throws; EventType stores that null in tSchedule without
            /// checking it.
            /// </summary>
            public static ScheduleType Read(BinaryReader Reader, DataSwapType SwapData)
            {
                ScheduleType NewData = new ScheduleType();

                try
                {
                    NewData.BinaryRead(Reader, SwapData);
                }
                catch
                {
                    NewData = null;
                }

                return NewData;
            }

        }

        /// <summary>
        /// Warning record of 70 bytes whose layout is driven by the lengths of its arrays.
        /// </summary>
        protected class WarnType : SassData0000
        {
            /// <summary>
            /// 4 + 2 + 4 (one-element arrays) + 4 + 2 + 2 + 4 + 2 + 4 + 2 + 40 (slTimeStamp, 10
            /// ints) = 70; resizing any array changes the record size.
            /// </summary>
            public static readonly int StaticRecSize = 70;
            /// <summary>
            /// Arrays are filled in place on read rather than replaced, so their lengths set at
            /// construction decide how many values are read and written.
            /// </summary>
            public int[] slFilterWarningTimeStamp = new int[1];

            public short[] ssFilterDiff = new short[1];

            public int[] slFilterTimeStamp = new int[1];

            public int slElapseWarning;

            public short ssFlowCutCan;

            public short ssFlowCutValue;

            public int slFlowCutTimeStamp;

            public DateTime FlowCutTimeStamp
            {
                get
                {
                    return UtilityFunc.GetDateTime(slFlowCutTimeStamp);
                }
            }

            public short[] ssFlow = new short[1];

            public int[] slFlowTimeStamp = new int[1];

            public short ssN_power;

            /// <summary>
            /// Ten 32-bit values, read and written last.
            /// </summary>
            public int[] slTimeStamp = new int[10];

            /// <summary>
            /// Each loop walks its whole array, so the bytes written depend on the current array
            /// lengths, not on StaticRecSize.
            /// </summary>
            protected override void ExecBinaryWrite(BinaryWriter Writer)
            {
                for (int Index = 0; Index < slFilterWarningTimeStamp.Length; Index++)
                {
                    Writer.Write(slFilterWarningTimeStamp[Index]);
                }
                for (int Index = 0; Index < ssFilterDiff.Length; Index++)
                {
                    Writer.Write(ssFilterDiff[Index]);
                }
                for (int Index = 0; Index < slFilterTimeStamp.Length; Index++)
                {
                    Writer.Write(slFilterTimeStamp[Index]);
                }
                Writer.Write(slElapseWarning);
                Writer.Write(ssFlowCutCan);
                Writer.Write(ssFlowCutValue);
                Writer.Write(slFlowCutTimeStamp);
                for (int Index = 0; Index < ssFlow.Length; Index++)
                {
                    Writer.Write(ssFlow[Index]);
                }
                for (int Index = 0; Index < slFlowTimeStamp.Length; Index++)
                {
                    Writer.Write(slFlowTimeStamp[Index]);
                }
                Writer.Write(ssN_power);
                for (int Index = 0; Index < slTimeStamp.Length; Index++)
                {
                    Writer.Write(slTimeStamp[Index]);
                }
            }

            /// <summary>
            /// Both branches read the fields in the order ExecBinaryWrite writes them, keeping one
            /// read or write per element for 16-bit and 32-bit fields.
            /// </summary>
            protected override void ExecBinaryRead(BinaryReader Reader, DataSwapType SwapData)
            {
                switch (SwapData)
                {
                    case DataSwapType.DoSwap:

                        for (int Index = 0; Index < slFilterWarningTimeStamp.Length; Index++)
                        {
                            // Each element is swapped on its own, so the order of elements in the
                            // array is kept and only the bytes within each value are reversed.
                            slFilterWarningTimeStamp[Index] = SwapBytes.Convert(Reader.ReadInt32());
                        }
                        for (int Index = 0; Index < ssFilterDiff.Length; Index++)
                        {
                            ssFilterDiff[Index] = SwapBytes.Convert(Reader.ReadInt16());
                        }
                        for (int Index = 0; Index < slFilterTimeStamp.Length; Index++)
                        {
                            slFilterTimeStamp[Index] = SwapBytes.Convert(Reader.ReadInt32());
                        }
                        slElapseWarning = SwapBytes.Convert(Reader.ReadInt32());
                        ssFlowCutCan = SwapBytes.Convert(Reader.ReadInt16());
                        ssFlowCutValue = SwapBytes.Convert(Reader.ReadInt16());
                        slFlowCutTimeStamp = SwapBytes.Convert(Reader.ReadInt32());
                        for (int Index = 0; Index < ssFlow.Length; Index++)
                        {
                            ssFlow[Index] = SwapBytes.Convert(Reader.ReadInt16());
                        }
                        for (int Index = 0; Index < slFlowTimeStamp.Length; Index++)
                        {
                            slFlowTimeStamp[Index] = SwapBytes.Convert(Reader.ReadInt32());
                        }
                        ssN_power = SwapBytes.Convert(Reader.ReadInt16());
                        for (int Index = 0; Index < slTimeStamp.Length; Index++)
                        {
                            slTimeStamp[Index] = SwapBytes.Convert(Reader.ReadInt32());
                        }
                        break;
                    default:
                        for (int Index = 0; Index < slFilterWarningTimeStamp.Length; Index++)
                        {
                            slFilterWarningTimeStamp[Index] = Reader.ReadInt32();
                        }
                        for (int Index = 0; Index < ssFilterDiff.Length; Index++)
                        {
                            ssFilterDiff[Index] = Reader.ReadInt16();
                        }
                        for (int Index = 0; Index < slFilterTimeStamp.Length; Index++)
                        {
                            slFilterTimeStamp[Index] = Reader.ReadInt32();
                        }
                        slElapseWarning = Reader.ReadInt32();
                        ssFlowCutCan = Reader.ReadInt16();
                        ssFlowCutValue = Reader.ReadInt16();
                        slFlowCutTimeStamp = Reader.ReadInt32();
                        for (int Index = 0; Index < ssFlow.Length; Index++)
                        {
                            ssFlow[Index] = Reader.ReadInt16();
                        }
                        for (int Index = 0; Index < slFlowTimeStamp.Length; Index++)
                        {
                            slFlowTimeStamp[Index] = Reader.ReadInt32();
                        }
                        ssN_power = Reader.ReadInt16();
                        for (int Index = 0; Index < slTimeStamp.Length; Index++)
                        {
                            slTimeStamp[Index] = Reader.ReadInt32();
                        }
                        break;
                }

            }

            /// <summary>
            /// Returns null if any read throws; the elements filled before the failure are lost
            /// with the discarded instance.
            /// </summary>
            public static WarnType Read(BinaryReader Reader, DataSwapType SwapData)
            {
                WarnType NewData = new WarnType();

                try
                {
                    NewData.BinaryRead(Reader, SwapData);
                }
                catch
                {
                    NewData = null;
                }

                return NewData;
            }
        }

        /// <summary>
        /// Composite event record: a timestamp, a nested schedule, a count, eight stat records, a
        /// nested warning record and trailing fields, read and written in one pass.
        /// </summary>
        protected class EventType : SassData0000
        {
            public int slTimeStamp;

            public DateTime TimeStamp
            {
                get
                {
                    return UtilityFunc.GetDateTime(slTimeStamp);
                }
            }
            public ScheduleType tSchedule;
            public int ulN;
            /// <summary>
            /// The eight slots start as null and are filled by ExecBinaryRead; ExecBinaryWrite
            /// calls Write on each one, so all eight must be set before writing.
            /// </summary>
            public StatType[] tStat = new StatType[8];

            /// <summary>
            /// Assigned by ExecBinaryRead and must be non-null before ExecBinaryWrite is called,
            /// like tSchedule.
            /// </summary>
            public WarnType tWarn;
            public int slBegin;

            public int slEnd;

            public int flStdSumX;

            public short ssVolStd;

            /// <summary>
            /// With Version 258 or below the whole record is 4 + 52 + 4 + 8 × 30 + 70 + 4 + 4 + 4 +
            /// 2 + 26 + 2 = 412 bytes; above 258 each stat grows by 4, giving 444.
            /// </summary>
            public byte[] Spare = new byte[26];
            public byte ucHeader;
            public byte ucChkSum;

            /// <summary>
            /// Passed on to every StatType read and used to zero flStdSumX and ssVolStd for the
            /// older layout.
            /// </summary>
            private int Version;

            public EventType( int Version )
            {
                this.Version = Version;
            }

            /// <summary>
            /// Nested records are written through their own Write methods in the position they hold
            /// in the stream, so their layouts are part of this record's layout.
            /// </summary>
            protected override void ExecBinaryWrite(BinaryWriter Writer)
            {
                Writer.Write(slTimeStamp);
                // Calls Write on tSchedule directly, so a null schedule from a failed read makes
                // this line throw.
                tSchedule.Write(Writer);
                Writer.Write(ulN);
                // Each stat record writes 30 or 34 bytes depending on the Version it was built
                // with.
                for (int Index = 0; Index < tStat.Length; Index++)
                {
                    tStat[Index].Write(Writer);
                }
                tWarn.Write(Writer);
                Writer.Write(slBegin);
                Writer.Write(slEnd);
                Writer.Write(flStdSumX);
                Writer.Write(ssVolStd);
                Writer.Write(Spare, 0, Spare.Length);
                Writer.Write(ucHeader);
                Writer.Write(ucChkSum);
            }

            /// <summary>
            /// Nested reads share the same reader, so each one continues from where the previous
            /// field ended.
            /// </summary>
            protected override void ExecBinaryRead(BinaryReader Reader, DataSwapType SwapData)
            {
                switch (SwapData)
                {
                    case DataSwapType.DoSwap:
                        slTimeStamp = SwapBytes.Convert(Reader.ReadInt32());
                        // A failed nested read returns null instead of throwing, and the outer
                        // read then goes on from wherever the stream stopped.
                        tSchedule = ScheduleType.Read(Reader, SwapData);
                        ulN = SwapBytes.Convert(Reader.ReadInt32());
                        for (int Index = 0; Index < tStat.Length; Index++)
                        {
                            // Each StatType gets this record's Version, so all eight use the same
                            // width.
                            tStat[Index] = StatType.Read(Reader, SwapData, Version);
                        }
                        tWarn = WarnType.Read(Reader, SwapData);
                        slBegin = SwapBytes.Convert(Reader.ReadInt32());
                        slEnd = SwapBytes.Convert(Reader.ReadInt32());
                        flStdSumX = SwapBytes.Convert(Reader.ReadInt32());
                        ssVolStd = SwapBytes.Convert(Reader.ReadInt16());
                        Spare = Reader.ReadBytes(Spare.Length);
                        // Header and checksum are single bytes and are read without swapping in
                        // both branches.
                        ucHeader = Reader.ReadByte();
                        ucChkSum = Reader.ReadByte();
                        break;
                    default:
                        slTimeStamp = Reader.ReadInt32();
                        tSchedule = ScheduleType.Read(Reader, SwapData);
                        ulN = Reader.ReadInt32();
                        for (int Index = 0; Index < tStat.Length; Index++)
                        {
                            tStat[Index] = StatType.Read(Reader, SwapData, Version);
                        }
                        tWarn = WarnType.Read(Reader, SwapData);
                        slBegin = Reader.ReadInt32();
                        slEnd = Reader.ReadInt32();
                        flStdSumX = Reader.ReadInt32();
                        ssVolStd = Reader.ReadInt16();
                        Spare = Reader.ReadBytes(Spare.Length);
                        ucHeader = Reader.ReadByte();
                        ucChkSum = Reader.ReadByte();
                        break;
                }
                // For Version 258 or below the two fields are still read so that the stream stays
                // aligned, but their values are discarded and set to 0.
                if(Version <= 258)
                {
                    flStdSumX = 0;
                    ssVolStd = 0;
                }
            }

            /// <summary>
            /// Version selects both the stat layout and whether flStdSumX and ssVolStd are kept.
            /// </summary>
            public static EventType Read(BinaryReader Reader, DataSwapType SwapData, int Version)
            {
                EventType NewData = new EventType(Version);

                try
                {
                    NewData.BinaryRead(Reader, SwapData);
                }
                catch
                {
                    NewData = null;
                }

                return NewData;
            }
        }

        /// <summary>
        /// Data log record of 22 bytes: a 32-bit timestamp, eight 16-bit mean values, a header byte
        /// and a checksum byte.
        /// </summary>
        protected class DatalogType : SassData0000
        {
            /// <summary>
            /// 4 + 8 × 2 + 1 + 1 = 22.
            /// </summary>
            public static readonly int StaticRecSize = 22;
            public int slTimeStamp;

            public DateTime TimeStamp
            {
                get
                {
                    return UtilityFunc.GetDateTime(slTimeStamp);
                }
            }
            /// <summary>
            /// The array is filled in place on read, so its length of 8 fixes how many means are
            /// read and written.
            /// </summary>
            public short[] ssMean = new short[8];

            public byte ucHeader;
            public byte ucChkSum;

            /// <summary>
            /// Writes in the same order that ExecBinaryRead reads, with no swapping.
            /// </summary>
            protected override void ExecBinaryWrite(BinaryWriter Writer)
            {
                Writer.Write(slTimeStamp);
                for (int Index = 0; Index < ssMean.Length; Index++)
                {
                    Writer.Write(ssMean[Index]);
                }
                Writer.Write(ucHeader);
                Writer.Write(ucChkSum);
            }

            /// <summary>
            /// Only the timestamp and the means are swapped under DoSwap; the two trailing bytes
            /// are read the same way in both branches.
            /// </summary>
            protected override void ExecBinaryRead(BinaryReader Reader, DataSwapType SwapData)
            {
                switch (SwapData)
                {
                    case DataSwapType.DoSwap:
                        slTimeStamp = SwapBytes.Convert(Reader.ReadInt32());
                        for (int Index = 0; Index < ssMean.Length; Index++)
                        {
                            ssMean[Index] = SwapBytes.Convert(Reader.ReadInt16());
                        }
                        ucHeader = Reader.ReadByte();
                        ucChkSum = Reader.ReadByte();
                        break;
                    default:
                        slTimeStamp = Reader.ReadInt32();
                        for (int Index = 0; Index < ssMean.Length; Index++)
                        {
                            ssMean[Index] = Reader.ReadInt16();
                        }
                        ucHeader = Reader.ReadByte();
                        ucChkSum = Reader.ReadByte();
                        break;
                }
            }

            /// <summary>
            /// Returns null if the read throws, for example when fewer than 22 bytes remain in the
            /// stream.
            /// </summary>
            public static DatalogType Read(BinaryReader Reader, DataSwapType SwapData)
            {
                DatalogType NewData = new DatalogType();

                try
                {
                    NewData.BinaryRead(Reader, SwapData);
                }
                catch
                {
                    NewData = null;
                }

                return NewData;
            }
        }
    }
}

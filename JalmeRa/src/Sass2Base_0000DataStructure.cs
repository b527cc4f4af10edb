/*
 * Defines the binary record layouts for a sampler unit: a unit header, an event summary with
 * per-channel statistics and warnings, and per-sample datalog rows. Each record type derives from
 * Sass2Data0000 and overrides ExecBinaryWrite and ExecBinaryRead with field-by-field code. The
 * stream carries no field markers, so the order on both sides must match exactly. Reading takes a
 * DataSwapType and byte-swaps each numeric field right after reading it when asked, while
 * fixed-width text fields are read as chars and not swapped. Some fields and lists exist only when
 * UnitModel is ToxicSampler, and each type's static Read fills a new instance or returns null if
 * any step throws.
 */
namespace JalmeRa {

    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Linq;

    /// <summary>
    /// Abstract, so only derived classes are created from it; the nested record types are public
    /// and are built on their own through their static Read methods.
    /// </summary>
    public abstract class Sass2Base_0000DataStructure : SassUnit0010Print {

        /// <summary>
        /// Widths, in chars, of the fixed-width text fields; the same constant is passed when
        /// writing and when reading, so each text field keeps its place in the stream.
        /// </summary>
        public class ConstantSet {
            /// <summary>
            /// Width of ModelType.Revision on the stream.
            /// </summary>
            public const int N_REVISION = 14;
            /// <summary>
            /// Width of ModelType.SerialNum on the stream.
            /// </summary>
            public const int N_SN = 8;
            /// <summary>
            /// Width of DataLog_Statistic.Name, shared by the flow and filter statistic subclasses.
            /// </summary>
            public const int N_FILTER_ID = 12;
            public const int N_POWER = 10;
            /// <summary>
            /// Width of ModelType.POC on the stream.
            /// </summary>
            public const int N_POC = 20;
        }

        /// <summary>
        /// Eight flags, all starting true; derived classes can replace the array or change single
        /// entries.
        /// </summary>
        protected Boolean[] TemperatureAvailable { get; set; } = { true, true, true, true,
                                                                 true, true, true, true };

        protected Sass2Base_0000DataStructure() {
        }

        /// <summary>
        /// Header that identifies the unit and is read first inside each EventType. Layout: UInt32
        /// start time, UInt16 signature, UInt16 model, revision text, UInt16 unit id, serial text,
        /// then POC text, with the text widths taken from ConstantSet.
        /// </summary>
        public class ModelType : Sass2Data0000 {
            /// <summary>
            /// Raw stored time value; StartTime converts it with UtilityFunc.GetDateTime on every
            /// get, so changing this field changes StartTime.
            /// </summary>
            public UInt32 slStartTime;
            public UInt16 usSignature;
            public UInt16 usModel;
            public String Revision;
            public UInt16 usUnitID;
            public String SerialNum;         // char[8]
            public String POC;               // char[20]

            public ModelType(UnitModelType UnitModel) : base(UnitModel) {
            }

            #region properties
            public DateTime StartTime {
                get { return UtilityFunc.GetDateTime(slStartTime); }
            }

            /// <summary>
            /// Falls back to A99999 when SerialNum is null, empty or only whitespace; for example,
            /// a serial read as blanks gives A99999, while "B12" is returned unchanged.
            /// </summary>
            public string UnitName {
                get { return (string.IsNullOrWhiteSpace(SerialNum) ? "A99999" : SerialNum); }
            }
            #endregion properties

            /// <summary>
            /// Field order must match ExecBinaryRead exactly; moving a field or changing a width
            /// shifts every later field, including those of the enclosing EventType.
            /// </summary>
            protected override void ExecBinaryWrite(BinaryWriter Writer) {

                Writer.Write(slStartTime);
                Writer.Write(usSignature);
                Writer.Write(usModel);
                Writer.Write(Revision.ToBinary(ConstantSet.N_REVISION));
                Writer.Write(usUnitID);
                Writer.Write(SerialNum.ToBinary(ConstantSet.N_SN));
                Writer.Write(POC.ToBinary(ConstantSet.N_POC));
            }

            /// <summary>
            /// Each numeric field is swapped right after reading when SwapData is DoSwap; the three
            /// text fields go through BinaryReadChars and are never swapped.
            /// </summary>
            protected override void ExecBinaryRead(BinaryReader Reader, DataSwapType SwapData) {

                slStartTime = Reader.ReadUInt32();
                if (SwapData == DataSwapType.DoSwap) slStartTime = SwapBytes.Convert(slStartTime);

                usSignature = Reader.ReadUInt16();
                if (SwapData == DataSwapType.DoSwap) usSignature = SwapBytes.Convert(usSignature);

                usModel = Reader.ReadUInt16();
                if (SwapData == DataSwapType.DoSwap) usModel = SwapBytes.Convert(usModel);

                Revision = UtilityFunc.BinaryReadChars(Reader, ConstantSet.N_REVISION);

                usUnitID = Reader.ReadUInt16();
                if (SwapData == DataSwapType.DoSwap) usUnitID = SwapBytes.Convert(usUnitID);

                SerialNum = UtilityFunc.BinaryReadChars(Reader, ConstantSet.N_SN);

                POC = UtilityFunc.BinaryReadChars(Reader, ConstantSet.N_POC);
            }

            /// <summary>
            /// Returns a filled ModelType, or null when any read step throws, for example when the
            /// stream ends inside the record. The reader is not rewound, so after a null its
            /// position is wherever the failure happened.
            /// </summary>
            public static Sass2Base_0000DataStructure.ModelType Read(
                                          BinaryReader Reader, DataSwapType SwapData, UnitModelType UnitModel) {

                Sass2Base_0000DataStructure.ModelType Items = new Sass2Base_0000DataStructure.ModelType(UnitModel);

                try {
                    Items.BinaryRead(Reader, SwapData);
                } catch {
                    Items = null;
                }

                return Items;
            }
        }

        /// <summary>
        /// Summary of one sampling event: the unit header, status, times, sample count, statistics
        /// for AT, BP and board temperature, per-filter temperature and flow statistics, and
        /// warnings. Nested records are written and read through their own Write and Read in a
        /// fixed order.
        /// </summary>
        public class EventType : Sass2Data0000 {
            /// <summary>
            /// Stored as its Int32 value, so member order sets the numbers: EMPTY is 0 and FINISHED
            /// is 5. Inserting a member renumbers every member after it and changes how stored
            /// events are read.
            /// </summary>
            enum EVENT_STATUS {
                EMPTY,
                WAITING,
                STARTING,
                SAMPLING,
                STOPPING,
                FINISHED
            }

            public EventType(UnitModelType UnitModel) : base(UnitModel) {
            }

            #region properties
            /// <summary>
            /// Filled first in ExecBinaryRead; holds null if that nested read failed.
            /// </summary>
            public ModelType tModel { get; private set; }

            private EVENT_STATUS Status { get; set; }

            /// <summary>
            /// Name of the status member, such as SAMPLING; a stored number outside 0 to 5 prints
            /// as the number itself.
            /// </summary>
            public string StatusString {
                get { return Status.ToString(); }
            }

            /// <summary>
            /// The start, end and last-update times each travel as a UInt32 time value converted by
            /// UtilityFunc.
            /// </summary>
            public DateTime LastUpdateTime { get; private set; }

            /// <summary>
            /// Event start time
            /// </summary>
            public DateTime StartTime { get; private set; }

            public DateTime EndTime { get; private set; }

            /// <summary>
            /// Taken from the stored count of seconds, not computed from StartTime and EndTime.
            /// </summary>
            public TimeSpan ElapsedTime { get; private set; }

            /// <summary>
            /// For a finished event this is EndTime minus StartTime; otherwise it is the time since
            /// start, held at zero while StartTime is still ahead of the clock. Example, not
            /// finished, start 10:00: now 09:50 gives 0, now 10:20 gives 20 minutes.
            /// </summary>
            public TimeSpan Duration {
                get {
                    if (Status == EVENT_STATUS.FINISHED) {
                        return EndTime.Subtract(StartTime);
                    } else {
                        return (DateTime.Now.Subtract(StartTime).TotalSeconds > 0) ? DateTime.Now.Subtract(StartTime)
                                                                                   : new TimeSpan(0, 0, 0);
                    }
                }
            }

            /// <summary>
            /// Zero once finished. Before the start it is the whole planned span; after it, EndTime
            /// minus now, which turns negative when now passes EndTime without FINISHED. Example,
            /// start 10:00, end 12:00: now 09:30 gives 2 h, now 11:15 gives 45 min, now 12:10 gives
            /// minus 10 min.
            /// </summary>
            public TimeSpan RemainingTime {
                get {
                    if (Status == EVENT_STATUS.FINISHED) {
                        return new TimeSpan(0, 0, 0);
                    } else {
                        return (DateTime.Now.Subtract(StartTime).TotalSeconds > 0)
                                                     ? EndTime.Subtract(DateTime.Now)
                                                     : EndTime.Subtract(StartTime);
                    }
                }
            }

            /// <summary>
            /// Stored as an Int32 after the elapsed seconds.
            /// </summary>
            public int NumSamples { get; private set; }

            /// <summary>
            /// Lists the ItemNum of each filter temperature statistic inside braces; the doubled
            /// braces in the format string are literal braces. Example: items 1, 2 and 4 give "{ 1,
            /// 2, 4 }", and an empty list gives "{  }".
            /// </summary>
            public string FilterList {
                get { return string.Format("{{ {0} }}", string.Join(", ", FilterTempStats.Select(c => c.ItemNum).ToArray())); }
            }
            #endregion properties

            #region DataLogout
            /// <summary>
            /// Absolute temperature flow
            /// </summary>
            public DataLog_Statistic AT { get; private set; }

            /// <summary>
            /// Barometric pressure
            /// </summary>
            public Sass2Base_0000DataStructure.DataLog_Statistic BP { get; private set; }

            /// <summary>
            /// Temp of board/ambient by connector
            /// </summary>
            public Sass2Base_0000DataStructure.DataLog_Statistic BoardTemp { get; private set; }

            /// <summary>
            /// Filter Temperature
            /// </summary>
            public List<DataLog_FilterStatistic> FilterTempStats { get; private set; }

            /// <summary>
            /// Filter SET Flow
            /// </summary>
            public List<DataLog_FlowStatistic> FilterFlowStats { get; private set; }

            /// <summary>
            /// Standard Filter Flow
            /// </summary>
            public List<DataLog_FlowStatistic> FilterFlowStdStats { get; private set; }

            /// <summary>
            /// Distinctive Warning
            /// </summary>
            public DataLog_Warnings Warnings { get; private set; }

            #endregion DataLogout

            /// <summary>
            /// Layout: model header, Int32 status, start, end and last-update times as UInt32,
            /// elapsed whole seconds, Int32 sample count, the AT, BP and board statistics, then
            /// counted lists, then warnings. Each list is an Int32 count followed by that many
            /// records, and ExecBinaryRead depends on this order.
            /// </summary>
            protected override void ExecBinaryWrite(BinaryWriter Writer) {
                tModel.Write(Writer);

                Writer.Write((int)Status);
                Writer.Write((UInt32)UtilityFunc.GetEpoch(StartTime));
                Writer.Write((UInt32)UtilityFunc.GetEpoch(EndTime));
                Writer.Write((UInt32)UtilityFunc.GetEpoch(LastUpdateTime));
                // Fractional seconds are dropped by the cast: 90.7 s is stored as 90.
                Writer.Write((UInt32)ElapsedTime.TotalSeconds);
                Writer.Write(NumSamples);

                AT.Write(Writer);
                BP.Write(Writer);
                BoardTemp.Write(Writer);

                Writer.Write(FilterTempStats.Count);
                for (int i = 0; i < FilterTempStats.Count; ++i) {
                    FilterTempStats[i].Write(Writer);
                }

                Writer.Write(FilterFlowStats.Count);
                for (int i = 0; i < FilterFlowStats.Count; ++i) {
                    FilterFlowStats[i].Write(Writer);
                }


                // Only ToxicSampler records carry the standard-flow list; for other models it is
                // neither written nor expected by the reader.
                switch (UnitModel) {
                    case UnitModelType.ToxicSampler:
                        Writer.Write(FilterFlowStdStats.Count);
                        for (int i = 0; i < FilterFlowStdStats.Count; ++i) {
                            FilterFlowStdStats[i].Write(Writer);
                        }
                        break;
                }

                Warnings.Write(Writer);
            }

            /// <summary>
            /// Mirrors ExecBinaryWrite. Nested Read calls return null instead of throwing when
            /// their part fails, so this method keeps reading the following fields after such a
            /// part.
            /// </summary>
            protected override void ExecBinaryRead(BinaryReader Reader, DataSwapType SwapData) {

                tModel = ModelType.Read(Reader, SwapData, UnitModel);

                int i;

                // Swapping works on the raw Int32, so the enum is cast to int, swapped and cast
                // back.
                Status = (EVENT_STATUS)Reader.ReadInt32();
                if (SwapData == DataSwapType.DoSwap) Status = (EVENT_STATUS)SwapBytes.Convert((int)Status);

                // usTemp is reused for all four UInt32 fields that follow.
                UInt32 usTemp = Reader.ReadUInt32();
                if (SwapData == DataSwapType.DoSwap) usTemp = SwapBytes.Convert(usTemp);
                StartTime = UtilityFunc.GetDateTime(usTemp);

                usTemp = Reader.ReadUInt32();
                if (SwapData == DataSwapType.DoSwap) usTemp = SwapBytes.Convert(usTemp);
                EndTime = UtilityFunc.GetDateTime(usTemp);

                usTemp = Reader.ReadUInt32();
                if (SwapData == DataSwapType.DoSwap) usTemp = SwapBytes.Convert(usTemp);
                LastUpdateTime = UtilityFunc.GetDateTime(usTemp);

                usTemp = Reader.ReadUInt32();
                if (SwapData == DataSwapType.DoSwap) usTemp = SwapBytes.Convert(usTemp);
                // The stored value is whole seconds; for example 90 becomes 90 × 10,000,000 ticks,
                // which is 1 min 30 s.
                ElapsedTime = new TimeSpan(TimeSpan.TicksPerSecond * usTemp);

                NumSamples = Reader.ReadInt32();
                if (SwapData == DataSwapType.DoSwap) NumSamples = SwapBytes.Convert(NumSamples);

                AT = DataLog_Statistic.Read(Reader, SwapData, UnitModel);
                BP = DataLog_Statistic.Read(Reader, SwapData, UnitModel);
                BoardTemp = DataLog_Statistic.Read(Reader, SwapData, UnitModel);

                // Each list is replaced by a new instance on every read, so references to the
                // previous lists keep their old contents.
                FilterTempStats = new List<DataLog_FilterStatistic>();

                // The count comes straight from the stream; zero or a negative count leaves the
                // list empty and reads no records.
                int NumFilters = Reader.ReadInt32();
                if (SwapData == DataSwapType.DoSwap) NumFilters = SwapBytes.Convert(NumFilters);

                for (i = 0; i < NumFilters; ++i) {
                    DataLog_FilterStatistic Items = DataLog_FilterStatistic.Read(Reader, SwapData, UnitModel);
                    FilterTempStats.Add(Items);
                }

                FilterFlowStats = new List<DataLog_FlowStatistic>();

                int nNumFlow = Reader.ReadInt32();
                if (SwapData == DataSwapType.DoSwap) nNumFlow = SwapBytes.Convert(nNumFlow);

                for (i = 0; i < nNumFlow; ++i) {
                    DataLog_FlowStatistic Items = DataLog_FlowStatistic.Read(Reader, SwapData, UnitModel);
                    FilterFlowStats.Add(Items);
                }

                // Created for every model so the property is a list after any completed read, but
                // only ToxicSampler data fills it.
                FilterFlowStdStats = new List<DataLog_FlowStatistic>();

                switch (UnitModel) {
                    case UnitModelType.ToxicSampler:
                        int nNumFlowStd = Reader.ReadInt32();
                        if (SwapData == DataSwapType.DoSwap) nNumFlowStd = SwapBytes.Convert(nNumFlowStd);

                        for (i = 0; i < nNumFlowStd; ++i) {
                            DataLog_FlowStatistic Items = DataLog_FlowStatistic.Read(Reader, SwapData, UnitModel);
                            FilterFlowStdStats.Add(Items);
                        }
                        break;
                }

                // Warnings come last in the event record.
                Warnings = DataLog_Warnings.Read(Reader, SwapData, UnitModel);
            }

            /// <summary>
            /// Same pattern as ModelType.Read: a filled event, or null when any step throws.
            /// </summary>
            public static Sass2Base_0000DataStructure.EventType Read(
                                                                 BinaryReader Reader, DataSwapType SwapData, UnitModelType UnitModel) {
                EventType Items = new EventType(UnitModel);

                try {
                    Items.BinaryRead(Reader, SwapData);
                } catch {
                    Items = null;
                }

                return Items;
            }
        }

        /// <summary>
        /// Statistics for one measured channel: current values, mean, standard deviation, CV,
        /// extremes with their times, and the sums SumX and SumXX. The flow and filter subclasses
        /// append one more UInt32 time after these fields.
        /// </summary>
        public class DataLog_Statistic : Sass2Data0000 {
            /// <summary>
            /// MinValue starts at double.MaxValue and MaxValue at double.MinValue; ExecBinaryRead
            /// maps a stored value still equal to its start value to 0, so a channel whose minimum
            /// was never lowered reads back with MinValue 0.
            /// </summary>
            public double            MinValue    { get; set; } =  double.MaxValue;
            public double            MaxValue    { get; set; } = double.MinValue;

            public DataLog_Statistic(UnitModelType UnitModel) : base(UnitModel) {
            }

            #region properties
            /// <summary>
            /// Virtual so the subclasses change the prefix; ItemNum 3 with Name T1 gives "Item [3]
            /// T1".
            /// </summary>
            public virtual string Label {
                get { return "Item [" + ItemNum + "] " + Name; }
            }

            public int      ItemNum      { get; set; }
            public string   Name         { get; set; }        // new string of [12]
            public double   EngValue     { get; set; }
            public double   IEngValue    { get; set; }
            public double   Mean         { get; set; }
            public double   StDev        { get; set; }
            public double   CV           { get; set; }
            public DateTime MinTime      { get; set; }
            public DateTime MaxTime      { get; set; }
            public double   SumX         { get; set; }
            public double   SumXX        { get; set; }
            /// <summary>
            /// Initial Value
            /// </summary>
            public double   InitialValue { get; set; }
            /// <summary>
            /// Last Value
            /// </summary>
            public double   FinalValue   { get; set; }
            #endregion properties

            /// <summary>
            /// After the Int32 ItemNum and the fixed-width Name, every field is an 8-byte double
            /// except the two UInt32 times. ToxicSampler adds InitialValue and FinalValue at the
            /// end.
            /// </summary>
            protected override void ExecBinaryWrite(BinaryWriter Writer) {
                Writer.Write(ItemNum);
                Writer.Write(Name.ToBinary(ConstantSet.N_FILTER_ID));
                Writer.Write((double)EngValue);
                Writer.Write((double)IEngValue);
                Writer.Write((double)Mean);
                Writer.Write((double)StDev);
                Writer.Write((double)CV);
                Writer.Write((double)MinValue);
                Writer.Write((double)MaxValue);
                Writer.Write((UInt32)UtilityFunc.GetEpoch(MinTime));
                Writer.Write((UInt32)UtilityFunc.GetEpoch(MaxTime));
                Writer.Write((double)SumX);
                Writer.Write((double)SumXX);

                // Other models end the record after SumXX, so writer and reader must be given the
                // same UnitModel or every later field is off by 16 bytes.
                switch (UnitModel) {
                    case UnitModelType.ToxicSampler:
                        Writer.Write((double)InitialValue);
                        Writer.Write((double)FinalValue);
                        break;
                }
            }

            protected override void ExecBinaryRead(BinaryReader Reader, DataSwapType SwapData) {

                ItemNum = Reader.ReadInt32();
                if (SwapData == DataSwapType.DoSwap) ItemNum = SwapBytes.Convert(ItemNum);

                Name = UtilityFunc.BinaryReadChars(Reader, ConstantSet.N_FILTER_ID);

                EngValue = Reader.ReadDouble();
                if (SwapData == DataSwapType.DoSwap) EngValue = SwapBytes.Convert(EngValue);

                IEngValue = Reader.ReadDouble();
                if (SwapData == DataSwapType.DoSwap) IEngValue = SwapBytes.Convert(IEngValue);

                Mean = Reader.ReadDouble();
                if (SwapData == DataSwapType.DoSwap) Mean = SwapBytes.Convert(Mean);

                StDev = Reader.ReadDouble();
                if (SwapData == DataSwapType.DoSwap) StDev = SwapBytes.Convert(StDev);

                CV = Reader.ReadDouble();
                if (SwapData == DataSwapType.DoSwap) CV = SwapBytes.Convert(CV);

                MinValue = Reader.ReadDouble();
                if (SwapData == DataSwapType.DoSwap) MinValue = SwapBytes.Convert(MinValue);
                // The comparison is exact, so only the untouched start value maps to 0; any other
                // stored value, however large, is kept.
                if (MinValue == double.MaxValue) MinValue = 0;

                MaxValue = Reader.ReadDouble();
                if (SwapData == DataSwapType.DoSwap) MaxValue = SwapBytes.Convert(MaxValue);
                // Same rule for the maximum: only an exact double.MinValue becomes 0.
                if (MaxValue == double.MinValue) MaxValue = 0;

                UInt32 usTemp = Reader.ReadUInt32();
                if (SwapData == DataSwapType.DoSwap) usTemp = SwapBytes.Convert(usTemp);
                MinTime = UtilityFunc.GetDateTime(usTemp);

                usTemp = Reader.ReadUInt32();
                if (SwapData == DataSwapType.DoSwap) usTemp = SwapBytes.Convert(usTemp);
                MaxTime = UtilityFunc.GetDateTime(usTemp);

                SumX = Reader.ReadDouble();
                if (SwapData == DataSwapType.DoSwap) SumX = SwapBytes.Convert(SumX);

                SumXX = Reader.ReadDouble();
                if (SwapData == DataSwapType.DoSwap) SumXX = SwapBytes.Convert(SumXX);

                // Must match the switch in ExecBinaryWrite; for models other than ToxicSampler,
                // InitialValue and FinalValue stay at 0.
                switch (UnitModel) {
                    case UnitModelType.ToxicSampler:
                        InitialValue = Reader.ReadDouble();
                        if (SwapData == DataSwapType.DoSwap) InitialValue = SwapBytes.Convert(InitialValue);

                        FinalValue = Reader.ReadDouble();
                        if (SwapData == DataSwapType.DoSwap) FinalValue = SwapBytes.Convert(FinalValue);
                        break;
                }
            }

            /// <summary>
            /// Same pattern as ModelType.Read: a filled statistic, or null when any step throws.
            /// </summary>
            public static Sass2Base_0000DataStructure.DataLog_Statistic Read(
                                     BinaryReader Reader, DataSwapType SwapData, UnitModelType UnitModel) {
                DataLog_Statistic Items = new DataLog_Statistic(UnitModel);

                try {
                    Items.BinaryRead(Reader, SwapData);
                } catch {
                    Items = null;
                }

                return Items;
            }
        }

        /// <summary>
        /// Flow statistic whose record is the base statistic followed by one UInt32 time,
        /// FlowWarningInterval.
        /// </summary>
        public class DataLog_FlowStatistic : DataLog_Statistic {
            public DataLog_FlowStatistic(UnitModelType UnitModel) : base(UnitModel) {
            }

            // Flow Warning
            public DateTime FlowWarningInterval { get; set; }

            #region properties
            /// <summary>
            /// ItemNum 2 with Name F2 gives "Flow [2] F2".
            /// </summary>
            public override string Label {
                get { return "Flow [" + ItemNum + "] " + Name; }
            }
            #endregion properties

            /// <summary>
            /// The base fields, including any ToxicSampler extras, come first and the extra time
            /// last; the read override follows the same order.
            /// </summary>
            protected override void ExecBinaryWrite(BinaryWriter Writer) {
                base.ExecBinaryWrite(Writer);
                Writer.Write((UInt32)UtilityFunc.GetEpoch(FlowWarningInterval));
            }

            protected override void ExecBinaryRead(BinaryReader Reader, DataSwapType SwapData) {
                base.ExecBinaryRead(Reader, SwapData);
                UInt32 usTemp = Reader.ReadUInt32();
                if (SwapData == DataSwapType.DoSwap) usTemp = SwapBytes.Convert(usTemp);
                FlowWarningInterval = UtilityFunc.GetDateTime(usTemp);
            }

            /// <summary>
            /// Builds a DataLog_FlowStatistic so that the overriding read consumes the trailing
            /// time field; reading these records with DataLog_Statistic.Read would leave that field
            /// in the stream and misalign what follows.
            /// </summary>
            public static Sass2Base_0000DataStructure.DataLog_FlowStatistic Read(
                             BinaryReader Reader, DataSwapType SwapData, UnitModelType UnitModel) {
                DataLog_FlowStatistic Items = new DataLog_FlowStatistic(UnitModel);

                try {
                    Items.BinaryRead(Reader, SwapData);
                } catch {
                    Items = null;
                }

                return Items;
            }
        }

        /// <summary>
        /// Filter statistic whose record is the base statistic followed by one UInt32 time,
        /// FilterWarningInterval.
        /// </summary>
        public class DataLog_FilterStatistic : DataLog_Statistic {
            public DataLog_FilterStatistic(UnitModelType UnitModel) : base(UnitModel) {
            }

            // Filter Warning
            public DateTime FilterWarningInterval { get; set; }

            #region properties
            /// <summary>
            /// ItemNum 1 with Name FLT1 gives "Filter [1] FLT1".
            /// </summary>
            public override string Label {
                get { return "Filter [" + ItemNum + "] " + Name; }
            }
            #endregion properties

            /// <summary>
            /// Base fields first, then the extra time; matches the order in ExecBinaryRead below.
            /// </summary>
            protected override void ExecBinaryWrite(BinaryWriter Writer) {
                base.ExecBinaryWrite(Writer);
                Writer.Write((UInt32)UtilityFunc.GetEpoch(FilterWarningInterval));
            }

            protected override void ExecBinaryRead(BinaryReader Reader, DataSwapType SwapData) {
                base.ExecBinaryRead(Reader, SwapData);
                UInt32 usTemp = Reader.ReadUInt32();
                if (SwapData == DataSwapType.DoSwap) usTemp = SwapBytes.Convert(usTemp);
                FilterWarningInterval = UtilityFunc.GetDateTime(usTemp);
            }

            /// <summary>
            /// Builds the subclass so its trailing time field is read too; returns null when any
            /// step throws.
            /// </summary>
            public static Sass2Base_0000DataStructure.DataLog_FilterStatistic Read(
                             BinaryReader Reader, DataSwapType SwapData, UnitModelType UnitModel) {
                DataLog_FilterStatistic Items = new DataLog_FilterStatistic(UnitModel);

                try {
                    Items.BinaryRead(Reader, SwapData);
                } catch {
                    Items = null;
                }

                return Items;
            }
        }

        // ----

        public class DataLog_Warnings : Sass2Data0000 {
            // Filter Warning
            public List<DataLog_FilterWarning> FilterWarnings { get; set; } = new List<DataLog_FilterWarning>();
            // Flow Warning
            public List<DataLog_FlowWarning> FlowWarnings { get; set; } = new List<DataLog_FlowWarning>();
            // Power Fails
            public List<DateTime> PowerFailures { get; set; } = new List<DateTime>();

            /// <summary>
            /// Warning lists start empty at construction, so a fresh instance writes three zero
            /// counts.
            /// </summary>
            public DataLog_Warnings(UnitModelType UnitModel) : base(UnitModel) {
            }

            public int ElapseWarning { get; set; }

            // Flow Cut
            public int FlowCutCan { get; set; }
            public double FlowCutValue { get; set; }
            public DateTime FlowCutTime { get; set; }

            /// <summary>
            /// Layout: counted filter warnings, then ElapseWarning, FlowCutCan, FlowCutValue and
            /// FlowCutTime, then counted flow warnings, then counted power-failure times. Each
            /// count is an Int32.
            /// </summary>
            protected override void ExecBinaryWrite(BinaryWriter Writer) {
                Writer.Write(FilterWarnings.Count);
                for (int i = 0; i < FilterWarnings.Count; ++i) {
                    FilterWarnings[i].Write(Writer);
                }

                Writer.Write(ElapseWarning);
                Writer.Write(FlowCutCan);
                Writer.Write(FlowCutValue);
                Writer.Write((UInt32)UtilityFunc.GetEpoch(FlowCutTime));

                Writer.Write(FlowWarnings.Count);
                for (int i = 0; i < FlowWarnings.Count; ++i) {
                    FlowWarnings[i].Write(Writer);
                }

                Writer.Write(PowerFailures.Count);
                for (int i = 0; i < PowerFailures.Count; ++i) {
                    // Each power failure is one UInt32 time value with no other data.
                    Writer.Write((UInt32)UtilityFunc.GetEpoch(PowerFailures[i]));
                }
            }

            /// <summary>
            /// Clears each list before filling it, so reading into the same instance again does not
            /// append to its earlier contents.
            /// </summary>
            protected override void ExecBinaryRead(BinaryReader Reader, DataSwapType SwapData) {
                int NumFilters = Reader.ReadInt32();
                if (SwapData == DataSwapType.DoSwap) NumFilters = SwapBytes.Convert(NumFilters);

                FilterWarnings.Clear();
                for (int i = 0; i < NumFilters; ++i) {
                    DataLog_FilterWarning Items = DataLog_FilterWarning.Read(Reader, SwapData, UnitModel);
                    FilterWarnings.Add(Items);
                }

                ElapseWarning = Reader.ReadInt32();
                if (SwapData == DataSwapType.DoSwap) ElapseWarning = SwapBytes.Convert(ElapseWarning);

                FlowCutCan = Reader.ReadInt32();
                if (SwapData == DataSwapType.DoSwap) FlowCutCan = SwapBytes.Convert(FlowCutCan);

                FlowCutValue = Reader.ReadDouble();
                if (SwapData == DataSwapType.DoSwap) FlowCutValue = SwapBytes.Convert(FlowCutValue);

                UInt32 usTemp = Reader.ReadUInt32();
                if (SwapData == DataSwapType.DoSwap) usTemp = SwapBytes.Convert(usTemp);
                FlowCutTime = UtilityFunc.GetDateTime(usTemp);

                int NumFlows = Reader.ReadInt32();
                if (SwapData == DataSwapType.DoSwap) NumFlows = SwapBytes.Convert(NumFlows);

                FlowWarnings.Clear();
                for (int i = 0; i < NumFlows; ++i) {
                    DataLog_FlowWarning Items = DataLog_FlowWarning.Read(Reader, SwapData, UnitModel);
                    FlowWarnings.Add(Items);
                }

                int nNumPowerFailures = Reader.ReadInt32();
                if (SwapData == DataSwapType.DoSwap) nNumPowerFailures = SwapBytes.Convert(nNumPowerFailures);

                PowerFailures.Clear();
                // Reuses usTemp from FlowCutTime for each power-failure time.
                for (int i = 0; i < nNumPowerFailures; ++i) {
                    usTemp = Reader.ReadUInt32();
                    if (SwapData == DataSwapType.DoSwap) usTemp = SwapBytes.Convert(usTemp);

                    PowerFailures.Add(UtilityFunc.GetDateTime(usTemp));
                }
            }

            /// <summary>
            /// Same pattern as ModelType.Read: a filled warnings record, or null when any step
            /// throws.
            /// </summary>
            public static Sass2Base_0000DataStructure.DataLog_Warnings Read(
                            BinaryReader Reader, DataSwapType SwapData, UnitModelType UnitModel) {
                DataLog_Warnings Items = new DataLog_Warnings(UnitModel);

                try {
                    Items.BinaryRead(Reader, SwapData);
                } catch {
                    Items = null;
                }

                return Items;
            }
        }

        /// <summary>
        /// One filter warning record of 20 bytes: Int32 filter number, two UInt32 times and a
        /// double.
        /// </summary>
        public class DataLog_FilterWarning : Sass2Data0000 {
            /// <summary>
            /// DateTime.MinValue until set or read.
            /// </summary>
            public DateTime WarningTime { get; set; } = DateTime.MinValue;
            public DateTime MaxTime { get; set; } = DateTime.MinValue;

            public DataLog_FilterWarning(UnitModelType UnitModel) : base(UnitModel) {
            }

            public int FilterNum { get; set; }
            public double MaxDiff { get; set; }

            #region properties
            /// <summary>
            /// FilterNum 4 gives "Filter [4]".
            /// </summary>
            public string Label {
                get { return "Filter [" + FilterNum + "]"; }
            }
            #endregion properties

            /// <summary>
            /// Order matches ExecBinaryRead: number, warning time, max time, MaxDiff.
            /// </summary>
            protected override void ExecBinaryWrite(BinaryWriter Writer) {
                Writer.Write(FilterNum);
                Writer.Write((UInt32)UtilityFunc.GetEpoch(WarningTime));
                Writer.Write((UInt32)UtilityFunc.GetEpoch(MaxTime));
                Writer.Write((double)MaxDiff);
            }

            protected override void ExecBinaryRead(BinaryReader Reader, DataSwapType SwapData) {

                FilterNum = Reader.ReadInt32();
                if (SwapData == DataSwapType.DoSwap) FilterNum = SwapBytes.Convert(FilterNum);

                UInt32 usTemp = Reader.ReadUInt32();
                if (SwapData == DataSwapType.DoSwap) usTemp = SwapBytes.Convert(usTemp);
                WarningTime = UtilityFunc.GetDateTime(usTemp);

                usTemp = Reader.ReadUInt32();
                if (SwapData == DataSwapType.DoSwap) usTemp = SwapBytes.Convert(usTemp);
                MaxTime = UtilityFunc.GetDateTime(usTemp);

                MaxDiff = Reader.ReadDouble();
                if (SwapData == DataSwapType.DoSwap) MaxDiff = SwapBytes.Convert(MaxDiff);
            }

            /// <summary>
            /// Same pattern as ModelType.Read: a filled warning, or null when any step throws.
            /// </summary>
            public static Sass2Base_0000DataStructure.DataLog_FilterWarning Read(
                            BinaryReader Reader, DataSwapType SwapData, UnitModelType UnitModel) {
                DataLog_FilterWarning Items = new DataLog_FilterWarning(UnitModel);

                try {
                    Items.BinaryRead(Reader, SwapData);
                } catch {
                    Items = null;
                }

                return Items;
            }
        }

        /// <summary>
        /// One flow warning record of 16 bytes: Int32 flow number, UInt32 time and a double value.
        /// </summary>
        public class DataLog_FlowWarning : Sass2Data0000 {
            /// <summary>
            /// DateTime.MinValue until set or read.
            /// </summary>
            public DateTime WarningTime { get; set; } = DateTime.MinValue;

            public DataLog_FlowWarning(UnitModelType UnitModel) : base(UnitModel) {
            }

            public int FlowNum { get; set; }
            public double Value { get; set; }

            #region properties
            /// <summary>
            /// FlowNum 2 gives "Flow [2]".
            /// </summary>
            public string Label {
                get { return "Flow [" + FlowNum + "]"; }
            }
            #endregion properties

            /// <summary>
            /// Order matches ExecBinaryRead: number, time, value.
            /// </summary>
            protected override void ExecBinaryWrite(BinaryWriter Writer) {
                Writer.Write(FlowNum);
                Writer.Write((UInt32)UtilityFunc.GetEpoch(WarningTime));
                Writer.Write(Value);
            }

            protected override void ExecBinaryRead(BinaryReader Reader, DataSwapType SwapData) {

                FlowNum = Reader.ReadInt32();
                if (SwapData == DataSwapType.DoSwap) FlowNum = SwapBytes.Convert(FlowNum);

                UInt32 usTemp = Reader.ReadUInt32();
                if (SwapData == DataSwapType.DoSwap) usTemp = SwapBytes.Convert(usTemp);
                WarningTime = UtilityFunc.GetDateTime(usTemp);

                Value = Reader.ReadDouble();
                if (SwapData == DataSwapType.DoSwap) Value = SwapBytes.Convert(Value);
            }

            /// <summary>
            /// Same pattern as ModelType.Read: a filled warning, or null when any step throws.
            /// </summary>
            public static Sass2Base_0000DataStructure.DataLog_FlowWarning Read(
                            BinaryReader Reader, DataSwapType SwapData, UnitModelType UnitModel) {
                DataLog_FlowWarning Items = new DataLog_FlowWarning(UnitModel);

                try {
                    Items.BinaryRead(Reader, SwapData);
                } catch {
                    Items = null;
                }

                return Items;
            }
        }

        // -----

        public class DatalogType : Sass2Data0000 {
            /// <summary>
            /// One datalog row: a time, AT, BP and board temperature, then one DataLog_FilterData
            /// per filter. The list starts empty, so a new row writes a zero filter count.
            /// </summary>
            public List<DataLog_FilterData> Filters { get; set; } = new List<DataLog_FilterData>();

            public DatalogType(UnitModelType UnitModel) : base(UnitModel) {
            }

            public DateTime Time { get; set; }
            public double AT { get; set; }
            public double BP { get; set; }
            public double BoardTemp { get; set; }

            /// <summary>
            /// Layout: UInt32 time, three doubles, an Int32 filter count, then the filter records,
            /// whose size depends on UnitModel.
            /// </summary>
            protected override void ExecBinaryWrite(BinaryWriter Writer) {
                Writer.Write((UInt32)UtilityFunc.GetEpoch(Time));
                Writer.Write(AT);
                Writer.Write(BP);
                Writer.Write(BoardTemp);
                Writer.Write(Filters.Count);
                for (int i = 0; i < Filters.Count; ++i) {
                    Filters[i].Write(Writer);
                }
            }

            /// <summary>
            /// The Filters list is reused and cleared here, while EventType replaces its lists with
            /// new ones.
            /// </summary>
            protected override void ExecBinaryRead(BinaryReader Reader, DataSwapType SwapData) {

                UInt32 usTemp = Reader.ReadUInt32();
                if (SwapData == DataSwapType.DoSwap) usTemp = SwapBytes.Convert(usTemp);
                Time = UtilityFunc.GetDateTime(usTemp);

                AT = Reader.ReadDouble();
                if (SwapData == DataSwapType.DoSwap) AT = SwapBytes.Convert(AT);

                BP = Reader.ReadDouble();
                if (SwapData == DataSwapType.DoSwap) BP = SwapBytes.Convert(BP);

                BoardTemp = Reader.ReadDouble();
                if (SwapData == DataSwapType.DoSwap) BoardTemp = SwapBytes.Convert(BoardTemp);

                int NumFilters = Reader.ReadInt32();
                if (SwapData == DataSwapType.DoSwap) NumFilters = SwapBytes.Convert(NumFilters);

                Filters.Clear();
                for (int i = 0; i < NumFilters; ++i) {
                    DataLog_FilterData Items = DataLog_FilterData.Read(Reader, SwapData, UnitModel);
                    Filters.Add(Items);
                }
            }

            /// <summary>
            /// Same pattern as ModelType.Read: a filled row, or null when any step throws.
            /// </summary>
            public static Sass2Base_0000DataStructure.DatalogType Read(
                                                                BinaryReader Reader, DataSwapType SwapData, UnitModelType UnitModel) {
                DatalogType Items = new DatalogType(UnitModel);

                try {
                    Items.BinaryRead(Reader, SwapData);
                } catch {
                    Items = null;
                }

                return Items;
            }
        }

        /// <summary>
        /// Values for one filter within a datalog row: 20 bytes for most models (Int32 number, two
        /// doubles) and 28 bytes for ToxicSampler, which adds FlowStdValue.
        /// </summary>
        public class DataLog_FilterData : Sass2Data0000 {
            public DataLog_FilterData(UnitModelType UnitModel) : base(UnitModel) {
            }

            public int FilterNum { get; set; }
            public double FilterTemp { get; set; }
            public double FlowValue { get; set; }
            /// <summary>
            /// Stays 0 for models other than ToxicSampler, since nothing is read into it.
            /// </summary>
            public double FlowStdValue { get; set; }

            #region properties
            public string Label {
                get { return "Filter [" + FilterNum + "]"; }
            }
            #endregion properties

            protected override void ExecBinaryWrite(BinaryWriter Writer) {

                Writer.Write(FilterNum);
                Writer.Write(FilterTemp);
                Writer.Write(FlowValue);

                // The extra double is written only for ToxicSampler; ExecBinaryRead uses the same
                // switch so the next filter record starts in the right place.
                switch (UnitModel) {
                    case UnitModelType.ToxicSampler:
                        Writer.Write(FlowStdValue);
                        break;
                }
            }

            protected override void ExecBinaryRead(BinaryReader Reader, DataSwapType SwapData) {

                FilterNum = Reader.ReadInt32();
                if (SwapData == DataSwapType.DoSwap) FilterNum = SwapBytes.Convert(FilterNum);

                FilterTemp = Reader.ReadDouble();
                if (SwapData == DataSwapType.DoSwap) FilterTemp = SwapBytes.Convert(FilterTemp);

                FlowValue = Reader.ReadDouble();
                if (SwapData == DataSwapType.DoSwap) FlowValue = SwapBytes.Convert(FlowValue);

                switch (UnitModel) {
                    case UnitModelType.ToxicSampler:
                        FlowStdValue = Reader.ReadDouble();
                        if (SwapData == DataSwapType.DoSwap) FlowStdValue = SwapBytes.Convert(FlowStdValue);
                        break;
                }
            }

            /// <summary>
            /// Same pattern as ModelType.Read: a filled filter record, or null when any step
            /// throws.
            /// </summary>
            public static Sass2Base_0000DataStructure.DataLog_FilterData Read(
                                           BinaryReader Reader, DataSwapType SwapData, UnitModelType UnitModel) {
                DataLog_FilterData Items = new DataLog_FilterData(UnitModel);

                try {
                    Items.BinaryRead(Reader, SwapData);
                } catch {
                    Items = null;
                }

                return Items;
            }
        }
    }
}

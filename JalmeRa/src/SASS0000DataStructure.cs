using System;

namespace JalmeRa
{
    /// <summary>
    /// Base for the fixed-layout records an instrument reports. Each nested type writes its fields
    /// in the same order it reads them, so the write and read methods must change together.
    /// </summary>
    public abstract class SASS0000DataStructure : SassUnit0010Print
    {
        /// <summary>
        /// Instances of this class should come out of the reader
        /// in Exec...Read
        /// </summary>

        /// <summary>
        /// Block the explicit public constructor
        /// </summary>
        protected SASS0000DataStructure()
      {
      }

      /// <summary>
      /// Constants used for indexing of fields
      /// </summary>
      public class ConstantSet
      {
        // Constants
        public const int ucFLTR_T1 = 0;
        public const int ucFLTR_T2 = 1;
        public const int ucFLTR_T3 = 2;
        public const int ucFLTR_T4 = 3;
        public const int ucFLTR_T5 = 4;
        public const int ucFLTR_T6 = 5;
        public const int ucFLTR_T7 = 6;
        public const int ucFLTR_T8 = 7;
        public const int ucFLOW_1 = 8;
        public const int ucFLOW_2 = 9;
        public const int ucFLOW_3 = 10;
        public const int ucFLOW_4 = 11;
        public const int ucFLOW_5 = 12;
        public const int ucAMB_T = 13;
        public const int ucAMB_P = 14;
        public const int ucBRD_T = 15;
        public const int ucLCHAN = 16;

        /// <summary>
        /// A second, separate index range for the five flow channels, matching WarnType.ssFlow and
        /// slFlowTimeStamp. ucNFLOW = 5 is the count.
        /// </summary>
        public const int ucWFLOW_1 = 0;
        public const int ucWFLOW_2 = 1;
        public const int ucWFLOW_3 = 2;
        public const int ucWFLOW_4 = 3;
        public const int ucWFLOW_5 = 4;
        public const int ucNFLOW = 5;
      }

      /// <summary>
      /// Part H of doc 13011
      /// </summary>
      public class ModelType : SassData0000
      {
          // Fields
         public short usModel;
         public short usVersion;
         public short ssUnitID;

         public string UnitName
         {
            // Zero-padded to five digits, e.g. 42 gives "00042". A negative ID keeps its sign, so
            // -42 gives "-00042".
            get{ return ssUnitID.ToString("00000"); }
         }
         // Public / Non-static / override
         protected override void ExecBinaryWrite(System.IO.BinaryWriter Writer) 
         {
            Writer.Write(usModel);
            Writer.Write(usVersion);
            Writer.Write(ssUnitID);
         }

         // Public / Non-static / override
         protected override void ExecBinaryRead(System.IO.BinaryReader Reader, DataSwapType SwapData)
         {
            // Any SwapData value other than the two cases reads nothing and leaves the fields
            // unchanged, so the stream does not advance.
            switch(SwapData)
            {
               case DataSwapType.NoSwap:
                  usModel   = Reader.ReadInt16();
                  usVersion = Reader.ReadInt16();
                  ssUnitID  = Reader.ReadInt16();
                  break;

               case DataSwapType.DoSwap:
                  // Each value is read in full first and then byte-swapped. Swapping per field
                  // keeps the field boundaries intact.
                  usModel   = SwapBytes.Convert(Reader.ReadInt16());
                  usVersion = SwapBytes.Convert(Reader.ReadInt16());
                  ssUnitID  = SwapBytes.Convert(Reader.ReadInt16());
                  break;
            }
         }

         // Adapeter
         static public ModelType Read(System.IO.BinaryReader Reader, DataSwapType SwapData)
         {
            // Any exception while reading turns into a null result. The stream may already have
            // moved partway through the record, so callers should not retry from the same
            // position.
            ModelType m = new ModelType();
            try
            {
               m.BinaryRead(Reader, SwapData);
            }
            catch 
            {
               m = null;
            }
            return m;
         }
      }

      //--------------------------------------------------------------------------
      /// <summary>
      /// Part H of doc 13011
      /// Class is not used standalone but is part of other structures
      /// </summary>
      protected class StatType : SassData0000
      {
          /// <summary>
          /// Wire layout is seven 16-bit values followed by four 32-bit values: 7*2 + 4*4 = 30
          /// bytes per channel.
          /// </summary>
          public short ssEngr;
          public short ssIEngr;
          public short ssMean;
          public short ssStdDev;
          public short ssCV;
          public short ssMin;
          public short ssMax;
          public int tMin;
          public int tMax;
          public int flSumX;
          public int flSumXX;


         // Properties
         public DateTime TimeMin
         {
            // tMin and tMax are raw instrument times. UtilityFunc.GetDateTime alone decides how
            // they become a DateTime.
            get{ return UtilityFunc.GetDateTime(tMin); }
         }

         // Properties
         public DateTime TimeMax
         {
            get{ return UtilityFunc.GetDateTime(tMax); }
         }
         // Public / Non-static / override
         protected override void ExecBinaryWrite(System.IO.BinaryWriter Writer) 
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
            Writer.Write(flSumXX);
         }

         // Public / Non-static / override
         protected override void ExecBinaryRead(System.IO.BinaryReader Reader, DataSwapType SwapData)
         {
            switch(SwapData)
            {
                case DataSwapType.NoSwap:
                    {
                        ssEngr = Reader.ReadInt16();
                        ssIEngr = Reader.ReadInt16();
                        ssMean = Reader.ReadInt16();
                        ssStdDev = Reader.ReadInt16();
                        ssCV = Reader.ReadInt16();
                        ssMin = Reader.ReadInt16();
                        ssMax = Reader.ReadInt16();
                        // The 16-bit fields come first and the 32-bit fields after them. Changing
                        // the order of the reads shifts every later field.
                        tMin = Reader.ReadInt32();
                        tMax = Reader.ReadInt32();
                        flSumX = Reader.ReadInt32();
                        flSumXX = Reader.ReadInt32();
                    }
                    break;

				case DataSwapType.DoSwap:
                    {
                        ssEngr = SwapBytes.Convert(Reader.ReadInt16());
                        ssIEngr = SwapBytes.Convert(Reader.ReadInt16());
                        ssMean = SwapBytes.Convert(Reader.ReadInt16());
                        ssStdDev = SwapBytes.Convert(Reader.ReadInt16());
                        ssCV = SwapBytes.Convert(Reader.ReadInt16());
                        ssMin = SwapBytes.Convert(Reader.ReadInt16());
                        ssMax = SwapBytes.Convert(Reader.ReadInt16());
                        // Swap width must match read width: 32-bit values go through the Int32
                        // overload, because a 16-bit swap would corrupt them.
                        tMin = SwapBytes.Convert(Reader.ReadInt32());
                        tMax = SwapBytes.Convert(Reader.ReadInt32());
                        flSumX = SwapBytes.Convert(Reader.ReadInt32());
                        flSumXX = SwapBytes.Convert(Reader.ReadInt32());
                    }
                    break;
            }
         }

         // Adapeter
         static public StatType Read(System.IO.BinaryReader Reader, DataSwapType SwapData)
         {
            // A failure returns null rather than throwing, so an EventType can hold null entries
            // in tStat.
            StatType s = new StatType();
            try 
            {
               s.BinaryRead(Reader, SwapData);
            }
            catch 
            {
               s = null;
            }
            return s;
         }
      }
      //--------------------------------------------------------------------------
      /// <summary>
      /// Part H of doc 13011
      /// </summary>
      protected class ScheduleType : SassData0000
      {
         /// <summary>
         /// A UNIT has two statuses, each represented by a bit:
         /// Output/Local status.
         /// 
         /// Instrument Operational Status (OOOOOORROOOO):
         ///                          O = Output
         ///                          R = Local
         /// The output status are bits 5 and 6 and the local status are bits
         /// 8 and 9.  By masking 0x03 and shifting these status bits it is 
         /// possible to obtain the pattern of bits or binary number listed below.
         /// </summary>
         const short ucEMPTY    = 0x0000;  // stopped  stopped
         /// <summary>
         /// These values are compared directly with usStatus in StatusString. The status must
         /// already be reduced to this 0..5 pattern before the comparison.
         /// </summary>
         const short ucWAITING  = 0x0001;  // waiting  connected
         const short ucSTARTING = 0x0002;  // starting connected
         const short ucSAMPLING = 0x0003;  // sampling connected
         const short ucSTOPPING = 0x0004;  // stopping connected
         const short ucFINISHED = 0x0005;  // finished connected
         /// <summary>
         /// Wire layout is 2 + 4 + 4 + 4 + 2 = 16 bytes: status, start, stop, elapsed, canisters.
         /// </summary>
         public short usStatus;
         public int slStartTime;
         public int slStopTime;
         public int slElapsed;
         public short usCanisters;

         /// <summary>
         /// Human readable version of the status
         /// </summary>
         public string StatusString
         {
            get
            {
               // Only the values listed in the cases get a name. Every other value, ucEMPTY
               // included, falls to the default text.
               switch(usStatus)
               {
                  case ucFINISHED: return "Finished";
                  case ucWAITING : return "Waiting";
                  case ucSTARTING: return "Starting";
                  case ucSAMPLING: return "Sampling";
                  case ucSTOPPING: return "Stopping";
                  default        : return "Bogas";
               }
            }
         }

         // Properties
         public DateTime StartTime
         {
            get{ return UtilityFunc.GetDateTime(slStartTime); }
         }

         // Properties
         public DateTime StopTime
         {
            get{ return UtilityFunc.GetDateTime(slStopTime); }
         }

         // Properties
         public TimeSpan TsElapsed
         {
            // slElapsed is counted in seconds, e.g. 3600 gives a one-hour TimeSpan.
            get{ return TimeSpan.FromSeconds(slElapsed); }
         }

         // Public / Non-static / override
         protected override void ExecBinaryWrite(System.IO.BinaryWriter Writer) 
         {
            Writer.Write(usStatus);
            Writer.Write(slStartTime);
            Writer.Write(slStopTime);
            Writer.Write(slElapsed);
            Writer.Write(usCanisters);
         }

         // Public / Non-static / override
         protected override void ExecBinaryRead(System.IO.BinaryReader Reader, DataSwapType SwapData)
         {
            switch(SwapData)
            {
            case DataSwapType.NoSwap:
                {
                    usStatus = Reader.ReadInt16();
                    slStartTime = Reader.ReadInt32();
                    slStopTime = Reader.ReadInt32();
                    slElapsed = Reader.ReadInt32();
                    usCanisters = Reader.ReadInt16();
                }
                break;

            case DataSwapType.DoSwap:
                {
                    usStatus = SwapBytes.Convert(Reader.ReadInt16());
                    slStartTime = SwapBytes.Convert(Reader.ReadInt32());
                    slStopTime = SwapBytes.Convert(Reader.ReadInt32());
                    slElapsed = SwapBytes.Convert(Reader.ReadInt32());
                    usCanisters = SwapBytes.Convert(Reader.ReadInt16());
                }
                break;
            }
         }

         // Adapeter
         static public ScheduleType Read(System.IO.BinaryReader Reader, DataSwapType SwapData)
         {
            ScheduleType s = new ScheduleType();
            try 
            {
               s.BinaryRead(Reader, SwapData);
            }
            catch 
            {
               s = null;
            }
            return s;
         }
      }
      //--------------------------------------------------------------------------
      /// <summary>
      /// Part H of doc 13011
      /// </summary>
      protected class WarnType : SassData0000
      {
          /// <summary>
          /// The array lengths fix the record size and must not change. There are 8 filter slots, 5
          /// flow slots and 10 event timestamps. The total is 32 + 16 + 32 + 12 + 10 + 20 + 2 + 40
          /// = 164 bytes.
          /// </summary>
          public int[] slFilterWarningTimeStamp = new int[8];
          public short[] ssFilterDiff = new short[8];
          public int[] slFilterTimeStamp = new int[8];
          public int slElapseWarning;        // Elapsed warning time range
          public short ssFlowCutCan;              // Canistrs cutoff
          public short ssFlowCutValue;            // Elapsed Vol cutoff
          public int slFlowCutTimeStamp;        // TS
          public short[] ssFlow = new short[5];             // Flow out of range warning
          public int[] slFlowTimeStamp = new int[5];        // TS.
          public short ssN_power;                 // Reset Power Failure Flag
          public int[] slTimeStamp = new int[10];           // EV_IGN  EV_ULOW EV_BEG
                                                            //         EV_LOW  EV_END
                                                            //         EV_USPEC
                                                            //         EV_POW  EV_WARN
                                                            //         EV_SPEC 

        /// <summary>
        /// Flow shortages are reported as an offset and the flags are one of the time stamps
        /// </summary>
        // Properties
        public DateTime FlowCutTimeStamp
         {
            get{ return UtilityFunc.GetDateTime(slFlowCutTimeStamp); }
         }

         // Public / Non-static / override
         protected override void ExecBinaryWrite(System.IO.BinaryWriter Writer) 
         {
            // Loops run on each array's own Length. If an array is replaced with one of a
            // different length, the bytes written change and the record no longer lines up with
            // the reader.
            short c;
            // Arrays are written whole and one after another (all warning times, then all diffs),
            // not interleaved per filter.
            for(c = 0; c < slFilterWarningTimeStamp.Length; c++)
            {
                Writer.Write(slFilterWarningTimeStamp[c]);
            }
            for(c = 0; c < ssFilterDiff.Length; c++)
            {
               Writer.Write(ssFilterDiff[c]);
            }
            for(c = 0; c < slFilterTimeStamp.Length; c++)
            {
               Writer.Write(slFilterTimeStamp[c]);
            }
            Writer.Write(slElapseWarning);
            Writer.Write(ssFlowCutCan);
            Writer.Write(ssFlowCutValue);
            Writer.Write(slFlowCutTimeStamp);
            for(c = 0; c < ssFlow.Length; c++)
            {
               Writer.Write(ssFlow[c]);
            }
            for(c = 0; c < slFlowTimeStamp.Length; c++)
            {
               Writer.Write(slFlowTimeStamp[c]);
            }
            Writer.Write(ssN_power);
            for(c = 0; c < slTimeStamp.Length; c++)
            {
               Writer.Write(slTimeStamp[c]);
            }
         }

         // Public / Non-static / override
         protected override void ExecBinaryRead(System.IO.BinaryReader Reader, DataSwapType SwapData)
         {
            short c;
            switch(SwapData)
            {
                case DataSwapType.NoSwap:
                    {
                        // Read will move to next data structure
                        for (c = 0; c < slFilterWarningTimeStamp.Length; c++)
                        {
                            slFilterWarningTimeStamp[c] = Reader.ReadInt32();
                        }
                        for (c = 0; c < ssFilterDiff.Length; c++)
                        {
                            ssFilterDiff[c] = Reader.ReadInt16();
                        }
                        for (c = 0; c < slFilterTimeStamp.Length; c++)
                        {
                            slFilterTimeStamp[c] = Reader.ReadInt32();
                        }
                        slElapseWarning = Reader.ReadInt32();
                        ssFlowCutCan = Reader.ReadInt16();
                        ssFlowCutValue = Reader.ReadInt16();
                        slFlowCutTimeStamp = Reader.ReadInt32();
                        for (c = 0; c < ssFlow.Length; c++)
                        {
                            ssFlow[c] = Reader.ReadInt16();
                        }
                        for (c = 0; c < slFlowTimeStamp.Length; c++)
                        {
                            slFlowTimeStamp[c] = Reader.ReadInt32();
                        }
                        ssN_power = Reader.ReadInt16();
                        for (c = 0; c < slTimeStamp.Length; c++)
                        {
                            slTimeStamp[c] = Reader.ReadInt32();
                        }
                    }
                    break;

				case DataSwapType.DoSwap:
                    {
                        // Read will move to next data structure
                        for (c = 0; c < slFilterWarningTimeStamp.Length; c++)
                        {
                            slFilterWarningTimeStamp[c] = SwapBytes.Convert(Reader.ReadInt32());
                        }
                        for (c = 0; c < ssFilterDiff.Length; c++)
                        {
                            ssFilterDiff[c] = SwapBytes.Convert(Reader.ReadInt16());
                        }
                        for (c = 0; c < slFilterTimeStamp.Length; c++)
                        {
                            slFilterTimeStamp[c] = SwapBytes.Convert(Reader.ReadInt32());
                        }
                        slElapseWarning = SwapBytes.Convert(Reader.ReadInt32());
                        ssFlowCutCan = SwapBytes.Convert(Reader.ReadInt16());
                        ssFlowCutValue = SwapBytes.Convert(Reader.ReadInt16());
                        slFlowCutTimeStamp = SwapBytes.Convert(Reader.ReadInt32());
                        for (c = 0; c < ssFlow.Length; c++)
                        {
                            ssFlow[c] = SwapBytes.Convert(Reader.ReadInt16());
                        }
                        for (c = 0; c < slFlowTimeStamp.Length; c++)
                        {
                            slFlowTimeStamp[c] = SwapBytes.Convert(Reader.ReadInt32());
                        }
                        ssN_power = SwapBytes.Convert(Reader.ReadInt16());
                        for (c = 0; c < slTimeStamp.Length; c++)
                        {
                            slTimeStamp[c] = SwapBytes.Convert(Reader.ReadInt32());
                        }
                    }
                    break;
            }
         }

         // Adapeter
         static public WarnType Read(System.IO.BinaryReader Reader, DataSwapType SwapData)
         {
            WarnType w = new WarnType();
            try 
            {
               w.BinaryRead(Reader, SwapData);
            }
            catch 
            {
               w = null;
            }
            return w;
         }
      }

      //--------------------------------------------------------------------------
      /// <summary>
      /// Part F,H of doc 13011
      /// May be used also for LOGs but with smaller arrays for tStat
      /// This structure defines a complete EV block
      /// EV_IGN    Event: Ignite, Start of the program, to create this EVT
      /// EV_BEG    Event: Sample records, MAIN structure is not NULL but tSchedule.
      ///           Start of this data structure (EVT).
      /// EV_ULOW   Event: Unit is low battery and reports MAIN even if usStatus =
      /// EV_LOW    Event: Battery low EVT
      /// EV_SPEC   Event: Power off and non Serial communication exists
      /// EV_END    Event: Serial Communication disconnects, MAIN is written then 
      ///           EVT is written
      /// EV_POW    Event: Power Failure (Outage) record
      /// EEV_WARN  Event: Non power failure records 
      /// EEV_EMPTY Event: Initial state of this EVT
      /// 
      /// EVT is written in the following cases:
      /// EV_END,   EV_ULOW,   EV_LOW,   EV_SPEC
      /// </summary>
      protected class EventType : SassData0000
      {
         /// <summary>
         /// Total layout is 4 + 16 (schedule) + 4 + 16*30 (stats) + 164 (warn) + 4 + 4 + 1 + 1 =
         /// 678 bytes.
         /// </summary>
         public int slTimeStamp;                        // BCD TimeStamp
         public ScheduleType tSchedule;                 // See ScheduleType
         public int ulN;                                // Counts the samples in between Start and Stop
                                                        // N is incremented when intregated file is calculated
         public StatType[] tStat = new StatType[16];    // See StatType
         public WarnType tWarn;                         // See WarnType
         public int slBegin;                            // Address of EV_BEG block within Data Buffer.  This  
         public int slEnd;                              // Address of EV_END block within Data Buffer.  These
                                                        // are intended to allow registering changes in the 
                                                        // Run Parameters.
                                                        // Events can be calculated off the address pointers
         public byte ucNotUsed;                         // Boundary filler not used (type and length for bag file)
         public byte ucChkSum;                          // CheckSum between bNotUsed and bChkSum


         // Properties
         public DateTime TimeStamp
         {
            get{ return UtilityFunc.GetDateTime(slTimeStamp); }
         }

         // Public / Non-static / override
         //-----------------------------------------------------
         protected override void ExecBinaryWrite(System.IO.BinaryWriter Writer) 
         {
            Writer.Write(slTimeStamp);
            // Nested records are written through their own Write, so their layout is defined in
            // one place. Every element must be non-null at this point.
            tSchedule.Write(Writer);
            Writer.Write(ulN);
            short c;
            for(c = 0; c < tStat.Length; c++)
            {
               tStat[c].Write(Writer);
            }
            tWarn.Write(Writer);
            Writer.Write(slBegin);
            Writer.Write(slEnd);
            Writer.Write(ucNotUsed);
            Writer.Write(ucChkSum);
         }

         // Public / Non-static / override
         protected override void ExecBinaryRead(System.IO.BinaryReader Reader, DataSwapType SwapData)
         {
            short c;
            switch(SwapData)
            {
                case DataSwapType.NoSwap:
                    {
                        slTimeStamp = Reader.ReadInt32();
                        // The nested read reuses the same reader and swap mode, so the stream
                        // stays in order. A failure inside it yields null here and the outer read
                        // carries on with the next field.
                        tSchedule = ScheduleType.Read(Reader, SwapData);
                        ulN = Reader.ReadInt32();
                        for (c = 0; c < tStat.Length; c++)
                        {
                            // Each array element is replaced by a new instance from StatType.Read,
                            // and the element can be null if that read failed.
                            tStat[c] = StatType.Read(Reader, SwapData);
                        }
                        tWarn = WarnType.Read(Reader, SwapData);
                        slBegin = Reader.ReadInt32();
                        slEnd = Reader.ReadInt32();
                        // Single bytes have no byte order, so they are read the same way in both
                        // cases.
                        ucNotUsed = Reader.ReadByte();
                        ucChkSum = Reader.ReadByte();
                    }
                    break;

				case DataSwapType.DoSwap:
                    {
                        slTimeStamp = SwapBytes.Convert(Reader.ReadInt32());
                        tSchedule = ScheduleType.Read(Reader, SwapData);
                        ulN = SwapBytes.Convert(Reader.ReadInt32());
                        for (c = 0; c < tStat.Length; c++)
                        {
                            tStat[c] = StatType.Read(Reader, SwapData);
                        }
                        tWarn = WarnType.Read(Reader, SwapData);
                        slBegin = SwapBytes.Convert(Reader.ReadInt32());
                        slEnd = SwapBytes.Convert(Reader.ReadInt32());
                        // Same as the non-swapped case: these two single bytes are not swapped.
                        ucNotUsed = Reader.ReadByte();
                        ucChkSum = Reader.ReadByte();
                    }
                    break;
            }
         }

         // Adapeter
         static public EventType Read(System.IO.BinaryReader Reader, DataSwapType SwapData)
         {
            // Returns null on any failure, including one from a nested read that had thrown rather
            // than returned null.
            EventType e = new EventType();
            try 
            {
               e.BinaryRead(Reader, SwapData);
            }
            catch 
            {
               e = null;
            }
            return e;
         }
      }
      //--------------------------------------------------------------------------
      /// <summary>
      /// Part H of doc 13011
      /// LOG structure starts after tEvent and warns after sync 
      /// that is the same as the other reads
      /// </summary>
      protected class DatalogType : SassData0000
      {
         public int slTimeStamp;                     // BCD TimeStamp
         /// <summary>
         /// The 16 means follow ConstantSet channel indexes 0..15. The layout is 4 + 16*2 + 1 + 1 =
         /// 38 bytes.
         /// </summary>
         public short[] ssMean = new short[16];      // Persisted ssMean for LOG
         public byte ucNotUsed;                      // Not used boundary filler (type and length for bag file)
         public byte ucChkSum;                       // CheckSum between bNotUsed and bChkSum
         //                                             Checksum for calibration logs are 
         //                                             done on a portion of the data structure

         // Properties
         public DateTime TimeStamp
         {
            get{ return UtilityFunc.GetDateTime(slTimeStamp); }
         }

         // Public / Non-static / override
         //-----------------------------------------------------
         protected override void ExecBinaryWrite(System.IO.BinaryWriter Writer) 
         {
            Writer.Write(slTimeStamp);
            short c;
            for(c = 0; c < ssMean.Length; c++)
            {
               Writer.Write(ssMean[c]);
            }
            Writer.Write(ucNotUsed);
            Writer.Write(ucChkSum);
         }

         // Public / Non-static / override
         protected override void ExecBinaryRead(System.IO.BinaryReader Reader, DataSwapType SwapData)
         {
            short c;
            switch(SwapData)
            {
                case DataSwapType.NoSwap:
                    {
                        slTimeStamp = Reader.ReadInt32();
                        // Mean values are read as sixteen 16-bit values in channel order, directly
                        // after the timestamp.
                        for (c = 0; c < ssMean.Length; c++)
                        {
                            ssMean[c] = Reader.ReadInt16();
                        }
                        ucNotUsed = Reader.ReadByte();
                        ucChkSum = Reader.ReadByte();
                    }
                    break;

				case DataSwapType.DoSwap:
                    {
                        slTimeStamp = SwapBytes.Convert(Reader.ReadInt32());
                        for (c = 0; c < ssMean.Length; c++)
                        {
                            ssMean[c] = SwapBytes.Convert(Reader.ReadInt16());
                        }
                        // The filler and checksum are single bytes, so the swap mode does not
                        // affect them.
                        ucNotUsed = Reader.ReadByte();
                        ucChkSum = Reader.ReadByte();
                    }
                    break;
            }
         }

         // Adapeter
         static public DatalogType Read(System.IO.BinaryReader Reader, DataSwapType SwapData)
         {
            // As with the other adapters, a read failure gives null and leaves the stream position
            // partway through the record.
            DatalogType d = new DatalogType();
            try 
            {
               d.BinaryRead(Reader, SwapData);
            }
            catch 
            {
               d = null;
            }
            return d;
         }
      }
      //-------------------------------------------------------------
   }
}

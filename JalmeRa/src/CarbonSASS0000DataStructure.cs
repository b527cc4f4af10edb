/*
 * Defines fixed-layout binary record classes: a model header, a statistics block, a schedule, a
 * warning block, an event record that nests the others, and a datalog record. Each class writes
 * its fields with BinaryWriter in one set order and reads them back in that same order. When the
 * caller passes DoSwap, each multi-byte value read is passed through SwapBytes.Convert. Static
 * Read factories wrap the inherited BinaryRead and return null on any exception. EventType reuses
 * the ScheduleType, StatType and WarnType factories for its nested parts, and each StaticRecSize
 * adds up a record's field sizes.
 */
using System;
using System.IO;
using System.Text;
using System.Windows.Forms;
using System.Xml.Serialization;

namespace JalmeRa
{
  /// <summary>
  /// Abstract holder for the nested constant and record types; the shown code gives it no members
  /// outside them.
  /// </summary>
  public abstract class CarbonSASS0000DataStructure : SassUnit0010Print
  {
    /// <summary>
    /// Named integer indices, kept as public constants so callers can use them as array positions
    /// and in switch cases.
    /// </summary>
    public class ConstantSet
    {
      /// <summary>
      /// ucFLTR_T1 through ucBRD_T are consecutive indices 0 to 15. ucLCHAN, at 16, equals their
      /// count and the length of EventType.tStat and DatalogType.ssMean.
      /// </summary>
      public const int ucFLTR_T1=0;
      public const int ucFLTR_T2=1;
      public const int ucFLTR_T3=2;
      public const int ucFLTR_T4=3;
      public const int ucFLTR_T5=4;
      public const int ucFLTR_T6=5;
      public const int ucFLTR_T7=6;
      public const int ucFLTR_T8=7;
      public const int ucFLOW_1=8;
      public const int ucFLOW_2=9;
      public const int ucFLOW_3=10;
      public const int ucFLOW_4=11;
      public const int ucFLOW_5=12;
      public const int ucAMB_T=13;
      public const int ucAMB_P=14;
      public const int ucBRD_T=15;
      public const int ucLCHAN=16;

      /// <summary>
      /// ucWFLOW_1 through ucWFLOW_5 are indices 0 to 4. ucNFLOW, at 5, equals their count and the
      /// length of WarnType.ssFlow and WarnType.slFlowTimeStamp.
      /// </summary>
      public const int ucWFLOW_1=0;
      public const int ucWFLOW_2=1;
      public const int ucWFLOW_3=2;
      public const int ucWFLOW_4=3;
      public const int ucWFLOW_5=4;
      public const int ucNFLOW=5;
    }

    #region Protected Data Structures
    /// <summary>
    /// Three Int16 fields, which BinaryWriter emits as 6 bytes in the order usModel, usVersion,
    /// ssUnitID.
    /// </summary>
    public class ModelType : SassData0000
    {
      /// <summary>
      /// Must equal the bytes written by ExecBinaryWrite. A new field has to be added here, in the
      /// writer and in both branches of the reader.
      /// </summary>
      public readonly static int StaticRecSize=SizeOfInt16+SizeOfInt16+SizeOfInt16;
      public Int16 usModel;
      public Int16 usVersion;
      public Int16 ssUnitID;

      public string UnitName
      {
        // Zero-pads to at least five digits: 42 gives "00042", 123456 gives "123456", and -42
        // gives "-00042".
        get {return ssUnitID.ToString("00000");}
      }

      /// <summary>
      /// BinaryWriter always writes little-endian and has no swap option, so byte order only
      /// matters when reading. The call order here defines the record layout.
      /// </summary>
      protected override void ExecBinaryWrite(BinaryWriter Writer)
      {
        Writer.Write(usModel);
        Writer.Write(usVersion);
        Writer.Write(ssUnitID);

        return;
      }

      protected override void ExecBinaryRead(BinaryReader Reader, DataSwapType SwapData)
      {
        // DoSwap passes each value through SwapBytes.Convert, and NoSwap keeps it as read. Any
        // other value reads nothing, so the fields keep their defaults and the stream does not
        // advance.
        switch (SwapData)
        {
          case DataSwapType.DoSwap:
            usModel=SwapBytes.Convert(Reader.ReadInt16());
            usVersion=SwapBytes.Convert(Reader.ReadInt16());
            ssUnitID=SwapBytes.Convert(Reader.ReadInt16());
            break;

          case DataSwapType.NoSwap:
            usModel=Reader.ReadInt16();
            usVersion=Reader.ReadInt16();
            ssUnitID=Reader.ReadInt16();
            break;

          default:
            break;
        }

        return;
      }

      /// <summary>
      /// Hides the base static Read with new. Any exception from BinaryRead, such as a truncated
      /// stream, becomes a null result, and the stream is then left partway into the record.
      /// </summary>
      public new static ModelType Read(BinaryReader Reader, DataSwapType SwapData)
      {
        ModelType RetVal=new ModelType();

        try
        {
          RetVal.BinaryRead(Reader, SwapData);
        }
        catch
        {
          RetVal=null;
        }
        return(RetVal);
      }
    }

    protected class StatType : SassData0000
    {
      /// <summary>
      /// Seven Int16, three Int32 and one double. Written out, that is 14 + 12 + 8 = 34 bytes.
      /// </summary>
      public readonly static int StaticRecSize=SizeOfInt16+SizeOfInt16+SizeOfInt16+SizeOfInt16+SizeOfInt16+
                                               SizeOfInt16+SizeOfInt16+
                                               SizeOfInt32+SizeOfInt32+SizeOfInt32+
                                               sizeof(double);

      public Int16 ssEngr;
      public Int16 ssIEngr;
      public Int16 ssMean;
      public Int16 ssStdDev;
      public Int16 ssCV;
      public Int16 ssMin;
      public Int16 ssMax;

      /// <summary>
      /// tMin is converted by UtilityFunc.GetDateTime on every get and is never cached.
      /// </summary>
      public System.DateTime TimeMin
      {
        get {return(UtilityFunc.GetDateTime(tMin));}
      }

      public System.DateTime TimeMax
      {
        get {return(UtilityFunc.GetDateTime(tMax));}
      }

      public Int32 tMin;
      public Int32 tMax;
      public Int32 flSumX;
      public double flSumXX;

      /// <summary>
      /// The write order is set here, not by the order of the declarations above. The properties
      /// between the fields add nothing to the record.
      /// </summary>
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
        Writer.Write(flSumXX);

        return;
      }

      /// <summary>
      /// Must mirror ExecBinaryWrite field for field. Under DoSwap the Int32 and double values go
      /// through SwapBytes.Convert as well.
      /// </summary>
      protected override void ExecBinaryRead(BinaryReader Reader, DataSwapType SwapData)
      {
        switch (SwapData)
        {
          case DataSwapType.DoSwap:
            ssEngr=SwapBytes.Convert(Reader.ReadInt16());
            ssIEngr=SwapBytes.Convert(Reader.ReadInt16());
            ssMean=SwapBytes.Convert(Reader.ReadInt16());
            ssStdDev=SwapBytes.Convert(Reader.ReadInt16());
            ssCV=SwapBytes.Convert(Reader.ReadInt16());
            ssMin=SwapBytes.Convert(Reader.ReadInt16());
            ssMax=SwapBytes.Convert(Reader.ReadInt16());
            tMin=SwapBytes.Convert(Reader.ReadInt32());
            tMax=SwapBytes.Convert(Reader.ReadInt32());
            flSumX=SwapBytes.Convert(Reader.ReadInt32());
            flSumXX=SwapBytes.Convert(Reader.ReadDouble());
            break;

          case DataSwapType.NoSwap:
            ssEngr=Reader.ReadInt16();
            ssIEngr=Reader.ReadInt16();
            ssMean=Reader.ReadInt16();
            ssStdDev=Reader.ReadInt16();
            ssCV=Reader.ReadInt16();
            ssMin=Reader.ReadInt16();
            ssMax=Reader.ReadInt16();
            tMin=Reader.ReadInt32();
            tMax=Reader.ReadInt32();
            flSumX=Reader.ReadInt32();
            flSumXX=Reader.ReadDouble();
            break;

          default:
            break;
        }

        return;
      }

      /// <summary>
      /// On failure this returns null, and EventType stores that null straight into its tStat slot.
      /// </summary>
      public new static StatType Read(BinaryReader Reader, DataSwapType SwapData)
      {
        StatType RetVal=new StatType();

        try
        {
          RetVal.BinaryRead(Reader, SwapData);
        }
        catch
        {
          RetVal=null;
        }
        return(RetVal);
      }
    }

    /// <summary>
    /// One Int16, three Int32 and one Int16. That is 2 + 12 + 2 = 16 bytes when written.
    /// </summary>
    protected class ScheduleType : SassData0000
    {
      public readonly static int StaticRecSize=SizeOfInt16+SizeOfInt32+SizeOfInt32+SizeOfInt32+SizeOfInt16;

      /// <summary>
      /// Status codes for usStatus. They are private, so only StatusString reads them.
      /// </summary>
      const Int16 ucEMPTY=0;
      const Int16 ucWAITING=1;
      const Int16 ucSTARTING=2;
      const Int16 ucSAMPLING=3;
      const Int16 ucSTOPPING=4;
      const Int16 ucFINISHED=5;
      const Int16 ucFLOW_FAIL=6;

      public Int16 usStatus;

      public string StatusString
      {
        get
        {
          // ucEMPTY has no case of its own, so a status of 0 falls to the default text, as does
          // any value outside 1 to 6. For example, 3 gives "Sampling" and 9 gives "Bogas".
          switch(usStatus)
          {
            case ucFLOW_FAIL:
              return("Flow Fail");

            case ucFINISHED:
              return("Finished");

            case ucWAITING: 
              return("Waiting");

            case ucSTARTING: 
              return("Starting");

            case ucSAMPLING: 
              return("Sampling");

            case ucSTOPPING: 
              return("Stopping");

            default:
              return("Bogas");
          }
        }
      }

      public Int32 slStartTime;
      
      public System.DateTime StartTime
      {
        get {return(UtilityFunc.GetDateTime(slStartTime));}
      }
      
      public Int32 slStopTime;

      public System.DateTime StopTime
      {
        get {return(UtilityFunc.GetDateTime(slStopTime));}
      }

      public Int32 slElapsed;

      /// <summary>
      /// slElapsed is treated as whole seconds. For example, 3725 gives 01:02:05.
      /// </summary>
      public TimeSpan TsElapsed
      {
        get{return(TimeSpan.FromSeconds(slElapsed));}
      }

      public Int16 usCanisters;

      /// <summary>
      /// Layout: usStatus, slStartTime, slStopTime, slElapsed, usCanisters.
      /// </summary>
      protected override void ExecBinaryWrite(BinaryWriter Writer)
      {
        Writer.Write(usStatus);
        Writer.Write(slStartTime);
        Writer.Write(slStopTime);
        Writer.Write(slElapsed);
        Writer.Write(usCanisters);

        return;
      }

      protected override void ExecBinaryRead(BinaryReader Reader, DataSwapType SwapData)
      {
        switch (SwapData)
        {
          case DataSwapType.DoSwap:
            usStatus=SwapBytes.Convert(Reader.ReadInt16());
            slStartTime=SwapBytes.Convert(Reader.ReadInt32());
            slStopTime=SwapBytes.Convert(Reader.ReadInt32());
            slElapsed=SwapBytes.Convert(Reader.ReadInt32());
            usCanisters=SwapBytes.Convert(Reader.ReadInt16());
            break;

          case DataSwapType.NoSwap:
            usStatus=Reader.ReadInt16();
            slStartTime=Reader.ReadInt32();
            slStopTime=Reader.ReadInt32();
            slElapsed=Reader.ReadInt32();
            usCanisters=Reader.ReadInt16();
            break;

          default:
            break;
        }

        return;
      }

      public new static ScheduleType Read(BinaryReader Reader, DataSwapType SwapData)
      {
        ScheduleType RetVal=new ScheduleType();

        try
        {
          RetVal.BinaryRead(Reader, SwapData);
        }
        catch
        {
          RetVal=null;
        }
        return(RetVal);
      }
    }

    /// <summary>
    /// Sums 80 bytes for the three 8-entry arrays, 4 for slElapseWarning, 4 for the two Int16, 4
    /// for slFlowCutTimeStamp, 30 for the 5-entry arrays, 2 for ssN_power and 40 for slTimeStamp.
    /// The total is 164 bytes, which matches the array sizes below.
    /// </summary>
    protected class WarnType : SassData0000
    {
      public readonly static int StaticRecSize=(8*SizeOfInt32)+(8*SizeOfInt16)+(8*SizeOfInt32)+
                                                SizeOfInt32+
                                                SizeOfInt16+SizeOfInt16+
                                                SizeOfInt32+
                                                (5*SizeOfInt16)+(5*SizeOfInt32)+SizeOfInt16+
                                                (10*SizeOfInt32);

      /// <summary>
      /// The array lengths set here fix the record size, because every loop below runs to the
      /// array's Length.
      /// </summary>
      public Int32[] slFilterWarningTimeStamp=new Int32[8];
      public Int16[] ssFilterDiff=new Int16[8];
      public Int32[] slFilterTimeStamp=new Int32[8];
      public Int32 slElapseWarning;

      public Int16 ssFlowCutCan;
      public Int16 ssFlowCutValue;
      public Int32 slFlowCutTimeStamp;

      public System.DateTime FlowCutTimeStamp
      {
        get {return(UtilityFunc.GetDateTime(slFlowCutTimeStamp));}
      }

      public Int16[] ssFlow=new Int16[5];
      public Int32[] slFlowTimeStamp=new Int32[5];
      public Int16 ssN_power;
      public Int32[] slTimeStamp=new Int32[10];

      /// <summary>
      /// Each loop writes as many values as its array holds. Replacing a public array with one of
      /// another length changes the bytes written, and StaticRecSize would then no longer match.
      /// </summary>
      protected override void ExecBinaryWrite(BinaryWriter Writer)
      {
        for (int k=0; k<slFilterWarningTimeStamp.Length; k++) 
        {
          Writer.Write(slFilterWarningTimeStamp[k]);
        }
        for (int k=0; k<ssFilterDiff.Length; k++) 
        {
          Writer.Write(ssFilterDiff[k]);
        }
        for (int k=0; k<slFilterTimeStamp.Length; k++) 
        {
          Writer.Write(slFilterTimeStamp[k]);
        }

        Writer.Write(slElapseWarning);
        Writer.Write(ssFlowCutCan);
        Writer.Write(ssFlowCutValue);
        Writer.Write(slFlowCutTimeStamp);

        for (int k=0; k<ssFlow.Length; k++) 
        {
          Writer.Write(ssFlow[k]);
        }
        for (int k=0; k<slFlowTimeStamp.Length; k++) 
        {
          Writer.Write(slFlowTimeStamp[k]);
        }

        Writer.Write(ssN_power);
        for (int k=0; k<slTimeStamp.Length; k++) 
        {
          Writer.Write(slTimeStamp[k]);
        }

        return;
      }

      /// <summary>
      /// The existing arrays are filled in place, so the count of values read per group is the
      /// current array Length. The groups follow the same order as ExecBinaryWrite.
      /// </summary>
      protected override void ExecBinaryRead(BinaryReader Reader, DataSwapType SwapData)
      {
        switch (SwapData)
        {
          case DataSwapType.DoSwap:
            for (int k=0; k<slFilterWarningTimeStamp.Length; k++) 
            {
              slFilterWarningTimeStamp[k]=SwapBytes.Convert(Reader.ReadInt32());
            }
            for (int k=0; k<ssFilterDiff.Length; k++) 
            {
              ssFilterDiff[k]=SwapBytes.Convert(Reader.ReadInt16());
            }
            for (int k=0; k<slFilterTimeStamp.Length; k++) 
            {
              slFilterTimeStamp[k]=SwapBytes.Convert(Reader.ReadInt32());
            }

            slElapseWarning=SwapBytes.Convert(Reader.ReadInt32());
            ssFlowCutCan=SwapBytes.Convert(Reader.ReadInt16());
            ssFlowCutValue=SwapBytes.Convert(Reader.ReadInt16());
            slFlowCutTimeStamp=SwapBytes.Convert(Reader.ReadInt32());

            for (int k=0; k<ssFlow.Length; k++) 
            {
              ssFlow[k]=SwapBytes.Convert(Reader.ReadInt16());
            }
            for (int k=0; k<slFlowTimeStamp.Length; k++) 
            {
              slFlowTimeStamp[k]=SwapBytes.Convert(Reader.ReadInt32());
            }

            ssN_power=SwapBytes.Convert(Reader.ReadInt16());
            for (int k=0; k<slTimeStamp.Length; k++) 
            {
              slTimeStamp[k]=SwapBytes.Convert(Reader.ReadInt32());
            }
            break;

          case DataSwapType.NoSwap:
            for (int k=0; k<slFilterWarningTimeStamp.Length; k++) 
            {
              slFilterWarningTimeStamp[k]=Reader.ReadInt32();
            }
            for (int k=0; k<ssFilterDiff.Length; k++) 
            {
              ssFilterDiff[k]=Reader.ReadInt16();
            }
            for (int k=0; k<slFilterTimeStamp.Length; k++) 
            {
              slFilterTimeStamp[k]=Reader.ReadInt32();
            }

            slElapseWarning=Reader.ReadInt32();
            ssFlowCutCan=Reader.ReadInt16();
            ssFlowCutValue=Reader.ReadInt16();
            slFlowCutTimeStamp=Reader.ReadInt32();

            for (int k=0; k<ssFlow.Length; k++) 
            {
              ssFlow[k]=Reader.ReadInt16();
            }
            for (int k=0; k<slFlowTimeStamp.Length; k++) 
            {
              slFlowTimeStamp[k]=Reader.ReadInt32();
            }

            ssN_power=Reader.ReadInt16();
            for (int k=0; k<slTimeStamp.Length; k++) 
            {
              slTimeStamp[k]=Reader.ReadInt32();
            }
            break;

          default:
            break;
        }

        return;
      }

      /// <summary>
      /// Returns null if any read throws, for example when fewer than 164 bytes remain.
      /// </summary>
      new public static WarnType Read(BinaryReader Reader, DataSwapType SwapData)
      {
        WarnType RetVal=new WarnType();

        try
        {
          RetVal.BinaryRead(Reader, SwapData);
        }
        catch
        {
          RetVal=null;
        }
        return(RetVal);
      }

    }

    /// <summary>
    /// Composite record that embeds a ScheduleType, 16 StatType blocks and a WarnType between its
    /// own scalar fields.
    /// </summary>
    protected class EventType : SassData0000
    {
      public Int32 slTimeStamp;

      public System.DateTime TimeStamp
      {
        get {return(UtilityFunc.GetDateTime(slTimeStamp));}
      }

      public ScheduleType tSchedule;
      public Int32 ulN;
      /// <summary>
      /// Starts as 16 null slots. Only ExecBinaryRead fills them, and a failed nested read leaves a
      /// null slot.
      /// </summary>
      public StatType[] tStat=new StatType[16];
      public WarnType tWarn;

      public byte ucHeader;
      public byte ucChkSum;

      public Int32 slBegin;
      public Int32 slEnd;

      /// <summary>
      /// The terms are listed in a different order from the stream, but the sum is the same. It
      /// comes to 4 + 16 + 4 + 16×34 + 164 + 4 + 4 + 1 + 1 = 742 bytes.
      /// </summary>
      public readonly static int StaticRecSize=SizeOfInt32+ScheduleType.StaticRecSize+SizeOfUInt32+(StatType.StaticRecSize*16)+
                                               WarnType.StaticRecSize+
                                               SizeOfInt32+SizeOfInt32+SizeOfByte+SizeOfByte;

      /// <summary>
      /// tSchedule, tWarn and every tStat entry must be non-null. A freshly constructed EventType
      /// throws NullReferenceException here until it has been read.
      /// </summary>
      protected override void ExecBinaryWrite(BinaryWriter Writer)
      {
        Writer.Write(slTimeStamp);
        tSchedule.Write(Writer);
        Writer.Write(ulN);
        for (int k=0; k<tStat.Length; k++) 
        {
          tStat[k].Write(Writer);
        }

        tWarn.Write(Writer);

        Writer.Write(slBegin);
        Writer.Write(slEnd);

        Writer.Write(ucHeader);
        Writer.Write(ucChkSum);

        return;
      }

      /// <summary>
      /// Nested factories swallow their own exceptions and return null, so a bad sub-record does
      /// not stop this method. Reading continues from wherever the stream was left.
      /// </summary>
      protected override void ExecBinaryRead(BinaryReader Reader, DataSwapType SwapData)
      {
        switch (SwapData)
        {
          case DataSwapType.DoSwap:
            slTimeStamp=SwapBytes.Convert(Reader.ReadInt32());
            tSchedule=ScheduleType.Read(Reader, SwapData);
            ulN=SwapBytes.Convert(Reader.ReadInt32());
            for (int k=0; k<tStat.Length; k++) 
            {
              tStat[k]=StatType.Read(Reader, SwapData);
            }
            tWarn=WarnType.Read(Reader, SwapData);

            slBegin=SwapBytes.Convert(Reader.ReadInt32());
            slEnd=SwapBytes.Convert(Reader.ReadInt32());

            // Single bytes have no byte order, so both branches read them unchanged.
            ucHeader=Reader.ReadByte();
            ucChkSum=Reader.ReadByte();
            break;

          case DataSwapType.NoSwap:
            slTimeStamp=Reader.ReadInt32();
            tSchedule=ScheduleType.Read(Reader, SwapData);
            ulN=Reader.ReadInt32();
            for (int k=0; k<tStat.Length; k++) 
            {
              tStat[k]=StatType.Read(Reader, SwapData);
            }
            tWarn=WarnType.Read(Reader, SwapData);

            slBegin=Reader.ReadInt32();
            slEnd=Reader.ReadInt32();

            ucHeader=Reader.ReadByte();
            ucChkSum=Reader.ReadByte();
            break;

          default:
            break;
        }

        return;
      }

      /// <summary>
      /// Becomes null only when one of this record's own reads throws. Failures inside nested
      /// records show up as null fields instead.
      /// </summary>
      new public static EventType Read(BinaryReader Reader, DataSwapType SwapData)
      {
        EventType RetVal=new EventType();

        try
        {
          RetVal.BinaryRead(Reader, SwapData);
        }
        catch
        {
          RetVal=null;
        }
        return(RetVal);
      }
    }

    /// <summary>
    /// One Int32, sixteen Int16 and two bytes. That is 4 + 32 + 2 = 38 bytes when written.
    /// </summary>
    protected class DatalogType : SassData0000
    {
      public readonly static int StaticRecSize=SizeOfInt32+(SizeOfInt16*16)+SizeOfByte+SizeOfByte;

      public Int32 slTimeStamp;

      public System.DateTime TimeStamp
      {
        get {return(UtilityFunc.GetDateTime(slTimeStamp));}
      }

      /// <summary>
      /// Sixteen entries, matching ConstantSet.ucLCHAN.
      /// </summary>
      public Int16[] ssMean=new Int16[16];

      /// <summary>
      /// Still read and written, so that ucChkSum stays at the last byte of the fixed layout.
      /// </summary>
      public byte ucNotUsed;
      public byte ucChkSum;

      protected override void ExecBinaryWrite(BinaryWriter Writer)
      {
        Writer.Write(slTimeStamp);
        for (int k=0; k<ssMean.Length; k++) 
        {
          Writer.Write(ssMean[k]);
        }
        Writer.Write(ucNotUsed);
        Writer.Write(ucChkSum);

        return;
      }

      /// <summary>
      /// Mirrors ExecBinaryWrite. The sixteen ssMean values are read in place, and the two trailing
      /// bytes are never swapped.
      /// </summary>
      protected override void ExecBinaryRead(BinaryReader Reader, DataSwapType SwapData)
      {
        switch (SwapData)
        {
          case DataSwapType.DoSwap:
            slTimeStamp=SwapBytes.Convert(Reader.ReadInt32());
            for (int k=0; k<ssMean.Length; k++) 
            {
              ssMean[k]=SwapBytes.Convert(Reader.ReadInt16());
            }
            ucNotUsed=Reader.ReadByte();
            ucChkSum=Reader.ReadByte();
            break;

          case DataSwapType.NoSwap:
            slTimeStamp=Reader.ReadInt32();
            for (int k=0; k<ssMean.Length; k++) 
            {
              ssMean[k]=Reader.ReadInt16();
            }
            ucNotUsed=Reader.ReadByte();
            ucChkSum=Reader.ReadByte();
            break;

          default:
            break;
        }

        return;
      }

      /// <summary>
      /// Returns null if the stream runs out before all 38 bytes are read.
      /// </summary>
      new public static DatalogType Read(BinaryReader Reader, DataSwapType SwapData)
      {
        DatalogType RetVal=new DatalogType();

        try
        {
          RetVal.BinaryRead(Reader, SwapData);
        }
        catch
        {
          RetVal=null;
        }
        return(RetVal);
      }
    }
    #endregion
  }
}

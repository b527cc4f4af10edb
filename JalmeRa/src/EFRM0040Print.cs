/*
 * Builds a printable text report from a binary event file. It reads a model record, an event
 * record and, when datalog printing is on, a run of datalog records, then lays out an event
 * summary and/or a datalog table through the inherited header and print-buffer calls. EvtToTxt and
 * BeginPageEvent both run their base version first and then call BuildPrintBuffer; EvtToTxt also
 * writes the finished buffer to a text file. The parsed records sit in three private fields that
 * are filled and cleared inside one BuildPrintBuffer call, so ProcessDataBuffer only works while
 * that call is running. Read failures are shown through AccessoryLibrary.ShowException instead of
 * being thrown to the caller.
 */
using System;
using System.Drawing;
using System.IO;
using System.Collections.Generic;
using ClassLibraryBase;
using static JalmeRa.EFRM0000DataStructure;
using Newtonsoft.Json;

namespace JalmeRa
{
    /// <summary>
    /// Abstract report layer over EFRM0030BinToGrid; ExecPrintEventSummary, ExecPrintDatalog and
    /// ShowFlowCutOffWarning, which are not declared here, choose which sections are produced.
    /// </summary>
    public abstract class EFRM0040Print : EFRM0030BinToGrid
    {
        /// <summary>
        /// Parsed records shared between BuildPrintBuffer and ProcessDataBuffer; they hold data
        /// only during a BuildPrintBuffer call and are reset in its finally block.
        /// </summary>
        private ModelType tModel;
        private EventType tEvent;
        private List<DatalogType> DatalogList;
        /// <summary>
        /// Order matters: the buffer must be built from the event file before WritePrintBuffer
        /// writes it to FileNameTXT.
        /// </summary>
        public override void EvtToTxt(string FileNameEVT, string FileNameTXT)
        {
            base.EvtToTxt(FileNameEVT, FileNameTXT);
            BuildPrintBuffer(FileNameEVT);
            WritePrintBuffer(FileNameTXT);
        }
        /// <summary>
        /// NodeCtrl.FullPath is used as the event file path, so the node must refer to a readable
        /// event file.
        /// </summary>
        public override void BeginPageEvent(FileNodeControl NodeCtrl)
        {
            base.BeginPageEvent(NodeCtrl);
            BuildPrintBuffer(NodeCtrl.FullPath);
        }
        protected EFRM0040Print() : base()
        {
        }

        /// <summary>
        /// The file is read in a fixed order: model record, then event record (its reader takes
        /// tModel.usVersion), then optional datalog records. Any exception from opening or parsing
        /// is shown rather than rethrown, and the finally block always releases the reader and
        /// clears the shared state.
        /// </summary>
        private void BuildPrintBuffer(string FileNameEVT)
        {
            BinaryReader bp = null;
            try
            {
                bp = new BinaryReader(
                    new FileStream(FileNameEVT, FileMode.Open, FileAccess.Read));
                tModel = ModelType.Read(bp, DataSwapType.NoSwap);
                tEvent = EventType.Read(bp, DataSwapType.NoSwap, tModel.usVersion);
                if (tModel != null && tEvent != null)
                {
                    DatalogList = new List<DatalogType>();
                    if (ExecPrintDatalog)
                    {
                        // Datalog records are read until Read returns null or a record has
                        // slTimeStamp 0; that terminating record is not kept. For example, stamps
                        // 100, 160, 0 give a list of two records.
                        DatalogType DL = DatalogType.Read(bp, DataSwapType.NoSwap);
                        while (DL != null)
                        {
                            if (DL.slTimeStamp == 0)
                            {
                                break;
                            }
                            DatalogList.Add(DL);
                            DL = DatalogType.Read(bp, DataSwapType.NoSwap);
                        }
                    }
                    // Reached only when both header records parsed, so ProcessDataBuffer can
                    // dereference tModel and tEvent without checks.
                    ProcessDataBuffer();
                }
            }
            catch (Exception exp)
            {
                AccessoryLibrary.ShowException(exp);
            }
            finally
            {
                // The list is emptied but not set to null; the next call replaces it with a new
                // list.
                if (DatalogList != null)
                {
                    DatalogList.Clear();
                }
                tModel = null;
                tEvent = null;
                if (bp != null)
                {
                    bp.Close();
                    bp.Dispose();
                }
            }
        }
        /// <summary>
        /// Adds up to two sections to the print buffer: the event summary and the datalog table.
        /// When both are enabled a form feed separates them. It relies on the fields set by
        /// BuildPrintBuffer.
        /// </summary>
        private void ProcessDataBuffer()
        {
            if (ExecPrintEventSummary)
            {
                SetEventPage();
                AddToHeader("Event Summary Report", StringAlignment.Center, PrintFontType.MainTitle);
                AddToHeader("Unit:" + tModel.ssUnitID.ToString(), StringAlignment.Center, PrintFontType.SubTitle);
                AddToPrintBuffer("Event", StringAlignment.Near, PrintFontType.SubTitle);
                AddNewLine();
                AddToPrintBufferLine(" Status:      " + tEvent.tSchedule.StatusString);
                AddToPrintBufferLine(" Start:       " + tEvent.tSchedule.StartTime.ToString(UtilityFunc.ISO_DateTimeFormat));
                AddToPrintBufferLine(" Stop:        " + tEvent.tSchedule.StopTime.ToString(UtilityFunc.ISO_DateTimeFormat));
                AddToPrintBufferLine(" Elapse:      " + UtilityExtensions.ToTimeSpanString(tEvent.tSchedule.TsElapsed));
                AddToPrintBufferLine(" Unit ID:     " + tModel.ssUnitID.ToString());
                AddToPrintBufferLine(" Canister ID: " + tEvent.tSchedule.usCassetteID.ToString());
                AddToPrintBufferLine(" PM Type:     " + tEvent.tSchedule.PMtypeString);
                AddToPrintBufferLine(" Std-T:       " + tEvent.tSchedule.StandardTemperatureString);
                AddNewLine();
                AddToPrintBuffer("Event Average Parameters", StringAlignment.Near, PrintFontType.SubTitle);
                AddNewLine();
                // tStat indices map to fixed quantities in this report: 0 filter temperature, 1
                // flow, 3 ambient temperature, 4 barometric pressure. Pressure is printed as the
                // raw integer, while the others pass through IntToDouble with a scale that matches
                // the decimals shown (10.0 for one decimal, 100.0 for two, 1000.0 for three).
                AddToPrintBufferLine(" Ambient Temperature(C):    " +
                    SassUnit0000.IntToDouble(tEvent.tStat[3].ssMean, 10.0).ToString(UtilityFunc.OneDecimalFormat));
                AddToPrintBufferLine(" Barometric Pressure(mmHg): " + tEvent.tStat[4].ssMean.ToString());
                AddToPrintBufferLine(" Filter Temperature(C):     "+
                    SassUnit0000.IntToDouble(tEvent.tStat[0].ssMean, 10.0).ToString(UtilityFunc.OneDecimalFormat));
                AddNewLine();
                AddToPrintBuffer("Event Flow Statistics", StringAlignment.Near, PrintFontType.SubTitle);
                AddNewLine();
                AddToPrintBufferLine(" Vol-Act(m3):    " +
                    SassUnit0000.IntToDouble(tEvent.tStat[1].ssIEngr, 1000.0).ToString(UtilityFunc.ThreeDecimalFormat));
                // Standard volume is only printed for model version 512 or later; older files omit
                // this line.
                if (tModel.usVersion >= 512)
                {
                    AddToPrintBufferLine(" Vol-Std(m3):    " + SassUnit0000.IntToDouble(tEvent.ssVolStd, 1000.0).ToString(UtilityFunc.ThreeDecimalFormat));
                }
                AddToPrintBufferLine(" CV(%):          " +
                    SassUnit0000.IntToDouble(tEvent.tStat[1].ssCV, 10.0).ToString(UtilityFunc.OneDecimalFormat));
                AddToPrintBufferLine(" Flow(L/min):    " +
                    SassUnit0000.IntToDouble(tEvent.tStat[1].ssMean, 100.0).ToString(UtilityFunc.TwoDecimalFormat));
                AddToPrintBufferLine(" Std Dev(L/min): " +
                    SassUnit0000.IntToDouble(tEvent.tStat[1].ssStdDev, 100.0).ToString(UtilityFunc.TwoDecimalFormat));
                AddNewLine();
                AddToPrintBuffer("Event Maximum/Minimum Statistics", StringAlignment.Near, PrintFontType.SubTitle);
                AddNewLine();
                AddToPrintBufferLine(" Ambient Temperature(C):");
                // The value is right-aligned in 6 characters (e.g. "23.5" becomes "  23.5"), and
                // the timestamp is padded to the format length plus 2, leaving at least two spaces
                // before it.
                AddToPrintBufferLine("  Maximum: " +
                    SassUnit0000.IntToDouble(tEvent.tStat[3].ssMax, 10.0).ToString(UtilityFunc.OneDecimalFormat).PadLeft(6) +
                    tEvent.tStat[3].TimeMax.ToString(UtilityFunc.ISO_DateTimeFormat).PadLeft(UtilityFunc.ISO_DateTimeFormat.Length + 2));
                AddToPrintBufferLine("  Minimum: " +
                    SassUnit0000.IntToDouble(tEvent.tStat[3].ssMin, 10.0).ToString(UtilityFunc.OneDecimalFormat).PadLeft(6) +
                    tEvent.tStat[3].TimeMin.ToString(UtilityFunc.ISO_DateTimeFormat).PadLeft(UtilityFunc.ISO_DateTimeFormat.Length + 2));
                AddNewLine();
                AddToPrintBufferLine(" Barometric Pressure(mmHg):");
                AddToPrintBufferLine("  Maximum: " +
                    tEvent.tStat[4].ssMax.ToString(UtilityFunc.ZeroDecimalFormat).PadLeft(6) +
                    tEvent.tStat[4].TimeMax.ToString(UtilityFunc.ISO_DateTimeFormat).PadLeft(UtilityFunc.ISO_DateTimeFormat.Length + 2));
                AddToPrintBufferLine("  Minimum: " +
                    tEvent.tStat[4].ssMin.ToString(UtilityFunc.ZeroDecimalFormat).PadLeft(6) +
                    tEvent.tStat[4].TimeMin.ToString(UtilityFunc.ISO_DateTimeFormat).PadLeft(UtilityFunc.ISO_DateTimeFormat.Length + 2));
                AddNewLine();
                AddToPrintBufferLine(" Filter Temperature(C):");
                AddToPrintBufferLine("  Maximum: " +
                    SassUnit0000.IntToDouble(tEvent.tStat[0].ssMax, 10.0).ToString(UtilityFunc.OneDecimalFormat).PadLeft(6) +
                    tEvent.tStat[0].TimeMax.ToString(UtilityFunc.ISO_DateTimeFormat).PadLeft(UtilityFunc.ISO_DateTimeFormat.Length + 2));
                AddToPrintBufferLine("  Minimum: " +
                    SassUnit0000.IntToDouble(tEvent.tStat[0].ssMin, 10.0).ToString(UtilityFunc.OneDecimalFormat).PadLeft(6) +
                    tEvent.tStat[0].TimeMin.ToString(UtilityFunc.ISO_DateTimeFormat).PadLeft(UtilityFunc.ISO_DateTimeFormat.Length + 2));
                AddNewLine();
                AddToPrintBuffer("Warnings", StringAlignment.Near, PrintFontType.SubTitle);
                AddNewLine();
                // Only element 0 of the warning arrays is examined; a zero timestamp means no
                // warning was recorded.
                if (tEvent.tWarn.slFilterWarningTimeStamp[0] != 0)
                {
                    DateTime t = UtilityFunc.GetDateTime(tEvent.tWarn.slFilterWarningTimeStamp[0]);
                    AddToPrintBufferLine(" Filter Warning: Yes, Time:" +
                        t.ToString(UtilityFunc.ISO_DateTimeFormat));
                }
                else
                {
                    AddToPrintBufferLine(" Filter Warning: No");
                }
                // Unlike the filter warning, this line is left out entirely when no timestamp is
                // recorded.
                if (tEvent.tWarn.slFilterTimeStamp[0] != 0)
                {
                    DateTime t = UtilityFunc.GetDateTime(tEvent.tWarn.slFilterTimeStamp[0]);
                    AddToPrintBufferLine(" Filter Max dT: " +
                        SassUnit0000.IntToDouble(tEvent.tWarn.ssFilterDiff[0], 10.0).ToString(UtilityFunc.OneDecimalFormat) +
                        "(C)  " + t.ToString(UtilityFunc.ISO_DateTimeFormat));
                }
                // A zero limit means elapse checking was not configured. With a nonzero limit the
                // line reads "Yes" in both branches, and the comparison sign shows which side is
                // larger; equal values fall into the "<" branch.
                if (tEvent.tWarn.slElapseWarning != 0)
                {
                    TimeSpan tSpanCurr =
                        TimeSpan.FromSeconds(tEvent.tSchedule.slElapsed);
                    TimeSpan tSpanLimt =
                        TimeSpan.FromSeconds(tEvent.tWarn.slElapseWarning);
                    if (tEvent.tSchedule.slElapsed > tEvent.tWarn.slElapseWarning)
                    {
                        AddToPrintBufferLine(" Elapse Warning: Yes" +
                            ", Elapsed: " + tSpanCurr.ToTimeSpanString() +
                            " > Warning: " + tSpanLimt.ToTimeSpanString());
                    }
                    else
                    {
                        AddToPrintBufferLine(" Elapse Warning: Yes" +
                            ", Elapsed: " + tSpanCurr.ToTimeSpanString() +
                            " < Warning: " + tSpanLimt.ToTimeSpanString());
                    }
                }
                else
                {
                    AddToPrintBufferLine(" Elapse Warning: N/A");
                }
                AddNewLine();
                AddToPrintBuffer("Flow Warnings", StringAlignment.Near, PrintFontType.SubTitle);
                AddNewLine();
                AddToPrintBufferLine(" Canister Warning Flow(L/min) Date/Time");
                AddToPrintBufferLine(" -------- ------- ----------- -------------------");
                // Only canister 1 is reported. PadLeft(6).PadRight(9) turns "1" into five spaces,
                // "1" and three spaces, which sits under the 8-dash canister column plus its
                // separator.
                int n = 1;
                if (tEvent.tWarn.ssFlow[0] != 0)
                {
                    DateTime t = UtilityFunc.GetDateTime(tEvent.tWarn.slFlowTimeStamp[0]);
                    AddToPrintBufferLine(n.ToString().PadLeft(6).PadRight(9) +
                        "   Yes  " +
                        SassUnit0000.IntToDouble(tEvent.tWarn.ssFlow[0], 100.0).ToString(UtilityFunc.TwoDecimalFormat).PadLeft(12) +
                        t.ToString(UtilityFunc.ISO_DateTimeFormat).PadLeft(20));
                }
                else
                {
                    AddToPrintBufferLine(n.ToString().PadLeft(6).PadRight(9) + "   No   ");
                }
                AddNewLine();
                // The cutoff row puts the canister number from ssFlowCutCan in the first column
                // and "CutOff" in the warning column; a zero canister number suppresses the row.
                if (ShowFlowCutOffWarning && tEvent.tWarn.ssFlowCutCan != 0)
                {
                    AddToPrintBufferLine(tEvent.tWarn.ssFlowCutCan.ToString().PadLeft(6).PadRight(9) +
                        " CutOff " + 
                        SassUnit0000.IntToDouble(tEvent.tWarn.ssFlowCutValue, 100.0).ToString(UtilityFunc.TwoDecimalFormat).PadLeft(12) +
                        tEvent.tWarn.FlowCutTimeStamp.ToString(UtilityFunc.ISO_DateTimeFormat).PadLeft(20));
                    AddNewLine();
                }
                AddToPrintBuffer("Power Failure", StringAlignment.Near, PrintFontType.SubTitle);
                AddNewLine();
                // Nonzero power-failure stamps are numbered consecutively, so zeros leave no gaps:
                // stamps [t1, 0, t3] print as Event 1 and Event 2.
                int pfindex = 0;
                for (int i = 0; i < tEvent.tWarn.slTimeStamp.Length; i++)
                {
                    if (tEvent.tWarn.slTimeStamp[i] != 0)
                    {
                        pfindex++;
                        DateTime t = UtilityFunc.GetDateTime(tEvent.tWarn.slTimeStamp[i]);
                        AddToPrintBufferLine(" Event " + pfindex.ToString().PadLeft(2) +
                            ": " + t.ToString(UtilityFunc.ISO_DateTimeFormat));
                    }
                }
                if (pfindex == 0)
                {
                    AddToPrintBufferLine("  --- None ---");
                }
            }
            if (ExecPrintDatalog)
            {
                // With no datalog records the method returns before any form feed or datalog page,
                // and the summary already buffered stays as the whole report.
                if (DatalogList.Count == 0)
                {
                    return;
                }
                if (ExecPrintEventSummary)
                {
                    // The form feed is added only when a summary page precedes the datalog, so the
                    // datalog starts on its own page.
                    AddFormFeed();
                }
                SetDatalogPage();
                AddToHeader("Datalog Report", StringAlignment.Center, PrintFontType.MainTitle);
                AddToHeader("Unit:" + tModel.ssUnitID.ToString(), StringAlignment.Center, PrintFontType.SubTitle);
                // Column headings are 9 characters wide with one space between them; each value is
                // padded to 10 so it right-aligns under its heading after the 19-character
                // timestamp.
                AddToHeader("                     Ambient   Ambient    Filter   FlowRate   PumpBox", StringAlignment.Center, PrintFontType.Context);
                AddToHeader("Date/Time                (C)    (mmHg)       (C)    (L/min)       (C)", StringAlignment.Center, PrintFontType.Context);
                AddToHeader("------------------- --------- --------- --------- --------- ---------", StringAlignment.Center, PrintFontType.Context);
                for (int i = 0; i < DatalogList.Count; i++)
                {
                    // ssMean indices follow the headings: 3 ambient temperature, 4 pressure
                    // printed raw, 0 filter temperature, 1 flow rate, 5 pump box temperature.
                    AddToPrintBufferLine(
                        DatalogList[i].TimeStamp.ToString(UtilityFunc.ISO_DateTimeFormat) +
                        SassUnit0000.IntToDouble(DatalogList[i].ssMean[3], 10.0).ToString(UtilityFunc.OneDecimalFormat).PadLeft(10) +
                        DatalogList[i].ssMean[4].ToString(UtilityFunc.ZeroDecimalFormat).PadLeft(10) +
                        SassUnit0000.IntToDouble(DatalogList[i].ssMean[0], 10.0).ToString(UtilityFunc.OneDecimalFormat).PadLeft(10) +
                        SassUnit0000.IntToDouble(DatalogList[i].ssMean[1], 100.0).ToString(UtilityFunc.TwoDecimalFormat).PadLeft(10) +
                        SassUnit0000.IntToDouble(DatalogList[i].ssMean[5], 10.0).ToString(UtilityFunc.OneDecimalFormat).PadLeft(10),
                    StringAlignment.Center);
               }
            }
        }
    }
}

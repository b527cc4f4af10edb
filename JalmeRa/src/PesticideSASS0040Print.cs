/*
 * Loads an event file and turns it into a report in the print buffer. The report has two parts: an
 * event summary (averages, max/min values, warnings, flow tables, power failures) and an optional
 * datalog table. Text export and page printing both reach BuildPrintBuffer. BuildPrintBuffer fills
 * the shared fields tModel, tEvent and DatalogList and runs ProcessDataBuffer while they are set,
 * then resets them in its finally block. The ExecPrintEventSummary and ExecPrintDatalog flags
 * decide which parts are printed. The canister count in tSchedule.usCanisters picks which
 * statistic and warning indices become table rows and columns.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Printing;
using System.Windows.Forms;
using ClassLibraryBase;
using Newtonsoft.Json;
using ClassLibraryGenericDevice;
using static JalmeRa.PesticideSASS0000DataStructure;

namespace JalmeRa
{
    /// <summary>
    /// Abstract layer that adds report building on top of PesticideSASS0030BinToGrid; the concrete
    /// unit class at the end of the file derives from it.
    /// </summary>
    public abstract class PesticideSASS0040Print : PesticideSASS0030BinToGrid
    {
        /// <summary>
        /// Model record of the event file being processed; it is non-null only while
        /// BuildPrintBuffer is running.
        /// </summary>
        private ModelType tModel;
        /// <summary>
        /// Event record holding the schedule, statistics and warnings; like tModel, it is reset to
        /// null after each build.
        /// </summary>
        private EventType tEvent;
        /// <summary>
        /// Datalog records read from the file; it is recreated on every build and emptied, but not
        /// nulled, afterwards.
        /// </summary>
        private List<DatalogType> DatalogList;
        #region "EVT File"
        /// <summary>
        /// Base conversion runs first; the report is then built from the same EVT file and written
        /// to the TXT file, so building must come before writing.
        /// </summary>
        public override void EvtToTxt(string FileNameEVT, string FileNameTXT)
        {
            base.EvtToTxt(FileNameEVT, FileNameTXT);
            BuildPrintBuffer(FileNameEVT);
            WritePrintBuffer(FileNameTXT);
        }
        #endregion
        #region "Print Event"
        /// <summary>
        /// The base handler runs before the buffer is built from the selected node's file path.
        /// </summary>
        public override void BeginPageEvent(FileNodeControl NodeCtrl)
        {
            base.BeginPageEvent(NodeCtrl);
            BuildPrintBuffer(NodeCtrl.FullPath);
        }
        private void BuildPrintBuffer(string FileNameEVT)
        {       // read event.(RUN) file
            BinaryReader br = null;
            try
            {
                br = new BinaryReader(new FileStream(FileNameEVT, FileMode.Open, FileAccess.Read));
                tModel = ModelType.Read(br, DataSwapType.NoSwap);
                tEvent = EventType.Read(br, DataSwapType.NoSwap);
                if ((tModel != null) && (tEvent != null))
                {
                    // Created fresh each call so records from an earlier file never carry over
                    // into this report.
                    DatalogList = new List<DatalogType>();
                    if (ExecPrintDatalog)
                    {
                        DatalogType tDatalog = DatalogType.Read(br, DataSwapType.NoSwap);
                        // Reading stops when Read returns null or a record has timestamp 0; that
                        // zero-stamped record is not kept.
                        while (tDatalog != null)
                        {
                            if (tDatalog.slTimeStamp == 0) break;
                            DatalogList.Add(tDatalog);
                            tDatalog = DatalogType.Read(br, DataSwapType.NoSwap);
                        }
                    }
                    // Must run inside the try block, because the finally block clears the shared
                    // fields that ProcessDataBuffer reads.
                    ProcessDataBuffer();
                }
            }
            catch (Exception ex)
            {
                // Any read or format failure is reported and swallowed, so callers still carry on
                // and write whatever the buffer holds.
                AccessoryLibrary.ShowException(ex);
            }
            finally
            {
                // Cleanup runs on success and failure alike, leaving no model, event or datalog
                // state behind for the next call.
                if (DatalogList != null) DatalogList.Clear();
                tModel = null;
                tEvent = null;
                if (br != null)
                {
                    br.Close();
                    br.Dispose();
                }
            }
            return;
        }
        // Print statistics to the buffer
        private void ProcessDataBuffer()
        {
            // Writes the summary part, if enabled, and then the datalog part; it relies on the
            // fields that BuildPrintBuffer has just filled.
            if (ExecPrintEventSummary)
            {
                // Page setup is chosen before the headers are added to it.
                SetEventPage();
                AddToHeader("Event Summary Report", StringAlignment.Center, PrintFontType.MainTitle);
                AddToHeader("Serial No.:" + tModel.SerialNum + "   Unit:" + tModel.ssUnitID, StringAlignment.Center, PrintFontType.SubTitle);
                AddToPrintBuffer("Event", StringAlignment.Near, PrintFontType.SubTitle);
                AddNewLine();
                AddToPrintBufferLine(" Status:     " + tEvent.tSchedule.StatusString);
                AddToPrintBufferLine(" Start:      " + tEvent.tSchedule.StartTime.ToString(UtilityFunc.ISO_DateTimeFormat));
                AddToPrintBufferLine(" Stop:       " + tEvent.tSchedule.StopTime.ToString(UtilityFunc.ISO_DateTimeFormat));
                AddToPrintBufferLine(" Elapse:     " + tEvent.tSchedule.TsElapsed.ToTimeSpanString());
                AddToPrintBufferLine(" Unit ID:    " + tModel.ssUnitID.ToString());
                AddToPrintBufferLine(" Serial No.: " + tModel.SerialNum);
                // Event Averages
                AddNewLine();
                AddToPrintBuffer("Event Average Parameters", StringAlignment.Near, PrintFontType.SubTitle);
                AddNewLine();
                // Statistic index 13 is printed as ambient temperature, 14 as pressure and 0 as
                // filter temperature. The temperatures go through IntToDouble with scale 10 and
                // one decimal; pressure is printed as the stored integer.
                AddToPrintBufferLine(" Ambient Temperature(C):    " + SassUnit0000.IntToDouble(tEvent.tStat[13].ssMean, 10).ToString(UtilityFunc.OneDecimalFormat));
                AddToPrintBufferLine(" Barometric Pressure(mmHg): " + tEvent.tStat[14].ssMean);
                AddToPrintBufferLine(" Filter Temperature(C):     " + SassUnit0000.IntToDouble(tEvent.tStat[0].ssMean, 10).ToString(UtilityFunc.OneDecimalFormat));
                AddNewLine();
                // usCanisters 0, 1 and 2 select flow statistic ranges 8–8, 8–9 and 8–10. Any other
                // value prints no flow statistics table.
                switch (tEvent.tSchedule.usCanisters)
                {
                    case 0: // Single Canister
                        PrintFlowStats(tEvent, 8, 8, 1);
                        break;
                    case 1: // Dual Canister
                        PrintFlowStats(tEvent, 8, 9, 1);
                        break;
                    case 2: // Triple Canister
                        PrintFlowStats(tEvent, 8, 10, 1);
                        break;
                }
                // Event Minimum/Maximum Warning
                AddToPrintBuffer("Event Maximum/Minimum Statistics", StringAlignment.Near, PrintFontType.SubTitle);
                AddNewLine();
                AddToPrintBufferLine(" Ambient Temperature(C):");
                // The value is right-aligned in 6 characters, and the time is padded to the format
                // length plus 2, giving a two-space gap before it.
                AddToPrintBufferLine("  Maximum: " + SassUnit0000.IntToDouble(tEvent.tStat[13].ssMax, 10).ToString(UtilityFunc.OneDecimalFormat).PadLeft(6) + tEvent.tStat[13].TimeMax.ToString(UtilityFunc.ISO_DateTimeFormat).PadLeft(UtilityFunc.ISO_DateTimeFormat.Length + 2));
                AddToPrintBufferLine("  Minimum: " + SassUnit0000.IntToDouble(tEvent.tStat[13].ssMin, 10).ToString(UtilityFunc.OneDecimalFormat).PadLeft(6) + tEvent.tStat[13].TimeMin.ToString(UtilityFunc.ISO_DateTimeFormat).PadLeft(UtilityFunc.ISO_DateTimeFormat.Length + 2));
                AddNewLine();
                AddToPrintBufferLine(" Barometric Pressure(mmHg):");
                // Pressure max/min use the zero-decimal format with no scaling, matching the
                // average line above.
                AddToPrintBufferLine("  Maximum: " + tEvent.tStat[14].ssMax.ToString(UtilityFunc.ZeroDecimalFormat).PadLeft(6) + tEvent.tStat[14].TimeMax.ToString(UtilityFunc.ISO_DateTimeFormat).PadLeft(UtilityFunc.ISO_DateTimeFormat.Length + 2));
                AddToPrintBufferLine("  Minimum: " + tEvent.tStat[14].ssMin.ToString(UtilityFunc.ZeroDecimalFormat).PadLeft(6) + tEvent.tStat[14].TimeMin.ToString(UtilityFunc.ISO_DateTimeFormat).PadLeft(UtilityFunc.ISO_DateTimeFormat.Length + 2));
                AddNewLine();
                AddToPrintBufferLine(" Filter Temperature(C):");
                AddToPrintBufferLine("  Maximum: " + SassUnit0000.IntToDouble(tEvent.tStat[0].ssMax, 10).ToString(UtilityFunc.OneDecimalFormat).PadLeft(6) + tEvent.tStat[0].TimeMax.ToString(UtilityFunc.ISO_DateTimeFormat).PadLeft(UtilityFunc.ISO_DateTimeFormat.Length + 2));
                AddToPrintBufferLine("  Minimum: " + SassUnit0000.IntToDouble(tEvent.tStat[0].ssMin, 10).ToString(UtilityFunc.OneDecimalFormat).PadLeft(6) + tEvent.tStat[0].TimeMin.ToString(UtilityFunc.ISO_DateTimeFormat).PadLeft(UtilityFunc.ISO_DateTimeFormat.Length + 2));
                AddNewLine();
                // Event Warning
                AddToPrintBuffer("Warnings", StringAlignment.Near, PrintFontType.SubTitle);
                AddNewLine();
                // Filter Warning
                if (tEvent.tWarn.slFilterWarningTimeStamp[0] != 0)
                {
                    DateTime dt = UtilityFunc.GetDateTime(tEvent.tWarn.slFilterWarningTimeStamp[0]);
                    AddToPrintBufferLine(" Filter Warning: Yes, Time:" + dt.ToString(UtilityFunc.ISO_DateTimeFormat));
                }
                else
                    AddToPrintBufferLine(" Filter Warning: No");
                // Filter More Than 
                if (tEvent.tWarn.slFilterTimeStamp[0] != 0)
                {
                    DateTime dt = UtilityFunc.GetDateTime(tEvent.tWarn.slFilterTimeStamp[0]);
                    AddToPrintBufferLine(" Filter Max dT: " + SassUnit0000.IntToDouble(tEvent.tWarn.ssFilterDiff[0], 10).ToString(UtilityFunc.OneDecimalFormat) + "(C)  " + dt.ToString(UtilityFunc.ISO_DateTimeFormat));
                }
                // Elapse Time Warning
                if (tEvent.tWarn.slElapseWarning != 0)
                {
                    TimeSpan tSpanActual = TimeSpan.FromSeconds(tEvent.tSchedule.slElapsed);
                    TimeSpan tSpanWarning = TimeSpan.FromSeconds(tEvent.tWarn.slElapseWarning);
                    if (tEvent.tSchedule.slElapsed > tEvent.tWarn.slElapseWarning)
                        AddToPrintBufferLine(" Elapse Warning: Yes, Elapsed: " + tSpanActual.ToTimeSpanString() + " > Warning: " + tSpanWarning.ToTimeSpanString());
                    else
                        AddToPrintBufferLine(" Elapse Warning: Yes, Elapsed: " + tSpanActual.ToTimeSpanString() + " < Warning: " + tSpanWarning.ToTimeSpanString());
                }
                else
                    AddToPrintBufferLine(" Elapse Warning: N/A");
                // Print Flow Warnings
                AddNewLine();
                // Warning indices start at 0, unlike the statistics, which start at 8: the ranges
                // are 0–0, 0–1 and 0–2 for one, two and three canisters.
                switch (tEvent.tSchedule.usCanisters)
                {
                    case 0: // Single Canister
                        PrintFlowWarning(tEvent, 0, 0, 1);
                        break;
                    case 1: // Dual Canister
                        PrintFlowWarning(tEvent, 0, 1, 1);
                        break;
                    case 2: // Triple Canister
                        PrintFlowWarning(tEvent, 0, 2, 1);
                        break;
                }
                // Print Power Interrupt
                AddToPrintBuffer("Power Failure", StringAlignment.Near, PrintFontType.SubTitle);
                AddNewLine();
                // count numbers only the nonzero stamps, so gaps in the array leave no gaps in the
                // list. For stamps [0, a, 0, b], the lines are Event 1 for a and Event 2 for b.
                int count = 0;
                for (int i = 0; i < tEvent.tWarn.slTimeStamp.Length; i++)
                {
                    if (tEvent.tWarn.slTimeStamp[i] != 0)
                    {
                        count++;
                        DateTime dt = UtilityFunc.GetDateTime(tEvent.tWarn.slTimeStamp[i]);
                        AddToPrintBufferLine(" Event " + count.ToString().PadLeft(2) + ": " + dt.ToString(UtilityFunc.ISO_DateTimeFormat));
                    }
                }
                if (count == 0) AddToPrintBufferLine("  --- None ---");
            }
            // Process all datalog
            if (ExecPrintDatalog)
            {
                // With no datalog records, no form feed or datalog page is produced.
                if (DatalogList.Count == 0) return; // No datalog found
                // The form feed is added only after a summary, so the datalog starts on its own
                // page without a blank first page.
                if (ExecPrintEventSummary) AddFormFeed();
                SetDatalogPage();
                PrintDatalog(tModel, tEvent, DatalogList);
            }
        }
        // Print Flow Statistics
        private void PrintFlowStats(EventType tEvent, int IdxStart, int IdxEnd, int IdxLabel)
        {
            // Prints one row per statistic index from IdxStart to IdxEnd. Rows are labelled from
            // IdxLabel upwards, so statistic 8 appears as canister 1.
            AddToPrintBuffer("Event Flow Statistics", StringAlignment.Near, PrintFontType.SubTitle);
            AddNewLine();
            AddToPrintBufferLine(" Canister Vol-Act(m3)  CV(%)  Flow(L/min) Std Dev(L/min)");
            AddToPrintBufferLine(" -------- ----------- ------- ----------- --------------");
            for (int i = IdxStart; i <= IdxEnd; i++)
            {
                // Index 10 (the third canister) uses finer scaling. Its volume is
                // flIEngr/1,000,000 with six decimals, and its mean and deviation use scale 100000
                // with four decimals. Other rows use /1000 with three decimals and scale 100 with
                // two. For example, flIEngr 2,500,000 prints as 2.500000 on row 10 and as 2500.000
                // on the other rows.
                if (i == 10) AddToPrintBufferLine(IdxLabel.ToString().PadLeft(6).PadRight(9) + (tEvent.tStat[i].flIEngr / 1000000f).ToString(UtilityFunc.SixDecimalFormat).PadLeft(12)
                      + SassUnit0000.IntToDouble(tEvent.tStat[i].ssCV, 10).ToString(UtilityFunc.OneDecimalFormat).PadLeft(8)
                      + SassUnit0000.IntToDouble(tEvent.tStat[i].ssMean, 100000).ToString(UtilityFunc.FourDecimalFormat).PadLeft(12)
                      + SassUnit0000.IntToDouble(tEvent.tStat[i].ssStdDev, 100000).ToString(UtilityFunc.FourDecimalFormat).PadLeft(15));
                else AddToPrintBufferLine(IdxLabel.ToString().PadLeft(6).PadRight(9) + (tEvent.tStat[i].flIEngr / 1000f).ToString(UtilityFunc.ThreeDecimalFormat).PadLeft(12)
                      + SassUnit0000.IntToDouble(tEvent.tStat[i].ssCV, 10).ToString(UtilityFunc.OneDecimalFormat).PadLeft(8)
                      + SassUnit0000.IntToDouble(tEvent.tStat[i].ssMean, 100).ToString(UtilityFunc.TwoDecimalFormat).PadLeft(12)
                      + SassUnit0000.IntToDouble(tEvent.tStat[i].ssStdDev, 100).ToString(UtilityFunc.TwoDecimalFormat).PadLeft(15));
                // The label advances with the index, keeping canister numbers 1-based whatever
                // IdxStart is.
                IdxLabel++;
            }
            AddNewLine();
        }
        // Print Flow Warning
        private void PrintFlowWarning(EventType tEvent, int IdxStart, int IdxEnd, int IdxLabel)
        {
            // Prints Yes or No for each canister's flow warning, then an optional cut-off line. A
            // nonzero ssFlow marks a warning, and its timestamp comes from the matching
            // slFlowTimeStamp entry.
            AddToPrintBuffer("Flow Warnings", StringAlignment.Near, PrintFontType.SubTitle);
            AddNewLine();
            AddToPrintBufferLine(" Canister Warning Flow(L/min) Date/Time");
            AddToPrintBufferLine(" -------- ------- ----------- -------------------");
            for (int i = IdxStart; i <= IdxEnd; i++)
            {
                if (tEvent.tWarn.ssFlow[i] != 0)
                {
                    // Warning index 2 is the third canister, which uses scale 100000 and four
                    // decimals, like statistic 10 in PrintFlowStats.
                    if (i == 2)
                    {
                        DateTime dt = UtilityFunc.GetDateTime(tEvent.tWarn.slFlowTimeStamp[i]);
                        AddToPrintBufferLine(IdxLabel.ToString().PadLeft(6).PadRight(9) + "   Yes  " + SassUnit0000.IntToDouble(tEvent.tWarn.ssFlow[i], 100000).ToString(UtilityFunc.FourDecimalFormat).PadLeft(12)
                                             + dt.ToString(UtilityFunc.ISO_DateTimeFormat).PadLeft(20));
                    }
                    else
                    {
                        DateTime dt = UtilityFunc.GetDateTime(tEvent.tWarn.slFlowTimeStamp[i]);
                        AddToPrintBufferLine(IdxLabel.ToString().PadLeft(6).PadRight(9) + "   Yes  " + SassUnit0000.IntToDouble(tEvent.tWarn.ssFlow[i], 100).ToString(UtilityFunc.TwoDecimalFormat).PadLeft(12)
                                             + dt.ToString(UtilityFunc.ISO_DateTimeFormat).PadLeft(20));
                    }
                }
                else
                {
                    // Rows without a warning carry only the label and "No", with no flow or time
                    // columns.
                    AddToPrintBufferLine(IdxLabel.ToString().PadLeft(6).PadRight(9) + "   No   ");
                }
                IdxLabel++;
            }
            AddNewLine();
            // Print Flow Cut Off
            if (ShowFlowCutOffWarning && (tEvent.tWarn.ssFlowCutCan != 0))
            {
                // Subtracting 1 makes the number 0-based, so a value of 3 (third canister) takes
                // the four-decimal, scale-100000 branch. The printed label is still the 1-based
                // value.
                if ((tEvent.tWarn.ssFlowCutCan - 1) == 2)
                {
                    AddToPrintBufferLine(tEvent.tWarn.ssFlowCutCan.ToString().PadLeft(6).PadRight(9) + " CutOff " + SassUnit0000.IntToDouble(tEvent.tWarn.ssFlowCutValue, 100000).ToString(UtilityFunc.FourDecimalFormat).PadLeft(12)
                                         + tEvent.tWarn.FlowCutTimeStamp.ToString(UtilityFunc.ISO_DateTimeFormat).PadLeft(20));
                }
                else
                {
                    AddToPrintBufferLine(tEvent.tWarn.ssFlowCutCan.ToString().PadLeft(6).PadRight(9) + " CutOff " + SassUnit0000.IntToDouble(tEvent.tWarn.ssFlowCutValue, 100).ToString(UtilityFunc.TwoDecimalFormat).PadLeft(12)
                                         + tEvent.tWarn.FlowCutTimeStamp.ToString(UtilityFunc.ISO_DateTimeFormat).PadLeft(20));
                }
                AddNewLine();
            }
        }

        // Print Datalog
        private void PrintDatalog(ModelType tModel, EventType tEvent, List<DatalogType> DatalogList)
        {
            // Builds the column header from the canister count, with one filter column and one to
            // three flow columns, then writes one centered line per datalog record.
            int IdxFilterStart = 1;
            int IdxFilterEnd = 1;
            int IdxFlowStart = 1;
            int IdxFlowEnd = 1;
            string HeaderLine1, HeaderLine2, HeaderLine3;
            // usCanisters 0, 1 and 2 give one, two and three flow columns; the filter range stays
            // 1–1 in every case.
            switch (tEvent.tSchedule.usCanisters)
            {
                case 0: // Single Canister
                    IdxFilterStart = 1;
                    IdxFilterEnd = 1;
                    IdxFlowStart = 1;
                    IdxFlowEnd = 1;
                    break;
                case 1: // Dual Canister
                    IdxFilterStart = 1;
                    IdxFilterEnd = 1;
                    IdxFlowStart = 1;
                    IdxFlowEnd = 2;
                    break;
                case 2: // Triple Canister
                    IdxFilterStart = 1;
                    IdxFilterEnd = 1;
                    IdxFlowStart = 1;
                    IdxFlowEnd = 3;
                    break;
            }
            // Caption context
            AddToHeader("Datalog Report", StringAlignment.Center, PrintFontType.MainTitle);
            AddToHeader("Unit:" + tModel.ssUnitID.ToString(), StringAlignment.Center, PrintFontType.SubTitle);
            // Each dash group is one character wider than its label text. The groups match the row
            // padding: 8 for ambient and pump box, 9 for filter, 11 for each flow column.
            HeaderLine1 = "                    Ambient Ambient";
            HeaderLine2 = "Date/Time               (C)  (mmHg)";
            HeaderLine3 = "------------------- ------- -------";
            int Idx = 1;
            for (int i = IdxFilterStart; i <= IdxFilterEnd; i++)
            {
                HeaderLine1 = HeaderLine1 + " Filter " + i;
                HeaderLine2 = HeaderLine2 + "      (C)";
                HeaderLine3 = HeaderLine3 + " --------";
                Idx++;
            }
            int j = 1;
            // Flow column headers are numbered from IdxFlowStart, giving FlowRate 1 to FlowRate 3.
            for (int i = IdxFlowStart; i <= IdxFlowEnd; i++)
            {
                HeaderLine1 = HeaderLine1 + " FlowRate " + i;
                HeaderLine2 = HeaderLine2 + "    (L/min)";
                HeaderLine3 = HeaderLine3 + " ----------";
                j++;
            }
            HeaderLine1 = HeaderLine1 + " PumpBox";
            HeaderLine2 = HeaderLine2 + "     (C)";
            HeaderLine3 = HeaderLine3 + " -------";
            // Add Legend
            AddToHeader(HeaderLine1, StringAlignment.Center, PrintFontType.Context);
            AddToHeader(HeaderLine2, StringAlignment.Center, PrintFontType.Context);
            AddToHeader(HeaderLine3, StringAlignment.Center, PrintFontType.Context);
            // Process Line
            for (int i = 0; i < DatalogList.Count; i++)
            {
                DatalogType t = DatalogList[i];
                string tLine = t.TimeStamp.ToString(UtilityFunc.ISO_DateTimeFormat);
                // Datalog ssMean indices follow the event statistic layout: 13 is ambient
                // temperature and 14 is raw pressure.
                tLine = tLine + SassUnit0000.IntToDouble(t.ssMean[13], 10).ToString(UtilityFunc.OneDecimalFormat).PadLeft(8);
                tLine = tLine + t.ssMean[14].ToString().PadLeft(8);
                // Index 0 is the filter temperature, padded to 9 characters to line up under the "
                // --------" header group.
                tLine = tLine + SassUnit0000.IntToDouble(t.ssMean[0], 10).ToString(UtilityFunc.OneDecimalFormat).PadLeft(9);
                // The flow columns added here must match the header loop above. For example,
                // usCanisters 1 adds indices 8 and 9 under FlowRate 1 and 2.
                switch (tEvent.tSchedule.usCanisters)
                {
                    case 0: // Single Canister
                        tLine = tLine + SassUnit0000.IntToDouble(t.ssMean[8], 100).ToString(UtilityFunc.TwoDecimalFormat).PadLeft(11);
                        break;
                    case 1: // Dual Canister
                        tLine = tLine + SassUnit0000.IntToDouble(t.ssMean[8], 100).ToString(UtilityFunc.TwoDecimalFormat).PadLeft(11);
                        tLine = tLine + SassUnit0000.IntToDouble(t.ssMean[9], 100).ToString(UtilityFunc.TwoDecimalFormat).PadLeft(11);
                        break;
                    case 2: // Triple Canister
                        tLine = tLine + SassUnit0000.IntToDouble(t.ssMean[8], 100).ToString(UtilityFunc.TwoDecimalFormat).PadLeft(11);
                        tLine = tLine + SassUnit0000.IntToDouble(t.ssMean[9], 100).ToString(UtilityFunc.TwoDecimalFormat).PadLeft(11);
                        // The third flow column uses scale 100000 and four decimals, the same as
                        // statistic index 10 in the summary table.
                        tLine = tLine + SassUnit0000.IntToDouble(t.ssMean[10], 100000).ToString(UtilityFunc.FourDecimalFormat).PadLeft(11);
                        break;
                }
                // Index 15 fills the PumpBox column, with scale 10 and one decimal, like the other
                // temperatures.
                tLine = tLine + SassUnit0000.IntToDouble(t.ssMean[15], 10).ToString(UtilityFunc.OneDecimalFormat).PadLeft(8);
                // Rows are centered like the header lines, so the columns stay lined up under
                // them.
                AddToPrintBufferLine(tLine, StringAlignment.Center);
            }
        }
        #endregion
    }
    #region "PSS PCM"
    /// <summary>
    /// Concrete unit type; all report behaviour comes from the abstract chain above.
    /// </summary>
    public class PesticideSASS : PesticideSASS0040Print
    {
        public PesticideSASS() : base()
        {
            // Sets the unit model once in the constructor, after the base constructor has run.
            UnitModel = UnitModelType.PesticideSASS;
        }
    }
    #endregion
}

/*
 * Reads a binary event file and turns it into a printable report: an event summary page, a datalog
 * page, or both. EvtToTxt and BeginPageEvent both go through BuildPrintBuffer. It reads a model
 * record, an event record and, if asked, a run of datalog records into the shared fields, then
 * calls ProcessDataBuffer. ProcessDataBuffer and its helpers fill the print buffer using the
 * canister count usCanisters to pick which statistic slots to show. The shared fields are only
 * valid inside BuildPrintBuffer, which clears them in its finally block, so ProcessDataBuffer must
 * not be called from anywhere else.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;

using ClassLibraryBase;

using ClassLibraryGenericDevice;

namespace JalmeRa
{
    /// <summary>
    /// Concrete unit class; its only work is to tag the instance with the CarbonSASS unit model so
    /// the shared layers below know which unit they handle.
    /// </summary>
    public class CarbonSASS : CarbonSASS0040Print
    {
        public CarbonSASS()
        {
            UnitModel = UnitModelType.CarbonSASS;
        }

    }

    /// <summary>
    /// Printing layer stacked on the bin-to-grid layer; it adds report building on top of what the
    /// base conversions already do.
    /// </summary>
    public abstract class CarbonSASS0040Print : CarbonSASS0030BinToGrid
    {
        /// <summary>
        /// Parsed records shared by BuildPrintBuffer and ProcessDataBuffer; they are set at the
        /// start of each build and nulled or cleared at its end.
        /// </summary>
        CarbonSASS0000DataStructure.ModelType tModel;
        CarbonSASS0000DataStructure.EventType tEvent;
        List<CarbonSASS0000DataStructure.DatalogType> DatalogList;

        public override void EvtToTxt(String FileNameEVT, string FileNameTXT)
        {
            // The base conversion runs first. The same EVT file is then parsed again for the
            // report, and the buffer is written to the text file.
            base.EvtToTxt(FileNameEVT, FileNameTXT);

            BuildPrintBuffer(FileNameEVT);

            WritePrintBuffer(FileNameTXT);
        }

        public override void BeginPageEvent(FileNodeControl NodeCtrl)
        {
            base.BeginPageEvent(NodeCtrl);
            // The node's full path is used as the event file to parse when a page is about to be
            // shown.
            BuildPrintBuffer(NodeCtrl.FullPath);
        }

        void BuildPrintBuffer(String FileNameEVT)
        {
            BinaryReader BinFile = null;

            try
            {
                // Opened read-only; the finally block closes the reader on every path, including
                // when parsing throws.
                BinFile = new BinaryReader(new FileStream(FileNameEVT, FileMode.Open, FileAccess.Read));

                // Records are read one after another from the same stream, so the model record
                // must come before the event record and both before any datalog records; there is
                // no byte swapping.
                tModel = CarbonSASS0000DataStructure.ModelType.Read(BinFile, DataSwapType.NoSwap);
                tEvent = CarbonSASS0000DataStructure.EventType.Read(BinFile, DataSwapType.NoSwap);

                // If either header read gives null, no report content is added and the datalog
                // records are never read.
                if ((tModel is not null) && (tEvent is not null))
                {
                    // A fresh list on each build means ProcessDataBuffer's Count check sees only
                    // this file's records.
                    DatalogList = new();

                    if (ExecPrintDatalog)
                    {
                        // Datalog records are only parsed when the datalog page is wanted, which
                        // avoids reading the rest of the file for a summary-only report.
                        CarbonSASS0000DataStructure.DatalogType tDatalog = CarbonSASS0000DataStructure.DatalogType.Read(BinFile, DataSwapType.NoSwap);
                        // Reading stops at the first null record or at the first record whose
                        // timestamp is zero; that zero-stamped record is not added.
                        while (tDatalog is not null)
                        {
                            if (tDatalog.slTimeStamp == 0)
                            {
                                break;
                            }

                            DatalogList.Add(tDatalog);
                            tDatalog = CarbonSASS0000DataStructure.DatalogType.Read(BinFile, DataSwapType.NoSwap);
                        }
                    }

                    // This must run here, while tModel, tEvent and DatalogList still hold this
                    // file's data.
                    ProcessDataBuffer();
                }
            }
            catch (Exception ex)
            {
                // The exception is reported and swallowed, so EvtToTxt still goes on to
                // WritePrintBuffer with whatever was buffered before the failure.
                ClassLibraryBase.AccessoryLibrary.ShowException(ex);
            }
            finally
            {
                // The null-conditional is needed because an exception before the list is created
                // leaves it null. The list is emptied, not dropped.
                DatalogList?.Clear();
                tModel = null;
                tEvent = null;

                if (BinFile is not null)
                {
                    BinFile.Close();
                    BinFile.Dispose();
                }
            }
        }

        /// <summary>
        /// Adds the summary page when ExecPrintEventSummary is set and the datalog page when
        /// ExecPrintDatalog is set, in that order. It reads the shared fields, which are non-null
        /// here.
        /// </summary>
        void ProcessDataBuffer()
        {
            int idx;

            if (ExecPrintEventSummary)
            {
                // The page setup is chosen before any header or body text is added for the summary
                // page.
                SetEventPage();

                AddToHeader("Event Summary Report", StringAlignment.Center, PrintFontType.MainTitle);
                AddToHeader("Unit:" + tModel.ssUnitID, StringAlignment.Center, PrintFontType.SubTitle);

                AddToPrintBuffer("Event", StringAlignment.Near, PrintFontType.SubTitle);
                AddNewLine();
                AddToPrintBufferLine(" Status:      " + tEvent.tSchedule.StatusString);
                AddToPrintBufferLine(" Start:       " + tEvent.tSchedule.StartTime.ToString(UtilityFunc.ISO_DateTimeFormat));
                AddToPrintBufferLine(" Stop:        " + tEvent.tSchedule.StopTime.ToString(UtilityFunc.ISO_DateTimeFormat));
                AddToPrintBufferLine(" Elapse:      " + tEvent.tSchedule.TsElapsed.ToTimeSpanString());
                AddToPrintBufferLine(" Unit ID:     " + tModel.ssUnitID);
                AddNewLine();

                AddToPrintBuffer("Event Average Parameters", StringAlignment.Near, PrintFontType.SubTitle);
                AddNewLine();

                // Statistic slots used by the labels: 13 is ambient temperature, 14 is barometric
                // pressure and 0 is filter temperature. Each scale argument is paired with a
                // format that has as many decimals as the scale has zeros: 10 gives one decimal,
                // 100 two and 1000 three.
                AddToPrintBufferLine(" Ambient Temperature(C):    " + SassUnit0000.IntToDouble(tEvent.tStat[13].ssMean, 10D).ToString(UtilityFunc.OneDecimalFormat));
                // Pressure is printed as the raw integer mean, with no scaling.
                AddToPrintBufferLine(" Barometric Pressure(mmHg): " + tEvent.tStat[14].ssMean.ToString());
                AddToPrintBufferLine(" Filter Temperature(C):     " + SassUnit0000.IntToDouble(tEvent.tStat[0].ssMean, 10D).ToString(UtilityFunc.OneDecimalFormat));
                AddNewLine();

                // The canister count picks the last flow slot, from 8 to 12. For example,
                // usCanisters = 2 prints slots 8..10 as canisters 1..3. Any value outside 0..4
                // leaves out the flow statistics section entirely.
                switch (tEvent.tSchedule.usCanisters)
                {
                    case 0:
                        PrintFlowStats(tEvent, 8, 8, 1);
                        break;
                    case 1:
                        PrintFlowStats(tEvent, 8, 9, 1);
                        break;
                    case 2:
                        PrintFlowStats(tEvent, 8, 10, 1);
                        break;
                    case 3:
                        PrintFlowStats(tEvent, 8, 11, 1);
                        break;
                    case 4:
                        PrintFlowStats(tEvent, 8, 12, 1);
                        break;
                }

                AddToPrintBuffer("Event Maximum/Minimum Statistics", StringAlignment.Near, PrintFontType.SubTitle);
                AddNewLine();

                AddToPrintBufferLine(" Ambient Temperature(C):");
                // The value is right-aligned in 6 characters. The timestamp is padded to the
                // format length plus 2, which always leaves two spaces before it.
                AddToPrintBufferLine("  Maximum: " + SassUnit0000.IntToDouble(tEvent.tStat[13].ssMax, 10D).ToString(UtilityFunc.OneDecimalFormat).PadLeft(6) + tEvent.tStat[13].TimeMax.ToString(UtilityFunc.ISO_DateTimeFormat).PadLeft(UtilityFunc.ISO_DateTimeFormat.Length + 2));
                AddToPrintBufferLine("  Minimum: " + SassUnit0000.IntToDouble(tEvent.tStat[13].ssMin, 10D).ToString(UtilityFunc.OneDecimalFormat).PadLeft(6) + tEvent.tStat[13].TimeMin.ToString(UtilityFunc.ISO_DateTimeFormat).PadLeft(UtilityFunc.ISO_DateTimeFormat.Length + 2));
                AddNewLine();

                AddToPrintBufferLine(" Barometric Pressure(mmHg):");
                AddToPrintBufferLine("  Maximum: " + tEvent.tStat[14].ssMax.ToString(UtilityFunc.ZeroDecimalFormat).PadLeft(6) + tEvent.tStat[14].TimeMax.ToString(UtilityFunc.ISO_DateTimeFormat).PadLeft(UtilityFunc.ISO_DateTimeFormat.Length + 2));
                AddToPrintBufferLine("  Minimum: " + tEvent.tStat[14].ssMin.ToString(UtilityFunc.ZeroDecimalFormat).PadLeft(6) + tEvent.tStat[14].TimeMin.ToString(UtilityFunc.ISO_DateTimeFormat).PadLeft(UtilityFunc.ISO_DateTimeFormat.Length + 2));
                AddNewLine();

                AddToPrintBufferLine(" Filter Temperature(C):");
                AddToPrintBufferLine("  Maximum: " + SassUnit0000.IntToDouble(tEvent.tStat[0].ssMax, 10D).ToString(UtilityFunc.OneDecimalFormat).PadLeft(6) + tEvent.tStat[0].TimeMax.ToString(UtilityFunc.ISO_DateTimeFormat).PadLeft(UtilityFunc.ISO_DateTimeFormat.Length + 2));
                AddToPrintBufferLine("  Minimum: " + SassUnit0000.IntToDouble(tEvent.tStat[0].ssMin, 10D).ToString(UtilityFunc.OneDecimalFormat).PadLeft(6) + tEvent.tStat[0].TimeMin.ToString(UtilityFunc.ISO_DateTimeFormat).PadLeft(UtilityFunc.ISO_DateTimeFormat.Length + 2));
                AddNewLine();

                AddToPrintBuffer("Warnings", StringAlignment.Near, PrintFontType.SubTitle);
                AddNewLine();

                // Only slot 0 of the filter warning arrays is checked; a zero timestamp means no
                // warning.
                if (tEvent.tWarn.slFilterWarningTimeStamp[0] != 0)
                {
                    DateTime tTimeStamp = UtilityFunc.GetDateTime(tEvent.tWarn.slFilterWarningTimeStamp[0]);

                    AddToPrintBufferLine(" Filter Warning: Yes, Time:" + tTimeStamp.ToString(UtilityFunc.ISO_DateTimeFormat));
                }

                else
                {
                    AddToPrintBufferLine(" Filter Warning: No");
                }

                // The maximum filter difference line appears only when its timestamp is non-zero;
                // there is no "No" line for it.
                if (tEvent.tWarn.slFilterTimeStamp[0] != 0)
                {
                    DateTime tTimeStamp = UtilityFunc.GetDateTime(tEvent.tWarn.slFilterTimeStamp[0]);

                    AddToPrintBufferLine(" Filter Max dT: " + SassUnit0000.IntToDouble(tEvent.tWarn.ssFilterDiff[0], 10D).ToString(UtilityFunc.OneDecimalFormat) + "(C)  " + tTimeStamp.ToString(UtilityFunc.ISO_DateTimeFormat));
                }

                // A zero warning threshold prints N/A. Otherwise both branches print "Yes", and
                // the comparison only picks the sign shown; equal values fall to the "<" branch.
                if (tEvent.tWarn.slElapseWarning != 0)
                {
                    // Both spans are built from raw second counts, e.g. 90061 seconds gives 1 day
                    // 01:01:01.
                    TimeSpan tElapsedSpan = TimeSpan.FromSeconds(tEvent.tSchedule.slElapsed);
                    TimeSpan tWarningSpan = TimeSpan.FromSeconds(tEvent.tWarn.slElapseWarning);

                    if (tEvent.tSchedule.slElapsed > tEvent.tWarn.slElapseWarning)
                    {
                        AddToPrintBufferLine(" Elapse Warning: Yes, Elapsed: " + tElapsedSpan.ToTimeSpanString() + " > Warning: " + tWarningSpan.ToTimeSpanString());
                    }
                    else
                    {
                        AddToPrintBufferLine(" Elapse Warning: Yes, Elapsed: " + tElapsedSpan.ToTimeSpanString() + " < Warning: " + tWarningSpan.ToTimeSpanString());
                    }
                }
                else
                {
                    AddToPrintBufferLine(" Elapse Warning: N/A");
                }
                AddNewLine();

                // Flow warning slots start at 0 instead of 8 but cover the same number of
                // canisters. For example, usCanisters = 3 checks slots 0..3 as canisters 1..4.
                switch (tEvent.tSchedule.usCanisters)
                {
                    case 0:
                        PrintFlowWarning(tEvent, 0, 0, 1);
                        break;
                    case 1:
                        PrintFlowWarning(tEvent, 0, 1, 1);
                        break;
                    case 2:
                        PrintFlowWarning(tEvent, 0, 2, 1);
                        break;
                    case 3:
                        PrintFlowWarning(tEvent, 0, 3, 1);
                        break;
                    case 4:
                        PrintFlowWarning(tEvent, 0, 4, 1);
                        break;
                }

                AddToPrintBuffer("Power Failure", StringAlignment.Near, PrintFontType.SubTitle);
                AddNewLine();

                // Cnt counts only non-zero slots, so the numbering stays consecutive. For example,
                // stamps [a, 0, c] print as Event 1 and Event 2.
                int Cnt = 0;
                for (idx = 0; idx < tEvent.tWarn.slTimeStamp.Length; idx++)
                {
                    if (tEvent.tWarn.slTimeStamp[idx] != 0)
                    {
                        Cnt = Cnt + 1;
                        DateTime tTimeStamp = UtilityFunc.GetDateTime(tEvent.tWarn.slTimeStamp[idx]);

                        AddToPrintBufferLine(" Event " + Cnt.ToString().PadLeft(2) + ": " + tTimeStamp.ToString(UtilityFunc.ISO_DateTimeFormat));
                    }
                }

                // When every slot is zero, a placeholder line is printed so the section is never
                // empty.
                if (Cnt == 0)
                {
                    AddToPrintBufferLine("  --- None ---");
                }
            }

            if (ExecPrintDatalog)
            {
                // With no datalog records there is no datalog page, and no form feed is added
                // after the summary.
                if (DatalogList.Count == 0)
                {
                    return;
                }

                if (ExecPrintEventSummary)
                {
                    // The form feed only separates pages when a summary page comes before this
                    // one.
                    AddFormFeed();
                }

                SetDatalogPage();

                PrintDatalog(tModel, tEvent, DatalogList);
            }
        }

        /// <summary>
        /// Prints one row for each slot from IdxStart to IdxEnd inclusive, with the canister label
        /// rising in step. The column widths 9, 12, 8, 12 and 15 match the header and dashed rule
        /// above them.
        /// </summary>
        void PrintFlowStats(CarbonSASS0000DataStructure.EventType tEvent, int IdxStart, int IdxEnd, int IdxLabel)
        {
            AddToPrintBuffer("Event Flow Statistics", StringAlignment.Near, PrintFontType.SubTitle);
            AddNewLine();

            AddToPrintBufferLine(" Canister Vol-Act(m3)  CV(%)  Flow(L/min) Std Dev(L/min)");

            AddToPrintBufferLine(" -------- ----------- ------- ----------- --------------");

            int idx = IdxStart;

            while (idx <= IdxEnd)
            {
                // The label is right-aligned in 6 characters and then padded to 9. Volume uses a
                // scale of 1000, CV a scale of 10, and flow mean and standard deviation a scale of
                // 100.
                AddToPrintBufferLine(
                    IdxLabel.ToString().PadLeft(6).PadRight(9) +
                    SassUnit0000.IntToDouble(tEvent.tStat[idx].ssIEngr, 1000D).ToString(UtilityFunc.ThreeDecimalFormat).PadLeft(12) +
                    SassUnit0000.IntToDouble(tEvent.tStat[idx].ssCV, 10D).ToString(UtilityFunc.OneDecimalFormat).PadLeft(8) +
                    SassUnit0000.IntToDouble(tEvent.tStat[idx].ssMean, 100D).ToString(UtilityFunc.TwoDecimalFormat).PadLeft(12) +
                    SassUnit0000.IntToDouble(tEvent.tStat[idx].ssStdDev, 100D).ToString(UtilityFunc.TwoDecimalFormat).PadLeft(15)
                    );

                idx++;
                IdxLabel++;
            }

            AddNewLine();
        }

        /// <summary>
        /// Prints a row for each slot from IdxStart to IdxEnd inclusive. A non-zero flow value
        /// marks a warning and is shown with its timestamp. A zero flow value gives a short "No"
        /// row with no value columns.
        /// </summary>
        void PrintFlowWarning(CarbonSASS0000DataStructure.EventType tEvent, int IdxStart, int IdxEnd, int IdxLabel)
        {
            AddToPrintBuffer("Flow Warnings", StringAlignment.Near, PrintFontType.SubTitle);
            AddNewLine();

            AddToPrintBufferLine(" Canister Warning Flow(L/min) Date/Time");
            AddToPrintBufferLine(" -------- ------- ----------- -------------------");

            int idx = IdxStart;

            while (idx <= IdxEnd)
            {
                if (tEvent.tWarn.ssFlow[idx] != 0)
                {
                    AddToPrintBufferLine(
                        IdxLabel.ToString().PadLeft(6).PadRight(9) +
                        "   Yes  " +
                        SassUnit0000.IntToDouble(tEvent.tWarn.ssFlow[idx], 100D).ToString(UtilityFunc.TwoDecimalFormat).PadLeft(12) +
                        UtilityFunc.GetDateTime(tEvent.tWarn.slFlowTimeStamp[idx]).ToString(UtilityFunc.ISO_DateTimeFormat).PadLeft(20)
                        );
                }
                else
                {
                    AddToPrintBufferLine(
                        IdxLabel.ToString().PadLeft(6).PadRight(9) +
                        "   No   "
                        );
                }
                idx++;
                IdxLabel++;
            }

            AddNewLine();

            // The cut-off row appears only when the option is on and a cut-off canister is
            // recorded. The canister number goes in the label column, and the trailing blank line
            // is added only with that row.
            if (ShowFlowCutOffWarning)
            {
                if (tEvent.tWarn.ssFlowCutCan != 0)
                {
                    AddToPrintBufferLine(
                        tEvent.tWarn.ssFlowCutCan.ToString().PadLeft(6).PadRight(9) +
                        " CutOff " +
                        SassUnit0000.IntToDouble(tEvent.tWarn.ssFlowCutValue, 100D).ToString(UtilityFunc.TwoDecimalFormat).PadLeft(12) +
                        tEvent.tWarn.FlowCutTimeStamp.ToString(UtilityFunc.ISO_DateTimeFormat).PadLeft(20)
                        );

                    AddNewLine();
                }
            }
        }

        /// <summary>
        /// The parameters carry the same data as the shared fields of the same names and hide them
        /// inside this method. The header and rows are built with matching column widths, so each
        /// added column extends all three header lines equally.
        /// </summary>
        void PrintDatalog(CarbonSASS0000DataStructure.ModelType tModel, CarbonSASS0000DataStructure.EventType tEvent, List<CarbonSASS0000DataStructure.DatalogType> DatalogList)
        {
            int sFilterMinIdx = 1;
            int sFilterMaxIdx = 1;
            int sFlowMinIdx = 1;
            int sFlowMaxIdx = 1;
            String buffer1;
            String buffer2;
            String buffer3;

            // There is always one filter column. Flow columns run from 1 to usCanisters + 1, so
            // usCanisters = 2 gives FlowRate 1..3. Any other value keeps the defaults of one
            // filter column and one flow column.
            switch (tEvent.tSchedule.usCanisters)
            {
                case 0:
                    sFilterMinIdx = 1;
                    sFilterMaxIdx = 1;
                    sFlowMinIdx = 1;
                    sFlowMaxIdx = 1;
                    break;
                case 1:
                    sFilterMinIdx = 1;
                    sFilterMaxIdx = 1;
                    sFlowMinIdx = 1;
                    sFlowMaxIdx = 2;
                    break;
                case 2:
                    sFilterMinIdx = 1;
                    sFilterMaxIdx = 1;
                    sFlowMinIdx = 1;
                    sFlowMaxIdx = 3;
                    break;
                case 3:
                    sFilterMinIdx = 1;
                    sFilterMaxIdx = 1;
                    sFlowMinIdx = 1;
                    sFlowMaxIdx = 4;
                    break;
                case 4:
                    sFilterMinIdx = 1;
                    sFilterMaxIdx = 1;
                    sFlowMinIdx = 1;
                    sFlowMaxIdx = 5;
                    break;
            }

            AddToHeader("Datalog Report", StringAlignment.Center, PrintFontType.MainTitle);
            AddToHeader("Unit:" + tModel.ssUnitID, StringAlignment.Center, PrintFontType.SubTitle);

            // The three strings become the three header lines: names, units and a dashed rule.
            // They start with the date/time, ambient temperature and pressure columns.
            buffer1 = "                    Ambient Ambient";
            buffer2 = "Date/Time               (C)  (mmHg)";
            buffer3 = "------------------- ------- -------";

            int Cnt1 = 1;
            for (int idx = sFilterMinIdx; idx <= sFilterMaxIdx; idx++)
            {
                // Each filter column adds 9 characters to every header line (" Filter 1", "
                // (C)", " --------").
                buffer1 = buffer1 + " Filter " + idx.ToString();
                buffer2 += "      (C)";
                buffer3 += " --------";
                Cnt1++;
            }

            int Cnt2 = 1;
            for (int idx = sFlowMinIdx; idx <= sFlowMaxIdx; idx++)
            {
                // Each flow column adds 11 characters to every header line, matching the width-11
                // flow values in each row.
                buffer1 = buffer1 + " FlowRate " + idx.ToString();
                buffer2 += "    (L/min)";
                buffer3 += " ----------";
                Cnt2++;
            }

            // The pump box column always comes last, 8 characters wide, matching slot 15 at the
            // end of each row.
            buffer1 += " PumpBox";
            buffer2 += "     (C)";
            buffer3 += " -------";

            AddToHeader(buffer1, StringAlignment.Center, PrintFontType.Context);
            AddToHeader(buffer2, StringAlignment.Center, PrintFontType.Context);
            AddToHeader(buffer3, StringAlignment.Center, PrintFontType.Context);

            for (int Cnt = 0; Cnt < DatalogList.Count; Cnt++)
            {
                CarbonSASS0000DataStructure.DatalogType tDatalog = DatalogList[Cnt];

                // Each row starts with the timestamp, ambient temperature from slot 13 at one
                // decimal, and raw pressure from slot 14, each right-aligned in 8 characters.
                String printbuff = tDatalog.TimeStamp.ToString(UtilityFunc.ISO_DateTimeFormat) + SassUnit0000.IntToDouble(tDatalog.ssMean[13], 10D).ToString(UtilityFunc.OneDecimalFormat).PadLeft(8) + tDatalog.ssMean[14].ToString().PadLeft(8);

                // The filter temperature from slot 0 (width 9) comes first, then flows from slot 8
                // up to 8 + usCanisters (width 11 each). For example, usCanisters = 1 adds slots 8
                // and 9.
                switch (tEvent.tSchedule.usCanisters)
                {
                    case 0:
                        printbuff = printbuff + SassUnit0000.IntToDouble(tDatalog.ssMean[0], 10D).ToString(UtilityFunc.OneDecimalFormat).PadLeft(9);
                        printbuff = printbuff + SassUnit0000.IntToDouble(tDatalog.ssMean[8], 100D).ToString(UtilityFunc.TwoDecimalFormat).PadLeft(11);
                        break;
                    case 1:
                        printbuff = printbuff + SassUnit0000.IntToDouble(tDatalog.ssMean[0], 10D).ToString(UtilityFunc.OneDecimalFormat).PadLeft(9);
                        printbuff = printbuff + SassUnit0000.IntToDouble(tDatalog.ssMean[8], 100D).ToString(UtilityFunc.TwoDecimalFormat).PadLeft(11);
                        printbuff = printbuff + SassUnit0000.IntToDouble(tDatalog.ssMean[9], 100D).ToString(UtilityFunc.TwoDecimalFormat).PadLeft(11);
                        break;
                    case 2:
                        printbuff = printbuff + SassUnit0000.IntToDouble(tDatalog.ssMean[0], 10D).ToString(UtilityFunc.OneDecimalFormat).PadLeft(9);
                        printbuff = printbuff + SassUnit0000.IntToDouble(tDatalog.ssMean[8], 100D).ToString(UtilityFunc.TwoDecimalFormat).PadLeft(11);
                        printbuff = printbuff + SassUnit0000.IntToDouble(tDatalog.ssMean[9], 100D).ToString(UtilityFunc.TwoDecimalFormat).PadLeft(11);
                        printbuff = printbuff + SassUnit0000.IntToDouble(tDatalog.ssMean[10], 100D).ToString(UtilityFunc.TwoDecimalFormat).PadLeft(11);
                        break;
                    case 3:
                        printbuff = printbuff + SassUnit0000.IntToDouble(tDatalog.ssMean[0], 10D).ToString(UtilityFunc.OneDecimalFormat).PadLeft(9);
                        printbuff = printbuff + SassUnit0000.IntToDouble(tDatalog.ssMean[8], 100D).ToString(UtilityFunc.TwoDecimalFormat).PadLeft(11);
                        printbuff = printbuff + SassUnit0000.IntToDouble(tDatalog.ssMean[9], 100D).ToString(UtilityFunc.TwoDecimalFormat).PadLeft(11);
                        printbuff = printbuff + SassUnit0000.IntToDouble(tDatalog.ssMean[10], 100D).ToString(UtilityFunc.TwoDecimalFormat).PadLeft(11);
                        printbuff = printbuff + SassUnit0000.IntToDouble(tDatalog.ssMean[11], 100D).ToString(UtilityFunc.TwoDecimalFormat).PadLeft(11);
                        break;
                    case 4:
                        printbuff = printbuff + SassUnit0000.IntToDouble(tDatalog.ssMean[0], 10D).ToString(UtilityFunc.OneDecimalFormat).PadLeft(9);
                        printbuff = printbuff + SassUnit0000.IntToDouble(tDatalog.ssMean[8], 100D).ToString(UtilityFunc.TwoDecimalFormat).PadLeft(11);
                        printbuff = printbuff + SassUnit0000.IntToDouble(tDatalog.ssMean[9], 100D).ToString(UtilityFunc.TwoDecimalFormat).PadLeft(11);
                        printbuff = printbuff + SassUnit0000.IntToDouble(tDatalog.ssMean[10], 100D).ToString(UtilityFunc.TwoDecimalFormat).PadLeft(11);
                        printbuff = printbuff + SassUnit0000.IntToDouble(tDatalog.ssMean[11], 100D).ToString(UtilityFunc.TwoDecimalFormat).PadLeft(11);
                        printbuff = printbuff + SassUnit0000.IntToDouble(tDatalog.ssMean[12], 100D).ToString(UtilityFunc.TwoDecimalFormat).PadLeft(11);
                        break;
                }

                printbuff = printbuff + SassUnit0000.IntToDouble(tDatalog.ssMean[15], 10D).ToString(UtilityFunc.OneDecimalFormat).PadLeft(8);

                // Rows are centered the same way as the header lines so the columns line up with
                // the header.
                AddToPrintBufferLine(printbuff, StringAlignment.Center);
            }
        }
    }
}

/*
 * Turns a binary event file into a printable report. BuildPrintBuffer reads a model header, an
 * event record and, if datalog printing is on, the datalog records that follow them, all through
 * one reader. It holds them in the class fields and calls ProcessDataBuffer, which appends an
 * event summary, a datalog table or both to the inherited print buffer. The fields are valid only
 * while BuildPrintBuffer runs, because its finally block clears them, so ProcessDataBuffer and its
 * helpers must be called from inside it. EvtToTxt then writes the buffer to a text file, while
 * BeginPageEvent only fills it.
 */
using ClassLibraryBase;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace JalmeRa
{
    public abstract class LegacySASS0040Print : LegacySASS0030BinToGrid
    {
        /// <summary>
        /// The parsed model, event and datalog records are shared with ProcessDataBuffer through
        /// these fields. They are set at the start of each BuildPrintBuffer call and cleared again
        /// in its finally block.
        /// </summary>
        private SASS0000DataStructure.ModelType tModel ;
        private SASS0000DataStructure.EventType tEvent ;
        private List<SASS0000DataStructure.DatalogType> DatalogList;

        /// <summary>
        /// The conversion runs in a fixed order: the base conversion, then building the report from
        /// the same event file, then writing the buffer to the text file. WritePrintBuffer runs
        /// even if the build caught an exception, so it writes whatever the buffer holds at that
        /// point.
        /// </summary>
        public override void EvtToTxt(String FileNameEVT, String FileNameTXT)
        {
            base.EvtToTxt(FileNameEVT, FileNameTXT);
            BuildPrintBuffer(FileNameEVT);
            WritePrintBuffer(FileNameTXT);
        }

        /// <summary>
        /// Fills the print buffer for the node's file after the base handling, without writing any
        /// text file.
        /// </summary>
        public override void BeginPageEvent(FileNodeControl NodeCtrl)
        {
            base.BeginPageEvent(NodeCtrl);
            BuildPrintBuffer(NodeCtrl.FullPath);
        }
        /// <summary>
        /// Parses the event file at FileNameEVT and passes its contents to ProcessDataBuffer. Any
        /// exception is shown through AccessoryLibrary.ShowException and is not rethrown, so
        /// callers continue as if the build succeeded.
        /// </summary>
        private void BuildPrintBuffer(String FileNameEVT)
        {
            BinaryReader ReadEvt = null;
            try
            {
                ReadEvt = new BinaryReader(new FileStream(FileNameEVT, FileMode.Open, FileAccess.Read));
                // The model record must be read before the event record, because both are taken in
                // sequence from the same stream position.
                tModel = SASS0000DataStructure.ModelType.Read(ReadEvt, DataSwapType.NoSwap);
                tEvent = SASS0000DataStructure.EventType.Read(ReadEvt, DataSwapType.NoSwap);
                // If either record fails to parse, no report is produced for the file and no
                // datalog records are read.
                if ((tModel != null) && (tEvent != null))
                {
                    // A fresh list is made for each file. Without datalog printing it stays empty,
                    // and ProcessDataBuffer relies on it being non-null.
                    DatalogList = new List<SASS0000DataStructure.DatalogType>();
                    if (ExecPrintDatalog)
                    {
                        SASS0000DataStructure.DatalogType Datalog = SASS0000DataStructure.DatalogType.Read(ReadEvt, DataSwapType.NoSwap);
						// Reading stops at the first null record or the first record whose
						// timestamp is zero. That record is not added to the list.
						while (Datalog != null)
							{
								if (Datalog.slTimeStamp == 0)
								{
									break;
								}
								DatalogList.Add(Datalog);
								Datalog = SASS0000DataStructure.DatalogType.Read(ReadEvt, DataSwapType.NoSwap);
							}
                    }
					ProcessDataBuffer();
				}
            }
            catch (Exception ex) { AccessoryLibrary.ShowException(ex); }
            finally
            {
                // Cleanup runs whether or not parsing succeeded. The records are dropped so that
                // no stale data from this file reaches a later call.
                if (DatalogList != null)
                {
                    DatalogList.Clear();
                }
                tModel = null;
                tEvent = null;
                if (ReadEvt != null)
                {
                    ReadEvt.Close();
                    ReadEvt.Dispose();
                }
            }
        }

        /// <summary>
        /// Appends the report sections in order: the event summary if ExecPrintEventSummary is set,
        /// then the datalog table if ExecPrintDatalog is set. It reads tModel, tEvent and
        /// DatalogList, so it is only valid during BuildPrintBuffer.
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
                AddToPrintBufferLine(" Elapse:      " + tEvent.tSchedule.TsElapsed.ToTimeSpanString());
                AddToPrintBufferLine(" Unit ID:     " + tModel.ssUnitID.ToString());
                AddNewLine();

                AddToPrintBuffer("Event Average Parameters", StringAlignment.Near, PrintFontType.SubTitle);
                AddNewLine();
                // Index 13 of tStat is printed as ambient temperature, index 14 as barometric
                // pressure and index 0 as filter temperature. Pressure is printed unscaled, while
                // the temperatures go through IntToDouble with 10 and one decimal.
                AddToPrintBufferLine(" Ambient Temperature(C):    " + (SassUnit0000.IntToDouble(tEvent.tStat[13].ssMean, 10)).ToString(UtilityFunc.OneDecimalFormat));
                AddToPrintBufferLine(" Barometric Pressure(mmHg): " + (tEvent.tStat[14].ssMean).ToString());
                AddToPrintBufferLine(" Filter Temperature(C):     " + (SassUnit0000.IntToDouble(tEvent.tStat[0].ssMean, 10)).ToString(UtilityFunc.OneDecimalFormat));
                AddNewLine();

                // Maps the canister count to the flow stat indices. Flows start at index 8 and end
                // at 8 plus usCanisters, so a count of 2 prints indices 8 to 10 labelled 1 to 3. A
                // count above 4 matches no case, and the flow section is skipped.
                switch (tEvent.tSchedule.usCanisters)
                {
                    case 0: PrintFlowStats(tEvent, 8, 8, 1); break;
                    case 1: PrintFlowStats(tEvent, 8, 9, 1); break;
                    case 2: PrintFlowStats(tEvent, 8, 10, 1); break;
                    case 3: PrintFlowStats(tEvent, 8, 11, 1); break;
                    case 4: PrintFlowStats(tEvent, 8, 12, 1); break;
                }

                AddToPrintBuffer("Event Maximum/Minimum Statistics", StringAlignment.Near, PrintFontType.SubTitle);
                AddNewLine();
                AddToPrintBufferLine(" Ambient Temperature(C):");
                // The value is right-padded into 6 characters. The timestamp is padded to the
                // format length plus 2, which puts two spaces between the columns.
                AddToPrintBufferLine("  Maximum: " + (SassUnit0000.IntToDouble(tEvent.tStat[13].ssMax, 10)).ToString(UtilityFunc.OneDecimalFormat).PadLeft(6) + tEvent.tStat[13].TimeMax.ToString(UtilityFunc.ISO_DateTimeFormat).PadLeft(UtilityFunc.ISO_DateTimeFormat.Length + 2));
                AddToPrintBufferLine("  Minimum: " + (SassUnit0000.IntToDouble(tEvent.tStat[13].ssMin, 10)).ToString(UtilityFunc.OneDecimalFormat).PadLeft(6) + tEvent.tStat[13].TimeMin.ToString(UtilityFunc.ISO_DateTimeFormat).PadLeft(UtilityFunc.ISO_DateTimeFormat.Length + 2));
                AddNewLine();
                AddToPrintBufferLine(" Barometric Pressure(mmHg):");
                AddToPrintBufferLine("  Maximum: " + (tEvent.tStat[14].ssMax).ToString(UtilityFunc.ZeroDecimalFormat).PadLeft(6) + tEvent.tStat[14].TimeMax.ToString(UtilityFunc.ISO_DateTimeFormat).PadLeft(UtilityFunc.ISO_DateTimeFormat.Length + 2));
                AddToPrintBufferLine("  Minimum: " + (tEvent.tStat[14].ssMin).ToString(UtilityFunc.ZeroDecimalFormat).PadLeft(6) + tEvent.tStat[14].TimeMin.ToString(UtilityFunc.ISO_DateTimeFormat).PadLeft(UtilityFunc.ISO_DateTimeFormat.Length + 2));
                AddNewLine();
                AddToPrintBufferLine(" Filter Temperature(C):");
                AddToPrintBufferLine("  Maximum: " + (SassUnit0000.IntToDouble(tEvent.tStat[0].ssMax, 10)).ToString(UtilityFunc.OneDecimalFormat).PadLeft(6) + tEvent.tStat[0].TimeMax.ToString(UtilityFunc.ISO_DateTimeFormat).PadLeft(UtilityFunc.ISO_DateTimeFormat.Length + 2));
                AddToPrintBufferLine("  Minimum: " + (SassUnit0000.IntToDouble(tEvent.tStat[0].ssMin, 10)).ToString(UtilityFunc.OneDecimalFormat).PadLeft(6) + tEvent.tStat[0].TimeMin.ToString(UtilityFunc.ISO_DateTimeFormat).PadLeft(UtilityFunc.ISO_DateTimeFormat.Length + 2));
                AddNewLine();

                AddToPrintBuffer("Warnings", StringAlignment.Near, PrintFontType.SubTitle);
                AddNewLine();
                // Only slot 0 of each filter warning array is reported. A zero timestamp means no
                // warning was recorded.
                if (tEvent.tWarn.slFilterWarningTimeStamp[0] != 0)
                {
                    DateTime WarnTime = UtilityFunc.GetDateTime(tEvent.tWarn.slFilterWarningTimeStamp[0]);
                    AddToPrintBufferLine(" Filter Warning: Yes, Time:" + WarnTime.ToString(UtilityFunc.ISO_DateTimeFormat));
                }
                else
                {
                    AddToPrintBufferLine(" Filter Warning: No");
                }
                // The max temperature difference line appears only when its timestamp is non-zero.
                // No placeholder line is printed otherwise.
                if (tEvent.tWarn.slFilterTimeStamp[0] != 0)
                {
                    DateTime WarnTime = UtilityFunc.GetDateTime(tEvent.tWarn.slFilterTimeStamp[0]);
                    AddToPrintBufferLine(" Filter Max dT: " + (SassUnit0000.IntToDouble(tEvent.tWarn.ssFilterDiff[0], 10)).ToString(UtilityFunc.OneDecimalFormat) + "(C)  " + WarnTime.ToString(UtilityFunc.ISO_DateTimeFormat));
                }
                // A zero warning threshold prints N/A. Otherwise both values are shown as
                // timespans, and the comparison of the raw second counts chooses which sign is
                // printed between them.
                if (tEvent.tWarn.slElapseWarning != 0)
                {
                    TimeSpan Elapsed = TimeSpan.FromSeconds(tEvent.tSchedule.slElapsed);
                    TimeSpan ElapsedWarning = TimeSpan.FromSeconds(tEvent.tWarn.slElapseWarning);
                    if (tEvent.tSchedule.slElapsed > tEvent.tWarn.slElapseWarning)
                    {
                        AddToPrintBufferLine(" Elapse Warning: Yes, Elapsed: " + Elapsed.ToTimeSpanString() + " > Warning: " + ElapsedWarning.ToTimeSpanString());
                    }
                    else
                    {
                        AddToPrintBufferLine(" Elapse Warning: Yes, Elapsed: " + Elapsed.ToTimeSpanString() + " < Warning: " + ElapsedWarning.ToTimeSpanString());
                    }
                }
                else
                {
                    AddToPrintBufferLine(" Elapse Warning: N/A");
                }
                AddNewLine();

                // Uses the same canister mapping as the stats table, but warning flows start at
                // index 0. A count of 2 reports ssFlow[0] to ssFlow[2] as canisters 1 to 3.
                switch (tEvent.tSchedule.usCanisters)
                {
                    case 0: PrintFlowWarning(tEvent, 0, 0, 1); break;
                    case 1: PrintFlowWarning(tEvent, 0, 1, 1); break;
                    case 2: PrintFlowWarning(tEvent, 0, 2, 1); break;
                    case 3: PrintFlowWarning(tEvent, 0, 3, 1); break;
                    case 4: PrintFlowWarning(tEvent, 0, 4, 1); break;
                }

                AddToPrintBuffer("Power Failure", StringAlignment.Near, PrintFontType.SubTitle);
                AddNewLine();
                // idx counts only the non-zero timestamps, so numbering has no gaps. For example,
                // stamps {0, a, 0, b} print as Event 1 at a and Event 2 at b. If all are zero,
                // "None" is printed instead.
                int idx = 0;
                for (int i = 0; i < tEvent.tWarn.slTimeStamp.Length; i++)
                {
                    if (tEvent.tWarn.slTimeStamp[i] != 0)
                    {
                        idx++;
                        DateTime WarnTime = UtilityFunc.GetDateTime(tEvent.tWarn.slTimeStamp[i]);
                        AddToPrintBufferLine(" Event " + idx.ToString().PadLeft(2) + ": " + WarnTime.ToString(UtilityFunc.ISO_DateTimeFormat));
                    }
                }
                if (idx == 0)
                {
                    AddToPrintBufferLine("  --- None ---");
                }
            }
            if (ExecPrintDatalog)
            {
                // An empty datalog list adds nothing: there is no form feed and no datalog page,
                // whatever the summary did.
                if (DatalogList.Count == 0)
                {
                    return;
                }
                // The form feed is added only when a summary page came first, so the datalog table
                // starts on its own page.
                if (ExecPrintEventSummary)
                {
                    AddFormFeed();
                }

                SetDatalogPage();
                PrintDatalog(tModel, tEvent, DatalogList);
            }
        }

        /// <summary>
        /// Appends a flow table with one row per stat index from IdxStart to IdxEnd inclusive. The
        /// canister label starts at IdxLabel and goes up by one per row. Each column's pad width
        /// (9, 12, 8, 12, 15) matches the dash group under its header, so values line up
        /// right-aligned.
        /// </summary>
        private void PrintFlowStats(SASS0000DataStructure.EventType tEvent,
                                    Int32 IdxStart,
                                    Int32 IdxEnd,
                                    Int32 IdxLabel)
        {
            AddToPrintBuffer("Event Flow Statistics", StringAlignment.Near, PrintFontType.SubTitle);
            AddNewLine();
            AddToPrintBufferLine(" Canister Vol-Act(m3)  CV(%)  Flow(L/min) Std Dev(L/min)");
            AddToPrintBufferLine(" -------- ----------- ------- ----------- --------------");
            for (int i = IdxStart; i <= IdxEnd; i++)
            {
                // The scale passed to IntToDouble matches the number of decimals printed: 1000 for
                // three, 10 for one and 100 for two. The label is padded to 6 and then to 9, so
                // "1" lands under the right end of "Canister".
                AddToPrintBufferLine(
                    IdxLabel.ToString().PadLeft(6).PadRight(9) +
                    (SassUnit0000.IntToDouble(tEvent.tStat[i].ssIEngr, 1000)).ToString(UtilityFunc.ThreeDecimalFormat).PadLeft(12) +
                    (SassUnit0000.IntToDouble(tEvent.tStat[i].ssCV, 10)).ToString(UtilityFunc.OneDecimalFormat).PadLeft(8) +
                    (SassUnit0000.IntToDouble(tEvent.tStat[i].ssMean, 100)).ToString(UtilityFunc.TwoDecimalFormat).PadLeft(12) +
                    (SassUnit0000.IntToDouble(tEvent.tStat[i].ssStdDev, 100)).ToString(UtilityFunc.TwoDecimalFormat).PadLeft(15));
                IdxLabel++;
            }
            AddNewLine();
        }

        /// <summary>
        /// Appends one row per warning index from IdxStart to IdxEnd inclusive. A non-zero ssFlow
        /// means a warning with its value and time, and a zero means a row with "No" only. The
        /// column widths 9, 8, 12 and 20 match the dash groups.
        /// </summary>
        private void PrintFlowWarning(SASS0000DataStructure.EventType tEvent,
                                      Int32 IdxStart,
                                      Int32 IdxEnd,
                                      Int32 IdxLabel)
        {
            AddToPrintBuffer("Flow Warnings", StringAlignment.Near, PrintFontType.SubTitle);
            AddNewLine();
            AddToPrintBufferLine(" Canister Warning Flow(L/min) Date/Time");
            AddToPrintBufferLine(" -------- ------- ----------- -------------------");

            for (int i = IdxStart; i <= IdxEnd; i++)
            {
                if (tEvent.tWarn.ssFlow[i] != 0)
                {
                    // The timestamp is converted only for flagged rows. A zero flow skips it and
                    // prints a short row with no value or time.
                    DateTime WarnTime = UtilityFunc.GetDateTime(tEvent.tWarn.slFlowTimeStamp[i]);
                    AddToPrintBufferLine(
                        IdxLabel.ToString().PadLeft(6).PadRight(9) +
                        "   Yes  " +
                        (SassUnit0000.IntToDouble(tEvent.tWarn.ssFlow[i], 100)).ToString(UtilityFunc.TwoDecimalFormat).PadLeft(12) +
                        WarnTime.ToString(UtilityFunc.ISO_DateTimeFormat).PadLeft(20));
                }
                else
                {
                    AddToPrintBufferLine(
                        IdxLabel.ToString().PadLeft(6).PadRight(9) +
                        "   No   ");
                }
                IdxLabel++;
            }
            AddNewLine();
            // Adds a cutoff row when the flag is set and ssFlowCutCan is non-zero. ssFlowCutCan
            // itself fills the canister column, so the reported canister comes from the record and
            // not from the loop label.
            if (ShowFlowCutOffWarning && tEvent.tWarn.ssFlowCutCan != 0)
            {
                AddToPrintBufferLine(
                    tEvent.tWarn.ssFlowCutCan.ToString().PadLeft(6).PadRight(9) +
                    " CutOff " +
                    (SassUnit0000.IntToDouble(tEvent.tWarn.ssFlowCutValue, 100)).ToString(UtilityFunc.TwoDecimalFormat).PadLeft(12) +
                    tEvent.tWarn.FlowCutTimeStamp.ToString(UtilityFunc.ISO_DateTimeFormat).PadLeft(20));

                AddNewLine();
            }
        }

        /// <summary>
        /// Builds a datalog table with one filter column, a flow column for each canister slot and
        /// a pump box column. It adds the title and three column-header lines to the page header,
        /// then one centred line per record. It uses the model and event passed in and reads
        /// nothing else from the fields.
        /// </summary>
        private void PrintDatalog(SASS0000DataStructure.ModelType tModel, SASS0000DataStructure.EventType tEvent, List<SASS0000DataStructure.DatalogType> DatalogList)
        {
            // The defaults give one filter and one flow column when usCanisters is above 4. In
            // that case the row switch below adds neither filter nor flow values, so the rows come
            // out shorter than the header.
            Int32 IdxFilterStart = 1;
            Int32 IdxFilterEnd = 1;
            Int32 IdxFlowStart = 1;
            Int32 IdxFlowEnd = 1;
            // IdxFlowEnd is usCanisters plus 1, so a count of 3 gives four flow columns, FlowRate
            // 1 to 4. This matches the ssMean indices 8 to 11 used for that count in the row
            // switch.
            switch (tEvent.tSchedule.usCanisters)
            {
                case 0: IdxFilterStart = 1; IdxFilterEnd = 1; IdxFlowStart = 1; IdxFlowEnd = 1; break;
                case 1: IdxFilterStart = 1; IdxFilterEnd = 1; IdxFlowStart = 1; IdxFlowEnd = 2; break;
                case 2: IdxFilterStart = 1; IdxFilterEnd = 1; IdxFlowStart = 1; IdxFlowEnd = 3; break;
                case 3: IdxFilterStart = 1; IdxFilterEnd = 1; IdxFlowStart = 1; IdxFlowEnd = 4; break;
                case 4: IdxFilterStart = 1; IdxFilterEnd = 1; IdxFlowStart = 1; IdxFlowEnd = 5; break;
            }

            AddToHeader("Datalog Report", StringAlignment.Center, PrintFontType.MainTitle);
            AddToHeader("Unit:" + tModel.ssUnitID.ToString(), StringAlignment.Center, PrintFontType.SubTitle);
            String Header0 = "                    Ambient Ambient";
            String Header1 = "Date/Time               (C)  (mmHg)";
            String Header2 = "------------------- ------- -------";
            // Each filter and flow column adds matching text to all three header lines. The widths
            // 9 and 11 equal the PadLeft widths used for their values in each row.
            for (int i = IdxFilterStart; i <= IdxFilterEnd; i++)
            {
                Header0 += " Filter " + i.ToString();
                Header1 += "      (C)";
                Header2 += " --------";
            }
            for (int i = IdxFlowStart; i <= IdxFlowEnd; i++)
            {
                Header0 += " FlowRate " + i.ToString();
                Header1 += "    (L/min)";
                Header2 += " ----------";
            }
            Header0 += " PumpBox";
            Header1 += "     (C)";
            Header2 += " -------";

            AddToHeader(Header0, StringAlignment.Center, PrintFontType.Context);
            AddToHeader(Header1, StringAlignment.Center, PrintFontType.Context);
            AddToHeader(Header2, StringAlignment.Center, PrintFontType.Context);

            for (int j = 0; j < DatalogList.Count; j++)
            {
                SASS0000DataStructure.DatalogType Datalog = DatalogList[j];
                // Each row starts with the timestamp, then ambient temperature from ssMean[13] and
                // pressure from ssMean[14], each padded to 8 to match the "-------" header groups.
                // Pressure is printed unscaled.
                String Line = Datalog.TimeStamp.ToString(UtilityFunc.ISO_DateTimeFormat) +
                    (SassUnit0000.IntToDouble(Datalog.ssMean[13], 10)).ToString(UtilityFunc.OneDecimalFormat).PadLeft(8) +
                    (Datalog.ssMean[14]).ToString().PadLeft(8);
                // Each case appends ssMean[0] as the filter value, then ssMean[8] up to ssMean[8 +
                // usCanisters] as flows. This keeps the column count equal to the header built
                // above.
                switch (tEvent.tSchedule.usCanisters)
                {
                    case 0:
                        Line += (SassUnit0000.IntToDouble(Datalog.ssMean[0], 10)).ToString(UtilityFunc.OneDecimalFormat).PadLeft(9);
                        Line += (SassUnit0000.IntToDouble(Datalog.ssMean[8], 100)).ToString(UtilityFunc.TwoDecimalFormat).PadLeft(11);
                        break;
                    case 1:
                        Line += (SassUnit0000.IntToDouble(Datalog.ssMean[0], 10)).ToString(UtilityFunc.OneDecimalFormat).PadLeft(9);
                        Line += (SassUnit0000.IntToDouble(Datalog.ssMean[8], 100)).ToString(UtilityFunc.TwoDecimalFormat).PadLeft(11);
                        Line += (SassUnit0000.IntToDouble(Datalog.ssMean[9], 100)).ToString(UtilityFunc.TwoDecimalFormat).PadLeft(11);
                        break;
                    case 2:
                        Line += (SassUnit0000.IntToDouble(Datalog.ssMean[0], 10)).ToString(UtilityFunc.OneDecimalFormat).PadLeft(9);
                        Line += (SassUnit0000.IntToDouble(Datalog.ssMean[8], 100)).ToString(UtilityFunc.TwoDecimalFormat).PadLeft(11);
                        Line += (SassUnit0000.IntToDouble(Datalog.ssMean[9], 100)).ToString(UtilityFunc.TwoDecimalFormat).PadLeft(11);
                        Line += (SassUnit0000.IntToDouble(Datalog.ssMean[10], 100)).ToString(UtilityFunc.TwoDecimalFormat).PadLeft(11);
                        break;
                    case 3:
                        Line += (SassUnit0000.IntToDouble(Datalog.ssMean[0], 10)).ToString(UtilityFunc.OneDecimalFormat).PadLeft(9);
                        Line += (SassUnit0000.IntToDouble(Datalog.ssMean[8], 100)).ToString(UtilityFunc.TwoDecimalFormat).PadLeft(11);
                        Line += (SassUnit0000.IntToDouble(Datalog.ssMean[9], 100)).ToString(UtilityFunc.TwoDecimalFormat).PadLeft(11);
                        Line += (SassUnit0000.IntToDouble(Datalog.ssMean[10], 100)).ToString(UtilityFunc.TwoDecimalFormat).PadLeft(11);
                        Line += (SassUnit0000.IntToDouble(Datalog.ssMean[11], 100)).ToString(UtilityFunc.TwoDecimalFormat).PadLeft(11);
                        break;
                    case 4:
                        Line += (SassUnit0000.IntToDouble(Datalog.ssMean[0], 10)).ToString(UtilityFunc.OneDecimalFormat).PadLeft(9);
                        Line += (SassUnit0000.IntToDouble(Datalog.ssMean[8], 100)).ToString(UtilityFunc.TwoDecimalFormat).PadLeft(11);
                        Line += (SassUnit0000.IntToDouble(Datalog.ssMean[9], 100)).ToString(UtilityFunc.TwoDecimalFormat).PadLeft(11);
                        Line += (SassUnit0000.IntToDouble(Datalog.ssMean[10], 100)).ToString(UtilityFunc.TwoDecimalFormat).PadLeft(11);
                        Line += (SassUnit0000.IntToDouble(Datalog.ssMean[11], 100)).ToString(UtilityFunc.TwoDecimalFormat).PadLeft(11);
                        Line += (SassUnit0000.IntToDouble(Datalog.ssMean[12], 100)).ToString(UtilityFunc.TwoDecimalFormat).PadLeft(11);
                        break;
                }
                // ssMean[15] fills the final PumpBox column and is padded to 8 to match its header
                // group.
                Line += (SassUnit0000.IntToDouble(Datalog.ssMean[15], 10)).ToString(UtilityFunc.OneDecimalFormat).PadLeft(8);

                // Rows are centred in the same way as the header lines, so the column positions
                // stay aligned with the header text.
                AddToPrintBufferLine(Line, StringAlignment.Center);
            }
        }
    }
}

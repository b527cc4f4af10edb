/*
 * Turns an event file into print-ready text: it reads one event record and, optionally, the
 * datalog records that follow it, then fills the inherited print buffer with an event summary page
 * and a datalog table. Both entry points run the base implementation first and then call
 * BuildPrintBuffer. EvtToTxt then writes the finished buffer to a text file, while BeginPageEvent
 * leaves the buffer for page printing. The fields tEvent and DatalogList pass data from
 * BuildPrintBuffer to ProcessDataBuffer. They are reset in BuildPrintBuffer's finally block, so
 * they hold data only while one build is running. The flags ExecPrintEventSummary and
 * ExecPrintDatalog choose which sections are read and printed.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Printing;
using System.IO;
using ClassLibraryBase;
using static JalmeRa.SeqFRM0000DataStructure;


namespace JalmeRa
{
    /// <summary>
    /// Generate a text file and print of selected data log file.
    /// </summary>
    public abstract class SeqFRM0040Print : SeqFRM0030BinToGrid
    {
        #region Fields

        /// <summary>
        /// Event record read by BuildPrintBuffer and used by ProcessDataBuffer; set back to null
        /// when each build ends, so it must not be read outside that call.
        /// </summary>
        private EventType tEvent;
        /// <summary>
        /// Datalog records gathered by BuildPrintBuffer. The list is created once the event has
        /// been read and is emptied, not discarded, in the finally block.
        /// </summary>
        private List<DatalogType> DatalogList;

        #endregion

        #region Public Methods

        /// <summary>
        /// Builds the buffer from the event file and then writes it to FileNameTXT.
        /// BuildPrintBuffer catches its own exceptions, so WritePrintBuffer still runs after a
        /// failed read and writes whatever the buffer holds.
        /// </summary>
        public override void EvtToTxt(string FileNameEVT, string FileNameTXT)
        {
            base.EvtToTxt(FileNameEVT, FileNameTXT);

            BuildPrintBuffer(FileNameEVT);

            WritePrintBuffer(FileNameTXT);
        }

        /// <summary>
        /// Prepares printing for a tree node by treating the node's full path as the event file to
        /// read.
        /// </summary>
        public override void BeginPageEvent(FileNodeControl NodeCtrl)
        {
            base.BeginPageEvent(NodeCtrl);

            BuildPrintBuffer(NodeCtrl.FullPath);
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// Opens the file read-only and reads one event record with no byte swapping, then reads
        /// datalog records until Read returns null or a record has time zero. Exceptions are shown
        /// through ShowException and are not rethrown.
        /// </summary>
        private void BuildPrintBuffer(string FileNameEVT)
        {
            BinaryReader sr = null;

            try
            {
                sr = new BinaryReader(new FileStream(FileNameEVT, FileMode.Open, FileAccess.Read));

                tEvent = EventType.Read(sr, DataSwapType.NoSwap);

                // A null event ends the build with nothing added to the buffer; the finally block
                // still runs.
                if (tEvent == null) return;

                DatalogList = new List<DatalogType>();

                if (ExecPrintDatalog)
                {
                    // The datalog records are only read when the datalog section will be printed.
                    DatalogType tData = DatalogType.Read(sr, DataSwapType.NoSwap);

                    while (tData != null)
                    {
                        // Reading stops at the first zero-time record, so any records after it are
                        // never read.
                        if (tData.slTime == 0) break; // skip flash header

                        DatalogList.Add(tData);

                        tData = DatalogType.Read(sr, DataSwapType.NoSwap);
                    }
                }

                // Needs tEvent to be non-null and DatalogList to exist, which the steps above
                // guarantee on this path.
                ProcessDataBuffer();
            }
            catch (System.Exception ex)
            {
                AccessoryLibrary.ShowException(ex);
            }
            finally
            {
                // Clearing here frees the records. A later call that fails before the list is
                // recreated finds an empty list, not records left over from an earlier call.
                if (DatalogList != null) DatalogList.Clear();

                tEvent = null;

                // Closing the BinaryReader also closes the FileStream it wraps, because the reader
                // was made without leaveOpen.
                if (sr != null)
                {
                    sr.Close();
                    sr.Dispose();
                }
            }
        }

        /// <summary>
        /// Writes the summary section and then the datalog section, each gated by its flag. Each
        /// section first chooses its page layout and then adds header and body lines through the
        /// inherited buffer helpers.
        /// </summary>
        private void ProcessDataBuffer()
        {
            #region Event

            if (ExecPrintEventSummary)
            {
                SetEventPage();

                {
                    AddToHeader(tEvent.tSchedule.FilterID + " Event Summary", StringAlignment.Near,
                        PrintFontType.MainTitle);
                    AddToPrintBuffer("Event", StringAlignment.Near, PrintFontType.SubTitle);
                    AddNewLine();

                    AddToPrintBufferLine(" Status:     " + tEvent.tSchedule.StatusString);
                    AddToPrintBufferLine(" Start:      " + tEvent.StartTime.ToString(UtilityFunc.ISO_DateTimeFormat));
                    AddToPrintBufferLine(" Stop:       " + tEvent.StopTime.ToString(UtilityFunc.ISO_DateTimeFormat));
                    AddToPrintBufferLine(" Elapse:     " + tEvent.tWarn.TsElapsedTime);
                    AddToPrintBufferLine(" Unit ID:    " + tEvent.usUnitID);
                    AddToPrintBufferLine(" Serial No.: " + tEvent.SerialNum);
                    AddToPrintBufferLine(" PM Type:    " + tEvent.tSchedule.PMtypeString);
                    AddToPrintBufferLine(" Std-T:      " + tEvent.tSchedule.StandardTemperatureString);


                    AddNewLine();
                    AddToPrintBuffer("Event Average Parameters", StringAlignment.Near, PrintFontType.SubTitle);
                    AddNewLine();

                    // Each tStat slot is matched to the quantity its label names: slot 0 ambient
                    // temperature, 1 barometric pressure, 2 filter temperature, and slot 3 flow in
                    // the statistics below.
                    AddToPrintBufferLine(" Ambient Temperature(C):    " +
                                         tEvent.tStat[0].flMean.ToString(UtilityFunc.OneDecimalFormat));
                    AddToPrintBufferLine(" Barometric Pressure(mmHg): " +
                                         tEvent.tStat[1].flMean.ToString(UtilityFunc.ZeroDecimalFormat));
                    AddToPrintBufferLine(" Filter Temperature(C):     " +
                                         tEvent.tStat[2].flMean.ToString(UtilityFunc.OneDecimalFormat));

                    AddNewLine();
                    AddToPrintBuffer("Event Flow Statistics", StringAlignment.Near, PrintFontType.SubTitle);
                    AddNewLine();

                    AddToPrintBufferLine(" Canister 1:");
                    AddToPrintBufferLine(" Vol-Act(m3):    " + tEvent.flActVol.ToString(UtilityFunc.ThreeDecimalFormat));
                    AddToPrintBufferLine(" Vol-Std(m3):    " + tEvent.flStdVol.ToString(UtilityFunc.ThreeDecimalFormat));
                    AddToPrintBufferLine(" CV(%):          " + tEvent.flCV.ToString(UtilityFunc.OneDecimalFormat));
                    AddToPrintBufferLine(" Flow(L/min):    " + tEvent.tStat[3].flMean.ToString(UtilityFunc.TwoDecimalFormat));
                    AddToPrintBufferLine(" Std Dev(L/min): " + tEvent.flStdDev.ToString(UtilityFunc.TwoDecimalFormat));


                    AddNewLine();
                    AddToPrintBuffer("Event Maximum/Minimum Statistics", StringAlignment.Near, PrintFontType.SubTitle);
                    AddNewLine();

                    AddToPrintBufferLine(" Ambient Temperature(C):");
                    // The value is padded to 6 characters, for example 23.4 becomes "  23.4". The
                    // time is padded to the format pattern's length plus 2, which leaves a
                    // two-space gap when the formatted time is as long as the pattern.
                    AddToPrintBufferLine("  Maximum: " +
                                         tEvent.tStat[0].flMax.ToString(UtilityFunc.OneDecimalFormat).PadLeft(6) +
                                         tEvent.tStat[0].TimeMax.ToString(UtilityFunc.ISO_DateTimeFormat).PadLeft(UtilityFunc.ISO_DateTimeFormat.Length + 2));

                    AddToPrintBufferLine("  Minimum: " +
                                         tEvent.tStat[0].flMin.ToString(UtilityFunc.OneDecimalFormat).PadLeft(6) +
                                         tEvent.tStat[0].TimeMin.ToString(UtilityFunc.ISO_DateTimeFormat).PadLeft(UtilityFunc.ISO_DateTimeFormat.Length + 2));


                    AddNewLine();
                    AddToPrintBufferLine(" Barometric Pressure(mmHg):");
                    AddToPrintBufferLine("  Maximum: " +
                                         tEvent.tStat[1].flMax.ToString(UtilityFunc.ZeroDecimalFormat).PadLeft(6) +
                                         tEvent.tStat[1].TimeMax.ToString(UtilityFunc.ISO_DateTimeFormat).PadLeft(UtilityFunc.ISO_DateTimeFormat.Length + 2));
                    AddToPrintBufferLine("  Minimum: " +
                                         tEvent.tStat[1].flMin.ToString(UtilityFunc.ZeroDecimalFormat).PadLeft(6) +
                                         tEvent.tStat[1].TimeMin.ToString(UtilityFunc.ISO_DateTimeFormat).PadLeft(UtilityFunc.ISO_DateTimeFormat.Length + 2));


                    AddNewLine();
                    AddToPrintBufferLine(" Filter Temperature(C):");
                    AddToPrintBufferLine("  Maximum: " +
                                         tEvent.tStat[2].flMax.ToString(UtilityFunc.OneDecimalFormat).PadLeft(6) +
                                         tEvent.tStat[2].TimeMax.ToString(UtilityFunc.ISO_DateTimeFormat).PadLeft(UtilityFunc.ISO_DateTimeFormat.Length + 2));
                    AddToPrintBufferLine("  Minimum: " +
                                         tEvent.tStat[2].flMin.ToString(UtilityFunc.OneDecimalFormat).PadLeft(6) +
                                         tEvent.tStat[2].TimeMin.ToString(UtilityFunc.ISO_DateTimeFormat).PadLeft(UtilityFunc.ISO_DateTimeFormat.Length + 2));


                    AddNewLine();
                    AddToPrintBuffer("Warnings", StringAlignment.Near, PrintFontType.SubTitle);
                    AddNewLine();

                    // A raw timestamp of zero means the filter warning never occurred.
                    if (tEvent.tWarn.slFilterWarningTimeStamp != 0)
                    {
                        AddToPrintBufferLine(" Filter Warning: Yes, Time:" +
                                             tEvent.tWarn.FilterWarningTimeStamp.ToString(UtilityFunc.ISO_DateTimeFormat));
                    }
                    else
                    {
                        AddToPrintBufferLine(" Filter Warning: No");
                    }
                    // The maximum filter difference line is printed only when its timestamp is
                    // set; there is no "No" line for it.
                    if (tEvent.tWarn.slFilterTimeStamp != 0)
                    {
                        AddToPrintBufferLine(" Filter Max dT: " +
                                             tEvent.tWarn.flFilterDiff.ToString(UtilityFunc.OneDecimalFormat) + "(C)" +
                                             "  " +
                                             tEvent.tWarn.FilterTimeStamp.ToString(UtilityFunc.ISO_DateTimeFormat));
                    }


                    // A zero threshold means no elapse warning was configured, which is printed as
                    // N/A. Otherwise the comparison only chooses the sign shown, and equal values
                    // print "<".
                    if (tEvent.tWarn.slElapseWarning != 0)
                    {
                        if (tEvent.tWarn.slElapsedTime > tEvent.tWarn.slElapseWarning)
                        {
                            AddToPrintBufferLine(" Elapse Warning: Yes, Elapsed: " + tEvent.tWarn.TsElapsedTime + " > Warning: " + tEvent.tWarn.TsElapseWarning);
                        }
                        else
                        {
                            AddToPrintBufferLine(" Elapse Warning: Yes, Elapsed: " + tEvent.tWarn.TsElapsedTime + " < Warning: " + tEvent.tWarn.TsElapseWarning);
                        }
                    }
                    else
                    {
                        AddToPrintBufferLine(" Elapse Warning: N/A");
                    }


                    AddNewLine();
                    AddToPrintBuffer("Flow Warnings", StringAlignment.Near, PrintFontType.SubTitle);
                    AddNewLine();
                    {
                        AddToPrintBufferLine(" Canister Warning Flow(L/min) Date/Time");
                        AddToPrintBufferLine(" -------- ------- ----------- -------------------");
                        AddNewLine();

                        // One canister row is printed, always numbered 1.
                        int i = 1;

                        if (tEvent.tWarn.flFlow != 0f)
                        {
                            {
                                // The columns line up under the header: canister number
                                // right-aligned in 6 characters and padded to 9 (for example "
                                // 1   "), the 8-character status text, flow in 12 characters and
                                // time in 20.
                                AddToPrintBufferLine(
                                    i.ToString()
                                        .PadLeft(6)
                                        .PadRight(9) + @"   Yes  " + tEvent.tWarn.flFlow
                                        .ToString(UtilityFunc.TwoDecimalFormat)
                                        .PadLeft(12) + tEvent.tWarn.FlowTimeStamp
                                        .ToString(UtilityFunc.ISO_DateTimeFormat)
                                        .PadLeft(20));
                            }
                        }
                        else
                        {
                            {
                                AddToPrintBufferLine(i.ToString().PadLeft(6).PadRight(9) + @"   No   ");
                            }
                        }

                        AddNewLine();

                        // The cut-off row appears only when the option is on and a canister number
                        // was recorded. That number fills the canister column in place of the
                        // fixed 1.
                        if (ShowFlowCutOffWarning && (tEvent.tWarn.slFlowCutCan !=0))
                        {
   
                            AddToPrintBufferLine(
                                tEvent.tWarn.slFlowCutCan
                                    .ToString()
                                    .PadLeft(6)
                                    .PadRight(9) + @" CutOff " + tEvent.tWarn.flFlowCutValue
                                    .ToString(UtilityFunc.TwoDecimalFormat)
                                    .PadLeft(12) + tEvent.tWarn.FlowCutTimeStamp
                                    .ToString(UtilityFunc.ISO_DateTimeFormat)
                                    .PadLeft(20));

                            AddNewLine();
                        }
                    }

                    AddToPrintBuffer("Power Failure", StringAlignment.Near, PrintFontType.SubTitle);
                    AddNewLine();
                    // j numbers only the non-zero slots, one after another. Slots [0, t1, 0, t2]
                    // print as Event 1 and Event 2, and when every slot is zero the None line is
                    // printed.
                    int j = 0;
                    for (int i = 0; i < tEvent.tWarn.slTimeStamp.Length; i++)
                    {
                        if (tEvent.tWarn.slTimeStamp[i] != 0)
                        {
                            j++;
                            DateTime dt = UtilityFunc.GetDateTime(tEvent.tWarn.slTimeStamp[i]);
                            AddToPrintBufferLine(" Event " + j.ToString().PadLeft(2) + ": " + dt.ToString(UtilityFunc.ISO_DateTimeFormat));
                        }
                    }
                    if (j == 0)
                    {
                        AddToPrintBufferLine("  --- None ---");
                    }
                }
            }

            #endregion

            #region Datalog

            if (ExecPrintDatalog)
            {
                // With no datalog records there is no form feed and no datalog page.
                if (DatalogList.Count == 0) return;

                #region Event Summary

                // The form feed puts the datalog on a new page only when a summary was printed
                // before it.
                if (ExecPrintEventSummary) AddFormFeed();

                #endregion

                SetDatalogPage();

                {
                    {
                        AddToHeader(@"Datalog Report", StringAlignment.Center, PrintFontType.MainTitle);
                        AddToHeader(@"Serial No.:" + tEvent.SerialNum + @"   Filter:" + tEvent.tSchedule.FilterID,
                            StringAlignment.Center, PrintFontType.SubTitle);

                        // These header strings set the column widths: a timestamp field followed
                        // by four 9-dash columns, each with one separator space.
                        AddToHeader(@"                     Ambient   Ambient    Filter   FlowRate",
                            StringAlignment.Center, PrintFontType.Context);
                        AddToHeader(@"Date/Time                (C)    (mmHg)       (C)    (L/min)",
                            StringAlignment.Center, PrintFontType.Context);
                        AddToHeader(@"------------------- --------- --------- --------- ---------",
                            StringAlignment.Center, PrintFontType.Context);
                    }

                    for (int i = 0; i < DatalogList.Count; i++)
                    {
                        // The timestamp is not padded. Each of the four values is left-padded to
                        // 10 characters, the separator space plus the 9-character column, so the
                        // numbers end under their dashes. Each row is centred like the header
                        // lines.
                        AddToPrintBufferLine(
                            DatalogList[i].TimeStamp
                                .ToString(UtilityFunc.ISO_DateTimeFormat) +
                            DatalogList[i].flAT
                                .ToString(UtilityFunc.OneDecimalFormat)
                                .PadLeft(10) +
                            DatalogList[i].flBP
                                .ToString(UtilityFunc.ZeroDecimalFormat)
                                .PadLeft(10) +
                            DatalogList[i].flFT
                                .ToString(UtilityFunc.OneDecimalFormat)
                                .PadLeft(10) +
                            DatalogList[i].flFlow
                                .ToString(UtilityFunc.TwoDecimalFormat)
                                .PadLeft(10)
                            , StringAlignment.Center);
                    }
                }
            }

            #endregion
        }

        #endregion
    }
}

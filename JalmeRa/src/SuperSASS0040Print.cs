/*
 * Reads a binary event file and turns it into report lines in the inherited print buffer, which
 * can hold an event summary report, a datalog report, or both. The file holds a model record and
 * an event-statistics record, followed by datalog records that end at a null read or a zero
 * timestamp. BuildPrintBuffer stores these records in the three private fields and then calls
 * ProcessDataBuffer; that method and every Print* helper read those fields, and the finally block
 * clears them. The helpers therefore only work while BuildPrintBuffer is running. The canister
 * code tEvent.tSchedule.usCanisters picks which statistic slots and which 1-based labels each
 * section prints, through parallel switch statements that must be kept in step.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Drawing;
using System.Windows.Forms;

using ClassLibraryBase;

using System.Diagnostics;

namespace JalmeRa
{
    /// <summary>
    /// Inherits the page and buffer helpers (AddToHeader, AddToPrintBuffer, AddToPrintBufferLine,
    /// AddNewLine, AddFormFeed, SetEventPage, SetDatalogPage) and the ExecPrint* and
    /// ShowFlowCutOffWarning switches from the base classes, and adds report building on top of the
    /// file-handling overrides.
    /// </summary>
    public abstract class SuperSASS0040Print : SuperSASS0030BinToGrid
    {
        #region Members
        //*************************************************************************************
        private SASS0000DataStructure.ModelType tModel;
        /// <summary>
        /// Event record of the current file, holding the schedule, the per-slot statistics (tStat)
        /// and the warnings (tWarn). Every section of the summary indexes into it, and it is null
        /// outside BuildPrintBuffer.
        /// </summary>
        private SASS0000DataStructure.EventType tEvent;

        /// <summary>
        /// Datalog rows read from the current file, in file order. The list is created fresh for
        /// each file with valid headers and is cleared in the finally block, so it stays empty when
        /// datalog printing is switched off.
        /// </summary>
        private List<SASS0000DataStructure.DatalogType> DatalogList;
        //*************************************************************************************
        #endregion

        #region Init

        #endregion

        #region Event Handler
        //===============================================================================================
        public override void EvtToTxt(string FileNameEVT, string FileNameTXT)
        {
            // The base conversion runs first, then the print buffer is filled from the same event
            // file and written to the text file; WritePrintBuffer relies on BuildPrintBuffer
            // having just filled the buffer.
            base.EvtToTxt(FileNameEVT, FileNameTXT);

            // Any read or format error is caught and shown inside BuildPrintBuffer, so
            // WritePrintBuffer still runs afterwards with whatever was buffered before the
            // failure.
            BuildPrintBuffer(FileNameEVT);
            WritePrintBuffer(FileNameTXT);
        }
        //===============================================================================================
        public override void BeginPageEvent(FileNodeControl NodeCtrl)
        {
            // When a page is opened for a tree node, only the print buffer is rebuilt from the
            // node's file path; unlike EvtToTxt, nothing is written to disk here.
            base.BeginPageEvent(NodeCtrl);

            //Event
            BuildPrintBuffer(NodeCtrl.FullPath);
        }
        //===============================================================================================
        #endregion

        #region Class Methods (BuildPrintBuffer)
        //===========================================================================================
        private void BuildPrintBuffer(string FileNameEVT)
        {
            // Declared outside the try so the finally block can close the reader even when opening
            // or reading fails; it stays null if the FileStream constructor throws.
            BinaryReader BR = null;
            try
            {
                // FileMode.Open makes a missing file throw, and the catch block below reports it;
                // no report lines are added in that case.
                BR = new BinaryReader(new FileStream(FileNameEVT, FileMode.Open, FileAccess.Read));

                //EventModel
                tModel = SASS0000DataStructure.ModelType.Read(BR, DataSwapType.NoSwap);

                //EventStats
                tEvent = SASS0000DataStructure.EventType.Read(BR, DataSwapType.NoSwap);

                // If either header record reads back as null, nothing is added to the buffer and
                // the datalog records are never read.
                if (tModel != null && tEvent != null)
                {
                    //Datalogs
                    DatalogList = new List<SASS0000DataStructure.DatalogType>();

                    // Datalog records are read only when the datalog report is enabled, so a
                    // summary-only run stops reading after the two header records.
                    if (ExecPrintDatalog)
                    {
                        // Records are read one after another until Read returns null or a record
                        // carries a zero timestamp; the zero-stamp record counts as the terminator
                        // and is not stored.
                        SASS0000DataStructure.DatalogType tDL = SASS0000DataStructure.DatalogType.Read(BR, DataSwapType.NoSwap);
                        while (tDL != null)
                        {
                            // A zero timestamp marks the first unused datalog slot. Without this
                            // check, empty trailing records would be printed as rows.
                            if (tDL.slTimeStamp == 0) break;
                            DatalogList.Add(tDL);

                            tDL = SASS0000DataStructure.DatalogType.Read(BR, DataSwapType.NoSwap);
                        }
                    }
                    //Process The Event Header and Datalog Report
                    ProcessDataBuffer();
                }
            }
            catch (Exception ex)
            {
                // Exceptions are reported to the user rather than rethrown, so callers such as
                // EvtToTxt carry on after a bad file.
                AccessoryLibrary.ShowException(ex);
            }
            finally
            {
                // Resets the shared state so no records carry over to the next file; it runs on
                // both success and failure. The list object itself is kept, only emptied.
                if (DatalogList != null) DatalogList.Clear();

                tModel = null;
                tEvent = null;

                // The reader is only closed if it was created, which covers the case where the
                // file failed to open.
                if (BR != null)
                {
                    BR.Close();
                    BR.Dispose();
                }
            }
        }
        //===========================================================================================
        private void ProcessDataBuffer()
        {
            // The summary sections below follow a fixed order: page setup and titles, event times,
            // average parameters, flow statistics, min/max statistics, warnings, flow warnings,
            // and power failures.
            if (ExecPrintEventSummary)
            {
                // The page setup is applied before any header lines are added for the summary
                // page.
                SetEventPage();

                //Add To Header
                AddToHeader("Event Summary Report", StringAlignment.Center, SassUnit0010Print.PrintFontType.MainTitle);
                // The unit ID comes from the model record and is repeated in the body at the Unit
                // ID line below.
                AddToHeader("Unit:" + tModel.ssUnitID.ToString(), StringAlignment.Center, SassUnit0010Print.PrintFontType.SubTitle);

                //Add To Buffer
                AddToPrintBuffer("Event", StringAlignment.Near, SassUnit0010Print.PrintFontType.SubTitle);
                AddNewLine();

                // Schedule times are formatted with the shared ISO format, so every date on the
                // summary has the same width.
                AddToPrintBufferLine(" Status:      " + tEvent.tSchedule.StatusString);
                AddToPrintBufferLine(" Start:       " + tEvent.tSchedule.StartTime.ToString(UtilityFunc.ISO_DateTimeFormat));
                AddToPrintBufferLine(" Stop:        " + tEvent.tSchedule.StopTime.ToString(UtilityFunc.ISO_DateTimeFormat));
                AddToPrintBufferLine(" Elapse:      " + tEvent.tSchedule.TsElapsed.ToTimeSpanString());
                AddToPrintBufferLine(" Unit ID:     " + tModel.ssUnitID.ToString());
                AddNewLine();

                AddToPrintBuffer("Event Average Parameters", StringAlignment.Near, SassUnit0010Print.PrintFontType.SubTitle);
                AddNewLine();

                // tStat slot 13 is the ambient temperature, stored as an integer and converted
                // with scale 10, then printed to one decimal. Slot 14, barometric pressure, is
                // printed as the raw integer with no scaling.
                AddToPrintBufferLine(" Ambient Temperature(C):    " + SassUnit0000.IntToDouble(tEvent.tStat[13].ssMean, 10).ToString(UtilityFunc.OneDecimalFormat));
                AddToPrintBufferLine(" Barometric Pressure(mmHg): " + tEvent.tStat[14].ssMean.ToString());
                // The canister code selects the filter temperature slots. Codes 0x00–0x03 pick the
                // single slot equal to the code. The other codes pick pairs, triples or groups of
                // four, with slot n printed as Filter n+1; for example, 0x09 prints slots 4, 5 and
                // 6 as Filters 5, 6 and 7. A code outside 0x00–0x0b matches no case, and this
                // section prints no filter lines.
                switch (tEvent.tSchedule.usCanisters)
                {
                    case 0x00:
                        AddToPrintBufferLine(" Filter 1 Temperature(C):   " + SassUnit0000.IntToDouble(tEvent.tStat[0].ssMean, 10).ToString(UtilityFunc.OneDecimalFormat));
                        break;
                    case 0x01:
                        AddToPrintBufferLine(" Filter 2 Temperature(C):   " + SassUnit0000.IntToDouble(tEvent.tStat[1].ssMean, 10).ToString(UtilityFunc.OneDecimalFormat));
                        break;
                    case 0x02:
                        AddToPrintBufferLine(" Filter 3 Temperature(C):   " + SassUnit0000.IntToDouble(tEvent.tStat[2].ssMean, 10).ToString(UtilityFunc.OneDecimalFormat));
                        break;
                    case 0x03:
                        AddToPrintBufferLine(" Filter 4 Temperature(C):   " + SassUnit0000.IntToDouble(tEvent.tStat[3].ssMean, 10).ToString(UtilityFunc.OneDecimalFormat));
                        break;
                    case 0x04:
                        AddToPrintBufferLine(" Filter 1 Temperature(C):   " + SassUnit0000.IntToDouble(tEvent.tStat[0].ssMean, 10).ToString(UtilityFunc.OneDecimalFormat));
                        AddToPrintBufferLine(" Filter 2 Temperature(C):   " + SassUnit0000.IntToDouble(tEvent.tStat[1].ssMean, 10).ToString(UtilityFunc.OneDecimalFormat));
                        break;
                    case 0x05:
                        AddToPrintBufferLine(" Filter 3 Temperature(C):   " + SassUnit0000.IntToDouble(tEvent.tStat[2].ssMean, 10).ToString(UtilityFunc.OneDecimalFormat));
                        AddToPrintBufferLine(" Filter 4 Temperature(C):   " + SassUnit0000.IntToDouble(tEvent.tStat[3].ssMean, 10).ToString(UtilityFunc.OneDecimalFormat));
                        break;

                    case 0x06:
                        AddToPrintBufferLine(" Filter 5 Temperature(C):   " + SassUnit0000.IntToDouble(tEvent.tStat[4].ssMean, 10).ToString(UtilityFunc.OneDecimalFormat));
                        AddToPrintBufferLine(" Filter 6 Temperature(C):   " + SassUnit0000.IntToDouble(tEvent.tStat[5].ssMean, 10).ToString(UtilityFunc.OneDecimalFormat));
                        break;
                    case 0x07:
                        AddToPrintBufferLine(" Filter 7 Temperature(C):   " + SassUnit0000.IntToDouble(tEvent.tStat[6].ssMean, 10).ToString(UtilityFunc.OneDecimalFormat));
                        AddToPrintBufferLine(" Filter 8 Temperature(C):   " + SassUnit0000.IntToDouble(tEvent.tStat[7].ssMean, 10).ToString(UtilityFunc.OneDecimalFormat));
                        break;

                    case 0x08:
                        AddToPrintBufferLine(" Filter 1 Temperature(C):   " + SassUnit0000.IntToDouble(tEvent.tStat[0].ssMean, 10).ToString(UtilityFunc.OneDecimalFormat));
                        AddToPrintBufferLine(" Filter 2 Temperature(C):   " + SassUnit0000.IntToDouble(tEvent.tStat[1].ssMean, 10).ToString(UtilityFunc.OneDecimalFormat));
                        AddToPrintBufferLine(" Filter 3 Temperature(C):   " + SassUnit0000.IntToDouble(tEvent.tStat[2].ssMean, 10).ToString(UtilityFunc.OneDecimalFormat));
                        break;
                    case 0x09:
                        AddToPrintBufferLine(" Filter 5 Temperature(C):   " + SassUnit0000.IntToDouble(tEvent.tStat[4].ssMean, 10).ToString(UtilityFunc.OneDecimalFormat));
                        AddToPrintBufferLine(" Filter 6 Temperature(C):   " + SassUnit0000.IntToDouble(tEvent.tStat[5].ssMean, 10).ToString(UtilityFunc.OneDecimalFormat));
                        AddToPrintBufferLine(" Filter 7 Temperature(C):   " + SassUnit0000.IntToDouble(tEvent.tStat[6].ssMean, 10).ToString(UtilityFunc.OneDecimalFormat));
                        break;
                    case 0x0a:
                        AddToPrintBufferLine(" Filter 1 Temperature(C):   " + SassUnit0000.IntToDouble(tEvent.tStat[0].ssMean, 10).ToString(UtilityFunc.OneDecimalFormat));
                        AddToPrintBufferLine(" Filter 2 Temperature(C):   " + SassUnit0000.IntToDouble(tEvent.tStat[1].ssMean, 10).ToString(UtilityFunc.OneDecimalFormat));
                        AddToPrintBufferLine(" Filter 3 Temperature(C):   " + SassUnit0000.IntToDouble(tEvent.tStat[2].ssMean, 10).ToString(UtilityFunc.OneDecimalFormat));
                        AddToPrintBufferLine(" Filter 4 Temperature(C):   " + SassUnit0000.IntToDouble(tEvent.tStat[3].ssMean, 10).ToString(UtilityFunc.OneDecimalFormat));
                        break;
                    case 0x0b:
                        AddToPrintBufferLine(" Filter 5 Temperature(C):   " + SassUnit0000.IntToDouble(tEvent.tStat[4].ssMean, 10).ToString(UtilityFunc.OneDecimalFormat));
                        AddToPrintBufferLine(" Filter 6 Temperature(C):   " + SassUnit0000.IntToDouble(tEvent.tStat[5].ssMean, 10).ToString(UtilityFunc.OneDecimalFormat));
                        AddToPrintBufferLine(" Filter 7 Temperature(C):   " + SassUnit0000.IntToDouble(tEvent.tStat[6].ssMean, 10).ToString(UtilityFunc.OneDecimalFormat));
                        AddToPrintBufferLine(" Filter 8 Temperature(C):   " + SassUnit0000.IntToDouble(tEvent.tStat[7].ssMean, 10).ToString(UtilityFunc.OneDecimalFormat));
                        break;
                }
                AddNewLine();

                //Flow Stats
                switch (tEvent.tSchedule.usCanisters)
                {
                    // The flow slots are 8–11, and the third argument is the label of the first
                    // row. For example, 0x04 prints slots 8 and 9 as canisters 1 and 2, while 0x06
                    // prints the same slots 8 and 9 as canisters 5 and 6. The slot range and label
                    // must cover the same canisters as the filter switch above.
                    case 0x00:
                        PrintFlowStats(8, 8, 1);
                        break;
                    case 0x01:
                        PrintFlowStats(9, 9, 2);
                        break;
                    case 0x02:
                        PrintFlowStats(10, 10, 3);
                        break;
                    case 0x03:
                        PrintFlowStats(11, 11, 4);
                        break;
                    case 0x04:
                        PrintFlowStats(8, 9, 1);
                        break;
                    case 0x05:
                        PrintFlowStats(10, 11, 3);
                        break;

                    case 0x06:
                        PrintFlowStats(8, 9, 5);
                        break;
                    case 0x07:
                        PrintFlowStats(10, 11, 7);
                        break;

                    case 0x08:
                        PrintFlowStats(8, 10, 1);
                        break;
                    case 0x09:
                        PrintFlowStats(8, 10, 5);
                        break;
                    case 0x0a:
                        PrintFlowStats(8, 11, 1);
                        break;
                    case 0x0b:
                        PrintFlowStats(8, 11, 5);
                        break;
                }

                //Event Min/Max Stats
                AddToPrintBuffer("Event Maximum/Minimum Statistics", StringAlignment.Near, SassUnit0010Print.PrintFontType.SubTitle);
                AddNewLine();

                // Ambient extremes use the same scale-10, one-decimal conversion as the average.
                // Each value is padded to 6 characters and followed by its timestamp, padded to
                // the format's length plus 2 so that the times line up.
                AddToPrintBufferLine(" Ambient Temperature(C):");
                AddToPrintBufferLine("  Maximum: " + SassUnit0000.IntToDouble(tEvent.tStat[13].ssMax, 10).ToString(UtilityFunc.OneDecimalFormat).PadLeft(6) +
                                                     tEvent.tStat[13].TimeMax.ToString(UtilityFunc.ISO_DateTimeFormat).PadLeft(UtilityFunc.ISO_DateTimeFormat.Length + 2));

                AddToPrintBufferLine("  Minimum: " + SassUnit0000.IntToDouble(tEvent.tStat[13].ssMin, 10).ToString(UtilityFunc.OneDecimalFormat).PadLeft(6) +
                                                     tEvent.tStat[13].TimeMin.ToString(UtilityFunc.ISO_DateTimeFormat).PadLeft(UtilityFunc.ISO_DateTimeFormat.Length + 2));
                AddNewLine();

                AddToPrintBufferLine(" Barometric Pressure(mmHg):");
                // Pressure extremes are printed as whole integers with no scaling, matching the
                // raw average printed earlier.
                AddToPrintBufferLine("  Maximum: " + tEvent.tStat[14].ssMax.ToString(UtilityFunc.ZeroDecimalFormat).PadLeft(6) +
                                                     tEvent.tStat[14].TimeMax.ToString(UtilityFunc.ISO_DateTimeFormat).PadLeft(UtilityFunc.ISO_DateTimeFormat.Length + 2));

                AddToPrintBufferLine("  Minimum: " + tEvent.tStat[14].ssMin.ToString(UtilityFunc.ZeroDecimalFormat).PadLeft(6) +
                                                     tEvent.tStat[14].TimeMin.ToString(UtilityFunc.ISO_DateTimeFormat).PadLeft(UtilityFunc.ISO_DateTimeFormat.Length + 2));
                AddNewLine();

                //Filter Min/Max Temperature
                switch (tEvent.tSchedule.usCanisters)
                {
                    // Each call prints one filter's extremes: the first argument is the tStat slot
                    // and the second is the 1-based filter label. The slot/label pairs per code
                    // match the temperature switch above; for example, 0x05 covers slots 2 and 3
                    // as Filters 3 and 4.
                    case 0x00:
                        PrintFilterMinMaxTemperature(0, 1);
                        break;
                    case 0x01:
                        PrintFilterMinMaxTemperature(1, 2);
                        break;
                    case 0x02:
                        PrintFilterMinMaxTemperature(2, 3);
                        break;
                    case 0x03:
                        PrintFilterMinMaxTemperature(3, 4);
                        break;

                    case 0x04:
                        PrintFilterMinMaxTemperature(0, 1);
                        PrintFilterMinMaxTemperature(1, 2);
                        break;
                    case 0x05:
                        PrintFilterMinMaxTemperature(2, 3);
                        PrintFilterMinMaxTemperature(3, 4);
                        break;
                    case 0x06:
                        PrintFilterMinMaxTemperature(4, 5);
                        PrintFilterMinMaxTemperature(5, 6);
                        break;
                    case 0x07:
                        PrintFilterMinMaxTemperature(6, 7);
                        PrintFilterMinMaxTemperature(7, 8);
                        break;

                    case 0x08:
                        PrintFilterMinMaxTemperature(0, 1);
                        PrintFilterMinMaxTemperature(1, 2);
                        PrintFilterMinMaxTemperature(2, 3);
                        break;
                    case 0x09:
                        PrintFilterMinMaxTemperature(4, 5);
                        PrintFilterMinMaxTemperature(5, 6);
                        PrintFilterMinMaxTemperature(6, 7);
                        break;

                    case 0x0a:
                        PrintFilterMinMaxTemperature(0, 1);
                        PrintFilterMinMaxTemperature(1, 2);
                        PrintFilterMinMaxTemperature(2, 3);
                        PrintFilterMinMaxTemperature(3, 4);
                        break;
                    case 0x0b:
                        PrintFilterMinMaxTemperature(4, 5);
                        PrintFilterMinMaxTemperature(5, 6);
                        PrintFilterMinMaxTemperature(6, 7);
                        PrintFilterMinMaxTemperature(7, 8);
                        break;

                }
                AddNewLine();

                //Warnings
                AddToPrintBuffer("Warnings", StringAlignment.Near, SassUnit0010Print.PrintFontType.SubTitle);
                AddNewLine();

                //Filter Warnings
                switch (tEvent.tSchedule.usCanisters)
                {
                    // For each active filter, a warning line comes first, then its max-difference
                    // line. All warnings of a group are printed before all differences, so for
                    // 0x04 the order is Warning 1, Warning 2, dT 1, dT 2.
                    case 0x00:
                        PrintFilterWarning(0, 1);
                        PrintFilterDiff(0, 1);
                        break;
                    case 0x01:
                        PrintFilterWarning(1, 2);
                        PrintFilterDiff(1, 2);
                        break;
                    case 0x02:
                        PrintFilterWarning(2, 3);
                        PrintFilterDiff(2, 3);
                        break;
                    case 0x03:
                        PrintFilterWarning(3, 4);
                        PrintFilterDiff(3, 4);
                        break;

                    case 0x04:
                        PrintFilterWarning(0, 1);
                        PrintFilterWarning(1, 2);

                        PrintFilterDiff(0, 1);
                        PrintFilterDiff(1, 2);

                        break;
                    case 0x05:
                        PrintFilterWarning(2, 3);
                        PrintFilterWarning(3, 4);

                        PrintFilterDiff(2, 3);
                        PrintFilterDiff(3, 4);
                        break;
                    case 0x06:
                        PrintFilterWarning(4, 5);
                        PrintFilterWarning(5, 6);

                        PrintFilterDiff(4, 5);
                        PrintFilterDiff(5, 6);
                        break;
                    case 0x07:
                        PrintFilterWarning(6, 7);
                        PrintFilterWarning(7, 8);

                        PrintFilterDiff(6, 7);
                        PrintFilterDiff(7, 8);
                        break;

                    case 0x08:
                        PrintFilterWarning(0, 1);
                        PrintFilterWarning(1, 2);
                        PrintFilterWarning(2, 3);

                        PrintFilterDiff(0, 1);
                        PrintFilterDiff(1, 2);
                        PrintFilterDiff(2, 3);
                        break;
                    case 0x09:
                        PrintFilterWarning(4, 5);
                        PrintFilterWarning(5, 6);
                        PrintFilterWarning(6, 7);

                        PrintFilterDiff(4, 5);
                        PrintFilterDiff(5, 6);
                        PrintFilterDiff(6, 7);
                        break;

                    case 0x0a:
                        PrintFilterWarning(0, 1);
                        PrintFilterWarning(1, 2);
                        PrintFilterWarning(2, 3);
                        PrintFilterWarning(3, 4);

                        PrintFilterDiff(0, 1);
                        PrintFilterDiff(1, 2);
                        PrintFilterDiff(2, 3);
                        PrintFilterDiff(3, 4);
                        break;
                    case 0x0b:
                        PrintFilterWarning(4, 5);
                        PrintFilterWarning(5, 6);
                        PrintFilterWarning(6, 7);
                        PrintFilterWarning(7, 8);

                        PrintFilterDiff(4, 5);
                        PrintFilterDiff(5, 6);
                        PrintFilterDiff(6, 7);
                        PrintFilterDiff(7, 8);
                        break;
                }

                //Elapse Warning
                if (tEvent.tWarn.slElapseWarning != 0)
                {
                    // Both the elapsed time and the threshold are stored as seconds and are
                    // converted so they can be printed as time spans.
                    TimeSpan tELS = TimeSpan.FromSeconds(tEvent.tSchedule.slElapsed);
                    TimeSpan tELW = TimeSpan.FromSeconds(tEvent.tWarn.slElapseWarning);

                    // Only a strictly longer elapsed time prints ">"; an elapsed time equal to the
                    // threshold takes the else branch and prints "<".
                    if (tEvent.tSchedule.slElapsed > tEvent.tWarn.slElapseWarning)
                    {
                        AddToPrintBufferLine(" Elapse Warning: Yes, Elapsed: " + tELS.ToTimeSpanString() + " > Warning: " + tELW.ToTimeSpanString());
                    }
                    else
                    {
                        AddToPrintBufferLine(" Elapse Warning: Yes, Elapsed: " + tELS.ToTimeSpanString() + " < Warning: " + tELW.ToTimeSpanString());
                    }
                }
                else
                {
                    AddToPrintBufferLine(" Elapse Warning: N/A");
                }
                AddNewLine();

                //Pump Flow Warnings
                switch (tEvent.tSchedule.usCanisters)
                {
                    // The arguments give the first and last tWarn.ssFlow slot and the label of the
                    // first row. Flow warnings use slots 0–3, unlike the flow statistics, which
                    // use 8–11. For example, 0x07 checks slots 2 and 3 as canisters 7 and 8.
                    case 0x00:
                        PrintFlowWarning(0, 0, 1);
                        break;
                    case 0x01:
                        PrintFlowWarning(1, 1, 2);
                        break;
                    case 0x02:
                        PrintFlowWarning(2, 2, 3);
                        break;
                    case 0x03:
                        PrintFlowWarning(3, 3, 4);
                        break;

                    case 0x04:
                        PrintFlowWarning(0, 1, 1);
                        break;
                    case 0x05:
                        PrintFlowWarning(2, 3, 3);
                        break;
                    case 0x06:
                        PrintFlowWarning(0, 1, 5);
                        break;
                    case 0x07:
                        PrintFlowWarning(2, 3, 7);
                        break;

                    case 0x08:
                        PrintFlowWarning(0, 2, 1);
                        break;
                    case 0x09:
                        PrintFlowWarning(0, 2, 5);
                        break;
                    case 0x0a:
                        PrintFlowWarning(0, 3, 1);
                        break;
                    case 0x0b:
                        PrintFlowWarning(0, 3, 5);
                        break;
                }

                //Power Failures
                AddToPrintBuffer("Power Failure", StringAlignment.Near, SassUnit0010Print.PrintFontType.SubTitle);
                AddNewLine();

                // Num counts only the non-zero power-failure stamps, so the numbering has no gaps.
                // For example, stamps [0, a, 0, b] print as Event 1 (a) and Event 2 (b).
                int Num = 0;
                for (int i = 0; i < tEvent.tWarn.slTimeStamp.Length; i++)
                {
                    if (tEvent.tWarn.slTimeStamp[i] != 0)
                    {
                        Num++;
                        DateTime tm = UtilityFunc.GetDateTime(tEvent.tWarn.slTimeStamp[i]);
                        // The event number is padded to two characters so that entries 1–99 line
                        // up.
                        AddToPrintBufferLine(" Event " + Num.ToString().PadLeft(2) + ": " + tm.ToString(UtilityFunc.ISO_DateTimeFormat));
                    }
                }

                // If the stamp array is all zeros, or has no entries, a None marker is printed
                // instead of an empty section.
                if (Num == 0)
                {
                    AddToPrintBufferLine("  --- None ---");
                }

            }

            //Datalogs
            if (ExecPrintDatalog)
            {
                // This returns before the form feed and page setup, so a file with no datalog rows
                // adds no datalog page at all.
                if (DatalogList.Count == 0) return;
                // A form feed is needed only when the summary was printed first, so that the
                // datalog starts on its own page; a datalog-only run starts at the top.
                if(ExecPrintEventSummary) AddFormFeed();

                // The datalog page settings are applied before its header lines are added.
                SetDatalogPage();

                //Header
                switch (tEvent.tSchedule.usCanisters)
                {
                    // The header arguments are 1-based labels for the filter columns and then the
                    // flow columns. Each range must have the same count as the slot ranges passed
                    // to PrintDatalog below, or the header will not match the data columns. For
                    // example, 0x08 gives three filter columns (1–3) and three flow columns (1–3).
                    case 0x00:
                        PrintDatalogHeader(1, 1, 1, 1);
                        break;
                    case 0x01:
                        PrintDatalogHeader(2, 2, 2, 2);
                        break;
                    case 0x02:
                        PrintDatalogHeader(3, 3, 3, 3);
                        break;
                    case 0x03:
                        PrintDatalogHeader(4, 4, 4, 4);
                        break;

                    case 0x04:
                        PrintDatalogHeader(1, 2, 1, 2);
                        break;
                    case 0x05:
                        PrintDatalogHeader(3, 4, 3, 4);
                        break;
                    case 0x06:
                        PrintDatalogHeader(5, 6, 5, 6);
                        break;
                    case 0x07:
                        PrintDatalogHeader(7, 8, 7, 8);
                        break;

                    case 0x08:
                        PrintDatalogHeader(1, 3, 1, 3);
                        break;
                    case 0x09:
                        PrintDatalogHeader(5, 7, 5, 7);
                        break;

                    case 0x0a:
                        PrintDatalogHeader(1, 4, 1, 4);
                        break;
                    case 0x0b:
                        PrintDatalogHeader(5, 8, 5, 8);
                        break;
                }

                //Create The Data
                for (int i = 0; i < DatalogList.Count; i++)
                {
                    // Each row is printed with the same canister code as the header, so every row
                    // has the same columns.
                    SASS0000DataStructure.DatalogType tDatalog = DatalogList[i];

                    switch (tEvent.tSchedule.usCanisters)
                    {
                        // The arguments are the first and last filter temperature slots, then the
                        // first and last flow slots, of ssMean. For example, 0x06 prints
                        // temperature slots 4 and 5 with flow slots 8 and 9, matching the header
                        // labels 5–6.
                        case 0x00:
                            PrintDatalog(tDatalog, 0, 0, 8, 8);
                            break;
                        case 0x01:
                            PrintDatalog(tDatalog, 1, 1, 9, 9);
                            break;
                        case 0x02:
                            PrintDatalog(tDatalog, 2, 2, 10, 10);
                            break;
                        case 0x03:
                            PrintDatalog(tDatalog, 3, 3, 11, 11);
                            break;

                        case 0x04:
                            PrintDatalog(tDatalog, 0, 1, 8, 9);
                            break;
                        case 0x05:
                            PrintDatalog(tDatalog, 2, 3, 10, 11);
                            break;
                        case 0x06:
                            PrintDatalog(tDatalog, 4, 5, 8, 9);
                            break;
                        case 0x07:
                            PrintDatalog(tDatalog, 6, 7, 10, 11);
                            break;

                        case 0x08:
                            PrintDatalog(tDatalog, 0, 2, 8, 10);
                            break;
                        case 0x09:
                            PrintDatalog(tDatalog, 4, 6, 8, 10);
                            break;
                        case 0x0a:
                            PrintDatalog(tDatalog, 0, 3, 8, 11);
                            break;
                        case 0x0b:
                            PrintDatalog(tDatalog, 4, 7, 8, 11);
                            break;
                    }
                }
            }
        }
        //===========================================================================================
        private void PrintFlowStats(int IdxStart, int IdxEnd, int IdxLabel)
        {
            // The header is printed on every call, which is once per report, because each switch
            // case above calls this method once.
            AddToPrintBuffer("Event Flow Statistics", StringAlignment.Near, SassUnit0010Print.PrintFontType.SubTitle);
            AddNewLine();

            // The column widths are set by the dash row: 9, 12, 8, 12 and 15 characters. The
            // padding in each row below uses the same widths, so values sit under their headings.
            AddToPrintBufferLine(" Canister Vol-Act(m3)  CV(%)  Flow(L/min) Std Dev(L/min)");
            AddToPrintBufferLine(" -------- ----------- ------- ----------- --------------");

            for (int i = IdxStart; i <= IdxEnd; i++)
            {
                // The label is right-aligned in 6 characters and then filled to 9; for example,
                // label 3 becomes five spaces, "3", and three spaces. Volume uses scale 1000 with
                // three decimals, CV uses scale 10, and mean flow and standard deviation use scale
                // 100.
                AddToPrintBufferLine(IdxLabel.ToString().PadLeft(6).PadRight(9) +
                                     SassUnit0000.IntToDouble(tEvent.tStat[i].ssIEngr, 1000).ToString(UtilityFunc.ThreeDecimalFormat).PadLeft(12) +
                                     SassUnit0000.IntToDouble(tEvent.tStat[i].ssCV, 10).ToString(UtilityFunc.OneDecimalFormat).PadLeft(8) +
                                     SassUnit0000.IntToDouble(tEvent.tStat[i].ssMean, 100).ToString(UtilityFunc.TwoDecimalFormat).PadLeft(12) +
                                     SassUnit0000.IntToDouble(tEvent.tStat[i].ssStdDev, 100).ToString(UtilityFunc.TwoDecimalFormat).PadLeft(15));
                // The label advances with each slot, so consecutive slots get consecutive canister
                // numbers starting from the value the caller passed.
                IdxLabel++;
            }
            AddNewLine();
        }
        //===========================================================================================
        private void PrintFilterMinMaxTemperature(int IdxFLTR, int IdxLabel)
        {
            // The filter number shown is the caller's label, not the slot index, which is one
            // lower for the fixed cases above.
            AddToPrintBufferLine(" Filter " + IdxLabel.ToString() + " Temperature(C):");
            // The extremes use the same scale-10 conversion and padding as the ambient temperature
            // block, so filter and ambient rows line up.
            AddToPrintBufferLine("  Maximum: " + SassUnit0000.IntToDouble(tEvent.tStat[IdxFLTR].ssMax, 10).ToString(UtilityFunc.OneDecimalFormat).PadLeft(6) +
                                                 tEvent.tStat[IdxFLTR].TimeMax.ToString(UtilityFunc.ISO_DateTimeFormat).PadLeft(UtilityFunc.ISO_DateTimeFormat.Length + 2));

            AddToPrintBufferLine("  Minimum: " + SassUnit0000.IntToDouble(tEvent.tStat[IdxFLTR].ssMin, 10).ToString(UtilityFunc.OneDecimalFormat).PadLeft(6) +
                                                 tEvent.tStat[IdxFLTR].TimeMin.ToString(UtilityFunc.ISO_DateTimeFormat).PadLeft(UtilityFunc.ISO_DateTimeFormat.Length + 2));
        }
        //===========================================================================================
        private void PrintFilterWarning(int IdxFLTR, int IdxLabel)
        {
            // A zero timestamp in the filter warning slot means no warning was raised, and the
            // line reads No; any non-zero stamp is converted and printed as the warning time.
            if (tEvent.tWarn.slFilterWarningTimeStamp[IdxFLTR] != 0)
            {
                DateTime tm = UtilityFunc.GetDateTime(tEvent.tWarn.slFilterWarningTimeStamp[IdxFLTR]);
                AddToPrintBufferLine(" Filter " + IdxLabel.ToString() + " Warning: Yes, Time:" + tm.ToString(UtilityFunc.ISO_DateTimeFormat));
            }
            else
            {
                AddToPrintBufferLine(" Filter " + IdxLabel.ToString() + " Warning: No");
            }
        }
        //===========================================================================================
        private void PrintFilterDiff(int IdxFLTR, int IdxLabel)
        {
            // The difference line is printed only when a timestamp was recorded; otherwise nothing
            // is printed, unlike PrintFilterWarning, which always prints a line.
            if (tEvent.tWarn.slFilterTimeStamp[IdxFLTR] != 0)
            {
                DateTime tm = UtilityFunc.GetDateTime(tEvent.tWarn.slFilterTimeStamp[IdxFLTR]);
                // The stored difference is converted with scale 10, printed to one decimal, and
                // followed by the time it was recorded.
                AddToPrintBufferLine(" Filter " + IdxLabel.ToString() + " Max dT: " + SassUnit0000.IntToDouble(tEvent.tWarn.ssFilterDiff[IdxFLTR], 10).ToString(UtilityFunc.OneDecimalFormat) +
                                     "(C)  " + tm.ToString(UtilityFunc.ISO_DateTimeFormat));
            }
        }

        //===========================================================================================
        private void PrintFlowWarning(int IdxStart, int IdxEnd, int IdxLabel)
        {
            // Each call starts its own Flow Warnings section; the switch above calls this method
            // once per canister code.
            AddToPrintBuffer("Flow Warnings", StringAlignment.Near, SassUnit0010Print.PrintFontType.SubTitle);
            AddNewLine();

            // The columns are 9, 8, 12 and 20 characters wide, matching the dash row and the
            // padding in the Yes rows.
            AddToPrintBufferLine(" Canister Warning Flow(L/min) Date/Time");
            AddToPrintBufferLine(" -------- ------- ----------- -------------------");

            for (int i = IdxStart; i <= IdxEnd; i++)
            {
                // A non-zero stored flow means a warning was recorded for that slot. Its value is
                // converted with scale 100 and printed with the time from the parallel
                // slFlowTimeStamp slot.
                if (tEvent.tWarn.ssFlow[i] != 0)
                {
                    AddToPrintBufferLine(IdxLabel.ToString().PadLeft(6).PadRight(9) +
                                         "   Yes  " +
                                         SassUnit0000.IntToDouble(tEvent.tWarn.ssFlow[i], 100).ToString(UtilityFunc.TwoDecimalFormat).PadLeft(12) +
                                         UtilityFunc.GetDateTime(tEvent.tWarn.slFlowTimeStamp[i]).ToString(UtilityFunc.ISO_DateTimeFormat).PadLeft(20));
                }
                else
                {
                    // A No row fills only the canister and warning columns and leaves the flow and
                    // time columns empty.
                    AddToPrintBufferLine(IdxLabel.ToString().PadLeft(6).PadRight(9) + "   No   ");
                }
                // The label advances with each slot, in the same way as in PrintFlowStats.
                IdxLabel++;
            }

            //Flow CutOff Warning
            AddNewLine();
            // The cut-off row is printed only when the display switch is on and a cut-off canister
            // was recorded. The stored canister number is printed directly in the canister column,
            // and the value uses scale 100.
            if (ShowFlowCutOffWarning && tEvent.tWarn.ssFlowCutCan != 0)
            {
                AddToPrintBufferLine(tEvent.tWarn.ssFlowCutCan.ToString().PadLeft(6).PadRight(9) +
                                     " CutOff " +
                                     SassUnit0000.IntToDouble(tEvent.tWarn.ssFlowCutValue, 100).ToString(UtilityFunc.TwoDecimalFormat).PadLeft(12) +
                                     tEvent.tWarn.FlowCutTimeStamp.ToString(UtilityFunc.ISO_DateTimeFormat).PadLeft(20));
                AddNewLine();
            }
        }
        //===========================================================================================
        private void PrintDatalogHeader(int Filter1, int Filter2, int Flow1, int Flow2)
        {
            // The header's fixed part gives 19 characters to the timestamp and 8 each to ambient
            // temperature and pressure, matching the row layout in PrintDatalog.
            string HeadLine1 = "                    Ambient Ambient";
            string HeadLine2 = "Date/Time               (C)  (mmHg)";
            string HeadLine3 = "------------------- ------- -------";

            // Each filter adds a 9-character column (" Filter n"), which matches PadLeft(9) for
            // the temperatures in PrintDatalog as long as n is a single digit.
            for (int i = Filter1; i <= Filter2; i++)
            {
                HeadLine1 = HeadLine1 + " Filter " + i.ToString();
                HeadLine2 = HeadLine2 + "      (C)";
                HeadLine3 = HeadLine3 + " --------";
            }

            // Each flow adds an 11-character column (" FlowRate n"), which matches PadLeft(11) for
            // the flow values in PrintDatalog.
            for (int i = Flow1; i <= Flow2; i++)
            {
                HeadLine1 = HeadLine1 + " FlowRate " + i.ToString();
                HeadLine2 = HeadLine2 + "    (L/min)";
                HeadLine3 = HeadLine3 + " ----------";
            }

            // The pump box column is 8 characters and always comes last, matching ssMean slot 15
            // in PrintDatalog.
            HeadLine1 = HeadLine1 + " PumpBox";
            HeadLine2 = HeadLine2 + "     (C)";
            HeadLine3 = HeadLine3 + " -------";

            // The titles and all three column-heading lines are added as page header entries,
            // centred in the same way as the data rows.
            AddToHeader("Datalog Report", StringAlignment.Center, SassUnit0010Print.PrintFontType.MainTitle);
            AddToHeader("Unit:" + tModel.ssUnitID.ToString(), StringAlignment.Center, SassUnit0010Print.PrintFontType.SubTitle);
            AddToHeader(HeadLine1, StringAlignment.Center, SassUnit0010Print.PrintFontType.Context);
            AddToHeader(HeadLine2, StringAlignment.Center, SassUnit0010Print.PrintFontType.Context);
            AddToHeader(HeadLine3, StringAlignment.Center, SassUnit0010Print.PrintFontType.Context);
        }
        //===========================================================================================
        private void PrintDatalog(SASS0000DataStructure.DatalogType tDatalog, int Filter1, int Filter2, int Flow1, int Flow2)
        {
            //Ambient Temp
            string MLine = tDatalog.TimeStamp.ToString(UtilityFunc.ISO_DateTimeFormat) +
                           SassUnit0000.IntToDouble(tDatalog.ssMean[13], 10).ToString(UtilityFunc.OneDecimalFormat).PadLeft(8) +
                           tDatalog.ssMean[14].ToString().PadLeft(8);

            //FLTR Temps
            for (int i = Filter1; i <= Filter2; i++)
            {
                // Filter temperatures use scale 10, one decimal, 9 characters each, in the slot
                // order given by the caller.
                MLine = MLine + SassUnit0000.IntToDouble(tDatalog.ssMean[i], 10).ToString(UtilityFunc.OneDecimalFormat).PadLeft(9);
            }

            //FLTR Flows
            for (int i = Flow1; i <= Flow2; i++)
            {
                // Flows use scale 100, two decimals, 11 characters each, so they sit under the
                // FlowRate headings.
                MLine = MLine + SassUnit0000.IntToDouble(tDatalog.ssMean[i], 100).ToString(UtilityFunc.TwoDecimalFormat).PadLeft(11);
            }

            // Slot 15 is printed last in the 8-character PumpBox column.
            MLine = MLine + SassUnit0000.IntToDouble(tDatalog.ssMean[15], 10).ToString(UtilityFunc.OneDecimalFormat).PadLeft(8);
            // The row is centred, like the header lines, so the columns stay under their headings
            // only while each row is the same length as the header lines.
            AddToPrintBufferLine(MLine, StringAlignment.Center);
        }
        #endregion
    }
}

/*
 * Converts binary event files into CSV text in two ways: a summary table with one row per event
 * across many files, or a detailed report for one event followed by its datalog samples.
 * EvtToAggregateCsv writes a header row through BuildAggregateCsvTitle and then one
 * ExportAggregateCsv row for each event file it can read. EvtToCsv reads one event, writes the
 * labeled sections from ExportEvent, then reads datalog records from the same reader into rows
 * under ExportDatalogHeader. Both build all output in a StringBuilder and write it with one
 * WriteToFile call at the end, so nothing is written unless at least one event is read. Separators
 * come from the inherited CsvSeparator, and the flow-cutoff fields depend on the inherited
 * ShowFlowCutOffWarning flag.
 */
using System;
using System.IO;
using System.Text;
using System.Windows.Forms;
using System.Collections.Generic;
using ClassLibraryBase;
using static JalmeRa.SeqFRM0000DataStructure;

namespace JalmeRa
{
    /// <summary>
    /// Derives from SeqFRM0010Parser, overrides the two CSV export entry points and keeps all
    /// formatting helpers private.
    /// </summary>
    public class SeqFRM0020BinToCsv : SeqFRM0010Parser
    {
        /// <summary>
        /// FileNodeCtrlList may mix node types; only FileEVT nodes are opened, and each readable
        /// one adds a single row below the header.
        /// </summary>
        public override void EvtToAggregateCsv(List<FileNodeControl> FileNodeCtrlList, string FileNameCSV)
        {
            // A null or empty target name returns silently, before any file is read or any message
            // is shown.
            if (string.IsNullOrEmpty(FileNameCSV))
            {
                return;
            }

            StringBuilder SB = new StringBuilder();
            BuildAggregateCsvTitle(SB);

            // Counts only files whose event decoded to non-null; this count decides below whether
            // the file is written at all.
            int nFileProcessed = 0;
            foreach (FileNodeControl FileCtrl in FileNodeCtrlList)
            {
                if (FileCtrl.NodeType != FileNodeControl.FileNodeType.FileEVT)
                {
                    continue;
                }

                // No exception handling surrounds this open, so a failure on any one file ends the
                // whole export before anything is written.
                using (FileStream fs = new FileStream(FileCtrl.FullPath, FileMode.Open, FileAccess.Read))
                using (BinaryReader r = new BinaryReader(fs))
                {
                    // Only the leading event record is read; the datalog records after it are not
                    // needed for a summary row. A null result skips the file without counting it.
                    EventType tEvent = EventType.Read(r, DataSwapType.NoSwap);
                    r.Close();
                    if (tEvent != null)
                    {
                        ExportAggregateCsv(tEvent, SB);
                        nFileProcessed++;
                    }
                }
            }

            // Example: three event nodes where one decodes to null give nFileProcessed = 2, so the
            // file holds the header plus two rows and the message reads "2 Event File(s)
            // Processed". With zero, even the header is not written.
            if (nFileProcessed > 0)
            {
                FileReadWriteUtility.WriteToFile(FileNameCSV, SB.ToString());
                string msg = nFileProcessed.ToString() + " " + "Event File(s) Processed";
                MessageBox.Show(msg, "Aggregate CSV Export", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
            else
            {
                MessageBox.Show("No Data Available For Export", "Aggregate CSV Export", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
        }
        /// <summary>
        /// Writes the header row. Column order and count must match exactly what ExportAggregateCsv
        /// appends for each event, because rows are positional and carry no keys.
        /// </summary>
        private void BuildAggregateCsvTitle(StringBuilder SB)
        {
            SB.Append("S/N" + CsvSeparator);
            SB.Append("Unit ID" + CsvSeparator);
            SB.Append("POC" + CsvSeparator);
            SB.Append("PM Type" + CsvSeparator);
            SB.Append("Filter ID" + CsvSeparator);
            SB.Append("Status" + CsvSeparator);
            SB.Append("Alarm" + CsvSeparator);
            SB.Append("Start Time" + CsvSeparator);
            SB.Append("Stop Time" + CsvSeparator);
            SB.Append("Elapse Time" + CsvSeparator);
            SB.Append("Elapse Warn" + CsvSeparator);

            SB.Append("Flow Avg(L/min)" + CsvSeparator);
            SB.Append("Flow Stdev(L/min)" + CsvSeparator);
            SB.Append("Flow CV(%)" + CsvSeparator);
            SB.Append("Vol-Act(m3)" + CsvSeparator);
            SB.Append("Vol-Std(m3)" + CsvSeparator);
            SB.Append("AT Min(C)" + CsvSeparator);
            SB.Append("AT Avg(C)" + CsvSeparator);
            SB.Append("AT Max(C)" + CsvSeparator);
            SB.Append("AT Min Time" + CsvSeparator);
            SB.Append("AT Max Time" + CsvSeparator);
            SB.Append("BP Min(mmHg)" + CsvSeparator);
            SB.Append("BP Avg(mmHg)" + CsvSeparator);
            SB.Append("BP Max(mmHg)" + CsvSeparator);
            SB.Append("BP Min Time" + CsvSeparator);
            SB.Append("BP Max Time" + CsvSeparator);
            SB.Append("FT Min(C)" + CsvSeparator);
            SB.Append("FT Avg(C)" + CsvSeparator);
            SB.Append("FT Max(C)" + CsvSeparator);
            SB.Append("FT Min Time" + CsvSeparator);
            SB.Append("FT Max Time" + CsvSeparator);

            // These nine headers map to four groups in each row: filter dT value and time, filter
            // warning flag and time, flow warning flag, value and time, and cutoff value and time.
            SB.Append("DT Max" + CsvSeparator);
            SB.Append("DT Max Time" + CsvSeparator);
            SB.Append("DT Warn" + CsvSeparator);
            SB.Append("DT Warn Time" + CsvSeparator);
            SB.Append("Flow Warn" + CsvSeparator);
            SB.Append("Flow" + CsvSeparator);
            SB.Append("Flow Warn Time" + CsvSeparator);
            SB.Append("Flow Cutoff" + CsvSeparator);
            SB.Append("Flow Cutoff Time" + CsvSeparator);
            // Fixed at ten power-out columns, while each row writes one cell per element of
            // tWarn.slTimeStamp; header and rows line up only while that array holds ten entries.
            for (int i = 0; i < 10; i++)
            {
                SB.Append("Pwr Out Time" + CsvSeparator);
            }
            SB.AppendLine();
        }

        /// <summary>
        /// Appends one event's row. Each field is followed by CsvSeparator even when its value is
        /// left out, so an absent value becomes an empty cell and later columns stay under their
        /// headers.
        /// </summary>
        private void ExportAggregateCsv(EventType tEvent, StringBuilder SB)
        {
            SB.Append(tEvent.SerialNum.ToString());
            SB.Append(CsvSeparator);

            SB.Append(tEvent.usUnitID.ToString());
            SB.Append(CsvSeparator);

            // POC is written only when IsPOC_Sig is set; otherwise the cell stays empty.
            if (tEvent.IsPOC_Sig)
            {
                SB.Append(tEvent.POC);
            }
            SB.Append(CsvSeparator);

            SB.Append(tEvent.tSchedule.PMtypeString);
            SB.Append(CsvSeparator);
            SB.Append(tEvent.tSchedule.FilterID);
            SB.Append(CsvSeparator);
            SB.Append(tEvent.tSchedule.StatusString);
            SB.Append(CsvSeparator);
            // A null, empty or whitespace-only alarm string is reported as "No".
            if (!string.IsNullOrWhiteSpace(tEvent.tWarn.AlarmStr))
            {
                SB.Append(tEvent.tWarn.AlarmStr);
            }
            else
            {
                SB.Append("No");
            }
            SB.Append(CsvSeparator);

            // A raw start or stop value of zero or below counts as not recorded and leaves the
            // cell empty instead of formatting a converted date.
            if (tEvent.slStartTime > 0)
            {
                SB.Append(tEvent.StartTime.ToString(UtilityFunc.ISO_DateTimeFormat));
            }
            SB.Append(CsvSeparator);

            if (tEvent.slStopTime > 0)
            {
                SB.Append(tEvent.StopTime.ToString(UtilityFunc.ISO_DateTimeFormat));
            }
            SB.Append(CsvSeparator);

            // Elapsed time is written with no condition, unlike start and stop.
            SB.Append(tEvent.tWarn.TsElapsedTime.ToString());
            SB.Append(CsvSeparator);

            // Any nonzero elapse-warning value, negative included, counts as "Yes".
            if (tEvent.tWarn.slElapseWarning != 0)
            {
                SB.Append("Yes");
            }
            else
            {
                SB.Append("No");
            }
            SB.Append(CsvSeparator);

            // The flow mean comes from the flow slot of tStat, while standard deviation, CV and
            // volumes are separate event fields; decimals differ by column, with two for flow, one
            // for CV and three for volumes.
            SB.Append(tEvent.tStat[(int)StatType.StatIdx.eSTAT_FLOW].flMean.ToString(UtilityFunc.TwoDecimalFormat));
            SB.Append(CsvSeparator);

            SB.Append(tEvent.flStdDev.ToString(UtilityFunc.TwoDecimalFormat));
            SB.Append(CsvSeparator);

            SB.Append(tEvent.flCV.ToString(UtilityFunc.OneDecimalFormat));
            SB.Append(CsvSeparator);

            SB.Append(tEvent.flActVol.ToString(UtilityFunc.ThreeDecimalFormat));
            SB.Append(CsvSeparator);

            SB.Append(tEvent.flStdVol.ToString(UtilityFunc.ThreeDecimalFormat));
            SB.Append(CsvSeparator);

            // For ambient temperature, pressure and filter temperature alike, the min and max
            // values and their times appear only when the matching slTimeMin or slTimeMax is
            // positive, and the mean is always written. Example: slTimeMin = 0 with slTimeMax set
            // gives an empty min cell, the mean, the max, an empty min-time cell and the max time.
            if (tEvent.tStat[(int)StatType.StatIdx.eSTAT_AT].slTimeMin > 0)
            {
                SB.Append(tEvent.tStat[(int)StatType.StatIdx.eSTAT_AT].flMin.ToString(UtilityFunc.OneDecimalFormat));
            }
            SB.Append(CsvSeparator);
            SB.Append(tEvent.tStat[(int)StatType.StatIdx.eSTAT_AT].flMean.ToString(UtilityFunc.OneDecimalFormat));
            SB.Append(CsvSeparator);
            if (tEvent.tStat[(int)StatType.StatIdx.eSTAT_AT].slTimeMax > 0)
            {
                SB.Append(tEvent.tStat[(int)StatType.StatIdx.eSTAT_AT].flMax.ToString(UtilityFunc.OneDecimalFormat));
            }
            SB.Append(CsvSeparator);
            if (tEvent.tStat[(int)StatType.StatIdx.eSTAT_AT].slTimeMin > 0)
            {
                SB.Append(tEvent.tStat[(int)StatType.StatIdx.eSTAT_AT].TimeMin.ToString(UtilityFunc.ISO_DateTimeFormat));
            }
            SB.Append(CsvSeparator);
            if (tEvent.tStat[(int)StatType.StatIdx.eSTAT_AT].slTimeMax > 0)
            {
                SB.Append(tEvent.tStat[(int)StatType.StatIdx.eSTAT_AT].TimeMax.ToString(UtilityFunc.ISO_DateTimeFormat));
            }
            SB.Append(CsvSeparator);

            // Pressure uses zero decimals; the temperatures above and below use one.
            if (tEvent.tStat[(int)StatType.StatIdx.eSTAT_BP].slTimeMin > 0)
            {
                SB.Append(tEvent.tStat[(int)StatType.StatIdx.eSTAT_BP].flMin.ToString(UtilityFunc.ZeroDecimalFormat));
            }
            SB.Append(CsvSeparator);
            SB.Append(tEvent.tStat[(int)StatType.StatIdx.eSTAT_BP].flMean.ToString(UtilityFunc.ZeroDecimalFormat));
            SB.Append(CsvSeparator);
            if (tEvent.tStat[(int)StatType.StatIdx.eSTAT_BP].slTimeMax > 0)
            {
                SB.Append(tEvent.tStat[(int)StatType.StatIdx.eSTAT_BP].flMax.ToString(UtilityFunc.ZeroDecimalFormat));
            }
            SB.Append(CsvSeparator);
            if (tEvent.tStat[(int)StatType.StatIdx.eSTAT_BP].slTimeMin > 0)
            {
                SB.Append(tEvent.tStat[(int)StatType.StatIdx.eSTAT_BP].TimeMin.ToString(UtilityFunc.ISO_DateTimeFormat));
            }
            SB.Append(CsvSeparator);
            if (tEvent.tStat[(int)StatType.StatIdx.eSTAT_BP].slTimeMax > 0)
            {
                SB.Append(tEvent.tStat[(int)StatType.StatIdx.eSTAT_BP].TimeMax.ToString(UtilityFunc.ISO_DateTimeFormat));
            }
            SB.Append(CsvSeparator);

            if (tEvent.tStat[(int)StatType.StatIdx.eSTAT_FT].slTimeMin > 0)
            {
                SB.Append(tEvent.tStat[(int)StatType.StatIdx.eSTAT_FT].flMin.ToString(UtilityFunc.OneDecimalFormat));
            }
            SB.Append(CsvSeparator);
            SB.Append(tEvent.tStat[(int)StatType.StatIdx.eSTAT_FT].flMean.ToString(UtilityFunc.OneDecimalFormat));
            SB.Append(CsvSeparator);
            if (tEvent.tStat[(int)StatType.StatIdx.eSTAT_FT].slTimeMax > 0)
            {
                SB.Append(tEvent.tStat[(int)StatType.StatIdx.eSTAT_FT].flMax.ToString(UtilityFunc.OneDecimalFormat));
            }
            SB.Append(CsvSeparator);
            if (tEvent.tStat[(int)StatType.StatIdx.eSTAT_FT].slTimeMin > 0)
            {
                SB.Append(tEvent.tStat[(int)StatType.StatIdx.eSTAT_FT].TimeMin.ToString(UtilityFunc.ISO_DateTimeFormat));
            }
            SB.Append(CsvSeparator);
            if (tEvent.tStat[(int)StatType.StatIdx.eSTAT_FT].slTimeMax > 0)
            {
                SB.Append(tEvent.tStat[(int)StatType.StatIdx.eSTAT_FT].TimeMax.ToString(UtilityFunc.ISO_DateTimeFormat));
            }
            SB.Append(CsvSeparator);

            // The filter dT value and its time are written together or both left empty, so this
            // group is two cells either way.
            if (tEvent.tWarn.slFilterTimeStamp > 0)
            {
                SB.Append(tEvent.tWarn.flFilterDiff.ToString(UtilityFunc.OneDecimalFormat));
                SB.Append(CsvSeparator);
                SB.Append(tEvent.tWarn.FilterTimeStamp.ToString(UtilityFunc.ISO_DateTimeFormat));
                SB.Append(CsvSeparator);
            }
            else
            {
                SB.Append(CsvSeparator);
                SB.Append(CsvSeparator);
            }

            // The filter warning always takes two cells: "Yes" plus its time, or "No" plus an
            // empty cell.
            if (tEvent.tWarn.slFilterWarningTimeStamp > 0)
            {
                SB.Append("Yes");
                SB.Append(CsvSeparator);
                SB.Append(tEvent.tWarn.FilterWarningTimeStamp.ToString(UtilityFunc.ISO_DateTimeFormat));
                SB.Append(CsvSeparator);
            }
            else
            {
                SB.Append("No");
                SB.Append(CsvSeparator);
                SB.Append(CsvSeparator);
            }
            // A flow warning needs both a nonzero flow value and a positive timestamp; if either
            // is missing the row gets "No" and two empty cells, which still fills the three
            // flow-warning columns.
            if (tEvent.tWarn.flFlow != 0.0F && tEvent.tWarn.slFlowTimeStamp > 0)
            {
                SB.Append("Yes");
                SB.Append(CsvSeparator);
                SB.Append(tEvent.tWarn.flFlow.ToString(UtilityFunc.TwoDecimalFormat));
                SB.Append(CsvSeparator);
                SB.Append(tEvent.tWarn.FlowTimeStamp.ToString(UtilityFunc.ISO_DateTimeFormat));
                SB.Append(CsvSeparator);
            }
            else
            {
                SB.Append("No");
                SB.Append(CsvSeparator);
                SB.Append(CsvSeparator);
                SB.Append(CsvSeparator);
            }

            // The cutoff cells are filled only when the inherited ShowFlowCutOffWarning setting is
            // on and slFlowCutCan is nonzero; otherwise two empty cells keep the column count.
            if (ShowFlowCutOffWarning && tEvent.tWarn.slFlowCutCan != 0)
            {
                SB.Append(tEvent.tWarn.flFlowCutValue.ToString(UtilityFunc.TwoDecimalFormat));
                SB.Append(CsvSeparator);
                SB.Append(tEvent.tWarn.FlowCutTimeStamp.ToString(UtilityFunc.ISO_DateTimeFormat));
                SB.Append(CsvSeparator);
            }
            else
            {
                SB.Append(CsvSeparator);
                SB.Append(CsvSeparator);
            }

            // One cell per power-out stamp. Entries of zero or below leave an empty cell instead
            // of being skipped, so each stamp keeps its position; GetDateTime converts a positive
            // raw stamp into a DateTime.
            for (int i = 0; i < tEvent.tWarn.slTimeStamp.Length; i++)
            {
                if (tEvent.tWarn.slTimeStamp[i] > 0)
                {
                    DateTime TimeStamp = UtilityFunc.GetDateTime(tEvent.tWarn.slTimeStamp[i]);
                    SB.Append(TimeStamp.ToString(UtilityFunc.ISO_DateTimeFormat));
                }

                SB.Append(CsvSeparator);
            }

            // Ends the row; like the header, the last cell also carries a trailing separator.
            SB.AppendLine();
        }

        /////////////////////////////////////////////////////////////////////
        // Event file Extract

        public override void EvtToCsv(string FileNameEVT, string FileNameCSV)
        {
            // Writes a detailed report for one event file: a file-name row, the labeled event
            // sections, then the datalog rows. A null or empty CSV name returns before the source
            // file is opened.
            if (string.IsNullOrEmpty(FileNameCSV))
            {
                return;
            }

            // Declared outside the try so the finally block can close it; closing the BinaryReader
            // also closes the FileStream it wraps.
            BinaryReader r = null;
            StringBuilder SB = new StringBuilder();
            try
            {
                // The file-name row is built before the file is opened, but it reaches disk only
                // if the event decodes.
                SB.AppendLine("File:" + CsvSeparator + Path.GetFileName(FileNameEVT) + CsvSeparator);

                FileStream fs = new FileStream(FileNameEVT, FileMode.Open, FileAccess.Read);
                r = new BinaryReader(fs);

                // Order matters here: the event record has to be read first, because the datalog
                // records are read after it from the same reader position.
                EventType tEvent = EventType.Read(r, DataSwapType.NoSwap);
                if (tEvent != null)
                {
                    ExportEvent(tEvent, SB);
                    ExportDatalogHeader(SB);
                    // Reads records until Read returns null or a record has slTime 0. A zero time
                    // ends the log even if more bytes follow, and that record itself is not
                    // written.
                    DatalogType tDatalog = DatalogType.Read(r, DataSwapType.NoSwap);
                    while (tDatalog != null)
                    {
                        if (tDatalog.slTime == 0)
                        {
                            break;
                        }
                        ExportDatalog(tDatalog, SB);
                        tDatalog = DatalogType.Read(r, DataSwapType.NoSwap);
                    }

                    // Output is written in one call after the whole log has been read, so if
                    // anything in the try throws, the catch reports it and no file is written.
                    PostMessage("Write To: " + FileNameCSV);
                    FileReadWriteUtility.WriteToFile(FileNameCSV, SB.ToString());
                }
            }
            catch (Exception e)
            {
                // Errors are shown to the user here and not rethrown, so the caller sees a normal
                // return.
                AccessoryLibrary.ShowException(e);
            }
            finally
            {
                if (r != null)
                {
                    r.Close();
                    r.Dispose();
                }
            }
        }
        /// <summary>
        /// Writes the event part of the report as label/value rows grouped into sections (identity,
        /// averages, flow statistics, min/max, warnings, power failure), each ending with an empty
        /// line. Unlike the aggregate row, a few rows such as Start, Stop and POC leave out absent
        /// cells with no placeholder, since nothing follows them on the line.
        /// </summary>
        private void ExportEvent(EventType tEvent, StringBuilder SB)
        {
            SB.Append("Firmware:" + CsvSeparator);
            SB.Append(tEvent.Revision + CsvSeparator);
            SB.AppendLine();
            SB.AppendLine();

            SB.AppendLine("Event" + CsvSeparator);

            // Filter ID
            SB.Append("Filter ID:" + CsvSeparator);
            SB.Append(tEvent.tSchedule.FilterID + CsvSeparator);
            SB.AppendLine();

            // Status
            SB.Append("Status:" + CsvSeparator);
            SB.Append(tEvent.tSchedule.StatusString + CsvSeparator);
            SB.AppendLine();

            // Start
            SB.Append("Start:" + CsvSeparator);
            if (tEvent.slStartTime > 0)
            {
                SB.Append(tEvent.StartTime.ToString(UtilityFunc.ISO_DateTimeFormat) + CsvSeparator);
            }

            SB.AppendLine();

            // Stop
            SB.Append("Stop:" + CsvSeparator);
            if (tEvent.slStopTime > 0)
            {
                SB.Append(tEvent.StopTime.ToString(UtilityFunc.ISO_DateTimeFormat) + CsvSeparator);
            }
            SB.AppendLine();

            // Elapse
            SB.Append("Elapse:" + CsvSeparator);
            SB.Append(tEvent.tWarn.TsElapsedTime.ToString() + CsvSeparator);
            SB.AppendLine();

            // Unit ID
            SB.Append("Unit ID:" + CsvSeparator);
            SB.Append(tEvent.usUnitID.ToString() + CsvSeparator);
            SB.AppendLine();

            // POC
            SB.Append("POC:" + CsvSeparator);
            if (tEvent.IsPOC_Sig)
            {
                SB.Append(tEvent.POC + CsvSeparator);
            }

            SB.AppendLine();

            // Serial Number
            SB.Append("Serial No.:" + CsvSeparator);
            SB.Append(tEvent.SerialNum.ToString() + CsvSeparator);
            SB.AppendLine();

            // PM type
            SB.Append("PM Type:" + CsvSeparator);
            SB.Append(tEvent.tSchedule.PMtypeString + CsvSeparator);
            SB.AppendLine();

            // STD Temp
            SB.Append("Std-T:" + CsvSeparator);
            // Standard temperature appears only in this report, not in the aggregate table.
            SB.Append(tEvent.tSchedule.StandardTemperatureString + CsvSeparator);
            SB.AppendLine();

            SB.AppendLine();

            // Averages use the mean slot of each tStat entry with no time condition, so they
            // always print.
            SB.AppendLine("Event Average Parameters" + CsvSeparator);
            SB.Append("Ambient Temperature:" + CsvSeparator);
            SB.Append(tEvent.tStat[(int)StatType.StatIdx.eSTAT_AT].flMean.ToString(UtilityFunc.OneDecimalFormat) + CsvSeparator);
            SB.Append("C" + CsvSeparator);
            SB.AppendLine();

            SB.Append("Barometric Pressure:" + CsvSeparator);
            SB.Append(tEvent.tStat[(int)StatType.StatIdx.eSTAT_BP].flMean.ToString(UtilityFunc.ZeroDecimalFormat) + CsvSeparator);
            SB.Append("mmHg" + CsvSeparator);
            SB.AppendLine();

            SB.Append("Filter Temperature:" + CsvSeparator);
            SB.Append(tEvent.tStat[(int)StatType.StatIdx.eSTAT_FT].flMean.ToString(UtilityFunc.OneDecimalFormat) + CsvSeparator);
            SB.Append("C" + CsvSeparator);
            SB.AppendLine();
            SB.AppendLine();

            SB.AppendLine("Event Flow Statistics" + CsvSeparator);
            SB.Append(CsvSeparator);
            SB.Append("Vol-Act(m3)" + CsvSeparator);
            SB.Append("Vol-Std(m3)" + CsvSeparator);
            SB.Append("CV(%)" + CsvSeparator);
            SB.Append("Flow(L/min)" + CsvSeparator);
            SB.Append("Std Dev(L/min)" + CsvSeparator);
            SB.AppendLine();

            // The single "Canister 1" row lines up under the five flow-statistics headers above
            // it, after an empty first cell.
            SB.Append("Canister 1:" + CsvSeparator);
            SB.Append(tEvent.flActVol.ToString(UtilityFunc.ThreeDecimalFormat) + CsvSeparator);
            SB.Append(tEvent.flStdVol.ToString(UtilityFunc.ThreeDecimalFormat) + CsvSeparator);
            SB.Append(tEvent.flCV.ToString(UtilityFunc.OneDecimalFormat) + CsvSeparator);
            SB.Append(tEvent.tStat[(int)StatType.StatIdx.eSTAT_FLOW].flMean.ToString(UtilityFunc.TwoDecimalFormat) + CsvSeparator);
            SB.Append(tEvent.flStdDev.ToString(UtilityFunc.TwoDecimalFormat) + CsvSeparator);
            SB.AppendLine();
            SB.AppendLine();

            SB.AppendLine("Event Maximum/Minimum Statistics" + CsvSeparator);

            // Each Maximum and Minimum line holds value, unit and time, or three empty cells when
            // the matching time is not positive.
            SB.AppendLine("Ambient Temperature:" + CsvSeparator);
            SB.Append("Maximum:" + CsvSeparator);
            if (tEvent.tStat[(int)StatType.StatIdx.eSTAT_AT].slTimeMax > 0)
            {
                SB.Append(tEvent.tStat[(int)StatType.StatIdx.eSTAT_AT].flMax.ToString(UtilityFunc.OneDecimalFormat) + CsvSeparator);
                SB.Append("C" + CsvSeparator);
                SB.Append(tEvent.tStat[(int)StatType.StatIdx.eSTAT_AT].TimeMax.ToString(UtilityFunc.ISO_DateTimeFormat) + CsvSeparator);
            }
            else
            {
                SB.Append(CsvSeparator + CsvSeparator + CsvSeparator);
            }
            SB.AppendLine();

            SB.Append("Minimum:" + CsvSeparator);
            if (tEvent.tStat[(int)StatType.StatIdx.eSTAT_AT].slTimeMin > 0)
            {
                SB.Append(tEvent.tStat[(int)StatType.StatIdx.eSTAT_AT].flMin.ToString(UtilityFunc.OneDecimalFormat) + CsvSeparator);
                SB.Append("C" + CsvSeparator);
                SB.Append(tEvent.tStat[(int)StatType.StatIdx.eSTAT_AT].TimeMin.ToString(UtilityFunc.ISO_DateTimeFormat) + CsvSeparator);
            }
            else
            {
                SB.Append(CsvSeparator + CsvSeparator + CsvSeparator);
            }
            SB.AppendLine();

            SB.AppendLine("Barometric Pressure:" + CsvSeparator);
            SB.Append("Maximum:" + CsvSeparator);
            if (tEvent.tStat[(int)StatType.StatIdx.eSTAT_BP].slTimeMax > 0)
            {
                SB.Append(tEvent.tStat[(int)StatType.StatIdx.eSTAT_BP].flMax.ToString(UtilityFunc.ZeroDecimalFormat) + CsvSeparator);
                SB.Append("mmHg" + CsvSeparator);
                SB.Append(tEvent.tStat[(int)StatType.StatIdx.eSTAT_BP].TimeMax.ToString(UtilityFunc.ISO_DateTimeFormat) + CsvSeparator);
            }
            else
            {
                SB.Append(CsvSeparator + CsvSeparator + CsvSeparator);
            }
            SB.AppendLine();

            SB.Append("Minimum:" + CsvSeparator);
            if (tEvent.tStat[(int)StatType.StatIdx.eSTAT_BP].slTimeMin > 0)
            {
                SB.Append(tEvent.tStat[(int)StatType.StatIdx.eSTAT_BP].flMin.ToString(UtilityFunc.ZeroDecimalFormat) + CsvSeparator);
                SB.Append("mmHg" + CsvSeparator);
                SB.Append(tEvent.tStat[(int)StatType.StatIdx.eSTAT_BP].TimeMin.ToString(UtilityFunc.ISO_DateTimeFormat) + CsvSeparator);
            }
            else
            {
                SB.Append(CsvSeparator + CsvSeparator + CsvSeparator);
            }
            SB.AppendLine();

            SB.AppendLine("Filter Temperature:" + CsvSeparator);
            SB.AppendLine("Filter 1:" + CsvSeparator);
            SB.Append("Maximum:" + CsvSeparator);
            if (tEvent.tStat[(int)StatType.StatIdx.eSTAT_FT].slTimeMax > 0)
            {
                SB.Append(tEvent.tStat[(int)StatType.StatIdx.eSTAT_FT].flMax.ToString(UtilityFunc.OneDecimalFormat));
                // Here the separator goes before the unit instead of after the value, which gives
                // the same value, unit, time layout as the other lines.
                SB.Append(CsvSeparator + "C" + CsvSeparator);
                SB.Append(tEvent.tStat[(int)StatType.StatIdx.eSTAT_FT].TimeMax.ToString(UtilityFunc.ISO_DateTimeFormat) + CsvSeparator);
            }
            else
            {
                SB.Append(CsvSeparator + CsvSeparator + CsvSeparator);
            }
            SB.AppendLine();

            SB.Append("Minimum:" + CsvSeparator);
            if (tEvent.tStat[(int)StatType.StatIdx.eSTAT_FT].slTimeMin > 0)
            {
                SB.Append(tEvent.tStat[(int)StatType.StatIdx.eSTAT_FT].flMin.ToString(UtilityFunc.OneDecimalFormat) + CsvSeparator);
                SB.Append("C" + CsvSeparator);
                SB.Append(tEvent.tStat[(int)StatType.StatIdx.eSTAT_FT].TimeMin.ToString(UtilityFunc.ISO_DateTimeFormat) + CsvSeparator);
            }
            else
            {
                SB.Append(CsvSeparator + CsvSeparator + CsvSeparator);
            }
            SB.AppendLine();
            SB.AppendLine();

            SB.AppendLine("Warnings" + CsvSeparator);
            SB.Append("Filter 1:" + CsvSeparator);
            if (tEvent.tWarn.slFilterWarningTimeStamp > 0)
            {
                SB.Append("Yes" + CsvSeparator);
                SB.Append(tEvent.tWarn.FilterWarningTimeStamp.ToString(UtilityFunc.ISO_DateTimeFormat) + CsvSeparator);
            }
            else
            {
                SB.Append("No" + CsvSeparator);
                SB.Append(CsvSeparator);
            }
            SB.AppendLine();

            SB.Append("Filter 1 Max dT:" + CsvSeparator);
            if (tEvent.tWarn.slFilterTimeStamp > 0)
            {
                SB.Append(tEvent.tWarn.flFilterDiff.ToString(UtilityFunc.OneDecimalFormat) + CsvSeparator);
                SB.Append("C" + CsvSeparator);
                SB.Append(tEvent.tWarn.FilterTimeStamp.ToString(UtilityFunc.ISO_DateTimeFormat) + CsvSeparator);
            }
            else
            {
                SB.Append(CsvSeparator + CsvSeparator + CsvSeparator);
            }
            SB.AppendLine();

            SB.Append("Elapse:" + CsvSeparator);
            // With a nonzero elapse warning, the row holds "Yes", the elapsed time, a comparison
            // sign and the warning limit. Example: slElapsedTime 90 and slElapseWarning 60 give "
            // > "; equal values give " < ", because only a strictly greater elapsed time selects "
            // > ".
            if (tEvent.tWarn.slElapseWarning != 0)
            {
                SB.Append("Yes" + CsvSeparator);
                SB.Append(tEvent.tWarn.TsElapsedTime.ToString() + CsvSeparator);
                if (tEvent.tWarn.slElapsedTime > tEvent.tWarn.slElapseWarning)
                {
                    SB.Append(" > " + CsvSeparator);
                }
                else
                {
                    SB.Append(" < " + CsvSeparator);
                }
                SB.Append(tEvent.tWarn.TsElapseWarning.ToString() + CsvSeparator);
            }
            else
            {
                SB.Append("No" + CsvSeparator);
                SB.Append(CsvSeparator + CsvSeparator + CsvSeparator);
            }
            SB.AppendLine();

            // Uses the same blank-to-"No" rule as the aggregate Alarm column.
            SB.Append("Alarm:" + CsvSeparator);
            if (!string.IsNullOrWhiteSpace(tEvent.tWarn.AlarmStr))
            {
                SB.Append(tEvent.tWarn.AlarmStr + CsvSeparator);
            }
            else
            {
                SB.Append("No" + CsvSeparator);
            }
            SB.AppendLine();

            // Here the flow warning lists time, then value, then unit, which is the reverse of the
            // value-then-time order in the aggregate row; the "No" branch pads to the same four
            // cells.
            SB.Append("Flow Warnings" + CsvSeparator);
            if (tEvent.tWarn.flFlow != 0.0F && tEvent.tWarn.slFlowTimeStamp > 0)
            {
                SB.Append("Yes" + CsvSeparator);
                SB.Append(tEvent.tWarn.FlowTimeStamp.ToString(UtilityFunc.ISO_DateTimeFormat) + CsvSeparator);
                SB.Append(tEvent.tWarn.flFlow.ToString(UtilityFunc.TwoDecimalFormat) + CsvSeparator);
                SB.Append("L/Min" + CsvSeparator);
            }
            else
            {
                SB.Append("No" + CsvSeparator + CsvSeparator + CsvSeparator + CsvSeparator);
            }
            SB.AppendLine();

            // The cutoff line shows time, value and unit only when ShowFlowCutOffWarning is on and
            // slFlowCutCan is nonzero; unlike the flow warning line, it has no Yes/No cell.
            SB.Append("Flow Cutoff" + CsvSeparator);
            if (ShowFlowCutOffWarning && tEvent.tWarn.slFlowCutCan != 0)
            {
                SB.Append(tEvent.tWarn.FlowCutTimeStamp.ToString(UtilityFunc.ISO_DateTimeFormat) + CsvSeparator);
                SB.Append(tEvent.tWarn.flFlowCutValue.ToString(UtilityFunc.TwoDecimalFormat) + CsvSeparator);
                SB.Append("L/Min" + CsvSeparator);
            }
            else
            {
                SB.Append(CsvSeparator + CsvSeparator + CsvSeparator);
            }

            SB.AppendLine();
            SB.AppendLine();

            SB.AppendLine("Power Failure" + CsvSeparator);
            SB.AppendLine("Event" + CsvSeparator + "Date/Time" + CsvSeparator);
            // Power failures are numbered from 1, with one row per slTimeStamp entry and an empty
            // date where the stamp is not positive.
            for (int i = 0; i < tEvent.tWarn.slTimeStamp.Length; i++)
            {
                SB.Append((i + 1).ToString() + CsvSeparator);

                if (tEvent.tWarn.slTimeStamp[i] > 0)
                {
                    DateTime TimeStamp = UtilityFunc.GetDateTime(tEvent.tWarn.slTimeStamp[i]);
                    SB.Append(TimeStamp.ToString(UtilityFunc.ISO_DateTimeFormat));
                }

                SB.Append(CsvSeparator);
                SB.AppendLine();
            }
            SB.AppendLine();
        }
        /// <summary>
        /// Header for the datalog table; its five columns must stay in the same order as the cells
        /// ExportDatalog writes.
        /// </summary>
        private void ExportDatalogHeader(StringBuilder SB)
        {
            SB.Append("Time" + CsvSeparator);
            SB.Append("Ambient Temperature" + CsvSeparator);
            SB.Append("Ambient Pressure" + CsvSeparator);
            SB.Append("Filter 1 Temperature" + CsvSeparator);
            SB.Append("Flow(1)" + CsvSeparator);
            SB.AppendLine();
        }
        /// <summary>
        /// Writes one sample row using the same decimals as the event summary: one for
        /// temperatures, none for pressure, two for flow.
        /// </summary>
        private void ExportDatalog(DatalogType tDatalog, StringBuilder SB)
        {
            SB.Append(tDatalog.TimeStamp.ToString(UtilityFunc.ISO_DateTimeFormat) + CsvSeparator);
            SB.Append(tDatalog.flAT.ToString(UtilityFunc.OneDecimalFormat) + CsvSeparator);
            SB.Append(tDatalog.flBP.ToString(UtilityFunc.ZeroDecimalFormat) + CsvSeparator);
            SB.Append(tDatalog.flFT.ToString(UtilityFunc.OneDecimalFormat) + CsvSeparator);
            SB.Append(tDatalog.flFlow.ToString(UtilityFunc.TwoDecimalFormat) + CsvSeparator);
            SB.AppendLine();
        }
    } // End Class SeqFRM0020BinToCsv.
} // End NameSpace JalmeRa.

/*
 * Turns an EVT file into a CSV report. An EVT file holds one model record, one event record and
 * that event's datalog records. EvtToCsv reads all three record kinds with NoSwap and builds the
 * report in one StringBuilder: a file line, the event summary through ExportEvent and its helpers,
 * a datalog header, then one row per datalog record. The builder is written to disk at the end.
 * The event's usCanisters value, matched against CanisterSet, sets how many canisters appear in
 * flow statistics, flow warnings, the datalog header and each datalog row, and these choices must
 * stay in step so headings line up with data. Statistic slots are used by fixed index: 13 ambient
 * temperature, 14 barometric pressure, 0 filter temperature, 8 onward canister flows and, in
 * datalog rows, 15 pump box temperature.
 */
namespace JalmeRa
{
    using ClassLibraryBase;
    using System;
    using System.IO;
    using System.Text;

    /// <summary>
    /// CarbonSASS0020BinToCsv BinToCsv
    /// </summary>
    public abstract class CarbonSASS0020BinToCsv : CarbonSASS0010Parser
    {
        #region enum

        /// <summary>
        /// CanisterSet
        /// </summary>
        protected enum CanisterSet
        {
            /// <summary>
            /// ucSet1
            /// </summary>
            ucSet1,
            /// <summary>
            /// ucSet12
            /// </summary>
            ucSet12,
            /// <summary>
            /// ucSet123
            /// </summary>
            ucSet123,
            /// <summary>
            /// ucSet1234
            /// </summary>
            ucSet1234,
            /// <summary>
            /// ucSet12345
            /// </summary>
            ucSet12345
        }
        #endregion enum

        /// <summary>
        /// Event To CSV
        /// </summary>
        /// <param name="FileNameEVT"></param>
        /// <param name="FileNameCSV"></param>
        public override void EvtToCsv(string FileNameEVT, string FileNameCSV)
        {
            // The base implementation runs first; a null or empty CSV name then ends the call
            // without opening the EVT file.
            base.EvtToCsv(FileNameEVT, FileNameCSV);
            if (string.IsNullOrEmpty(FileNameCSV))
            {
                return;
            }

            BinaryReader BR = null;
            // All text is collected here and written in a single call at the end, so a failure
            // before that point writes nothing.
            StringBuilder SB = new StringBuilder();

            try
            {
                // EVT files are read with NoSwap because CarbonSASS0010Parser writes them itself.
                BR = new BinaryReader(new FileStream(FileNameEVT, FileMode.Open, FileAccess.Read));

                CarbonSASS0000DataStructure.ModelType ModelInfo = CarbonSASS0000DataStructure.ModelType.Read(BR, DataSwapType.NoSwap);
                CarbonSASS0000DataStructure.EventType tEvent = CarbonSASS0000DataStructure.EventType.Read(BR, DataSwapType.NoSwap);

                // If either header record could not be read, nothing is written.
                if (ModelInfo != null && tEvent != null)
                {
                    // Each labelled line ends with the separator, so every line carries an empty
                    // trailing column.
                    SB.AppendLine("File:" + CsvSeparator + Path.GetFileName(FileNameEVT) + CsvSeparator);
                    SB.AppendLine();

                    // The summary comes first, then the column headings; ExportDatalog must keep
                    // the same column order as ExportDatalogHeader.
                    ExportEvent(ModelInfo, tEvent, SB);
                    ExportDatalogHeader(tEvent, SB);

                    // The first datalog record follows directly after the event record.
                    CarbonSASS0000DataStructure.DatalogType tDalalog = CarbonSASS0000DataStructure.DatalogType.Read(BR, DataSwapType.NoSwap);

                    // Rows stop at a null read or at the first record whose timestamp is 0, and
                    // records after that are not read.
                    while (tDalalog != null)
                    {
                        if (tDalalog.slTimeStamp == 0)
                        {
                            break;
                        }
                        ExportDatalog(tEvent, tDalalog, SB);
                        tDalalog = CarbonSASS0000DataStructure.DatalogType.Read(BR, DataSwapType.NoSwap);
                    }

                    PostMessage("Write To: " + FileNameCSV);
                    FileReadWriteUtility.WriteToFile(FileNameCSV, SB.ToString());
                }
            }
            catch (Exception Ex)
            {
                // Failures are reported, and because the file write is the last step in the try
                // block, no CSV is written for this call.
                AccessoryLibrary.ShowException(Ex);
            }

            finally
            {
                if (BR != null)
                {
                    BR.Close();
                    BR.Dispose();
                }
            }
        }

        /// <summary>
        /// Export Event
        /// </summary>
        /// <param name="tModel"></param>
        /// <param name="tEvent"></param>
        /// <param name="SB"></param>
        private void ExportEvent(CarbonSASS0000DataStructure.ModelType tModel, CarbonSASS0000DataStructure.EventType tEvent, StringBuilder SB)
        {
            // Sections follow a fixed order: firmware, event times, averages, flow statistics,
            // maximum and minimum values, warnings, flow warnings and power failures.
            SB.AppendLine("Firmware:" + CsvSeparator + VersionToString(tModel.usVersion) + CsvSeparator);
            SB.AppendLine();

            SB.AppendLine("Event" + CsvSeparator);
            SB.AppendLine("Status:" + CsvSeparator + tEvent.tSchedule.StatusString + CsvSeparator);
            SB.AppendLine("Start:" + CsvSeparator + tEvent.tSchedule.StartTime.ToString(UtilityFunc.ISO_DateTimeFormat) + CsvSeparator);
            SB.AppendLine("Stop:" + CsvSeparator + tEvent.tSchedule.StopTime.ToString(UtilityFunc.ISO_DateTimeFormat) + CsvSeparator);
            // The extra separator leaves an empty column before the elapsed time, unlike the other
            // rows in this block.
            SB.AppendLine("Elapse:" + CsvSeparator + CsvSeparator + tEvent.tSchedule.TsElapsed.ToTimeSpanString() + CsvSeparator);
            SB.AppendLine("Unit ID:" + CsvSeparator + tModel.ssUnitID.ToString() + CsvSeparator);
            SB.AppendLine();

            SB.AppendLine("Event Average Parameters" + CsvSeparator);
            // Slot 13 holds ambient temperature, passed with scale 10 and printed with one
            // decimal.
            SB.AppendLine("Ambient Temperature:" + CsvSeparator + SassUnit0000.IntToDouble(tEvent.tStat[13].ssMean, 10.0).ToString(UtilityFunc.OneDecimalFormat) + CsvSeparator + "C" + CsvSeparator);
            // Pressure in slot 14 is printed as the stored integer, with no scaling.
            SB.AppendLine("Barometric Pressure:" + CsvSeparator + tEvent.tStat[14].ssMean.ToString() + CsvSeparator + "mmHg" + CsvSeparator);
            ExportFilterTemperatureStat(tEvent, SB);
            SB.AppendLine();

            SB.AppendLine("Event Flow Statistics" + CsvSeparator);
            ExportFlowStats(tEvent, SB);
            SB.AppendLine();

            // Maximum and minimum rows add the time each extreme occurred as their last column.
            SB.AppendLine("Event Maximum/Minimum Statistics" + CsvSeparator);
            SB.AppendLine("Ambient Temperature:" + CsvSeparator);
            SB.AppendLine("Maximum:" + CsvSeparator + SassUnit0000.IntToDouble(tEvent.tStat[13].ssMax, 10.0).ToString(UtilityFunc.OneDecimalFormat) + CsvSeparator + "C" + CsvSeparator + tEvent.tStat[13].TimeMax.ToString(UtilityFunc.ISO_DateTimeFormat) + CsvSeparator);
            SB.AppendLine("Minimum:" + CsvSeparator + SassUnit0000.IntToDouble(tEvent.tStat[13].ssMin, 10.0).ToString(UtilityFunc.OneDecimalFormat) + CsvSeparator + "C" + CsvSeparator + tEvent.tStat[13].TimeMin.ToString(UtilityFunc.ISO_DateTimeFormat) + CsvSeparator);
            SB.AppendLine();

            SB.AppendLine("Barometric Pressure:" + CsvSeparator);
            SB.AppendLine("Maximum:" + CsvSeparator + tEvent.tStat[14].ssMax.ToString() + CsvSeparator + "mmHg" + CsvSeparator + tEvent.tStat[14].TimeMax.ToString(UtilityFunc.ISO_DateTimeFormat) + CsvSeparator);
            SB.AppendLine("Minimum:" + CsvSeparator + tEvent.tStat[14].ssMin.ToString() + CsvSeparator + "mmHg" + CsvSeparator + tEvent.tStat[14].TimeMin.ToString(UtilityFunc.ISO_DateTimeFormat) + CsvSeparator);
            SB.AppendLine();

            SB.AppendLine("Filter Temperature:" + CsvSeparator);
            ExportFilterMinMaxTemperature(tEvent, SB);
            SB.AppendLine();

            SB.AppendLine("Warnings" + CsvSeparator);
            ExportMaxFilterWarning(tEvent, SB);
            SB.AppendLine();
            // Only filters with a nonzero timestamp produce a row here, so this block may be empty
            // apart from the blank line after it.
            ExportMaxFilterDiff(tEvent, SB);
            SB.AppendLine();

            // A nonzero slElapseWarning is treated as an elapse limit; the row then shows actual
            // elapsed time, a comparison sign and the limit.
            if (tEvent.tWarn.slElapseWarning != 0)
            {
                // Both values are seconds turned into TimeSpan, which prints as hh:mm:ss for spans
                // under a day.
                TimeSpan tsElapsed = TimeSpan.FromSeconds(tEvent.tSchedule.slElapsed);
                TimeSpan tsElapseProgram = TimeSpan.FromSeconds(tEvent.tWarn.slElapseWarning);
                SB.Append("Elapse:" + CsvSeparator + "Yes" + CsvSeparator);
                SB.Append(tsElapsed.ToString() + CsvSeparator);
                // For example, slElapsed 3600 and slElapseWarning 3500 print 01:00:00, >,
                // 00:58:20; equal values print < because only a strictly larger elapsed time gives
                // >.
                if (tEvent.tSchedule.slElapsed > tEvent.tWarn.slElapseWarning)
                {
                    SB.Append(" > " + CsvSeparator);
                }
                else
                {
                    SB.Append(" < " + CsvSeparator);
                }

                SB.Append(tsElapseProgram.ToString() + CsvSeparator);
                SB.AppendLine();
            }
            else
            {
                SB.AppendLine("Elapse:" + CsvSeparator + "No" + CsvSeparator);
            }

            SB.AppendLine();
            SB.AppendLine();
            // Three separators put L/Min in the fourth column, above the value column of the flow
            // warning rows.
            SB.AppendLine("Flow Warnings" + CsvSeparator + CsvSeparator + CsvSeparator + "L/Min" + CsvSeparator);
            ExportFlowWarning(tEvent, SB);
            ExportPowerFailure(tEvent, SB);
        }

        /// <summary>
        /// Export Filter Temperature Stat
        /// </summary>
        /// <param name="tEvent"></param>
        /// <param name="SB"></param>
        private void ExportFilterTemperatureStat(CarbonSASS0000DataStructure.EventType tEvent, StringBuilder SB)
        {
            // Only one filter is exported: slot 0, labelled Filter 1.
            ExecExportFilterTemperatureStat(tEvent, SB, 0, 0, 1);
        }

        /// <summary>
        /// Exec Export Filter Temperature Stat
        /// </summary>
        /// <param name="tEvent"></param>
        /// <param name="SB"></param>
        /// <param name="IdxStart"></param>
        /// <param name="IdxEnd"></param>
        /// <param name="IdxLabel"></param>
        private void ExecExportFilterTemperatureStat(CarbonSASS0000DataStructure.EventType tEvent, StringBuilder SB, int IdxStart, int IdxEnd, int IdxLabel)
        {
            // IdxLabel counts separately from the slot index, so slots can start anywhere while
            // labels start at the given number.
            for (int I = IdxStart ; I <= IdxEnd ; I ++)
            {
                SB.Append("Filter " + IdxLabel.ToString() + " Temperature:" + CsvSeparator);
                SB.Append(SassUnit0000.IntToDouble(tEvent.tStat[I].ssMean, 10.0).ToString(UtilityFunc.OneDecimalFormat) + CsvSeparator + "C" + CsvSeparator);
                SB.AppendLine();
                IdxLabel ++;
            }
        }

        /// <summary>
        /// Export Flow Stats
        /// </summary>
        /// <param name="tEvent"></param>
        /// <param name="SB"></param>
        private void ExportFlowStats(CarbonSASS0000DataStructure.EventType tEvent, StringBuilder SB)
        {
            // The leading separator leaves the first heading column empty, above the Canister
            // labels.
            SB.Append(CsvSeparator);
            SB.Append("Volume(m3)" + CsvSeparator);
            SB.Append("CV(%)" + CsvSeparator);
            SB.Append("Flow(L/min)" + CsvSeparator);
            SB.Append("Std Dev(L/min)" + CsvSeparator);
            SB.AppendLine();

            // usCanisters 0 through 4 selects one to five canisters, whose statistics sit in slots
            // 8 through 12; for example ucSet123, value 2, exports slots 8, 9 and 10 as Canisters
            // 1 to 3.
            switch (tEvent.tSchedule.usCanisters)
            {
                case (int)CanisterSet.ucSet1:
                    ExecExportFlowStats(tEvent, SB, 8, 8, 1);
                    break;
                case (int)CanisterSet.ucSet12:
                    ExecExportFlowStats(tEvent, SB, 8, 9, 1);
                    break;
                case (int)CanisterSet.ucSet123:
                    ExecExportFlowStats(tEvent, SB, 8, 10, 1);
                    break;
                case (int)CanisterSet.ucSet1234:
                    ExecExportFlowStats(tEvent, SB, 8, 11, 1);
                    break;
                case (int)CanisterSet.ucSet12345:
                    ExecExportFlowStats(tEvent, SB, 8, 12, 1);
                    break;
                // Any other value leaves only the column headings with no canister rows.
                default:
                    break;
            }
        }

        /// <summary>
        /// Exec Export Flow Stats
        /// </summary>
        /// <param name="tEvent"></param>
        /// <param name="SB"></param>
        /// <param name="IdxStart"></param>
        /// <param name="IdxEnd"></param>
        private void ExecExportFlowStats(CarbonSASS0000DataStructure.EventType tEvent, StringBuilder SB, int IdxStart, int IdxEnd, int IdxLabel)
        {
            for (int I = IdxStart; I <= IdxEnd; I++)
            {
                SB.Append("Canister " + IdxLabel.ToString() + ":" + CsvSeparator);
                // Volume uses scale 1000 with three decimals, CV uses 10 with one decimal, and
                // mean flow and standard deviation use 100 with two decimals.
                SB.Append(SassUnit0000.IntToDouble(tEvent.tStat[I].ssIEngr, 1000.0).ToString(UtilityFunc.ThreeDecimalFormat) + CsvSeparator);
                SB.Append(SassUnit0000.IntToDouble(tEvent.tStat[I].ssCV, 10.0).ToString(UtilityFunc.OneDecimalFormat) + CsvSeparator);
                SB.Append(SassUnit0000.IntToDouble(tEvent.tStat[I].ssMean, 100.0).ToString(UtilityFunc.TwoDecimalFormat) + CsvSeparator);
                SB.Append(SassUnit0000.IntToDouble(tEvent.tStat[I].ssStdDev, 100.0).ToString(UtilityFunc.TwoDecimalFormat) + CsvSeparator);
                SB.AppendLine();
                IdxLabel++;
            }
        }

        /// <summary>
        /// Export Filter Min Max Temperature
        /// </summary>
        /// <param name="tEvent"></param>
        /// <param name="SB"></param>
        private void ExportFilterMinMaxTemperature(CarbonSASS0000DataStructure.EventType tEvent, StringBuilder SB)
        {
            // As in the average temperature row, only filter slot 0 is covered.
            ExecExportFilterMinMaxTempterature(tEvent, SB, 0, 0);
        }

        /// <summary>
        /// Exec Export Filter Min Max Tempterature
        /// </summary>
        /// <param name="tEvent"></param>
        /// <param name="SB"></param>
        /// <param name="IdxStart"></param>
        /// <param name="IdxEnd"></param>
        private void ExecExportFilterMinMaxTempterature(CarbonSASS0000DataStructure.EventType tEvent, StringBuilder SB, int IdxStart, int IdxEnd)
        {
            for (int I = IdxStart; I <= IdxEnd; I++)
            {
                // The label is the index plus one, so index 0 prints as Filter 1.
                SB.Append("Filter " + (I + 1).ToString() + ":" + CsvSeparator);
                SB.AppendLine();

                SB.Append("Maximum:" + CsvSeparator);
                SB.Append(SassUnit0000.IntToDouble(tEvent.tStat[I].ssMax, 10.0).ToString(UtilityFunc.OneDecimalFormat) + CsvSeparator + "C" + CsvSeparator);
                SB.Append(tEvent.tStat[I].TimeMax.ToString(UtilityFunc.ISO_DateTimeFormat) + CsvSeparator);
                SB.AppendLine();

                SB.Append("Minimum:" + CsvSeparator);
                SB.Append(SassUnit0000.IntToDouble(tEvent.tStat[I].ssMin, 10.0).ToString(UtilityFunc.OneDecimalFormat) + CsvSeparator + "C" + CsvSeparator);
                SB.Append(tEvent.tStat[I].TimeMin.ToString(UtilityFunc.ISO_DateTimeFormat) + CsvSeparator);
                SB.AppendLine();
            }
        }

        /// <summary>
        /// Export Max Filter Warning
        /// </summary>
        /// <param name="tEvent"></param>
        /// <param name="SB"></param>
        private void ExportMaxFilterWarning(CarbonSASS0000DataStructure.EventType tEvent, StringBuilder SB)
        {
            ExecExportMaxFilterWarning(tEvent, SB, 0, 0);
        }

        /// <summary>
        /// Exec Export Filter Out Range Warning
        /// </summary>
        /// <param name="tEvent"></param>
        /// <param name="SB"></param>
        /// <param name="IdxStart"></param>
        /// <param name="IdxEnd"></param>
        private void ExecExportMaxFilterWarning(CarbonSASS0000DataStructure.EventType tEvent, StringBuilder SB, int IdxStart, int IdxEnd)
        {
            for (int I = IdxStart; I <= IdxEnd; I++)
            {
                // A nonzero timestamp marks a warning, converted by GetDateTime and printed after
                // Yes; zero prints No with no time.
                if (tEvent.tWarn.slFilterWarningTimeStamp[I] != 0)
                {
                    SB.Append("Filter " + (I + 1).ToString() + ":" + CsvSeparator + "Yes" + CsvSeparator);
                    DateTime Date = UtilityFunc.GetDateTime(tEvent.tWarn.slFilterWarningTimeStamp[I]);
                    SB.Append(Date.ToString(UtilityFunc.ISO_DateTimeFormat) + CsvSeparator);
                    SB.AppendLine();
                }
                else
                {
                    SB.Append("Filter " + (I + 1).ToString() + ":" + CsvSeparator + "No" + CsvSeparator);
                    SB.AppendLine();
                }
            }
        }

        /// <summary>
        /// Export Max Filter Diff
        /// </summary>
        /// <param name="tEvent"></param>
        /// <param name="SB"></param>
        private void ExportMaxFilterDiff(CarbonSASS0000DataStructure.EventType tEvent, StringBuilder SB)
        {
            ExecExportMaxFilterDifference(tEvent, SB, 0, 0);
        }

        /// <summary>
        /// Exec Export Max Filter Difference
        /// </summary>
        /// <param name="tEvent"></param>
        /// <param name="SB"></param>
        /// <param name="IdxStart"></param>
        /// <param name="IdxEnd"></param>
        private void ExecExportMaxFilterDifference(CarbonSASS0000DataStructure.EventType tEvent, StringBuilder SB, int IdxStart, int IdxEnd)
        {
            for (int I = IdxStart; I <= IdxEnd; I++)
            {
                // Unlike the warning rows above, a zero timestamp writes nothing at all for that
                // filter.
                if (tEvent.tWarn.slFilterTimeStamp[I] != 0)
                {
                    SB.Append("Filter " + (I + 1).ToString() + " Max dT:" + CsvSeparator);
                    // The difference is passed with scale 10 and shown with one decimal in degrees
                    // C.
                    SB.Append(SassUnit0000.IntToDouble(tEvent.tWarn.ssFilterDiff[I], 10.0).ToString(UtilityFunc.OneDecimalFormat) + CsvSeparator + "C" + CsvSeparator);
                    DateTime Date = UtilityFunc.GetDateTime(tEvent.tWarn.slFilterTimeStamp[I]);
                    SB.Append(Date.ToString(UtilityFunc.ISO_DateTimeFormat) + CsvSeparator);
                    SB.AppendLine();
                }
            }
        }

        /// <summary>
        /// Export Flow Warning
        /// </summary>
        /// <param name="tEvent"></param>
        /// <param name="SB"></param>
        private void ExportFlowWarning(CarbonSASS0000DataStructure.EventType tEvent, StringBuilder SB)
        {
            // Warning arrays are indexed from 0 per canister, unlike the statistic slots that
            // start at 8; ucSet12, value 1, covers indices 0 and 1. Any unlisted value skips
            // ExecExportFlowWarning, so neither canister rows nor the cut-off row are written.
            switch (tEvent.tSchedule.usCanisters)
            {
                case (int)CanisterSet.ucSet1:
                    ExecExportFlowWarning(tEvent, SB, 0, 0, 1);
                    break;
                case (int)CanisterSet.ucSet12:
                    ExecExportFlowWarning(tEvent, SB, 0, 1, 1);
                    break;
                case (int)CanisterSet.ucSet123:
                    ExecExportFlowWarning(tEvent, SB, 0, 2, 1);
                    break;
                case (int)CanisterSet.ucSet1234:
                    ExecExportFlowWarning(tEvent, SB, 0, 3, 1);
                    break;
                case (int)CanisterSet.ucSet12345:
                    ExecExportFlowWarning(tEvent, SB, 0, 4, 1);
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Exec Export Flow Warning
        /// </summary>
        /// <param name="tEvent"></param>
        /// <param name="SB"></param>
        /// <param name="IdxStart"></param>
        /// <param name="IdxEnd"></param>
        private void ExecExportFlowWarning(CarbonSASS0000DataStructure.EventType tEvent, StringBuilder SB, int IdxStart, int IdxEnd, int IdxLabel)
        {
            for (int I = IdxStart; I <= IdxEnd; I++)
            {
                // A nonzero flow value is the warning flag; the row shows Yes, the value at scale
                // 100 with two decimals, and the time from slFlowTimeStamp.
                if (tEvent.tWarn.ssFlow[I] != 0)
                {
                    SB.Append("Canister:" + CsvSeparator);
                    SB.Append(IdxLabel.ToString() + CsvSeparator);
                    SB.Append("Yes" + CsvSeparator);
                    SB.Append(SassUnit0000.IntToDouble(tEvent.tWarn.ssFlow[I], 100.0).ToString(UtilityFunc.TwoDecimalFormat) + CsvSeparator);

                    // time
                    DateTime DateTime = UtilityFunc.GetDateTime(tEvent.tWarn.slFlowTimeStamp[I]);
                    SB.Append(DateTime.ToString(UtilityFunc.ISO_DateTimeFormat) + CsvSeparator);
                    SB.AppendLine();
                }
                else
                {
                    SB.Append("Canister:" + CsvSeparator);
                    SB.Append(IdxLabel.ToString() + CsvSeparator);
                    SB.Append("No" + CsvSeparator);
                    SB.AppendLine();
                }
                // The label advances for every canister, whether or not it has a warning, so
                // labels stay matched to canister numbers.
                IdxLabel++;
            }

            // The cut-off row appears only when ShowFlowCutOffWarning is set and ssFlowCutCan is
            // nonzero.
            if (ShowFlowCutOffWarning)
            {
                if (tEvent.tWarn.ssFlowCutCan != 0)
                {
                    SB.Append("Canister:" + CsvSeparator);
                    // The canister number is printed as stored, not taken from IdxLabel.
                    SB.Append(tEvent.tWarn.ssFlowCutCan.ToString() + CsvSeparator);
                    SB.Append("CutOff" + CsvSeparator);
                    SB.Append(SassUnit0000.IntToDouble(tEvent.tWarn.ssFlowCutValue, 100.0).ToString(UtilityFunc.TwoDecimalFormat) + CsvSeparator);
                    SB.Append(tEvent.tWarn.FlowCutTimeStamp.ToString(UtilityFunc.ISO_DateTimeFormat) + CsvSeparator);
                    SB.AppendLine();
                }
            }
        }

        /// <summary>
        /// Export Power Failure
        /// </summary>
        /// <param name="tEvent"></param>
        /// <param name="SB"></param>
        private void ExportPowerFailure(CarbonSASS0000DataStructure.EventType tEvent, StringBuilder SB)
        {
            // The blank line separates power failures from the flow warning rows just above.
            SB.AppendLine();
            SB.AppendLine("Power Failure" + CsvSeparator);
            SB.AppendLine("Event" + CsvSeparator + "Date/Time" + CsvSeparator);

            // There are ten fixed slots; empty ones with timestamp 0 are skipped, but numbering
            // keeps slot positions, so if only slots 1 and 4 are used, the rows read 1 and 4.
            for (int I = 0 ; I < 10 ; I ++)
            {
                if (tEvent.tWarn.slTimeStamp[I] != 0)
                {
                    DateTime Date = UtilityFunc.GetDateTime(tEvent.tWarn.slTimeStamp[I]);
                    SB.AppendLine((I + 1).ToString() + CsvSeparator + Date.ToString(UtilityFunc.ISO_DateTimeFormat) + CsvSeparator);
                }
            }
        }

        /// <summary>
        /// Export Datalog Header
        /// </summary>
        /// <param name="tEvent"></param>
        /// <param name="SB"></param>
        private void ExportDatalogHeader(CarbonSASS0000DataStructure.EventType tEvent, StringBuilder SB)
        {
            // Header columns follow the canister count; unlisted values write no header line,
            // matching ExportDatalog, which then writes no rows either.
            switch (tEvent.tSchedule.usCanisters)
            {
                case (int)CanisterSet.ucSet1:
                    ExecExportDatalogHeader(SB, 1, 1, 1, 1);
                    break;
                case (int)CanisterSet.ucSet12:
                    ExecExportDatalogHeader(SB, 1, 1, 1, 2);
                    break;
                case (int)CanisterSet.ucSet123:
                    ExecExportDatalogHeader(SB, 1, 1, 1, 3);
                    break;
                case (int)CanisterSet.ucSet1234:
                    ExecExportDatalogHeader(SB, 1, 1, 1, 4);
                    break;
                case (int)CanisterSet.ucSet12345:
                    ExecExportDatalogHeader(SB, 1, 1, 1, 5);
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Exec Export Datalog Header
        /// </summary>
        /// <param name="SB"></param>
        /// <param name="Filter1"></param>
        /// <param name="Filter2"></param>
        /// <param name="Flow1"></param>
        /// <param name="Flow2"></param>
        private void ExecExportDatalogHeader(StringBuilder SB, int Filter1, int Filter2, int Flow1, int Flow2)
        {
            // A blank line separates the event summary from the datalog table.
            SB.AppendLine();
            SB.Append("Time" + CsvSeparator + "Ambient Temperature" + CsvSeparator + "Ambient Pressure" + CsvSeparator);

            // Called with 1 and 1, so a single filter temperature column is written.
            for (int I = Filter1; I <= Filter2; I++)
            {
                SB.Append("Filter " + I.ToString() + " Temperature" + CsvSeparator);
            }

            // One flow column per canister, numbered from Flow1 to Flow2.
            for (int I = Flow1; I <= Flow2; I++)
            {
                SB.Append("Flow(" + I.ToString() + ")" + CsvSeparator);
            }

            // The last column lines up with slot 15 in ExportDatalog rows.
            SB.Append("Pump Box Temperature" + CsvSeparator);
            SB.AppendLine();
        }

        /// <summary>
        /// Export Datalog
        /// </summary>
        /// <param name="tEvent"></param>
        /// <param name="tDatalog"></param>
        /// <param name="SB"></param>
        private void ExportDatalog(CarbonSASS0000DataStructure.EventType tEvent, CarbonSASS0000DataStructure.DatalogType tDatalog, StringBuilder SB)
        {
            // Each case writes the columns of the matching header. They are time, then ambient
            // temperature from slot 13 at scale 10, then pressure from slot 14 unscaled, then
            // filter temperature from slot 0 at scale 10. One flow per canister follows, starting
            // at slot 8 at scale 100, and pump box temperature from slot 15 at scale 10 comes
            // last.
            switch (tEvent.tSchedule.usCanisters)
            {
                case (int)CanisterSet.ucSet1:
                    SB.Append(tDatalog.TimeStamp.ToString(UtilityFunc.ISO_DateTimeFormat) + CsvSeparator
                              + SassUnit0000.IntToDouble(tDatalog.ssMean[13], 10.0).ToString(UtilityFunc.OneDecimalFormat) + CsvSeparator
                              + tDatalog.ssMean[14].ToString() + CsvSeparator
                              + SassUnit0000.IntToDouble(tDatalog.ssMean[0], 10.0).ToString(UtilityFunc.OneDecimalFormat) + CsvSeparator
                              + SassUnit0000.IntToDouble(tDatalog.ssMean[8], 100.0).ToString(UtilityFunc.TwoDecimalFormat) + CsvSeparator
                              + SassUnit0000.IntToDouble(tDatalog.ssMean[15], 10.0).ToString(UtilityFunc.OneDecimalFormat) + CsvSeparator);
                    SB.AppendLine();
                    break;
                case (int)CanisterSet.ucSet12:
                    // Two canisters add slot 9 as the second flow column.
                    SB.Append(tDatalog.TimeStamp.ToString(UtilityFunc.ISO_DateTimeFormat) + CsvSeparator
                              + SassUnit0000.IntToDouble(tDatalog.ssMean[13], 10.0).ToString(UtilityFunc.OneDecimalFormat) + CsvSeparator
                              + tDatalog.ssMean[14].ToString() + CsvSeparator
                              + SassUnit0000.IntToDouble(tDatalog.ssMean[0], 10.0).ToString(UtilityFunc.OneDecimalFormat) + CsvSeparator
                              + SassUnit0000.IntToDouble(tDatalog.ssMean[8], 100.0).ToString(UtilityFunc.TwoDecimalFormat) + CsvSeparator
                              + SassUnit0000.IntToDouble(tDatalog.ssMean[9], 100.0).ToString(UtilityFunc.TwoDecimalFormat) + CsvSeparator
                              + SassUnit0000.IntToDouble(tDatalog.ssMean[15], 10.0).ToString(UtilityFunc.OneDecimalFormat) + CsvSeparator);
                    SB.AppendLine();
                    break;
                case (int)CanisterSet.ucSet123:
                    // Three canisters use flow slots 8 to 10.
                    SB.Append(tDatalog.TimeStamp.ToString(UtilityFunc.ISO_DateTimeFormat) + CsvSeparator
                              + SassUnit0000.IntToDouble(tDatalog.ssMean[13], 10.0).ToString(UtilityFunc.OneDecimalFormat) + CsvSeparator
                              + tDatalog.ssMean[14].ToString() + CsvSeparator
                              + SassUnit0000.IntToDouble(tDatalog.ssMean[0], 10.0).ToString(UtilityFunc.OneDecimalFormat) + CsvSeparator
                              + SassUnit0000.IntToDouble(tDatalog.ssMean[8], 100.0).ToString(UtilityFunc.TwoDecimalFormat) + CsvSeparator
                              + SassUnit0000.IntToDouble(tDatalog.ssMean[9], 100.0).ToString(UtilityFunc.TwoDecimalFormat) + CsvSeparator
                              + SassUnit0000.IntToDouble(tDatalog.ssMean[10], 100.0).ToString(UtilityFunc.TwoDecimalFormat) + CsvSeparator
                              + SassUnit0000.IntToDouble(tDatalog.ssMean[15], 10.0).ToString(UtilityFunc.OneDecimalFormat) + CsvSeparator);
                    SB.AppendLine();
                    break;
                case (int)CanisterSet.ucSet1234:
                    // Four canisters use flow slots 8 to 11.
                    SB.Append(tDatalog.TimeStamp.ToString(UtilityFunc.ISO_DateTimeFormat) + CsvSeparator
                              + SassUnit0000.IntToDouble(tDatalog.ssMean[13], 10.0).ToString(UtilityFunc.OneDecimalFormat) + CsvSeparator
                              + tDatalog.ssMean[14].ToString() + CsvSeparator
                              + SassUnit0000.IntToDouble(tDatalog.ssMean[0], 10.0).ToString(UtilityFunc.OneDecimalFormat) + CsvSeparator
                              + SassUnit0000.IntToDouble(tDatalog.ssMean[8], 100.0).ToString(UtilityFunc.TwoDecimalFormat) + CsvSeparator
                              + SassUnit0000.IntToDouble(tDatalog.ssMean[9], 100.0).ToString(UtilityFunc.TwoDecimalFormat) + CsvSeparator
                              + SassUnit0000.IntToDouble(tDatalog.ssMean[10], 100.0).ToString(UtilityFunc.TwoDecimalFormat) + CsvSeparator
                              + SassUnit0000.IntToDouble(tDatalog.ssMean[11], 100.0).ToString(UtilityFunc.TwoDecimalFormat) + CsvSeparator
                              + SassUnit0000.IntToDouble(tDatalog.ssMean[15], 10.0).ToString(UtilityFunc.OneDecimalFormat) + CsvSeparator);
                    SB.AppendLine();
                    break;
                case (int)CanisterSet.ucSet12345:
                    // Five canisters use flow slots 8 to 12, the full range.
                    SB.Append(tDatalog.TimeStamp.ToString(UtilityFunc.ISO_DateTimeFormat) + CsvSeparator
                              + SassUnit0000.IntToDouble(tDatalog.ssMean[13], 10.0).ToString(UtilityFunc.OneDecimalFormat) + CsvSeparator
                              + tDatalog.ssMean[14].ToString() + CsvSeparator
                              + SassUnit0000.IntToDouble(tDatalog.ssMean[0], 10.0).ToString(UtilityFunc.OneDecimalFormat) + CsvSeparator
                              + SassUnit0000.IntToDouble(tDatalog.ssMean[8], 100.0).ToString(UtilityFunc.TwoDecimalFormat) + CsvSeparator
                              + SassUnit0000.IntToDouble(tDatalog.ssMean[9], 100.0).ToString(UtilityFunc.TwoDecimalFormat) + CsvSeparator
                              + SassUnit0000.IntToDouble(tDatalog.ssMean[10], 100.0).ToString(UtilityFunc.TwoDecimalFormat) + CsvSeparator
                              + SassUnit0000.IntToDouble(tDatalog.ssMean[11], 100.0).ToString(UtilityFunc.TwoDecimalFormat) + CsvSeparator
                              + SassUnit0000.IntToDouble(tDatalog.ssMean[12], 100.0).ToString(UtilityFunc.TwoDecimalFormat) + CsvSeparator
                              + SassUnit0000.IntToDouble(tDatalog.ssMean[15], 10.0).ToString(UtilityFunc.OneDecimalFormat) + CsvSeparator);
                    SB.AppendLine();
                    break;
                // Unlisted canister values write nothing for the record, not even a line break.
                default:
                    break;
            }
        }
    }
}

/*
 * Converts a binary event file into a CSV text report. EvtToCsv opens the file and reads one event
 * header record. It then builds the whole report in a StringBuilder in this order: identification
 * rows, an event summary from ExportEvent or ExportEventFullPrecision, a datalog column header,
 * and one row per datalog record from ExportDatalog or ExportDatalogFullPrecision. The
 * full-precision pair is chosen only for the ToxicSampler model. It differs from the other pair
 * only in writing numbers with parameterless ToString() rather than fixed decimal formats. The
 * column header built in EvtToCsv must keep the same order as the cells each datalog writer emits,
 * and the CSV reaches disk in one write after the last record is read.
 */
using ClassLibraryBase;
using System;
using System.IO;
using System.Text;
namespace JalmeRa
{
    /// <summary>
    /// Overrides EvtToCsv to turn a binary event file into a CSV report. UnitModel decides both the
    /// precision mode and whether standard-flow columns and tables appear.
    /// </summary>
    public class Sass2Base_0020BinToCsv : Sass2Base_0010Parser
    {
        #region "Derived"

        /// <summary>
        /// Reads FileNameEVT and writes FileNameCSV. If FileNameCSV is null or empty, only the base
        /// call runs. If the event header read returns null, no CSV is written. Failures are shown
        /// through AccessoryLibrary.ShowException and are not rethrown, so the caller cannot tell
        /// from this call whether a file was produced.
        /// </summary>
        public override void EvtToCsv(string FileNameEVT, string FileNameCSV)
        {
            bool AllowFullPrecision = false;
            BinaryReader BR;
            StringBuilder EvtLog;
            // Only ToxicSampler turns on full precision. Every other model falls through the
            // switch and keeps the rounded formats for the summary and datalog rows alike.
            switch (UnitModel)
            {
                case UnitModelType.ToxicSampler:
                    AllowFullPrecision = true;
                    break;
            }
            // The base implementation runs before the empty-name check, so it still runs when no
            // CSV name is given.
            base.EvtToCsv(FileNameEVT, FileNameCSV);
            if (string.IsNullOrEmpty(FileNameCSV))
                return;
            // ---------------------------------
            //  Handle Binary File
            BR = null;
            // The whole report is held in memory and written once at the end, so nothing reaches
            // disk until every record has been read.
            EvtLog = new StringBuilder();
            try
            {
                // The file is opened read-only with FileMode.Open, which throws if the file does
                // not exist. That exception lands in the catch block below, and BR stays null.
                BR = new BinaryReader(new FileStream(FileNameEVT, FileMode.Open, FileAccess.Read));
                // The event header is the first record in the stream. The datalog reads below
                // continue from the position this read leaves on the same reader, so this read
                // must come first.
                Sass2Base_0000DataStructure.EventType eventdata = Sass2Base_0000DataStructure.EventType.Read(BR, DataSwapType.NoSwap, UnitModel);
                if (eventdata != null)
                {
                    // --------------------------------------
                    //  Comment Up-slide
                    EvtLog.AppendLine("File:" + CsvSeparator + Path.GetFileName(FileNameEVT) + CsvSeparator);
                    // A blank row separates each identification block, and every labelled row ends
                    // with a trailing separator.
                    EvtLog.AppendLine();

                    EvtLog.AppendLine("Model:" + CsvSeparator + UnitModel.ToModelName() + CsvSeparator);
                    EvtLog.AppendLine();

                    // The Version value comes from the event header's tModel.Revision.
                    EvtLog.AppendLine("Version:" + CsvSeparator + eventdata.tModel.Revision + CsvSeparator);
                    EvtLog.AppendLine();

                    // --------------------------------------
                    //  Event Data
                    EvtLog.AppendLine("Event" + CsvSeparator);
                    // The event block shows status, start and stop times, elapsed time, unit ID,
                    // POC and serial number, all taken from the header record just read.
                    EvtLog.AppendLine("Status:" + CsvSeparator + eventdata.StatusString + CsvSeparator);
                    EvtLog.AppendLine("Start:" + CsvSeparator + eventdata.StartTime.ToString(UtilityFunc.CSV_DateTimeFormat) + CsvSeparator);
                    EvtLog.AppendLine("Stop:" + CsvSeparator + eventdata.EndTime.ToString(UtilityFunc.CSV_DateTimeFormat) + CsvSeparator);
                    // Elapse: has two separators before its value, so the value lands one column
                    // further right than the Start and Stop values.
                    EvtLog.AppendLine("Elapse:" + CsvSeparator + CsvSeparator + eventdata.ElapsedTime.ToTimeSpanString() + CsvSeparator);
                    EvtLog.AppendLine("Unit ID:" + CsvSeparator + eventdata.tModel.usUnitID.ToString() + CsvSeparator);
                    EvtLog.AppendLine("POC:" + CsvSeparator + eventdata.tModel.POC + CsvSeparator);
                    EvtLog.AppendLine("Serial No.:" + CsvSeparator + eventdata.tModel.SerialNum + CsvSeparator);
                    EvtLog.AppendLine();

                    // The summary writer chosen here uses the same flag as the datalog writer
                    // below, so the whole report uses one precision mode throughout.
                    if (AllowFullPrecision)
                        ExportEventFullPrecision(eventdata, EvtLog);
                    else
                        ExportEvent(eventdata, EvtLog);
                    EvtLog.AppendLine();

                    // --------------------------------------
                    //  Datalog Header
                    EvtLog.AppendLine("Datalog Records" + CsvSeparator);

                    // This is the column header for datalog rows. Its order is timestamp, ambient
                    // temperature, pressure, available filter temperatures, flow columns per
                    // filter, then pump box temperature. That matches the cell order in both
                    // datalog writers, and changing one side alone puts values under the wrong
                    // headings.
                    EvtLog.Append("Date" + CsvSeparator + "Time" + CsvSeparator);
                    EvtLog.Append("Ambient Temperature(C)" + CsvSeparator);
                    EvtLog.Append("Barometric Pressure(mmHg)" + CsvSeparator);
                    // A filter temperature column appears only when TemperatureAvailable is set
                    // for that filter. ItemNum is used 1-based, so ItemNum 1 checks element 0. The
                    // datalog writers apply the same test through FilterNum, which keeps header
                    // and data columns matched.
                    foreach (Sass2Base_0000DataStructure.DataLog_FilterStatistic FilterTemp in eventdata.FilterTempStats)
                        if (TemperatureAvailable[FilterTemp.ItemNum - 1])
                            EvtLog.Append(FilterTemp.Label + "(C)" + CsvSeparator);
                    // Flow headers follow FilterFlowStats, while data cells follow each record's
                    // Filters list. The two lists need the same count and order for the columns to
                    // line up.
                    for (int i = 0; i < eventdata.FilterFlowStats.Count; i++)
                    {
                        EvtLog.Append("Act." + eventdata.FilterFlowStats[i].Label + CsvSeparator);
                        // For ToxicSampler, each Act. column is followed by its Std. column. This
                        // pairing matches the data writers, which emit FlowValue and then
                        // FlowStdValue for each filter.
                        switch (UnitModel)
                        {
                            case UnitModelType.ToxicSampler:
                                // The index check skips a Std. heading when FilterFlowStdStats has
                                // fewer entries than FilterFlowStats, which avoids an out-of-range
                                // access.
                                if (i < eventdata.FilterFlowStdStats.Count)
                                    EvtLog.Append("Std." + eventdata.FilterFlowStdStats[i].Label + CsvSeparator);
                                break;
                        }
                    }
                    // Pump box temperature is the last column, matching the last cell written for
                    // each datalog row.
                    EvtLog.Append("Pump Box Temperature(C)" + CsvSeparator);
                    EvtLog.AppendLine();

                    // --------------------------------------
                    //  Datalog
                    Sass2Base_0000DataStructure.DatalogType datalog = Sass2Base_0000DataStructure.DatalogType.Read(BR, DataSwapType.NoSwap, UnitModel);
                    // Records are read one after another from the same reader until Read returns
                    // null. The first record was read on the line just above the loop.
                    while (datalog != null)
                    {
                        // A record whose Time fails ValidDateTime produces no row. The loop still
                        // moves on to the next record.
                        if (datalog.Time.ValidDateTime())
                        {
                            if (AllowFullPrecision)
                                ExportDatalogFullPrecision(eventdata, datalog, EvtLog);
                            else
                                ExportDatalog(eventdata, datalog, EvtLog);
                        }
                        // The next read has to happen inside the loop, including for skipped
                        // records. Without it the loop would never see null and would not end.
                        datalog = Sass2Base_0000DataStructure.DatalogType.Read(BR, DataSwapType.NoSwap, UnitModel);
                    }
                    // Reaching this line means every record was read without an exception. Any
                    // failure earlier skips both the message and the write, so this method leaves
                    // no CSV behind.
                    PostMessage("Write To: " + FileNameCSV);
                    FileReadWriteUtility.WriteToFile(FileNameCSV, EvtLog.ToString());
                }
            }
            catch (Exception ex)
            {
                // The exception is shown and then swallowed, so execution continues into the
                // finally block.
                AccessoryLibrary.ShowException(ex);
            }
            finally
            {
                // BR is still null if opening the stream threw. Closing the BinaryReader also
                // closes the FileStream it wraps.
                if (BR != null)
                {
                    BR.Close();
                    BR.Dispose();
                }
            }
        }
        // -------------------------------------------------------
        //  Basic Data
        private void ExportEvent(Sass2Base_0000DataStructure.EventType tEvent, System.Text.StringBuilder SB)
        {
            // ---------------------------------------
            //  Basic Data
            SB.Append("Parameters" + CsvSeparator);
            // The summary uses fixed format strings: OneDecimalFormat for pressures, temperatures
            // and CV, TwoDecimalFormat for flows and standard deviations, and ThreeDecimalFormat
            // for IEngValue. Date-times use CSV_DateTimeFormat throughout.
            SB.Append("Average Value" + CsvSeparator);
            SB.Append("Unit" + CsvSeparator);
            SB.AppendLine();

            SB.Append("Barometric Pressure:" + CsvSeparator);
            SB.Append(tEvent.BP.Mean.ToString(UtilityFunc.OneDecimalFormat) + CsvSeparator);
            SB.Append("(mmHg)" + CsvSeparator);
            SB.AppendLine();

            SB.Append("Ambient Temperature:" + CsvSeparator);
            SB.Append(tEvent.AT.Mean.ToString(UtilityFunc.OneDecimalFormat) + CsvSeparator);
            SB.Append("(C)" + CsvSeparator);
            SB.AppendLine();

            SB.Append("Pump Box Temperature:" + CsvSeparator);
            SB.Append(tEvent.BoardTemp.Mean.ToString(UtilityFunc.OneDecimalFormat) + CsvSeparator);
            SB.Append("C" + CsvSeparator);
            SB.AppendLine();

            // The averages list every filter temperature statistic with no TemperatureAvailable
            // test. The max/min block further down does apply that test.
            foreach (Sass2Base_0000DataStructure.DataLog_FilterStatistic FilterTemp in tEvent.FilterTempStats)
            {
                SB.Append(FilterTemp.Label + " Temperature:" + CsvSeparator);
                SB.Append(FilterTemp.Mean.ToString(UtilityFunc.OneDecimalFormat) + CsvSeparator);
                SB.Append("C" + CsvSeparator);
                SB.AppendLine();
            }

            SB.AppendLine();

            // ---------------------------------------
            //  Statistic
            SB.Append("Parameters' Statistics" + CsvSeparator);
            // In the statistics table, each parameter name sits alone on its own row. The Maximum
            // and Minimum rows beneath it hold the value, unit and date-time of each extreme.
            SB.Append("Value" + CsvSeparator);
            SB.Append("Unit" + CsvSeparator);
            SB.Append("Date" + CsvSeparator + "Time" + CsvSeparator);
            SB.AppendLine();

            SB.Append("Barometric Pressure:" + CsvSeparator);
            // AppendLine right after the label gives the parameter its own row, so the Maximum and
            // Minimum rows start again in the first column.
            SB.AppendLine();
            SB.Append("Maximum:" + CsvSeparator);
            SB.Append(tEvent.BP.MaxValue.ToString(UtilityFunc.OneDecimalFormat) + CsvSeparator + "(mmHg)" + CsvSeparator);
            SB.Append(tEvent.BP.MaxTime.ToString(UtilityFunc.CSV_DateTimeFormat) + CsvSeparator);
            SB.AppendLine();

            SB.Append("Minimum:" + CsvSeparator);
            SB.Append(tEvent.BP.MinValue.ToString(UtilityFunc.OneDecimalFormat) + CsvSeparator + "(mmHg)" + CsvSeparator);
            SB.Append(tEvent.BP.MinTime.ToString(UtilityFunc.CSV_DateTimeFormat) + CsvSeparator);
            SB.AppendLine();

            SB.Append("Ambient Temperature:" + CsvSeparator);
            SB.AppendLine();
            SB.Append("Maximum:" + CsvSeparator);
            SB.Append(tEvent.AT.MaxValue.ToString(UtilityFunc.OneDecimalFormat) + CsvSeparator + "C" + CsvSeparator);
            SB.Append(tEvent.AT.MaxTime.ToString(UtilityFunc.CSV_DateTimeFormat) + CsvSeparator);
            SB.AppendLine();

            SB.Append("Minimum:" + CsvSeparator);
            SB.Append(tEvent.AT.MinValue.ToString(UtilityFunc.OneDecimalFormat) + CsvSeparator + "C" + CsvSeparator);
            SB.Append(tEvent.AT.MinTime.ToString(UtilityFunc.CSV_DateTimeFormat) + CsvSeparator);
            SB.AppendLine();

            SB.Append("Pump Box Temperature:" + CsvSeparator);
            SB.AppendLine();
            SB.Append("Maximum:" + CsvSeparator);
            SB.Append(tEvent.BoardTemp.MaxValue.ToString(UtilityFunc.OneDecimalFormat) + CsvSeparator);
            SB.Append("C" + CsvSeparator);
            SB.Append(tEvent.BoardTemp.MaxTime.ToString(UtilityFunc.CSV_DateTimeFormat) + CsvSeparator);
            SB.AppendLine();

            SB.Append("Minimum:" + CsvSeparator);
            SB.Append(tEvent.BoardTemp.MinValue.ToString(UtilityFunc.OneDecimalFormat) + CsvSeparator);
            SB.Append("C" + CsvSeparator);
            SB.Append(tEvent.BoardTemp.MinTime.ToString(UtilityFunc.CSV_DateTimeFormat) + CsvSeparator);
            SB.AppendLine();

            foreach (Sass2Base_0000DataStructure.DataLog_FilterStatistic FilterTemp in tEvent.FilterTempStats)
            {
                // This uses the same 1-based TemperatureAvailable test as the datalog header, so
                // only filters marked available get max/min rows.
                if (TemperatureAvailable[FilterTemp.ItemNum - 1])
                {
                    SB.Append(FilterTemp.Label + " Temperature:" + CsvSeparator);
                    SB.AppendLine();
                    SB.Append("Maximum:" + CsvSeparator);
                    SB.Append(FilterTemp.MaxValue.ToString(UtilityFunc.OneDecimalFormat) + CsvSeparator);
                    SB.Append("C" + CsvSeparator);
                    SB.Append(FilterTemp.MaxTime.ToString(UtilityFunc.CSV_DateTimeFormat) + CsvSeparator);
                    SB.AppendLine();

                    SB.Append("Minimum:" + CsvSeparator);
                    SB.Append(FilterTemp.MinValue.ToString(UtilityFunc.OneDecimalFormat) + CsvSeparator);
                    SB.Append("C" + CsvSeparator);
                    SB.Append(FilterTemp.MinTime.ToString(UtilityFunc.CSV_DateTimeFormat) + CsvSeparator);
                    SB.AppendLine();
                }
            }

            SB.AppendLine();

            // The actual-flow table has one row per FilterFlowStats entry. IEngValue goes under
            // Volume (m3), CV under CV (%), Mean under Flow and StDev under Std Dev.
            SB.Append("Act.Flow Statistics" + CsvSeparator);
            SB.Append("Volume (m3)" + CsvSeparator);
            SB.Append("CV (%)" + CsvSeparator);
            SB.Append("Flow (L/min)" + CsvSeparator);
            SB.Append("Std Dev (L/min)" + CsvSeparator);
            SB.AppendLine();

            foreach (Sass2Base_0000DataStructure.DataLog_FlowStatistic FlowStat in tEvent.FilterFlowStats)
            {
                // The Act. prefix on the label matches the prefix used for the same flow in the
                // datalog column header.
                SB.Append("Act." + FlowStat.Label + CsvSeparator);
                SB.Append(FlowStat.IEngValue.ToString(UtilityFunc.ThreeDecimalFormat) + CsvSeparator);
                SB.Append(FlowStat.CV.ToString(UtilityFunc.OneDecimalFormat) + CsvSeparator);
                SB.Append(FlowStat.Mean.ToString(UtilityFunc.TwoDecimalFormat) + CsvSeparator);
                SB.Append(FlowStat.StDev.ToString(UtilityFunc.TwoDecimalFormat) + CsvSeparator);
                SB.AppendLine();
            }

            SB.AppendLine();

            // The standard-flow table is written only for ToxicSampler. Every other model falls
            // through and adds nothing here.
            switch (UnitModel)
            {
                case UnitModelType.ToxicSampler:
                    SB.Append("Std.Flow Statistics" + CsvSeparator);
                    SB.Append("Volume (m3)" + CsvSeparator);
                    SB.Append("CV (%)" + CsvSeparator);
                    SB.Append("Flow (L/min)" + CsvSeparator);
                    SB.Append("Std Dev (L/min)" + CsvSeparator);
                    SB.AppendLine();

                    foreach (Sass2Base_0000DataStructure.DataLog_FlowStatistic FlowStat in tEvent.FilterFlowStdStats)
                    {
                        SB.Append("Std." + FlowStat.Label + CsvSeparator);
                        SB.Append(FlowStat.IEngValue.ToString(UtilityFunc.ThreeDecimalFormat) + CsvSeparator);
                        SB.Append(FlowStat.CV.ToString(UtilityFunc.OneDecimalFormat) + CsvSeparator);
                        SB.Append(FlowStat.Mean.ToString(UtilityFunc.TwoDecimalFormat) + CsvSeparator);
                        SB.Append(FlowStat.StDev.ToString(UtilityFunc.TwoDecimalFormat) + CsvSeparator);
                        SB.AppendLine();
                    }

                    SB.AppendLine();
                    break;
            }

            // ---------------------------------------
            //  Warnings
            //  Duration
            SB.AppendLine("Elapse Warnings:" + CsvSeparator);
            // ElapseWarning is compared with ElapsedTime in seconds. A value of 0 writes No.
            // Equality also writes No. Any other difference writes the elapsed time, a > or < sign
            // and the target. Example: 3630 s elapsed against 3600 writes Elapsed Time:, 01:00:30,
            // > , 01:00:00.
            if (tEvent.Warnings.ElapseWarning != 0)
            {
                // This is an exact comparison on TotalSeconds, which is a double. An elapsed
                // 3600.5 s against 3600 counts as a mismatch and is reported with >.
                if (tEvent.ElapsedTime.TotalSeconds == tEvent.Warnings.ElapseWarning)
                {
                    SB.Append("No" + CsvSeparator);
                    SB.AppendLine();
                }
                else
                {
                    SB.Append("Elapsed Time:" + CsvSeparator);
                    SB.Append(tEvent.ElapsedTime.ToString() + CsvSeparator);
                    if (tEvent.ElapsedTime.TotalSeconds > tEvent.Warnings.ElapseWarning)
                        SB.Append(" > " + CsvSeparator);
                    else if (tEvent.ElapsedTime.TotalSeconds < tEvent.Warnings.ElapseWarning)
                        SB.Append(" < " + CsvSeparator);

                    // TimeSpan.FromSeconds turns the target seconds into a TimeSpan, so it prints
                    // in the same default layout as the elapsed time beside it.
                    SB.Append(TimeSpan.FromSeconds(tEvent.Warnings.ElapseWarning).ToString() + CsvSeparator);
                    SB.AppendLine();
                }
            }
            else
            {
                SB.Append("No" + CsvSeparator);
                SB.AppendLine();
            }

            // =================================================
            SB.AppendLine();
            //  Flow Cut
            SB.Append("Flow Cut Warnings:" + CsvSeparator);
            SB.Append("Cut Date" + CsvSeparator + "Time" + CsvSeparator);
            SB.Append("Cut Value" + CsvSeparator);
            SB.AppendLine();
            // A flow cut row is written only when FlowCutCan is positive and FlowCutTime is valid.
            // Otherwise the section keeps just its header row. FlowCutCan 2 prints as Filter [2].
            if (tEvent.Warnings.FlowCutCan > 0 && tEvent.Warnings.FlowCutTime.ValidDateTime())
            {
                SB.Append("Filter [" + tEvent.Warnings.FlowCutCan.ToString() + "]" + CsvSeparator);
                SB.Append(tEvent.Warnings.FlowCutTime.ToString(UtilityFunc.CSV_DateTimeFormat) + CsvSeparator);
                SB.Append(tEvent.Warnings.FlowCutValue.ToString(UtilityFunc.TwoDecimalFormat) + CsvSeparator);
                SB.AppendLine();
            }

            // =================================================
            //  Filter
            SB.AppendLine();
            SB.Append("Filter Warning" + CsvSeparator);
            SB.Append("Warning Date" + CsvSeparator + "Time" + CsvSeparator);
            SB.Append("Max Diff" + CsvSeparator);
            SB.Append("Max Diff Date" + CsvSeparator + "Time" + CsvSeparator);
            SB.AppendLine();
            // Every filter warning gets a row, even one with no valid times, so the row count
            // always equals the length of FilterWarnings.
            foreach (Sass2Base_0000DataStructure.DataLog_FilterWarning FilterWarn in tEvent.Warnings.FilterWarnings)
            {
                SB.Append(FilterWarn.Label + CsvSeparator);
                // An invalid WarningTime writes empty cells instead of the date, which keeps the
                // following cells from sliding left.
                if (FilterWarn.WarningTime.ValidDateTime())
                    SB.Append(FilterWarn.WarningTime.ToString(UtilityFunc.CSV_DateTimeFormat) + CsvSeparator);
                else
                {
                    SB.Append(CsvSeparator);
                    SB.Append(CsvSeparator);
                }

                // MaxDiff is printed only when its MaxTime is valid. Otherwise both its value and
                // time cells are left blank.
                if (FilterWarn.MaxTime.ValidDateTime())
                {
                    SB.Append(FilterWarn.MaxDiff.ToString(UtilityFunc.OneDecimalFormat) + CsvSeparator);
                    SB.Append(FilterWarn.MaxTime.ToString(UtilityFunc.CSV_DateTimeFormat) + CsvSeparator);
                }
                else
                {
                    SB.Append(CsvSeparator);
                    SB.Append(CsvSeparator);
                }

                SB.AppendLine();
            }

            // =================================================
            //  Flow
            SB.AppendLine();
            SB.Append("Flow Warnings" + CsvSeparator);
            SB.Append("Warning Date" + CsvSeparator + "Time" + CsvSeparator);
            SB.Append("Value (L/Min)" + CsvSeparator);
            SB.AppendLine();
            // Flow warnings are written as stored, with no ValidDateTime test on WarningTime.
            foreach (Sass2Base_0000DataStructure.DataLog_FlowWarning FlowWarn in tEvent.Warnings.FlowWarnings)
            {
                SB.Append(FlowWarn.Label + CsvSeparator);
                SB.Append(FlowWarn.WarningTime.ToString(UtilityFunc.CSV_DateTimeFormat) + CsvSeparator);
                SB.Append(FlowWarn.Value.ToString(UtilityFunc.TwoDecimalFormat) + CsvSeparator);
                SB.AppendLine();
            }

            // =================================================
            //  Power Failure
            SB.AppendLine();
            SB.Append("Power Failure Warnings" + CsvSeparator);
            SB.Append("Date" + CsvSeparator + "Time" + CsvSeparator);
            SB.AppendLine();
            {
                // Power failures are numbered from 1 in list order, so the first entry gets 1 and
                // the third gets 3. An empty list leaves only the header and a blank row.
                int i = 0;
                foreach (DateTime PowerTime in tEvent.Warnings.PowerFailures)
                {
                    i++;
                    SB.Append(i.ToString() + CsvSeparator);
                    SB.Append(PowerTime.ToString(UtilityFunc.CSV_DateTimeFormat) + CsvSeparator);
                    SB.AppendLine();
                }
                // This blank row closes the summary. EvtToCsv adds another blank row before the
                // datalog header.
                SB.AppendLine();
            }
        }
        /// <summary>
        /// Writes one datalog row with rounded numbers. The cell order must stay in step with the
        /// column header built in EvtToCsv. The tEvent parameter is not read here.
        /// </summary>
        private void ExportDatalog(Sass2Base_0000DataStructure.EventType tEvent, Sass2Base_0000DataStructure.DatalogType tDatalog, System.Text.StringBuilder SB)
        {
            // ---------------------------------------
            //  Basic Data
            SB.Append(tDatalog.Time.ToString(UtilityFunc.CSV_DateTimeFormat) + CsvSeparator);
            // AT comes before BP, matching Ambient Temperature before Barometric Pressure in the
            // header.
            SB.Append(tDatalog.AT.ToString(UtilityFunc.OneDecimalFormat) + CsvSeparator);
            SB.Append(tDatalog.BP.ToString(UtilityFunc.OneDecimalFormat) + CsvSeparator);

            // FilterNum is used 1-based, like ItemNum in the header, so a filter's temperature
            // cell appears only when its header column does.
            foreach (Sass2Base_0000DataStructure.DataLog_FilterData FilterData in tDatalog.Filters)
                if (TemperatureAvailable[FilterData.FilterNum - 1])
                    SB.Append(FilterData.FilterTemp.ToString(UtilityFunc.OneDecimalFormat) + CsvSeparator);

            // A second pass over Filters writes the flows after all temperatures. Temperature and
            // flow cells therefore form two blocks instead of alternating per filter.
            foreach (Sass2Base_0000DataStructure.DataLog_FilterData FilterData in tDatalog.Filters)
            {
                SB.Append(FilterData.FlowValue.ToString(UtilityFunc.TwoDecimalFormat) + CsvSeparator);
                switch (UnitModel)
                {
                    case UnitModelType.ToxicSampler:
                        // For ToxicSampler only, a standard flow follows each actual flow,
                        // matching the Act./Std. heading pairs.
                        SB.Append(FilterData.FlowStdValue.ToString(UtilityFunc.TwoDecimalFormat) + CsvSeparator);
                        break;
                }
            }
            // The pump box temperature is the final cell, and AppendLine then ends the row.
            SB.Append(tDatalog.BoardTemp.ToString(UtilityFunc.OneDecimalFormat) + CsvSeparator);
            SB.AppendLine();
        }
        // -------------------------------------------------------
        //  Full Precision
        private void ExportEventFullPrecision(Sass2Base_0000DataStructure.EventType tEvent, System.Text.StringBuilder SB)
        {
            // ---------------------------------------
            //  Basic Data
            SB.Append("Parameters" + CsvSeparator);
            // The layout matches ExportEvent exactly. Numeric values use parameterless ToString(),
            // so they follow the current culture's default representation instead of a fixed
            // number of decimals. Date-times still use CSV_DateTimeFormat. Any row or column
            // change here needs the same change in ExportEvent to keep both report shapes alike.
            SB.Append("Average Value" + CsvSeparator);
            SB.Append("Unit" + CsvSeparator);
            SB.AppendLine();

            SB.Append("Barometric Pressure:" + CsvSeparator);
            SB.Append(tEvent.BP.Mean.ToString() + CsvSeparator);
            SB.Append("(mmHg)" + CsvSeparator);
            SB.AppendLine();

            SB.Append("Ambient Temperature:" + CsvSeparator);
            SB.Append(tEvent.AT.Mean.ToString() + CsvSeparator);
            SB.Append("(C)" + CsvSeparator);
            SB.AppendLine();

            SB.Append("Pump Box Temperature:" + CsvSeparator);
            SB.Append(tEvent.BoardTemp.Mean.ToString() + CsvSeparator);
            SB.Append("C" + CsvSeparator);
            SB.AppendLine();

            // As in ExportEvent, the averages cover every filter temperature statistic without a
            // TemperatureAvailable test.
            foreach (Sass2Base_0000DataStructure.DataLog_FilterStatistic FilterTemp in tEvent.FilterTempStats)
            {
                SB.Append(FilterTemp.Label + " Temperature:" + CsvSeparator);
                SB.Append(FilterTemp.Mean.ToString() + CsvSeparator);
                SB.Append("C" + CsvSeparator);
                SB.AppendLine();
            }

            SB.AppendLine();

            // ---------------------------------------
            //  Statistic
            SB.Append("Parameters' Statistics" + CsvSeparator);
            SB.Append("Value" + CsvSeparator);
            SB.Append("Unit" + CsvSeparator);
            SB.Append("Date" + CsvSeparator + "Time" + CsvSeparator);
            SB.AppendLine();

            SB.Append("Barometric Pressure:" + CsvSeparator);
            SB.AppendLine();
            SB.Append("Maximum:" + CsvSeparator);
            SB.Append(tEvent.BP.MaxValue.ToString() + CsvSeparator + "(mmHg)" + CsvSeparator);
            SB.Append(tEvent.BP.MaxTime.ToString(UtilityFunc.CSV_DateTimeFormat) + CsvSeparator);
            SB.AppendLine();

            SB.Append("Minimum:" + CsvSeparator);
            SB.Append(tEvent.BP.MinValue.ToString() + CsvSeparator + "(mmHg)" + CsvSeparator);
            SB.Append(tEvent.BP.MinTime.ToString(UtilityFunc.CSV_DateTimeFormat) + CsvSeparator);
            SB.AppendLine();

            SB.Append("Ambient Temperature:" + CsvSeparator);
            SB.AppendLine();
            SB.Append("Maximum:" + CsvSeparator);
            SB.Append(tEvent.AT.MaxValue.ToString() + CsvSeparator + "C" + CsvSeparator);
            SB.Append(tEvent.AT.MaxTime.ToString(UtilityFunc.CSV_DateTimeFormat) + CsvSeparator);
            SB.AppendLine();

            SB.Append("Minimum:" + CsvSeparator);
            SB.Append(tEvent.AT.MinValue.ToString() + CsvSeparator + "C" + CsvSeparator);
            SB.Append(tEvent.AT.MinTime.ToString(UtilityFunc.CSV_DateTimeFormat) + CsvSeparator);
            SB.AppendLine();

            SB.Append("Pump Box Temperature:" + CsvSeparator);
            SB.AppendLine();
            SB.Append("Maximum:" + CsvSeparator);
            SB.Append(tEvent.BoardTemp.MaxValue.ToString() + CsvSeparator);
            SB.Append("C" + CsvSeparator);
            SB.Append(tEvent.BoardTemp.MaxTime.ToString(UtilityFunc.CSV_DateTimeFormat) + CsvSeparator);
            SB.AppendLine();

            SB.Append("Minimum:" + CsvSeparator);
            SB.Append(tEvent.BoardTemp.MinValue.ToString() + CsvSeparator);
            SB.Append("C" + CsvSeparator);
            SB.Append(tEvent.BoardTemp.MinTime.ToString(UtilityFunc.CSV_DateTimeFormat) + CsvSeparator);
            SB.AppendLine();

            foreach (Sass2Base_0000DataStructure.DataLog_FilterStatistic FilterTemp in tEvent.FilterTempStats)
            {
                // Only filters marked in TemperatureAvailable, looked up by 1-based ItemNum, get
                // max/min rows.
                if (TemperatureAvailable[FilterTemp.ItemNum - 1])
                {
                    SB.Append(FilterTemp.Label + " Temperature:" + CsvSeparator);
                    SB.AppendLine();
                    SB.Append("Maximum:" + CsvSeparator);
                    SB.Append(FilterTemp.MaxValue.ToString() + CsvSeparator);
                    SB.Append("C" + CsvSeparator);
                    SB.Append(FilterTemp.MaxTime.ToString(UtilityFunc.CSV_DateTimeFormat) + CsvSeparator);
                    SB.AppendLine();

                    SB.Append("Minimum:" + CsvSeparator);
                    SB.Append(FilterTemp.MinValue.ToString() + CsvSeparator);
                    SB.Append("C" + CsvSeparator);
                    SB.Append(FilterTemp.MinTime.ToString(UtilityFunc.CSV_DateTimeFormat) + CsvSeparator);
                    SB.AppendLine();
                }
            }

            SB.AppendLine();

            SB.Append("Act.Flow Statistics" + CsvSeparator);
            SB.Append("Volume (m3)" + CsvSeparator);
            SB.Append("CV (%)" + CsvSeparator);
            SB.Append("Flow (L/min)" + CsvSeparator);
            SB.Append("Std Dev (L/min)" + CsvSeparator);
            SB.AppendLine();

            // The columns match the rounded table in ExportEvent: volume, CV, mean flow and
            // standard deviation. Here the values are written unrounded.
            foreach (Sass2Base_0000DataStructure.DataLog_FlowStatistic FlowStat in tEvent.FilterFlowStats)
            {
                SB.Append("Act." + FlowStat.Label + CsvSeparator);
                SB.Append(FlowStat.IEngValue.ToString() + CsvSeparator);
                SB.Append(FlowStat.CV.ToString() + CsvSeparator);
                SB.Append(FlowStat.Mean.ToString() + CsvSeparator);
                SB.Append(FlowStat.StDev.ToString() + CsvSeparator);
                SB.AppendLine();
            }

            SB.AppendLine();

            // EvtToCsv calls this writer only for ToxicSampler, so on that path the standard-flow
            // table is always written.
            switch (UnitModel)
            {
                case UnitModelType.ToxicSampler:
                    SB.Append("Std.Flow Statistics" + CsvSeparator);
                    SB.Append("Volume (m3)" + CsvSeparator);
                    SB.Append("CV (%)" + CsvSeparator);
                    SB.Append("Flow (L/min)" + CsvSeparator);
                    SB.Append("Std Dev (L/min)" + CsvSeparator);
                    SB.AppendLine();

                    foreach (Sass2Base_0000DataStructure.DataLog_FlowStatistic FlowStat in tEvent.FilterFlowStdStats)
                    {
                        SB.Append("Std." + FlowStat.Label + CsvSeparator);
                        SB.Append(FlowStat.IEngValue.ToString() + CsvSeparator);
                        SB.Append(FlowStat.CV.ToString() + CsvSeparator);
                        SB.Append(FlowStat.Mean.ToString() + CsvSeparator);
                        SB.Append(FlowStat.StDev.ToString() + CsvSeparator);
                        SB.AppendLine();
                    }

                    SB.AppendLine();
                    break;
            }

            // ---------------------------------------
            //  Warnings
            //  Duration
            SB.AppendLine("Elapse Warnings:" + CsvSeparator);
            // This follows the same rules as in ExportEvent: 0 or an exact match in seconds writes
            // No, and any other value writes the elapsed time, a > or < sign and the target.
            if (tEvent.Warnings.ElapseWarning != 0)
            {
                if (tEvent.ElapsedTime.TotalSeconds == tEvent.Warnings.ElapseWarning)
                {
                    SB.Append("No" + CsvSeparator);
                    SB.AppendLine();
                }
                else
                {
                    SB.Append("Elapsed Time:" + CsvSeparator);
                    SB.Append(tEvent.ElapsedTime.ToString() + CsvSeparator);
                    if (tEvent.ElapsedTime.TotalSeconds > tEvent.Warnings.ElapseWarning)
                        SB.Append(" > " + CsvSeparator);
                    else if (tEvent.ElapsedTime.TotalSeconds < tEvent.Warnings.ElapseWarning)
                        SB.Append(" < " + CsvSeparator);

                    SB.Append(TimeSpan.FromSeconds(tEvent.Warnings.ElapseWarning).ToString() + CsvSeparator);
                    SB.AppendLine();
                }
            }
            else
            {
                SB.Append("No" + CsvSeparator);
                SB.AppendLine();
            }

            // =================================================
            SB.AppendLine();
            //  Flow Cut
            SB.Append("Flow Cut Warnings:" + CsvSeparator);
            SB.Append("Cut Date" + CsvSeparator + "Time" + CsvSeparator);
            SB.Append("Cut Value" + CsvSeparator);
            SB.AppendLine();
            // FlowCutCan must be positive and FlowCutTime valid, or no cut row is written.
            // FlowCutValue is written unrounded.
            if (tEvent.Warnings.FlowCutCan > 0 && tEvent.Warnings.FlowCutTime.ValidDateTime())
            {
                SB.Append("Filter [" + tEvent.Warnings.FlowCutCan.ToString() + "]" + CsvSeparator);
                SB.Append(tEvent.Warnings.FlowCutTime.ToString(UtilityFunc.CSV_DateTimeFormat) + CsvSeparator);
                SB.Append(tEvent.Warnings.FlowCutValue.ToString() + CsvSeparator);
                SB.AppendLine();
            }

            // =================================================
            //  Filter
            SB.AppendLine();
            SB.Append("Filter Warning" + CsvSeparator);
            SB.Append("Warning Date" + CsvSeparator + "Time" + CsvSeparator);
            SB.Append("Max Diff" + CsvSeparator);
            SB.Append("Max Diff Date" + CsvSeparator + "Time" + CsvSeparator);
            SB.AppendLine();
            // The rules match ExportEvent: an invalid WarningTime leaves its cells blank, and
            // MaxDiff appears only with a valid MaxTime.
            foreach (Sass2Base_0000DataStructure.DataLog_FilterWarning FilterWarn in tEvent.Warnings.FilterWarnings)
            {
                SB.Append(FilterWarn.Label + CsvSeparator);
                if (FilterWarn.WarningTime.ValidDateTime())
                    SB.Append(FilterWarn.WarningTime.ToString(UtilityFunc.CSV_DateTimeFormat) + CsvSeparator);
                else
                {
                    SB.Append(CsvSeparator);
                    SB.Append(CsvSeparator);
                }

                if (FilterWarn.MaxTime.ValidDateTime())
                {
                    SB.Append(FilterWarn.MaxDiff.ToString() + CsvSeparator);
                    SB.Append(FilterWarn.MaxTime.ToString(UtilityFunc.CSV_DateTimeFormat) + CsvSeparator);
                }
                else
                {
                    SB.Append(CsvSeparator);
                    SB.Append(CsvSeparator);
                }

                SB.AppendLine();
            }

            // =================================================
            //  Flow
            SB.AppendLine();
            SB.Append("Flow Warnings" + CsvSeparator);
            SB.Append("Warning Date" + CsvSeparator + "Time" + CsvSeparator);
            SB.Append("Value (L/Min)" + CsvSeparator);
            SB.AppendLine();
            // Flow warning values are written unrounded, with no check on WarningTime.
            foreach (Sass2Base_0000DataStructure.DataLog_FlowWarning FlowWarn in tEvent.Warnings.FlowWarnings)
            {
                SB.Append(FlowWarn.Label + CsvSeparator);
                SB.Append(FlowWarn.WarningTime.ToString(UtilityFunc.CSV_DateTimeFormat) + CsvSeparator);
                SB.Append(FlowWarn.Value.ToString() + CsvSeparator);
                SB.AppendLine();
            }

            // =================================================
            //  Power Failure
            SB.AppendLine();
            SB.Append("Power Failure Warnings" + CsvSeparator);
            SB.Append("Date" + CsvSeparator + "Time" + CsvSeparator);
            SB.AppendLine();
            {
                int i = 0;
                // The counter starts at 0 and is incremented before use, so numbering starts at 1.
                foreach (DateTime PowerTime in tEvent.Warnings.PowerFailures)
                {
                    i++;
                    SB.Append(i.ToString() + CsvSeparator);
                    SB.Append(PowerTime.ToString(UtilityFunc.CSV_DateTimeFormat) + CsvSeparator);
                    SB.AppendLine();
                }
                SB.AppendLine();
            }
        }
        /// <summary>
        /// This is the full-precision counterpart of ExportDatalog, with the same cell order and
        /// the same TemperatureAvailable and ToxicSampler rules. Only the number formatting
        /// differs, and tEvent is not read.
        /// </summary>
        private void ExportDatalogFullPrecision(Sass2Base_0000DataStructure.EventType tEvent, Sass2Base_0000DataStructure.DatalogType tDatalog, System.Text.StringBuilder SB)
        {
            // ---------------------------------------
            //  Basic Data
            SB.Append(tDatalog.Time.ToString(UtilityFunc.CSV_DateTimeFormat) + CsvSeparator);
            // AT and BP are written with default ToString(), unrounded, in the same order as the
            // header.
            SB.Append(tDatalog.AT.ToString() + CsvSeparator);
            SB.Append(tDatalog.BP.ToString() + CsvSeparator);

            // Filter temperatures use the same 1-based FilterNum availability test as the header.
            foreach (Sass2Base_0000DataStructure.DataLog_FilterData FilterData in tDatalog.Filters)
                if (TemperatureAvailable[FilterData.FilterNum - 1])
                    SB.Append(FilterData.FilterTemp.ToString() + CsvSeparator);

            // All flows follow all temperatures, in Filters order.
            foreach (Sass2Base_0000DataStructure.DataLog_FilterData FilterData in tDatalog.Filters)
            {
                SB.Append(FilterData.FlowValue.ToString() + CsvSeparator);
                switch (UnitModel)
                {
                    case UnitModelType.ToxicSampler:
                        // Because this writer runs only for ToxicSampler, each actual flow is
                        // always followed by its standard flow here.
                        SB.Append(FilterData.FlowStdValue.ToString() + CsvSeparator);
                        break;
                }
            }
            // The pump box temperature closes the row, as in ExportDatalog.
            SB.Append(tDatalog.BoardTemp.ToString() + CsvSeparator);
            SB.AppendLine();
        }
        #endregion
    }
}

/*
 * Turns one event file written by the parser into CSV text. It reads the model record and the
 * event record, then datalog records until end of file or a zero timestamp, building every line in
 * a StringBuilder and writing the file once at the end. ExportEvent lays out the summary sections
 * (identity, averages, flow statistics, extremes, warnings, power failures). ExportDatalogHeader
 * and ExportDatalog build a table whose columns depend on the canister set in
 * tSchedule.usCanisters. Integer fields are converted with SassUnit0000.IntToDouble and a
 * per-field scale, and most lines end with a trailing CsvSeparator.
 */
using System;
using System.IO;
using ClassLibraryBase;

namespace JalmeRa
{
    public abstract class PesticideSASS0020BinToCsv : PesticideSASS0010Parser
    {
        /// <summary>
        /// Values 0, 1 and 2 are matched against tSchedule.usCanisters. Any other value makes every
        /// switch below emit nothing, leaving the flow table with only its header, no flow warning
        /// or cut-off rows, and no datalog header or rows.
        /// </summary>
        protected enum CanisterSet
        {
            ucSet1, ucSet12, ucSet123
        }
        /// <summary>
        /// Calls the base first; a null or empty CSV name returns before the event file is opened,
        /// so no file is touched.
        /// </summary>
        public override void EvtToCsv(string FileNameEVT, string FileNameCSV)
        {
            base.EvtToCsv(FileNameEVT, FileNameCSV);
            if (string.IsNullOrEmpty(FileNameCSV)) return;

            BinaryReader BufReader = null;
            System.Text.StringBuilder SB = new System.Text.StringBuilder();
            try {
                // The event file is read with NoSwap, the same order the parser uses when checking
                // files it wrote.
                BufReader = new BinaryReader(new FileStream(FileNameEVT, FileMode.Open, FileAccess.Read));                
                var MD = ModelType.Read(BufReader, DataSwapType.NoSwap);
                var ED = EventType.Read(BufReader, DataSwapType.NoSwap);
                // If either leading record reads as null, nothing is written, not even the file
                // line.
                if (MD != null && ED != null) {
                    SB.AppendLine("File:" + CsvSeparator + Path.GetFileName(FileNameEVT) + CsvSeparator);
                    SB.AppendLine();
                    ExportEvent(MD, ED, SB);
                    ExportDatalogHeader(ED, SB);
                    var DD = DatalogType.Read(BufReader, DataSwapType.NoSwap);
                    // The table ends at the first null read or the first record with slTimeStamp
                    // 0; records after a zero timestamp are never read.
                    while (DD != null) {
                        if (DD.slTimeStamp == 0) break;
                        ExportDatalog(ED, DD, SB);
                        DD = DatalogType.Read(BufReader, DataSwapType.NoSwap);
                    }
                    PostMessage("Write To: " + FileNameCSV);
                    // Any exception before this point is shown and no CSV file is written, since
                    // the text only leaves memory here.
                    FileReadWriteUtility.WriteToFile(FileNameCSV, SB.ToString());
                }
            } catch (Exception ex) {
                AccessoryLibrary.ShowException(ex);
            } finally {
                if (BufReader != null) {
                    BufReader.Close(); BufReader.Dispose();
                }
            }
        }
        /// <summary>
        /// Writes the summary sections in fixed order, with a blank line after each; every line
        /// starts with a label cell and values follow in later cells.
        /// </summary>
        private void ExportEvent(ModelType tModel, EventType tEvent, System.Text.StringBuilder SB)
        {
            SB.AppendLine("Firmware:" + CsvSeparator + tModel.Revision + CsvSeparator);
            SB.AppendLine();
            SB.AppendLine("Event" + CsvSeparator);
            SB.AppendLine("Status:" + CsvSeparator + tEvent.tSchedule.StatusString + CsvSeparator);
            SB.AppendLine("Start:" + CsvSeparator + tEvent.tSchedule.StartTime.ToString(UtilityFunc.ISO_DateTimeFormat) + CsvSeparator);
            SB.AppendLine("Stop:" + CsvSeparator + tEvent.tSchedule.StopTime.ToString(UtilityFunc.ISO_DateTimeFormat) + CsvSeparator);
            // The elapsed line has an empty cell before the value, unlike the start and stop
            // lines.
            SB.AppendLine("Elapse:" + CsvSeparator + CsvSeparator + tEvent.tSchedule.TsElapsed.ToTimeSpanString() + CsvSeparator);
            SB.AppendLine("Unit ID:" + CsvSeparator + tModel.ssUnitID.ToString() + CsvSeparator);
            SB.AppendLine("Serial No.:" + CsvSeparator + tModel.SerialNum + CsvSeparator);
            SB.AppendLine();

            SB.AppendLine("Event Average Parameters" + CsvSeparator);
            // Temperatures use scale 10 and one decimal; pressure is printed as the raw integer
            // followed by mmHg.
            SB.AppendLine("Ambient Temperature:" + CsvSeparator + SassUnit0000.IntToDouble(tEvent.tStat[(int)ConstantSet.ucAMB_T].ssMean, 10.0).ToString(UtilityFunc.OneDecimalFormat) + CsvSeparator + "C" + CsvSeparator);
            SB.AppendLine("Barometric Pressure:" + CsvSeparator + tEvent.tStat[(int)ConstantSet.ucAMB_P].ssMean.ToString() + CsvSeparator + "mmHg" + CsvSeparator);
            ExportFilterTemperatureStat(tEvent, SB);
            SB.AppendLine();

            SB.AppendLine("Event Flow Statistics" + CsvSeparator);
            ExportFlowStats(tEvent, SB);
            SB.AppendLine();

            SB.AppendLine("Event Maximum/Minimum Statistics" + CsvSeparator);
            SB.AppendLine("Ambient Temperature:" + CsvSeparator);
            // Each extreme row is label, value, unit, then the time the extreme was recorded.
            SB.AppendLine("Maximum:" + CsvSeparator + SassUnit0000.IntToDouble(tEvent.tStat[(int)ConstantSet.ucAMB_T].ssMax, 10.0).ToString(UtilityFunc.OneDecimalFormat) + CsvSeparator + "C" + CsvSeparator + tEvent.tStat[(int)ConstantSet.ucAMB_T].TimeMax.ToString(UtilityFunc.ISO_DateTimeFormat) + CsvSeparator);
            SB.AppendLine("Minimum:" + CsvSeparator + SassUnit0000.IntToDouble(tEvent.tStat[(int)ConstantSet.ucAMB_T].ssMin, 10.0).ToString(UtilityFunc.OneDecimalFormat) + CsvSeparator + "C" + CsvSeparator + tEvent.tStat[(int)ConstantSet.ucAMB_T].TimeMin.ToString(UtilityFunc.ISO_DateTimeFormat) + CsvSeparator);
            SB.AppendLine();

            SB.AppendLine("Barometric Pressure:" + CsvSeparator);
            SB.AppendLine("Maximum:" + CsvSeparator + tEvent.tStat[(int)ConstantSet.ucAMB_P].ssMax.ToString() + CsvSeparator + "mmHg" + CsvSeparator + tEvent.tStat[(int)ConstantSet.ucAMB_P].TimeMax.ToString(UtilityFunc.ISO_DateTimeFormat) + CsvSeparator);
            SB.AppendLine("Minimum:" + CsvSeparator + tEvent.tStat[(int)ConstantSet.ucAMB_P].ssMin.ToString() + CsvSeparator + "mmHg" + CsvSeparator + tEvent.tStat[(int)ConstantSet.ucAMB_P].TimeMin.ToString(UtilityFunc.ISO_DateTimeFormat) + CsvSeparator);
            SB.AppendLine();
            SB.AppendLine("Filter Temperature:" + CsvSeparator);
            ExportFilterMinMaxTemperature(tEvent, SB);
            SB.AppendLine();

            SB.AppendLine("Warnings" + CsvSeparator);
            ExportMaxFilterWarning(tEvent, SB);
            SB.AppendLine();
            ExportMaxFilterDiff(tEvent, SB);
            SB.AppendLine();

            // A zero slElapseWarning prints No. Otherwise both the elapsed time and the limit are
            // shown as TimeSpan values built from seconds, e.g. 5400 prints 01:30:00.
            if (tEvent.tWarn.slElapseWarning != 0) {
                TimeSpan ts = TimeSpan.FromSeconds(tEvent.tSchedule.slElapsed);
                TimeSpan ts2 = TimeSpan.FromSeconds(tEvent.tWarn.slElapseWarning);
                SB.Append("Elapse:" + CsvSeparator + "Yes" + CsvSeparator);
                SB.Append(ts.ToString() + CsvSeparator);
                // The comparison is strict, so an elapsed time equal to the limit prints " < ".
                if (tEvent.tSchedule.slElapsed > tEvent.tWarn.slElapseWarning) {
                    SB.Append(" > " + CsvSeparator);
                } else {
                    SB.Append(" < " + CsvSeparator);
                }
                SB.Append(ts2.ToString() + CsvSeparator);
                SB.AppendLine();
            } else {
                SB.AppendLine("Elapse:" + CsvSeparator + "No" + CsvSeparator);
            }
            SB.AppendLine();

            SB.AppendLine();
            // The two empty cells put the unit heading over the fourth column, where the rows
            // below place the flow value after label, canister number and Yes.
            SB.AppendLine("Flow Warnings" + CsvSeparator + CsvSeparator + CsvSeparator + "L/Min" + CsvSeparator);
            ExportFlowWarning(tEvent, SB);

            ExportPowerFailure(tEvent, SB);
        }
        /// <summary>
        /// Exports the single filter ucFLTR_T1 through the range helper; the row label starts at 1
        /// and advances with the loop.
        /// </summary>
        private void ExportFilterTemperatureStat(EventType tEvent, System.Text.StringBuilder SB)
        {
            ExecExportFilterTemperatureStat(tEvent, SB, (int)ConstantSet.ucFLTR_T1, (int)ConstantSet.ucFLTR_T1, 1);
        }
        private void ExecExportFilterTemperatureStat(EventType tEvent, System.Text.StringBuilder SB, int IdxStart, int IdxEnd, int IdxLabel)
        {
            // Each row is label, mean scaled by 10 to one decimal, then C.
            for (int i = IdxStart; i <= IdxEnd; i++) {
                SB.Append("Filter " + IdxLabel.ToString() + " Temperature:" + CsvSeparator);
                SB.Append(SassUnit0000.IntToDouble(tEvent.tStat[i].ssMean, 10.0).ToString(UtilityFunc.OneDecimalFormat) + CsvSeparator + "C" + CsvSeparator);
                SB.AppendLine();
                IdxLabel++;
            }
        }
        /// <summary>
        /// Writes the four column titles after an empty first cell. It then writes one row per stat
        /// index from ucFLOW_1 up to the last flow index for the set in usCanisters, labelled from
        /// 1.
        /// </summary>
        private void ExportFlowStats(EventType tEvent, System.Text.StringBuilder SB)
        {
            SB.Append(CsvSeparator);
            SB.Append("Volume(m3)" + CsvSeparator);
            SB.Append("CV(%)" + CsvSeparator);
            SB.Append("Flow(L/min)" + CsvSeparator);
            SB.Append("Std Dev(L/min)" + CsvSeparator);
            SB.AppendLine();
            switch(tEvent.tSchedule.usCanisters) {
                case (int)CanisterSet.ucSet1:
                    ExecExportFlowStats(tEvent, SB, (int)ConstantSet.ucFLOW_1, (int)ConstantSet.ucFLOW_1, 1);
                    break;
                case (int)CanisterSet.ucSet12:
                    ExecExportFlowStats(tEvent, SB, (int)ConstantSet.ucFLOW_1, (int)ConstantSet.ucFLOW_2, 1);
                    break;
                case (int)CanisterSet.ucSet123:
                    ExecExportFlowStats(tEvent, SB, (int)ConstantSet.ucFLOW_1, (int)ConstantSet.ucFLOW_3, 1);
                    break;
            }
        }
        /// <summary>
        /// Columns are volume, CV, mean flow and standard deviation; CV always uses scale 10 and
        /// one decimal.
        /// </summary>
        private void ExecExportFlowStats(EventType tEvent, System.Text.StringBuilder SB, int IdxStart, int IdxEnd, int IdxLabel)
        {
            for (int i = IdxStart; i <= IdxEnd; i++) {
                SB.Append("Canister " + IdxLabel.ToString() + ":" + CsvSeparator);
                // The choice is made on the stat index, so the finer scales follow ucFLOW_3
                // itself, not the row label.
                if (i == (int)ConstantSet.ucFLOW_3) {
                        // For ucFLOW_3, volume is flIEngr / 1e6 with six decimals and flow uses
                        // scale 1e5 with four decimals.
                        SB.Append((tEvent.tStat[i].flIEngr / 1000000.0F).ToString(UtilityFunc.SixDecimalFormat) + CsvSeparator);
                        SB.Append(SassUnit0000.IntToDouble(tEvent.tStat[i].ssCV, 10.0).ToString(UtilityFunc.OneDecimalFormat) + CsvSeparator);
                        SB.Append(SassUnit0000.IntToDouble(tEvent.tStat[i].ssMean, 100000.0).ToString(UtilityFunc.FourDecimalFormat) + CsvSeparator);
                        SB.Append(SassUnit0000.IntToDouble(tEvent.tStat[i].ssStdDev, 100000.0).ToString(UtilityFunc.FourDecimalFormat) + CsvSeparator);
                } else {
                        // Other canisters divide volume by 1000 to three decimals and use flow
                        // scale 100 with two decimals; flIEngr 2500 prints 2.500.
                        SB.Append((tEvent.tStat[i].flIEngr / 1000.0F).ToString(UtilityFunc.ThreeDecimalFormat) + CsvSeparator);
                        SB.Append(SassUnit0000.IntToDouble(tEvent.tStat[i].ssCV, 10.0).ToString(UtilityFunc.OneDecimalFormat) + CsvSeparator);
                        SB.Append(SassUnit0000.IntToDouble(tEvent.tStat[i].ssMean, 100.0).ToString(UtilityFunc.TwoDecimalFormat) + CsvSeparator);
                        SB.Append(SassUnit0000.IntToDouble(tEvent.tStat[i].ssStdDev, 100.0).ToString(UtilityFunc.TwoDecimalFormat) + CsvSeparator);
                }
                SB.AppendLine();
                IdxLabel++;
            }
        }
        /// <summary>
        /// Writes the single filter ucFLTR_T1 as a label row, then a Maximum and a Minimum row,
        /// each with value scaled by 10, C and the recorded time.
        /// </summary>
        private void ExportFilterMinMaxTemperature(EventType tEvent, System.Text.StringBuilder SB)
        {
            ExecExportFilterMinMaxTempterature(tEvent, SB, (int)ConstantSet.ucFLTR_T1, (int)ConstantSet.ucFLTR_T1);
        }
        private void ExecExportFilterMinMaxTempterature(EventType tEvent, System.Text.StringBuilder SB, int IdxStart, int IdxEnd)
        {
            for (int i = IdxStart; i <= IdxEnd; i++) {
                // The label is the enum index plus one, not a running counter. It only reads
                // "Filter 1" if ucFLTR_T1 is zero.
                SB.Append("Filter " + (i + 1).ToString() + ":" + CsvSeparator);
                SB.AppendLine();
                SB.Append("Maximum:" + CsvSeparator);
                SB.Append(SassUnit0000.IntToDouble(tEvent.tStat[i].ssMax, 10.0).ToString(UtilityFunc.OneDecimalFormat) + CsvSeparator + "C" + CsvSeparator);
                SB.Append(tEvent.tStat[i].TimeMax.ToString(UtilityFunc.ISO_DateTimeFormat) + CsvSeparator);
                SB.AppendLine();

                SB.Append("Minimum:" + CsvSeparator);
                SB.Append(SassUnit0000.IntToDouble(tEvent.tStat[i].ssMin, 10.0).ToString(UtilityFunc.OneDecimalFormat) + CsvSeparator + "C" + CsvSeparator);
                SB.Append(tEvent.tStat[i].TimeMin.ToString(UtilityFunc.ISO_DateTimeFormat) + CsvSeparator);
                SB.AppendLine();
            }
        }
        /// <summary>
        /// Single filter again; a nonzero warning timestamp prints Yes and its date, while zero
        /// prints No.
        /// </summary>
        private void ExportMaxFilterWarning(EventType tEvent, System.Text.StringBuilder SB)
        {
            ExecExportMaxFilterWarning(tEvent, SB, (int)ConstantSet.ucFLTR_T1, (int)ConstantSet.ucFLTR_T1);
        }
        private void ExecExportMaxFilterWarning(EventType tEvent, System.Text.StringBuilder SB, int IdxStart, int IdxEnd)
        {
            for (int i = IdxStart; i <= IdxEnd; i++) {
                if (tEvent.tWarn.slFilterWarningTimeStamp[i] != 0) {
                    SB.Append("Filter " + (i + 1).ToString() + ":" + CsvSeparator + "Yes" + CsvSeparator);
                    // The stored integer timestamp is turned into a DateTime by
                    // UtilityFunc.GetDateTime.
                    DateTime dt = UtilityFunc.GetDateTime(tEvent.tWarn.slFilterWarningTimeStamp[i]);
                    SB.Append(dt.ToString(UtilityFunc.ISO_DateTimeFormat) + CsvSeparator);
                    SB.AppendLine();
                } else {
                    SB.Append("Filter " + (i + 1).ToString() + ":" + CsvSeparator + "No" + CsvSeparator);
                    SB.AppendLine();
                }
            }
        }
        /// <summary>
        /// Writes the largest filter temperature difference (scale 10, one decimal) with its time;
        /// unlike the warning rows, nothing is written when its timestamp is zero.
        /// </summary>
        private void ExportMaxFilterDiff(EventType tEvent, System.Text.StringBuilder SB)
        {
            ExecExportMaxFilterDifference(tEvent, SB, (int)ConstantSet.ucFLTR_T1, (int)ConstantSet.ucFLTR_T1);
        }
        private void ExecExportMaxFilterDifference(EventType tEvent, System.Text.StringBuilder SB, int IdxStart, int IdxEnd)
        {
            for (int i = IdxStart; i <= IdxEnd; i++) {
                if (tEvent.tWarn.slFilterTimeStamp[i] != 0) {
                    SB.Append("Filter " + (i + 1).ToString() + " Max dT:" + CsvSeparator);
                    SB.Append(SassUnit0000.IntToDouble(tEvent.tWarn.ssFilterDiff[i], 10.0).ToString(UtilityFunc.OneDecimalFormat) + CsvSeparator + "C" + CsvSeparator);
                    DateTime dt = UtilityFunc.GetDateTime(tEvent.tWarn.slFilterTimeStamp[i]);
                    SB.Append(dt.ToString(UtilityFunc.ISO_DateTimeFormat) + CsvSeparator);
                    SB.AppendLine();
                }
            }
        }
        /// <summary>
        /// Selects the last warning slot from usCanisters, with row labels starting at 1.
        /// </summary>
        private void ExportFlowWarning(EventType tEvent, System.Text.StringBuilder SB)
        {
            // Warning slots are indexed from 0 to 2 directly, not by ConstantSet. Slot 2 is
            // canister 3.
            switch (tEvent.tSchedule.usCanisters) {
                case (int)CanisterSet.ucSet1:
                    ExecExportFlowWarning(tEvent, SB, 0, 0, 1);
                    break;
                case (int)CanisterSet.ucSet12:
                    ExecExportFlowWarning(tEvent, SB, 0, 1, 1);
                    break;
                case (int)CanisterSet.ucSet123:
                    ExecExportFlowWarning(tEvent, SB, 0, 2, 1);
                    break;
            }            
        }
        /// <summary>
        /// Each slot prints Canister:, its number and Yes or No; Yes rows add the flow value and
        /// its time. Slot 2 uses scale 1e5 with four decimals and the others 1e2 with two, matching
        /// the flow statistics.
        /// </summary>
        private void ExecExportFlowWarning(EventType tEvent, System.Text.StringBuilder SB, int IdxStart, int IdxEnd, int IdxLabel)
        {
            for (int i = IdxStart; i <= IdxEnd; i++) {
                if (tEvent.tWarn.ssFlow[i] != 0) {
                    SB.Append("Canister:" + CsvSeparator);
                    SB.Append(IdxLabel.ToString() + CsvSeparator);
                    SB.Append("Yes" + CsvSeparator);
                    if (i == 2) {
                        SB.Append(SassUnit0000.IntToDouble(tEvent.tWarn.ssFlow[i], 1e5).ToString(UtilityFunc.FourDecimalFormat) + CsvSeparator);
                    } else {
                        SB.Append(SassUnit0000.IntToDouble(tEvent.tWarn.ssFlow[i], 1e2).ToString(UtilityFunc.TwoDecimalFormat) + CsvSeparator);
                    }                    
                    SB.Append(UtilityFunc.GetDateTime(tEvent.tWarn.slFlowTimeStamp[i]).ToString(UtilityFunc.ISO_DateTimeFormat) + CsvSeparator);
                    SB.AppendLine();
                } else {
                    SB.Append("Canister:" + CsvSeparator);
                    SB.Append(IdxLabel.ToString() + CsvSeparator);
                    SB.Append("No" + CsvSeparator);
                    SB.AppendLine();
                }
                IdxLabel++;
            }
            // The cut-off row follows the per-slot rows only when ShowFlowCutOffWarning is set and
            // ssFlowCutCan is nonzero. ssFlowCutCan counts from 1, so subtracting one gives the
            // slot, and slot 2 again gets the finer scale.
            if (ShowFlowCutOffWarning && tEvent.tWarn.ssFlowCutCan != 0) {
                int i = tEvent.tWarn.ssFlowCutCan - 1;
                SB.Append("Canister:" + CsvSeparator);
                SB.Append(tEvent.tWarn.ssFlowCutCan.ToString() + CsvSeparator);
                SB.Append("CutOff" + CsvSeparator);
                if (i == 2) {
                    SB.Append(SassUnit0000.IntToDouble(tEvent.tWarn.ssFlowCutValue, 1e5).ToString(UtilityFunc.FourDecimalFormat) + CsvSeparator);
                } else {
                    SB.Append(SassUnit0000.IntToDouble(tEvent.tWarn.ssFlowCutValue, 1e2).ToString(UtilityFunc.TwoDecimalFormat) + CsvSeparator);
                }                    
                // FlowCutTimeStamp is already a DateTime, so unlike the slot timestamps it needs
                // no GetDateTime conversion.
                SB.Append(tEvent.tWarn.FlowCutTimeStamp.ToString(UtilityFunc.ISO_DateTimeFormat) + CsvSeparator);
                SB.AppendLine();
            }
        }
        /// <summary>
        /// Scans ten power failure slots and skips zero ones, but the row number is the slot
        /// position plus one, so entries in slots 0 and 3 print as 1 and 4.
        /// </summary>
        private void ExportPowerFailure(EventType tEvent, System.Text.StringBuilder SB)
        {
            SB.AppendLine();
            SB.AppendLine("Power Failure" + CsvSeparator);
            SB.AppendLine("Event" + CsvSeparator + "Date/Time" + CsvSeparator);
            for (int i = 0; i < 10; i++) {
                if (tEvent.tWarn.slTimeStamp[i] != 0) {
                    DateTime dt = UtilityFunc.GetDateTime(tEvent.tWarn.slTimeStamp[i]);
                    SB.AppendLine((i + 1).ToString() + CsvSeparator + dt.ToString(UtilityFunc.ISO_DateTimeFormat) + CsvSeparator);
                }
            }
        }
        /// <summary>
        /// The filter range is always 1 to 1, giving one filter column; the flow range ends at 1, 2
        /// or 3 by canister set. This column order must stay in step with ExportDatalog.
        /// </summary>
        private void ExportDatalogHeader(EventType tEvent, System.Text.StringBuilder SB)
        {
            switch (tEvent.tSchedule.usCanisters) {
                case (int)CanisterSet.ucSet1:
                    ExecExportDatalogHeader(SB, 1, 1, 1, 1);
                    break;
                case (int)CanisterSet.ucSet12:
                    ExecExportDatalogHeader(SB, 1, 1, 1, 2);
                    break;
                case (int)CanisterSet.ucSet123:
                    ExecExportDatalogHeader(SB, 1, 1, 1, 3);
                    break;
            }            
        }
        /// <summary>
        /// Writes a blank line, then the titles: time, ambient temperature and pressure, the filter
        /// columns, the flow columns, and pump box temperature last.
        /// </summary>
        private void ExecExportDatalogHeader(System.Text.StringBuilder SB, int Filter1, int Filter2, int Flow1, int Flow2)
        {
            SB.AppendLine();
            SB.Append("Time" + CsvSeparator + "Ambient Temperature" + CsvSeparator + "Ambient Pressure" + CsvSeparator);
            for (int i = Filter1; i <= Filter2; i++) {
                SB.Append("Filter " + i.ToString() + " Temperature" + CsvSeparator);
            }
            for (int i = Flow1; i <= Flow2; i++) {
                SB.Append("Flow(" + i.ToString() + ")" + CsvSeparator);
            }
            SB.Append("Pump Box Temperature" + CsvSeparator);
            SB.AppendLine();
        }
        /// <summary>
        /// Writes one row per datalog record in the header's column order. Flows 1 and 2 use scale
        /// 100 and two decimals, temperatures scale 10 and one decimal, and pressure stays raw;
        /// ucBRD_T fills the pump box column. Adding a column means changing this switch and
        /// ExecExportDatalogHeader together.
        /// </summary>
        private void ExportDatalog(EventType tEvent, DatalogType tDatalog, System.Text.StringBuilder SB)
        {
            switch (tEvent.tSchedule.usCanisters) {
                case (int)CanisterSet.ucSet1:
                    SB.Append(
                        tDatalog.TimeStamp.ToString(UtilityFunc.ISO_DateTimeFormat) + CsvSeparator +
                        SassUnit0000.IntToDouble(tDatalog.ssMean[(int)ConstantSet.ucAMB_T], 10).ToString(UtilityFunc.OneDecimalFormat) + CsvSeparator +
                        tDatalog.ssMean[(int)ConstantSet.ucAMB_P].ToString() + CsvSeparator +
                        SassUnit0000.IntToDouble(tDatalog.ssMean[(int)ConstantSet.ucFLTR_T1], 10).ToString(UtilityFunc.OneDecimalFormat) + CsvSeparator +
                        SassUnit0000.IntToDouble(tDatalog.ssMean[(int)ConstantSet.ucFLOW_1], 100).ToString(UtilityFunc.TwoDecimalFormat) + CsvSeparator +
                        SassUnit0000.IntToDouble(tDatalog.ssMean[(int)ConstantSet.ucBRD_T], 10).ToString(UtilityFunc.OneDecimalFormat) + CsvSeparator
                    );
                    SB.AppendLine();
                    break;
                case (int)CanisterSet.ucSet12:
                    SB.Append(
                        tDatalog.TimeStamp.ToString(UtilityFunc.ISO_DateTimeFormat) + CsvSeparator +
                        SassUnit0000.IntToDouble(tDatalog.ssMean[(int)ConstantSet.ucAMB_T], 10).ToString(UtilityFunc.OneDecimalFormat) + CsvSeparator +
                        tDatalog.ssMean[(int)ConstantSet.ucAMB_P].ToString() + CsvSeparator +
                        SassUnit0000.IntToDouble(tDatalog.ssMean[(int)ConstantSet.ucFLTR_T1], 10).ToString(UtilityFunc.OneDecimalFormat) + CsvSeparator +
                        SassUnit0000.IntToDouble(tDatalog.ssMean[(int)ConstantSet.ucFLOW_1], 100).ToString(UtilityFunc.TwoDecimalFormat) + CsvSeparator +
                        SassUnit0000.IntToDouble(tDatalog.ssMean[(int)ConstantSet.ucFLOW_2], 100).ToString(UtilityFunc.TwoDecimalFormat) + CsvSeparator +
                        SassUnit0000.IntToDouble(tDatalog.ssMean[(int)ConstantSet.ucBRD_T], 10).ToString(UtilityFunc.OneDecimalFormat) + CsvSeparator
                    );
                    SB.AppendLine();
                    break;
                // Only this set writes ucFLOW_3, with scale 1e5 and four decimals like its flow
                // statistics.
                case (int)CanisterSet.ucSet123:
                    SB.Append(
                        tDatalog.TimeStamp.ToString(UtilityFunc.ISO_DateTimeFormat) + CsvSeparator +
                        SassUnit0000.IntToDouble(tDatalog.ssMean[(int)ConstantSet.ucAMB_T], 10).ToString(UtilityFunc.OneDecimalFormat) + CsvSeparator +
                        tDatalog.ssMean[(int)ConstantSet.ucAMB_P].ToString() + CsvSeparator +
                        SassUnit0000.IntToDouble(tDatalog.ssMean[(int)ConstantSet.ucFLTR_T1], 10).ToString(UtilityFunc.OneDecimalFormat) + CsvSeparator +
                        SassUnit0000.IntToDouble(tDatalog.ssMean[(int)ConstantSet.ucFLOW_1], 100).ToString(UtilityFunc.TwoDecimalFormat) + CsvSeparator +
                        SassUnit0000.IntToDouble(tDatalog.ssMean[(int)ConstantSet.ucFLOW_2], 100).ToString(UtilityFunc.TwoDecimalFormat) + CsvSeparator +
                        SassUnit0000.IntToDouble(tDatalog.ssMean[(int)ConstantSet.ucFLOW_3], 1e5).ToString(UtilityFunc.FourDecimalFormat) + CsvSeparator +
                        SassUnit0000.IntToDouble(tDatalog.ssMean[(int)ConstantSet.ucBRD_T], 10).ToString(UtilityFunc.OneDecimalFormat) + CsvSeparator
                    ); 
                    SB.AppendLine();
                    break;
            }
        }
    }
}

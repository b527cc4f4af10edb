/*
 * Turns one binary event file into a CSV text report. EvtToCsv reads a model record and an event
 * record from the start of the stream and writes the event summary sections through ExportEvent.
 * It then writes a datalog header and one CSV row per datalog record that follows. Nearly every
 * section is picked by the event's tSchedule.usCanisters value, compared against the CanisterSet
 * ordinals; each dispatcher turns that value into a channel index range and a label number for a
 * base-class Exec helper, and skips the section for any other value. All text builds up in one
 * StringBuilder, which is written to disk in a single call only after the last record is read.
 */
using System;
using System.Text;
using System.IO;
using ClassLibraryBase;


namespace JalmeRa {
    /// <summary>
    /// Extends SASS0010Parser and overrides only EvtToCsv. CsvSeparator, PostMessage,
    /// VersionToString and the Exec* helpers are used without qualification and are not declared
    /// here, so they come from the base class chain.
    /// </summary>
    public class SuperSASS0020BinToCsv:SASS0010Parser {
        /// <summary>
        /// Builds the whole CSV in memory, in this order: file name, event summary, datalog header,
        /// then datalog rows. The file is written only if the model and event records both read as
        /// non-null. Any exception is reported through AccessoryLibrary.ShowException, and in that
        /// case no CSV is written.
        /// </summary>
        public override void EvtToCsv(string FileNameEVT, string FileNameCSV) {
            // The base conversion runs before the CSV name is checked, so it still runs when
            // FileNameCSV is null or empty.
            base.EvtToCsv(FileNameEVT, FileNameCSV);
            // With no CSV target, this override stops here and does not open the input file.
            if(string.IsNullOrEmpty(FileNameCSV))return;

            // Declared outside the try block so that the finally block can close it even when
            // opening the stream or reading a record throws.
            BinaryReader BRIn=null;
            StringBuilder SB=new StringBuilder();

            try {
                // The BinaryReader owns this FileStream. Closing the reader in finally also
                // releases the file.
                BRIn=new BinaryReader(new FileStream(FileNameEVT, FileMode.Open, FileAccess.Read));

                // Order matters: the model record, then the event record, then datalog records are
                // read one after another from the same stream position. NoSwap reads each record
                // in the stream's own byte order, with no byte swapping.
                SASS0000DataStructure.ModelType tModel=SASS0000DataStructure.ModelType.Read(BRIn, DataSwapType.NoSwap);
                // This must come right after the model record. Reading it later would misalign
                // every following record.
                SASS0000DataStructure.EventType tEvent=SASS0000DataStructure.EventType.Read(BRIn, DataSwapType.NoSwap);

                // If either header record reads as null, the method builds nothing, writes no file
                // and posts no message.
                if(tModel!=null && tEvent!=null) {
                    // Path.GetFileName drops the directory, so only the bare input file name
                    // appears in the second column.
                    SB.AppendLine("File:"+ CsvSeparator+Path.GetFileName(FileNameEVT)+ CsvSeparator);
                    SB.AppendLine();

                    // The summary must come before the datalog header, because the header and rows
                    // are appended to the same StringBuilder after it.
                    ExportEvent(tModel, tEvent, SB);
                    // The header's columns must match the per-record layout that ExportDatalog
                    // produces for the same canister set.
                    ExportDatalogHeader(tEvent, SB);

                    // The first datalog record starts right after the event record, at the current
                    // reader position.
                    SASS0000DataStructure.DatalogType tDatalog=SASS0000DataStructure.DatalogType.Read(BRIn, DataSwapType.NoSwap);
                    while(tDatalog!=null) {
                        // A zero timestamp is treated as an end marker. Any records after it are
                        // never read, even if the stream has more data.
                        if(tDatalog.slTimeStamp==0)break;
                        ExportDatalog(tEvent, tDatalog, SB);
                        // Reading the next record inside the loop means a null result ends the
                        // loop cleanly on the next check.
                        tDatalog=SASS0000DataStructure.DatalogType.Read(BRIn, DataSwapType.NoSwap);
                    }

                    // The message is posted before the write, so it appears even if WriteToFile
                    // then throws.
                    PostMessage("Write To: "+FileNameCSV);
                    // The whole report goes out in one call. Because of this, a failure partway
                    // through reading leaves no partial CSV behind.
                    FileReadWriteUtility.WriteToFile(FileNameCSV, SB.ToString());
                }
            }
            catch(Exception ex) {
                // Every exception ends up here, including open failures, read failures and index
                // errors from a short tStat or slTimeStamp array. The method then returns normally
                // without rethrowing.
                AccessoryLibrary.ShowException(ex);
            }
            finally {
                // BRIn stays null if the FileStream constructor threw, so the guard avoids a
                // NullReferenceException in that case.
                if(BRIn!=null) {
                    BRIn.Close();
                    BRIn.Dispose();
                }
            }

        }

        /// <summary>
        /// Writes the event summary block. It uses tStat index 13 as ambient temperature and index
        /// 14 as barometric pressure, then calls the canister-set dispatchers for filter
        /// temperature, flow, warnings and power failures. Each section opens with a title row
        /// followed by a blank line before the next one.
        /// </summary>
        void ExportEvent(SASS0000DataStructure.ModelType tModel,  SASS0000DataStructure.EventType tEvent, StringBuilder SB) {
            // usVersion is turned into text by the inherited VersionToString, not printed as a raw
            // number.
            SB.AppendLine("Firmware:"+ CsvSeparator+VersionToString(tModel.usVersion)+ CsvSeparator);
            SB.AppendLine();

            SB.AppendLine("Event"+ CsvSeparator);
            // StartTime and StopTime below use CSV_DateTimeFormat, while the power failure rows
            // later use ISO_DateTimeFormat.
            SB.AppendLine("Status:"+CsvSeparator+tEvent.tSchedule.StatusString+ CsvSeparator); 
            SB.AppendLine("Start:"+ CsvSeparator + tEvent.tSchedule.StartTime.ToString(UtilityFunc.CSV_DateTimeFormat)+ CsvSeparator); 
            SB.AppendLine("Stop:"+ CsvSeparator + tEvent.tSchedule.StopTime.ToString(UtilityFunc.CSV_DateTimeFormat)+CsvSeparator);
            // This row has two separators before the value, so the elapsed time lands in the third
            // column rather than the second.
            SB.AppendLine("Elapse:"+CsvSeparator+CsvSeparator+tEvent.tSchedule.TsElapsed.ToTimeSpanString()+CsvSeparator);
            // The unit ID is printed with the default ToString of ssUnitID.
            SB.AppendLine("Unit ID:"+ CsvSeparator + tModel.ssUnitID.ToString()+CsvSeparator);

            SB.AppendLine();
            SB.AppendLine("Event Average Parameters"+ CsvSeparator);
            // Ambient temperature goes through the one-argument IntToDouble and one-decimal
            // formatting. Pressure on the next line is printed as the raw integer with no scaling.
            SB.AppendLine("Ambient Temperature:" + CsvSeparator + SassUnit0000.IntToDouble(tEvent.tStat[13].ssMean).ToString(UtilityFunc.OneDecimalFormat) + CsvSeparator + "C" + CsvSeparator);
            // Index 14 holds the same pressure channel that ExportDatalog reads from ssMean[14],
            // and it is unscaled there too.
            SB.AppendLine("Barometric Pressure:" + CsvSeparator + tEvent.tStat[14].ssMean.ToString() + CsvSeparator + "mmHg"+ CsvSeparator);
            // Writes nothing for a usCanisters value outside the CanisterSet range, so the "Event
            // Average Parameters" block can end after the pressure row.
            ExportFilterTemperatureStat(tEvent, SB);

            SB.AppendLine();
            SB.AppendLine("Event Flow Statistics"+ CsvSeparator);
            // The column heading row is written before the canister check, so it appears even when
            // no flow rows follow.
            ExportFlowStats(tEvent, SB);

            SB.AppendLine();
            SB.AppendLine("Event Maximum/Minimum Statistics"+ CsvSeparator);
            SB.AppendLine("Ambient Temperature:" + CsvSeparator);
            // Each extreme row holds the value, a unit column, then the time the extreme occurred,
            // in the fifth column.
            SB.AppendLine("Maximum:" + CsvSeparator + SassUnit0000.IntToDouble(tEvent.tStat[13].ssMax).ToString(UtilityFunc.OneDecimalFormat) + CsvSeparator
                + "C" + CsvSeparator + tEvent.tStat[13].TimeMax.ToString(UtilityFunc.CSV_DateTimeFormat) + CsvSeparator);
            SB.AppendLine("Minimum:" + CsvSeparator + SassUnit0000.IntToDouble(tEvent.tStat[13].ssMin).ToString(UtilityFunc.OneDecimalFormat) + CsvSeparator
                + "C" + CsvSeparator + tEvent.tStat[13].TimeMin.ToString(UtilityFunc.CSV_DateTimeFormat) + CsvSeparator);

            SB.AppendLine();
            SB.AppendLine("Barometric Pressure:" + CsvSeparator);
            // Pressure extremes stay raw integers, as in the average row above, and are not passed
            // through IntToDouble.
            SB.AppendLine("Maximum:" + CsvSeparator + tEvent.tStat[14].ssMax.ToString() + CsvSeparator + "mmHg" + CsvSeparator
                + tEvent.tStat[14].TimeMax.ToString(UtilityFunc.CSV_DateTimeFormat) + CsvSeparator);
            SB.AppendLine("Minimum:" + CsvSeparator + tEvent.tStat[14].ssMin.ToString() + CsvSeparator + "mmHg" + CsvSeparator
                + tEvent.tStat[14].TimeMin.ToString(UtilityFunc.CSV_DateTimeFormat) + CsvSeparator);

            SB.AppendLine();
            SB.AppendLine("Filter Temperature:" + CsvSeparator);
            // The "Filter Temperature:" title is always written, but the rows under it depend on
            // usCanisters being a known set.
            ExportFilterMinMaxTemperature(tEvent, SB);

            SB.AppendLine();
            SB.AppendLine("Warnings" + CsvSeparator);
            // Filter warnings use the same index pairs as the filter min/max section.
            ExportMaxFilterWarning(tEvent, SB);

            SB.AppendLine();
            // This section has no title row of its own, only the blank line before it.
            ExportMaxFilterDiff(tEvent, SB); 

            SB.AppendLine();
            // A zero slElapseWarning means no elapse warning, and the "No" branch below is taken.
            if(tEvent.tWarn.slElapseWarning != 0) {
                // Both counts are in seconds. For example, slElapsed 86400 becomes "1.00:00:00"
                // and slElapseWarning 82800 becomes "23:00:00".
                TimeSpan tSpan= TimeSpan.FromSeconds(tEvent.tSchedule.slElapsed);
                TimeSpan tSpanWarning= TimeSpan.FromSeconds(tEvent.tWarn.slElapseWarning);

                // Four cells follow: "Yes", the actual elapsed time, a comparison sign, then the
                // warning threshold.
                SB.Append("Elapse:" + CsvSeparator +"Yes" + CsvSeparator);
                SB.Append(tSpan.ToString()+CsvSeparator);
                // Only a strictly greater elapsed time gives " > ". Equal values fall to " < ".
                if(tEvent.tSchedule.slElapsed> tEvent.tWarn.slElapseWarning) {
                    SB.Append(" > " + CsvSeparator);
                }
                else {
                    SB.Append(" < " + CsvSeparator);
                }
                // TimeSpan.ToString uses the constant "[d.]hh:mm:ss" form here, not
                // CSV_DateTimeFormat.
                SB.Append(tSpanWarning.ToString()+CsvSeparator);
                SB.AppendLine();
            }
            else {
                // Only the flag is written here. No times appear when the warning is unset.
                SB.AppendLine("Elapse:" + CsvSeparator + "No" + CsvSeparator);
            }

            SB.AppendLine(); SB.AppendLine();
            // Three separators put the "L/Min" unit heading in the fourth column, above the flow
            // warning values.
            SB.AppendLine("Flow Warnings"+ CsvSeparator + CsvSeparator + CsvSeparator + "L/Min"+ CsvSeparator);
            ExportFlowWarning(tEvent, SB);

            // Power failure data is written unconditionally, whatever the canister set.
            ExportPowerFailure(tEvent, SB);
        }


        /// <summary>
        /// The ordinals run 0 through 11 in declaration order, so ucSet12 is 4 and ucSet5678 is 11.
        /// usCanisters is compared against these casts, so reordering or inserting members would
        /// change which section layout every dispatcher picks.
        /// </summary>
        protected enum CanisterSet { ucSet1=0, ucSet2, ucSet3, ucSet4, ucSet12, ucSet34, ucSet56, ucSet78, ucSet123, ucSet567, ucSet1234, ucSet5678 }


        /// <summary>
        /// Maps the set to a range of filter temperature indices (0 to 7) plus a label argument.
        /// The label argument is the first index plus one in every case, e.g. ucSet34 passes 2, 3,
        /// 3.
        /// </summary>
        void ExportFilterTemperatureStat(SASS0000DataStructure.EventType tEvent, StringBuilder SB) {
            switch(tEvent.tSchedule.usCanisters) {
                default: return;
                // A single set passes the same index as both first and last, so the range covers
                // one channel.
                case (Int32)CanisterSet.ucSet1: ExecExportFilterTemperatureStat(tEvent, SB, 0, 0, 1); break;
                case (Int32)CanisterSet.ucSet2: ExecExportFilterTemperatureStat(tEvent, SB, 1, 1, 2); break;
                case (Int32)CanisterSet.ucSet3: ExecExportFilterTemperatureStat(tEvent, SB, 2, 2, 3); break;
                case (Int32)CanisterSet.ucSet4: ExecExportFilterTemperatureStat(tEvent, SB, 3, 3, 4); break;
                // Paired and grouped sets pass an inclusive range. ucSet12 covers indices 0 and 1.
                case (Int32)CanisterSet.ucSet12: ExecExportFilterTemperatureStat(tEvent, SB, 0, 1, 1); break;
                case (Int32)CanisterSet.ucSet34: ExecExportFilterTemperatureStat(tEvent, SB, 2, 3, 3); break;
                // Sets 5 to 8 use filter indices 4 to 7 directly, unlike the flow sections, which
                // reuse lower slots.
                case (Int32)CanisterSet.ucSet56: ExecExportFilterTemperatureStat(tEvent, SB, 4, 5, 5); break;
                case (Int32)CanisterSet.ucSet78: ExecExportFilterTemperatureStat(tEvent, SB, 6, 7, 7); break;
                case (Int32)CanisterSet.ucSet123: ExecExportFilterTemperatureStat(tEvent, SB, 0, 2, 1); break;
                case (Int32)CanisterSet.ucSet567: ExecExportFilterTemperatureStat(tEvent, SB, 4, 6, 5); break;
                case (Int32)CanisterSet.ucSet1234: ExecExportFilterTemperatureStat(tEvent, SB, 0, 3, 1); break;
                case (Int32)CanisterSet.ucSet5678: ExecExportFilterTemperatureStat(tEvent, SB, 4, 7, 5); break;
            }
        }

        /// <summary>
        /// Flow channels live at indices 8 to 11. Sets drawn from 5 to 8 reuse those same four
        /// slots and differ from the lower sets only in the label argument.
        /// </summary>
        void ExportFlowStats(SASS0000DataStructure.EventType tEvent, StringBuilder SB) {
            // The leading separator leaves the first column blank, so the four headings sit above
            // the value columns that the per-canister rows fill.
            SB.Append(CsvSeparator); SB.Append("Volume(m3)" + CsvSeparator); SB.Append("CV(%)" + CsvSeparator); SB.Append("Flow(L/min)" + CsvSeparator); SB.Append("Std Dev(L/min)" + CsvSeparator);
            SB.AppendLine();
            switch(tEvent.tSchedule.usCanisters) {
                // Returning here leaves the heading row in place with no data rows under it.
                default: return;
                // The label argument here matches the one in ExportFilterTemperatureStat for the
                // same set, but the index range is offset into 8 to 11.
                case (Int32)CanisterSet.ucSet1: ExecExportFlowStats(tEvent, SB, 8, 8, 1); break; 
                case (Int32)CanisterSet.ucSet2: ExecExportFlowStats(tEvent, SB, 9, 9, 2); break; 
                case (Int32)CanisterSet.ucSet3: ExecExportFlowStats(tEvent, SB, 10, 10, 3); break; 
                case (Int32)CanisterSet.ucSet4: ExecExportFlowStats(tEvent, SB, 11, 11, 4); break;
                case (Int32)CanisterSet.ucSet12: ExecExportFlowStats(tEvent, SB, 8, 9, 1); break; 
                case (Int32)CanisterSet.ucSet34: ExecExportFlowStats(tEvent, SB, 10, 11, 3); break; 
                // ucSet56 reads the same indices 8 and 9 as ucSet12. Only the label 5 tells them
                // apart.
                case (Int32)CanisterSet.ucSet56: ExecExportFlowStats(tEvent, SB, 8, 9, 5); break; 
                case (Int32)CanisterSet.ucSet78: ExecExportFlowStats(tEvent, SB, 10, 11, 7); break; 
                case (Int32)CanisterSet.ucSet123: ExecExportFlowStats(tEvent, SB, 8, 10, 1); break;
                // A three-canister upper set spans 8 to 10, the same as ucSet123, with the label
                // starting at 5.
                case (Int32)CanisterSet.ucSet567: ExecExportFlowStats(tEvent, SB, 8, 10, 5); break; 
                case (Int32)CanisterSet.ucSet1234: ExecExportFlowStats(tEvent, SB, 8, 11, 1); break;
                case (Int32)CanisterSet.ucSet5678: ExecExportFlowStats(tEvent, SB, 8, 11, 5); break; 
            }
        }

        /// <summary>
        /// Passes the same inclusive filter index ranges (0 to 7) as ExportFilterTemperatureStat,
        /// but no label argument.
        /// </summary>
        void ExportFilterMinMaxTemperature(SASS0000DataStructure.EventType tEvent, StringBuilder SB) {
            switch(tEvent.tSchedule.usCanisters) {
                default: return;
                // The first and last index are equal for single-canister sets.
                case (Int32)CanisterSet.ucSet1: ExecExportFilterMinMaxTempterature(tEvent, SB,0, 0); break; 
                case (Int32)CanisterSet.ucSet2: ExecExportFilterMinMaxTempterature(tEvent, SB,1, 1); break; 
                case (Int32)CanisterSet.ucSet3: ExecExportFilterMinMaxTempterature(tEvent, SB,2, 2); break; 
                case (Int32)CanisterSet.ucSet4: ExecExportFilterMinMaxTempterature(tEvent, SB, 3, 3); break; 
                case (Int32)CanisterSet.ucSet12: ExecExportFilterMinMaxTempterature(tEvent, SB, 0, 1); break; 
                case (Int32)CanisterSet.ucSet34: ExecExportFilterMinMaxTempterature(tEvent, SB, 2, 3); break; 
                case (Int32)CanisterSet.ucSet56: ExecExportFilterMinMaxTempterature(tEvent, SB, 4, 5); break; 
                case (Int32)CanisterSet.ucSet78: ExecExportFilterMinMaxTempterature(tEvent, SB, 6, 7); break; 
                case (Int32)CanisterSet.ucSet123: ExecExportFilterMinMaxTempterature(tEvent, SB, 0, 2); break; 
                case (Int32)CanisterSet.ucSet567: ExecExportFilterMinMaxTempterature(tEvent, SB, 4, 6); break; 
                case (Int32)CanisterSet.ucSet1234: ExecExportFilterMinMaxTempterature(tEvent, SB, 0, 3); break; 
                case (Int32)CanisterSet.ucSet5678: ExecExportFilterMinMaxTempterature(tEvent, SB, 4, 7); break; 
            }
        }

        /// <summary>
        /// Index ranges are identical to ExportFilterMinMaxTemperature, case for case, so the
        /// warning rows line up with the temperature channels listed above them.
        /// </summary>
        void ExportMaxFilterWarning(SASS0000DataStructure.EventType tEvent, StringBuilder SB) {
            switch(tEvent.tSchedule.usCanisters) {
                default: return;
                case (Int32)CanisterSet.ucSet1: ExecExportMaxFilterWarning(tEvent, SB, 0, 0); break; 
                case (Int32)CanisterSet.ucSet2: ExecExportMaxFilterWarning(tEvent, SB, 1, 1); break; 
                case (Int32)CanisterSet.ucSet3: ExecExportMaxFilterWarning(tEvent, SB, 2, 2); break; 
                case (Int32)CanisterSet.ucSet4: ExecExportMaxFilterWarning(tEvent, SB, 3, 3); break; 
                case (Int32)CanisterSet.ucSet12: ExecExportMaxFilterWarning(tEvent, SB, 0, 1); break; 
                case (Int32)CanisterSet.ucSet34: ExecExportMaxFilterWarning(tEvent, SB, 2, 3); break; 
                case (Int32)CanisterSet.ucSet56: ExecExportMaxFilterWarning(tEvent, SB, 4, 5); break; 
                case (Int32)CanisterSet.ucSet78: ExecExportMaxFilterWarning(tEvent, SB, 6, 7); break; 
                case (Int32)CanisterSet.ucSet123: ExecExportMaxFilterWarning(tEvent, SB, 0, 2); break; 
                case (Int32)CanisterSet.ucSet567: ExecExportMaxFilterWarning(tEvent, SB, 4, 6); break; 
                case (Int32)CanisterSet.ucSet1234: ExecExportMaxFilterWarning(tEvent, SB, 0, 3); break; 
                case (Int32)CanisterSet.ucSet5678: ExecExportMaxFilterWarning(tEvent, SB, 4, 7); break; 
            }
        }

        /// <summary>
        /// Again uses the filter index ranges 0 to 7, here for the maximum-difference rows. Nothing
        /// is written for an unknown set.
        /// </summary>
        void ExportMaxFilterDiff(SASS0000DataStructure.EventType tEvent, StringBuilder SB) {
            switch(tEvent.tSchedule.usCanisters) {
                default: return;
                case (Int32)CanisterSet.ucSet1: ExecExportMaxFilterDifference(tEvent, SB, 0, 0); break; 
                case (Int32)CanisterSet.ucSet2: ExecExportMaxFilterDifference(tEvent, SB, 1, 1); break; 
                case (Int32)CanisterSet.ucSet3: ExecExportMaxFilterDifference(tEvent, SB, 2, 2); break; 
                case (Int32)CanisterSet.ucSet4: ExecExportMaxFilterDifference(tEvent, SB, 3, 3); break; 
                case (Int32)CanisterSet.ucSet12: ExecExportMaxFilterDifference(tEvent, SB, 0, 1); break; 
                case (Int32)CanisterSet.ucSet34: ExecExportMaxFilterDifference(tEvent, SB, 2, 3); break; 
                case (Int32)CanisterSet.ucSet56: ExecExportMaxFilterDifference(tEvent, SB, 4, 5); break; 
                case (Int32)CanisterSet.ucSet78: ExecExportMaxFilterDifference(tEvent, SB, 6, 7); break; 
                case (Int32)CanisterSet.ucSet123: ExecExportMaxFilterDifference(tEvent, SB, 0, 2); break; 
                case (Int32)CanisterSet.ucSet567: ExecExportMaxFilterDifference(tEvent, SB, 4, 6); break; 
                case (Int32)CanisterSet.ucSet1234: ExecExportMaxFilterDifference(tEvent, SB, 0, 3); break; 
                case (Int32)CanisterSet.ucSet5678: ExecExportMaxFilterDifference(tEvent, SB, 4, 7); break; 
            }
        }

        /// <summary>
        /// Flow warning indices stay within 0 to 3 for every set. The upper sets reuse those slots
        /// and pass a higher label argument, following the same scheme as ExportFlowStats, shifted
        /// down by 8.
        /// </summary>
        void ExportFlowWarning(SASS0000DataStructure.EventType tEvent, StringBuilder SB) {
            switch(tEvent.tSchedule.usCanisters) {
                default: return;
                case (Int32)CanisterSet.ucSet1: ExecExportFlowWarning(tEvent, SB,0, 0, 1); break; 
                case (Int32)CanisterSet.ucSet2: ExecExportFlowWarning(tEvent, SB,1, 1, 2); break; 
                case (Int32)CanisterSet.ucSet3: ExecExportFlowWarning(tEvent, SB,2, 2, 3); break; 
                case (Int32)CanisterSet.ucSet4: ExecExportFlowWarning(tEvent, SB,3, 3, 4); break; 
                case (Int32)CanisterSet.ucSet12: ExecExportFlowWarning(tEvent, SB,0, 1, 1); break; 
                case (Int32)CanisterSet.ucSet34: ExecExportFlowWarning(tEvent, SB,2, 3, 3); break; 
                // ucSet56 uses warning slots 0 and 1, the same as ucSet12, with label 5.
                case (Int32)CanisterSet.ucSet56: ExecExportFlowWarning(tEvent, SB, 0, 1, 5); break; 
                case (Int32)CanisterSet.ucSet78: ExecExportFlowWarning(tEvent, SB, 2, 3, 7); break; 
                case (Int32)CanisterSet.ucSet123: ExecExportFlowWarning(tEvent, SB, 0, 2, 1); break; 
                case (Int32)CanisterSet.ucSet567: ExecExportFlowWarning(tEvent, SB, 0, 2, 5); break; 
                case (Int32)CanisterSet.ucSet1234:ExecExportFlowWarning(tEvent, SB, 0, 3, 1); break; 
                case (Int32)CanisterSet.ucSet5678:ExecExportFlowWarning(tEvent, SB, 0, 3, 5); break; 
            }
        }

        /// <summary>
        /// Lists up to ten recorded power failure times. Zero entries are skipped, so the numbering
        /// keeps the slot position and can have gaps: if only slots 0 and 3 are set, rows "1" and
        /// "4" are written.
        /// </summary>
        void ExportPowerFailure(SASS0000DataStructure.EventType tEvent, StringBuilder SB) {
            SB.AppendLine();
            SB.AppendLine("Power Failure"+ CsvSeparator);
            SB.AppendLine("Event" + CsvSeparator + "Date/Time" + CsvSeparator);

            // The loop bound is fixed at 10, so slTimeStamp must have at least ten elements.
            for(int unIn=0; unIn<10; unIn++) {
                // A zero timestamp marks an unused slot, the same end rule EvtToCsv applies to
                // datalog records.
                if(tEvent.tWarn.slTimeStamp[unIn] !=0) {
                    DateTime tDT= UtilityFunc.GetDateTime(tEvent.tWarn.slTimeStamp[unIn]);
                    // Uses ISO_DateTimeFormat rather than the CSV_DateTimeFormat used for the
                    // event start and stop rows.
                    SB.AppendLine((unIn+1).ToString() +CsvSeparator+ tDT.ToString(UtilityFunc.ISO_DateTimeFormat)+CsvSeparator);
                }
            }
        }

        /// <summary>
        /// Passes four 1-based numbers to the header helper. In every case the first pair equals
        /// the second pair, and both span the same canister numbers as the set, e.g. 5, 7, 5, 7 for
        /// ucSet567.
        /// </summary>
        void ExportDatalogHeader(SASS0000DataStructure.EventType tEvent, StringBuilder SB) {
            switch(tEvent.tSchedule.usCanisters) {
                default: return;
                // An unknown set writes no header here, and ExportDatalog then writes no rows
                // either.
                case (Int32)CanisterSet.ucSet1: ExecExportDatalogHeader(SB, 1, 1, 1, 1); break;
                case (Int32)CanisterSet.ucSet2: ExecExportDatalogHeader(SB, 2, 2, 2, 2); break;
                case (Int32)CanisterSet.ucSet3: ExecExportDatalogHeader(SB, 3, 3, 3, 3); break;
                case (Int32)CanisterSet.ucSet4: ExecExportDatalogHeader(SB, 4, 4, 4, 4); break;
                case (Int32)CanisterSet.ucSet12: ExecExportDatalogHeader(SB, 1, 2, 1, 2); break;
                case (Int32)CanisterSet.ucSet34: ExecExportDatalogHeader(SB, 3, 4, 3, 4); break;
                case (Int32)CanisterSet.ucSet56: ExecExportDatalogHeader(SB, 5, 6, 5, 6); break;
                case (Int32)CanisterSet.ucSet78: ExecExportDatalogHeader(SB, 7, 8, 7, 8); break;
                case (Int32)CanisterSet.ucSet123: ExecExportDatalogHeader(SB, 1, 3, 1, 3); break;
                case (Int32)CanisterSet.ucSet567: ExecExportDatalogHeader(SB, 5, 7, 5, 7); break;
                case (Int32)CanisterSet.ucSet1234: ExecExportDatalogHeader(SB, 1, 4, 1, 4); break;
                case (Int32)CanisterSet.ucSet5678: ExecExportDatalogHeader(SB, 5, 8, 5, 8); break;
            }
        }

        /// <summary>
        /// Writes one CSV row for one datalog record. The columns are: timestamp, ambient
        /// (ssMean[13]), raw pressure (ssMean[14]), the set's filter temperatures, the set's flows,
        /// and finally ssMean[15]. The set of columns must stay in step with the header from
        /// ExportDatalogHeader.
        /// </summary>
        void ExportDatalog(SASS0000DataStructure.EventType tEvent, SASS0000DataStructure.DatalogType tDatalog, StringBuilder SB) {
            switch(tEvent.tSchedule.usCanisters) {
                // An unknown canister set writes nothing for this record, not even an empty line.
                default: return;
                case (Int32)CanisterSet.ucSet1:
                    // Temperatures and ssMean[15] use the one-argument IntToDouble with one
                    // decimal. The flow column uses the overload with 100 and two decimals.
                    SB.Append(tDatalog.TimeStamp.ToString(UtilityFunc.CSV_DateTimeFormat) + CsvSeparator
                        + SassUnit0000.IntToDouble(tDatalog.ssMean[13]).ToString(UtilityFunc.OneDecimalFormat) + CsvSeparator
                        + tDatalog.ssMean[14].ToString() + CsvSeparator
                        + SassUnit0000.IntToDouble(tDatalog.ssMean[0]).ToString(UtilityFunc.OneDecimalFormat) + CsvSeparator
                        + SassUnit0000.IntToDouble(tDatalog.ssMean[8], 100).ToString(UtilityFunc.TwoDecimalFormat) + CsvSeparator
                        + SassUnit0000.IntToDouble(tDatalog.ssMean[15]).ToString(UtilityFunc.OneDecimalFormat) + CsvSeparator
                        );
                    // Ends the row. The trailing separator added by the last column stays before
                    // the line break.
                    SB.AppendLine();
                    break;
                case (Int32)CanisterSet.ucSet2:
                    SB.Append(
                        tDatalog.TimeStamp.ToString(UtilityFunc.CSV_DateTimeFormat) + CsvSeparator
                        + SassUnit0000.IntToDouble(tDatalog.ssMean[13]).ToString(UtilityFunc.OneDecimalFormat) + CsvSeparator
                        + tDatalog.ssMean[14].ToString() + CsvSeparator
                        + SassUnit0000.IntToDouble(tDatalog.ssMean[1]).ToString(UtilityFunc.OneDecimalFormat) + CsvSeparator
                        + SassUnit0000.IntToDouble(tDatalog.ssMean[9], 100).ToString(UtilityFunc.TwoDecimalFormat) + CsvSeparator
                        + SassUnit0000.IntToDouble(tDatalog.ssMean[15]).ToString(UtilityFunc.OneDecimalFormat) + CsvSeparator
                        );
                    SB.AppendLine();
                    break;
                case (Int32)CanisterSet.ucSet3:
                     SB.Append(
                        tDatalog.TimeStamp.ToString(UtilityFunc.CSV_DateTimeFormat) + CsvSeparator
                        + SassUnit0000.IntToDouble(tDatalog.ssMean[13]).ToString(UtilityFunc.OneDecimalFormat) + CsvSeparator
                        + tDatalog.ssMean[14].ToString() + CsvSeparator
                        + SassUnit0000.IntToDouble(tDatalog.ssMean[2]).ToString(UtilityFunc.OneDecimalFormat) + CsvSeparator
                        + SassUnit0000.IntToDouble(tDatalog.ssMean[10], 100).ToString(UtilityFunc.TwoDecimalFormat) + CsvSeparator
                        + SassUnit0000.IntToDouble(tDatalog.ssMean[15]).ToString(UtilityFunc.OneDecimalFormat) + CsvSeparator
                        );
                    SB.AppendLine();
                    break;
                case (Int32)CanisterSet.ucSet4:
                     SB.Append(
                        tDatalog.TimeStamp.ToString(UtilityFunc.CSV_DateTimeFormat) + CsvSeparator
                        + SassUnit0000.IntToDouble(tDatalog.ssMean[13]).ToString(UtilityFunc.OneDecimalFormat) + CsvSeparator
                        + tDatalog.ssMean[14].ToString() + CsvSeparator
                        + SassUnit0000.IntToDouble(tDatalog.ssMean[3]).ToString(UtilityFunc.OneDecimalFormat) + CsvSeparator
                        + SassUnit0000.IntToDouble(tDatalog.ssMean[11], 100).ToString(UtilityFunc.TwoDecimalFormat) + CsvSeparator
                        + SassUnit0000.IntToDouble(tDatalog.ssMean[15]).ToString(UtilityFunc.OneDecimalFormat) + CsvSeparator
                        );
                    SB.AppendLine();
                    break;
                // Two-canister rows list both temperatures first, then both flows, rather than
                // interleaving them per canister.
                case (Int32)CanisterSet.ucSet12:
                     SB.Append(
                        tDatalog.TimeStamp.ToString(UtilityFunc.CSV_DateTimeFormat) + CsvSeparator
                      + SassUnit0000.IntToDouble(tDatalog.ssMean[13]).ToString(UtilityFunc.OneDecimalFormat) + CsvSeparator
                        + tDatalog.ssMean[14].ToString() + CsvSeparator
                        + SassUnit0000.IntToDouble(tDatalog.ssMean[0]).ToString(UtilityFunc.OneDecimalFormat) + CsvSeparator
                        + SassUnit0000.IntToDouble(tDatalog.ssMean[1]).ToString(UtilityFunc.OneDecimalFormat) + CsvSeparator
                        + SassUnit0000.IntToDouble(tDatalog.ssMean[8], 100).ToString(UtilityFunc.TwoDecimalFormat) + CsvSeparator
                        + SassUnit0000.IntToDouble(tDatalog.ssMean[9], 100).ToString(UtilityFunc.TwoDecimalFormat) + CsvSeparator
                      + SassUnit0000.IntToDouble(tDatalog.ssMean[15]).ToString(UtilityFunc.OneDecimalFormat) + CsvSeparator
                        );
                    SB.AppendLine();
                    break;
                case (Int32)CanisterSet.ucSet34:
                     SB.Append(
                         tDatalog.TimeStamp.ToString(UtilityFunc.CSV_DateTimeFormat) + CsvSeparator
                        + SassUnit0000.IntToDouble(tDatalog.ssMean[13]).ToString(UtilityFunc.OneDecimalFormat) + CsvSeparator
                        + tDatalog.ssMean[14].ToString() + CsvSeparator
                        + SassUnit0000.IntToDouble(tDatalog.ssMean[2]).ToString(UtilityFunc.OneDecimalFormat) + CsvSeparator
                        + SassUnit0000.IntToDouble(tDatalog.ssMean[3]).ToString(UtilityFunc.OneDecimalFormat) + CsvSeparator
                        + SassUnit0000.IntToDouble(tDatalog.ssMean[10], 100).ToString(UtilityFunc.TwoDecimalFormat) + CsvSeparator
                        + SassUnit0000.IntToDouble(tDatalog.ssMean[11], 100).ToString(UtilityFunc.TwoDecimalFormat) + CsvSeparator
                      + SassUnit0000.IntToDouble(tDatalog.ssMean[15]).ToString(UtilityFunc.OneDecimalFormat) + CsvSeparator
                        );
                    SB.AppendLine();
                    break;
                // Temperatures come from ssMean[4] and [5], but the flows reuse ssMean[8] and [9],
                // the same slots as ucSet12.
                case (Int32)CanisterSet.ucSet56:
                     SB.Append(
                         tDatalog.TimeStamp.ToString(UtilityFunc.CSV_DateTimeFormat) + CsvSeparator
                        + SassUnit0000.IntToDouble(tDatalog.ssMean[13]).ToString(UtilityFunc.OneDecimalFormat) + CsvSeparator
                        + tDatalog.ssMean[14].ToString() + CsvSeparator
                        + SassUnit0000.IntToDouble(tDatalog.ssMean[4]).ToString(UtilityFunc.OneDecimalFormat) + CsvSeparator
                        + SassUnit0000.IntToDouble(tDatalog.ssMean[5]).ToString(UtilityFunc.OneDecimalFormat) + CsvSeparator
                        + SassUnit0000.IntToDouble(tDatalog.ssMean[8], 100).ToString(UtilityFunc.TwoDecimalFormat) + CsvSeparator
                        + SassUnit0000.IntToDouble(tDatalog.ssMean[9], 100).ToString(UtilityFunc.TwoDecimalFormat) + CsvSeparator
                      + SassUnit0000.IntToDouble(tDatalog.ssMean[15]).ToString(UtilityFunc.OneDecimalFormat) + CsvSeparator
                        );
                    SB.AppendLine();
                    break;
                case (Int32)CanisterSet.ucSet78:
                     SB.Append(
                         tDatalog.TimeStamp.ToString(UtilityFunc.CSV_DateTimeFormat) + CsvSeparator
                        + SassUnit0000.IntToDouble(tDatalog.ssMean[13]).ToString(UtilityFunc.OneDecimalFormat) + CsvSeparator
                        + tDatalog.ssMean[14].ToString() + CsvSeparator
                        + SassUnit0000.IntToDouble(tDatalog.ssMean[6]).ToString(UtilityFunc.OneDecimalFormat) + CsvSeparator
                        + SassUnit0000.IntToDouble(tDatalog.ssMean[7]).ToString(UtilityFunc.OneDecimalFormat) + CsvSeparator
                        + SassUnit0000.IntToDouble(tDatalog.ssMean[10], 100).ToString(UtilityFunc.TwoDecimalFormat) + CsvSeparator
                        + SassUnit0000.IntToDouble(tDatalog.ssMean[11], 100).ToString(UtilityFunc.TwoDecimalFormat) + CsvSeparator
                      + SassUnit0000.IntToDouble(tDatalog.ssMean[15]).ToString(UtilityFunc.OneDecimalFormat) + CsvSeparator
                        );
                    SB.AppendLine();
                    break;
                // Three-canister rows have three temperatures and three flows, so nine cells in
                // all, counting timestamp, ambient, pressure and ssMean[15].
                case (Int32)CanisterSet.ucSet123: 
                     SB.Append(
                         tDatalog.TimeStamp.ToString(UtilityFunc.CSV_DateTimeFormat) + CsvSeparator
                        + SassUnit0000.IntToDouble(tDatalog.ssMean[13]).ToString(UtilityFunc.OneDecimalFormat) + CsvSeparator
                        + tDatalog.ssMean[14].ToString() + CsvSeparator
                        + SassUnit0000.IntToDouble(tDatalog.ssMean[0]).ToString(UtilityFunc.OneDecimalFormat) + CsvSeparator
                        + SassUnit0000.IntToDouble(tDatalog.ssMean[1]).ToString(UtilityFunc.OneDecimalFormat) + CsvSeparator
                        + SassUnit0000.IntToDouble(tDatalog.ssMean[2]).ToString(UtilityFunc.OneDecimalFormat) + CsvSeparator
                        + SassUnit0000.IntToDouble(tDatalog.ssMean[8], 100).ToString(UtilityFunc.TwoDecimalFormat) + CsvSeparator
                        + SassUnit0000.IntToDouble(tDatalog.ssMean[9], 100).ToString(UtilityFunc.TwoDecimalFormat) + CsvSeparator
                        + SassUnit0000.IntToDouble(tDatalog.ssMean[10], 100).ToString(UtilityFunc.TwoDecimalFormat) + CsvSeparator
                      + SassUnit0000.IntToDouble(tDatalog.ssMean[15]).ToString(UtilityFunc.OneDecimalFormat) + CsvSeparator
                        );
                    SB.AppendLine();
                    break;
                case (Int32)CanisterSet.ucSet567:
                     SB.Append(
                         tDatalog.TimeStamp.ToString(UtilityFunc.CSV_DateTimeFormat) + CsvSeparator
                        + SassUnit0000.IntToDouble(tDatalog.ssMean[13]).ToString(UtilityFunc.OneDecimalFormat) + CsvSeparator
                        + tDatalog.ssMean[14].ToString() + CsvSeparator
                        + SassUnit0000.IntToDouble(tDatalog.ssMean[4]).ToString(UtilityFunc.OneDecimalFormat) + CsvSeparator
                        + SassUnit0000.IntToDouble(tDatalog.ssMean[5]).ToString(UtilityFunc.OneDecimalFormat) + CsvSeparator
                        + SassUnit0000.IntToDouble(tDatalog.ssMean[6]).ToString(UtilityFunc.OneDecimalFormat) + CsvSeparator
                        + SassUnit0000.IntToDouble(tDatalog.ssMean[8], 100).ToString(UtilityFunc.TwoDecimalFormat) + CsvSeparator
                        + SassUnit0000.IntToDouble(tDatalog.ssMean[9], 100).ToString(UtilityFunc.TwoDecimalFormat) + CsvSeparator
                        + SassUnit0000.IntToDouble(tDatalog.ssMean[10], 100).ToString(UtilityFunc.TwoDecimalFormat) + CsvSeparator
                      + SassUnit0000.IntToDouble(tDatalog.ssMean[15]).ToString(UtilityFunc.OneDecimalFormat) + CsvSeparator
                        );
                    SB.AppendLine();
                    break;
                case (Int32)CanisterSet.ucSet1234:
                     SB.Append(
                         tDatalog.TimeStamp.ToString(UtilityFunc.CSV_DateTimeFormat) + CsvSeparator
                        + SassUnit0000.IntToDouble(tDatalog.ssMean[13]).ToString(UtilityFunc.OneDecimalFormat) + CsvSeparator
                        + tDatalog.ssMean[14].ToString() + CsvSeparator
                        + SassUnit0000.IntToDouble(tDatalog.ssMean[0]).ToString(UtilityFunc.OneDecimalFormat) + CsvSeparator
                        + SassUnit0000.IntToDouble(tDatalog.ssMean[1]).ToString(UtilityFunc.OneDecimalFormat) + CsvSeparator
                        + SassUnit0000.IntToDouble(tDatalog.ssMean[2]).ToString(UtilityFunc.OneDecimalFormat) + CsvSeparator
                        + SassUnit0000.IntToDouble(tDatalog.ssMean[3]).ToString(UtilityFunc.OneDecimalFormat) + CsvSeparator
                        + SassUnit0000.IntToDouble(tDatalog.ssMean[8], 100).ToString(UtilityFunc.TwoDecimalFormat) + CsvSeparator
                        + SassUnit0000.IntToDouble(tDatalog.ssMean[9], 100).ToString(UtilityFunc.TwoDecimalFormat) + CsvSeparator
                        + SassUnit0000.IntToDouble(tDatalog.ssMean[10], 100).ToString(UtilityFunc.TwoDecimalFormat) + CsvSeparator
                        + SassUnit0000.IntToDouble(tDatalog.ssMean[11], 100).ToString(UtilityFunc.TwoDecimalFormat) + CsvSeparator
                      + SassUnit0000.IntToDouble(tDatalog.ssMean[15]).ToString(UtilityFunc.OneDecimalFormat) + CsvSeparator
                        );
                    SB.AppendLine();
                    break;
                // Temperatures span ssMean[4] to [7], while the flows again come from ssMean[8] to
                // [11], the same as ucSet1234.
                case (Int32)CanisterSet.ucSet5678:
                     SB.Append(
                         tDatalog.TimeStamp.ToString(UtilityFunc.CSV_DateTimeFormat) + CsvSeparator
                        + SassUnit0000.IntToDouble(tDatalog.ssMean[13]).ToString(UtilityFunc.OneDecimalFormat) + CsvSeparator
                        + tDatalog.ssMean[14].ToString() + CsvSeparator
                        + SassUnit0000.IntToDouble(tDatalog.ssMean[4]).ToString(UtilityFunc.OneDecimalFormat) + CsvSeparator
                        + SassUnit0000.IntToDouble(tDatalog.ssMean[5]).ToString(UtilityFunc.OneDecimalFormat) + CsvSeparator
                        + SassUnit0000.IntToDouble(tDatalog.ssMean[6]).ToString(UtilityFunc.OneDecimalFormat) + CsvSeparator
                        + SassUnit0000.IntToDouble(tDatalog.ssMean[7]).ToString(UtilityFunc.OneDecimalFormat) + CsvSeparator
                        + SassUnit0000.IntToDouble(tDatalog.ssMean[8], 100).ToString(UtilityFunc.TwoDecimalFormat) + CsvSeparator
                        + SassUnit0000.IntToDouble(tDatalog.ssMean[9], 100).ToString(UtilityFunc.TwoDecimalFormat) + CsvSeparator
                        + SassUnit0000.IntToDouble(tDatalog.ssMean[10], 100).ToString(UtilityFunc.TwoDecimalFormat) + CsvSeparator
                        + SassUnit0000.IntToDouble(tDatalog.ssMean[11], 100).ToString(UtilityFunc.TwoDecimalFormat) + CsvSeparator
                      + SassUnit0000.IntToDouble(tDatalog.ssMean[15]).ToString(UtilityFunc.OneDecimalFormat) + CsvSeparator
                        );
                    // The widest layout: twelve cells per row, four temperatures and four flows
                    // between the three fixed leading cells and ssMean[15].
                    SB.AppendLine();
                    break;
            }
        }
    }
}

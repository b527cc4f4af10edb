/*
 * Converts a binary event file into CSV text: a model record, then an event record, then a run of
 * datalog records, all read in order from one BinaryReader. EvtToCsv builds everything in one
 * StringBuilder, which every helper appends to. ExportEvent writes the summary sections,
 * ExportDatalogHeader writes the column titles, and ExportDatalog writes one row per record. The
 * event's usCanisters value chooses the column layout and the index arguments passed to the Exec*
 * writers, so the header and row layouts must agree for each canister set. The file on disk is
 * written only once the whole text is built.
 */
namespace JalmeRa
{
    using ClassLibraryBase;
    using System;
    using System.Data;
    using System.IO;
    using System.Text;
    using System.Windows.Forms;

    /// <summary>
    /// Abstract base for the older binary-to-CSV export; EvtToCsv is its only public entry point,
    /// and every other member here is a private step it drives.
    /// </summary>
    public abstract class LegacySASS0020BinToCsv
        : SASS0010Parser
    {
        /// <summary>
        /// Values cast straight from tSchedule.usCanisters, so only 0 to 4 match a case; the suffix
        /// digits grow by one per step. Any other value takes the empty default branch in every
        /// switch. That leaves out the flow statistics, flow warnings, datalog header and every
        /// datalog row, while the rest of the summary is still written.
        /// </summary>
        protected enum CanisterSet
        {
            ucSet1 = 0, ucSet12 = 1, ucSet123 = 2, ucSet1234 = 3, ucSet12345 = 4
        } ;


        #region Event export process
        /// <summary>
        /// The base call runs first, even when no CSV path is given; an empty or null CSV name then
        /// ends the export before the binary file is opened.
        /// </summary>
        public override void EvtToCsv(string FileNameEVT, string FileNameCSV)
        {
            base.EvtToCsv(FileNameEVT, FileNameCSV);
            if (string.IsNullOrEmpty(FileNameCSV) == true)
            {
                return;
            }

            // Starts as null so the finally block closes the reader only if the file was actually
            // opened.
            BinaryReader binaryReader = null;
            StringBuilder SB = new StringBuilder();

            try
            {
                // FileMode.Open throws if the file does not exist; the catch below reports it and
                // no CSV is written.
                binaryReader = new BinaryReader(new FileStream(FileNameEVT, FileMode.Open, FileAccess.Read));

                // The reads must stay in this order because each one continues from where the
                // previous one left the stream: model, event, then datalogs. NoSwap reads values
                // in the byte order they are stored.
                SASS0000DataStructure.ModelType tModel = SASS0000DataStructure.ModelType.Read(binaryReader,
                                                                                        DataSwapType.NoSwap);
                SASS0000DataStructure.EventType tEvent = SASS0000DataStructure.EventType.Read(binaryReader,
                                                                                        DataSwapType.NoSwap);
                // If either header record fails to read, the method writes nothing and posts no
                // message.
                if (tModel != null && tEvent != null)
                {
                    // The first CSV line names the source file without its directory, for example
                    // "File:", then the separator, then "run1.evt".
                    SB.AppendLine("File:" + CsvSeparator + Path.GetFileName(FileNameEVT) + CsvSeparator);
                    SB.AppendLine();
                    ExportEvent(tModel, tEvent, SB);
                    // The header is written before any row so the column titles line up with the
                    // per-set row layout in ExportDatalog.
                    ExportDatalogHeader(tEvent, SB);
                    SASS0000DataStructure.DatalogType tDatalog = SASS0000DataStructure.DatalogType.Read(binaryReader,
                                                                                                    DataSwapType.NoSwap);
                    while (tDatalog != null)
                    {
                        // A record with a zero timestamp ends the log: it is not exported, and any
                        // records stored after it are never read.
                        if (tDatalog.slTimeStamp == 0)
                        {
                            break;
                        }

                        ExportDatalog(tEvent, tDatalog, SB);
                        // Each read moves the stream forward one record; the loop also ends when a
                        // read returns null.
                        tDatalog = SASS0000DataStructure.DatalogType.Read(binaryReader, DataSwapType.NoSwap);
                    }


                    PostMessage("Write To: " + FileNameCSV);
                    // The text reaches disk in one write, only after every row is built, so a
                    // failure part-way leaves no partial CSV behind.
                    FileReadWriteUtility.WriteToFile(FileNameCSV, SB.ToString());
                }
            }
            catch (Exception e)
            {
                // Exceptions are shown and swallowed, so the caller gets no error back and cannot
                // tell whether the CSV was written.
                AccessoryLibrary.ShowException(e);
            }
            finally
            {
                if (binaryReader != null)
                {
                    // Closing the BinaryReader also closes the FileStream it wraps.
                    binaryReader.Close();
                    binaryReader.Dispose();
                }
            }
        }



        /// <summary>
        /// Writes the summary part of the CSV in a fixed order: firmware, event schedule, average
        /// parameters, flow statistics, min/max values, warnings, flow warnings, and finally power
        /// failures.
        /// </summary>
        private void ExportEvent(SASS0000DataStructure.ModelType tModel, SASS0000DataStructure.EventType tEvent,
                                                                                        StringBuilder SB)
        {
            SB.AppendLine("Firmware:" + CsvSeparator + VersionToString(tModel.usVersion) + CsvSeparator);
            SB.AppendLine();

            SB.AppendLine("Event" + CsvSeparator);
            SB.AppendLine("Status:" + CsvSeparator + tEvent.tSchedule.StatusString + CsvSeparator);
            SB.AppendLine("Start:" + CsvSeparator + tEvent.tSchedule.StartTime.ToString(UtilityFunc.CSV_DateTimeFormat) + CsvSeparator);
            SB.AppendLine("Stop:" + CsvSeparator + tEvent.tSchedule.StopTime.ToString(UtilityFunc.CSV_DateTimeFormat) + CsvSeparator);
            // The extra separator puts the elapsed time one column further right than the other
            // schedule values.
            SB.AppendLine("Elapse:" + CsvSeparator + CsvSeparator + UtilityExtensions.ToTimeSpanString(tEvent.tSchedule.TsElapsed) + CsvSeparator);
            SB.AppendLine("Unit ID:" + CsvSeparator + tModel.ssUnitID.ToString() + CsvSeparator);
            SB.AppendLine();

            SB.AppendLine("Event Average Parameters" + CsvSeparator);
            // tStat index 13 is used as ambient temperature throughout this file, index 14 as
            // barometric pressure and index 0 as filter temperature. The 10d scale always goes
            // with the one-decimal format.
            SB.AppendLine("Ambient Temperature:" + CsvSeparator +
                SassUnit0000.IntToDouble(tEvent.tStat[13].ssMean, 10d).ToString(UtilityFunc.OneDecimalFormat) + CsvSeparator +
                "C" + CsvSeparator);
            // Pressure is printed as the raw integer with no scaling, both here and in the datalog
            // rows.
            SB.AppendLine("Barometric Pressure:" + CsvSeparator +
                tEvent.tStat[14].ssMean.ToString() + CsvSeparator + "mmHg" + CsvSeparator);
            SB.AppendLine("Filter Temperature:" + CsvSeparator +
                SassUnit0000.IntToDouble(tEvent.tStat[0].ssMean, 10d).ToString(UtilityFunc.OneDecimalFormat) + CsvSeparator + "C" + CsvSeparator);



            //Flow stats
            SB.AppendLine();
            SB.AppendLine("Event Flow Statistics" + CsvSeparator);
            // The flow table holds one row per active canister, written by ExportFlowStats.
            ExportFlowStats(tEvent, SB);

            //Min/Max
            SB.AppendLine();
            SB.AppendLine("Event Maximum/Minimum Statistics" + CsvSeparator);
            SB.AppendLine("Ambient Temperature:" + CsvSeparator);
            SB.AppendLine("Maximum:" + CsvSeparator +
                SassUnit0000.IntToDouble(tEvent.tStat[13].ssMax, 10d).ToString(UtilityFunc.OneDecimalFormat) + CsvSeparator +
                "C" + CsvSeparator +
                tEvent.tStat[13].TimeMax.ToString(UtilityFunc.CSV_DateTimeFormat) + CsvSeparator);
            SB.AppendLine("Minimum:" + CsvSeparator +
                SassUnit0000.IntToDouble(tEvent.tStat[13].ssMin, 10d).ToString(UtilityFunc.OneDecimalFormat) + CsvSeparator +
                "C" + CsvSeparator +
                tEvent.tStat[13].TimeMin.ToString(UtilityFunc.CSV_DateTimeFormat) + CsvSeparator);

            SB.AppendLine();
            SB.AppendLine("Barometric Pressure:" + CsvSeparator);
            SB.AppendLine("Maximum:" + CsvSeparator +
                tEvent.tStat[14].ssMax.ToString() + CsvSeparator + "mmHg" + CsvSeparator +
                tEvent.tStat[14].TimeMax.ToString(UtilityFunc.CSV_DateTimeFormat) + CsvSeparator);
            SB.AppendLine("Minimum:" + CsvSeparator +
                tEvent.tStat[14].ssMin.ToString() + CsvSeparator + "mmHg" + CsvSeparator +
                tEvent.tStat[14].TimeMin.ToString(UtilityFunc.CSV_DateTimeFormat) + CsvSeparator);

            SB.AppendLine();
            SB.AppendLine("Filter Temperature:" + CsvSeparator);
            ExportFilterMinMaxTemperature(tEvent, SB);

            SB.AppendLine();
            SB.AppendLine("Warnings" + CsvSeparator);
            ExportMaxFilterWarning(tEvent, SB);
            SB.AppendLine();
            ExportMaxFilterDiff(tEvent, SB);
            SB.AppendLine();
            // A zero elapse-warning threshold means no warning; otherwise the line shows the
            // actual elapsed time, a comparison sign and the threshold.
            if (tEvent.tWarn.slElapseWarning != 0)
            {
                // Both values are in seconds; TimeSpan.ToString prints 86400 seconds as
                // "1.00:00:00" and 3600 as "01:00:00".
                TimeSpan tsSchedule = TimeSpan.FromSeconds(tEvent.tSchedule.slElapsed);
                TimeSpan tsWarning = TimeSpan.FromSeconds(tEvent.tWarn.slElapseWarning);


                SB.Append("Elapse:" + CsvSeparator + "Yes" + CsvSeparator);
                SB.Append(tsSchedule.ToString() + CsvSeparator);
                // Equal values fall to the else branch and print " < ".
                if (tEvent.tSchedule.slElapsed > tEvent.tWarn.slElapseWarning)
                {
                    SB.Append(" > " + CsvSeparator);
                }
                else
                {
                    SB.Append(" < " + CsvSeparator);
                }

                SB.Append(tsWarning.ToString() + CsvSeparator);
                SB.AppendLine();
            }
            else
            {
                SB.AppendLine("Elapse:" + CsvSeparator + "No" + CsvSeparator);
            }

            SB.AppendLine();
            SB.AppendLine();
            // The three separators place "L/Min" in the fourth column, above the values
            // ExportFlowWarning writes.
            SB.AppendLine("Flow Warnings" + CsvSeparator + CsvSeparator + CsvSeparator + "L/Min" + CsvSeparator);
            ExportFlowWarning(tEvent, SB);


            // Power failures are always the last section of the summary, after the flow warnings.
            ExportPowerFailure(tEvent, SB);
        }

        /// <summary>
        /// Writes the flow statistics table. The header row starts with an empty cell so the four
        /// titles sit above the value columns and the first column is left for the row labels.
        /// </summary>
        private void ExportFlowStats(SASS0000DataStructure.EventType tEvent, StringBuilder SB)
        {
            SB.Append(CsvSeparator);
            SB.Append("Volume(m3)" + CsvSeparator);
            SB.Append("CV(%)" + CsvSeparator);
            SB.Append("Flow(L/min)" + CsvSeparator);
            SB.Append("Std Dev(L/min)" + CsvSeparator);
            SB.AppendLine();

            // The second argument is 8 plus the set value, so ucSet123 (2) gives 8 to 10. This
            // matches the flow indices 8 to 12 that ExportDatalog prints for each set. The first
            // and last arguments are 8 and 1 in every case.
            switch ((CanisterSet)tEvent.tSchedule.usCanisters)
            {
                case CanisterSet.ucSet1:            // 8, 8, 1
                    ExecExportFlowStats(tEvent, SB, 8, 8, 1);
                    break;
                case CanisterSet.ucSet12:           // 8, 9, 1
                    ExecExportFlowStats(tEvent, SB, 8, 9, 1);
                    break;
                case CanisterSet.ucSet123:          // 8, 10, 1
                    ExecExportFlowStats(tEvent, SB, 8, 10, 1);
                    break;
                case CanisterSet.ucSet1234:         // 8, 11, 1
                    ExecExportFlowStats(tEvent, SB, 8, 11, 1);
                    break;
                case CanisterSet.ucSet12345:        // 8, 12, 1
                    ExecExportFlowStats(tEvent, SB, 8, 12, 1);
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// The filter helpers pass the same 0, 0 pair whatever the canister set is; index 0 is the
        /// stat used as filter temperature elsewhere in this file.
        /// </summary>
        private void ExportFilterMinMaxTemperature(SASS0000DataStructure.EventType tEvent, StringBuilder SB)
        {
            ExecExportFilterMinMaxTempterature(tEvent, SB, 0, 0);
        }

        private void ExportMaxFilterWarning(SASS0000DataStructure.EventType tEvent, StringBuilder SB)
        {
            ExecExportMaxFilterWarning(tEvent, SB, 0, 0);
        }

        private void ExportMaxFilterDiff(SASS0000DataStructure.EventType tEvent, StringBuilder SB)
        {
            ExecExportMaxFilterDifference(tEvent, SB, 0, 0);
        }

        private void ExportFlowWarning(SASS0000DataStructure.EventType tEvent, StringBuilder SB)
        {
            // The second argument equals the set value (0 to 4), while the first is always 0 and
            // the last always 1; an unknown set writes no flow warnings under their title line.
            switch ((CanisterSet)tEvent.tSchedule.usCanisters)
            {
                case CanisterSet.ucSet1:
                    ExecExportFlowWarning(tEvent, SB, 0, 0, 1);
                    break;
                case CanisterSet.ucSet12:
                    ExecExportFlowWarning(tEvent, SB, 0, 1, 1);
                    break;
                case CanisterSet.ucSet123:
                    ExecExportFlowWarning(tEvent, SB, 0, 2, 1);
                    break;
                case CanisterSet.ucSet1234:
                    ExecExportFlowWarning(tEvent, SB, 0, 3, 1);
                    break;
                case CanisterSet.ucSet12345:
                    ExecExportFlowWarning(tEvent, SB, 0, 4, 1);
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Lists up to ten power-failure timestamps. Zero slots are skipped, but each row keeps its
        /// slot number, so if only slots 0 and 2 are set the rows are numbered 1 and 3. These dates
        /// use the ISO format rather than the CSV format used elsewhere.
        /// </summary>
        private void ExportPowerFailure(SASS0000DataStructure.EventType tEvent, StringBuilder SB)
        {
            SB.AppendLine();
            SB.AppendLine("Power Failure" + CsvSeparator);
            SB.AppendLine("Event" + CsvSeparator + "Date/Time" + CsvSeparator);

            for (int i = 0; i < 10; i++)
            {
                if (tEvent.tWarn.slTimeStamp[i] != 0)
                {
                    DateTime DT = UtilityFunc.GetDateTime(tEvent.tWarn.slTimeStamp[i]);
                    SB.AppendLine((i + 1).ToString() + CsvSeparator + DT.ToString(UtilityFunc.ISO_DateTimeFormat) + CsvSeparator);
                }
            }
        }

        #endregion


        #region Datalog export process

        /// <summary>
        /// The last argument is the canister count, one more than the set value (ucSet123 gives 3).
        /// It must equal the number of flow columns ExportDatalog writes for the same set, or the
        /// titles shift against the values.
        /// </summary>
        private void ExportDatalogHeader(SASS0000DataStructure.EventType tEvent, StringBuilder SB)
        {
            switch ((CanisterSet)tEvent.tSchedule.usCanisters)
            {
                case CanisterSet.ucSet1:
                    ExecExportDatalogHeader(SB, 1, 1, 1, 1);
                    break;
                case CanisterSet.ucSet12:
                    ExecExportDatalogHeader(SB, 1, 1, 1, 2);
                    break;
                case CanisterSet.ucSet123:
                    ExecExportDatalogHeader(SB, 1, 1, 1, 3);
                    break;
                case CanisterSet.ucSet1234:
                    ExecExportDatalogHeader(SB, 1, 1, 1, 4);
                    break;
                case CanisterSet.ucSet12345:
                    ExecExportDatalogHeader(SB, 1, 1, 1, 5);
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Each row holds, in order: timestamp, ambient (13), pressure (14), filter (0), then one
        /// flow column per canister from index 8 upward at 100d scale with two decimals, then index
        /// 15 at 10d scale. For ucSet12 this gives seven values: 13, 14, 0, 8, 9 and 15 after the
        /// timestamp.
        /// </summary>
        private void ExportDatalog(SASS0000DataStructure.EventType tEvent, SASS0000DataStructure.DatalogType tDatalog,
                                                                                                    StringBuilder SB)
        {
            switch ((CanisterSet)tEvent.tSchedule.usCanisters)
            {
                case CanisterSet.ucSet1:
                    SB.Append(tDatalog.TimeStamp.ToString(UtilityFunc.CSV_DateTimeFormat) + CsvSeparator);
                    SB.Append(SassUnit0000.IntToDouble(tDatalog.ssMean[13], 10d).ToString(UtilityFunc.OneDecimalFormat) + CsvSeparator);
                    SB.Append(tDatalog.ssMean[14].ToString() + CsvSeparator);
                    SB.Append(SassUnit0000.IntToDouble(tDatalog.ssMean[0], 10d).ToString(UtilityFunc.OneDecimalFormat) + CsvSeparator);
                    SB.Append(SassUnit0000.IntToDouble(tDatalog.ssMean[8], 100d).ToString(UtilityFunc.TwoDecimalFormat) + CsvSeparator);
                    SB.Append(SassUnit0000.IntToDouble(tDatalog.ssMean[15], 10d).ToString(UtilityFunc.OneDecimalFormat) + CsvSeparator);
                    SB.AppendLine();
                    break;
                case CanisterSet.ucSet12:
                    SB.Append(tDatalog.TimeStamp.ToString(UtilityFunc.CSV_DateTimeFormat) + CsvSeparator);
                    SB.Append(SassUnit0000.IntToDouble(tDatalog.ssMean[13], 10d).ToString(UtilityFunc.OneDecimalFormat) + CsvSeparator);
                    SB.Append(tDatalog.ssMean[14].ToString() + CsvSeparator);
                    SB.Append((SassUnit0000.IntToDouble(tDatalog.ssMean[0], 10d)).ToString(UtilityFunc.OneDecimalFormat) + CsvSeparator);
                    SB.Append(SassUnit0000.IntToDouble(tDatalog.ssMean[8], 100d).ToString(UtilityFunc.TwoDecimalFormat) + CsvSeparator);
                    SB.Append(SassUnit0000.IntToDouble(tDatalog.ssMean[9], 100d).ToString(UtilityFunc.TwoDecimalFormat) + CsvSeparator);
                    SB.Append(SassUnit0000.IntToDouble(tDatalog.ssMean[15], 10d).ToString(UtilityFunc.OneDecimalFormat) + CsvSeparator);
                    SB.AppendLine();
                    break;
                case CanisterSet.ucSet123:
                    SB.Append(tDatalog.TimeStamp.ToString(UtilityFunc.CSV_DateTimeFormat) + CsvSeparator);
                    SB.Append(SassUnit0000.IntToDouble(tDatalog.ssMean[13], 10d).ToString(UtilityFunc.OneDecimalFormat) + CsvSeparator);
                    SB.Append(tDatalog.ssMean[14].ToString() + CsvSeparator);
                    SB.Append(SassUnit0000.IntToDouble(tDatalog.ssMean[0], 10d).ToString(UtilityFunc.OneDecimalFormat) + CsvSeparator);
                    SB.Append(SassUnit0000.IntToDouble(tDatalog.ssMean[8], 100d).ToString(UtilityFunc.TwoDecimalFormat) + CsvSeparator);
                    SB.Append(SassUnit0000.IntToDouble(tDatalog.ssMean[9], 100d).ToString(UtilityFunc.TwoDecimalFormat) + CsvSeparator);
                    SB.Append(SassUnit0000.IntToDouble(tDatalog.ssMean[10], 100d).ToString(UtilityFunc.TwoDecimalFormat) + CsvSeparator);
                    SB.Append(SassUnit0000.IntToDouble(tDatalog.ssMean[15], 10d).ToString(UtilityFunc.OneDecimalFormat) + CsvSeparator);
                    SB.AppendLine();
                    break;
                case CanisterSet.ucSet1234:
                    SB.Append(tDatalog.TimeStamp.ToString(UtilityFunc.CSV_DateTimeFormat) + CsvSeparator);
                    SB.Append(SassUnit0000.IntToDouble(tDatalog.ssMean[13], 10d).ToString(UtilityFunc.OneDecimalFormat) + CsvSeparator);
                    SB.Append(tDatalog.ssMean[14].ToString() + CsvSeparator);
                    SB.Append(SassUnit0000.IntToDouble(tDatalog.ssMean[0], 10d).ToString(UtilityFunc.OneDecimalFormat) + CsvSeparator);
                    SB.Append(SassUnit0000.IntToDouble(tDatalog.ssMean[8], 100d).ToString(UtilityFunc.TwoDecimalFormat) + CsvSeparator);
                    SB.Append(SassUnit0000.IntToDouble(tDatalog.ssMean[9], 100d).ToString(UtilityFunc.TwoDecimalFormat) + CsvSeparator);
                    SB.Append(SassUnit0000.IntToDouble(tDatalog.ssMean[10], 100d).ToString(UtilityFunc.TwoDecimalFormat) + CsvSeparator);
                    SB.Append(SassUnit0000.IntToDouble(tDatalog.ssMean[11], 100d).ToString(UtilityFunc.TwoDecimalFormat) + CsvSeparator);
                    SB.Append(SassUnit0000.IntToDouble(tDatalog.ssMean[15], 10d).ToString(UtilityFunc.OneDecimalFormat) + CsvSeparator);
                    SB.AppendLine();
                    break;
                case CanisterSet.ucSet12345:
                    SB.Append(tDatalog.TimeStamp.ToString(UtilityFunc.CSV_DateTimeFormat) + CsvSeparator);
                    SB.Append(SassUnit0000.IntToDouble(tDatalog.ssMean[13], 10d).ToString(UtilityFunc.OneDecimalFormat) + CsvSeparator);
                    SB.Append(tDatalog.ssMean[14].ToString() + CsvSeparator);
                    SB.Append(SassUnit0000.IntToDouble(tDatalog.ssMean[0], 10d).ToString(UtilityFunc.OneDecimalFormat) + CsvSeparator);
                    SB.Append(SassUnit0000.IntToDouble(tDatalog.ssMean[8], 100d).ToString(UtilityFunc.TwoDecimalFormat) + CsvSeparator);
                    SB.Append(SassUnit0000.IntToDouble(tDatalog.ssMean[9], 100d).ToString(UtilityFunc.TwoDecimalFormat) + CsvSeparator);
                    SB.Append(SassUnit0000.IntToDouble(tDatalog.ssMean[10], 100d).ToString(UtilityFunc.TwoDecimalFormat) + CsvSeparator);
                    SB.Append(SassUnit0000.IntToDouble(tDatalog.ssMean[11], 100d).ToString(UtilityFunc.TwoDecimalFormat) + CsvSeparator);
                    SB.Append(SassUnit0000.IntToDouble(tDatalog.ssMean[12], 100d).ToString(UtilityFunc.TwoDecimalFormat) + CsvSeparator);
                    SB.Append(SassUnit0000.IntToDouble(tDatalog.ssMean[15], 10d).ToString(UtilityFunc.OneDecimalFormat) + CsvSeparator);
                    SB.AppendLine();
                    break;
                // For an unknown set nothing is appended, not even a line break, so the CSV ends
                // after the summary however many records are read.
                default:
                    break;
            }
        }


        #endregion
    }
}

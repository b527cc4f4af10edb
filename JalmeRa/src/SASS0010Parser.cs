/*
 * Converts raw event files into one EVT file per event plus a matching CSV file, and provides
 * helpers that append event statistics and warnings as CSV text. For each raw file, the model
 * header and a first event record give the two record sizes, and event slots are then read in
 * order. Slots with status 0, or that the duplicate check flags, are skipped. Others are written
 * with their datalog records to a file named from unit name and start time, converted by EvtToCsv
 * and added to NewFileList or UpdatedFileList.
 */
using System;
using System.Text;
using System.Windows.Forms;
using System.IO;

using ClassLibraryBase;

namespace JalmeRa
{
    public abstract class SASS0010Parser : SASS0000DataStructure
    {
        /// <summary>
        /// Runs the base conversion first, then handles each event file in turn. A failure inside
        /// one file is shown and the next file still runs.
        /// </summary>
        public override void RawToEvt(RawFileSetType RawFileSet, DataSwapType RawDataSwap)
        {
            base.RawToEvt(RawFileSet, RawDataSwap);
            foreach (RawFileSetType.FileInfo fdata in RawFileSet.EventFileList)
            {
                PostMessage("Processing..." + fdata.FileName);
                ExecProcessRawDataFile(fdata.FileName, RawDataSwap);
            }
        }

        #region "Support"
        private void ExecProcessRawDataFile(string EventFileName, DataSwapType RawDataSwap)
        {
            BinaryReader br = null;
            try
            {
                br = new BinaryReader(new FileStream(EventFileName, FileMode.Open, FileAccess.Read));
                ModelType model;
                EventType tEvent;
                long Pos1;

                // The model header comes first. Its RecSize is the header length used both for the
                // slot count and for the minimum size of an existing EVT file.
                model = ModelType.Read(br, RawDataSwap);
                LastUnitName = model.UnitName;
                int datasize = model.RecSize;

                // The first event is read only to learn the event record size; the stream is then
                // moved back so the loop reads that event again as slot 0.
                Pos1 = br.BaseStream.Position;
                tEvent = EventType.Read(br, RawDataSwap);
                int eventsize = tEvent.RecSize;

                br.BaseStream.Seek(Pos1, SeekOrigin.Begin);

                // Number of event slots that fit between the header end and offset 16384, rounded
                // down. For example, a 100-byte header and 200-byte events give (16384 - 100) /
                // 200 = 81.
                int recCount = (16384 - datasize) / eventsize;

                for (int j = 0; j < recCount; j++)
                {
                    // Lets the UI process pending messages between records during long
                    // conversions.
                    Application.DoEvents();

                    // Pos2 marks this event so it can be read again before writing.
                    long Pos2 = br.BaseStream.Position;
                    tEvent = EventType.Read(br, RawDataSwap);
                    if (tEvent == null) break;

                    int lowIdx = tEvent.slBegin;
                    int highIdx = tEvent.slEnd;
                    // The last start and stop times are updated before the status test, so events
                    // with status 0 still set them.
                    LastEventStartTime = tEvent.tSchedule.StartTime;
                    LastEventStopTime = tEvent.tSchedule.StopTime;

                    if (tEvent.tSchedule.usStatus == 0)
                        continue;

                    // The output name depends only on folder, unit name and start time, so events
                    // with the same start time map to the same file.
                    string FileName = SassUnit0000.GetFileName(FolderEVT, model.UnitName, tEvent.tSchedule.StartTime, UtilityFunc.FileExtEVT);

                    bool duplicated = false;
                    bool isNewFile = false;
                    BinaryReader br1 = null;
                    // An existing file shorter than a header plus one event is not checked; it is
                    // rewritten and then listed as updated.
                    if (File.Exists(FileName))
                    {
                        if (UtilityFunc.GetFileSize(FileName) >= datasize + eventsize)
                        {
                            try
                            {
                                br1 = new BinaryReader(new FileStream(FileName, FileMode.Open, FileAccess.Read));
                                // The saved file is read with NoSwap, while the raw file uses
                                // RawDataSwap.
                                ModelType.Read(br1, DataSwapType.NoSwap);
                                EventType tEvent1 = EventType.Read(br1, DataSwapType.NoSwap);
                                // The equal begin and end pointer case is only tested here, when
                                // an existing file is large enough to check.
                                int firstIdx = tEvent1.slBegin;
                                int lastIdx = tEvent1.slEnd;
                                // The same datalog begin and end as the saved event means this
                                // event has already been converted.
                                if (lowIdx == firstIdx && highIdx == lastIdx)
                                    duplicated = true;

                                // Exception case: Backup start and stop pointer as same address 0
                                if (lowIdx == highIdx)
                                    duplicated = true;
                            }
                            catch (Exception exc)
                            {
                                // A failed read of the existing file is shown, and unless a
                                // duplicate was already found, the event is then rewritten.
                                AccessoryLibrary.ShowException(exc);
                            }
                            finally
                            {
                                if (br1 != null)
                                {
                                    br1.Close();
                                    br1.Dispose();
                                }
                            }
                        }
                    }
                    else
                        isNewFile = true;

                    if (!duplicated)
                    {
                        // Re-reading from Pos2 leaves the stream just after this event. Pos3 saves
                        // that spot because the datalog copy below moves the stream elsewhere.
                        br.BaseStream.Seek(Pos2, SeekOrigin.Begin);

                        tEvent = EventType.Read(br, RawDataSwap);
                        long Pos3 = br.BaseStream.Position;
                        BinaryWriter bw = null;
                        try
                        {
                            PostMessage("Write To: " + FileName);
                            // FileMode.Create truncates any existing file, so an updated file is
                            // fully replaced by header, event and datalog.
                            bw = new BinaryWriter(new FileStream(FileName, FileMode.Create, FileAccess.Write));
                            model.Write(bw);
                            tEvent.Write(bw);

                            // Write datalog
                            int lo = tEvent.slBegin;
                            // A begin index of 0 or less copies no datalog, and the file then
                            // holds only the header and the event.
                            if (lo > 0)
                            {
                                int hi = tEvent.slEnd;
                                bool reset = false;
                                int count = 0;

                                // Datalog records are 38 bytes. An end before the begin means the
                                // range wraps, and the count is records from lo through 114614
                                // plus records from 16384 through hi.
                                if (hi < lo)
                                {
                                    reset = true;
                                    int count1 = (114614 - lo) / 38 + 1;

                                    int count2 = (hi - 16384) / 38 + 1;
                                    count = count1 + count2;
                                }
                                else
                                {
                                    // Without a wrap, lo 16384 and hi 16460 give (16460 - 16384) /
                                    // 38 + 1 = 3 records.
                                    count = (hi - lo) / 38 + 1;
                                }

                                br.BaseStream.Seek(lo, SeekOrigin.Begin);
                                long PosData = br.BaseStream.Position;
                                for (int i = 0; i < count; i++)
                                {
                                    PosData = br.BaseStream.Position;
                                    // When wrapping and fewer than 38 bytes remain before 114688,
                                    // reading jumps to 16384. For example, lo 114576 and hi 16422
                                    // give 2 + 2 = 4 records, read at 114576 and 114614, then
                                    // (with 36 bytes left) at 16384 and 16422.
                                    if (reset && (114688 - PosData) < 38)
                                        br.BaseStream.Seek(16384, SeekOrigin.Begin);

                                    DatalogType tDatalog = DatalogType.Read(br, RawDataSwap);
                                    // A null record ends the copy early, and the records already
                                    // written are kept.
                                    if (tDatalog == null)
                                        break;
                                    tDatalog.Write(bw);
                                }
                            }
                            // The writer is closed before EvtToCsv is given the file name. Setting
                            // it to null keeps the finally block from closing it a second time.
                            bw.Close();
                            bw = null;

                            string CSVfilename = SassUnit0000.GetFileName(FolderCSV, model.UnitName, tEvent.tSchedule.StartTime, UtilityFunc.FileExtCSV);
                            EvtToCsv(FileName, CSVfilename);

                            // An exception from the write or from EvtToCsv skips this listing.
                            if (isNewFile) NewFileList.Add(FileName);
                            else UpdatedFileList.Add(FileName);
                        }
                        catch (Exception exc)
                        {
                            AccessoryLibrary.ShowException(exc);
                        }
                        finally
                        {
                            if (bw != null)
                            {
                                bw.Close();
                                bw.Dispose();
                            }
                        }

                        // Moves the stream back to the next event slot after the datalog copy.
                        // Duplicates need no seek because nothing moved the stream after their
                        // event was read.
                        br.BaseStream.Seek(Pos3, SeekOrigin.Begin);
                    }

                }
            }
            catch (Exception exc)
            {
                // Any failure opening or reading the raw file ends processing of that file; events
                // already written stay written.
                AccessoryLibrary.ShowException(exc);
            }
            finally
            {
                if (br != null)
                {
                    br.Close();
                    br.Dispose();
                }
            }
        }
        #endregion

        #region "Utility"
        // convert uVersion into string (high byte, dot, low byte)
        protected string VersionToString(short version)
        {
            // The high byte and low byte each go through HexFormat and are joined by
            // CtrlString.DOT, so 0x0102 gives 1 and 2. Because the shift acts on a sign-extended
            // value, a negative version yields a negative high part.
            return (version >> 8).ToString(UtilityFunc.HexFormat) + CtrlString.DOT + (version & 0xFF).ToString(UtilityFunc.HexFormat);
        }

        protected void ExecExportFilterTemperatureStat(EventType tEvent, StringBuilder SB, int IdxStart, int IdxEnd, int IdxLabel)
        {
            // Stat indexes run from IdxStart to IdxEnd inclusive, while the printed filter number
            // starts at IdxLabel. So IdxStart 4, IdxEnd 5 and IdxLabel 1 print Filter 1 and Filter
            // 2 for tStat[4] and tStat[5].
            for (int i = IdxStart; i <= IdxEnd; i++)
            {

                SB.Append("Filter " + IdxLabel.ToString() + " Temperature:" + CsvSeparator);
                SB.Append(SassUnit0000.IntToDouble(tEvent.tStat[i].ssMean, 10).ToString(UtilityFunc.OneDecimalFormat) + CsvSeparator + "C" + CsvSeparator);
                SB.AppendLine();
                IdxLabel++;

            }
        }

        protected void ExecExportFlowStats(EventType tEvent, StringBuilder SB, int IdxStart, int IdxEnd, int IdxLabel)
        {
            // Each canister row lists ssIEngr with factor 1000 and three decimals, ssCV with
            // factor 10, then ssMean and ssStdDev with factor 100 and two decimals, each followed
            // by CsvSeparator. Labels count up from IdxLabel as for filter temperatures.
            for (int i = IdxStart; i <= IdxEnd; i++)
            {
                SB.Append("Canister " + IdxLabel.ToString() + ":" + CsvSeparator);
                SB.Append(SassUnit0000.IntToDouble(tEvent.tStat[i].ssIEngr, 1000).ToString(UtilityFunc.ThreeDecimalFormat) + CsvSeparator);
                SB.Append(SassUnit0000.IntToDouble(tEvent.tStat[i].ssCV, 10).ToString(UtilityFunc.OneDecimalFormat) + CsvSeparator);
                SB.Append(SassUnit0000.IntToDouble(tEvent.tStat[i].ssMean, 100).ToString(UtilityFunc.TwoDecimalFormat) + CsvSeparator);
                SB.Append(SassUnit0000.IntToDouble(tEvent.tStat[i].ssStdDev, 100).ToString(UtilityFunc.TwoDecimalFormat) + CsvSeparator);
                SB.AppendLine();
                IdxLabel++;
            }
        }

        protected void ExecExportFilterMinMaxTempterature(EventType tEvent, StringBuilder SB, int IdxStart, int IdxEnd)
        {
            // Unlike the helpers that take IdxLabel, the filter number here is the index plus one.
            // Each filter takes three lines: its name, the maximum with its time, and the minimum
            // with its time.
            for (int i = IdxStart; i <= IdxEnd; i++)
            {
                SB.Append("Filter " + (i + 1).ToString() + ":" + CsvSeparator);
                SB.AppendLine();
                SB.Append("Maximum:" + CsvSeparator);
                SB.Append(SassUnit0000.IntToDouble(tEvent.tStat[i].ssMax, 10).ToString(UtilityFunc.OneDecimalFormat) + CsvSeparator + "C" + CsvSeparator);
                SB.Append(tEvent.tStat[i].TimeMax.ToString(UtilityFunc.CSV_DateTimeFormat) + CsvSeparator);
                SB.AppendLine();
                SB.Append("Minimum:" + CsvSeparator);
                SB.Append(SassUnit0000.IntToDouble(tEvent.tStat[i].ssMin, 10).ToString(UtilityFunc.OneDecimalFormat) + CsvSeparator + "C" + CsvSeparator);
                SB.Append(tEvent.tStat[i].TimeMin.ToString(UtilityFunc.CSV_DateTimeFormat) + CsvSeparator);
                SB.AppendLine();
            }
        }

        protected void ExecExportMaxFilterWarning(EventType tEvent, StringBuilder SB, int IdxStart, int IdxEnd)
        {
            for (int i = IdxStart; i <= IdxEnd; i++)
            {

                // A zero timestamp means no warning and gives a No row; any other value is turned
                // into a date through UtilityFunc.GetDateTime.
                if (tEvent.tWarn.slFilterWarningTimeStamp[i] != 0)
                {
                    SB.Append("Filter " + (i + 1).ToString() + ":" + CsvSeparator + "Yes" + CsvSeparator);
                    DateTime dt = UtilityFunc.GetDateTime(tEvent.tWarn.slFilterWarningTimeStamp[i]);
                    SB.Append(dt.ToString(UtilityFunc.CSV_DateTimeFormat) + CsvSeparator);
                    SB.AppendLine();
                }
                else
                {
                    SB.Append("Filter " + (i + 1).ToString() + ":" + CsvSeparator + "No" + CsvSeparator);
                    SB.AppendLine();
                }
            }
        }

        protected void ExecExportMaxFilterDifference(EventType tEvent, StringBuilder SB, int IdxStart, int IdxEnd)
        {
            for (int i = IdxStart; i <= IdxEnd; i++)
            {

                // Filters with a zero timestamp are left out entirely, so the output can have
                // fewer rows than the index range.
                if (tEvent.tWarn.slFilterTimeStamp[i] != 0)
                {
                    SB.Append("Filter " + (i + 1).ToString() + " Max dT:" + CsvSeparator);
                    SB.Append(SassUnit0000.IntToDouble(tEvent.tWarn.ssFilterDiff[i], 10).ToString(UtilityFunc.OneDecimalFormat) + CsvSeparator + "C" + CsvSeparator);
                    DateTime dt = UtilityFunc.GetDateTime(tEvent.tWarn.slFilterTimeStamp[i]);
                    SB.Append(dt.ToString(UtilityFunc.CSV_DateTimeFormat) + CsvSeparator);
                    SB.AppendLine();
                }
            }
        }

        protected void ExecExportFlowWarning(EventType tEvent, StringBuilder SB, int IdxStart, int IdxEnd, int IdxLabel)
        {

            for (int i = IdxStart; i <= IdxEnd; i++)
            {
                // Every canister in range gets a row: Yes with value and time when ssFlow is
                // non-zero, otherwise No.
                if (tEvent.tWarn.ssFlow[i] != 0)
                {
                    SB.Append("Canister:" + CsvSeparator);
                    SB.Append(IdxLabel.ToString() + CsvSeparator);
                    SB.Append("Yes" + CsvSeparator);
                    SB.Append(SassUnit0000.IntToDouble(tEvent.tWarn.ssFlow[i], 100).ToString(UtilityFunc.TwoDecimalFormat) + CsvSeparator);
                    SB.Append(UtilityFunc.GetDateTime(tEvent.tWarn.slFlowTimeStamp[i]).ToString(UtilityFunc.CSV_DateTimeFormat) + CsvSeparator);
                    SB.AppendLine();
                }
                else
                {
                    SB.Append("Canister:" + CsvSeparator);
                    SB.Append(IdxLabel.ToString() + CsvSeparator);
                    SB.Append("No" + CsvSeparator);
                    SB.AppendLine();
                }
                IdxLabel++;
            }
            // The cut-off row is added only when ShowFlowCutOffWarning is set and ssFlowCutCan is
            // non-zero. Its canister number is ssFlowCutCan itself, and its time uses
            // ISO_DateTimeFormat instead of CSV_DateTimeFormat.
            if (ShowFlowCutOffWarning && tEvent.tWarn.ssFlowCutCan != 0)
            {
                SB.Append("Canister:" + CsvSeparator);
                SB.Append(tEvent.tWarn.ssFlowCutCan.ToString() + CsvSeparator);
                SB.Append("CutOff" + CsvSeparator);
                SB.Append(SassUnit0000.IntToDouble(tEvent.tWarn.ssFlowCutValue, 100).ToString(UtilityFunc.TwoDecimalFormat) + CsvSeparator);
                SB.Append(tEvent.tWarn.FlowCutTimeStamp.ToString(UtilityFunc.ISO_DateTimeFormat) + CsvSeparator);
                SB.AppendLine();
            }

        }

        protected void ExecExportDatalogHeader(StringBuilder SB,  int Filter1, int Filter2, int Flow1, int Flow2)
        {
            // Starts with a blank line, then adds one heading per filter in Filter1..Filter2 and
            // one per flow in Flow1..Flow2, both inclusive. Filter1 1, Filter2 2, Flow1 1 and
            // Flow2 3 give 4 + 2 + 3 + 1 = 10 headings, and a first value above the last adds none
            // for that range.
            SB.AppendLine();
            SB.Append("Date" + CsvSeparator + "Time" + CsvSeparator + "Ambient Temperature" + CsvSeparator + "Ambient Pressure" + CsvSeparator);
            for (int i = Filter1; i <= Filter2; i++)
            {
                SB.Append("Filter " + i.ToString() + " Temperature" + CsvSeparator);
            }
            for (int i = Flow1; i <= Flow2; i++)
            {
                SB.Append("Flow(" + i.ToString() + ")" + CsvSeparator);
            }
            SB.Append("Pump Box Temperature" + CsvSeparator);
            SB.AppendLine();
        }
        #endregion
    }
}

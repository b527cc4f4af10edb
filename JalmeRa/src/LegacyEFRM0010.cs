/*
 * Converts raw unit download files into per-event binary files and CSV reports. RawToEvt hands
 * each raw file to ExecProcessRawDataFile, which reads the model header and then the event records
 * packed in the first 16384-byte block. For each event with status 1 to 6 whose .EVT file is
 * missing or does not match, it writes a new .EVT file: the model record, the event record, then
 * that event's datalog records copied from the raw file, wrapping when the log has rolled over.
 * Each written file then goes straight to EvtToCsv, which EFRM0020BinToCsv overrides to read it
 * back and build the CSV text. LastUnitName, LastEventStartTime, LastEventStopTime, NewFileList
 * and UpdatedFileList are updated as side effects, and exceptions are caught and passed to
 * ShowException instead of propagating.
 */
using System;
using System.Windows.Forms;
using System.Text;
using System.IO;
using ClassLibraryBase;
using InternalCtrlString = ClassLibraryBase.CtrlString;
using InternalAccessoryLibrary = ClassLibraryBase.AccessoryLibrary;
using InternalFileReadWriteUtility = ClassLibraryBase.FileReadWriteUtility;

namespace JalmeRa
{
    /// <summary>
    /// Adds the raw-to-event step on top of EFRM0000DataStructure; the EvtToCsv call made after
    /// each event file is written resolves to the override in EFRM0020BinToCsv.
    /// </summary>
    public abstract class EFRM0010Parser : EFRM0000DataStructure
    {
        /// <summary>
        /// Runs the base step first, then processes every entry of EventFileList in list order,
        /// posting a progress message before each file.
        /// </summary>
        public override void RawToEvt(RawFileSetType RawFileSet, DataSwapType RawDataSwap)
        {
            base.RawToEvt(RawFileSet, RawDataSwap);
			
			// Read All The File From the Raw Directory
            foreach (RawFileSetType.FileInfo fInfo in RawFileSet.EventFileList)
            {
                PostMessage("Processing..." + fInfo.FileName);
				ExecProcessRawDataFile(fInfo.FileName, RawDataSwap);
			}
        }

        /// <summary>
        /// A failure inside one event's check or write is caught locally, so the scan moves on to
        /// the next event; a failure outside those blocks ends work on this raw file only.
        /// </summary>
        private void ExecProcessRawDataFile(string EventFileName, DataSwapType RawDataSwap)
        {
            BinaryReader inReader = null;
            try
            {
                inReader = new BinaryReader(new FileStream(EventFileName, FileMode.Open, FileAccess.Read));

                // The model header is read with the caller's byte order, and its RecSize gives the
                // offset where event records begin.
                ModelType Model = ModelType.Read(inReader, RawDataSwap);

                // Set before the model check, so it is updated even for raw files that produce no
                // output.
                LastUnitName = Model.UnitName;

                int SizeModel = Model.RecSize;
                // The first event is read only to learn the event record size, which depends on
                // the firmware version, and the stream is then rewound so the loop starts from
                // that same record.
                long EvtPos = inReader.BaseStream.Position;

                EventType Event = EventType.Read(inReader, RawDataSwap, Model.usVersion);
                int SizeEvent = Event.RecSize;

                inReader.BaseStream.Seek(EvtPos, SeekOrigin.Begin);
                // Event slots fill the rest of the first 16384-byte block, and integer division
                // drops any partial slot; a 64-byte model and 320-byte events give (16384 - 64) /
                // 320 = 51 slots.
                int MaximumEvents = (16384 - SizeModel) / SizeEvent;

                // Only EFRM units are processed; for any other model the file is opened and closed
                // with no output.
                if (Model.usModel == (ushort)UnitModelType.EFRM)
                {
                    for (int x = 0; x < MaximumEvents; x++)
                    {
						// Keeps the Windows Forms message loop running during a long scan.
						Application.DoEvents();
						
						// Saved so the event can be read again from the same place before it is
						// written out.
						long EvtPos1 = inReader.BaseStream.Position;
                        Event = EventType.Read(inReader, RawDataSwap, Model.usVersion);
                        // A null read ends the scan early, before all slots are used.
                        if (Event == null)
                            break;

                        // These are byte offsets of the event's datalog area in the raw file; the
                        // copy below seeks to them directly.
                        int StartPos = Event.slBegin;
                        int EndPos = Event.slEnd;

                        // Overwritten on each pass, so after the loop they hold the last event
                        // read, even if it was skipped.
                        LastEventStartTime = Event.tSchedule.StartTime;
                        LastEventStopTime = Event.tSchedule.StopTime;

                        // Only status values 1 through 6 produce output; 0 and anything above 6
                        // are skipped.
                        if (Event.tSchedule.usStatus > 0 && Event.tSchedule.usStatus < 7)
                        {
                            // The name is built from the unit name and the event start time, so
                            // the same event downloaded again maps to the same file.
                            string EventFileNameEVT = SassUnit0000.GetFileName(FolderEVT, Model.UnitName, Event.tSchedule.StartTime, UtilityFunc.FileExtEVT);
                            bool EventFileExisted = false;
                            bool NewFile = false;

                            if (File.Exists(EventFileNameEVT))
                            {
                                // An existing file smaller than a model plus an event record is
                                // never opened. It is rewritten with NewFile left false, so it is
                                // listed as updated.
                                if (UtilityFunc.GetFileSize(EventFileNameEVT) >= (SizeModel + SizeEvent))
                                {
                                    BinaryReader EventReader = null;
                                    try
                                    {
                                        EventReader = new BinaryReader(new FileStream(EventFileNameEVT, FileMode.Open, FileAccess.Read));

                                        // Stored event files are read with NoSwap, the same way
                                        // EvtToCsv reads them.
                                        ModelType TempModel = ModelType.Read(EventReader, DataSwapType.NoSwap);
                                        EventType TempEvent = EventType.Read(EventReader, DataSwapType.NoSwap, TempModel.usVersion);

                                        int TempStart = TempEvent.slBegin;
                                        int TempEnd = TempEvent.slEnd;

                                        // Matching begin and end offsets are taken to mean the
                                        // stored file already holds this event, so it is not
                                        // rewritten.
                                        if (StartPos == TempStart && EndPos == TempEnd)
                                        {
                                            EventFileExisted = true;
                                        }

                                        // When the raw event's begin equals its end, the existing
                                        // file is kept regardless of the offsets it holds.
                                        if (StartPos == EndPos)
                                        {
                                            EventFileExisted = true;
                                        }
                                    }
                                    catch (Exception exc)
                                    {
                                        // A read error leaves EventFileExisted false, so the file
                                        // is rewritten.
                                        AccessoryLibrary.ShowException(exc);
                                    }
                                    finally
                                    {
										if(EventReader != null) {
											EventReader.Close();
											EventReader.Dispose();
										}
                                    }
                                }
                            }
                            else
                            {
                                NewFile = true;
                            }

                            if (!EventFileExisted)
                            {
                                // Reading the event again leaves the stream just past this record,
                                // which is where the next event starts.
                                inReader.BaseStream.Seek(EvtPos1, SeekOrigin.Begin);
                                Event = EventType.Read(inReader, RawDataSwap, Model.usVersion);

                                // Saved because the datalog copy seeks elsewhere in the raw file;
                                // restored after the write so the event scan can continue.
                                long CurrentPosition = inReader.BaseStream.Position;

                                BinaryWriter OutWriter = null;
                                try
                                {
                                    PostMessage("Write To: " + EventFileNameEVT);
                                    // FileMode.Create truncates an existing file, so a rewrite
                                    // replaces its whole content.
                                    OutWriter = new BinaryWriter(new FileStream(EventFileNameEVT, FileMode.Create, FileAccess.Write));

                                    // The layout is model, event, then datalog records, which is
                                    // the order EvtToCsv reads them back.
                                    Model.Write(OutWriter);
                                    Event.Write(OutWriter);

                                    int DataLogStart = Event.slBegin;
                                    // A begin offset of zero or less means the event has no
                                    // datalogs, and the file holds only the two headers.
                                    if (DataLogStart > 0)
                                    {
                                        int DataLogEnd = Event.slEnd;
                                        bool LogRollOver = false;
                                        int MaxDataLogs = 0;

                                        // An end below the begin means the log wrapped inside the
                                        // circular area from 16384 up to 114688. With 16-byte
                                        // records, begin 114656 and end 16400 give (114688 -
                                        // 114656) / 16 = 2 records plus (16400 - 16384) / 16 + 1 =
                                        // 2 records, 4 in all.
                                        if (DataLogEnd < DataLogStart)
                                        {
                                            LogRollOver = true;
                                            int MaxDataLogBlock1 = (114688 - DataLogStart) / DatalogType.StaticRecSize;
                                            int MaxDataLogBlock2 = (DataLogEnd - 16384) / DatalogType.StaticRecSize + 1;
                                            MaxDataLogs = MaxDataLogBlock1 + MaxDataLogBlock2;
                                        }
                                        else
                                        {
                                            // The count includes the record at the end offset:
                                            // begin 16384 and end 16416 with 16-byte records give
                                            // 32 / 16 + 1 = 3.
                                            MaxDataLogs = (DataLogEnd - DataLogStart) / DatalogType.StaticRecSize + 1;
                                        }

                                        inReader.BaseStream.Seek(DataLogStart, SeekOrigin.Begin);
                                        long DLogPos = inReader.BaseStream.Position;
                                        for (int x1 = 0; x1 < MaxDataLogs; x1++)
                                        {
                                            DLogPos = inReader.BaseStream.Position;
                                            // Checked only for wrapped logs: once less than one
                                            // record fits before 114688, reading jumps back to the
                                            // start of the area at 16384.
                                            if (LogRollOver && (114688L - DLogPos) < DatalogType.StaticRecSize)
                                            {
                                                inReader.BaseStream.Seek(16384L, SeekOrigin.Begin);
                                            }
                                            DatalogType TestDLog = DatalogType.Read(inReader, RawDataSwap);
                                            // A null read stops the copy, leaving the file with
                                            // whatever records were already written.
                                            if (TestDLog == null)
                                                break;
                                            else
                                                TestDLog.Write(OutWriter);
                                        }
                                    }

                                    // Closed before the CSV step so the file is complete on disk
                                    // when it is read again; nulling it keeps the finally block
                                    // from closing it a second time.
                                    OutWriter.Close();
                                    OutWriter = null;

                                    string CSVFileName = SassUnit0000.GetFileName(FolderCSV, Model.UnitName, Event.tSchedule.StartTime, UtilityFunc.FileExtCSV);
                                    // The CSV is always regenerated from the event file just
                                    // written.
                                    EvtToCsv(EventFileNameEVT, CSVFileName);
                                    // NewFile is true only when no file existed at all; any
                                    // rewritten existing file is listed as updated.
                                    if (NewFile)
                                    {
                                        NewFileList.Add(EventFileNameEVT);
                                    }
                                    else
                                    {
                                        UpdatedFileList.Add(EventFileNameEVT);
                                    }
                                }
                                catch (Exception exc)
                                {
                                    // A failed write adds the file to neither list, and the scan
                                    // continues with the next event.
                                    AccessoryLibrary.ShowException(exc);
                                }
                                finally
                                {
									if(OutWriter != null) {
										OutWriter.Close();
										OutWriter.Dispose();
									}
                                }
                                // Returns to the position just after the current event record so
                                // the next iteration reads the following slot.
                                inReader.BaseStream.Seek(CurrentPosition, SeekOrigin.Begin);
                            }
                        }
                    }
                }
            }
            catch (Exception exc)
            {
                // Reached on failures outside the per-event blocks, such as opening or reading the
                // raw file's header; RawToEvt then moves on to the next raw file.
                AccessoryLibrary.ShowException(exc);
            }
            finally
            {
				if(inReader != null) {
					inReader.Close();
					inReader.Dispose();
				}
            }
        }

        /// <summary>
        /// The high byte is the major part, the next nibble the minor part and the low nibble the
        /// build, each formatted with HexFormat; 0x0213 splits into 2, 1 and 3.
        /// </summary>
        protected string VersionToString(short version)
        {
            int VersionMajor = version >> 8;
            int VersionMinor = (version & 0x00ff) >> 4;
            int VersionBuild = version & 0x000f;

            return VersionMajor.ToString(UtilityFunc.HexFormat) + InternalCtrlString.DOT + VersionMinor.ToString(UtilityFunc.HexFormat) + InternalCtrlString.DOT + VersionBuild.ToString(UtilityFunc.HexFormat);
        }
    }

    /// <summary>
    /// Builds the CSV report from an event file written by EFRM0010Parser: a header block of event
    /// settings, statistics and warnings, followed by one row per datalog record.
    /// </summary>
    public abstract class EFRM0020BinToCsv : EFRM0010Parser
    {
        /// <summary>
        /// ucSet1 is the only member and has the value 0, so every per-canister export below writes
        /// its rows only when usCanisters is 0.
        /// </summary>
        protected enum CanisterSet { ucSet1 }

        /// <summary>
        /// The base step always runs, even when no CSV name is given.
        /// </summary>
        public override void EvtToCsv(string FileNameEVT, string FileNameCSV)
        {
            base.EvtToCsv(FileNameEVT, FileNameCSV);
            if (string.IsNullOrEmpty(FileNameCSV))
                return;

            BinaryReader inReader = null;
            // The whole report is built in memory and written once at the end, so a failure
            // partway through writes no CSV at all.
            StringBuilder SBCsv = new StringBuilder();
            try
            {
                inReader = new BinaryReader(new FileStream(FileNameEVT, FileMode.Open, FileAccess.Read));

                ModelType Model = ModelType.Read(inReader, DataSwapType.NoSwap);
                EventType Event = EventType.Read(inReader, DataSwapType.NoSwap, Model.usVersion);

                // Both records must be read; otherwise nothing is written and no message is
                // posted.
                if ((Model != null) && (Event != null))
                {
                    SBCsv.AppendLine("File:" + CsvSeparator + Path.GetFileName(FileNameEVT) + CsvSeparator);
                    SBCsv.AppendLine(string.Empty);

                    ExportEvent(Model, Event, SBCsv);

                    ExportDatalogHeader(Event, SBCsv);

                    // Datalogs are read until a null read or a record with a zero timestamp, which
                    // is treated as the end marker.
                    DatalogType Datalog = DatalogType.Read(inReader, DataSwapType.NoSwap);
                    while (Datalog != null)
                    {
                        if (Datalog.slTimeStamp == 0)
                            break;
                        ExportDatalog(Event, Datalog, SBCsv);
                        Datalog = DatalogType.Read(inReader, DataSwapType.NoSwap);
                    }

                    PostMessage("Write To: " + FileNameCSV);

                    InternalFileReadWriteUtility.WriteToFile(FileNameCSV, SBCsv.ToString());
                }
            }
            catch (Exception exc)
            {
                InternalAccessoryLibrary.ShowException(exc);
            }
            finally
            {
				if(inReader != null) {
					inReader.Close();
					inReader.Dispose();
				}
            }
        }

        /// <summary>
        /// Writes the event sections in a fixed order. By the labels used, tStat index 0 holds
        /// filter 1 temperature, 1 holds canister flow, 3 holds ambient temperature and 4 holds
        /// barometric pressure.
        /// </summary>
        private void ExportEvent(ModelType tModel, EventType tEvent, StringBuilder SB)
        {
            SB.AppendLine("Firmware:" + CsvSeparator + VersionToString(tModel.usVersion) + CsvSeparator);
            SB.AppendLine(string.Empty);

            SB.AppendLine("Event" + CsvSeparator);
            SB.AppendLine("Status:" + CsvSeparator + tEvent.tSchedule.StatusString + CsvSeparator);
            SB.AppendLine("Start:" + CsvSeparator + tEvent.tSchedule.StartTime.ToString(UtilityFunc.ISO_DateTimeFormat) + CsvSeparator);
            SB.AppendLine("Stop:" + CsvSeparator + tEvent.tSchedule.StopTime.ToString(UtilityFunc.ISO_DateTimeFormat) + CsvSeparator);
            SB.AppendLine("Elapse:" + CsvSeparator + tEvent.tSchedule.TsElapsed.ToTimeSpanString() + CsvSeparator);
            SB.AppendLine("Unit ID:" + CsvSeparator + tModel.ssUnitID.ToString() + CsvSeparator);
            SB.AppendLine("Canister ID:" + CsvSeparator + tEvent.tSchedule.usCassetteID.ToString() + CsvSeparator);
            SB.AppendLine("PM Type:" + CsvSeparator + tEvent.tSchedule.PMtypeString + CsvSeparator);
            SB.AppendLine("Std-T:" + CsvSeparator + tEvent.tSchedule.StandardTemperatureString + CsvSeparator);
            SB.AppendLine(string.Empty);

            SB.AppendLine("Event Average Parameters" + CsvSeparator);
            SB.AppendLine("Ambient Temperature:" + CsvSeparator + SassUnit0000.IntToDouble(tEvent.tStat[3].ssMean, 10.0).ToString(UtilityFunc.OneDecimalFormat) + CsvSeparator + "C" + CsvSeparator);
            // Pressure is printed as the stored integer with no scaling, unlike the temperatures.
            SB.AppendLine("Barometric Pressure:" + CsvSeparator + tEvent.tStat[4].ssMean.ToString() + CsvSeparator + "mmHg" + CsvSeparator);

            ExportFilterTemperatureStat(tEvent, SB);
            SB.AppendLine(string.Empty);

            SB.AppendLine("Event Flow Statistics" + CsvSeparator);
            ExportFlowStats(tModel, tEvent, SB);

            SB.AppendLine(string.Empty);

            SB.AppendLine("Event Maximum/Minimum Statistics" + CsvSeparator);
            SB.AppendLine("Ambient Temperature:" + CsvSeparator);
            SB.AppendLine("Maximum:" + CsvSeparator + SassUnit0000.IntToDouble(tEvent.tStat[3].ssMax, 10.0).ToString(UtilityFunc.OneDecimalFormat) + CsvSeparator + "C" + CsvSeparator + tEvent.tStat[3].TimeMax.ToString(UtilityFunc.ISO_DateTimeFormat) + CsvSeparator);
            SB.AppendLine("Minimum:" + CsvSeparator + SassUnit0000.IntToDouble(tEvent.tStat[3].ssMin, 10.0).ToString(UtilityFunc.OneDecimalFormat) + CsvSeparator + "C" + CsvSeparator + tEvent.tStat[3].TimeMin.ToString(UtilityFunc.ISO_DateTimeFormat) + CsvSeparator);
            SB.AppendLine(string.Empty);
            SB.AppendLine("Barometric Pressure:" + CsvSeparator);
            SB.AppendLine("Maximum:" + CsvSeparator + tEvent.tStat[4].ssMax.ToString() + CsvSeparator + "mmHg" + CsvSeparator + tEvent.tStat[4].TimeMax.ToString(UtilityFunc.ISO_DateTimeFormat) + CsvSeparator);
            SB.AppendLine("Minimum:" + CsvSeparator + tEvent.tStat[4].ssMin.ToString() + CsvSeparator + "mmHg" + CsvSeparator + tEvent.tStat[4].TimeMin.ToString(UtilityFunc.ISO_DateTimeFormat) + CsvSeparator);
            SB.AppendLine(string.Empty);

            SB.AppendLine("Filter Temperature:" + CsvSeparator);
            ExportFilterMinMaxTemperature(tEvent, SB);

            SB.AppendLine(string.Empty);

            SB.AppendLine("Warnings" + CsvSeparator);
            ExportMaxFilterWarning(tEvent, SB);
            SB.AppendLine(string.Empty);
            ExportMaxFilterDiff(tEvent, SB);
            SB.AppendLine(string.Empty);

            // A nonzero warning setting means an elapsed-time limit was set; the actual elapsed
            // time is printed against it, and equal values print " < ".
            if (tEvent.tWarn.slElapseWarning != 0)
            {
                TimeSpan tsEvent = TimeSpan.FromSeconds(tEvent.tSchedule.slElapsed);
                TimeSpan tsSetup = TimeSpan.FromSeconds(tEvent.tWarn.slElapseWarning);
                SB.Append("Elapse:" + CsvSeparator + "Yes" + CsvSeparator);
                SB.Append(tsEvent.ToTimeSpanString() + CsvSeparator);
                if (tEvent.tSchedule.slElapsed > tEvent.tWarn.slElapseWarning)
                    SB.Append(" > " + CsvSeparator);
                else
                    SB.Append(" < " + CsvSeparator);
                SB.Append(tsSetup.ToTimeSpanString() + CsvSeparator);
                SB.AppendLine();
            }
            else
                SB.AppendLine("Elapse:" + CsvSeparator + "No" + CsvSeparator);
            SB.AppendLine(string.Empty);

            SB.AppendLine(string.Empty);

            // The three separators push the unit label over the value column that
            // ExportFlowWarning writes.
            SB.AppendLine("Flow Warnings" + CsvSeparator + CsvSeparator + CsvSeparator + "L/Min" + CsvSeparator);
            ExportFlowWarning(tEvent, SB);

            ExportPowerFailure(tEvent, SB);
        }

        /// <summary>
        /// Writes filter 1's mean temperature only for the single-canister setting; for any other
        /// count the section stays empty.
        /// </summary>
        private void ExportFilterTemperatureStat(EventType tEvent, StringBuilder SB)
        {
            short TotalCanisters = tEvent.tSchedule.usCanisters;

            if (TotalCanisters == (int)CanisterSet.ucSet1)
            {
                SB.AppendLine("Filter 1 Temperature:" + CsvSeparator + SassUnit0000.IntToDouble(tEvent.tStat[0].ssMean, 10.0).ToString(UtilityFunc.OneDecimalFormat) + CsvSeparator + "C" + CsvSeparator);
            }
        }

        /// <summary>
        /// Firmware at or above Version200 adds a Vol-Std column, and the data row below adds the
        /// matching value under the same check, so the header and row stay aligned.
        /// </summary>
        private void ExportFlowStats(ModelType tModel, EventType tEvent, StringBuilder SB)
        {
            if (tModel.usVersion >= (short)FirmwareVersion.Version200)
            {

                SB.Append(CsvSeparator);
                SB.Append("Vol-Act(m3)" + CsvSeparator);
                SB.Append("Vol-Std(m3)" + CsvSeparator);
                SB.Append("CV(%)" + CsvSeparator);
                SB.Append("Flow(L/min)" + CsvSeparator);
                SB.Append("Std Dev(L/min)" + CsvSeparator);
                SB.AppendLine();
            }
            else
            {
                SB.Append(CsvSeparator);
                SB.Append("Volume(m3)" + CsvSeparator);
                SB.Append("CV(%)" + CsvSeparator);
                SB.Append("Flow(L/min)" + CsvSeparator);
                SB.Append("Std Dev(L/min)" + CsvSeparator);
                SB.AppendLine();
            }

            short TotalCanisters = tEvent.tSchedule.usCanisters;


            if (TotalCanisters == (int)CanisterSet.ucSet1)
            {
                SB.Append("Canister 1:" + CsvSeparator);
                double Volume = SassUnit0000.IntToDouble(tEvent.tStat[1].ssIEngr, 1000.0);
                // Precision follows magnitude: 0.5 prints with three decimals, 5.25 with two, and
                // 12.3 with one.
                if (Volume < 1)
                    SB.Append(Volume.ToString(UtilityFunc.ThreeDecimalFormat) + CsvSeparator);
                else if (Volume < 10)
                    SB.Append(Volume.ToString(UtilityFunc.TwoDecimalFormat) + CsvSeparator);
                else
                    SB.Append(Volume.ToString(UtilityFunc.OneDecimalFormat) + CsvSeparator);
                if (tModel.usVersion >= (short)FirmwareVersion.Version200)
                {
                    double VolStd = SassUnit0000.IntToDouble(tEvent.ssVolStd, 1000.0);
                    if (VolStd < 1)
                        SB.Append(VolStd.ToString(UtilityFunc.ThreeDecimalFormat) + CsvSeparator);
                    else if (VolStd < 10)
                        SB.Append(VolStd.ToString(UtilityFunc.TwoDecimalFormat) + CsvSeparator);
                    else
                        SB.Append(VolStd.ToString(UtilityFunc.OneDecimalFormat) + CsvSeparator);
                }

                // CV, mean flow and standard deviation come from the same tStat entry as the
                // volume.
                SB.Append(SassUnit0000.IntToDouble(tEvent.tStat[1].ssCV, 10.0).ToString(UtilityFunc.OneDecimalFormat) + CsvSeparator);
                SB.Append(SassUnit0000.IntToDouble(tEvent.tStat[1].ssMean, 100.0).ToString(UtilityFunc.TwoDecimalFormat) + CsvSeparator);
                SB.Append(SassUnit0000.IntToDouble(tEvent.tStat[1].ssStdDev, 100.0).ToString(UtilityFunc.TwoDecimalFormat) + CsvSeparator);
                SB.AppendLine();
            }
        }

        /// <summary>
        /// Filter 1 maximum and minimum temperatures with their times, written only for the
        /// single-canister setting.
        /// </summary>
        private void ExportFilterMinMaxTemperature(EventType tEvent, StringBuilder SB)
        {
            short TotalCanisters = tEvent.tSchedule.usCanisters;
            if (TotalCanisters == (int)CanisterSet.ucSet1)
            {
                SB.AppendLine("Filter 1:" + CsvSeparator);
                SB.AppendLine("Maximum:" + CsvSeparator + SassUnit0000.IntToDouble(tEvent.tStat[0].ssMax, 10.0).ToString(UtilityFunc.OneDecimalFormat) + CsvSeparator + "C" + CsvSeparator + tEvent.tStat[0].TimeMax.ToString(UtilityFunc.ISO_DateTimeFormat) + CsvSeparator);
                SB.AppendLine("Minimum:" + CsvSeparator + SassUnit0000.IntToDouble(tEvent.tStat[0].ssMin, 10.0).ToString(UtilityFunc.OneDecimalFormat) + CsvSeparator + "C" + CsvSeparator + tEvent.tStat[0].TimeMin.ToString(UtilityFunc.ISO_DateTimeFormat) + CsvSeparator);

            }
        }

        /// <summary>
        /// A nonzero warning timestamp is what marks the warning as raised; its time is printed
        /// beside it.
        /// </summary>
        private void ExportMaxFilterWarning(EventType tEvent, StringBuilder SB)
        {
            short TotalCanisters = tEvent.tSchedule.usCanisters;

            if (TotalCanisters == (int)CanisterSet.ucSet1)
            {
                if (tEvent.tWarn.slFilterWarningTimeStamp[0] != 0)
                {
                    DateTime tmpDate = UtilityFunc.GetDateTime(tEvent.tWarn.slFilterWarningTimeStamp[0]);
                    SB.AppendLine("Filter 1:" + CsvSeparator + "Yes" + CsvSeparator + tmpDate.ToString(UtilityFunc.ISO_DateTimeFormat) + CsvSeparator);
                }
                else
                    SB.AppendLine("Filter 1:" + CsvSeparator + "No" + CsvSeparator);
            }
        }

        /// <summary>
        /// Unlike the other warning sections, no line at all is written when the timestamp is zero.
        /// </summary>
        private void ExportMaxFilterDiff(EventType tEvent, StringBuilder SB)
        {
            short TotalCanisters = tEvent.tSchedule.usCanisters;


            if (TotalCanisters == (int)CanisterSet.ucSet1)
            {
                if (tEvent.tWarn.slFilterTimeStamp[0] != 0)
                {
                    DateTime tmpDate = UtilityFunc.GetDateTime(tEvent.tWarn.slFilterTimeStamp[0]);
                    SB.AppendLine("Filter 1 Max dT:" + CsvSeparator + SassUnit0000.IntToDouble(tEvent.tWarn.ssFilterDiff[0], 10.0).ToString(UtilityFunc.OneDecimalFormat) + CsvSeparator + "C" + CsvSeparator + tmpDate.ToString(UtilityFunc.ISO_DateTimeFormat) + CsvSeparator);
                }
            }
        }

        /// <summary>
        /// A nonzero stored flow marks a flow warning for canister 1. The cut-off row does not
        /// depend on the canister count; it is written only when ShowFlowCutOffWarning is set and a
        /// cut-off canister is recorded.
        /// </summary>
        private void ExportFlowWarning(EventType tEvent, StringBuilder SB)
        {
            short TotalCanisters = tEvent.tSchedule.usCanisters;

            if (TotalCanisters == (int)CanisterSet.ucSet1)
            {
                if (tEvent.tWarn.ssFlow[0] != 0)
                {
                    SB.Append("Canister:" + CsvSeparator);
                    SB.Append("1" + CsvSeparator);
                    SB.Append("Yes" + CsvSeparator);
                    SB.Append(SassUnit0000.IntToDouble(tEvent.tWarn.ssFlow[0], 100.0).ToString(UtilityFunc.TwoDecimalFormat) + CsvSeparator);
                    SB.Append(UtilityFunc.GetDateTime(tEvent.tWarn.slFlowTimeStamp[0]).ToString(UtilityFunc.ISO_DateTimeFormat) + CsvSeparator);
                    SB.AppendLine();
                }
                else
                {
                    SB.Append("Canister:" + CsvSeparator);
                    SB.Append("1" + CsvSeparator);
                    SB.Append("No" + CsvSeparator);
                    SB.AppendLine();
                }
            }
            if (ShowFlowCutOffWarning)
            {
                if (tEvent.tWarn.ssFlowCutCan != 0)
                {
                    SB.Append("Canister:" + CsvSeparator);
                    SB.Append(tEvent.tWarn.ssFlowCutCan.ToString() + CsvSeparator);
                    SB.Append("CutOff" + CsvSeparator);
                    SB.Append(SassUnit0000.IntToDouble(tEvent.tWarn.ssFlowCutValue, 100.0).ToString(UtilityFunc.TwoDecimalFormat) + CsvSeparator);
                    SB.Append(tEvent.tWarn.FlowCutTimeStamp.ToString(UtilityFunc.ISO_DateTimeFormat) + CsvSeparator);
                    SB.AppendLine();
                }
            }
        }

        /// <summary>
        /// Checks ten timestamp slots, skips zero ones and numbers each line by its slot, so empty
        /// slots show up as gaps in the numbering.
        /// </summary>
        private void ExportPowerFailure(EventType tEvent, StringBuilder SB)
        {
            SB.AppendLine();

            SB.AppendLine("Power Failure" + CsvSeparator);
            SB.AppendLine("Event" + CsvSeparator + "Date/Time" + CsvSeparator);
            for (int x = 0; x < 10; ++x)
            {
                if (tEvent.tWarn.slTimeStamp[x] != 0)
                {
                    DateTime Temp = UtilityFunc.GetDateTime(tEvent.tWarn.slTimeStamp[x]);
                    SB.AppendLine((x + 1).ToString() + CsvSeparator + Temp.ToString(UtilityFunc.ISO_DateTimeFormat) + CsvSeparator);
                }
            }
        }

        /// <summary>
        /// The column order here must match the values written by ExportDatalog.
        /// </summary>
        private void ExportDatalogHeader(EventType tEvent, StringBuilder SB)
        {
            short TotalCanisters = tEvent.tSchedule.usCanisters;
            if (TotalCanisters == (int)CanisterSet.ucSet1)
            {
                SB.AppendLine();

                SB.AppendLine("Time" + CsvSeparator + "Ambient Temperature" + CsvSeparator + "Ambient Pressure" + CsvSeparator + "Filter 1 Temperature" + CsvSeparator + "Flow(1)" + CsvSeparator + "Pump Box Temperature" + CsvSeparator);
            }
        }

        /// <summary>
        /// Each row takes ssMean entries 3, 4, 0, 1 and 5 in that order to match the header; entry
        /// 4 is printed unscaled and entry 2 is not used.
        /// </summary>
        private void ExportDatalog(EventType tEvent, DatalogType tDatalog, StringBuilder SB)
        {
            short TotalCanisters = tEvent.tSchedule.usCanisters;

            if (TotalCanisters == (int)CanisterSet.ucSet1)
            {
                SB.AppendLine(tDatalog.TimeStamp.ToString(UtilityFunc.ISO_DateTimeFormat) + CsvSeparator + SassUnit0000.IntToDouble(tDatalog.ssMean[3], 10.0).ToString(UtilityFunc.OneDecimalFormat) + CsvSeparator + tDatalog.ssMean[4].ToString() + CsvSeparator + SassUnit0000.IntToDouble(tDatalog.ssMean[0], 10.0).ToString(UtilityFunc.OneDecimalFormat) + CsvSeparator + SassUnit0000.IntToDouble(tDatalog.ssMean[1], 100.0).ToString(UtilityFunc.TwoDecimalFormat) + CsvSeparator + SassUnit0000.IntToDouble(tDatalog.ssMean[5], 10.0).ToString(UtilityFunc.OneDecimalFormat) + CsvSeparator);
            }
        }
    }
}

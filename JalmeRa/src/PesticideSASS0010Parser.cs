/*
 * Splits raw unit dump files into one event file per qualifying schedule record, then has each
 * written event file turned into CSV. RawToEvt walks the raw file list and calls
 * ExecProcessRawDataFile for each one. That method reads a model record and a table of event
 * records. It skips events whose status is out of range or whose destination file already holds
 * the same buffer pointers, and otherwise writes the model record, the event record and the
 * datalog records the event's pointers select. Shared state it fills: LastUnitName,
 * LastEventStartTime, LastEventStopTime, NewFileList and UpdatedFileList.
 */
using System;
using System.IO;
using System.Windows.Forms;
using ClassLibraryBase;

namespace JalmeRa
{
    public abstract class PesticideSASS0010Parser : PesticideSASS0000DataStructure
    {
        #region 0000 Methods
        /// <summary>
        /// Runs the base conversion first, then processes each event file in list order;
        /// ExecProcessRawDataFile catches its own exceptions, so a failure in one file is shown and
        /// the loop moves on to the next.
        /// </summary>
        public override void RawToEvt(RawFileSetType RawFileSet, DataSwapType RawDataSwap)
        {
            base.RawToEvt(RawFileSet, RawDataSwap);            
            foreach (var item in RawFileSet.EventFileList) {
                PostMessage("Processing..." + item.FileName);
                ExecProcessRawDataFile(item.FileName, RawDataSwap);
            }
        }
        #endregion

        #region 0010 Methods
        /// <summary>
        /// Reads the raw file with RawDataSwap byte order: a model record, then a table of
        /// equal-size event records filling the space before offset 16384. Datalog records are
        /// reached by seeking to the absolute offsets each event stores in slBegin and slEnd.
        /// </summary>
        private void ExecProcessRawDataFile(string EventFileName, DataSwapType RawDataSwap)
        {
            BinaryReader BufReader = null;
            try {
                BufReader = new BinaryReader(new FileStream(EventFileName, FileMode.Open, FileAccess.Read));
                var MD = ModelType.Read(BufReader, RawDataSwap);
                LastUnitName = MD.UnitName;
                int ModelDataSize = MD.RecSize;
                // The first event record is read only to learn RecSize; the stream is then rewound
                // so the loop reads that same record again as entry 0.
                long pos = BufReader.BaseStream.Position;
                EventType ED = EventType.Read(BufReader, RawDataSwap);
                int RecSize = ED.RecSize;
                BufReader.BaseStream.Seek(pos, SeekOrigin.Begin);
                // Example: with ModelDataSize 64 and RecSize 320, (16384 - 64) / 320 = 51 records
                // are read; integer division drops any remainder.
                int RecCount = (16384 - ModelDataSize) / RecSize;
                for (int i = 0; i < RecCount; i++) {
                    // Keeps the Windows Forms message loop running while long files are processed.
                    Application.DoEvents();
                    long StartPos = BufReader.BaseStream.Position;
                    ED = EventType.Read(BufReader, RawDataSwap);
                    // A null read ends the table early.
                    if (ED == null) break;

                    //Check All Pointers
                    int CurBufBegin = ED.slBegin;
                    int CurBufEnd = ED.slEnd;                    
                    // These and LastUnitName are updated for every record read, not only the ones
                    // written, so after the loop they hold the last table entry.
                    LastEventStartTime = ED.tSchedule.StartTime;
                    LastEventStopTime = ED.tSchedule.StopTime;

                    // Only statuses strictly between ssIdle and ssNoElapse are exported; both
                    // bounds are excluded.
                    if (ED.tSchedule.usStatus > (int)SassSampleScheduleStatus.ssIdle && ED.tSchedule.usStatus < (int)SassSampleScheduleStatus.ssNoElapse) {
                        // The name is built from folder, unit name and start time, so records with
                        // the same unit and start time map to the same file.
                        string EventDestFileName = SassUnit0000.GetFileName(FolderEVT, MD.UnitName, ED.tSchedule.StartTime, UtilityFunc.FileExtEVT);
                        bool EventExist = false;
                        bool NewFlag = false;
                        // An existing file is compared only when it can hold at least the model
                        // record and one event record; a shorter file, or one whose read throws,
                        // leaves EventExist false and is rewritten as an update.
                        if (System.IO.File.Exists(EventDestFileName)) {
                            if (UtilityFunc.GetFileSize(EventDestFileName) >= (ModelDataSize + RecSize)) {
                                BinaryReader BR = null;
                                try {
                                    BR = new BinaryReader(new FileStream(EventDestFileName, FileMode.Open, FileAccess.Read));
                                    // Files this method writes are read back with NoSwap whatever
                                    // RawDataSwap is.
                                    ModelType.Read(BR, DataSwapType.NoSwap);
                                    EventType TempEvent1 = EventType.Read(BR, DataSwapType.NoSwap);
                                    int BufBegin1 = TempEvent1.slBegin;
                                    int BufEnd1 = TempEvent1.slEnd;
                                    if (CurBufBegin == BufBegin1 && BufEnd1 == CurBufEnd) {
                                        EventExist = true;
                                    }
                                    // An event whose begin and end pointers are equal is treated
                                    // as already present and is not rewritten.
                                    if (CurBufBegin == CurBufEnd)
                                        EventExist = true;
                                } catch (Exception ex) {
                                    AccessoryLibrary.ShowException(ex);
                                } finally {
                                    if (BR != null) {
                                        BR.Close(); BR.Dispose();
                                    }
                                }
                            }
                        } else {
                            NewFlag = true;
                        }
                        
                        if (!EventExist) {
                            //-- Write Event Data to File --------------------
                            BufReader.BaseStream.Seek(StartPos, SeekOrigin.Begin);
                            ED = EventType.Read(BufReader, RawDataSwap);
                            long NextEventStartPos = BufReader.BaseStream.Position;
                            BinaryWriter BufWriter = null;
                            try {
                                PostMessage("Write To: " + EventDestFileName);
                                BufWriter = new BinaryWriter(new FileStream(EventDestFileName, FileMode.Create, FileAccess.Write));
                                MD.Write(BufWriter);
                                ED.Write(BufWriter);
                                // A begin pointer of zero or less writes the event file with no
                                // datalog records.
                                int StartIdx = ED.slBegin, EndIdx;
                                if (StartIdx > 0) {
                                    EndIdx = ED.slEnd;
                                    //-- Scan Data is roundrobin -----------------------
                                    bool RoundRobin = false;
                                    // Example without wrap: StaticRecSize 20, StartIdx 20000 and
                                    // EndIdx 20040 give 40 / 20 + 1 = 3 slots, both ends
                                    // inclusive.
                                    int SlotCount = 0;
                                    //-- [BufBegin] --> [xxxxxx] --> [BufEnd] -------------
                                    if (EndIdx < StartIdx) {
                                        //[BufBegin] --> [******] --> [xxxxxxxx] --> [BufEnd]
                                        RoundRobin = true;
                                        // When the end pointer lies below the begin pointer the
                                        // data wraps: SlotCount1 counts records from StartIdx up
                                        // to 114614 and SlotCount2 counts from 16384 up to EndIdx,
                                        // each range inclusive.
                                        int SlotCount1 = (114614 - StartIdx) / DatalogType.StaticRecSize + 1;
                                        int SlotCount2 = (EndIdx - 16384) / DatalogType.StaticRecSize + 1;
                                        SlotCount = SlotCount1 + SlotCount2; 
                                    } else {
                                        //[BufBegin] --> [xxxxxx] --> [BufEnd]
                                        SlotCount = (EndIdx - StartIdx) / DatalogType.StaticRecSize + 1;
                                    }
                                    // Pointers are absolute offsets into the raw file.
                                    BufReader.BaseStream.Seek(StartIdx, SeekOrigin.Begin);
                                    long BufReaderBeginPos = BufReader.BaseStream.Position;
                                    for (int j = 0; j < SlotCount; j++) {
                                        BufReaderBeginPos = BufReader.BaseStream.Position;
                                        // In wrap mode, before each read, if fewer than
                                        // StaticRecSize bytes remain before offset 114688 the
                                        // reader jumps back to 16384, so no record is read across
                                        // that boundary.
                                        if (RoundRobin) {
                                            //Handler RoundRobin
                                            if ((114688L - BufReaderBeginPos) < DatalogType.StaticRecSize) {
                                                BufReader.BaseStream.Seek(16384L, SeekOrigin.Begin);
                                            }
                                        }
                                        DatalogType DL = DatalogType.Read(BufReader, RawDataSwap);
                                        // A null read stops the copy; records already written stay
                                        // in the event file.
                                        if (DL == null) break;
                                        DL.Write(BufWriter);
                                    }
                                }
                                // Closing here flushes the event file and releases it so EvtToCsv
                                // can open it for reading; setting null keeps the finally block
                                // from closing it twice.
                                BufWriter.Close(); BufWriter.Dispose(); BufWriter = null;
                                //-- Write to Event to Csv File -------------------
                                string DestCsvFileName = SassUnit0000.GetFileName(FolderCSV, MD.UnitName, ED.tSchedule.StartTime, UtilityFunc.FileExtCSV);
                                EvtToCsv(EventDestFileName, DestCsvFileName);
                                // NewFlag is set only when no destination file existed, so a
                                // rewritten existing file is listed as updated.
                                if (NewFlag) {
                                    NewFileList.Add(EventDestFileName);
                                } else {
                                    UpdatedFileList.Add(EventDestFileName);
                                }
                            } catch (Exception ex) {
                                AccessoryLibrary.ShowException(ex);
                            } finally {
                                if (BufWriter != null) {
                                    BufWriter.Close(); BufWriter.Dispose();
                                }
                            }
                            // Returns the reader to the next event record after the datalog copy
                            // moved it; this runs even if writing threw, since the catch above
                            // handles that.
                            BufReader.BaseStream.Seek(NextEventStartPos, SeekOrigin.Begin);
                        }
                    }
                }
            } catch (Exception ex) {
                AccessoryLibrary.ShowException(ex);
            } finally {
                if (BufReader != null) {
                    BufReader.Close(); BufReader.Dispose();
                }
            }
        }
        #endregion
        #region 0020 Methods
        /// <summary>
        /// Splits the version into its high and low byte, formats each with HexFormat and joins
        /// them with CtrlString.DOT; for 0x0203 the parts are 2 and 3.
        /// </summary>
        protected string VersionToString(short version)
        {
            string result = (version >> 8).ToString(UtilityFunc.HexFormat) + CtrlString.DOT + (version & 0xff).ToString(UtilityFunc.HexFormat);
            return result;
        }
        #endregion 0020
    }
}

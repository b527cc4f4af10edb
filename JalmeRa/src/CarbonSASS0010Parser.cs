/*
 * Splits raw instrument download files into per-event EVT files and converts each new or changed
 * one to CSV. RawToEvt walks the raw file list and hands each file to ExecProcessRawDataFile. That
 * method reads a model header, then a table of fixed-size event records that fits before byte
 * offset 16384, then copies each qualifying event's datalog records from the area that starts at
 * 16384 and may wrap around. Each written EVT file holds the model record, one event record and
 * its datalog records, and is passed straight to EvtToCsv. LastUnitName, LastEventStartTime,
 * LastEventStopTime, NewFileList and UpdatedFileList are shared state filled in along the way.
 */
namespace JalmeRa
{
    using ClassLibraryBase;
    using System;
    using System.IO;
    using System.Windows.Forms;

    /// <summary>
    /// CarbonSASS0010Parser Parser
    /// </summary>
    public abstract class CarbonSASS0010Parser : CarbonSASS0000DataStructure
    {
        #region RawToEvt 

        /// <summary>
        /// Raw To Evt
        /// </summary>
        /// <param name="RawFileSet"></param>
        /// <param name="RawDataSwap"></param>
        public override void RawToEvt(RawFileSetType RawFileSet, DataSwapType RawDataSwap)
        {
            base.RawToEvt(RawFileSet, RawDataSwap);

            // Files are handled one by one in list order; ExecProcessRawDataFile catches its own
            // failures, so a bad file does not stop the ones after it.
            foreach (RawFileSetType.FileInfo tFileInfo in RawFileSet.EventFileList)
            {
                PostMessage("Processing..." + tFileInfo.FileName);
                ExecProcessRawDataFile(tFileInfo.FileName, RawDataSwap);
            }
        }

        /// <summary>
        /// Exec Process Raw Data File
        /// </summary>
        /// <param name="EventFileName"></param>
        private void ExecProcessRawDataFile(string EventFileName, DataSwapType RawDataSwap)
        {
            string OutputFileNameEVT = string.Empty;

            BinaryReader BR = null;

            try
            {
                BR = new BinaryReader(new FileStream(EventFileName, FileMode.Open, FileAccess.Read));

                // The raw model header is read with the caller's swap mode, while EVT files
                // written later are reread with NoSwap.
                CarbonSASS0000DataStructure.ModelType tModel = CarbonSASS0000DataStructure.ModelType.Read(BR, RawDataSwap);

                // Only the last processed file's unit name remains here after the loop.
                LastUnitName = tModel.UnitName;
                int ModelSize = tModel.RecSize;
                // Position just after the model header, where the event table begins.
                long StartEventPosition = BR.BaseStream.Position;

                // This first read only measures the event record size; the seek below rewinds so
                // the loop reads the first event again.
                CarbonSASS0000DataStructure.EventType tEvent = CarbonSASS0000DataStructure.EventType.Read(BR, RawDataSwap);
                int EventSize = tEvent.RecSize;

                BR.BaseStream.Seek(StartEventPosition, SeekOrigin.Begin);

                // EventCount
                int EventCountIndex = (16384 - ModelSize) / EventSize;
                // The event table fills the space between the model header and offset 16384, so
                // the slot count is the integer quotient; a 256-byte model and 512-byte events
                // would give (16384 - 256) / 512 = 31 slots, with 128 bytes left over.
                for (int I = 0; I < EventCountIndex; I++)
                {
                    // Pumps the Windows Forms message queue so the window can repaint and show
                    // posted messages while a long file is parsed.
                    Application.DoEvents();

                    // Start of this event record, used to reread it if it has to be written out.
                    long SavedPosition = BR.BaseStream.Position;
                    tEvent = CarbonSASS0000DataStructure.EventType.Read(BR, RawDataSwap);

                    // A null event ends the table early; later slots are not examined.
                    if (tEvent == null)
                    {
                        break; 
                    }

                    int IdxStart = tEvent.slBegin;
                    int IdxEnd = tEvent.slEnd;

                    // These times are updated for every event read, including ones the status
                    // check below skips.
                    LastEventStartTime = tEvent.tSchedule.StartTime;
                    LastEventStopTime = tEvent.tSchedule.StopTime;
                    // Only statuses 1 through 6 produce an EVT file; 0 and 7 or higher are
                    // skipped.
                    if (tEvent.tSchedule.usStatus > 0 && tEvent.tSchedule.usStatus < 7)
                    {
                        // The name depends on unit name and event start time, so a later download
                        // of the same event maps to the same file.
                        OutputFileNameEVT = SassUnit0000.GetFileName(FolderEVT, tModel.UnitName, tEvent.tSchedule.StartTime, UtilityFunc.FileExtEVT);

                        bool flagFileExists = false;
                        bool flagIsNewFile = false;
                        if (File.Exists(OutputFileNameEVT))
                        {
                            // A file shorter than one model plus one event record is not compared
                            // and is rewritten, counted as updated rather than new.
                            if (UtilityFunc.GetFileSize(OutputFileNameEVT) >= ModelSize + EventSize)
                            {
                                BinaryReader BRCheck = null;
                                try
                                {
                                    BRCheck = new BinaryReader(new FileStream(OutputFileNameEVT, FileMode.Open, FileAccess.Read));

                                    // The stored file is read with NoSwap because this class wrote
                                    // it; the model record is read only to move past it.
                                    CarbonSASS0000DataStructure.ModelType.Read(BRCheck, DataSwapType.NoSwap);
                                    CarbonSASS0000DataStructure.EventType tCheckEvent = CarbonSASS0000DataStructure.EventType.Read(BRCheck, DataSwapType.NoSwap);

                                    int CheckIdxStart = tCheckEvent.slBegin;
                                    int CheckIdxEnd = tCheckEvent.slEnd;

                                    // The same datalog start and end means the stored copy already
                                    // matches, so writing is skipped.
                                    if (IdxStart == CheckIdxStart && IdxEnd == CheckIdxEnd)
                                    {
                                        flagFileExists = true;
                                    }

                                    // An event whose start equals its end is not rewritten once
                                    // any full-size file with its name exists, whatever that
                                    // file's range.
                                    if (IdxStart == IdxEnd)
                                    {
                                        flagFileExists = true;
                                    }
                                }
                                catch (Exception Ex)
                                {
                                    // A failed comparison is reported and leaves flagFileExists
                                    // false, so the file is rewritten.
                                    AccessoryLibrary.ShowException(Ex);
                                }
                                finally
                                {
                                    if (BRCheck != null)
                                    {
                                        BRCheck.Close();
                                        BRCheck.Dispose();
                                    }
                                }
                            }
                        }
                        else
                        {
                            // Only a missing file counts as new; overwrites go to UpdatedFileList.
                            flagIsNewFile = true;
                        }

                        if (flagFileExists == false)
                        {
                            // The event is reread from its saved slot, and CurrPosition records
                            // where the next slot begins, since the datalog copy below moves the
                            // stream.
                            BR.BaseStream.Seek(SavedPosition, SeekOrigin.Begin);
                            tEvent = CarbonSASS0000DataStructure.EventType.Read(BR, RawDataSwap);
                            long CurrPosition = BR.BaseStream.Position;

                            BinaryWriter BW = null;
                            try
                            {
                                PostMessage("Write To: " + OutputFileNameEVT);
                                BW = new BinaryWriter(new FileStream(OutputFileNameEVT, FileMode.Create, FileAccess.Write));
                                
                                tModel.Write(BW);
                                tEvent.Write(BW);

                                // datalog
                                int Start = tEvent.slBegin;

                                // A start offset of 0 or less means no datalog, so the EVT file
                                // holds only the model and event records.
                                if (Start > 0)
                                {
                                    int End = tEvent.slEnd;
                                    bool flagIsLooping = false;
                                    int RecordCount = 0;

                                    // An end before the start means the datalog wrapped: records
                                    // run from Start to the top of the area, then again from 16384
                                    // to End.
                                    if (End < Start)
                                    {
                                        flagIsLooping = true;
                                        // Both ends are inclusive, hence the +1 per part; with a
                                        // record size of 10, Start 114600 and End 16404 give
                                        // (114614 - 114600) / 10 + 1 = 2 plus (16404 - 16384) / 10
                                        // + 1 = 3, so 5 records.
                                        int RecordCount1 = (114614 - Start) / CarbonSASS0000DataStructure.DatalogType.StaticRecSize + 1;
                                        int RecordCount2 = (End - 16384) / CarbonSASS0000DataStructure.DatalogType.StaticRecSize + 1;
                                        RecordCount = RecordCount1 + RecordCount2;
                                    }
                                    else
                                    {
                                        // End is the offset of the last record, so with size 10,
                                        // Start 16384 and End 16414 give 30 / 10 + 1 = 4 records.
                                        RecordCount = (End - Start) / CarbonSASS0000DataStructure.DatalogType.StaticRecSize + 1;
                                    }

                                    BR.BaseStream.Seek(Start, SeekOrigin.Begin);
                                    long TestStart = BR.BaseStream.Position;

                                    for (int J = 0 ; J < RecordCount ; J++)
                                    {
                                        TestStart = BR.BaseStream.Position;
                                        // In a wrapped log, when fewer bytes than one record
                                        // remain before offset 114688, reading continues from
                                        // 16384; unwrapped logs never jump.
                                        if (flagIsLooping == true && 114688- TestStart < CarbonSASS0000DataStructure.DatalogType.StaticRecSize)
                                        {
                                            BR.BaseStream.Seek(16384, SeekOrigin.Begin);
                                        }
                                        CarbonSASS0000DataStructure.DatalogType tdatalog = CarbonSASS0000DataStructure.DatalogType.Read(BR, RawDataSwap);
                                        // A null record stops the copy, leaving the EVT file with
                                        // the records read so far.
                                        if (tdatalog == null)
                                        {
                                            break;
                                        }
                                        tdatalog.Write(BW);
                                    }
                                }
                                // The writer is closed before EvtToCsv reopens the same file for
                                // reading, and nulled so the finally block does not close it a
                                // second time.
                                BW.Close();
                                BW.Dispose();
                                BW = null;

                                string FileNameCSV = SassUnit0000.GetFileName(FolderCSV, tModel.UnitName, tEvent.tSchedule.StartTime, UtilityFunc.FileExtCSV);
                                EvtToCsv(OutputFileNameEVT, FileNameCSV);

                                if (flagIsNewFile == true)
                                {
                                    NewFileList.Add(OutputFileNameEVT);
                                }
                                else
                                {
                                    UpdatedFileList.Add(OutputFileNameEVT);
                                }
                            }
                            catch (Exception Ex)
                            {
                                // Write or conversion failures are reported per event, and the
                                // loop goes on with the next event.
                                AccessoryLibrary.ShowException(Ex);
                            }
                            finally
                            {
                                if (BW != null)
                                {
                                    BW.Close();
                                    BW.Dispose();
                                }
                            }

                            // Restores the position after this event record so the next pass reads
                            // the following slot.
                            BR.BaseStream.Seek(CurrPosition, SeekOrigin.Begin);
                        }
                    }
                }
            }
            catch (Exception Ex)
            {
                // Any other failure ends work on this raw file; EVT files already written stay on
                // disk.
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
        #endregion RawToEvt

        /// <summary>
        /// Version To String
        /// </summary>
        /// <param name="version"></param>
        protected string VersionToString(short version)
        {
            // Splits the version into high and low bytes, each formatted with HexFormat and joined
            // by DOT; 0x0102 gives the parts 1 and 2.
            return (version >> 8).ToString(UtilityFunc.HexFormat) + CtrlString.DOT + (version & 0xFF).ToString(UtilityFunc.HexFormat);
        }
    }
}

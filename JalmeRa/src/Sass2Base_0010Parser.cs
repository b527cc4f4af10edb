/*
 * Converts raw event and datalog files into one .evt file per event, each with a matching CSV
 * export. RawToEvt reads every event record and every datalog record, then sorts both lists by
 * time. For each event it copies the datalog records inside the event's time window into an output
 * file that holds the event followed by those records. An event is skipped when its output file
 * already starts with an identical event. Records written for one event are removed from the
 * shared datalog list, so later events scan a shorter list.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using ClassLibraryBase;

namespace JalmeRa
{
    public abstract class Sass2Base_0010Parser : Sass2Base_0000DataStructure
    {
        /// <summary>
        /// Comparer for List.Sort. A null event sorts before any non-null event and two nulls are
        /// equal; otherwise events are ordered by tModel.slStartTime, ascending.
        /// </summary>
        static int SortEvent(EventType Event1, EventType Event2)
        {
            if (Event1 == null)
            {
                if (Event2 == null) return 0;
            }
            else
            {
                if (Event2 == null) return 1;
                if (Event1.tModel.slStartTime > Event2.tModel.slStartTime) return 1;
                if (Event1.tModel.slStartTime == Event2.tModel.slStartTime) return 0;
            }
            return -1;
        }
        /// <summary>
        /// Same ordering as SortEvent, applied to datalog records by Time. This leaves DataList in
        /// ascending time order, which the window scan below relies on.
        /// </summary>
        static int SortData(DatalogType Data1, DatalogType Data2)
        {
            if (Data1 == null)
            {
                if (Data2 == null) return 0;
            }
            else
            {
                if (Data2 == null) return 1;
                if (Data1.Time > Data2.Time) return 1;
                if (Data1.Time == Data2.Time) return 0;
            }
            return -1;
        }

        public override void RawToEvt(RawFileSetType RawFileSet, DataSwapType RawDataSwap)
        {
            base.RawToEvt(RawFileSet, RawDataSwap);
            List<EventType> EventList = new List<EventType>();
            List<DatalogType> DataList = new List<DatalogType>();
            // Each file is read until EventType.Read returns null. A file that throws is reported,
            // records already read from it are kept, and the loop moves on. LastUnitName ends as
            // the serial number of the last event read.
            foreach (RawFileSetType.FileInfo FE in RawFileSet.EventFileList)
            {
                string FileName = FE.FileName;
                BinaryReader br = null;
                try
                {
                    br = new BinaryReader(new FileStream(FileName, FileMode.Open,
                        FileAccess.Read));
                    EventType Event = EventType.Read(br, RawDataSwap, UnitModel);
                    while (Event != null)
                    {
                        EventList.Add(Event);
                        LastUnitName = Event.tModel.SerialNum;
                        Event = EventType.Read(br, RawDataSwap, UnitModel);
                    }
                }
                catch (Exception ex) { AccessoryLibrary.ShowException(ex); }
                finally { if (br != null) { br.Close(); br.Dispose(); } }
            }
            // With no events there is nothing to write, so the datalog files are not read at all.
            if (EventList.Count == 0)
            {
                PostMessage("No Event Record");
                return;
            }
            EventList.Sort(SortEvent);

            foreach (RawFileSetType.FileInfo FD in RawFileSet.DataFileList)
            {
                string FileName = FD.FileName;
                BinaryReader br = null;
                try
                {
                    br = new BinaryReader(new FileStream(FileName, FileMode.Open,
                        FileAccess.Read));
                    DatalogType Data = DatalogType.Read(br, RawDataSwap, UnitModel);
                    while (Data != null)
                    {
                        DataList.Add(Data);
                        Data = DatalogType.Read(br, RawDataSwap, UnitModel);
                    }
                }
                catch (Exception ex) { AccessoryLibrary.ShowException(ex); }
                finally { if (br != null) { br.Close(); br.Dispose(); } }
            }
            if (DataList.Count > 0)
            {
                DataList.Sort(SortData);
            }
            foreach (EventType Event in EventList)
            {
                // Lets the form process pending messages during a long run.
                Application.DoEvents();
                LastEventStartTime = Event.StartTime;
                LastEventStopTime = Event.EndTime;
                string FileNameEvt = Path.ChangeExtension(SassUnit0000.GetFileName(FolderEVT,
                    Event.tModel.SerialNum, Event.StartTime, string.Empty), UtilityFunc.FileExtEVT);
                bool SkipEvent = false;
                // An existing output file whose first event has the same start, end and elapsed
                // time is treated as already done. A read failure leaves SkipEvent false, so the
                // file is rewritten.
                if (File.Exists(FileNameEvt))
                {
                    BinaryReader Reader = null;
                    try
                    {
                        Reader = new BinaryReader(new FileStream(FileNameEvt, FileMode.Open,
                            FileAccess.Read));
                        EventType EventTest = EventType.Read(Reader, RawDataSwap, UnitModel);
                        if (EventTest != null)
                        {
                            SkipEvent = (Event.StartTime == EventTest.StartTime && Event.EndTime == EventTest.EndTime
                                && Event.ElapsedTime == EventTest.ElapsedTime);
                        }
                    }
                    catch (Exception ex) { AccessoryLibrary.ShowException(ex); }
                    finally { if (Reader != null) { Reader.Close(); Reader.Dispose(); } }
                }
                if (!SkipEvent)
                {
                    List<DatalogType> EventDataList = new List<DatalogType>();
                    // The default DateTime is DateTime.MinValue, so the first record in the window
                    // is always kept.
                    DateTime TimePrev = new DateTime();
                    for (int i = 0; i < DataList.Count; i++)
                    {
                        DateTime TimeNow = DataList[i].Time;
                        // The window excludes the start and includes the end. With start 10:00 and
                        // end 10:05, a record at 10:00 is skipped and one at 10:05 is kept. The
                        // scan stops at the first record after 10:05 because DataList is sorted.
                        if (TimeNow <= Event.StartTime) continue;
                        if (TimeNow > Event.EndTime) break;
                        // A record with the same time as the last kept one is dropped; sorting
                        // makes such duplicates adjacent.
                        if (TimeNow != TimePrev)
                        {
                            EventDataList.Add(DataList[i]);
                            TimePrev = TimeNow;
                        }
                    }
                    PostMessage("Event: " + Event.StartTime.ToString(UtilityFunc.ISO_DateTimeFormat)
                        + " - " + Event.EndTime.ToString(UtilityFunc.ISO_DateTimeFormat));
                    PostMessage("   Datalog Records Count: " + EventDataList.Count.ToString());

                    BinaryWriter Writer = null;
                    try
                    {
                        PostMessage("   Write To: " + FileNameEvt);
                        Writer = new BinaryWriter(new FileStream(FileNameEvt, FileMode.Create,
                            FileAccess.Write));

                        Event.Write(Writer);
                        foreach (DatalogType Datalog in EventDataList)
                        {
                            Datalog.Write(Writer);
                            // Removing written records keeps them out of later events' windows.
                            // Records belonging to skipped events stay in the list.
                            DataList.Remove(Datalog);
                        }
                    }
                    catch (Exception ex) { AccessoryLibrary.ShowException(ex); }
                    finally { if (Writer != null) { Writer.Close(); Writer.Dispose(); } }
                    // The CSV is generated from the .evt file just written, and the .evt path is
                    // then added to NewFileList.
                    string FileNameCsv = SassUnit0000.GetFileName(FolderCSV, Event.tModel.SerialNum,
                        Event.StartTime, UtilityFunc.FileExtCSV);
                    EvtToCsv(FileNameEvt, FileNameCsv);
                    NewFileList.Add(FileNameEvt);
                    PostMessage(string.Empty);
                }
            }
        }
    }
}

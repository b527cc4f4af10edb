/*
 * Reads event and datalog records from the raw file lists, sorts each list by time, and writes one
 * EVT file per event. Each EVT file holds the event followed by the datalog records whose times
 * fall inside that event's start and stop times, and is then converted to a CSV file. Datalog
 * records written for one event are removed from the shared sorted list, so a later event cannot
 * take them again. The LastUnitName, LastEventStartTime and LastEventStopTime fields and
 * NewFileList are updated along the way.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using ClassLibraryBase;

namespace JalmeRa
{
    public abstract class SeqFRM0010Parser : SeqFRM0000DataStructure
    {
        /// <summary>
        /// Comparison for List.Sort that orders events by slStartTime, ascending. A null event
        /// sorts before any non-null one, and two nulls are equal; for example, Event1 null with
        /// Event2 non-null falls through to -1.
        /// </summary>
        private static int SortEvent(EventType Event1, EventType Event2)
        {
            if (Event1 == null)
            {
                if (Event2 == null)
                    return (0);
            }
            else
            {
                if (Event2 == null)
                    return (1);
                if (Event1.slStartTime > Event2.slStartTime)
                    return (1);
                if (Event1.slStartTime == Event2.slStartTime)
                    return (0);
            }
            return (-1);
        }    // SortEvent()

        /// <summary>
        /// Same ordering rule as SortEvent, but applied to datalog records by slTime.
        /// </summary>
        private static int SortData(DatalogType Data1, DatalogType Data2)
        {
            if (Data1 == null)
            {
                if (Data2 == null)
                    return (0);
            }
            else
            {
                if (Data2 == null)
                    return (1);
                if (Data1.slTime > Data2.slTime)
                    return (1);
                if (Data1.slTime == Data2.slTime)
                    return (0);
            }
            return (-1);
        }    // SortData()

        public override void RawToEvt(RawFileSetType RawFileSet, DataSwapType RawDataSwap)
        {
            base.RawToEvt(RawFileSet, RawDataSwap);

            List<EventType> EventList = new List<EventType>();
            List<DatalogType> DataList = new List<DatalogType>();

            // Each file is read until EventType.Read returns null. An exception is shown and the
            // loop moves on to the next file, keeping the records already added. LastUnitName ends
            // up holding the unit name of the last event read across all files.
            foreach (RawFileSetType.FileInfo FI in RawFileSet.EventFileList)
            {
                string FileName = FI.FileName;
                BinaryReader BR = null;
                try
                {
                    BR = new BinaryReader(new FileStream(FileName, FileMode.Open, FileAccess.Read));
                    EventType Event = EventType.Read(BR, RawDataSwap);
                    while (Event != null)
                    {
                        EventList.Add(Event);
                        LastUnitName = Event.UnitName;
                        Event = EventType.Read(BR, RawDataSwap);
                    }
                }
                catch (Exception ex)
                {
                    AccessoryLibrary.ShowException(ex);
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

            // With no events there is no time window to group datalog records into, so nothing is
            // written.
            if (EventList.Count == 0)
            {
                PostMessage("No Event Record");
                return;
            }
            EventList.Sort(SortEvent);

            foreach (RawFileSetType.FileInfo FI in RawFileSet.DataFileList)
            {
                string FileName = FI.FileName;
                BinaryReader BR = null;
                try
                {
                    BR = new BinaryReader(new FileStream(FileName, FileMode.Open, FileAccess.Read));
                    DatalogType Data = DatalogType.Read(BR, RawDataSwap);
                    while (Data != null)
                    {
                        // Records with a zero time are dropped before sorting and grouping.
                        if (Data.slTime != 0)
                            DataList.Add(Data);
                        Data = DatalogType.Read(BR, RawDataSwap);
                    }
                }
                catch (Exception ex)
                {
                    AccessoryLibrary.ShowException(ex);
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

            if (DataList.Count > 0)
                DataList.Sort(SortData);

            foreach (EventType EVT in EventList)
            {
                // Lets the UI process pending messages between events, since the loop does file
                // work for every event.
                Application.DoEvents();
                LastEventStartTime = EVT.StartTime;
                LastEventStopTime = EVT.StopTime;

                string FilterID = EVT.tSchedule.FilterID;
                string FileNameNoExt = SassUnit0000.GetFileName(FolderEVT, EVT.tSchedule.StartTime, FilterID, string.Empty);

                string FileName = Path.ChangeExtension(FileNameNoExt, UtilityFunc.FileExtEVT);
                string Suffix = string.Empty;
                bool IsDuplicated = false;
                // Tries up to 1000 names. i = 0 is the plain name, and i = 1 gives name[1] with
                // the EVT extension. The search stops at the first name that does not exist, or at
                // an existing file whose first event matches this one.
                for (int i = 0; i < 1000; i++)
                {
                    if (i > 0)
                    {
                        Suffix = "[" + i.ToString() + "]";
                        FileName = Path.ChangeExtension(FileNameNoExt + Suffix, UtilityFunc.FileExtEVT);
                    }
                    if (!File.Exists(FileName))
                        break;
                    BinaryReader BR = null;
                    try
                    {
                        BR = new BinaryReader(new FileStream(FileName, FileMode.Open, FileAccess.Read));
                        EventType ExistingEVT = EventType.Read(BR, RawDataSwap);
                        // An existing file counts as a duplicate only when the schedule start,
                        // schedule stop, event start and event stop times are all equal.
                        if (ExistingEVT != null)
                            IsDuplicated = ((EVT.tSchedule.slStartTime == ExistingEVT.tSchedule.slStartTime) && (EVT.tSchedule.slStopTime == ExistingEVT.tSchedule.slStopTime) && (EVT.slStartTime == ExistingEVT.slStartTime) && (EVT.slStopTime == ExistingEVT.slStopTime));
                    }
                    catch (Exception ex)
                    {
                        AccessoryLibrary.ShowException(ex);
                    }
                    finally
                    {
                        if (BR != null)
                        {
                            BR.Close();
                            BR.Dispose();
                        }
                    }
                    if (IsDuplicated)
                        break;
                }
                // A duplicate event is skipped entirely. No EVT or CSV file is written, and its
                // datalog records stay in DataList, where a later event's window can still pick
                // them up.
                if (IsDuplicated)
                    continue;

                List<DatalogType> DL = new List<DatalogType>();
                // DataList is sorted by time, so equal times are adjacent and only the first
                // record of each time is kept. For example, in-window times 5, 5, 6 give 5 and 6.
                // Zero times were already filtered out, so the initial 0 never hides a record.
                int slPreviousTime = 0;
                for (int i = 0; i < DataList.Count; i++)
                    if ((EVT.slStartTime <= DataList[i].slTime) && (DataList[i].slTime <= EVT.slStopTime) && (DataList[i].slTime != slPreviousTime))
                    {
                        DL.Add(DataList[i]);
                        slPreviousTime = DataList[i].slTime;
                    }

                PostMessage("Event: " + EVT.StartTime.ToString(UtilityFunc.ISO_DateTimeFormat) + " - " + EVT.StopTime.ToString(UtilityFunc.ISO_DateTimeFormat));
                PostMessage("   Datalog Records Count: " + DL.Count.ToString());

                BinaryWriter BW = null;
                try
                {
                    PostMessage("   Write To: " + FileName);
                    BW = new BinaryWriter(new FileStream(FileName, FileMode.Create, FileAccess.Write));
                    EVT.Write(BW);
                    foreach (DatalogType Data in DL)
                    {
                        Data.Write(BW);
                        // Removing each written record keeps events with overlapping windows from
                        // writing the same record twice. Same-time records skipped above are not
                        // removed.
                        DataList.Remove(Data);
                    }
                }
                catch (Exception ex)
                {
                    AccessoryLibrary.ShowException(ex);
                }
                finally
                {
                    if (BW != null)
                    {
                        BW.Close();
                        BW.Dispose();
                    }
                }

                // The CSV name reuses the EVT file's bracketed suffix, so name[n] EVT and CSV
                // files pair up. Without a suffix, the extension is passed straight to
                // GetFileName.
                string FileNameCSV = (Suffix.Length == 0) ? SassUnit0000.GetFileName(FolderCSV, EVT.tSchedule.StartTime, FilterID, UtilityFunc.FileExtCSV) : Path.ChangeExtension(SassUnit0000.GetFileName(FolderCSV, EVT.tSchedule.StartTime, FilterID, string.Empty) + Suffix, UtilityFunc.FileExtCSV);

                EvtToCsv(FileName, FileNameCSV);

                NewFileList.Add(FileName);
                PostMessage(string.Empty);
            }
        }    // RawToEvt()
    }    // SeqFRM0010Parser
}

/*
 * Fills a set of optional data grids from one binary event file: a model header is read first,
 * then an event block whose layout depends on the header's version, then zero or more datalog
 * records until the stream ends or a record has a zero timestamp. Each grid builder runs only when
 * its grid exists. Every builder clears its grid and then appends rows through one shared scratch
 * list. Several builders fill rows only when the event's canister field is 0. For any other value
 * their grids end up empty.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using ClassLibraryBase;

namespace JalmeRa
{
    /// <summary>
    /// Adds grid output to the CSV-capable parent and stays abstract, so a concrete subclass
    /// supplies the grid controls and any remaining members.
    /// </summary>
    public abstract class EFRM0030BinToGrid : EFRM0020BinToCsv
    {
        #region Base Class

        /// <summary>
        /// Returns whatever the base call produced, with UnitName filled only when both header and
        /// event are read. An empty name, a missing file or an exception leaves the rest of the
        /// result as the base call made it.
        /// </summary>
        public override ParserResult EvtToGrid(string FileNameEVT)
        {
            // The base result is taken before any checks, so early returns still hand back the
            // base outcome.
            ParserResult Success = base.EvtToGrid(FileNameEVT);
            // Null and empty are both rejected here, before the existence check.
            if (string.IsNullOrEmpty(FileNameEVT))
            {
                PostMessage("Empty File Name");
                return Success;
            }

            // A missing file posts a message and returns without touching any grid, so grids keep
            // their previous rows.
            if (!File.Exists(FileNameEVT))
            {
                PostMessage("File does not exist!! File Name: " + FileNameEVT);
                return Success;
            }

            // Declared outside the try so the finally block can close it even when construction of
            // the readers fails partway.
            BinaryReader Bin = null;
            try
            {
                Bin = new BinaryReader(new FileStream(FileNameEVT, FileMode.Open, FileAccess.Read));
                // Reads come in a strict sequence from one stream position; the model header must
                // come first because the event read needs its version.
                EFRM0000DataStructure.ModelType tModel = EFRM0000DataStructure.ModelType.Read(Bin, DataSwapType.NoSwap);
                // The event read is skipped when the header read gave null, so tEvent is null
                // exactly when either read failed.
                EFRM0000DataStructure.EventType tEvent = tModel == null ? null : EFRM0000DataStructure.EventType.Read(Bin, DataSwapType.NoSwap, tModel.usVersion);
                // An unreadable header or event clears every existing grid rather than leaving
                // rows from a previously loaded file.
                if (tModel == null || tEvent == null)
                {
                    if (DataGridEvent != null)
                        DataGridEvent.ClearRows();

                    if (DataGridFlow != null)
                        DataGridFlow.ClearRows();

                    if (DataGridFilter != null)
                        DataGridFilter.ClearRows();

                    if (DataGridAmbient != null)
                        DataGridAmbient.ClearRows();

                    if (DataGridFlowWarning != null)
                        DataGridFlowWarning.ClearRows();

                    if (DataGridWarning != null)
                        DataGridWarning.ClearRows();

                    if (DataGridPowerFailure != null)
                        DataGridPowerFailure.ClearRows();

                    if (DataGridDataLog != null)
                        DataGridDataLog.ClearRows();
                }
                else
                {
                    // The unit name is copied into the result only on this successful path.
                    Success.UnitName = tModel.UnitName;
                    if (DataGridEvent != null)
                        BinToGridEvent(tModel, tEvent);
                    if (DataGridFlow != null)
                        BinToGridFlow(tModel, tEvent);
                    if (DataGridFilter != null)
                        BinToGridFilter(tModel, tEvent);
                    if (DataGridAmbient != null)
                        BinToGridAmbient(tModel, tEvent);
                    if (DataGridFlowWarning != null)
                        BinToGridFlowWarning(tModel, tEvent);
                    if (DataGridWarning != null)
                        BinToGridWarning(tModel, tEvent);
                    if (DataGridPowerFailure != null)
                        BinToGridPowerFailure(tModel, tEvent);
                    // Datalog records follow the event block in the stream. They are read only
                    // when the datalog grid exists and its columns were set up, so otherwise the
                    // stream is never advanced past the event.
                    if (DataGridDataLog != null)
                    {
                        if (BuildGridDataLog(tEvent))
                        {
                            // Each Read advances the reader one record. A null from Read ends the
                            // loop, and so does a record with a zero timestamp; neither of those
                            // is shown.
                            EFRM0000DataStructure.DatalogType Datalog = EFRM0000DataStructure.DatalogType.Read(Bin, DataSwapType.NoSwap);
                            while (Datalog != null)
                            {
                                // A zero timestamp acts as an end marker, for example trailing
                                // zero-filled space after the last real record.
                                if (Datalog.slTimeStamp == 0) break;
                                BinToGridDataLog(tEvent, Datalog);
                                Datalog = EFRM0000DataStructure.DatalogType.Read(Bin, DataSwapType.NoSwap);
                            }
                        }
                    }
                }
            }
            catch (Exception e)
            {
                // Exceptions are shown to the user and not rethrown. Grids may be partly filled,
                // and the caller still receives Success.
                AccessoryLibrary.ShowException(e);
            }
            finally
            {
                // Disposing the BinaryReader also closes the FileStream it wraps, so the file
                // handle is released on every path that opened it.
                if (Bin != null)
                {
                    Bin.Close();
                    Bin.Dispose();
                }
            }

            // The same object is returned on both the failure paths and the success path; only
            // UnitName distinguishes a successful parse here.
            return Success;
        }
        #endregion

        #region Grid Implementation
        /// <summary>
        /// Shared scratch list for building one record at a time. Every builder calls Clear before
        /// adding the cells of a new row, so cells never leak from the previous row.
        /// </summary>
        private List<DataControl> Items = new List<DataControl>();

        /// <summary>
        /// Appends ten name/value rows in a fixed order: status, start, stop, elapsed, unit ID,
        /// model, version, canister ID, PM type and standard temperature.
        /// </summary>
        private void BinToGridEvent(EFRM0000DataStructure.ModelType tModel, EFRM0000DataStructure.EventType tEvent)
        {
            DataGridEvent.ClearRows();
            Items.Clear();
            Items.Add(new DataControl(DataGridEvent.ColumnName.Name.ToString(), "Status"));
            Items.Add(new DataControl(DataGridEvent.ColumnName.Description.ToString(), tEvent.tSchedule.StatusString));
            DataGridEvent.AppendRecord(Items);
            Items.Clear();
            Items.Add(new DataControl(DataGridEvent.ColumnName.Name.ToString(), "Start"));
            Items.Add(new DataControl(DataGridEvent.ColumnName.Description.ToString(), tEvent.tSchedule.StartTime));
            DataGridEvent.AppendRecord(Items);
            Items.Clear();
            Items.Add(new DataControl(DataGridEvent.ColumnName.Name.ToString(), "Stop"));
            Items.Add(new DataControl(DataGridEvent.ColumnName.Description.ToString(), tEvent.tSchedule.StopTime));
            DataGridEvent.AppendRecord(Items);
            Items.Clear();
            Items.Add(new DataControl(DataGridEvent.ColumnName.Name.ToString(), "Elapse"));
            Items.Add(new DataControl(DataGridEvent.ColumnName.Description.ToString(), tEvent.tSchedule.TsElapsed));
            DataGridEvent.AppendRecord(Items);
            Items.Clear();
            Items.Add(new DataControl(DataGridEvent.ColumnName.Name.ToString(), "Unit ID"));
            Items.Add(new DataControl(DataGridEvent.ColumnName.Description.ToString(), tModel.ssUnitID.ToString()));
            DataGridEvent.AppendRecord(Items);
            Items.Clear();
            Items.Add(new DataControl(DataGridEvent.ColumnName.Name.ToString(), "Model"));
            // The model name comes from UnitModel, which lives outside this file, not from the
            // header just read.
            Items.Add(new DataControl(DataGridEvent.ColumnName.Description.ToString(), UnitModel.ToModelName()));
            DataGridEvent.AppendRecord(Items);
            Items.Clear();
            Items.Add(new DataControl(DataGridEvent.ColumnName.Name.ToString(), "Version"));
            Items.Add(new DataControl(DataGridEvent.ColumnName.Description.ToString(), VersionToString(tModel.usVersion)));
            DataGridEvent.AppendRecord(Items);
            Items.Clear();
            Items.Add(new DataControl(DataGridEvent.ColumnName.Name.ToString(), "Canister ID"));
            Items.Add(new DataControl(DataGridEvent.ColumnName.Description.ToString(), tEvent.tSchedule.usCassetteID));
            DataGridEvent.AppendRecord(Items);
            Items.Clear();
            Items.Add(new DataControl(DataGridEvent.ColumnName.Name.ToString(), "PM Type"));
            Items.Add(new DataControl(DataGridEvent.ColumnName.Description.ToString(), tEvent.tSchedule.PMtypeString));
            DataGridEvent.AppendRecord(Items);
            Items.Clear();
            Items.Add(new DataControl(DataGridEvent.ColumnName.Name.ToString(), "Std-Temp"));
            Items.Add(new DataControl(DataGridEvent.ColumnName.Description.ToString(), tEvent.tSchedule.StandardTemperatureString));
            DataGridEvent.AppendRecord(Items);
        }

        /// <summary>
        /// Adds filter statistics only for canister mode 0. That covers filter index 0 alone,
        /// giving three rows: average, maximum with its time, and minimum with its time.
        /// </summary>
        private void BinToGridFilter(EFRM0000DataStructure.ModelType tModel, EFRM0000DataStructure.EventType tEvent)
        {
            DataGridFilter.ClearRows();
            // Any non-zero value leaves the filter grid cleared and empty.
            short OpMode = tEvent.tSchedule.usCanisters;
            if (OpMode == 0)
                ExecBinToGridFilter(tEvent, 0, 0);
        }

        /// <summary>
        /// Both bounds are inclusive, so (0, 0) covers one filter. Labels are 1-based, so index 0
        /// shows as "Filter 1".
        /// </summary>
        private void ExecBinToGridFilter(EFRM0000DataStructure.EventType tEvent, int IdxStart, int IdxEnd)
        {
            for (int i = IdxStart; i <= IdxEnd; i++)
            {
                Items.Clear();
                Items.Add(new DataControl(DataGridFilter.ColumnName.Temp.ToString(), "Filter " + (i + 1).ToString() + " Avg Temp (C)"));
                // Temperatures are converted with a scale of 10; the average row has no time cell,
                // while the max and min rows carry their own timestamps.
                Items.Add(new DataControl(DataGridFilter.ColumnName.Value.ToString(), SassUnit0000.IntToDouble(tEvent.tStat[i].ssMean, 10)));
                DataGridFilter.AppendRecord(Items);
                Items.Clear();
                Items.Add(new DataControl(DataGridFilter.ColumnName.Temp.ToString(), "Filter " + (i + 1).ToString() + " Max Temp (C)"));
                Items.Add(new DataControl(DataGridFilter.ColumnName.Value.ToString(), SassUnit0000.IntToDouble(tEvent.tStat[i].ssMax, 10)));
		        Items.Add(new DataControl(DataGridFilter.ColumnName.DateTime.ToString(), tEvent.tStat[i].TimeMax));
                DataGridFilter.AppendRecord(Items);
                Items.Clear();
                Items.Add(new DataControl(DataGridFilter.ColumnName.Temp.ToString(), "Filter " + (i + 1).ToString() + " Min Temp (C)"));
                Items.Add(new DataControl(DataGridFilter.ColumnName.Value.ToString(), SassUnit0000.IntToDouble(tEvent.tStat[i].ssMin, 10)));
		        Items.Add(new DataControl(DataGridFilter.ColumnName.DateTime.ToString(), tEvent.tStat[i].TimeMin));
                DataGridFilter.AppendRecord(Items);
            }
        }

        /// <summary>
        /// Sets column visibility and formats before adding rows, so they apply whatever the
        /// canister mode.
        /// </summary>
        private void BinToGridFlow(EFRM0000DataStructure.ModelType tModel, EFRM0000DataStructure.EventType tEvent)
        {
            DataGridFlow.ClearRows();
 
            // The standard-volume column is shown only for header version 0x0200 or later. For
            // example, 0x0150 hides it and 0x0200 shows it, matching the conditional cell added
            // per row.
            DataGridFlow.SetVisible(DataGridFlow.ColumnName.VolStd.ToString(), (tModel.usVersion >= 0x0200));
            DataGridFlow.SetFormat(DataGridFlow.ColumnName.Flow.ToString(), UtilityFunc.TwoDecimalFormat);
            DataGridFlow.SetFormat(DataGridFlow.ColumnName.StdDev.ToString(), UtilityFunc.TwoDecimalFormat);
            short OpMode = tEvent.tSchedule.usCanisters;
            // Mode 0 yields one row: statistic index 1 is the flow channel, labelled canister 1,
            // and index 0 supplies the filter temperature.
            if (OpMode == 0)
                ExecBinToGridFlow(tModel, tEvent, 1, 1, 1, 0);
        }

        /// <summary>
        /// IdxLabel starts at the caller's value and rises by one per row. IdxFilter stays fixed
        /// for every row in the range.
        /// </summary>
        private void ExecBinToGridFlow(EFRM0000DataStructure.ModelType tModel, EFRM0000DataStructure.EventType tEvent,
            int IdxStart, int IdxEnd, int IdxLabel, int IdxFilter)
        { 
            for (int i = IdxStart; i <= IdxEnd; i++)
            {
                Items.Clear();
                // The label is passed as an int here, while the cutoff row in the warning grid
                // passes a string.
                Items.Add(new DataControl(DataGridFlow.ColumnName.Canister.ToString(), IdxLabel));
                Items.Add(new DataControl(DataGridFlow.ColumnName.VolAct.ToString(), SassUnit0000.IntToDouble(tEvent.tStat[i].ssIEngr, 1000)));
                if (tModel.usVersion >= 0x0200)
                {
                    Items.Add(new DataControl(DataGridFlow.ColumnName.VolStd.ToString(), SassUnit0000.IntToDouble(tEvent.ssVolStd, 1000)));
                }
                Items.Add(new DataControl(DataGridFlow.ColumnName.CV.ToString(), SassUnit0000.IntToDouble(tEvent.tStat[i].ssCV, 10)));
                Items.Add(new DataControl(DataGridFlow.ColumnName.Flow.ToString(), SassUnit0000.IntToDouble(tEvent.tStat[i].ssMean,100)));
                Items.Add(new DataControl(DataGridFlow.ColumnName.StdDev.ToString(), SassUnit0000.IntToDouble(tEvent.tStat[i].ssStdDev, 100)));
		        // The filter temperature comes from tStat[IdxFilter], not tStat[i], so each flow
		        // row reports the paired filter channel.
		        Items.Add(new DataControl(DataGridFlow.ColumnName.FilterTemp.ToString(), SassUnit0000.IntToDouble(tEvent.tStat[IdxFilter].ssMean, 10)));
                DataGridFlow.AppendRecord(Items);
                IdxLabel += 1;
            }
        }

        /// <summary>
        /// Ambient data uses fixed statistic slots: index 3 for temperature and index 4 for
        /// pressure. The same slots are read from datalog records below.
        /// </summary>
        private void BinToGridAmbient(EFRM0000DataStructure.ModelType tModel, EFRM0000DataStructure.EventType tEvent)
        {
            DataGridAmbient.ClearRows();
            Items.Clear();
            Items.Add(new DataControl(DataGridAmbient.ColumnName.Name.ToString(), "Avg Temp (C)"));
            // Temperature values go through IntToDouble with a scale of 10.
            Items.Add(new DataControl(DataGridAmbient.ColumnName.Value.ToString(), SassUnit0000.IntToDouble(tEvent.tStat[3].ssMean, 10)));
            DataGridAmbient.AppendRecord(Items);
            Items.Clear();
            Items.Add(new DataControl(DataGridAmbient.ColumnName.Name.ToString(), "Max Temp (C)"));
            Items.Add(new DataControl(DataGridAmbient.ColumnName.Value.ToString(), SassUnit0000.IntToDouble(tEvent.tStat[3].ssMax, 10)));
	        Items.Add(new DataControl(DataGridAmbient.ColumnName.DateTime.ToString(), tEvent.tStat[3].TimeMax));
            DataGridAmbient.AppendRecord(Items);
            Items.Clear();
            Items.Add(new DataControl(DataGridAmbient.ColumnName.Name.ToString(), "Min Temp (C)"));
            Items.Add(new DataControl(DataGridAmbient.ColumnName.Value.ToString(), SassUnit0000.IntToDouble(tEvent.tStat[3].ssMin, 10)));
	        Items.Add(new DataControl(DataGridAmbient.ColumnName.DateTime.ToString(), tEvent.tStat[3].TimeMin));
            DataGridAmbient.AppendRecord(Items);

            Items.Clear();
            Items.Add(new DataControl(DataGridAmbient.ColumnName.Name.ToString(), "Avg Pressure (mmHg)"));
            // Pressure is passed as the raw statistic with no scaling, unlike temperature. Only
            // the max and min rows get a timestamp.
            Items.Add(new DataControl(DataGridAmbient.ColumnName.Value.ToString(), tEvent.tStat[4].ssMean));
            DataGridAmbient.AppendRecord(Items);
            Items.Clear();
            Items.Add(new DataControl(DataGridAmbient.ColumnName.Name.ToString(), "Max Pressure (mmHg)"));
            Items.Add(new DataControl(DataGridAmbient.ColumnName.Value.ToString(), tEvent.tStat[4].ssMax));
	        Items.Add(new DataControl(DataGridAmbient.ColumnName.DateTime.ToString(), tEvent.tStat[4].TimeMax));
            DataGridAmbient.AppendRecord(Items);
            Items.Clear();
            Items.Add(new DataControl(DataGridAmbient.ColumnName.Name.ToString(), "Min Pressure (mmHg)"));
            Items.Add(new DataControl(DataGridAmbient.ColumnName.Value.ToString(), tEvent.tStat[4].ssMin));
	        Items.Add(new DataControl(DataGridAmbient.ColumnName.DateTime.ToString(), tEvent.tStat[4].TimeMin));
            DataGridAmbient.AppendRecord(Items);
        }

        /// <summary>
        /// The Flow format is set before the mode check, so it also applies to a grid left empty by
        /// a non-zero mode.
        /// </summary>
        private void BinToGridFlowWarning(EFRM0000DataStructure.ModelType tModel, EFRM0000DataStructure.EventType tEvent)
        {
            DataGridFlowWarning.ClearRows();
            // Two-decimal format matches the scale of 100 used for flow values in the builder
            // below.
            DataGridFlowWarning.SetFormat(DataGridFlowWarning.ColumnName.Flow.ToString(), UtilityFunc.TwoDecimalFormat);
            short OpMode = tEvent.tSchedule.usCanisters;
            if (OpMode == 0)
                ExecBinToGridFlowWarning(tEvent, 0, 0, 1);
        }

        /// <summary>
        /// Emits one row per channel in the inclusive range, either "Yes" with flow and time or a
        /// bare "No" row, then an optional cutoff row.
        /// </summary>
        private void ExecBinToGridFlowWarning(EFRM0000DataStructure.EventType tEvent, int IdxStart, int IdxEnd, int IdxLabel)
        {
            for (int i = IdxStart; i <= IdxEnd; i++)
            {
                Items.Clear();
                // A zero flow entry means no warning; the timestamp array is read only when the
                // flow entry is non-zero.
                if (tEvent.tWarn.ssFlow[i] != 0)
                {
                    Items.Add(new DataControl(DataGridFlowWarning.ColumnName.Canister.ToString(), IdxLabel));
                    Items.Add(new DataControl(DataGridFlowWarning.ColumnName.Warning.ToString(), "Yes"));
                    Items.Add(new DataControl(DataGridFlowWarning.ColumnName.Flow.ToString(), SassUnit0000.IntToDouble(tEvent.tWarn.ssFlow[i], 100)));
		            Items.Add(new DataControl(DataGridFlowWarning.ColumnName.DateTime.ToString(), UtilityFunc.GetDateTime(tEvent.tWarn.slFlowTimeStamp[i])));
                }
                else
                {
                    Items.Add(new DataControl(DataGridFlowWarning.ColumnName.Canister.ToString(), IdxLabel));
                    Items.Add(new DataControl(DataGridFlowWarning.ColumnName.Warning.ToString(), "No"));
                }
                DataGridFlowWarning.AppendRecord(Items);
                IdxLabel += 1;
            }
            // The cutoff row needs both the ShowFlowCutOffWarning switch and a non-zero cutoff
            // canister, so either being off or zero suppresses it.
            if (ShowFlowCutOffWarning && tEvent.tWarn.ssFlowCutCan != 0)
            {
                Items.Clear();
                // The canister cell here is the stored canister number, not the running IdxLabel.
                Items.Add(new DataControl(DataGridFlowWarning.ColumnName.Canister.ToString(), tEvent.tWarn.ssFlowCutCan.ToString()));
                Items.Add(new DataControl(DataGridFlowWarning.ColumnName.Warning.ToString(), "CutOff"));
                Items.Add(new DataControl(DataGridFlowWarning.ColumnName.Flow.ToString(), SassUnit0000.IntToDouble(tEvent.tWarn.ssFlowCutValue, 100)));
		        Items.Add(new DataControl(DataGridFlowWarning.ColumnName.DateTime.ToString(), tEvent.tWarn.FlowCutTimeStamp));
                DataGridFlowWarning.AppendRecord(Items);
            }
        }

        /// <summary>
        /// Always writes the elapse-warning row first, then adds filter warning rows for mode 0
        /// only.
        /// </summary>
        private void BinToGridWarning(EFRM0000DataStructure.ModelType tModel, EFRM0000DataStructure.EventType tEvent)
        {
            DataGridWarning.ClearRows();
            Items.Clear();
            Items.Add(new DataControl(DataGridWarning.ColumnName.Name.ToString(), "Elapse Warning"));
            // A zero warning value means no elapse warning, and the row then has only the name and
            // "No".
            if (tEvent.tWarn.slElapseWarning != 0)
            {
                TimeSpan ScheduledTime = TimeSpan.FromSeconds((double)tEvent.tSchedule.slElapsed);
                TimeSpan EventTime = TimeSpan.FromSeconds((double)tEvent.tWarn.slElapseWarning);
                Items.Add(new DataControl(DataGridWarning.ColumnName.Warning.ToString(), "Yes"));
                Items.Add(new DataControl(DataGridWarning.ColumnName.ScheduledTime.ToString(), ScheduledTime.ToString()));
                // Shows ">" when scheduled time exceeds the warning time and "<" otherwise,
                // equality included. For example, scheduled 86400 s against warning 86100 s shows
                // "1.00:00:00", ">", "23:55:00".
                if (tEvent.tSchedule.slElapsed > tEvent.tWarn.slElapseWarning)
                    Items.Add(new DataControl(DataGridWarning.ColumnName.MaxDt.ToString(), ">"));
                else
                	Items.Add(new DataControl(DataGridWarning.ColumnName.MaxDt.ToString(), "<"));
                Items.Add(new DataControl(DataGridWarning.ColumnName.EventTime.ToString(), EventTime.ToString()));
            }
            else
            	Items.Add(new DataControl(DataGridWarning.ColumnName.Warning.ToString(), "No"));
            DataGridWarning.AppendRecord(Items);

            // Mode 0 adds the per-filter warning rows for filter index 0 only.
            short OpMode = tEvent.tSchedule.usCanisters;
            if (OpMode == 0)
                ExecBinToGridWarning(tEvent, 0, 0);
        }

        /// <summary>
        /// Every filter in the range gets a warning row, and a Max DT row follows it only when that
        /// filter has a non-zero difference timestamp.
        /// </summary>
        private void ExecBinToGridWarning(EFRM0000DataStructure.EventType tEvent, int IdxStart, int IdxEnd)
        {
            for (int i = IdxStart; i <= IdxEnd; i++)
            {
                Items.Clear();
                Items.Add(new DataControl(DataGridWarning.ColumnName.Name.ToString(), "Filter " + (i + 1).ToString() + " Warning"));
                // A non-zero warning timestamp is what marks the filter warning as present; no
                // separate flag is checked.
                if (tEvent.tWarn.slFilterWarningTimeStamp[i] != 0)
                {
                    Items.Add(new DataControl(DataGridWarning.ColumnName.Warning.ToString(), "Yes"));
                    DateTime tStamp = UtilityFunc.GetDateTime(tEvent.tWarn.slFilterWarningTimeStamp[i]);
                    Items.Add(new DataControl(DataGridWarning.ColumnName.EventTime.ToString(), tStamp));
                }
                else
                    Items.Add(new DataControl(DataGridWarning.ColumnName.Warning.ToString(), "No"));
                DataGridWarning.AppendRecord(Items);

                // Only this timestamp is checked; the difference value is shown even if it is
                // zero.
                if (tEvent.tWarn.slFilterTimeStamp[i] != 0)
                {
                    Items.Clear();
                    Items.Add(new DataControl(DataGridWarning.ColumnName.Name.ToString(), "Filter " + (i + 1).ToString() + " Max DT"));
                    Items.Add(new DataControl(DataGridWarning.ColumnName.MaxDt.ToString(), SassUnit0000.IntToDouble(tEvent.tWarn.ssFilterDiff[i], 10)));
                    DateTime tStamp = UtilityFunc.GetDateTime(tEvent.tWarn.slFilterTimeStamp[i]);
                    Items.Add(new DataControl(DataGridWarning.ColumnName.EventTime.ToString(), tStamp));
                    DataGridWarning.AppendRecord(Items);
                }
            }
        }

        /// <summary>
        /// One row is added per non-zero entry in the timestamp array, for as many entries as the
        /// array holds.
        /// </summary>
        private void BinToGridPowerFailure(EFRM0000DataStructure.ModelType tModel, EFRM0000DataStructure.EventType tEvent)
        {
            DataGridPowerFailure.ClearRows();
            for (int i = 0; i < tEvent.tWarn.slTimeStamp.Length; i++)
            {
                if (tEvent.tWarn.slTimeStamp[i] != 0)
                {
                    Items.Clear();
                    // The event number is the array position plus one, so gaps remain. For
                    // example, entries [0, t1, 0, t2] give rows numbered 2 and 4.
                    Items.Add(new DataControl(DataGridPowerFailure.ColumnName.Event.ToString(), i + 1));
                    DateTime tStamp = UtilityFunc.GetDateTime(tEvent.tWarn.slTimeStamp[i]);
                    Items.Add(new DataControl(DataGridPowerFailure.ColumnName.DateTime.ToString(), tStamp));
                    DataGridPowerFailure.AppendRecord(Items);
                }
            }
        }

        /// <summary>
        /// Defines one filter-temperature column and one flow column plus the pump-box column, and
        /// returns true on this path, which lets the caller read datalog records.
        /// </summary>
        private bool BuildGridDataLog(EFRM0000DataStructure.EventType tEvent)
        {
            DataGridDataLog.ColControlSet Cols = new DataGridDataLog.ColControlSet();

            // The column key is the column name with "1" appended; BinToGridDataLog must build the
            // same key for its cells to land in this column.
            Cols.FilterList.Add(new ColControl(DataGridDataLog.ColumnName.FilterTemp.ToString() + "1", "Filter 1 T", "(C)", UtilityFunc.OneDecimalFormat));
            Cols.FlowList.Add(new ColControl(DataGridDataLog.ColumnName.Flow.ToString() + "1", "Flow 1", "(L/min)", UtilityFunc.TwoDecimalFormat));
            // Columns are set up before any datalog record is read, so rows appended later match
            // this layout.
            DataGridDataLog.SetUpGridColumn(Cols, PumpBoxTempExists: true);
            return true;
        }

        /// <summary>
        /// Adds one row per datalog record, using the same mean slots as the event statistics: 0
        /// filter temperature, 1 flow, 3 ambient temperature, 4 pressure, 5 pump box.
        /// </summary>
        private void BinToGridDataLog(EFRM0000DataStructure.EventType tEvent, EFRM0000DataStructure.DatalogType tDatalog)
        {
            Items.Clear();
            Items.Add(new DataControl(DataGridDataLog.ColumnName.DateTime.ToString(), tDatalog.TimeStamp));
            Items.Add(new DataControl(DataGridDataLog.ColumnName.AmbientTemp.ToString(), SassUnit0000.IntToDouble(tDatalog.ssMean[3], 10)));
            // Pressure is cast to double without scaling, matching the unscaled pressure in the
            // ambient grid.
            Items.Add(new DataControl(DataGridDataLog.ColumnName.Pressure.ToString(), (double)tDatalog.ssMean[4]));
            short OpMode = tEvent.tSchedule.usCanisters;
            // For a non-zero mode, the filter and flow cells are left out, so those columns stay
            // blank for the row.
            if (OpMode == 0)
            {
                Items.Add(new DataControl(DataGridDataLog.ColumnName.FilterTemp.ToString() + "1", SassUnit0000.IntToDouble(tDatalog.ssMean[0], 10)));
            	Items.Add(new DataControl(DataGridDataLog.ColumnName.Flow.ToString() + "1", SassUnit0000.IntToDouble(tDatalog.ssMean[1], 100)));
            }
            // The pump-box cell is always added, which fits the column set up with
            // PumpBoxTempExists: true.
            Items.Add(new DataControl(DataGridDataLog.ColumnName.PumpBoxTemp.ToString(), SassUnit0000.IntToDouble(tDatalog.ssMean[5], 10)));
            DataGridDataLog.AppendRecord(Items);
        }
        #endregion
    }
}

/*
 * Reads a binary event file and fills up to eight grids from it: event summary, flow, filter
 * temperatures, ambient readings, flow warnings, general warnings, power failures and a
 * time-series data log. EvtToGrid is the single entry point. It reads a model header and then an
 * event record from the stream, passes both to one filler method for each grid that is present,
 * and then reads data-log records from the same stream until a read returns null or a record has a
 * zero timestamp. Every filler clears its grid, builds each row in the shared Items list and
 * appends it. The configuration code usCanisters (0–11) decides which filter, flow and warning
 * slots are shown; any other value leaves the filter, flow and flow-warning grids empty, gives the
 * warning grid only its elapse row, and skips the data log.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using ClassLibraryBase;
using JalmeRa;

namespace JalmeRa
{
    /// <summary>
    /// Adds grid output on top of the CSV converter it derives from. Grids that are null are
    /// skipped, so a caller can attach any subset of them and only that subset is filled.
    /// </summary>
    public class SuperSASS0030BinToGrid : SuperSASS0020BinToCsv
    {

        /// <summary>
        /// Returns the result object produced by the base call, adding UnitName only when both
        /// header records are read. File-name problems are reported through PostMessage and read
        /// failures through ShowException. Neither case throws to the caller.
        /// </summary>
        public override ParserResult EvtToGrid(string FileNameEVT)
        {
            // The base call runs before the file-name checks, so it sees the name even when the
            // name is empty or the file is missing.
            ParserResult ParseResults = base.EvtToGrid(FileNameEVT);

            // An empty or missing file returns early, before any grid is touched, so the grids
            // keep whatever they showed before.
            if (String.IsNullOrEmpty(FileNameEVT))
            {
                PostMessage("Empty File Name");
                return ParseResults;
            }
            if (!File.Exists(FileNameEVT))
            {
                PostMessage("File does not exist!! File Name: " + FileNameEVT);
                return ParseResults;
            }

            BinaryReader br = null;

            try
            {
                // Opened read-only. The finally block closes the reader on every path, including
                // exceptions thrown by the record readers or the grid fillers.
                br = new BinaryReader(new FileStream(FileNameEVT, FileMode.Open, FileAccess.Read));
                // Order matters: the model header comes first, then the event record, and any
                // data-log records follow in the same stream. Reading them out of order would
                // misalign every field. All reads use NoSwap byte order.
                SASS0000DataStructure.ModelType tModel = SASS0000DataStructure.ModelType.Read(br, DataSwapType.NoSwap);
                SASS0000DataStructure.EventType tEvent = SASS0000DataStructure.EventType.Read(br, DataSwapType.NoSwap);
                // A null model or event means the header could not be read. Clearing every present
                // grid keeps rows from a previously loaded file from being shown against this one.
                if (tModel == null || tEvent == null)
                {
                    if (DataGridEvent != null) DataGridEvent.ClearRows();
                    if (DataGridFlow != null) DataGridFlow.ClearRows();
                    if (DataGridFilter != null) DataGridFilter.ClearRows();
                    if (DataGridAmbient != null) DataGridAmbient.ClearRows();
                    if (DataGridFlowWarning != null) DataGridFlowWarning.ClearRows();
                    if (DataGridWarning != null) DataGridWarning.ClearRows();
                    if (DataGridPowerFailure != null) DataGridPowerFailure.ClearRows();
                    if (DataGridDataLog != null) DataGridDataLog.ClearRows();
                }
                else
                {
                    // UnitName is set only on this branch, so a failed header read returns the
                    // base result without it.
                    ParseResults.UnitName = tModel.UnitName;
                    if (DataGridEvent != null) BinToGridEvent(tModel, tEvent);
                    if (DataGridFlow != null) BinToGridFlow(tModel, tEvent);
                    if (DataGridFilter != null) BinToGridFilter(tModel, tEvent);
                    if (DataGridAmbient != null) BinToGridAmbient(tModel, tEvent);
                    if (DataGridFlowWarning != null) BinToGridFlowWarning(tModel, tEvent);
                    if (DataGridWarning != null) BinToGridWarning(tModel, tEvent);
                    if (DataGridPowerFailure != null) BinToGridPowerFailure(tModel, tEvent);
                    // Because of && short-circuiting, BuildGridDataLog only runs when the data-log
                    // grid exists. Its false result (an unknown canister code) prevents any
                    // data-log records from being read, since no matching columns were set up.
                    if (DataGridDataLog != null && BuildGridDataLog(tEvent))
                    {
                        // Records are read one at a time straight after the event record. A null
                        // return from Read ends the loop.
                        SASS0000DataStructure.DatalogType tDatalog = SASS0000DataStructure.DatalogType.Read(br, DataSwapType.NoSwap);
                        while (tDatalog != null)
                        {
                            // A record with a zero timestamp also ends the loop, and that record
                            // and anything after it are not shown. For example, records with
                            // timestamps t1, t2, 0, t4 produce two rows.
                            if (tDatalog.slTimeStamp == 0) break;
                            BinToGridDataLog(tEvent, tDatalog);
                            tDatalog = SASS0000DataStructure.DatalogType.Read(br, DataSwapType.NoSwap);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Grids filled before the exception keep their rows, so a partly read file can
                // leave some grids populated and others cleared or stale.
                AccessoryLibrary.ShowException(ex);
            }
            finally
            {
                // br stays null when the FileStream constructor throws, so the check prevents a
                // null dereference here.
                if(br != null) {
                    br.Close();
                    br.Dispose();
                }
            }
            return ParseResults;
        }

        /// <summary>
        /// Scratch cell list shared by every filler. Each row clears it first, so cells from the
        /// previous row never carry over into the next. The methods therefore rely on being called
        /// one after another, not interleaved.
        /// </summary>
        private List<DataControl> Items = new List<DataControl>();
        /// <summary>
        /// Writes seven Name/Description rows in fixed order: Status, Start, Stop, Elapse, Unit ID,
        /// Model and Version. All values come from the schedule and model header, apart from Model.
        /// </summary>
        private void BinToGridEvent(SASS0000DataStructure.ModelType tModel, SASS0000DataStructure.EventType tEvent)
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

            TimeSpan tsElapsed = TimeSpan.FromSeconds(tEvent.tSchedule.slElapsed);
            Items.Clear();
            Items.Add(new DataControl(DataGridEvent.ColumnName.Name.ToString(), "Elapse"));
            // The Elapse row uses the schedule's TsElapsed property, not a TimeSpan built locally.
            Items.Add(new DataControl(DataGridEvent.ColumnName.Description.ToString(), tEvent.tSchedule.TsElapsed));
            DataGridEvent.AppendRecord(Items);

            Items.Clear();
            Items.Add(new DataControl(DataGridEvent.ColumnName.Name.ToString(), "Unit ID"));
            Items.Add(new DataControl(DataGridEvent.ColumnName.Description.ToString(), tModel.ssUnitID.ToString()));
            DataGridEvent.AppendRecord(Items);

            Items.Clear();
            Items.Add(new DataControl(DataGridEvent.ColumnName.Name.ToString(), "Model"));
            // The model name comes from the UnitModel member, not from the tModel record passed
            // in.
            Items.Add(new DataControl(DataGridEvent.ColumnName.Description.ToString(), UnitModel.ToModelName()));
            DataGridEvent.AppendRecord(Items);

            Items.Clear();
            Items.Add(new DataControl(DataGridEvent.ColumnName.Name.ToString(), "Version"));
            // The numeric usVersion field is turned into display text by VersionToString.
            Items.Add(new DataControl(DataGridEvent.ColumnName.Description.ToString(), VersionToString(tModel.usVersion)));
            DataGridEvent.AppendRecord(Items);
        }

        /// <summary>
        /// Selects the filter slots to show, as an inclusive range of tStat indices, from the
        /// canister code.
        /// </summary>
        private void BinToGridFilter(SASS0000DataStructure.ModelType tModel, SASS0000DataStructure.EventType tEvent)
        {
            DataGridFilter.ClearRows();
            // Mapping: codes 0–3 show slot 0, 1, 2 or 3 alone; 4 → 0–1, 5 → 2–3, 6 → 4–5, 7 → 6–7,
            // 8 → 0–2, 9 → 4–6, 10 → 0–3, 11 → 4–7. With no default, any other code leaves the
            // grid empty after ClearRows.
            switch (tEvent.tSchedule.usCanisters)
            {
                case 0:
                    ExecBinToGridFilter(tEvent, 0, 0);
                    break;
                case 1:
                    ExecBinToGridFilter(tEvent, 1, 1);
                    break;
                case 2:
                    ExecBinToGridFilter(tEvent, 2, 2);
                    break;
                case 3:
                    ExecBinToGridFilter(tEvent, 3, 3);
                    break;
                case 4:
                    ExecBinToGridFilter(tEvent, 0, 1);
                    break;
                case 5:
                    ExecBinToGridFilter(tEvent, 2, 3);
                    break;
                case 6:
                    ExecBinToGridFilter(tEvent, 4, 5);
                    break;
                case 7:
                    ExecBinToGridFilter(tEvent, 6, 7);
                    break;
                case 8:
                    ExecBinToGridFilter(tEvent, 0, 2);
                    break;
                case 9:
                    ExecBinToGridFilter(tEvent, 4, 6);
                    break;
                case 10:
                    ExecBinToGridFilter(tEvent, 0, 3);
                    break;
                case 11:
                    ExecBinToGridFilter(tEvent, 4, 7);
                    break;
            }
        }

        /// <summary>
        /// Adds three rows per filter slot, average, maximum and minimum temperature, each
        /// converted with IntToDouble(10.0). Only the max and min rows carry a time, taken from
        /// TimeMax and TimeMin.
        /// </summary>
        private void ExecBinToGridFilter(SASS0000DataStructure.EventType tEvent, int IdxStart, int IdxEnd)
        {
            // Both bounds are inclusive. For example, (4, 7) covers slots 4, 5, 6 and 7, which
            // gives twelve rows.
            for(int Idx = IdxStart; Idx <= IdxEnd; Idx++)
            {
                Items.Clear();
                // Labels are one-based: slot Idx 4 is shown as "Filter 5".
                Items.Add(new DataControl(DataGridFilter.ColumnName.Temp.ToString(), "Filter " + (Idx + 1).ToString() + " Avg Temp (C)"));
                Items.Add(new DataControl(DataGridFilter.ColumnName.Value.ToString(), tEvent.tStat[Idx].ssMean.IntToDouble(10.0)));
                DataGridFilter.AppendRecord(Items);

                Items.Clear();
                Items.Add(new DataControl(DataGridFilter.ColumnName.Temp.ToString(), "Filter " + (Idx + 1).ToString() + " Max Temp (C)"));
                Items.Add(new DataControl(DataGridFilter.ColumnName.Value.ToString(), tEvent.tStat[Idx].ssMax.IntToDouble(10.0)));
                Items.Add(new DataControl(DataGridFilter.ColumnName.DateTime.ToString(), tEvent.tStat[Idx].TimeMax));
                DataGridFilter.AppendRecord(Items);

                Items.Clear();
                Items.Add(new DataControl(DataGridFilter.ColumnName.Temp.ToString(), "Filter " + (Idx + 1).ToString() + " Min Temp (C)"));
                Items.Add(new DataControl(DataGridFilter.ColumnName.Value.ToString(), tEvent.tStat[Idx].ssMin.IntToDouble(10.0)));
                Items.Add(new DataControl(DataGridFilter.ColumnName.DateTime.ToString(), tEvent.tStat[Idx].TimeMin));
                DataGridFilter.AppendRecord(Items);
            }
        }

        /// <summary>
        /// Hides the VolStd column and sets two-decimal display for Flow and StdDev, then writes
        /// one row per flow channel for the canister code.
        /// </summary>
        private void BinToGridFlow(SASS0000DataStructure.ModelType tModel, SASS0000DataStructure.EventType tEvent)
        {
            DataGridFlow.ClearRows();
            DataGridFlow.SetVisible(DataGridFlow.ColumnName.VolStd.ToString(), false);
            DataGridFlow.SetFormat(DataGridFlow.ColumnName.Flow.ToString(), UtilityFunc.TwoDecimalFormat);
            DataGridFlow.SetFormat(DataGridFlow.ColumnName.StdDev.ToString(), UtilityFunc.TwoDecimalFormat);
            // Arguments are flow stat start and end, first canister label, and first filter stat.
            // Flow stats always lie in tStat[8..11]. Codes 6, 7, 9 and 11 reuse those slots and
            // relabel them. For example, code 7 reads flow slots 10–11, labels them 7 and 8, and
            // pairs them with filter temperatures from slots 6 and 7. Other codes leave the grid
            // empty.
            switch (tEvent.tSchedule.usCanisters)
            {
                case 0:
                    ExecBinToGridFlow(tEvent, 8, 8, 1, 0);
                    break;
                case 1:
                    ExecBinToGridFlow(tEvent, 9, 9, 2, 1);
                    break;
                case 2:
                    ExecBinToGridFlow(tEvent, 10, 10, 3, 2);
                    break;
                case 3:
                    ExecBinToGridFlow(tEvent, 11, 11, 4, 3);
                    break;
                case 4:
                    ExecBinToGridFlow(tEvent, 8, 9, 1, 0);
                    break;
                case 5:
                    ExecBinToGridFlow(tEvent, 10, 11, 3, 2);
                    break;
                case 6:
                    ExecBinToGridFlow(tEvent, 8, 9, 5, 4);
                    break;
                case 7:
                    ExecBinToGridFlow(tEvent, 10, 11, 7, 6);
                    break;
                case 8:
                    ExecBinToGridFlow(tEvent, 8, 10, 1, 0);
                    break;
                case 9:
                    ExecBinToGridFlow(tEvent, 8, 10, 5, 4);
                    break;
                case 10:
                    ExecBinToGridFlow(tEvent, 8, 11, 1, 0);
                    break;
                case 11:
                    ExecBinToGridFlow(tEvent, 8, 11, 5, 4);
                    break;
            }
        }

        /// <summary>
        /// One row per flow slot. IdxLabel and IdxFilter advance together with Idx, so the nth flow
        /// slot is shown with label IdxLabel+n and filter temperature from slot IdxFilter+n.
        /// </summary>
        private void ExecBinToGridFlow(SASS0000DataStructure.EventType tEvent, int IdxStart, int IdxEnd, int IdxLabel, int IdxFilter)
        {
            for (int Idx = IdxStart; Idx <= IdxEnd; Idx++)
            {
                Items.Clear();
                Items.Add(new DataControl(DataGridFlow.ColumnName.Canister.ToString(), IdxLabel));
                // VolAct uses ssIEngr with a factor of 1000.0, CV uses 10.0, and Flow and StdDev
                // use 100.0.
                Items.Add(new DataControl(DataGridFlow.ColumnName.VolAct.ToString(), tEvent.tStat[Idx].ssIEngr.IntToDouble(1000.0)));
                Items.Add(new DataControl(DataGridFlow.ColumnName.CV.ToString(), tEvent.tStat[Idx].ssCV.IntToDouble(10.0)));
                Items.Add(new DataControl(DataGridFlow.ColumnName.Flow.ToString(), tEvent.tStat[Idx].ssMean.IntToDouble(100.0)));
                Items.Add(new DataControl(DataGridFlow.ColumnName.StdDev.ToString(), tEvent.tStat[Idx].ssStdDev.IntToDouble(100.0)));
                // The post-increment reads the current filter slot, then moves IdxFilter on for
                // the next row.
                Items.Add(new DataControl(DataGridFlow.ColumnName.FilterTemp.ToString(), tEvent.tStat[IdxFilter++].ssMean.IntToDouble(10.0)));
                DataGridFlow.AppendRecord(Items);

                IdxLabel += 1;
            }
        }

        /// <summary>
        /// Writes three temperature rows from tStat[13] and three pressure rows from tStat[14]:
        /// average, then maximum and minimum with their times.
        /// </summary>
        private void BinToGridAmbient(SASS0000DataStructure.ModelType tModel, SASS0000DataStructure.EventType tEvent)
        {
            DataGridAmbient.ClearRows();

            Items.Clear();
            Items.Add(new DataControl(DataGridAmbient.ColumnName.Name.ToString(), "Avg Temp (C)"));
            // Temperatures go through IntToDouble(10.0), as in the filter grid.
            Items.Add(new DataControl(DataGridAmbient.ColumnName.Value.ToString(), tEvent.tStat[13].ssMean.IntToDouble(10.0)));
            DataGridAmbient.AppendRecord(Items);

            Items.Clear();
            Items.Add(new DataControl(DataGridAmbient.ColumnName.Name.ToString(), "Max Temp (C)"));
            Items.Add(new DataControl(DataGridAmbient.ColumnName.Value.ToString(), tEvent.tStat[13].ssMax.IntToDouble(10.0)));
            Items.Add(new DataControl(DataGridAmbient.ColumnName.DateTime.ToString(), tEvent.tStat[13].TimeMax));
            DataGridAmbient.AppendRecord(Items);

            Items.Clear();
            Items.Add(new DataControl(DataGridAmbient.ColumnName.Name.ToString(), "Min Temp (C)"));
            Items.Add(new DataControl(DataGridAmbient.ColumnName.Value.ToString(), tEvent.tStat[13].ssMin.IntToDouble(10.0)));
            Items.Add(new DataControl(DataGridAmbient.ColumnName.DateTime.ToString(), tEvent.tStat[13].TimeMin));
            DataGridAmbient.AppendRecord(Items);

            Items.Clear();
            Items.Add(new DataControl(DataGridAmbient.ColumnName.Name.ToString(), "Avg Pressure (mmHg)"));
            // Pressure values are passed as the raw stored integers, without IntToDouble, unlike
            // the temperature rows above.
            Items.Add(new DataControl(DataGridAmbient.ColumnName.Value.ToString(), tEvent.tStat[14].ssMean));
            DataGridAmbient.AppendRecord(Items);

            Items.Clear();
            Items.Add(new DataControl(DataGridAmbient.ColumnName.Name.ToString(), "Max Pressure (mmHg)"));
            Items.Add(new DataControl(DataGridAmbient.ColumnName.Value.ToString(), tEvent.tStat[14].ssMax));
            Items.Add(new DataControl(DataGridAmbient.ColumnName.DateTime.ToString(), tEvent.tStat[14].TimeMax));
            DataGridAmbient.AppendRecord(Items);

            Items.Clear();
            Items.Add(new DataControl(DataGridAmbient.ColumnName.Name.ToString(), "Min Pressure (mmHg)"));
            Items.Add(new DataControl(DataGridAmbient.ColumnName.Value.ToString(), tEvent.tStat[14].ssMin));
            Items.Add(new DataControl(DataGridAmbient.ColumnName.DateTime.ToString(), tEvent.tStat[14].TimeMin));
            DataGridAmbient.AppendRecord(Items);
        }

        /// <summary>
        /// Sets two-decimal display on Flow, then writes one warning row per canister for the
        /// canister code. Any code outside 0–11 leaves the grid empty, including the cut-off row.
        /// </summary>
        private void BinToGridFlowWarning(SASS0000DataStructure.ModelType tModel, SASS0000DataStructure.EventType tEvent)
        {
            DataGridFlowWarning.ClearRows();
            DataGridFlowWarning.SetFormat(DataGridFlowWarning.ColumnName.Flow.ToString(), UtilityFunc.TwoDecimalFormat);
            // Warning slots always lie in ssFlow[0..3]. Only the first label changes: code 6 uses
            // slots 0–1 labelled 5 and 6, and code 11 uses slots 0–3 labelled 5 to 8.
            switch (tEvent.tSchedule.usCanisters)
            {
                case 0:
                    ExecBinToGridFlowWarning(tEvent, 0, 0, 1);
                    break;
                case 1:
                    ExecBinToGridFlowWarning(tEvent, 1, 1, 2);
                    break;
                case 2:
                    ExecBinToGridFlowWarning(tEvent, 2, 2, 3);
                    break;
                case 3:
                    ExecBinToGridFlowWarning(tEvent, 3, 3, 4);
                    break;
                case 4:
                    ExecBinToGridFlowWarning(tEvent, 0, 1, 1);
                    break;
                case 5:
                    ExecBinToGridFlowWarning(tEvent, 2, 3, 3);
                    break;
                case 6:
                    ExecBinToGridFlowWarning(tEvent, 0, 1, 5);
                    break;
                case 7:
                    ExecBinToGridFlowWarning(tEvent, 2, 3, 7);
                    break;
                case 8:
                    ExecBinToGridFlowWarning(tEvent, 0, 2, 1);
                    break;
                case 9:
                    ExecBinToGridFlowWarning(tEvent, 0, 2, 5);
                    break;
                case 10:
                    ExecBinToGridFlowWarning(tEvent, 0, 3, 1);
                    break;
                case 11:
                    ExecBinToGridFlowWarning(tEvent, 0, 3, 5);
                    break;
            }
        }

        /// <summary>
        /// Appends one row per slot, then at most one cut-off row after the loop.
        /// </summary>
        private void ExecBinToGridFlowWarning(SASS0000DataStructure.EventType tEvent, int IdxStart, int IdxEnd, int IdxLabel)
        {
            for (int Idx = IdxStart; Idx <= IdxEnd; Idx++)
            {
                Items.Clear();
                // A nonzero stored flow marks a warning. That row gets "Yes", the flow through
                // IntToDouble(100.0), and the time converted from slFlowTimeStamp. A zero gives a
                // "No" row with no flow or time cells.
                if (tEvent.tWarn.ssFlow[Idx] != 0)
                {
                    Items.Add(new DataControl(DataGridFlowWarning.ColumnName.Canister.ToString(), IdxLabel));
                    Items.Add(new DataControl(DataGridFlowWarning.ColumnName.Warning.ToString(), "Yes"));
                    Items.Add(new DataControl(DataGridFlowWarning.ColumnName.Flow.ToString(), tEvent.tWarn.ssFlow[Idx].IntToDouble(100.0)));
                    Items.Add(new DataControl(DataGridFlowWarning.ColumnName.DateTime.ToString(), UtilityFunc.GetDateTime(tEvent.tWarn.slFlowTimeStamp[Idx])));
                }
                else
                {
                    Items.Add(new DataControl(DataGridFlowWarning.ColumnName.Canister.ToString(), IdxLabel));
                    Items.Add(new DataControl(DataGridFlowWarning.ColumnName.Warning.ToString(), "No"));
                }
                DataGridFlowWarning.AppendRecord(Items);

                IdxLabel += 1;
            }

            // Added only when the ShowFlowCutOffWarning switch is on and a cut-off canister is
            // recorded (nonzero ssFlowCutCan).
            if (ShowFlowCutOffWarning && tEvent.tWarn.ssFlowCutCan != 0)
            {
                Items.Clear();
                // The canister cell holds the stored canister number as text, not a label worked
                // out from the loop.
                Items.Add(new DataControl(DataGridFlowWarning.ColumnName.Canister.ToString(), tEvent.tWarn.ssFlowCutCan.ToString()));
                Items.Add(new DataControl(DataGridFlowWarning.ColumnName.Warning.ToString(), "CutOff"));
                // Unlike the other flow cells, this value is pre-formatted to a two-decimal
                // string, so the column format set earlier does not apply to it.
                Items.Add(new DataControl(DataGridFlowWarning.ColumnName.Flow.ToString(), tEvent.tWarn.ssFlowCutValue.IntToDouble(100.0).ToString(UtilityFunc.TwoDecimalFormat)));
                Items.Add(new DataControl(DataGridFlowWarning.ColumnName.DateTime.ToString(), tEvent.tWarn.FlowCutTimeStamp));
                DataGridFlowWarning.AppendRecord(Items);
            }
        }

        /// <summary>
        /// Writes an elapse-warning row first, then per-filter warning rows using the same slot
        /// ranges as the filter grid.
        /// </summary>
        private void BinToGridWarning(SASS0000DataStructure.ModelType tModel, SASS0000DataStructure.EventType tEvent)
        {
            DataGridWarning.ClearRows();
            Items.Clear();
            Items.Add(new DataControl(DataGridWarning.ColumnName.Name.ToString(), "Elapse Warning"));
            // A nonzero slElapseWarning marks the warning. Both times are in seconds and are shown
            // as TimeSpan text.
            if (tEvent.tWarn.slElapseWarning != 0)
            {
                TimeSpan tsElapsed = TimeSpan.FromSeconds(tEvent.tSchedule.slElapsed);
                TimeSpan tsUnit = TimeSpan.FromSeconds(tEvent.tWarn.slElapseWarning);
                Items.Add(new DataControl(DataGridWarning.ColumnName.Warning.ToString(), "Yes"));
                Items.Add(new DataControl(DataGridWarning.ColumnName.ScheduledTime.ToString(), tsElapsed.ToString()));
                // ">" only when the elapsed time is strictly larger, so equal values show "<". For
                // example, 90000 s against 86400 s shows "1.01:00:00", ">" and "1.00:00:00".
                if (tEvent.tSchedule.slElapsed > tEvent.tWarn.slElapseWarning)
                {
                    Items.Add(new DataControl(DataGridWarning.ColumnName.MaxDt.ToString(), ">"));
                }
                else
                {
                    Items.Add(new DataControl(DataGridWarning.ColumnName.MaxDt.ToString(), "<"));
                }
                Items.Add(new DataControl(DataGridWarning.ColumnName.EventTime.ToString(), tsUnit.ToString()));
            }
            else
            {
                Items.Add(new DataControl(DataGridWarning.ColumnName.Warning.ToString(), "No"));
            }
            DataGridWarning.AppendRecord(Items);

            // Same code-to-slot mapping as BinToGridFilter. Unknown codes add no filter rows, so
            // only the elapse row remains.
            switch (tEvent.tSchedule.usCanisters)
            {
                case 0:
                    ExecBinToGridWarning(tEvent, 0, 0);
                    break;
                case 1:
                    ExecBinToGridWarning(tEvent, 1, 1);
                    break;
                case 2:
                    ExecBinToGridWarning(tEvent, 2, 2);
                    break;
                case 3:
                    ExecBinToGridWarning(tEvent, 3, 3);
                    break;
                case 4:
                    ExecBinToGridWarning(tEvent, 0, 1);
                    break;
                case 5:
                    ExecBinToGridWarning(tEvent, 2, 3);
                    break;
                case 6:
                    ExecBinToGridWarning(tEvent, 4, 5);
                    break;
                case 7:
                    ExecBinToGridWarning(tEvent, 6, 7);
                    break;
                case 8:
                    ExecBinToGridWarning(tEvent, 0, 2);
                    break;
                case 9:
                    ExecBinToGridWarning(tEvent, 4, 6);
                    break;
                case 10:
                    ExecBinToGridWarning(tEvent, 0, 3);
                    break;
                case 11:
                    ExecBinToGridWarning(tEvent, 4, 7);
                    break;
            }
        }

        /// <summary>
        /// Each filter slot always gets a warning row. A Max DT row follows only when that slot has
        /// a nonzero slFilterTimeStamp.
        /// </summary>
        private void ExecBinToGridWarning(SASS0000DataStructure.EventType tEvent, int IdxStart, int IdxEnd)
        {
            for (int Idx = IdxStart; Idx <= IdxEnd; Idx++)
            {
                Items.Clear();
                Items.Add(new DataControl(DataGridWarning.ColumnName.Name.ToString(), "Filter " + (Idx + 1).ToString() + " Warning"));
                // A nonzero warning timestamp means a warning occurred, and its time goes into
                // EventTime. Zero means no warning, and the time cell is left out.
                if (tEvent.tWarn.slFilterWarningTimeStamp[Idx] != 0)
                {
                    Items.Add(new DataControl(DataGridWarning.ColumnName.Warning.ToString(), "Yes"));
                    DateTime dt = UtilityFunc.GetDateTime(tEvent.tWarn.slFilterWarningTimeStamp[Idx]);
                    Items.Add(new DataControl(DataGridWarning.ColumnName.EventTime.ToString(), dt));
                }
                else
                {
                    Items.Add(new DataControl(DataGridWarning.ColumnName.Warning.ToString(), "No"));
                }
                DataGridWarning.AppendRecord(Items);

                if (tEvent.tWarn.slFilterTimeStamp[Idx] != 0)
                {
                    Items.Clear();
                    Items.Add(new DataControl(DataGridWarning.ColumnName.Name.ToString(), "Filter " + (Idx + 1).ToString() + " Max DT"));
                    // ssFilterDiff is converted with IntToDouble(10.0), as the temperatures are.
                    Items.Add(new DataControl(DataGridWarning.ColumnName.MaxDt.ToString(), tEvent.tWarn.ssFilterDiff[Idx].IntToDouble(10.0)));
                    DateTime dt = UtilityFunc.GetDateTime(tEvent.tWarn.slFilterTimeStamp[Idx]);
                    Items.Add(new DataControl(DataGridWarning.ColumnName.EventTime.ToString(), dt));
                    DataGridWarning.AppendRecord(Items);
                }
            }
        }

        /// <summary>
        /// Lists each nonzero entry of tWarn.slTimeStamp as one power-failure event with its
        /// converted time.
        /// </summary>
        private void BinToGridPowerFailure(SASS0000DataStructure.ModelType tModel, SASS0000DataStructure.EventType tEvent)
        {
            DataGridPowerFailure.ClearRows();
            // Goes over the whole array, whatever its length, and skips zero entries.
            for (int Idx = 0; Idx < tEvent.tWarn.slTimeStamp.Length; Idx++)
            {
                if (tEvent.tWarn.slTimeStamp[Idx] != 0)
                {
                    Items.Clear();
                    // Event numbers are slot positions plus one, not a running count. Slots [t, 0,
                    // t] give events 1 and 3.
                    Items.Add(new DataControl(DataGridPowerFailure.ColumnName.Event.ToString(), Idx + 1));
                    DateTime dt = UtilityFunc.GetDateTime(tEvent.tWarn.slTimeStamp[Idx]);
                    Items.Add(new DataControl(DataGridPowerFailure.ColumnName.DateTime.ToString(), dt));
                    DataGridPowerFailure.AppendRecord(Items);
                }
            }
        }

        /// <summary>
        /// Sets up the data-log columns for the canister code and returns whether the code was
        /// recognised. The column keys built here, FilterTemp or Flow with a canister number
        /// appended, must match the keys BinToGridDataLog uses for its cells.
        /// </summary>
        private bool BuildGridDataLog(SASS0000DataStructure.EventType tEvent)
        {
            // Filter and flow columns are collected in separate lists. They are interleaved in the
            // code, but each list keeps its own ascending order.
            DataGridDataLog.ColControlSet tSet = new DataGridDataLog.ColControlSet();
            // Canister numbers per code: 0–3 → single canister 1–4, 4 → 1–2, 5 → 3–4, 6 → 5–6, 7 →
            // 7–8, 8 → 1–3, 9 → 5–7, 10 → 1–4, 11 → 5–8.
            switch (tEvent.tSchedule.usCanisters)
            {
                case 0:
                    tSet.FilterList.Add(new ColControl(DataGridDataLog.ColumnName.FilterTemp.ToString() + "1", "Filter 1 T", "(C)", UtilityFunc.OneDecimalFormat));
                    tSet.FlowList.Add(new ColControl(DataGridDataLog.ColumnName.Flow.ToString() + "1", "Flow 1", "(L/min)", UtilityFunc.TwoDecimalFormat));
                    break;
                case 1:
                    tSet.FilterList.Add(new ColControl(DataGridDataLog.ColumnName.FilterTemp.ToString() + "2", "Filter 2 T", "(C)", UtilityFunc.OneDecimalFormat));
                    tSet.FlowList.Add(new ColControl(DataGridDataLog.ColumnName.Flow.ToString() + "2", "Flow 2", "(L/min)", UtilityFunc.TwoDecimalFormat));
                    break;
                case 2:
                    tSet.FilterList.Add(new ColControl(DataGridDataLog.ColumnName.FilterTemp.ToString() + "3", "Filter 3 T", "(C)", UtilityFunc.OneDecimalFormat));
                    tSet.FlowList.Add(new ColControl(DataGridDataLog.ColumnName.Flow.ToString() + "3", "Flow 3", "(L/min)", UtilityFunc.TwoDecimalFormat));
                    break;
                case 3:
                    tSet.FilterList.Add(new ColControl(DataGridDataLog.ColumnName.FilterTemp.ToString() + "4", "Filter 4 T", "(C)", UtilityFunc.OneDecimalFormat));
                    tSet.FlowList.Add(new ColControl(DataGridDataLog.ColumnName.Flow.ToString() + "4", "Flow 4", "(L/min)", UtilityFunc.TwoDecimalFormat));
                    break;
                case 4:
                    tSet.FilterList.Add(new ColControl(DataGridDataLog.ColumnName.FilterTemp.ToString() + "1", "Filter 1 T", "(C)", UtilityFunc.OneDecimalFormat));
                    tSet.FlowList.Add(new ColControl(DataGridDataLog.ColumnName.Flow.ToString() + "1", "Flow 1", "(L/min)", UtilityFunc.TwoDecimalFormat));
                    tSet.FilterList.Add(new ColControl(DataGridDataLog.ColumnName.FilterTemp.ToString() + "2", "Filter 2 T", "(C)", UtilityFunc.OneDecimalFormat));
                    tSet.FlowList.Add(new ColControl(DataGridDataLog.ColumnName.Flow.ToString() + "2", "Flow 2", "(L/min)", UtilityFunc.TwoDecimalFormat));
                    break;
                case 5:
                    tSet.FilterList.Add(new ColControl(DataGridDataLog.ColumnName.FilterTemp.ToString() + "3", "Filter 3 T", "(C)", UtilityFunc.OneDecimalFormat));
                    tSet.FlowList.Add(new ColControl(DataGridDataLog.ColumnName.Flow.ToString() + "3", "Flow 3", "(L/min)", UtilityFunc.TwoDecimalFormat));
                    tSet.FilterList.Add(new ColControl(DataGridDataLog.ColumnName.FilterTemp.ToString() + "4", "Filter 4 T", "(C)", UtilityFunc.OneDecimalFormat));
                    tSet.FlowList.Add(new ColControl(DataGridDataLog.ColumnName.Flow.ToString() + "4", "Flow 4", "(L/min)", UtilityFunc.TwoDecimalFormat));
                    break;
                case 6:
                    tSet.FilterList.Add(new ColControl(DataGridDataLog.ColumnName.FilterTemp.ToString() + "5", "Filter 5 T", "(C)", UtilityFunc.OneDecimalFormat));
                    tSet.FlowList.Add(new ColControl(DataGridDataLog.ColumnName.Flow.ToString() + "5", "Flow 5", "(L/min)", UtilityFunc.TwoDecimalFormat));
                    tSet.FilterList.Add(new ColControl(DataGridDataLog.ColumnName.FilterTemp.ToString() + "6", "Filter 6 T", "(C)", UtilityFunc.OneDecimalFormat));
                    tSet.FlowList.Add(new ColControl(DataGridDataLog.ColumnName.Flow.ToString() + "6", "Flow 6", "(L/min)", UtilityFunc.TwoDecimalFormat));
                    break;
                case 7:
                    tSet.FilterList.Add(new ColControl(DataGridDataLog.ColumnName.FilterTemp.ToString() + "7", "Filter 7 T", "(C)", UtilityFunc.OneDecimalFormat));
                    tSet.FlowList.Add(new ColControl(DataGridDataLog.ColumnName.Flow.ToString() + "7", "Flow 7", "(L/min)", UtilityFunc.TwoDecimalFormat));
                    tSet.FilterList.Add(new ColControl(DataGridDataLog.ColumnName.FilterTemp.ToString() + "8", "Filter 8 T", "(C)", UtilityFunc.OneDecimalFormat));
                    tSet.FlowList.Add(new ColControl(DataGridDataLog.ColumnName.Flow.ToString() + "8", "Flow 8", "(L/min)", UtilityFunc.TwoDecimalFormat));
                    break;
                case 8:
                    tSet.FilterList.Add(new ColControl(DataGridDataLog.ColumnName.FilterTemp.ToString() + "1", "Filter 1 T", "(C)", UtilityFunc.OneDecimalFormat));
                    tSet.FlowList.Add(new ColControl(DataGridDataLog.ColumnName.Flow.ToString() + "1", "Flow 1", "(L/min)", UtilityFunc.TwoDecimalFormat));
                    tSet.FilterList.Add(new ColControl(DataGridDataLog.ColumnName.FilterTemp.ToString() + "2", "Filter 2 T", "(C)", UtilityFunc.OneDecimalFormat));
                    tSet.FlowList.Add(new ColControl(DataGridDataLog.ColumnName.Flow.ToString() + "2", "Flow 2", "(L/min)", UtilityFunc.TwoDecimalFormat));
                    tSet.FilterList.Add(new ColControl(DataGridDataLog.ColumnName.FilterTemp.ToString() + "3", "Filter 3 T", "(C)", UtilityFunc.OneDecimalFormat));
                    tSet.FlowList.Add(new ColControl(DataGridDataLog.ColumnName.Flow.ToString() + "3", "Flow 3", "(L/min)", UtilityFunc.TwoDecimalFormat));
                    break;
                case 9:
                    tSet.FilterList.Add(new ColControl(DataGridDataLog.ColumnName.FilterTemp.ToString() + "5", "Filter 5 T", "(C)", UtilityFunc.OneDecimalFormat));
                    tSet.FlowList.Add(new ColControl(DataGridDataLog.ColumnName.Flow.ToString() + "5", "Flow 5", "(L/min)", UtilityFunc.TwoDecimalFormat));
                    tSet.FilterList.Add(new ColControl(DataGridDataLog.ColumnName.FilterTemp.ToString() + "6", "Filter 6 T", "(C)", UtilityFunc.OneDecimalFormat));
                    tSet.FlowList.Add(new ColControl(DataGridDataLog.ColumnName.Flow.ToString() + "6", "Flow 6", "(L/min)", UtilityFunc.TwoDecimalFormat));
                    tSet.FilterList.Add(new ColControl(DataGridDataLog.ColumnName.FilterTemp.ToString() + "7", "Filter 7 T", "(C)", UtilityFunc.OneDecimalFormat));
                    tSet.FlowList.Add(new ColControl(DataGridDataLog.ColumnName.Flow.ToString() + "7", "Flow 7", "(L/min)", UtilityFunc.TwoDecimalFormat));
                    break;
                case 10:
                    tSet.FilterList.Add(new ColControl(DataGridDataLog.ColumnName.FilterTemp.ToString() + "1", "Filter 1 T", "(C)", UtilityFunc.OneDecimalFormat));
                    tSet.FlowList.Add(new ColControl(DataGridDataLog.ColumnName.Flow.ToString() + "1", "Flow 1", "(L/min)", UtilityFunc.TwoDecimalFormat));
                    tSet.FilterList.Add(new ColControl(DataGridDataLog.ColumnName.FilterTemp.ToString() + "2", "Filter 2 T", "(C)", UtilityFunc.OneDecimalFormat));
                    tSet.FlowList.Add(new ColControl(DataGridDataLog.ColumnName.Flow.ToString() + "2", "Flow 2", "(L/min)", UtilityFunc.TwoDecimalFormat));
                    tSet.FilterList.Add(new ColControl(DataGridDataLog.ColumnName.FilterTemp.ToString() + "3", "Filter 3 T", "(C)", UtilityFunc.OneDecimalFormat));
                    tSet.FlowList.Add(new ColControl(DataGridDataLog.ColumnName.Flow.ToString() + "3", "Flow 3", "(L/min)", UtilityFunc.TwoDecimalFormat));
                    tSet.FilterList.Add(new ColControl(DataGridDataLog.ColumnName.FilterTemp.ToString() + "4", "Filter 4 T", "(C)", UtilityFunc.OneDecimalFormat));
                    tSet.FlowList.Add(new ColControl(DataGridDataLog.ColumnName.Flow.ToString() + "4", "Flow 4", "(L/min)", UtilityFunc.TwoDecimalFormat));
                    break;
                case 11:
                    tSet.FilterList.Add(new ColControl(DataGridDataLog.ColumnName.FilterTemp.ToString() + "5", "Filter 5 T", "(C)", UtilityFunc.OneDecimalFormat));
                    tSet.FlowList.Add(new ColControl(DataGridDataLog.ColumnName.Flow.ToString() + "5", "Flow 5", "(L/min)", UtilityFunc.TwoDecimalFormat));
                    tSet.FilterList.Add(new ColControl(DataGridDataLog.ColumnName.FilterTemp.ToString() + "6", "Filter 6 T", "(C)", UtilityFunc.OneDecimalFormat));
                    tSet.FlowList.Add(new ColControl(DataGridDataLog.ColumnName.Flow.ToString() + "6", "Flow 6", "(L/min)", UtilityFunc.TwoDecimalFormat));
                    tSet.FilterList.Add(new ColControl(DataGridDataLog.ColumnName.FilterTemp.ToString() + "7", "Filter 7 T", "(C)", UtilityFunc.OneDecimalFormat));
                    tSet.FlowList.Add(new ColControl(DataGridDataLog.ColumnName.Flow.ToString() + "7", "Flow 7", "(L/min)", UtilityFunc.TwoDecimalFormat));
                    tSet.FilterList.Add(new ColControl(DataGridDataLog.ColumnName.FilterTemp.ToString() + "8", "Filter 8 T", "(C)", UtilityFunc.OneDecimalFormat));
                    tSet.FlowList.Add(new ColControl(DataGridDataLog.ColumnName.Flow.ToString() + "8", "Flow 8", "(L/min)", UtilityFunc.TwoDecimalFormat));
                    break;
                // An unknown code shows an error box, removes all columns and returns false.
                // EvtToGrid then reads no data-log records.
                default:
                    MessageBox.Show("Parameter tEvent.tSchedule.usCanisters" + CtrlString.LF + "Value out of range", "Datalog View", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    DataGridDataLog.ClearColumns();
                    return false;
            }
            // Columns are applied only for a recognised code, after the set is complete.
            DataGridDataLog.SetUpGridColumn(tSet, true);
            return true;
        }

        /// <summary>
        /// Builds one data-log row: time, ambient temperature from slot 13, pressure from slot 14,
        /// the filter and flow cells for the canister code, and pump-box temperature from slot 15.
        /// </summary>
        private void BinToGridDataLog(SASS0000DataStructure.EventType tEvent, SASS0000DataStructure.DatalogType tDatalog)
        {
            Items.Clear();
            Items.Add(new DataControl(DataGridDataLog.ColumnName.DateTime.ToString(), tDatalog.TimeStamp));
            Items.Add(new DataControl(DataGridDataLog.ColumnName.AmbientTemp.ToString(), tDatalog.ssMean[13].IntToDouble(10.0)));
            // Pressure is the raw integer cast to double, not passed through IntToDouble.
            Items.Add(new DataControl(DataGridDataLog.ColumnName.Pressure.ToString(), (double)tDatalog.ssMean[14]));
            // Cell keys here must match the columns built by BuildGridDataLog for the same code.
            // No default is needed, because an unknown code stops the data log before any row is
            // built.
            switch (tEvent.tSchedule.usCanisters)
            {
                case 0:
                    // For single-canister codes 0–3 the values always come from ssMean[0] and
                    // ssMean[8]. Only the column suffix carries the canister number, so code 2
                    // writes ssMean[0] into FilterTemp3.
                    Items.Add(new DataControl(DataGridDataLog.ColumnName.FilterTemp.ToString() + "1", tDatalog.ssMean[0].IntToDouble(10.0)));
                    Items.Add(new DataControl(DataGridDataLog.ColumnName.Flow.ToString() + "1", tDatalog.ssMean[8].IntToDouble(100.0)));
                    break;
                case 1:
                    Items.Add(new DataControl(DataGridDataLog.ColumnName.FilterTemp.ToString() + "2", tDatalog.ssMean[0].IntToDouble(10.0)));
                    Items.Add(new DataControl(DataGridDataLog.ColumnName.Flow.ToString() + "2", tDatalog.ssMean[8].IntToDouble(100.0)));
                    break;
                case 2:
                    Items.Add(new DataControl(DataGridDataLog.ColumnName.FilterTemp.ToString() + "3", tDatalog.ssMean[0].IntToDouble(10.0)));
                    Items.Add(new DataControl(DataGridDataLog.ColumnName.Flow.ToString() + "3", tDatalog.ssMean[8].IntToDouble(100.0)));
                    break;
                case 3:
                    Items.Add(new DataControl(DataGridDataLog.ColumnName.FilterTemp.ToString() + "4", tDatalog.ssMean[0].IntToDouble(10.0)));
                    Items.Add(new DataControl(DataGridDataLog.ColumnName.Flow.ToString() + "4", tDatalog.ssMean[8].IntToDouble(100.0)));
                    break;
                case 4:
                    Items.Add(new DataControl(DataGridDataLog.ColumnName.FilterTemp.ToString() + "1", tDatalog.ssMean[0].IntToDouble(10.0)));
                    Items.Add(new DataControl(DataGridDataLog.ColumnName.FilterTemp.ToString() + "2", tDatalog.ssMean[1].IntToDouble(10.0)));
                    Items.Add(new DataControl(DataGridDataLog.ColumnName.Flow.ToString() + "1", tDatalog.ssMean[8].IntToDouble(100.0)));
                    Items.Add(new DataControl(DataGridDataLog.ColumnName.Flow.ToString() + "2", tDatalog.ssMean[9].IntToDouble(100.0)));
                    break;
                case 5:
                    Items.Add(new DataControl(DataGridDataLog.ColumnName.FilterTemp.ToString() + "3", tDatalog.ssMean[2].IntToDouble(10.0)));
                    Items.Add(new DataControl(DataGridDataLog.ColumnName.FilterTemp.ToString() + "4", tDatalog.ssMean[3].IntToDouble(10.0)));
                    Items.Add(new DataControl(DataGridDataLog.ColumnName.Flow.ToString() + "3", tDatalog.ssMean[10].IntToDouble(100.0)));
                    Items.Add(new DataControl(DataGridDataLog.ColumnName.Flow.ToString() + "4", tDatalog.ssMean[11].IntToDouble(100.0)));
                    break;
                case 6:
                    Items.Add(new DataControl(DataGridDataLog.ColumnName.FilterTemp.ToString() + "5", tDatalog.ssMean[4].IntToDouble(10.0)));
                    Items.Add(new DataControl(DataGridDataLog.ColumnName.FilterTemp.ToString() + "6", tDatalog.ssMean[5].IntToDouble(10.0)));
                    // For canisters 5–8 the filter temperatures come from ssMean[4..7], while the
                    // flows reuse ssMean[8..11]. Code 6 reads flows from slots 8 and 9.
                    Items.Add(new DataControl(DataGridDataLog.ColumnName.Flow.ToString() + "5", tDatalog.ssMean[8].IntToDouble(100.0)));
                    Items.Add(new DataControl(DataGridDataLog.ColumnName.Flow.ToString() + "6", tDatalog.ssMean[9].IntToDouble(100.0)));
                    break;
                case 7:
                    Items.Add(new DataControl(DataGridDataLog.ColumnName.FilterTemp.ToString() + "7", tDatalog.ssMean[6].IntToDouble(10.0)));
                    Items.Add(new DataControl(DataGridDataLog.ColumnName.FilterTemp.ToString() + "8", tDatalog.ssMean[7].IntToDouble(10.0)));
                    Items.Add(new DataControl(DataGridDataLog.ColumnName.Flow.ToString() + "7", tDatalog.ssMean[10].IntToDouble(100.0)));
                    Items.Add(new DataControl(DataGridDataLog.ColumnName.Flow.ToString() + "8", tDatalog.ssMean[11].IntToDouble(100.0)));
                    break;
                case 8:
                    Items.Add(new DataControl(DataGridDataLog.ColumnName.FilterTemp.ToString() + "1", tDatalog.ssMean[0].IntToDouble(10.0)));
                    Items.Add(new DataControl(DataGridDataLog.ColumnName.FilterTemp.ToString() + "2", tDatalog.ssMean[1].IntToDouble(10.0)));
                    Items.Add(new DataControl(DataGridDataLog.ColumnName.FilterTemp.ToString() + "3", tDatalog.ssMean[2].IntToDouble(10.0)));
                    Items.Add(new DataControl(DataGridDataLog.ColumnName.Flow.ToString() + "1", tDatalog.ssMean[8].IntToDouble(100.0)));
                    Items.Add(new DataControl(DataGridDataLog.ColumnName.Flow.ToString() + "2", tDatalog.ssMean[9].IntToDouble(100.0)));
                    Items.Add(new DataControl(DataGridDataLog.ColumnName.Flow.ToString() + "3", tDatalog.ssMean[10].IntToDouble(100.0)));
                    break;
                case 9:
                    Items.Add(new DataControl(DataGridDataLog.ColumnName.FilterTemp.ToString() + "5", tDatalog.ssMean[4].IntToDouble(10.0)));
                    Items.Add(new DataControl(DataGridDataLog.ColumnName.FilterTemp.ToString() + "6", tDatalog.ssMean[5].IntToDouble(10.0)));
                    Items.Add(new DataControl(DataGridDataLog.ColumnName.FilterTemp.ToString() + "7", tDatalog.ssMean[6].IntToDouble(10.0)));
                    Items.Add(new DataControl(DataGridDataLog.ColumnName.Flow.ToString() + "5", tDatalog.ssMean[8].IntToDouble(100.0)));
                    Items.Add(new DataControl(DataGridDataLog.ColumnName.Flow.ToString() + "6", tDatalog.ssMean[9].IntToDouble(100.0)));
                    Items.Add(new DataControl(DataGridDataLog.ColumnName.Flow.ToString() + "7", tDatalog.ssMean[10].IntToDouble(100.0)));
                    break;
                case 10:
                    Items.Add(new DataControl(DataGridDataLog.ColumnName.FilterTemp.ToString() + "1", tDatalog.ssMean[0].IntToDouble(10.0)));
                    Items.Add(new DataControl(DataGridDataLog.ColumnName.FilterTemp.ToString() + "2", tDatalog.ssMean[1].IntToDouble(10.0)));
                    Items.Add(new DataControl(DataGridDataLog.ColumnName.FilterTemp.ToString() + "3", tDatalog.ssMean[2].IntToDouble(10.0)));
                    Items.Add(new DataControl(DataGridDataLog.ColumnName.FilterTemp.ToString() + "4", tDatalog.ssMean[3].IntToDouble(10.0)));
                    Items.Add(new DataControl(DataGridDataLog.ColumnName.Flow.ToString() + "1", tDatalog.ssMean[8].IntToDouble(100.0)));
                    Items.Add(new DataControl(DataGridDataLog.ColumnName.Flow.ToString() + "2", tDatalog.ssMean[9].IntToDouble(100.0)));
                    Items.Add(new DataControl(DataGridDataLog.ColumnName.Flow.ToString() + "3", tDatalog.ssMean[10].IntToDouble(100.0)));
                    Items.Add(new DataControl(DataGridDataLog.ColumnName.Flow.ToString() + "4", tDatalog.ssMean[11].IntToDouble(100.0)));
                    break;
                case 11:
                    Items.Add(new DataControl(DataGridDataLog.ColumnName.FilterTemp.ToString() + "5", tDatalog.ssMean[4].IntToDouble(10.0)));
                    Items.Add(new DataControl(DataGridDataLog.ColumnName.FilterTemp.ToString() + "6", tDatalog.ssMean[5].IntToDouble(10.0)));
                    Items.Add(new DataControl(DataGridDataLog.ColumnName.FilterTemp.ToString() + "7", tDatalog.ssMean[6].IntToDouble(10.0)));
                    Items.Add(new DataControl(DataGridDataLog.ColumnName.FilterTemp.ToString() + "8", tDatalog.ssMean[7].IntToDouble(10.0)));
                    Items.Add(new DataControl(DataGridDataLog.ColumnName.Flow.ToString() + "5", tDatalog.ssMean[8].IntToDouble(100.0)));
                    Items.Add(new DataControl(DataGridDataLog.ColumnName.Flow.ToString() + "6", tDatalog.ssMean[9].IntToDouble(100.0)));
                    Items.Add(new DataControl(DataGridDataLog.ColumnName.Flow.ToString() + "7", tDatalog.ssMean[10].IntToDouble(100.0)));
                    Items.Add(new DataControl(DataGridDataLog.ColumnName.Flow.ToString() + "8", tDatalog.ssMean[11].IntToDouble(100.0)));
                    break;
            }
            // Added after the code-specific cells, so every row ends with the pump-box temperature
            // whatever the code.
            Items.Add(new DataControl(DataGridDataLog.ColumnName.PumpBoxTemp.ToString(), tDatalog.ssMean[15].IntToDouble(10.0)));
            DataGridDataLog.AppendRecord(Items);
        }
    }
}

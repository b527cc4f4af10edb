/*
 * Fills a set of optional data grids from one binary event file. EvtToGrid runs the base
 * conversion first, then reads a model record and an event record from the start of the file. Each
 * grid that has been assigned gets its own builder, and all builders draw on those two records. If
 * the datalog grid is present and its columns can be laid out, EvtToGrid then reads datalog
 * records one by one until a terminator. Every builder fills the shared Items list cell by cell
 * and hands it to its grid as one row, so the list must be cleared before each row is built.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;

namespace JalmeRa
{
    public abstract class PesticideSASS0030BinToGrid : PesticideSASS0020BinToCsv
    {
        /// <summary>
        /// Scratch row buffer shared by every builder in this class. Each row is assembled here and
        /// passed to AppendRecord, then cleared before the next row is built, so calls that
        /// interleave on one instance would mix cells from different rows.
        /// </summary>
        readonly List<DataControl> Items = new List<DataControl>();

        #region Constructor
        protected PesticideSASS0030BinToGrid()
        {
        }
        #endregion

        #region Convert File
        /// <summary>
        /// Returns the result from the base conversion, with UnitName filled in once the model
        /// record is read. An empty name or a missing file posts a message and returns that result
        /// unchanged, and no grid is touched.
        /// </summary>
        public override ParserResult EvtToGrid(string FileNameEVT)
        {
            // The base conversion runs first, so its result is returned even when the checks below
            // stop early.
            ParserResult result = base.EvtToGrid(FileNameEVT);

            if (string.IsNullOrEmpty(FileNameEVT))
            {
                PostMessage("Empty File Name");
                return result;
            }

            // Check File Existence
            if (!File.Exists(FileNameEVT))
            {
                PostMessage("File does not exist!! File Name: " + FileNameEVT);
                return result;
            }

            // Declared outside the try so the finally block can close the reader even if an
            // exception is thrown inside the using block.
            BinaryReader br = null;
            try
            {
                // Open File
                using (br = new BinaryReader(new FileStream(FileNameEVT, FileMode.Open, FileAccess.Read)))
                {
                    // Read First Record
                    PesticideSASS0000DataStructure.ModelType tModel = PesticideSASS0000DataStructure.ModelType.Read(br, DataSwapType.NoSwap);
                    // The event record must be read straight after the model record, because both
                    // are read in file order from the same stream position.
                    PesticideSASS0000DataStructure.EventType tEvent = PesticideSASS0000DataStructure.EventType.Read(br, DataSwapType.NoSwap);
                    // If either header record could not be read, every assigned grid is emptied
                    // instead, so no rows from an earlier file stay on screen.
                    if (tModel == null || tEvent == null)
                    {
                        DataGridEvent?.ClearRows();
                        DataGridFlow?.ClearRows();
                        DataGridFilter?.ClearRows();
                        DataGridAmbient?.ClearRows();
                        DataGridFlowWarning?.ClearRows();
                        DataGridWarning?.ClearRows();
                        DataGridPowerFailure?.ClearRows();
                        DataGridDataLog?.ClearRows();
                    }
                    else
                    {
                        // Set View
                        result.UnitName = tModel.UnitName;

                        // Each builder runs only when its grid is assigned, so a caller can show
                        // any subset of the views.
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
                        // The order of the condition matters: BuildGridDataLog lays out the
                        // datalog columns, and the records are read only if it accepts the
                        // canister count. For unsupported counts it returns false and the rest of
                        // the file is left unread.
                        if (DataGridDataLog != null && BuildGridDataLog(tEvent))
                        {
                            // Read First Record
                            PesticideSASS0000DataStructure.DatalogType tDatalog = PesticideSASS0000DataStructure.DatalogType.Read(br, DataSwapType.NoSwap);
                            // The loop ends when Read returns null or when it meets a record whose
                            // timestamp is zero, which is treated as the end of the log. Any
                            // records after a zero timestamp are never shown.
                            while (tDatalog != null)
                            {
                                if (tDatalog.slTimeStamp == 0)
                                    break;

                                BinToGridDataLog(tEvent, tDatalog);

                                // Read Next Record
                                tDatalog = PesticideSASS0000DataStructure.DatalogType.Read(br, DataSwapType.NoSwap);
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Any read or format error is reported to the user here, and the method still
                // returns the result, so grids filled before the error keep their rows.
                ClassLibraryBase.AccessoryLibrary.ShowException(ex);
            }
            finally
            {
                if (br != null)
                {
                    br.Close();
                    br.Dispose();
                }
            }

            return result;
        }

        /// <summary>
        /// Builds a two-column name/description table of schedule and unit details, one row per
        /// item. The grid and the buffer are both cleared first, so calling this again replaces the
        /// rows rather than adding to them.
        /// </summary>
        private void BinToGridEvent(PesticideSASS0000DataStructure.ModelType tModel, PesticideSASS0000DataStructure.EventType tEvent)
        {
            DataGridEvent.ClearRows();
            Items.Clear();

            #region Data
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

            Items.Add(new DataControl(DataGridEvent.ColumnName.Name.ToString(), "Serial No."));
            Items.Add(new DataControl(DataGridEvent.ColumnName.Description.ToString(), tModel.SerialNum));
            DataGridEvent.AppendRecord(Items);
            Items.Clear();

            Items.Add(new DataControl(DataGridEvent.ColumnName.Name.ToString(), "Model"));
            // The model name comes from the UnitModel member, not from the model record read from
            // the file.
            Items.Add(new DataControl(DataGridEvent.ColumnName.Description.ToString(), UnitModel.ToModelName()));
            DataGridEvent.AppendRecord(Items);
            Items.Clear();

            Items.Add(new DataControl(DataGridEvent.ColumnName.Name.ToString(), "Version"));
            Items.Add(new DataControl(DataGridEvent.ColumnName.Description.ToString(), tModel.Revision));
            // The buffer is not cleared after the last row. Every later builder clears Items
            // before its first row, so the leftover cells are not carried over.
            DataGridEvent.AppendRecord(Items);
            #endregion
        }

        /// <summary>
        /// Only the first filter is shown: the start and end indexes are both 0, so the loop in
        /// ExecBinToGridFilter runs once, over tStat[0].
        /// </summary>
        private void BinToGridFilter(PesticideSASS0000DataStructure.ModelType tModel, PesticideSASS0000DataStructure.EventType tEvent)
        {
            DataGridFilter.ClearRows();

            ExecBinToGridFilter(tEvent, 0, 0);
        }

        /// <summary>
        /// Writes three rows per filter index from IdxStart to IdxEnd inclusive: average, maximum
        /// and minimum. The maximum and minimum rows also carry the time at which they occurred.
        /// Raw values go through IntToDouble with a factor of 10.0, and the labels number the
        /// filters from 1, so index 0 appears as "Filter 1".
        /// </summary>
        private void ExecBinToGridFilter(PesticideSASS0000DataStructure.EventType tEvent, int IdxStart, int IdxEnd)
        {
            #region Data
            for (int i = IdxStart; i <= IdxEnd; i++)
            {
                Items.Clear();
                Items.Add(new DataControl(DataGridFilter.ColumnName.Temp.ToString(), "Filter " + (i + 1).ToString() + " Avg Temp (C)"));
                Items.Add(new DataControl(DataGridFilter.ColumnName.Value.ToString(), SassUnit0000.IntToDouble(tEvent.tStat[i].ssMean, 10.0)));
                DataGridFilter.AppendRecord(Items);
                Items.Clear();
                Items.Add(new DataControl(DataGridFilter.ColumnName.Temp.ToString(), "Filter " + (i + 1).ToString() + " Max Temp (C)"));
                Items.Add(new DataControl(DataGridFilter.ColumnName.Value.ToString(), SassUnit0000.IntToDouble(tEvent.tStat[i].ssMax, 10.0)));
                Items.Add(new DataControl(DataGridFilter.ColumnName.DateTime.ToString(), tEvent.tStat[i].TimeMax));
                DataGridFilter.AppendRecord(Items);
                Items.Clear();
                Items.Add(new DataControl(DataGridFilter.ColumnName.Temp.ToString(), "Filter " + (i + 1).ToString() + " Min Temp (C)"));
                Items.Add(new DataControl(DataGridFilter.ColumnName.Value.ToString(), SassUnit0000.IntToDouble(tEvent.tStat[i].ssMin, 10.0)));
                Items.Add(new DataControl(DataGridFilter.ColumnName.DateTime.ToString(), tEvent.tStat[i].TimeMin));
                DataGridFilter.AppendRecord(Items);
            }
            #endregion
        }

        /// <summary>
        /// Maps the canister count code to a range of stat slots starting at 8. Code 0 covers slot
        /// 8 only, code 1 covers slots 8 to 9, and code 2 covers slots 8 to 10. Any other code
        /// leaves the flow grid empty, because its rows were already cleared and no case matches.
        /// The VolStd column is hidden whatever the count.
        /// </summary>
        private void BinToGridFlow(PesticideSASS0000DataStructure.ModelType tModel, PesticideSASS0000DataStructure.EventType tEvent)
        {
            DataGridFlow.ClearRows();
            DataGridFlow.SetVisible(DataGridFlow.ColumnName.VolStd.ToString(), false);

            // Set Up
            switch (tEvent.tSchedule.usCanisters)
            {
                case 0:
                    // 1 Canister
                    ExecBinToGridFlow(tEvent, 8, 8, 1, 0);
                    return;
                case 1:
                    // 2 Canister
                    ExecBinToGridFlow(tEvent, 8, 9, 1, 0);
                    return;
                case 2:
                    // 3 Canister
                    ExecBinToGridFlow(tEvent, 8, 10, 1, 0);
                    return;
            }
        }

        /// <summary>
        /// Writes one row per stat slot from IdxStart to IdxEnd. The canister label starts at
        /// IdxLabel and goes up by one per row, so slots 8, 9 and 10 are shown as canisters 1, 2
        /// and 3. Every row takes its filter temperature from tStat[IdxFilter], which the caller
        /// sets to filter 1.
        /// </summary>
        private void ExecBinToGridFlow(PesticideSASS0000DataStructure.EventType tEvent, int IdxStart, int IdxEnd, int IdxLabel, int IdxFilter)
        {
            #region Data
            for (int i = IdxStart; i <= IdxEnd; i++)
            {
                Items.Clear();
                Items.Add(new DataControl(DataGridFlow.ColumnName.Canister.ToString(), IdxLabel));
                // Slot 10, the third canister, uses a finer scale than the others. Its volume is
                // divided by 1,000,000 and shown with six decimals, and its flow and standard
                // deviation use a factor of 100000 with four decimals. For example, flIEngr
                // 1234567 shows as 1.234567 here, but as 1234.567 in the branch below.
                if (i == 10)
                {
                    Items.Add(new DataControl(DataGridFlow.ColumnName.VolAct.ToString(), (tEvent.tStat[i].flIEngr / 1000000.0f).ToString(UtilityFunc.SixDecimalFormat)));
                    Items.Add(new DataControl(DataGridFlow.ColumnName.CV.ToString(), SassUnit0000.IntToDouble(tEvent.tStat[i].ssCV, 10.0)));
                    Items.Add(new DataControl(DataGridFlow.ColumnName.Flow.ToString(), SassUnit0000.IntToDouble(tEvent.tStat[i].ssMean, 100000.0).ToString(UtilityFunc.FourDecimalFormat)));
                    Items.Add(new DataControl(DataGridFlow.ColumnName.StdDev.ToString(), SassUnit0000.IntToDouble(tEvent.tStat[i].ssStdDev, 100000.0).ToString(UtilityFunc.FourDecimalFormat)));
                    Items.Add(new DataControl(DataGridFlow.ColumnName.FilterTemp.ToString(), SassUnit0000.IntToDouble(tEvent.tStat[IdxFilter].ssMean, 10.0)));
                }
                else
                {
                    // Canisters in slots 8 and 9 divide flIEngr by 1000 and show three decimals,
                    // and their flow and standard deviation use a factor of 100 with two decimals.
                    Items.Add(new DataControl(DataGridFlow.ColumnName.VolAct.ToString(), (tEvent.tStat[i].flIEngr / 1000.0f).ToString(UtilityFunc.ThreeDecimalFormat)));
                    Items.Add(new DataControl(DataGridFlow.ColumnName.CV.ToString(), SassUnit0000.IntToDouble(tEvent.tStat[i].ssCV, 10.0)));
                    Items.Add(new DataControl(DataGridFlow.ColumnName.Flow.ToString(), SassUnit0000.IntToDouble(tEvent.tStat[i].ssMean, 100.0).ToString(UtilityFunc.TwoDecimalFormat)));
                    Items.Add(new DataControl(DataGridFlow.ColumnName.StdDev.ToString(), SassUnit0000.IntToDouble(tEvent.tStat[i].ssStdDev, 100.0).ToString(UtilityFunc.TwoDecimalFormat)));
                    Items.Add(new DataControl(DataGridFlow.ColumnName.FilterTemp.ToString(), SassUnit0000.IntToDouble(tEvent.tStat[IdxFilter].ssMean, 10.0)));
                }
                DataGridFlow.AppendRecord(Items);

                IdxLabel++;
            }
            #endregion
        }

        /// <summary>
        /// Shows ambient temperature from stat slot 13 and pressure from slot 14. Each gets an
        /// average row plus maximum and minimum rows with their times.
        /// </summary>
        private void BinToGridAmbient(PesticideSASS0000DataStructure.ModelType tModel, PesticideSASS0000DataStructure.EventType tEvent)
        {
            DataGridAmbient.ClearRows();

            #region Data
            Items.Clear();
            Items.Add(new DataControl(DataGridAmbient.ColumnName.Name.ToString(), "Avg Temp (C)"));
            Items.Add(new DataControl(DataGridAmbient.ColumnName.Value.ToString(), SassUnit0000.IntToDouble(tEvent.tStat[13].ssMean, 10.0)));
            DataGridAmbient.AppendRecord(Items);
            Items.Clear();

            Items.Add(new DataControl(DataGridAmbient.ColumnName.Name.ToString(), "Max Temp (C)"));
            Items.Add(new DataControl(DataGridAmbient.ColumnName.Value.ToString(), SassUnit0000.IntToDouble(tEvent.tStat[13].ssMax, 10.0)));
            Items.Add(new DataControl(DataGridAmbient.ColumnName.DateTime.ToString(), tEvent.tStat[13].TimeMax));
            DataGridAmbient.AppendRecord(Items);
            Items.Clear();
            Items.Add(new DataControl(DataGridAmbient.ColumnName.Name.ToString(), "Min Temp (C)"));
            Items.Add(new DataControl(DataGridAmbient.ColumnName.Value.ToString(), SassUnit0000.IntToDouble(tEvent.tStat[13].ssMin, 10.0)));
            Items.Add(new DataControl(DataGridAmbient.ColumnName.DateTime.ToString(), tEvent.tStat[13].TimeMin));
            DataGridAmbient.AppendRecord(Items);
            Items.Clear();

            Items.Add(new DataControl(DataGridAmbient.ColumnName.Name.ToString(), "Avg Pressure (mmHg)"));
            // Pressure values are passed through raw, with no IntToDouble scaling, unlike the
            // temperature rows above.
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
            #endregion
        }

        /// <summary>
        /// Uses the same canister count codes as the flow grid, but indexes the warning arrays from
        /// 0. Code 0 checks canister 0 only, code 1 checks canisters 0 to 1, and code 2 checks
        /// canisters 0 to 2. Labels start at 1. Any other code leaves the grid empty.
        /// </summary>
        private void BinToGridFlowWarning(PesticideSASS0000DataStructure.ModelType tModel, PesticideSASS0000DataStructure.EventType tEvent)
        {
            DataGridFlowWarning.ClearRows();

            // Set Up
            switch (tEvent.tSchedule.usCanisters)
            {
                case 0:
                    // 1 Canister
                    ExecBinToGridFlowWarning(tEvent, 0, 0, 1);
                    return;
                case 1:
                    // 2 Canister
                    ExecBinToGridFlowWarning(tEvent, 0, 1, 1);
                    return;
                case 2:
                    // 3 Canister
                    ExecBinToGridFlowWarning(tEvent, 0, 2, 1);
                    return;
            }
        }

        /// <summary>
        /// Writes one row per canister. A nonzero ssFlow entry means a warning occurred, and the
        /// row then shows "Yes" with the logged flow and its time. A zero entry gives a row with
        /// only the label and "No", so its flow and time cells stay blank.
        /// </summary>
        private void ExecBinToGridFlowWarning(PesticideSASS0000DataStructure.EventType tEvent, int IdxStart, int IdxEnd, int IdxLabel)
        {
            #region Data
            for (int i = IdxStart; i <= IdxEnd; i++)
            {
                Items.Clear();
                if (tEvent.tWarn.ssFlow[i] != 0)
                {
                    Items.Add(new DataControl(DataGridFlowWarning.ColumnName.Canister.ToString(), IdxLabel));
                    Items.Add(new DataControl(DataGridFlowWarning.ColumnName.Warning.ToString(), "Yes"));
                    // Index 2 is the third canister, which uses the finer 100000 factor and four
                    // decimals to match the flow grid.
                    if (i == 2)
                        Items.Add(new DataControl(DataGridFlowWarning.ColumnName.Flow.ToString(), SassUnit0000.IntToDouble(tEvent.tWarn.ssFlow[i], 100000.0).ToString(UtilityFunc.FourDecimalFormat)));
                    else
                        Items.Add(new DataControl(DataGridFlowWarning.ColumnName.Flow.ToString(), SassUnit0000.IntToDouble(tEvent.tWarn.ssFlow[i], 100.0).ToString(UtilityFunc.TwoDecimalFormat)));

                    Items.Add(new DataControl(DataGridFlowWarning.ColumnName.DateTime.ToString(), UtilityFunc.GetDateTime(tEvent.tWarn.slFlowTimeStamp[i])));
                }
                else
                {
                    Items.Add(new DataControl(DataGridFlowWarning.ColumnName.Canister.ToString(), IdxLabel));
                    Items.Add(new DataControl(DataGridFlowWarning.ColumnName.Warning.ToString(), "No"));
                }
                DataGridFlowWarning.AppendRecord(Items);
                IdxLabel++;
            }

            // The cutoff row is added after the per-canister rows, and only when the
            // ShowFlowCutOffWarning flag is set and a cutoff canister is recorded. A zero
            // ssFlowCutCan means no cutoff occurred.
            if (ShowFlowCutOffWarning && tEvent.tWarn.ssFlowCutCan != 0)
            {
                // ssFlowCutCan counts canisters from 1, so it is shifted to an index from 0 to
                // choose the scale. For example, a value of 3 gives cut_idx 2, which selects the
                // 100000 factor and four decimals.
                int cut_idx = tEvent.tWarn.ssFlowCutCan - 1;
                Items.Clear();
                Items.Add(new DataControl(DataGridFlowWarning.ColumnName.Canister.ToString(), tEvent.tWarn.ssFlowCutCan.ToString()));
                Items.Add(new DataControl(DataGridFlowWarning.ColumnName.Warning.ToString(), "CutOff"));
                if (cut_idx == 2)
                    Items.Add(new DataControl(DataGridFlowWarning.ColumnName.Flow.ToString(), SassUnit0000.IntToDouble(tEvent.tWarn.ssFlowCutValue, 100000.0).ToString(UtilityFunc.FourDecimalFormat)));
                else
                    Items.Add(new DataControl(DataGridFlowWarning.ColumnName.Flow.ToString(), SassUnit0000.IntToDouble(tEvent.tWarn.ssFlowCutValue, 100.0).ToString(UtilityFunc.TwoDecimalFormat)));
                Items.Add(new DataControl(DataGridFlowWarning.ColumnName.DateTime.ToString(), tEvent.tWarn.FlowCutTimeStamp));
                DataGridFlowWarning.AppendRecord(Items);
            }
            #endregion
        }

        /// <summary>
        /// Starts the warning grid with a single elapsed-time warning row, then adds the filter
        /// warning rows through ExecBinToGridWarning.
        /// </summary>
        private void BinToGridWarning(PesticideSASS0000DataStructure.ModelType tModel, PesticideSASS0000DataStructure.EventType tEvent)
        {
            DataGridWarning.ClearRows();

            #region Data
            // Elapse Warning
            Items.Clear();
            Items.Add(new DataControl(DataGridWarning.ColumnName.Name.ToString(), "Elapse Warning"));
            // A nonzero slElapseWarning means the warning fired. Both values are counts of seconds
            // and are shown as TimeSpan strings, so 90000 seconds shows as 1.01:00:00.
            if (tEvent.tWarn.slElapseWarning != 0)
            {
                TimeSpan dt1 = TimeSpan.FromSeconds(tEvent.tSchedule.slElapsed);
                TimeSpan dt2 = TimeSpan.FromSeconds(tEvent.tWarn.slElapseWarning);
                Items.Add(new DataControl(DataGridWarning.ColumnName.Warning.ToString(), "Yes"));
                Items.Add(new DataControl(DataGridWarning.ColumnName.ScheduledTime.ToString(), dt1.ToString()));
                // The MaxDt column holds a comparison sign between the scheduled elapsed time and
                // the warning time. Equal values fall into the else branch and show "<".
                if (tEvent.tSchedule.slElapsed > tEvent.tWarn.slElapseWarning)
                    Items.Add(new DataControl(DataGridWarning.ColumnName.MaxDt.ToString(), ">"));
                else
                    Items.Add(new DataControl(DataGridWarning.ColumnName.MaxDt.ToString(), "<"));
                Items.Add(new DataControl(DataGridWarning.ColumnName.EventTime.ToString(), dt2.ToString()));
            }
            else
                Items.Add(new DataControl(DataGridWarning.ColumnName.Warning.ToString(), "No"));

            DataGridWarning.AppendRecord(Items);
            #endregion

            // Only filter 1 is checked, since the start and end indexes are both 0.
            ExecBinToGridWarning(tEvent, 0, 0);
        }

        /// <summary>
        /// For each filter index, always writes a "Warning" row showing "Yes" and its time, or
        /// "No". A second "Max DT" row, carrying the difference value and its time, is added only
        /// when that filter's slFilterTimeStamp is nonzero. A zero timestamp is taken to mean the
        /// event never happened.
        /// </summary>
        private void ExecBinToGridWarning(PesticideSASS0000DataStructure.EventType tEvent, int IdxStart, int IdxEnd)
        {
            #region Data
            for (int i = IdxStart; i <= IdxEnd; i++)
            {
                Items.Clear();
                Items.Add(new DataControl(DataGridWarning.ColumnName.Name.ToString(), "Filter " + (i + 1).ToString() + " Warning"));
                if (tEvent.tWarn.slFilterWarningTimeStamp[i] != 0)
                {
                    Items.Add(new DataControl(DataGridWarning.ColumnName.Warning.ToString(), "Yes"));
                    DateTime dt = UtilityFunc.GetDateTime(tEvent.tWarn.slFilterWarningTimeStamp[i]);
                    Items.Add(new DataControl(DataGridWarning.ColumnName.EventTime.ToString(), dt));

                }
                else
                    Items.Add(new DataControl(DataGridWarning.ColumnName.Warning.ToString(), "No"));
                DataGridWarning.AppendRecord(Items);

                if (tEvent.tWarn.slFilterTimeStamp[i] != 0)
                {
                    Items.Clear();
                    Items.Add(new DataControl(DataGridWarning.ColumnName.Name.ToString(), "Filter " + (i + 1).ToString() + " Max DT"));
                    Items.Add(new DataControl(DataGridWarning.ColumnName.MaxDt.ToString(), SassUnit0000.IntToDouble(tEvent.tWarn.ssFilterDiff[i], 10.0)));
                    DateTime dt = UtilityFunc.GetDateTime(tEvent.tWarn.slFilterTimeStamp[i]);
                    Items.Add(new DataControl(DataGridWarning.ColumnName.EventTime.ToString(), dt));
                    DataGridWarning.AppendRecord(Items);
                }
            }
            #endregion
        }

        /// <summary>
        /// Adds a row for each nonzero power-failure timestamp and skips the zero slots. The event
        /// number is the slot position plus one, not a running count. So with slots 0, t1, 0 and
        /// t2, the rows are numbered 2 and 4.
        /// </summary>
        private void BinToGridPowerFailure(PesticideSASS0000DataStructure.ModelType tModel, PesticideSASS0000DataStructure.EventType tEvent)
        {
            DataGridPowerFailure.ClearRows();

            for (int i = 0; i < tEvent.tWarn.slTimeStamp.Length; i++)
            {
                if (tEvent.tWarn.slTimeStamp[i] != 0)
                {
                    #region Data
                    Items.Clear();
                    Items.Add(new DataControl(DataGridPowerFailure.ColumnName.Event.ToString(), i + 1));
                    DateTime dt = UtilityFunc.GetDateTime(tEvent.tWarn.slTimeStamp[i]);
                    Items.Add(new DataControl(DataGridPowerFailure.ColumnName.DateTime.ToString(), dt));
                    DataGridPowerFailure.AppendRecord(Items);
                    #endregion
                }
            }
        }

        /// <summary>
        /// Lays out the datalog columns for the current canister count and returns whether rows may
        /// be added. Column keys are the enum name followed by a digit, and the flow columns are
        /// added in canister order. BinToGridDataLog must use the same keys for its cells to match
        /// these columns.
        /// </summary>
        private bool BuildGridDataLog(PesticideSASS0000DataStructure.EventType tEvent)
        {
            DataGridDataLog.ColControlSet HeaderLists = new DataGridDataLog.ColControlSet();

            // Set Up Filter Columns
            HeaderLists.FilterList.Add(new ColControl(DataGridDataLog.ColumnName.FilterTemp.ToString() + 1, "Filter 1 T", "(C)", UtilityFunc.OneDecimalFormat));

            // Set Up Flow Columns
            switch (tEvent.tSchedule.usCanisters)
            {
                case 0:
                    HeaderLists.FlowList.Add(new ColControl(DataGridDataLog.ColumnName.Flow.ToString() + 1, "Flow 1", "(L/min)", UtilityFunc.TwoDecimalFormat));
                    break;
                case 1:
                    HeaderLists.FlowList.Add(new ColControl(DataGridDataLog.ColumnName.Flow.ToString() + 1, "Flow 1", "(L/min)", UtilityFunc.TwoDecimalFormat));
                    HeaderLists.FlowList.Add(new ColControl(DataGridDataLog.ColumnName.Flow.ToString() + 2, "Flow 2", "(L/min)", UtilityFunc.TwoDecimalFormat));
                    break;
                case 2:
                    HeaderLists.FlowList.Add(new ColControl(DataGridDataLog.ColumnName.Flow.ToString() + 1, "Flow 1", "(L/min)", UtilityFunc.TwoDecimalFormat));
                    HeaderLists.FlowList.Add(new ColControl(DataGridDataLog.ColumnName.Flow.ToString() + 2, "Flow 2", "(L/min)", UtilityFunc.TwoDecimalFormat));
                    // The third flow column is formatted with four decimals, matching the finer
                    // scale used for that canister elsewhere.
                    HeaderLists.FlowList.Add(new ColControl(DataGridDataLog.ColumnName.Flow.ToString() + 3, "Flow 3", "(L/min)", UtilityFunc.FourDecimalFormat));
                    break;
                // Canister count codes other than 0, 1 or 2 show an error dialog, remove all
                // datalog columns and return false. EvtToGrid then skips reading the datalog
                // records.
                default:
                    MessageBox.Show("Parameter tEvent.tSchedule.usCanisters" + ClassLibraryBase.CtrlString.LF + "Value out of range", "Datalog View", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    DataGridDataLog.ClearColumns();
                    return false;
            }

            // Column Setup
            DataGridDataLog.SetUpGridColumn(HeaderLists, true);

            return true;
        }

        /// <summary>
        /// Appends one datalog row and expects BuildGridDataLog to have accepted the same canister
        /// count. Ambient temperature comes from mean slot 13, pressure from slot 14 with no
        /// scaling, filter 1 temperature from slot 0, flows from slots 8 to 10, and pump box
        /// temperature from slot 15. Temperatures use a factor of 10.0.
        /// </summary>
        private void BinToGridDataLog(PesticideSASS0000DataStructure.EventType tEvent, PesticideSASS0000DataStructure.DatalogType tDatalog)
        {
            Items.Clear();
            Items.Add(new DataControl(DataGridDataLog.ColumnName.DateTime.ToString(), tDatalog.TimeStamp));
            Items.Add(new DataControl(DataGridDataLog.ColumnName.AmbientTemp.ToString(), SassUnit0000.IntToDouble(tDatalog.ssMean[13], 10.0)));
            Items.Add(new DataControl(DataGridDataLog.ColumnName.Pressure.ToString(), (double)tDatalog.ssMean[14]));
            Items.Add(new DataControl(DataGridDataLog.ColumnName.FilterTemp.ToString() + 1, SassUnit0000.IntToDouble(tDatalog.ssMean[0], 10.0)));
            // Only the flow cells change with the canister count. Unknown counts never reach this
            // switch, because BuildGridDataLog returned false for them.
            switch (tEvent.tSchedule.usCanisters)
            {
                case 0:
                    Items.Add(new DataControl(DataGridDataLog.ColumnName.Flow.ToString() + 1, SassUnit0000.IntToDouble(tDatalog.ssMean[8], 100.0)));
                    break;
                case 1:
                    Items.Add(new DataControl(DataGridDataLog.ColumnName.Flow.ToString() + 1, SassUnit0000.IntToDouble(tDatalog.ssMean[8], 100.0)));
                    Items.Add(new DataControl(DataGridDataLog.ColumnName.Flow.ToString() + 2, SassUnit0000.IntToDouble(tDatalog.ssMean[9], 100.0)));
                    break;
                case 2:
                    Items.Add(new DataControl(DataGridDataLog.ColumnName.Flow.ToString() + 1, SassUnit0000.IntToDouble(tDatalog.ssMean[8], 100.0)));
                    Items.Add(new DataControl(DataGridDataLog.ColumnName.Flow.ToString() + 2, SassUnit0000.IntToDouble(tDatalog.ssMean[9], 100.0)));
                    // Slot 10 uses the 100000 factor here as well, matching the third canister's
                    // finer scale in the flow and warning grids.
                    Items.Add(new DataControl(DataGridDataLog.ColumnName.Flow.ToString() + 3, SassUnit0000.IntToDouble(tDatalog.ssMean[10], 100000.0)));
                    break;
            }
            Items.Add(new DataControl(DataGridDataLog.ColumnName.PumpBoxTemp.ToString(), SassUnit0000.IntToDouble(tDatalog.ssMean[15], 10.0)));
            DataGridDataLog.AppendRecord(Items);
        }
        #endregion
    }
}

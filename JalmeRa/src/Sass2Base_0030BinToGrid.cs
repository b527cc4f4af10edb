/*
 * Reads a binary event file and loads its contents into up to eight optional display grids,
 * returning a ParserResult that carries the unit name when the header parses. EvtToGrid checks the
 * path, reads one EventType header from the start of the stream and then either clears every
 * attached grid (no header) or calls one BinToGrid method per attached grid. After that it sets up
 * the data-log columns and streams DatalogType records from the same reader, one row per record.
 * All the fill methods share the CellItems scratch list plus the inherited UnitModel,
 * TemperatureAvailable and grid members. Record reads must follow the header read, and the
 * data-log columns must be built before any record row is added.
 */
using ClassLibraryBase;
using System;
using System.Collections.Generic;
using System.IO;

namespace JalmeRa
{
    public class Sass2Base_0030BinToGrid : Sass2Base_0020BinToCsv
    {
        /// <summary>
        /// Returns whatever base.EvtToGrid produced, and adds UnitName only after a header is read,
        /// so any early return or failure leaves that field as the base set it.
        /// </summary>
        public override ParserResult EvtToGrid(string FileNameEVT)
        {
            // The base call runs before the path checks, so its result comes back even for an
            // empty or missing file name.
            ParserResult parserResult = base.EvtToGrid(FileNameEVT);

            if (string.IsNullOrEmpty(FileNameEVT))
            {
                PostMessage("Empty File Name");
                return parserResult;
            }
            if (!File.Exists(FileNameEVT))
            {
                PostMessage("File does not exist!! File Name: " + FileNameEVT);
                return parserResult;
            }

            // Declared outside the try so the finally block can close it even when opening or
            // parsing throws.
            BinaryReader binaryReader = null;
            try
            {
                // The file is opened read-only; if it disappears after the Exists check, the open
                // throws and the catch below reports it.
                binaryReader = new BinaryReader(new FileStream(FileNameEVT, FileMode.Open, FileAccess.Read));
                // The header is read from the stream's current position, which is its start; the
                // data-log reads further down continue from wherever this read stops, so it must
                // come first.
                Sass2Base_0000DataStructure.EventType tEvent = Sass2Base_0000DataStructure.EventType.Read(binaryReader, DataSwapType.NoSwap, UnitModel);
                // With no header, every attached grid is emptied so none keeps rows from an
                // earlier call; UnitName stays unset.
                if (tEvent == null)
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
                    // Unit name comes from the file's model block, not from the configured
                    // UnitModel.
                    parserResult.UnitName = tEvent.tModel.UnitName;
                    // Each grid is optional: a null grid skips its fill method, and the other
                    // grids are still filled.
                    if (DataGridEvent != null)
                        BinToGridEvent(tEvent);
                    if (DataGridFlow != null)
                        BinToGridFlow(tEvent);
                    if (DataGridFilter != null)
                        BinToGridFilter(tEvent);
                    if (DataGridAmbient != null)
                        BinToGridAmbient(tEvent);
                    if (DataGridFlowWarning != null)
                        BinToGridFlowWarning(tEvent);
                    if (DataGridWarning != null)
                        BinToGridWarning(tEvent);
                    if (DataGridPowerFailure != null)
                        BinToGridPowerFailure(tEvent);

                    // BuildGridDataLog always returns true, so the data records are read whenever a
                    // data log grid is attached. Its column setup must run before any record row is appended.
                    if (DataGridDataLog != null && BuildGridDataLog(tEvent))
                    {
                        // Records are read one after another from the same reader until
                        // DatalogType.Read returns null.
                        Sass2Base_0000DataStructure.DatalogType tDatalog = Sass2Base_0000DataStructure.DatalogType.Read(binaryReader, DataSwapType.NoSwap, UnitModel);
                        while (tDatalog != null)
                        {
                            // A record whose timestamp fails ValidDateTime is skipped without a
                            // row, but reading carries on with the next record.
                            if (tDatalog.Time.ValidDateTime())
                                BinToGridDataLog(tEvent, tDatalog);
                            tDatalog = Sass2Base_0000DataStructure.DatalogType.Read(binaryReader, DataSwapType.NoSwap, UnitModel);
                        }
                    }
                }
            }
            catch (Exception EX)
            {
                // Any exception is shown rather than rethrown, so the caller still gets
                // parserResult, and grids filled before the failure keep their rows.
                AccessoryLibrary.ShowException(EX);
            }
            finally
            {
                if (binaryReader != null)
                {
                    // BinaryReader.Close also closes the FileStream it wraps, so the file handle
                    // is released here.
                    binaryReader.Close();
                    binaryReader.Dispose();
                }
            }
            return parserResult;
        }

        /// <summary>
        /// One scratch list shared by every fill method. Each row clears it, adds cells keyed by
        /// column name, then hands it to AppendRecord; because it is one shared object, the fill
        /// methods must not run at the same time on one instance.
        /// </summary>
        private List<DataControl> CellItems = new List<DataControl>();
        /// <summary>
        /// Writes nine fixed name/description rows in a set order: status, start, stop, elapsed
        /// time, unit ID, POC, serial number, model and version.
        /// </summary>
        private void BinToGridEvent(Sass2Base_0000DataStructure.EventType tEvent)
        {
            //StoredState
            //Event File Start
            //Event File Stop
            //Event File Elapse?
            //UnitID
            //POC
            //SerialNumber
            //Model
            //Software Version

            DataGridEvent.ClearRows();
            // Cleared before every row because the list still holds the previous row's cells,
            // possibly from another grid.
            CellItems.Clear();
            CellItems.Add(new DataControl(DataGridEvent.ColumnName.Name.ToString(), "Status"));
            CellItems.Add(new DataControl(DataGridEvent.ColumnName.Description.ToString(), tEvent.StatusString));
            DataGridEvent.AppendRecord(CellItems);

            CellItems.Clear();
            CellItems.Add(new DataControl(DataGridEvent.ColumnName.Name.ToString(), "Start"));
            CellItems.Add(new DataControl(DataGridEvent.ColumnName.Description.ToString(), tEvent.StartTime));
            DataGridEvent.AppendRecord(CellItems);

            CellItems.Clear();
            CellItems.Add(new DataControl(DataGridEvent.ColumnName.Name.ToString(), "Stop"));
            CellItems.Add(new DataControl(DataGridEvent.ColumnName.Description.ToString(), tEvent.EndTime));
            DataGridEvent.AppendRecord(CellItems);

            CellItems.Clear();
            CellItems.Add(new DataControl(DataGridEvent.ColumnName.Name.ToString(), "Elapse"));
            CellItems.Add(new DataControl(DataGridEvent.ColumnName.Description.ToString(), tEvent.ElapsedTime));
            DataGridEvent.AppendRecord(CellItems);

            CellItems.Clear();
            CellItems.Add(new DataControl(DataGridEvent.ColumnName.Name.ToString(), "Unit ID"));
            CellItems.Add(new DataControl(DataGridEvent.ColumnName.Description.ToString(), tEvent.tModel.usUnitID.ToString()));
            DataGridEvent.AppendRecord(CellItems);

            CellItems.Clear();
            CellItems.Add(new DataControl(DataGridEvent.ColumnName.Name.ToString(), "POC"));
            CellItems.Add(new DataControl(DataGridEvent.ColumnName.Description.ToString(), tEvent.tModel.POC));
            DataGridEvent.AppendRecord(CellItems);

            CellItems.Clear();
            CellItems.Add(new DataControl(DataGridEvent.ColumnName.Name.ToString(), "Serial No"));
            CellItems.Add(new DataControl(DataGridEvent.ColumnName.Description.ToString(), tEvent.tModel.SerialNum));
            DataGridEvent.AppendRecord(CellItems);

            CellItems.Clear();
            CellItems.Add(new DataControl(DataGridEvent.ColumnName.Name.ToString(), "Model"));
            // The model text comes from the configured UnitModel, not from the file's model block
            // like the rows around it.
            CellItems.Add(new DataControl(DataGridEvent.ColumnName.Description.ToString(), UnitModel.ToModelName()));
            DataGridEvent.AppendRecord(CellItems);

            CellItems.Clear();
            CellItems.Add(new DataControl(DataGridEvent.ColumnName.Name.ToString(), "Version"));
            CellItems.Add(new DataControl(DataGridEvent.ColumnName.Description.ToString(), tEvent.tModel.Revision));
            DataGridEvent.AppendRecord(CellItems);
        }

        /// <summary>
        /// Adds three rows per filter temperature statistic, labelled from the item's Label:
        /// average with no time cell, then maximum and minimum, each with its time. An empty
        /// FilterTempStats leaves the grid with no rows.
        /// </summary>
        private void BinToGridFilter(Sass2Base_0000DataStructure.EventType tEvent)
        {
            //Avg Temp
            //Max Temp C, DateTime
            //Min Temp C, DateTime

            DataGridFilter.ClearRows();
            // Example: an item labelled "F1" gives rows "F1 Avg T(C)", "F1 Max T(C)" and "F1 Min
            // T(C)".
            foreach (Sass2Base_0000DataStructure.DataLog_FilterStatistic aItem in tEvent.FilterTempStats)
            {
                CellItems.Clear();
                CellItems.Add(new DataControl(DataGridFilter.ColumnName.Temp.ToString(), aItem.Label + " Avg T(C)"));
                CellItems.Add(new DataControl(DataGridFilter.ColumnName.Value.ToString(), aItem.Mean));
                DataGridFilter.AppendRecord(CellItems);

                CellItems.Clear();
                CellItems.Add(new DataControl(DataGridFilter.ColumnName.Temp.ToString(), aItem.Label + " Max T(C)"));
                CellItems.Add(new DataControl(DataGridFilter.ColumnName.Value.ToString(), aItem.MaxValue));
                CellItems.Add(new DataControl(DataGridFilter.ColumnName.DateTime.ToString(), aItem.MaxTime));
                DataGridFilter.AppendRecord(CellItems);

                CellItems.Clear();
                CellItems.Add(new DataControl(DataGridFilter.ColumnName.Temp.ToString(), aItem.Label + " Min T(C)"));
                CellItems.Add(new DataControl(DataGridFilter.ColumnName.Value.ToString(), aItem.MinValue));
                CellItems.Add(new DataControl(DataGridFilter.ColumnName.DateTime.ToString(), aItem.MinTime));
                DataGridFilter.AppendRecord(CellItems);
            }
        }

        /// <summary>
        /// Resets rows and column visibility and formats on every call, then adds one
        /// "Act."-prefixed row per flow statistic; only the ToxicSampler model adds a second set of
        /// "Std." rows.
        /// </summary>
        private void BinToGridFlow(Sass2Base_0000DataStructure.EventType tEvent)
        {
            //Set Flow Avg, Std Dev
            //Avg Act Flow
            //Coefficient of Variation
            DataGridFlow.ClearRows();
            // These two columns are hidden and filled by no row below.
            DataGridFlow.SetVisible(DataGridFlow.ColumnName.VolStd.ToString(), false);
            DataGridFlow.SetVisible(DataGridFlow.ColumnName.FilterTemp.ToString(), false);
            // Formats by column: actual volume to three decimals, CV to one, flow and standard
            // deviation to two.
            DataGridFlow.SetFormat(DataGridFlow.ColumnName.VolAct.ToString(), UtilityFunc.ThreeDecimalFormat);
            DataGridFlow.SetFormat(DataGridFlow.ColumnName.CV.ToString(), UtilityFunc.OneDecimalFormat);
            DataGridFlow.SetFormat(DataGridFlow.ColumnName.Flow.ToString(), UtilityFunc.TwoDecimalFormat);
            DataGridFlow.SetFormat(DataGridFlow.ColumnName.StdDev.ToString(), UtilityFunc.TwoDecimalFormat);
            foreach (Sass2Base_0000DataStructure.DataLog_FlowStatistic aItem in tEvent.FilterFlowStats)
            {
                CellItems.Clear();
                CellItems.Add(new DataControl(DataGridFlow.ColumnName.Canister.ToString(), "Act." + aItem.Label));
                // IEngValue is placed in the VolAct column, so that column shows the item's
                // IEngValue, not a value derived here.
                CellItems.Add(new DataControl(DataGridFlow.ColumnName.VolAct.ToString(), aItem.IEngValue));
                CellItems.Add(new DataControl(DataGridFlow.ColumnName.CV.ToString(), aItem.CV));
                CellItems.Add(new DataControl(DataGridFlow.ColumnName.Flow.ToString(), aItem.Mean));
                CellItems.Add(new DataControl(DataGridFlow.ColumnName.StdDev.ToString(), aItem.StDev));
                DataGridFlow.AppendRecord(CellItems);
            }

            // FilterFlowStdStats is read only for ToxicSampler; for every other model the
            // standard-flow statistics are not shown.
            switch (UnitModel)
            {
                case UnitModelType.ToxicSampler:
                    foreach (Sass2Base_0000DataStructure.DataLog_FlowStatistic aItem in tEvent.FilterFlowStdStats)
                    {
                        CellItems.Clear();
                        // Same cells as the actual-flow rows, told apart only by the "Std." prefix
                        // on the Canister label.
                        CellItems.Add(new DataControl(DataGridFlow.ColumnName.Canister.ToString(), "Std." + aItem.Label));
                        CellItems.Add(new DataControl(DataGridFlow.ColumnName.VolAct.ToString(), aItem.IEngValue));
                        CellItems.Add(new DataControl(DataGridFlow.ColumnName.CV.ToString(), aItem.CV));
                        CellItems.Add(new DataControl(DataGridFlow.ColumnName.Flow.ToString(), aItem.Mean));
                        CellItems.Add(new DataControl(DataGridFlow.ColumnName.StdDev.ToString(), aItem.StDev));
                        DataGridFlow.AppendRecord(CellItems);
                    }
                    break;

                default:
                    break;
            }
        }

        /// <summary>
        /// Writes nine fixed rows in three groups of average, maximum and minimum: ambient
        /// temperature (AT), pressure (BP) and pump box temperature (BoardTemp). Average rows carry
        /// no DateTime cell.
        /// </summary>
        private void BinToGridAmbient(Sass2Base_0000DataStructure.EventType tEvent)
        {
            //Average:
            // - Ambient Temperature
            // - Barometric Pressure
            //Max:
            // - Ambient Temperature, DateTime
            // - Barometric Pressure, DateTime
            //Min:
            // - Ambient Temperature, DateTime
            // - Barometric Pressure, DateTime
            //Average:
            // - Pump Box Temp:
            //Max:
            // - Pump Box Temp:
            //Min:
            // - Pump Box Temp:

            DataGridAmbient.ClearRows();
            CellItems.Clear();
            CellItems.Add(new DataControl(DataGridAmbient.ColumnName.Name.ToString(), "Ambient Avg T(C)"));
            CellItems.Add(new DataControl(DataGridAmbient.ColumnName.Value.ToString(), tEvent.AT.Mean));
            DataGridAmbient.AppendRecord(CellItems);

            CellItems.Clear();
            CellItems.Add(new DataControl(DataGridAmbient.ColumnName.Name.ToString(), "Ambient Max T(C)"));
            CellItems.Add(new DataControl(DataGridAmbient.ColumnName.Value.ToString(), tEvent.AT.MaxValue));
            CellItems.Add(new DataControl(DataGridAmbient.ColumnName.DateTime.ToString(), tEvent.AT.MaxTime));
            DataGridAmbient.AppendRecord(CellItems);

            CellItems.Clear();
            CellItems.Add(new DataControl(DataGridAmbient.ColumnName.Name.ToString(), "Ambient Min T(C)"));
            CellItems.Add(new DataControl(DataGridAmbient.ColumnName.Value.ToString(), tEvent.AT.MinValue));
            CellItems.Add(new DataControl(DataGridAmbient.ColumnName.DateTime.ToString(), tEvent.AT.MinTime));
            DataGridAmbient.AppendRecord(CellItems);

            CellItems.Clear();
            // Pressure rows use the same Value and DateTime columns as the temperature rows; only
            // the label carries the unit.
            CellItems.Add(new DataControl(DataGridAmbient.ColumnName.Name.ToString(), "Avg Pressure(mmHg)"));
            CellItems.Add(new DataControl(DataGridAmbient.ColumnName.Value.ToString(), tEvent.BP.Mean));
            DataGridAmbient.AppendRecord(CellItems);

            CellItems.Clear();
            CellItems.Add(new DataControl(DataGridAmbient.ColumnName.Name.ToString(), "Max Pressure(mmHg)"));
            CellItems.Add(new DataControl(DataGridAmbient.ColumnName.Value.ToString(), tEvent.BP.MaxValue));
            CellItems.Add(new DataControl(DataGridAmbient.ColumnName.DateTime.ToString(), tEvent.BP.MaxTime));
            DataGridAmbient.AppendRecord(CellItems);

            CellItems.Clear();
            CellItems.Add(new DataControl(DataGridAmbient.ColumnName.Name.ToString(), "Min Pressure(mmHg)"));
            CellItems.Add(new DataControl(DataGridAmbient.ColumnName.Value.ToString(), tEvent.BP.MinValue));
            CellItems.Add(new DataControl(DataGridAmbient.ColumnName.DateTime.ToString(), tEvent.BP.MinTime));
            DataGridAmbient.AppendRecord(CellItems);

            CellItems.Clear();
            // The pump box rows are filled from BoardTemp.
            CellItems.Add(new DataControl(DataGridAmbient.ColumnName.Name.ToString(), "Pump Box Avg T(C)"));
            CellItems.Add(new DataControl(DataGridAmbient.ColumnName.Value.ToString(), tEvent.BoardTemp.Mean));
            DataGridAmbient.AppendRecord(CellItems);

            CellItems.Clear();
            CellItems.Add(new DataControl(DataGridAmbient.ColumnName.Name.ToString(), "Pump Box Max T(C)"));
            CellItems.Add(new DataControl(DataGridAmbient.ColumnName.Value.ToString(), tEvent.BoardTemp.MaxValue));
            CellItems.Add(new DataControl(DataGridAmbient.ColumnName.DateTime.ToString(), tEvent.BoardTemp.MaxTime));
            DataGridAmbient.AppendRecord(CellItems);

            CellItems.Clear();
            CellItems.Add(new DataControl(DataGridAmbient.ColumnName.Name.ToString(), "Pump Box Min T(C)"));
            CellItems.Add(new DataControl(DataGridAmbient.ColumnName.Value.ToString(), tEvent.BoardTemp.MinValue));
            CellItems.Add(new DataControl(DataGridAmbient.ColumnName.DateTime.ToString(), tEvent.BoardTemp.MinTime));
            DataGridAmbient.AppendRecord(CellItems);
        }

        /// <summary>
        /// Adds one row per flow warning, then an optional cutoff row. Flow values show two
        /// decimals.
        /// </summary>
        private void BinToGridFlowWarning(Sass2Base_0000DataStructure.EventType tEvent)
        {
            //Flow Can, Warning
            DataGridFlowWarning.ClearRows();
            DataGridFlowWarning.SetFormat(DataGridFlowWarning.ColumnName.Flow.ToString(), UtilityFunc.TwoDecimalFormat);
            foreach (Sass2Base_0000DataStructure.DataLog_FlowWarning aItem in tEvent.Warnings.FlowWarnings)
            {
                CellItems.Clear();
                // A Value of exactly zero means no warning. Example: Value 0.0 gives a row with
                // only the label and "No"; Value 12.3 gives "Yes", 12.3 and the warning time.
                if (aItem.Value != 0d)
                {
                    CellItems.Add(new DataControl(DataGridFlowWarning.ColumnName.Canister.ToString(), aItem.Label));
                    CellItems.Add(new DataControl(DataGridFlowWarning.ColumnName.Warning.ToString(), "Yes"));
                    CellItems.Add(new DataControl(DataGridFlowWarning.ColumnName.Flow.ToString(), aItem.Value));
                    CellItems.Add(new DataControl(DataGridFlowWarning.ColumnName.DateTime.ToString(), aItem.WarningTime));
                }
                else
                {
                    CellItems.Add(new DataControl(DataGridFlowWarning.ColumnName.Canister.ToString(), aItem.Label));
                    CellItems.Add(new DataControl(DataGridFlowWarning.ColumnName.Warning.ToString(), "No"));
                }
                DataGridFlowWarning.AppendRecord(CellItems);
            }
            // The cutoff row needs both a canister number above zero and a valid time; if either
            // fails, no cutoff row is added.
            if (tEvent.Warnings.FlowCutCan > 0 && tEvent.Warnings.FlowCutTime.ValidDateTime())
            {
                CellItems.Clear();
                // The canister number is written as text into the same column that holds labels in
                // the rows above.
                CellItems.Add(new DataControl(DataGridFlowWarning.ColumnName.Canister.ToString(), tEvent.Warnings.FlowCutCan.ToString()));
                CellItems.Add(new DataControl(DataGridFlowWarning.ColumnName.Warning.ToString(), "CutOff"));
                CellItems.Add(new DataControl(DataGridFlowWarning.ColumnName.Flow.ToString(), tEvent.Warnings.FlowCutValue));
                CellItems.Add(new DataControl(DataGridFlowWarning.ColumnName.DateTime.ToString(), tEvent.Warnings.FlowCutTime));
                DataGridFlowWarning.AppendRecord(CellItems);
            }
        }

        /// <summary>
        /// Writes one elapsed-time row first, then per filter a warning row and, when a maximum
        /// time is recorded, an extra "Max DT" row.
        /// </summary>
        private void BinToGridWarning(Sass2Base_0000DataStructure.EventType tEvent)
        {
            DataGridWarning.ClearRows();
            //Elapse Time Warning
            CellItems.Clear();
            CellItems.Add(new DataControl(DataGridWarning.ColumnName.Name.ToString(), "Elapse Warning"));
            // A zero ElapseWarning means no expected duration was recorded, so the row shows "No"
            // without comparing anything.
            if (tEvent.Warnings.ElapseWarning != 0)
            {
                // Compared in whole seconds against the event's elapsed time. Example: elapsed 24
                // h is 86400 s; ElapseWarning 86400 gives "No", and 86000 gives "Yes".
                if (tEvent.ElapsedTime.TotalSeconds == tEvent.Warnings.ElapseWarning)
                    CellItems.Add(new DataControl(DataGridWarning.ColumnName.Warning.ToString(), "No"));
                else
                {
                    CellItems.Add(new DataControl(DataGridWarning.ColumnName.Warning.ToString(), "Yes"));
                    // The ScheduledTime column receives the actual elapsed time, and the EventTime
                    // column further down receives the ElapseWarning duration.
                    CellItems.Add(new DataControl(DataGridWarning.ColumnName.ScheduledTime.ToString(), tEvent.ElapsedTime.ToString()));
                    // The direction marker goes in the MaxDt column: ">" when the run lasted
                    // longer than ElapseWarning, "<" when shorter. Example: 86400 s elapsed
                    // against 86000 s gives ">".
                    if (tEvent.ElapsedTime.TotalSeconds > tEvent.Warnings.ElapseWarning)
                        CellItems.Add(new DataControl(DataGridWarning.ColumnName.MaxDt.ToString(), ">"));
                    else
                        CellItems.Add(new DataControl(DataGridWarning.ColumnName.MaxDt.ToString(), "<"));
                    // Seconds are turned into a TimeSpan for display. Example: 86400 gives
                    // "1.00:00:00".
                    CellItems.Add(new DataControl(DataGridWarning.ColumnName.EventTime.ToString(), System.TimeSpan.FromSeconds(tEvent.Warnings.ElapseWarning).ToString()));
                }
            }
            else
                CellItems.Add(new DataControl(DataGridWarning.ColumnName.Warning.ToString(), "No"));
            DataGridWarning.AppendRecord(CellItems);

            //Filter Warning
            foreach (Sass2Base_0000DataStructure.DataLog_FilterWarning aItem in tEvent.Warnings.FilterWarnings)
            {
                CellItems.Clear();
                CellItems.Add(new DataControl(DataGridWarning.ColumnName.Name.ToString(), aItem.Label + " Warning"));
                // Whether a filter warned is decided by whether its WarningTime is valid, not by a
                // separate flag.
                if (aItem.WarningTime.ValidDateTime())
                {
                    CellItems.Add(new DataControl(DataGridWarning.ColumnName.Warning.ToString(), "Yes"));
                    CellItems.Add(new DataControl(DataGridWarning.ColumnName.EventTime.ToString(), aItem.WarningTime));
                }
                else
                    CellItems.Add(new DataControl(DataGridWarning.ColumnName.Warning.ToString(), "No"));
                DataGridWarning.AppendRecord(CellItems);

                // The "Max DT" row is added only when MaxTime is valid, so a filter can have one
                // or two rows.
                if (aItem.MaxTime.ValidDateTime())
                {
                    CellItems.Clear();
                    CellItems.Add(new DataControl(DataGridWarning.ColumnName.Name.ToString(), aItem.Label + " Max DT"));
                    CellItems.Add(new DataControl(DataGridWarning.ColumnName.MaxDt.ToString(), aItem.MaxDiff));
                    CellItems.Add(new DataControl(DataGridWarning.ColumnName.EventTime.ToString(), aItem.MaxTime));
                    DataGridWarning.AppendRecord(CellItems);
                }
            }
        }

        /// <summary>
        /// Lists power failures in the order stored, numbering them from 1; no failures leaves the
        /// grid empty.
        /// </summary>
        private void BinToGridPowerFailure(Sass2Base_0000DataStructure.EventType tEvent)
        {
            DataGridPowerFailure.ClearRows();
            int count = 0;
            foreach (System.DateTime aPowerFailure in tEvent.Warnings.PowerFailures)
            {
                // Incremented before use, so the first failure is event 1.
                count++;
                CellItems.Clear();
                CellItems.Add(new DataControl(DataGridPowerFailure.ColumnName.Event.ToString(), count));
                CellItems.Add(new DataControl(DataGridPowerFailure.ColumnName.DateTime.ToString(), aPowerFailure));
                DataGridPowerFailure.AppendRecord(CellItems);
            }
        }

        /// <summary>
        /// Builds the data-log column set: filter temperature columns for available temperature
        /// channels, plus one flow column per flow statistic, and applies it before any record row
        /// is appended.
        /// </summary>
        private bool BuildGridDataLog(Sass2Base_0000DataStructure.EventType tEvent)
        {
            DataGridDataLog.ColControlSet colControlSet = new DataGridDataLog.ColControlSet();
            foreach (Sass2Base_0000DataStructure.DataLog_FilterStatistic aItem in tEvent.FilterTempStats)
            {
                // ItemNum is 1-based and indexes TemperatureAvailable after subtracting one; a
                // value of 0 or one above the array length throws, and EvtToGrid's catch reports
                // it.
                if (TemperatureAvailable[aItem.ItemNum - 1])
                    colControlSet.FilterList.Add(new ColControl(DataGridDataLog.ColumnName.FilterTemp.ToString() + aItem.ItemNum.ToString(), aItem.Label, "(C)", UtilityFunc.OneDecimalFormat));
            }

            // If no statistic gave a temperature column, columns come straight from
            // TemperatureAvailable with generic labels. Example: {true, false, true} gives
            // FilterTemp1 "Filter [1] " and FilterTemp3 "Filter [3] ".
            if (colControlSet.FilterList.Count == 0)
                for (int i = 0; i < TemperatureAvailable.Length; i++)
                {
                    if (TemperatureAvailable[i])
                    {
                        // Converts the 0-based array index into the 1-based number used in column
                        // keys and labels.
                        int j = i + 1;
                        colControlSet.FilterList.Add(new ColControl(DataGridDataLog.ColumnName.FilterTemp.ToString() + j.ToString(), "Filter [" + j.ToString() + "] ", "(C)", UtilityFunc.OneDecimalFormat));
                    }
                }

            // Flow columns are added for every flow statistic, with no availability check.
            foreach (Sass2Base_0000DataStructure.DataLog_FlowStatistic aItem in tEvent.FilterFlowStats)
                colControlSet.FlowList.Add(new ColControl(DataGridDataLog.ColumnName.Flow.ToString() + aItem.ItemNum.ToString(), aItem.Label, "(L/min)", UtilityFunc.TwoDecimalFormat));

            DataGridDataLog.SetUpGridColumn(colControlSet, true);
            return true;
        }

        /// <summary>
        /// Appends one data-log row: time, ambient temperature, pressure, then per filter an
        /// optional temperature cell and a flow cell, and finally pump box temperature.
        /// </summary>
        private void BinToGridDataLog(Sass2Base_0000DataStructure.EventType tEvent, Sass2Base_0000DataStructure.DatalogType tDatalog)
        {
            CellItems.Clear();
            CellItems.Add(new DataControl(DataGridDataLog.ColumnName.DateTime.ToString(), tDatalog.Time));
            CellItems.Add(new DataControl(DataGridDataLog.ColumnName.AmbientTemp.ToString(), tDatalog.AT));
            CellItems.Add(new DataControl(DataGridDataLog.ColumnName.Pressure.ToString(), tDatalog.BP));
            // Each cell key is built as column name plus FilterNum, e.g. FilterNum 2 gives Flow2,
            // matching the keys from BuildGridDataLog.
            foreach (Sass2Base_0000DataStructure.DataLog_FilterData aItem in tDatalog.Filters)
            {
                // Temperature cells are added only for available channels, which matches the
                // columns BuildGridDataLog created; FilterNum must be at least 1 for this index.
                if (TemperatureAvailable[aItem.FilterNum - 1])
                    CellItems.Add(new DataControl(DataGridDataLog.ColumnName.FilterTemp.ToString() + aItem.FilterNum.ToString(), aItem.FilterTemp));
                // Flow is added for every filter, whatever its temperature availability.
                CellItems.Add(new DataControl(DataGridDataLog.ColumnName.Flow.ToString() + aItem.FilterNum.ToString(), aItem.FlowValue));
            }
            // The pump box column is filled from the record's BoardTemp.
            CellItems.Add(new DataControl(DataGridDataLog.ColumnName.PumpBoxTemp.ToString(), tDatalog.BoardTemp));
            DataGridDataLog.AppendRecord(CellItems);
        }
    }
}

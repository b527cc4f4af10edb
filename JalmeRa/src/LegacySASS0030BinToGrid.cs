/*
 * Reads one binary event file in sequence (a model record, an event record, then datalog records
 * until a zero timestamp) and fills whichever result grids are assigned. EvtToGrid opens the file,
 * reads the records and calls one BinToGrid method per non-null grid. Each of those methods clears
 * its grid's rows and appends rows built in the shared Items list. The event's canister count
 * (usCanisters, handled for 0 to 4) picks how many flow and warning rows appear and which datalog
 * columns exist. The datalog columns are built before any datalog record is read, and rows are
 * only added when that build succeeds.
 */
using ClassLibraryBase;
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;

namespace JalmeRa
{
  public abstract class LegacySASS0030BinToGrid : LegacySASS0020BinToCsv
  {
    /// <summary>
    /// Scratch list shared by every grid-filling method. Each row is built by clearing it, adding
    /// column-name/value pairs and passing it to AppendRecord, so every row must start with
    /// Items.Clear() or it picks up the previous row's cells.
    /// </summary>
    private List<DataControl> Items = new List<DataControl>();

    protected LegacySASS0030BinToGrid() : base()
    {
    }

    /// <summary>
    /// Calls the base implementation first and returns its result on every path. This method only
    /// adds UnitName to that result, and only after both header records have been read.
    /// </summary>
    public override ParserResult EvtToGrid(string FileNameEVT)
    {
      ParserResult ResultEvtToGrid = base.EvtToGrid(FileNameEVT);
      // An empty name or a missing file posts a message and returns before any grid is touched, so
      // grids keep whatever they showed before.
      if (string.IsNullOrEmpty(FileNameEVT))
      {
        PostMessage("Empty File Name");
        return ResultEvtToGrid;
      }
      if (!File.Exists(FileNameEVT))
      {
        PostMessage("File does not exist!! File Name: " + FileNameEVT);
        return ResultEvtToGrid;
      }
      BinaryReader reader = null;
      try
      {
        reader = new BinaryReader(new FileStream(FileNameEVT, FileMode.Open, FileAccess.Read));

        // The reads must stay in this order, model then event then datalogs, because each one
        // continues from where the previous read left the stream.
        SASS0000DataStructure.ModelType tModel = SASS0000DataStructure.ModelType.Read(reader, DataSwapType.NoSwap);
        SASS0000DataStructure.EventType tEvent = SASS0000DataStructure.EventType.Read(reader, DataSwapType.NoSwap);

        // If either header record comes back null, every assigned grid is cleared so nothing from
        // an earlier file stays visible. UnitName is not set in that case.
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
          return ResultEvtToGrid;
        }

        // Each grid is filled independently. A null grid is simply skipped, so a caller can ask
        // for any subset of views.
        ResultEvtToGrid.UnitName = tModel.UnitName;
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
        // Datalog records are read only when BuildGridDataLog accepts the canister count. For a
        // count outside 0 to 4 the grid ends with no columns and the rest of the file is not read.
        if (DataGridDataLog != null)
          if (BuildGridDataLog(tEvent))
          {
            SASS0000DataStructure.DatalogType tDatalog = SASS0000DataStructure.DatalogType.Read(reader, DataSwapType.NoSwap);
            while (tDatalog != null)
            {
              // Two conditions end the datalog loop: a record with timestamp 0, or Read returning
              // null.
              if (tDatalog.slTimeStamp == 0)
                break;
              BinToGridDataLog(tEvent, tDatalog);
              tDatalog = SASS0000DataStructure.DatalogType.Read(reader, DataSwapType.NoSwap);
            }
          }
      }
      catch (Exception ex)
      {
        // Any exception while reading or filling is shown to the user and then swallowed. Grids
        // filled before the failure keep their rows, and the result is still returned.
        AccessoryLibrary.ShowException(ex);
      }
      finally
      {
        if (reader != null)
        {
          reader.Close();
          reader.Dispose();
        }
      }
      return ResultEvtToGrid;
    }

    /// <summary>
    /// Builds seven Name/Description rows, in this order: status, start, stop, elapsed time, unit
    /// ID, model and version. The model name comes from this object's UnitModel, not from tModel.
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
      Items.Add(new DataControl(DataGridEvent.ColumnName.Description.ToString(), UnitModel.ToModelName()));
      DataGridEvent.AppendRecord(Items);

      Items.Clear();
      Items.Add(new DataControl(DataGridEvent.ColumnName.Name.ToString(), "Version"));
      Items.Add(new DataControl(DataGridEvent.ColumnName.Description.ToString(), VersionToString(tModel.usVersion)));
      DataGridEvent.AppendRecord(Items);
    }

    /// <summary>
    /// Passes the range 0 to 0, so only filter 1 (tStat[0]) is listed.
    /// </summary>
    private void BinToGridFilter(SASS0000DataStructure.ModelType tModel, SASS0000DataStructure.EventType tEvent)
    {
      DataGridFilter.ClearRows();

      ExecBinToGridFilter(tEvent, 0, 0);
    }

    /// <summary>
    /// Writes three rows per filter index: average, maximum and minimum temperature. The max and
    /// min rows also carry their timestamps. Labels are 1-based (index 0 gives "Filter 1"), and
    /// temperature values pass through IntToDouble with factor 10.
    /// </summary>
    private void ExecBinToGridFilter(SASS0000DataStructure.EventType tEvent, int IdxStart, int IdxEnd)
    {
      for (int i = IdxStart; i <= IdxEnd; i++)
      {
        Items.Clear();
        Items.Add(new DataControl(DataGridFilter.ColumnName.Temp.ToString(), "Filter " + (i + 1).ToString() + " Avg Temp (C)"));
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
    /// Hides the VolStd column and gives Flow and StdDev two decimals. A canister count n selects
    /// stat indices 8 to 8+n, labelled from 1, with filter temperature taken from tStat[0]. For
    /// example, n = 2 reads tStat[8], [9] and [10] as canisters 1, 2 and 3. Any value other than 0
    /// to 4 leaves the grid cleared with no rows.
    /// </summary>
    private void BinToGridFlow(SASS0000DataStructure.ModelType tModel, SASS0000DataStructure.EventType tEvent)
    {
      DataGridFlow.ClearRows();
      DataGridFlow.SetVisible(DataGridFlow.ColumnName.VolStd.ToString(), false);
      DataGridFlow.SetFormat(DataGridFlow.ColumnName.Flow.ToString(), UtilityFunc.TwoDecimalFormat);
      DataGridFlow.SetFormat(DataGridFlow.ColumnName.StdDev.ToString(), UtilityFunc.TwoDecimalFormat);

      switch (tEvent.tSchedule.usCanisters)
      {
        case 0:
          ExecBinToGridFlow(tEvent, 8, 8, 1, 0);
          break;
        case 1:
          ExecBinToGridFlow(tEvent, 8, 9, 1, 0);
          break;
        case 2:
          ExecBinToGridFlow(tEvent, 8, 10, 1, 0);
          break;
        case 3:
          ExecBinToGridFlow(tEvent, 8, 11, 1, 0);
          break;
        case 4:
          ExecBinToGridFlow(tEvent, 8, 12, 1, 0);
          break;
      }
    }

    /// <summary>
    /// IdxLabel is advanced once per row, so a row's label is IdxLabel + (i - IdxStart). Every row
    /// repeats the same filter temperature from tStat[IdxFilter].
    /// </summary>
    private void ExecBinToGridFlow(SASS0000DataStructure.EventType tEvent, int IdxStart, int IdxEnd, int IdxLabel, int IdxFilter)
    {
      for (int i = IdxStart; i <= IdxEnd; i++)
      {
        Items.Clear();
        Items.Add(new DataControl(DataGridFlow.ColumnName.Canister.ToString(), IdxLabel));
        // Each field goes through IntToDouble with its own factor: VolAct from ssIEngr uses 1000,
        // CV uses 10, Flow and StdDev use 100, and FilterTemp uses 10.
        Items.Add(new DataControl(DataGridFlow.ColumnName.VolAct.ToString(), SassUnit0000.IntToDouble(tEvent.tStat[i].ssIEngr, 1000)));
        Items.Add(new DataControl(DataGridFlow.ColumnName.CV.ToString(), SassUnit0000.IntToDouble(tEvent.tStat[i].ssCV, 10)));
        Items.Add(new DataControl(DataGridFlow.ColumnName.Flow.ToString(), SassUnit0000.IntToDouble(tEvent.tStat[i].ssMean, 100)));
        Items.Add(new DataControl(DataGridFlow.ColumnName.StdDev.ToString(), SassUnit0000.IntToDouble(tEvent.tStat[i].ssStdDev, 100)));
        Items.Add(new DataControl(DataGridFlow.ColumnName.FilterTemp.ToString(), SassUnit0000.IntToDouble(tEvent.tStat[IdxFilter].ssMean, 10)));
        DataGridFlow.AppendRecord(Items);

        IdxLabel++;
      }
    }

    /// <summary>
    /// Ambient temperature comes from tStat[13] (IntToDouble factor 10) and pressure from
    /// tStat[14]. Each gives average, maximum and minimum rows, and the max and min rows carry
    /// timestamps.
    /// </summary>
    private void BinToGridAmbient(SASS0000DataStructure.ModelType tModel, SASS0000DataStructure.EventType tEvent)
    {
      DataGridAmbient.ClearRows();

      Items.Clear();
      Items.Add(new DataControl(DataGridAmbient.ColumnName.Name.ToString(), "Avg Temp (C)"));
      Items.Add(new DataControl(DataGridAmbient.ColumnName.Value.ToString(), SassUnit0000.IntToDouble(tEvent.tStat[13].ssMean, 10)));
      DataGridAmbient.AppendRecord(Items);

      Items.Clear();
      Items.Add(new DataControl(DataGridAmbient.ColumnName.Name.ToString(), "Max Temp (C)"));
      Items.Add(new DataControl(DataGridAmbient.ColumnName.Value.ToString(), SassUnit0000.IntToDouble(tEvent.tStat[13].ssMax, 10)));
      Items.Add(new DataControl(DataGridAmbient.ColumnName.DateTime.ToString(), tEvent.tStat[13].TimeMax));
      DataGridAmbient.AppendRecord(Items);

      Items.Clear();
      Items.Add(new DataControl(DataGridAmbient.ColumnName.Name.ToString(), "Min Temp (C)"));
      Items.Add(new DataControl(DataGridAmbient.ColumnName.Value.ToString(), SassUnit0000.IntToDouble(tEvent.tStat[13].ssMin, 10)));
      Items.Add(new DataControl(DataGridAmbient.ColumnName.DateTime.ToString(), tEvent.tStat[13].TimeMin));
      DataGridAmbient.AppendRecord(Items);

      Items.Clear();
      Items.Add(new DataControl(DataGridAmbient.ColumnName.Name.ToString(), "Avg Pressure (mmHg)"));
      // Pressure values are added as the raw stored integers, without IntToDouble, unlike the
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
    }

    /// <summary>
    /// Flow warnings index tWarn.ssFlow from 0, not from 8 as the flow grid does. A canister count
    /// n gives indices 0 to n, labelled 1 to n+1. For example, n = 3 gives four rows labelled 1 to
    /// 4. Counts outside 0 to 4 produce no rows.
    /// </summary>
    private void BinToGridFlowWarning(SASS0000DataStructure.ModelType tModel, SASS0000DataStructure.EventType tEvent)
    {
      DataGridFlowWarning.ClearRows();
      DataGridFlowWarning.SetFormat(DataGridFlowWarning.ColumnName.Flow.ToString(), UtilityFunc.TwoDecimalFormat);

      switch (tEvent.tSchedule.usCanisters)
      {
        case 0:
          ExecBinToGridFlowWarning(tEvent, 0, 0, 1);
          break;
        case 1:
          ExecBinToGridFlowWarning(tEvent, 0, 1, 1);
          break;
        case 2:
          ExecBinToGridFlowWarning(tEvent, 0, 2, 1);
          break;
        case 3:
          ExecBinToGridFlowWarning(tEvent, 0, 3, 1);
          break;
        case 4:
          ExecBinToGridFlowWarning(tEvent, 0, 4, 1);
          break;
      }
    }

    private void ExecBinToGridFlowWarning(SASS0000DataStructure.EventType tEvent, int IdxStart, int IdxEnd, int IdxLabel)
    {
      for (int i = IdxStart; i <= IdxEnd; i++)
      {
        Items.Clear();
        // A non-zero stored flow marks a warning. That row gets "Yes", the flow (factor 100) and
        // the converted timestamp. A zero flow gives a two-cell row with the label and "No".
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

        IdxLabel++;
      }

      // The cut-off row is added only when ShowFlowCutOffWarning is set and ssFlowCutCan is
      // non-zero. Its canister cell is ssFlowCutCan as text, not a running label, and its flow is
      // already a two-decimal string rather than a double.
      if (ShowFlowCutOffWarning)
        if (tEvent.tWarn.ssFlowCutCan != 0)
        {
          Items.Clear();
          Items.Add(new DataControl(DataGridFlowWarning.ColumnName.Canister.ToString(), tEvent.tWarn.ssFlowCutCan.ToString()));
          Items.Add(new DataControl(DataGridFlowWarning.ColumnName.Warning.ToString(), "CutOff"));
          Items.Add(new DataControl(DataGridFlowWarning.ColumnName.Flow.ToString(), SassUnit0000.IntToDouble(tEvent.tWarn.ssFlowCutValue, 100).ToString(UtilityFunc.TwoDecimalFormat)));
          Items.Add(new DataControl(DataGridFlowWarning.ColumnName.DateTime.ToString(), tEvent.tWarn.FlowCutTimeStamp));
          DataGridFlowWarning.AppendRecord(Items);
        }
    }

    /// <summary>
    /// The first row reports the elapse warning. A non-zero slElapseWarning means "Yes", and both
    /// values are shown as TimeSpans built from seconds. For example, 90061 seconds prints as
    /// "1.01:01:01".
    /// </summary>
    private void BinToGridWarning(SASS0000DataStructure.ModelType tModel, SASS0000DataStructure.EventType tEvent)
    {
      DataGridWarning.ClearRows();

      Items.Clear();
      Items.Add(new DataControl(DataGridWarning.ColumnName.Name.ToString(), "Elapse Warning"));
      if (tEvent.tWarn.slElapseWarning != 0)
      {
        TimeSpan tSpan = TimeSpan.FromSeconds(tEvent.tSchedule.slElapsed);
        TimeSpan wSpan = TimeSpan.FromSeconds(tEvent.tWarn.slElapseWarning);
        Items.Add(new DataControl(DataGridWarning.ColumnName.Warning.ToString(), "Yes"));
        Items.Add(new DataControl(DataGridWarning.ColumnName.ScheduledTime.ToString(), tSpan.ToString()));
        // The MaxDt cell holds ">" when the scheduled elapsed time is strictly greater than the
        // warning value, and "<" otherwise, including when the two are equal.
        if (tEvent.tSchedule.slElapsed > tEvent.tWarn.slElapseWarning)
          Items.Add(new DataControl(DataGridWarning.ColumnName.MaxDt.ToString(), ">"));
        else
          Items.Add(new DataControl(DataGridWarning.ColumnName.MaxDt.ToString(), "<"));
        Items.Add(new DataControl(DataGridWarning.ColumnName.EventTime.ToString(), wSpan.ToString()));
      }
      else
        Items.Add(new DataControl(DataGridWarning.ColumnName.Warning.ToString(), "No"));
      DataGridWarning.AppendRecord(Items);

      // Only filter 1 (index 0) gets warning rows.
      ExecBinToGridWarning(tEvent, 0, 0);
    }

    private void ExecBinToGridWarning(SASS0000DataStructure.EventType tEvent, int IdxStart, int IdxEnd)
    {
      for (int i = IdxStart; i <= IdxEnd; i++)
      {
        Items.Clear();
        Items.Add(new DataControl(DataGridWarning.ColumnName.Name.ToString(), "Filter " + (i + 1).ToString() + " Warning"));
        // A non-zero warning timestamp means "Yes" with the converted event time. A separate "Max
        // DT" row follows only when slFilterTimeStamp is non-zero, so each filter yields one or
        // two rows.
        if (tEvent.tWarn.slFilterWarningTimeStamp[i] != 0)
        {
          Items.Add(new DataControl(DataGridWarning.ColumnName.Warning.ToString(), "Yes"));
          DateTime wDateTime = UtilityFunc.GetDateTime(tEvent.tWarn.slFilterWarningTimeStamp[i]);
          Items.Add(new DataControl(DataGridWarning.ColumnName.EventTime.ToString(), wDateTime));
        }
        else
          Items.Add(new DataControl(DataGridWarning.ColumnName.Warning.ToString(), "No"));
        DataGridWarning.AppendRecord(Items);

        if (tEvent.tWarn.slFilterTimeStamp[i] != 0)
        {
          Items.Clear();
          Items.Add(new DataControl(DataGridWarning.ColumnName.Name.ToString(), "Filter " + (i + 1).ToString() + " Max DT"));
          Items.Add(new DataControl(DataGridWarning.ColumnName.MaxDt.ToString(), SassUnit0000.IntToDouble(tEvent.tWarn.ssFilterDiff[i], 10)));
          DateTime wDateTime = UtilityFunc.GetDateTime(tEvent.tWarn.slFilterTimeStamp[i]);
          Items.Add(new DataControl(DataGridWarning.ColumnName.EventTime.ToString(), wDateTime));
          DataGridWarning.AppendRecord(Items);
        }
      }
    }

    /// <summary>
    /// Adds one row for each non-zero entry in slTimeStamp. The Event number is the array position
    /// plus one, so gaps stay visible. For example, stamps {t, 0, t} produce events 1 and 3.
    /// </summary>
    private void BinToGridPowerFailure(SASS0000DataStructure.ModelType tModel, SASS0000DataStructure.EventType tEvent)
    {
      DataGridPowerFailure.ClearRows();

      for (int i = 0; i < tEvent.tWarn.slTimeStamp.Length; i++)
      {
        if (tEvent.tWarn.slTimeStamp[i] != 0)
        {
          Items.Clear();
          Items.Add(new DataControl(DataGridPowerFailure.ColumnName.Event.ToString(), i + 1));
          DateTime wDateTime = UtilityFunc.GetDateTime(tEvent.tWarn.slTimeStamp[i]);
          Items.Add(new DataControl(DataGridPowerFailure.ColumnName.DateTime.ToString(), wDateTime));
          DataGridPowerFailure.AppendRecord(Items);
        }
      }
    }

    /// <summary>
    /// Defines the datalog's variable columns: one filter temperature column, "FilterTemp1", and
    /// n+1 flow columns, "Flow1" to "Flow(n+1)", for a canister count n. These keys must match the
    /// names BinToGridDataLog writes.
    /// </summary>
    private bool BuildGridDataLog(SASS0000DataStructure.EventType tEvent)
    {
      DataGridDataLog.ColControlSet wColList = new DataGridDataLog.ColControlSet();

      wColList.FilterList.Add(new ColControl(DataGridDataLog.ColumnName.FilterTemp.ToString() + "1", "Filter 1 T", "(C)", UtilityFunc.OneDecimalFormat));
      switch (tEvent.tSchedule.usCanisters)
      {
        case 0:
          wColList.FlowList.Add(new ColControl(
            DataGridDataLog.ColumnName.Flow.ToString() + "1", "Flow 1",
            "(L/min)", UtilityFunc.TwoDecimalFormat));
          break;
        case 1:
          wColList.FlowList.Add(new ColControl(
            DataGridDataLog.ColumnName.Flow.ToString() + "1", "Flow 1",
            "(L/min)", UtilityFunc.TwoDecimalFormat));
          wColList.FlowList.Add(new ColControl(
            DataGridDataLog.ColumnName.Flow.ToString() + "2", "Flow 2",
            "(L/min)", UtilityFunc.TwoDecimalFormat));
          break;
        case 2:
          wColList.FlowList.Add(new ColControl(
            DataGridDataLog.ColumnName.Flow.ToString() + "1", "Flow 1",
            "(L/min)", UtilityFunc.TwoDecimalFormat));
          wColList.FlowList.Add(new ColControl(
            DataGridDataLog.ColumnName.Flow.ToString() + "2", "Flow 2",
            "(L/min)", UtilityFunc.TwoDecimalFormat));
          wColList.FlowList.Add(new ColControl(
            DataGridDataLog.ColumnName.Flow.ToString() + "3", "Flow 3",
            "(L/min)", UtilityFunc.TwoDecimalFormat));
          break;
        case 3:
          wColList.FlowList.Add(new ColControl(
            DataGridDataLog.ColumnName.Flow.ToString() + "1", "Flow 1",
            "(L/min)", UtilityFunc.TwoDecimalFormat));
          wColList.FlowList.Add(new ColControl(
            DataGridDataLog.ColumnName.Flow.ToString() + "2", "Flow 2",
            "(L/min)", UtilityFunc.TwoDecimalFormat));
          wColList.FlowList.Add(new ColControl(
            DataGridDataLog.ColumnName.Flow.ToString() + "3", "Flow 3",
            "(L/min)", UtilityFunc.TwoDecimalFormat));
          wColList.FlowList.Add(new ColControl(
            DataGridDataLog.ColumnName.Flow.ToString() + "4", "Flow 4",
            "(L/min)", UtilityFunc.TwoDecimalFormat));
          break;
        case 4:
          wColList.FlowList.Add(new ColControl(
            DataGridDataLog.ColumnName.Flow.ToString() + "1", "Flow 1",
            "(L/min)", UtilityFunc.TwoDecimalFormat));
          wColList.FlowList.Add(new ColControl(
            DataGridDataLog.ColumnName.Flow.ToString() + "2", "Flow 2",
            "(L/min)", UtilityFunc.TwoDecimalFormat));
          wColList.FlowList.Add(new ColControl(
            DataGridDataLog.ColumnName.Flow.ToString() + "3", "Flow 3",
            "(L/min)", UtilityFunc.TwoDecimalFormat));
          wColList.FlowList.Add(new ColControl(
            DataGridDataLog.ColumnName.Flow.ToString() + "4", "Flow 4",
            "(L/min)", UtilityFunc.TwoDecimalFormat));
          wColList.FlowList.Add(new ColControl(
            DataGridDataLog.ColumnName.Flow.ToString() + "5", "Flow 5",
            "(L/min)", UtilityFunc.TwoDecimalFormat));
          break;
        // A canister count outside 0 to 4 shows an error box, removes all datalog columns and
        // returns false. EvtToGrid then skips reading datalog records.
        default:
          MessageBox.Show("Parameter tEvent.tSchedule.usCanisters" + CtrlString.LF + "Value out of range", "Datalog View", MessageBoxButtons.OK, MessageBoxIcon.Hand);
          DataGridDataLog.ClearColumns();
          return false;
      }

      DataGridDataLog.SetUpGridColumn(wColList, true);
      return true;
    }

    /// <summary>
    /// Writes one row per datalog record. The values come from ssMean: [0] is filter temperature,
    /// [8] to [12] are flows (factor 100), [13] is ambient temperature, [14] is pressure and [15]
    /// is the pump-box temperature.
    /// </summary>
    private void BinToGridDataLog(SASS0000DataStructure.EventType tEvent, SASS0000DataStructure.DatalogType tDatalog)
    {
      Items.Clear();
      Items.Add(new DataControl(DataGridDataLog.ColumnName.DateTime.ToString(), tDatalog.TimeStamp));
      Items.Add(new DataControl(DataGridDataLog.ColumnName.AmbientTemp.ToString(), SassUnit0000.IntToDouble(tDatalog.ssMean[13], 10)));
      // Pressure is cast straight to double without IntToDouble, matching the raw pressure values
      // in the ambient grid.
      Items.Add(new DataControl(DataGridDataLog.ColumnName.Pressure.ToString(), (double)tDatalog.ssMean[14]));
      // There is no default case here because EvtToGrid calls this method only after
      // BuildGridDataLog has accepted a count from 0 to 4. A count of n writes flows from
      // ssMean[8] to ssMean[8+n].
      switch (tEvent.tSchedule.usCanisters)
      {
        case 0:
          Items.Add(new DataControl(DataGridDataLog.ColumnName.FilterTemp.ToString() + "1", SassUnit0000.IntToDouble(tDatalog.ssMean[0], 10)));
          Items.Add(new DataControl(DataGridDataLog.ColumnName.Flow.ToString() + "1", SassUnit0000.IntToDouble(tDatalog.ssMean[8], 100)));
          break;
        case 1:
          Items.Add(new DataControl(DataGridDataLog.ColumnName.FilterTemp.ToString() + "1", SassUnit0000.IntToDouble(tDatalog.ssMean[0], 10)));
          Items.Add(new DataControl(DataGridDataLog.ColumnName.Flow.ToString() + "1", SassUnit0000.IntToDouble(tDatalog.ssMean[8], 100)));
          Items.Add(new DataControl(DataGridDataLog.ColumnName.Flow.ToString() + "2", SassUnit0000.IntToDouble(tDatalog.ssMean[9], 100)));
          break;
        case 2:
          Items.Add(new DataControl(DataGridDataLog.ColumnName.FilterTemp.ToString() + "1", SassUnit0000.IntToDouble(tDatalog.ssMean[0], 10)));
          Items.Add(new DataControl(DataGridDataLog.ColumnName.Flow.ToString() + "1", SassUnit0000.IntToDouble(tDatalog.ssMean[8], 100)));
          Items.Add(new DataControl(DataGridDataLog.ColumnName.Flow.ToString() + "2", SassUnit0000.IntToDouble(tDatalog.ssMean[9], 100)));
          Items.Add(new DataControl(DataGridDataLog.ColumnName.Flow.ToString() + "3", SassUnit0000.IntToDouble(tDatalog.ssMean[10], 100)));
          break;
        case 3:
          Items.Add(new DataControl(DataGridDataLog.ColumnName.FilterTemp.ToString() + "1", SassUnit0000.IntToDouble(tDatalog.ssMean[0], 10)));
          Items.Add(new DataControl(DataGridDataLog.ColumnName.Flow.ToString() + "1", SassUnit0000.IntToDouble(tDatalog.ssMean[8], 100)));
          Items.Add(new DataControl(DataGridDataLog.ColumnName.Flow.ToString() + "2", SassUnit0000.IntToDouble(tDatalog.ssMean[9], 100)));
          Items.Add(new DataControl(DataGridDataLog.ColumnName.Flow.ToString() + "3", SassUnit0000.IntToDouble(tDatalog.ssMean[10], 100)));
          Items.Add(new DataControl(DataGridDataLog.ColumnName.Flow.ToString() + "4", SassUnit0000.IntToDouble(tDatalog.ssMean[11], 100)));
          break;
        case 4:
          Items.Add(new DataControl(DataGridDataLog.ColumnName.FilterTemp.ToString() + "1", SassUnit0000.IntToDouble(tDatalog.ssMean[0], 10)));
          Items.Add(new DataControl(DataGridDataLog.ColumnName.Flow.ToString() + "1", SassUnit0000.IntToDouble(tDatalog.ssMean[8], 100)));
          Items.Add(new DataControl(DataGridDataLog.ColumnName.Flow.ToString() + "2", SassUnit0000.IntToDouble(tDatalog.ssMean[9], 100)));
          Items.Add(new DataControl(DataGridDataLog.ColumnName.Flow.ToString() + "3", SassUnit0000.IntToDouble(tDatalog.ssMean[10], 100)));
          Items.Add(new DataControl(DataGridDataLog.ColumnName.Flow.ToString() + "4", SassUnit0000.IntToDouble(tDatalog.ssMean[11], 100)));
          Items.Add(new DataControl(DataGridDataLog.ColumnName.Flow.ToString() + "5", SassUnit0000.IntToDouble(tDatalog.ssMean[12], 100)));
          break;
      }
      Items.Add(new DataControl(DataGridDataLog.ColumnName.PumpBoxTemp.ToString(), SassUnit0000.IntToDouble(tDatalog.ssMean[15], 10)));

      DataGridDataLog.AppendRecord(Items);
    }
  }
}

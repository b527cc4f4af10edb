/*
 * Reads a binary event file and fills a set of optional grid controls with its contents. EvtToGrid
 * gets its result object from the base version, checks the file name, and reads one EventType
 * record from the start of the stream. If no record is read, every grid that is present is
 * cleared. Otherwise it copies the filter ID and alarm string into the result and passes the same
 * event to one private builder per grid that is present. If a datalog grid exists, its columns are
 * set up and the DatalogType records that follow the event in the same stream are appended one row
 * each.
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.Windows.Forms;

using ClassLibraryBase;
using ClassLibraryGenericDevice;

namespace JalmeRa
{
	/// <summary>
	/// Members used here but not declared in this class, such as the DataGrid controls,
	/// PostMessage, ShowFlowCutOffWarning and UnitModel, come from the base class chain. Each grid
	/// is optional, so every builder runs only when its control is not null.
	/// </summary>
	public class SeqFRM0030BinToGrid : SeqFRM0020BinToCsv
	{
		#region BackgroundGenerateGrid */
		/// <summary>
		/// Every exit returns the object produced by the base call. An empty name, a missing file
		/// or an unreadable event returns it unchanged. Any exception during reading or building is
		/// shown through ShowException and not rethrown, so grids filled before the failure keep
		/// their rows and ret is still returned.
		/// </summary>
		public override ParserResult EvtToGrid(string FileNameEVT)
		{
			// The base call runs before the name checks, so the base version also receives empty
			// or nonexistent names.
			ParserResult ret = base.EvtToGrid(FileNameEVT);

			if (string.IsNullOrEmpty(FileNameEVT))
			{
				PostMessage("Empty File Name");
				return ret;
			}

			// The existence check does not rule out a later open failure. If the file is removed
			// or locked before the open below, the exception lands in the catch block.
			if (!File.Exists(FileNameEVT))
			{
				PostMessage("File does not exist!! File Name: " + FileNameEVT);
				return ret;
			}

			BinaryReader BR = null;
			try
			{
				// The reader is assigned inside the try so that the finally block can close it on
				// every path after a successful open.
				BR = new BinaryReader(new FileStream(FileNameEVT, FileMode.Open, FileAccess.Read));

				// The event header is read first. The datalog loop further down continues from the
				// stream position that this read leaves behind.
				SeqFRM0000DataStructure.EventType tEvent = SeqFRM0000DataStructure.EventType.Read(BR, DataSwapType.NoSwap);
				// A null event clears all present grids, so rows from a previously loaded file are
				// not left on screen next to an unchanged result.
				if (tEvent == null)
				{
					if (this.DataGridEvent != null) this.DataGridEvent.ClearRows();
					if (this.DataGridFlow != null) this.DataGridFlow.ClearRows();
					if (this.DataGridFilter != null) this.DataGridFilter.ClearRows();
					if (this.DataGridAmbient != null) this.DataGridAmbient.ClearRows();
					if (this.DataGridFlowWarning != null) this.DataGridFlowWarning.ClearRows();
					if (this.DataGridWarning != null) this.DataGridWarning.ClearRows();
					if (this.DataGridPowerFailure != null) this.DataGridPowerFailure.ClearRows();
					if (this.DataGridDataLog != null) this.DataGridDataLog.ClearRows();

					return ret;
				}

				// The result's unit name is taken from the schedule's FilterID, the same value
				// shown in the first row of the event grid.
				ret.UnitName = tEvent.tSchedule.FilterID;
				ret.AlarmStr = tEvent.tWarn.AlarmStr;

				#region EventInfo */
				if (this.DataGridEvent != null) BinToGridEvent(tEvent);
				#endregion

				#region FlowEvent */
				if (this.DataGridFlow != null) BinToGridFlow(tEvent);
				#endregion

				#region Filter Event */
				if (this.DataGridFilter != null) BinToGridFilter(tEvent);
				#endregion

				#region Ambient */
				if (this.DataGridAmbient != null) BinToGridAmbient(tEvent);
				#endregion

				#region Flow Warning */
				if (this.DataGridFlowWarning != null) BinToGridFlowWarning(tEvent);
				#endregion

				#region Warning	*/
				if (this.DataGridWarning != null) BinToGridWarning(tEvent);
				#endregion

				#region Power Failure */
				if (this.DataGridPowerFailure != null) BinToGridPowerFailure(tEvent);
				#endregion

				#region From Datalog */
				// This region must stay after the event read, because the datalog records are read
				// from the same reader and start where the event record ended.
				if (this.DataGridDataLog != null)
				{
					// BuildGridDataLog always returns true as written, so whenever the datalog
					// grid exists the column setup is followed by the record loop.
					if (BuildGridDataLog())
					{
						SeqFRM0000DataStructure.DatalogType tDatalog = SeqFRM0000DataStructure.DatalogType.Read(BR, DataSwapType.NoSwap);
						// The loop ends when Read returns null or when a record has an slTime of
						// zero. For example, three records with nonzero times followed by one with
						// a zero time add three rows, and the zero record is not shown.
						while (tDatalog != null)
						{
							if (tDatalog.slTime == 0) break;
							BinToGridDataLog(tDatalog);
							tDatalog = SeqFRM0000DataStructure.DatalogType.Read(BR, DataSwapType.NoSwap);
						}
					}
				}
				#endregion
			}
			catch (System.Exception ex)
			{
				AccessoryLibrary.ShowException(ex);
			}
			finally
			{
				// BR is null only when the open itself failed, and in that case there is nothing
				// to release.
				if (BR != null)
				{
					BR.Close();
					BR.Dispose();
				}
			}

			return ret;
		}

		#region Control Print Result */
		/// <summary>
		/// Builds a two-column name and description list in a fixed order. Without POC the grid
		/// gets 11 rows; when IsPOC_Sig is set a POC row is inserted after Unit ID, giving 12. The
		/// Model row comes from the inherited UnitModel, not from the event record.
		/// </summary>
		private void BinToGridEvent(SeqFRM0000DataStructure.EventType tEvent)
		{
			this.DataGridEvent.ClearRows();
			Items.Clear();

			Items.Add(new DataControl(DataGridEvent.ColumnName.Name.ToString(), "Filter ID"));
			Items.Add(new DataControl(DataGridEvent.ColumnName.Description.ToString(), tEvent.tSchedule.FilterID));
			this.DataGridEvent.AppendRecord(Items);
			Items.Clear();
			Items.Add(new DataControl(DataGridEvent.ColumnName.Name.ToString(), "Status"));
			Items.Add(new DataControl(DataGridEvent.ColumnName.Description.ToString(), tEvent.tSchedule.StatusString));
			this.DataGridEvent.AppendRecord(Items);
			Items.Clear();
			Items.Add(new DataControl(DataGridEvent.ColumnName.Name.ToString(), "Start"));
			Items.Add(new DataControl(DataGridEvent.ColumnName.Description.ToString(), tEvent.StartTime));
			this.DataGridEvent.AppendRecord(Items);
			Items.Clear();
			Items.Add(new DataControl(DataGridEvent.ColumnName.Name.ToString(), "Stop"));
			Items.Add(new DataControl(DataGridEvent.ColumnName.Description.ToString(), tEvent.StopTime));
			this.DataGridEvent.AppendRecord(Items);
			Items.Clear();
			Items.Add(new DataControl(DataGridEvent.ColumnName.Name.ToString(), "Elapse"));
			Items.Add(new DataControl(DataGridEvent.ColumnName.Description.ToString(), tEvent.tWarn.TsElapsedTime));
			this.DataGridEvent.AppendRecord(Items);
			Items.Clear();
			Items.Add(new DataControl(DataGridEvent.ColumnName.Name.ToString(), "Unit ID"));
			Items.Add(new DataControl(DataGridEvent.ColumnName.Description.ToString(), tEvent.usUnitID.ToString()));
			this.DataGridEvent.AppendRecord(Items);
			if (tEvent.IsPOC_Sig)
			{
				Items.Clear();
				Items.Add(new DataControl(DataGridEvent.ColumnName.Name.ToString(), "POC"));
				Items.Add(new DataControl(DataGridEvent.ColumnName.Description.ToString(), tEvent.POC));
				this.DataGridEvent.AppendRecord(Items);
			}
			Items.Clear();
			Items.Add(new DataControl(DataGridEvent.ColumnName.Name.ToString(), "Serial No."));
			Items.Add(new DataControl(DataGridEvent.ColumnName.Description.ToString(), tEvent.SerialNum));
			this.DataGridEvent.AppendRecord(Items);
			Items.Clear();
			Items.Add(new DataControl(DataGridEvent.ColumnName.Name.ToString(), "Model"));
			Items.Add(new DataControl(DataGridEvent.ColumnName.Description.ToString(), UnitModel.ToModelName()));
			this.DataGridEvent.AppendRecord(Items);
			Items.Clear();
			Items.Add(new DataControl(DataGridEvent.ColumnName.Name.ToString(), "Version"));
			Items.Add(new DataControl(DataGridEvent.ColumnName.Description.ToString(), tEvent.Revision));
			this.DataGridEvent.AppendRecord(Items);
			Items.Clear();
			Items.Add(new DataControl(DataGridEvent.ColumnName.Name.ToString(), "PM Type"));
			Items.Add(new DataControl(DataGridEvent.ColumnName.Description.ToString(), tEvent.tSchedule.PMtypeString));
			this.DataGridEvent.AppendRecord(Items);
			Items.Clear();
			Items.Add(new DataControl(DataGridEvent.ColumnName.Name.ToString(), "Std-Temp"));
			Items.Add(new DataControl(DataGridEvent.ColumnName.Description.ToString(), tEvent.tSchedule.StandardTemperatureString));
			this.DataGridEvent.AppendRecord(Items);
		}
		/// <summary>
		/// Uses tStat[2], labelled here as filter temperature, and always appends three rows:
		/// average, maximum and minimum.
		/// </summary>
		private void BinToGridFilter(SeqFRM0000DataStructure.EventType tEvent)
		{
			this.DataGridFilter.ClearRows();
			Items.Clear();

			Items.Add(new DataControl(DataGridFilter.ColumnName.Temp.ToString(), "Filter 1 Avg Temp (C)"));
			Items.Add(new DataControl(DataGridFilter.ColumnName.Value.ToString(), tEvent.tStat[2].flMean));
			this.DataGridFilter.AppendRecord(Items);
			Items.Clear();
			Items.Add(new DataControl(DataGridFilter.ColumnName.Temp.ToString(), "Filter 1 Max Temp (C)"));
			// A zero slTimeMax means no maximum was recorded. The row is still appended with only
			// its label, so the grid keeps three rows and the value and time cells stay empty.
			if (tEvent.tStat[2].slTimeMax != 0)
			{
				Items.Add(new DataControl(DataGridFilter.ColumnName.Value.ToString(), tEvent.tStat[2].flMax));
				Items.Add(new DataControl(DataGridFilter.ColumnName.DateTime.ToString(), tEvent.tStat[2].TimeMax));
			}
			this.DataGridFilter.AppendRecord(Items);
			Items.Clear();
			Items.Add(new DataControl(DataGridFilter.ColumnName.Temp.ToString(), "Filter 1 Min Temp (C)"));
			if (tEvent.tStat[2].slTimeMin != 0)
			{
				Items.Add(new DataControl(DataGridFilter.ColumnName.Value.ToString(), tEvent.tStat[2].flMin));
				Items.Add(new DataControl(DataGridFilter.ColumnName.DateTime.ToString(), tEvent.tStat[2].TimeMin));
			}
			this.DataGridFilter.AppendRecord(Items);
		}
		/// <summary>
		/// Produces a single row for canister 1. The VolStd column is made visible and the Flow and
		/// StdDev formats are set before the row is appended. The flow mean comes from tStat[3] and
		/// the filter temperature from tStat[2].
		/// </summary>
		private void BinToGridFlow(SeqFRM0000DataStructure.EventType tEvent)
		{
			this.DataGridFlow.ClearRows();
			this.DataGridFlow.SetVisible(DataGridFlow.ColumnName.VolStd.ToString(), true);
			this.DataGridFlow.SetFormat(DataGridFlow.ColumnName.Flow.ToString(), UtilityFunc.TwoDecimalFormat);
			this.DataGridFlow.SetFormat(DataGridFlow.ColumnName.StdDev.ToString(), UtilityFunc.TwoDecimalFormat);
			Items.Clear();

			Items.Add(new DataControl(DataGridFlow.ColumnName.Canister.ToString(), 1));
			Items.Add(new DataControl(DataGridFlow.ColumnName.VolAct.ToString(), tEvent.flActVol));
			Items.Add(new DataControl(DataGridFlow.ColumnName.VolStd.ToString(), tEvent.flStdVol));
			Items.Add(new DataControl(DataGridFlow.ColumnName.CV.ToString(), tEvent.flCV));
			Items.Add(new DataControl(DataGridFlow.ColumnName.Flow.ToString(), tEvent.tStat[3].flMean));
			Items.Add(new DataControl(DataGridFlow.ColumnName.StdDev.ToString(), tEvent.flStdDev));
			Items.Add(new DataControl(DataGridFlow.ColumnName.FilterTemp.ToString(), tEvent.tStat[2].flMean));
			this.DataGridFlow.AppendRecord(Items);
		}
		/// <summary>
		/// Always appends six rows, using tStat[0] for temperature and tStat[1] for pressure.
		/// Unlike the other grids, values are turned into strings here: temperatures with one
		/// decimal, pressures with none.
		/// </summary>
		private void BinToGridAmbient(SeqFRM0000DataStructure.EventType tEvent)
		{
			this.DataGridAmbient.ClearRows();
			Items.Clear();

			Items.Add(new DataControl(DataGridAmbient.ColumnName.Name.ToString(), "Avg Temp (C)"));
			Items.Add(new DataControl(DataGridAmbient.ColumnName.Value.ToString(), tEvent.tStat[0].flMean.ToString(UtilityFunc.OneDecimalFormat)));
			this.DataGridAmbient.AppendRecord(Items);
			Items.Clear();

			Items.Add(new DataControl(DataGridAmbient.ColumnName.Name.ToString(), "Max Temp (C)"));
			// When the max or min time is zero, the row carries only its label, the same rule as
			// in the filter grid.
			if (tEvent.tStat[0].slTimeMax != 0)
			{
				Items.Add(new DataControl(DataGridAmbient.ColumnName.Value.ToString(), tEvent.tStat[0].flMax.ToString(UtilityFunc.OneDecimalFormat)));
				Items.Add(new DataControl(DataGridAmbient.ColumnName.DateTime.ToString(), tEvent.tStat[0].TimeMax));
			}
			this.DataGridAmbient.AppendRecord(Items);
			Items.Clear();

			Items.Add(new DataControl(DataGridAmbient.ColumnName.Name.ToString(), "Min Temp (C)"));
			if (tEvent.tStat[0].slTimeMin != 0)
			{
				Items.Add(new DataControl(DataGridAmbient.ColumnName.Value.ToString(), tEvent.tStat[0].flMin.ToString(UtilityFunc.OneDecimalFormat)));
				Items.Add(new DataControl(DataGridAmbient.ColumnName.DateTime.ToString(), tEvent.tStat[0].TimeMin));
			}
			this.DataGridAmbient.AppendRecord(Items);
			Items.Clear();

			Items.Add(new DataControl(DataGridAmbient.ColumnName.Name.ToString(), "Avg Pressure (mmHg)"));
			Items.Add(new DataControl(DataGridAmbient.ColumnName.Value.ToString(), tEvent.tStat[1].flMean.ToString(UtilityFunc.ZeroDecimalFormat)));
			this.DataGridAmbient.AppendRecord(Items);
			Items.Clear();

			Items.Add(new DataControl(DataGridAmbient.ColumnName.Name.ToString(), "Max Pressure (mmHg)"));
			if (tEvent.tStat[1].slTimeMax != 0)
			{
				Items.Add(new DataControl(DataGridAmbient.ColumnName.Value.ToString(), tEvent.tStat[1].flMax.ToString(UtilityFunc.ZeroDecimalFormat)));
				Items.Add(new DataControl(DataGridAmbient.ColumnName.DateTime.ToString(), tEvent.tStat[1].TimeMax));
			}
			this.DataGridAmbient.AppendRecord(Items);
			Items.Clear();

			Items.Add(new DataControl(DataGridAmbient.ColumnName.Name.ToString(), "Min Pressure (mmHg)"));
			if (tEvent.tStat[1].slTimeMin != 0)
			{
				Items.Add(new DataControl(DataGridAmbient.ColumnName.Value.ToString(), tEvent.tStat[1].flMin.ToString(UtilityFunc.ZeroDecimalFormat)));
				Items.Add(new DataControl(DataGridAmbient.ColumnName.DateTime.ToString(), tEvent.tStat[1].TimeMin));
			}
			this.DataGridAmbient.AppendRecord(Items);
		}
		/// <summary>
		/// The first row always describes canister 1. A flow of exactly 0.0f counts as no warning,
		/// and any other value, including a negative one, shows Yes with the flow and its time
		/// stamp.
		/// </summary>
		private void BinToGridFlowWarning(SeqFRM0000DataStructure.EventType tEvent)
		{
			this.DataGridFlowWarning.ClearRows();
			this.DataGridFlowWarning.SetFormat(DataGridFlowWarning.ColumnName.Flow.ToString(), UtilityFunc.TwoDecimalFormat);
			Items.Clear();


			if (tEvent.tWarn.flFlow != 0.0f)
			{
				Items.Add(new DataControl(DataGridFlowWarning.ColumnName.Canister.ToString(), 1));
				Items.Add(new DataControl(DataGridFlowWarning.ColumnName.Warning.ToString(), "Yes"));
				Items.Add(new DataControl(DataGridFlowWarning.ColumnName.Flow.ToString(), tEvent.tWarn.flFlow));
				Items.Add(new DataControl(DataGridFlowWarning.ColumnName.DateTime.ToString(), tEvent.tWarn.FlowTimeStamp));
			}
			else
			{
				Items.Add(new DataControl(DataGridFlowWarning.ColumnName.Canister.ToString(), 1));
				Items.Add(new DataControl(DataGridFlowWarning.ColumnName.Warning.ToString(), "No"));
			}
			this.DataGridFlowWarning.AppendRecord(Items);

			// The cutoff row is added only when the inherited ShowFlowCutOffWarning switch is on
			// and slFlowCutCan is nonzero. Its canister cell holds slFlowCutCan as a string, while
			// the first row stores the integer 1.
			if ((ShowFlowCutOffWarning) && (tEvent.tWarn.slFlowCutCan != 0))
			{
				Items.Clear();
				Items.Add(new DataControl(DataGridFlowWarning.ColumnName.Canister.ToString(), tEvent.tWarn.slFlowCutCan.ToString()));
				Items.Add(new DataControl(DataGridFlowWarning.ColumnName.Warning.ToString(), "CutOff"));
				Items.Add(new DataControl(DataGridFlowWarning.ColumnName.Flow.ToString(), tEvent.tWarn.flFlowCutValue));
				Items.Add(new DataControl(DataGridFlowWarning.ColumnName.DateTime.ToString(), tEvent.tWarn.FlowCutTimeStamp));
				this.DataGridFlowWarning.AppendRecord(Items);
			}
		}
		/// <summary>
		/// Always appends the Elapse Warning row and the Filter 1 Warning row. A Max DT row follows
		/// only when slFilterTimeStamp is nonzero, and an alarm row only when AlarmStr has visible
		/// text.
		/// </summary>
		private void BinToGridWarning(SeqFRM0000DataStructure.EventType tEvent)
		{
			this.DataGridWarning.ClearRows();
			Items.Clear();


			Items.Add(new DataControl(DataGridWarning.ColumnName.Name.ToString(), "Elapse Warning"));
			if (tEvent.tWarn.slElapseWarning != 0)
			{
				Items.Add(new DataControl(DataGridWarning.ColumnName.Warning.ToString(), "Yes"));
				Items.Add(new DataControl(DataGridWarning.ColumnName.ScheduledTime.ToString(), tEvent.tWarn.TsElapsedTime));
				// The comparison is strict, so an equal elapsed time shows "<". For example,
				// slElapsedTime 1500 against slElapseWarning 1440 shows ">".
				if (tEvent.tWarn.slElapsedTime > tEvent.tWarn.slElapseWarning)
					Items.Add(new DataControl(DataGridWarning.ColumnName.MaxDt.ToString(), ">"));
				else
					Items.Add(new DataControl(DataGridWarning.ColumnName.MaxDt.ToString(), "<"));
				Items.Add(new DataControl(DataGridWarning.ColumnName.EventTime.ToString(), tEvent.tWarn.TsElapseWarning));
			}
			else
			{
				Items.Add(new DataControl(DataGridWarning.ColumnName.Warning.ToString(), "No"));
			}
			this.DataGridWarning.AppendRecord(Items);

			Items.Clear();

			Items.Add(new DataControl(DataGridWarning.ColumnName.Name.ToString(), "Filter 1 Warning"));
			if (tEvent.tWarn.slFilterWarningTimeStamp != 0)
			{
				Items.Add(new DataControl(DataGridWarning.ColumnName.Warning.ToString(), "Yes"));
				Items.Add(new DataControl(DataGridWarning.ColumnName.EventTime.ToString(), tEvent.tWarn.FilterWarningTimeStamp));
			}
			else
			{
				Items.Add(new DataControl(DataGridWarning.ColumnName.Warning.ToString(), "No"));
			}
			this.DataGridWarning.AppendRecord(Items);

			if (tEvent.tWarn.slFilterTimeStamp != 0)
			{
				Items.Clear();
				Items.Add(new DataControl(DataGridWarning.ColumnName.Name.ToString(), "Filter 1 Max DT"));
				Items.Add(new DataControl(DataGridWarning.ColumnName.MaxDt.ToString(), tEvent.tWarn.flFilterDiff));
				Items.Add(new DataControl(DataGridWarning.ColumnName.EventTime.ToString(), tEvent.tWarn.FilterTimeStamp));
				this.DataGridWarning.AppendRecord(Items);
			}

			if (!string.IsNullOrWhiteSpace(tEvent.tWarn.AlarmStr))
			{
				Items.Clear();
				// The alarm row fills only the Name column with the whole alarm string, leaving
				// the other cells empty.
				Items.Add(new DataControl(DataGridWarning.ColumnName.Name.ToString(), tEvent.tWarn.AlarmStr));
				this.DataGridWarning.AppendRecord(Items);
			}
		}
		/// <summary>
		/// Appends one row for each nonzero entry of slTimeStamp and skips zero entries. Event
		/// numbers are index plus one, so gaps remain visible: if only entries 0 and 2 are nonzero,
		/// the rows are numbered 1 and 3.
		/// </summary>
		void BinToGridPowerFailure(SeqFRM0000DataStructure.EventType tEvent)
		{
			this.DataGridPowerFailure.ClearRows();
			for (int t = 0; t < tEvent.tWarn.slTimeStamp.Length; t++)
			{
				if (tEvent.tWarn.slTimeStamp[t] != 0)
				{
					Items.Clear();
					Items.Add(new DataControl(DataGridPowerFailure.ColumnName.Event.ToString(), (t + 1)));
					Items.Add(new DataControl(DataGridPowerFailure.ColumnName.DateTime.ToString(), tEvent.tWarn.PowerFailureTimeStamp(t)));
					this.DataGridPowerFailure.AppendRecord(Items);
				}
			}
		}
		/// <summary>
		/// Defines one filter temperature column and one flow column. Their keys end in "1", and
		/// BinToGridDataLog must use exactly the same keys for its values to land in these columns.
		/// </summary>
		bool BuildGridDataLog()
		{
			DataGridDataLog.ColControlSet tCols = new DataGridDataLog.ColControlSet();

			tCols.FilterList.Add(new ColControl(DataGridDataLog.ColumnName.FilterTemp.ToString() + "1", "Filter 1 T", "(C)", UtilityFunc.OneDecimalFormat));
			tCols.FlowList.Add(new ColControl(DataGridDataLog.ColumnName.Flow.ToString() + "1", "Flow 1", "(L/min)", UtilityFunc.TwoDecimalFormat));

			this.DataGridDataLog.SetUpGridColumn(tCols, false);

			return true;
		}
		/// <summary>
		/// Appends one row per record without clearing the grid first. The FilterTemp and Flow keys
		/// carry the same "1" suffix that BuildGridDataLog gave the columns.
		/// </summary>
		void BinToGridDataLog(SeqFRM0000DataStructure.DatalogType tDatalog)
		{
			Items.Clear();

			Items.Add(new DataControl(DataGridDataLog.ColumnName.DateTime.ToString(), tDatalog.TimeStamp));
			Items.Add(new DataControl(DataGridDataLog.ColumnName.AmbientTemp.ToString(), tDatalog.flAT));
			Items.Add(new DataControl(DataGridDataLog.ColumnName.Pressure.ToString(), tDatalog.flBP));
			Items.Add(new DataControl(DataGridDataLog.ColumnName.FilterTemp.ToString() + "1", tDatalog.flFT));
			Items.Add(new DataControl(DataGridDataLog.ColumnName.Flow.ToString() + "1", tDatalog.flFlow));

			this.DataGridDataLog.AppendRecord(Items);
		}
		#endregion

		#endregion BackgroundGenerateGrid*/

		/// <summary>
		/// Scratch list reused by every builder. Each row is built by clearing it, adding one
		/// DataControl per column and passing it to AppendRecord, so a builder that skips the clear
		/// would carry the previous row's cells into the next one.
		/// </summary>
		List<DataControl> Items = new List<DataControl>();
	}
}

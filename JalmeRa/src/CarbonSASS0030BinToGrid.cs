/*
 * Fills the WinForms data grids from a binary event file, extending the CSV parser's event
 * handling with grid output. EvtToGrid opens the file, reads a model header and an event header in
 * that order, then hands both to one builder per grid that is present. If the datalog grid's
 * columns can be set up, it goes on to read datalog records from the same stream. Each builder
 * clears its grid and then appends rows one at a time through the shared Items list. The event
 * header's canister count decides how many flow slots each builder walks.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using ClassLibraryBase;

namespace JalmeRa
{
	/// <summary>
	/// Abstract layer that only adds grid output; it draws on grid references,
	/// ShowFlowCutOffWarning, UnitModel and VersionToString from its bases.
	/// </summary>
	public abstract class CarbonSASS0030BinToGrid : CarbonSASS0020BinToCsv
	{
		/// <summary>
		/// Scratch row shared by every builder in this class. Each row starts with Items.Clear, so
		/// cells from the previous row never leak into the next one. Builders must not run
		/// interleaved, because they all write into this same list.
		/// </summary>
		List<DataControl> Items = new List<DataControl>();

		////////////////////////////////////////////////////////////////////////////////
		//
		//	Event/File Handling
		//
		////////////////////////////////////////////////////////////////////////////////

		public override ParserResult EvtToGrid (string FileNameEVT)
		{
			// The base result is taken first and is returned on every path, including the early
			// exits and the exception path.
			ParserResult rc = base.EvtToGrid (FileNameEVT);

			// A missing name only posts a message. The grids are left as they were, since no
			// clearing happens before this return.
			if (String.IsNullOrEmpty (FileNameEVT)) {
				PostMessage ("Empty File Name");
				return rc;
			}

			if (!File.Exists (FileNameEVT)) {
				PostMessage ("File does not exist!! File Name: " + FileNameEVT);
				return rc;
			}

			// Declared outside the try so the finally block can close the reader even when the
			// constructor or a read throws.
			BinaryReader brEvtFile = null;

			try {
				brEvtFile = new BinaryReader (new FileStream (FileNameEVT, FileMode.Open, FileAccess.Read));

				// The header reads must stay in this order: model, then event, then datalog
				// records. They consume the same stream one after another, and the datalog loop
				// starts reading where the event header ended.
				CarbonSASS0000DataStructure.ModelType tModel = CarbonSASS0000DataStructure.ModelType.Read (brEvtFile, DataSwapType.NoSwap);
				CarbonSASS0000DataStructure.EventType tEvent = CarbonSASS0000DataStructure.EventType.Read (brEvtFile, DataSwapType.NoSwap);

				// When either header cannot be read, every grid that exists is emptied. Otherwise
				// stale rows from a previously opened file would stay on screen.
				if (tModel == null || tEvent == null) {

					if (DataGridEvent != null)
						DataGridEvent.ClearRows ();

					if (DataGridFlow != null)
						DataGridFlow.ClearRows ();

					if (DataGridFilter != null)
						DataGridFilter.ClearRows ();

					if (DataGridAmbient != null)
						DataGridAmbient.ClearRows ();

					if (DataGridFlowWarning != null)
						DataGridFlowWarning.ClearRows ();

					if (DataGridWarning != null)
						DataGridWarning.ClearRows ();

					if (DataGridPowerFailure != null)
						DataGridPowerFailure.ClearRows ();

					if (DataGridDataLog != null)
						DataGridDataLog.ClearRows ();

				} else {

					// UnitName is set before any grid is filled. If a later builder throws, the
					// returned result still carries it.
					rc.UnitName = tModel.UnitName;

					if (DataGridEvent != null)
						BinToGridEvent (tModel, tEvent);

					if (DataGridFlow != null)
						BinToGridFlow (tModel, tEvent);

					if (DataGridFilter != null)
						BinToGridFilter (tModel, tEvent);

					if (DataGridAmbient != null)
						BinToGridAmbient (tModel, tEvent);

					if (DataGridFlowWarning != null)
						BinToGridFlowWarning (tModel, tEvent);
				
					if (DataGridWarning != null)
						BinToGridWarning (tModel, tEvent);

					if (DataGridPowerFailure != null)
						BinToGridPowerFailure (tModel, tEvent);

					// Datalog records are read only when BuildGridDataLog accepts the canister
					// count. When it refuses, the grid's columns have already been cleared and no
					// record is read.
					if (DataGridDataLog != null) {
						if (BuildGridDataLog (tEvent)) {
							CarbonSASS0000DataStructure.DatalogType tDatalog = CarbonSASS0000DataStructure.DatalogType.Read (brEvtFile, DataSwapType.NoSwap);

							// Reading stops at the first record that cannot be read or that has a
							// zero timestamp. That record is not shown, and nothing after it is
							// read.
							while (tDatalog != null) {
								if (tDatalog.slTimeStamp == 0)
									break;

								BinToGridDataLog (tEvent, tDatalog);

								tDatalog = CarbonSASS0000DataStructure.DatalogType.Read (brEvtFile, DataSwapType.NoSwap);
							}
						}
					}
				}
			} catch (Exception e) {
				// Any read or grid failure is reported here and swallowed. rc is still returned,
				// so callers cannot tell from the result alone that parsing stopped early.
				AccessoryLibrary.ShowException (e);
			} finally {
				if (brEvtFile != null) {
					// Closing the BinaryReader also closes the FileStream it wraps, so the file
					// handle is released on every path.
					brEvtFile.Close ();
					brEvtFile.Dispose ();
				}
			}

			return rc;
		}

		////////////////////////////////////////////////////////////////////////////////
		//
		//	Event Grid
		//
		////////////////////////////////////////////////////////////////////////////////

		void BinToGridEvent (CarbonSASS0000DataStructure.ModelType tModel, CarbonSASS0000DataStructure.EventType tEvent)
		{
			// Writes seven fixed Name/Description rows. The schedule rows take their text from
			// tEvent.tSchedule, and the unit and version rows take theirs from tModel.
			DataGridEvent.ClearRows ();

			Items.Clear ();
			Items.Add (new DataControl (DataGridEvent.ColumnName.Name.ToString (), "Status"));
			Items.Add (new DataControl (DataGridEvent.ColumnName.Description.ToString (), tEvent.tSchedule.StatusString));
			DataGridEvent.AppendRecord (Items);

			Items.Clear ();
			Items.Add (new DataControl (DataGridEvent.ColumnName.Name.ToString (), "Start"));
			Items.Add (new DataControl (DataGridEvent.ColumnName.Description.ToString (), tEvent.tSchedule.StartTime));
			DataGridEvent.AppendRecord (Items);

			Items.Clear ();
			Items.Add (new DataControl (DataGridEvent.ColumnName.Name.ToString (), "Stop"));
			Items.Add (new DataControl (DataGridEvent.ColumnName.Description.ToString (), tEvent.tSchedule.StopTime));
			DataGridEvent.AppendRecord (Items);

			Items.Clear ();
			Items.Add (new DataControl (DataGridEvent.ColumnName.Name.ToString (), "Elapse"));
			Items.Add (new DataControl (DataGridEvent.ColumnName.Description.ToString (), tEvent.tSchedule.TsElapsed));
			DataGridEvent.AppendRecord (Items);

			Items.Clear ();
			Items.Add (new DataControl (DataGridEvent.ColumnName.Name.ToString (), "Unit ID"));
			Items.Add (new DataControl (DataGridEvent.ColumnName.Description.ToString (), tModel.ssUnitID.ToString ()));
			DataGridEvent.AppendRecord (Items);

			Items.Clear ();
			Items.Add (new DataControl (DataGridEvent.ColumnName.Name.ToString (), "Model"));
			// The model name comes from UnitModel on this object, not from the file's model
			// header.
			Items.Add (new DataControl (DataGridEvent.ColumnName.Description.ToString (), UnitModel.ToModelName ()));
			DataGridEvent.AppendRecord (Items);

			Items.Clear ();
			Items.Add (new DataControl (DataGridEvent.ColumnName.Name.ToString (), "Version"));
			Items.Add (new DataControl (DataGridEvent.ColumnName.Description.ToString (), VersionToString (tModel.usVersion)));
			DataGridEvent.AppendRecord (Items);
		}

		////////////////////////////////////////////////////////////////////////////////
		//
		//	Filter Grid
		//
		////////////////////////////////////////////////////////////////////////////////

		void BinToGridFilter (CarbonSASS0000DataStructure.ModelType tModel, CarbonSASS0000DataStructure.EventType tEvent)
		{
			DataGridFilter.ClearRows ();

			// The inclusive range 0..0 covers filter slot 0 only, so the grid always gets exactly
			// three rows.
			ExecBinToGridFilter (tEvent, 0, 0);
		}

		void ExecBinToGridFilter (CarbonSASS0000DataStructure.EventType tEvent, int IdxStart, int IdxEnd)
		{
			// The range is inclusive at both ends. Each slot i yields an average row, a max row
			// with its time and a min row with its time. All three are labelled "Filter i+1", so
			// slot 0 shows as "Filter 1".
			for (int i = IdxStart; i <= IdxEnd; i++) {
				Items.Clear ();
				Items.Add (new DataControl (DataGridFilter.ColumnName.Temp.ToString (), "Filter " + (i + 1).ToString () + " Avg Temp (C)"));
				Items.Add (new DataControl (DataGridFilter.ColumnName.Value.ToString (), tEvent.tStat [i].ssMean.IntToDouble (10)));
				DataGridFilter.AppendRecord (Items);

				Items.Clear ();
				Items.Add (new DataControl (DataGridFilter.ColumnName.Temp.ToString (), "Filter " + (i + 1).ToString () + " Max Temp (C)"));
				Items.Add (new DataControl (DataGridFilter.ColumnName.Value.ToString (), tEvent.tStat [i].ssMax.IntToDouble (10)));
				Items.Add (new DataControl (DataGridFilter.ColumnName.DateTime.ToString (), tEvent.tStat [i].TimeMax));
				DataGridFilter.AppendRecord (Items);

				Items.Clear ();
				Items.Add (new DataControl (DataGridFilter.ColumnName.Temp.ToString (), "Filter " + (i + 1).ToString () + " Min Temp (C)"));
				Items.Add (new DataControl (DataGridFilter.ColumnName.Value.ToString (), tEvent.tStat [i].ssMin.IntToDouble (10)));
				Items.Add (new DataControl (DataGridFilter.ColumnName.DateTime.ToString (), tEvent.tStat [i].TimeMin));
				DataGridFilter.AppendRecord (Items);
			}
		}

		////////////////////////////////////////////////////////////////////////////////
		//
		//	Flow Grid
		//
		////////////////////////////////////////////////////////////////////////////////

		void BinToGridFlow (CarbonSASS0000DataStructure.ModelType tModel, CarbonSASS0000DataStructure.EventType tEvent)
		{
			DataGridFlow.ClearRows ();

			// Hides the VolStd column and sets two-decimal display for Flow and StdDev before any
			// rows are added.
			DataGridFlow.SetVisible (DataGridFlow.ColumnName.VolStd.ToString (), false);

			DataGridFlow.SetFormat (DataGridFlow.ColumnName.Flow.ToString (), UtilityFunc.TwoDecimalFormat);
			DataGridFlow.SetFormat (DataGridFlow.ColumnName.StdDev.ToString (), UtilityFunc.TwoDecimalFormat);

			// The canister count picks the flow slots 8 through 8+usCanisters, inclusive. For
			// example, usCanisters = 2 walks slots 8, 9 and 10 and labels them canisters 1, 2 and
			// 3. Any value above 4 leaves the grid empty after the clear above.
			switch (tEvent.tSchedule.usCanisters) {
				default:
					break;
				case 0:
					ExecBinToGridFlow (tEvent, 8, 8, 1, 0);
					break;
				case 1:
					ExecBinToGridFlow (tEvent, 8, 9, 1, 0);
					break;
				case 2:
					ExecBinToGridFlow (tEvent, 8, 10, 1, 0);
					break;
				case 3:
					ExecBinToGridFlow (tEvent, 8, 11, 1, 0);
					break;
				case 4:
					ExecBinToGridFlow (tEvent, 8, 12, 1, 0);
					break;
			}
		}

		/// <summary>
		/// IdxLabel is the canister number shown for the first slot and rises by one per row.
		/// IdxFilter names one fixed slot whose mean fills the FilterTemp column of every row.
		/// </summary>
		void ExecBinToGridFlow (CarbonSASS0000DataStructure.EventType tEvent, int IdxStart, int IdxEnd, int IdxLabel, int IdxFilter)
		{
			
		    for (int i = IdxStart; i <= IdxEnd; i++) {
				Items.Clear ();
				Items.Add (new DataControl (DataGridFlow.ColumnName.Canister.ToString (), IdxLabel));
				// Each statistic goes through IntToDouble with its own factor: 1000 for the
				// volume, 10 for CV, and 100 for flow and standard deviation.
				Items.Add (new DataControl (DataGridFlow.ColumnName.VolAct.ToString (), tEvent.tStat [i].ssIEngr.IntToDouble (1000)));
				Items.Add (new DataControl (DataGridFlow.ColumnName.CV.ToString (), tEvent.tStat [i].ssCV.IntToDouble (10)));
				Items.Add (new DataControl (DataGridFlow.ColumnName.Flow.ToString (), tEvent.tStat [i].ssMean.IntToDouble (100)));
				Items.Add (new DataControl (DataGridFlow.ColumnName.StdDev.ToString (), tEvent.tStat [i].ssStdDev.IntToDouble (100)));
				Items.Add (new DataControl (DataGridFlow.ColumnName.FilterTemp.ToString (), tEvent.tStat [IdxFilter].ssMean.IntToDouble (10)));
				DataGridFlow.AppendRecord (Items);

				IdxLabel++;
			}
		}

		////////////////////////////////////////////////////////////////////////////////
		//
		//	Ambient Grid
		//
		////////////////////////////////////////////////////////////////////////////////

		void BinToGridAmbient (CarbonSASS0000DataStructure.ModelType tModel, CarbonSASS0000DataStructure.EventType tEvent)
		{
			// Temperature rows read stat slot 13 with a factor of 10. Pressure rows read slot 14
			// and show its raw integer values with no conversion.
			DataGridAmbient.ClearRows ();

			Items.Clear ();
			Items.Add (new DataControl (DataGridAmbient.ColumnName.Name.ToString (), "Avg Temp (C)"));
			Items.Add (new DataControl (DataGridAmbient.ColumnName.Value.ToString (), tEvent.tStat [13].ssMean.IntToDouble (10)));
			DataGridAmbient.AppendRecord (Items);

			Items.Clear ();
			Items.Add (new DataControl (DataGridAmbient.ColumnName.Name.ToString (), "Max Temp (C)"));
			Items.Add (new DataControl (DataGridAmbient.ColumnName.Value.ToString (), tEvent.tStat [13].ssMax.IntToDouble (10)));
			Items.Add (new DataControl (DataGridAmbient.ColumnName.DateTime.ToString (), tEvent.tStat [13].TimeMax));
			DataGridAmbient.AppendRecord (Items);

			Items.Clear ();
			Items.Add (new DataControl (DataGridAmbient.ColumnName.Name.ToString (), "Min Temp (C)"));
			Items.Add (new DataControl (DataGridAmbient.ColumnName.Value.ToString (), tEvent.tStat [13].ssMin.IntToDouble (10)));
			Items.Add (new DataControl (DataGridAmbient.ColumnName.DateTime.ToString (), tEvent.tStat [13].TimeMin));
			DataGridAmbient.AppendRecord (Items);

			Items.Clear ();
			Items.Add (new DataControl (DataGridAmbient.ColumnName.Name.ToString (), "Avg Pressure (mmHg)"));
			Items.Add (new DataControl (DataGridAmbient.ColumnName.Value.ToString (), tEvent.tStat [14].ssMean));
			DataGridAmbient.AppendRecord (Items);

			Items.Clear ();
			Items.Add (new DataControl (DataGridAmbient.ColumnName.Name.ToString (), "Max Pressure (mmHg)"));
			Items.Add (new DataControl (DataGridAmbient.ColumnName.Value.ToString (), tEvent.tStat [14].ssMax));
			Items.Add (new DataControl (DataGridAmbient.ColumnName.DateTime.ToString (), tEvent.tStat [14].TimeMax));
			DataGridAmbient.AppendRecord (Items);

			Items.Clear ();
			Items.Add (new DataControl (DataGridAmbient.ColumnName.Name.ToString (), "Min Pressure (mmHg)"));
			Items.Add (new DataControl (DataGridAmbient.ColumnName.Value.ToString (), tEvent.tStat [14].ssMin));
			Items.Add (new DataControl (DataGridAmbient.ColumnName.DateTime.ToString (), tEvent.tStat [14].TimeMin));
			DataGridAmbient.AppendRecord (Items);
		}

		////////////////////////////////////////////////////////////////////////////////
		//
		//	Flow warning
		//
		////////////////////////////////////////////////////////////////////////////////

		void BinToGridFlowWarning (CarbonSASS0000DataStructure.ModelType tModel, CarbonSASS0000DataStructure.EventType tEvent)
		{
			DataGridFlowWarning.ClearRows ();

			DataGridFlowWarning.SetFormat (DataGridFlowWarning.ColumnName.Flow.ToString (), UtilityFunc.TwoDecimalFormat);

			// Warning slots run from 0 through usCanisters, inclusive. For example, usCanisters =
			// 3 gives four rows, canisters 1 to 4. For values above 4, nothing is appended,
			// including the cut-off row.
			switch (tEvent.tSchedule.usCanisters) {
			default:
				break;

			case 0:
				ExecBinToGridFlowWarning (tEvent, 0, 0, 1);
				break;

			case 1:
				ExecBinToGridFlowWarning (tEvent, 0, 1, 1);
				break;

			case 2:
				ExecBinToGridFlowWarning (tEvent, 0, 2, 1);
				break;

			case 3:
				ExecBinToGridFlowWarning (tEvent, 0, 3, 1);
				break;

			case 4:
				ExecBinToGridFlowWarning (tEvent, 0, 4, 1);
				break;
			}
		}

		void ExecBinToGridFlowWarning (CarbonSASS0000DataStructure.EventType tEvent, int IdxStart, int IdxEnd, int IdxLabel)
		{
			for (int i = IdxStart; i <= IdxEnd; i++) {
				Items.Clear ();

				// A zero flow value in a slot means no warning for that canister. Such a row fills
				// only the Canister and Warning cells.
				if (tEvent.tWarn.ssFlow [i] != 0) {
					Items.Add (new DataControl (DataGridFlowWarning.ColumnName.Canister.ToString (), IdxLabel));
					Items.Add (new DataControl (DataGridFlowWarning.ColumnName.Warning.ToString (), "Yes"));
					Items.Add (new DataControl (DataGridFlowWarning.ColumnName.Flow.ToString (), tEvent.tWarn.ssFlow [i].IntToDouble (100)));
					// The raw timestamp is turned into a DateTime by UtilityFunc.GetDateTime
					// before it is stored in the row.
					Items.Add (new DataControl (DataGridFlowWarning.ColumnName.DateTime.ToString (), UtilityFunc.GetDateTime (tEvent.tWarn.slFlowTimeStamp [i])));

				} else {
					Items.Add (new DataControl (DataGridFlowWarning.ColumnName.Canister.ToString (), IdxLabel));
					Items.Add (new DataControl (DataGridFlowWarning.ColumnName.Warning.ToString (), "No"));
				}

				DataGridFlowWarning.AppendRecord (Items);

				IdxLabel++;
			}

			// The cut-off row needs both the ShowFlowCutOffWarning flag and a nonzero
			// ssFlowCutCan. Its Canister cell shows ssFlowCutCan as text, not a running label.
			if (ShowFlowCutOffWarning && tEvent.tWarn.ssFlowCutCan != 0) {
				Items.Clear ();
				Items.Add (new DataControl (DataGridFlowWarning.ColumnName.Canister.ToString (), tEvent.tWarn.ssFlowCutCan.ToString ()));
				Items.Add (new DataControl (DataGridFlowWarning.ColumnName.Warning.ToString (), "CutOff"));
				Items.Add (new DataControl (DataGridFlowWarning.ColumnName.Flow.ToString (), tEvent.tWarn.ssFlowCutValue.IntToDouble (100)));
				Items.Add (new DataControl (DataGridFlowWarning.ColumnName.DateTime.ToString (), tEvent.tWarn.FlowCutTimeStamp));
				DataGridFlowWarning.AppendRecord (Items);
			}
		}

		////////////////////////////////////////////////////////////////////////////////
		//
		//	Warning Grid
		//
		////////////////////////////////////////////////////////////////////////////////

		void BinToGridWarning (CarbonSASS0000DataStructure.ModelType tModel, CarbonSASS0000DataStructure.EventType tEvent)
		{
			DataGridWarning.ClearRows ();

			Items.Clear ();
			Items.Add (new DataControl (DataGridWarning.ColumnName.Name.ToString (), "Elapse Warning"));

			// A nonzero slElapseWarning marks the warning. Both values are treated as seconds; for
			// example, 86400 is shown as "1.00:00:00".
			if (tEvent.tWarn.slElapseWarning != 0) {
				TimeSpan tsElapse = TimeSpan.FromSeconds (tEvent.tSchedule.slElapsed);
				TimeSpan tsElapseWarning = TimeSpan.FromSeconds (tEvent.tWarn.slElapseWarning);

				Items.Add (new DataControl (DataGridWarning.ColumnName.Warning.ToString (), "Yes"));
				Items.Add (new DataControl (DataGridWarning.ColumnName.ScheduledTime.ToString (), tsElapse.ToString ()));

				// The MaxDt column holds only a comparison sign here. It is ">" when the scheduled
				// elapsed time exceeds the warning time, and "<" otherwise, which includes equal
				// values.
				if (tEvent.tSchedule.slElapsed > tEvent.tWarn.slElapseWarning)
					Items.Add (new DataControl (DataGridWarning.ColumnName.MaxDt.ToString (), ">"));
				else
					Items.Add (new DataControl (DataGridWarning.ColumnName.MaxDt.ToString (), "<"));

				Items.Add (new DataControl (DataGridWarning.ColumnName.EventTime.ToString (), tsElapseWarning.ToString ()));

			} else {
				Items.Add (new DataControl (DataGridWarning.ColumnName.Warning.ToString (), "No"));
			}
			DataGridWarning.AppendRecord (Items);

			// Filter warnings cover slot 0 only, so they follow the single elapse row.
			ExecBinToGridWarning (tEvent, 0, 0);
		}

		void ExecBinToGridWarning (CarbonSASS0000DataStructure.EventType tEvent, int IdxStart, int IdxEnd)
		{
			for (int i = IdxStart; i <= IdxEnd; i++) {
				Items.Clear ();
				Items.Add (new DataControl (DataGridWarning.ColumnName.Name.ToString (), "Filter " + (i + 1).ToString () + " Warning"));

                // A nonzero filter warning timestamp marks the filter as warned and supplies the
                // EventTime cell.
                if (tEvent.tWarn.slFilterWarningTimeStamp[i] != 0)
                {
                    Items.Add(new DataControl(DataGridWarning.ColumnName.Warning.ToString(), "Yes"));
                    DateTime dt = UtilityFunc.GetDateTime(tEvent.tWarn.slFilterWarningTimeStamp[i]);
                    Items.Add(new DataControl(DataGridWarning.ColumnName.EventTime.ToString(), dt));
                }
                else
                    Items.Add(new DataControl(DataGridWarning.ColumnName.Warning.ToString(), "No"));

				DataGridWarning.AppendRecord (Items);

                // The Max DT row is added only when its own timestamp is nonzero. That check is
                // separate from the warning flag above, so either row can appear without the
                // other.
                if (tEvent.tWarn.slFilterTimeStamp[i] != 0) {
                    Items.Clear ();
                    Items.Add(new DataControl(DataGridWarning.ColumnName.Name.ToString(), "Filter " + (i + 1).ToString() + " Max DT"));
                    Items.Add(new DataControl(DataGridWarning.ColumnName.MaxDt.ToString(), tEvent.tWarn.ssFilterDiff[i].IntToDouble(10)));
                    DateTime dt = UtilityFunc.GetDateTime(tEvent.tWarn.slFilterTimeStamp[i]);
                    Items.Add(new DataControl(DataGridWarning.ColumnName.EventTime.ToString(), dt));
                    DataGridWarning.AppendRecord(Items);
                }
			}
		}

		////////////////////////////////////////////////////////////////////////////////
		//
		//	PowerFailure Grid
		//
		////////////////////////////////////////////////////////////////////////////////

		void BinToGridPowerFailure (CarbonSASS0000DataStructure.ModelType tModel, CarbonSASS0000DataStructure.EventType tEvent)
		{
			DataGridPowerFailure.ClearRows ();

			// Walks every power-failure timestamp slot and skips the zero ones. The Event number
			// is the 1-based slot position, not a running count. For example, slots [t, 0, t] show
			// events 1 and 3.
			for (int i = 0; i < tEvent.tWarn.slTimeStamp.Length; i++) {
				if (tEvent.tWarn.slTimeStamp [i] != 0) {
					Items.Clear ();
					Items.Add (new DataControl (DataGridPowerFailure.ColumnName.Event.ToString (), (i + 1)));
					DateTime dt = UtilityFunc.GetDateTime (tEvent.tWarn.slTimeStamp [i]);
					Items.Add (new DataControl (DataGridPowerFailure.ColumnName.DateTime.ToString (), dt));
					DataGridPowerFailure.AppendRecord (Items);
				}
			}
		}
		////////////////////////////////////////////////////////////////////////////////
		//
		//	Datalog Grid
		//
		////////////////////////////////////////////////////////////////////////////////

		bool BuildGridDataLog (CarbonSASS0000DataStructure.EventType tEvent)
		{
			// Builds the column set for the datalog grid. It always has one filter-temperature
			// column and one flow column per canister, usCanisters + 1 in all.
			DataGridDataLog.ColControlSet ccs = new DataGridDataLog.ColControlSet ();

			ccs.FilterList.Add (new ColControl (DataGridDataLog.ColumnName.FilterTemp.ToString () + "1", "Filter 1 T", "(C)", UtilityFunc.OneDecimalFormat));

			switch (tEvent.tSchedule.usCanisters) {
				case 0:
					// Column keys are the ColumnName text plus a 1-based suffix, such as "Flow1".
					// BinToGridDataLog must add cells under exactly these keys for the values to
					// land in these columns.
					ccs.FlowList.Add (new ColControl (DataGridDataLog.ColumnName.Flow.ToString () + "1", "Flow 1", "(L/min)", UtilityFunc.TwoDecimalFormat));
					break;
				case 1:
					ccs.FlowList.Add (new ColControl (DataGridDataLog.ColumnName.Flow.ToString () + "1", "Flow 1", "(L/min)", UtilityFunc.TwoDecimalFormat));
					ccs.FlowList.Add (new ColControl (DataGridDataLog.ColumnName.Flow.ToString () + "2", "Flow 2", "(L/min)", UtilityFunc.TwoDecimalFormat));
					break;
				case 2:
					ccs.FlowList.Add (new ColControl (DataGridDataLog.ColumnName.Flow.ToString () + "1", "Flow 1", "(L/min)", UtilityFunc.TwoDecimalFormat));
					ccs.FlowList.Add (new ColControl (DataGridDataLog.ColumnName.Flow.ToString () + "2", "Flow 2", "(L/min)", UtilityFunc.TwoDecimalFormat));
					ccs.FlowList.Add (new ColControl (DataGridDataLog.ColumnName.Flow.ToString () + "3", "Flow 3", "(L/min)", UtilityFunc.TwoDecimalFormat));
					break;
				case 3:
					ccs.FlowList.Add (new ColControl (DataGridDataLog.ColumnName.Flow.ToString () + "1", "Flow 1", "(L/min)", UtilityFunc.TwoDecimalFormat));
					ccs.FlowList.Add (new ColControl (DataGridDataLog.ColumnName.Flow.ToString () + "2", "Flow 2", "(L/min)", UtilityFunc.TwoDecimalFormat));
					ccs.FlowList.Add (new ColControl (DataGridDataLog.ColumnName.Flow.ToString () + "3", "Flow 3", "(L/min)", UtilityFunc.TwoDecimalFormat));
					ccs.FlowList.Add (new ColControl (DataGridDataLog.ColumnName.Flow.ToString () + "4", "Flow 4", "(L/min)", UtilityFunc.TwoDecimalFormat));
					break;
				case 4:
					ccs.FlowList.Add (new ColControl (DataGridDataLog.ColumnName.Flow.ToString () + "1", "Flow 1", "(L/min)", UtilityFunc.TwoDecimalFormat));
					ccs.FlowList.Add (new ColControl (DataGridDataLog.ColumnName.Flow.ToString () + "2", "Flow 2", "(L/min)", UtilityFunc.TwoDecimalFormat));
					ccs.FlowList.Add (new ColControl (DataGridDataLog.ColumnName.Flow.ToString () + "3", "Flow 3", "(L/min)", UtilityFunc.TwoDecimalFormat));
					ccs.FlowList.Add (new ColControl (DataGridDataLog.ColumnName.Flow.ToString () + "4", "Flow 4", "(L/min)", UtilityFunc.TwoDecimalFormat));
					ccs.FlowList.Add (new ColControl (DataGridDataLog.ColumnName.Flow.ToString () + "5", "Flow 5", "(L/min)", UtilityFunc.TwoDecimalFormat));
					break;
				default:
					// Counts above 4 have no column layout. The user is told, the old columns are
					// removed, and false stops EvtToGrid from reading any datalog records.
					MessageBox.Show ("Parameter tEvent.tSchedule.usCanisters" + CtrlString.LF + "Value out of range", "Datalog View", MessageBoxButtons.OK, MessageBoxIcon.Error);
					DataGridDataLog.ClearColumns ();
					return false;
			}

			DataGridDataLog.SetUpGridColumn (ccs, true);

			return true;
		}

		/// <summary>
		/// Appends one grid row per datalog record. It reads the same slot layout as the summary
		/// grids: 13 ambient, 14 pressure, 0 filter, 8 onward flows and 15 pump box.
		/// </summary>
		void BinToGridDataLog (CarbonSASS0000DataStructure.EventType tEvent, CarbonSASS0000DataStructure.DatalogType tDatalog)
		{
			Items.Clear ();
			Items.Add (new DataControl (DataGridDataLog.ColumnName.DateTime.ToString (), tDatalog.TimeStamp));
			Items.Add (new DataControl (DataGridDataLog.ColumnName.AmbientTemp.ToString (), tDatalog.ssMean [13].IntToDouble (10)));
			// Pressure is cast to double without IntToDouble, matching the raw pressure values in
			// the ambient grid.
			Items.Add (new DataControl (DataGridDataLog.ColumnName.Pressure.ToString (), (double) tDatalog.ssMean [14]));

			// The cases must stay in step with BuildGridDataLog's columns. For counts above 4 no
			// filter or flow cells are added, but EvtToGrid never reaches this method for such
			// counts.
			switch (tEvent.tSchedule.usCanisters) {
				case 0:
					Items.Add (new DataControl (DataGridDataLog.ColumnName.FilterTemp.ToString () + "1", tDatalog.ssMean [0].IntToDouble (10)));
					Items.Add (new DataControl (DataGridDataLog.ColumnName.Flow.ToString () + "1", tDatalog.ssMean [8].IntToDouble (100)));
					break;
				case 1:
					Items.Add (new DataControl (DataGridDataLog.ColumnName.FilterTemp.ToString () + "1", tDatalog.ssMean [0].IntToDouble (10)));
					Items.Add (new DataControl (DataGridDataLog.ColumnName.Flow.ToString () + "1", tDatalog.ssMean [8].IntToDouble (100)));
					Items.Add (new DataControl (DataGridDataLog.ColumnName.Flow.ToString () + "2", tDatalog.ssMean [9].IntToDouble (100)));
					break;
				case 2:
					Items.Add (new DataControl (DataGridDataLog.ColumnName.FilterTemp.ToString () + "1", tDatalog.ssMean [0].IntToDouble (10)));
					Items.Add (new DataControl (DataGridDataLog.ColumnName.Flow.ToString () + "1", tDatalog.ssMean [8].IntToDouble (100)));
					Items.Add (new DataControl (DataGridDataLog.ColumnName.Flow.ToString () + "2", tDatalog.ssMean [9].IntToDouble (100)));
					Items.Add (new DataControl (DataGridDataLog.ColumnName.Flow.ToString () + "3", tDatalog.ssMean [10].IntToDouble (100)));
					break;
				case 3:
					Items.Add (new DataControl (DataGridDataLog.ColumnName.FilterTemp.ToString () + "1", tDatalog.ssMean [0].IntToDouble (10)));
					Items.Add (new DataControl (DataGridDataLog.ColumnName.Flow.ToString () + "1", tDatalog.ssMean [8].IntToDouble (100)));
					Items.Add (new DataControl (DataGridDataLog.ColumnName.Flow.ToString () + "2", tDatalog.ssMean [9].IntToDouble (100)));
					Items.Add (new DataControl (DataGridDataLog.ColumnName.Flow.ToString () + "3", tDatalog.ssMean [10].IntToDouble (100)));
					Items.Add (new DataControl (DataGridDataLog.ColumnName.Flow.ToString () + "4", tDatalog.ssMean [11].IntToDouble (100)));
					break;
				case 4:
					Items.Add (new DataControl (DataGridDataLog.ColumnName.FilterTemp.ToString () + "1", tDatalog.ssMean [0].IntToDouble (10)));
					Items.Add (new DataControl (DataGridDataLog.ColumnName.Flow.ToString () + "1", tDatalog.ssMean [8].IntToDouble (100)));
					Items.Add (new DataControl (DataGridDataLog.ColumnName.Flow.ToString () + "2", tDatalog.ssMean [9].IntToDouble (100)));
					Items.Add (new DataControl (DataGridDataLog.ColumnName.Flow.ToString () + "3", tDatalog.ssMean [10].IntToDouble (100)));
					Items.Add (new DataControl (DataGridDataLog.ColumnName.Flow.ToString () + "4", tDatalog.ssMean [11].IntToDouble (100)));
					Items.Add (new DataControl (DataGridDataLog.ColumnName.Flow.ToString () + "5", tDatalog.ssMean [12].IntToDouble (100)));
					break;
			}

			// The pump box temperature cell is added after the canister-dependent cells, whatever
			// the canister count.
			Items.Add (new DataControl (DataGridDataLog.ColumnName.PumpBoxTemp.ToString (), tDatalog.ssMean [15].IntToDouble (10)));

			DataGridDataLog.AppendRecord (Items);
		}
	}
}

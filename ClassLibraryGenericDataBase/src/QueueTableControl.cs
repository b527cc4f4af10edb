/*
 * Manages scheduled job rows in the Queue table, one per station and execution time. LoadTable
 * fills the base class Table, either for one station or for all stations joined with the Station
 * table to add StationName. UpdateRecord then adds a row to that in-memory Table, or overwrites
 * one after a confirmation dialog. RemoveRecord works on the database directly, deleting every
 * queue row of a station under MutexUpdateTable, and leaves Table untouched.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;
using System.Data;
using System.Data.SqlClient;

using ClassLibraryBase;

namespace ClassLibraryGenericDataBase
{
	public class QueueTableControl : DataTableControl
	{
		public static string GetTableName() { return DataTableType.Queue.ToString(); }
		
		public enum			FieldName
							{
								Station,
								JobType,
								ExecTime,
								Interval,
								EndTime,
								TemplateName
							};
		/// <summary>
		/// Station and ExecTime are non-null and form the primary key, so a station has at most one
		/// job per start time; ExecTime and EndTime hold at most five characters.
		/// </summary>
		public QueueTableControl(SqlConnection DataBaseConnection, DataSet ThisDataSet) :
			base(DataBaseConnection, ThisDataSet, DataTableType.Queue)
		{
			base.ClearFieldDefinition();
			base.AddFieldDefinition(new SqlFieldDefinitonString(FieldName.Station.ToString(), SqlDbType.NChar, 20, false));
			base.AddFieldDefinition(new SqlFieldDefinitonString(FieldName.JobType.ToString(), SqlDbType.NVarChar, 20, true));
			base.AddFieldDefinition(new SqlFieldDefinitonString(FieldName.ExecTime.ToString(), SqlDbType.NChar, 5, false));
			// Int takes no length, so FieldLength 0 yields "[Interval] [Int] NULL".
			base.AddFieldDefinition(new SqlFieldDefinitonString(FieldName.Interval.ToString(), SqlDbType.Int, 0, true));
			base.AddFieldDefinition(new SqlFieldDefinitonString(FieldName.EndTime.ToString(), SqlDbType.NChar, 5, false));
			base.AddFieldDefinition(new SqlFieldDefinitonString(FieldName.TemplateName.ToString(), SqlDbType.NChar, 40, true));
			
			base.AddPrimaryKey(FieldName.Station.ToString());
			base.AddPrimaryKey(FieldName.ExecTime.ToString());
		} // End Constructor
		
		/// <summary>
		/// Make Sure There Is Such a Table in DataBase
		/// </summary>
		/// <returns></returns>
		public bool	PrepareTable()
		{
			return base.PrepareTable(QueueTableControl.GetTableName());
		} // End of PrepareTable()
		
		/// <summary>
		/// A null or blank StationCode selects every station's jobs; otherwise only that station's
		/// rows are read, through a NChar(20) parameter matching the Station column.
		/// </summary>
		public DataTable LoadTable(string StationCode)
		{
			if (StationCode == null) StationCode = string.Empty;
			StationCode = StationCode.Trim();
			
			SearchKeyPair[] SearchKeys = null;
			System.Text.StringBuilder SqlSentence = new System.Text.StringBuilder();
			if (string.IsNullOrEmpty(StationCode))
			{
				// The all-stations query joins Queue and Station on the Station column, uses the
				// table type names as aliases, and adds StationName to each row; rows are ordered
				// by ExecTime, then Station.
				SqlSentence.AppendLine(@"SELECT " + DataTableType.Queue.ToString() + CtrlString.DOT + FieldName.Station.ToString() + CtrlString.COMMA + DataTableType.Station.ToString() + CtrlString.DOT + StationTableControl.FieldName.StationName.ToString() + CtrlString.COMMA + DataTableType.Queue.ToString() + CtrlString.DOT + FieldName.ExecTime.ToString() + CtrlString.COMMA + DataTableType.Queue.ToString() + CtrlString.DOT + FieldName.Interval.ToString() + CtrlString.COMMA + DataTableType.Queue.ToString() + CtrlString.DOT + FieldName.EndTime.ToString() + CtrlString.COMMA + DataTableType.Queue.ToString() + CtrlString.DOT + FieldName.JobType.ToString() + CtrlString.COMMA + DataTableType.Queue.ToString() + CtrlString.DOT + FieldName.TemplateName.ToString());
				SqlSentence.AppendLine(@"FROM " + QueueTableControl.GetTableName() +CtrlString.SPACE+ DataTableType.Queue.ToString() + CtrlString.COMMA);
				SqlSentence.AppendLine(@"     " + StationTableControl.GetTableName() +CtrlString.SPACE + DataTableType.Station.ToString());
				SqlSentence.AppendLine(@"WHERE   (" + DataTableType.Queue.ToString() + CtrlString.DOT + FieldName.Station.ToString() + @"=" + DataTableType.Station.ToString() + CtrlString.DOT + StationTableControl.FieldName.Station.ToString() + @")");
				SqlSentence.AppendLine(@"ORDER BY " + FieldName.ExecTime.ToString() + CtrlString.COMMA + FieldName.Station.ToString());
			}
			else
			{
				SqlSentence.AppendLine(@"SELECT " + FieldName.Station.ToString() + CtrlString.COMMA + FieldName.ExecTime.ToString() + CtrlString.COMMA + FieldName.Interval.ToString() + CtrlString.COMMA + FieldName.EndTime.ToString() + CtrlString.COMMA + FieldName.JobType.ToString() + CtrlString.COMMA + FieldName.TemplateName.ToString());
				SqlSentence.AppendLine(@"FROM     " + QueueTableControl.GetTableName());
				SqlSentence.AppendLine(@"WHERE   (" + FieldName.Station.ToString() + @"=@Param1)");
				SqlSentence.AppendLine(@"ORDER BY " + FieldName.ExecTime.ToString() + CtrlString.COMMA + FieldName.Station.ToString());
				SearchKeys = new SearchKeyPair[] {new SearchKeyPair(new SqlParameter("@Param1", SqlDbType.NChar, 20), StationCode)};
			}
			
			try
			{
				// The key array order, ExecTime then Station, is the order UpdateRecord passes to
				// Rows.Find. The method returns base.Table, even when loading throws.
				base.LoadTable(QueueTableControl.GetTableName(), SqlSentence.ToString(), new string[] {FieldName.ExecTime.ToString(), FieldName.Station.ToString() }, SearchKeys);
			}
			catch(Exception ex)
			{
				AccessoryLibrary.ShowException(ex);
			}
			return base.Table;
		} // End of LoadTable()
		
		/// <summary>
		/// Returns true when the row was written. If no table is loaded yet, only StationCode's
		/// rows are loaded first. An existing row brings up an OK/Cancel dialog, and Cancel returns
		/// false with the row unchanged; any exception is shown and also returns false.
		/// </summary>
		public	bool	UpdateRecord(string StationCode, QueueJobType JobType,
		                             string ExecTime, int Interval, string EndTime, 
		                             string ExportTemplate)
		{
			bool	Output = false;
			
			try
			{
				//
				// If Table is not yet loaded, load current file into Datatable
				//
				if (base.Table == null)
				{
					this.LoadTable(StationCode);
				}
				
				// Check Existing
				bool		NewRecord = false;
				DataRow		RowToSave = base.Table.Rows.Find(new object[] {ExecTime, StationCode});
				
				// Message to Notice
				Output = true;
				if (RowToSave != null)
				{
					NewRecord = false;
					Output = (System.Windows.Forms.MessageBox.Show(@"Record of the Same [Start]/[Scheduled] Time Exists!" + "\n" + @"Replace it?", @"Existing Record", MessageBoxButtons.OKCancel, MessageBoxIcon.Warning) == System.Windows.Forms.DialogResult.OK);
				}
				else
				{
					NewRecord = true;
					// The new row is filled before Rows.Add, so it joins the table only after
					// every column, including the non-null keys, is set.
					RowToSave = base.Table.NewRow();
				}
				
				//
				// Proceed to save Queue record
				//
				if(Output)
				{
					// Column = Station
					RowToSave[FieldName.Station.ToString()] = StationCode;
					
					// Column = ExecTime
					RowToSave[FieldName.ExecTime.ToString()] = ExecTime;
					
					// Column = EndTime
					RowToSave[FieldName.EndTime.ToString()] = EndTime;
					
					// Column = Interval
					RowToSave[FieldName.Interval.ToString()] = Interval;
					
					// Column = JobType, TemplateName
					RowToSave[FieldName.JobType.ToString()] = JobType.ToString();
					// JobType is stored as its enum member name.
					RowToSave[FieldName.TemplateName.ToString()] = ExportTemplate;
					
					// Update Database Table
					if(NewRecord)
					{
						base.Table.Rows.Add(RowToSave);
					}
				}
			}
			catch(Exception ex)
			{
				AccessoryLibrary.ShowException(ex);
				Output = false;
			}
			return	Output;
		} // End of UpdateRecord()
		
		/// <summary>
		/// Returns true once the DELETE has run, even if it removed no rows. Returns false when
		/// there is no connection, when the station is null or empty, or when the command fails.
		/// </summary>
		public bool		RemoveRecord(string StationToRemove)
		{
			bool	Output = false;
			
			if (base.DataBaseConnection == null) return Output;
			if (string.IsNullOrEmpty(StationToRemove)) return Output;
			
			
			System.Text.StringBuilder	SqlSentence = new System.Text.StringBuilder();
			SqlSentence.AppendLine(@"DELETE FROM " + QueueTableControl.GetTableName());
			SqlSentence.AppendLine(@"WHERE " + FieldName.Station.ToString() + @" = @Param1");
			
			SqlCommand	Command = new SqlCommand(SqlSentence.ToString(), base.DataBaseConnection);
			Command.CommandType = System.Data.CommandType.Text;
			Command.Parameters.Add(new SqlParameter("@Param1", SqlDbType.NChar, 20)).Value = StationToRemove;
			
			// MutexUpdateTable serializes this delete with other users of the same mutex; WaitOne
			// with no timeout blocks until it is free.
			if (base.MutexUpdateTable.WaitOne() == true)
			{
				// The connection is opened only if it was closed, and in that case only it is
				// closed again in finally, so a caller's open connection stays open.
				bool	MustClose = (base.DataBaseConnection.State == ConnectionState.Closed);
				try
				{
					if(MustClose)
					{
						base.DataBaseConnection.Open();
					}
					
					// A connection that is neither closed nor open, such as a broken one, runs
					// nothing and the method returns false.
					if(base.DataBaseConnection.State == ConnectionState.Open)
					{
						Command.ExecuteNonQuery();
						Output = true;
					}
				}
				catch(Exception ex)
				{
					AccessoryLibrary.ShowException(ex);
				}
				finally
				{
					if (Command != null)
						Command.Dispose();
					
					if(MustClose)
					{
						base.DataBaseConnection.Close();
					}
					// Released in finally so a failing delete does not leave the mutex held.
					base.MutexUpdateTable.ReleaseMutex();
				}
			} // End if
			
			return	Output;
		} // End of RemoveRecord()
		
	} // End of QueueTableControl
}

/*
 * Reads, writes and deletes event log rows in the EventLog table, keyed by timestamp and station.
 * LoadTable builds a SELECT joined with the Station table and fills the base class's Table, which
 * SearchTable then searches in memory. AddRecord and RemoveRecord send their own SQL batches
 * straight to the connection. Both write paths take MutexUpdateTable, open the connection only if
 * it was closed and close it again only in that case. They show exceptions rather than rethrow
 * them.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using ClassLibraryBase;
using System.Text;

namespace ClassLibraryGenericDataBase
{
    public class EventTableControl : DataTableControl
    {
        /// <summary>
        /// All (-1) is used only as a filter value. LoadTable and RemoveRecord add no LogType
        /// condition for it, and AddRecord stores it as System. System is 0 and Notification is 1.
        /// </summary>
        public enum EventLogType
        {
            All = -1,
            System,
            Notification,
        }

        public enum FieldName
        {
            DateTime,
            Station,
            EventType,
            EventRec,
            Status,
            LogType
        }

        public static string GetTableName()
        {
            return DataTableType.EventLog.ToString();
        }

        public EventTableControl(SqlConnection DataBaseConnection, DataSet ThisDataSet)
            : base(DataBaseConnection, ThisDataSet, DataTableType.EventLog)
        {
            ClearFieldDefinition();

            // DateTime and Station together form the primary key, so two events for one station
            // need different timestamps. LogType is an Int column that receives the enum's numeric
            // value.
            AddFieldDefinition(new SqlFieldDefinitonString(FieldName.DateTime.ToString(), SqlDbType.DateTime, 0, false));
            AddFieldDefinition(new SqlFieldDefinitonString(FieldName.Station.ToString(), SqlDbType.NChar, StationTableControl.StationLength, false));
            AddFieldDefinition(new SqlFieldDefinitonString(FieldName.EventType.ToString(), SqlDbType.NChar, 20, true));
            AddFieldDefinition(new SqlFieldDefinitonString(FieldName.Status.ToString(), SqlDbType.NChar, 20, true));
            AddFieldDefinition(new SqlFieldDefinitonString(FieldName.EventRec.ToString(), SqlDbType.NVarChar, 1024, true));
            AddFieldDefinition(new SqlFieldDefinitonString(FieldName.LogType.ToString(), SqlDbType.Int, 0, true));

            AddPrimaryKey(FieldName.DateTime.ToString());
            AddPrimaryKey(FieldName.Station.ToString());
        }

        public bool PrepareTable()
        {
            bool status;
            status = PrepareTable(GetTableName());
            return status;
        }

        /// <summary>
        /// DateRange must hold at least two elements: the start at index 0 and the end at index 1,
        /// and both bounds are inclusive. A null StationCode throws at Trim, while an empty or
        /// blank one selects every station. Rows come back newest first and carry the station name
        /// trimmed from the joined Station table.
        /// </summary>
        public DataTable LoadTable(DateTime[] DateRange, string StationCode, EventLogType EventLogID)
        {
            StationCode = StationCode.Trim();

            DateTime StartDateTime = DateRange[0];
            DateTime EndDateTime = DateRange[1];

            System.Text.StringBuilder strbProcedure = new System.Text.StringBuilder();

            // Both branches build the same inner join, so events whose station has no Station row
            // are never returned. The station branch differs only by the added @Param3 condition.
            if (string.IsNullOrEmpty(StationCode))
            {
                strbProcedure.Append("SELECT ");
                strbProcedure.AppendLine(DataTableType.EventLog.ToString() + CtrlString.DOT + FieldName.DateTime.ToString() + CtrlString.COMMA);
                strbProcedure.AppendLine(DataTableType.EventLog.ToString() + CtrlString.DOT + FieldName.Station.ToString() + CtrlString.COMMA);
                strbProcedure.AppendLine("LTRIM(RTRIM(" + DataTableType.Station.ToString() + CtrlString.DOT + StationTableControl.FieldName.StationName.ToString() + ")) AS " + StationTableControl.FieldName.StationName.ToString() + CtrlString.COMMA);
                strbProcedure.AppendLine("LTRIM(RTRIM(" + DataTableType.EventLog.ToString() + CtrlString.DOT + FieldName.EventType.ToString() + ")) AS " + FieldName.EventType.ToString() + CtrlString.COMMA);
                strbProcedure.AppendLine("LTRIM(RTRIM(" + DataTableType.EventLog.ToString() + CtrlString.DOT + FieldName.Status.ToString() + ")) AS " + FieldName.Status.ToString() + CtrlString.COMMA);
                strbProcedure.AppendLine("LTRIM(RTRIM(" + DataTableType.EventLog.ToString() + CtrlString.DOT + FieldName.EventRec.ToString() + ")) AS " + FieldName.EventRec.ToString());
                // Each table is aliased by its DataTableType name, and the column prefixes in the
                // SELECT list refer to those aliases.
                strbProcedure.AppendLine("FROM " + GetTableName() + CtrlString.SPACE + DataTableType.EventLog.ToString() + CtrlString.COMMA);
                strbProcedure.AppendLine(StationTableControl.GetTableName() + CtrlString.SPACE + DataTableType.Station.ToString());
                strbProcedure.AppendLine("WHERE (" + DataTableType.EventLog.ToString() + CtrlString.DOT + FieldName.Station.ToString() + "=" + DataTableType.Station.ToString() + CtrlString.DOT + StationTableControl.FieldName.Station.ToString() + ")");
                // Notification keeps LogType = 1, System keeps LogType <> 1, and All adds nothing.
                // A NULL LogType satisfies neither comparison in SQL, so such rows appear only
                // under All.
                switch (EventLogID)
                {
                    case EventLogType.Notification:
                        strbProcedure.AppendLine("AND (" + DataTableType.EventLog.ToString() + CtrlString.DOT + FieldName.LogType.ToString() + "=" + (int)EventLogType.Notification + ")");
                        break;
                    case EventLogType.System:
                        strbProcedure.AppendLine("AND (" + DataTableType.EventLog.ToString() + CtrlString.DOT + FieldName.LogType.ToString() + "<>" + (int)EventLogType.Notification + ")");
                        break;
                    case EventLogType.All:
                        break;
                }
                // The date bounds are sent as DateTime parameters rather than as text, so no date
                // format string is involved in this filter.
                strbProcedure.AppendLine("AND (" + DataTableType.EventLog.ToString() + CtrlString.DOT + FieldName.DateTime.ToString() + " >= @Param1)");
                strbProcedure.AppendLine("AND (" + DataTableType.EventLog.ToString() + CtrlString.DOT + FieldName.DateTime.ToString() + " <= @Param2)");
                strbProcedure.AppendLine("ORDER BY " + FieldName.DateTime.ToString() + " DESC");
            }
            else
            {
                strbProcedure.Append("SELECT ");
                strbProcedure.AppendLine(DataTableType.EventLog.ToString() + CtrlString.DOT + FieldName.DateTime.ToString() + CtrlString.COMMA);
                strbProcedure.AppendLine(DataTableType.EventLog.ToString() + CtrlString.DOT + FieldName.Station.ToString() + CtrlString.COMMA);
                strbProcedure.AppendLine("LTRIM(RTRIM(" + DataTableType.Station.ToString() + CtrlString.DOT + StationTableControl.FieldName.StationName.ToString() + ")) AS " + StationTableControl.FieldName.StationName.ToString() + CtrlString.COMMA);
                strbProcedure.AppendLine("LTRIM(RTRIM(" + DataTableType.EventLog.ToString() + CtrlString.DOT + FieldName.EventType.ToString() + ")) AS " + FieldName.EventType.ToString() + CtrlString.COMMA);
                strbProcedure.AppendLine("LTRIM(RTRIM(" + DataTableType.EventLog.ToString() + CtrlString.DOT + FieldName.Status.ToString() + ")) AS " + FieldName.Status.ToString() + CtrlString.COMMA);
                strbProcedure.AppendLine("LTRIM(RTRIM(" + DataTableType.EventLog.ToString() + CtrlString.DOT + FieldName.EventRec.ToString() + ")) AS " + FieldName.EventRec.ToString());
                strbProcedure.AppendLine("FROM " + GetTableName() + CtrlString.SPACE + DataTableType.EventLog.ToString() + CtrlString.COMMA);
                strbProcedure.AppendLine(StationTableControl.GetTableName() + CtrlString.SPACE + DataTableType.Station.ToString());
                strbProcedure.AppendLine("WHERE (" + DataTableType.EventLog.ToString() + CtrlString.DOT + FieldName.Station.ToString() + "=" + DataTableType.Station.ToString() + CtrlString.DOT + StationTableControl.FieldName.Station.ToString() + ")");
                switch (EventLogID)
                {
                    case EventLogType.Notification:
                        strbProcedure.AppendLine("AND (" + DataTableType.EventLog.ToString() + CtrlString.DOT + FieldName.LogType.ToString() + "=" + (int)EventLogType.Notification +")");
                        break;
                    case EventLogType.System:
                        strbProcedure.AppendLine("AND (" + DataTableType.EventLog.ToString() + CtrlString.DOT + FieldName.LogType.ToString() +"<>"+ (int)EventLogType.Notification + ")");
                        break;
                    case EventLogType.All:
                        break;
                }
                strbProcedure.AppendLine("AND (" + DataTableType.EventLog.ToString() + CtrlString.DOT + FieldName.DateTime.ToString() + " >= @Param1)");
                strbProcedure.AppendLine("AND (" + DataTableType.EventLog.ToString() + CtrlString.DOT + FieldName.DateTime.ToString() + " <= @Param2)");
                strbProcedure.AppendLine("AND (" + DataTableType.EventLog.ToString() + CtrlString.DOT + FieldName.Station.ToString() + " = @Param3)");
                strbProcedure.AppendLine("ORDER BY " + FieldName.DateTime.ToString() + " DESC");
            }
            
            
            try
            {
                // All three parameters are passed even when the query text has no @Param3, as in
                // the all-stations branch.
                LoadTable(GetTableName(), strbProcedure.ToString(), new string[] { FieldName.DateTime.ToString(), FieldName.Station.ToString() },
                    new SearchKeyPair[]{ 
                          new SearchKeyPair(new SqlParameter("@Param1", SqlDbType.DateTime), StartDateTime),                     
                          new SearchKeyPair(new SqlParameter("@Param2", SqlDbType.DateTime), EndDateTime),
                          new SearchKeyPair(new SqlParameter("@Param3", SqlDbType.NChar, StationTableControl.StationLength), StationCode)});
            }
            catch (Exception exp)
            {
                // The exception is shown, and the method falls through to return Table as it
                // stands, which may still hold an earlier load.
                AccessoryLibrary.ShowException(exp);
            }
            return Table;
        }


        public int AddRecord(string StationCode, string Event, string EventRec, string JobStatus, EventLogType EventLogID)
        {
            // Sleeping first puts at least 200 ms between successive calls on one thread before
            // Now is read. Back-to-back events from one station therefore get different DateTime
            // keys, even after SQL Server rounds datetime values to about 3 ms.
            System.Threading.Thread.Sleep(200);

            int status = 0;
            DateTime Now = DateTime.Now;

            // All is not stored as such but logged as System. strLogID is therefore "0" for All
            // and System and "1" for Notification, and that text goes into the Int column.
            if (EventLogID.Equals(EventLogType.All))
                EventLogID = EventLogType.System;
            string strLogID = ((int)EventLogID).ToString();

            // status stays 0 when there is no connection, when the connection does not reach Open,
            // or when the command throws.
            if (DataBaseConnection == null) return status;

            System.Text.StringBuilder strbProcedure = new System.Text.StringBuilder();
            strbProcedure.AppendLine(AccessoryLibrary.DefaultSqlCmdSetDateFormat);
            // The IF NOT EXISTS check compares the same Now that is inserted. A second event for
            // the same station at the same timestamp is therefore skipped instead of raising a key
            // violation.
            strbProcedure.AppendLine("IF NOT EXISTS(SELECT * FROM " + GetTableName() + " WHERE (" + FieldName.DateTime.ToString() + " = @Param1)  AND (" + FieldName.Station.ToString() + " = @Param2)) BEGIN ");
            strbProcedure.AppendLine("   INSERT [" + GetTableName() + "]");
            strbProcedure.AppendLine("      (" + FieldName.DateTime.ToString() + CtrlString.COMMA + FieldName.Station.ToString() + CtrlString.COMMA +
                FieldName.EventType.ToString() + CtrlString.COMMA + FieldName.EventRec.ToString() +
                CtrlString.COMMA + FieldName.Status.ToString() + CtrlString.COMMA + FieldName.LogType.ToString() + ")");
            strbProcedure.AppendLine("   VALUES");
            // The inserted timestamp is written as text with milliseconds, while the existence
            // check uses the typed @Param1. Both come from the single Now read above.
            strbProcedure.AppendLine("      ( " + SqlUtility.GetSqlString(Now.ToString(AccessoryLibrary.FormatSqlDateTimeMilliSec, AccessoryLibrary.SqlCultureInfoCtrl)) + CtrlString.COMMA + 
                                                  SqlUtility.GetSqlString(StationCode) + CtrlString.COMMA +
                                                  SqlUtility.GetSqlString(Event) + CtrlString.COMMA + 
                                                  SqlUtility.GetSqlString(EventRec) + CtrlString.COMMA +
                                                  SqlUtility.GetSqlString(JobStatus) + CtrlString.COMMA +
                                                  SqlUtility.GetSqlString(strLogID) +")");
            strbProcedure.AppendLine("END");

            SqlCommand cmd = new SqlCommand(strbProcedure.ToString(), DataBaseConnection);
            cmd.CommandType = CommandType.Text;
            cmd.Parameters.Clear();
            cmd.Parameters.Add(new SqlParameter("@Param1", SqlDbType.DateTime));
            cmd.Parameters["@Param1"].Value = Now;
            cmd.Parameters.Add(new SqlParameter("@Param2", SqlDbType.NChar, StationTableControl.StationLength));
            cmd.Parameters["@Param2"].Value = StationCode;
            
            // Holding the mutex around open, execute and close keeps this batch from running while
            // another holder of MutexUpdateTable uses the shared connection. ExecuteNonQuery's
            // count becomes the return value.
            if (MutexUpdateTable.WaitOne())
            {
                bool IsClosed = DataBaseConnection.State == ConnectionState.Closed;
                try
                {
                    if (IsClosed) DataBaseConnection.Open();
                    if (DataBaseConnection.State == ConnectionState.Open)                    
                        status = cmd.ExecuteNonQuery();                   
                }
                catch (Exception exp)
                {
                    AccessoryLibrary.ShowException(exp);
                }
                finally
                {
                    if(cmd!=null) cmd.Dispose();
                    if (IsClosed) DataBaseConnection.Close();
                    MutexUpdateTable.ReleaseMutex();
                }
            }
                       
            return status;
        }

        /// <summary>
        /// Works only on rows already in Table, so LoadTable must run first. SearchDate is compared
        /// as a quoted literal formatted with FormatDateHourMinuteSecond. The result is the
        /// Table.Rows position of the first row Select returns with DateTime at or after that
        /// value. It is -1 when nothing matches, for example when SearchDate is later than every
        /// loaded event.
        /// </summary>
        public int SearchTable(DateTime SearchDate)
        {
            int index = -1;
            DataRow[] rows = Table.Select(FieldName.DateTime.ToString() + " >= " + SqlUtility.GetSqlString(SearchDate.ToString(AccessoryLibrary.FormatDateHourMinuteSecond, AccessoryLibrary.CultureInfoCtrl)));
            if (rows.Length > 0)
            {
                index = Table.Rows.IndexOf(rows[0]);
            }
            return index;
        }

        /// <summary>
        /// A null or empty station deletes across all stations, so RemoveRecord(null,
        /// EventLogType.All) sends a bare DELETE that empties the table. A station name limits the
        /// delete to that station, with the same LogType filters that LoadTable uses.
        /// </summary>
        public bool RemoveRecord(string StationToRemove, EventLogType EventLogID)
        {
            bool status = false;
            if (DataBaseConnection == null) return status;

            System.Text.StringBuilder strbProcedure = new System.Text.StringBuilder();
            strbProcedure.AppendLine("DELETE FROM " + GetTableName());

            if (string.IsNullOrEmpty(StationToRemove))
            {
                switch (EventLogID)
                {
                    case EventLogType.All:
                        break;
                    case EventLogType.Notification:
                        strbProcedure.AppendLine("WHERE (" + FieldName.LogType.ToString() + "=" + (int)EventLogType.Notification + ")");
                        break;
                    case EventLogType.System:
                        strbProcedure.AppendLine("WHERE (" + FieldName.LogType.ToString() + "<>" + (int)EventLogType.Notification + ")");
                        break;
                }
            }            
            else
            {
                strbProcedure.AppendLine("WHERE (" + FieldName.Station.ToString() + " = @Param2)");

                switch (EventLogID)
                {
                    case EventLogType.Notification:
                        strbProcedure.AppendLine("AND (" + FieldName.LogType.ToString() + "=" + (int)EventLogType.Notification + ")");
                        break;
                    case EventLogType.System:
                        strbProcedure.AppendLine("AND (" + FieldName.LogType.ToString() + "<>" + (int)EventLogType.Notification + ")");
                        break;
                    case EventLogType.All:
                        break;
                }                
            }

            SqlCommand cmd = new SqlCommand(strbProcedure.ToString(), DataBaseConnection);
            cmd.CommandType = CommandType.Text;
            cmd.Parameters.Clear();
            // @Param2 is always added, though the SQL text refers to it only when a station was
            // given.
            cmd.Parameters.Add(new SqlParameter("@Param2", SqlDbType.NChar, 20));
            cmd.Parameters["@Param2"].Value = StationToRemove;
            
            if (MutexUpdateTable.WaitOne())
            {
                bool IsClosed = DataBaseConnection.State == ConnectionState.Closed;
                try
                {
                    if (IsClosed) DataBaseConnection.Open();
                    if (DataBaseConnection.State == ConnectionState.Open)
                        cmd.ExecuteNonQuery();
                    // status turns true once the try block runs through. It stays false for a null
                    // connection or when the command throws.
                    status = true;
                }
                catch (Exception exp)
                {
                    AccessoryLibrary.ShowException(exp);
                }
                finally
                {
                    if(cmd!=null) cmd.Dispose();
                    if (IsClosed) DataBaseConnection.Close();
                    MutexUpdateTable.ReleaseMutex();
                }
            }
            
            return status;
        }
    }
}

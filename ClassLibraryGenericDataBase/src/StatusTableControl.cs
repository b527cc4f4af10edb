/*
 * Handles a status table keyed by timestamp, with one status text per time. GetTableName maps an
 * averaging table type to its matching status table. MultiChannelTableControl and this class's own
 * methods both use it, so either kind of type reaches the right table. The constructor registers
 * the DateTime and Status columns, and PrepareTable and IsTableEmpty pass the mapped name to the
 * base class. GetFirstRecordDateTime and GetLastRecordDateTime query MIN and MAX of the timestamp
 * directly through the connection. They return DateTime.MaxValue when there is no connection, no
 * row or an error.
 */
using System;
using System.Text;
using System.Data.SqlClient;
using System.Data;
using System.Windows.Forms;
using ClassLibraryBase;
using System.Management;

namespace ClassLibraryGenericDataBase
{
    /// <summary>
    /// ステータスデータベースコントローラクラス
    /// </summary>
    public class StatusTableControl : DataTableControl
    {
        public enum FieldName
        {
            DateTime,
            Status,
            Level,
        }

        public static string GetTableName(DataTableType TableType)
        {
            // An instance built with HourlyAvg therefore reads HourlyStatus. AuxAvg and any
            // unlisted type share the plain Status table.
            switch (TableType)
            {
                case DataTableType.DailyAvg:
                    return DataTableType.DailyStatus.ToString();
                case DataTableType.HourlyAvg:
                    return DataTableType.HourlyStatus.ToString();
                case DataTableType.AuxAvg:
                    return DataTableType.Status.ToString();
                case DataTableType.Status:
                case DataTableType.HourlyStatus:
                case DataTableType.DailyStatus:
                    return TableType.ToString();
                default:
                    return DataTableType.Status.ToString();
            }
        }
        public StatusTableControl(SqlConnection DataBaseConnection, DataSet ThisDataSet, DataTableType TableType)
            : base(DataBaseConnection, ThisDataSet, TableType)
        {
            ClearFieldDefinition();
            AddFieldDefinition(new SqlFieldDefinitonString(FieldName.DateTime.ToString(), SqlDbType.DateTime, 0, false));
            AddFieldDefinition(new SqlFieldDefinitonString(FieldName.Status.ToString(), SqlDbType.NVarChar, 32, true));
            // DateTime is the key, so the table holds at most one status per timestamp.
            AddPrimaryKey(FieldName.DateTime.ToString());
        }
        public bool PrepareTable()
        {
            // Uses the mapped name, so a control built for an averaging type prepares its status
            // table instead.
            return PrepareTable(StatusTableControl.GetTableName(TableType));
        }
        public bool IsTableEmpty()
        {
            return IsTableEmpty(StatusTableControl.GetTableName(TableType));
        }
        public DateTime GetFirstRecordDateTime()
        {
            DateTime SaveDateTime = DateTime.MaxValue;
            // The do/while(false) block lets break jump to the return when there is no connection,
            // leaving DateTime.MaxValue.
            do
            {
                if (DataBaseConnection == null)
                {
                    break;
                }
                StringBuilder sb = new StringBuilder();
                // MIN comes back through an output parameter rather than a result set, so
                // ExecuteNonQuery is enough to read it.
                sb.AppendLine("SELECT @MinDateTime = MIN(" + FieldName.DateTime.ToString() + ")");
                sb.AppendLine("FROM " + GetTableName(TableType));
                SqlCommand cmd = new SqlCommand(sb.ToString(), DataBaseConnection);
                cmd.CommandType = CommandType.Text;
                SqlParameter parm = new SqlParameter("@MinDateTime", SqlDbType.DateTime);
                parm.Direction = ParameterDirection.Output;
                cmd.Parameters.Add(parm);
                // True when the connection was closed on entry. Only then is it opened here and
                // closed again in finally, so a caller's already open connection stays open.
                bool OrgConnectionState = (DataBaseConnection.State == ConnectionState.Closed);
                try
                {
                    if (OrgConnectionState)
                    {
                        DataBaseConnection.Open();
                    }
                    if (DataBaseConnection.State == ConnectionState.Open)
                    {
                        // Lets the UI process pending messages before the query runs.
                        Application.DoEvents();
                        cmd.ExecuteNonQuery();
                        // On an empty table MIN yields NULL, which arrives as DBNull whose text is
                        // empty. The cast is then skipped and MaxValue remains.
                        if ((cmd.Parameters["@MinDateTime"] != null) && 
                            (!string.IsNullOrEmpty(cmd.Parameters["@MinDateTime"].Value.ToString())))
                        {
                            SaveDateTime = (DateTime)(cmd.Parameters["@MinDateTime"].Value);
                        }

                    }
                }
                catch (Exception excp)
                {
                    // Errors are shown to the user, not rethrown, so the caller only sees
                    // MaxValue.
                    AccessoryLibrary.ShowException(excp);
                }
                finally
                {
                    if (cmd != null)
                    {
                        cmd.Dispose();
                    }
                    if (OrgConnectionState)
                    {
                        DataBaseConnection.Close();
                    }
                }
            } while (false);
            return SaveDateTime;
        }
        public DateTime GetLastRecordDateTime()
        {
            // Follows the same steps as GetFirstRecordDateTime but uses MAX. Failure also yields
            // DateTime.MaxValue, so an error or empty table looks the same as the sentinel to the
            // caller.
            DateTime SaveDateTime = DateTime.MaxValue;
            do
            {
                if (DataBaseConnection == null)
                {
                    break;
                }
                StringBuilder sb = new StringBuilder();
                sb.AppendLine("SELECT @MaxDateTime = MAX(" + FieldName.DateTime.ToString() + ")");
                sb.AppendLine("FROM " + GetTableName(TableType));
                SqlCommand cmd = new SqlCommand(sb.ToString(), DataBaseConnection);
                cmd.CommandType = CommandType.Text;
                SqlParameter parm = new SqlParameter("@MaxDateTime", SqlDbType.DateTime);
                parm.Direction = ParameterDirection.Output;
                cmd.Parameters.Add(parm);
                bool OrgConnectionState = (DataBaseConnection.State == ConnectionState.Closed);
                try
                {
                    if (OrgConnectionState)
                    {
                        DataBaseConnection.Open();
                    }
                    if (DataBaseConnection.State == ConnectionState.Open)
                    {
                        Application.DoEvents();
                        cmd.ExecuteNonQuery();
                        // A NULL from MAX on an empty table comes back as DBNull with an empty
                        // string, so MaxValue is kept.
                        if ((cmd.Parameters["@MaxDateTime"] != null) && 
                            (!string.IsNullOrEmpty(cmd.Parameters["@MaxDateTime"].Value.ToString())))
                        {
                            SaveDateTime = (DateTime)(cmd.Parameters["@MaxDateTime"].Value);
                        }

                    }
                }
                catch (Exception excp)
                {
                    AccessoryLibrary.ShowException(excp);
                }
                finally
                {
                    if (cmd != null)
                    {
                        cmd.Dispose();
                    }
                    if (OrgConnectionState)
                    {
                        DataBaseConnection.Close();
                    }
                }
            } while (false);
            return SaveDateTime;
        }
    }
}

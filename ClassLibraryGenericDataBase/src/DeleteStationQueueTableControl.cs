/*
 * Queues station names in the DeleteStationQueue table and later, in ExecQueue, drops each queued
 * station's database and deletes its project data folder before emptying the queue. AddRecord and
 * ExecQueue both reload the table through the base class's LoadTable before working on Table.
 * ExecQueue runs each drop while holding MutexUpdateTable. It opens the shared connection only
 * when it was closed and closes it again only in that case.
 */
using System;
using System.Text;
using System.IO;
using System.Windows.Forms;
using ClassLibraryBase;
using System.Data;
using System.Data.SqlClient;

namespace ClassLibraryGenericDataBase
{
    public class DeleteStationQueueTableControl : DataTableControl
    {
        public static string GetTableName()
        {
            return DataTableType.DeleteStationQueue.ToString();
        }

        private enum FieldName
        {
            Station,
        }

        public DeleteStationQueueTableControl(SqlConnection DataBaseConnection, DataSet ThisDataSet)
            : base(DataBaseConnection, ThisDataSet, DataTableType.DeleteStationQueue)
        {
            ClearFieldDefinition();

            // Station is the only column and the only primary key field, so a station name can be
            // queued at most once.
            AddFieldDefinition(new SqlFieldDefinitonString(FieldName.Station.ToString(), SqlDbType.NChar, 20, false));

            AddPrimaryKey(FieldName.Station.ToString());
        }

        public void AddRecord(string StationToRemove)
        {
            LoadTable(GetTableName(), "SELECT * FROM " + GetTableName(), new string[] { FieldName.Station.ToString() });
            // Reloading first and looking the name up by key means a station that is already
            // queued is left alone. Only a new name adds a row and writes the table back with
            // UpdateTable.
            if (Table.Rows.Find(StationToRemove) == null)
            {
                DataRow row = Table.NewRow();
                row[FieldName.Station.ToString()] = StationToRemove;
                Table.Rows.Add(row);
                UpdateTable();
            }
        }

        public bool PrepareTable()
        {
            bool status;

            status = PrepareTable(GetTableName());
            return status;
        }

        public void ExecQueue()
        {
            // With no connection nothing is dropped, no folder is deleted and the queue is not
            // cleared.
            if (DataBaseConnection == null) return;

            LoadTable(GetTableName(), "SELECT * FROM " + GetTableName(), new string[] { FieldName.Station.ToString() });

            for (int RecordIndex = 0; RecordIndex < Table.Rows.Count; RecordIndex++)
            {
                string StationName;

                StationName = Table.Rows[RecordIndex][FieldName.Station.ToString()].ToString();
                System.Text.StringBuilder strbProcedure = new System.Text.StringBuilder();
                strbProcedure.AppendLine("USE [master]");
                // The existence check makes the drop do nothing for a station whose database is
                // already gone. The batch starts in master, and its last statement switches the
                // connection to the database named from "System".
                strbProcedure.AppendLine("IF  EXISTS (SELECT name FROM sys.databases WHERE name = N" + SqlUtility.GetSqlString(AccessoryLibrary.GetDataBaseName(StationName)) + ") BEGIN");
                // Doubling every ] keeps a name that contains ] inside the bracketed identifier.
                strbProcedure.AppendLine("    DROP DATABASE [" + AccessoryLibrary.GetDataBaseName(StationName).Replace("]", "]]") + "]");
                strbProcedure.AppendLine("END");
                strbProcedure.AppendLine("USE [" + AccessoryLibrary.GetDataBaseName("System") + "]");
                SqlCommand cmd = new SqlCommand(strbProcedure.ToString(), DataBaseConnection);
                cmd.CommandType = CommandType.Text;
                if (MutexUpdateTable.WaitOne())
                {
                    // Remembering whether the connection was closed means a connection the caller
                    // left open stays open after the finally block.
                    bool IsClosed = DataBaseConnection.State == ConnectionState.Closed;
                    try
                    {
                        if (IsClosed) DataBaseConnection.Open();
                        if (DataBaseConnection.State == ConnectionState.Open)
                        {
                            cmd.ExecuteNonQuery();                            
                            // The folder is removed only after ExecuteNonQuery returns, so a drop
                            // that throws leaves the station's data folder in place.
                            string ProjectDataFolder = DirectoryFunc.GetProjectDataFolder(StationName, true);
                            if(Directory.Exists(ProjectDataFolder))                            
                                Directory.Delete(ProjectDataFolder, true);                                                            
                        }
                     }
                    catch (Exception exp)
                    {
                        // A failure is shown, and the loop moves on to the next queued station.
                        AccessoryLibrary.ShowException(exp);
                    }
                    finally
                    {
                        cmd.Dispose();
                        if (IsClosed) DataBaseConnection.Close();
                        MutexUpdateTable.ReleaseMutex();
                    }
                }
            }
            // The whole queue is cleared once the loop ends, including stations whose drop threw.
            ClearTable(GetTableName());
        }
    }
}

using System;
using System.Collections.Generic;
using System.Text;
using System.Data;
using System.Data.SqlClient;
using ClassLibraryBase;

namespace ClassLibraryGenericDataBase
{
    /// <summary>
    /// Reads whole tables from a server. All returned tables belong to one DataSet owned by this
    /// instance. Dispose clears that DataSet, so the tables are detached from it.
    /// </summary>
    public class ExecSQLTable : IDisposable
    {
        // Flag: Has Dispose already been called? 
        private bool Disposed = false;

        // Class to clean up anything that is unmanaged
        // Use C# destructor - depends on .Net garbage collection
        public void Dispose()
        {
            // Dispose of managed and unmanaged resources.
            this.Dispose(true);
            // Tell the garbage collector not to call the object's finalizer.
            // Note : also called by the destructor.
            GC.SuppressFinalize(this);
        }

        /// <summary>	
        /// Dispose(bool Disposing) executes in two distinct scenarios.	
        /// If Disposing equals true, the method has been called directly	
        /// or indirectly by a user's code. Managed and unmanaged resources	
        /// can be disposed.	
        /// If Disposing equals false, the method has been called by the	
        /// runtime from inside the finalizer and you should not reference	
        /// other objects. Only unmanaged resources can be disposed.	
        /// </summary>	
        /// <param name="Disposing"></param>	
        private void Dispose(bool Disposing)
        {
            // Check to see if Dispose has already been called.	
            if (!this.Disposed)
            {
                // If this is a call to Dispose,
                // dispose all managed resources.
                if (this.DataSetCtrl != null)
                {
                    // Tables are detached before the DataSet is disposed.
                    DataSetCtrl.Tables.Clear();
                    DataSetCtrl.Dispose();
                }
            }

            Disposed = true;
        }

        // Use C# destructor syntax for finalization code.
        // This destructor will run only if the Dispose method does not get called.
        // It gives your base class the opportunity to finalize. Do not provide destructors 
        // in types derived from this class.
        ~ExecSQLTable()
        {
            // Do not re-create Dispose clean-up code here.
            // Calling Dispose(false) is optimal for readability and maintainability.
            this.Dispose(false);
        }

        private string ServerName = string.Empty;
        private string UserName = string.Empty;
        private string Password = string.Empty;
        private DataSet DataSetCtrl = new DataSet();
        /// <summary>
        /// Without a user name, GetTable uses Windows integrated security.
        /// </summary>
        public ExecSQLTable(string ServerName)
        {
            this.ServerName = ServerName;
        }

        public ExecSQLTable(string ServerName, string UserName, string Password)
        {
            this.ServerName = ServerName;
            this.UserName = UserName;
            this.Password = Password;
        }

        public DataTable GetTable(string DataBaseName, string TableName)
        {
            DataTable Result = null;
            SqlConnectionStringBuilder SB_Connection = new SqlConnectionStringBuilder();
            SB_Connection["server"] = this.ServerName;
            // A non-empty UserName switches to a SQL Server login with the stored password.
            if (!string.IsNullOrEmpty(UserName))
            {
                SB_Connection["integrated security"] = false;
                SB_Connection.UserID = this.UserName;
                SB_Connection.Password = this.Password;
            }
            else
            {
                SB_Connection["integrated security"] = true;
            }

            // Each call uses a new connection, which is always closed and disposed before
            // returning. Null is returned on any failure.
            SqlConnection DataBaseConnection = new SqlConnection(SB_Connection.ConnectionString);
            try
            {
                DataBaseConnection.Open();
                if (DataBaseConnection.State == ConnectionState.Open)
                {
                    Result = GetTable(DataBaseName, TableName, DataBaseConnection);
                }
            }
            catch (System.Exception e)
            {
                AccessoryLibrary.ShowException(e);
            }
            finally
            {
                if (DataBaseConnection.State == ConnectionState.Open)
                {
                    DataBaseConnection.Close();
                }
                DataBaseConnection.Dispose();
            }

            return Result;
        }

        private DataTable GetTable(string DataBaseName, string TableName, SqlConnection DataBaseConnection)
        {
            DataTable ReturnTable = null;
            StringBuilder SB_SqlCommand = new StringBuilder();
            // Closing brackets are doubled so the name stays inside one bracketed identifier, e.g.
            // a]b becomes [a]]b].
            SB_SqlCommand.AppendLine("USE [" + (DataBaseName ?? string.Empty).Replace("]", "]]") + "]");
            // A three-part TableName selects its own database; otherwise the database switched to
            // by USE applies.
            SB_SqlCommand.AppendLine("DECLARE @DatabaseId int = ISNULL(DB_ID(PARSENAME(@TableName, 3)), DB_ID())");
            SB_SqlCommand.AppendLine("DECLARE @ObjectId int = OBJECT_ID(@TableName)");
            SB_SqlCommand.AppendLine("IF (@ObjectId IS NULL)");
            // An unknown table raises severity 16, which surfaces as a SqlException, is shown and
            // gives null.
            SB_SqlCommand.AppendLine("  RAISERROR(N'Invalid object name ''%s''.', 16, 1, @TableName)");
            SB_SqlCommand.AppendLine("ELSE");
            SB_SqlCommand.AppendLine("BEGIN");
            // The SELECT is built from catalog names wrapped by QUOTENAME, not from the caller's
            // text.
            SB_SqlCommand.AppendLine("  DECLARE @SelectCommand nvarchar(max) = N'SELECT * FROM ' + QUOTENAME(DB_NAME(@DatabaseId)) + N'.' + QUOTENAME(OBJECT_SCHEMA_NAME(@ObjectId, @DatabaseId)) + N'.' + QUOTENAME(OBJECT_NAME(@ObjectId, @DatabaseId))");
            SB_SqlCommand.AppendLine("  EXEC sp_executesql @SelectCommand");
            SB_SqlCommand.AppendLine("END");

            SqlCommand Command = new SqlCommand(SB_SqlCommand.ToString(), DataBaseConnection);
            Command.CommandType = CommandType.Text;

            SqlParameter ParamTableName = new SqlParameter("@TableName", System.Data.SqlDbType.NVarChar, 776);
            ParamTableName.Value = (object)TableName ?? DBNull.Value;
            Command.Parameters.Add(ParamTableName);

            System.Data.SqlClient.SqlDataAdapter DataAdapter = new System.Data.SqlClient.SqlDataAdapter();
            DataAdapter.SelectCommand = Command;
            
            try
            {
                // Lets the message loop process pending window messages before the blocking Fill.
                System.Windows.Forms.Application.DoEvents();
                // If a table of this name is still in the DataSet, Fill adds rows to it.
                // CloseTable removes it first when a fresh read is wanted.
                DataAdapter.Fill(this.DataSetCtrl, TableName);
                ReturnTable = this.DataSetCtrl.Tables[TableName];
            }
            catch (System.Exception e)
            {
                AccessoryLibrary.ShowException(e);
            }
            finally
            {
                Command.Dispose();
                DataAdapter.Dispose();
            }

            return ReturnTable;
        }

        public void CloseTable(DataTable Table)
        {
            if (Table != null)
            {
                // Removing the table frees its name in the DataSet; the caller's reference stays
                // usable.
                if (DataSetCtrl.Tables.IndexOf(Table) >= 0)
                {
                    try
                    {
                        DataSetCtrl.Tables.Remove(Table);
                    }
                    catch (System.Exception e)
                    {
                        AccessoryLibrary.ShowException(e);
                    }
                }
            }
        }
    }
}

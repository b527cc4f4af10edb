/*
 * Wraps one database table for derived classes. It keeps a list of column definitions and primary
 * key names, loads rows into a shared DataSet through a SqlDataAdapter, and writes edited rows
 * back with UpdateTable. Derived classes first register definitions with ClearFieldDefinition,
 * AddFieldDefinition and AddPrimaryKey. They then call PrepareTable so the physical table is
 * created or altered to match, and then LoadTable to fill Table. The same definitions drive row
 * helpers that fill DBNull values and trim text to the defined length before saving. Writes run
 * under MutexUpdateTable, and any method that opens a closed connection closes it again before
 * returning.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Windows.Forms;
using System.Data;
using System.Data.SqlClient;
using System.Text;
using ClassLibraryBase;

namespace ClassLibraryGenericDataBase
{
    // Note, data always has primary key field or is loop up data
    // if no primary key then LoadTable and RemoveRow will not work
    public abstract class DataTableControl : IDisposable
    {
        // Flag: Has Dispose already been called? 
        bool Disposed = false;

        // Class to clean up anything that is unmanaged
        // Use C# destructor - depends on .Net garbage collection
        public void Dispose()
        {
            // Dispose of managed and unmanaged resources.
            Dispose(true);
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
                if (DataAdapter != null)
                {
                    DataAdapter.Dispose();
                }

                if (CmdBuilder != null)
                {
                    CmdBuilder.Dispose();
                }
            }

            // Set after the first call so any later call skips the disposal block above.
            Disposed = true;
        }

        // Use C# destructor syntax for finalization code.
        // This destructor will run only if the Dispose method does not get called.
        // It gives your base class the opportunity to finalize. Do not provide destructors 
        // in types derived from this class.
        ~DataTableControl()
        {
            // Do not re-create Dispose clean-up code here.
            // Calling Dispose(false) is optimal for readability and maintainability.
            Dispose(false);
        }

        /// <summary>
        /// Serializes ClearTable, PrepareTable and UpdateTable on this object; WaitOne with no
        /// timeout blocks until the mutex is free, and a Mutex must be released by the thread that
        /// acquired it, which each of those methods does in its finally block; being protected,
        /// derived classes can hold it around their own writes.
        /// </summary>
        protected Mutex MutexUpdateTable = new Mutex();
        /// <summary>
        /// Generates the INSERT, UPDATE and DELETE commands that DataAdapter.Update uses; LoadTable
        /// creates it only when primary key names are passed.
        /// </summary>
        private SqlCommandBuilder CmdBuilder = null;

        // Here all the field and primary keys are defined for creating / updating tables
        // FieldPair define fields not part of the primary keys
        // PrimaryKeyList define fields consisted of primary key(s)
        private List<SqlFieldDefinitonString> FieldDefList = new List<SqlFieldDefinitonString>();
        /// <summary>
        /// Read by CreateTable, CheckTable and AddPrimaryKeyConstraint to build the PK_ constraint;
        /// LoadTable takes its own array of key names and does not consult this list.
        /// </summary>
        private List<string> PrimaryKeyList = new List<string>();

        // User only deal with Table. That is why Table is initialized as Empty always
        private System.Data.SqlClient.SqlDataAdapter DataAdapter = new System.Data.SqlClient.SqlDataAdapter();

        /// <summary>
        /// Only stores its arguments; the DataSet is supplied by the caller and may hold other
        /// tables, so this class removes only its own Table from it; Table stays null until a
        /// LoadTable call succeeds.
        /// </summary>
        public DataTableControl(SqlConnection DataBaseConnection, DataSet ThisDataSet, DataTableType TableType)
        {
            this.DataBaseConnection = DataBaseConnection;
            this.ThisDataSet = ThisDataSet;
            this.TableType = TableType;
            Table = null;
        }

        // DataTable
        public DataTable Table {get; private set;}

        // DataTable Type : Ctrl/Status
        public DataTableType TableType{get; private set;}

        /// <summary>
        /// The DataSet that LoadTable fills under the logical table name, shared with whoever
        /// created this object.
        /// </summary>
        protected DataSet ThisDataSet{get; private set;}

        /// <summary>
        /// IsTableEmpty, LoadTable, ClearTable and PrepareTable return their default result at once
        /// when this is null; methods that open it do so only when it is Closed and then close it
        /// again, leaving a connection the caller opened as they found it.
        /// </summary>
        protected SqlConnection DataBaseConnection{get; private set;}

        // Define the field and primary/foreign keys of the table
        protected void ClearFieldDefinition()
        {
            // Resets both lists so a derived class can register a new layout; nothing already in
            // the database changes until PrepareTable runs again.
            this.FieldDefList.Clear();
            this.PrimaryKeyList.Clear();
        }

        /// <summary>
        /// Returns the list size after adding, which is the 1-based position of this definition;
        /// duplicate names are not checked.
        /// </summary>
        protected int AddFieldDefinition(SqlFieldDefinitonString FieldDefinition)
        {
            this.FieldDefList.Add(FieldDefinition);
            return this.FieldDefList.Count;
        }

        /// <summary>
        /// The order of adds is the column order inside the PRIMARY KEY clause built by
        /// AddPrimaryKeyConstraint.
        /// </summary>
        protected int AddPrimaryKey(string PrimaryKeyFieldName)
        {
            this.PrimaryKeyList.Add(PrimaryKeyFieldName);
            return this.PrimaryKeyList.Count;
        }

        // If the fieldName is found in the fieldDefinition list and it is of text type
        // return the lenght defined in the field definition list
        protected int GetTextFieldLength(string FieldName)
        {
            // Stays 0 when no definition matches, so callers get 0 both for an unknown name and
            // for a non-text or Text/NText field.
            int ReturnFieldLength = 0;
            int ArrayLength = this.FieldDefList.Count;
            for (int FieldIndex = 0; FieldIndex < ArrayLength; FieldIndex++)
            {
                SqlFieldDefinitonString DefinitionString = this.FieldDefList[FieldIndex];
                switch (DefinitionString.FieldType)
                {
                    case System.Data.SqlDbType.Char:
                    case System.Data.SqlDbType.NChar:
                    case System.Data.SqlDbType.NVarChar:
                    case System.Data.SqlDbType.VarChar:
                        // Name match is exact and case-sensitive, unlike CheckTable which compares
                        // upper-cased names, and the first matching text definition wins; for
                        // example a definition Name NVarChar 50 gives 50, while Id Int gives 0
                        // because Int never reaches this test.
                        if (DefinitionString.FieldName == FieldName)
                        {
                            ReturnFieldLength = DefinitionString.FieldLength;
                            return (ReturnFieldLength);
                        }
                        break;
                }
            }
            return (ReturnFieldLength);
        }

        /// <summary>
        /// Fills every DBNull column that has a definition. DateTime and Date types get 1970-01-01
        /// 00:00:00, Time gets 00:00:00, numeric and Bit types get 0, and text types get an empty string. Returns true
        /// if any defined column was DBNull, even one of another type that stays DBNull. Every
        /// defined field name must exist as a column of Row, or the indexer throws.
        /// </summary>
        protected virtual bool StuffDefault(DataRow Row)
        {
            // Records only whether some defined column was DBNull, not whether a value was written
            // into it.
            bool Result = false;
            int ArrayLength = this.FieldDefList.Count;
            for (int FieldIndex = 0; FieldIndex < ArrayLength; FieldIndex++)
            {
                SqlFieldDefinitonString DefinitionString = this.FieldDefList[FieldIndex];
                // Columns of Row that have no definition are left untouched.
                if (Row[DefinitionString.FieldName] is System.DBNull)
                {
                    Result = true;
                    switch (DefinitionString.FieldType)
                    {
                        case System.Data.SqlDbType.DateTime:
                        case System.Data.SqlDbType.Date:
                            Row[DefinitionString.FieldName] = new DateTime(1970, 1, 1, 0, 0, 0);
                            break;
                        case System.Data.SqlDbType.Time:
                            Row[DefinitionString.FieldName] = TimeSpan.Zero;
                            break;
                        case System.Data.SqlDbType.BigInt:
                        case System.Data.SqlDbType.Bit:
                        case System.Data.SqlDbType.Decimal:
                        case System.Data.SqlDbType.Float:
                        case System.Data.SqlDbType.Int:
                        case System.Data.SqlDbType.Money:
                        case System.Data.SqlDbType.Real:
                        case System.Data.SqlDbType.SmallInt:
                        case System.Data.SqlDbType.SmallMoney:
                        case System.Data.SqlDbType.TinyInt:
                            Row[DefinitionString.FieldName] = 0;
                            break;
                        case System.Data.SqlDbType.Char:
                        case System.Data.SqlDbType.NChar:
                        case System.Data.SqlDbType.NText:
                        case System.Data.SqlDbType.NVarChar:
                        case System.Data.SqlDbType.Text:
                        case System.Data.SqlDbType.VarChar:
                            Row[DefinitionString.FieldName] = String.Empty;
                            break;
                    }
                }
            }
            return (Result);
        }

        // Use the field definition to set the max text length that the DB allows
        // otherwise insertion error will occur if the text exceed the determined length in field definition
        protected void CheckTextFieldLength(DataRow Row)
        {
            // Set max field length
            int ArrayLength = this.FieldDefList.Count;
            // Runs over every definition, not over the row's columns, so only defined text columns
            // are trimmed.
            for (int FieldIndex = 0 ; FieldIndex < ArrayLength ; FieldIndex++)
            {
                // The try wraps each field separately: if a defined name is missing from Row and
                // the indexer throws, that field is skipped and the loop goes on with the next.
                try
                {
                    SqlFieldDefinitonString DefinitionString = this.FieldDefList[FieldIndex];
                    switch (DefinitionString.FieldType)
                    {
                        case System.Data.SqlDbType.Char:
                        case System.Data.SqlDbType.NChar:
                        case System.Data.SqlDbType.NVarChar:
                        case System.Data.SqlDbType.VarChar:
                            object TextObject = Row[DefinitionString.FieldName];
                            // DBNull and non-string values fail this test and are left as they
                            // are; Text and NText definitions are never trimmed.
                            if (TextObject is string)
                            {
                                string Text = TextObject.ToString();
                                // Example: FieldLength 10 and "HelloWorld!!" (12 chars) becomes
                                // "HelloWorld"; a value of exactly 10 chars stays unchanged.
                                if (Text.Length > DefinitionString.FieldLength)
                                {
                                    Row[DefinitionString.FieldName] = Text.Substring(0, DefinitionString.FieldLength);
                                }
                            }
                            break;
                    }
                }
                catch
                {
                }
            }
        }

        /// <summary>
        /// Returns true when the table has no rows, and also when there is no connection or the
        /// query fails, since DataExist starts at 0 and is set only by a successful read.
        /// </summary>
        protected bool IsTableEmpty(string TableName)
        {
            int DataExist = 0;

            if (this.DataBaseConnection == null)
            {
                return (DataExist == 0);
            }

            StringBuilder SB_SqlCommand = new StringBuilder();
            // TableName is inserted into the SQL text as given, so it must already be a valid
            // table reference, bracketed where the name needs it; IF EXISTS with TOP 1 stops after
            // finding one row.
            SB_SqlCommand.AppendLine("IF EXISTS (SELECT TOP 1 * FROM " + TableName + ")");
            SB_SqlCommand.AppendLine("  SELECT @DataExist = 1");
            SB_SqlCommand.AppendLine("ELSE");
            SB_SqlCommand.AppendLine("  SELECT @DataExist = 0");
            SqlCommand CmdSelect = new SqlCommand(SB_SqlCommand.ToString(), this.DataBaseConnection);
            CmdSelect.CommandType = CommandType.Text;        
            SqlParameter ParamDataExist = new SqlParameter("@DataExist", System.Data.SqlDbType.Int);
            // The script writes its answer into this output parameter, which is why
            // ExecuteNonQuery is enough and no result set is read.
            ParamDataExist.Direction = ParameterDirection.Output;
            CmdSelect.Parameters.Add(ParamDataExist);

            // Remembered before opening so the finally block closes the connection only if this
            // method opened it.
            bool ConnectionOpenHere = (this.DataBaseConnection.State == ConnectionState.Closed);

            try
            {
                if (ConnectionOpenHere)
                {
                    this.DataBaseConnection.Open();
                }

                if (this.DataBaseConnection.State == ConnectionState.Open)
                {
                    CmdSelect.ExecuteNonQuery();

                    // A DBNull value converts to an empty string here, leaving DataExist at 0 and
                    // the result true.
                    if ((CmdSelect.Parameters["@DataExist"] != null) && (!String.IsNullOrEmpty(CmdSelect.Parameters["@DataExist"].Value.ToString())))
                    {
                        DataExist = int.Parse(CmdSelect.Parameters["@DataExist"].Value.ToString());
                    }
                }
            }
            catch (Exception e)
            {
                AccessoryLibrary.ShowException(e);
            }
            finally
            {
                if (CmdSelect != null)
                {
                    CmdSelect.Dispose();
                }

                if (ConnectionOpenHere)
                {
                    this.DataBaseConnection.Close();
                }
            }

            return (DataExist == 0);
        }

        // This function uses *key pairs* to select the propriate table to load
        protected DataTable LoadTable(String LogicalTableName, String SelectCommand, String[] PrimaryKeyFieldName)
        {
            if (this.DataBaseConnection == null)
            {
                return null;
            }

            // Stat tables are never loaded, so Table stays null for them; UpdateTable and
            // ClearTable skip them as well.
            if (this.TableType == DataTableType.Stat)
            {
                return null;
            }

            try
            {
                // The old table is taken out of the DataSet so that Fill below creates a fresh
                // table under LogicalTableName instead of adding rows to the old one.
                if (Table != null)
                {
                    if (ThisDataSet.Tables.IndexOf(Table) >= 0)
                    {
                        ThisDataSet.Tables.Remove(Table);
                    }
                }

                // The same adapter is reused across loads; only its SelectCommand is replaced.
                DataAdapter.SelectCommand = new SqlCommand(SelectCommand, this.DataBaseConnection);
                // Fill opens and closes the connection itself when it is closed, so no explicit
                // Open is needed here.
                DataAdapter.Fill(ThisDataSet, LogicalTableName);

                // Fill names the new DataTable after LogicalTableName, so it is looked up by that
                // name.
                Table = ThisDataSet.Tables[LogicalTableName];
                // With null key names the table gets no PrimaryKey and this call creates no
                // command builder.
                if (PrimaryKeyFieldName != null)
                {
                    DataColumn[] PrimaryKeys = new DataColumn[PrimaryKeyFieldName.Length];
                    for (int KeyIndex = 0; KeyIndex < PrimaryKeyFieldName.Length; KeyIndex++)
                    {
                        PrimaryKeys[KeyIndex] = Table.Columns[PrimaryKeyFieldName[KeyIndex]];
                    }

                    // Setting PrimaryKey makes Rows.Find and duplicate-key checks work on those
                    // columns; the builder is created after SelectCommand is set because it
                    // derives its commands from that select.
                    Table.PrimaryKey = PrimaryKeys;
  
                    // The builder must be happen before adding new rows
                    CmdBuilder = new SqlCommandBuilder(DataAdapter);
                }
            }
            catch (System.Exception e)
            {
                AccessoryLibrary.ShowException(e);
            }

            // On an exception the error is shown and Table keeps the reference it held before the
            // call, which may be null.
            return Table;
        }

        //This function uses *key pairs* to select the propriate table to load
        protected DataTable LoadTable(String LogicalTableName, String SelectCommand, String[] PrimaryKeyFieldName, SearchKeyPair[] KeyPair)
        {
            // Same check as in the five-argument overload; this overload always keeps the current
            // adapter.
            if (this.TableType == DataTableType.Stat)
            {
                return null;
            }

            // Passing false means the existing table is cleared of rows and refilled rather than
            // removed from the DataSet.
            return LoadTable(LogicalTableName, SelectCommand, PrimaryKeyFieldName, KeyPair, false);
        }

        /// <summary>
        /// Reloads with parameters: each SearchKeyPair supplies a SqlParameter and its value, which
        /// the SelectCommand text refers to by name; NewDataAdapter chooses between starting over
        /// with a new adapter and table, and refilling the current table in place.
        /// </summary>
        protected DataTable LoadTable(String LogicalTableName, String SelectCommand, String[] PrimaryKeyFieldName, SearchKeyPair[] KeyPair, bool NewDataAdapter)
        {
            if (this.DataBaseConnection == null)
            {
                return null;
            }

            if (this.TableType == DataTableType.Stat)
            {
                return null;
            }

            try
            {
                // With true, the old table leaves the DataSet and a new adapter replaces the old
                // one, so the command builder made below is bound to the new adapter.
                if (NewDataAdapter)
                {
                    if (Table != null)
                    {
                        if (ThisDataSet.Tables.IndexOf(Table) >= 0)
                        {
                            ThisDataSet.Tables.Remove(Table);
                        }
                    }

                    DataAdapter = new System.Data.SqlClient.SqlDataAdapter();
                }
                else
                {
                    if (Table != null)
                    {
                        // Rows.Clear removes rows outright rather than marking them Deleted, so a
                        // later UpdateTable will not delete them from the database; Fill then adds
                        // the freshly selected rows to this same DataTable object, so references
                        // callers hold stay in use.
                        Table.Rows.Clear();
                    }
                }
                    
                // The new command starts with an empty parameter collection; the key parameters
                // are attached below.
                DataAdapter.SelectCommand = new SqlCommand(SelectCommand, this.DataBaseConnection);
                DataAdapter.SelectCommand.Parameters.Clear();

                if (KeyPair != null)
                {
                    for (int KeyIndex = 0; KeyIndex < KeyPair.Length; KeyIndex++)
                    {
                        // The parameter is added first and its Value is then set through the
                        // collection by ParameterName, so each name must match a placeholder in
                        // SelectCommand.
                        DataAdapter.SelectCommand.Parameters.Add(KeyPair[KeyIndex].Parameter);
                        DataAdapter.SelectCommand.Parameters[KeyPair[KeyIndex].Parameter.ParameterName].Value = KeyPair[KeyIndex].ParameterValue;
                    }
                }

                DataAdapter.Fill(ThisDataSet, LogicalTableName);

                Table = ThisDataSet.Tables[LogicalTableName];
                // Key columns are looked up by name in the filled table and set on every reload,
                // since a table created anew by Fill has no key.
                if (PrimaryKeyFieldName != null)
                {
                    DataColumn[] PrimaryKeys = new DataColumn[PrimaryKeyFieldName.Length];
                    for (int KeyIndex = 0; KeyIndex < PrimaryKeyFieldName.Length; KeyIndex++)
                    {
                        PrimaryKeys[KeyIndex] = Table.Columns[PrimaryKeyFieldName[KeyIndex]];
                    }

                    Table.PrimaryKey = PrimaryKeys;

                    // The builder must be happen before adding new rows
                    CmdBuilder = new SqlCommandBuilder(DataAdapter);
                }
            }
            catch (System.Exception e)
            {
                // On failure the error is shown and Table is returned as it was before the call,
                // possibly with its rows already cleared.
                AccessoryLibrary.ShowException(e);
            }

            return Table;
        }

        // Clears the table (delete all data in the table, forced refresh data)
        protected int ClearTable(string PhysicalTableName)
        {
            // -1 is returned when nothing ran: no connection, a Stat table, a Table that was never
            // loaded, or a failed DELETE.
            int RowsEffected = -1;

            if (this.DataBaseConnection == null)
            {
                return RowsEffected;
            }

            if (this.TableType == DataTableType.Stat)
            {
                return RowsEffected;
            }

            // Table only serves as a guard here; the DELETE goes to PhysicalTableName and the
            // loaded DataTable keeps its rows until the next load.
            if (Table != null)
            {
                StringBuilder SB_SqlCommand = new StringBuilder();                
                // Every row of the physical table is deleted, since there is no WHERE clause.
                SB_SqlCommand.AppendLine("DELETE FROM " + PhysicalTableName);

                SqlCommand CmdUpdate = new SqlCommand(SB_SqlCommand.ToString(), this.DataBaseConnection);
                CmdUpdate.CommandType = CommandType.Text;
                // The mutex is taken before the connection is opened, so PrepareTable or
                // UpdateTable on this same object cannot run while rows are being deleted.
                if (MutexUpdateTable.WaitOne())
                {
                    bool ConnectionOpenHere = this.DataBaseConnection.State == ConnectionState.Closed;

                    try
                    {
                        if (ConnectionOpenHere)
                        {
                            this.DataBaseConnection.Open();
                        }

                        if (this.DataBaseConnection.State == ConnectionState.Open)
                        {
                            // ExecuteNonQuery returns the number of rows deleted, for example 25
                            // for a table that held 25 rows.
                            RowsEffected = CmdUpdate.ExecuteNonQuery();
                        }

                    }
                    catch (System.Exception e)
                    {
                        AccessoryLibrary.ShowException(e);
                    }

                    finally
                    {
                        if (CmdUpdate != null)
                        {
                            CmdUpdate.Dispose();
                        }

                        if (ConnectionOpenHere)
                        {
                            this.DataBaseConnection.Close();
                        }

                        // Released last, after the connection is closed, and inside finally so an
                        // exception does not leave the mutex held.
                        MutexUpdateTable.ReleaseMutex();
                    }
                }
            }

            return RowsEffected;
        }

        // If the physical table is not in the data base it will be created and inserted
        protected bool PrepareTable(string PhysicalTableName)
        {
            // Returns false when there is no connection or any step throws; true when the table
            // exists and CheckTable succeeds, or it was missing and CreateTable succeeds.
            bool Available = false;

            if (this.DataBaseConnection == null)
            {
                return Available;
            }

            // The mutex and the open connection are held across the whole check-then-create or
            // check-then-alter sequence, because CheckTable and CreateTable run their commands on
            // this connection without opening it themselves.
            if (MutexUpdateTable.WaitOne())
            {
                bool ConnectionOpenHere = this.DataBaseConnection.State == ConnectionState.Closed;

                try
                {
                    if (ConnectionOpenHere)
                    {
                        this.DataBaseConnection.Open();
                    }

                    if (this.DataBaseConnection.State == ConnectionState.Open)
                    {
                        StringBuilder SB_SqlCommand = new StringBuilder();
                        // OBJECT_ID with 'U' finds only user tables, so a view of the same name
                        // counts as missing; the table name is passed as a parameter rather than
                        // written into the script.
                        SB_SqlCommand.AppendLine("IF (OBJECT_ID(@PhysicalTableName,'U') IS NULL)");
                        SB_SqlCommand.AppendLine("BEGIN");
                        SB_SqlCommand.AppendLine("  SET @TableExists = 0");
                        SB_SqlCommand.AppendLine("  RETURN");
                        SB_SqlCommand.AppendLine("END");
                        SB_SqlCommand.AppendLine("SET @TableExists = 1");
                        SB_SqlCommand.AppendLine("RETURN");

                        SqlCommand SqlCommandCheckTableExist = new SqlCommand(SB_SqlCommand.ToString(), this.DataBaseConnection);
                        SqlCommandCheckTableExist.CommandType = CommandType.Text;

                        SqlParameter ParamTableName = new SqlParameter("@PhysicalTableName", System.Data.SqlDbType.NVarChar, 776);
                        ParamTableName.Value = (object)PhysicalTableName ?? DBNull.Value;
                        SqlCommandCheckTableExist.Parameters.Add(ParamTableName);

                        SqlParameter ParamIsTableExist = new SqlParameter("@TableExists", System.Data.SqlDbType.Int);
                        ParamIsTableExist.Direction = ParameterDirection.Output;
                        SqlCommandCheckTableExist.Parameters.Add(ParamIsTableExist);

                        SqlCommandCheckTableExist.ExecuteNonQuery();

                        // A nonzero output means the table exists and is altered to match the
                        // definitions; zero means it is created from them.
                        if ((int)SqlCommandCheckTableExist.Parameters["@TableExists"].Value != 0)
                        {
                            Available = CheckTable(PhysicalTableName);
                        }
                        else
                        {
                            Available = CreateTable(PhysicalTableName);
                        }
                    }
                }
                catch (System.Exception e)
                {
                    AccessoryLibrary.ShowException(e);
                }
                finally
                {
                    if (ConnectionOpenHere)
                    {
                        this.DataBaseConnection.Close();
                    }

                    MutexUpdateTable.ReleaseMutex();
                }
            }

            return Available;
        }

        // StringBuilderSqlCmd must pass in CREATE TABLE command
        private void AddPrimaryKeyConstraint(string PhysicalTableName, StringBuilder StringBuilderSqlCmd, bool CreatingTable)
        {
            // The constraint name is PK_ plus the table name, the same name CheckTable looks for
            // when dropping the key; for example table Orders with keys Id and Line yields
            // CONSTRAINT [PK_Orders] PRIMARY KEY CLUSTERED ( Id, Line ).
            string ConstraintPkName = "PK_" + PhysicalTableName;
            StringBuilderSqlCmd.AppendLine();
            if (CreatingTable)
            {
                // Inside CREATE TABLE the clause follows the column list, which is why CreateTable
                // puts a comma after the last column when keys exist.
                StringBuilderSqlCmd.AppendLine(CtrlString.TAB + "CONSTRAINT [" + ConstraintPkName + "] PRIMARY KEY CLUSTERED");
            }
            else
            {
                // For an existing table the clause becomes its own ALTER TABLE statement appended
                // to CheckTable's batch.
                StringBuilderSqlCmd.AppendLine(CtrlString.TAB + "ALTER TABLE " + PhysicalTableName);
                StringBuilderSqlCmd.AppendLine(CtrlString.TAB + "ADD CONSTRAINT [" + ConstraintPkName + "] PRIMARY KEY CLUSTERED");
            }
            StringBuilderSqlCmd.AppendLine(CtrlString.TAB + "(");
            for (int PriIndex = 0; PriIndex < PrimaryKeyList.Count; PriIndex++)
            {
                StringBuilderSqlCmd.Append(CtrlString.TAB + CtrlString.TAB + PrimaryKeyList[PriIndex].ToString());
                // The last key ends the line without a comma; every other key gets one.
                if (PriIndex == (PrimaryKeyList.Count - 1))
                {
                    StringBuilderSqlCmd.AppendLine();
                }
                else
                {
                    StringBuilderSqlCmd.AppendLine(CtrlString.COMMA);
                }
            }

            StringBuilderSqlCmd.AppendLine(CtrlString.TAB + ")");
            StringBuilderSqlCmd.AppendLine(CtrlString.TAB + "WITH (PAD_INDEX  = OFF, STATISTICS_NORECOMPUTE  = OFF, IGNORE_DUP_KEY = OFF, ALLOW_ROW_LOCKS  = ON, ALLOW_PAGE_LOCKS  = ON) ON [PRIMARY]");
        }

        // If there is table not in the data base, create table according to the field and primary key definition
        private bool CreateTable(string PhysicalTableName)
        {
            // Runs on the connection PrepareTable has opened; returns false after showing the
            // error when the statement fails.
            bool Created = false;

            try
            {
                StringBuilder SB_SqlCommand = new StringBuilder();
                SB_SqlCommand.AppendLine("CREATE TABLE [" + PhysicalTableName + "]");
                SB_SqlCommand.AppendLine("(");

                for (int FieldIndex = 0; FieldIndex < FieldDefList.Count; FieldIndex++)
                {
                    string FieldSentence;
                    // Identity and auto-increment definitions are read through their own type, so
                    // the SqlSentence member visible on that type is used rather than the one on
                    // the base type.
                    if (FieldDefList[FieldIndex] is SqlIdentityFieldDefinitionString)
                    {
                        FieldSentence = CtrlString.TAB + (FieldDefList[FieldIndex] as SqlIdentityFieldDefinitionString).SqlSentence;
                    }
                    else if (FieldDefList[FieldIndex] is SqlAutoIncrementFieldDefinitionString)
                    {
                        FieldSentence = CtrlString.TAB + (FieldDefList[FieldIndex] as SqlAutoIncrementFieldDefinitionString).SqlSentence;
                    }
                    else
                    {
                        FieldSentence = CtrlString.TAB + FieldDefList[FieldIndex].SqlSentence;
                    }

                    SB_SqlCommand.Append(FieldSentence);
                    // Example: with fields A and B and one key, A and B both end with a comma and
                    // the constraint follows; with no keys B ends without a comma and the list
                    // closes.
                    if (FieldIndex == (FieldDefList.Count - 1))
                    {
                        if (PrimaryKeyList.Count > 0)
                        {
                            SB_SqlCommand.AppendLine(CtrlString.COMMA);
                        }
                        else
                        {
                            SB_SqlCommand.AppendLine();
                        }
                    }
                    else
                    {
                        SB_SqlCommand.AppendLine(CtrlString.COMMA);
                    }
                }

                if (PrimaryKeyList.Count > 0)
                {
                    AddPrimaryKeyConstraint(PhysicalTableName, SB_SqlCommand, true);
                }

                SB_SqlCommand.AppendLine(")");
                SB_SqlCommand.AppendLine("ON [PRIMARY]");

                SqlCommand SqlCommandCreateTable = new SqlCommand(SB_SqlCommand.ToString(), this.DataBaseConnection);
                SqlCommandCreateTable.CommandType = CommandType.Text;

                SqlCommandCreateTable.ExecuteNonQuery();

                Created = true;
            }
            catch (System.Exception e)
            {
                AccessoryLibrary.ShowException(e);
            }

            return Created;
        }

        // If there is change in the field definition or the primary key definition, thetable will be restored in the new definition.
        // But remember user have to remove the old data manually if needs
        private bool CheckTable(string PhysicalTableName)
        {
            // Requires an open connection, which PrepareTable provides; returns true when there is
            // nothing to change or every generated statement ran.
            bool Successful = false;

            if (this.DataBaseConnection == null)
            {
                return Successful;
            }

            StringBuilder SB_ChangeLog = new StringBuilder();
            SB_ChangeLog.AppendLine("Table : " + PhysicalTableName);

            StringBuilder SB_SqlCommand = new StringBuilder();
            SB_SqlCommand.AppendLine("SELECT * FROM " + PhysicalTableName);

            SqlCommand Command = new SqlCommand(SB_SqlCommand.ToString(), this.DataBaseConnection);
            
            // SchemaOnly returns the column metadata without reading rows; the reader must be
            // closed before the ALTER batch below can run on the same connection.
            SqlDataReader SchemaReader = Command.ExecuteReader(System.Data.CommandBehavior.SchemaOnly);

            StringBuilder SB_SqlCommandChangeTableName = new StringBuilder();
            StringBuilder SB_SqlCommandUpdateNewAddColumn = new StringBuilder();    // Numeric value will set to 0 instead of NULL to avoid query error

            // Counts the UPDATE statements queued for new numeric columns; the second batch runs
            // only when it is above zero.
            int UpdateSqlCommandCount = 0;

            if (SchemaReader != null)
            {
                try
                {
                    DataRowCollection StructureInfoCollection = SchemaReader.GetSchemaTable().Rows;

                    // Remove field not in the field definition list
                    for (int StructureIndex = 0; StructureIndex < StructureInfoCollection.Count; StructureIndex++)
                    {
                        // Column names are matched case-insensitively by upper-casing both sides,
                        // so Name and NAME count as the same column.
                        bool ToRemove = true;
                        for (int FieldIndex = 0; FieldIndex < FieldDefList.Count; FieldIndex++)
                        {
                            if (string.Compare(StructureInfoCollection[StructureIndex]["ColumnName"].ToString().ToUpper(), FieldDefList[FieldIndex].FieldName.ToUpper()) == 0)
                            {
                                ToRemove = false;
                                break;
                            }
                        }

                        // A database column with no definition is dropped, data included; its
                        // default constraint named DF_table_column is dropped first because SQL
                        // Server refuses to drop a column that a default is bound to.
                        if (ToRemove)
                        {
                            // Check field default constraint and remove it first

                            string ConstraintDfName = "DF_" + PhysicalTableName + "_" + StructureInfoCollection[StructureIndex]["ColumnName"].ToString().Trim();
                            SB_SqlCommandChangeTableName.AppendLine("IF (OBJECT_ID(" + SqlUtility.GetSqlString(ConstraintDfName) + CtrlString.COMMA + SqlUtility.GetSqlString("D") + ") IS NOT NULL)");
                            SB_SqlCommandChangeTableName.AppendLine("BEGIN");
                            SB_SqlCommandChangeTableName.AppendLine(CtrlString.TAB + "ALTER TABLE " + PhysicalTableName);
                            SB_SqlCommandChangeTableName.AppendLine(CtrlString.TAB + "DROP CONSTRAINT [" + ConstraintDfName + "]");
                            SB_SqlCommandChangeTableName.AppendLine("END");

                            SB_SqlCommandChangeTableName.AppendLine("ALTER TABLE " + PhysicalTableName);
                            SB_SqlCommandChangeTableName.AppendLine("DROP COLUMN " + StructureInfoCollection[StructureIndex]["ColumnName"].ToString());

                            SB_SqlCommandChangeTableName.AppendLine();
                            SB_ChangeLog.AppendLine("Field : " + StructureInfoCollection[StructureIndex]["ColumnName"].ToString() + " is Removed");
                        }
                    }

                    // Modify primary key if it needs to
                    bool PrimaryKeyDropped = false;

                    // Modify field type
                    for (int FieldIndex = 0; FieldIndex < FieldDefList.Count; FieldIndex++)
                    {
                        bool NewFieldToAdd = true;
                        for (int StructureIndex = 0; StructureIndex < StructureInfoCollection.Count; StructureIndex++)
                        {
                            if (string.Compare(StructureInfoCollection[StructureIndex]["ColumnName"].ToString().ToUpper(), FieldDefList[FieldIndex].FieldName.ToUpper()) == 0)
                            {
                                NewFieldToAdd = false;
                                // The type test compares the schema's DataTypeName with the
                                // SqlDbType name, both upper-cased; for example nvarchar and
                                // NVarChar match, while an int column against BigInt differs.
                                bool ColumnTypeDiff = (string.Compare(StructureInfoCollection[StructureIndex]["DataTypeName"].ToString().ToUpper(), FieldDefList[FieldIndex].FieldType.ToString().ToUpper()) != 0);
                                if (!ColumnTypeDiff)
                                {
                                    switch (FieldDefList[FieldIndex].FieldType)
                                    {
                                        case System.Data.SqlDbType.Char:
                                        case System.Data.SqlDbType.NChar:
                                        case System.Data.SqlDbType.NVarChar:
                                        case System.Data.SqlDbType.VarChar:
                                            // For these text types the length must match as well,
                                            // so nvarchar(50) against a definition length of 100
                                            // counts as a change.
                                            ColumnTypeDiff = (int.Parse(StructureInfoCollection[StructureIndex]["ColumnSize"].ToString()) != FieldDefList[FieldIndex].FieldLength);
                                            break;
                                    }
                                }

                                if (!ColumnTypeDiff)
                                {
                                    // XOR flags a change when exactly one side allows NULL, for
                                    // example a nullable column against a definition with NullAble
                                    // false.
                                    ColumnTypeDiff = bool.Parse(StructureInfoCollection[StructureIndex]["AllowDBNull"].ToString()) ^ FieldDefList[FieldIndex].NullAble;
                                }

                                if (ColumnTypeDiff)
                                {
                                    // The primary key is dropped at most once per call;
                                    // PrimaryKeyDropped stops a second changed key field from
                                    // emitting another DROP and makes the key be rebuilt after all
                                    // changes.
                                    if (!PrimaryKeyDropped)
                                    {
                                        // Check primary key first if it is part of the modifying field
                                        bool IsInPrimaryKey = false;
                                        if (PrimaryKeyList.Count > 0)
                                        {
                                            foreach (string PrimaryKeyName in PrimaryKeyList)
                                            {
                                                if (string.Compare(PrimaryKeyName.ToString().ToUpper(), FieldDefList[FieldIndex].FieldName.ToUpper()) == 0)
                                                {
                                                    IsInPrimaryKey = true;
                                                    break;
                                                }
                                            }
                                        }

                                        // A key column cannot be altered while the PK_ constraint
                                        // exists, so the constraint is dropped first, guarded by a
                                        // sys.indexes check so the script still runs when it is
                                        // absent.
                                        if (IsInPrimaryKey)
                                        {
                                            string PrimaryKeyName = "PK_" + PhysicalTableName;
                                            SB_SqlCommandChangeTableName.AppendLine("IF EXISTS (SELECT * FROM sys.indexes WHERE object_id = OBJECT_ID(" + SqlUtility.GetSqlString(PhysicalTableName) + ") AND name = " + SqlUtility.GetSqlString(PrimaryKeyName) + ")");
                                            SB_SqlCommandChangeTableName.AppendLine("BEGIN");
                                            SB_SqlCommandChangeTableName.AppendLine(CtrlString.TAB + "ALTER TABLE " + PhysicalTableName);
                                            SB_SqlCommandChangeTableName.AppendLine(CtrlString.TAB + "DROP CONSTRAINT [" + PrimaryKeyName + "]");
                                            SB_SqlCommandChangeTableName.AppendLine("END");
                                            SB_ChangeLog.AppendLine("Primary Key is dropped");
                                            PrimaryKeyDropped = true;
                                        }
                                    }

                                    // Check and drop field default constraint first
                                    string ConstraintDfName = "DF_" + PhysicalTableName + "_" + StructureInfoCollection[StructureIndex]["ColumnName"].ToString().Trim();
                                    SB_SqlCommandChangeTableName.AppendLine("IF (OBJECT_ID(" + SqlUtility.GetSqlString(ConstraintDfName) + CtrlString.COMMA + SqlUtility.GetSqlString("D") + ") IS NOT NULL)");
                                    SB_SqlCommandChangeTableName.AppendLine("BEGIN");
                                    SB_SqlCommandChangeTableName.AppendLine(CtrlString.TAB + "ALTER TABLE " + PhysicalTableName);
                                    SB_SqlCommandChangeTableName.AppendLine(CtrlString.TAB + "DROP CONSTRAINT [" + ConstraintDfName + "]");
                                    SB_SqlCommandChangeTableName.AppendLine("END");

                                    SB_SqlCommandChangeTableName.AppendLine("ALTER TABLE " + PhysicalTableName);
                                    // ALTER COLUMN reuses the definition's SqlSentence, so that
                                    // text must be valid in CREATE TABLE, in ALTER COLUMN and in
                                    // ADD alike.
                                    SB_SqlCommandChangeTableName.AppendLine("ALTER COLUMN " + FieldDefList[FieldIndex].SqlSentence);

                                    SB_ChangeLog.AppendLine("Field : " + FieldDefList[FieldIndex].FieldName + " is Modified");
                                }

                                // Once the matching column is found the inner scan stops.
                                break;
                            }
                        } // for (int StructureIndex = 0; StructureIndex < StructureInfoCollection.Count; StructureIndex++)

                        // Add new field not in the data base yet
                        if (NewFieldToAdd)
                        {
                            // A definition with no matching column is added with ALTER TABLE ADD.
                            SB_SqlCommandChangeTableName.AppendLine("ALTER TABLE " + PhysicalTableName);
                            SB_SqlCommandChangeTableName.AppendLine("ADD " + FieldDefList[FieldIndex].SqlSentence);

                            // For these types existing rows get 0 instead of NULL in the new
                            // column; all other types, text and dates included, are left NULL.
                            switch(FieldDefList[FieldIndex].FieldType)
                            {
                                case System.Data.SqlDbType.Bit:
                                case System.Data.SqlDbType.Int:
                                case System.Data.SqlDbType.Float:
                                case System.Data.SqlDbType.Decimal:
                                case System.Data.SqlDbType.BigInt:
                                case System.Data.SqlDbType.Binary:
                                    SB_SqlCommandUpdateNewAddColumn.AppendLine("UPDATE " + PhysicalTableName);
                                    SB_SqlCommandUpdateNewAddColumn.AppendLine("SET " + FieldDefList[FieldIndex].FieldName + " = 0");
                                    UpdateSqlCommandCount++;
                                    break;
                            } // switch(FieldDefList[FieldIndex].FieldType)

                            SB_ChangeLog.AppendLine("Field : " + FieldDefList[FieldIndex].FieldName + " is Added");
                        }
                    }

                    // Add new primary key if it needs to
                    if (PrimaryKeyDropped)
                    {
                        // The key is rebuilt from PrimaryKeyList after all ALTER COLUMN
                        // statements, so it is created on the columns in their new form.
                        AddPrimaryKeyConstraint(PhysicalTableName, SB_SqlCommandChangeTableName, false);
                        SB_ChangeLog.AppendLine("Primary Key is rebuilt");
                    }
                }
                catch (System.Exception e)
                {
                    AccessoryLibrary.ShowException(e);
                }
                finally
                {
                    // Closed in finally so the connection is free for the batches below even when
                    // reading the schema fails.
                    SchemaReader.Close();
                }
            }

            // All drops, alters and adds run as one batch; when nothing differs no command runs
            // and the call still counts as successful.
            if (SB_SqlCommandChangeTableName.Length > 0)
            {
                try
                {
                    SqlCommand UpdateCommand = new SqlCommand(SB_SqlCommandChangeTableName.ToString(), this.DataBaseConnection);
                    UpdateCommand.CommandType = CommandType.Text;

                    UpdateCommand.ExecuteNonQuery();

                    if (UpdateSqlCommandCount > 0)
                    {
                        // The UPDATE statements run only after the ALTER batch has completed, so
                        // the columns they set already exist.
                        UpdateCommand = new SqlCommand(SB_SqlCommandUpdateNewAddColumn.ToString(), this.DataBaseConnection);
                        UpdateCommand.CommandType = CommandType.Text;

                        UpdateCommand.ExecuteNonQuery();
                    }

                    Successful = true;
                }
                catch (System.Exception e)
                {
                    AccessoryLibrary.ShowException(e);
                }
            }
            else
            {
                Successful = true;
            }

            return Successful;
        }

        // If the DataTable dose not empty, the changes will be updated to the physical table
        // return value indicating the number of records updated
        public virtual int UpdateTable()
        {
            // Returns 0 for Stat tables, when nothing was loaded, or when Update throws.
            int Result = 0;
            if (this.TableType == DataTableType.Stat)
            {
                return Result;
            }

            if (Table != null)
            {
                if (DataAdapter != null)
                {
                    if (MutexUpdateTable.WaitOne())
                    {
                        try
                        {
                            // Update sends every Added, Modified and Deleted row of Table to the
                            // database through the adapter's commands and returns the number of
                            // rows affected; for example two edited rows and one new row return 3.
                            Result = DataAdapter.Update(Table);
                        }
                        catch (System.Exception e)
                        {
                            AccessoryLibrary.ShowException(e);
                        }
                        finally
                        {
                            MutexUpdateTable.ReleaseMutex();
                        }
                    }
                }
            }

            return (Result);
        }
     }
}

/*
 * Maps two SQL Server tables, Station and StatusDef, onto in-memory DataTables through the shared
 * DataTableControl base. Each control declares its columns and primary key in its constructor,
 * builds a SELECT for LoadTable, and then looks rows up by key in the loaded Table. Station rows
 * are turned into StationRecordControl objects for callers and written back from them. Before a
 * Station row is saved or handed out, StuffDefault fills in missing values. Most lookups load the
 * table on first use when Table is still null, and write-backs go through the base UpdateTable.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Data;
using System.Data.SqlClient;

using ClassLibraryBase;

namespace ClassLibraryGenericDataBase
{
    #region "Station.Table"
    /// <summary>
    /// Column definitions, the key, loading, defaulting and record round-tripping for the Station
    /// table. Every lookup uses the Station code as the key.
    /// </summary>
    public class StationTableControl : DataTableControl
    {
        /// <summary>
        /// Every use in this class goes through ToString, so the member names are the column names
        /// and the numeric values play no part there. StationCaption has no column definition; it
        /// exists only as the alias computed in LoadTable.
        /// </summary>
        public enum FieldName
        {
            Station = 0,
            StationName = 1,
            StationDescription = 2,
            StationCaption = 3,
            Logger = 4,
            MPTR = 5,
            MPTRHiRes = 6,
            DataPeriod = 7,
            Password = 8,
            LoggerModelString = 9,
            FileDescriptorCRC = 10,
            IsLittleEndian = 11,
            FileDescriptorType = 12,
            DateTimeField = 13,
            DateTimeFieldDataType = 14,
            DateTimeFieldValueType = 15,
            StatusField = 16,
            StatusFieldDataType = 17,
            StatusFieldValueType = 18,
            ApiKey = 19,
            SerialNumber = 20,
            TimeZoneID = 21,
            TimeZoneOffsetInMilliSecond = 22,
            DayLightSaving = 23,
            ConnectionType = 24,
            CommPort = 25,
            BaudRate = 26,
            UseDialUp = 27,
            PhoneNumber = 28,
            PortInitCommand = 29,
            ModemInitCommand = 30,
            UseSerialSwitch = 31,
            SerialSwitchCode = 32,
            TCPIPaddress = 33,
            TCPIPport = 34,
            EnableQueue = 35,
            ExcludeAvg = 36,
            ExcludeGraphix = 37,
            SiteServerName = 38,
            SiteDataBaseName = 39,
            SiteDataBaseUserID = 40,
            SiteDataBaseUserPWD = 41,
            SiteDataBaseVersion = 42
        }

        public static string GetTableName()
        { return DataTableType.Station.ToString(); }

        /// <summary>
        /// Definitions are registered in a different order from the enum numbering; only the names
        /// matter. Numeric, bit and bigint columns pass a size of 0, while NChar and NVarChar
        /// columns pass their character length. Station is the only column created as non-nullable,
        /// and it becomes the primary key.
        /// </summary>
        public StationTableControl(SqlConnection DataBaseConnection, DataSet ThisDataSet)
            : base(DataBaseConnection, ThisDataSet, DataTableType.Station)
        {
            // Clears any definitions already held so that the list below is the complete column
            // set for this control.
            ClearFieldDefinition();
            // The key column's width is read from the static StationLength when the constructor
            // runs, so changing StationLength affects only controls built afterwards.
            this.AddFieldDefinition(new SqlFieldDefinitonString(FieldName.Station.ToString(), SqlDbType.NChar, StationLength, false));
            this.AddFieldDefinition(new SqlFieldDefinitonString(FieldName.StationName.ToString(), SqlDbType.NVarChar, 50, true));
            this.AddFieldDefinition(new SqlFieldDefinitonString(FieldName.StationDescription.ToString(), SqlDbType.NVarChar, 200, true));
            this.AddFieldDefinition(new SqlFieldDefinitonString(FieldName.Logger.ToString(), SqlDbType.NVarChar, 50, true));
            this.AddFieldDefinition(new SqlFieldDefinitonString(FieldName.MPTR.ToString(), SqlDbType.Int, 0, true));
            this.AddFieldDefinition(new SqlFieldDefinitonString(FieldName.MPTRHiRes.ToString(), SqlDbType.Int, 0, true));
            this.AddFieldDefinition(new SqlFieldDefinitonString(FieldName.DataPeriod.ToString(), SqlDbType.Int, 0, true));
            this.AddFieldDefinition(new SqlFieldDefinitonString(FieldName.Password.ToString(), SqlDbType.NVarChar, 50, true));
            this.AddFieldDefinition(new SqlFieldDefinitonString(FieldName.ConnectionType.ToString(), SqlDbType.NVarChar, 20, true));
            this.AddFieldDefinition(new SqlFieldDefinitonString(FieldName.CommPort.ToString(), SqlDbType.NVarChar, 50, true));
            this.AddFieldDefinition(new SqlFieldDefinitonString(FieldName.BaudRate.ToString(), SqlDbType.Int, 0, true));
            this.AddFieldDefinition(new SqlFieldDefinitonString(FieldName.TCPIPaddress.ToString(), SqlDbType.NVarChar, 100, true));
            this.AddFieldDefinition(new SqlFieldDefinitonString(FieldName.TCPIPport.ToString(), SqlDbType.Int, 0, true));
            this.AddFieldDefinition(new SqlFieldDefinitonString(FieldName.UseDialUp.ToString(), SqlDbType.Bit, 0, true));
            this.AddFieldDefinition(new SqlFieldDefinitonString(FieldName.PhoneNumber.ToString(), SqlDbType.NVarChar, 50, true));
            this.AddFieldDefinition(new SqlFieldDefinitonString(FieldName.UseSerialSwitch.ToString(), SqlDbType.Bit, 0, true));
            this.AddFieldDefinition(new SqlFieldDefinitonString(FieldName.SerialSwitchCode.ToString(), SqlDbType.NChar, 1, true));
            this.AddFieldDefinition(new SqlFieldDefinitonString(FieldName.PortInitCommand.ToString(), SqlDbType.NVarChar, 50, true));
            this.AddFieldDefinition(new SqlFieldDefinitonString(FieldName.ModemInitCommand.ToString(), SqlDbType.NVarChar, 50, true));
            this.AddFieldDefinition(new SqlFieldDefinitonString(FieldName.EnableQueue.ToString(), SqlDbType.Bit, 0, true));
            this.AddFieldDefinition(new SqlFieldDefinitonString(FieldName.ExcludeAvg.ToString(), SqlDbType.NVarChar, 50, true));
            this.AddFieldDefinition(new SqlFieldDefinitonString(FieldName.ExcludeGraphix.ToString(), SqlDbType.NVarChar, 50, true));
            this.AddFieldDefinition(new SqlFieldDefinitonString(FieldName.SiteServerName.ToString(), SqlDbType.NVarChar, 50, true));
            this.AddFieldDefinition(new SqlFieldDefinitonString(FieldName.SiteDataBaseName.ToString(), SqlDbType.NVarChar, 50, true));
            this.AddFieldDefinition(new SqlFieldDefinitonString(FieldName.SiteDataBaseUserID.ToString(), SqlDbType.NVarChar, 50, true));
            this.AddFieldDefinition(new SqlFieldDefinitonString(FieldName.SiteDataBaseUserPWD.ToString(), SqlDbType.NVarChar, 50, true));
            this.AddFieldDefinition(new SqlFieldDefinitonString(FieldName.SiteDataBaseVersion.ToString(), SqlDbType.NVarChar, 50, true));

            this.AddFieldDefinition(new SqlFieldDefinitonString(FieldName.LoggerModelString.ToString(), SqlDbType.NVarChar, 50, true));
            this.AddFieldDefinition(new SqlFieldDefinitonString(FieldName.FileDescriptorCRC.ToString(), SqlDbType.Int, 0, true));
            this.AddFieldDefinition(new SqlFieldDefinitonString(FieldName.FileDescriptorType.ToString(), SqlDbType.Int, 0, true));
            this.AddFieldDefinition(new SqlFieldDefinitonString(FieldName.IsLittleEndian.ToString(), SqlDbType.Bit, 0, true));
            this.AddFieldDefinition(new SqlFieldDefinitonString(FieldName.DateTimeField.ToString(), SqlDbType.NVarChar, 10, true));
            this.AddFieldDefinition(new SqlFieldDefinitonString(FieldName.DateTimeFieldDataType.ToString(), SqlDbType.NVarChar, 10, true));
            this.AddFieldDefinition(new SqlFieldDefinitonString(FieldName.DateTimeFieldValueType.ToString(), SqlDbType.NVarChar, 10, true));
            this.AddFieldDefinition(new SqlFieldDefinitonString(FieldName.StatusField.ToString(), SqlDbType.NVarChar, 10, true));
            this.AddFieldDefinition(new SqlFieldDefinitonString(FieldName.StatusFieldDataType.ToString(), SqlDbType.NVarChar, 10, true));
            this.AddFieldDefinition(new SqlFieldDefinitonString(FieldName.StatusFieldValueType.ToString(), SqlDbType.NVarChar, 10, true));
            this.AddFieldDefinition(new SqlFieldDefinitonString(FieldName.ApiKey.ToString(), SqlDbType.NVarChar, 50, true));
            this.AddFieldDefinition(new SqlFieldDefinitonString(FieldName.SerialNumber.ToString(), SqlDbType.NVarChar, 50, true));
            this.AddFieldDefinition(new SqlFieldDefinitonString(FieldName.TimeZoneID.ToString(), SqlDbType.NVarChar, 50, true));
            this.AddFieldDefinition(new SqlFieldDefinitonString(FieldName.TimeZoneOffsetInMilliSecond.ToString(), SqlDbType.BigInt, 0, true));
            this.AddFieldDefinition(new SqlFieldDefinitonString(FieldName.DayLightSaving.ToString(), SqlDbType.Bit, 0, true));
            this.AddPrimaryKey(FieldName.Station.ToString());
        }

        /// <summary>
        /// Public and mutable. Its current value sets the width of the Station NChar column in the
        /// constructor.
        /// </summary>
        public static int StationLength = 20;

        public bool PrepareTable()
        {
            return this.PrepareTable(GetTableName());
        }
        /// <summary>
        /// A null, empty or whitespace code loads every station. Any other code loads at most that
        /// one row. On failure the exception is shown and whatever Table already held is returned,
        /// which may be null.
        /// </summary>
        public DataTable LoadTable(string StationCode)
        {
            try
            {
                StringBuilder SqlCmd = new StringBuilder();
                SqlCmd.AppendLine("SELECT *,");
                // Adds a computed caption such as "Pump A: North site" from StationName, ": " and
                // StationDescription. Under SQL Server's usual NULL handling, a NULL in either
                // column makes the caption NULL.
                SqlCmd.AppendLine(FieldName.StationName.ToString() + "+" + SqlUtility.GetSqlString(": ") + "+" + FieldName.StationDescription.ToString() + " AS " + FieldName.StationCaption.ToString());
                SqlCmd.AppendLine("FROM " + GetTableName());
                if (!String.IsNullOrWhiteSpace(StationCode))
                {
                    SqlCmd.AppendLine("WHERE " + FieldName.Station.ToString() + " = " + SqlUtility.GetSqlString(StationCode));
                }
                SqlCmd.AppendLine("ORDER BY " + FieldName.Station.ToString());
                // Passes Station as the key column so that the later Rows.Find calls in this class
                // can look rows up by station code.
                this.LoadTable(GetTableName(), SqlCmd.ToString(), new string[] { FieldName.Station.ToString() }, null);
            }
            catch (Exception ex)
            {
                AccessoryLibrary.ShowException(ex);
            }
            return this.Table;
        }
        /// <summary>
        /// Deletes the row directly in the database. It returns false if there is no connection,
        /// the code is null or empty, the open fails, or the command throws. A true result means
        /// the command ran, even if no row matched. The loaded Table is not changed here.
        /// </summary>
        public bool RemoveRecord(string StationToRemove)
        {
            bool Success = false;
            if (this.DataBaseConnection == null) { return Success; }
            if (String.IsNullOrEmpty(StationToRemove)) { return Success; }
            StringBuilder SqlCmd = new StringBuilder();
            SqlCmd.AppendLine("DELETE FROM " + GetTableName());
            SqlCmd.AppendLine("WHERE " + FieldName.Station.ToString() + " = " + SqlUtility.GetSqlString(StationToRemove));
            SqlCommand Command = new SqlCommand(SqlCmd.ToString(), this.DataBaseConnection);
            Command.CommandType = CommandType.Text;
            // WaitOne has no timeout, so this blocks until the shared update mutex is free. The
            // mutex is released in the finally block whether or not the delete succeeds.
            if (base.MutexUpdateTable.WaitOne())
            {
                // Remembers whether the connection was closed on entry, so that only a connection
                // this method opened is closed again. A caller's already-open connection is left
                // open.
                bool NeedToClose = (this.DataBaseConnection.State == ConnectionState.Closed);
                try
                {
                    if (NeedToClose) this.DataBaseConnection.Open();
                    if (this.DataBaseConnection.State == ConnectionState.Open)
                    {
                        Command.ExecuteNonQuery();
                        Success = true;
                    }
                }
                catch (Exception ex)
                {
                    AccessoryLibrary.ShowException(ex);
                }
                finally
                {
                    if (Command != null) Command.Dispose();
                    if (NeedToClose) this.DataBaseConnection.Close();
                    base.MutexUpdateTable.ReleaseMutex();
                }
            }
            return Success;
        }

        /// <summary>
        /// Replaces a DBNull cell with DefaultValue and returns true only when it did so. An empty
        /// string counts as a value and is left as it is.
        /// </summary>
        private bool ValidateStationField(DataRow Row, FieldName Field, object DefaultValue)
        {
            if (Row[Field.ToString()] is System.DBNull)
            {
                Row[Field.ToString()] = DefaultValue;
                return true;
            }

            return false;
        }
        /// <summary>
        /// Normalises a Station row before it is saved or handed out. It returns true if any cell
        /// was changed, and callers use that result to decide whether to write the row back.
        /// </summary>
        protected override bool StuffDefault(DataRow Row)
        {
            bool HasChanged = false;
            if (Row == null) { return HasChanged; }
            // Runs the logger text through a round trip: parse it to a logger type, then format it
            // back. If the result differs from what is stored, the stored text is replaced with
            // the re-formatted form and the change is counted.
            if (!(Row[FieldName.Logger.ToString()] is System.DBNull))
            {
                string LoggerString = Row[FieldName.Logger.ToString()].ToString();
                string ReFormLoggerString = LoggerTypeSet.GetLoggerTypeString(LoggerTypeSet.GetLoggerType(LoggerString));
                if (String.Compare(LoggerString, ReFormLoggerString) != 0)
                {
                    Row[FieldName.Logger.ToString()] = ReFormLoggerString;
                    HasChanged = true;
                }
            }

            // The non-short-circuit |= makes every default run even after an earlier one has
            // reported a change. With || the remaining null fields would stay null.
            HasChanged |= ValidateStationField(Row, FieldName.StationName, "NewStation");
            HasChanged |= ValidateStationField(Row, FieldName.ConnectionType, ConnectType.DIRECT.ToString());
            HasChanged |= ValidateStationField(Row, FieldName.CommPort, "COM1");
            HasChanged |= ValidateStationField(Row, FieldName.BaudRate, 9600);
            HasChanged |= ValidateStationField(Row, FieldName.TCPIPport, 4001);

            // Finally lets the base class apply its own defaults, and merges its change flag into
            // the result.
            HasChanged |= base.StuffDefault(Row);
            return HasChanged;
        }

        /// <summary>
        /// Builds one record object per loaded row, in the ORDER BY Station order of the last load.
        /// It loads all stations first if nothing is loaded yet, and it relies on that load leaving
        /// Table non-null.
        /// </summary>
        public List<StationRecordControl> PopListOfStation()
        {
            List<StationRecordControl> ListOfStation = new List<StationRecordControl>();
            if (this.Table == null)
            {
                this.LoadTable(String.Empty);
            }
            for (int Ind = 0; Ind < this.Table.Rows.Count; Ind++)
            {
                ListOfStation.Add(new StationRecordControl(this.Table.Rows[Ind]));
            }
            return ListOfStation;
        }

        /// <summary>
        /// Generates a code from the current UTC time using the library's format and culture, so
        /// the result does not depend on the machine's local time zone.
        /// </summary>
        public string GetNewStationCode()
        {
            return DateTime.UtcNow.ToString(AccessoryLibrary.FormatDateTimeForCode, AccessoryLibrary.CultureInfoCtrl);
        }

        /// <summary>
        /// Returns the stored record for StationCode, or a blank record flagged NewStation with a
        /// freshly generated code when no row matches.
        /// </summary>
        public StationRecordControl LoadRecord(string StationCode)
        {
            StationRecordControl ThisRecord = null;
            DataRow MatchedRow = null;
            if (this.Table == null)
            {
                this.LoadTable(null);
            }
            if (this.Table != null)
            {
                MatchedRow = this.Table.Rows.Find(StationCode);
            }
            if (MatchedRow != null)
            {
                // If defaults had to be filled in, the repaired row is written to the database and
                // the table is reloaded. The row is then found again, because the reload replaces
                // the rows and the old DataRow reference would be stale.
                if (this.StuffDefault(MatchedRow))
                {
                    this.UpdateTable();
                    this.LoadTable(null);
                    MatchedRow = this.Table.Rows.Find(StationCode);
                }
            }

            if (MatchedRow == null)
            {
                ThisRecord = new StationRecordControl();
                ThisRecord.NewStation = true;
                ThisRecord.Station = this.GetNewStationCode();
            }
            else
            {
                ThisRecord = new StationRecordControl(MatchedRow);
            }
            return ThisRecord;
        }

        public enum UpdateStatus
        {
            None,
            AddNewDone,
            UpdateDone,
            Existed,
            Error
        }
        /// <summary>
        /// Inserts the record when its Station code is not in the table and updates the row when it
        /// is, committing either way through UpdateTable. Any exception, including a null argument
        /// or a failed save, is swallowed and reported only as UpdateStatus.Error.
        /// </summary>
        public UpdateStatus PushRecordControl(StationRecordControl StationRecordCtrl)
        {
            UpdateStatus SUCCESS = UpdateStatus.None;
            DataRow MatchedRow = null;
            try
            {
                if (this.Table == null)
                {
                    this.LoadTable(null);
                }
                if (this.Table != null)
                {
                    MatchedRow = this.Table.Rows.Find(StationRecordCtrl.Station);
                }
                if (MatchedRow == null)
                {
                    // For a new row, defaults are stuffed before Rows.Add so the inserted row
                    // already holds them. StuffDefault's result is ignored here because
                    // UpdateTable runs in either branch anyway.
                    MatchedRow = this.Table.NewRow();
                    StationRecordCtrl.PushToDataRow(MatchedRow);
                    this.StuffDefault(MatchedRow);
                    this.Table.Rows.Add(MatchedRow);
                    this.UpdateTable();
                    SUCCESS = UpdateStatus.AddNewDone;
                }
                else
                {
                    StationRecordCtrl.PushToDataRow(MatchedRow);
                    this.StuffDefault(MatchedRow);
                    this.UpdateTable();
                    SUCCESS = UpdateStatus.UpdateDone;
                }
            }
            catch
            {
                SUCCESS = UpdateStatus.Error;
            }
            return SUCCESS;
        }
    }
    #endregion

    #region "StatusDef.Table"
    /// <summary>
    /// Plain holder for one StatusDef row. Each field starts as an empty string rather than null.
    /// </summary>
    public class LoggerDefaultStatus
    {
        public string Logger = String.Empty;
        public string Invalid1 = String.Empty;
        public string Invalid2 = String.Empty;
    }
    /// <summary>
    /// Column definitions and lookups for the StatusDef table, which keeps two NVarChar(50) values
    /// per logger, keyed by the Logger column.
    /// </summary>
    public class StatusDefTableControl : DataTableControl
    {
        public enum FieldName
        {
            Logger,
            Invalid1,
            Invalid2
        }
        public static string GetTableName()
        { return DataTableType.StatusDef.ToString(); }

        public StatusDefTableControl(SqlConnection DataBaseConnection, DataSet ThisDataSet)
            : base(DataBaseConnection, ThisDataSet, DataTableType.StatusDef)
        {
            ClearFieldDefinition();
            this.AddFieldDefinition(new SqlFieldDefinitonString(FieldName.Logger.ToString(), SqlDbType.NVarChar, 50, false));
            this.AddFieldDefinition(new SqlFieldDefinitonString(FieldName.Invalid1.ToString(), SqlDbType.NVarChar, 50, true));
            this.AddFieldDefinition(new SqlFieldDefinitonString(FieldName.Invalid2.ToString(), SqlDbType.NVarChar, 50, true));
            this.AddPrimaryKey(FieldName.Logger.ToString());
        }

        public bool PrepareTable()
        {
            return this.PrepareTable(GetTableName());
        }

        /// <summary>
        /// Loads every StatusDef row ordered by Logger, with Logger passed as the key column for
        /// Rows.Find. On failure the exception is shown and the existing Table, possibly null, is
        /// returned.
        /// </summary>
        public DataTable LoadTable()
        {
            try
            {
                StringBuilder SqlCmd = new StringBuilder();
                SqlCmd.AppendLine("SELECT * ");
                SqlCmd.AppendLine("FROM     " + GetTableName());
                SqlCmd.AppendLine("ORDER BY " + FieldName.Logger.ToString());
                this.LoadTable(GetTableName(), SqlCmd.ToString(), new string[] { FieldName.Logger.ToString() }, null);
            }
            catch (Exception ex)
            {
                AccessoryLibrary.ShowException(ex);
            }
            return this.Table;
        }

        /// <summary>
        /// Returns the row for Logger, or null when there is no match or the table could not be
        /// loaded. The returned row belongs to the shared Table, so edits to it affect that Table.
        /// </summary>
        public DataRow GetDefaultStatus(string Logger)
        {
            DataRow MatchedRow = null;
            try
            {
                if (this.Table == null)
                {
                    this.LoadTable();
                }
                if (this.Table != null)
                {
                    MatchedRow = this.Table.Rows.Find(Logger);
                }
            }
            catch (Exception ex)
            {
                AccessoryLibrary.ShowException(ex);
            }
            return MatchedRow;
        }
        /// <summary>
        /// Inserts a row with the given values only when Logger has no row yet, and commits it at
        /// once. An existing row is left untouched even if its values differ. It returns true only
        /// when a row was inserted; if loading fails, the exception is shown and false is returned.
        /// </summary>
        public bool CheckDefaultStatus(string Logger, string Invalid1, string Invalid2)
        {
            bool HasChanged = false;
            try
            {
                if (this.Table == null)
                {
                    this.LoadTable();
                }
                DataRow MatchedRow = this.Table.Rows.Find(Logger);
                if (MatchedRow == null)
                {
                    MatchedRow = this.Table.NewRow();
                    MatchedRow[FieldName.Logger.ToString()] = Logger;
                    MatchedRow[FieldName.Invalid1.ToString()] = (Invalid1);
                    MatchedRow[FieldName.Invalid2.ToString()] = (Invalid2);
                    this.Table.Rows.Add(MatchedRow);
                    this.UpdateTable();
                    HasChanged = true;
                }
            }
            catch (Exception ex)
            {
                AccessoryLibrary.ShowException(ex);
            }
            return HasChanged;
        }
        /// <summary>
        /// Inserts or overwrites the row for Logger, but only in the loaded Table. Unlike
        /// CheckDefaultStatus, it does not call UpdateTable, so writing the change to the database
        /// happens only on a later UpdateTable call. A true result means the in-memory row was set.
        /// </summary>
        public bool SetDefaultStatus(string Logger, string Invalid1, string Invalid2)
        {
            bool Success = false;
            try
            {
                if (this.Table == null)
                {
                    this.LoadTable();
                }
                bool AddNew = false;
                DataRow MatchedRow = this.Table.Rows.Find(Logger);
                if (MatchedRow == null)
                {
                    MatchedRow = this.Table.NewRow();
                    AddNew = true;
                }
                // Logger is assigned on both paths. For a matched row it rewrites the same key
                // value, and for a new row it supplies the key before Rows.Add.
                MatchedRow[FieldName.Logger.ToString()] = Logger;
                MatchedRow[FieldName.Invalid1.ToString()] = Invalid1;
                MatchedRow[FieldName.Invalid2.ToString()] = Invalid2;
                if (AddNew)
                {
                    this.Table.Rows.Add(MatchedRow);
                }
                Success = true;
            }
            catch (Exception ex)
            {
                AccessoryLibrary.ShowException(ex);
            }
            return Success;
        }

    }
    #endregion



}

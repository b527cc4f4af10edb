/*
 * Keeps time-series rows in SQL Server, one physical table per channel and table type, each row
 * holding a timestamp key, a value, an outlier flag and a max and min. Alongside them is a status
 * table, shared by every channel of the same table type, that holds one status per timestamp.
 * Reads join the two tables on the timestamp over a date range. Writes pop a calculated value from
 * each ChannelProcessor and send one T-SQL batch that inserts a row whose timestamp is missing
 * and, when overwriting is allowed, updates it otherwise. Every write, and the max-date query,
 * runs while holding MutexUpdateTable, and each method opens the connection only when it found it
 * closed and closes it again when done.
 */
using System.Data;
using System.Data.SqlClient;
using System.Text;
using System;
using System.Collections.Generic;
using ClassLibraryBase;
using System.ComponentModel;

namespace ClassLibraryGenericDataBase
{
    /// <summary>
    /// Adds the value-table schema and the SQL that reads and writes it to the shared
    /// DataTableControl machinery (connection, Table, mutex, field definitions).
    /// </summary>
    public class ValueTableControl : DataTableControl
    {
        /// <summary>
        /// Column names of the DataTable that LoadTable fills. Status comes from the status table
        /// through the join, which is why only this enum has it; the other names are spelled the
        /// same as in FieldName, so FieldName lookups still find those columns.
        /// </summary>
        public enum LogicalFieldName
        {
            DateTime,
            Value,
            Outlier,
            MaxValue,
            MinValue,
            Status,
        }

        /// <summary>
        /// Physical column names of a channel's value table. The constructor's field definitions
        /// and all generated SQL use them.
        /// </summary>
        public enum FieldName
        {
            DateTime,
            Value,
            Outlier,
            MaxValue,
            MinValue,
        }

        /// <summary>
        /// The logical name is only the table type's name, and LoadTable uses it as the DataTable
        /// name.
        /// </summary>
        public static string GetLogicalTableName(DataTableType TableType)
        {
            return TableType.ToString();
        }

        /// <summary>
        /// The channel's TableName goes after the type name, so a type named A with CP.TableName
        /// "B" gives the physical table "AB". Each channel therefore has its own table per type.
        /// </summary>
        public static string GetPhysicalTableName(ChannelProcessor CP, DataTableType TableType)
        {
            return TableType.ToString() + CP.TableName;
        }

        public DataSetDateTime DateTimeMode = DataSetDateTime.UnspecifiedLocal;

        /// <summary>
        /// The range starts inverted (Begin at MaxValue, End at MinValue), so the first pushed time
        /// sets both ends. If nothing was pushed, Begin stays later than End, and callers can test
        /// for that.
        /// </summary>
        public DateTime ConvertDateBegin = DateTime.MaxValue;
        public DateTime ConvertDateEnd = DateTime.MinValue;

        public ValueTableControl(SqlConnection DataBaseConnection, DataSet ThisDataSet, DataTableType TableType)
            : base(DataBaseConnection, ThisDataSet, TableType)
        {
            // The base definitions are cleared first so that only the five columns below describe
            // the table.
            this.ClearFieldDefinition();

            // The last argument is false only for DateTime, the primary-key column; the value,
            // flag and limit columns get true.
            this.AddFieldDefinition(new SqlFieldDefinitonString(FieldName.DateTime.ToString(), SqlDbType.DateTime, 0, false));
            this.AddFieldDefinition(new SqlFieldDefinitonString(FieldName.Value.ToString(), SqlDbType.Float, 0, true));
            this.AddFieldDefinition(new SqlFieldDefinitonString(FieldName.Outlier.ToString(), SqlDbType.Bit, 0, true));
            this.AddFieldDefinition(new SqlFieldDefinitonString(FieldName.MaxValue.ToString(), SqlDbType.Float, 0, true));
            this.AddFieldDefinition(new SqlFieldDefinitonString(FieldName.MinValue.ToString(), SqlDbType.Float, 0, true));

            // One row per timestamp per physical table. The IF NOT EXISTS checks in
            // UpdateValueRecord rely on this same key.
            this.AddPrimaryKey(FieldName.DateTime.ToString());
        }

        /// <summary>
        /// Prepares the base table under this channel's physical name for the current table type.
        /// </summary>
        public bool PrepareTable(ChannelProcessor CP)
        {
            return this.PrepareTable(GetPhysicalTableName(CP, this.TableType));
        }

        /// <summary>
        /// SearchDate must hold at least two entries: [0] is the inclusive lower bound and [1] the
        /// inclusive upper bound. The comma join with the status table works as an inner join, so a
        /// timestamp with no status row is left out of the result. Rows come back ordered by time,
        /// with the columns aliased to LogicalFieldName.
        /// </summary>
        public DataTable LoadTable(DateTime[] SearchDate, ChannelProcessor CP)
        {
            StringBuilder Buffer = new StringBuilder();
            string PhysicalTable = GetPhysicalTableName(CP, this.TableType);
            string StatusTableName = StatusTableControl.GetTableName(this.TableType);

            Buffer.AppendLine("SELECT   " + PhysicalTable + CtrlString.DOT + FieldName.DateTime.ToString() + " AS [" + LogicalFieldName.DateTime.ToString() + "]" + CtrlString.COMMA);
            Buffer.AppendLine("         " + PhysicalTable + CtrlString.DOT + FieldName.Value.ToString() + " AS [" + LogicalFieldName.Value.ToString() + "]" + CtrlString.COMMA);
            Buffer.AppendLine("         " + PhysicalTable + CtrlString.DOT + FieldName.Outlier.ToString() + " AS [" + LogicalFieldName.Outlier.ToString() + "]" + CtrlString.COMMA);
            Buffer.AppendLine("         " + PhysicalTable + CtrlString.DOT + FieldName.MaxValue.ToString() + " AS [" + LogicalFieldName.MaxValue.ToString() + "]" + CtrlString.COMMA);
            Buffer.AppendLine("         " + PhysicalTable + CtrlString.DOT + FieldName.MinValue.ToString() + " AS [" + LogicalFieldName.MinValue.ToString() + "]" + CtrlString.COMMA);
            Buffer.AppendLine("         " + StatusTableName + CtrlString.DOT + StatusTableControl.FieldName.Status.ToString() + " AS [" + LogicalFieldName.Status.ToString() + "]");
            Buffer.AppendLine("FROM     " + PhysicalTable + CtrlString.COMMA + StatusTableName);
            Buffer.AppendLine("WHERE   (" + PhysicalTable + CtrlString.DOT + FieldName.DateTime.ToString() + " >= @Param1)");
            Buffer.AppendLine("  AND   (" + PhysicalTable + CtrlString.DOT + FieldName.DateTime.ToString() + " <= @Param2)");
            // This join condition pairs each value row with the status row of the same timestamp;
            // the range filter applies only to the value table's time.
            Buffer.AppendLine("  AND   (" + PhysicalTable + CtrlString.DOT + FieldName.DateTime.ToString() + " = " + StatusTableName + CtrlString.DOT + StatusTableControl.FieldName.DateTime.ToString() + ")");
            Buffer.AppendLine("ORDER BY " + PhysicalTable + CtrlString.DOT + FieldName.DateTime.ToString());

            try
            {
                // DateTime is passed as the key column, and the two bounds are bound as typed
                // DateTime parameters rather than placed in the text.
                this.LoadTable(GetLogicalTableName(this.TableType), Buffer.ToString(), new string[] { FieldName.DateTime.ToString() },
                    new SearchKeyPair[] { new SearchKeyPair(new SqlParameter("@Param1", SqlDbType.DateTime), SearchDate[0]), 
                                          new SearchKeyPair(new SqlParameter("@Param2", SqlDbType.DateTime), SearchDate[1])});
            }
            catch (Exception SqlEx)
            {
                // On failure the exception is shown and the method still returns Table as it stood
                // before the call.
                AccessoryLibrary.ShowException(SqlEx);
            }

            return this.Table;
        }

        /// <summary>
        /// PushConvertDateTime only widens the range, so call this before each new conversion run;
        /// otherwise the last run's bounds carry over.
        /// </summary>
        public void InitConvertDateTime()
        {
            this.ConvertDateBegin = DateTime.MaxValue;
            this.ConvertDateEnd = DateTime.MinValue;
        }

        /// <summary>
        /// Widens the range to include Value. For example, pushing 10:00, then 09:00, then 11:00
        /// leaves Begin at 09:00 and End at 11:00.
        /// </summary>
        private void PushConvertDateTime(DateTime Value)
        {
            if (Value < this.ConvertDateBegin) { this.ConvertDateBegin = Value; }
            if (Value > this.ConvertDateEnd) { this.ConvertDateEnd = Value; }
        }

        /// <summary>
        /// Reads the DateTime, Value and Status columns of OriginalTable by the names of
        /// ValueTableControl0512.FieldName and writes each row through this channel with overwrite
        /// allowed. Worker is polled before each row; a pending cancellation stops the loop and
        /// returns Cancel, and the rows already written stay written.
        /// </summary>
        public ConvertResultType ConvertRecordInThread(ChannelProcessor CP, DataTable OriginalTable, BackgroundWorker Worker, DelegateReportConvertDataBase Report)
        {
            ConvertResultType Result = ConvertResultType.Normal;
            // The connection is opened once for the whole loop. UpdateValueRecord opens the
            // connection only when it is closed, so it does not open and close it again for every
            // row.
            bool NeedCloseConnection = (this.DataBaseConnection.State == ConnectionState.Closed);

            try
            {
                if (NeedCloseConnection) { this.DataBaseConnection.Open(); }

                if (this.DataBaseConnection.State == ConnectionState.Open)
                {
                    int ReportCount = 0;

                    for (int i = 0; i < OriginalTable.Rows.Count; i++)
                    {
                        if (Worker.CancellationPending)
                        {
                            Result = ConvertResultType.Cancel; break;
                        }

                        // A row whose cast or conversion throws is skipped by the empty catch
                        // below, and the loop goes on to the next row.
                        if (OriginalTable.Rows[i][ValueTableControl0512.FieldName.DateTime.ToString()] != null)
                        {
                            try
                            {
                                DateTime ReadTime = (DateTime)OriginalTable.Rows[i][ValueTableControl0512.FieldName.DateTime.ToString()];

                                // Report runs when the counter passes 100 and then the counter
                                // restarts. With a Report delegate, the 101st, 202nd, 303rd row
                                // and so on are reported, passing the total row count and the
                                // current index i.
                                ReportCount++;
                                if ((Report != null) && (ReportCount > 100))
                                {
                                    Report(CP, OriginalTable.Rows.Count, i, ReadTime); ReportCount = 0;
                                }

                                // The range is widened before the write. It therefore covers each
                                // row whose timestamp was read, even one the database then
                                // rejects, since UpdateValueRecord handles its own errors.
                                this.PushConvertDateTime(ReadTime);

                                // The value is cast straight to double and the status is taken as
                                // text; max and min are passed as 0.0 and the outlier flag as
                                // false. UpdateValueRecord pops this prepared value right away.
                                CP.PrepareCalculatedValue(DataTableType.None, ReadTime, 
                                    (double)OriginalTable.Rows[i][ValueTableControl0512.FieldName.Value.ToString()], 0.0, 0.0, 
                                    OriginalTable.Rows[i][ValueTableControl0512.FieldName.Status.ToString()].ToString(), false);

                                this.UpdateValueRecord(CP, OverWriteOption.Allowed);
                            }
                            catch { }
                        }
                    }
                }
            }
            catch (Exception SqlEx)
            {
                AccessoryLibrary.ShowException(SqlEx);
            }
            finally
            {
                // The connection is closed only when this method opened it.
                if (NeedCloseConnection) { this.DataBaseConnection.Close(); }
            }

            return Result;
        }

        public int UpdateValueRecord(ChannelProcessor CP, OverWriteOption OverWriteState)
        {
            int RecordsAffected = 0;
            if ((this.DataBaseConnection == null) || (CP == null)) { return RecordsAffected; }

            AvgRecData CalculatedValue = CP.PopCalculatedValue();
            if (CalculatedValue.DataDateTime > DateTime.MinValue)
            {
                // A formatted, quoted text literal of the same timestamp is what gets inserted,
                // while the existence checks and UPDATE filters match through the typed @Param1.
                string DataDateTime = SqlUtility.GetSqlString(CalculatedValue.DataDateTime.ToString(AccessoryLibrary.FormatSqlDateTime, AccessoryLibrary.SqlCultureInfoCtrl));

                StringBuilder SqlCommandText = new StringBuilder();

                // The status table name depends only on TableType, so every channel of this type
                // shares the row written here.
                SqlCommandText.AppendLine("IF NOT EXISTS (SELECT * FROM " + StatusTableControl.GetTableName(this.TableType) + " WHERE " + StatusTableControl.FieldName.DateTime.ToString() + " = @Param1)");
                SqlCommandText.AppendLine("BEGIN");
                SqlCommandText.AppendLine("   INSERT [" + StatusTableControl.GetTableName(this.TableType) + "]");
                SqlCommandText.AppendLine("      (" + StatusTableControl.FieldName.DateTime.ToString() + CtrlString.COMMA + StatusTableControl.FieldName.Status.ToString() + ")");
                SqlCommandText.AppendLine("   VALUES");
                SqlCommandText.AppendLine("      (" + DataDateTime + CtrlString.COMMA + SqlUtility.GetSqlString(CalculatedValue.Status) + ") ");
                SqlCommandText.AppendLine("END");
                // Without overwrite no ELSE branch is emitted, so an existing status row stays
                // unchanged.
                if (OverWriteState == OverWriteOption.Allowed)
                {
                    SqlCommandText.AppendLine("ELSE BEGIN");
                    SqlCommandText.AppendLine("   UPDATE [" + StatusTableControl.GetTableName(this.TableType) + "]");
                    SqlCommandText.AppendLine("      SET " + StatusTableControl.FieldName.Status.ToString() + "=" + SqlUtility.GetSqlString(CalculatedValue.Status));
                    SqlCommandText.AppendLine("   WHERE " + StatusTableControl.FieldName.DateTime.ToString() + " = @Param1");
                    SqlCommandText.AppendLine("END");
                }

                SqlCommandText.AppendLine("IF NOT EXISTS (SELECT * FROM " + GetPhysicalTableName(CP, TableType) + " WHERE " + FieldName.DateTime.ToString() + " = @Param1)");
                SqlCommandText.AppendLine("BEGIN");
                SqlCommandText.AppendLine("   INSERT [" + GetPhysicalTableName(CP, TableType) + "]");
                SqlCommandText.AppendLine("      (" + FieldName.DateTime.ToString() + CtrlString.COMMA + FieldName.Value.ToString() + CtrlString.COMMA + FieldName.MaxValue.ToString() + CtrlString.COMMA + FieldName.MinValue.ToString() + CtrlString.COMMA + FieldName.Outlier.ToString() + ")");
                SqlCommandText.AppendLine("   VALUES");
                // The two branches differ only in the Outlier literal written to the Bit column:
                // '1' when flagged, '0' otherwise.
                if (CalculatedValue.Outlier)
                {
                    SqlCommandText.AppendLine("      (" + DataDateTime + CtrlString.COMMA + SqlUtility.GetSqlString(CalculatedValue.Value.ToString(AccessoryLibrary.SqlCultureInfoCtrl)) + CtrlString.COMMA + SqlUtility.GetSqlString(CalculatedValue.MaxValue.ToString(AccessoryLibrary.SqlCultureInfoCtrl)) + CtrlString.COMMA + SqlUtility.GetSqlString(CalculatedValue.MinValue.ToString(AccessoryLibrary.SqlCultureInfoCtrl)) + CtrlString.COMMA + SqlUtility.GetSqlString("1") + ")");
                }
                else
                {
                    SqlCommandText.AppendLine("      (" + DataDateTime + CtrlString.COMMA + SqlUtility.GetSqlString(CalculatedValue.Value.ToString(AccessoryLibrary.SqlCultureInfoCtrl)) + CtrlString.COMMA + SqlUtility.GetSqlString(CalculatedValue.MaxValue.ToString(AccessoryLibrary.SqlCultureInfoCtrl)) + CtrlString.COMMA + SqlUtility.GetSqlString(CalculatedValue.MinValue.ToString(AccessoryLibrary.SqlCultureInfoCtrl)) + CtrlString.COMMA + SqlUtility.GetSqlString("0") + ")");
                }
                SqlCommandText.AppendLine("END");
                if ( OverWriteState == OverWriteOption.Allowed)
                {
                    SqlCommandText.AppendLine("ELSE BEGIN");
                    SqlCommandText.AppendLine("   UPDATE [" + GetPhysicalTableName(CP, TableType) + "]");
                    if (CalculatedValue.Outlier)
                    {
                        SqlCommandText.AppendLine("      SET " + FieldName.Value.ToString() + "=" + SqlUtility.GetSqlString(CalculatedValue.Value.ToString(AccessoryLibrary.SqlCultureInfoCtrl)) + CtrlString.COMMA);
                        SqlCommandText.AppendLine("          " + FieldName.MaxValue.ToString() + "=" + SqlUtility.GetSqlString(CalculatedValue.MaxValue.ToString(AccessoryLibrary.SqlCultureInfoCtrl)) + CtrlString.COMMA);
                        SqlCommandText.AppendLine("          " + FieldName.MinValue.ToString() + "=" + SqlUtility.GetSqlString(CalculatedValue.MinValue.ToString(AccessoryLibrary.SqlCultureInfoCtrl)) + CtrlString.COMMA);
                        SqlCommandText.AppendLine("          " + FieldName.Outlier.ToString() + "=" + SqlUtility.GetSqlString("1"));
                    }
                    else
                    {
                        SqlCommandText.AppendLine("      SET " + FieldName.Value.ToString() + "=" + SqlUtility.GetSqlString(CalculatedValue.Value.ToString(AccessoryLibrary.SqlCultureInfoCtrl)) + CtrlString.COMMA);
                        SqlCommandText.AppendLine("          " + FieldName.MaxValue.ToString() + "=" + SqlUtility.GetSqlString(CalculatedValue.MaxValue.ToString(AccessoryLibrary.SqlCultureInfoCtrl)) + CtrlString.COMMA);
                        SqlCommandText.AppendLine("          " + FieldName.MinValue.ToString() + "=" + SqlUtility.GetSqlString(CalculatedValue.MinValue.ToString(AccessoryLibrary.SqlCultureInfoCtrl)) + CtrlString.COMMA);
                        SqlCommandText.AppendLine("          " + FieldName.Outlier.ToString() + "=" + SqlUtility.GetSqlString("0"));
                    }
                    SqlCommandText.AppendLine("   WHERE " + FieldName.DateTime.ToString() + " = @Param1");
                    SqlCommandText.AppendLine("END");
                }

                if (SqlCommandText.Length > 0)
                {
                    // Inserted at index 0 so that this AccessoryLibrary text runs before every
                    // statement in the batch.
                    SqlCommandText.Insert(0, AccessoryLibrary.DefaultSqlCmdSetDateFormat + CtrlString.LF);

                    SqlCommand ThisSqlCommand = new SqlCommand(SqlCommandText.ToString(), this.DataBaseConnection);
                    ThisSqlCommand.CommandType = CommandType.Text;
                    ThisSqlCommand.Parameters.Clear();
                    // Only @Param1 is bound; it carries the same timestamp that the literal in the
                    // INSERT uses.
                    ThisSqlCommand.Parameters.Add(new SqlParameter("@Param1", SqlDbType.DateTime));
                    ThisSqlCommand.Parameters["@Param1"].Value = CalculatedValue.DataDateTime;

                    // MutexUpdateTable serialises this write with the other methods here that take
                    // it; WaitOne blocks until the mutex is free, and the finally block always
                    // releases it.
                    if (this.MutexUpdateTable.WaitOne())
                    {
                        bool NeedCloseConnection = (this.DataBaseConnection.State == ConnectionState.Closed);

                        try
                        {
                            if (NeedCloseConnection) { this.DataBaseConnection.Open(); }

                            if (this.DataBaseConnection.State == ConnectionState.Open)
                            {
                                RecordsAffected = ThisSqlCommand.ExecuteNonQuery();
                            }
                        }
                        catch (Exception SqlEx)
                        {
                            // On failure the full batch text is saved under a fixed diagnostic
                            // name before the exception is shown, and RecordsAffected stays 0.
                            FileReadWriteUtility.SaveDiagnostic("UpdateValueRecord.Sql", SqlCommandText.ToString(), true);
                            AccessoryLibrary.ShowException(SqlEx);
                        }
                        finally
                        {
                            if (ThisSqlCommand != null) { ThisSqlCommand.Dispose(); }
                            if (NeedCloseConnection) { this.DataBaseConnection.Close(); }

                            this.MutexUpdateTable.ReleaseMutex();
                        }
                    }
                }
            }

            return RecordsAffected;
        }

        /// <summary>
        /// Builds one batch for the whole channel set, popping one value from each channel. Null
        /// channels and values whose timestamp fails ValidateSqlDateTime are skipped. The status
        /// row is written once, from the first valid channel's value and status, while each channel
        /// gets its own value upsert. If no channel is valid, nothing is sent and 0 is returned.
        /// </summary>
        public int UpdateValueRecord(ChannelProcessorSet ChannelSet, OverWriteOption OverWriteState)
        {
            int RecordsAffected = 0;
            if (this.DataBaseConnection == null) { return RecordsAffected; }

            bool Exist = false;
            DateTime DataDateTime = DateTime.MinValue;
            AvgRecData CalculatedValue = null;

            StringBuilder SqlCommandText = new StringBuilder();
            List<SqlParameter> ChannelDateTimeParams = new List<SqlParameter>();

            for (int i = 0; i < ChannelSet.Count; i++)
            {
                ChannelProcessor CP = ChannelSet.GetChannelBySequence(i);

                if (CP != null)
                {
                    CalculatedValue = CP.PopCalculatedValue();

                    if (ChannelProcessor.ValidateSqlDateTime(CalculatedValue.DataDateTime))
                    {
                        string CsvDataDateTime = SqlUtility.GetSqlString(CalculatedValue.DataDateTime.ToString(AccessoryLibrary.FormatSqlDateTime, AccessoryLibrary.SqlCultureInfoCtrl));

                        // @Param1 takes the timestamp of the first valid channel for the shared
                        // status row. Each channel's IF NOT EXISTS and UPDATE block matches that
                        // channel's own time through its own parameter.
                        if (!Exist) { DataDateTime = CalculatedValue.DataDateTime; }
                        // Numbering starts at 2 to leave @Param1 for the status row. With channel
                        // 0 null and channels 1 and 2 valid, they use @Param3 and @Param4, and
                        // @Param1 holds channel 1's time. Skipped numbers cause no harm because
                        // only the added parameters appear in the text.
                        string ChannelDateTimeParam = "@Param" + (i + 2);
                        ChannelDateTimeParams.Add(new SqlParameter(ChannelDateTimeParam, SqlDbType.DateTime) { Value = CalculatedValue.DataDateTime });

                        // Exist marks that the status block has been emitted and also decides
                        // later whether any batch is sent.
                        if (!Exist)
                        {
                            Exist = true;

                            SqlCommandText.AppendLine("IF NOT EXISTS (SELECT * FROM " + StatusTableControl.GetTableName(this.TableType) + " WHERE " + StatusTableControl.FieldName.DateTime.ToString() + " = @Param1)");
                            SqlCommandText.AppendLine("BEGIN");
                            SqlCommandText.AppendLine("   INSERT [" + StatusTableControl.GetTableName(this.TableType) + "]");
                            SqlCommandText.AppendLine("      (" + StatusTableControl.FieldName.DateTime.ToString() + CtrlString.COMMA + StatusTableControl.FieldName.Status.ToString() + ")");
                            SqlCommandText.AppendLine("   VALUES");
                            SqlCommandText.AppendLine("      (" + CsvDataDateTime + CtrlString.COMMA + SqlUtility.GetSqlString(CalculatedValue.Status) + ")");
                            SqlCommandText.AppendLine("END");
                            if (OverWriteState == OverWriteOption.Allowed)
                            {
                                SqlCommandText.AppendLine("ELSE BEGIN");
                                SqlCommandText.AppendLine("   UPDATE [" + StatusTableControl.GetTableName(this.TableType) + "]");
                                SqlCommandText.AppendLine("      SET " + StatusTableControl.FieldName.Status.ToString() + "=" + SqlUtility.GetSqlString(CalculatedValue.Status));
                                SqlCommandText.AppendLine("   WHERE " + StatusTableControl.FieldName.DateTime.ToString() + " = @Param1");
                                SqlCommandText.AppendLine("END");
                            }
                        }

                        // Each channel's upsert targets that channel's own physical table and is
                        // matched through its own parameter.
                        SqlCommandText.AppendLine("IF NOT EXISTS (SELECT * FROM " + GetPhysicalTableName(CP, TableType) + " WHERE " + FieldName.DateTime.ToString() + " = " + ChannelDateTimeParam + ")");
                        SqlCommandText.AppendLine("BEGIN");
                        SqlCommandText.AppendLine("   INSERT [" + GetPhysicalTableName(CP, TableType) + "]");
                        SqlCommandText.AppendLine("      (" + FieldName.DateTime.ToString() + CtrlString.COMMA + FieldName.Value.ToString() + CtrlString.COMMA + FieldName.MaxValue.ToString() + CtrlString.COMMA + FieldName.MinValue.ToString() + CtrlString.COMMA + FieldName.Outlier.ToString() + ")");
                        SqlCommandText.AppendLine("   VALUES");
                        if (CalculatedValue.Outlier)
                        {
                            SqlCommandText.AppendLine("      (" + CsvDataDateTime + CtrlString.COMMA + SqlUtility.GetSqlString(CalculatedValue.Value.ToString(AccessoryLibrary.SqlCultureInfoCtrl)) + CtrlString.COMMA + SqlUtility.GetSqlString(CalculatedValue.MaxValue.ToString(AccessoryLibrary.SqlCultureInfoCtrl)) + CtrlString.COMMA + SqlUtility.GetSqlString(CalculatedValue.MinValue.ToString(AccessoryLibrary.SqlCultureInfoCtrl)) + CtrlString.COMMA + SqlUtility.GetSqlString("1") + ")");
                        }
                        else
                        {
                            SqlCommandText.AppendLine("      (" + CsvDataDateTime + CtrlString.COMMA + SqlUtility.GetSqlString(CalculatedValue.Value.ToString(AccessoryLibrary.SqlCultureInfoCtrl)) + CtrlString.COMMA + SqlUtility.GetSqlString(CalculatedValue.MaxValue.ToString(AccessoryLibrary.SqlCultureInfoCtrl)) + CtrlString.COMMA + SqlUtility.GetSqlString(CalculatedValue.MinValue.ToString(AccessoryLibrary.SqlCultureInfoCtrl)) + CtrlString.COMMA + SqlUtility.GetSqlString("0") + ")");
                        }
                        SqlCommandText.AppendLine("END");
                        if (OverWriteState == OverWriteOption.Allowed)
                        {
                            SqlCommandText.AppendLine("ELSE BEGIN");
                            SqlCommandText.AppendLine("   UPDATE [" + GetPhysicalTableName(CP, TableType) + "]");
                            if (CalculatedValue.Outlier)
                            {
                                SqlCommandText.AppendLine("      SET " + FieldName.Value.ToString() + "=" + SqlUtility.GetSqlString(CalculatedValue.Value.ToString(AccessoryLibrary.SqlCultureInfoCtrl)) + CtrlString.COMMA);
                                SqlCommandText.AppendLine("          " + FieldName.MaxValue.ToString() + "=" + SqlUtility.GetSqlString(CalculatedValue.MaxValue.ToString(AccessoryLibrary.SqlCultureInfoCtrl)) + CtrlString.COMMA);
                                SqlCommandText.AppendLine("          " + FieldName.MinValue.ToString() + "=" + SqlUtility.GetSqlString(CalculatedValue.MinValue.ToString(AccessoryLibrary.SqlCultureInfoCtrl)) + CtrlString.COMMA);
                                SqlCommandText.AppendLine("          " + FieldName.Outlier.ToString() + "=" + SqlUtility.GetSqlString("1"));
                            }
                            else
                            {
                                SqlCommandText.AppendLine("      SET " + FieldName.Value.ToString() + "=" + SqlUtility.GetSqlString(CalculatedValue.Value.ToString(AccessoryLibrary.SqlCultureInfoCtrl)) + CtrlString.COMMA);
                                SqlCommandText.AppendLine("          " + FieldName.MaxValue.ToString() + "=" + SqlUtility.GetSqlString(CalculatedValue.MaxValue.ToString(AccessoryLibrary.SqlCultureInfoCtrl)) + CtrlString.COMMA);
                                SqlCommandText.AppendLine("          " + FieldName.MinValue.ToString() + "=" + SqlUtility.GetSqlString(CalculatedValue.MinValue.ToString(AccessoryLibrary.SqlCultureInfoCtrl)) + CtrlString.COMMA);
                                SqlCommandText.AppendLine("          " + FieldName.Outlier.ToString() + "=" + SqlUtility.GetSqlString("0"));
                            }
                            SqlCommandText.AppendLine("   WHERE " + FieldName.DateTime.ToString() + " = " + ChannelDateTimeParam);
                            SqlCommandText.AppendLine("END");
                        }
                    }
                }
            }

            if (Exist)
            {
                // Inserted at index 0 so that this AccessoryLibrary text runs before every
                // statement in the batch.
                SqlCommandText.Insert(0, AccessoryLibrary.DefaultSqlCmdSetDateFormat + CtrlString.LF);

                SqlCommand ThisSqlCommand = new SqlCommand(SqlCommandText.ToString(), this.DataBaseConnection);
                ThisSqlCommand.CommandType = CommandType.Text;
                ThisSqlCommand.Parameters.Clear();
                ThisSqlCommand.Parameters.Add(new SqlParameter("@Param1", SqlDbType.DateTime));
                ThisSqlCommand.Parameters["@Param1"].Value = DataDateTime;
                // The per-channel parameters are added after @Param1, and together they match
                // every parameter name that appears in the text.
                ThisSqlCommand.Parameters.AddRange(ChannelDateTimeParams.ToArray());

                if (this.MutexUpdateTable.WaitOne())
                {
                    bool NeedCloseConnection = (this.DataBaseConnection.State == ConnectionState.Closed);

                    try
                    {
                        if (NeedCloseConnection) { this.DataBaseConnection.Open(); }

                        if (this.DataBaseConnection.State == ConnectionState.Open)
                        {
                            RecordsAffected = ThisSqlCommand.ExecuteNonQuery();
                        }
                    }
                    catch (Exception SqlEx)
                    {
                        FileReadWriteUtility.SaveDiagnostic("UpdateValueRecord.Sql", SqlCommandText.ToString(), true);
                        AccessoryLibrary.ShowException(SqlEx);
                    }
                    finally
                    {
                        if (ThisSqlCommand != null) { ThisSqlCommand.Dispose(); }
                        if (NeedCloseConnection) { this.DataBaseConnection.Close(); }

                        this.MutexUpdateTable.ReleaseMutex();
                    }
                }
            }

            return RecordsAffected;
        }

        /// <summary>
        /// Searches the in-memory Table, not the database, through DataTable.Select on the DateTime
        /// alias that LoadTable gives. ExactMatch filters with = and SoftMatch with &gt;=, and the
        /// result is the Rows index of the first row Select returns. With SoftMatch and no row at
        /// or after the date, the last index is returned, which is -1 when Table is empty. With no
        /// exact match, -1 is returned.
        /// </summary>
        public int SearchTable(DateTime SearchDate, SearchOption SrhOption, string FormatDateTime)
        {
            int RetrunRow = -1;
            DataRow[] SearchRows = null;

            string SearchOperator = " = ";
            if (SrhOption == SearchOption.SoftMatch)
            {
                SearchOperator = " >= ";
            }

            // The date is formatted with the caller's FormatDateTime and quoted, which gives a
            // filter such as DateTime >= '<formatted date>' for SoftMatch.
            string SearchField = LogicalFieldName.DateTime.ToString() + SearchOperator + SqlUtility.GetSqlString(SearchDate.ToString(FormatDateTime, AccessoryLibrary.CultureInfoCtrl));

            SearchRows = this.Table.Select(SearchField);
            if (SearchRows.Length > 0)
            {
                RetrunRow = this.Table.Rows.IndexOf(SearchRows[0]);
            }
            else if (SrhOption == SearchOption.SoftMatch)
            {
                RetrunRow = this.Table.Rows.Count - 1;
            }

            return RetrunRow;
        }

        public DateTime GetLastRecordDateTime(string FieldName, ChannelProcessor CP)
        {
            DateTime DataDateTime = DateTime.MinValue;
            if (this.DataBaseConnection == null) { return DataDateTime; }

            StringBuilder SqlCommandText = new StringBuilder();

            SqlCommandText.AppendLine("SELECT @MaxDateTime = MAX(" + FieldName + ")");
            SqlCommandText.AppendLine("FROM " + GetPhysicalTableName(CP, this.TableType));

            SqlCommand ThisSqlCommand = new SqlCommand(SqlCommandText.ToString(), this.DataBaseConnection);
            ThisSqlCommand.CommandType = CommandType.Text;

            SqlParameter SqlParm;
            SqlParm = new SqlParameter("@MaxDateTime", SqlDbType.DateTime);
            SqlParm.Direction = ParameterDirection.Output;
            ThisSqlCommand.Parameters.Add(SqlParm);

            // This read also takes MutexUpdateTable, so it never runs at the same time as a write
            // from these methods.
            if (this.MutexUpdateTable.WaitOne())
            {
                bool NeedCloseConnection = (this.DataBaseConnection.State == ConnectionState.Closed);

                try
                {
                    if (NeedCloseConnection) { this.DataBaseConnection.Open(); }

                    if (this.DataBaseConnection.State == ConnectionState.Open)
                    {
                        ThisSqlCommand.ExecuteNonQuery();

                        // MAX over an empty table gives NULL, which comes back as DBNull. Its
                        // ToString is empty, so DataDateTime keeps MinValue.
                        if ((ThisSqlCommand.Parameters["@MaxDateTime"] != null) && (!string.IsNullOrEmpty(ThisSqlCommand.Parameters["@MaxDateTime"].Value.ToString())))
                        {
                            DataDateTime = (DateTime)ThisSqlCommand.Parameters["@MaxDateTime"].Value;
                        }
                    }
                }
                catch (Exception SqlEx)
                {
                    AccessoryLibrary.ShowException(SqlEx);
                }
                finally
                {
                    if (ThisSqlCommand != null) { ThisSqlCommand.Dispose(); }
                    if (NeedCloseConnection) { this.DataBaseConnection.Close(); }

                    this.MutexUpdateTable.ReleaseMutex();
                }
            }

            return DataDateTime;
        }

        /// <summary>
        /// Writes only the Outlier column back, for each row of Table whose RowState is Modified,
        /// as one UPDATE per row in a single batch. FirstRecordDate and LastRecordDate are only
        /// widened, so the caller seeds them; seeds of MaxValue and MinValue with modified rows at
        /// 08:00 and 12:00 give 08:00 and 12:00. RowState is not reset here, so those rows stay
        /// Modified after the write.
        /// </summary>
        public int UpdateTableOutlierField(ChannelProcessor CP, ref DateTime FirstRecordDate, ref DateTime LastRecordDate)
        {
            if ((this.DataBaseConnection != null) && (this.Table != null))
            {
                StringBuilder SqlCommandText = new StringBuilder();

                // The ordinals are looked up by FieldName names; LoadTable's aliases are spelled
                // the same, so the columns are found in a loaded Table.
                int OrdinalOfOutlier = this.Table.Columns[FieldName.Outlier.ToString()].Ordinal;
                int OrdinalOfDateTime = this.Table.Columns[FieldName.DateTime.ToString()].Ordinal;
                string PhysicalTableName = GetPhysicalTableName(CP, this.TableType);

                for (int i = 0; i < this.Table.Rows.Count; i++)
                {
                    if (this.Table.Rows[i].RowState == DataRowState.Modified)
                    {
                        SqlCommandText.Append("UPDATE [" + PhysicalTableName + "]");
                        // The cell is cast straight to bool, so each modified row's Outlier cell
                        // must hold a boolean value.
                        if ((bool)this.Table.Rows[i][OrdinalOfOutlier])
                        {
                            SqlCommandText.Append(" SET " + FieldName.Outlier.ToString() + "=" + SqlUtility.GetSqlString("1"));
                        }
                        else
                        {
                            SqlCommandText.Append(" SET " + FieldName.Outlier.ToString() + "=" + SqlUtility.GetSqlString("0"));
                        }

                        DateTime ReadTime = (DateTime)this.Table.Rows[i][OrdinalOfDateTime];

                        if (ReadTime < FirstRecordDate) { FirstRecordDate = ReadTime; }
                        if (ReadTime > LastRecordDate) { LastRecordDate = ReadTime; }

                        // The SET parts use Append, and this WHERE uses AppendLine, so each UPDATE
                        // ends on its own line of the batch. Each row is matched by its timestamp
                        // as a formatted literal.
                        SqlCommandText.AppendLine(" WHERE " + FieldName.DateTime.ToString() + "=" + SqlUtility.GetSqlString(ReadTime.ToString(AccessoryLibrary.FormatSqlDateTime, AccessoryLibrary.SqlCultureInfoCtrl)));
                    }
                }

                int RecordsAffected = 0;

                // With no modified rows the batch is empty, nothing is sent, and 0 is returned.
                if (SqlCommandText.Length > 0)
                {
                    SqlCommandText.Insert(0, AccessoryLibrary.DefaultSqlCmdSetDateFormat + CtrlString.LF);

                    SqlCommand ThisSqlCommand = new SqlCommand(SqlCommandText.ToString(), this.DataBaseConnection);
                    ThisSqlCommand.CommandType = CommandType.Text;

                    if (this.MutexUpdateTable.WaitOne())
                    {
                        bool NeedCloseConnection = (this.DataBaseConnection.State == ConnectionState.Closed);

                        try
                        {
                            if (NeedCloseConnection) { this.DataBaseConnection.Open(); }

                            if (this.DataBaseConnection.State == ConnectionState.Open)
                            {
                                RecordsAffected = ThisSqlCommand.ExecuteNonQuery();
                            }
                        }
                        catch (Exception SqlEx)
                        {
                            // On failure the batch text is saved under the same diagnostic name
                            // that UpdateValueRecord uses, and the exception is then shown.
                            FileReadWriteUtility.SaveDiagnostic("UpdateValueRecord.Sql", SqlCommandText.ToString(), true);
                            AccessoryLibrary.ShowException(SqlEx);
                        }
                        finally
                        {
                            if (ThisSqlCommand != null) { ThisSqlCommand.Dispose(); }
                            if (NeedCloseConnection) { this.DataBaseConnection.Close(); }

                            this.MutexUpdateTable.ReleaseMutex();
                        }
                    }
                }

                return RecordsAffected;
            }

            // Returns 0 without any work when the connection or Table is null.
            return 0;
        }
    }
}

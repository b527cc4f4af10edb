using ClassLibraryBase;
using System;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Text;
using static ClassLibraryGenericDataBase.ChannelProcessor;
using UpdateStatus = ClassLibraryGenericDataBase.ChannelProcessor.UpdateStatus;

namespace ClassLibraryGenericDataBase
{
    /// <summary>
    /// the control class for 'ChnlDef' table. It requires the name of the data table as defined in 'DataTableType'.
    /// </summary>
    public class ChannelTableControl :  DataTableControl
    {
        /// <summary>
        /// name of all columns in the table
        /// </summary>
        public enum FieldName
        {
            /// <summary>
            /// name of the channel
            /// </summary>
            ChannelName,
            /// <summary>
            /// alias name of the channel
            /// </summary>
            AliasName,
            /// <summary>
            /// distinct channel number (primary key)
            /// </summary>
            ChannelNumber,
            /// <summary>
            /// descriptor number. only one channel in a channel set carries this number which identifies the channel that contains descriptors.
            /// </summary>
            DescriptorNumber,
            /// <summary>
            /// channel unit
            /// </summary>
            Unit,
            /// <summary>
            /// data type: 'Computed', 'Measured' or 'String'
            /// </summary>
            DataType,
            /// <summary>
            /// value type: 'FloatingPoint', 'Integer8', 'Integer16' or 'Integer32'
            /// </summary>
            ValueType,
            /// <summary>
            /// Flag for reporting the hourly max. True: report max; False: report min
            /// </summary>
            TopHour,
            /// <summary>
            /// precision for display
            /// </summary>
            Precision,
            /// <summary>
            /// value for the first alarm condition
            /// </summary>
            AuxAlarmValue,
            /// <summary>
            /// value for the hourly alarm condition
            /// </summary>
            HourlyAlarmValue,
            /// <summary>
            /// value for the dialy alarm condition
            /// </summary>
            DailyAlarmValue,
            /// <summary>
            /// multiplier for converting the raw reading to engineering unit
            /// </summary>
            Multiplier,
            /// <summary>
            /// off set for converting the raw reading to engineering unit
            /// </summary>
            OffSet,
            /// <summary>
            /// Flag for visibility
            /// </summary>
            Visible,
            /// <summary>
            /// location of the key
            /// </summary>
            RealTime,
            /// <summary>
            /// the voltage when the sensor generates the full scale value or a digital count in the range 0 to 65535 to represent the full scale value.
            /// If the signal conditioning has a different range than this one, it has to be transformed to this range.
            /// <para>This value is no longer used in the data logger system and other clients that share 'GenericSenserControl' code base such as  Lab Client.</para>
            /// </summary>
            FullVoltage,
            /// <summary>
            /// name of the database table to be created for logging data for this channel.
            /// </summary>
            TableName,
            /// <summary>
            /// flag to indicate whether a new table is to be created and assigned to this channel definition.
            /// </summary>
            NewTable
        };
        /// <summary>
        /// maximum length of the channel name in number of characters; set to 10
        /// </summary>
        public const int ChannelNameLength = 10;
        /// <summary>
        /// maximum length of the channel alias in number of characters; set to 30
        /// </summary>
        public const int AliasNameLength = 30;
        /// <summary>
        /// maximum length of unit tag in number of characters; set to 10
        /// </summary>
        public const int UnitLength = 10;
        /// <summary>
        /// maximum length of the data type string in number of characters; set to 10
        /// </summary>
        public const int DataTypeLength = 10;
        /// <summary>
        /// maximum length of the value type string in number of characters; set to 10
        /// </summary>
        public const int ValueTypeLength = 10;
        /// <summary>
        /// maximum length of the table name string in number of characters; set to 50
        /// </summary>
        public const int TableNameLength = 50;
        /// <summary>
        /// initialize an instance of this class for a specified connection and data table
        /// </summary>
        /// <param name="DataBaseConnection">Sql data base connection</param>
        /// <param name="ThisDataSet">a data set</param>
        public ChannelTableControl(SqlConnection DataBaseConnection, DataSet ThisDataSet)
            : base(DataBaseConnection, ThisDataSet,  DataTableType.ChnlDef)
        {
            // Clears any inherited definitions so the list holds only this table's columns, in the
            // order they are added below.
            ClearFieldDefinition();
            // the channel name
            AddFieldDefinition(new SqlFieldDefinitonString(FieldName.ChannelName.ToString(), SqlDbType.NChar, ChannelNameLength, false));
            // alias or nickname of the channel
            AddFieldDefinition(new SqlFieldDefinitonString(FieldName.AliasName.ToString(), SqlDbType.NChar, AliasNameLength, true));
            // numeric number of this channel; an integer between 0 and 254
            AddFieldDefinition(new SqlFieldDefinitonString(FieldName.ChannelNumber.ToString(), SqlDbType.Int, 0, true));
            // numeric number of the channel that carries the descriptors; an integer between 0 and 254
            AddFieldDefinition(new SqlFieldDefinitonString(FieldName.DescriptorNumber.ToString(), SqlDbType.Int, 0, true));
            // the unit of this channel. 
            AddFieldDefinition(new SqlFieldDefinitonString(FieldName.Unit.ToString(), SqlDbType.NChar, UnitLength, true));
            // data type of this channel; it has one of the string value defined in the MeasuredChannelMode
            AddFieldDefinition(new SqlFieldDefinitonString(FieldName.DataType.ToString(), SqlDbType.NChar, DataTypeLength, true));
            // Value type of this channel, stored as the string from ValueTypeString.
            AddFieldDefinition(new SqlFieldDefinitonString(FieldName.ValueType.ToString(), SqlDbType.NChar, ValueTypeLength, true));
            // true: report HIGHEST values every hour; false: report only value lower than PreVtoDown at the rising edge at the end of the hour and PreVToDown_LowVtoHi at the falling edge at mid hour
            AddFieldDefinition(new SqlFieldDefinitonString(FieldName.TopHour.ToString(), SqlDbType.Bit, 0, true));
            // Precision for displaying; precision = 3, e.g. means that 0.003 V should be displayed for each 1 mV detected
            AddFieldDefinition(new SqlFieldDefinitonString(FieldName.Precision.ToString(), SqlDbType.Int, 0, true));
            // the floating point value of the AUX alarm condition. The voltages will be converted to engineering unit for comparison with this value.
            AddFieldDefinition(new SqlFieldDefinitonString(FieldName.AuxAlarmValue.ToString(), SqlDbType.Float, 0, true));
            // the floating point value of the hourly alarm condition. The voltages will be converted to engineering unit for comparison with this value.
            AddFieldDefinition(new SqlFieldDefinitonString(FieldName.HourlyAlarmValue.ToString(), SqlDbType.Float, 0, true));
            // the floating point value of the daily alarm condition. The voltages will be converted to engineering unit for comparison with this value.
            AddFieldDefinition(new SqlFieldDefinitonString(FieldName.DailyAlarmValue.ToString(), SqlDbType.Float, 0, true));
            // the multiplier for converting voltage in volts to engineering unit; y= x*multilpier + offset, where x is in Volts.  
            // In most cases, multilpier = (full scale measuremnt value)/2^16.
            AddFieldDefinition(new SqlFieldDefinitonString(FieldName.Multiplier.ToString(), SqlDbType.Float, 0, true));
            // the off set for converting voltage in volts to engineering unit.
            AddFieldDefinition(new SqlFieldDefinitonString(FieldName.OffSet.ToString(), SqlDbType.Float, 0, true));
            // the ful voltage limit of the sensor in Vltage.
            AddFieldDefinition(new SqlFieldDefinitonString(FieldName.FullVoltage.ToString(), SqlDbType.Float, 0, true));
            // true: display; false: hide
            AddFieldDefinition(new SqlFieldDefinitonString(FieldName.Visible.ToString(), SqlDbType.Bit, 0, true));
            // the start location of the first byte of this channel's value in the byte array received from the signal processor
            AddFieldDefinition(new SqlFieldDefinitonString(FieldName.RealTime.ToString(), SqlDbType.Int, 0, true));
            // the name of the table created to store the data for this channel; each channel uses one table
            AddFieldDefinition(new SqlFieldDefinitonString(FieldName.TableName.ToString(), SqlDbType.NVarChar, TableNameLength, true));
            // flag to disable data logger to create a new data table; the data logger will look for the data table name and use it if it exists.
            // this prupose of this flag is to share the same data table for more than 1 channel.
            AddFieldDefinition(new SqlFieldDefinitonString(FieldName.NewTable.ToString(), SqlDbType.Bit, 0, true));

            // Rows are keyed by ChannelName, while ExecPushChannelSetToDataTable matches rows to
            // channels by ChannelNumber.
            AddPrimaryKey(FieldName.ChannelName.ToString());
        }
        /// <summary>
        /// return the name of the data table name
        /// </summary>
        /// <returns>name of the data table name</returns>
        static public string GetTableName() { return DataTableType.ChnlDef.ToString(); }
        /// <summary>
        /// try to prepare the data table, return true if the data table exists or succeeds in creating from definition.
        /// </summary>
        /// <returns></returns>
        public bool PrepareTable() { return PrepareTable(GetTableName()); }
        /// <summary>
        /// clear test table
        /// </summary>
        /// <returns>0 if succeed</returns>
        public int ClearTable() { int RetVal = ClearTable(GetTableName()); LoadTable(); return RetVal; }
        /// <summary>
        /// return the 'ChannelProcessorSet'. This is a property.
        /// </summary>
        public ChannelProcessorSet ChannelSet { get { if (_ChannelSet == null) { LoadTable(); } return _ChannelSet; } }
        /// <summary>
        /// the channel processor set.
        /// </summary>
        ChannelProcessorSet _ChannelSet;
        /// <summary>
        /// load data table.
        /// </summary>
        /// <returns>the loaded data table.</returns>
        public DataTable LoadTable()
        {
            // Rows are read ordered by ChannelNumber, so the channel set is built in ascending
            // channel number order.
            StringBuilder CommandString = new StringBuilder();
            CommandString.AppendLine("SELECT * ");
            CommandString.AppendLine("FROM     " + GetTableName());
            CommandString.AppendLine("ORDER BY " + FieldName.ChannelNumber.ToString());
            // ChannelName is passed as the key column, matching the primary key set in the
            // constructor.
            LoadTable(GetTableName(),CommandString.ToString(), new string[] {FieldName.ChannelName.ToString()});
            // The channel set is rebuilt from the freshly loaded table on every load. Any earlier
            // ChannelProcessorSet returned by ChannelSet is replaced and no longer reflects later
            // changes.
            _ChannelSet = new ChannelProcessorSet(Table);
            return Table;
        }
        /// <summary>
        /// update the changes of the local data table to the server. Refresh the local data table after update.
        /// call this to commit changes made in the local data table to the server data base.
        /// </summary>
        /// <returns>return number of rows updated if successful, return -1 if failed</returns>
        public override int UpdateTable()
        {
            int RetVal = base.UpdateTable();
            // Reloading after the commit refreshes both Table and _ChannelSet from the server, so
            // callers see the stored state rather than the local edits.
            LoadTable();
            return RetVal;
        }
        /// <summary>
        /// push a channel set into the data table to correct data if conflict. Use this function to clean up channel devinitions when sensors change.
        /// It compairs channel number
        /// </summary>
        /// <param name="ChannelSet"></param>
        /// <returns></returns>
        public ChannelProcessor.UpdateStatus UpdateTable(ChannelProcessorSet ChannelSet)
        {
            // None means the pushed set already matched the table and nothing is sent to the
            // server.
            ChannelProcessor.UpdateStatus RetVal = UpdateStatus.None;
            try
            {
                // The rows are changed locally first; nothing reaches the server until the
                // parameterless UpdateTable below runs.
                RetVal = ExecPushChannelSetToDataTable(ChannelSet);
                if (RetVal != UpdateStatus.None)
                {
                    // The changes are committed and then reloaded, so Table and ChannelSet are
                    // rebuilt after a successful push. A failed commit keeps the local edits.
                    if (base.UpdateTable() <= 0) { RetVal = UpdateStatus.Error; }
                    else
                    {
                        LoadTable();
                        // Any committed change is reported as Done, replacing the Deleted, Modified or
                        // AddNew status from the push.
                        RetVal = UpdateStatus.Done;
                    }
                }
            }
            catch (Exception ex)
            {
                // Any exception from the push or the commit is shown and reported as Error instead
                // of being thrown to the caller.
                RetVal = UpdateStatus.Error;
                AccessoryLibrary.ShowException(ex);
            }
            return RetVal;
        }
        /// <summary>
        /// execution code for 'PushChannelSetToDataTable'.
        /// </summary>
        /// <param name="ChannelSet"></param>
        /// <returns></returns>
        private UpdateStatus ExecPushChannelSetToDataTable(ChannelProcessorSet ChannelSet)
        {
            // Only the last action taken is kept here. Any value other than None means at least
            // one row was deleted, modified or added.
            UpdateStatus RetVal = UpdateStatus.None;
            // This must run before the loop: flags mark channels already matched to a row, and the
            // second loop adds only unflagged channels.
            ChannelSet.ResetFlag();
            // loop through all channels
            foreach (DataRow Row in Table.Rows)
            {
                // ID keeps 0 only when the cast below throws, and in that case the row is deleted
                // anyway.
                int ID = 0;
                ChannelProcessor Ptr = null;
                // A null ChannelNumber (the column allows nulls) makes the cast throw. That row,
                // or one whose number is not in the set, gets a null Ptr and is deleted.
                try { ID = (int)Row[FieldName.ChannelNumber.ToString()]; Ptr = ChannelSet.GetChannelByNumber(ID); }
                catch { Ptr = null; }
                // if can't find a channel then delete the entree
                if (Ptr == null)
                {
                    // Rows loaded from the server are only marked Deleted and stay in Table.Rows
                    // until the commit. Because of this, enumeration continues over them.
                    Row.Delete();
                    RetVal =  UpdateStatus.Deleted;
                }
                else
                {
                    // The row is wrapped in a ChannelProcessor so its values can be compared field
                    // by field with the incoming channel.
                    ChannelProcessor Channel = new ChannelProcessor(Row);
                    // Each comparison runs only while all earlier ones matched. The first
                    // difference leaves Flag false, and then every column is rewritten.
                    bool Flag = string.Compare(Channel.ChannelName, Ptr.ChannelName) == 0;
                    if (Flag) { Flag = Channel.AliasName == Ptr.AliasName; }
                    if (Flag) { Flag = Channel.ChannelNumber == Ptr.ChannelNumber; }
                    if (Flag) { Flag = Channel.DescriptorNumber == Ptr.DescriptorNumber; }
                    if (Flag) { Flag = string.Compare(Channel.Unit, Ptr.Unit) == 0; }
                    if (Flag) { Flag = string.Compare(Channel.DataTypeString, Ptr.DataTypeString) == 0; }
                    if (Flag) { Flag = string.Compare(Channel.ValueTypeString, Ptr.ValueTypeString) == 0; }
                    if (Flag) { Flag = Channel.TopHour == Ptr.TopHour; }
                    if (Flag) { Flag = Channel.Precision == Ptr.Precision; }
                    // Floating point values are compared exactly, so any tiny difference counts as
                    // a change and causes a rewrite.
                    if (Flag) { Flag = Channel.AuxAlarmValue == Ptr.AuxAlarmValue; }
                    if (Flag) { Flag = Channel.HourlyAlarmValue == Ptr.HourlyAlarmValue; }
                    if (Flag) { Flag = Channel.DailyAlarmValue == Ptr.DailyAlarmValue; }
                    if (Flag) { Flag = Channel.FullVoltage == Ptr.FullVoltage; }
                    if (Flag) { Flag = Channel.Multiplier == Ptr.Multiplier; }
                    if (Flag) { Flag = Channel.OffSet == Ptr.OffSet; }
                    if (Flag) { Flag = Channel.RealTimeLoc == Ptr.RealTimeLoc; }
                    if (Flag) { Flag = string.Compare(Channel.TableName, Ptr.TableName) == 0; }
                    if (Flag) { Flag = Channel.NewTable == Ptr.NewTable; }
                    if (Flag) { Flag = Channel.Visible == Ptr.Visible; }
                    if (!Flag)
                    {
                        // ChannelName is the key column, so writing the set's name here can change
                        // the row's key. If that name is already held by another row, the table's
                        // key constraint throws and the push ends with Error.
                        Row[FieldName.ChannelName.ToString()] = Ptr.ChannelName;
                        Row[FieldName.AliasName.ToString()] = Ptr.AliasName;
                        Row[FieldName.ChannelNumber.ToString()] = Ptr.ChannelNumber;
                        Row[FieldName.DescriptorNumber.ToString()] = Ptr.DescriptorNumber;
                        Row[FieldName.Unit.ToString()] = Ptr.Unit;
                        Row[FieldName.DataType.ToString()] = Ptr.DataTypeString;
                        Row[FieldName.ValueType.ToString()] = Ptr.ValueTypeString;
                        Row[FieldName.TopHour.ToString()] = Ptr.TopHour;
                        Row[FieldName.Precision.ToString()] = Ptr.Precision;
                        Row[FieldName.AuxAlarmValue.ToString()] = Ptr.AuxAlarmValue;
                        Row[FieldName.HourlyAlarmValue.ToString()] = Ptr.HourlyAlarmValue;
                        Row[FieldName.DailyAlarmValue.ToString()] = Ptr.DailyAlarmValue;
                        Row[FieldName.FullVoltage.ToString()] = Ptr.FullVoltage;
                        Row[FieldName.Multiplier.ToString()] = Ptr.Multiplier;
                        Row[FieldName.OffSet.ToString()] = Ptr.OffSet;
                        Row[FieldName.RealTime.ToString()] = Ptr.RealTimeLoc;
                        Row[FieldName.TableName.ToString()] = Ptr.TableName;
                        Row[FieldName.NewTable.ToString()] = Ptr.NewTable;
                        Row[FieldName.Visible.ToString()] = Ptr.Visible;
                        RetVal = UpdateStatus.Modified;
                    }
                    // Marks this channel as present in the table so the add loop below skips it.
                    Ptr.SetFlag();
                }
            }
            // add channel pointers that are not flagged
            // search using channel number not index as index may not be contiguous
            for (int FindChannelNumber = ChannelSet.MinChannelNumber; FindChannelNumber <= ChannelSet.MaxChannelNumber; FindChannelNumber++)
            {
                // The indexer is given a channel number, not a position in the set.
                ChannelProcessor Ptr = ChannelSet[FindChannelNumber];
                if ((Ptr != null) && (!Ptr.IsFlagSet))
                {
                    // NewRow takes the table's schema but is not part of the table until Rows.Add.
                    DataRow NewRow = Table.NewRow();
                    NewRow[FieldName.ChannelName.ToString()] = Ptr.ChannelName;
                    NewRow[FieldName.AliasName.ToString()] = Ptr.AliasName;
                    NewRow[FieldName.ChannelNumber.ToString()] = Ptr.ChannelNumber;
                    NewRow[FieldName.DescriptorNumber.ToString()] = Ptr.DescriptorNumber;
                    NewRow[FieldName.Unit.ToString()] = Ptr.Unit;
                    NewRow[FieldName.DataType.ToString()] = Ptr.DataTypeString;
                    NewRow[FieldName.ValueType.ToString()] = Ptr.ValueTypeString;
                    NewRow[FieldName.TopHour.ToString()] = Ptr.TopHour;
                    NewRow[FieldName.Precision.ToString()] = Ptr.Precision;
                    NewRow[FieldName.AuxAlarmValue.ToString()] = Ptr.AuxAlarmValue;
                    NewRow[FieldName.HourlyAlarmValue.ToString()] = Ptr.HourlyAlarmValue;
                    NewRow[FieldName.DailyAlarmValue.ToString()] = Ptr.DailyAlarmValue;
                    NewRow[FieldName.FullVoltage.ToString()] = Ptr.FullVoltage;
                    NewRow[FieldName.Multiplier.ToString()] = Ptr.Multiplier;
                    NewRow[FieldName.OffSet.ToString()] = Ptr.OffSet;
                    NewRow[FieldName.RealTime.ToString()] = Ptr.RealTimeLoc;
                    NewRow[FieldName.TableName.ToString()] = Ptr.TableName;
                    NewRow[FieldName.NewTable.ToString()] = Ptr.NewTable;
                    NewRow[FieldName.Visible.ToString()] = Ptr.Visible;
                    // The added row is in the Added state and is inserted on the server by the
                    // commit in UpdateTable.
                    Table.Rows.Add(NewRow);
                    // Flagged so the set's flags end up marking every channel now represented in
                    // the table.
                    Ptr.SetFlag();
                    RetVal = UpdateStatus.AddNew;
                }
            }
            // None here means every row matched its channel and no channel was missing from the
            // table.
            return RetVal;
        }
    }
}

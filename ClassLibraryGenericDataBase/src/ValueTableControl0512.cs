/*
 * Reads time-stamped values for one channel from a table chosen by the TableType given to the
 * constructor. Rows are read from the physical table, named just by TableType, but loaded into a
 * DataSet table whose name adds "0512". For a type named X, the SELECT reads X and the rows land
 * in X0512.
 */
using System;
using System.Windows.Forms;
using System.Data;
using System.Data.SqlClient;
using ClassLibraryBase;

namespace ClassLibraryGenericDataBase
{
    public class ValueTableControl0512 : DataTableControl
    {

        public enum FieldName
        {
            DateTime,
            Value,
            Status,
            ChannelName
        }

        public static string GetLogicalTableName(DataTableType TableType)
        {
            return TableType.ToString() + "0512";
        }

        public static string GetPhysicalTableName(DataTableType TableType)
        {
            return TableType.ToString();
        }

        public ValueTableControl0512(SqlConnection DataBaseConnection, DataSet ThisDataSet, DataTableType TableType)
            : base(DataBaseConnection, ThisDataSet, TableType)
        {
            ClearFieldDefinition();

            // ChannelName (NChar(10)) and DateTime form the primary key, so a channel holds at
            // most one value per timestamp.
            AddFieldDefinition(new SqlFieldDefinitonString(FieldName.ChannelName.ToString(), SqlDbType.NChar, 10, false));
            AddFieldDefinition(new SqlFieldDefinitonString(FieldName.DateTime.ToString(), SqlDbType.DateTime, 0, false));
            AddFieldDefinition(new SqlFieldDefinitonString(FieldName.Value.ToString(), SqlDbType.Float, 0, true));
            AddFieldDefinition(new SqlFieldDefinitonString(FieldName.Status.ToString(), SqlDbType.NChar, 32, true));

            AddPrimaryKey(FieldName.ChannelName.ToString());
            AddPrimaryKey(FieldName.DateTime.ToString());
        }


        public bool PrepareTable()
        {
            return PrepareTable(GetPhysicalTableName(TableType));
        }

        public bool IsTableEmtpy()
        {
            return IsTableEmpty(GetPhysicalTableName(TableType));
        }

        /// <summary>
        /// Returns every row for CP.ChannelName in ascending time order, passing no key columns or
        /// parameters to the base LoadTable. On failure the exception is shown and Table is
        /// returned as it stood.
        /// </summary>
        public DataTable LoadTable(ChannelProcessor CP)
        {
            System.Text.StringBuilder strbProcedure = new System.Text.StringBuilder();
            strbProcedure.AppendLine("SELECT *   ");
            strbProcedure.AppendLine("FROM       " + GetPhysicalTableName(TableType));
            strbProcedure.AppendLine("WHERE    (" + FieldName.ChannelName.ToString() + " = " + SqlUtility.GetSqlString(CP.ChannelName) + ")");
            strbProcedure.AppendLine("ORDER BY " + FieldName.DateTime.ToString());
            try
            {
                LoadTable(GetLogicalTableName(TableType), strbProcedure.ToString(), null, null);
            }
            catch (Exception exp)
            {
                AccessoryLibrary.ShowException(exp);
            }
            return Table;
        }
    }
}

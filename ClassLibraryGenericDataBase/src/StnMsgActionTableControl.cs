/*
 * Concrete action table for station messages, stored in the table named by
 * DataTableType.StnMsgAction. It supplies the LoadTable that the base class needs, so ActionList
 * and UpdateTable work through it.
 */
using System.Text;
using System.Data;
using System.Data.SqlClient;
using ClassLibraryBase;

namespace ClassLibraryGenericDataBase
{
    public class StnMsgActionTableControl : MsgActionTableControl
    {
        public static string GetTableName()
        {
            return DataTableType.StnMsgAction.ToString();
        }

        public StnMsgActionTableControl(SqlConnection DataBaseConnection, DataSet ThisDataSet)
            :
                base(DataBaseConnection, ThisDataSet, DataTableType.StnMsgAction)
        {
        }

        public bool PrepareTable()
        {
            return PrepareTable(GetTableName());
        }

        /// <summary>
        /// Empties the table and reloads, so ActionList becomes empty as well.
        /// </summary>
        public int ClearTable()
        {
            int Result = ClearTable(GetTableName());
            LoadTable();
            return Result;
        }

        public override DataTable LoadTable()
        {
            //***********************************************************
            // Construct query
            StringBuilder CmdString = new StringBuilder();

            CmdString.AppendLine("SELECT * ");
            CmdString.AppendLine("FROM     " + GetTableName());
            CmdString.AppendLine("ORDER BY " + FieldName.ID.ToString());

            LoadTable(
                GetTableName(),
                CmdString.ToString(),
                new string[] { FieldName.ID.ToString() });

            // Rebuilds the cached list that the base class's ActionList returns; a list obtained
            // earlier is not updated.
            _ActionList = new MsgActionDataList(Table);
            return Table;
        }
    }
}

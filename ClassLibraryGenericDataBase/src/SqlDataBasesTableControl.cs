/*
 * Reads the file list of every database on the connected SQL Server from sys.master_files in the
 * master database, ordered by name. Nothing is created on the server, so preparation always
 * succeeds. A failed query is shown to the user rather than thrown, and the current Table is
 * returned either way.
 */
using System;
using System.Text;

using System.Data.SqlClient;
using System.Data;

using ClassLibraryBase;

namespace ClassLibraryGenericDataBase
{
    public class SqlDataBasesTableControl : DataTableControl
    {
        #region Field_Def

        public enum FieldName
        {
            Name,
            Type,
            Physical_Name
        }

        #endregion

        #region Constructor and destructors

        public static string GetTableName() { return DataTableType.SqlMasterDataBases.ToString(); }

        public SqlDataBasesTableControl(SqlConnection DataBaseConnection, DataSet ThisDataSet)
            : base(DataBaseConnection, ThisDataSet, DataTableType.SqlMasterDataBases) {}
        
        #endregion Constructor and Destructor

        #region Table I/O

        /// <summary>
        /// A server catalog view needs no table setup, so this reports success without touching the
        /// server.
        /// </summary>
        public bool PrepareTable()
        {
            return true;
        }

        public DataTable LoadTable()
        {
            StringBuilder SQLString = new StringBuilder();
            SQLString.AppendLine("USE [Master]");
            SQLString.AppendLine("SELECT * FROM sys.master_files");
            SQLString.AppendLine("ORDER BY Name");

            try
            {
                LoadTable(GetTableName(), SQLString.ToString(), null);
            }
            catch(Exception ex)
            {
                AccessoryLibrary.ShowException(ex);
            }

            return Table;
        }

        #endregion
    }
}

/*
 * Stores print templates keyed by template name. Each template holds main title, subtitle and body
 * text settings with their font name, size and style, plus a table type and a channel name list.
 * The constructor registers this column layout and the primary key with the base class.
 * PrepareTable, LoadTable and DeleteRecord then work on the PrintTemplate table through that base
 * class. DeleteRecord searches the in-memory Table by key, so it only finds rows already held
 * there.
 */
using System.Data.SqlClient;
using System;
using System.Data;
using ClassLibraryBase;
using System.Windows.Forms;
using System.Text;

namespace ClassLibraryGenericDataBase
{
	public class PrintTemplateTableControl : DataTableControl
	{
        /// <summary>
        /// Member names are the column names, and the constructor registers them in this order.
        /// </summary>
        public enum FieldName
        {
            TemplateName,
            MainTitle,
            MainTitleFontName,
            MainTitleFontSize,
            MainTitleFontStyle,
            SubTitle,
            SubTitleFontName,
            SubTitleFontSize,
            SubTitleFontStyle,
            TextFontName,
            TextFontSize,
            TextFontStyle,
            TableType,
            ChannelNameList,
        }

        public static string GetTableName()
        {
            return DataTableType.PrintTemplate.ToString();
        }
        public PrintTemplateTableControl(SqlConnection DataBaseConnection, DataSet ThisDataSet)
            : base(DataBaseConnection,ThisDataSet, DataTableType.PrintTemplate)
        {
            // Starts from an empty definition list so that only the columns below are registered.
            ClearFieldDefinition();
            // Only TemplateName, which is also the primary key, passes false as the last argument.
            // Float size columns pass 0 as their length, while NVarChar columns pass their size.
            AddFieldDefinition(new SqlFieldDefinitonString(FieldName.TemplateName.ToString(), SqlDbType.NVarChar, 80, false));
            AddFieldDefinition(new SqlFieldDefinitonString(FieldName.MainTitle.ToString(), SqlDbType.NVarChar, 80, true));
            AddFieldDefinition(new SqlFieldDefinitonString(FieldName.MainTitleFontName.ToString(), SqlDbType.NVarChar, 30, true));
            AddFieldDefinition(new SqlFieldDefinitonString(FieldName.MainTitleFontSize.ToString(), SqlDbType.Float, 0, true));
            AddFieldDefinition(new SqlFieldDefinitonString(FieldName.MainTitleFontStyle.ToString(), SqlDbType.NVarChar, 10, true));
            AddFieldDefinition(new SqlFieldDefinitonString(FieldName.SubTitle.ToString(), SqlDbType.NVarChar, 80, true));
            AddFieldDefinition(new SqlFieldDefinitonString(FieldName.SubTitleFontName.ToString(), SqlDbType.NVarChar, 30, true));
            AddFieldDefinition(new SqlFieldDefinitonString(FieldName.SubTitleFontSize.ToString(), SqlDbType.Float, 0, true));
            AddFieldDefinition(new SqlFieldDefinitonString(FieldName.SubTitleFontStyle.ToString(), SqlDbType.NVarChar, 10, true));
            AddFieldDefinition(new SqlFieldDefinitonString(FieldName.TextFontName.ToString(), SqlDbType.NVarChar, 30, true));
            AddFieldDefinition(new SqlFieldDefinitonString(FieldName.TextFontSize.ToString(), SqlDbType.Float, 0, true));
            AddFieldDefinition(new SqlFieldDefinitonString(FieldName.TextFontStyle.ToString(), SqlDbType.NVarChar, 10, true));
            AddFieldDefinition(new SqlFieldDefinitonString(FieldName.TableType.ToString(), SqlDbType.NVarChar, 20, true));
            AddFieldDefinition(new SqlFieldDefinitonString(FieldName.ChannelNameList.ToString(), SqlDbType.NVarChar, 1024, true));
            AddPrimaryKey(FieldName.TemplateName.ToString());
        }
        public bool PrepareTable()
        {
            return PrepareTable(PrintTemplateTableControl.GetTableName());
        }
        public int DeleteRecord(string TemplateName)
        {
            // Find looks up the primary key, TemplateName, among the rows already in memory.
            DataRow dr = Table.Rows.Find(TemplateName);

            if (dr != null)
            {
                dr.Delete();
                // Delete only marks the row. UpdateTable writes the deletion to the database and
                // its result is returned, while 0 means no row had that name.
                return UpdateTable();
            }
            return 0;
        }
        public DataTable LoadTable()
        {
            DataTable SrhTable = null;

            try
            {
                StringBuilder sb = new StringBuilder();
                sb.AppendLine("SELECT *");
                sb.AppendLine("FROM   " + PrintTemplateTableControl.GetTableName());
                // TemplateName is named as the key column and no search parameters are passed, so
                // every template is read. On failure the exception is shown and null is returned.
                SrhTable = LoadTable(GetTableName(), sb.ToString(), new string[] { PrintTemplateTableControl.FieldName.TemplateName.ToString() }, (SearchKeyPair[])null);

            }
            catch (Exception excp)
            {
                AccessoryLibrary.ShowException(excp);
            }
            return SrhTable;
        }
	}
}

/*
 * Reads several channels' value tables side by side, each row joined on a shared timestamp with
 * the matching status, into one DataTable named after the MultiChannel table type. LoadTable
 * builds the SQL text from the selected ChannelProcessors. It gives each channel's physical table
 * an alias of F plus its index, and passes a two-date range to the base class loader. Result
 * column names come from GetSqlChannelName and GetSqlOutlierName, so callers can locate a
 * channel's columns with the same helpers. SearchTable then searches the base class's in-memory
 * Table by time.
 */
using System.Data.SqlClient;
using System.Collections.Generic;
using System;
using System.Data;
using ClassLibraryBase;
using System.Windows.Forms;
using System.Text;

namespace ClassLibraryGenericDataBase
{
	public class MultiChannelTableControl : DataTableControl
	{
        public static string GetTableName()
        {
            return DataTableType.MultiChannel.ToString();
        }
        public MultiChannelTableControl(SqlConnection DataBaseConnection, DataSet ThisDataSet)
            : base(DataBaseConnection, ThisDataSet, DataTableType.MultiChannel)
        {

        }
        public static string GetSqlChannelName(string ChannelName)
        {
            // Spaces become underscores so the name can serve as a column alias. For example,
            // "Flow Rate" gives "Flow_Rate".
            return ChannelName.Replace(' ', '_');
        }
        public static string GetSqlOutlierName(string ChannelName)
        {
            // Uses the same conversion and appends the Outlier field name, so "Flow Rate" gives
            // "Flow_Rate_Outlier".
            return ChannelName.Replace(' ', '_') + "_" + ValueTableControl.FieldName.Outlier.ToString();
        }

        public DataTable LoadTable(DataTableType SourceTableType, DateTime[] SearchDate,
            ChannelProcessor[] SelectedChannels)
        {
            List<ChannelProcessor> SelectedChannelList = new List<ChannelProcessor>();
            for (int iCh = 0; iCh < SelectedChannels.Length; iCh++)
            {
                SelectedChannelList.Add(SelectedChannels[iCh]);
            }
            return LoadTable(SourceTableType, SearchDate, SelectedChannelList);
        }
        public DataTable LoadTable(DataTableType SourceTableType, DateTime[] SearchDate,
            List<ChannelProcessor> SelectedChannels)
        {
            DataTable TmpTable = null;
            StringBuilder sb = new StringBuilder();
            // F0, the first channel's table, supplies the time column and anchors every join, so
            // at least one channel must be selected.
            sb.AppendLine("SELECT");
            sb.AppendLine("F0." + ValueTableControl.FieldName.DateTime.ToString() + " AS [" + ValueTableControl.LogicalFieldName.DateTime.ToString() + "],");
            // Each channel adds a value column and an outlier column, in list order. Every line
            // ends with a comma, and the status line closes the list. Any ']' in an alias is
            // doubled so the bracketed name stays valid.
            for (int iCh = 0; iCh < SelectedChannels.Count; iCh++)
            {
                string SqlCh = GetSqlChannelName(SelectedChannels[iCh].ChannelName);
                sb.AppendLine("F" + iCh.ToString() + CtrlString.DOT + ValueTableControl.FieldName.Value.ToString() + " AS [" + SqlCh.Replace("]", "]]") + "],");
                string SqlOutlier = GetSqlOutlierName(SelectedChannels[iCh].ChannelName);
                sb.AppendLine("F" + iCh.ToString() + CtrlString.DOT + ValueTableControl.FieldName.Outlier.ToString() + " AS [" + SqlOutlier.Replace("]", "]]") + "],");
                
            }
            sb.AppendLine("STATUS." + StatusTableControl.FieldName.Status.ToString() + " AS [" + ValueTableControl.LogicalFieldName.Status.ToString() + "]");
            sb.AppendLine("FROM");
            for (int iCh = 0; iCh < SelectedChannels.Count; iCh++)
            {
                // The status table chosen by StatusTableControl for the same SourceTableType comes
                // last, after the channel tables.
                sb.AppendLine(ValueTableControl.GetPhysicalTableName(SelectedChannels[iCh], SourceTableType) + " AS [F" + iCh.ToString() + "],");
            }
            sb.AppendLine(StatusTableControl.GetTableName(SourceTableType) + " AS [STATUS]");
            sb.AppendLine("WHERE");
            // The loop starts at 1 because F0 is the reference. With two channels this gives F1's
            // DateTime = F0's DateTime AND STATUS's DateTime = F0's DateTime, followed by the
            // inclusive range.
            for (int iCh = 1; iCh < SelectedChannels.Count; iCh++)
            {
                sb.AppendLine("(F" + iCh.ToString() + CtrlString.DOT + ValueTableControl.FieldName.DateTime.ToString() + " = " + "F0" + CtrlString.DOT + ValueTableControl.FieldName.DateTime.ToString() + ")");
                sb.AppendLine("AND");
            }
            sb.AppendLine("(STATUS" + CtrlString.DOT + StatusTableControl.FieldName.DateTime.ToString() + " = " + "F0" + CtrlString.DOT + ValueTableControl.FieldName.DateTime.ToString() + ")");
            sb.AppendLine("AND");
            sb.AppendLine("(F0" + CtrlString.DOT + ValueTableControl.FieldName.DateTime.ToString() + " >= @Param1)");
            sb.AppendLine("AND ");
            sb.AppendLine("(F0" + CtrlString.DOT + ValueTableControl.FieldName.DateTime.ToString() + " <= @Param2)");
            sb.AppendLine("ORDER BY " + ValueTableControl.LogicalFieldName.DateTime.ToString());
            try
            {
                // SearchDate is read inside the try block. An array shorter than two elements,
                // like any query failure, is therefore shown through ShowException, and the method
                // returns null.
                TmpTable = LoadTable(GetTableName(), sb.ToString(), null, new SearchKeyPair[] {
                    new SearchKeyPair(new SqlParameter("@Param1", SqlDbType.DateTime), SearchDate[0]),
                    new SearchKeyPair(new SqlParameter("@Param2", SqlDbType.DateTime), SearchDate[1]) }, true);
            }
            catch (Exception excp)
            {
                AccessoryLibrary.ShowException(excp);
            }
            return TmpTable;
        }

        public int SearchTable(DateTime SearchDate, SearchOption SrhOption, string FormatDateTime)
        {
            int SelectedIndex = -1;
            DataRow[] dr = null;
            //線形検索
            string EqualSign = " = ";
            if (SrhOption == SearchOption.SoftMatch)
            {
                EqualSign = " >= ";
            }
            // The filter runs on the in-memory Table, not the database. SoftMatch widens the test
            // from equal to at-or-after, and the first row that Select returns is taken.
            dr = Table.Select(ValueTableControl.LogicalFieldName.DateTime.ToString() + EqualSign + SqlUtility.GetSqlString(SearchDate.ToString(FormatDateTime, AccessoryLibrary.CultureInfoCtrl)));

            if (dr.Length != 0)
            {
                //リストの該当するDataRowにジャンプして見つかった
                SelectedIndex = Table.Rows.IndexOf(dr[0]);
            }
            else
            {
                // With SoftMatch and nothing at or after the time, the method falls back to the
                // last row. On an empty table that gives 0 - 1 = -1, the same result as no match.
                if (SrhOption == SearchOption.SoftMatch)
                {
                    SelectedIndex = Table.Rows.Count - 1;
                }
            }
            return SelectedIndex;
        }
	}
}

/*
 * Binds the ChnlMsgRule SQL table through DataTableControl. The constructor declares its columns
 * and primary key, and LoadTable runs the select and rebuilds the cached rule list. UpdateTable
 * merges an edited rule list into the loaded rows, writes them and reloads. RuleList depends on
 * LoadTable having run and calls it itself on first use.
 */
using System.Collections.Generic;
using System.Text;
using System.Data;
using System.Data.SqlClient;
using ClassLibraryBase;

namespace ClassLibraryGenericDataBase
{
    public class ChnlMsgRuleTableControl : DataTableControl
    {
        public static readonly int RuleNameLength = 50;
        /// <summary>
        /// Widths for the NVarChar columns declared in the constructor.
        /// </summary>
        public static readonly int ConditionLength = 80;
        public static readonly int FormattedMessageLength = 2048;
        public static readonly int DataCategoryLength = 10;

        public enum FieldName
        {
            ID,
            ParentID,
            RuleEnabled,
            Threshold,
            Condition,
            FormattedMessage,
            DataCategory,
            FullPeriodOnly,
            LatestAux,
        }

        private ChnlMsgRuleDataList _RuleList;

        public static string GetTableName()
        {
            return DataTableType.ChnlMsgRule.ToString();
        }

        public ChnlMsgRuleTableControl(SqlConnection DataBaseConnection, DataSet ThisDataSet)
            :
                base(DataBaseConnection, ThisDataSet, DataTableType.ChnlMsgRule)
        {
            // Column definitions follow FieldName order; ID is a BigInt and the primary key,
            // matching the long ID of ChnlMsgRuleDataControl.
            ClearFieldDefinition();
            AddFieldDefinition(new SqlFieldDefinitonString(FieldName.ID.ToString(), SqlDbType.BigInt, 0, false));
            AddFieldDefinition(new SqlFieldDefinitonString(FieldName.ParentID.ToString(), SqlDbType.NVarChar, 50, true));
            AddFieldDefinition(new SqlFieldDefinitonString(FieldName.RuleEnabled.ToString(), SqlDbType.Bit, 0, true));
            AddFieldDefinition(new SqlFieldDefinitonString(FieldName.Threshold.ToString(), SqlDbType.Float, 0, true));
            AddFieldDefinition(new SqlFieldDefinitonString(FieldName.Condition.ToString(), SqlDbType.NVarChar, ConditionLength, true));
            AddFieldDefinition(new SqlFieldDefinitonString(FieldName.FormattedMessage.ToString(), SqlDbType.NVarChar, FormattedMessageLength, true));
            AddFieldDefinition(new SqlFieldDefinitonString(FieldName.DataCategory.ToString(), SqlDbType.NVarChar, DataCategoryLength, true));
            AddFieldDefinition(new SqlFieldDefinitonString(FieldName.FullPeriodOnly.ToString(), SqlDbType.Bit, 0, true));
            AddFieldDefinition(new SqlFieldDefinitonString(FieldName.LatestAux.ToString(), SqlDbType.Bit, 0, true));

            AddPrimaryKey(FieldName.ID.ToString());
        }

        public bool PrepareTable()
        {
            return PrepareTable(GetTableName());
        }

        /// <summary>
        /// Empties the table, then reloads so that Table and RuleList show the empty state.
        /// </summary>
        public int ClearTable(ChannelProcessorSet ChannelSet)
        {
            int Result = ClearTable(GetTableName());
            LoadTable();
            return Result;
        }

        /// <summary>
        /// Loaded lazily on first read. After that, each LoadTable call, including those inside
        /// ClearTable and UpdateTable, replaces the list object, so a reference taken earlier goes
        /// stale.
        /// </summary>
        public ChnlMsgRuleDataList RuleList
        {
            get
            {
                if (_RuleList == null)
                {
                    LoadTable();
                }
                return _RuleList;
            }
        }

        public System.Data.DataTable LoadTable()
        {
            //***********************************************************
            // Construct query
            StringBuilder CmdString = new StringBuilder();

            CmdString.AppendLine("SELECT *");
            CmdString.AppendLine("FROM     " + GetTableName());
            // Rows, and so RuleList, come back sorted by ID.
            CmdString.AppendLine("ORDER BY " + FieldName.ID.ToString());

            LoadTable(GetTableName(), CmdString.ToString(), new string[] { FieldName.ID.ToString() });

            _RuleList = new ChnlMsgRuleDataList(Table);
            return Table;
        }

        /// <summary>
        /// Works on Table as loaded by LoadTable and removes every matched rule from
        /// RuleListToUpdate, so the caller's list is changed; afterwards it holds only the rules
        /// added as new rows. Returns the base UpdateTable result and leaves Table freshly
        /// reloaded.
        /// </summary>
        public int UpdateTable(ChnlMsgRuleDataList RuleListToUpdate)
        {
            // Update existing records
            for (int iRow = 0; iRow < Table.Rows.Count; iRow++)
            {
                long RecordID = (long)Table.Rows[iRow][FieldName.ID.ToString()];

                ChnlMsgRuleDataControl RuleCtrl = null;
                // Only the first rule with a matching ID is used. An unchanged rule still counts
                // as matched, so it is neither rewritten nor added again.
                for (int iRuleCtrl = 0; iRuleCtrl < RuleListToUpdate.Count; iRuleCtrl++)
                {
                    if (RecordID == RuleListToUpdate[iRuleCtrl].ID)
                    {
                        RuleCtrl = RuleListToUpdate[iRuleCtrl];
                        if (!RuleCtrl.IsModifed(Table.Rows[iRow])) break;

                        Table.Rows[iRow].BeginEdit();
                        RuleCtrl.PushToDataRow(Table.Rows[iRow]);
                        Table.Rows[iRow].EndEdit();
                        break;
                    }
                }

                // A row whose ID no rule carries is marked deleted. Example: rows 1, 2 and 3 with
                // rules 2 and 4 delete rows 1 and 3, update row 2 if changed, and add rule 4.
                if (RuleCtrl == null)
                {
                    Table.Rows[iRow].Delete();
                }
                else
                {
                    RuleListToUpdate.Remove(RuleCtrl);
                }
            }

            // Add new records
            foreach (ChnlMsgRuleDataControl RuleCtrl in RuleListToUpdate)
            {
                DataRow Row = Table.NewRow();
                RuleCtrl.PushToDataRow(Row);
                Table.Rows.Add(Row);
            }

            int Result = UpdateTable();
            LoadTable();

            return Result;
        }
    }
}

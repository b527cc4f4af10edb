/*
 * Shared base for message action tables. It declares the four action columns and the primary key,
 * keeps the action list that a subclass's LoadTable must rebuild, and syncs an edited action list
 * into the loaded rows. UpdateTable follows the same match, update, delete and add steps as the
 * rule table, then writes and reloads.
 */
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using ClassLibraryBase;
using System.Windows.Forms;

namespace ClassLibraryGenericDataBase
{
    public abstract class MsgActionTableControl : DataTableControl
    {
        public static readonly int NotifyTypeLength = 20;

        public enum FieldName
        {
            ID,
            ParentID,
            Recipient,
            NotifyType,
        }

        /// <summary>
        /// Set by the subclass's LoadTable; ActionList returns whatever that left here.
        /// </summary>
        protected MsgActionDataList _ActionList;

        public abstract DataTable LoadTable();

        public MsgActionTableControl(SqlConnection DataBaseConnection, DataSet ThisDataSet, DataTableType TableType)
            :
                base(DataBaseConnection, ThisDataSet, TableType)
        {
            ClearFieldDefinition();
            AddFieldDefinition(new SqlFieldDefinitonString(FieldName.ID.ToString(), SqlDbType.BigInt, 0, false));
            // ParentID is a BigInt so it can hold a rule's long ID, which the rule's
            // AssignActionSet compares against.
            AddFieldDefinition(new SqlFieldDefinitonString(FieldName.ParentID.ToString(), SqlDbType.BigInt, 0, true));
            AddFieldDefinition(new SqlFieldDefinitonString(FieldName.Recipient.ToString(), SqlDbType.BigInt, 0, true));
            AddFieldDefinition(new SqlFieldDefinitonString(FieldName.NotifyType.ToString(), SqlDbType.NVarChar, NotifyTypeLength, true));

            AddPrimaryKey(FieldName.ID.ToString());
        }

        public MsgActionDataList ActionList
        {
            get
            {
                if (_ActionList == null)
                {
                    LoadTable();
                }
                return _ActionList;
            }
        }

        /// <summary>
        /// Changes ActionListToUpdate: matched actions are removed, so afterwards it holds only
        /// those added as new rows. Rows with no matching action are marked deleted, and unchanged
        /// matches are left as they are. Table must already be loaded.
        /// </summary>
        public int UpdateTable(MsgActionDataList ActionListToUpdate)
        {
            // Update existing records
            for (int iRow = 0; iRow < Table.Rows.Count; iRow++)
            {
                long RecordID = (long)Table.Rows[iRow][FieldName.ID.ToString()];

                MsgActionDataControl ActionCtrl = null;
                for (int iActionCtrl = 0; iActionCtrl < ActionListToUpdate.Count; iActionCtrl++)
                {
                    if (RecordID == ActionListToUpdate[iActionCtrl].ID)
                    {
                        ActionCtrl = ActionListToUpdate[iActionCtrl];
                        if (!ActionCtrl.IsModified(Table.Rows[iRow])) break;

                        Table.Rows[iRow].BeginEdit();
                        ActionCtrl.PushToDataRow(Table.Rows[iRow]);
                        Table.Rows[iRow].EndEdit();
                        break;
                    }
                }

                if (ActionCtrl == null)
                {
                    Table.Rows[iRow].Delete();
                }
                else
                {
                    ActionListToUpdate.Remove(ActionCtrl);
                }
            }

            // Add new records
            foreach (MsgActionDataControl ActionCtrl in ActionListToUpdate)
            {
                DataRow Row = Table.NewRow();
                ActionCtrl.PushToDataRow(Row);
                Table.Rows.Add(Row);
            }

            int Result = UpdateTable();
            // The reload rebuilds _ActionList from the saved rows and replaces the previous list
            // object.
            LoadTable();

            return Result;
        }
    }
}

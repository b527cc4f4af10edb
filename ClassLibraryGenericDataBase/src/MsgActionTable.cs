/*
 * Maps message actions between DataTable rows, numbered INI subsections and in-memory objects.
 * Each action ties a parent record ID to a recipient user ID and a notification type.
 * MsgActionDataList builds itself from a table or an INI section and writes back a compacted INI
 * copy. MsgActionDataControl converts one row and links its recipient to a UserInfoDataControl.
 * ChnlMsgActionTableControl reads the channel action table and rebuilds its cached action list
 * from it after each load.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Text;
using System.Data.SqlClient;
using System.Data;

using ClassLibraryBase;

namespace ClassLibraryGenericDataBase
{
    /// <summary>
    /// List of actions. Entries are kept only when their ID is positive, and when read from INI
    /// their ParentID must be positive too.
    /// </summary>
    public class MsgActionDataList: List<MsgActionDataControl>
    {
        /// <summary>
        /// Key names used inside each INI subsection. Count is stored in the parent section itself,
        /// not in a numbered one.
        /// </summary>
        enum IniTag
        {
            Count,
            ID,
            ParentID,
            Recipient,
            NotifyType
        }

        public MsgActionDataList() { }

        /// <summary>
        /// Rows whose conversion failed come back with ID -1 and are skipped by the positive-ID
        /// test.
        /// </summary>
        public MsgActionDataList(DataTable Table)
        {
            foreach (DataRow row in Table.Rows)
            {
                MsgActionDataControl DataControl = new MsgActionDataControl(row);
                if (DataControl.ID > 0)
                {
                    Add(DataControl);
                }
            }
        }

        public MsgActionDataList(AsciiIniControl IniCtrl, string Section)
        {
            LoadFromINI(IniCtrl, Section);
        }

        /// <summary>
        /// Replaces the contents with the Count subsections named Section + CtrlString.DOT + an
        /// index starting at 0. A subsection whose ParentID or ID is missing or not positive is
        /// skipped, since both are read with -1 as default. The result can therefore be shorter
        /// than Count, and the return value is the number actually loaded.
        /// </summary>
        public int LoadFromINI(AsciiIniControl IniCtrl, string Section)
        {
            Clear();

            int Count = IniCtrl.PopIniRecord(Section, IniTag.Count.ToString(), 0);

            for (int i = 0; i < Count; i++)
            {
                string IniSection = Section + CtrlString.DOT + i.ToString();

                long ParentID = IniCtrl.PopIniRecord(IniSection, IniTag.ParentID.ToString(), -1);
                long ID = IniCtrl.PopIniRecord(IniSection, IniTag.ID.ToString(), -1);

                if ((ParentID > 0) &&
                    (ID > 0))
                {
                    long Recipient = IniCtrl.PopIniRecord(IniSection, IniTag.Recipient.ToString(), 0);
                    MsgActionDataControl.MsgNotifyType MsgNotifyType = MsgActionDataControl.MsgNotifyType.None;
                    // On an unknown name TryParse yields None, the default of MsgNotifyType, so a
                    // bad entry still loads with no notification type.
                    Enum.TryParse<MsgActionDataControl.MsgNotifyType>(IniCtrl.PopIniRecord(IniSection, IniTag.NotifyType.ToString(), MsgActionDataControl.MsgNotifyType.None.ToString()), out MsgNotifyType);

                    MsgActionDataControl DataCtrl = new MsgActionDataControl(ParentID, ID, Recipient, MsgNotifyType);

                    Add(DataCtrl);
                }
            }

            return this.Count;
        }

        /// <summary>
        /// Writes valid actions to consecutive indexes, so skipped entries leave no gaps. Example
        /// with three items where the second has ID 0: k=0 clears and writes .0; k=1 clears .1 and
        /// skips; k=2 clears .2 and writes .1; Count becomes 2.
        /// </summary>
        public int SaveToINI(AsciiIniControl IniCtrl, string Section)
        {
            int IniCount = 0;
            for (int k = 0; k < Count; k++)
            {
                string IniSection = Section + CtrlString.DOT + k.ToString();

                // Because IniCount never exceeds k, every section written below was cleared at an
                // earlier or the current step, so no stale keys survive in it.
                IniCtrl.RemoveSection(IniSection);
                           
                if ((this[k].ParentID > 0)&&
                    (this[k].ID > 0))
                {
                    IniSection = Section + CtrlString.DOT + IniCount.ToString();

                    IniCtrl.PushIniRecord(IniSection, IniTag.ParentID.ToString(), this[k].ParentID);
                    IniCtrl.PushIniRecord(IniSection, IniTag.ID.ToString(), this[k].ID);
                    IniCtrl.PushIniRecord(IniSection, IniTag.Recipient.ToString(), this[k].UserID);
                    IniCtrl.PushIniRecord(IniSection, IniTag.NotifyType.ToString(), this[k].NotifyType.ToString());
                    IniCount++;
                }
            }

            IniCtrl.PushIniRecord(Section, IniTag.Count.ToString(), IniCount);

            return IniCount;
        }

        /// <summary>
        /// Links each action to its recipient and registers the action on that user; the per-action
        /// method does the matching.
        /// </summary>
        public void AssignUserInfoSet(UserInfoDataList UserInfoSet)
        {
            foreach (MsgActionDataControl Ctrl in this)
            {
                Ctrl.AssignUserInfoSet(UserInfoSet);
            }
        }

        /// <summary>
        /// Collects each distinct UserCtrl referenced by the actions, using IndexOf to skip ones
        /// already added. Actions with no linked user contribute a single null entry.
        /// </summary>
        public UserInfoDataList ExtractUserInfoSet()
        {
            UserInfoDataList UserInfoSet = new UserInfoDataList();

            foreach (MsgActionDataControl DataCtrl in this)
            {
                if (UserInfoSet.IndexOf(DataCtrl.UserCtrl) < 0)
                {
                    UserInfoSet.Add(DataCtrl.UserCtrl);
                }
            }

            return UserInfoSet;
        }
    }

    /// <summary>
    /// One action records which parent it belongs to (ParentID), whom it notifies (UserID, resolved
    /// into UserCtrl) and how (NotifyType).
    /// </summary>
    public class MsgActionDataControl
    {
        public enum MsgNotifyType
        {
            None,
            Email,
            Sms,
            Twitter
        }

        #region Properties and Setting

        public override string ToString()
        {
            if (UserCtrl != null)
            {
                return " [" + NotifyType.ToString() + "] To: " + UserCtrl.ToString();
            }

            return "[" + NotifyType.ToString() + "] To: Not Defined";
        }

        public long ID
        {
            get;
            set;
        }
        
        public long ParentID
        {
            get;
            set;
        }

        public long UserID
        {
            get;
            set;
        }

        public UserInfoDataControl UserCtrl
        {
            get;
            set;
        }

        public MsgNotifyType NotifyType
        {
            get;
            set;
        }

        #endregion

        #region Construction

        /// <summary>
        /// An ID of 0 or less asks for a new one, taken from the current time after a 10 ms pause
        /// that spaces out the readings of actions built back to back. UserCtrl stays null until
        /// AssignUserInfoSet runs.
        /// </summary>
        public MsgActionDataControl(long ParentID,
                                    long ID = -1, 
                                    long Recipient = 0, 
                                    MsgNotifyType NotifyType = MsgNotifyType.None)
        {
            if (ID <= 0)
            {
                System.Threading.Thread.Sleep(10);
                this.ID = AccessoryLibrary.EpochMilli(DateTime.Now);
            }
            else
            {
                this.ID = ID;
            }
            this.ParentID = ParentID;
            this.UserID = Recipient;

            this.NotifyType = NotifyType;

            this.UserCtrl = null;
        }

        /// <summary>
        /// Any failure, such as a missing column or a DBNull that cannot be cast to long, leaves ID
        /// at -1, so list builders drop the row. NotifyType stays None when the stored text is
        /// blank or not an enum name.
        /// </summary>
        public MsgActionDataControl(DataRow DataRow)
        {
            try
            {
                ID = (long)DataRow[MsgActionTableControl.FieldName.ID.ToString()];
                ParentID = (long)DataRow[MsgActionTableControl.FieldName.ParentID.ToString()];
                UserID = (long)DataRow[MsgActionTableControl.FieldName.Recipient.ToString()];
                UserCtrl = null;

                string TypeID = DataRow[MsgActionTableControl.FieldName.NotifyType.ToString()].ToString().Trim();
                MsgNotifyType Type = MsgNotifyType.None;
                if ((!string.IsNullOrWhiteSpace(TypeID))&&
                    (Enum.TryParse<MsgNotifyType>(TypeID, out Type)))
                {
                    NotifyType = Type;
                }
            }
            catch
            {
                ID = -1;
            }
        }

        /// <summary>
        /// Compares fields one by one and stops at the first difference. NotifyType is compared by
        /// its enum name against the trimmed cell text, the same form PushToDataRow writes. A read
        /// failure counts as modified, so the caller rewrites the row.
        /// </summary>
        public bool IsModified(DataRow DataRow)
        {
            bool Modified = true;
            try
            {
                Modified = ID != (long)DataRow[MsgActionTableControl.FieldName.ID.ToString()];
                if (!Modified)
                {
                    Modified = ParentID != (long)DataRow[MsgActionTableControl.FieldName.ParentID.ToString()];
                }
                if (!Modified)
                {
                    Modified = UserID != (long)DataRow[MsgActionTableControl.FieldName.Recipient.ToString()];
                }
                if (!Modified)
                {
                    Modified = NotifyType.ToString() != DataRow[MsgActionTableControl.FieldName.NotifyType.ToString()].ToString().Trim();
                }
            }
            catch
            {
                Modified = true;
            }

            return Modified;
        }

        /// <summary>
        /// Only the IDs and the type name are stored. UserCtrl is rebuilt after loading by
        /// AssignUserInfoSet.
        /// </summary>
        public void PushToDataRow(DataRow DataRow)
        {
            DataRow[MsgActionTableControl.FieldName.ID.ToString()] = ID;
            DataRow[MsgActionTableControl.FieldName.ParentID.ToString()] = ParentID;
            DataRow[MsgActionTableControl.FieldName.Recipient.ToString()] = UserID;
            DataRow[MsgActionTableControl.FieldName.NotifyType.ToString()] = NotifyType.ToString();
        }

        #endregion

        #region Public Function

        /// <summary>
        /// Takes the first user whose ID matches UserID, points UserCtrl at it and adds this action
        /// to that user's ActionList. With no match the recipient is cleared to 0 and null, which
        /// later saves then write as 0.
        /// </summary>
        public void AssignUserInfoSet(UserInfoDataList UserSet)
        {
            bool Found = false;
            foreach (UserInfoDataControl Ctrl in UserSet)
            {
                if (UserID == Ctrl.ID)
                {
                    Found = true;
                    UserCtrl = Ctrl;
                    Ctrl.ActionList.Add(this);
                    break;
                }
            }
            if (!Found)
            {
                UserID = 0;
                UserCtrl = null;
            }
        }
        #endregion
    }

    /// <summary>
    /// Action table for channels, loaded through the shared MsgActionTableControl base.
    /// </summary>
    public class ChnlMsgActionTableControl : MsgActionTableControl
    {
        #region Constructor and destructors

        public static string GetTableName() { return DataTableType.ChnlMsgAction.ToString(); }

        public ChnlMsgActionTableControl(SqlConnection DataBaseConnection, DataSet ThisDataSet)
            : base(DataBaseConnection, ThisDataSet, DataTableType.ChnlMsgAction)
        {
            
        }

        #endregion

        #region Table I/O

        public bool PrepareTable()
        {
            return PrepareTable(GetTableName());
        }

        /// <summary>
        /// Reloads after clearing so the cached action list matches the emptied table.
        /// </summary>
        public int ClearTable()
        {
            int rv = ClearTable(GetTableName());
            LoadTable();
            return rv;
        }

        /// <summary>
        /// Reads every row ordered by ID, then rebuilds _ActionList from the loaded Table so the
        /// list and the table stay in step.
        /// </summary>
        public override DataTable LoadTable()
        {
            StringBuilder SQLString = new StringBuilder();
            SQLString.AppendLine("SELECT *");
            SQLString.AppendLine("FROM     " + GetTableName());
            SQLString.AppendLine("ORDER BY " + FieldName.ID.ToString());

            LoadTable(GetTableName(), SQLString.ToString(), new string[] { FieldName.ID.ToString() });

            _ActionList = new MsgActionDataList(Table);

            return Table;
        }

        #endregion


    }
}

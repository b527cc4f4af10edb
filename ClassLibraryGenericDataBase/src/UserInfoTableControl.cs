/*
 * Defines the nine-column UserInfo table with ID as the primary key, loads its rows ordered by
 * user name into a UserInfoDataList working list, and writes that list back. Callers edit contacts
 * through UserInfoList, which loads on first use, and then call UpdateTable, which reconciles the
 * table rows with the list and reloads. LoadTable, ClearTable and UpdateTable each end by building
 * a new working list, so a list reference held from before is no longer the one the class uses.
 */
using System;
using System.Data.SqlClient;
using System.Data;
using System.Text;

namespace ClassLibraryGenericDataBase
{
    public class UserInfoTableControl : DataTableControl
    {
        /// <summary>
        /// Column widths in characters for the NChar columns defined in the constructor.
        /// </summary>
        public static readonly int UserNameLength = 80;
        public static readonly int EmailAddressLength = 80;
        public static readonly int SmsPhoneLength = 20;
        public static readonly int SmsEmailLength = 80;
        public static readonly int SmsProviderIDLength = 80;
        public static readonly int AuxPhoneLength = 20;
        public static readonly int TwitterTokenLength = 255;
        public static readonly int TwitterSecretLength = 255;

        // Field name must follow the order, and match the database
        public enum FieldName
        {
            ID,
            UserName,
            EmailAddress,
            SmsPhone,
            SmsEmail,
            SmsProviderID,
            AuxPhone,
            TwitterToken,
            TwitterSecret
        }

        public static string GetTableName() { return DataTableType.UserInfo.ToString(); }

        public UserInfoTableControl(SqlConnection DataBaseConnection, DataSet ThisDataSet)
            : base(DataBaseConnection, ThisDataSet, DataTableType.UserInfo)
        {
            // ID is declared BigInt, which matches the Int64 cast that UserInfoDataControl and
            // UpdateTable apply when reading rows.
            ClearFieldDefinition();
            AddFieldDefinition(new SqlFieldDefinitonString(FieldName.ID.ToString(), SqlDbType.BigInt, 0, false));
            AddFieldDefinition(new SqlFieldDefinitonString(FieldName.UserName.ToString(), SqlDbType.NChar, UserNameLength, true));
            AddFieldDefinition(new SqlFieldDefinitonString(FieldName.EmailAddress.ToString(), SqlDbType.NChar, EmailAddressLength, true));
            AddFieldDefinition(new SqlFieldDefinitonString(FieldName.SmsPhone.ToString(), SqlDbType.NChar, SmsPhoneLength, true));
            AddFieldDefinition(new SqlFieldDefinitonString(FieldName.SmsEmail.ToString(), SqlDbType.NChar, SmsEmailLength, true));
            AddFieldDefinition(new SqlFieldDefinitonString(FieldName.SmsProviderID.ToString(), SqlDbType.NChar, SmsProviderIDLength, true));
            AddFieldDefinition(new SqlFieldDefinitonString(FieldName.AuxPhone.ToString(), SqlDbType.NChar, AuxPhoneLength, true));
            AddFieldDefinition(new SqlFieldDefinitonString(FieldName.TwitterToken.ToString(), SqlDbType.NChar, TwitterTokenLength, true));
            AddFieldDefinition(new SqlFieldDefinitonString(FieldName.TwitterSecret.ToString(), SqlDbType.NChar, TwitterSecretLength, true));

            AddPrimaryKey(FieldName.ID.ToString());
        }

        public bool PrepareTable() { return PrepareTable(UserInfoTableControl.GetTableName()); }
        public int ClearTable() // return ignored
        { 
            int Result = base.ClearTable(UserInfoTableControl.GetTableName());
            // Reloading rebuilds the working list so it matches the table again.
            LoadTable();

            return Result; 
        }

        private UserInfoDataList _UserInfoList; // substitute of the table
        /// <summary>
        /// Loads only on first access; after that it returns whatever list the last load built.
        /// </summary>
        public UserInfoDataList UserInfoList
        {
            get
            {
                if (_UserInfoList == null)
                {
                    LoadTable();
                }
                return _UserInfoList;
            }
        }

        // standard for display purposes, no condition needed
        public DataTable LoadTable()
        {
            StringBuilder SqlCommand = new StringBuilder();

            SqlCommand.AppendLine("SELECT * ");
            SqlCommand.AppendLine("FROM     " + UserInfoTableControl.GetTableName());
            SqlCommand.AppendLine("ORDER BY " + FieldName.UserName.ToString());

            LoadTable(UserInfoTableControl.GetTableName(), SqlCommand.ToString(), new string[] { FieldName.UserName.ToString() }); // no primary key (DataRow.Find doesn't work)

            // A new list object replaces the old one, discarding any unsaved edits made to it.
            _UserInfoList = new UserInfoDataList(Table); // update working list

            return Table;
        }

        /// <summary>
        /// Requires the working list to have been loaded. Each row whose ID appears in the list is
        /// overwritten from that contact, and the contact is removed from the list; a row with no
        /// match is deleted; contacts left over have no row and are appended. For example, rows 1,
        /// 2, 3 and list 1, 3, 4 update rows 1 and 3, delete row 2 and add 4.
        /// </summary>
        public override int UpdateTable()
        {
            int Result;
            try
            {
                for (int Index = 0; Index < Table.Rows.Count; Index++)
                {
                    Int64 ID = (Int64)Table.Rows[Index][FieldName.ID.ToString()];
                    UserInfoDataControl UserInfoControl = null;

                    for (int ListIndex = 0; ListIndex < _UserInfoList.Count; ListIndex++) // for shorter list to loop
                    {
                        if (_UserInfoList[ListIndex].ID == ID) // exist
                        {
                            UserInfoControl = _UserInfoList[ListIndex];

                            Table.Rows[Index].BeginEdit();
                            UserInfoControl.PushToDataRow(Table.Rows[Index]);
                            Table.Rows[Index].EndEdit();

                            break;
                        }
                    }

                    if (UserInfoControl == null) // not in the list
                    {
                        Table.Rows[Index].Delete();
                    }
                    else
                    {
                        _UserInfoList.Remove(UserInfoControl); // remaining ones are the new one
                    }
                }

                foreach (UserInfoDataControl UserInfoControl in _UserInfoList) // remaining new ones to be added
                {
                    DataRow Row = Table.NewRow();
                    UserInfoControl.PushToDataRow(Row);
                    Table.Rows.Add(Row);
                }

                Result = base.UpdateTable();
            }
            finally
            {
                // Runs even when the update throws, rebuilding the working list that this method
                // emptied of matched contacts.
                LoadTable();
            }

            return Result;
        }
    }
}

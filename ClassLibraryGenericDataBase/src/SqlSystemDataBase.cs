/*
 * Opens a connection to a SQL Server system database and sets up two helpers on it: one for server
 * role membership and one for the list of database files. PrepareTable must succeed before the
 * member methods are used, because they call the role-membership helper directly.
 */
using System.Collections.Generic;

using System.Data.SqlClient;
using System.Windows.Forms;


using ClassLibraryBase;

namespace ClassLibraryGenericDataBase
{
    public class SqlSystemDataBase: CstDataBase
    {
        #region DATA_BASE_PREPARATION

        public SqlSystemDataBase(string ServerName, string DataBaseName, string FolderName, string UserName, string Password)
            : base(ServerName, DataBaseName, FolderName, UserName, Password)
        { }

        /// <summary>
        /// Each step runs only if every earlier one succeeded: connect, then role members, then
        /// database files. A helper whose preparation fails is disposed, its field is set to null,
        /// and false is returned.
        /// </summary>
        public override bool PrepareTable()
        {
            bool ret = ConnectDataBase();

            if (ret)
            {
                SqlRoleGroupMemberTableCtrl = new SqlRoleGroupMemberTableControl(DataBaseConnection, ThisDataSet);
                ret = SqlRoleGroupMemberTableCtrl.PrepareTable();
                if (!ret)
                {
                    SqlRoleGroupMemberTableCtrl.Dispose();
                    SqlRoleGroupMemberTableCtrl = null;
                }
            }

            if (ret)
            {
                SqlDataBasesTableCtrl = new SqlDataBasesTableControl(DataBaseConnection, ThisDataSet);
                ret = SqlDataBasesTableCtrl.PrepareTable();
                if (!ret)
                {
                    SqlDataBasesTableCtrl.Dispose();
                    SqlDataBasesTableCtrl = null;
                }
            }
            return ret;
        }

        #endregion Data_Base_Preparation

        #region Sql_User_Table

        /// <summary>
        /// Delegates to the role-membership helper. If PrepareTable failed or was never called,
        /// that field is null and the call throws NullReferenceException.
        /// </summary>
        public List<SqlMember> GetSqlMemberList()
        {
            return SqlRoleGroupMemberTableCtrl.GetSqlMemberList();
        }
        public bool DropSqlMember(List<SqlMember> LoginNames)
        {
            return SqlRoleGroupMemberTableCtrl.DropMember(LoginNames);
        }
        public bool AddMemberToServerRole(List<WindowsUserObject> LoginNames, List<SqlMember.SqlServerRoleType> ServerRoles)
        {
            return SqlRoleGroupMemberTableCtrl.AddMemberToServerRole(LoginNames, ServerRoles);
        }
        #endregion
        #region Private Variables
        private SqlRoleGroupMemberTableControl SqlRoleGroupMemberTableCtrl;
        private SqlDataBasesTableControl SqlDataBasesTableCtrl;
        #endregion Private Variable

    }
}

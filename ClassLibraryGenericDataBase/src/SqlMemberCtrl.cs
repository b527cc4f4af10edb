/*
 * Reads and changes SQL Server login membership in fixed server roles. CstSystemDataBase connects
 * through its base class and, in PrepareTable, creates the role-member table control and, when
 * UseIniCtrl9051 is set, an ini table control on the same connection and DataSet. Its member
 * methods forward to the role-member control, so PrepareTable must succeed first.
 * SqlRoleGroupMemberTableControl loads role memberships from the server catalog views into one
 * SqlMember per login, and runs DROP LOGIN or CREATE LOGIN plus sp_addsrvrolemember batches under
 * its mutex.
 */
namespace ClassLibraryGenericDataBase
{
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Data.SqlClient;
    using System.Text;

    public class CstSystemDataBase : CstDataBase
    {
        private SqlRoleGroupMemberTableControl SqlRoleGroupMemberTableCtrl;
        private IniTableControl9051 IniTable9051Ctrl;
        private SqlIniControl IniCtrl;
        /// <summary>
        /// Checked at PrepareTable and at each GetIniCtrl call. When it is false, no ini table is
        /// prepared and no ini controller is built.
        /// </summary>
        public bool UseIniCtrl9051 = true;

        public CstSystemDataBase(string ServerName, string DataBaseName, string FolderName, string UserName, string Password) : base(ServerName, DataBaseName, FolderName, UserName, Password)
        {
        }

        /// <summary>
        /// Each step runs only if the one before succeeded, and a control whose own PrepareTable
        /// fails is disposed and its field cleared. Returns false if the connection fails. With
        /// UseIniCtrl9051 false, it returns true as soon as the role-member control is ready.
        /// </summary>
        public override bool PrepareTable()
        {
            bool prepared = false;
            if (base.ConnectDataBase())
            {
                this.SqlRoleGroupMemberTableCtrl = new SqlRoleGroupMemberTableControl(base.DataBaseConnection, base.ThisDataSet);
                prepared = this.SqlRoleGroupMemberTableCtrl.PrepareTable();
                if (!prepared)
                {
                    this.SqlRoleGroupMemberTableCtrl.Dispose();
                    this.SqlRoleGroupMemberTableCtrl = null;
                }
            }
            if (prepared && this.UseIniCtrl9051)
            {
                this.IniTable9051Ctrl = new IniTableControl9051(base.DataBaseConnection, base.ThisDataSet);
                prepared = this.IniTable9051Ctrl.PrepareTable();
                if (!prepared)
                {
                    this.IniTable9051Ctrl.Dispose();
                    this.IniTable9051Ctrl = null;
                }
            }
            return prepared;
        }

        /// <summary>
        /// Creates the controller once and caches it, so the file name from the first call wins and
        /// later arguments are ignored. Returns null when UseIniCtrl9051 is false and nothing was
        /// cached.
        /// </summary>
        public SqlIniControl GetIniCtrl(string AsciiIniFileName)
        {
            if (this.UseIniCtrl9051 && (this.IniCtrl == null))
            {
                this.IniCtrl = new SqlIniControl(this.IniTable9051Ctrl, AsciiIniFileName);
            }
            return this.IniCtrl;
        }

        public void ClearIniTable()
        {
            if (this.IniTable9051Ctrl != null)
            {
                this.IniTable9051Ctrl.ClearTable();
            }
        }

        /// <summary>
        /// This and the two methods below use SqlRoleGroupMemberTableCtrl, which is set only after
        /// a successful PrepareTable. Before that they throw NullReferenceException.
        /// </summary>
        public List<SqlMember> GetSqlMemberList()
        {
            return this.SqlRoleGroupMemberTableCtrl.GetSqlMemberList();
        }

        public bool DropSqlMember(List<SqlMember> LoginNames)
        {
            return this.SqlRoleGroupMemberTableCtrl.DropMember(LoginNames);
        }

        public bool AddMemberToServerRole(List<ClassLibraryBase.WindowsUserObject> LoginNames, List<SqlMember.SqlServerRoleType> ServerRoles)
        {
            return this.SqlRoleGroupMemberTableCtrl.AddMemberToServerRole(LoginNames, ServerRoles);
        }
    }

    public class SqlRoleGroupMemberTableControl : DataTableControl
    {
        public static string GetTableName()
        {
            // The enum name serves as the DataSet table name that LoadTable fills.
            return DataTableType.SQLsysadminGroup.ToString();
        }

        public SqlRoleGroupMemberTableControl(SqlConnection DataBaseConnection, DataSet ThisDataSet) : base(DataBaseConnection, ThisDataSet, DataTableType.SQLsysadminGroup)
        {
        }

        /// <summary>
        /// Always succeeds, since the data is read from server catalog views on demand and no table
        /// is created.
        /// </summary>
        public bool PrepareTable()
        {
            return true;
        }

        /// <summary>
        /// Lists one row per login-role pair from sys.server_role_members joined twice to
        /// sys.server_principals, sorted by member then role; GetSqlMemberList's grouping relies on
        /// that order. A load exception is shown to the user, and whatever base.Table then holds is
        /// returned.
        /// </summary>
        public DataTable LoadTable()
        {
            StringBuilder builder = new StringBuilder();
            builder.AppendLine("SELECT SPmember.name AS [" + FieldName.MemberName.ToString() + "],");
            builder.AppendLine("       SProle.name AS [" + FieldName.RoleName.ToString() + "]");
            builder.AppendLine("FROM sys.server_role_members AS SRM");
            builder.AppendLine("   JOIN sys.server_principals AS SPmember");
            builder.AppendLine("       ON SRM.member_principal_id = SPmember.principal_id");
            builder.AppendLine("   JOIN sys.server_principals AS SProle");
            builder.AppendLine("       ON SRM.Role_principal_id = SProle.principal_id");
            builder.AppendLine("ORDER BY  SPmember.name,  SProle.name");
            try
            {
                base.LoadTable(GetTableName(), builder.ToString(), (string[])null, (SearchKeyPair[])null);
            }
            catch (Exception exception)
            {
                ClassLibraryBase.AccessoryLibrary.ShowException(exception);
            }
            return base.Table;
        }

        public List<SqlMember> GetSqlMemberList()
        {
            List<SqlMember> list = new List<SqlMember>();
            this.LoadTable();
            if (base.Table != null)
            {
                int rowIndex = 0;
                while (rowIndex < base.Table.Rows.Count)
                {
                    DataRow row = base.Table.Rows[rowIndex];
                    string memberName = row[FieldName.MemberName.ToString()].ToString();
                    SqlMember member = new SqlMember();
                    char[] separator = new char[] { '/', '\\' };
                    // Splitting on / or \ yields domain and user, and parts beyond the second are
                    // dropped. A name with no non-empty part adds no entry, though its rows are
                    // still consumed below.
                    string[] nameParts = memberName.Split(separator, StringSplitOptions.RemoveEmptyEntries);
                    if (nameParts != null)
                    {
                        if (nameParts.Length > 1)
                        {
                            member.UserDomain = nameParts[0];
                            member.UserName = nameParts[1];
                            list.Add(member);
                        }
                        else if (nameParts.Length == 1)
                        {
                            member.UserDomain = string.Empty;
                            member.UserName = nameParts[0];
                            list.Add(member);
                        }
                    }
                    // The row that started the run always matches, so each outer pass consumes at
                    // least one row and the loop ends.
                    while ((rowIndex < base.Table.Rows.Count) && (memberName == base.Table.Rows[rowIndex][FieldName.MemberName.ToString()].ToString()))
                    {
                        SqlMember.SqlServerRoleType role;
                        string roleName = base.Table.Rows[rowIndex][FieldName.RoleName.ToString()].ToString();
                        // Role names that neither match this case nor parse as a SqlServerRoleType
                        // member are skipped.
                        if (roleName == "serveradmin")
                        {
                            member.ListSqlServerRole.Add(SqlMember.SqlServerRoleType.severadmin);
                        }
                        else if (Enum.TryParse<SqlMember.SqlServerRoleType>(roleName, out role))
                        {
                            member.ListSqlServerRole.Add(role);
                        }
                        rowIndex++;
                    }
                }
            }
            return list;
        }

        /// <summary>
        /// Doubles ] so the name can sit inside [ ]. Null or empty names are returned as they are.
        /// </summary>
        private static string EscapeIdentifier(string Name)
        {
            return string.IsNullOrEmpty(Name) ? Name : Name.Replace("]", "]]");
        }

        private static string GetRoleName(SqlMember.SqlServerRoleType Role)
        {
            return Role == SqlMember.SqlServerRoleType.severadmin ? "serveradmin" : Role.ToString();
        }

        public bool DropMember(List<SqlMember> LoginNames)
        {
            bool done = false;
            if (base.DataBaseConnection != null)
            {
                StringBuilder builder = new StringBuilder();
                foreach (SqlMember member in LoginNames)
                {
                    builder.AppendLine("DROP LOGIN [" + EscapeIdentifier(member.GetMemberName()) + "]");
                }
                SqlCommand command = new SqlCommand(builder.ToString(), base.DataBaseConnection);
                command.CommandType = CommandType.Text;
                // The mutex serialises this with other table updates. The connection is opened
                // only if it was closed and is closed afterwards only in that case, so a caller's
                // open connection stays open.
                if (base.MutexUpdateTable.WaitOne())
                {
                    bool openedHere = base.DataBaseConnection.State == ConnectionState.Closed;
                    try
                    {
                        if (openedHere)
                        {
                            base.DataBaseConnection.Open();
                        }
                        if (base.DataBaseConnection.State == ConnectionState.Open)
                        {
                            command.ExecuteNonQuery();
                            done = true;
                        }
                    }
                    catch (Exception exception)
                    {
                        ClassLibraryBase.AccessoryLibrary.ShowException(exception, ClassLibraryBase.AccessoryLibrary.ShowExceptionType.FullMessage);
                    }
                    finally
                    {
                        if (command != null)
                        {
                            command.Dispose();
                        }
                        if (openedHere)
                        {
                            base.DataBaseConnection.Close();
                        }
                        base.MutexUpdateTable.ReleaseMutex();
                    }
                }
            }
            return done;
        }

        /// <summary>
        /// For each login, the batch holds one CREATE LOGIN FROM WINDOWS named from the object's
        /// string form, followed by one sp_addsrvrolemember per role named from GetDomainUserName.
        /// Two logins with three roles give eight statements.
        /// </summary>
        public bool AddMemberToServerRole(List<ClassLibraryBase.WindowsUserObject> LoginNames, List<SqlMember.SqlServerRoleType> ServerRoles)
        {
            bool done = false;
            if (base.DataBaseConnection != null)
            {
                StringBuilder builder = new StringBuilder();
                foreach (ClassLibraryBase.WindowsUserObject loginName in LoginNames)
                {
                    builder.AppendLine("CREATE LOGIN [" + EscapeIdentifier(Convert.ToString(loginName)) + "] FROM WINDOWS");
                    foreach (SqlMember.SqlServerRoleType role in ServerRoles)
                    {
                        // The role name goes through GetRoleName and is passed as a string
                        // literal, while the login is a bracketed identifier.
                        builder.AppendLine("EXEC master..sp_addsrvrolemember @loginame = [" + EscapeIdentifier(loginName.GetDomainUserName()) + "], @rolename = " + SqlUtility.GetSqlString(GetRoleName(role)));
                    }
                }
                SqlCommand command = new SqlCommand(builder.ToString(), base.DataBaseConnection);
                command.CommandType = CommandType.Text;
                // Same locking rule, and same open-only-if-closed rule, as DropMember.
                if (base.MutexUpdateTable.WaitOne())
                {
                    bool openedHere = base.DataBaseConnection.State == ConnectionState.Closed;
                    try
                    {
                        if (openedHere)
                        {
                            base.DataBaseConnection.Open();
                        }
                        if (base.DataBaseConnection.State == ConnectionState.Open)
                        {
                            command.ExecuteNonQuery();
                            done = true;
                        }
                    }
                    catch (Exception exception)
                    {
                        ClassLibraryBase.AccessoryLibrary.ShowException(exception, ClassLibraryBase.AccessoryLibrary.ShowExceptionType.FullMessage);
                    }
                    finally
                    {
                        if (command != null)
                        {
                            command.Dispose();
                        }
                        if (openedHere)
                        {
                            base.DataBaseConnection.Close();
                        }
                        base.MutexUpdateTable.ReleaseMutex();
                    }
                }
            }
            return done;
        }

        public enum FieldName
        {
            RoleName,
            MemberName
        }
    }

    public class SqlMember
    {
        public string UserName;
        public string UserDomain;

        public string GetMemberName()
        {
            if (string.IsNullOrEmpty(this.UserDomain))
            {
                return this.UserName;
            }
            return (this.UserDomain + @"\" + this.UserName);
        }

        /// <summary>
        /// Appends each role's enum name plus COMMA inside parentheses, then removes a comma left
        /// just before the closing parenthesis. A member with no roles shows as name(). Roles are
        /// printed by enum name, so severadmin appears as severadmin.
        /// </summary>
        public override string ToString()
        {
            string text = this.GetMemberName() + "(";
            foreach (SqlServerRoleType role in this.ListSqlServerRole)
            {
                text = text + role.ToString() + ClassLibraryBase.CtrlString.COMMA;
            }
            text = text + ")";
            return text.Replace(",)", ")");
        }

        /// <summary>
        /// GetSqlMemberList fills this in row order, which is sorted by role name.
        /// </summary>
        public List<SqlServerRoleType> ListSqlServerRole = new List<SqlServerRoleType>();

        public SqlMember()
        {
        }

        /// <summary>
        /// Member names must match server role names exactly, except severadmin, which is mapped
        /// to serveradmin when rows are parsed and when names are passed to sp_addsrvrolemember.
        /// </summary>
        public enum SqlServerRoleType
        {
            bulkadmin,
            dbcreator,
            diskadmin,
            processadmin,
            securityadmin,
            severadmin,
            setupadmin,
            sysadmin
        }
    }
}

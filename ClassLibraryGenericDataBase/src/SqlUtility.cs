using System;
using System.Data.SqlClient;

namespace ClassLibraryGenericDataBase
{
    /// <summary>
    /// The SQL Server connection settings that the station databases share, and the quoting of
    /// text into T-SQL literals.
    /// </summary>
    public static class SqlUtility
    {
        /// <summary>
        /// SQL Server error number of a failed login.
        /// </summary>
        private const int LoginFailedErrorNumber = 18456;

        private static string _SqlServerInstance = Environment.MachineName + @"\SQLEXPRESS";
        private static string _SqlAccount = string.Empty;
        private static string _SqlPassword = string.Empty;
        private static SqlServerStatus _SqlServerStatus = SqlServerStatus.Undefined;

        /// <summary>
        /// Changing the instance or the login makes SqlServerStatus be checked again.
        /// </summary>
        public static string SqlServerInstance
        {
            get { return _SqlServerInstance; }
            set { _SqlServerInstance = value; _SqlServerStatus = SqlServerStatus.Undefined; }
        }

        /// <summary>
        /// A SQL Server login; empty selects Windows authentication.
        /// </summary>
        public static string SqlAccount
        {
            get { return _SqlAccount; }
            set { _SqlAccount = value ?? string.Empty; _SqlServerStatus = SqlServerStatus.Undefined; }
        }

        public static string SqlPassword
        {
            get { return _SqlPassword; }
            set { _SqlPassword = value ?? string.Empty; _SqlServerStatus = SqlServerStatus.Undefined; }
        }

        public static bool SqlWindowsAccountAuthentication
        {
            get { return string.IsNullOrEmpty(SqlAccount); }
        }

        /// <summary>
        /// Logged in with a SQL Server (local) login instead of the Windows account.
        /// </summary>
        public static bool SqlLocalAccountAuthentication
        {
            get { return !SqlWindowsAccountAuthentication; }
        }

        /// <summary>
        /// Found out on first use by logging in to SqlServerInstance with the settings above.
        /// </summary>
        public static SqlServerStatus SqlServerStatus
        {
            get
            {
                if (_SqlServerStatus == SqlServerStatus.Undefined)
                {
                    _SqlServerStatus = SqlServerStatus.Processing;
                    _SqlServerStatus = CheckSqlServer();
                }
                return _SqlServerStatus;
            }
            set { _SqlServerStatus = value; }
        }

        private static SqlServerStatus CheckSqlServer()
        {
            SqlConnectionStringBuilder Builder = new SqlConnectionStringBuilder();
            Builder.DataSource = SqlServerInstance;
            Builder.IntegratedSecurity = SqlWindowsAccountAuthentication;
            if (SqlLocalAccountAuthentication)
            {
                Builder.UserID = SqlAccount;
                Builder.Password = SqlPassword;
            }
            try
            {
                using (SqlConnection Connection = new SqlConnection(Builder.ConnectionString))
                    Connection.Open();
                return SqlServerStatus.OK;
            }
            catch (SqlException e)
            {
                return e.Number == LoginFailedErrorNumber ? SqlServerStatus.AuthenticationFailed : SqlServerStatus.NoServerInstalled;
            }
            catch
            {
                return SqlServerStatus.NoServerInstalled;
            }
        }

        /// <summary>
        /// The text as a T-SQL string literal: in single quotes, with each quote inside doubled,
        /// e.g. O'Hara gives 'O''Hara'. Null gives NULL.
        /// </summary>
        public static string GetSqlString(string Text)
        {
            if (Text == null)
                return "NULL";
            return "'" + Text.Replace("'", "''") + "'";
        }
    }
}

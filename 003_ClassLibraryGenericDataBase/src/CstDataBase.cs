namespace ClassLibraryGenericDataBase
{
    using ClassLibraryBase;
    using System;
    using System.Data;
    using System.Data.SqlClient;
    using System.Text;
    using System.Windows.Forms;

    public abstract class CstDataBase : IDisposable
    {
        protected bool DataTableControlCreated;
        private SqlConnection _DataBaseConnection;
        private bool DataBaseExists;

        public abstract bool PrepareTable();

        /// <summary>
        /// Clears and disposes every table, then the connection. Any exception during cleanup is
        /// swallowed.
        /// </summary>
        public void Dispose()
        {
            try
            {
                if (this.ThisDataSet != null)
                {
                    for (int i = 0; i < this.ThisDataSet.Tables.Count; i++)
                    {
                        this.ThisDataSet.Tables[i].Clear();
                        this.ThisDataSet.Tables[i].Dispose();
                    }
                    this.ThisDataSet.Tables.Clear();
                    this.ThisDataSet.Dispose();
                }
                if (this._DataBaseConnection != null)
                {
                    if (this._DataBaseConnection.State == ConnectionState.Open)
                    {
                        this._DataBaseConnection.Close();
                    }
                    this._DataBaseConnection.Dispose();
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Dots in the database name become underscores, e.g. "my.db" becomes "my_db". All string
        /// arguments must be non-null.
        /// </summary>
        public CstDataBase(string ServerName, string DataBaseName, string FolderName, string UserName, string Password)
        {
            this.ServerName = ServerName.Trim();
            this.DataBaseName = DataBaseName.Trim().Replace('.', '_');
            this.DataBaseFolder = FolderName.Trim();
            this.UserName = UserName;
            this.Password = Password;
            this.ThisDataSet = new DataSet();
            this.ErrMsg = string.Empty;
            this.SqlVersion = string.Empty;
        }

        private SqlConnection CreateCstSqlConnection()
        {
            return this.CreateCstSqlConnection(this.ServerName, this.UserName, this.Password);
        }

        /// <summary>
        /// For the shared default instance, a connection is created only when its status is OK;
        /// otherwise the earlier field value, possibly null, is returned. An empty user name
        /// selects Windows authentication.
        /// </summary>
        private SqlConnection CreateCstSqlConnection(string ServerName, string UserName, string Password)
        {
            if ((ServerName != SqlUtility.SqlServerInstance) || (SqlUtility.SqlServerStatus == SqlServerStatus.OK))
            {
                SqlConnectionStringBuilder builder = new SqlConnectionStringBuilder
                {
                    DataSource = ServerName
                };
                if (!string.IsNullOrEmpty(UserName))
                {
                    builder.IntegratedSecurity = false;
                    builder.UserID = UserName;
                    builder.Password = Password;
                }
                else
                {
                    builder.IntegratedSecurity = true;
                    // With Windows authentication and a per-user data root, connects as a user
                    // instance.
                    switch (DirectoryFunc.DefaultDataRootFolder)
                    {
                        case Environment.SpecialFolder.Personal:
                        case Environment.SpecialFolder.LocalApplicationData:
                            builder.UserInstance = true;
                            break;
                    }
                }
                this._DataBaseConnection = new SqlConnection(builder.ConnectionString);
            }
            return this._DataBaseConnection;
        }

        /// <summary>
        /// Opens the connection, checks whether the database exists, creates it if missing, and
        /// switches to it. Returns true only when the database is in use; details are left in
        /// ErrMsg.
        /// </summary>
        public bool ConnectDataBase()
        {
            // Resets state from any earlier connection, so calling this again starts clean.
            this.CloseConnection();
            bool flag = false;
            if (this.DataBaseConnection != null)
            {
                try
                {
                    this.DataBaseConnection.Open();
                    flag = this.DataBaseConnection.State == ConnectionState.Open;
                }
                catch (Exception exception)
                {
                    this.ErrMsg = AccessoryLibrary.ShowException(exception, AccessoryLibrary.ShowExceptionType.FullMessage);
                    flag = false;
                }
            }
            if (!flag)
            {
                this.ErrMsg = "Open DataBase Failed";
            }
            else
            {
                this.SqlVersion = this.DataBaseConnection.ServerVersion;
                if (!string.IsNullOrWhiteSpace(this.DataBaseName))
                {
                    try
                    {
                        flag = false;
                        StringBuilder builder = new StringBuilder();
                        builder.AppendLine("USE [master] ");
                        // Checks existence in master through an output parameter instead of
                        // reading a result set.
                        builder.AppendLine("IF EXISTS (SELECT name FROM sys.databases WHERE name = N" + SqlUtility.GetSqlString(this.DataBaseName) + ") BEGIN");
                        builder.AppendLine("   SET @DataBaseExists = 1");
                        builder.AppendLine("   RETURN");
                        builder.AppendLine("END");
                        builder.AppendLine("SET @DataBaseExists = 0");
                        builder.AppendLine("RETURN");
                        SqlCommand command = new SqlCommand(builder.ToString(), this.DataBaseConnection) {
                            CommandType = CommandType.Text
                        };
                        SqlParameter parameter = new SqlParameter("@DataBaseExists", SqlDbType.Int) {
                            Direction = ParameterDirection.Output
                        };
                        command.Parameters.Add(parameter);
                        // Lets the UI process pending messages before a call that may block.
                        Application.DoEvents();
                        command.ExecuteNonQuery();
                        if (((int) command.Parameters["@DataBaseExists"].Value) == 0)
                        {
                            this.DataBaseExists = false;
                        }
                        else
                        {
                            this.DataBaseConnection.ChangeDatabase(this.DataBaseName);
                            this.DataBaseExists = true;
                        }
                        flag = true;
                    }
                    catch (Exception exception2)
                    {
                        this.ErrMsg = AccessoryLibrary.ShowException(exception2, AccessoryLibrary.ShowExceptionType.FullMessage);
                    }
                    if (flag && !this.DataBaseExists)
                    {
                        flag = false;
                        try
                        {
                            StringBuilder builder2 = new StringBuilder();
                            builder2.AppendLine("USE [master] ");
                            builder2.AppendLine("CREATE DATABASE [" + this.DataBaseName.Replace("]", "]]") + "] ");
                            // Without a folder, the server picks its default file locations.
                            if (!string.IsNullOrEmpty(this.DataBaseFolder))
                            {
                                builder2.AppendLine("ON  PRIMARY ");
                                builder2.AppendLine("( NAME = " + SqlUtility.GetSqlString(this.DataBaseName) + CtrlString.COMMA);
                                builder2.AppendLine("  FILENAME = " + SqlUtility.GetSqlString(this.DataBaseFolder + @"\" + this.DataBaseName + ".mdf") + ")");
                                builder2.AppendLine("LOG ON ");
                                builder2.AppendLine("( NAME = " + SqlUtility.GetSqlString(this.DataBaseName + "_log") + CtrlString.COMMA);
                                builder2.AppendLine("  FILENAME = " + SqlUtility.GetSqlString(this.DataBaseFolder + @"\" + this.DataBaseName + "_log.ldf") + ")");
                            }
                            SqlCommand command2 = new SqlCommand(builder2.ToString(), this.DataBaseConnection) {
                                CommandType = CommandType.Text
                            };
                            Application.DoEvents();
                            command2.ExecuteNonQuery();
                            this.DataBaseConnection.ChangeDatabase(this.DataBaseName);
                            this.ErrMsg = string.Empty;
                            this.DataBaseExists = true;
                            flag = true;
                        }
                        catch (Exception exception3)
                        {
                            this.ErrMsg = AccessoryLibrary.ShowException(exception3, AccessoryLibrary.ShowExceptionType.FullMessage);
                        }
                    }
                }
            }
            return this.DataBaseExists;
        }

        public virtual void CloseConnection()
        {
            // Clears tables only after a successful connect; the connection is closed either
            // way.
            if (this.DataBaseExists)
            {
                for (int i = 0; i < this.ThisDataSet.Tables.Count; i++)
                {
                    this.ThisDataSet.Tables[i].Clear();
                    this.ThisDataSet.Tables[i].Dispose();
                }
                this.ThisDataSet.Tables.Clear();
                this.DataBaseConnection.Close();
                this.DataBaseExists = false;
            }
            else if (this._DataBaseConnection != null)
            {
                this._DataBaseConnection.Close();
            }
        }

        public DataSet ThisDataSet { get; private set; }

        public string ErrMsg { get; set; }

        public string ServerName { get; private set; }

        public string DataBaseName { get; private set; }

        public string DataBaseFolder { get; private set; }

        public string UserName { get; private set; }

        public string Password { get; private set; }

        /// <summary>
        /// Created lazily on first access; it can still be null when the default instance is not
        /// available.
        /// </summary>
        protected SqlConnection DataBaseConnection
        {
            get
            {
                if (this._DataBaseConnection == null)
                {
                    this._DataBaseConnection = this.CreateCstSqlConnection();
                }
                return this._DataBaseConnection;
            }
        }

        public string SqlVersion { get; private set; }
    }
}

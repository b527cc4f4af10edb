/*
 * Holds one SQL Server connection and a shared DataSet for a subclass that defines PrepareTable.
 * The connection is built lazily on first read of DataBaseConnection, from the server name and
 * either SQL credentials or integrated security. ConnectDataBase closes any previous session,
 * opens the connection, records the server version, and then switches to the named database,
 * creating it in master first when sys.databases has no row for it. CloseConnection empties the
 * DataSet tables only when a database was reached. Dispose releases the tables, the DataSet and
 * the connection, and ignores any exception raised on the way.
 */
namespace ClassLibraryGenericDataBase
{
    using ClassLibraryBase;
    using System;
    using System.Data;
    using System.Data.SqlClient;
    using System.Text;
    using System.Windows.Forms;

    /// <summary>
    /// Subclasses build their tables in PrepareTable. ConnectDataBase reports failure by its return
    /// value and leaves the failure text in ErrMsg rather than throwing.
    /// </summary>
    public abstract class CstDataBase : IDisposable
    {
        protected bool DataTableControlCreated;
        private SqlConnection _DataBaseConnection;
        /// <summary>
        /// True only while a connect has reached the target database. ConnectDataBase returns it,
        /// and CloseConnection uses it to decide whether to clear the tables.
        /// </summary>
        private bool DataBaseExists;

        public abstract bool PrepareTable();

        /// <summary>
        /// Each table is cleared and disposed before the collection is emptied and the DataSet
        /// disposed. The connection is closed only if open, then disposed. Any exception stops the
        /// remaining steps and is swallowed, so Dispose never throws.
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
        /// Server and folder names are trimmed, and dots in the database name become underscores,
        /// so "Plant.Data " is stored as "Plant_Data". User name and password are kept as given. A
        /// null server, database or folder name throws NullReferenceException at Trim.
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
        /// When the server is the instance tracked by SqlUtility and its status is not OK, no
        /// connection is built and the current field value is returned, which is null if none was
        /// made before. Otherwise a new connection is stored in the field and returned.
        /// </summary>
        private SqlConnection CreateCstSqlConnection(string ServerName, string UserName, string Password)
        {
            if ((ServerName != SqlUtility.SqlServerInstance) || (SqlUtility.SqlServerStatus == SqlServerStatus.OK))
            {
                SqlConnectionStringBuilder builder = new SqlConnectionStringBuilder
                {
                    DataSource = ServerName
                };
                // A non-empty user name selects SQL authentication with the given password. A null
                // or empty one selects Windows integrated security.
                if (!string.IsNullOrEmpty(UserName))
                {
                    builder.IntegratedSecurity = false;
                    builder.UserID = UserName;
                    builder.Password = Password;
                }
                else
                {
                    builder.IntegratedSecurity = true;
                    // With integrated security, a data root under the Personal or
                    // LocalApplicationData folder turns on UserInstance, so the connection asks
                    // for a per-user child instance. Any other root leaves it off.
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
        /// Returns true only when the named database exists or was just created and the connection
        /// has switched to it. CloseConnection runs first and leaves DataBaseExists false, so a
        /// blank DataBaseName returns false even though the connection is open.
        /// </summary>
        public bool ConnectDataBase()
        {
            this.CloseConnection();
            bool stepDone = false;
            if (this.DataBaseConnection != null)
            {
                try
                {
                    this.DataBaseConnection.Open();
                    stepDone = this.DataBaseConnection.State == ConnectionState.Open;
                }
                catch (Exception exception)
                {
                    this.ErrMsg = AccessoryLibrary.ShowException(exception, AccessoryLibrary.ShowExceptionType.FullMessage);
                    stepDone = false;
                }
            }
            if (!stepDone)
            {
                // This overwrites any exception text stored just above, so after a failed open
                // ErrMsg holds only this message.
                this.ErrMsg = "Open DataBase Failed";
            }
            else
            {
                // ServerVersion can only be read from an open connection, which is why it is taken
                // in this branch.
                this.SqlVersion = this.DataBaseConnection.ServerVersion;
                if (!string.IsNullOrWhiteSpace(this.DataBaseName))
                {
                    try
                    {
                        stepDone = false;
                        StringBuilder existsQuery = new StringBuilder();
                        existsQuery.AppendLine("USE [master] ");
                        // The check runs in master and reports through the @DataBaseExists output
                        // parameter: 1 when sys.databases has a row with that name, otherwise 0.
                        // GetSqlString supplies the quoted literal after the N prefix.
                        existsQuery.AppendLine("IF EXISTS (SELECT name FROM sys.databases WHERE name = N" + SqlUtility.GetSqlString(this.DataBaseName) + ") BEGIN");
                        existsQuery.AppendLine("   SET @DataBaseExists = 1");
                        existsQuery.AppendLine("   RETURN");
                        existsQuery.AppendLine("END");
                        existsQuery.AppendLine("SET @DataBaseExists = 0");
                        existsQuery.AppendLine("RETURN");
                        SqlCommand existsCommand = new SqlCommand(existsQuery.ToString(), this.DataBaseConnection) {
                            CommandType = CommandType.Text
                        };
                        SqlParameter parameter = new SqlParameter("@DataBaseExists", SqlDbType.Int) {
                            Direction = ParameterDirection.Output
                        };
                        existsCommand.Parameters.Add(parameter);
                        // DoEvents lets pending window messages run before the blocking call.
                        Application.DoEvents();
                        existsCommand.ExecuteNonQuery();
                        if (((int) existsCommand.Parameters["@DataBaseExists"].Value) == 0)
                        {
                            this.DataBaseExists = false;
                        }
                        else
                        {
                            // ChangeDatabase makes the found database current on this connection,
                            // so later commands run against it rather than master.
                            this.DataBaseConnection.ChangeDatabase(this.DataBaseName);
                            this.DataBaseExists = true;
                        }
                        stepDone = true;
                    }
                    catch (Exception exception)
                    {
                        this.ErrMsg = AccessoryLibrary.ShowException(exception, AccessoryLibrary.ShowExceptionType.FullMessage);
                    }
                    // Creation is tried only when the existence check itself succeeded and found
                    // nothing. A failed check leaves stepDone false and skips this block.
                    if (stepDone && !this.DataBaseExists)
                    {
                        stepDone = false;
                        try
                        {
                            StringBuilder createQuery = new StringBuilder();
                            createQuery.AppendLine("USE [master] ");
                            // Doubling ] keeps the name valid inside the bracketed identifier.
                            createQuery.AppendLine("CREATE DATABASE [" + this.DataBaseName.Replace("]", "]]") + "] ");
                            // With no folder, the server's default file locations are used. With
                            // folder F and name Plant_Data, the files are F\Plant_Data.mdf and
                            // F\Plant_Data_log.ldf, with logical names Plant_Data and
                            // Plant_Data_log.
                            if (!string.IsNullOrEmpty(this.DataBaseFolder))
                            {
                                createQuery.AppendLine("ON  PRIMARY ");
                                createQuery.AppendLine("( NAME = " + SqlUtility.GetSqlString(this.DataBaseName) + CtrlString.COMMA);
                                createQuery.AppendLine("  FILENAME = " + SqlUtility.GetSqlString(this.DataBaseFolder + @"\" + this.DataBaseName + ".mdf") + ")");
                                createQuery.AppendLine("LOG ON ");
                                createQuery.AppendLine("( NAME = " + SqlUtility.GetSqlString(this.DataBaseName + "_log") + CtrlString.COMMA);
                                createQuery.AppendLine("  FILENAME = " + SqlUtility.GetSqlString(this.DataBaseFolder + @"\" + this.DataBaseName + "_log.ldf") + ")");
                            }
                            SqlCommand createCommand = new SqlCommand(createQuery.ToString(), this.DataBaseConnection) {
                                CommandType = CommandType.Text
                            };
                            Application.DoEvents();
                            createCommand.ExecuteNonQuery();
                            this.DataBaseConnection.ChangeDatabase(this.DataBaseName);
                            // A successful create clears any error text left from earlier steps.
                            this.ErrMsg = string.Empty;
                            this.DataBaseExists = true;
                            stepDone = true;
                        }
                        catch (Exception exception)
                        {
                            this.ErrMsg = AccessoryLibrary.ShowException(exception, AccessoryLibrary.ShowExceptionType.FullMessage);
                        }
                    }
                }
            }
            // DataBaseExists, not stepDone, decides the result. Both end true together on every
            // success path.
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
        /// Builds the connection on first read through CreateCstSqlConnection. It can stay null
        /// when the tracked SQL instance is not OK, which ConnectDataBase checks before opening.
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

        /// <summary>
        /// Empty until ConnectDataBase opens a connection; after that it holds the server's version
        /// string.
        /// </summary>
        public string SqlVersion { get; private set; }
    }
}

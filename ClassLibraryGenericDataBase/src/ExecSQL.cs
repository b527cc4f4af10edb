/*
 * Runs SQL Server batches over one connection, built from a server name with Windows or SQL login,
 * or supplied by the caller. Exec opens the connection only if it is not already open, and closes
 * only a connection it opened itself. Detach and Attach build guarded batches and pass them to
 * Exec.
 */
using System;
using System.Collections.Concurrent;
using System.Data;
using System.Data.SqlClient;
using System.Text;
using System.Windows.Forms;
using ClassLibraryBase;


namespace ClassLibraryGenericDataBase {
#region ===== SqlUtility =====
public class ExecSQL {

	private SqlConnection DataBaseConnection;

	public ExecSQL(string ServerName) {
		SqlConnectionStringBuilder BuildServerConnect = new SqlConnectionStringBuilder();
		BuildServerConnect.DataSource = ServerName;
		BuildServerConnect.IntegratedSecurity = true;
		DataBaseConnection = new SqlConnection(BuildServerConnect.ConnectionString);
	}

	public ExecSQL(string ServerName,string UserName,string Password) {
		SqlConnectionStringBuilder BuildServerConnect = new SqlConnectionStringBuilder();
		BuildServerConnect.DataSource = ServerName;
		// A blank or whitespace user name falls back to Windows authentication, and Password is
		// ignored.
		if(string.IsNullOrWhiteSpace(UserName)) {
			BuildServerConnect.IntegratedSecurity = true;
		} else {
			BuildServerConnect.IntegratedSecurity = false;
			BuildServerConnect.UserID = UserName;
			BuildServerConnect.Password = Password;
		}
		DataBaseConnection = new SqlConnection(BuildServerConnect.ConnectionString);
	}

	/// <summary>
	/// Exec leaves this connection open if it was already open when called.
	/// </summary>
	public ExecSQL(SqlConnection DataBaseConnection) {
		this.DataBaseConnection = DataBaseConnection;
	}

	public bool Exec(string SqlCmdString) {

		bool Result = false;
		// Marks whether this call opened the connection, so finally closes only in that case.
		bool IsOpen = false;

		try {
			
			if(DataBaseConnection.State!=ConnectionState.Open) {
				DataBaseConnection.Open();
				IsOpen = true;
			}

			if(DataBaseConnection.State==ConnectionState.Open) {
				SqlCommand SqlCmd = new SqlCommand(SqlCmdString,DataBaseConnection);
				SqlCmd.CommandType = CommandType.Text;
				Application.DoEvents();
				SqlCmd.ExecuteNonQuery();
				Result = true;
			}
			
		} catch(Exception exp) {
			// Errors are shown, not rethrown, so callers see only false.
			AccessoryLibrary.ShowException(exp);
		} finally {
			if(IsOpen&&DataBaseConnection.State==ConnectionState.Open) DataBaseConnection.Close();
		}

		return Result;
	}
	public bool Detach(string DataBaseName) {

		StringBuilder SqlCmdString = new StringBuilder();

		// If the database does not exist, nothing runs and Exec still returns true.
		SqlCmdString.AppendLine("IF EXISTS(SELECT * FROM sys.databases WHERE name = "+SqlUtility.GetSqlString(DataBaseName)+")");
		SqlCmdString.AppendLine("   EXEC sp_detach_db @dbname = "+SqlUtility.GetSqlString(DataBaseName)+",@skipchecks = 'true',@KeepFulltextIndexFile = 'true'");

		return Exec(SqlCmdString.ToString());
	}

	public bool Attach(string DataBaseName,string DataBaseFileName) {

		StringBuilder SqlCmdString = new StringBuilder();

		SqlCmdString.AppendLine("IF NOT EXISTS(SELECT * FROM sys.databases   WHERE name = "+SqlUtility.GetSqlString(DataBaseName)+")"); 
		SqlCmdString.AppendLine("   CREATE DATABASE "+QuoteIdentifier(DataBaseName)+" ON PRIMARY (FILENAME = "+SqlUtility.GetSqlString(DataBaseFileName)+") FOR ATTACH"); 

		return Exec(SqlCmdString.ToString());
	}

	/// <summary>
	/// Brackets a name and doubles any closing bracket, so a]b becomes [a]]b] and null becomes [].
	/// </summary>
	private static string QuoteIdentifier(string Name) {
		return "["+(Name??string.Empty).Replace("]","]]")+"]";
	}

}
#endregion ========== SqlUtility ===========

}

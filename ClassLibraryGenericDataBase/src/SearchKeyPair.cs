using System.Windows.Forms;
using System.Data.SqlClient;

using ClassLibraryBase;

namespace ClassLibraryGenericDataBase 
{
	/// <summary>
	/// Class to provide Key-Pair of Search Parameters
	/// </summary>
	public class SearchKeyPair
	{
		/// <summary>
		/// The parameter carries name, type and size only; the value to bind is held apart in
		/// ParameterValue.
		/// </summary>
		private SqlParameter _Parameter;
		public SqlParameter Parameter { get {	return _Parameter;	} }
		
		private object _ParameterValue;
		public object ParameterValue {	get { return _ParameterValue;	}	}
		
		/// <summary>
		/// SearchKeyPair
		/// </summary>
		/// <param name="Parameter">SqlParameter</param>
		/// <param name="ParameterValue">object</param>
		public SearchKeyPair(SqlParameter Parameter, object ParameterValue)
		{
			this._Parameter = Parameter;
			this._ParameterValue = ParameterValue;
		}
	}
}

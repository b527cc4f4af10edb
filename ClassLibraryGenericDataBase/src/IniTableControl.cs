/*
 * Keeps per-window UI settings as rows of the IniRec table, keyed by window ID, item name and
 * option name, with the value held as text. LoadTable must run first: it stores the trimmed window
 * ID in IniWindowID and fills the base class Table, and every Pop and Push call looks rows up
 * under that ID. PopIniRec reads a value and, in its Control overload, applies it to the control.
 * PushIniRec turns colours into ARGB integers and adds or overwrites a row in the in-memory Table.
 */
using System;
using System.Text;
using System.Data;
using System.Data.SqlClient;
using System.Windows.Forms;

using ClassLibraryBase;

namespace ClassLibraryGenericDataBase
{
	public class IniTableControl : DataTableControl
	{
		public static string GetTableName() { return DataTableType.IniRec.ToString(); }
		
		private enum FieldName
		{
			WindowID,
			ItemName,
			OptionName,
			ItemValue
		};
		
		/// <summary>
		/// Settings that can be stored per control; the member name is what goes into the
		/// OptionName column, e.g. IniOption.BackColor is stored as "BackColor".
		/// </summary>
		public enum	IniOption
		{
			Color,
			ForeColor,
			BackColor,
			Text,
			Value,
			Checked
		}
		
		// String Or Int As Window ID (請在各 Class, 管理自己的 Control Name)
		private	string				IniWindowID = string.Empty;
		
		/// <summary>
		/// Three non-null NVarChar(50) key columns plus a nullable NVarChar(512) ItemValue; the
		/// composite key allows at most one row per item and option within a window.
		/// </summary>
		public IniTableControl(SqlConnection DataBaseConnection, DataSet ThisDataSet):
			base(DataBaseConnection, ThisDataSet, DataTableType.IniRec)
		{
			// Clear & Add Field Definition
			base.ClearFieldDefinition();
			base.AddFieldDefinition(new SqlFieldDefinitonString(FieldName.WindowID.ToString(),
			                                                    System.Data.SqlDbType.NVarChar, 50, false));
			base.AddFieldDefinition(new SqlFieldDefinitonString(FieldName.ItemName.ToString(),
			                                                    System.Data.SqlDbType.NVarChar, 50, false));
			base.AddFieldDefinition(new SqlFieldDefinitonString(FieldName.OptionName.ToString(),
			                                                    System.Data.SqlDbType.NVarChar, 50, false));
			base.AddFieldDefinition(new SqlFieldDefinitonString(FieldName.ItemValue.ToString(),
			                                                    System.Data.SqlDbType.NVarChar, 512 , true));
			// Add Primary Keys
			base.AddPrimaryKey(FieldName.WindowID.ToString());
			base.AddPrimaryKey(FieldName.ItemName.ToString());
			base.AddPrimaryKey(FieldName.OptionName.ToString());
		} // End Constructor
		
		public bool	PrepareTable()
		{
			return base.PrepareTable(IniTableControl.GetTableName());
		} // End of PrepareTable()
		
		/// <summary>
		/// Returns null if loading throws, after showing the exception instead of rethrowing it.
		/// </summary>
		public DataTable LoadTable(string WindowID)
		{
			DataTable Output = null;
			// Runs outside the try block, so a null WindowID throws to the caller; trimming makes
			// " Main " and "Main" address the same rows.
			this.IniWindowID = WindowID.Trim();
			try
			{
				System.Text.StringBuilder SqlSentence = new System.Text.StringBuilder();
				SqlSentence.AppendLine(@"SELECT *");
				SqlSentence.AppendLine(@"FROM   " + GetTableName());
				SqlSentence.AppendLine(@"WHERE  " + FieldName.WindowID.ToString() + @" = @Param1");
				
				Output = base.LoadTable(IniTableControl.GetTableName(), SqlSentence.ToString(),
				                        new string[] {FieldName.WindowID.ToString(),
				                        	FieldName.ItemName.ToString(),
				                        	FieldName.OptionName.ToString()},
				                        new SearchKeyPair [] {new SearchKeyPair(new SqlParameter("@Param1", SqlDbType.NVarChar ,50), this.IniWindowID)});
			}
			catch(Exception ex)
			{
				AccessoryLibrary.ShowException(ex);
			}
			return Output;
		} // End of LoadTable()
		
		/// <summary>
		/// Applies a stored value to ControlItem, looked up by its Name. A value that does not
		/// parse, or an unhandled control type, leaves the control unchanged; the raw value is
		/// returned either way, or null when nothing is stored.
		/// </summary>
		public object	PopIniRec(Control ControlItem, IniOption Option)
		{
			object	PopedValue = this.PopIniRec(ControlItem.Name, Option.ToString());
			if(PopedValue != null)
			{
				try
				{
					switch (Option)
					{
						// Color and BackColor both set BackColor; the stored text is a signed ARGB
						// integer, e.g. "-65536" is 0xFFFF0000, opaque red.
						case IniOption.Color:
						case IniOption.BackColor:
							int	Argb;
							if(int.TryParse(PopedValue.ToString(), out Argb))
							{
								ControlItem.BackColor = System.Drawing.Color.FromArgb(Argb);
							}
							break;
						case IniOption.ForeColor:
							if(int.TryParse(PopedValue.ToString(), out Argb))
							{
								ControlItem.ForeColor = System.Drawing.Color.FromArgb(Argb);
							}
							break;
						case IniOption.Text:
							ControlItem.Text = PopedValue.ToString();
							break;
						case IniOption.Value:
							// A number outside the control's Minimum to Maximum range makes the
							// setter throw, and the empty catch below swallows it.
							if(ControlItem is System.Windows.Forms.NumericUpDown)
							{
								decimal	Value;
								if(decimal.TryParse(PopedValue.ToString(), out Value))
								{
									((NumericUpDown)ControlItem).Value = Value;
								}
							}
							else if(ControlItem is System.Windows.Forms.TrackBar)
							{
								int	Value;
								if(int.TryParse(PopedValue.ToString(), out Value))
								{
									((TrackBar)ControlItem).Value = Value;
								}
							}
							break;
						case IniOption.Checked:
							if(ControlItem is System.Windows.Forms.CheckBox)
							{
								bool	Checked;
								// bool.TryParse accepts "True" or "False" in any case, which is
								// what bool.ToString() produces when a Checked value is pushed.
								if(bool.TryParse(PopedValue.ToString(), out Checked))
								{
									((CheckBox)ControlItem).Checked = Checked;
								}
							}
							else if(ControlItem is System.Windows.Forms.RadioButton)
							{
								bool	Checked;
								if(bool.TryParse(PopedValue.ToString(), out Checked))
								{
									((RadioButton)ControlItem).Checked = Checked;
								}
							}
							break;
					}
				} // End of try
				catch {} // Eat the Exception
			}
			return	PopedValue;
		} // End of PopIniRec()
		
		public object	PopIniRec(string ItemName, IniOption Option)
		{
			return this.PopIniRec(ItemName, Option.ToString());
		} // End of PopIniRec()
		
		/// <summary>
		/// Returns null when Table is null, no row matches, or ItemValue is DBNull, so callers
		/// cannot tell a missing row from a null value.
		/// </summary>
		public object	PopIniRec(string ItemName, string OptionName)
		{
			if(Table != null)
			{
				//Find by existing columns
				DataRow	RowToRead = this.Table.Rows.Find(new object[] {IniWindowID, ItemName, OptionName});
				if(RowToRead != null)
				{
					if(!(RowToRead[FieldName.ItemValue.ToString()] is DBNull))
					{
						return	RowToRead[FieldName.ItemValue.ToString()];
					}
				}
			}
			return	null;
		} // End of PopIniRec()
		
		public void	PushIniRec(Control ControlItem, IniOption Option, object Value)
		{
			this.PushIniRec(ControlItem.Name, Option, Value);
		} // End of PushIniRec()
		
		/// <summary>
		/// Colour options require Value to be a System.Drawing.Color, or the cast throws to the
		/// caller; ToArgb() text is what PopIniRec parses back.
		/// </summary>
		public void	PushIniRec(string ItemName, IniOption Option, object Value)
		{
			switch (Option)
			{
				case IniOption.Color:
				case IniOption.ForeColor:
				case IniOption.BackColor:
					//將Color轉換成Int後,再轉換成字串寫入DB
					this.PushIniRec(ItemName,
					                Option.ToString(),
					                ((System.Drawing.Color)Value).ToArgb().ToString());
					break;
				case IniOption.Text:
				case IniOption.Checked:	
				default:
					this.PushIniRec(ItemName, Option.ToString(), Value);
					break;
			}
		} // End of PushIniRec()
		
		/// <summary>
		/// A null Value or a null Table does nothing, so pushing null never clears a stored
		/// setting.
		/// </summary>
		public void	PushIniRec(string ItemName, string OptionName, object Value)
		{
			if(Value != null && Table != null)
			{
				// Find by Idx
				DataRow	RowToSave = this.Table.Rows.Find(new object[] {this.IniWindowID, ItemName, OptionName});
				
				// Does not Exist, Create a new one
				if (RowToSave == null)
				{
					RowToSave = base.Table.NewRow();
					RowToSave[FieldName.WindowID.ToString()]	= this.IniWindowID;
					RowToSave[FieldName.ItemName.ToString()]	= ItemName;
					RowToSave[FieldName.OptionName.ToString()]	= OptionName;
					RowToSave[FieldName.ItemValue.ToString()]	= Value.ToString();
					base.Table.Rows.Add(RowToSave);
				}
				else // Existed, Overwrite it
				{
					RowToSave[FieldName.ItemValue.ToString()] = Value;
				}
			} // End if (Table != null)
		} // End of PushIniRec()
	} // End of IniTableControl
}

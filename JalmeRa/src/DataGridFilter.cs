using System;
using System.ComponentModel;
using System.Windows.Forms;

using ClassLibraryBase;

namespace JalmeRa
{
	/// <summary>
	/// Designer-visible grid of filter temperatures: the reading's name, its value and its time stamp.
	/// </summary>
	[ToolboxItem(true)]
	public class DataGridFilter : DataGridSass0000
	{
		/// <summary>
		/// Member names are the column keys used by AddColumn and SetFormat.
		/// </summary>
		public enum ColumnName
		{
			Temp,
			Value,
			DateTime
		}

		public DataGridFilter()
		{
			InitializeComponent();

			// Grid type 
			SetGridType(DataGridType.FilterTemperature);
		}

		protected override void SetUpGridColumn()
		{
			base.SetUpGridColumn();

			AddColumn(ColumnName.Temp.ToString(), "Temperature", 200, DataGridViewAutoSizeColumnMode.Fill);
			AddColumn(ColumnName.Value.ToString(), "Value", 100, DataGridViewAutoSizeColumnMode.Fill);
			SetFormat(ColumnName.Value.ToString(), UtilityFunc.OneDecimalFormat);

			AddColumn(ColumnName.DateTime.ToString(), "Date/Time", 200, DataGridViewAutoSizeColumnMode.Fill);
			SetFormat(ColumnName.DateTime.ToString(), UtilityFunc.ISO_DateTimeFormat);
		}

		#region Component Designer generated code
		private System.ComponentModel.IContainer components;

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
		}

		#endregion
	}
}

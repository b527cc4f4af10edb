using System;
using System.ComponentModel;
using System.Windows.Forms;

using ClassLibraryBase;

namespace JalmeRa
{
	/// <summary>
	/// Designer-visible grid of the event summary: one row per item, its name and its description.
	/// </summary>
	[ToolboxItem(true)]
	public class DataGridEvent : DataGridSass0000
	{
		/// <summary>
		/// Member names are the column keys used by AddColumn.
		/// </summary>
		public enum ColumnName
		{
			Name,
			Description
		}

		public DataGridEvent()
		{
			InitializeComponent();

			// Grid type 
			SetGridType(DataGridType.Events);
		}

		protected override void SetUpGridColumn()
		{
			base.SetUpGridColumn();

			AddColumn(ColumnName.Name.ToString(), "Name", 200, DataGridViewAutoSizeColumnMode.Fill);
			AddColumn(ColumnName.Description.ToString(), "Description", 300, DataGridViewAutoSizeColumnMode.Fill);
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

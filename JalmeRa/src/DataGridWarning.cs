/*
 * Grid of warnings with five columns after the base ones: name, warning, elapsed time, maximum
 * temperature difference or status, and event time. Only the MaxDt column gets a numeric format,
 * with one decimal; the others appear as given. The constructor runs InitializeComponent and then
 * sets the warnings grid type.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;

using ClassLibraryBase;

namespace JalmeRa
{
	/* ********************************************************************************************
	                                   DataGridWarning   
	   ******************************************************************************************** */

	[ToolboxItem(true)]
	public  class DataGridWarning : DataGridSass0000 
	{
		/// <summary>
		/// Member names are the column keys used by AddColumn and SetFormat; the header text shown
		/// to the user is set separately in SetUpGridColumn.
		/// </summary>
		public enum ColumnName
		{
			Name,
			Warning,
			ScheduledTime,
			MaxDt,
			EventTime
		}

		public DataGridWarning()
		{
			InitializeComponent();

			// Grid type 
			SetGridType(DataGridType.Warnings);
		}

		/* ****************************************************************************
			Overrides 
		   ***************************************************************************** */
		protected override void SetUpGridColumn()
		{
			base.SetUpGridColumn();

			AddColumn(ColumnName.Name.ToString(), "Name", 200, DataGridViewAutoSizeColumnMode.Fill);
			AddColumn(ColumnName.Warning.ToString(), "Warning", 100, DataGridViewAutoSizeColumnMode.Fill);

			AddColumn(ColumnName.ScheduledTime.ToString(), "Elapsed Time", 200, DataGridViewAutoSizeColumnMode.Fill);

			// The header says this column carries either a temperature difference or a status. The
			// one-decimal format applies to its values.
			AddColumn(ColumnName.MaxDt.ToString(), "Max.dT(C) / Stat", 200, DataGridViewAutoSizeColumnMode.Fill);
			SetFormat(ColumnName.MaxDt.ToString(), UtilityFunc.OneDecimalFormat);

			AddColumn(ColumnName.EventTime.ToString(), "Warning", 200, DataGridViewAutoSizeColumnMode.Fill);
		}


			/* ****************************************************************************
				Descendant class should overwrite these protected functions when using DataGridSass0000
					SetUpGridColumn
					SetupGridType
				also, should call these functions and the very end of constructor
					InitializeComponent()
					SetGridType();
			   ***************************************************************************** */
		#region Component Designer generated code
		private System.ComponentModel.IContainer components;

		/// <summary>
		/// Frees the designer container before the base grid's own disposal.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Only creates the designer container and sets font-based scaling.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
		}

		#endregion
	}
}

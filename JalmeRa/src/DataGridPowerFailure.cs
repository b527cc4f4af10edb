/*
 * Grid of power-failure entries, with one row per event: its label and its time stamp in ISO
 * date-time format. The constructor runs InitializeComponent and then sets the grid type. The base
 * class's column setup runs before these two columns are added.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;

using ClassLibraryBase;

namespace JalmeRa
{
	/* ********************************************************************************************
											DataGridPowerFailure 
		******************************************************************************************** */

	[ToolboxItem(true)]
	public class DataGridPowerFailure : DataGridSass0000
	{
		/// <summary>
		/// Member names are the column keys passed to AddColumn and SetFormat.
		/// </summary>
		public enum ColumnName
		{
			Event,
			DateTime
		}

		public DataGridPowerFailure()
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

			// The Event column gets no format, so its values appear as given; only DateTime is
			// formatted.
			AddColumn(ColumnName.Event.ToString(), "Event", 100, DataGridViewAutoSizeColumnMode.Fill);
			AddColumn(ColumnName.DateTime.ToString(), "Date/Time", 300, DataGridViewAutoSizeColumnMode.Fill);
			SetFormat(ColumnName.DateTime.ToString(), UtilityFunc.ISO_DateTimeFormat);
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

/*
 * Grid of ambient temperature and pressure readings. Each row holds a reading's name, its value
 * with one decimal and its time stamp in ISO date-time format. The constructor runs
 * InitializeComponent and then sets the grid type.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;

using ClassLibraryBase;

namespace JalmeRa
{
	[ToolboxItem(true)]
	public class DataGridAmbient : DataGridSass0000
	{
		/// <summary>
		/// Member names are the column keys used by AddColumn and SetFormat, so renaming a member
		/// changes the key.
		/// </summary>
		public enum ColumnName
		{
			Name,
			Value,
			DateTime
		}

		public DataGridAmbient()
		{
			InitializeComponent();

			// Grid type 
			SetGridType(DataGridType.AmbientTempAndPressure);
		}

		/* ****************************************************************************
			Overrides 
		   ***************************************************************************** */
		protected override void SetUpGridColumn()
		{
			// The base columns come first, and these three are appended after them.
			base.SetUpGridColumn();

			AddColumn(ColumnName.Name.ToString(), "Name", 200, DataGridViewAutoSizeColumnMode.Fill );
			AddColumn(ColumnName.Value.ToString(), "Value", 100, DataGridViewAutoSizeColumnMode.Fill);
			SetFormat(ColumnName.Value.ToString(), UtilityFunc.OneDecimalFormat);

			AddColumn(ColumnName.DateTime.ToString(), "Date/Time", 200, DataGridViewAutoSizeColumnMode.Fill);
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
		/// Frees the designer container, then lets the base grid release its own resources.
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
		/// Creates only the designer container and sets font-based scaling; no controls are added.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
		}

		#endregion
	}
}

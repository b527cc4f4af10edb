/*
 * Grid of flow warnings. Each row holds the canister, the warning text, the flow in L/min with two
 * decimals and a time stamp in ISO date-time format. The constructor runs InitializeComponent and
 * then sets the flow-warning grid type.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;

using ClassLibraryBase;

namespace JalmeRa
{
	[ToolboxItem(true)]
	public class DataGridFlowWarning : DataGridSass0000
	{
		/// <summary>
		/// Member names are the column keys used by AddColumn and SetFormat.
		/// </summary>
		public enum ColumnName
		{
			Canister,
			Warning,
			Flow,
			DateTime
		}

		public DataGridFlowWarning()
		{
			InitializeComponent();

			// Grid type 
			SetGridType(DataGridType.FlowWarnings);
		}

		/* ****************************************************************************
			Overrides 
		   ***************************************************************************** */
		protected override void SetUpGridColumn()
		{
			// Base columns first; the four below follow in enum order.
			base.SetUpGridColumn();

			AddColumn(ColumnName.Canister.ToString(), "Canister", 200, DataGridViewAutoSizeColumnMode.Fill);
			AddColumn(ColumnName.Warning.ToString(), "Warning", 300, DataGridViewAutoSizeColumnMode.Fill);
			AddColumn(ColumnName.Flow.ToString(), "Flow (L/min)", 300, DataGridViewAutoSizeColumnMode.Fill);
			// Flow is the only column with two decimals; the other numeric grids shown use one.
			SetFormat(ColumnName.Flow.ToString(), UtilityFunc.TwoDecimalFormat);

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

/*
 * Base user control that shows a titled, read-only DataGridView inside a group box and panel. A
 * derived grid picks a layout through SetGridType, which clears the columns and calls the
 * overridable SetUpGridColumn to add them with AddColumn and SetFormat. Records then arrive
 * through AppendRecord as lists of DataControl, and each item goes into the cell whose column name
 * matches its ColumnName. SetFormat, SetFrozen and AppendRecord report failed lookups through
 * AccessoryLibrary.ShowException instead of throwing.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;

using ClassLibraryBase;
using System.Drawing;

namespace JalmeRa
{
    [System.ComponentModel.ToolboxItem(false)]
    public class DataGridSass0000 : UserControlBase
    {
        public enum DataGridType
        {
            None,
            Events,
            FlowStatistics,
            FilterTemperature,
            AmbientTempAndPressure,
            FlowWarnings,
            Warnings,
            PowerFailure,
            DataLog
        }

        public Font TitleFont;

        DataGridType _GridType;

        private System.ComponentModel.IContainer components;
        private GroupBox GroupBoxCtrl;
        protected DataGridView DataGridViewCtrl;
        private Panel PanelGrid;

        public DataGridSass0000()
        {
            InitializeComponent();
        }

        public string TitleText
        {
            get { return GroupBoxCtrl.Text; }
            set { GroupBoxCtrl.Text = value; }
        }

        /// <summary>
        /// Read-only to callers; only SetGridType changes it.
        /// </summary>
        public DataGridType GridType
        {
            get { return _GridType; }
        }

        /// <summary>
        /// A new type replaces the columns, and None leaves none. Repeating the current type keeps
        /// the columns and only calls ClearRows, so a second SetGridType(FlowStatistics) just
        /// empties the rows.
        /// </summary>
        protected void SetGridType(DataGridType Value)
        {
            if (_GridType != Value)
            {
                if (Value == DataGridType.None)
                {
                    _GridType = Value;
                    ClearColumns();
                }
                else
                {
                    _GridType = Value;
                    ClearColumns();
                    SetUpGridColumn();
                }
            }
            else
                ClearRows();
        }

        private StringBuilder DebugSB = new StringBuilder();

        public virtual void ClearRows()
        {
            DataGridViewCtrl.Rows.Clear();
        }
        public void ClearColumns()
        {
            DataGridViewCtrl.Columns.Clear();
        }

        /// <summary>
        /// Returns the new column's index. Width is copied into FillWeight so that Fill-mode
        /// columns share space in proportion to their widths, DataPropertyName is set to the column
        /// name, and sorting by header click is turned off.
        /// </summary>
        protected int AddColumn(string Name, string Text, int Width, DataGridViewAutoSizeColumnMode Mode)
        {
            int Id = DataGridViewCtrl.Columns.Add(Name, Text);
            DataGridViewCtrl.Columns[Id].Width = Width;
            DataGridViewCtrl.Columns[Id].FillWeight = Width;
            DataGridViewCtrl.Columns[Id].AutoSizeMode = Mode;
            DataGridViewCtrl.Columns[Id].DataPropertyName = Name;
            DataGridViewCtrl.Columns[Id].SortMode = DataGridViewColumnSortMode.NotSortable;
            return Id;
        }

        /// <summary>
        /// Sets the column's default cell format. It applies to formattable values such as numbers
        /// that AppendRecord stores raw, not to text already converted to a string.
        /// </summary>
        public void SetFormat(string ColName, string Format)
        {
            try
            {
                DataGridViewCtrl.Columns[ColName].DefaultCellStyle.Format = Format;
            }
            catch (Exception exc)
            {
                AccessoryLibrary.ShowException(exc);
            }
        }

        /// <summary>
        /// Same lookup and error handling as SetFormat.
        /// </summary>
        public void SetFrozen(string ColName, bool Frozen)
        {
            try
            {
                DataGridViewCtrl.Columns[ColName].Frozen = Frozen;
            }
            catch (Exception exc)
            {
                AccessoryLibrary.ShowException(exc);
            }
        }

        /// <summary>
        /// Empty here. Derived grids add their columns in an override, which SetGridType calls
        /// right after clearing the old ones.
        /// </summary>
        protected virtual void SetUpGridColumn()
        {

        }

        /// <summary>
        /// Adds the row first, so even an empty or fully failing list leaves a blank row. DateCheck
        /// ends true only when every DateTime and TimeSpan item is valid, and it stays true when
        /// there are none.
        /// </summary>
        public virtual void AppendRecord(List<DataControl> Items)
        {
            int RowID = DataGridViewCtrl.Rows.Add();
            bool DateCheck = true;
            for (int m = 0; m < Items.Count; m++)
            {
                if (Items[m].Type == DataControl.DataType.DateTime || Items[m].Type == DataControl.DataType.TimeSpan)
                    DateCheck = DateCheck && Items[m].ValidDateTime;
            }
            for (int n = 0; n < Items.Count; n++)
            {
                // Each item has its own try, so an item whose ColumnName matches no column is
                // reported and the remaining items are still filled.
                try
                {
                    // Valid dates are stored as ISO_DateTimeFormat text unless the new row has its
                    // own format set, in which case the raw DateTime is stored. Invalid dates and
                    // spans leave their cell empty.
                    if (Items[n].Type == DataControl.DataType.DateTime)
                    {
                        if(Items[n].ValidDateTime )
                        {
                            if (string.IsNullOrWhiteSpace(DataGridViewCtrl.Rows[RowID].DefaultCellStyle.Format))
                                DataGridViewCtrl.Rows[RowID].Cells[Items[n].ColumnName].Value = ((DateTime)Items[n].Value).ToString(UtilityFunc.ISO_DateTimeFormat);
                            else
                                DataGridViewCtrl.Rows[RowID].Cells[Items[n].ColumnName].Value = Items[n].Value;
                        }
                    }
                    else if (Items[n].Type == DataControl.DataType.TimeSpan)
                    {
                        if (Items[n].ValidDateTime)
                            DataGridViewCtrl.Rows[RowID].Cells[Items[n].ColumnName].Value = ((TimeSpan)Items[n].Value).ToTimeSpanString();
                    }
                    else if (DateCheck || Items[n].Type == DataControl.DataType.String || Items[n].Type == DataControl.DataType.Numeric)
                    { 
                        DataGridViewCtrl.Rows[RowID].Cells[Items[n].ColumnName].Value = Items[n].Value;
                    }
                }
                catch (Exception exc)
                {
                    AccessoryLibrary.ShowException(exc);
                }
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Header cells wrap text so multi-part labels can show in full, while body cells do not
        /// wrap and rows size to their content.
        /// </summary>
        private void InitializeComponent()
        {
            DataGridViewCellStyle headerStyle = new DataGridViewCellStyle();
            DataGridViewCellStyle cellStyle = new DataGridViewCellStyle();
            GroupBoxCtrl = new GroupBox();
            DataGridViewCtrl = new DataGridView();
            PanelGrid = new Panel();
            GroupBoxCtrl.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)DataGridViewCtrl).BeginInit();
            PanelGrid.SuspendLayout();
            SuspendLayout();
            // 
            // GroupBoxCtrl
            // 
            GroupBoxCtrl.Controls.Add(PanelGrid);
            GroupBoxCtrl.Dock = DockStyle.Fill;
            GroupBoxCtrl.Font = new Font("Microsoft Sans Serif", 9F, FontStyle.Bold, GraphicsUnit.Point, 0);
            GroupBoxCtrl.Location = new Point(0, 0);
            GroupBoxCtrl.Name = "GroupBoxCtrl";
            GroupBoxCtrl.Size = new Size(373, 315);
            GroupBoxCtrl.TabIndex = 0;
            GroupBoxCtrl.TabStop = false;
            GroupBoxCtrl.Text = "Data Grid Title";
            // 
            // DataGridViewCtrl
            // 
            DataGridViewCtrl.AllowUserToAddRows = false;
            DataGridViewCtrl.AllowUserToDeleteRows = false;
            DataGridViewCtrl.AllowUserToResizeRows = false;
            DataGridViewCtrl.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.AllCells;
            DataGridViewCtrl.AutoSizeRowsMode = DataGridViewAutoSizeRowsMode.AllCells;
            DataGridViewCtrl.BorderStyle = BorderStyle.None;
            headerStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            headerStyle.BackColor = SystemColors.Window;
            headerStyle.Font = new Font("Microsoft Sans Serif", 9F, FontStyle.Regular, GraphicsUnit.Point, 0);
            headerStyle.ForeColor = SystemColors.WindowText;
            headerStyle.SelectionBackColor = SystemColors.Window;
            headerStyle.SelectionForeColor = SystemColors.WindowText;
            headerStyle.WrapMode = DataGridViewTriState.True;
            DataGridViewCtrl.ColumnHeadersDefaultCellStyle = headerStyle;
            DataGridViewCtrl.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            cellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            cellStyle.BackColor = SystemColors.Window;
            cellStyle.Font = new Font("Microsoft Sans Serif", 9F, FontStyle.Regular, GraphicsUnit.Point, 0);
            cellStyle.ForeColor = SystemColors.ControlText;
            cellStyle.SelectionBackColor = SystemColors.Window;
            cellStyle.SelectionForeColor = SystemColors.ControlText;
            cellStyle.WrapMode = DataGridViewTriState.False;
            DataGridViewCtrl.DefaultCellStyle = cellStyle;
            DataGridViewCtrl.Dock = DockStyle.Fill;
            DataGridViewCtrl.Location = new Point(0, 0);
            DataGridViewCtrl.MultiSelect = false;
            DataGridViewCtrl.Name = "DataGridViewCtrl";
            DataGridViewCtrl.ReadOnly = true;
            DataGridViewCtrl.RowHeadersVisible = false;
            DataGridViewCtrl.Size = new Size(367, 295);
            DataGridViewCtrl.TabIndex = 0;
            // 
            // PanelGrid
            // 
            PanelGrid.Controls.Add(DataGridViewCtrl);
            PanelGrid.Dock = DockStyle.Fill;
            PanelGrid.Font = new Font("Microsoft Sans Serif", 9F, FontStyle.Regular, GraphicsUnit.Point, 0);
            PanelGrid.Location = new Point(3, 17);
            PanelGrid.Name = "PanelGrid";
            PanelGrid.Size = new Size(367, 295);
            PanelGrid.TabIndex = 1;
            // 
            // DataGridSass0000
            // 
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            Controls.Add(GroupBoxCtrl);
            Name = "DataGridSass0000";
            Size = new Size(373, 315);
            GroupBoxCtrl.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)DataGridViewCtrl).EndInit();
            PanelGrid.ResumeLayout(false);
            ResumeLayout(false);
        }
    }
}

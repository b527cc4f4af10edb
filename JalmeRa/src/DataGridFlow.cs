/*
 * Flow statistics grid built on DataGridSass0000. The constructor selects the FlowStatistics grid
 * type, which makes the base clear its columns and call the SetUpGridColumn override here to add
 * seven formatted columns. Callers can hide columns for a record set with SetVisible, and
 * ClearRows shows them all again.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;

using ClassLibraryBase;

namespace JalmeRa
{
    [ToolboxItem(true)]
    public class DataGridFlow : DataGridSass0000
    {
        public enum ColumnName
        {
            Canister,
            VolAct,
            VolStd,
            CV,
            Flow,
            StdDev,
            FilterTemp
        }

        private IContainer components;

        public DataGridFlow()
        {
            InitializeComponent();
            // _GridType starts as None, so this value differs from it and triggers the column
            // build rather than just a row clear.
            SetGridType(DataGridType.FlowStatistics);
        }

        protected override void SetUpGridColumn()
        {
            base.SetUpGridColumn();

            // Column names are the ColumnName enum's text, so cells are addressed with
            // ColumnName.X.ToString(). Each width also becomes the fill weight, so in Fill mode
            // the seven columns share space 80:100:100:70:100:100:100.
            AddColumn(ColumnName.Canister.ToString(), "Canister/Filter", 80, DataGridViewAutoSizeColumnMode.Fill);
            AddColumn(ColumnName.VolAct.ToString(), "Vol-Act" + CtrlString.LF + "(m3)", 100, DataGridViewAutoSizeColumnMode.Fill);
            SetFormat(ColumnName.VolAct.ToString(),  UtilityFunc.ThreeDecimalFormat);
            AddColumn(ColumnName.VolStd.ToString(), "Vol-Std" + CtrlString.LF + "(m3)", 100, DataGridViewAutoSizeColumnMode.Fill);
            SetFormat(ColumnName.VolStd.ToString(), UtilityFunc.ThreeDecimalFormat);
            AddColumn(ColumnName.CV.ToString(), "CV" + CtrlString.LF + "(%)", 70, DataGridViewAutoSizeColumnMode.Fill);
            SetFormat(ColumnName.CV.ToString(),  UtilityFunc.OneDecimalFormat );
            AddColumn(ColumnName.Flow.ToString(), "Flow" + CtrlString.LF + "(L/min)", 100, DataGridViewAutoSizeColumnMode.Fill);
            SetFormat(ColumnName.Flow.ToString(), UtilityFunc.TwoDecimalFormat);
            AddColumn(ColumnName.StdDev.ToString(), "Std Dev" + CtrlString.LF + "(L/min)", 100, DataGridViewAutoSizeColumnMode.Fill);
            SetFormat(ColumnName.StdDev.ToString(),  UtilityFunc.TwoDecimalFormat);
            AddColumn(ColumnName.FilterTemp.ToString(), "Filter T" + CtrlString.LF + "(C)", 100, DataGridViewAutoSizeColumnMode.Fill);
            SetFormat(ColumnName.FilterTemp.ToString(),  UtilityFunc.OneDecimalFormat);
        }

        /// <summary>
        /// Clears the rows and then undoes any SetVisible calls, so every column starts out shown
        /// for the next set of records.
        /// </summary>
        public override void ClearRows()
        {
            base.ClearRows();
            
            // Make sure all control visible for sampler 100
            for(int i=0; i<  DataGridViewCtrl.Columns.Count; i++)
            {
                DataGridViewCtrl.Columns[i].Visible= true;
            }
        }

        /// <summary>
        /// An unknown column name leads to an exception that is caught and shown through
        /// AccessoryLibrary.ShowException, leaving visibility unchanged.
        /// </summary>
        public void SetVisible(string ColName, bool Visible)
        {
            try
            {
                DataGridViewCtrl.Columns[ColName].Visible = Visible;
            }
            catch (Exception exc)
            {
                AccessoryLibrary.ShowException(exc);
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
        /// Runs after the base constructor has created the group box, so setting TitleText here
        /// already changes its caption.
        /// </summary>
        private void InitializeComponent()
        {
            SuspendLayout();
            // 
            // DataGridFlow
            // 
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            Name = "DataGridSass0010";
            TitleText = "Flow Statistics";
            ResumeLayout(false);
        }
    }
}

/*
 * A WinForms user control that keeps a schedule of at most 16 records in a grid, one row per
 * record, plus a per-row Delete button. Records come in through Add, either directly or through
 * LoadFromFile. Add checks each record against the existing rows in ValidateRecord, writes its
 * cells, stores the record in the row Tag and re-sorts the rows with RowComparer. RowToRecord
 * rebuilds a record from a row's cells and replaces the Tag, so the cells, not the Tags, are the
 * current data. Of the text columns, only Filter ID can be edited, and key filtering and a
 * duplicate check guard it. The Dirty flag tracks unsaved changes, and the OnRowAdded and
 * OnRowDeleted events notify listeners.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;
using System.IO;
using System.Text;

using ClassLibraryBase;

namespace JalmeRa
{
    /// <summary>
    /// Event data with three flags that are fixed by the constructor and cannot be changed
    /// afterwards, because the setters are private.
    /// </summary>
    public class StateEventArgs : EventArgs
    {
        public bool Func1{get; private set;}
        public bool Func2{get; private set;}
        public bool Func3{get; private set;}
        public StateEventArgs(bool Func1, bool Func2, bool Func3)
        {
            this.Func1 = Func1; 
            this.Func2 = Func2;
            this.Func3 = Func3;
        }
    }

    public class SchdGridViewControl : UserControl
    {
        /// <summary>
        /// Add returns false without validating once the grid already holds this many rows, so the
        /// schedule never grows past 16 entries.
        /// </summary>
        public const int MaxRecordCount = 16;

        /// <summary>
        /// Orders rows by the SchdRecordControl stored in each row's Tag, so every row must have
        /// its Tag set before the grid is sorted with this comparer.
        /// </summary>
        class RowComparer : IComparer
        {
            public int Compare(object RowX, object RowY)
            {
                SchdRecordControl RecordX = (SchdRecordControl)((DataGridViewRow)RowX).Tag;
                SchdRecordControl RecordY = (SchdRecordControl)((DataGridViewRow)RowY).Tag;

                // Rows sort by start time first; on equal start times the arguments are swapped in
                // String.Compare, so Blank values sort in descending order, e.g. "Y" before "N".
                int Result = DateTime.Compare(RecordX.StartTime, RecordY.StartTime);
                if (Result == 0)
                    Result = String.Compare(RecordY.Blank, RecordX.Blank);
                return Result;
            }
        }

        /// <summary>
        /// One shared comparer instance, used by every Sort call in this control.
        /// </summary>
        private RowComparer Comparer = new RowComparer();
        private IContainer components;
        private DataGridView DataGridViewSchedules;
        private DataGridViewTextBoxColumn ColumnFilterID;
        private DataGridViewTextBoxColumn ColumnBlank;
        private DataGridViewTextBoxColumn ColumnStartTime;
        private DataGridViewTextBoxColumn ColumnDuration;
        private DataGridViewTextBoxColumn ColumnPMtype;
        private DataGridViewTextBoxColumn ColumnStdTemp;
        private DataGridViewButtonColumn ColumnDel;

        /// <summary>
        /// The column alignments, formats and read-only flags are set after InitializeComponent has
        /// created the columns; the date and duration formats come from SchdRecordControl so the
        /// grid shows values the same way the records do.
        /// </summary>
        public SchdGridViewControl()
        {
            InitializeComponent();

            // Setup Column Header and Data Alignment, ReadOnly
            ColumnFilterID.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            ColumnFilterID.HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
            // Filter ID is the only text column the user may edit in place; the edit is filtered
            // by the key handlers and checked in DataGridViewSchedules_CellEndEdit.
            ColumnFilterID.ReadOnly = false;

            ColumnBlank.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            ColumnBlank.HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
            ColumnBlank.ReadOnly = true;

            ColumnPMtype.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            ColumnPMtype.HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
            ColumnPMtype.ReadOnly = true;

            ColumnStdTemp.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            ColumnStdTemp.HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
            ColumnStdTemp.ReadOnly = true;

            ColumnStartTime.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            ColumnStartTime.HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
            ColumnStartTime.DefaultCellStyle.Format = SchdRecordControl.DateTimeFormat;
            ColumnStartTime.ReadOnly = true;

            ColumnDuration.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            ColumnDuration.HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
            ColumnDuration.DefaultCellStyle.Format = SchdRecordControl.TimeSpanFormat;
            ColumnDuration.ReadOnly = true;

            ColumnDel.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            ColumnDel.HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
        }

        #region Public Properties
        /// <summary>
        /// The grid does not allow user-added rows, so this count is exactly the number of schedule
        /// records.
        /// </summary>
        public int RecCount
        {
            get { return DataGridViewSchedules.Rows.Count; }
        }

        /// <summary>
        /// Set by adds, deletes, edits and bulk PM type changes; cleared by Clear and by a
        /// SaveToFile that finishes without an exception. LoadFromFile sets it from whether a
        /// duplicate was replaced.
        /// </summary>
        public bool Dirty { get; private set; }
        #endregion

        #region Public Functions
        /// <summary>
        /// Overwrites the PM type and standard temperature of every row, so that all records share
        /// one pair of values.
        /// </summary>
        public void ChangePMtypeAndStdTemp(string PMtype, string StdTemp)
        {
            for (int i = 0; i < DataGridViewSchedules.Rows.Count; i++)
            {
                // The new values go into the cells first, because RowToRecord reads the cells to
                // rebuild the Tag that the comparer sorts on.
                DataGridViewSchedules.Rows[i].Cells[ColumnPMtype.Index].Value = PMtype;
                DataGridViewSchedules.Rows[i].Cells[ColumnStdTemp.Index].Value = StdTemp;

                //Update the hidden pm type and std temp stored in the 
                //associated RecordTag variable
                RowToRecord(i);
            }
            //Sort the grid but call the IComparer to insert the new record correctly
            DataGridViewSchedules.Sort(Comparer);
            // The grid is marked changed even when it has no rows.
            Dirty = true;
        }

        // Return 0 to add a new record, index + 1 of record to replace, -1 no record added
        int ValidateRecord(SchdRecordControl NewRecord)
        {
            // Starts as the rejection value so that a blank Filter ID returns at once, before any
            // row is read.
            int Result = -1;

            if (String.IsNullOrEmpty(NewRecord.FilterID))
            {
                MessageBox.Show("Blank [Filter ID]!!", "Add Record", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return Result;
            }
            Result = 0;

            //Check Standard Temperature and Particle Channel
            for (int i = 0; i < DataGridViewSchedules.Rows.Count; i++)
            {
                //retrieve from DataGridView control the schedule time and filter ID
                //in a usually way            
                SchdRecordControl s = RowToRecord(i);

                // Every existing row must share the new record's PM type and standard temperature.
                // If the user accepts, all rows are rewritten to the new values and the scan
                // restarts. If the user declines, the record is rejected.
                if (NewRecord.PMtype != s.PMtype || NewRecord.StdTemp != s.StdTemp)
                {
                    StringBuilder msg = new StringBuilder();
                    if (NewRecord.PMtype != s.PMtype)
                    {
                        msg.AppendLine("PM Type does not match existing Event(s).");
                    }
                    if (NewRecord.StdTemp != s.StdTemp)
                    {
                        msg.AppendLine("Standard Temperature does not match existing Event(s).");
                    }
                    msg.AppendLine("Would you like to change them all?");

                    if (MessageBox.Show(msg.ToString(), "Add Record", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                    {
                        ChangePMtypeAndStdTemp(NewRecord.PMtype, NewRecord.StdTemp);

                        //readjust index
                        i = -1;
                        // i was set to -1, so the loop increment restarts the scan at row 0. After
                        // the rewrite, every row matches, so this prompt cannot repeat.
                        continue;
                    }
                    else
                    {
                        Result = -1;
                        return Result;
                    }
                }

                // The duplicate filter ID check runs before the time checks for that row; a row to
                // be replaced is skipped and the remaining rows are still checked.
                if (NewRecord.FilterID == s.FilterID)
                {
                    // Accepting stores the row index plus one, so a match on row 0 gives 1 and
                    // stays distinct from 0, which means append. The time checks are skipped for
                    // the row that will be overwritten.
                    if (MessageBox.Show("Duplicated [Filter ID]!!" + '\n' + "Replace Existing One?", "Add Record",
                                        MessageBoxButtons.YesNo, MessageBoxIcon.Error) == DialogResult.Yes)
                    {
                        Result = i + 1;
                        continue;
                    }
                    else
                    {
                        // Declining rejects the new record, and the break ends the scan with -1.
                        Result = -1; //ignore the new one
                    }
                    break;
                }

                int TimeCompareResult = DateTime.Compare(NewRecord.StartTime, s.StartTime);
                // A start time equal to an existing one with the same Blank value is rejected
                // outright. An equal start time with a different Blank value falls through to the
                // else branch and is tested there for overlap.
                if (TimeCompareResult == 0 && NewRecord.Blank == s.Blank)
                {
                    MessageBox.Show("Duplicated [Start Time]!!", "Add Record", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    Result = -1;
                    break;
                }
                else if (TimeCompareResult < 0)
                {
                    // The new record starts earlier, so it overlaps when its EndTime is later than
                    // the existing start. For example, a new record ending at 10:30 against an
                    // existing one starting at 10:00 is rejected, while one ending at exactly
                    // 10:00 passes.
                    if (DateTime.Compare(NewRecord.EndTime, s.StartTime) > 0)
                    {
                        MessageBox.Show("Event Time Overlaps!!", "Add Record", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        Result = -1;
                        break;
                    }
                }
                else
                {
                    // The new record starts at the same time or later, so it overlaps when the
                    // existing record's EndTime is later than the new start. For example, existing
                    // 10:00 to 11:00 against a new start of 10:30 is rejected.
                    if (DateTime.Compare(s.EndTime, NewRecord.StartTime) > 0)
                    {
                        MessageBox.Show("Event Time Overlaps!!", "Add Record", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        Result = -1;
                        break;
                    }
                }
            }
            return Result;
        }

        // RowAdded event handler and regisration functions
        private EventHandler _OnRowAdded;
        /// <summary>
        /// Handlers are combined into a fresh delegate and published with CompareExchange. If
        /// another thread changed the field between the read and the exchange, the loop rereads and
        /// retries, so no subscription is lost.
        /// </summary>
        public event EventHandler OnRowAdded
        {
            add
            {
                EventHandler Handler;
                EventHandler Comparand;
                do
                {
                    Handler = _OnRowAdded;
                    Comparand = (EventHandler)Delegate.Combine(Handler, value);
                }
                while (System.Threading.Interlocked.CompareExchange(ref _OnRowAdded, Comparand, Handler) != Handler);
            }
            remove
            {
                EventHandler Handler;
                EventHandler Comparand;
                do
                {
                    Handler = _OnRowAdded;
                    Comparand = (EventHandler)Delegate.Remove(Handler, value);
                }
                while (System.Threading.Interlocked.CompareExchange(ref _OnRowAdded, Comparand, Handler) != Handler);
            }
        }

        /// <summary>
        /// Add record to scheduler
        /// </summary>
        /// <param name="Record"></param>
        /// <param name="DuplicatedFilterIDReplaced">Use normal adding then set it false, else set true</param>
        /// <returns></returns>
        public bool Add(SchdRecordControl Record, bool TriggerOnRowAdded, ref bool DuplicatedFilterIDReplaced)
        {
            // Add returns false when the grid is full, when validation rejects the record, or when
            // an exception occurs while the row is written.
            bool Result = false;
            //Default the Result Variable

            //Already 16 entries
            if (DataGridViewSchedules.Rows.Count >= MaxRecordCount)
            {
                return Result;
            }

            //Check User Entries
            int Index = ValidateRecord(Record);

            // A negative index means ValidateRecord refused the record, after it had already shown
            // the reason to the user.
            if (Index < 0)
            {
                return Result;
            }
            //Create Row and get index            
            try
            {
                // Prevent CellEndEdit event fire unnecessarily
                DataGridViewSchedules.CellEndEdit -= DataGridViewSchedules_CellEndEdit;
                
                // 0 from ValidateRecord means a new row is appended. Any other value is one more
                // than the index of the row to overwrite, so it is decremented. The ref flag is
                // only ever set to true here, so the caller must initialise it.
                if (Index == 0)
                {
                    Index = DataGridViewSchedules.Rows.Add();
                }
                else
                {
                    Index--;
                    DuplicatedFilterIDReplaced = true;
                }

                //Populate Columns from values provided by User
                DataGridViewSchedules.Rows[Index].Cells[ColumnFilterID.Index].Value = Record.FilterID;
                DataGridViewSchedules.Rows[Index].Cells[ColumnBlank.Index].Value = Record.Blank;
                DataGridViewSchedules.Rows[Index].Cells[ColumnStartTime.Index].Value = Record.StartTime;
                DataGridViewSchedules.Rows[Index].Cells[ColumnDuration.Index].Value = Record.Duration;
                DataGridViewSchedules.Rows[Index].Cells[ColumnPMtype.Index].Value = Record.PMtype;
                DataGridViewSchedules.Rows[Index].Cells[ColumnStdTemp.Index].Value = Record.StdTemp;

                // The record is stored in the Tag before sorting, because RowComparer reads the
                // Tag of every row.
                DataGridViewSchedules.Rows[Index].Tag = Record;

                //Sort the grid but call the IComparer to insert the new record correctly
                DataGridViewSchedules.Sort(Comparer);

                // LoadFromFile passes false here, so bulk loading does not raise OnRowAdded for
                // each record.
                if (TriggerOnRowAdded)
                {
                    if (_OnRowAdded != null)
                    {
                        _OnRowAdded(this, new EventArgs());
                    }
                }
                // This point is reached only when every step above succeeded. If any step throws,
                // the empty catch leaves the result false.
                this.Dirty = true;
                Result = true;
            }
            catch
            {
                //Do Nothing
            }
            finally
            {
                // The finally block re-attaches the CellEndEdit handler on every path, including
                // exceptions swallowed by the catch. Because it was detached first, the handler is
                // never attached twice.
                DataGridViewSchedules.CellEndEdit += DataGridViewSchedules_CellEndEdit;
            }
            //Return a bool if new Row was added
            return Result;
        }

        // OnRowDeleted event handler and regisration functions
        private EventHandler _OnRowDeleted;
        /// <summary>
        /// Uses the same lock-free compare-and-retry pattern as OnRowAdded.
        /// </summary>
        public event EventHandler OnRowDeleted
        {
            add
            {
                EventHandler Handler;
                EventHandler Comparand;
                do
                {
                    Handler = _OnRowDeleted;
                    Comparand = (EventHandler)Delegate.Combine(Handler, value);
                }
                while (System.Threading.Interlocked.CompareExchange(ref _OnRowDeleted, Comparand, Handler) != Handler);
            }
            remove
            {
                EventHandler Handler;
                EventHandler Comparand;
                do
                {
                    Handler = _OnRowDeleted;
                    Comparand = (EventHandler)Delegate.Remove(Handler, value);
                }
                while (System.Threading.Interlocked.CompareExchange(ref _OnRowDeleted, Comparand, Handler) != Handler);
            }
        }

        /// <summary>
        /// Delete all scheduler records
        /// </summary>
        public void Clear()
        {
            // Unlike DeleteAll, this resets Dirty to false and raises no OnRowDeleted.
            // LoadFromFile relies on it to start from an empty, clean grid.
            DataGridViewSchedules.Rows.Clear();
            this.Dirty = false;
        }

        /// <summary>
        /// Delete all scheduler records
        /// </summary>
        public void DeleteAll()
        {
            // On an empty grid, nothing happens: Dirty is left as it is and no event is raised.
            if (DataGridViewSchedules.Rows.Count > 0)
            {
                DataGridViewSchedules.Rows.Clear();
                this.Dirty = true;
                if (_OnRowDeleted != null)
                {
                    _OnRowDeleted(this, new EventArgs());
                }
            }
        }


        /// <summary>
        /// Get the last record in the scheduler
        /// </summary>
        /// <returns></returns>
        public SchdRecordControl GetLastRecord()
        {
            // On an empty grid, the index is -1, and RowToRecord returns null for it.
            SchdRecordControl Result = RowToRecord(DataGridViewSchedules.Rows.Count - 1);
            return Result;
        }

        //Convert DataGridView Row [Index] to a SchRecordControl instance
        SchdRecordControl RowToRecord(int Index)
        {
            // Returns null for an index outside the grid, and also when a cell value cannot be
            // cast, for example a null start time cast to DateTime.
            SchdRecordControl Result = null;
            try
            {
                if (Index >= 0 && Index < DataGridViewSchedules.Rows.Count)
                {
                    Result = new SchdRecordControl();
                    // Builds a new record from the current cell values rather than reusing the old
                    // Tag, so edits to Filter ID made in the grid are picked up. The rebuilt
                    // record then replaces the row Tag.
                    Result.FilterID = (string)DataGridViewSchedules.Rows[Index].Cells[ColumnFilterID.Index].Value;
                    Result.Blank = (string)DataGridViewSchedules.Rows[Index].Cells[ColumnBlank.Index].Value;
                    Result.StartTime = (DateTime)DataGridViewSchedules.Rows[Index].Cells[ColumnStartTime.Index].Value;
                    Result.Duration = (TimeSpan)DataGridViewSchedules.Rows[Index].Cells[ColumnDuration.Index].Value;
                    Result.PMtype = (string)DataGridViewSchedules.Rows[Index].Cells[ColumnPMtype.Index].Value;
                    Result.StdTemp = (string)DataGridViewSchedules.Rows[Index].Cells[ColumnStdTemp.Index].Value;
                    
                    //Store the row in a tag for sorting
                    DataGridViewSchedules.Rows[Index].Tag = Result;
                }
            }
            catch
            {
                Result = null;
            }
            return Result;
        }

        /// <summary>
        /// Reset a Datagridview and DataRecord list, then read Schedules from a given file
        /// </summary>
        /// <param name="FileName"></param>
        public void LoadFromFile(string FileName)
        {
            StreamReader Fs = null;
            try
            {
                // Clear runs before the file is opened, so a file that cannot be opened leaves the
                // grid empty rather than unchanged.
                Clear();
                Fs = new StreamReader(FileName);

                SchdRecordControl.DataFormat Mode = SchdRecordControl.DataFormat.IndexCode;
                // The read format depends only on an exact, case-sensitive match of the extension
                // with UtilityFunc.FileExtEventREPO. Any other extension is read as index-coded
                // data.
                if (Path.GetExtension(FileName) == UtilityFunc.FileExtEventREPO)
                    Mode = SchdRecordControl.DataFormat.RawData;

                // Receives the duplicate-replaced flag from Add. It starts false, so the loaded
                // grid counts as dirty only if a record in the file replaced another with the same
                // Filter ID.
                bool DummyFlag = false;
                //Create a Record for each Line of Text in Schedules File
                SchdRecordControl Record = SchdRecordControl.Read(Fs, Mode);

                while (Record != null)
                {
                    // Each record goes through the full validation in Add, so it can raise the
                    // same prompts as a manual add. Records rejected by the 16-row limit or by
                    // validation are skipped, and reading continues.
                    Add(Record, false, ref DummyFlag);
                    Record = SchdRecordControl.Read(Fs, Mode);
                }
                // Overrides the Dirty = true that every successful Add sets. This line is skipped
                // if an exception is thrown, so Dirty then keeps whatever Add left.
                this.Dirty = DummyFlag;
            }
            catch (Exception ex)
            {
                // Read and open errors are reported to the user and not rethrown. The reader is
                // still closed in the finally block.
                AccessoryLibrary.ShowException(ex);
            }
            finally
            {
                if (Fs != null)
                {
                    Fs.Close();
                }
            }
        }

        /// <summary>
        /// Any scheduled records before current time?
        /// </summary>
        /// <returns></returns>
        public bool ExpiredRecordExists()
        {
            //refresh the tag again (user may have changed things)
            for (int i = 0; i < DataGridViewSchedules.Rows.Count; i++)
            {
                // Each visited row's Tag is refreshed from its cells, but the scan stops at the
                // first row whose start time is earlier than now, so later rows are not refreshed.
                SchdRecordControl RowRecord = RowToRecord(i);
                //Store the row in a tag for sorting
                DataGridViewSchedules.Rows[i].Tag = RowRecord;
                // The start cell is cast straight to DateTime here, so a row without a start value
                // throws an exception instead of being skipped.
                if ((DateTime)DataGridViewSchedules.Rows[i].Cells[ColumnStartTime.Index].Value < DateTime.Now)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Save scheduled records to a file (special treatment to avoid dirty flag being cleared)
        /// </summary>
        /// <param name="FileName"></param>
        /// <param name="DataFormat"></param>
        /// <param name="SaveAll"></param>
        public void SaveToUSB(string FileName, SchdRecordControl.DataFormat DataFormat, bool SaveAll)
        {
            // SaveToFile clears Dirty on success. Restoring the previous value lets an export
            // elsewhere leave the schedule marked as unsaved.
            bool OldDirty = Dirty;
            SaveToFile(FileName, DataFormat, SaveAll);
            Dirty = OldDirty;
        }

        /// <summary>
        /// Save scheduled records to a file
        /// </summary>
        /// <param name="FileName"></param>
        /// <param name="DataFormat"></param>
        /// <param name="SaveAll"></param>
        public void SaveToFile(string FileName, SchdRecordControl.DataFormat DataFormat, bool SaveAll)
        {
            string FolderName = Path.GetDirectoryName(FileName);
            // The folder check runs before the try block, so any failure there reaches the caller
            // instead of being reported through ShowException.
            DirectoryFunc.CheckFolderExists(FolderName); 
            
            StreamWriter Sw = null;
            try
            {
                // The writer is opened with append set to false, so an existing file is
                // overwritten, not extended.
                Sw = new StreamWriter(FileName, false);
                //refresh the tag again (user may have changed things)
                for (int i = 0; i < DataGridViewSchedules.Rows.Count; i++)
                {
                    SchdRecordControl RowRecord = RowToRecord(i);
                    //Store the row in a tag for sorting
                    DataGridViewSchedules.Rows[i].Tag = RowRecord;
                    // Without SaveAll, only records that start strictly after the current time are
                    // written. Expired records stay in the grid but are left out of the file.
                    if (SaveAll || RowRecord.StartTime > DateTime.Now)
                    {
                        RowRecord.Write(Sw, DataFormat);
                    }
                }
                // Dirty is cleared only after every row has been written. An exception during
                // writing leaves it set.
                this.Dirty = false;
            }
            catch (Exception ex)
            {
                AccessoryLibrary.ShowException(ex);
            }
            finally
            {
                if (Sw != null)
                {
                    Sw.Close();
                }
            }
        }
        #endregion

        #region Control Event Handling
        // When current delete button was clicked, delete current row
        private void DataGridViewSchedules_CellClick(object sender, DataGridViewCellEventArgs e)
        {

            // Only clicks on the Delete button column of a data row delete anything. Header clicks
            // have a RowIndex of -1 and are ignored.
            if (e.ColumnIndex == ColumnDel.Index && e.RowIndex >= 0)
            {
                this.Dirty = true;
                DataGridViewSchedules.Rows.RemoveAt(e.RowIndex);
                if (_OnRowDeleted != null)
                {
                    _OnRowDeleted(this, new EventArgs());
                }
                return;
            }
        }

        // When the user tries to change Filter ID, make sure the new value doesn't duplicate current records
        private void DataGridViewSchedules_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            // The duplicate check applies only to the Filter ID column. Edits in other columns
            // only mark the grid dirty.
            if (DataGridViewSchedules.CurrentCell.ColumnIndex == ColumnFilterID.Index)
            {
                for (int i = 0; i < DataGridViewSchedules.Rows.Count; i++)
                {
                    if (i != e.RowIndex)
                    {
                        // Compares the edited Filter ID against the same column of every other
                        // row, using string equality, which is case-sensitive.
                        if ((string)DataGridViewSchedules.Rows[i].Cells[e.ColumnIndex].Value ==
                            (string)DataGridViewSchedules.Rows[e.RowIndex].Cells[e.ColumnIndex].Value)
                        {
                            MessageBox.Show("Duplicated [Filter ID]!!" + '\n' + "Previous value will be restored.", "Edit Record",
                                            MessageBoxButtons.OK, MessageBoxIcon.Error);
                            // Restores the value that DataGridViewSchedules_EditingControlShowing
                            // saved in the cell Tag when editing began. The early return leaves
                            // Dirty unchanged.
                            DataGridViewSchedules.Rows[e.RowIndex].Cells[e.ColumnIndex].Value = DataGridViewSchedules.Rows[e.RowIndex].Cells[e.ColumnIndex].Tag;

                            return;
                        }
                    }
                }
            }
            // Reached for any edit that did not duplicate a Filter ID, even one that left the
            // value the same.
            this.Dirty = true;
        }

        // For the sake of appropriate editor behavior on filter ID: do not auto-complete, and automatically reset to previous value once invalid letter is input
        private void DataGridViewSchedules_EditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e)
        {
            // Runs when editing of a Filter ID cell starts. It saves the old value in the cell Tag
            // for a later restore, and hooks the editor's key events.
            if (DataGridViewSchedules.CurrentCell.ColumnIndex == ColumnFilterID.Index)
            {
                DataGridViewSchedules.CurrentCell.Tag = DataGridViewSchedules.CurrentCell.Value;
                TextBox Tb = e.Control as TextBox;
                // The grid reuses its editing TextBox, so each handler is removed before it is
                // added again. This keeps every handler attached exactly once per keystroke.
                Tb.KeyDown -= TextBoxFilterID_KeyDown;
                Tb.KeyDown += TextBoxFilterID_KeyDown;
                Tb.KeyPress -= TextBoxFilterID_KeyPress;
                Tb.KeyPress += TextBoxFilterID_KeyPress;
            }
        }
        /// <summary>
        /// Lets through the keys in UtilityFunc.CtrlKeys and the key values inside the three ranges
        /// of ValidFilterIdCharRange. Any other key is suppressed.
        /// </summary>
        private void TextBoxFilterID_KeyDown(object sender, KeyEventArgs e)
        {
            for (int i = 0; i < UtilityFunc.CtrlKeys.Length; i++)
            {
                if (e.KeyCode == UtilityFunc.CtrlKeys[i]) return;
            }
            // The first range is accepted with any modifier keys, while the second and third are
            // accepted only with no Shift, Ctrl or Alt held.
            if (e.KeyValue >= UtilityFunc.ValidFilterIdCharRange[0, 0] && e.KeyValue <= UtilityFunc.ValidFilterIdCharRange[0, 1]) return;
            if (e.KeyValue >= UtilityFunc.ValidFilterIdCharRange[1, 0] && e.KeyValue <= UtilityFunc.ValidFilterIdCharRange[1, 1] && !e.Shift && !e.Control && !e.Alt) return;
            if (e.KeyValue >= UtilityFunc.ValidFilterIdCharRange[2, 0] && e.KeyValue <= UtilityFunc.ValidFilterIdCharRange[2, 1] && !e.Shift && !e.Control && !e.Alt) return;
            // Suppressing the key press also stops the KeyPress event, so the character never
            // reaches the TextBox.
            e.SuppressKeyPress = true;
            return;
        }
        /// <summary>
        /// Lower-case letters a to z are replaced by their upper-case forms before the TextBox
        /// inserts them, so Filter IDs are entered in upper case.
        /// </summary>
        private void TextBoxFilterID_KeyPress(object sender, KeyPressEventArgs e)
        {
            // convert lower case to caption
            if (e.KeyChar >= 'a' && e.KeyChar <= 'z') e.KeyChar = char.ToUpper(e.KeyChar);
        }

        // Check the time, if current cell was in the past, mark it red.
        private void DataGridViewSchedules_CellPainting(object sender, DataGridViewCellPaintingEventArgs e)
        {
            // Only DateTime values, in practice the start time, are recolored. The Duration values
            // are TimeSpan and keep their default style.
            if (e.Value is DateTime)
            {
                DateTime CellTime = (DateTime)e.Value;
                // Expiry is checked against the current time at each repaint, so a row turns red
                // on the first repaint after its start time has passed.
                if (CellTime < DateTime.Now)
                {
                    // expired, paint red
                    e.CellStyle.BackColor = Color.Red;
                    e.CellStyle.ForeColor = Color.Yellow;
                    return;
                }
                // Cells that have not expired are set back to the normal window colors, so the red
                // and yellow apply only while the time is in the past.
                e.CellStyle.BackColor = SystemColors.Window;
                e.CellStyle.ForeColor = SystemColors.WindowText;
            }
        }

        #endregion


        #region Windows Form Designer generated code

        /// <summary>
        /// Disposes the designer's components container, when one exists, before the base control
        /// cleans up.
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
        /// Builds the grid and its seven columns. Users cannot add, delete or resize rows directly.
        /// Selection is one full row at a time. Filter ID accepts at most 8 characters. Every text
        /// column is NotSortable, so row order comes only from Sort with RowComparer.
        /// </summary>
        private void InitializeComponent()
        {
            DataGridViewCellStyle dataGridViewCellStyle1 = new DataGridViewCellStyle();
            this.DataGridViewSchedules = new System.Windows.Forms.DataGridView();
            this.ColumnFilterID = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnBlank = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnStartTime = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnDuration = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnPMtype = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnStdTemp = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnDel = new System.Windows.Forms.DataGridViewButtonColumn();
            ((System.ComponentModel.ISupportInitialize)(this.DataGridViewSchedules)).BeginInit();
            this.SuspendLayout();
            // 
            // DataGridViewSchedules
            // 
            this.DataGridViewSchedules.AllowUserToAddRows = false;
            this.DataGridViewSchedules.AllowUserToDeleteRows = false;
            this.DataGridViewSchedules.AllowUserToResizeRows = false;
            this.DataGridViewSchedules.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.DataGridViewSchedules.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.DataGridViewSchedules.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.ColumnFilterID,
            this.ColumnBlank,
            this.ColumnStartTime,
            this.ColumnDuration,
            this.ColumnPMtype,
            this.ColumnStdTemp,
            this.ColumnDel});
            this.DataGridViewSchedules.Dock = System.Windows.Forms.DockStyle.Fill;
            this.DataGridViewSchedules.Location = new System.Drawing.Point(0, 0);
            this.DataGridViewSchedules.MultiSelect = false;
            this.DataGridViewSchedules.Name = "DataGridViewSchedules";
            this.DataGridViewSchedules.RowHeadersWidth = 20;
            this.DataGridViewSchedules.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.DataGridViewSchedules.Size = new System.Drawing.Size(619, 507);
            this.DataGridViewSchedules.TabIndex = 1;
            this.DataGridViewSchedules.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.DataGridViewSchedules_CellClick);
            this.DataGridViewSchedules.CellEndEdit += new System.Windows.Forms.DataGridViewCellEventHandler(this.DataGridViewSchedules_CellEndEdit);
            this.DataGridViewSchedules.CellPainting += new System.Windows.Forms.DataGridViewCellPaintingEventHandler(this.DataGridViewSchedules_CellPainting);
            this.DataGridViewSchedules.EditingControlShowing += new System.Windows.Forms.DataGridViewEditingControlShowingEventHandler(this.DataGridViewSchedules_EditingControlShowing);
            // 
            // ColumnFilterID
            // 
            this.ColumnFilterID.HeaderText = "Filter ID";
            this.ColumnFilterID.MaxInputLength = 8;
            this.ColumnFilterID.Name = "ColumnFilterID";
            this.ColumnFilterID.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // ColumnBlank
            // 
            this.ColumnBlank.FillWeight = 50F;
            this.ColumnBlank.HeaderText = "Blank";
            this.ColumnBlank.Name = "ColumnBlank";
            this.ColumnBlank.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.ColumnBlank.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // ColumnStartTime
            // 
            this.ColumnStartTime.HeaderText = "Start Time";
            this.ColumnStartTime.Name = "ColumnStartTime";
            this.ColumnStartTime.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.ColumnStartTime.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // ColumnDuration
            // 
            this.ColumnDuration.HeaderText = "Duration";
            this.ColumnDuration.Name = "ColumnDuration";
            this.ColumnDuration.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.ColumnDuration.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // ColumnPMtype
            // 
            this.ColumnPMtype.HeaderText = "PM Type";
            this.ColumnPMtype.Name = "ColumnPMtype";
            this.ColumnPMtype.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.ColumnPMtype.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // ColumnStdTemp
            // 
            this.ColumnStdTemp.FillWeight = 80F;
            this.ColumnStdTemp.HeaderText = "Std.Temp";
            this.ColumnStdTemp.Name = "ColumnStdTemp";
            this.ColumnStdTemp.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.ColumnStdTemp.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // ColumnDel
            // 
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle1.ForeColor = System.Drawing.Color.Red;
            this.ColumnDel.DefaultCellStyle = dataGridViewCellStyle1;
            this.ColumnDel.FillWeight = 50F;
            this.ColumnDel.HeaderText = "Delete";
            this.ColumnDel.Name = "ColumnDel";
            this.ColumnDel.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.ColumnDel.Text = "Delete";
            this.ColumnDel.ToolTipText = "Delete this record";
            this.ColumnDel.UseColumnTextForButtonValue = true;
            // 
            // SchdGridViewControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.DataGridViewSchedules);
            this.Name = "SchdGridViewControl";
            this.Size = new System.Drawing.Size(619, 507);
            ((System.ComponentModel.ISupportInitialize)(this.DataGridViewSchedules)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion
    }
}

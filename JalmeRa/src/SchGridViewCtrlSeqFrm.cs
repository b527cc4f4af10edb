/*
 * Keeps an editable, time-sorted list of at most 16 schedule records in a DataGridView, one row
 * per SchRec0010SeqFRM. Each row's Tag holds the record built from its cells, and RowComparer
 * sorts by that Tag, so a row's Tag must be set before any Sort. New records go through Add, which
 * calls ValidateRecord to reject a record, append it, or replace a row with the same Filter ID.
 * LoadFromFile feeds every record it reads through that same Add path, and SaveToFile writes the
 * rows back. The Dirty flag is raised by adds, edits and deletes, and cleared by Clear and by a
 * SaveToFile that succeeds.
 */
using ClassLibraryBase;
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Text;
using System.Windows.Forms;

#pragma warning disable 1591

namespace JalmeRa
{
    public class SchGridViewCtrlSeqFRM : UserControlBase
    {
        /// <summary>
        /// When the grid already holds this many rows, Add returns false without a message, so any
        /// further records are dropped, including those read by LoadFromFile.
        /// </summary>
        public const int    MaxRecordCount = 16;
        #region Data Member
        private IContainer components;
        private DataGridView DataGridViewSchedules;
        private DataGridViewTextBoxColumn ColumnStartTime;
        private DataGridViewTextBoxColumn ColumnDuration;
        private DataGridViewTextBoxColumn ColumnFilterID;

        private DataGridViewTextBoxColumn ColumnBlank;
        private DataGridViewTextBoxColumn ColumnPMtype;
        private DataGridViewTextBoxColumn ColumnStdTemp;
        /// <summary>
        /// One shared comparer instance, used by both Sort and Add, that orders rows by the record
        /// stored in each row's Tag.
        /// </summary>
        private RowComparer Comparer = new RowComparer();
        /// <summary>
        /// Button column; a click in one of its cells removes that row in
        /// DataGridViewSchedules_CellClick.
        /// </summary>
        private DataGridViewButtonColumn ColumnDel;
        #endregion Data Member

        public SchGridViewCtrlSeqFRM()
        {
            this.InitializeComponent();

            // Applies the schedule date and time-span display formats, and leaves the Filter ID
            // column as the only one the user can edit.
            ColumnStartTime.DefaultCellStyle.Format = SchRec0000.SchDateTimeFormat;
            ColumnDuration.DefaultCellStyle.Format = SchRec0000.SchTimeSpanFormat;
            ColumnStartTime.ReadOnly = true;
            ColumnDuration.ReadOnly = true;

            ColumnFilterID.ReadOnly = false;
            ColumnBlank.ReadOnly = true;
            ColumnPMtype.ReadOnly = true;
            ColumnStdTemp.ReadOnly = true;
        }

        public void Sort()
        {
            DataGridViewSchedules.Sort(Comparer);
        }

        public int RecCount
        {
            // Counts every row; AllowUserToAddRows is off, so no empty new-row placeholder is
            // included.
            get { return DataGridViewSchedules.Rows.Count; }
        }

        /// <summary>
        /// Raised by adds, cell edits, deletions and ChangePMtypeAndStdTemp; cleared by Clear and
        /// by a SaveToFile that finishes without an exception.
        /// </summary>
        public bool Dirty
        {
            get;
            private set;
        }

        /// <summary>
        /// Writes one PM type and standard temperature into every row, then rebuilds each row's Tag
        /// through RowToRecord so the comparer and later validation see the new values.
        /// ValidateRecord calls this when the user agrees to align the existing rows.
        /// </summary>
        public void ChangePMtypeAndStdTemp(string PMtype, string StdTemp)
        {
            for (int iRow = 0; iRow < DataGridViewSchedules.Rows.Count; iRow++)
            {
                DataGridViewSchedules[ColumnPMtype.Index, iRow].Value = PMtype;
                DataGridViewSchedules[ColumnStdTemp.Index, iRow].Value = StdTemp;
                this.RowToRecord(iRow);
            }

            this.Sort();

            this.Dirty = true;
        }

        /// <summary>
        /// Returns -1 to reject, 0 to append a new row, or the 1-based index of a row with the same
        /// Filter ID that the user agreed to replace. The offset of one keeps a replacement of row
        /// 0 apart from the append result. Each rejection shows its own message box first.
        /// </summary>
        private int ValidateRecord(SchRec0010SeqFRM NewRecord)
        {
            if (string.IsNullOrEmpty(NewRecord.FilterID))
            {
                MessageBox.Show("Blank [Filter ID]!!", "Add Record",
                    MessageBoxButtons.OK, MessageBoxIcon.Error);
                return -1;
            }

            // Stays 0 unless a duplicate Filter ID is accepted for replacement.
            int RetVal = 0;
            for (int iRow = 0; iRow < DataGridViewSchedules.Rows.Count; iRow++)
            {
                SchRec0010SeqFRM Record = this.RowToRecord(iRow);
                // All rows must share one PM type and standard temperature, so a mismatch with any
                // row is settled before the Filter ID and time checks.
                if (NewRecord.PMtype != Record.PMtype || NewRecord.StdTemp != Record.StdTemp)
                {
                    StringBuilder sb = new StringBuilder();
                    if (NewRecord.PMtype != Record.PMtype)
                    {
                        sb.AppendLine("PM Type does not match existing Event(s).");
                    }
                    if (NewRecord.StdTemp != Record.StdTemp)
                    {
                        sb.AppendLine("Standard Temperature does not match existing Event(s).");
                    }

                    sb.AppendLine("Would you like to change them all?");
                    if (MessageBox.Show(sb.ToString(), "Add Record",
                       MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                    {
                        this.ChangePMtypeAndStdTemp(NewRecord.PMtype, NewRecord.StdTemp);
                        // The rows have just been rewritten and re-sorted, so -1 makes the loop's
                        // increment restart at row 0 and every row is checked again.
                        iRow = -1;
                        continue;
                    }
                    else
                    {
                        return (RetVal = -1);
                    }
                }

                // A matching Filter ID asks to replace that row or reject the record. A row to be
                // replaced skips the time checks below, and the remaining rows are still checked.
                if (NewRecord.FilterID == Record.FilterID)
                {
                    if (MessageBox.Show("Duplicated [Filter ID]!!" + CtrlString.LF +
                            "Replace Existing One?", "Add Record",
                        MessageBoxButtons.YesNo, MessageBoxIcon.Error) == DialogResult.Yes)
                    {
                        RetVal = iRow + 1;
                        continue;
                    }
                    else
                    {
                        return (RetVal = -1);
                    }
                }

                // Equal start times collide only when Blank also matches; otherwise the earlier
                // event must end no later than the other one starts. Example: an existing row
                // starts at 10:00 and the new record has EndTime 10:00, so the comparison gives 0,
                // which is not greater than 0, and the touching events are accepted; an EndTime of
                // 10:01 would be rejected.
                int dCompare = DateTime.Compare(NewRecord.StartTime, Record.StartTime);
                if (dCompare == 0)
                {
                    if (NewRecord.Blank == Record.Blank)
                    {
                        MessageBox.Show("Duplicated [Start Time]!!",
                            "Add Record",
                            MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return (RetVal = -1);
                    }
                }
                else if(dCompare < 0)
                {
                    if (DateTime.Compare(NewRecord.EndTime, Record.StartTime) > 0)
                    {
                        MessageBox.Show("Event Time Overlaps!!",
                            "Add Record",
                            MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return (RetVal = -1);
                    }
                }
                else
                {
                    if (DateTime.Compare(Record.EndTime, NewRecord.StartTime) > 0)
                    {
                        MessageBox.Show("Event Time Overlaps!!",
                            "Add Record",
                            MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return (RetVal = -1);
                    }
                }
            }

            return RetVal;
        }

        /// <summary>
        /// Raised only by Add, and only when its caller passes true; LoadFromFile passes false.
        /// </summary>
        public event EventHandler OnRowAdded = null;
        /// <summary>
        /// true : record added;
        /// false: rejct add
        /// </summary>
        /// <param name="Record"></param>
        /// <param name="TriggerOnRowAdded"></param>
        public bool Add(SchRec0010SeqFRM Record, bool TriggerOnRowAdded, ref bool DuplicatedFilterIDReplaced)
        {
            bool RetVal = false;
            // This check runs before validation, so a full grid also rejects a record that would
            // only replace an existing row.
            if (DataGridViewSchedules.Rows.Count >= MaxRecordCount)
            {
                return RetVal;
            }

            int iRow = this.ValidateRecord(Record);
            if (iRow < 0)
            {
                return RetVal;
            }

            try
            {
                // Remove Event
                DataGridViewSchedules.CellEndEdit -= DataGridViewSchedules_CellEndEdit;
                // The CellEndEdit handler detached just above is reattached in finally, so it
                // comes back even if a cell write throws. A result of 0 appends a row, and
                // Rows.Add returns that row's index.
                if (iRow == 0)
                {
                    iRow = DataGridViewSchedules.Rows.Add();
                }
                else
                {
                    // Turns the 1-based replacement result back into a row index. This flag is
                    // only ever set to true here and never reset, so the caller must start it at
                    // false.
                    iRow -= 1;
                    DuplicatedFilterIDReplaced = true;
                }

                DataGridViewSchedules[ColumnFilterID.Index, iRow].Value = Record.FilterID;
                DataGridViewSchedules[ColumnBlank.Index, iRow].Value = Record.Blank;
                DataGridViewSchedules[ColumnStartTime.Index, iRow].Value = Record.StartTime;
                DataGridViewSchedules[ColumnDuration.Index, iRow].Value = Record.Duration;
                DataGridViewSchedules[ColumnPMtype.Index, iRow].Value = Record.PMtype;
                DataGridViewSchedules[ColumnStdTemp.Index, iRow].Value = Record.StdTemp;

                // The row's Tag must hold the record before sorting, because RowComparer casts
                // each row's Tag and reads its start time and Blank.
                DataGridViewSchedules.Rows[iRow].Tag = Record;

                DataGridViewSchedules.Sort(Comparer);

                if (TriggerOnRowAdded && OnRowAdded != null)
                {
                    OnRowAdded(this, new EventArgs());
                }

                this.Dirty = true;
                RetVal = true;
            }
            catch
            {
            }
            finally
            {
                // Runs after success, failure or a swallowed exception alike, for every Add that
                // got past validation.
                DataGridViewSchedules.CellEndEdit += DataGridViewSchedules_CellEndEdit;
            }

            return RetVal;
        }

        public event EventHandler OnRowDeleted = null;
        /// <summary>
        /// Empties the grid and marks it clean without raising OnRowDeleted; LoadFromFile calls it
        /// before reading.
        /// </summary>
        public void Clear()
        {
            DataGridViewSchedules.Rows.Clear();
            this.Dirty = false;
        }

        /// <summary>
        /// Unlike Clear, this marks the grid dirty and raises OnRowDeleted, and it does neither
        /// when the grid is already empty.
        /// </summary>
        public void DeleteAll()
        {
            if (DataGridViewSchedules.Rows.Count > 0)
            {
                DataGridViewSchedules.Rows.Clear();
                this.Dirty = true;
                if (OnRowDeleted != null)
                {
                    OnRowDeleted(this, new EventArgs());
                }
            }

        }

        public SchRec0010SeqFRM GetLastRecord()
        {
            // On an empty grid the index is -1, which RowToRecord rejects, so the result is null.
            return RowToRecord(DataGridViewSchedules.Rows.Count - 1);
        }

        /// <summary>
        /// Builds a fresh record from the row's cells and stores it as the row's Tag, replacing the
        /// record that was there. Returns null for an index outside the grid, or when a cell cast
        /// fails, for example a null start time that cannot be unboxed to DateTime.
        /// </summary>
        private SchRec0010SeqFRM RowToRecord(int iRow)
        {
            SchRec0010SeqFRM Record = null;
            try
            {
                if (iRow >= 0 && iRow < DataGridViewSchedules.Rows.Count)
                {
                    Record = new SchRec0010SeqFRM();
                    Record.FilterID = (string)DataGridViewSchedules[ColumnFilterID.Index, iRow].Value;
                    Record.Blank = (string)DataGridViewSchedules[ColumnBlank.Index, iRow].Value;
                    Record.StartTime = (DateTime)DataGridViewSchedules[ColumnStartTime.Index, iRow].Value;
                    Record.Duration = (TimeSpan)DataGridViewSchedules[ColumnDuration.Index, iRow].Value;
                    Record.PMtype = (string)DataGridViewSchedules[ColumnPMtype.Index, iRow].Value;
                    Record.StdTemp = (string)DataGridViewSchedules[ColumnStdTemp.Index, iRow].Value;

                    DataGridViewSchedules.Rows[iRow].Tag = Record;
                }
            }
            catch
            {
                Record = null;
            }

            return Record;
        }

        public void LoadFromFile(string FileName)
        {
            StreamReader  sr = null;
            try
            {
                this.Clear();

                sr = new StreamReader(FileName);

                // Files whose extension is exactly FileExtEventREPO are read as raw data; every
                // other extension is read as index codes.
                SchDataFormat   DataFormat = SchDataFormat.IndexCode;
                if (Path.GetExtension(FileName) == UtilityFunc.FileExtEventREPO)
                {
                    DataFormat = SchDataFormat.RawData;
                }

                // Set only when a loaded record replaced an earlier one with the same Filter ID,
                // and that alone decides Dirty after the load.
                bool DummyBool = false;
                SchRec0010SeqFRM SchRecordX = SchRec0010SeqFRM.Read(sr, DataFormat);
                while (SchRecordX != null)
                {
                    // Each record gets full validation, so duplicates or overlaps can raise
                    // message boxes during loading. Rejected records and records past
                    // MaxRecordCount are skipped, because the Add result is ignored.
                    this.Add(SchRecordX, false, ref DummyBool);
                    SchRecordX = SchRec0010SeqFRM.Read(sr, DataFormat);
                }
                this.Sort();
                this.Dirty = DummyBool;
            }
            catch (Exception Ex)
            {
                // Rows added before the failure stay in the grid, and finally still closes the
                // reader.
                AccessoryLibrary.ShowException(Ex);
                return;
            }
            finally
            {
                if (sr != null)
                {
                    sr.Close();
                }
            }
        }

        /// <summary>
        /// Compares each row's start time with the current local time, so an event that has started
        /// counts, even if it is still running.
        /// </summary>
        public bool ExpiredRecordExists()
        {
            for (int iRow = 0; iRow < DataGridViewSchedules.Rows.Count; iRow++)
            {
                DateTime    StartTime = (DateTime)DataGridViewSchedules[ColumnStartTime.Index, iRow].Value;
                if (StartTime < DateTime.Now)
                {
                    return true;
                }
            }

            return false;
        }

        public void SaveToUSB(string FileName, SchDataFormat DataFormat, bool SaveAll)
        {
            // SaveToFile clears Dirty on success; restoring the saved value means writing this
            // copy leaves the grid's own saved state unchanged.
            bool    SaveDirty = this.Dirty;

            // Whatever extension the caller gives is replaced with FileExtEventSCH.
            FileName = Path.ChangeExtension(FileName, UtilityFunc.FileExtEventSCH);
            this.SaveToFile(FileName, DataFormat, SaveAll);

            this.Dirty = SaveDirty;
        }

        public void SaveToFile(string FileName, SchDataFormat DataFormat, bool SaveAll)
        {
            DirectoryFunc.CheckFolderExists(Path.GetDirectoryName(FileName));

            StreamWriter sw = null;
            try
            {
                // Passing false overwrites an existing file rather than appending to it.
                sw = new StreamWriter(FileName, false);

                for (int iRow = 0; iRow < DataGridViewSchedules.Rows.Count; iRow++)
                {
                    SchRec0010SeqFRM Record = this.RowToRecord(iRow);
                    // Without SaveAll, only events whose start is still in the future are written;
                    // expired rows are left out of the file but stay in the grid.
                    if (SaveAll || Record.StartTime > DateTime.Now)
                    {
                        Record.Write(sw, DataFormat);
                    }
                }

                // Reached only after every row has been written.
                this.Dirty = false;
            }
            catch (Exception Ex)
            {
                AccessoryLibrary.ShowException(Ex);
                return;
            }
            finally
            {
                if (sw != null)
                {
                    sw.Close();
                }
            }
        }

        private void DataGridViewSchedules_CellPainting(object sender, DataGridViewCellPaintingEventArgs e)
        {
            // Any cell holding a DateTime turns yellow on red once that moment has passed.
            // Duration cells hold a TimeSpan and keep their normal colours.
            if (e.Value is DateTime)
            {
                if ((DateTime)e.Value < DateTime.Now)
                {
                    e.CellStyle.BackColor = Color.Red;
                    e.CellStyle.ForeColor = Color.Yellow;
                }
                else
                {
                    e.CellStyle.BackColor = DataGridViewSchedules.Rows[e.RowIndex].DefaultCellStyle.BackColor;
                    e.CellStyle.ForeColor = DataGridViewSchedules.Rows[e.RowIndex].DefaultCellStyle.ForeColor;
                }
            }
        }

        private void DataGridViewSchedules_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            // A RowIndex of 0 or more excludes clicks on the column header.
            if (e.ColumnIndex == ColumnDel.Index && e.RowIndex >= 0)
            {
                this.Dirty = true;

                DataGridViewSchedules.Rows.RemoveAt(e.RowIndex);
                if (OnRowDeleted != null)
                {
                    OnRowDeleted(this, new EventArgs());
                }
            }
        }

        private void DataGridViewSchedules_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            // Filter ID edits are compared with every other row. On a duplicate, the value that
            // EditingControlShowing saved in this cell's Tag is written back and Dirty is left
            // unchanged. This cell Tag is separate from the row Tag that holds the record.
            if (e.ColumnIndex == ColumnFilterID.Index)
            {
                for (int iRow = 0; iRow < DataGridViewSchedules.Rows.Count; iRow++)
                {
                    if (iRow != e.RowIndex)
                    {
                        if ((string)DataGridViewSchedules[e.ColumnIndex, iRow].Value ==
                            (string)DataGridViewSchedules[e.ColumnIndex, e.RowIndex].Value)
                        {
                            MessageBox.Show("Duplicated [Filter ID]!!" + CtrlString.LF +
                                "Previous value will be restored.",
                                "Edit Record",
                                MessageBoxButtons.OK, MessageBoxIcon.Error);

                            DataGridViewSchedules[
                                e.ColumnIndex, e.RowIndex].Value = DataGridViewSchedules[e.ColumnIndex, e.RowIndex].Tag;

                            return;
                        }
                    }
                }
            }

            this.Dirty = true;
        }

        private void DataGridViewSchedules_EditingControlShowing(object sender, 
            DataGridViewEditingControlShowingEventArgs e)
        {
            // Saves the value before the edit in the cell's Tag so CellEndEdit can restore it.
            // Each handler is removed before it is added, so an editing TextBox that is shown
            // again never ends up with the same handler attached twice.
            if (DataGridViewSchedules.CurrentCell.ColumnIndex == ColumnFilterID.Index)
            {
                DataGridViewSchedules.CurrentCell.Tag = DataGridViewSchedules.CurrentCell.Value;

                TextBox TextBoxFilterID = e.Control as TextBox;
                TextBoxFilterID.KeyDown -= TextBoxFilterID_KeyDown;
                TextBoxFilterID.KeyDown += TextBoxFilterID_KeyDown;
                TextBoxFilterID.KeyPress -= TextBoxFilterID_KeyPress;
                TextBoxFilterID.KeyPress += TextBoxFilterID_KeyPress;
            }
        }

        private void TextBoxFilterID_KeyDown(object sender, KeyEventArgs e)
        {
            // Keys listed in UtilityFunc.CtrlKeys always pass. Keys in range 0 pass with any
            // modifier, and keys in ranges 1 and 2 pass only with no Shift, Control or Alt. Any
            // other key has its KeyPress suppressed, so it enters no character.
            for (int iFlag = 0; iFlag < UtilityFunc.CtrlKeys.Length; iFlag++)
            {
                if (e.KeyCode == UtilityFunc.CtrlKeys[iFlag])
                {
                    return;
                }
            }

            if ((e.KeyValue >= UtilityFunc.ValidFilterIdCharRange[0, 0]) &&
                (e.KeyValue <= UtilityFunc.ValidFilterIdCharRange[0, 1]))
            {
                return;
            }

            if ((e.KeyValue >= UtilityFunc.ValidFilterIdCharRange[1, 0]) &&
                (e.KeyValue <= UtilityFunc.ValidFilterIdCharRange[1, 1]) &&
                !e.Shift && !e.Control && !e.Alt)
            {
                return;
            }

            if ((e.KeyValue >= UtilityFunc.ValidFilterIdCharRange[2, 0]) &&
                (e.KeyValue <= UtilityFunc.ValidFilterIdCharRange[2, 1]) &&
                !e.Shift && !e.Control && !e.Alt)
            {
                return;
            }

            e.SuppressKeyPress = true;
        }

        private void TextBoxFilterID_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Lower-case ASCII letters become upper case as they are typed, so a Filter ID typed
            // here contains no a to z.
            if ((e.KeyChar >= 'a') && (e.KeyChar <= 'z'))
            {
                e.KeyChar = char.ToUpper(e.KeyChar);
            }
        }

        #region Windows Form Designer generated code

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Disposes the designer component container, then the base control.
            if (disposing && (components != null))
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            DataGridViewCellStyle dataGridViewCellStyle1 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle2 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle3 = new DataGridViewCellStyle();
            this.DataGridViewSchedules = new System.Windows.Forms.DataGridView();
            this.ColumnStartTime = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnDuration = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnFilterID = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnBlank = new System.Windows.Forms.DataGridViewTextBoxColumn();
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
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Tahoma", 9F);
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.DataGridViewSchedules.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.DataGridViewSchedules.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.DataGridViewSchedules.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.ColumnStartTime,
            this.ColumnDuration,
            this.ColumnFilterID,
            this.ColumnBlank,
            this.ColumnPMtype,
            this.ColumnStdTemp,
            this.ColumnDel});
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Tahoma", 9F);
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.DataGridViewSchedules.DefaultCellStyle = dataGridViewCellStyle2;
            this.DataGridViewSchedules.Dock = System.Windows.Forms.DockStyle.Fill;
            this.DataGridViewSchedules.EditMode = System.Windows.Forms.DataGridViewEditMode.EditOnEnter;
            this.DataGridViewSchedules.Location = new System.Drawing.Point(0, 0);
            this.DataGridViewSchedules.MultiSelect = false;
            this.DataGridViewSchedules.Name = "DataGridViewSchedules";
            this.DataGridViewSchedules.RowHeadersVisible = false;
            this.DataGridViewSchedules.RowHeadersWidth = 20;
            this.DataGridViewSchedules.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.DataGridViewSchedules.Size = new System.Drawing.Size(722, 546);
            this.DataGridViewSchedules.TabIndex = 1;
            this.DataGridViewSchedules.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.DataGridViewSchedules_CellClick);
            this.DataGridViewSchedules.CellEndEdit += new System.Windows.Forms.DataGridViewCellEventHandler(this.DataGridViewSchedules_CellEndEdit);
            this.DataGridViewSchedules.CellPainting += new System.Windows.Forms.DataGridViewCellPaintingEventHandler(this.DataGridViewSchedules_CellPainting);
            this.DataGridViewSchedules.EditingControlShowing += new System.Windows.Forms.DataGridViewEditingControlShowingEventHandler(this.DataGridViewSchedules_EditingControlShowing);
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
            // ColumnFilterID
            // 
            this.ColumnFilterID.HeaderText = "Filter ID (Editable)";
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
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle3.ForeColor = System.Drawing.Color.Red;
            this.ColumnDel.DefaultCellStyle = dataGridViewCellStyle3;
            this.ColumnDel.FillWeight = 50F;
            this.ColumnDel.HeaderText = "Delete";
            this.ColumnDel.Name = "ColumnDel";
            this.ColumnDel.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.ColumnDel.Text = "Delete";
            this.ColumnDel.ToolTipText = "Delete this record";
            this.ColumnDel.UseColumnTextForButtonValue = true;
            // 
            // SchGridViewCtrlSeqFRM
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 14F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.DataGridViewSchedules);
            this.Name = "SchGridViewCtrlSeqFRM";
            this.Size = new System.Drawing.Size(722, 546);
            ((System.ComponentModel.ISupportInitialize)(this.DataGridViewSchedules)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion Windows Form Designer generated code

        #region SubClasses
        /// <summary>
        /// Sorts rows by start time, earliest first. Ties are broken by Blank in reverse order,
        /// because the arguments are swapped. Example: with equal start times, a first row with
        /// Blank "B" and a second with "A" give Compare("A","B") &lt; 0, so the "B" row sorts
        /// first.
        /// </summary>
        private class RowComparer : IComparer
        {
            public int Compare(object Row1, object Row2)
            {
                // Both rows must carry a record in their Tag, which Add and RowToRecord set before
                // any sort.
                SchRec0010SeqFRM RecordX = (SchRec0010SeqFRM)(((DataGridViewRow)Row1).Tag);
                SchRec0010SeqFRM RecordY = (SchRec0010SeqFRM)(((DataGridViewRow)Row2).Tag);

                int RetVal = DateTime.Compare(RecordX.StartTime, RecordY.StartTime);
                if (RetVal == 0)
                {
                    RetVal = string.Compare(RecordY.Blank, RecordX.Blank);
                }

                return RetVal;
            }
        }
        #endregion SubClasses
    }
}

/*
 * Shows a schedule as a DataGridView with one row per filter, where rows sharing a GroupID form
 * one timed group. Each row's Tag holds a record built from its cells, so RowComparer can sort by
 * GroupID, start time and filter number. Add runs ValidateRecord, which checks for duplicate
 * filter numbers inside a group and, through IsValidDateTime, for time overlaps and gaps against
 * other groups; it then writes or replaces a row and sorts. Sort also marks the first row of each
 * group with Delete and alternates group colours, so it has to follow bulk loads and deletions.
 * Records load from a text file and save as .sch text and .jsn JSON, and Dirty tracks unsaved
 * changes between these calls.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Windows.Forms;

using ClassLibraryBase;
using System.Drawing;

namespace JalmeRa
{
    public partial class SchGridViewCtrlSuperSASS2 : UserControlBase
    {
        #region Public Members
        /// <summary>
        /// Equals the number of schedule rows, since AllowUserToAddRows is off and the grid has no
        /// blank new-row line.
        /// </summary>
        public int RecCount
        {
            get
            {
                return DataGridViewSchedules.Rows.Count;
            }
        }

        /// <summary>
        /// Set by Add, group deletion, DeleteAll and Filter ID edits; cleared by Clear and by a
        /// completed SaveToFile; SaveToUSB puts back the value it had before saving.
        /// </summary>
        public bool Dirty { get; private set; }

        /// <summary>
        /// Checks the interval against each row in turn and stops at the first conflict, returning
        /// -1; an empty grid or a clean pass returns 0. Unlike ValidateRecord, this also checks
        /// rows of the caller's own group.
        /// </summary>
        public int IsValidDateTime(DateTime StartTime, DateTime EndTime, bool Silent = false)
        {
            int Status = 0;
            for (int iRow = 0; iRow < DataGridViewSchedules.Rows.Count; iRow++)
            {
                SchRec0010SuperSASS2 RecAq = RowToRecord(iRow);
                Status = IsValidDateTime(RecAq, StartTime, EndTime, Silent);
                if (Status < 0)
                    break;
            }
            return Status;
        }
        #endregion

        #region Private members

        /// <summary>
        /// Compares a candidate interval with one existing record and returns 0 or -1, also showing
        /// a message on failure unless Silent. The branch depends on whether the candidate starts
        /// before or after RefEvent, and either way at least one minute must separate the two
        /// events.
        /// </summary>
        private int IsValidDateTime(SchRec0010SuperSASS2 RefEvent, DateTime StartTime, DateTime EndTime, bool Silent = false)
        {
            int Status = 0;

            int CompareStart = DateTime.Compare(StartTime, RefEvent.StartTime);
            // Equal start times always fail, whatever the durations.
            if (CompareStart == 0)
            {
                if (!Silent)
                    MessageBox.Show("Duplicated [Start Time]!!", "Add Record", MessageBoxButtons.OK, MessageBoxIcon.Error);
                Status = -1;
            }

            else if (CompareStart < 0)
            {
                // 1. Validation by EndTime
                int Compare = DateTime.Compare(EndTime, RefEvent.StartTime);
                // An EndTime past the reference start means overlap. Example: with a reference
                // starting at 10:00, a candidate from 09:00 to 10:05 fails here, while 09:00 to
                // 10:00 passes here but then fails the gap test with a difference of 0.
                if (Compare > 0)
                {
                    if (!Silent)
                        MessageBox.Show("Event Time Overlaps!!", "Add Record", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    Status = -1;
                }

                // 2. Check Time Interval in between
                else
                {
                    TimeSpan Diff = RefEvent.StartTime - EndTime;
                    // Exactly one minute passes. A candidate ending at 09:59 before a 10:00
                    // reference gives TotalMinutes 1.0 and is accepted; ending at 09:59:30 gives
                    // 0.5 and is rejected.
                    if (Diff.TotalMinutes < 1.0)
                    {
                        if (!Silent)
                            MessageBox.Show("Event Time Gap is less than 1 minute!!", "Add Record", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        Status = -1;
                    }
                }
            }

            else
            {
                // 1. Validation by EndTime
                if (DateTime.Compare(RefEvent.EndTime, StartTime) > 0)
                {
                    if (!Silent)
                        MessageBox.Show("Event Time Overlaps!!", "Add Record", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    Status = -1;
                }

                // 2. Check Time Interval in between
                else
                {
                    // Mirror case: the candidate starts after the reference, so the reference's
                    // EndTime must come at least one minute before StartTime.
                    var Diff = StartTime - RefEvent.EndTime;
                    if (Diff.TotalMinutes < 1.0)
                    {
                        if (!Silent)
                            MessageBox.Show("Event Time Gap is less than 1 minute!!", "Add Record", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        Status = -1;
                    }
                }
            }

            return Status;
        }

        /// <summary>
        /// Returns 0 to add a new row, -1 to reject, or the matched row index plus one to replace
        /// that row; the offset keeps row 0 distinct from the add result. Rows in the record's own
        /// group skip the time test, while rows of other groups are checked silently, so a time
        /// conflict is rejected without any message.
        /// </summary>
        private int ValidateRecord(SchRec0010SuperSASS2 NewRecord)
        {
            int Status = 0;

            for (int iRow = 0; iRow < DataGridViewSchedules.Rows.Count; iRow++)
            {
                SchRec0010SuperSASS2 RecAq = RowToRecord(iRow);

                // Groups of scheduled filters, can't be replaced
                if (NewRecord.GroupID == RecAq.GroupID)
                {
                    // A duplicate filter number in the same group is the only case that prompts
                    // the user: Yes selects that row for replacement, No rejects the record.
                    if (NewRecord.FilterNumber == RecAq.FilterNumber)
                    {
                        DialogResult result = MessageBox.Show("Duplicated [Filter Number]!!" + CtrlString.LF + "Replace Existing One?",
                                "Add Record", MessageBoxButtons.YesNo, MessageBoxIcon.Error);

                        if (result == DialogResult.Yes)
                        {
                            Status = iRow + 1;
                            break;
                        }
                        else
                        {
                            Status = -1;
                            break;
                        }
                    }

                    // A same-group row with a different filter number neither blocks the record
                    // nor changes Status.
                    continue;
                }

                // If different groupID, validate startTimes
                Status = IsValidDateTime(RecAq, NewRecord.StartTime, NewRecord.EndTime, true);
                // The result of the last check carries out of the loop, so a run of passing rows
                // ends with 0.
                if (Status < 0)
                    break;
            }

            return Status;
        }

        #endregion

        #region SchGridViewCtrlSuperSASS2

        /// <summary>
        /// Display formats come from SchRec0000, so the grid shows times the way the schedule file
        /// writes them; Filter ID is the only column the user can edit.
        /// </summary>
        public SchGridViewCtrlSuperSASS2()
        {
            InitializeComponent();

            ColumnStartTime.DefaultCellStyle.Format = SchRec0000.SchDateTimeFormat;
            ColumnDuration.DefaultCellStyle.Format = SchRec0000.SchTimeSpanFormat;
            ColumnGroupID.ReadOnly = true;
            ColumnStartTime.ReadOnly = true;
            ColumnDuration.ReadOnly = true;
            ColumnFilterNumber.ReadOnly = true;
            ColumnFilterID.ReadOnly = false; // Always editable
        }
        #endregion

        #region Add/Del/Clear
        /// <summary>
        /// Raised by Add only when its caller asks for it, after the row has been written and
        /// sorted.
        /// </summary>
        public event EventHandler OnRowAdded;

        /// <summary>
        /// Writes Record into a new row or over the row ValidateRecord picked, then sorts. It
        /// returns false if validation rejects the record or any step throws, and in those cases
        /// Dirty is left unchanged. DuplicatedFilterIDReplaced is only ever set to true here, never
        /// reset.
        /// </summary>
        public bool Add(SchRec0010SuperSASS2 Record, bool TriggerOnRowAdded, ref bool DuplicatedFilterIDReplaced)
        {
            bool Success = false;
            try
            {
                // CellEndEdit is unhooked for the whole add and re-hooked in finally, so an edit
                // that ends while rows are written or sorted does not run the Filter ID check or
                // touch Dirty.
                DataGridViewSchedules.CellEndEdit -= DataGridViewSchedules_CellEndEdit;

                // 1. Validation
                int RowIndex = ValidateRecord(Record);
                if (RowIndex < 0)
                    return Success;

                // 2. Replacement for existing Filter Number
                if (RowIndex == 0)
                {
                    // Add empty row for new record
                    RowIndex = DataGridViewSchedules.Rows.Add();
                }

                else
                {
                    // Undoes the plus-one offset from ValidateRecord, so 3 becomes row 2.
                    RowIndex -= 1;
                    DuplicatedFilterIDReplaced = true;
                }

                // 3. Add/Replace
                DataGridViewSchedules[ColumnGroupID.Index, RowIndex].Value = Record.GroupID;
                DataGridViewSchedules[ColumnStartTime.Index, RowIndex].Value = Record.StartTime;
                DataGridViewSchedules[ColumnDuration.Index, RowIndex].Value = Record.Duration;
                DataGridViewSchedules[ColumnFilterNumber.Index, RowIndex].Value = Record.FilterNumber;
                DataGridViewSchedules[ColumnFilterID.Index, RowIndex].Value = Record.FilterID;
                DataGridViewSchedules[ColumnFilterID.Index, RowIndex].Tag = Record.FilterID; // Record is temporary, can't put it in GridView as referrnece. Tag is used for backup, in case of editing

                // RowComparer reads each row's Tag, so the record must be stored before sorting.
                // This sort leaves Delete labels and row colours unchanged; Sort() refreshes them.
                DataGridViewSchedules.Rows[RowIndex].Tag = Record;

                // 4. Sorting already take care of resorting the rows inside.
                // 6/5/2013: Bug Fix. ManualCtrlFunc.ManualCtrlSchedules_Shown() calls this function repeatedly, to sort by group again and again. 
                DataGridViewSchedules.Sort(Comparer);

                // 5.
                if (TriggerOnRowAdded && OnRowAdded != null)
                    OnRowAdded(this, new EventArgs());

                Dirty = true;
                Success = true;
            }
            catch
            {

            }
            finally
            {
                // Runs on every exit, including the early return after a rejected validation.
                DataGridViewSchedules.CellEndEdit += DataGridViewSchedules_CellEndEdit;
            }

            return Success;
        }

        public event EventHandler OnRowDeleted;

        /// <summary>
        /// Empties the grid without raising OnRowDeleted and marks it clean, as a fresh start
        /// before loading.
        /// </summary>
        public void Clear()
        {
            DataGridViewSchedules.Rows.Clear();
            Dirty = false;
        }

        public void DeleteAll()
        {
            // On an empty grid nothing changes and no event is raised.
            if (DataGridViewSchedules.Rows.Count > 0)
            {
                DataGridViewSchedules.Rows.Clear();
                Dirty = true;

                if (OnRowDeleted != null)
                    OnRowDeleted(this, new EventArgs());
            }
        }
        #endregion

        #region Get/Read/Write
        /// <summary>
        /// Builds a new record from the last row, which after sorting has the highest GroupID;
        /// changing the returned record does not change the grid.
        /// </summary>
        public SchRec0010SuperSASS2 GetLastRecord()
        {
            // after DeleteAll(), the row index is -1 and null is returned
            return RowToRecord(DataGridViewSchedules.Rows.Count -1);
        }

        /// <summary>
        /// Copies the five cells into a new record. An index out of range, or a cell whose value
        /// does not cast to the expected type, yields null. It also replaces the row's Tag with
        /// this record, so the next sort sees an edited Filter ID.
        /// </summary>
        private SchRec0010SuperSASS2 RowToRecord(int iRow)
        {
            SchRec0010SuperSASS2 Record = null;

            try
            {
                if (iRow >= 0 && iRow < DataGridViewSchedules.Rows.Count)
                {
                    Record = new SchRec0010SuperSASS2();

                    Record.GroupID = (int)DataGridViewSchedules[ColumnGroupID.Index, iRow].Value;
                    Record.StartTime = (DateTime)DataGridViewSchedules[ColumnStartTime.Index, iRow].Value;
                    Record.Duration = (TimeSpan)DataGridViewSchedules[ColumnDuration.Index, iRow].Value;
                    Record.FilterNumber = (int)DataGridViewSchedules[ColumnFilterNumber.Index, iRow].Value;
                    Record.FilterID = (string)DataGridViewSchedules[ColumnFilterID.Index, iRow].Value;

                    // Backup, for sorting
                    DataGridViewSchedules.Rows[iRow].Tag = Record;
                }
            }
            catch
            {
                Record = null;
            }

            return Record;
        }

        /// <summary>
        /// Clears the grid, then reads records with SchRec0010SuperSASS2.Read until it returns
        /// null. That happens at end of file and also at the first line it cannot parse, so later
        /// lines are not loaded. Each record goes through Add without raising OnRowAdded, so
        /// records that fail validation are dropped and a duplicate filter number prompts the user.
        /// </summary>
        public void LoadFromFile(String FileName)
        {
            StreamReader Reader = null;
            try
            {
                Clear();

                Reader = new StreamReader(FileName);
                // This local shadows the Dirty property and only collects whether Add replaced an
                // existing filter number.
                bool Dirty = false;

                SchRec0010SuperSASS2 Record = SchRec0010SuperSASS2.Read(Reader, SchDataFormat.RawData);
                while (Record != null)
                {
                    Add(Record, false, ref Dirty);
                    Record = SchRec0010SuperSASS2.Read(Reader, SchDataFormat.RawData);
                }

                // Add only orders the rows, so this call sets the Delete labels and group colours.
                Sort();
                // Overrides the true that each successful Add left behind, so a loaded file counts
                // as clean unless a record replaced another.
                this.Dirty = Dirty;
            }

            catch (Exception ex)
            {
                // Errors are shown to the user and not rethrown; rows added before the error stay
                // in the grid.
                AccessoryLibrary.ShowException(ex);
            }

            finally
            {
                if (Reader != null)
                    Reader.Close();
            }
        }

        // Check to determine the current status
        public bool ExpiredRecordExists()
        {
            // Compares each start time with the local clock and stops at the first one already
            // passed; an empty grid gives false.
            bool Stat = false;
            for (int i = 0; i < DataGridViewSchedules.Rows.Count; i++)
            {
                if ((DateTime)DataGridViewSchedules[ColumnStartTime.Index, i].Value < DateTime.Now)
                {
                    Stat = true;
                    break;
                }
            }

            return Stat;
        }

        /// <summary>
        /// Writes the same rows twice under one base name, first as .sch text, then as .jsn JSON;
        /// ChangeExtension on the already renamed .sch path gives the same .jsn name as the
        /// original would.
        /// </summary>
        public void SaveToUSB(String FileName, SchDataFormat DataFormat, bool SaveAll)
        {
            // m_Dirty bit will be set after writing files. That's not what we want
            bool SaveDirty = Dirty;

            // Write file in old format too (some Aq's don't have the new SuperSASS code yet)
            // Change to .sch extension with same filename
            FileName = Path.ChangeExtension(FileName, UtilityFunc.FileExtEventSCH);
            SaveToFile(FileName, DataFormat, SaveAll);

            // Change to .jsn extension with same filename
            FileName = Path.ChangeExtension(FileName, UtilityFunc.FileExtEventJSN);
            SaveToJson(FileName, DataFormat, SaveAll);

            // But restored here
            Dirty = SaveDirty;
        }

        /// <summary>
        /// Calls DirectoryFunc.CheckFolderExists on the target folder, overwrites the file, and
        /// writes one line per row in grid order; without SaveAll, only rows starting after now are
        /// written. Dirty is cleared only if writing finishes without an exception.
        /// </summary>
        public void SaveToFile(String FileName, SchDataFormat DataFormat, bool SaveAll)
        {
            DirectoryFunc.CheckFolderExists(Path.GetDirectoryName(FileName));
            StreamWriter Writer = null;
            try
            {
                Writer = new StreamWriter(FileName, false);
                for (int iRow = 0; iRow < DataGridViewSchedules.Rows.Count; iRow++)
                {
                    SchRec0010SuperSASS2 Record = RowToRecord(iRow);
                    if (SaveAll || Record.StartTime > DateTime.Now)
                        Record.Write(Writer, SchDataFormat.RawData);
                }
                Dirty = false;
            }

            catch (Exception ex)
            {
                AccessoryLibrary.ShowException(ex);
            }

            finally
            {
                if (Writer != null)
                    Writer.Close();
            }
        }

        /// <summary>
        /// Turns the sorted rows into one SassEvent per group. A new event starts whenever a saved
        /// row's GroupID differs from the previous one, taking its start time and duration from
        /// that first row, and every saved row adds its filter. Rows (100, filter 1), (100, filter
        /// 2), (200, filter 3) give two events, the first holding filters 1 and 2. The rows must be
        /// sorted so that each group's rows are adjacent.
        /// </summary>
        public void SaveToJson(String FileName, SchDataFormat DataFormat, bool SaveAll)
        {
            DirectoryFunc.CheckFolderExists(Path.GetDirectoryName(FileName));

            List<SassEvent> EventList = new List<SassEvent>();

            int CurrentGroupID = 0;
            SassEvent CurrentEvent = new SassEvent();

            for (int iRow = 0; iRow < DataGridViewSchedules.Rows.Count; iRow++)
            {
                SchRec0010SuperSASS2 Record = RowToRecord(iRow);
                // Same SaveAll rule as SaveToFile, so both files hold the same rows.
                if (SaveAll || Record.StartTime > DateTime.Now)
                {
                    // Check if new event
                    if (CurrentGroupID != Record.GroupID)
                    {
                        CurrentGroupID = Record.GroupID;
                        CurrentEvent = new SassEvent();
                        EventList.Add(CurrentEvent);

                        CurrentEvent.StartTime = Record.StartTime;
                        CurrentEvent.Duration = Record.Duration;
                    }

                    // Add filter
                    CurrentEvent.AddFilter(Record.FilterNumber, Record.FilterID);
                }
            }

            // Exceptions from serializing or writing are not caught here, and Dirty is not
            // changed.
            String jsonEventList = Newtonsoft.Json.JsonConvert.SerializeObject(EventList);

            File.WriteAllText(FileName, jsonEventList);
        }
        #endregion

        #region Grid Ops
        // Comparer
        // sort in this order: GroupID, StartTime, FilterNumber
        private class RowComparer : IComparer
        {
            /// <summary>
            /// Expects each row's Tag to hold a record, as Add and RowToRecord set it; the int
            /// differences supply the negative, zero or positive result the sort needs.
            /// </summary>
            public int Compare(object Row1, object Row2)
            {
                // 6/5/2013: Bug Fix, Cannnot cast object to T. Use DataGridViewRow
                SchRec0010SuperSASS2 R1 = (SchRec0010SuperSASS2)((DataGridViewRow)Row1).Tag;
                SchRec0010SuperSASS2 R2 = (SchRec0010SuperSASS2)((DataGridViewRow)Row2).Tag;

                int Order = R1.GroupID - R2.GroupID;
                if (Order == 0)
                {
                    Order = DateTime.Compare(R1.StartTime, R2.StartTime);

                    // This case should not occur, doublecheck anyway
                    if (Order == 0)
                        Order = R1.FilterNumber - R2.FilterNumber;
                }

                return Order;
            }
        }

        /// <summary>
        /// One comparer instance, shared by Add and Sort.
        /// </summary>
        private RowComparer Comparer = new RowComparer();

        // One group of schedules, with the same Scheduled Filter Number
        public void Sort()
        {
            // Sorts, then walks the rows once to label and colour the groups.
            DataGridViewSchedules.Sort(Comparer);
            int OldGroupID = 0;
            int GroupColor = 0;
            Color[] BackgroundColor = { Color.LightGray, DataGridViewSchedules.DefaultCellStyle.BackColor };
            for (int iRow = 0; iRow < DataGridViewSchedules.Rows.Count; iRow++)
            {
                int GroupID = (int)DataGridViewSchedules[ColumnGroupID.Index, iRow].Value;

                // Only the first row of the same groupID should have delBtn
                if (OldGroupID != GroupID)
                {
                    OldGroupID = GroupID;
                    // Toggles between the two colours at each new group. Starting from 0, the
                    // first group gets index 1 (the grid's default back colour) and the second
                    // gets LightGray. For GroupIDs 100, 100, 200, rows 0 and 1 use the default,
                    // row 2 is LightGray, and rows 0 and 2 show Delete.
                    GroupColor = (GroupColor + 1) % 2;

                    DataGridViewSchedules[ColumnDel.Index, iRow].Value = "Delete";
                }

                else
                {
                    // Other rows of the group show an empty button, though a click on it still
                    // deletes the whole group.
                    DataGridViewSchedules[ColumnDel.Index, iRow].Value = string.Empty;
                }

                DataGridViewSchedules.Rows[iRow].DefaultCellStyle.BackColor = BackgroundColor[GroupColor];
            }
        }
        #endregion
        #region Cell Ops
        /// <summary>
        /// Any cell holding a DateTime, which means the Start Time column, turns yellow on red once
        /// its time has passed. The check runs at each paint, so colours change only when the grid
        /// repaints.
        /// </summary>
        private void DataGridViewSchedules_CellPainting(object sender, DataGridViewCellPaintingEventArgs e)
        {
            // Display Red if expired
            if (e.Value is DateTime)
            {
                if ((DateTime)e.Value < DateTime.Now)
                {
                    e.CellStyle.BackColor = Color.Red;
                    e.CellStyle.ForeColor = Color.Yellow;
                }
                else
                {
                    // Otherwise the row's group colour set by Sort is applied again.
                    e.CellStyle.BackColor = DataGridViewSchedules.Rows[e.RowIndex].DefaultCellStyle.BackColor;
                    e.CellStyle.ForeColor = DataGridViewSchedules.Rows[e.RowIndex].DefaultCellStyle.ForeColor;
                }
            }
        }

        private void DataGridViewSchedules_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            // RowIndex -1 is the header row.
            if (e.ColumnIndex == ColumnDel.Index && e.RowIndex >= 0)
            {
                // GroupID is read before any row is removed, since the clicked row is removed
                // along with its group.
                int GroupID = (int)DataGridViewSchedules[ColumnGroupID.Index, e.RowIndex].Value;

                DialogResult result = MessageBox.Show("Delete the whole group of schedule records?",
                    "Delete Records", MessageBoxButtons.YesNo, MessageBoxIcon.Warning);
                if (result == DialogResult.Yes)
                {
                    int iRow = 0;
                    // The index is not advanced after RemoveAt, because the next row moves into
                    // the same index; rows A, A, B with A deleted leave B at index 0, which is
                    // then checked.
                    while (iRow < DataGridViewSchedules.Rows.Count)
                    {
                        // Delete all the same group ones
                        if ((int)DataGridViewSchedules[ColumnGroupID.Index, iRow].Value == GroupID)
                            DataGridViewSchedules.Rows.RemoveAt(iRow);

                        // Those following the first duplicated one will jump up,
                        // Skip comparison for newly placed row
                        else
                            iRow++;
                    }

                    Sort(); // resort to make sure first row of the next group deletes can be colored
                    Dirty = true;

                    if (OnRowDeleted != null)
                        OnRowDeleted(this, new EventArgs());
                }
            }
        }

        /// <summary>
        /// When a Filter ID edit ends, compares the new value with the Filter IDs of the other rows
        /// in the same group. A match shows an error, puts back the value EditingControlShowing
        /// saved in the cell Tag, and returns without setting Dirty. Any other edit that ends marks
        /// the grid dirty, even if the value did not change.
        /// </summary>
        private void DataGridViewSchedules_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            if (e.ColumnIndex == ColumnFilterID.Index)
            {
                for (int iRow = 0; iRow < DataGridViewSchedules.Rows.Count; iRow++)
                {
                    if (iRow == e.RowIndex)
                        continue;

                    if ((int)DataGridViewSchedules[ColumnGroupID.Index, iRow].Value ==
                        (int)DataGridViewSchedules[ColumnGroupID.Index, e.RowIndex].Value)
                    {
                        // Plain case-sensitive string equality.
                        if ((string)DataGridViewSchedules[e.ColumnIndex, iRow].Value == (string)DataGridViewSchedules[e.ColumnIndex, e.RowIndex].Value)
                        {
                            MessageBox.Show("Duplicated [Filter ID]!!" + CtrlString.LF + "Previous value will be restored.", "Edit Record", MessageBoxButtons.OK, MessageBoxIcon.Error);
                            DataGridViewSchedules[e.ColumnIndex, e.RowIndex].Value = DataGridViewSchedules[e.ColumnIndex, e.RowIndex].Tag;
                            return;
                        }
                    }
                }
            }

            Dirty = true;
        }

        // Restrict Filter ID input to valid characters
        private void DataGridViewSchedules_EditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e)
        {
            // Filter ID must be 8 or less, in uppercases, numeric and alphabetic characters
            if (DataGridViewSchedules.CurrentCell.ColumnIndex == ColumnFilterID.Index)
            {
                // Saves the value from before editing so that CellEndEdit can restore it after a
                // duplicate.
                DataGridViewSchedules.CurrentCell.Tag = DataGridViewSchedules.CurrentCell.Value;

                // replace previous eventhandler first
                TextBox tb = e.Control as TextBox;
                // The grid can hand the same TextBox to later edits, so each handler is removed
                // before it is added, keeping it attached only once.
                tb.KeyDown -= TextBoxFilterID_KeyDown;
                tb.KeyDown += new KeyEventHandler(TextBoxFilterID_KeyDown);

                // in keypress block small letters
                tb.KeyPress -= TextBoxFilterID_KeyPress;
                tb.KeyPress += new KeyPressEventHandler(TextBoxFilterID_KeyPress);
            }
        }

        /// <summary>
        /// Returning leaves the key in effect; a key that reaches the end has SuppressKeyPress set,
        /// so no KeyPress event and no character follow. Keys in UtilityFunc.CtrlKeys and in the
        /// first range pass even with modifiers, while keys in the second and third ranges pass
        /// only without Shift, Ctrl or Alt.
        /// </summary>
        private void TextBoxFilterID_KeyDown(object sender, KeyEventArgs e)
        {
            // 1. Ctrl Keys are obviously always allowed
            foreach (Keys Key in UtilityFunc.CtrlKeys)
            {
                if (e.KeyCode == Key)
                    return;
            }

            // 2. VALID CHARACTERS: numeric, alpha or start with a number
            if (e.KeyValue >= UtilityFunc.ValidFilterIdCharRange[0, 0] && e.KeyValue <= UtilityFunc.ValidFilterIdCharRange[0, 1])
                return;

            // ASCII equivalent of 0-9
            if (e.KeyValue >= UtilityFunc.ValidFilterIdCharRange[1, 0] && e.KeyValue <= UtilityFunc.ValidFilterIdCharRange[1, 1] && !e.Shift && !e.Control && !e.Alt)
                return;

            // a-z, A-Z
            if (e.KeyValue >= UtilityFunc.ValidFilterIdCharRange[2, 0] && e.KeyValue <= UtilityFunc.ValidFilterIdCharRange[2, 1] && !e.Shift && !e.Control && !e.Alt)
                return;

            // 3. Invalid Keys, e.g. shift+7 = '&' 
            e.SuppressKeyPress = true;
        }

        /// <summary>
        /// Runs only for keys that KeyDown let through, so letters typed without Shift still end up
        /// as capitals in the cell.
        /// </summary>
        private void TextBoxFilterID_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Converts small letters to upcase
            if (e.KeyChar >= 'a' && e.KeyChar <= 'z')
                e.KeyChar = Char.ToUpper(e.KeyChar);
        }
        #endregion
    }
}

/*
 * A Windows Forms user control for editing event lists, one list per serial number, each kept as a
 * file in a repository folder. Init lists that folder's files for the current data format as child
 * nodes under a single root node. Selecting a node runs TreeViewSchedules_AfterSelect, which
 * offers to save unsaved grid changes, clears the editor and loads the chosen file into
 * SchdGridViewCtrl. The editor fields build records that are added to the grid, and the save
 * methods write the grid back to the repository or to a USB drive. Init must run before
 * ExecSaveAs, because ExecSaveAs walks RootNode.Nodes and RootNode is only created there.
 */
using ClassLibraryBase;
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;

namespace JalmeRa
{
    public partial class SchdControl : UserControl
    {
        #region Variables
        /// <summary>
        /// Picks the file extension both when Init lists repository files and when
        /// GetEventRepoFileName builds a path. If it changes without a new Init call, the tree
        /// still lists files of the old format.
        /// </summary>
        private SchdRecordControl.DataFormat _RepoDataFormat = SchdRecordControl.DataFormat.IndexCode;
        /// <summary>
        /// Passed to SchCtrl0000.GetEventRepoFolderName, so it decides which folder is scanned and
        /// written.
        /// </summary>
        private UnitModelType _UnitModel = UnitModelType.SequentialFRM;
        /// <summary>
        /// Created by the first Init call and kept afterwards; only its children are rebuilt. Until
        /// then it is null, and SelectNode does nothing.
        /// </summary>
        private TreeNode RootNode;
        /// <summary>
        /// The node that was selected when AfterSelect last finished. It decides whether to prompt
        /// for saving, and it is where the selection goes back to when the user cancels.
        /// </summary>
        private TreeNode PreviousNode;
        /// <summary>
        /// Stored in each tree node's Tag. It holds the node kind and the name shown in the tree,
        /// and for list nodes the full path of the file the node was built from.
        /// </summary>
        internal class TreeNodeControl : EventArgs
        {
            public enum TreeNodeType
            {
                Root,
                Schedules
            }
            public string NodeName { get; private set; }
            public TreeNodeType NodeType { get; private set; }
            /// <summary>
            /// Empty for the root; for list nodes Init sets it to the path returned by
            /// Directory.GetFiles.
            /// </summary>
            public string FileName { get; set; }

            public TreeNodeControl(TreeNodeType NodeType, string NodeName)
            {
                this.NodeName = NodeName;
                this.NodeType = NodeType;
                this.FileName = String.Empty;
            }
        }
        /// <summary>
        /// Indexes into IconList, matching the three image keys the designer sets at positions 0, 1
        /// and 2.
        /// </summary>
        private enum IconIndex
        {
            IndexIconRoot = 0,
            IndexIconSchedule = 1,
            IndexIconScheduleErr = 2,
            IndexEnd = 3
        }
        #endregion

        #region Constructor
        public SchdControl()
        {
            // Each combo's handler is detached while DataSource and the default index are set,
            // then attached again. Otherwise binding would fire it: for PM type and standard
            // temperature that would push values into the grid through ChangePMtypeAndStdTemp
            // before any list is loaded.
            InitializeComponent();

            this.ComboBoxBlank.SelectedIndexChanged -= this.ComboBoxBlank_SelectedIndexChanged;
            this.ComboBoxBlank.DataSource = SchdRecordControl.BlankValueList;
            this.ComboBoxBlank.SelectedIndex = 0;               // Default selected item = No
            this.ComboBoxBlank.SelectedIndexChanged += this.ComboBoxBlank_SelectedIndexChanged;

            this.ComboBoxPMtype.SelectedIndexChanged -= this.OnTypePickListSelectedIndexChanged;
            this.ComboBoxPMtype.DataSource = SchdRecordControl.PMtypeValueList;
            this.ComboBoxPMtype.SelectedIndex = 0;              // Default selected item = PM2.5
            this.ComboBoxPMtype.SelectedIndexChanged += this.OnTypePickListSelectedIndexChanged;

            this.ComboBoxStdTemp.SelectedIndexChanged -= this.OnTypePickListSelectedIndexChanged;
            this.ComboBoxStdTemp.DataSource = SchdRecordControl.StdTempValueList;
            this.ComboBoxStdTemp.SelectedIndex = 2;             // Default selected item = 25C
            this.ComboBoxStdTemp.SelectedIndexChanged += this.OnTypePickListSelectedIndexChanged;

            this.DateTimePickerStartTime.Value = DateTime.Today;
            // Replaces the designer's custom format with the one SchdRecordControl defines, so the
            // picker shows times the same way records do.
            this.DateTimePickerStartTime.CustomFormat = SchdRecordControl.DateTimeFormat;

        }
        #endregion

        #region Event
        private void TreeViewSchedules_DrawNode(object sender, DrawTreeNodeEventArgs e)
        {
            // The designer sets owner-draw text mode, but every node is still drawn by the
            // framework's default rendering.
            e.DrawDefault = true;
        }

        #endregion

        #region public functions
        /// <summary>
        /// Data Format of Schedule repo
        /// </summary>
        public SchdRecordControl.DataFormat RepoDataFormat
        {
            get { return _RepoDataFormat; }
            set { _RepoDataFormat = value; }
        }
        /// <summary>
        /// Adding to Schedules
        /// </summary>
        public void AddNew()
        {
            // Check and save current data first
            if (this.CheckAndSave() != DialogResult.Cancel)
            {
                // An empty name makes ExecSaveAs start a new list: the dialog opens blank and the
                // editor is cleared before the empty grid is written. If CheckAndSave returned No,
                // the unsaved edits are dropped by that clear.
                this.ExecSaveAs(String.Empty);
            }
        }
        /// <summary>
        /// Save current editing sn to Event Repo
        /// </summary>
        public void Save()
        {
            this.TextBoxFilterID.Focus();

            // Save data to repo if SN is NOT empty
            if (!String.IsNullOrEmpty(this.SerialNumber))
            {
                // The path comes from the upper-cased serial number and the current format. An
                // empty serial-number box means no list is loaded, so nothing is written.
                this.SchdGridViewCtrl.SaveToFile(this.GetEventRepoFileName(this.SerialNumber, this.RepoDataFormat), this.RepoDataFormat, true);
            }
        }
        /// <summary>
        /// Save As Event Repo
        /// </summary>
        public void SaveAs()
        {
            // Fills the dialog with the current number. Because OldName is not empty, the editor
            // is kept, so the current grid records are written under the new number and the old
            // file stays in the folder.
            this.ExecSaveAs(this.SerialNumber);
        }
        private void ExecSaveAs(string OldName)
        {
            this.TextBoxFilterID.Focus();

            QuerySerialNumber Query = new QuerySerialNumber();
            Query.SerialNumber = OldName;
            if (Query.ShowDialog() == DialogResult.OK)
            {
                // Check if SN already exists
                foreach (TreeNode IdNode in this.RootNode.Nodes)
                {
                    // Names are compared exactly with node names taken from file names. Entering
                    // the same number as OldName is therefore rejected as already existing.
                    if (IdNode.Tag is TreeNodeControl && Query.SerialNumber == (IdNode.Tag as TreeNodeControl).NodeName)
                    {
                        MessageBox.Show("Serial Number Exists!!", "Add New/Save As", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return;
                    }
                }

                if (String.IsNullOrEmpty(OldName))
                {
                    // Only the Add New path clears the grid, so the new file starts with no
                    // records.
                    this.ClearGUI();
                }

                // Save data to repo
                this.SchdGridViewCtrl.SaveToFile(this.GetEventRepoFileName(Query.SerialNumber, this.RepoDataFormat), this.RepoDataFormat, true);
                // Init rebuilds the tree so the new file shows up. SelectNode then selects it,
                // which reloads the just-written file through AfterSelect.
                this.Init();
                this.SelectNode(Query.SerialNumber);
            }
        }
        private string GetEventRepoFileName(string FileName, SchdRecordControl.DataFormat DataFormat)
        {
            string EventRepoFolder = SchCtrl0000.GetEventRepoFolderName(this.UnitModel);

            // GetFileName drops any folder part of the name, so the file always lands in the
            // repository folder. For example "AB123" in IndexCode format becomes the folder path
            // joined with "AB123" plus FileExtEventSCH. A format matching neither case keeps the
            // name's own extension.
            FileName = Path.GetFileName(FileName);
            switch (DataFormat)
            {
                case SchdRecordControl.DataFormat.RawData:
                    FileName = Path.ChangeExtension(FileName, UtilityFunc.FileExtEventREPO);
                    break;
                case SchdRecordControl.DataFormat.IndexCode:
                    FileName = Path.ChangeExtension(FileName, UtilityFunc.FileExtEventSCH);
                    break;
            }
            FileName = Path.Combine(EventRepoFolder, FileName);

            return FileName;
        }
        /// <summary>
        /// Save current data to a USB flash disk
        /// </summary>
        public void SaveToUSB()
        {
            // Stays true when the grid has no expired records, because then there are no old
            // events to keep or drop.
            bool SaveOldEvents = true;

            // Check if any old events in the Grid
            if (this.SchdGridViewCtrl.ExpiredRecordExists())
            {
                System.Text.StringBuilder Message = new System.Text.StringBuilder();
                Message.AppendLine("There are some event(s) in the event manager");
                Message.AppendLine("with a start time older than the current time.");
                Message.AppendLine();
                Message.AppendLine("Are you sure you want to add these events to your USB import?");

                DialogResult res = MessageBox.Show(Message.ToString(), "Warning: Old Events", MessageBoxButtons.YesNoCancel, MessageBoxIcon.Warning);
                // Cancel stops before the drive dialog; Yes passes true and No passes false to
                // SaveToUSB.
                if (res == DialogResult.Cancel)
                {
                    return;
                }

                SaveOldEvents = (res == DialogResult.Yes);
            }

            // The old-events warning comes before this check, so it can appear even when no list
            // is loaded, and then nothing is written.
            if (!String.IsNullOrEmpty(this.SerialNumber))
            {
                UsbSelector Query = new UsbSelector();
                Query.SerialNumber = this.SerialNumber;
                if (Query.ShowDialog() == DialogResult.OK)
                {
                    DriveInfo Usb = Query.SelectedDrive;
                    string FileName = Path.ChangeExtension(this.SerialNumber, UtilityFunc.FileExtEventSCH);
                    // Usb.Name is the drive's root path, so the file goes at the top of the drive,
                    // named after the serial number. It is always written in IndexCode format with
                    // the SCH extension, whatever RepoDataFormat is.
                    FileName = Path.Combine(Usb.Name, FileName);

                    this.SchdGridViewCtrl.SaveToUSB(FileName, SchdRecordControl.DataFormat.IndexCode, SaveOldEvents);
                }
            }
        }

        public void LoadEvent()
        {
            if (!String.IsNullOrEmpty(this.SerialNumber))
            { 
                // If that node is already selected, SelectNode calls AfterSelect directly. That
                // runs the save prompt and reloads the list from disk.
                this.SelectNode(this.SerialNumber);
            }
        }

        public UnitModelType UnitModel
        {
            get
            {
                return this._UnitModel; 
            }
            set
            {
                this._UnitModel = value;
                // Only the label changes here; the tree keeps listing the previous model's folder
                // until Init runs again.
                this.GroupBoxSerialNumber.Text = value.ToModelName() + " Serial Number";
            }
        }

        public void Init()
        {
            this.TreeViewSchedules.SuspendLayout();

            if (this.RootNode == null)
            {
                // Initialize tag id
                this.RootNode = this.TreeViewSchedules.Nodes.Add("Event Lists");
                this.RootNode.ImageIndex = (int)IconIndex.IndexIconRoot;
                this.RootNode.SelectedImageIndex = (int)IconIndex.IndexIconRoot;
                TreeNodeControl RootCtrl = new TreeNodeControl(TreeNodeControl.TreeNodeType.Root, "Event Lists");
                this.RootNode.Tag = RootCtrl;
            }
            // Runs on every call, so existing list nodes are dropped and rebuilt from the folder,
            // never merged.
            this.RootNode.Nodes.Clear();


            #region Add knows id to root
            string PathDirIndEvent = SchCtrl0000.GetEventRepoFolderName(this.UnitModel);
            // If the folder is missing, the root keeps no children and is not expanded.
            if (Directory.Exists(PathDirIndEvent))
            {
                string[] FileArray;
                switch (this.RepoDataFormat)
                {
                    case SchdRecordControl.DataFormat.RawData:
                        FileArray = Directory.GetFiles(PathDirIndEvent, "*" + UtilityFunc.FileExtEventREPO, SearchOption.TopDirectoryOnly);
                        break;
                    case SchdRecordControl.DataFormat.IndexCode:
                        FileArray = Directory.GetFiles(PathDirIndEvent, "*" + UtilityFunc.FileExtEventSCH, SearchOption.TopDirectoryOnly);
                        break;
                    default:
                        FileArray = new string[0];
                        break;
                }

                foreach (string FullFileName in FileArray)
                {
                    // The file name without its extension becomes both the node text and NodeName,
                    // which later fills the serial-number box.
                    string Id = Path.GetFileNameWithoutExtension(FullFileName);

                    TreeNode IdNode = this.RootNode.Nodes.Add(Id);
                    TreeNodeControl IdNodeCtrl = new TreeNodeControl(TreeNodeControl.TreeNodeType.Schedules, Id);
                    IdNodeCtrl.FileName = FullFileName;
                    IdNode.Tag = IdNodeCtrl;
                    IdNode.ImageIndex = (int)IconIndex.IndexIconSchedule;
                    IdNode.SelectedImageIndex = (int)IconIndex.IndexIconSchedule;
                }

                // Sorts all nodes by their text, so lists appear in alphabetical order of serial
                // number.
                this.TreeViewSchedules.Sort();
                this.RootNode.Expand();
            }
            #endregion

            // Ends with the root selected; when AfterSelect fires for it, the editor panel is
            // disabled.
            this.TreeViewSchedules.SelectedNode = this.RootNode;
            this.TreeViewSchedules.ResumeLayout();
        }
        public DialogResult CheckAndSave()
        {
            // Returns OK when the grid has no unsaved changes; otherwise it returns the user's
            // answer.
            DialogResult Res = DialogResult.OK;

            if (this.SchdGridViewCtrl.Dirty)
            {
                System.Text.StringBuilder Message = new System.Text.StringBuilder();
                Message.AppendLine("Event List");
                Message.AppendLine("Serial Number: " + this.SerialNumber);
                Message.AppendLine("Data Changed, Save?");
                Res = MessageBox.Show(Message.ToString(), "[Event Manager] Data Changed", MessageBoxButtons.YesNoCancel, MessageBoxIcon.Information);

                switch (Res)
                {
                    // Only Yes saves here; OK cannot come from a YesNoCancel box but is handled
                    // the same way. No returns without saving, and callers go on, so the edits are
                    // lost. Cancel lets callers abort.
                    case DialogResult.Yes:
                    case DialogResult.OK:
                        this.Save();
                        break;
                }
            }

            return Res;
        }
        #endregion

        #region Private functions
        private void SelectNode(string NodeName)
        {
            if (this.RootNode != null)
            {
                TreeNode OldNode = this.TreeViewSchedules.SelectedNode;
                foreach (TreeNode IdNode in this.RootNode.Nodes)
                {
                    // Init gives every child of the root a TreeNodeControl tag, and this lookup
                    // relies on that.
                    TreeNodeControl IdNodeCtrl = IdNode.Tag as TreeNodeControl;
                    if (IdNodeCtrl.NodeName == NodeName)
                    {
                        this.TreeViewSchedules.SelectedNode = IdNode;
                        break;
                    }
                }

                // Selecting the node that is already selected, or finding no match, leaves the
                // selection at OldNode. In that case AfterSelect would not run, so it is called
                // directly to reload that node.
                if (this.TreeViewSchedules.SelectedNode != null && this.TreeViewSchedules.SelectedNode.Equals(OldNode))
                {
                    this.TreeViewSchedules_AfterSelect(this.TreeViewSchedules, new TreeViewEventArgs(this.TreeViewSchedules.SelectedNode));
                }
            }
        }
        private string SerialNumber
        {
            // Read and written in upper case. An empty value is the guard Save, SaveToUSB and
            // LoadEvent use for "no list loaded".
            get { return MaskedTextBoxSerialNumber.Text.ToUpper(); }
            set { MaskedTextBoxSerialNumber.Text = value.ToUpper(); }
        }
        private void ClearGUI()
        {
            // The handlers are detached so that resetting PM type and standard temperature does
            // not rewrite every grid record through ChangePMtypeAndStdTemp.
            this.ComboBoxStdTemp.SelectedIndexChanged -= this.OnTypePickListSelectedIndexChanged;
            this.ComboBoxPMtype.SelectedIndexChanged -= this.OnTypePickListSelectedIndexChanged;
            try
            {
                this.SchdGridViewCtrl.Clear();
                this.MaskedTextBoxSerialNumber.Text = String.Empty;
                this.TextBoxFilterID.Text = String.Empty;
                this.ComboBoxBlank.SelectedIndex = 0;
                this.ComboBoxPMtype.SelectedIndex = 0;
                this.ComboBoxStdTemp.SelectedIndex = 2;
                this.DateTimePickerStartTime.Value = DateTime.Today;
                // These are the same defaults the designer sets: a duration of 1 d 0 h 0 m and a
                // repeat of 1 d 0 h 0 m.
                this.NumericUpDownDurationDay.Value = 1;
                this.NumericUpDownDurationHour.Value = 0;
                this.NumericUpDownDurationMinute.Value = 0;
                this.NumericUpDownRepeatTimeDay.Value = 1;
                this.NumericUpDownRepeatTimeHour.Value = 0;
                this.NumericUpDownRepeatTimeMinute.Value = 0;
                // The Add button allows at most 16 records; Clear is enabled only while at least
                // one record exists.
                this.ButtonAdd.Enabled = this.SchdGridViewCtrl.RecCount < 16;
                this.ButtonClear.Enabled = this.SchdGridViewCtrl.RecCount > 0;
                // Index 1 of the Blank list turns off the duration entry; ButtonAdd_Click then
                // uses a zero duration.
                this.GroupBoxDuration.Enabled = ComboBoxBlank.SelectedIndex != 1;

            }
            catch { }
            finally
            {
                this.ComboBoxStdTemp.SelectedIndexChanged += this.OnTypePickListSelectedIndexChanged;
                this.ComboBoxPMtype.SelectedIndexChanged += this.OnTypePickListSelectedIndexChanged;
            }
        }

        private void LoadFromFile(TreeNodeControl NodeCtrl)
        {
            if (NodeCtrl.NodeType == TreeNodeControl.TreeNodeType.Schedules)
            {
                try
                {
                    this.SchdGridViewCtrl.LoadFromFile(NodeCtrl.FileName);
                    this.MaskedTextBoxSerialNumber.Text = NodeCtrl.NodeName;
                    SchdRecordControl LastRec = this.SchdGridViewCtrl.GetLastRecord();
                    if (LastRec != null)
                    {
                        DateTime StartTime = LastRec.StartTime;
                        // The next suggested start is the last record's start plus the current
                        // repeat interval. For example, a last start of 08:00 with a repeat of 1 d
                        // 2 h 30 m gives 10:30 on the following day.
                        StartTime = StartTime.AddDays((double)this.NumericUpDownRepeatTimeDay.Value);
                        StartTime = StartTime.AddHours((double)this.NumericUpDownRepeatTimeHour.Value);
                        StartTime = StartTime.AddMinutes((double)this.NumericUpDownRepeatTimeMinute.Value);
                        this.DateTimePickerStartTime.Value = StartTime;
                        // Each box throws if given more than its Maximum (59 for minutes, 23 for
                        // hours). The outer catch then reports it and leaves the rest of the
                        // fields unset.
                        this.NumericUpDownDurationDay.Value = LastRec.Duration.Days;
                        this.NumericUpDownDurationHour.Value = LastRec.Duration.Hours;
                        this.NumericUpDownDurationMinute.Value = LastRec.Duration.Minutes;
                        try
                        {
                            this.ComboBoxStdTemp.SelectedIndexChanged -= this.OnTypePickListSelectedIndexChanged;
                            this.ComboBoxPMtype.SelectedIndexChanged -= this.OnTypePickListSelectedIndexChanged;
                            // Setting Text selects the matching list item while the handlers are
                            // detached, so the grid is not rewritten. If this throws, both combos
                            // fall back to their constructor defaults.
                            this.ComboBoxPMtype.Text = LastRec.PMtype;
                            this.ComboBoxStdTemp.Text = LastRec.StdTemp;
                        }
                        catch
                        {
                            this.ComboBoxPMtype.SelectedIndex = 0;
                            this.ComboBoxStdTemp.SelectedIndex = 2;
                        }
                        finally
                        {
                            this.ComboBoxStdTemp.SelectedIndexChanged += this.OnTypePickListSelectedIndexChanged;
                            this.ComboBoxPMtype.SelectedIndexChanged += this.OnTypePickListSelectedIndexChanged;
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Whatever fails during loading is shown to the user, and the finally block
                    // still refreshes the button states from the grid's record count.
                    AccessoryLibrary.ShowException(ex);
                }
                finally
                {
                    this.ButtonAdd.Enabled = this.SchdGridViewCtrl.RecCount < 16;
                    this.ButtonClear.Enabled = this.SchdGridViewCtrl.RecCount > 0;
                    this.GroupBoxDuration.Enabled = ComboBoxBlank.SelectedIndex != 1;
                }
            }
            else 
            {
                // The root, or any other non-list node, just leaves an empty editor.
                this.ClearGUI();
            }
        }
        #endregion

        #region OnButtonStateChange Event for Toolstrip
        public event EventHandler<StateEventArgs> OnButtonStateChange;
        private void ExecOnButtonStateChange()
        {
            if (this.OnButtonStateChange != null)
            {
                // The first two flags both carry whether the editor panel is enabled. The third
                // also requires at least one record in the grid.
                this.OnButtonStateChange(
                    this,
                    new StateEventArgs(
                        this.PanelEventEditor.Enabled,
                        this.PanelEventEditor.Enabled,
                        this.PanelEventEditor.Enabled && this.SchdGridViewCtrl.RecCount > 0
                    )
                );
            }
        }
        #endregion

        #region event
        private void ButtonAdd_Click(object sender, EventArgs e)
        {
            SchdRecordControl SchdRecord = new SchdRecordControl();
            SchdRecord.FilterID = this.TextBoxFilterID.Text.Trim();
            SchdRecord.Blank = this.ComboBoxBlank.Text;
            SchdRecord.StartTime = this.DateTimePickerStartTime.Value;
            // Index 0 of the Blank list takes the duration from the boxes; for example 1 d 2 h 0 m
            // gives a TimeSpan of 1.02:00:00. Any other choice stores TimeSpan.Zero.
            if (this.ComboBoxBlank.SelectedIndex == 0)
            {
                SchdRecord.Duration = new TimeSpan((int)this.NumericUpDownDurationDay.Value, (int)this.NumericUpDownDurationHour.Value, (int)this.NumericUpDownDurationMinute.Value, 0);
            }
            else 
            {
                SchdRecord.Duration = TimeSpan.Zero;
            }
            SchdRecord.PMtype = this.ComboBoxPMtype.Text;
            SchdRecord.StdTemp = this.ComboBoxStdTemp.Text;
            bool IsSaveOldEvent = false;
            // IsSaveOldEvent is passed by reference, but its value after the call is not used
            // here.
            bool IsAdded = this.SchdGridViewCtrl.Add(SchdRecord, true, ref IsSaveOldEvent);
            if (IsAdded)
            {
                // The start time moves on only when the grid accepted the record, so a rejected
                // add keeps the same start for another try. For example, 08:00 with a repeat of 0
                // d 6 h 0 m becomes 14:00.
                DateTime StartTime = this.DateTimePickerStartTime.Value;
                StartTime = StartTime.AddDays((double)this.NumericUpDownRepeatTimeDay.Value);
                StartTime = StartTime.AddHours((double)this.NumericUpDownRepeatTimeHour.Value);
                StartTime = StartTime.AddMinutes((double)this.NumericUpDownRepeatTimeMinute.Value);
                this.DateTimePickerStartTime.Value = StartTime;
            }

            this.TextBoxFilterID.Focus();
        }

        private void SchdGridViewCtrl_OnRowAdded(object sender, EventArgs e)
        {
            // The button states and listeners are refreshed from the grid's count after every
            // added row, using the same 16-record limit.
            this.ButtonAdd.Enabled = this.SchdGridViewCtrl.RecCount < 16;
            this.ButtonClear.Enabled = this.SchdGridViewCtrl.RecCount > 0;
            ExecOnButtonStateChange();
        }

        private void ButtonClear_Click(object sender, EventArgs e)
        {
            if (MessageBox.Show("Are you sure you want to clear all events!?", "Clear Event List", MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.Yes)
            {
                // The button states are not changed here.
                this.SchdGridViewCtrl.DeleteAll();
            }
        }

        private void SchdGridViewCtrl_OnRowDeleted(object sender, EventArgs e)
        {
            this.ButtonAdd.Enabled = this.SchdGridViewCtrl.RecCount < 16;
            this.ButtonClear.Enabled = this.SchdGridViewCtrl.RecCount > 0;
            ExecOnButtonStateChange();
        }

        private void TreeViewSchedules_AfterSelect(object sender, TreeViewEventArgs e)
        {
            // The save prompt only appears when leaving a list node; leaving the root, or the
            // first selection, skips it.
            if (this.PreviousNode != null && !this.PreviousNode.Equals(this.RootNode))
            {
                // Ask to save current editing data
                if (this.CheckAndSave() == DialogResult.Cancel)
                {
                    // The handler is detached so that moving the selection back does not run this
                    // method again. Returning before ClearGUI keeps the previous list and its
                    // unsaved grid intact.
                    this.TreeViewSchedules.AfterSelect -= this.TreeViewSchedules_AfterSelect;
                    this.TreeViewSchedules.SelectedNode = this.PreviousNode;
                    this.TreeViewSchedules.AfterSelect += this.TreeViewSchedules_AfterSelect;
                    return;
                }
            }

            ClearGUI();

            if (this.TreeViewSchedules.SelectedNode != null)
            {
                if (this.TreeViewSchedules.SelectedNode.Equals(this.RootNode))
                {
                    this.TreeViewSchedules.ContextMenuStrip = null;
                    PanelEventEditor.Enabled = false;
                }
                else 
                {
                    // Only nodes with a TreeNodeControl tag get the delete menu and an enabled
                    // editor.
                    if (this.TreeViewSchedules.SelectedNode.Tag is TreeNodeControl)
                    {
                        this.TreeViewSchedules.ContextMenuStrip = this.ContextMenuStripTree;
                        this.LoadFromFile(this.TreeViewSchedules.SelectedNode.Tag as TreeNodeControl);

                        PanelEventEditor.Enabled = true;
                    }
                }
            }
            else 
            {
                this.TreeViewSchedules.ContextMenuStrip = null;
                PanelEventEditor.Enabled = false;
            }

            ExecOnButtonStateChange();

            // Recorded last, so the next selection compares against the node that was actually
            // loaded.
            this.PreviousNode = this.TreeViewSchedules.SelectedNode;
        }

        private void ToolStripMenuItemDelete_Click(object sender, EventArgs e)
        {
            if (this.TreeViewSchedules.SelectedNode != null && this.TreeViewSchedules.SelectedNode.Tag is TreeNodeControl)
            {
                if (MessageBox.Show("Are you sure you want to delete this serial #!?", "Delete Event List", MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.Yes)
                {
                    // The handler is detached because removing the selected node moves the
                    // selection. Without this, AfterSelect would run with a save prompt for a list
                    // that is being deleted.
                    this.TreeViewSchedules.AfterSelect -= this.TreeViewSchedules_AfterSelect;

                    TreeNodeControl NodeCtrl = this.TreeViewSchedules.SelectedNode.Tag as TreeNodeControl;
                    if (NodeCtrl.NodeType == TreeNodeControl.TreeNodeType.Schedules)
                    {
                        if (File.Exists(NodeCtrl.FileName))
                        {
                            // The repository file is removed from disk before the node leaves the
                            // tree.
                            File.Delete(NodeCtrl.FileName);
                        }

                        TreeNode ParentNode = this.TreeViewSchedules.SelectedNode.Parent;
                        ParentNode.Nodes.Remove(this.TreeViewSchedules.SelectedNode);
                    }

                    // Clearing PreviousNode makes the direct call below skip CheckAndSave, so
                    // edits to the deleted list are not offered for saving.
                    this.PreviousNode = null;
                    this.TreeViewSchedules.AfterSelect += this.TreeViewSchedules_AfterSelect;
                    // Loads whichever node the tree selected after the removal, or disables the
                    // editor if none is selected.
                    this.TreeViewSchedules_AfterSelect(this.TreeViewSchedules, new TreeViewEventArgs(this.TreeViewSchedules.SelectedNode));
                }
            }
        }

        private void TextBoxFilterID_KeyDown(object sender, KeyEventArgs e)
        {
            // Ctrl Key is pressed
            for (int Index = 0; Index < UtilityFunc.CtrlKeys.Length; Index++)
            {
                // Keys listed in UtilityFunc.CtrlKeys always pass through unchanged.
                if (e.KeyCode == UtilityFunc.CtrlKeys[Index])
                {
                    return;
                }
            }


            // In range of 0-9
            if (e.KeyValue >= UtilityFunc.ValidFilterIdCharRange[0, 0] && e.KeyValue <= UtilityFunc.ValidFilterIdCharRange[0, 1])
            {
                return;
            }
            // In range of A-Z
            if (e.KeyValue >= UtilityFunc.ValidFilterIdCharRange[1, 0] && e.KeyValue <= UtilityFunc.ValidFilterIdCharRange[1, 1] && !e.Shift && !e.Control && !e.Alt)
            {
                return;
            }
            // In range of a-z
            if (e.KeyValue >= UtilityFunc.ValidFilterIdCharRange[2, 0] && e.KeyValue <= UtilityFunc.ValidFilterIdCharRange[2, 1] && !e.Shift && !e.Control && !e.Alt)
            {
                return;
            }

            // other
            e.SuppressKeyPress = true;
        }

        private void TextBoxFilterID_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar >= 'a' && e.KeyChar <= 'z')
            {
                // Typed letters are upper-cased before they are inserted, so filter IDs, which the
                // designer limits to 8 characters, end up upper case.
                e.KeyChar = Char.ToUpper(e.KeyChar);
            }
        }

        #endregion
        #region Enqueue Event to Editor

        private void OnTypePickListSelectedIndexChanged(object sender, EventArgs e)
        {
            // A change to either combo passes both current texts to the grid through
            // ChangePMtypeAndStdTemp.
            this.SchdGridViewCtrl.ChangePMtypeAndStdTemp(this.ComboBoxPMtype.Text, this.ComboBoxStdTemp.Text);
        }
        #endregion


        #region Events
        private void ComboBoxBlank_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Choosing index 1 of the Blank list disables the duration boxes; any other index
            // enables them.
            this.GroupBoxDuration.Enabled = ComboBoxBlank.SelectedIndex != 1;
        }
        #endregion

    }
}

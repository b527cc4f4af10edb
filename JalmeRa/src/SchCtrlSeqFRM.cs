/*
 * Hosts the sequential FRM event scheduler: a tree of serial numbers on the left, one per schedule
 * file in the unit model's repository folder, and an event grid on the right. Selecting a tree
 * node saves the previously shown schedule if it changed, then loads the selected file into the
 * grid and seeds the editor fields from its last record. Add New and Save As write a grid under a
 * serial number chosen in a dialog, rebuild the tree with Init and select the new node. Save To
 * USB exports the grid to a chosen drive, and enable-state changes go out through
 * OnButtonStateChange.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Text;
using System.Windows.Forms;

using ClassLibraryBase;

namespace JalmeRa
{
    public partial class SchCtrlSeqFRM : SchCtrl0000, InterfaceSchedulerControl
    {
        #region Scheduler Variable & Object Declaration
        // Root Item
        private TreeNode RootNode = null;

        // Save the previous selecteditem
        private TreeNode PreviousNode = null;

        // Event Schedule Model (InstrType + SerialNumber => Same Repo and Same Device Model)
        private SchDataFormat _RepoDataFormat = SchDataFormat.IndexCode;

        // Device Scheduler Control Parameter
        private UnitModelType _UnitModel = UnitModelType.SequentialFRM;

        // Internal Object
        private class TreeNodeControl : EventArgs
        {
            /// <summary>
            /// FileName starts empty; Init fills it with the full path for schedule nodes, while
            /// the root node keeps it empty.
            /// </summary>
            public TreeNodeControl(TreeNodeType NodeType, string NodeName)
            {
                this.NodeName = NodeName;
                this.NodeType = NodeType;
                this.FileName = string.Empty;
            }
            public string NodeName { get; private set; }
            public TreeNodeType NodeType { get; private set; }
            public string FileName { get; set; }
            public enum TreeNodeType { Root, Schedules };
        }
        /// <summary>
        /// The order must match the IconList images, so IndexIconRoot is 0, IndexIconSchedule 1 and
        /// IndexIconScheduleErr 2; IndexEnd is 3, one past the last image.
        /// </summary>
        private enum IconIndex { IndexIconRoot, IndexIconSchedule, IndexIconScheduleErr, IndexEnd };
        #endregion

        // Define Constructor
        public SchCtrlSeqFRM()
            : base()
        {
            // The designer fills the combo boxes with fixed items; the DataSource lists below
            // replace them.
            InitializeComponent();

            // Each handler is detached while the data source and default index are set, so
            // start-up does not toggle the duration box or push PM type and temperature changes
            // into the grid.
            this.ComboBoxBlank.SelectedIndexChanged -= this.ComboBoxBlank_SelectedIndexChanged;
            this.ComboBoxBlank.DataSource = SchRec0010SeqFRM.BlankValueList;
            this.ComboBoxBlank.SelectedIndex = 0;
            this.ComboBoxBlank.SelectedIndexChanged += this.ComboBoxBlank_SelectedIndexChanged;
            this.ComboBoxPMtype.SelectedIndexChanged -= this.OnTypePickListSelectedIndexChanged;
            this.ComboBoxPMtype.DataSource = SchRec0010SeqFRM.PMtypeValueList;
            this.ComboBoxPMtype.SelectedIndex = 0;
            this.ComboBoxPMtype.SelectedIndexChanged += this.OnTypePickListSelectedIndexChanged;
            this.ComboBoxStdTemp.SelectedIndexChanged -= this.OnTypePickListSelectedIndexChanged;
            this.ComboBoxStdTemp.DataSource = SchRec0010SeqFRM.StdTempValueList;
            // The third standard-temperature entry is the default; ClearGUI and the LoadFromFile
            // fallback use the same index, so all three must change together.
            this.ComboBoxStdTemp.SelectedIndex = 2;
            this.ComboBoxStdTemp.SelectedIndexChanged += this.OnTypePickListSelectedIndexChanged;

            this.DateTimePickerStartTime.Value = DateTime.Today;
            // Overrides the designer's custom format, so the picker shows the same format as the
            // schedule records.
            this.DateTimePickerStartTime.CustomFormat = SchRec0000.SchDateTimeFormat;
        }

        // Image Scheduler
        private void TreeViewSchedules_DrawNode(object sender, DrawTreeNodeEventArgs e)
        {
            // The tree is set to OwnerDrawText, but this hands every node back to the system, so
            // nodes are drawn as usual.
            e.DrawDefault = true;
        }

        private void ComboBoxBlank_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Index 1 is the blank choice; ButtonAdd_Click stores a zero duration for it, so the
            // duration inputs are disabled.
            this.GroupBoxDuration.Enabled = !(this.ComboBoxBlank.SelectedIndex == 1);
        }

        /// <summary>
        /// Chooses which file extension Init lists and the format used to save to the repository.
        /// Set it before Init, since changing it later does not reload the tree.
        /// </summary>
        public SchDataFormat RepoDataFormat
        {
            get { return this._RepoDataFormat; }
            set { this._RepoDataFormat = value; }
        }

        /// <summary>
        /// Saves pending edits first; the empty name makes ExecSaveAs open the dialog blank and
        /// clear the grid, so the new file starts with no events.
        /// </summary>
        public void AddNew()
        {
            this.CheckAndSaveToRepo();
            this.ExecSaveAs(string.Empty);
        }

        /// <summary>
        /// Writes only when a serial number is shown; with the root selected the serial box is
        /// empty and nothing is saved.
        /// </summary>
        public void SaveToRepo()
        {
            // Switch Focus to TextBoxFilterID, so that MaskedTextBox Text can be updated. Otherwise, it will always saved as "00000".
            this.TextBoxFilterID.Focus();

            if (!string.IsNullOrEmpty(this.SerialNumber))
            {
                // The path comes from the unit model, the upper-cased serial and the repository
                // format, so the same serial under another model or format is a different file.
                string FileName = SchCtrl0000.GetEventRepoFileName(this.UnitModel, this.SerialNumber, this.RepoDataFormat);
                this.SchdGridViewCtrl.SaveToFile(FileName, this.RepoDataFormat, true);
            }
        }

        /// <summary>
        /// Unlike AddNew, the current serial prefills the dialog and the grid is not cleared, so
        /// the current events are copied under the new serial.
        /// </summary>
        public void SaveAs()
        {
            this.CheckAndSaveToRepo();
            this.ExecSaveAs(this.SerialNumber);
        }

        private void ExecSaveAs(string OldName)
        {
            // Switch Focus to TextBoxFilterID, so that MaskedTextBox Text can be updated. Otherwise, it will always saved as "00000".
            this.TextBoxFilterID.Focus();

            QuerySerialNumber frm = new QuerySerialNumber();
                               frm.SerialNumber = OldName;

            // Cancelling the dialog leaves the tree and grid as they were.
            if (frm.ShowDialog() == DialogResult.OK)
            {
                // Original Name Shouldn't Exist
                foreach (TreeNode n in RootNode.Nodes)
                    if ((n.Tag is TreeNodeControl) && (frm.SerialNumber == (n.Tag as TreeNodeControl).NodeName))
                    {
                        MessageBox.Show("Serial Number Exists!!", "Add New/Save As", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                        return;
                    }

                // Only AddNew passes an empty name, and clearing here makes it write an empty
                // schedule.
                if (string.IsNullOrEmpty(OldName)) this.ClearGUI();

                string FileName = SchCtrl0000.GetEventRepoFileName(this.UnitModel, frm.SerialNumber, this.RepoDataFormat);
                this.SchdGridViewCtrl.SaveToFile(FileName, this.RepoDataFormat, true);

                // Rebuilds the tree from disk so the new file appears, then selects it, which
                // loads it through TreeViewSchedules_AfterSelect.
                this.Init();
                this.SelectNode(frm.SerialNumber);
            }
        }

        public void SaveToUSB()
        {
            // Stays true when no expired record exists, so every record is exported.
            bool SaveAll = true;

            // Older Schedule Exists
            if (SchdGridViewCtrl.ExpiredRecordExists())
            {
                StringBuilder sb = new StringBuilder();
                sb.AppendLine("There are some event(s) in the event manager");
                sb.AppendLine("with a start time earlier than current date time.");
                sb.AppendLine();
                sb.AppendLine("Are you sure you want to add these events to your USB Event Schedule File?");
                sb.AppendLine("[Yes] to Save All, [No] to Save only records after current date time");
                DialogResult dlgRst = MessageBox.Show(sb.ToString(), "Warning: Old Events", MessageBoxButtons.YesNoCancel, MessageBoxIcon.Warning);
                if (dlgRst == DialogResult.Cancel) return;
                // Yes exports every record, No only those after the current time, and Cancel
                // returned above.
                SaveAll = (dlgRst == DialogResult.Yes);
            }

            // Start to Save
            if (!string.IsNullOrEmpty(this.SerialNumber))
            {
                UsbSelector frm = null;
                try
                {
                    frm = new UsbSelector();
                    frm.SerialNumber = this.SerialNumber;
                    if (frm.ShowDialog() == DialogResult.OK)
                    {
                        DriveInfo SelectedUsb = frm.SelectedDrive;

                        // The serial number becomes the file name with the schedule extension
                        // added, placed at the drive root; a serial AB123 on drive E:\ gives
                        // E:\AB123 with that extension.
                        string FileName = Path.ChangeExtension(this.SerialNumber, UtilityFunc.FileExtEventSCH);
                        FileName = Path.Combine(SelectedUsb.Name, FileName);

                        // Always written in the index-code format, whatever RepoDataFormat is set
                        // to.
                        this.SchdGridViewCtrl.SaveToUSB(FileName, SchDataFormat.IndexCode, SaveAll);
                    }
                }
                catch (Exception Ex)
                {
                    // Any failure in the drive dialog or the write is shown and ends the export; the
                    // finally block still disposes the dialog.
                    AccessoryLibrary.ShowException(Ex);
                    return;
                }
                finally
                {
                    if (frm != null) frm.Dispose();
                }
            }
        }

        public void LoadEvent()
        {
            if (!string.IsNullOrEmpty(this.SerialNumber))
            {
                // Selecting the node reloads its file even when it is already selected, because
                // SelectNode raises AfterSelect itself in that case.
                this.SelectNode(this.SerialNumber);
            }
        }

        public UnitModelType UnitModel
        {
            // The setter also retitles the serial number group box with the model name, so setting
            // the model keeps the caption right.
            set { this._UnitModel = value; this.GroupBoxSerialNumber.Text = value.ToModelName() + " Serial Number"; }
            get { return this._UnitModel; }
        }

        /// <summary>
        /// Rebuilds the tree from the files on disk; the editor state follows from the root being
        /// selected at the end.
        /// </summary>
        public void Init()
        {
            TreeViewSchedules.SuspendLayout();

            // The root is created once and reused, so RootNode stays valid across calls and only
            // its children are rebuilt.
            if (RootNode == null)
            {
                RootNode = TreeViewSchedules.Nodes.Add("Event Lists");
                RootNode.ImageIndex = (int)IconIndex.IndexIconRoot;
                RootNode.SelectedImageIndex = (int)IconIndex.IndexIconRoot;
                TreeNodeControl NodeCtrl = new TreeNodeControl(TreeNodeControl.TreeNodeType.Root, "Event Lists");
                RootNode.Tag = NodeCtrl;
            }
            // Remove all previous existed nodes
            RootNode.Nodes.Clear();

            // Setup TreeView
            string RepoFolderPath = SchCtrl0000.GetEventRepoFolderName(this.UnitModel);
            // With no repository folder the tree shows only the root.
            if (Directory.Exists(RepoFolderPath))
            {
                // Start to load corrsponding scheduleFile
                string[] ScheduleFiles;
                // Only files with the extension of the current format are listed; any other format
                // lists nothing.
                switch (this.RepoDataFormat)
                {
                    case SchDataFormat.RawData:
                        ScheduleFiles = Directory.GetFiles(RepoFolderPath, "*" + UtilityFunc.FileExtEventREPO, SearchOption.TopDirectoryOnly);
                        break;
                    case SchDataFormat.IndexCode:
                        ScheduleFiles = Directory.GetFiles(RepoFolderPath, "*" + UtilityFunc.FileExtEventSCH, SearchOption.TopDirectoryOnly);
                        break;
                    default:
                        ScheduleFiles = new string[0];
                        break;
                }

                foreach (string scheduleFile in ScheduleFiles)
                {
                    // The node text and NodeName are the file name without extension, which
                    // SelectNode and the duplicate check in ExecSaveAs match against serial
                    // numbers.
                    string nodeFile = Path.GetFileNameWithoutExtension(scheduleFile);
                    TreeNode node = RootNode.Nodes.Add(nodeFile);
                    TreeNodeControl NodeCtrl = new TreeNodeControl(TreeNodeControl.TreeNodeType.Schedules, nodeFile);
                    NodeCtrl.FileName = scheduleFile;
                    
                    // Assign New Event
                    node.Tag = NodeCtrl;

                    // Icon Index
                    node.ImageIndex = (int)IconIndex.IndexIconSchedule;

                    // Uses the same icon when selected, since the tree's default selected image is
                    // the root icon.
                    node.SelectedImageIndex = node.ImageIndex;
                }

                // Sort Folder
                TreeViewSchedules.Sort();
                // Expands the root so the schedules are visible after the alphabetical sort.
                RootNode.Expand();
            }

            // Select RootNode
            TreeViewSchedules.SelectedNode = RootNode;

            // Resume Update of TextboxSchedules Event Parameters
            TreeViewSchedules.ResumeLayout();
        }

        /// <summary>
        /// Skips the write when the grid has no unsaved changes.
        /// </summary>
        public void CheckAndSaveToRepo()
        {
            if (SchdGridViewCtrl.Dirty)
            {
                this.SaveToRepo();
            }
        }

        /// <summary>
        /// When no node has the name, the selection stays as it was.
        /// </summary>
        private void SelectNode(string NodeName)
        {
            if (this.RootNode != null)
            {
                TreeNode OldNode = TreeViewSchedules.SelectedNode;
                // Every child of the root is a schedule node created by Init, so each carries a
                // TreeNodeControl tag.
                foreach (TreeNode node in RootNode.Nodes)
                {
                    if ((node.Tag as TreeNodeControl).NodeName == NodeName)
                    {
                        TreeViewSchedules.SelectedNode = node;
                        break;
                    }
                }
                // Add/SaveAs with the same node name won't raise AfterSelect by itself,
                // so trigger it when the selected node is unchanged
                if (TreeViewSchedules.SelectedNode != null && TreeViewSchedules.SelectedNode.Equals(OldNode))
                {
                    // Setting SelectedNode to the node already selected raises no AfterSelect, so
                    // it is raised here to reload the grid; this also reloads the old node when
                    // the name was not found.
                    this.TreeViewSchedules_AfterSelect(this.TreeViewSchedules, new TreeViewEventArgs(TreeViewSchedules.SelectedNode));
                }
            }
        }

        private string SerialNumber
        {
            // Upper-cased both ways, so names read here match upper-case file names, and filter
            // entry is upper-cased too.
            set { this.MaskedTextBoxSerialNumber.Text = value.ToUpper(); }
            get { return this.MaskedTextBoxSerialNumber.Text.ToUpper(); }
        }

        private void ClearGUI()
        {
            // The type handlers are detached so that resetting the combo boxes does not push PM
            // type and temperature changes into the grid.
            this.ComboBoxStdTemp.SelectedIndexChanged -= this.OnTypePickListSelectedIndexChanged;
            this.ComboBoxPMtype.SelectedIndexChanged -= this.OnTypePickListSelectedIndexChanged;

            try
            {
                this.SchdGridViewCtrl.Clear();
                this.MaskedTextBoxSerialNumber.Text = string.Empty;
                this.TextBoxFilterID.Text = string.Empty;

                this.ComboBoxBlank.SelectedIndex = 0;
                this.ComboBoxPMtype.SelectedIndex = 0;
                this.ComboBoxStdTemp.SelectedIndex = 2;
                this.DateTimePickerStartTime.Value = DateTime.Today;
                this.NumericUpDownDurationDay.Value = 1;
                this.NumericUpDownDurationHour.Value = 0;
                this.NumericUpDownDurationMinute.Value = 0;

                // Adding stops at 16 records; the same limit is checked after each add, delete and
                // load.
                this.ButtonAdd.Enabled = this.SchdGridViewCtrl.RecCount < 16;
                this.ButtonClear.Enabled = this.SchdGridViewCtrl.RecCount > 0;
                // Recomputed here as well as by the blank handler, which stays attached while the
                // index is reset.
                this.GroupBoxDuration.Enabled = !(this.ComboBoxBlank.SelectedIndex == 1);
            }
            catch
            {

            }
            finally
            {
                // Handlers are reattached in finally, so an exception during the reset cannot
                // leave the type lists disconnected.
                this.ComboBoxStdTemp.SelectedIndexChanged += this.OnTypePickListSelectedIndexChanged;
                this.ComboBoxPMtype.SelectedIndexChanged += this.OnTypePickListSelectedIndexChanged;
            }
        }

        /// <summary>
        /// Root nodes clear the editor; schedule nodes load their file and set the defaults for the
        /// next event from its last record.
        /// </summary>
        private void LoadFromFile(TreeNodeControl NodeCtrl)
        {
            if (NodeCtrl.NodeType == TreeNodeControl.TreeNodeType.Schedules)
            {
                try
                {
                    this.SchdGridViewCtrl.LoadFromFile(NodeCtrl.FileName);
                    // The serial box shows the node name, which SaveToRepo later reads to rebuild
                    // the file path.
                    this.MaskedTextBoxSerialNumber.Text = NodeCtrl.NodeName;

                    // Default Starttime Should Be Behind Of The Final Record
                    SchRec0010SeqFRM LastRecord = SchdGridViewCtrl.GetLastRecord();
                    if (LastRecord != null)
                    {
                        // Default Starttime Should Be Behind Of The Final Record
                        this.DateTimePickerStartTime.Value = LastRecord.StartTime.AddDays(1 + LastRecord.Duration.Days);
                        // A day count above the day box's Maximum throws, and the outer catch then
                        // reports it.
                        this.NumericUpDownDurationDay.Value = LastRecord.Duration.Days;
                        this.NumericUpDownDurationHour.Value = LastRecord.Duration.Hours;
                        this.NumericUpDownDurationMinute.Value = LastRecord.Duration.Minutes;

                        try
                        {
                            // Detached so that showing the last record's PM type and temperature
                            // does not rewrite the loaded records through ChangePMtypeAndStdTemp.
                            this.ComboBoxStdTemp.SelectedIndexChanged -= this.OnTypePickListSelectedIndexChanged;
                            this.ComboBoxPMtype.SelectedIndexChanged -= this.OnTypePickListSelectedIndexChanged;
                            this.ComboBoxPMtype.Text = LastRecord.PMtype;
                            this.ComboBoxStdTemp.Text = LastRecord.StdTemp;
                        }
                        catch
                        {
                            // If setting either text throws, both lists fall back to the same
                            // defaults as ClearGUI.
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
                catch (Exception Ex)
                {
                    AccessoryLibrary.ShowException(Ex);
                }
                finally
                {
                    // Runs even after a failed load, so the buttons match whatever the grid ends
                    // up holding.
                    this.ButtonAdd.Enabled = this.SchdGridViewCtrl.RecCount < 16;
                    this.ButtonClear.Enabled = this.SchdGridViewCtrl.RecCount > 0;
                    this.GroupBoxDuration.Enabled = !(this.ComboBoxBlank.SelectedIndex == 1);
                }
            }
            else
            {
                this.ClearGUI();
            }
        }

        #region Implemented InterfaceScheduler
        public event System.EventHandler<SchStateEventArgs> OnButtonStateChange;
        private void ExecOnButtonStateChange()
        {
            if (this.OnButtonStateChange != null)
            {
                // The first two flags mirror whether the editor panel is enabled; the third also
                // needs at least one record in the grid.
                this.OnButtonStateChange(this, new SchStateEventArgs(this.PanelEventEditor.Enabled, this.PanelEventEditor.Enabled, this.PanelEventEditor.Enabled && this.SchdGridViewCtrl.RecCount > 0));
            }
        }

        /// <summary>
        /// Gives the same three flags as the event, so a caller can read the state without waiting
        /// for a change.
        /// </summary>
        public SchStateEventArgs CtrlEnableState
        {
            get
            {
                return new SchStateEventArgs(this.PanelEventEditor.Enabled, this.PanelEventEditor.Enabled, this.PanelEventEditor.Enabled && this.SchdGridViewCtrl.RecCount > 0);
            }
        }
        #endregion

        #region GUI Events
        private void ButtonAdd_Click(object sender, EventArgs e)
        {
            // Kept so the next default start time is computed from the value used for this record.
            DateTime AddStartTime = this.DateTimePickerStartTime.Value;

            SchRec0010SeqFRM record = new SchRec0010SeqFRM();
            record.FilterID = this.TextBoxFilterID.Text.Trim();
            record.Blank = this.ComboBoxBlank.Text;
            record.StartTime = AddStartTime;
            // Index 0 is the non-blank choice; only then does the duration come from the three
            // boxes, so 2 d 12 h 30 m becomes a TimeSpan of 2.12:30:00.
            if (this.ComboBoxBlank.SelectedIndex == 0)
                record.Duration = new TimeSpan((int)this.NumericUpDownDurationDay.Value, (int)this.NumericUpDownDurationHour.Value, (int)this.NumericUpDownDurationMinute.Value, 0);
            else
                record.Duration = TimeSpan.Zero;

            record.PMtype = this.ComboBoxPMtype.Text;
            record.StdTemp = this.ComboBoxStdTemp.Text;

            bool TimeIsShift = false; // No Use
            // The returned time-shift flag is ignored; only a successful add sorts the grid and
            // moves the start time on.
            if (this.SchdGridViewCtrl.Add(record, true, ref TimeIsShift))
            {
                this.SchdGridViewCtrl.Sort();
                // Same rule as LoadFromFile: an event at 09:00 lasting 2 d 12 h moves the default
                // start three days later at 09:00.
                this.DateTimePickerStartTime.Value = AddStartTime.AddDays(1 + record.Duration.Days);
            }

            // Moves focus back to the filter ID for the next entry.
            this.TextBoxFilterID.Focus();
        }

        /// <summary>
        /// Keeps the 16-record limit and the clear button in step with the grid, then tells
        /// listeners the enable state may have changed.
        /// </summary>
        private void SchdGridViewCtrl_OnRowAdded(object sender, EventArgs e)
        {
            this.ButtonAdd.Enabled = this.SchdGridViewCtrl.RecCount < 16;
            this.ButtonClear.Enabled = this.SchdGridViewCtrl.RecCount > 0;

            this.ExecOnButtonStateChange();
        }

        private void ButtonClear_Click(object sender, EventArgs e)
        {
            // Nothing is removed unless the user confirms.
            if (MessageBox.Show("Are you sure you want to clear all events!?",
                    "Clear Event List", MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.Yes)
                this.SchdGridViewCtrl.DeleteAll();
        }

        /// <summary>
        /// Mirrors the row-added handler, so both buttons and listeners see the new count after
        /// deletions.
        /// </summary>
        private void SchdGridViewCtrl_OnRowDeleted(object sender, EventArgs e)
        {
            this.ButtonAdd.Enabled = this.SchdGridViewCtrl.RecCount < 16;
            this.ButtonClear.Enabled = this.SchdGridViewCtrl.RecCount > 0;

            this.ExecOnButtonStateChange();
        }

        private void TreeViewSchedules_AfterSelect(object sender, TreeViewEventArgs e)
        {
            // Saving must come before ClearGUI, which empties the serial box that SaveToRepo uses
            // to build the path; the root has no file to save.
            if (this.PreviousNode != null && !this.PreviousNode.Equals(this.RootNode))
            {
                this.CheckAndSaveToRepo();
            }

            this.ClearGUI();
            if (TreeViewSchedules.SelectedNode != null)
            {
                // The root has no events, so the editor is disabled and the delete menu is
                // removed.
                if (TreeViewSchedules.SelectedNode.Equals(RootNode))
                {
                    TreeViewSchedules.ContextMenuStrip = null;
                    this.PanelEventEditor.Enabled = false;
                }
                else if (TreeViewSchedules.SelectedNode.Tag is TreeNodeControl)
                {
                    TreeViewSchedules.ContextMenuStrip = ContextMenuStripTree;
                    // Loaded before the panel is enabled, so the editor opens on the file's
                    // contents.
                    this.LoadFromFile(TreeViewSchedules.SelectedNode.Tag as TreeNodeControl);
                    this.PanelEventEditor.Enabled = true;
                }
            }
            else
            {
                TreeViewSchedules.ContextMenuStrip = null;
                this.PanelEventEditor.Enabled = false;
            }

            this.ExecOnButtonStateChange();

            // Remembered so the next selection change knows which schedule to save.
            this.PreviousNode = TreeViewSchedules.SelectedNode;
        }

        private void ToolStripMenuItemDelete_Click(object sender, EventArgs e)
        {
            if ((TreeViewSchedules.SelectedNode != null) && (TreeViewSchedules.SelectedNode.Tag is TreeNodeControl))
            {
                if (MessageBox.Show("Are you sure you want to delete this serial #!?",
                        "Delete Event List", MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.Yes)
                {
                    // Removing the selected node makes the tree select another node; with the
                    // handler attached, that selection would save the grid back and recreate the
                    // deleted file.
                    this.TreeViewSchedules.AfterSelect -= this.TreeViewSchedules_AfterSelect;

                    TreeNodeControl NodeCtrl = TreeViewSchedules.SelectedNode.Tag as TreeNodeControl;
                    // Only schedule nodes are removed; the root is never deleted.
                    if (NodeCtrl.NodeType == TreeNodeControl.TreeNodeType.Schedules)
                    {
                        if (File.Exists(NodeCtrl.FileName)) File.Delete(NodeCtrl.FileName);
                        TreeViewSchedules.SelectedNode.Parent.Nodes.Remove(TreeViewSchedules.SelectedNode);
                    }

                    // Cleared so the AfterSelect call below does not save the deleted schedule.
                    this.PreviousNode = null;

                    this.TreeViewSchedules.AfterSelect += this.TreeViewSchedules_AfterSelect;
                    // Raised by hand to load whatever node the tree now selects.
                    this.TreeViewSchedules_AfterSelect(TreeViewSchedules, new TreeViewEventArgs(TreeViewSchedules.SelectedNode));
                }
            }
        }
        #endregion

        private void TextBoxFilterID_KeyDown(object sender, KeyEventArgs e)
        {
            // Control keys such as editing and navigation keys always pass.
            foreach (Keys key in UtilityFunc.CtrlKeys)
                if (e.KeyCode == key) return;

            // The first range passes with any modifier; the other two pass only with no Shift,
            // Ctrl or Alt, and every other key is suppressed so no character reaches the box.
            if (e.KeyValue >= UtilityFunc.ValidFilterIdCharRange[0, 0] && e.KeyValue <= UtilityFunc.ValidFilterIdCharRange[0, 1]) return;
            if (e.KeyValue >= UtilityFunc.ValidFilterIdCharRange[1, 0] && e.KeyValue <= UtilityFunc.ValidFilterIdCharRange[1, 1] && !e.Shift && !e.Control && !e.Alt) return;
            if (e.KeyValue >= UtilityFunc.ValidFilterIdCharRange[2, 0] && e.KeyValue <= UtilityFunc.ValidFilterIdCharRange[2, 1] && !e.Shift && !e.Control && !e.Alt) return;

            e.SuppressKeyPress = true;
        }

        private void TextBoxFilterID_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Lower-case letters are turned into upper case as they are typed.
            if ((e.KeyChar >= 'a') && (e.KeyChar <= 'z')) e.KeyChar = Char.ToUpper(e.KeyChar);
        }

        private void OnTypePickListSelectedIndexChanged(object sender, EventArgs e)
        {
            // Either list changing sends both current values to the grid, so the two always go
            // together; ClearGUI and LoadFromFile detach this handler while they set the lists.
            this.SchdGridViewCtrl.ChangePMtypeAndStdTemp(this.ComboBoxPMtype.Text, this.ComboBoxStdTemp.Text);
        }
    }
}

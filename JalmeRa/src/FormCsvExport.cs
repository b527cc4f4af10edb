using System;
using System.Collections.Generic;
using System.Windows.Forms;
using ClassLibraryBase;
using JalmeRa.DataFile;
using System.IO;

namespace JalmeRa
{
    /// <summary>
    /// Form for exporting CSV files
    /// </summary>
    public partial class FormCsvExport : Form
    {
        /// <summary>
        /// The currently selected node in this tree
        /// </summary>
        TreeNode SelectedNode = null;

        /// <summary>
        /// initializes this <see cref="FormCsvExport"/>
        /// </summary>
        public FormCsvExport()
        {
            InitializeComponent();
            SelectedFileNodeCtrlList = new List<FileNodeControl>();
        }

        /// <summary>
        /// a <see cref="FileNodeControl"/> referring to the unit
        /// </summary>
        public FileNodeControl UnitNodeCtrl { get; set; }

        /// <summary>
        /// a <see cref="FileNodeControl"/> referring to a file
        /// </summary>
        public FileNodeControl FileNodeCtrl { get; set; }

        /// <summary>
        /// export data export folder
        /// </summary>
        public string ExportDataFolder
        {
            get { return MaskedTextBoxFolder.Text; }
            set { MaskedTextBoxFolder.Text = value; }
        }

        /// <summary>
        /// name for the aggregate file
        /// </summary>
        public string AggregateFileName
        {
            get { return MaskedTextBoxAggregateFileName.Text; }
            set { MaskedTextBoxAggregateFileName.Text = value; }
        }

        /// <summary>
        /// returns <c>true</c> if the aggregate type is checked
        /// </summary>
        public bool IsAggregateCSV { get { return RadioButtonAggregate.Checked; } }

        /// <summary>
        /// returns the <see cref="List{FileNodeControl}"/> of selected nodes
        /// </summary>
        /// <returns></returns>
        public List<FileNodeControl> GetSelectedFileNodeCtrlList()
        {
            return SelectedNodeCtrlList;
        }

        /// <summary>
        /// function triggered by the form shown event
        /// </summary>
        /// <param name="sender">Object triggering the event</param>
        /// <param name="e">Event arguments</param>
        void FormCsvExport_Shown(object sender, EventArgs e)
        {
            TreeViewExportCSV.InitUnitNode(UnitNodeCtrl, FileNodeCtrl);
            TreeViewExportCSV.CheckBoxes = true;

            // With no FileNodeCtrl nothing is pre-checked, SelectedNode stays null, and Reset then
            // only clears the tree.
            if (FileNodeCtrl != null)
            {
                switch (FileNodeCtrl.NodeType)
                {
                    case FileNodeControl.FileNodeType.FolderUnit:
                        SelectedNode = TreeViewExportCSV.LocateTeeNode(FileNodeCtrl, TreeViewExportCSV.UnitNode);
                        if (SelectedNode != null)
                        {
                            SelectedNode.Checked = true;

                            // A folder unit is expanded fully so its contents are visible under
                            // the checked node.
                            SelectedNode.ExpandAll();
                            SelectedNode.EnsureVisible();
                        }
                        break;

                    case FileNodeControl.FileNodeType.FileEVT:
                    case FileNodeControl.FileNodeType.FileCSV:
                        SelectedNode = TreeViewExportCSV.LocateTeeNode(FileNodeCtrl, TreeViewExportCSV.UnitNode);
                        if (SelectedNode != null)
                        {
                            SelectedNode.Checked = true;

                            SelectedNode.EnsureVisible();
                        }
                        break;
                }
            }

            // An empty or whitespace folder falls back to the user's Personal (Documents) folder.
            if (string.IsNullOrWhiteSpace(ExportDataFolder))
            {
                ExportDataFolder = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
            }
            else
            {
                ExportDataFolder = ExportDataFolder;
            }

            // Runs on every Shown, so any AggregateFileName set before showing is replaced.
            // UnitNodeCtrl must be non-null here and at InitUnitNode.
            AggregateFileName = UnitNodeCtrl.UnitName.Trim() + "_" + DateTime.Now.ToString(UtilityFunc.FileName_DateTimeFormat) + "_Aggregate" + UtilityFunc.FileExtCSV;
        }

        /// <summary>
        /// function triggered by the button clicked event
        /// </summary>
        /// <param name="sender">Object triggering the event</param>
        /// <param name="e">Event arguments</param>
        void ButtonOK_Click(object sender, EventArgs e)
        {
            // The list is rebuilt from the tree's current check marks on every click. Each early
            // return keeps the dialog open.
            SelectedNodeCtrlList = TreeViewExportCSV.GetSelectedFileNodeCtrlList(TreeViewExportCSV.UnitNode);

            if (SelectedNodeCtrlList == null || SelectedNodeCtrlList.Count == 0)
            {
                MessageBox.Show("No File Selected/Checked",
                                this.Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }

            if (RadioButtonAggregate.Checked)
            {
                // setup of aggregate CSV
                if (string.IsNullOrEmpty(AggregateFileName.Trim()))
                {
                    // A name made only of spaces trims to empty and is rejected here.
                    MessageBox.Show("Blank File Name!", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }

                string pathfile = Path.Combine(ExportDataFolder, AggregateFileName);
                // Any extension the user typed is replaced, so "run1.txt" becomes "run1.csv". The
                // existence check below uses this replaced name.
                pathfile = Path.ChangeExtension(pathfile, UtilityFunc.FileExtCSV);

                // Overwrite confirmation applies only to the aggregate file. Individual mode goes
                // straight to OK.
                if (System.IO.File.Exists(pathfile))
                {
                    if (MessageBox.Show("Target File Exists Already!"
                                        + CtrlString.LF + pathfile + CtrlString.LF + "Overwrite it?",
                                        this.Text, MessageBoxButtons.YesNo, MessageBoxIcon.Warning) != System.Windows.Forms.DialogResult.Yes)
                    {
                        return;
                    }
                }
            }

            // close the form
            DialogResult = System.Windows.Forms.DialogResult.OK;
        }

        /// <summary>
        /// function triggered by the button clicked event
        /// </summary>
        /// <param name="sender">Object triggering the event</param>
        /// <param name="e">Event arguments</param>
        void ButtonFolder_Click(object sender, EventArgs e)
        {
            FolderBrowserDialog FolderDlg = new FolderBrowserDialog();
            // The browser opens at the current folder, and the folder is kept unless OK is
            // pressed.
            FolderDlg.SelectedPath = ExportDataFolder;

            DialogResult result = FolderDlg.ShowDialog();
            if (result == DialogResult.OK)
            {
                ExportDataFolder = FolderDlg.SelectedPath;
            }
        }

        /// <summary>
        /// the list of selected <see cref="FileNodeControl"/> items
        /// </summary>
        List<FileNodeControl> SelectedNodeCtrlList = new List<FileNodeControl>();

        /// <summary>
        /// gets a <see cref="List{FileNodeControl}"/> of selected nodes
        /// </summary>
        public List<FileNodeControl> SelectedFileNodeCtrlList { get; private set; }

        /// <summary>
        /// function triggered by the radio button change event
        /// </summary>
        /// <param name="sender">Object triggering the event</param>
        /// <param name="e">Event arguments</param>
        void RadioButtonAggregate_CheckedChanged(object sender, EventArgs e)
        {
            // The name box is editable only in aggregate mode. The designer starts it disabled to
            // match the Individual default.
            MaskedTextBoxAggregateFileName.Enabled = RadioButtonAggregate.Checked;
        }

        /// <summary>
        /// function triggered by the button clicked event
        /// </summary>
        /// <param name="sender">Object triggering the event</param>
        /// <param name="e">Event arguments</param>
        void ButtonReset_Click(object sender, EventArgs e)
        {
            // Everything under the unit is cleared first, then the node checked on opening is
            // restored.
            ResetEvtState(TreeViewExportCSV.UnitNode);
            if (SelectedNode != null)
            {
                SelectedNode.Checked = true;
                SelectedNode.EnsureVisible();
            }
        }

        /// <summary>
        /// Unchecks the given node and all nodes below it
        /// </summary>
        /// <param name="CurrentNode">Node to start from</param>
        void ResetEvtState(TreeNode CurrentNode)
        {
            CurrentNode.Checked = false;
            {
                // Recursion depth equals tree depth.
                for (TreeNode aNode = CurrentNode.FirstNode; aNode != null; aNode = aNode.NextNode)
                    ResetEvtState(aNode);
            }
        }

        /// <summary>
        /// function triggered by the button clicked event
        /// </summary>
        /// <param name="sender">Object triggering the event</param>
        /// <param name="e">Event arguments</param>
        void ButtonSelect1_Click(object sender, EventArgs e)
        {
            TreeNode aFirstEvtNode = null;
            TreeNode aLastEvtNode = null;
            GetFirstToLastEVT(TreeViewExportCSV.UnitNode, ref aFirstEvtNode, ref aLastEvtNode, false);
            // With no checked EVT node there is no range to extend, so the tree is left unchanged.
            if (aFirstEvtNode == null || aLastEvtNode == null)
                return;
            bool aChecked = false;
            // The flag starts false so that nothing is checked until First is reached.
            SetEvtState(TreeViewExportCSV.UnitNode, aFirstEvtNode, aLastEvtNode, ref aChecked);
            // Scrolls so the end of the new range is in view.
            aLastEvtNode.EnsureVisible();
        }

        /// <summary>
        /// function triggered by the button clicked event
        /// </summary>
        /// <param name="sender">Object triggering the event</param>
        /// <param name="e">Event arguments</param>
        void ButtonSelect2_Click(object sender, EventArgs e)
        {
            TreeNode aFirstEvtNode = null;
            TreeNode aLastEvtNode = null;
            // true stretches the range to the last EVT node in the tree. ButtonSelect1 passes
            // false and stops at the last checked one.
            GetFirstToLastEVT(TreeViewExportCSV.UnitNode, ref aFirstEvtNode, ref aLastEvtNode, true);
            if (aFirstEvtNode == null || aLastEvtNode == null)
                return;
            bool aChecked = false;
            SetEvtState(TreeViewExportCSV.UnitNode, aFirstEvtNode, aLastEvtNode, ref aChecked);
            aLastEvtNode.EnsureVisible();
        }

        /// <summary>
        /// Finds the first and last checked EVT file nodes below the given node
        /// </summary>
        /// <param name="CurrentNode">Current node</param>
        /// <param name="First">first checked EVT node</param>
        /// <param name="Last">last checked EVT node</param>
        /// <param name="ForceToTheEnd">if set, the last EVT node of the tree is taken as last node</param>
        void GetFirstToLastEVT(TreeNode CurrentNode, ref TreeNode First, ref TreeNode Last, bool ForceToTheEnd)
        {
            // Every node reached must carry a FileNodeControl in its Tag; any other Tag makes the
            // cast yield null and NodeType throws NullReferenceException.
            if ((CurrentNode.Tag as FileNodeControl).NodeType == FileNodeControl.FileNodeType.FileEVT)
            {
                if (CurrentNode.Checked)
                {
                    if (First == null)
                        First = CurrentNode;

                    Last = CurrentNode;
                }

                // Once First is found, every later EVT node overwrites Last, so Last ends at the
                // final EVT node in the tree. With EVT nodes A..E and B, D checked, this gives
                // First=B, Last=E instead of Last=D. EVT nodes before First never become Last.
                if (ForceToTheEnd)
                {
                    if (First != null)
                        Last = CurrentNode;
                }
            }
            // The walk is pre-order (node, then children in order), so First and Last follow the
            // top-to-bottom order of the tree. SetEvtState must walk in the same order.
            for (TreeNode aNode = CurrentNode.FirstNode; aNode != null; aNode = aNode.NextNode)
                GetFirstToLastEVT(aNode, ref First, ref Last, ForceToTheEnd);
        }

        /// <summary>
        /// Checks all EVT file nodes from the first to the last node
        /// </summary>
        /// <param name="CurrentNode">Current node</param>
        /// <param name="First">first node position</param>
        /// <param name="Last">last node position</param>
        /// <param name="Checked">Acts as the flag</param>
        /// <returns><c>true</c> once the last node has been reached</returns>
        bool SetEvtState(TreeNode CurrentNode, TreeNode First, TreeNode Last, ref bool Checked)
        {
            if ((CurrentNode.Tag as FileNodeControl).NodeType == FileNodeControl.FileNodeType.FileEVT)
            {
                // The flag turns on at First and never turns off, so every EVT node from First
                // onward is checked. EVT nodes before First are set to unchecked, which matches
                // their state because First is the first checked one.
                if (First.Equals(CurrentNode))
                    Checked = true;

                CurrentNode.Checked = Checked;

                // Returning true here stops the whole walk, so EVT nodes after Last keep their
                // current state. With B and D checked, C becomes checked and E is left as it was.
                if (Last.Equals(CurrentNode))
                    return true;
            }
            for (TreeNode aNode = CurrentNode.FirstNode; aNode != null; aNode = aNode.NextNode)
            {
                if (SetEvtState(aNode, First, Last, ref Checked))
                    return true;
            }
            return false;
        }

        /// <summary>
        /// function triggered by the checkbox change event
        /// </summary>
        /// <param name="sender">Object triggering the event</param>
        /// <param name="e">Event arguments</param>
        void TreeViewExportCSV_OnNodeChecked(object sender, TreeViewEventArgs e)
        {
            if (e.Node.Checked)
            {
                e.Node.ForeColor = System.Drawing.Color.Blue;
            }
            else
            {
                // Unchecked nodes revert to the tree's own colour, so blue marks exactly the
                // checked nodes.
                e.Node.ForeColor = e.Node.TreeView.ForeColor;
            }
        }
    }
}

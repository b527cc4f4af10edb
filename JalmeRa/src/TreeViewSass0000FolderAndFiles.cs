/*
 * Shows a data root folder as a tree of model folders, unit folders, their sub folders and their
 * EVT and TXT files, with a FileNodeControl in each node's Tag holding the node type, full path,
 * model and unit name. Init clears the tree and rebuilds it from disk: BuildSystemTree adds a node
 * for each model folder found, BuildUnitTree and BuildUnitFolderTree walk the folders below it,
 * and the file builders add the leaf nodes. UpdateUnitTree later rebuilds one unit and colors the
 * files named in an update, while LocateTeeNode and GetSelectedFileNodeCtrlList search the built
 * tree by path or by check state. RootNode and the ExistingModelFolderOnly flag stored by Init are
 * shared by all of these, and UpdateUnitTree calls Init itself when no root node exists yet.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using ClassLibraryBase;


namespace JalmeRa
{
    [ToolboxItem(false)]
    public partial class TreeViewSass0000FolderAndFiles : UserControlBase
    {
        #region EncapsulatedClass
        /// <summary>
        /// Each value is an index into IconList, so the order must match the image order set up in
        /// the designer.
        /// </summary>
        protected enum NodeImage
        {
            Folder = 0,
            Model = 1,
            Unit = 2,
            DAT = 3,
            CSV = 4,
            TXT = 5
        }

        /// <summary>
        /// Raised at the end of a successful rebuild in Init, after the tree is filled and the root
        /// is expanded.
        /// </summary>
        public event EventHandler AfterTreeViewInit;
        #endregion

        #region Field
        /// <summary>
        /// The flag from the last Init call, kept so that refresh, folder selection, the TXT toggle
        /// and UpdateUnitTree rebuild the tree the same way.
        /// </summary>
        private bool ExistingModelFolderOnly;
        /// <summary>
        /// The single top node for the data root folder; it stays null until Init finds that
        /// folder, and the search methods start from it by default.
        /// </summary>
        protected System.Windows.Forms.TreeNode RootNode;

        /// <summary>
        /// Starting text colors for new file nodes; AdjustNodeColor overrides them on the nodes
        /// named in an update.
        /// </summary>
        private Color InitEvtNodeForeColor = SystemColors.ControlText;
        private Color InitCsvNodeForeColor = SystemColors.ControlText;
        private Color InitTxtNodeForeColor = SystemColors.ControlText;
        #endregion

        #region Constructor
        // Constructor
        public TreeViewSass0000FolderAndFiles()
        {
            InitializeComponent();
        }
        #endregion

        #region Function -- AfterCheck
        /// <summary>
        /// Turns the tree's check boxes on or off and keeps the cascade handler attached only while
        /// they are shown.
        /// </summary>
        public bool CheckBoxes
        {
            get { return TreeViewCtrl.CheckBoxes; }
            set { TreeViewCtrl.CheckBoxes = value;

                if (value)
                {
                    // Removing before adding keeps the handler attached once, even if the property
                    // is set to true twice, since removing an unattached delegate does nothing.
                    TreeViewCtrl.AfterCheck -= new System.Windows.Forms.TreeViewEventHandler(TreeViewCtrl_AfterCheck);
                    TreeViewCtrl.AfterCheck += new System.Windows.Forms.TreeViewEventHandler(TreeViewCtrl_AfterCheck);
                }
                else
                {
                    TreeViewCtrl.AfterCheck -= new System.Windows.Forms.TreeViewEventHandler(TreeViewCtrl_AfterCheck);
                }
            }
        }

        private void TreeViewCtrl_AfterCheck(object sender, TreeViewEventArgs e)
        {
            // The handler is detached while the children are set, so each child's Checked change
            // does not re-enter this method for its own subtree.
            TreeViewCtrl.AfterCheck -= new System.Windows.Forms.TreeViewEventHandler(TreeViewCtrl_AfterCheck);
            try
            {
                UpdateCheckStatus(e.Node, e.Node.Checked); // every sub node 
            }
            finally
            {
                // Reattached in finally so that an exception during the cascade does not leave
                // check boxes without the cascade.
                TreeViewCtrl.AfterCheck += new System.Windows.Forms.TreeViewEventHandler(TreeViewCtrl_AfterCheck);
            }
        }

        /// <summary>
        /// Gives every descendant the same check state, depth first; a node with no children is
        /// left as it is.
        /// </summary>
        private void UpdateCheckStatus(TreeNode ParentNode, bool Checked)
        {
            for (var SubNode = ParentNode.FirstNode; SubNode != null; SubNode = SubNode.NextNode)
            {
                SubNode.Checked = Checked;
                UpdateCheckStatus(SubNode, Checked);
            }
        }
  
        /// <summary>
        /// Returns the checked EVT file nodes at or below FromNode, in tree order; with no node
        /// given the search starts at RootNode.
        /// </summary>
        public List<FileNodeControl> GetSelectedFileNodeCtrlList(TreeNode FromNode = null)
        {
            if (FromNode == null) FromNode = RootNode;
            List<FileNodeControl> CtrlList = new List<FileNodeControl>();
            GetSelectedFileNodeCtrlList(FromNode, CtrlList);
            return CtrlList;
        }

        private void GetSelectedFileNodeCtrlList(TreeNode Node, List<FileNodeControl> CtrlList)
        {
            // An EVT file node ends the recursion whether it is checked or not; folders and other
            // file nodes are walked into.
            if (Node.Tag is FileNodeControl)
            {
                FileNodeControl NodeCtrl = Node.Tag as FileNodeControl;
                if (NodeCtrl.NodeType == FileNodeControl.FileNodeType.FileEVT)
                {
                    if (Node.Checked) CtrlList.Add(NodeCtrl);
                    return;
                }
            }

            // Example: a unit folder holding two EVT files, one of them checked, adds just that
            // one control to the list.
            for (TreeNode TN = Node.FirstNode; TN != null; TN = TN.NextNode)
            {
                GetSelectedFileNodeCtrlList(TN, CtrlList);
            }
        }
        #endregion

        #region Function -- Get/Set Func Panel Visible
        public bool PanelFuncVisible
        {
            get { return PanelFunc.Visible; }
            set { PanelFunc.Visible = value; }
        }
        #endregion

        #region Function -- Build Tree
        /// <summary>
        /// Only the three file types get their own icon; the root, model and unit folders and any
        /// other type fall to the folder icon.
        /// </summary>
        protected void SetupImageIndex(System.Windows.Forms.TreeNode Node, FileNodeControl.FileNodeType NodeType)
        {
            switch (NodeType)
            {
                case FileNodeControl.FileNodeType.FileEVT:
                    Node.ImageIndex = (int)NodeImage.DAT; Node.SelectedImageIndex = (int)NodeImage.DAT;
                    break;
                case FileNodeControl.FileNodeType.FileCSV:
                    Node.ImageIndex = (int)NodeImage.CSV; Node.SelectedImageIndex = (int)NodeImage.CSV;
                    break;
                case FileNodeControl.FileNodeType.FileTXT:
                    Node.ImageIndex = (int)NodeImage.TXT; Node.SelectedImageIndex = (int)NodeImage.TXT;
                    break;

                default:
                    Node.ImageIndex = (int)NodeImage.Folder; Node.SelectedImageIndex = (int)NodeImage.Folder;
                    break;
            }
        }

        /// <summary>
        /// Tries each UnitModelType except NONE; models whose folder is missing give no node, and
        /// each model node that is made gets its units and is expanded.
        /// </summary>
        private void BuildSystemTree(System.Windows.Forms.TreeNode ParentNode, bool ExistingModelFolderOnly)
        {
            foreach (UnitModelType UnitModel in System.Enum.GetValues(typeof(UnitModelType)))
            {
                if (UnitModel == UnitModelType.NONE) continue;
                var ModelNode = BuildModelTree(ParentNode, UnitModel, ExistingModelFolderOnly);
                if (ModelNode != null)
                {
                    BuildUnitTree(ModelNode);
                    ModelNode.Expand();
                }
            }
        }

        /// <summary>
        /// True when the root already has a node for the model; otherwise it tries to add one with
        /// the flag false, so the folder helper is called before the existence test. A node added
        /// here has no unit children.
        /// </summary>
        protected bool CheckModelTree(UnitModelType UnitModel)
        {
            for (System.Windows.Forms.TreeNode MNode = RootNode.FirstNode; MNode != null; MNode = MNode.NextNode)
            {
                if ((MNode.Tag as FileNodeControl).UnitModel == UnitModel) return true;
            }
            return  BuildModelTree(RootNode, UnitModel, false) != null;

        }

        /// <summary>
        /// Returns the new model node, or null when the folder under the parent's path is not there
        /// after the optional helper call.
        /// </summary>
        private System.Windows.Forms.TreeNode BuildModelTree(System.Windows.Forms.TreeNode ParentNode, UnitModelType UnitModel, bool ExistingModelFolderOnly)
        {
            System.Windows.Forms.TreeNode ChildNode = null;
            
            FileNodeControl FileNodeCtrl = ParentNode.Tag as FileNodeControl;
            string ModelName = UtilityExtensions.ToModelName(UnitModel);
            string FolderName = Path.Combine(FileNodeCtrl.FullPath, ModelName);
            // With the flag false the helper runs on the path first; either way the
            // Directory.Exists test that follows decides whether a node is made.
            if (!ExistingModelFolderOnly) DirectoryFunc.CheckFolderExists(FolderName);
            if (Directory.Exists(FolderName))
            {
                ChildNode = ParentNode.Nodes.Add(ModelName);
                SetupImageIndex(ChildNode, FileNodeControl.FileNodeType.FolderModel);
                ChildNode.Tag = new FileNodeControl(ChildNode, FileNodeControl.FileNodeType.FolderModel, FolderName, UnitModel, "");
            }
            return ChildNode;
        }

        /// <summary>
        /// Each sub folder of the model folder becomes a unit node except the one named
        /// FolderEventREPO; its TXT files, EVT files and sub folders are added in that order.
        /// </summary>
        private void BuildUnitTree(System.Windows.Forms.TreeNode ParentNode)
        {
            FileNodeControl FileNodeCtrl = ParentNode.Tag as FileNodeControl;
            foreach (string FolderNameFull in Directory.GetDirectories(FileNodeCtrl.FullPath))
            {
                string UnitName = Path.GetFileName(FolderNameFull);
                if (UnitName == UtilityFunc.FolderEventREPO) continue;

                System.Windows.Forms.TreeNode ChildNode = ParentNode.Nodes.Add(UnitName);
                SetupImageIndex(ChildNode, FileNodeControl.FileNodeType.FolderUnit);
                ChildNode.Tag = new FileNodeControl(ChildNode, FileNodeControl.FileNodeType.FolderUnit, FolderNameFull, FileNodeCtrl.UnitModel, UnitName);

                BuildUnitTxtTree(ChildNode);
                BuildUnitEvtTree(ChildNode);
                BuildUnitFolderTree(ChildNode);
            }
        }


        /// <summary>
        /// Recurses through every level of sub folders, skipping any named FolderCSV; sub folders
        /// are typed FolderUnit and inherit the unit name of the node above.
        /// </summary>
        protected void BuildUnitFolderTree(System.Windows.Forms.TreeNode ParentNode)
        {
            FileNodeControl FileNodeCtrl = ParentNode.Tag as FileNodeControl;
            foreach(string FolderNameFull in Directory.GetDirectories(FileNodeCtrl.FullPath))
            {
                string Folder = Path.GetFileName(FolderNameFull);
                if (Folder == UtilityFunc.FolderCSV) continue;

                System.Windows.Forms.TreeNode ChildNode = ParentNode.Nodes.Add(Folder);
                SetupImageIndex(ChildNode, FileNodeControl.FileNodeType.FolderUnit);
                ChildNode.Tag = new FileNodeControl(ChildNode, FileNodeControl.FileNodeType.FolderUnit, FolderNameFull, FileNodeCtrl.UnitModel, FileNodeCtrl.UnitName);
 
                BuildUnitTxtTree(ChildNode);
                BuildUnitEvtTree(ChildNode);
                BuildUnitFolderTree(ChildNode);
            }
        }

        /// <summary>
        /// Adds one leaf node per file with the EVT extension directly in the parent's folder,
        /// using the starting EVT color.
        /// </summary>
        private void BuildUnitEvtTree(System.Windows.Forms.TreeNode ParentNode)
        {
            FileNodeControl FileNodeCtrl = ParentNode.Tag as FileNodeControl;
            foreach (string FileNameFull in Directory.GetFiles(FileNodeCtrl.FullPath, "*" + UtilityFunc.FileExtEVT))
            {
                string FileName = Path.GetFileName(FileNameFull);
                System.Windows.Forms.TreeNode FileNode = ParentNode.Nodes.Add(FileName);
                FileNode.ForeColor = InitEvtNodeForeColor;
                SetupImageIndex(FileNode, FileNodeControl.FileNodeType.FileEVT);
                FileNode.Tag = new FileNodeControl(FileNode, FileNodeControl.FileNodeType.FileEVT, FileNameFull, FileNodeCtrl.UnitModel, FileNodeCtrl.UnitName);
            }
        }

        private void BuildUnitCsvTree(System.Windows.Forms.TreeNode ParentNode)
        {
            FileNodeControl FileNodeCtrl = ParentNode.Tag as FileNodeControl;
            foreach (string FileNameFull in Directory.GetFiles(FileNodeCtrl.FullPath, "*" + UtilityFunc.FileExtCSV))
            {
                string FileName = Path.GetFileName(FileNameFull);
                System.Windows.Forms.TreeNode FileNode = ParentNode.Nodes.Add(FileName);
                FileNode.ForeColor = InitCsvNodeForeColor;
                SetupImageIndex(FileNode, FileNodeControl.FileNodeType.FileCSV);
                FileNode.Tag = new FileNodeControl(FileNode, FileNodeControl.FileNodeType.FileCSV, FileNameFull, FileNodeCtrl.UnitModel, FileNodeCtrl.UnitName);
            }
        }

        /// <summary>
        /// Adds nothing while the check box is cleared, so changing it only takes effect after a
        /// rebuild, which CheckBoxTXT_CheckedChanged does.
        /// </summary>
        private void BuildUnitTxtTree(System.Windows.Forms.TreeNode ParentNode)
        {
            if (!CheckBoxTXT.Checked) return; // Note: TXT/Alarm/Setup/Diagnostic is default set to hide by User

            FileNodeControl FileNodeCtrl = ParentNode.Tag as FileNodeControl;
		    foreach(string FileNameFull in Directory.GetFiles(FileNodeCtrl.FullPath, "*" + UtilityFunc.FileExtTXT)) 
		    {
                string FileName = Path.GetFileName(FileNameFull);
                System.Windows.Forms.TreeNode FileNode = ParentNode.Nodes.Add(FileName);
                FileNode.ForeColor = InitTxtNodeForeColor;
                SetupImageIndex(FileNode, FileNodeControl.FileNodeType.FileTXT);
                FileNode.Tag = new FileNodeControl(FileNode, FileNodeControl.FileNodeType.FileTXT, FileNameFull, FileNodeCtrl.UnitModel, FileNodeCtrl.UnitName);
            }
        }

        /// <summary>
        /// Rebuilds one unit's branch after files change and highlights the files named in
        /// FileUpdateInfo; if the tree has no node for that model, nothing changes.
        /// </summary>
        public void UpdateUnitTree(FileUpdateInfoType FileUpdateInfo)
        {
            if (RootNode == null) Init(ExistingModelFolderOnly);

            foreach (System.Windows.Forms.TreeNode MNode in RootNode.Nodes)
            {
                FileNodeControl UnitModelFolderFileNodeCtrl = MNode.Tag as FileNodeControl;
                if (UnitModelFolderFileNodeCtrl.UnitModel == FileUpdateInfo.UnitModel)
                {
                    System.Windows.Forms.TreeNode UnitNode = null;

                    // Step 1) find PA123 folder node //
                    foreach (System.Windows.Forms.TreeNode UNode in MNode.Nodes)
                    {
                        // Units are matched by node text, which BuildUnitTree sets to the folder
                        // name.
                        if (UNode.Text == FileUpdateInfo.UnitName)
                        {
                            UnitNode = UNode;
                            break;
                        }
                    }

                    // Step 2) If Not Found .. then add PA123 node //
                    if (UnitNode == null)
                    {
                        // A unit seen for the first time gets a node whose path is the model
                        // folder joined with the unit name.
                        string FolderNameFull = Path.Combine(UnitModelFolderFileNodeCtrl.FullPath, FileUpdateInfo.UnitName);
                        UnitNode = MNode.Nodes.Add(FileUpdateInfo.UnitName);
                        SetupImageIndex(UnitNode, FileNodeControl.FileNodeType.FolderUnit);
                        UnitNode.Tag = new FileNodeControl(UnitNode, FileNodeControl.FileNodeType.FolderUnit, FolderNameFull, FileUpdateInfo.UnitModel, FileUpdateInfo.UnitName);
                    }

                    if (UnitNode == null) break; // never happen..., checking purpose only

                    // Step 3) Rebuild the unit's sub nodes //
                    UnitNode.Nodes.Clear();
                    // The unit's children are rebuilt as in BuildUnitTree: TXT and EVT files,
                    // then sub folders, skipping the CSV folder.
                    BuildUnitTxtTree(UnitNode);
                    BuildUnitEvtTree(UnitNode);
                    BuildUnitFolderTree(UnitNode);

                        // Step 4) Change Color
                        var NewEvtFileList = FileUpdateInfo.GetFileList(RawFileSetType.FileType.NewEvent);
                        // Only new EVT, updated EVT and the setting, alarm and diagnostic files
                        // are highlighted; paths in these lists are matched against each node's
                        // full path.
                        var UpdatedEvtFileList = FileUpdateInfo.GetFileList(RawFileSetType.FileType.UpdatedEvent);
                        var AuxFileList = FileUpdateInfo.GetFileList(RawFileSetType.FileType.Setting, RawFileSetType.FileType.Alarm, RawFileSetType.FileType.Diagnostic);

                        // Set by AdjustNodeColor to the first highlighted node in tree order; the
                        // selection falls back to the unit node when no file matched.
                        System.Windows.Forms.TreeNode FirstNewFileNode = null;
                        AdjustNodeColor(UnitNode, NewEvtFileList, UpdatedEvtFileList, AuxFileList, ref FirstNewFileNode);
                        if (FirstNewFileNode == null)
                            TreeViewCtrl.SelectedNode = UnitNode;
                        else
                            TreeViewCtrl.SelectedNode = FirstNewFileNode;
                        TreeViewCtrl.SelectedNode.EnsureVisible();
                        break;// Finished Job.. //
                    } 
                }
        }

        /// <summary>
        /// Colors the leaf nodes whose full path is in one of the lists: new EVT and aux files
        /// blue, updated EVT files green, checked in that order so a path gets at most one color.
        /// </summary>
        private void AdjustNodeColor(System.Windows.Forms.TreeNode ThisNode, List<string> NewEvtFileList, List<string> UpdatedEvtFileList, List<string> AuxFileList, ref System.Windows.Forms.TreeNode FirstNewFileNode)
        {
            // Each matched path is removed from its list, so once all three lists are empty the
            // rest of the subtree is skipped.
            if (NewEvtFileList.Count + UpdatedEvtFileList.Count + AuxFileList.Count == 0) return;

            // Only nodes with no children are tested, which means files and also empty folders;
            // any node with children is walked into instead.
            if (ThisNode.Nodes.Count == 0)
            {
                var ThisNodeCtrl = ThisNode.Tag as FileNodeControl;
                bool EvtFlag = false;
                if (NewEvtFileList.IndexOf(ThisNodeCtrl.FullPath) >= 0)
                {
                    // A ref parameter, so the first match anywhere in the recursion is kept and
                    // later matches do not replace it.
                    if (FirstNewFileNode == null) FirstNewFileNode = ThisNode;
                    ThisNode.ForeColor = Color.Blue;
                    ThisNode.EnsureVisible();
                    NewEvtFileList.Remove(ThisNodeCtrl.FullPath);
                    EvtFlag = true;
                }
                if (!EvtFlag && UpdatedEvtFileList.IndexOf(ThisNodeCtrl.FullPath) >= 0)
                {
                    if (FirstNewFileNode == null) FirstNewFileNode = ThisNode;
                    ThisNode.ForeColor = Color.Green;
                    ThisNode.EnsureVisible();
                    UpdatedEvtFileList.Remove(ThisNodeCtrl.FullPath);
                    EvtFlag = true;
                }
                if (!EvtFlag && AuxFileList.IndexOf(ThisNodeCtrl.FullPath) >= 0)
                {
                    if (FirstNewFileNode == null) FirstNewFileNode = ThisNode;
                    ThisNode.ForeColor = Color.Blue;
                    ThisNode.EnsureVisible();
                    AuxFileList.Remove(ThisNodeCtrl.FullPath);
                    EvtFlag = true;
                }
            }
            else
            {
                foreach (System.Windows.Forms.TreeNode SubNode in ThisNode.Nodes)
                {
                    AdjustNodeColor(SubNode, NewEvtFileList, UpdatedEvtFileList, AuxFileList, ref FirstNewFileNode);
                }
            }
        }
        #endregion

        #region Function -- Adjust Node Text
        /// <summary>
        /// Sets the node's text to its full path shortened to fit the tree width, so it is called
        /// on the root at build time and on every resize.
        /// </summary>
        private void AdjustNodeText(System.Windows.Forms.TreeNode Node)
        {
            if (Node == null) return;
            int PaintWidth;
            FileNodeControl FileNodeCtrl = Node.Tag as FileNodeControl;
            // Only the width returned through PaintWidth is used here; the shortened text is
            // allowed three units less than that width.
            UtilityFunc.GetFittedTextCount(this.TreeViewCtrl, FileNodeCtrl.FullPath, out PaintWidth);
            Node.Text = UtilityFunc.PathShortener(FileNodeCtrl.FullPath, PaintWidth - 3);
        }        
        #endregion

        #region Function -- Build Tree Main function
        /// <summary>
        /// Rebuilds the whole tree from disk; while the data root folder check fails, the nodes
        /// already shown are left as they are.
        /// </summary>
        public void Init(bool ExistingModelFolderOnly)
        {
            // The tree is hidden while it is cleared and refilled and shown again in finally, even
            // after an exception.
            TreeViewCtrl.Visible = false;
            try
            {
            this.ExistingModelFolderOnly = ExistingModelFolderOnly;
            if (DirectoryFunc.CheckFolderExists(UtilityFunc.RootDataFolder))
            {
                TreeViewCtrl.Nodes.Clear();
                // The root text starts empty and is filled by AdjustNodeText once the tree is
                // built.
                RootNode = TreeViewCtrl.Nodes.Add("");
                SetupImageIndex(RootNode, FileNodeControl.FileNodeType.Root);
                RootNode.Tag = new FileNodeControl(RootNode, FileNodeControl.FileNodeType.Root,UtilityFunc.RootDataFolder, UnitModelType.NONE, "");

                BuildSystemTree(RootNode, ExistingModelFolderOnly);
                AdjustNodeText(RootNode);
                RootNode.Expand();

                if (AfterTreeViewInit != null) AfterTreeViewInit(this, new System.EventArgs());
                    TreeViewCtrl.Focus();
                }
            }
            catch (System.Exception e)
            {
                // Errors while scanning folders are shown to the user rather than thrown to the
                // caller.
                AccessoryLibrary.ShowException(e);
            }
            finally
            {
                TreeViewCtrl.Visible = true;
            }
       }
        #endregion

        #region function -- Locate nodes
        public TreeNode LocateRootNode()
        {
            return RootNode;
        }

        /// <summary>
        /// Selects, reveals and expands the node whose full path equals NodeCtrl.FullPath; returns
        /// null when the control or its path is empty or nothing matches.
        /// </summary>
        public TreeNode LocateTeeNode(FileNodeControl NodeCtrl, TreeNode FromNode = null)
        {
            if (NodeCtrl == null || string.IsNullOrEmpty(NodeCtrl.FullPath)) return null;
            if (FromNode == null) FromNode = RootNode;
            TreeNode Node = ExecLocateTreeNode(FromNode, NodeCtrl);
            if (Node == null)
            {
                // When no node has the path, the passed object's FullPath is replaced by its
                // parent folder and the search runs once more. Example: a hidden TXT file under a
                // unit folder is not found, so the unit folder node is selected.
                NodeCtrl.FullPath = System.IO.Path.GetDirectoryName(NodeCtrl.FullPath);
                Node = ExecLocateTreeNode(FromNode, NodeCtrl);
            }

            if (Node != null)
            {
                TreeViewCtrl.SelectedNode = Node;
                TreeViewCtrl.SelectedNode.EnsureVisible();
                Node.Expand();
            }
            return Node;
        }

        /// <summary>
        /// Depth-first search in tree order; the first node whose path matches wins.
        /// </summary>
        private TreeNode ExecLocateTreeNode(TreeNode ThisNode, FileNodeControl SearchNodeCtrl)
        {
            FileNodeControl FileNodeCtrl = ThisNode.Tag as FileNodeControl;
            if (FileNodeCtrl.FullPath == SearchNodeCtrl.FullPath) return ThisNode;
            for (TreeNode SubNode = ThisNode.FirstNode; SubNode != null; SubNode = SubNode.NextNode)
            {
                var TheNode = ExecLocateTreeNode(SubNode, SearchNodeCtrl);
                if (TheNode != null) return TheNode;
            }
            return null;
        }
        #endregion

        #region Function -- Select Folder
        /// <summary>
        /// Opens the folder settings dialog on the current root; on OK it stores the chosen folder
        /// and rebuilds. The current root folder is returned whether or not the dialog was
        /// confirmed.
        /// </summary>
        public string SelectFolder()
        {
            FileSettings FileSettingForm = new FileSettings(UtilityFunc.RootDataFolder);
            if (FileSettingForm.ShowDialog() == DialogResult.OK)
            {
                UtilityFunc.RootDataFolder = FileSettingForm.DataDirectory;
                Init(ExistingModelFolderOnly);
            }
            return UtilityFunc.RootDataFolder;
        }

        private void ButtonFolder_Click(object sender, System.EventArgs e)
        {
            SelectFolder();
        }

        private void ButtonRefresh_Click(object sender, System.EventArgs e)
        {
            Init(ExistingModelFolderOnly);
        }
        #endregion

        #region Size Changed
        /// <summary>
        /// Refits the root path text to the new width.
        /// </summary>
        private void TreeViewCtrl_SizeChanged(object sender, System.EventArgs e)
        {
            AdjustNodeText(RootNode);
        }

        private void TreeViewCtrl_DrawNode(object sender, DrawTreeNodeEventArgs e)
        {
            // The tree is set to owner-draw its text, and this hands every node back to the
            // default drawing.
            e.DrawDefault = true;
        }
        #endregion

        #region Check TXT
        /// <summary>
        /// Setting a new value raises CheckedChanged and so rebuilds the tree.
        /// </summary>
        public bool ShowTXT
        {
            get { return CheckBoxTXT.Checked; }
            set { CheckBoxTXT.Checked = value; }
        }

        private void CheckBoxTXT_CheckedChanged(object sender, System.EventArgs e)
        {
            if (RootNode != null)
            {
                // The selected node's control is read before Init, because Init clears every node;
                // it is null when nothing is selected.
                var FileNodeCtrlCurr = (this.TreeViewCtrl.SelectedNode?.Tag as FileNodeControl);

                Init(ExistingModelFolderOnly);
                // Selection returns to the same path, or to its parent folder when the node is
                // gone, as for a TXT file that is now hidden.
                LocateTeeNode(FileNodeCtrlCurr);
            }
        }
        #endregion
    }
}

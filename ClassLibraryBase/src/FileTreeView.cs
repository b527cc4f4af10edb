/*
 * A WinForms user control that shows a folder as a checkable tree of subfolders and files matching
 * a search pattern, and lets the user browse, rescan, rename, add and delete files. The public
 * SearchFiles and SearchAndMarkFiles build RootNode for RootPath, then hand off to a private
 * overload that locks the controls and calls a recursive walker that fills nodes and picks folder
 * icons; afterwards it restores the controls and raises OnTreeViewUpdated. Each node the walkers
 * create carries an InterfaceFileTreeViewItem of File or Folder type in its Tag, and the queries
 * walk from RootNode reading those tags. Selection and check handlers enable the menu items, the
 * Refresh button and up to three optional custom buttons by comparing the selected item's type
 * with each button's configured type.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.IO;

namespace ClassLibraryBase
{
    public partial class FileTreeView : UserControlBase, IColorSyncControl
    {
        /// <summary>
        /// Folder the tree is built from; the public SearchFiles clears the tree and returns when
        /// it is blank or whitespace.
        /// </summary>
        private string _RootPath;
        private bool _ShowSearchingMessage;
        /// <summary>
        /// Gates the Add/Remove context menu items; TreeViewCtrl_AfterSelect and the FileAddRemove
        /// setter combine it with the selected item's type.
        /// </summary>
        private bool _FileAddRemove;

        /// <summary>
        /// Top node of the current tree, or null when no tree is built; every walker starts here
        /// and does nothing when it is null.
        /// </summary>
        private TreeNode RootNode;
        /// <summary>
        /// Item type that enables custom button 1 when selected; None leaves that button's Enabled
        /// state untouched, as UpdateControlStatus returns early for it.
        /// </summary>
        private FileTreeViewItem.FileTreeItemType _CustomButton1Type;
        private FileTreeViewItem.FileTreeItemType _CustomButton2Type;
        private FileTreeViewItem.FileTreeItemType _CustomButton3Type;
        /// <summary>
        /// Only allows label editing; TreeViewCtrl_AfterSelect turns editing on for file nodes
        /// alone.
        /// </summary>
        private bool _LabelEdit;

        private bool _SyncButtonForeColor = true;
        private bool _FollowThemeColorTone = true;
        /// <summary>
        /// Full path of the last selected item, updated in TreeViewCtrl_AfterSelect and cleared
        /// when the selection has no item.
        /// </summary>
        private string _LastLocation = string.Empty;
        private bool _SearchSubFolder = true;

        public FileTreeView()
        {
            InitializeComponent();
            // The field is set directly, not through RootPath, so the folder text box keeps its
            // empty designer text until RootPath is assigned.
            _RootPath = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
            // Mirrors the designer's Enabled states so the folder box and its panel start in step
            // with the Browse button and the file-button panel.
            MaskedTextBoxFolder.Enabled = VistaButtonFolder.Enabled;
            PanelFolder.Enabled = PanelFileButtons.Enabled;
        }

        private void FileTreeView_Load(object sender, EventArgs e)
        {
            // Runs once the control loads so the custom buttons and their panel are hidden or
            // sized according to their text.
            UpdatePanelButtons();
        }

        #region IColorSyncControl Members
        public virtual bool SyncButtonForeColor
        {
            get{return _SyncButtonForeColor;}
            set
            {
                 _SyncButtonForeColor = value;
                 // Passes the whole control to the shared SyncButton call after the flag changes,
                 // so the new setting is read on the next sync.
                 NativeDllImport.SyncButton(this);
            }
        }

        public virtual bool FollowThemeColorTone
        {
            get{return _FollowThemeColorTone;}
            set
            {
                _FollowThemeColorTone = value;
                NativeDllImport.SyncButton(this);
            }
        }

        /// <summary>
        /// Runs the base colour sync and then the button sync, so both the control and its buttons
        /// follow the current colours.
        /// </summary>
        public override void SyncControlColor()
        {
            base.SyncControlColor();
            NativeDllImport.SyncButton(this);
        }
        #endregion

        public string RootPath
        {
            get { return _RootPath; }
            set
            {
                // Copies the path into the folder box as well, so typed text and RootPath agree
                // after a Browse or a programmatic change.
                _RootPath = value;
                MaskedTextBoxFolder.Text = value;
            }
        }

        public string LastLocation
        {
            get { return _LastLocation; }
            set
            {
                _LastLocation = value;
            }
        }

        /// <summary>
        /// Shows or hides the whole bottom group: Browse, Refresh, the search pattern box and the
        /// custom buttons.
        /// </summary>
        public bool FunctionPanelVisible
        {
            get { return GroupBoxSearchFile.Visible; }
            set{ GroupBoxSearchFile.Visible = value; }
        }

        /// <summary>
        /// Icons are on whenever any image list is attached; turning them on restores the built-in
        /// list and replaces one given through SetTreeImageList.
        /// </summary>
        public bool ShowIcon
        {
            get
            {
                return (TreeViewCtrl.ImageList != null);
            }
            set
            {
                if (value)
                    TreeViewCtrl.ImageList = ImageListItem;
                else
                    TreeViewCtrl.ImageList = null;
            }
        }

        /// <summary>
        /// Returns null both when nothing is selected and when the selected node's Tag is not an
        /// InterfaceFileTreeViewItem, because of the as cast.
        /// </summary>
        public InterfaceFileTreeViewItem SelectedItem
        {
            get
            {
                if (TreeViewCtrl.SelectedNode != null)
                    return TreeViewCtrl.SelectedNode.Tag as InterfaceFileTreeViewItem;
                return null;
            }
        }

        public bool ShowCheckBox
        {
            get { return TreeViewCtrl.CheckBoxes; }
            set
            {
                TreeViewCtrl.CheckBoxes = value;
            }
        }

        /// <summary>
        /// Pattern handed to Directory.GetFiles during a scan and the source of the extension used
        /// by AddNewItem; an empty value lists every file.
        /// </summary>
        public string FileSearchOption
        {
            get { return MaskedTextBoxSearchFiles.Text; }
            set
            {
                MaskedTextBoxSearchFiles.Text = value;
            }
        }

        public bool ShowSearchingMessage
        {
            get { return _ShowSearchingMessage; }
            set { _ShowSearchingMessage = value; }
        }

        /// <summary>
        /// Setting false disables both menu items; setting true leaves each one as it was, because
        /// the new value is ANDed with its current Enabled state, and the next selection change
        /// recomputes them.
        /// </summary>
        public bool FileAddRemove
        {
            get { return _FileAddRemove; }
            set { _FileAddRemove = value;
            AddItemToolStripMenuItem.Enabled  = value && AddItemToolStripMenuItem.Enabled;
            RemoveItemToolStripMenuItem.Enabled = value && RemoveItemToolStripMenuItem.Enabled;
            }
        }

        public void SetTreeImageList(System.Windows.Forms.ImageList TreeImageList)
        {
            TreeViewCtrl.ImageList = TreeImageList;
        }

        /// <summary>
        /// Collects the File items whose nodes are checked, walking depth first; an empty list
        /// comes back when no tree is built.
        /// </summary>
        public List<InterfaceFileTreeViewItem> GetCheckedFiles()
        {
            List<InterfaceFileTreeViewItem> ListFileItem = new List<InterfaceFileTreeViewItem>();
            if(RootNode != null)
                ExecGetCheckedFiles(RootNode,ListFileItem);
            return ListFileItem;
        }

        /// <summary>
        /// Only file nodes are added, and only when checked; any other node is treated as a folder
        /// and descended into whatever its own check state.
        /// </summary>
        private void ExecGetCheckedFiles(TreeNode ParentNode, List<InterfaceFileTreeViewItem> ListFileItem)
        {
            for(TreeNode Node = ParentNode.FirstNode; Node != null; Node = Node.NextNode)
            {
                InterfaceFileTreeViewItem Item = Node.Tag as InterfaceFileTreeViewItem;
                if( Item.ItemType == FileTreeViewItem.FileTreeItemType.File)
                {
                    if (Node.Checked)
                        ListFileItem.Add(Item);
                }
                else
                    ExecGetCheckedFiles(Node, ListFileItem);
            }
        }

        /// <summary>
        /// allow to set FileTreeView's selected item to the file with given full path 
        /// in the reference file tree list
        /// </summary>
        public bool SetSelectedFile(string FullPathFileName)
        {
            // Returns true when a file node with exactly this full path was found and selected;
            // the comparison is case sensitive and ordinal.
            bool Found = false;
            if (RootNode != null)
                ExecSetSelectedFile(RootNode, FullPathFileName,ref Found);
            return Found;
        }

        /// <summary>
        /// Children are searched before the node itself, and Found stops the sibling loop, so the
        /// first match in this order is selected and no later node is looked at.
        /// </summary>
        private void ExecSetSelectedFile(TreeNode Node, string FullPathFileName,ref bool Found)
        {
            for (TreeNode ChildNode = Node.FirstNode; ChildNode != null; ChildNode = ChildNode.NextNode)
            {
                ExecSetSelectedFile(ChildNode, FullPathFileName, ref Found);
                if (Found)
                    break;
            }
            if (!Found)
            {
                if (Node.Tag is InterfaceFileTreeViewItem)
                {
                    InterfaceFileTreeViewItem Data = Node.Tag as InterfaceFileTreeViewItem;
                    if (Data.ItemType == FileTreeViewItem.FileTreeItemType.File)
                    {
                        // Only File nodes can match; a folder whose path equals the target is
                        // never selected here.
                        if (FullPathFileName == Data.FullFileName)
                        {
                            TreeViewCtrl.SelectedNode = Node;
                            Found = true;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// ListFileNotFound starts as a copy of the requested names and ExecSetCheckedFiles removes
        /// each one it matches, so whatever remains afterwards was not in the tree. Each occurrence
        /// matches one node, so for requests a, b, a against a tree holding a and b once, the
        /// matches are a and b and the leftover list is a.
        /// </summary>
        public void SetCheckedFiles(List<string> ListFileNameToSearch, out List<InterfaceFileTreeViewItem> ListMatchingFileItem, out List<string> ListFileNotFound)
        {
            ListMatchingFileItem = new List<InterfaceFileTreeViewItem>();
            ListFileNotFound = new List<string>();
            for (int i = 0; i < ListFileNameToSearch.Count; i++)
                ListFileNotFound.Add(ListFileNameToSearch[i]);
            // With no tree built, nothing is unchecked and every requested name is reported as not
            // found.
            if (RootNode != null)
                ExecSetCheckedFiles(RootNode, ListFileNotFound, ListMatchingFileItem);
        }

        private void ExecSetCheckedFiles(TreeNode Node, List<string> ListFileNameToSearch, List<InterfaceFileTreeViewItem> ListMatchingFileItem)
        {
            // Every visited node is unchecked first, so after this call the only checked nodes are
            // the matched files and whatever SetNodeChecked cascades under them. A node is reset
            // before its children are visited, and that order keeps a parent's reset from clearing a
            // child matched earlier.
            Node.Checked = false;
            for (TreeNode ChildNode = Node.FirstNode; ChildNode != null; ChildNode = ChildNode.NextNode)
                ExecSetCheckedFiles(ChildNode, ListFileNameToSearch, ListMatchingFileItem);
            // Once every requested name has been matched, the rest of the walk still unchecks
            // nodes but skips the comparisons.
            if (ListFileNameToSearch.Count > 0)
            {
                if (Node.Tag is InterfaceFileTreeViewItem)
                {
                    InterfaceFileTreeViewItem Data = Node.Tag as InterfaceFileTreeViewItem;
                    if (Data.ItemType == FileTreeViewItem.FileTreeItemType.File)
                    {
                        int FoundMatchingIndex = -1;
                        for (int i = 0; i < ListFileNameToSearch.Count; i++)
                        {
                            if (Data.FullFileName == ListFileNameToSearch[i])
                            {
                                // Checking a node raises the tree's AfterCheck event, so the check
                                // handler also runs for each node changed here.
                                SetNodeChecked(Node, true);
                                ListMatchingFileItem.Add(Data);
                                FoundMatchingIndex = i;
                                break;
                            }
                        }
                        if (FoundMatchingIndex >= 0)
                            ListFileNameToSearch.RemoveAt(FoundMatchingIndex);
                    }
                }
            }
        }

        // only apply to search files
        public bool SearchSubFolder
        {
            get { return _SearchSubFolder; }
            set { _SearchSubFolder = value; }
        }

        /// <summary>
        /// Raised at the end of each rescan through the three-argument SearchFiles, whether it
        /// succeeded or not, with the selected item or null.
        /// </summary>
        public event EventHandler<FileTreeViewEventArgs> OnTreeViewUpdated;

        /// <summary>
        /// Drops all nodes and RootNode, so later queries return empty results and Refresh rebuilds
        /// from RootPath.
        /// </summary>
        public void ClearFileTree()
        {
            TreeViewCtrl.Nodes.Clear();
            RootNode = null;
        }
        /// <summary>
        /// Rebuilds the whole tree from RootPath: a blank path leaves an empty tree and raises no
        /// event, otherwise a Folder root node is scanned.
        /// </summary>
        public void SearchFiles()
        {
            TreeViewCtrl.Nodes.Clear();
            if (String.IsNullOrWhiteSpace(RootPath))
            {
                RootNode = null;
                return;
            }
            RootNode = TreeViewCtrl.Nodes.Add(RootPath);
            RootNode.Tag = new FileTreeViewItem(FileTreeViewItem.FileTreeItemType.Folder, RootPath);
            SearchFiles(RootNode, RootPath,SearchSubFolder);

        }

        /// <summary>
        /// Wraps the recursive scan with UI handling: it disables the browse, folder, refresh and
        /// tree controls while scanning, shows an optional busy message, expands the scanned node
        /// and raises OnTreeViewUpdated at the end.
        /// </summary>
        private void SearchFiles(TreeNode ParentNode, string ParentPath, bool SearchSubFolder)
        {
            // Lets pending messages run before the controls are disabled, so the window repaints
            // during a long scan.
            System.Windows.Forms.Application.DoEvents();
            try
            {
                VistaButtonFolder.Enabled = false;
                MaskedTextBoxFolder.Enabled = false;
                VistaButtonUpdate.Enabled = false;
                TreeViewCtrl.Enabled = false;

                // A missing or empty folder path skips the scan but still re-enables the controls
                // and raises the event below.
                if (!string.IsNullOrEmpty(ParentPath) && System.IO.Directory.Exists(ParentPath))
                {
                    try
                    {
                        if (ShowSearchingMessage)
                            ShortMessageWithBusyBar.Show("Retrieving Folders/Files Info...");
                        bool FileExists = false;
                        SearchFiles(ParentNode, ParentPath, SearchSubFolder, ref FileExists);
                        ParentNode.Expand();
                    }
                    catch (Exception ex)
                    {
                        AccessoryLibrary.ShowException(ex);
                        // Any failure inside the scan clears the whole tree, not just the node
                        // being rescanned, so RootNode is reset to null with it.
                        TreeViewCtrl.Nodes.Clear();
                        RootNode = null;
                    }
                    finally
                    {
                        ShortMessageWithBusyBar.Close();

                    }
                }
            }
            finally
            {
                // Refresh is not re-enabled here; below it is enabled only when the current
                // selection is a folder, the same rule TreeViewCtrl_AfterSelect applies.
                VistaButtonFolder.Enabled = true;
                MaskedTextBoxFolder.Enabled = true;
                TreeViewCtrl.Enabled = true;
            }
            InterfaceFileTreeViewItem TreeData = SelectedItem;
            VistaButtonUpdate.Enabled = ( TreeData != null && TreeData.ItemType == FileTreeViewItem.FileTreeItemType.Folder );
            if (OnTreeViewUpdated != null)
                OnTreeViewUpdated(this, new FileTreeViewEventArgs(TreeData));
        }

        /// <summary>
        /// Recursive scan: clears the node's children, adds subfolders (scanning each in turn) when
        /// SearchSubFolder is set, then adds files that match FileSearchOption. FileExists reports
        /// whether any file was found at this level or below and drives the folder icon.
        /// </summary>
        private void SearchFiles(TreeNode ParentNode, string ParentPath, bool SearchSubFolder, ref bool FileExists) 
        {
            // Runs pending messages at every folder so the UI stays responsive during deep scans.
            System.Windows.Forms.Application.DoEvents();
            ParentNode.Nodes.Clear();
            // Reset at each call because callers reuse one flag across all sibling folders.
            FileExists = false;

            if (!string.IsNullOrEmpty(ParentPath) && System.IO.Directory.Exists(ParentPath))
            {
                if (SearchSubFolder)
                {
                    try
                    {
                        string[] FolderNames = System.IO.Directory.GetDirectories(ParentPath);
                        bool SubFolderFileExists = false;
                        foreach (string FolderName in FolderNames)
                        {
                            // Folder nodes show only the last path part as text, while the Tag
                            // keeps the full path for later lookups and rescans.
                            TreeNode FolderNode = ParentNode.Nodes.Add(System.IO.Path.GetFileName(FolderName));
                            FolderNode.Tag = new FileTreeViewItem(FileTreeViewItem.FileTreeItemType.Folder, FolderName);
                            SearchFiles(FolderNode, FolderName, SearchSubFolder, ref SubFolderFileExists);
                            // Any subfolder holding a matching file marks this folder as well, so
                            // the filled-folder icon spreads upward.
                            FileExists = FileExists || SubFolderFileExists;
                        }
                    }
                    catch
                    { }
                }
                try
                {
                    string[] FileNames;
                    if (String.IsNullOrEmpty(FileSearchOption))
                        FileNames = Directory.GetFiles(ParentPath);
                    else
                        FileNames = Directory.GetFiles(ParentPath, FileSearchOption);

                    // For folder X with no matching files but subfolder X\Y holding two,
                    // FileExists becomes true from the subfolder loop and X gets icon 1.
                    FileExists = FileExists || (FileNames.Length>0);
                    TreeNode NewNode = null;
                    foreach (string FileName in FileNames)
                    {
                        NewNode = ParentNode.Nodes.Add(System.IO.Path.GetFileName(FileName));
                        NewNode.Tag = new FileTreeViewItem(FileTreeViewItem.FileTreeItemType.File, FileName);
                        // File nodes use image 2 while unchecked and 3 when selected;
                        // TreeViewCtrl_AfterCheck switches them to 3 when checked.
                        NewNode.ImageIndex = 2;
                        NewNode.SelectedImageIndex = 3;
                    }
                    if ( NewNode != null )
                         NewNode.EnsureVisible();
                }
                catch
                { }
            }
            // Icon 1 marks a folder with a matching file somewhere beneath it, icon 0 one without;
            // the selected image is kept the same so selection does not change the folder icon.
            if (FileExists)
                ParentNode.ImageIndex = 1;
            else
                ParentNode.ImageIndex = 0;
            ParentNode.SelectedImageIndex = ParentNode.ImageIndex;
        }

        /// <summary>
        /// Recomputes folder icons from the nodes already in the tree, without reading the disk,
        /// which keeps them right after nodes are added or removed.
        /// </summary>
        public void UpdateTreeViewItem()
        {
            bool FileExists = false;
            UpdateTreeViewItem(RootNode, ref FileExists);
        }

        private void UpdateTreeViewItem(TreeNode ParentNode, ref bool FileExists)
        {
            if (ParentNode == null)
            {
                FileExists = false;
                return;
            }
            if( ParentNode.Tag is InterfaceFileTreeViewItem )
            {
                InterfaceFileTreeViewItem Data = ParentNode.Tag as InterfaceFileTreeViewItem;
                // Passed a file node directly, it reports no files and leaves the icon alone.
                if( Data.ItemType == FileTreeViewItem.FileTreeItemType.File )
                {
                    FileExists = false;
                    return;
                }
            }
            // File children set FileExists directly, and every other child, including one without
            // an item Tag, is recursed into as a folder.
            for (TreeNode FileNode = ParentNode.FirstNode; FileNode != null; FileNode = FileNode.NextNode)
            {
                bool SubFolderFileExists = false;
                if (FileNode.Tag is InterfaceFileTreeViewItem)
                {
                    InterfaceFileTreeViewItem Data = FileNode.Tag as InterfaceFileTreeViewItem;
                    if (Data.ItemType == FileTreeViewItem.FileTreeItemType.File)
                    {
                        FileExists = true;
                        continue;
                    }
                }
                UpdateTreeViewItem(FileNode, ref SubFolderFileExists);
                FileExists = FileExists || SubFolderFileExists;
            }
            if (FileExists)
                ParentNode.ImageIndex = 1;
            else
                ParentNode.ImageIndex = 0;
            ParentNode.SelectedImageIndex = ParentNode.ImageIndex;
        }

        /// <summary>
        /// Rebuilds the tree around the given items and checks their nodes; a null or empty list
        /// leaves the current tree untouched.
        /// </summary>
        public void SearchAndMarkFiles(List<InterfaceFileTreeViewItem> FileList)
        {
            if (FileList == null)
                return;
            if (FileList.Count == 0)
                return;

            // The root becomes the shortest FolderName by character count, for example C:\a rather
            // than C:\a\b; items outside that folder are not found below and stay unmarked.
            RootPath = FileList[0].FolderName;
            foreach (InterfaceFileTreeViewItem Item in FileList)
            {
                if (RootPath.Length > Item.FolderName.Length)
                    RootPath = Item.FolderName;
            }
            TreeViewCtrl.Nodes.Clear();
            RootNode = TreeViewCtrl.Nodes.Add(RootPath);
            RootNode.Tag = new FileTreeViewItem(FileTreeViewItem.FileTreeItemType.Folder, RootPath);
            // The scan uses the current SearchSubFolder and FileSearchOption, so files that do not
            // match the pattern get no node and cannot be checked.
            SearchFiles(RootNode, RootPath,SearchSubFolder);
            foreach (InterfaceFileTreeViewItem Item in FileList)
            {
                TreeNode Found = FindNode(RootNode, Item.FullFileName);
                if (Found != null)
                {
                    if (Found.Tag is InterfaceFileTreeViewItem)
                    {
                        InterfaceFileTreeViewItem Data = Found.Tag as InterfaceFileTreeViewItem;
                        if (Data.ItemType == FileTreeViewItem.FileTreeItemType.File)
                        {
                            // Checking the node raises AfterCheck, which switches the file icon
                            // and selects the node, so the last marked file ends up selected.
                            Found.Checked = true;
                            if (Found.Parent != null && !Found.Parent.IsExpanded)
                                Found.Parent.Expand();
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Depth-first search that returns the first node whose item's full path equals FullPath,
        /// folders included; nodes without an item Tag end the search along their branch.
        /// </summary>
        private TreeNode FindNode(TreeNode ParentNode, string FullPath)
        {
            if (ParentNode != null)
            {
                if (ParentNode.Tag is InterfaceFileTreeViewItem)
                {
                    if ((ParentNode.Tag as InterfaceFileTreeViewItem).FullFileName == FullPath)
                    {
                        return ParentNode;
                    }
                    for (TreeNode ChildNode = ParentNode.FirstNode; ChildNode != null; ChildNode = ChildNode.NextNode)
                    {
                        TreeNode RetNode = FindNode(ChildNode, FullPath);
                        if (RetNode != null)
                            return RetNode;
                    }
                }
            }
            return null;
        }

        #region action controls

        private void VistaButtonFolder_Click(object sender, EventArgs e)
        {
            try
            {
                // Shows the button as pressed while the dialog is open; the finally block releases
                // it even if the scan throws.
                VistaButtonFolder.Down = true;
                // With no tree built yet, a path typed into the folder box becomes the dialog's
                // starting folder, but only if it exists.
                if( RootNode == null )
                {
                    if (System.IO.Directory.Exists(MaskedTextBoxFolder.Text))
                        RootPath = MaskedTextBoxFolder.Text;
                }

                System.Windows.Forms.FolderBrowserDialog fbd = new FolderBrowserDialog();
                fbd.SelectedPath = RootPath;
                fbd.ShowNewFolderButton = true;
                fbd.Description = "Select Data Folder";
                // Cancelling the dialog leaves the current tree and RootPath unchanged.
                if (fbd.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                {
                    RootPath = fbd.SelectedPath;
                    SearchFiles();
                }
            }
            finally
            {
                VistaButtonFolder.Down = false;
            }

        }

        private void VistaButtonUpdate_Click(object sender, EventArgs e)
        {
            try
            {
                VistaButtonUpdate.Down = true;
                // With no tree built, Refresh scans from RootPath; otherwise only the selected
                // folder is rescanned and a selected file does nothing.
                if (RootNode == null)
                {
                    SearchFiles();
                    return;
                }
                InterfaceFileTreeViewItem ItemData = SelectedItem as InterfaceFileTreeViewItem;
                if ((ItemData != null) && (ItemData.ItemType == FileTreeViewItem.FileTreeItemType.Folder))
                {
                    SearchFiles(TreeViewCtrl.SelectedNode, ItemData.FullFileName, SearchSubFolder);
                }
            }
            finally
            {
                VistaButtonUpdate.Down = false;
            }
        }

        public FileTreeViewItem.FileTreeItemType CustomButton1Type
        {
            get { return _CustomButton1Type; }
            set { _CustomButton1Type = value; }
        }

        /// <summary>
        /// Setting the text also shows or hides the button: empty text hides it and shrinks the
        /// custom-button panel.
        /// </summary>
        public string CustomButton1Text
        {
            get { return VistaButtonCustom1.ButtonText; }
            set {
                    VistaButtonCustom1.ButtonText = value;
                    UpdatePanelButtons();
                }
        }
        public event EventHandler OnCustomButton1Clicked;
        private void VistaButtonCustom1_Click(object sender, EventArgs e)
        {
            if (OnCustomButton1Clicked != null)
                OnCustomButton1Clicked(this, new EventArgs());
        }

        public FileTreeViewItem.FileTreeItemType CustomButton2Type
        {
            get { return _CustomButton2Type; }
            set { _CustomButton2Type = value; }
        }

        public string CustomButton2Text
        {
            get { return VistaButtonCustom2.ButtonText; }
            set
            {
                VistaButtonCustom2.ButtonText = value;
                UpdatePanelButtons();
            }
        }
        public event EventHandler OnCustomButton2Clicked;
        private void VistaButtonCustom2_Click(object sender, EventArgs e)
        {
            if (OnCustomButton2Clicked != null)
                OnCustomButton2Clicked(this, new EventArgs());
        }

        public FileTreeViewItem.FileTreeItemType CustomButton3Type
        {
            get { return _CustomButton3Type; }
            set { _CustomButton3Type = value; }
        }

        public string CustomButton3Text
        {
            get { return VistaButtonCustom3.ButtonText; }
            set
            {
                VistaButtonCustom3.ButtonText = value;
                UpdatePanelButtons();
            }
        }
        public event EventHandler OnCustomButton3Clicked;
        private void VistaButtonCustom3_Click(object sender, EventArgs e)
        {
            if (OnCustomButton3Clicked != null)
                OnCustomButton3Clicked(this, new EventArgs());
        }


        /// <summary>
        /// Shows each custom button that has text, sizes the panel to the sum of their widths and
        /// hides it when none are shown; two visible 163-pixel buttons give a 326-pixel panel. It
        /// then sets their Enabled state from the selected item type, using None when nothing is
        /// selected.
        /// </summary>
        private void UpdatePanelButtons()
        {
            VistaButtonCustom1.Visible = !string.IsNullOrEmpty(VistaButtonCustom1.ButtonText);
            VistaButtonCustom2.Visible = !string.IsNullOrEmpty(VistaButtonCustom2.ButtonText);
            VistaButtonCustom3.Visible = !string.IsNullOrEmpty(VistaButtonCustom3.ButtonText);
            int CustomButtonsWidth = 0;
            if( VistaButtonCustom1.Visible)
                CustomButtonsWidth += VistaButtonCustom1.Width;
            if (VistaButtonCustom2.Visible)
                CustomButtonsWidth += VistaButtonCustom2.Width;
            if (VistaButtonCustom3.Visible)
                CustomButtonsWidth += VistaButtonCustom3.Width;
            if(CustomButtonsWidth > 0)
            {
                PanelCustomButtons.Width = CustomButtonsWidth;
                PanelCustomButtons.Visible = true;
            }
            else
                PanelCustomButtons.Visible = false;

            InterfaceFileTreeViewItem Item = SelectedItem;
            if (Item != null)
            {
                UpdateControlStatus(VistaButtonCustom1, CustomButton1Type, Item.ItemType);
                UpdateControlStatus(VistaButtonCustom2, CustomButton2Type, Item.ItemType);
                UpdateControlStatus(VistaButtonCustom3, CustomButton3Type, Item.ItemType);
            }
            else
            {
                UpdateControlStatus(VistaButtonCustom1, CustomButton1Type, FileTreeViewItem.FileTreeItemType.None);
                UpdateControlStatus(VistaButtonCustom2, CustomButton2Type, FileTreeViewItem.FileTreeItemType.None);
                UpdateControlStatus(VistaButtonCustom3, CustomButton3Type, FileTreeViewItem.FileTreeItemType.None);
            }
        }
        #endregion

        /// <summary>
        /// Enables or disables the Browse/Refresh panel and the folder path box together.
        /// </summary>
        public bool FileButtonsEnabled
        {
            get { return PanelFileButtons.Enabled; }
            set {
                PanelFileButtons.Enabled = value;
                PanelFolder.Enabled = value;
            }
        }

        public event EventHandler<FileTreeViewEventArgs> OnItemSelected;
        /// <summary>
        /// With ItemType None the control's Enabled state is left as it is; otherwise it is enabled
        /// only when the current type matches, so a Folder-type button is disabled while a file is
        /// selected.
        /// </summary>
        private void UpdateControlStatus(System.Windows.Forms.Control Item, FileTreeViewItem.FileTreeItemType ItemType, FileTreeViewItem.FileTreeItemType CurrentType)
        {
            if (ItemType == FileTreeViewItem.FileTreeItemType.None)
                return;
            if (ItemType == CurrentType)
                Item.Enabled = true;
            else
                Item.Enabled = false;
        }

        private void UpdateControlStatus(System.Windows.Forms.ToolStripItem Item, FileTreeViewItem.FileTreeItemType ItemType, FileTreeViewItem.FileTreeItemType CurrentType)
        {
            if (ItemType == FileTreeViewItem.FileTreeItemType.None)
                return;
            if (ItemType == CurrentType)
                Item.Enabled = true;
            else
                Item.Enabled = false;
        }

        /// <summary>
        /// Each selection recomputes label editing, the Add/Remove items, the custom buttons and
        /// Refresh from the selected item's type, then records LastLocation and raises
        /// OnItemSelected. A node without an item disables Add, Remove and Refresh and clears
        /// LastLocation.
        /// </summary>
        private void TreeViewCtrl_AfterSelect(object sender, TreeViewEventArgs e)
        {
            InterfaceFileTreeViewItem Item = SelectedItem; 
            if(Item != null )
            {
                TreeViewCtrl.LabelEdit = LabelEdit && (Item.ItemType == FileTreeViewItem.FileTreeItemType.File);
                RemoveItemToolStripMenuItem.Enabled = FileAddRemove && (Item.ItemType == FileTreeViewItem.FileTreeItemType.File);
                AddItemToolStripMenuItem.Enabled = FileAddRemove && (Item.ItemType == FileTreeViewItem.FileTreeItemType.Folder);
                UpdateControlStatus(VistaButtonCustom1, CustomButton1Type, Item.ItemType);
                UpdateControlStatus(VistaButtonCustom2, CustomButton2Type, Item.ItemType);
                UpdateControlStatus(VistaButtonCustom3, CustomButton3Type, Item.ItemType);
                UpdateControlStatus(VistaButtonUpdate, FileTreeViewItem.FileTreeItemType.Folder, Item.ItemType);

                _LastLocation = Item.FullFileName;

                if( OnItemSelected != null)
                {
                    OnItemSelected(this, new FileTreeViewEventArgs(Item));
                }
            }
            else
            {
                RemoveItemToolStripMenuItem.Enabled = false;
                AddItemToolStripMenuItem.Enabled = false;
                VistaButtonUpdate.Enabled = false;
                _LastLocation = string.Empty;
            }
        }

        public event EventHandler<FileTreeViewEventArgs> OnItemChecked;
        /// <summary>
        /// Sets every descendant first and then the node itself, so a folder ends with its whole
        /// subtree in the same state.
        /// </summary>
        private void SetNodeChecked(TreeNode ParentNode, bool Checked)
        {
            for (TreeNode ChildNode = ParentNode.FirstNode; ChildNode != null; ChildNode = ChildNode.NextNode)
                SetNodeChecked(ChildNode, Checked);
            ParentNode.Checked = Checked;
        }

        private void TreeViewCtrl_AfterCheck(object sender, TreeViewEventArgs e)
        {
            // The handler unhooks itself while it runs because SetNodeChecked changes Checked on
            // descendants, which would otherwise re-enter this handler once per node; the finally
            // block hooks it back even after an error.
            TreeViewCtrl.AfterCheck -= TreeViewCtrl_AfterCheck; 
            try
            {
                if (e.Node != null)
                {
                    if (e.Node.Tag is InterfaceFileTreeViewItem)
                    {
                        InterfaceFileTreeViewItem Item = e.Node.Tag as InterfaceFileTreeViewItem;
                        if (Item.ItemType == FileTreeViewItem.FileTreeItemType.Folder)
                            SetNodeChecked(e.Node, e.Node.Checked);
                        else if (Item.ItemType == FileTreeViewItem.FileTreeItemType.File)
                        {
                            // A checked file uses image 3 for both states; unchecking returns it
                            // to image 2, with 3 kept as the selected image.
                            if (e.Node.Checked)
                            {
                                e.Node.ImageIndex = 3;
                                e.Node.SelectedImageIndex = 3;
                            }
                            else
                            {
                                e.Node.ImageIndex = 2;
                                e.Node.SelectedImageIndex = 3;
                            }
                        }
                        // Selecting the checked node runs TreeViewCtrl_AfterSelect, so the buttons
                        // and LastLocation follow the last node whose check changed.
                        TreeViewCtrl.SelectedNode = e.Node;
                        if (OnItemChecked != null)
                        {
                            OnItemChecked(this, new FileTreeViewEventArgs(Item));
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                AccessoryLibrary.ShowException(ex);
            }
            finally
            {
                TreeViewCtrl.AfterCheck += TreeViewCtrl_AfterCheck;
            }
        }

        public event EventHandler<FileTreeViewEventArgs> OnTreeDoubleClick;
        private void TreeViewCtrl_DoubleClick(object sender, EventArgs e)
        {
            if (OnTreeDoubleClick != null)
                OnTreeDoubleClick(this, new FileTreeViewEventArgs(SelectedItem));
        }

        public bool LabelEdit
        {
            get { return _LabelEdit; }
            set { _LabelEdit = value; }
        }

        private void TreeViewCtrl_AfterLabelEdit(object sender, NodeLabelEditEventArgs e)
        {
            // A null Label means the edit ended with no change, and a blank one is refused as
            // well; both leave the name on disk as it was.
            if (e.Label == null || string.IsNullOrEmpty(e.Label.Trim()))
               e.CancelEdit = true; 
            if (!e.CancelEdit)
            {
                if (e.Node.Tag is InterfaceFileTreeViewItem)
                {
                    InterfaceFileTreeViewItem Item = e.Node.Tag as InterfaceFileTreeViewItem;
                    if (Item.ItemType != FileTreeViewItem.FileTreeItemType.File)
                    {
                        e.CancelEdit = true;
                        return;
                    }
                    string NewLabel = e.Label;
                    // The original extension is kept: with data.mca, entering report gives
                    // report.mca, while entering report.txt gives report.txt.mca because the
                    // extensions differ.
                    if (System.IO.Path.GetExtension(NewLabel) != System.IO.Path.GetExtension(Item.FileName))
                        NewLabel += System.IO.Path.GetExtension(Item.FileName);
                    // The new name is placed in the item's current folder, so a rename never moves
                    // a file to another folder.
                    NewLabel = System.IO.Path.Combine(Item.FolderName, NewLabel);
                    try
                    {
                        File.Move(Item.FullFileName, NewLabel);
                        // The item's path is updated only after File.Move succeeds; on failure the
                        // edit is cancelled and the node keeps its old text.
                        Item.FullFileName = NewLabel;
                        e.Node.Text = Item.FileName;
                        if (OnItemSelected != null)
                        {
                            OnItemSelected(this, new FileTreeViewEventArgs(Item));
                        }
                    }
                    catch (Exception ex)
                    {
                        e.CancelEdit = true;
                        AccessoryLibrary.ShowException(ex);
                    }
                }
            }
        }

        /// <summary>
        /// Works only on a selected folder: writes a new file named after the current time
        /// (yyyyMMddHHmmss) with the extension taken from FileSearchOption, then rescans that
        /// folder so it shows up.
        /// </summary>
        public void AddNewItem()
        {
            InterfaceFileTreeViewItem Item = SelectedItem;
            if (Item != null)
            {
                if (Item.ItemType == FileTreeViewItem.FileTreeItemType.Folder)
                {
                    // With the pattern *.mca the extension is .mca; an empty pattern yields a name
                    // without an extension.
                    string NewItemName = DateTime.Now.ToString("yyyyMMddHHmmss") + System.IO.Path.GetExtension(FileSearchOption);
                    NewItemName = System.IO.Path.Combine(Item.FullFileName , NewItemName);
                    AsciiIniControl NewIni = new AsciiIniControl();
                    NewIni.SaveToFile(NewItemName);
                    SearchFiles(TreeViewCtrl.SelectedNode, Item.FullFileName,SearchSubFolder);
                }
            }
        }

        private void AddItemToolStripMenuItem_Click(object sender, EventArgs e)
        {
            AddNewItem();
        }

        private void RemoveItemToolStripMenuItem_Click(object sender, EventArgs e)
        {
            InterfaceFileTreeViewItem Item = SelectedItem;
            if (Item != null)
            {
                // The dialog is shown only for a file node whose file still exists on disk;
                // otherwise nothing happens.
                if ((Item.ItemType == FileTreeViewItem.FileTreeItemType.File) && File.Exists(Item.FullFileName))
                {
                    if (MessageBox.Show("Delete File : " + System.IO.Path.GetFileName(Item.FullFileName) + "?", "Delete File", MessageBoxButtons.OKCancel, MessageBoxIcon.Warning) == DialogResult.OK)
                    {
                        try
                        {
                            File.Delete(Item.FullFileName);
                            // After the delete, the parent folder is rescanned from disk and
                            // selected, so the deleted node is replaced along with its siblings.
                            TreeNode PNode = TreeViewCtrl.SelectedNode.Parent;
                            if (PNode != null)
                            {
                                InterfaceFileTreeViewItem PItem = PNode.Tag as InterfaceFileTreeViewItem;
                                SearchFiles(PNode, PItem.FullFileName,SearchSubFolder);
                                TreeViewCtrl.SelectedNode = PNode;
                            }
                        }
                        catch (Exception ex)
                        {
                            AccessoryLibrary.ShowException(ex);
                        }
                    }
                }


            }
        }

        /// <summary>
        /// Opens the folder of a selected file, or the selected folder's own path, by starting it
        /// as a process.
        /// </summary>
        private void FileExplorerToolStripMenuItem_Click(object sender, EventArgs e)
        {
            InterfaceFileTreeViewItem Item = SelectedItem;
            if (Item != null)
            {
                string FolderPath = string.Empty;
                switch (Item.ItemType)
                {
                    case FileTreeViewItem.FileTreeItemType.File:
                        FolderPath = System.IO.Path.GetDirectoryName(Item.FullFileName);
                        break;
                    default:
                        FolderPath = Item.FullFileName;
                        break;
                }
                System.Diagnostics.Process.Start(FolderPath);
            }
        }

        /// <summary>
        /// The tree is set to owner-draw its text, and this handler asks for the default drawing on
        /// every node, so nodes look the same as without owner-draw.
        /// </summary>
        private void TreeViewCtrl_DrawNode(object sender, DrawTreeNodeEventArgs e)
        {
            e.DrawDefault = true;
        }

        /// <summary>
        /// Pressing Enter in the folder box rebuilds the tree from the typed path when that folder
        /// exists; a path that does not exist is ignored without a message.
        /// </summary>
        private void MaskedTextBoxFolder_KeyUp(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                if (System.IO.Directory.Exists(MaskedTextBoxFolder.Text))
                {
                    RootPath = MaskedTextBoxFolder.Text;
                    SearchFiles();
                }
            }
        }

    }
}

using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using JalmeRa.DataFile;

namespace JalmeRa.DataFile {
    [ToolboxItem(true)]

    public class TreeViewEvtSelector : TreeViewSass0000FolderAndFiles {
        private IContainer components;

        public TreeViewEvtSelector() {
            InitializeComponent();
        }

        public TreeNode UnitNode { get; private set; }
        
        /// <summary>
        /// Each call clears the tree and rebuilds it under one root named by UnitNodeCtrl.UnitName,
        /// which is tagged with a fresh FolderUnit FileNodeControl and then filled by
        /// BuildUnitFolderTree.
        /// </summary>
        public void InitUnitNode(FileNodeControl UnitNodeCtrl, FileNodeControl SelectedNodeCtrl) {
            TreeViewCtrl.Nodes.Clear();
            UnitNode = TreeViewCtrl.Nodes.Add(UnitNodeCtrl.UnitName);
            SetupImageIndex(UnitNode, FileNodeControl.FileNodeType.FolderUnit);
            UnitNode.Tag = new FileNodeControl(UnitNode, FileNodeControl.FileNodeType.FolderUnit, UnitNodeCtrl.FullPath, UnitNodeCtrl.UnitModel, "");
            BuildUnitFolderTree(UnitNode);
            UnitNode.Expand();
        }

        public event EventHandler<TreeViewEventArgs> OnNodeChecked;

        /// <summary>
        /// Passes AfterCheck on to OnNodeChecked subscribers unchanged; when none are attached, the
        /// check is ignored.
        /// </summary>
        private void TreeViewCtrl_AfterCheck(object sender, TreeViewEventArgs e) {
            if (OnNodeChecked != null) {
                OnNodeChecked(sender, e);
            }
        }

        /// <summary>
        /// The components container is released only on an explicit dispose, before the base
        /// control cleans up.
        /// </summary>
        protected override void Dispose(bool disposing) {
            if (disposing && components != null) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Wires AfterCheck to the forwarder above and assigns key names to the six IconList images
        /// loaded from resources.
        /// </summary>
        private void InitializeComponent() {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(TreeViewEvtSelector));
            this.SuspendLayout();
            // 
            // TreeViewCtrl
            // 
            this.TreeViewCtrl.LineColor = Color.Black;
            this.TreeViewCtrl.Size = new Size(395, 565);
            this.TreeViewCtrl.AfterCheck += new TreeViewEventHandler(this.TreeViewCtrl_AfterCheck);
            // 
            // IconList
            // 
            this.IconList.ImageStream = (ImageListStreamer)resources.GetObject("IconList.ImageStream");
            this.IconList.Images.SetKeyName(0, "folder.ico");
            this.IconList.Images.SetKeyName(1, "processor.ico");
            this.IconList.Images.SetKeyName(2, "drive.ico");
            this.IconList.Images.SetKeyName(3, "file_extension_dat.ico");
            this.IconList.Images.SetKeyName(4, "file_extension_xls.ico");
            this.IconList.Images.SetKeyName(5, "file_extension_txt.ico");
            // 
            // TreeViewEvtSelector
            // 
            this.AutoScaleDimensions = new SizeF(7F, 14F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Name = "TreeViewEvtSelector";
            this.ResumeLayout(false);
        }
    }
}

/*
 * Adds a search box above the inherited tree. Typing text fills a second tree view with a flat
 * list of every node under RootNode whose text contains it, and selecting one of those results
 * selects its source node in TreeViewCtrl. Both tree views fill the same area, and whichever is
 * brought to front is the one shown. Each result keeps its source node in Tag, which is the only
 * link between the two trees. Clearing the text empties the results and brings the main tree back.
 */
using System;
using System.Windows.Forms;

namespace JalmeRa
{
#pragma warning disable 1591

    [System.ComponentModel.ToolboxItem(false)]
    public partial class TreeViewSass0030Search : TreeViewSass0020DataOutPut
    {
        #region Constructors

        public TreeViewSass0030Search()
        {
            InitializeComponent();
            // Both trees take up the same space, and the main tree starts in front.
            this.TreeViewSearch.Dock = System.Windows.Forms.DockStyle.Fill;
            this.TreeViewCtrl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.TreeViewCtrl.BringToFront();
        }

        #endregion Constructors

        private void TreeViewSearch_DrawNode(object sender, DrawTreeNodeEventArgs e)
        {
            e.DrawDefault = true;
        }

        #region Panel

        public bool PanelSearchVisible
        {
            get { return this.PanelSearch.Visible; }
            set { this.PanelSearch.Visible = value; }
        }

        void ButtonClearSearch_Click(object sender, EventArgs e)
        {
            // Setting the text raises TextChanged, which empties the results and shows the main
            // tree again.
            this.MaskedTextBoxSearch.Text = string.Empty;
        }

        private void MaskedTextBoxSearch_TextChanged(object sender, EventArgs e)
        {
            if (string.IsNullOrEmpty(MaskedTextBoxSearch.Text))
            {
                TreeViewSearch.Nodes.Clear();
                TreeViewCtrl.BringToFront();
                return;
            }

            try
            {
                // Selection syncing is detached while the results are rebuilt, so clearing and
                // adding nodes cannot move the main tree's selection; finally reattaches it even
                // after an exception.
                TreeViewSearch.AfterSelect -= this.TreeViewSearch_AfterSelect;
                TreeViewSearch.Nodes.Clear();
                this.SearchAndBuild(this.RootNode, MaskedTextBoxSearch.Text);
            }
            catch (Exception Ex)
            {
                ClassLibraryBase.AccessoryLibrary.ShowException(Ex);
            }
            finally
            {
                TreeViewSearch.BringToFront();
                TreeViewSearch.AfterSelect += this.TreeViewSearch_AfterSelect;
                this.TreeViewCtrl.SelectedNode = this.RootNode; // Trigger After_Select_Node
            }
        }

        /// <summary>
        /// Walks depth-first in tree order, testing each node below ParentNode but not ParentNode
        /// itself, and keeps searching inside matches. The test is a case-sensitive substring
        /// match: "A1" matches "A10" and "XA1" but not "a1".
        /// </summary>
        private void SearchAndBuild(TreeNode ParentNode, string FilterID)
        {
            for (TreeNode NodeX = ParentNode.FirstNode; NodeX != null; NodeX = NodeX.NextNode)
            {
                if (NodeX.Text.IndexOf(FilterID) >= 0)
                {
                    TreeNode X = TreeViewSearch.Nodes.Add(NodeX.Text);
                    X.Tag = NodeX;
                    X.ImageIndex = 3;
                    X.SelectedImageIndex = 3;
                }
                SearchAndBuild(NodeX, FilterID);
            }
        }

        private void TreeViewSearch_AfterSelect(object sender, TreeViewEventArgs e)
        {
            if (e.Node != null)
            {
                // Only result nodes carry a TreeNode in their Tag, and selecting one moves the
                // main tree's selection to its source node.
                if (e.Node.Tag is TreeNode)
                {
                    TreeViewCtrl.SelectedNode = (TreeNode)e.Node.Tag;
                }
            }
        }
        #endregion Panel
    }
}

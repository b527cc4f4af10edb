/*
 * A two-level tree for choosing a device: top nodes are unit models and their children are units
 * loaded from INI setting files. BuildTree rebuilds the whole tree each time ModelFilter is set.
 * It first adds one node per allowed model, then attaches each user INI file to its model node
 * through AddUnit. Every node's Tag holds a UnitNodeControl, and the select handler treats a node
 * with a blank UnitName as a model node. Selections are passed on through the AfterSelect event,
 * and the delete menu is attached only while a unit node is selected.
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
    /// <summary>
    /// This class provides a user control for selecting different model and unit list.
    /// The list is describled by two layers, model and its units.
    /// </summary>
    public class UnitSelectControl : UserControlBase
    {
        /// <summary>
        /// Models to show; null or an empty array shows every model.
        /// </summary>
        private UnitModelType[] _ModelFilter = null;
        private IContainer components = null;
        private TreeView TreeViewCtrl;
        private ContextMenuStrip ContextMenuStripCtrl;
        private ToolStripMenuItem DeleteToolStripMenuItem;

        public UnitSelectControl()
        {
            InitializeComponent();
        }

        private void TreeViewUnit_DrawNode(object sender, DrawTreeNodeEventArgs e)
        {
            // The tree is set to owner-draw text, yet every node is handed back to the default
            // renderer.
            e.DrawDefault = true;

        }

        public UnitModelType[] ModelFilter
        {
            get { return _ModelFilter; }
            // Setting the filter rebuilds the tree at once, even when the same array is assigned
            // again.
            set
            {
                _ModelFilter = value;
                BuildTree();
            }
        }

        /// <summary>
        /// Build the tree view with two rul: Top node is device series and second node is device itself
        /// The device series are limited by ModelFilter and the devices are read from the unit setting files.
        /// </summary>
        public void BuildTree()
        {
            // 暫停TV狀態檢查程序
            TreeViewCtrl.AfterSelect -= TreeViewCtrl_AfterSelect;

            // AfterSelect stays detached while nodes are cleared and added, so the rebuild raises
            // no selection callbacks; the finally block reattaches it even after an exception.
            try
            {

                this.TreeViewCtrl.Nodes.Clear();


                //--------------------------------------------
                // 註冊機型信息
                foreach (UnitModelType Model in Enum.GetValues(typeof(UnitModelType)))
                {
                    // NONE and End are skipped; every other enum value is a candidate model.
                    if (Model != UnitModelType.NONE && Model != UnitModelType.End)
                    {
                        // For example, with a filter of two models, any third model is not found
                        // in the loop and gets no top node.
                        bool Exist = (ModelFilter == null || ModelFilter.Length == 0);
                        if (!Exist)
                        {
                            // Model instance玩調用此元件時，可以決定顯示部分或是全部
                            foreach (UnitModelType modeltype in ModelFilter)
                            {
                                if (modeltype == Model)
                                {
                                    Exist = true;
                                    break;
                                }
                            }
                        }

                        if (Exist)
                        {
                            String ModelName = Model.ToModelName();
                            TreeNode MTN = TreeViewCtrl.Nodes.Add(ModelName);

                            // A placeholder with no unit name and a disabled connection; if the
                            // model's own INI file exists, the object loaded from it becomes the
                            // Tag instead.
                            UnitNodeControl UnitCtrl = new UnitNodeControl(Model, String.Empty,
                                new ConnectInfoType(ConnectType.DISABLED));

                            String FullPath = UnitCtrl.GetIniFileName();
                            if (File.Exists(FullPath) == true)
                            {
                                UnitCtrl = UnitNodeControl.LoadFromINI(FullPath);
                            }
                            MTN.Tag = UnitCtrl;
                        }

                    }
                }

                //--------------------------------------------
                // 讀取使用者設定檔案
                foreach (string FullPath in Directory.GetFiles(UtilityFunc.UnitIniFolder, "*.INI"))
                {
                    // Paths that contain the model INI marker hold model settings already read
                    // above; all others are treated as user units.
                    if (!FullPath.Contains(UnitNodeControl.ModelIniFileNameID))
                    {
                        UnitNodeControl UnitCtrl = UnitNodeControl.LoadFromINI(FullPath);
                        // A null result from loading is skipped, so an unreadable file adds no
                        // node.
                        if (UnitCtrl != null)
                            AddUnit(UnitCtrl);
                    }
                }


                // Expanded so all units are visible without clicking.
                TreeViewCtrl.ExpandAll();
            }
            catch (Exception ex)
            {
                // Any failure, such as a missing settings folder, is shown to the user, and the
                // tree keeps the nodes added before it.
                AccessoryLibrary.ShowException(ex);
            }
            finally
            {
                //啟動TV狀態檢查程序
                TreeViewCtrl.AfterSelect += TreeViewCtrl_AfterSelect;
            }
        }

        /// <summary>
        /// Add the unit into list.
        /// </summary>
        /// <param name="NewUnitCtrl">A new unit to be appended.</param>
        private void AddUnit(UnitNodeControl NewUnitCtrl)
        {
            // Looks for the top node with the same model, then reuses the child with the same unit
            // name or adds a new one; in both cases the new object replaces the child's Tag. A
            // unit whose model has no top node, such as one excluded by ModelFilter, is not added.
            TreeNode UnitTn = null;
            //
            // 註冊機器名稱
            foreach (TreeNode UN in TreeViewCtrl.Nodes)
            {
                if (UN.Tag is UnitNodeControl)
                {
                    UnitNodeControl UnitCtrl = UN.Tag as UnitNodeControl;
                    //
                    // 比對機種型號是否相符比對完畢及可以順序加入裝置
                    if (NewUnitCtrl.UnitModel == UnitCtrl.UnitModel)
                    {
                        // 檢查是否為舊裝置
                        foreach (TreeNode UN2 in UN.Nodes)
                        {
                            if (UN2.Tag is UnitNodeControl && (UN2.Tag as UnitNodeControl).UnitName == NewUnitCtrl.UnitName)
                            {
                                UnitTn = UN2;
                                break;
                            }
                        }
                        // 檢查是否為新增裝置
                        if (UnitTn == null)
                        {
                            UnitTn = UN.Nodes.Add(NewUnitCtrl.UnitName);
                        }
                        // 將Tag替換為新裝置資訊
                        UnitTn.Tag = NewUnitCtrl;
                        // Only the first model node with a matching model is used.
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// Select the target unit.
        /// </summary>
        /// <param name="UnitCtrl">Target unit to be selected.</param>
        public void SelectUnit(UnitNodeControl UnitCtrl)
        {
            // Stops at the first model node with a matching model, whether or not a unit with that
            // name is found, and leaves the selection unchanged if none is found.
            foreach (TreeNode MN in TreeViewCtrl.Nodes)
            {
                if (MN.Tag is UnitNodeControl)
                {
                    UnitNodeControl ModelCtrl = MN.Tag as UnitNodeControl;
                    //
                    // 比對機種型號是否相符比對完畢及可以順序加入裝置
                    if (UnitCtrl.UnitModel == ModelCtrl.UnitModel)
                    {
                        // 檢查是否為舊裝置
                        foreach (TreeNode UN in MN.Nodes)
                        {
                            if (UN.Tag is UnitNodeControl && (UN.Tag as UnitNodeControl).UnitName == UnitCtrl.UnitName)
                            {
                                // Setting SelectedNode raises AfterSelect, so subscribers are
                                // notified just as for a click.
                                TreeViewCtrl.SelectedNode = UN;
                                return;
                            }
                        }
                        return;
                    }
                }
            }
        }

        /// <summary>
        /// After selecting the node in list, this function will call back the user function because AfterSelect has been covered.
        /// </summary>
        public event EventHandler<EventArgsUnitNodeControl> AfterSelect;
        /// <summary>
        /// Nodes whose Tag is not a UnitNodeControl raise no event.
        /// </summary>
        private void TreeViewCtrl_AfterSelect(object sender, TreeViewEventArgs e)
        {
            if (e.Node.Tag is UnitNodeControl)
            {
                UnitNodeControl UnitCtrl = e.Node.Tag as UnitNodeControl;

                // A blank unit name marks the model layer, where delete does not apply, so the
                // context menu is removed.
                if (String.IsNullOrWhiteSpace(UnitCtrl.UnitName))
                {
                    // For Model Layer
                    TreeViewCtrl.ContextMenuStrip = null;
                }
                else
                {
                    // For Unit Layer
                    TreeViewCtrl.ContextMenuStrip = ContextMenuStripCtrl;
                }

                if (AfterSelect != null)
                    AfterSelect(this, new EventArgsUnitNodeControl(UnitCtrl));

            }

        }

        /// <summary>
        /// Delete the setting file of the selected unit and remove it from the tree view.
        /// </summary>
        private void DeleteToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The setting file is deleted first, and the node is removed only if DeleteINI returns
            // true, so a failed delete leaves the tree unchanged.
            if (TreeViewCtrl.SelectedNode != null)
            {
                if (TreeViewCtrl.SelectedNode.Tag is UnitNodeControl)
                {
                    if ((TreeViewCtrl.SelectedNode.Tag as UnitNodeControl).DeleteINI())
                        TreeViewCtrl.SelectedNode.Remove();
                }
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// HideSelection is turned off so the chosen unit stays highlighted after focus moves to
        /// another control.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new Container();
            this.TreeViewCtrl = new TreeView();
            this.ContextMenuStripCtrl = new ContextMenuStrip(this.components);
            this.DeleteToolStripMenuItem = new ToolStripMenuItem();
            this.ContextMenuStripCtrl.SuspendLayout();
            this.SuspendLayout();
            //
            // TreeViewCtrl
            //
            this.TreeViewCtrl.BorderStyle = BorderStyle.None;
            this.TreeViewCtrl.Dock = DockStyle.Fill;
            this.TreeViewCtrl.DrawMode = TreeViewDrawMode.OwnerDrawText;
            this.TreeViewCtrl.HideSelection = false;
            this.TreeViewCtrl.HotTracking = true;
            this.TreeViewCtrl.Location = new Point(6, 6);
            this.TreeViewCtrl.Name = "TreeViewCtrl";
            this.TreeViewCtrl.Size = new Size(298, 480);
            this.TreeViewCtrl.TabIndex = 0;
            this.TreeViewCtrl.DrawNode += new DrawTreeNodeEventHandler(this.TreeViewUnit_DrawNode);
            this.TreeViewCtrl.AfterSelect += new TreeViewEventHandler(this.TreeViewCtrl_AfterSelect);
            //
            // ContextMenuStripCtrl
            //
            this.ContextMenuStripCtrl.Items.AddRange(new ToolStripItem[] {
            this.DeleteToolStripMenuItem});
            this.ContextMenuStripCtrl.Name = "ContextMenuStripCtrl";
            this.ContextMenuStripCtrl.Size = new Size(193, 26);
            //
            // DeleteToolStripMenuItem
            //
            this.DeleteToolStripMenuItem.Name = "DeleteToolStripMenuItem";
            this.DeleteToolStripMenuItem.Size = new Size(192, 22);
            this.DeleteToolStripMenuItem.Text = "Delete Selected Device";
            this.DeleteToolStripMenuItem.Click += new EventHandler(this.DeleteToolStripMenuItem_Click);
            //
            // UnitSelectControl
            //
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.AutoScroll = true;
            this.Controls.Add(this.TreeViewCtrl);
            this.Name = "UnitSelectControl";
            this.Padding = new Padding(6);
            this.Size = new Size(310, 492);
            this.ContextMenuStripCtrl.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }

}

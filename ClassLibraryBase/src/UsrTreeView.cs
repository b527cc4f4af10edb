/*
 * Wraps a TreeView with Add, Del and Reload buttons and passes tree and button actions on as its
 * own events. CurrentNode holds the node that Add appends to, and AfterSelect keeps it in step
 * with the tree's selection. Init builds the root node that Add falls back to, so it has to run
 * before Add is used. Each Before event carries a Cancel flag that a handler can set to stop the
 * add or delete. Drag events are packed into TreeViewDragData, which holds the dragged TreeNode,
 * the node under the cursor and the original arguments.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.Windows.Forms;

namespace ClassLibraryBase
{
  [ToolboxItem(true)]
  public partial class UsrTreeView : UserControlBase
  {

    /// <summary>
    /// Node that Add appends children to; set by Init, AfterSelect and Del, and null before any of
    /// these run.
    /// </summary>
    private TreeNode CurrentNode = null;
    /// <summary>
    /// Set only by Init, so it stays null until Init is called.
    /// </summary>
    protected TreeNode _RootNode = null;
    
    
    public event EventHandler OnReload;

    public event EventHandler<TreeViewEventArgs> AfterSelect;

    public event EventHandler<TreeViewBeforeAddDelEventArgs> BeforeAddNode;

    public event EventHandler<TreeViewEventArgs> AfterAddNode;

    public event EventHandler<TreeViewBeforeAddDelEventArgs> BeforeDelNode;

    public event EventHandler AfterDelNode;

    public event EventHandler<ItemDragEventArgs> OnUsrItemDrag;

    public event EventHandler<TreeViewDragEventArgs> OnUsrDragDrop;

    public event EventHandler<TreeViewDragEventArgs> OnUsrDragEnter;

    public event EventHandler<TreeViewDragEventArgs> OnUsrDragOver;

    public bool TreeViewAllowDrop
    {
      get
      {
        return TreeViewSystem.AllowDrop;
      }
      set
      {
        TreeViewSystem.AllowDrop = value;
      }
    }

    private String _DefaultNewSiteName = "New";

    public UsrTreeView()
    {
      InitializeComponent();
    }

    private void PanelButtons_Resize(object sender, EventArgs e)
    {
      // Buttons 65, 65 and 64 wide give 194 / 3 = 64 by integer division, so Add and Del become 64
      // each; Reload is docked Fill and takes whatever width is left.
      Int32 Width = (VistaButtonAdd.Width + VistaButtonDel.Width + VistaButtonReload.Width);
      Width = Width / 3;
      VistaButtonAdd.Width = Width;
      VistaButtonDel.Width = Width;
    }
    /// <summary>
    /// Get/Set the current node
    /// </summary>
    public TreeNode SelectedNode
    {
      get
      {
        return TreeViewSystem.SelectedNode;
      }
      set
      {
        TreeViewSystem.SelectedNode = value;
      }
    }

    public TreeNode RootNode
    { 
      get 
      {
        return _RootNode;
      }
    }

    public void SetButton(Boolean AddEnabled, Boolean DelEnabled)
    {
      VistaButtonAdd.Enabled = AddEnabled;
      VistaButtonDel.Enabled = DelEnabled;
      // Reload is enabled whenever at least one of Add or Del is.
      VistaButtonReload.Enabled = (AddEnabled | DelEnabled);
    }
    /// <summary>
    /// Init with default root node "Root"
    /// </summary>
    public void Init()
    {
      // The text is the enum name and the Tag is the enum value, so handlers can recognise the
      // root by its Tag; calling Init again adds another root, and _RootNode then points to the
      // new one.
      _RootNode = new TreeNode(UsrTreeViewNodeType.Root.ToString());
      _RootNode.Tag = UsrTreeViewNodeType.Root;
      TreeViewSystem.Nodes.Add(_RootNode);
      CurrentNode = _RootNode;
      TreeViewSystem.SelectedNode = _RootNode;
    }

    /// <summary>
    /// Get/Set the name used for New Node
    /// </summary>
    public String DefaultNewSiteName
    {
      get 
      { 
        return _DefaultNewSiteName; 
      }
      set 
      { 
        _DefaultNewSiteName = value; 
      }
    }

    public void Sort()
    {
      TreeViewSystem.Sort();
    }

    #region Events

    private void VistaButtonReload_Click(object sender, EventArgs e)
    {
      if (OnReload != null)
        OnReload(this, new EventArgs());
    }

    private void VistaButtonAdd_Click(object sender, EventArgs e)
    {
      // With nothing selected the root from Init is used, so Init must run before Add is clicked.
      if (CurrentNode == null)
        CurrentNode = _RootNode;

      TreeViewBeforeAddDelEventArgs EventArgs = new TreeViewBeforeAddDelEventArgs(CurrentNode);

      if (BeforeAddNode != null)
        BeforeAddNode(this, EventArgs);

      // A handler that sets Cancel stops the add before any node is created.
      if (EventArgs.Cancel == true)
        return;

      TreeNode Node = new TreeNode(_DefaultNewSiteName);
      CurrentNode.Nodes.Add(Node);

      if (AfterAddNode!=null)
        AfterAddNode(this, new TreeViewEventArgs(Node));

      // Selecting the new node raises AfterSelect, which moves CurrentNode to it, so the next Add
      // nests below it.
      TreeViewSystem.SelectedNode = Node;
    }

    private void VistaButtonDel_Click(object sender, EventArgs e)
    {
      // Delete acts on the tree's current selection rather than on the stored CurrentNode.
      CurrentNode = TreeViewSystem.SelectedNode;
      TreeViewBeforeAddDelEventArgs EventArgs = new TreeViewBeforeAddDelEventArgs(CurrentNode);

      if (BeforeDelNode != null)
        BeforeDelNode(this, EventArgs);

      if (EventArgs.Cancel == true)
        return;

      // A top-level node has no Parent, so it is never removed and AfterDelNode is not raised for
      // it.
      if (CurrentNode.Parent != null)
      {
        CurrentNode.Parent.Nodes.Remove(CurrentNode);

        if (AfterDelNode != null)
          AfterDelNode(this, new EventArgs());
      }

      // Reads the selection again, because removing the node can change it.
      CurrentNode = TreeViewSystem.SelectedNode;
    }

    private void TreeViewSystem_AfterSelect(object sender, TreeViewEventArgs e)
    {
      CurrentNode = TreeViewSystem.SelectedNode;

      if (AfterSelect !=null)
        AfterSelect(this, new TreeViewEventArgs(CurrentNode));
    }
    
    private void TreeViewSystem_DragDrop(object sender, DragEventArgs e)
    {
      // The drag arguments hold screen coordinates, so they are converted to client coordinates
      // for GetNodeAt, which returns null over empty space.
      Point PointInClient = TreeViewSystem.PointToClient(new Point(e.X, e.Y));
      TreeNode TargetNode = TreeViewSystem.GetNodeAt(PointInClient);
      // GetData gives null when the dragged data holds no TreeNode.
      TreeNode DraggedNode = (TreeNode)e.Data.GetData(typeof(TreeNode));

      if (OnUsrDragDrop != null)
        OnUsrDragDrop(this, new TreeViewDragEventArgs(new TreeViewDragData(DraggedNode, TargetNode, e)));
    }

    private void TreeViewSystem_DragEnter(object sender, DragEventArgs e)
    {
      // There is no target on enter, so TargetNode is passed as null.
      TreeNode DraggedNode = (TreeNode)e.Data.GetData(typeof(TreeNode));

      if (OnUsrDragEnter != null)
        OnUsrDragEnter(this, new TreeViewDragEventArgs(new TreeViewDragData(DraggedNode, null, e)));
    }

    private void TreeViewSystem_DragOver(object sender, DragEventArgs e)
    {
      Point PointInClient = TreeViewSystem.PointToClient(new Point(e.X, e.Y));
      TreeNode TargetNode = TreeViewSystem.GetNodeAt(PointInClient);
      TreeNode DraggedNode = (TreeNode)e.Data.GetData(typeof(TreeNode));

      if (OnUsrDragOver != null)
        OnUsrDragOver(this, new TreeViewDragEventArgs(new TreeViewDragData(DraggedNode, TargetNode, e)));
    }

    private void TreeViewSystem_ItemDrag(object sender, ItemDragEventArgs e)
    {
      if (OnUsrItemDrag != null)
        OnUsrItemDrag(this, e);
    }

    #endregion
  }



  public class TreeViewDragData
  {
    public TreeNode DraggedNode;
    public TreeNode TargetNode;
    public DragEventArgs EventArgs;

    public TreeViewDragData(TreeNode DraggedNode,TreeNode TargetNode,DragEventArgs EventArgs)
    {
      this.DraggedNode = DraggedNode;
      this.TargetNode = TargetNode;
      this.EventArgs = EventArgs;
    }
  }

  public class TreeViewDragEventArgs : GenericEventArgs<TreeViewDragData>
  {
    public TreeViewDragEventArgs(TreeViewDragData Data)
      : base(Data)
    {

    }
  }

  /// <summary>
  /// Cancel starts false, so the add or delete goes ahead unless a handler sets it.
  /// </summary>
  public class TreeViewBeforeAddDelEventArgs : TreeViewEventArgs
  {
    public Boolean Cancel;
    public TreeViewBeforeAddDelEventArgs(TreeNode Node)
      : base(Node)
    { 
    }
  }
}

/*
 * Shows the Windows registry as a lazily built tree of keys and can list the values of the
 * selected key in a linked ListView. InitRegistryRoot creates a "My Computer" node with five hive
 * nodes. Each node's Tag is a RegistryKeyInfo pairing its hive key with its path below that hive.
 * UpdateTreeNode grows the selected node's subtree to a given depth and then fills the ListView
 * with that key's values. A static helper reads a single value below HKEY_LOCAL_MACHINE.
 */
using System;
using System.ComponentModel;
using System.Collections;
using System.Windows.Forms;
using Microsoft.Win32;
 
namespace ClassLibraryBase
{
    /// <summary>
    /// TreeView whose nodes are registry keys, kept sorted by node text through RegNodeSorter.
    /// </summary>
    [ToolboxItem(true)]
    public class RegistryTreeControl : System.Windows.Forms.TreeView
    {
		private TreeNode TreeNodeRoot;          //My Computer Node
        private TreeNode TreeNodeLocalMachine;  //LocalMachine Node
        private TreeNode TreeNodeClassesRoot;   //ClassesRoot Node
        private TreeNode TreeNodeCurrentConfig; //CurrentConfig Node
        private TreeNode TreeNodeCurrentUser;   //CurrentUser Node
        private TreeNode TreeNodeUsers;         //Users Node
        /// <summary>
        /// Current recursion depth inside BuildSubKeyTree; it rises on entry and falls on exit, so
        /// it is back to 0 between calls.
        /// </summary>
        private int LevelNow = 0;				//Test Level Now
		#region [ListViewItem]
		private ListView _ListViewItem;

		/// <summary>
		/// Optional; while null, UpdateTreeNode only builds tree nodes and lists no values.
		/// </summary>
		[DefaultValue(null)]
		[Category("Behavior")]
		[Description("List View Control for display Names and Values")]
		public ListView ListViewItem
		{
			get
			{
				return _ListViewItem;
			}
			set
			{
				_ListViewItem = value;
			}
		}
		#endregion 
		/// <summary>
		/// Depth limit for BuildSubKeyTree, replaced on every UpdateTreeNode call.
		/// </summary>
		private int MaxLevel = 1;				//How deep

		//************************************************************************
		//Constructor
		public RegistryTreeControl()
		{
			//Change main Tree  Node Sorter
            this.TreeViewNodeSorter = new RegNodeSorter();
			Nodes.Clear();
		}  
		//======================================================
		public void InitRegistryRoot()
		{
			Nodes.Clear();
			//My Computer
            TreeNodeRoot = new System.Windows.Forms.TreeNode("My Computer");
            TreeNodeRoot.ImageIndex = 1;
            TreeNodeRoot.SelectedImageIndex = 1;
            this.Nodes.Add(TreeNodeRoot);

            //==================================================
            //LocalMachine
            TreeNodeLocalMachine = new System.Windows.Forms.TreeNode("HKEY_LOCAL_MACHINE");
			// An empty path marks a hive node, so the hive key itself is opened rather than a
			// subkey.
			TreeNodeLocalMachine.Tag = new RegistryKeyInfo(string.Empty,Microsoft.Win32.Registry.LocalMachine);
            TreeNodeLocalMachine.ImageIndex = 2;
            TreeNodeLocalMachine.SelectedImageIndex=3;
            TreeNodeRoot.Nodes.Add(TreeNodeLocalMachine);

            //==================================================
            //ClassesRoot
            TreeNodeClassesRoot = new System.Windows.Forms.TreeNode("HKEY_CLASSES_ROOT");
			TreeNodeClassesRoot.Tag = new RegistryKeyInfo(string.Empty,Microsoft.Win32.Registry.ClassesRoot);
            TreeNodeClassesRoot.ImageIndex = 2;
            TreeNodeClassesRoot.SelectedImageIndex = 3;
            TreeNodeRoot.Nodes.Add(TreeNodeClassesRoot);

            //==================================================
            //CurrentConfig
            TreeNodeCurrentConfig = new System.Windows.Forms.TreeNode("HKEY_CURRENT_CONFIG");
            TreeNodeCurrentConfig.Tag =  new RegistryKeyInfo(string.Empty,Microsoft.Win32.Registry.CurrentConfig);
            TreeNodeCurrentConfig.ImageIndex = 2;
            TreeNodeCurrentConfig.SelectedImageIndex = 3;
            TreeNodeRoot.Nodes.Add(TreeNodeCurrentConfig);

            //==================================================
            //CurrentUser
            TreeNodeCurrentUser = new System.Windows.Forms.TreeNode("HKEY_CURRENT_USER");
            TreeNodeCurrentUser.Tag =  new RegistryKeyInfo(string.Empty,Microsoft.Win32.Registry.CurrentUser);
            TreeNodeCurrentUser.ImageIndex = 2;
            TreeNodeCurrentUser.SelectedImageIndex = 3;
            TreeNodeRoot.Nodes.Add(TreeNodeCurrentUser);

            //==================================================
            //Users
            TreeNodeUsers = new System.Windows.Forms.TreeNode("HKEY_USERS");
            TreeNodeUsers.Tag =  new RegistryKeyInfo(string.Empty,Microsoft.Win32.Registry.Users);
            TreeNodeUsers.ImageIndex = 2;
            TreeNodeUsers.SelectedImageIndex = 3;
            TreeNodeRoot.Nodes.Add(TreeNodeUsers);
			//==================================================
			Sort();
			ExpandAll();
		}
        //==============================================
        public static object GetRegistryItemValue(string Path, string ItemName)
        {
			// Opens Path under HKEY_LOCAL_MACHINE only, read-only, and returns null when the key
			// is missing, the path is invalid or access is denied.
			RegistryKey Folder = null;
			try
			{
				Folder = Registry.LocalMachine.OpenSubKey(Path);
			}
			catch(ArgumentNullException)
			{
				Folder = null;
			}
			catch(ArgumentException)
			{
				Folder = null;
			}
			catch(ObjectDisposedException)
			{
				Folder = null;
			}
			catch(System.Security.SecurityException)
			{
				Folder = null;
			}
				
			if(Folder==null)
				return null;

			// Gives null when ItemName does not exist in the key.
			object obj = Folder.GetValue(ItemName);
			Folder.Close();
			return obj;
        }
        //假如依Folder 有子Folder 則Build SubTree Folder
		//注意Tag :   
		//Tag  =  Folder.Tag (RegistryKeyInfo)
		//   (Folder.Tag as RegistryKeyInfo).Path =  Folder
		//   (Folder.Tag as RegistryKeyInfo).RegKey =  RegistryKey =Main Key

		private void BuildSubKeyTree(TreeNode Node)
		{
			if(Node == null )
				return;

			// Incremented before the test, so with MaxLevel 1 the selected node gets its children
			// (depth 1), while each child's recursive call sees depth 2 and adds nothing.
			LevelNow++;
			if(( LevelNow <= MaxLevel ) && ( Node.Tag != null ) ) 
			{
				// Every node stores the hive key plus the full path from the hive, so a key is
				// reopened from the hive each time instead of being kept open.
				string MainKeyPath =  (Node.Tag as RegistryKeyInfo).Path;
				RegistryKey mainKey = (Node.Tag as RegistryKeyInfo).RegKey;
				RegistryKey ThisKey = null;
				if(string.IsNullOrEmpty(MainKeyPath))
				{
					ThisKey = mainKey;
				}
				else
				{
					try
					{
						ThisKey = mainKey.OpenSubKey(MainKeyPath);
					}
					catch(ArgumentNullException)
					{
						ThisKey = null;
					}
					catch(ArgumentException)
					{
						ThisKey = null;
					}
					catch(ObjectDisposedException)
					{
						ThisKey = null;
					}
					catch(System.Security.SecurityException)
					{
						ThisKey = null;
					}
				}
				  
				if(ThisKey != null)
				{
					string[] names = ThisKey.GetSubKeyNames();
					// Names are read and the key closed before recursing, so no handle stays open
					// while deeper levels are built.
					ThisKey.Close();
					foreach (string name in names)
					{	
						string ThisKeyPath =null;
						if( string.IsNullOrEmpty(MainKeyPath) == true )
						{
							ThisKeyPath = name;
						}
						else
						{
							// Example: MainKeyPath "Software" and name "Classes" give
							// "Software\Classes".
							ThisKeyPath = MainKeyPath+@"\"+name;
						}
						TreeNode NewTreeNode = new System.Windows.Forms.TreeNode( name);
						NewTreeNode.Tag =  new RegistryKeyInfo(ThisKeyPath,mainKey); //Set Tag 
						NewTreeNode.ImageIndex = 2;
						NewTreeNode.SelectedImageIndex = 3;
						Node.Nodes.Add(NewTreeNode);
						BuildSubKeyTree(NewTreeNode);
					}
				}
			}
			// Restores depth for the caller's next sibling.
			LevelNow--;
		}
        //==============================================
		//1. Tree Need to be Build
        public void UpdateTreeNode(int Level)
        {
			// Example: Level 2 adds children and grandchildren of the selected node.
			MaxLevel = Level;
            //1. Selected Node
            TreeNode _Node = this.SelectedNode;

			//2. Tree Need to be Build
			if(_Node != null && _Node.Nodes.Count == 0)
				BuildSubKeyTree(_Node);

            if(this.ListViewItem != null)
            {
				// Cleared even when nothing is selected, leaving an empty list.
				this.ListViewItem.Items.Clear();
				//3. Add ListViewItem
				if(( _Node != null ) && ( _Node.Tag != null ) && (_Node.Tag is RegistryKeyInfo ))
				{
					string MainKeyPath =  (_Node.Tag as RegistryKeyInfo).Path;
					RegistryKey mainKey = (_Node.Tag as RegistryKeyInfo).RegKey;
					RegistryKey ThisKey = null;
					if(string.IsNullOrEmpty(MainKeyPath))
					{
						ThisKey = mainKey;
					}
					else
					{
						try
						{
							ThisKey = mainKey.OpenSubKey(MainKeyPath);
						}
						catch(ArgumentNullException)
						{
							ThisKey = null;
						}
						catch(ArgumentException)
						{
							ThisKey = null;
						}
						catch(ObjectDisposedException)
						{
							ThisKey = null;
						}
						catch(System.Security.SecurityException)
						{
							ThisKey = null;
						}
					}
                    
					if( ThisKey != null )
					{
						// The unnamed default value shows up here with an empty name if it is set.
						string[] names = ThisKey.GetValueNames();
						foreach(string Name in names)
						{
							object obj = ThisKey.GetValue(Name);

							if(obj==null)
							{
								// A value that reads as null gets a row with only the name column.
								ListViewItem item_none = new ListViewItem(Name);
								ListViewItem.Items.Add(item_none);
							}
							else if(obj is System.String)
							{
								ListViewItem item_1 = new ListViewItem(Name);
								item_1.SubItems.Add(obj.ToString());
								ListViewItem.Items.Add(item_1);
							}
							else if(obj is System.String[])
							{
								string [] resultVal = (string[]) obj;
								// A multi-string value yields one row per element, with the
								// element's index as a third column.
								for(int i=0;i<resultVal.Length;i++)
								{
									ListViewItem item_2 = new ListViewItem(Name);
									item_2.SubItems.Add(resultVal[i]);
									item_2.SubItems.Add(i.ToString());
									ListViewItem.Items.Add(item_2);
								}
							}
							else if(obj is byte[])
							{
								ListViewItem item_3 = new ListViewItem(Name);
								// Binary data is shown as hyphen-separated hex pairs, for example
								// bytes 1 and 10 give "01-0A".
								item_3.SubItems.Add(BitConverter.ToString((byte[]) obj));
								ListViewItem.Items.Add(item_3);
							}
							else
							{
								ListViewItem item_4 = new ListViewItem(Name);
								// Other types such as DWORD and QWORD numbers show their ToString
								// text.
								item_4.SubItems.Add(obj.ToString());
								ListViewItem.Items.Add(item_4);
							}
						}
						ThisKey.Close();
					}
				}
            }
        }
    }

	#region [RegistryTreeNodeInfo]
	//Tag Info for TreeNode
	class RegistryKeyInfo
	{
		private RegistryKey _RegKey = null;
		public string Path
		{
			get { return _Path; }
		}
		public RegistryKey RegKey
		{
			get { return _RegKey;} 
		}
		private string _Path = string.Empty;
		//==============================================
		public RegistryKeyInfo(string KeyPath , RegistryKey Key)
		{
			_Path = KeyPath;
			_RegKey = Key;
		}
	}
	#endregion

    #region [RegistryNodeSorter]
    class RegNodeSorter : System.Collections.IComparer
    {
        /// <summary>
        /// Orders nodes by Text with culture-sensitive, case-sensitive comparison; both arguments
        /// are expected to be TreeNodes.
        /// </summary>
        public int Compare(object Obj1, object Obj2)
        {
            TreeNode Node1 = Obj1 as TreeNode;
            TreeNode Node2 = Obj2 as TreeNode;
            int result = string.Compare(Node1.Text, Node2.Text);
            return result;
        }
    }
    #endregion
}

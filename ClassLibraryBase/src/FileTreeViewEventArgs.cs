using System;

namespace ClassLibraryBase
{
    /// <summary>
    /// The tree item selected when FileTreeView finished a scan.
    /// </summary>
    public class FileTreeViewEventArgs : GenericEventArgs<InterfaceFileTreeViewItem>
    {
        public FileTreeViewEventArgs(InterfaceFileTreeViewItem Item) : base(Item) { }
    }
}

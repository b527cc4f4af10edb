/*
 * Contract for file tree items: an item type taken from FileTreeViewItem, plus file, folder and
 * full path names, of which only the type and full file name can be set.
 */
using System.Windows.Forms;

namespace ClassLibraryBase
{
    public interface InterfaceFileTreeViewItem
    {
        FileTreeViewItem.FileTreeItemType ItemType { get; set; }
        string FileName { get; }
        string FolderName { get; }
        string FullFileName { get; set; }
    }
}

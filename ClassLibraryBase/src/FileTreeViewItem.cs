using System;
using System.IO;

namespace ClassLibraryBase
{
    /// <summary>
    /// The Tag of a FileTreeView node: a folder or a file, by its full path.
    /// </summary>
    public class FileTreeViewItem : InterfaceFileTreeViewItem
    {
        public enum FileTreeItemType
        {
            None,
            Folder,
            File,
        }

        public FileTreeViewItem(FileTreeItemType ItemType, string FullFileName)
        {
            this.ItemType = ItemType;
            this.FullFileName = FullFileName;
        }

        public FileTreeItemType ItemType { get; set; }
        public string FullFileName { get; set; }
        public string FileName { get { return (Path.GetFileName(FullFileName)); } }
        public string FolderName
        {
            get { return (ItemType == FileTreeItemType.Folder ? FullFileName : Path.GetDirectoryName(FullFileName)); }
        }
    }
}

/*
 * Holds what a file tree node carries: its TreeNode, the kind of item, a path, a unit model and
 * name, and two bool flags that start true. SaveConfig writes NodeType, UnitModel and FullPath to
 * an INI sub-section under the caller's section, and LoadConfig reads them back from the same key.
 * LoadFromINI builds a blank instance and fills those three fields, so Node stays null and
 * UnitName stays empty.
 */
using System.Windows.Forms;
using ClassLibraryBase;
using static ClassLibraryBase.CtrlString;

namespace JalmeRa
{
    public class FileNodeControl : IAsciiIni
    {
        public enum FileNodeType 
        {
            None = 0,
            Root, FolderModel, FolderUnit, FileEVT, FileCSV, FileTXT,
            End
        }

        public TreeNode Node;
        public FileNodeType NodeType;
        public string FullPath;
        public UnitModelType UnitModel = UnitModelType.NONE;

        public bool ExecPrintEventSummary = true;
        public bool ExecPrintDatalog = true;
        public string UnitName = string.Empty;

        public FileNodeControl(TreeNode Node, FileNodeType NodeType, string FullPath, UnitModelType UnitModel, string UnitName = "")
        {
            this.Node = Node;
            this.NodeType = NodeType;
            this.FullPath = FullPath;
            this.UnitModel = UnitModel;
            this.UnitName = UnitName;
        }

        /// <summary>
        /// The copy shares the same TreeNode reference, and both flags return to true rather than
        /// being copied.
        /// </summary>
        public FileNodeControl Clone()
        {
            return new FileNodeControl(this.Node, this.NodeType, this.FullPath, this.UnitModel, this.UnitName);
        }

        #region INI_HANDLE

        enum IniTag { TreeNodeControl, NodeType, UnitModel, FullPath }

        public bool SaveConfig(AsciiIniControl IniCtrl, string SectionID)
        {
            // Save and Load build this key the same way, so records written here are found again
            // on load.
            SectionID = SectionID + DOT + IniTag.TreeNodeControl.ToString();

            IniCtrl.PushIniRecord(SectionID, IniTag.NodeType.ToString(), NodeType.ToString());
            IniCtrl.PushIniRecord(SectionID, IniTag.UnitModel.ToString(), UnitModel.ToString());
            IniCtrl.PushIniRecord(SectionID, IniTag.FullPath.ToString(), FullPath);
            return true;
        }

        public bool LoadConfig(AsciiIniControl IniCtrl, string SectionID)
        {
            SectionID = SectionID + DOT + IniTag.TreeNodeControl.ToString();

            // The current value is passed as the fallback, but if the stored text does not parse,
            // TryParse writes the enum's zero value, which for NodeType is None.
            System.Enum.TryParse(IniCtrl.PopIniRecord(SectionID, IniTag.NodeType.ToString(), NodeType.ToString()), out NodeType);
            System.Enum.TryParse(IniCtrl.PopIniRecord(SectionID, IniTag.UnitModel.ToString(), UnitModel.ToString()), out UnitModel);
            FullPath = IniCtrl.PopIniRecord(SectionID, IniTag.FullPath.ToString(), FullPath);
            return true;
        }

        public static FileNodeControl LoadFromINI(AsciiIniControl IniCtrl, string SectionID)
        {
            FileNodeControl m = new FileNodeControl(null, FileNodeType.None, string.Empty, UnitModelType.NONE);
            m.LoadConfig(IniCtrl, SectionID);

            return m;
        }

        #endregion
    }
}

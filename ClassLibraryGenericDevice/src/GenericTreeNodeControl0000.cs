/*
 * Pairs a WinForms TreeNode with a typed node kind and an ID string, keeps the node's text and
 * status colour in step with them, and persists them through AsciiIniControl. SaveConfig writes
 * the ID and type under fixed tags and then lets the subclass write its own records, while
 * LoadConfig reads nothing itself and leaves everything to ExecLoadConfig. Callers can learn a
 * section's node type first with GetNodeTypeFromINI, which parses the stored name back into
 * TreeNodeType.
 */
#region Namespace
using System;
using System.Drawing;
using System.Windows.Forms;

using ClassLibraryBase;

#endregion

namespace ClassLibraryGenericDevice
{
	public abstract class GenericTreeNodeControl0000<TreeNodeType>: IAsciiIni

    {
        #region Coding Referencesds from "TreeNodeControl.cs"
        #region IAsciiIni Related Routines

        private enum IniTag
        {
            NodeType,
            NodeID,
        }
 
        /// <summary>
        /// Always returns true; any failure has to surface from ExecLoadConfig itself.
        /// </summary>
        public bool LoadConfig(AsciiIniControl IniCtrl, string SectionID)
        {
            ExecLoadConfig(IniCtrl, SectionID);
 
            return true;
        }

        public bool SaveConfig(AsciiIniControl IniCtrl, string SectionID)
        {
            IniCtrl.PushIniRecord(SectionID, IniTag.NodeID.ToString(), NodeID);
            IniCtrl.PushIniRecord(SectionID, IniTag.NodeType.ToString(), NodeType.ToString());
 
            ExecSaveConfig(IniCtrl, SectionID);
 
            return true;
        }

        /// <summary>
        /// Returns false and leaves NodeType unchanged when the stored text is null, empty or not a
        /// member of TreeNodeType.
        /// </summary>
        public static bool GetNodeTypeFromINI(AsciiIniControl IniCtrl, string SectionID, ref TreeNodeType NodeType)
        {
            return ParseNodeTypeString(IniCtrl.PopIniRecord(SectionID, IniTag.NodeType.ToString(), string.Empty), ref NodeType);
        }
 
        protected abstract void ExecLoadConfig(AsciiIniControl IniCtrl, string SectionID);

        protected abstract void ExecSaveConfig(AsciiIniControl IniCtrl, string SectionID);
        #endregion

        #region Public Routines
        private TreeNode _ThisNode;
        private TreeNodeType _NodeType;
        private string _NodeID = string.Empty;
        private string _NodeText = string.Empty;
        private Color ColorNone = Color.Black;
        private Color ColorProcessing = Color.Green;
        private Color ColorDone = Color.Navy;
        private Color ColorFailed = Color.Red;
 
        public GenericTreeNodeControl0000(TreeNode Node, TreeNodeType NodeType, string NodeID)
        {
            _ThisNode = Node;
            _NodeType = NodeType;
            _NodeID = NodeID;
 
            // NodeText is virtual, so an override runs here before the subclass constructor body.
            NodeText = NodeID;
        }
 
        public GenericTreeNodeControl0000(TreeNode Node, TreeNodeType NodeType, string NodeID, string NodeText)
        {
            _ThisNode = Node;
            _NodeType = NodeType;
            _NodeID = NodeID;
            this.NodeText = NodeText;
        }
 
        ~GenericTreeNodeControl0000()
        {
            _ThisNode = null;
        }
 
        public TreeNode ThisNode { get { return _ThisNode; } }
        public TreeNodeType NodeType { get { return _NodeType; } }
        public string NodeID { get { return _NodeID;} }
 
        /// <summary>
        /// Null or empty text falls back to NodeID, so a node is shown blank only if its ID is; the
        /// value is copied to the TreeNode when one is attached.
        /// </summary>
        public virtual string NodeText
        {
            get { return _NodeText; }
            set
            {
                if (string.IsNullOrEmpty(value))
                    _NodeText = NodeID;
                else
                    _NodeText = value;
 
                if (ThisNode != null)
                    ThisNode.Text = _NodeText;
            }
        }
 
        public void SetStatusColor(Color ColorNone, Color ColorProcessing, Color ColorDone, Color ColorFailed)
        {
            this.ColorNone = ColorNone;
            this.ColorProcessing = ColorProcessing;
            this.ColorDone = ColorDone;
            this.ColorFailed = ColorFailed;
        }
 
        /// <summary>
        /// Colours come from the fields set by SetStatusColor; a status outside the four listed
        /// cases, or a null node, leaves the node's colour as it was.
        /// </summary>
        protected virtual void UpdateStatus(ThreadJobStatusType JobStatus)
        {
            if (_ThisNode != null)
            {
                switch (JobStatus)
                {
                    case ThreadJobStatusType.None:
                        _ThisNode.ForeColor = ColorNone;
                        break;
 
                    case ThreadJobStatusType.Processing:
                        _ThisNode.ForeColor = ColorProcessing;
                        break;
 
                    case ThreadJobStatusType.Done:
                        _ThisNode.ForeColor = ColorDone;
                        break;
 
                    case ThreadJobStatusType.Failed:
                        _ThisNode.ForeColor = ColorFailed;
                        break;

                    default:
                        break;
                }
            }
        }
        #endregion
        #endregion

        /// <summary>
        /// Enum.Parse accepts member names and numeric strings and is case-sensitive here. Any
        /// exception, including the one thrown when TreeNodeType is not an enum, is swallowed and
        /// reported as false, leaving NodeType untouched.
        /// </summary>
        public static bool ParseNodeTypeString(string NodeTypeString, ref TreeNodeType NodeType)
        {
            bool IsConverted = false;

            if (!string.IsNullOrEmpty(NodeTypeString))
            {
                try
                {
                    NodeType = (TreeNodeType)Enum.Parse(typeof(TreeNodeType), NodeTypeString);
                    IsConverted = true;
                }
                catch
                {
                    // Ignore ParesString Error and Return IsConverted.
                }
            }

            return IsConverted;
        }
    }
}

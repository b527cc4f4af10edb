using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Threading;
using System.Windows.Forms;

namespace ClassLibraryBase
{


    /// <summary>
    /// Holds INI data as a tree: Root has one child per section, each section has one child per
    /// item, and every node's Tag is an IniRecord. One mutex guards reads, writes, load, save and
    /// Clear, but RemoveSection and DeleteIniRecord walk the tree without taking it.
    /// </summary>
    public class AsciiIniControl
    {
        public string FileName { get; private set; }

        /// <summary>
        /// Mutex rather than lock because it is held across file I/O. It is reentrant for the
        /// owning thread, so a method holding it may call another that waits on it again.
        /// </summary>
        protected Mutex LocalMutex = new Mutex();

        // ---------------------------------------------------------------------
        /// <summary>
        ///   Constructor for AsciiIni.
        /// </summary>

        public AsciiIniControl()
        {
            // Clear must run before any lookup, because Root is only built there and every method
            // dereferences it.
            FileName = string.Empty;
            Clear();
        }
 
       // ---------------------------------------------------------------------
        /// <summary>
        ///   Constructor for AsciiIni.
        /// </summary>

        public AsciiIniControl(string FileName)
        {
            // This constructor leaves FileName unset until LoadFromFile assigns it, so the
            // ordering of these two calls matters only for Root.
            Clear();
            LoadFromFile(FileName);
        }

        #region Definition of private class - IniSorter

        /// <summary>
        /// Compares nodes by record name, ignoring case, to match the case-insensitive lookup in
        /// LocateChildNode. Both arguments must be TreeNodes whose Tag is an IniRecord, or the cast
        /// throws.
        /// </summary>
        protected class IniSorter : IComparer
        {
            // ---------------------------------------------------------------------
            /// <summary>
            ///   Implements the IComparer interface.
            /// </summary>
            /// <returns>
            ///   Zero if Node1 is equal to Node2.  
            ///   -1 if Node 1 is less than Node2.
            ///   1 if Node1 is greather than Node2.
            /// </returns>

            public int Compare(object Node1, object Node2)
            {
                TreeNode treeNode1 = Node1 as TreeNode;
                TreeNode treeNode2 = Node2 as TreeNode;

                IniRecord a = (IniRecord)treeNode1.Tag;
                IniRecord b = (IniRecord)treeNode2.Tag;

                return string.Compare(a.Name, b.Name, true);
            }
        }

        #endregion

        #region Definitino of private class - IniRecord

        protected class IniRecord
        {
            public string Name;
            public object Value;

            // ---------------------------------------------------------------------
            /// <summary>
            ///   Constructor for the class.
            /// </summary>
            /// <param name="Name">
            ///   Name of the data item.
            /// </param>
            /// <param name="Value">
            ///   The value of this data item.
            /// </param>
            public IniRecord(string Name, object Value)
            {
                this.Name = Name;
                this.Value = Value;
            }
        }

        #endregion

        protected TreeNode Root;

        // ---------------------------------------------------------------------
        /// <summary>
        ///    Locate a child node based upon a tag name start at a defined parent.
        /// </summary>
        /// <param name="ParentNode">
        ///   Parent node of the desired node.
        /// </param>
        /// <param name="TagName">
        ///   Tag name for which to search.
        /// </param>
        /// <param name="AddNew">
        ///   Describes if a new child node should be added if not found.
        /// </param>
        /// <returns>
        ///    Child node that was found or created.  If a child does not exist and the
        ///    parameter Add_New is false the Nil object will be returned.
        /// </returns>
        /// <remarks>
        ///    Note:  The search is performed on a Case-Insensitive basis.
        /// </remarks>
        protected TreeNode LocateChildNode(TreeNode ParentNode, string TagName, bool AddNew)
        {
            // Linear scan, so each lookup costs O(n) in the number of siblings. The first
            // case-insensitive match wins, so "Port" and "PORT" share one node.
            for (int i = 0; i < ParentNode.Nodes.Count; ++i)
            {
                IniRecord Record = (IniRecord) ParentNode.Nodes[i].Tag;

                if (string.Compare(Record.Name, TagName, true) == 0)
                    return ParentNode.Nodes[i];
            }

            if (AddNew)
            {
                // The node text keeps the caller's spelling from the first insertion. Later
                // lookups with different case reuse it rather than renaming it.
                TreeNode child = new TreeNode(TagName);
                child.Tag = new IniRecord(TagName, null);
                ParentNode.Nodes.Add(child);
                return child;
            }

            return null;
        }

        public bool Loaded { get; private set; }

        public bool Modified { get; private set; }

        // ---------------------------------------------------------------------
        /// <summary>
        ///    Exports the INI file.
        /// </summary>
        /// <param name="FileName">
        ///   Name of the file to export in as a INI format.
        /// </param>
        public void ExportINI(string FileName)
        {
            ExecSaveIniFile(FileName);
        }

        // ---------------------------------------------------------------------
        /// <summary>
        ///    Loads an ASCII INI from file based on the supplied FileName.
        /// </summary>
        /// <param name="FileName">
        ///   Name of the file from which to define the INI file.
        /// </param>

        public void LoadFromFile(string FileName)
        {
            this.FileName = FileName;
            ExecReadIniFile(FileName);
        }

        // ---------------------------------------------------------------------
        /// <summary>
        ///   Saves the current INI file to file based on the supplied FileName.
        /// </summary>
        /// <param name="FileName">
        ///   Destination file name. The address will be saved and any subsequent access will
        ///   be to the same file.
        /// </param>
        public void SaveToFile(string FileName)
        {
            this.FileName = FileName;
            ExecSaveIniFile(FileName);
        }

        /// <summary>
        ///    Saves the current ASCII INI to file based on the supplied FileName.
        /// </summary>
        /// <param name="FileName">
        ///   Name of the file to save the current INI format in.
        /// </param>
        private void ExecSaveIniFile(string FileName)
        {
            // WaitOne with no timeout blocks until the mutex is free, so the false branch is never
            // taken in practice.
            if (LocalMutex.WaitOne())
            {
                try
                {
                    // Trimming here and in the reader means a path with stray spaces resolves to
                    // the same file in both directions.
                    FileName = FileName.Trim();
                    StringBuilder str = new StringBuilder();

                    // Sections are written in insertion order. A blank line comes before each
                    // header and after it, so the output for one section with A=1 is "", "[S]",
                    // "", "A=1".
                    for (int i = 0; i < Root.Nodes.Count; ++i)
                    {
                        TreeNode temp = Root.Nodes[i];

                        if (temp.Tag is IniRecord)
                        {
                            IniRecord Record = temp.Tag as IniRecord;

                            str.AppendLine();

                            string temp2 = "[" + Record.Name + "]";
                            str.AppendLine(temp2);
                            str.AppendLine();

                            for (int j = 0; j < temp.Nodes.Count; ++j)
                            {
                                TreeNode temp1 = temp.Nodes[j];

                                if (temp1.Tag is IniRecord)
                                {
                                    IniRecord Record1 = temp1.Tag as IniRecord;

                                    // Items holding null are skipped, so a key read as "Key=" with
                                    // no value is dropped on the next save.
                                    if (Record1.Value != null)
                                    {
                                        temp2 = Record1.Value.ToString();


                                        // A value containing a space is wrapped in double quotes.
                                        // The reader strips one outer pair, so "a b" round-trips.
                                        // Tabs and line breaks in strings were already replaced by
                                        // PushIniRecord, so each value stays on one line.
                                        if (temp2.IndexOf(' ') >= 0)
                                        {
                                            str.AppendLine(Record1.Name + "=\"" + temp2 + "\"");
                                        }
                                        else
                                        {
                                            str.AppendLine(Record1.Name + "=" + temp2);
                                        }
                                    }
                                }
                            }
                        }
                    }

                    FileReadWriteUtility.WriteToFile(FileName, str.ToString());
                    // Modified is cleared only after the write call returns. On an exception it
                    // stays set, and the error is shown rather than thrown.
                    Modified = false;
                }
                catch (Exception Ex)
                {
                    AccessoryLibrary.ShowException(Ex);
                }
                finally
                {
                    LocalMutex.ReleaseMutex();
                }
            }
        }

        private void ExecReadIniFile(string FileName)
        {
            if (LocalMutex.WaitOne())
            {
                try
                {
                    FileName = FileName.Trim();

                    if (System.IO.File.Exists(FileName))
                    {
                        // Determine the index of the default section.

                        TreeNode DefaultSectionNode = LocateChildNode(Root, "DEFAULT", true);

                        // Read in the file contents.

                        List<string> TempList = FileReadWriteUtility.ReadAsStringList(FileName);

                        // Loading merges into the current tree without clearing it. Existing keys
                        // are overwritten, and keys absent from the file keep their old values.
                        for (int i = 0; i < TempList.Count; ++i)
                        {
                            // Prepare the line.

                            string Temp = TempList[i].Trim();

                            int len = Temp.Length;

                            // Lines of zero or one character are skipped. Even a one-letter key
                            // with no "=" could not form a record.
                            if (len <= 1)
                            {
                                // Means Blank or empty or some sort of equals.

                                continue;
                            }

                            // Brackets are tested after trimming. "[ Name ]" opens section "Name",
                            // and every following key goes into it until the next header.
                            if (Temp.StartsWith("[") && Temp.EndsWith("]"))
                            {
                                // Is a section line.

                                DefaultSectionNode = LocateChildNode(Root, Temp.Substring(1, len - 2).Trim(), true);
                            }
                            else
                            {
                                // Is a value line.

                                int position = Temp.IndexOf('=');

                                // A line with no "=", or one starting with "=", is ignored,
                                // because the key would be empty. Comment lines are therefore
                                // skipped only if they contain no "=" after the first character.
                                if (position > 0)
                                {
                                    IniRecord record = LocateChildNode(DefaultSectionNode, Temp.Substring(0, position).Trim(), true).Tag as IniRecord;

                                    // "Key=" creates the item with a null value rather than an
                                    // empty string. Typed reads then fall back to their defaults.
                                    if (position + 1 == len)
                                    {
                                        // Means the item is there but no value.

                                        record.Value = null;
                                    }
                                    else
                                    {
                                        Temp = Temp.Substring(position + 1).Trim();

                                        len = Temp.Length;

                                        // Only a matching pair at both ends is removed. A single
                                        // quote character, or an inner quote, is kept as part of
                                        // the value.
                                        if (len > 1 && Temp[0] == '"' && Temp[len - 1] == '"')
                                        {
                                            // Handles the case where the text in question contained spaces.  The
                                            // ini file writer will add double-quotes around the string if it contains
                                            // contain spaces.

                                            Temp = Temp.Substring(1, len - 2);
                                        }

                                        record.Value = Temp;
                                    }
                                }
                            }
                        }
                    }

                    // Loaded becomes true even when the file does not exist, so it signals that a
                    // load was attempted rather than that data was found.
                    Loaded = true;
                }
                catch (Exception Ex)
                {
                    AccessoryLibrary.ShowException(Ex);
                }
                finally
                {
                    LocalMutex.ReleaseMutex();
                }
            }
        }

        // ---------------------------------------------------------------------
        /// <summary>
        ///   Removes a section based on the name.
        /// </summary>
        /// <param name="Section">
        ///   Section to remove in the INI file.
        /// </param>
        public bool RemoveSection(string Section)
        {
            TreeNode node = LocateChildNode(Root, Section, false);
            if (node == null)
                return false;

            Root.Nodes.Remove(node);

            return true;
        }

        /// <summary>
        ///    Reads the specified INI file record.
        /// </summary>
        /// <param name="Section">
        ///   Section of the INI file.  An exact case-insensitive match is required.
        /// </param>
        /// <param name="Item">
        ///   Item in the section of the INI file.
        /// </param>
        /// <returns>
        ///   Value of the retrieved object.  This can be easily converted into any type. Null
        ///   will be returned if the particular Section, Item combination does not exist. 
        /// </returns>
        public object PopIniRecord(string Section, string Item)
        {
            // The return value stays null when the section or item is missing, or when the lookup
            // throws. Callers cannot tell these cases apart from a stored null.
            object btnReturn = null;

            if (LocalMutex.WaitOne())
            {
                try
                {
                    TreeNode node = LocateChildNode(Root, Section, false);
                    if (node != null)
                        node = LocateChildNode(node, Item, false);
                    if (node != null)
                        btnReturn = ((IniRecord)node.Tag).Value;
                }
                catch (Exception Ex)
                {
                    AccessoryLibrary.ShowException(Ex);
                }
                finally
                {
                    LocalMutex.ReleaseMutex();
                }
            }

            return btnReturn;
        }

        public Int16 PopIniRecord(string Section, string Item, Int16 DefaultValue)
        {
            Int16 btnReturn = DefaultValue;
            object temp = PopIniRecord(Section, Item);
            if (temp != null)
            {
                // TryParse writes 0 (or false for bool) into the out value on failure, so an
                // unparsable value yields 0, not DefaultValue. Only a missing or null record gives
                // the default. The same applies to every numeric overload below, and parsing uses
                // the current culture.
                Int16.TryParse(temp.ToString(), out btnReturn);
            }

            return btnReturn;
        }

        public UInt16 PopIniRecord(string Section, string Item, UInt16 DefaultValue)
        {
            UInt16 btnReturn = DefaultValue;
            object temp = PopIniRecord(Section, Item);
            if (temp != null)
            {
                UInt16.TryParse(temp.ToString(), out btnReturn);
            }

            return btnReturn;
        }

        public int PopIniRecord(string Section, string Item, int DefaultValue)
        {
            int btnReturn = DefaultValue;
            object temp = PopIniRecord(Section, Item);
            if (temp != null)
            {
                Int32.TryParse(temp.ToString(), out btnReturn);
            }

            return btnReturn;
        }

        public UInt32 PopIniRecord(string Section, string Item, UInt32 DefaultValue)
        {
            UInt32 btnReturn = DefaultValue;
            object temp = PopIniRecord(Section, Item);
            if (temp != null)
            {
                UInt32.TryParse(temp.ToString(), out btnReturn);
            }

            return btnReturn;
        }

        public Int64 PopIniRecord(string Section, string Item, Int64 DefaultValue)
        {
            Int64 btnReturn = DefaultValue;
            object temp = PopIniRecord(Section, Item);
            if (temp != null)
            {
                Int64.TryParse(temp.ToString(), out btnReturn);
            }

            return btnReturn;
        }

        public UInt64 PopIniRecord(string Section, string Item, UInt64 DefaultValue)
        {
            UInt64 btnReturn = DefaultValue;
            object temp = PopIniRecord(Section, Item);
            if (temp != null)
            {
                UInt64.TryParse(temp.ToString(), out btnReturn);
            }

            return btnReturn;
        }

        public float PopIniRecord(string Section, string Item, float DefaultValue)
        {
            float btnReturn = DefaultValue;
            object temp = PopIniRecord(Section, Item);
            if (temp != null)
            {
                float.TryParse(temp.ToString(), out btnReturn);
            }

            return btnReturn;
        }

        public double PopIniRecord(string Section, string Item, double DefaultValue)
        {
            double btnReturn = DefaultValue;
            object temp = PopIniRecord(Section, Item);
            if (temp != null)
            {
                double.TryParse(temp.ToString(), out btnReturn);
            }

            return btnReturn;
        }

        public Decimal PopIniRecord(string Section, string Item, Decimal DefaultValue)
        {
            Decimal btnReturn = DefaultValue;
            object temp = PopIniRecord(Section, Item);
            if (temp != null)
            {
                Decimal.TryParse(temp.ToString(), out btnReturn);
            }

            return btnReturn;
        }

        public bool PopIniRecord(string Section, string Item, bool DefaultValue)
        {
            bool btnReturn = DefaultValue;
            object temp = PopIniRecord(Section, Item);
            if (temp != null)
            {
                bool.TryParse(temp.ToString(), out btnReturn);
            }

            return btnReturn;
        }

        public string PopIniRecord(string Section, string Item, string DefaultValue)
        {
            string s = DefaultValue;
            object Temp = PopIniRecord(Section, Item);
            if (null != Temp)
            {
                s = Temp.ToString();
                // This reverses the escaping in PushIniRecord. CRLF is restored before CR and LF
                // so "<CRLF>" is not misread. Only this string overload unescapes; the object
                // overload returns the raw text.
                s = s.Replace(TABsub, CtrlString.TAB);
                s = s.Replace(CRLFsub, CtrlString.CRLF);
                s = s.Replace(CRsub, CtrlString.CR);
                s = s.Replace(LFsub, CtrlString.LF);
            }
            return s;
        }

        // ---------------------------------------------------------------------
        /// <summary>
        ///   Writes the specified INI file record.
        /// </summary>
        /// <param name="Section">
        ///   Section of the INI file.
        /// </param>
        /// <param name="Item">
        ///   Specific item to be written.
        /// </param>
        /// <param name="Value">
        ///   Value to be write the address.
        /// </param>
        public void PushIniRecord(string Section, string Item, object Value)
        {
            if (LocalMutex.WaitOne())
            {
                try
                {
                    if (Value is string)
                    {
                        // CRLF must be replaced before CR and LF. Otherwise "\r\n" would become
                        // "<CR><LF>", which still reads back the same but does not match the CRLF
                        // token.
                        Value = ((string)Value)
                            .Replace(CtrlString.TAB, TABsub)
                            .Replace(CtrlString.CRLF, CRLFsub)
                            .Replace(CtrlString.CR, CRsub)
                            .Replace(CtrlString.LF, LFsub);
                    }
                    TreeNode node = LocateChildNode(Root, Section, true);
                    node = LocateChildNode(node, Item, true);
                    ((IniRecord)node.Tag).Value = Value;
                    // Modified is set even when the new value equals the old one.
                    Modified = true;
                }
                catch (Exception Ex)
                {
                    AccessoryLibrary.ShowException(Ex);
                }
                finally
                {
                    LocalMutex.ReleaseMutex();
                }
            }
        }

        public void PushIniRecord(string Section, string Item, System.Drawing.Color Value)
        {
            // Colours are stored as a signed ARGB int, for example opaque red is -65536.
            // PopIniRecord with a Color reads it back through the int overload.
            PushIniRecord(Section, Item, (object)Value.ToArgb());
        }
        
        

        public System.Drawing.Color PopIniRecord(string Section, string Item, System.Drawing.Color DefaultValue)
        {
            int temp = DefaultValue.ToArgb();
            temp = PopIniRecord(Section, Item, temp);
            return System.Drawing.Color.FromArgb(temp);
        }


        public void PushIniRecord(string Section, string Item, System.DateTime Value)
        {
            // Dates are stored as raw ticks, so DateTimeKind is lost on the round trip.
            PushIniRecord(Section, Item, (object)Value.Ticks);
        }

        public System.DateTime PopIniRecord(string Section, string Item, System.DateTime DefaultValue)
        {
            Int64 ticks = DefaultValue.Ticks;
            ticks = PopIniRecord(Section, Item, ticks);
            DateTime dt = DefaultValue;
            try
            {
                // Ticks outside the DateTime range throw here, and in that case the default is
                // returned. A parse failure in the Int64 overload instead yields ticks 0, which is
                // January 1 of year 1.
                dt = new DateTime(ticks);
            }
            catch
            {
                dt = DefaultValue;
            }
            return dt;
        }

        /// <summary>
        ///   Clears the current INI.
        /// </summary>

        public void Clear()
        {
            // Loaded and Modified are reset before the tree is rebuilt. The recursive Clear then
            // sets Modified to true again, so after clearing a non-null tree Modified is true.
            if (LocalMutex.WaitOne())
            {
                Loaded = false;
                Modified = false;

                try
                {
                    if (Root != null)
                    {
                        // Tags are detached recursively before a fresh Root replaces the old tree.
                        // The old nodes are only released, not removed one by one.
                        Clear(Root);
                    }

                    Root = new TreeNode();
                    Root.Tag = new IniRecord("Root", null);
                }
                catch (Exception Ex)
                {
                    AccessoryLibrary.ShowException(Ex);
                }
                finally
                {
                    LocalMutex.ReleaseMutex();
                }
            }
        }

        /// <summary>
        /// Nulls every Tag below and including ParentNode. A detached node must not be looked up
        /// afterwards, because LocateChildNode casts Tag and reads Name.
        /// </summary>
        private void Clear(TreeNode ParentNode)
        {
            TreeNode temp = ParentNode.FirstNode;

            while (temp != null)
            {
                Clear(temp);
                temp.Tag = null;
                temp = temp.NextNode;
            }

            ParentNode.Tag = null;

            Modified = true;
        }

        /// <summary>
        /// A null or empty Section does nothing. Without Item the whole section is removed, and
        /// with Item only that key. A missing section or key is ignored silently.
        /// </summary>
        public void DeleteIniRecord(string Section, string Item = null)
        {
            if (string.IsNullOrEmpty(Section))
            {
                return;
            }

            TreeNode Node = LocateChildNode(Root, Section, false);

            if (Node != null)
            {
                if (string.IsNullOrEmpty(Item))
                {
                    Clear(Node);

                    TreeNode Parent = Node.Parent;

                    if (Parent != null)
                    {
                        Parent.Nodes.Remove(Node);
                    }

                    return;
                }
                else
                {
                    TreeNode Item1 = LocateChildNode(Node, Item, false);
                    if (Item1 != null)
                    {
                        Clear(Item1);

                        TreeNode Parent = Item1.Parent;

                        if (Parent != null)
                        {
                            Parent.Nodes.Remove(Item1);
                        }

                        return;
                    }
                }
            }
        }

        /// <summary>
        /// These tokens stand in for control characters so a value stays on one line in the file. A
        /// stored literal "&lt;TAB&gt;" therefore reads back as a real tab.
        /// </summary>
        const string TABsub = "<TAB>";
        const string LFsub = "<LF>";
        const string CRsub = "<CR>";
        const string CRLFsub = "<CRLF>";
    }

}

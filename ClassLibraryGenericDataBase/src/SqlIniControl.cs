/*
 * Moves settings between the section and item tree kept by AsciiBiSourceIniControl and the SQL
 * table behind IniTableControl9051. LoadFromSQL writes each stored row's value into the item node
 * for its section. SaveToSQL flattens the tree's two levels into pairs and merges them with
 * SetIniData. Both run under LocalMutex, so a load and a save do not interleave, and both show
 * exceptions instead of rethrowing them.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using ClassLibraryBase;

namespace ClassLibraryGenericDataBase
{
    public class SqlIniControl : AsciiBiSourceIniControl
    {
        IniTableControl9051 IniTableCtrl;
 
        public SqlIniControl(IniTableControl9051 IniTableCtrl, string IniFileName)
            : base(IniFileName)
        {
            this.IniTableCtrl = IniTableCtrl;
        }

        public void LoadFromSQL()
        {
            if (LocalMutex.WaitOne())
            {
                try
                {
                    TreeNode RootNode = Root;
                    List<IniDataPair> IniData;
                    TreeNode SectionNode;

                    // The DEFAULT section is located before any rows are read, even when the table
                    // is empty.
                    SectionNode = LocateChildNode(RootNode, "DEFAULT", true);

                    IniData = IniTableCtrl.GetIniData();
                    foreach (IniDataPair para in IniData)
                    {
                        SectionNode = LocateChildNode(RootNode, para.SectionID, true);
                        TreeNode ItemNode = LocateChildNode(SectionNode, para.ItemName, true);
                        // Only values are overwritten, so items that are in the tree but not in
                        // the table keep their current values.
                        IniRecord Record = (ItemNode.Tag as IniRecord);
                        Record.Value = para.ItemValue;
                    }
                }
                catch (Exception exp)
                {
                    AccessoryLibrary.ShowException(exp);
                }
                finally
                {
                    LocalMutex.ReleaseMutex();
                }
            }
        }

        public void SaveToSQL()
        {
            if (LocalMutex.WaitOne())
            {
                try
                {
                    TreeNode RootNode = Root;
                    List<IniDataPair> IniData = new List<IniDataPair>();
                    // Only the root's children and their children are read. For example, an item X
                    // under section DEFAULT becomes the pair DEFAULT, X, with its value as text.
                    foreach (TreeNode SectionNode in RootNode.Nodes)
                    {
                        string SectionCode = (SectionNode.Tag as IniRecord).Name;
                        foreach (TreeNode ItemNode in SectionNode.Nodes)
                        {
                            IniRecord Record = (ItemNode.Tag as IniRecord);
                            IniDataPair Data = new IniDataPair();
                            Data.SectionID = SectionCode;
                            Data.ItemName = Record.Name;
                            Data.ItemValue = Record.Value.ToString();
                            IniData.Add(Data);
                        }
                    }
                    // SetIniData adds or updates these pairs and leaves in place any table rows
                    // for items that are no longer in the tree.
                    IniTableCtrl.SetIniData(IniData);
                }
                catch (Exception exp)
                {
                    AccessoryLibrary.ShowException(exp);
                }
                finally
                {
                    LocalMutex.ReleaseMutex();
                }
            }
        }
    }
}

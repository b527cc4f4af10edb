/*
 * Holds a set of channel alert rules and moves them between a DataTable, an INI store accessed
 * through AsciiIniControl, and their action lists. Each INI rule lives in its own section, named
 * Section plus CtrlString.DOT plus an index, and the rule count is stored under Count in the base
 * section. SaveToINI writes that layout and LoadFromINI reads it back. Rules without a ParentID or
 * with a non-positive ID are dropped on both load and save.
 */
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using ClassLibraryBase;

namespace ClassLibraryGenericDataBase
{
    public class ChnlMsgRuleDataList : List<ChnlMsgRuleDataControl>
    {
        /// <summary>
        /// Key names inside the INI sections; DataCategoryString is the key for the rule's
        /// DataCategoryStr.
        /// </summary>
        private enum IniTag
        {
            Count,
            ID,
            ParentID,
            RuleEnabled,
            Threshold,
            Condition,
            FormattedMessage,
            DataCategoryString,
            FullPeriodOnly,
            LatestAux,
        }

        public ChnlMsgRuleDataList()
        {
        }

        /// <summary>
        /// Rows that the rule constructor could not read come back with ID -1 and are left out.
        /// </summary>
        public ChnlMsgRuleDataList(DataTable Table)
        {
            foreach (DataRow Row in Table.Rows)
            {
                // Adding recordset to data list
                ChnlMsgRuleDataControl RuleCtrl = new ChnlMsgRuleDataControl(
                    Row);

                if (RuleCtrl.ID > 0)
                {
                    Add(RuleCtrl);
                }
            }
        }

        public ChnlMsgRuleDataList(
            AsciiIniControl IniCtrl,
            string Section)
        {
            LoadFromINI(IniCtrl, Section);
        }

        /// <summary>
        /// Replaces the whole list with what the INI holds and returns how many rules were kept. A
        /// missing Count reads as 0 and gives an empty list.
        /// </summary>
        public int LoadFromINI(
            AsciiIniControl IniCtrl,
            string Section)
        {
            Clear();

            // Example: Section "Rules" with Count 3 reads the sections for indexes 0, 1 and 2.
            int RuleSetCount = IniCtrl.PopIniRecord(
                Section,
                IniTag.Count.ToString(),
                0);

            for (int iRuleSet = 0; iRuleSet < RuleSetCount; iRuleSet++)
            {
                string RecordSection = Section + CtrlString.DOT + iRuleSet.ToString();

                string ParentID = IniCtrl.PopIniRecord(
                    RecordSection,
                    IniTag.ParentID.ToString(),
                    string.Empty);

                long ID = IniCtrl.PopIniRecord(
                    RecordSection,
                    IniTag.ID.ToString(),
                    -1);

                // A record missing either key is skipped while later records still load, so list
                // positions need not match section indexes.
                if (!string.IsNullOrEmpty(ParentID) &&
                    (ID > 0))
                {
                    bool RuleEnabled = IniCtrl.PopIniRecord(
                        RecordSection,
                        IniTag.RuleEnabled.ToString(),
                        true);

                    double Threshold = IniCtrl.PopIniRecord(
                        RecordSection,
                        IniTag.Threshold.ToString(),
                        0.0);

                    string Condition = IniCtrl.PopIniRecord(
                        RecordSection,
                        IniTag.Condition.ToString(),
                        string.Empty);

                    string FormattedMessage = IniCtrl.PopIniRecord(
                        RecordSection,
                        IniTag.FormattedMessage.ToString(),
                        string.Empty);

                    string DataCategory = IniCtrl.PopIniRecord(
                        RecordSection,
                        IniTag.DataCategoryString.ToString(),
                        string.Empty);

                    bool FullPeriodOnly = IniCtrl.PopIniRecord(
                        RecordSection,
                        IniTag.FullPeriodOnly.ToString(),
                        false);

                    bool LatestAux = IniCtrl.PopIniRecord(
                        RecordSection,
                        IniTag.LatestAux.ToString(),
                        false);

                    // Passing the stored positive ID keeps the rule's identity; the constructor
                    // only generates a new ID for values of 0 or less.
                    ChnlMsgRuleDataControl RuleCtrl = new ChnlMsgRuleDataControl(
                        ParentID,
                        ID,
                        RuleEnabled,
                        Threshold,
                        Condition,
                        FormattedMessage,
                        DataCategory,
                        FullPeriodOnly,
                        LatestAux);

                    Add(RuleCtrl);
                }
            }

            return Count;
        }

        /// <summary>
        /// Writes each valid rule and returns how many were written, which is also stored as Count.
        /// </summary>
        public int SaveToINI(
            AsciiIniControl IniCtrl,
            string Section)
        {
            int SavedCount = 0;

            for (int i = 0; i < Count; i++)
            {
                string RecordSection = Section + CtrlString.DOT + i.ToString();
                // Each index is cleared before any write in that pass. Because SavedCount never
                // exceeds i, a section already written in this pass is never removed. Example:
                // rules A, B without a ParentID, and C give section 0 = A and section 1 = C, with
                // Count 2.
                IniCtrl.RemoveSection(RecordSection);

                if (!string.IsNullOrEmpty(this[i].ParentID) &&
                    (this[i].ID > 0))
                {
                    // Saved records are numbered densely from 0, as LoadFromINI reads them.
                    RecordSection = Section + CtrlString.DOT + SavedCount.ToString();
                    SavedCount++;
                    IniCtrl.PushIniRecord(
                        RecordSection,
                        IniTag.ParentID.ToString(),
                        this[i].ParentID);

                    IniCtrl.PushIniRecord(
                        RecordSection,
                        IniTag.ID.ToString(),
                        this[i].ID);

                    IniCtrl.PushIniRecord(
                        RecordSection,
                        IniTag.RuleEnabled.ToString(),
                        this[i].RuleEnabled);

                    IniCtrl.PushIniRecord(
                        RecordSection,
                        IniTag.Threshold.ToString(),
                        this[i].Threshold);

                    IniCtrl.PushIniRecord(
                        RecordSection,
                        IniTag.Condition.ToString(),
                        this[i].Condition);

                    IniCtrl.PushIniRecord(
                        RecordSection,
                        IniTag.FormattedMessage.ToString(),
                        this[i].FormattedMessage);

                    IniCtrl.PushIniRecord(
                        RecordSection,
                        IniTag.DataCategoryString.ToString(),
                        this[i].DataCategoryStr);

                    IniCtrl.PushIniRecord(
                        RecordSection,
                        IniTag.FullPeriodOnly.ToString(),
                        this[i].FullPeriodOnly);

                    IniCtrl.PushIniRecord(
                        RecordSection,
                        IniTag.LatestAux.ToString(),
                        this[i].LatestAux);
                }
            }

            // Count is written last, once the number of valid rules is known; LoadFromINI stops at
            // this count, so any sections beyond it are not read.
            IniCtrl.PushIniRecord(
               Section,
               IniTag.Count.ToString(),
               SavedCount);

            return SavedCount;
        }

        /// <summary>
        /// Gives every rule its own filtered subset of the same action list, matched by ParentID.
        /// </summary>
        public void AssignActionSet(MsgActionDataList ActionSet)
        {
            foreach (ChnlMsgRuleDataControl RuleCtrl in this)
            {
                RuleCtrl.AssignActionSet(ActionSet);
            }
        }
    }
}

/*
 * Defines station message rules, each pairing an enabled flag, a condition name and an optional
 * message template with the actions that notify users. StnMsgRuleDataList loads and saves rules
 * from a DataTable or numbered INI subsections, attaches actions by ParentID and passes each check
 * on to every rule. A rule latches when an incoming event matches its condition and keeps that
 * event's message and status. Subject and MsgBody build the outgoing text, and ResetRule clears
 * the latch for the next round. StnMsgRuleTableControl reads the rule table, caches the list and
 * merges an edited list back into the database.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Text;
using System.Data.SqlClient;
using System.Data;

using ClassLibraryBase;

namespace ClassLibraryGenericDataBase
{
    /// <summary>
    /// Rule list; only rules with a positive ID are kept when loading.
    /// </summary>
    public class StnMsgRuleDataList: List<StnMsgRuleDataControl>
    {
        enum IniTag
        {
            Count,
            ID,
            RuleEnabled,
            Condition,
            FormattedMessage
        }

        public StnMsgRuleDataList() { }

        /// <summary>
        /// Rows that fail to convert get ID -1 and are skipped. Any exception while walking the
        /// table, such as a null Table, is swallowed and leaves whatever rules were read so far.
        /// </summary>
        public StnMsgRuleDataList(DataTable Table) 
        {
            try
            {
                foreach (DataRow Row in Table.Rows)
                {
                    StnMsgRuleDataControl DataCtrl = new StnMsgRuleDataControl(Row);
                    if (DataCtrl.ID > 0)
                    {
                        Add(DataCtrl);
                    }
                }
            }
            catch { }
        }

        public StnMsgRuleDataList(AsciiIniControl IniCtrl, string Section)
        {
            LoadFromINI(IniCtrl, Section);
        }

        /// <summary>
        /// Replaces the contents from the Count subsections named Section + CtrlString.DOT + index.
        /// Missing keys default to enabled, an empty condition and an empty template. The
        /// constructor then applies the per-condition template rule, so a New Data Available rule
        /// saved without a template comes back with the default one.
        /// </summary>
        public int LoadFromINI(AsciiIniControl IniCtrl, string Section)
        {
            Clear();

            int Count = IniCtrl.PopIniRecord(Section, IniTag.Count.ToString(), 0);

            for (int i = 0; i < Count; i++)
            {
                string IniSection = Section + CtrlString.DOT + i.ToString();

                long ID = IniCtrl.PopIniRecord(IniSection, IniTag.ID.ToString(), -1);

                if (ID > 0)
                {
                    bool Enabled = IniCtrl.PopIniRecord(IniSection, IniTag.RuleEnabled.ToString(), true);
                    string Condition = IniCtrl.PopIniRecord(IniSection, IniTag.Condition.ToString(), string.Empty);
                    string FormattedMessage = IniCtrl.PopIniRecord(IniSection, IniTag.FormattedMessage.ToString(), string.Empty);

                    StnMsgRuleDataControl DataCtrl = new StnMsgRuleDataControl(ID, Enabled, Condition, FormattedMessage);

                    Add(DataCtrl);
                }
            }

            return this.Count;
        }

        /// <summary>
        /// Uses the same compaction as the action list. Valid rules go to indexes 0, 1, 2 in order,
        /// each target section having been cleared at an earlier or the current step, and Count
        /// records how many were written.
        /// </summary>
        public int SaveToINI(AsciiIniControl IniCtrl, string Section)
        {
            int IniCount = 0;
            for (int i = 0; i < Count; i++)
            {
                string IniSection = Section + CtrlString.DOT + i.ToString();

                IniCtrl.RemoveSection(IniSection);

                if (this[i].ID > 0)
                {
                    IniSection = Section + CtrlString.DOT + IniCount.ToString();

                    IniCtrl.PushIniRecord(IniSection, IniTag.ID.ToString(), this[i].ID);
                    IniCtrl.PushIniRecord(IniSection, IniTag.RuleEnabled.ToString(), this[i].RuleEnabled);
                    IniCtrl.PushIniRecord(IniSection, IniTag.Condition.ToString(), this[i].Condition);
                    IniCtrl.PushIniRecord(IniSection, IniTag.FormattedMessage.ToString(), this[i].FormattedMessage);

                    IniCount++;
                }
            }

            IniCtrl.PushIniRecord(Section, IniTag.Count.ToString(), IniCount);

            return IniCount;
        }

        /// <summary>
        /// Each rule keeps only the actions whose ParentID equals its own ID, so one full action
        /// list can be handed to all rules.
        /// </summary>
        public void AssignActionSet(MsgActionDataList ActionSet)
        {
            foreach (StnMsgRuleDataControl DataCfg in this)
            {
                DataCfg.AssignActionSet(ActionSet);
            }
        }

        /// <summary>
        /// Clears every rule's trigger latch so the next check round can fire them again.
        /// </summary>
        public void ResetMessageRuleSet()
        {
            foreach(StnMsgRuleDataControl Rule in this)
            {
                Rule.ResetRule();
            }
        }

        /// <summary>
        /// Offers one event to every rule. Each enabled, untriggered rule whose condition matches
        /// latches and stores the event details.
        /// </summary>
        public void CheckMessageRuleSet(DateTime DataDateTime, StnMsgRuleDataControl.ConditionType ConditionID, string Message, string Status)
        {
            foreach (StnMsgRuleDataControl Rule in this)
            {
                Rule.CheckMessageRuleSet(DataDateTime, ConditionID, Message, Status);
            }
        }
    }

    /// <summary>
    /// A single rule. ConditionID and Condition are two views of one value, and each setter updates
    /// the other.
    /// </summary>
    public class StnMsgRuleDataControl : MsgRuleDataControlBase
    {
        /// <summary>
        /// The underscored names double as display text with spaces and are parsed back from stored
        /// Condition strings. Renaming a member therefore stops saved rules from matching it.
        /// </summary>
        public enum ConditionType
        {
            None = -1,
            New_Data_Available=0,
            Data_Retrieval_Failed = 1
        }
        /// <summary>
        /// Template used when a New Data Available rule has no message. MsgBody replaces the
        /// station name and time markers, each wrapped in MarkerBracket.
        /// </summary>
        public static string DefaultFormattedMessageForNewDataAvailable = "STN: " + 
                                                                          MarkerBracket.ToString() + StationNameMarker + MarkerBracket.ToString() + 
                                                                          "; TIME: " + 
                                                                          MarkerBracket.ToString() + DateTimeMarker + MarkerBracket.ToString() + " - New Data Available.";
        /// <summary>
        /// Fills a combo box with the selectable conditions in display form, leaving out None. The
        /// strings match what the Condition setter accepts.
        /// </summary>
        public static void FillPickList(ComboBox.ObjectCollection Items)
        {
            Items.Add(ConditionType.New_Data_Available.ToString().Replace('_', ' '));
            Items.Add(ConditionType.Data_Retrieval_Failed.ToString().Replace('_', ' '));
        }
        #region Properties and Setting

        /// <summary>
        /// Captured by CheckMessageRuleSet when the rule latches.
        /// </summary>
        private DateTime DataDateTime;

        private ConditionType _ConditionID = ConditionType.None;

        public override string ToString()
        {
            return "When " + Condition;
        }

        public long ID { get; private set; }

        public bool RuleEnabled { get; set; }

        private string _Condition = string.Empty;

        /// <summary>
        /// Message and Status come from the triggering event. They appear only in MsgBody's plain
        /// layout, which is used when FormattedMessage is blank.
        /// </summary>
        private string Message = string.Empty;

        private string Status = string.Empty;

        public string FormattedMessage { get; set; }

        /// <summary>
        /// Example: setting Data_Retrieval_Failed makes Condition read "Data Retrieval Failed".
        /// </summary>
        public ConditionType ConditionID
        {
            get { return _ConditionID; }
            set
            {
                _ConditionID = value;
                _Condition = value.ToString().Replace('_', ' ');
            }
        }

        /// <summary>
        /// Trims the text and derives ConditionID from it through GetConditionType.
        /// </summary>
        public string Condition 
        {
            get { return _Condition; }
            set
            {
                _Condition = value.Trim();
                _ConditionID = GetConditionType(_Condition);
            } 
        }

        /// <summary>
        /// Turns spaces back into underscores and parses by enum name, so "New Data Available"
        /// gives New_Data_Available.
        /// </summary>
        public static ConditionType GetConditionType(string Data)
        {
            Data = Data.Replace(' ', '_');

            ConditionType Type = ConditionType.None;
            Enum.TryParse<ConditionType>(Data, out Type);

            return Type;
        }

        public MsgActionDataList ActionSet { get; private set; }
        /// <summary>
        /// Replaces the current actions with those whose ParentID equals this rule's ID. The same
        /// action objects are added, so they are shared with the source list.
        /// </summary>
        public void AssignActionSet(MsgActionDataList ActionSet)
        {
            this.ActionSet.Clear();
            foreach (MsgActionDataControl MsgCfg in ActionSet)
            {
                if (MsgCfg.ParentID == ID)
                {
                    this.ActionSet.Add(MsgCfg);
                }
            }
        }

        /// <summary>
        /// Latch set by CheckMessageRuleSet and cleared only by ResetRule.
        /// </summary>
        public bool IsTriggered { get; private set; }

        #endregion

        #region Construction

        /// <summary>
        /// An ID of 0 or less asks for a new one, taken from the current time after a 10 ms pause.
        /// Assigning Condition sets ConditionID, which the switch then uses. New Data Available
        /// with a blank template gets the default template. Data Retrieval Failed always has its
        /// template emptied, so MsgBody falls back to the plain layout with the event's message and
        /// status.
        /// </summary>
        public StnMsgRuleDataControl(long ID = -1, 
                                     bool RuleEnabled = true,  
                                     string Condition = "", 
                                     string FormattedMessage = "")
        {
            if (ID <= 0)
            {
                System.Threading.Thread.Sleep(10);
                this.ID = AccessoryLibrary.EpochMilli(DateTime.Now);
            }
            else
            {
                this.ID = ID;
            }
            this.RuleEnabled = RuleEnabled;

            this.Condition = Condition;
            this.FormattedMessage = FormattedMessage;

            ActionSet = new MsgActionDataList();

            IsTriggered = false;

            switch (ConditionID)
            {
               case ConditionType.New_Data_Available:
                   if (string.IsNullOrWhiteSpace(FormattedMessage))
                   {
                       this.FormattedMessage = DefaultFormattedMessageForNewDataAvailable;
                   }
                   break;

               case ConditionType.Data_Retrieval_Failed:
                   this.FormattedMessage = string.Empty;
                   break;
            }
        }

        /// <summary>
        /// Applies the same template rules as the other constructor. Any failed read or cast, for
        /// example a DBNull in RuleEnabled, leaves ID at -1 so list builders drop the row.
        /// </summary>
        public StnMsgRuleDataControl(DataRow DataRow)
        {
            try
            {
                ID = (long)DataRow[StnMsgRuleTableControl.FieldName.ID.ToString()];
                RuleEnabled = (bool)DataRow[StnMsgRuleTableControl.FieldName.RuleEnabled.ToString()];
                Condition = DataRow[StnMsgRuleTableControl.FieldName.Condition.ToString()].ToString().Trim();
                FormattedMessage = DataRow[StnMsgRuleTableControl.FieldName.FormattedMessage.ToString()].ToString().Trim();

                ActionSet = new MsgActionDataList();

                IsTriggered = false;

                switch (ConditionID)
                {
                    case ConditionType.New_Data_Available:
                        if (string.IsNullOrWhiteSpace(FormattedMessage))
                        {
                            FormattedMessage = DefaultFormattedMessageForNewDataAvailable;
                        }
                        break;

                    case ConditionType.Data_Retrieval_Failed:
                        FormattedMessage = string.Empty;
                        break;
                }
            }
            catch
            {
                ID = -1;
            }
        }

        /// <summary>
        /// Fields are compared in order until one differs, with both texts trimmed, so
        /// whitespace-only differences do not count. A read failure is reported as modified.
        /// </summary>
        public bool IsModified(DataRow DataRow)
        {
            bool Modified = true;
            try
            {
                Modified = ID != (long)DataRow[StnMsgRuleTableControl.FieldName.ID.ToString()];
                if (!Modified)
                {
                    Modified = RuleEnabled != (bool)DataRow[StnMsgRuleTableControl.FieldName.RuleEnabled.ToString()];
                }
                if (!Modified)
                {
                    Modified = Condition.Trim() != DataRow[StnMsgRuleTableControl.FieldName.Condition.ToString()].ToString().Trim();
                }
                if (!Modified)
                {
                    Modified = FormattedMessage.Trim() != DataRow[StnMsgRuleTableControl.FieldName.FormattedMessage.ToString()].ToString().Trim();
                }
            }
            catch
            {
                Modified = true;
            }

            return Modified;
        }

        /// <summary>
        /// ConditionID is not stored; it is rebuilt from the Condition text when the row is read
        /// back.
        /// </summary>
        public void PushToDataRow(DataRow DataRow)
        {
            DataRow[StnMsgRuleTableControl.FieldName.ID.ToString()] = ID;
            DataRow[StnMsgRuleTableControl.FieldName.RuleEnabled.ToString()] = RuleEnabled;
            DataRow[StnMsgRuleTableControl.FieldName.Condition.ToString()] = Condition;
            DataRow[StnMsgRuleTableControl.FieldName.FormattedMessage.ToString()] = FormattedMessage;
        }

        #endregion

        #region Public Function

        public void ResetRule()
        {
            IsTriggered = false;
        }

        /// <summary>
        /// Example: station S1 with condition Data Retrieval Failed gives "[S1] Data Retrieval
        /// Failed - " followed by the time in DateTimeFormat.
        /// </summary>
        public string Subject(string StationName, DateTime DateTimeValue)
        {
            return "[" + StationName + "] " +
                    Condition + " - " +
                    DateTimeValue.ToString(DateTimeFormat);
        }

        /// <summary>
        /// Builds the body in one of two layouts. With a blank template it lists station, time and
        /// condition, then MSG and STATUS only when those captured values are present, each part
        /// ending in " ; ". Otherwise the template is copied character by character, and each pair
        /// of MarkerBracket characters is replaced by a value for the name between them.
        /// </summary>
        public string MsgBody(string StationName, DateTime DateTimeValue, ChannelProcessorSet ChannelSet)
        {
            StringBuilder MsgStr = new StringBuilder();

            if (string.IsNullOrWhiteSpace(FormattedMessage.Trim()))
            {
                MsgStr.Append("STN: " + StationName);
                MsgStr.AppendLine(" ; ");
                MsgStr.Append("TIME: " + DateTimeValue.ToString(DateTimeFormat));
                MsgStr.AppendLine(" ; ");
                MsgStr.Append(Condition);
                MsgStr.AppendLine(" ; ");
                if (!string.IsNullOrWhiteSpace(Message))
                {
                    MsgStr.Append("MSG: " + Message);
                    MsgStr.AppendLine(" ; ");
                }

                if (!string.IsNullOrWhiteSpace(Status))
                {
                    MsgStr.Append("STATUS: " + Status);
                    MsgStr.AppendLine(" ;");
                }
            }
            else
            {
                // MarkerStartIndex is -1 outside a marker. Inside one, MarkerLen counts characters
                // from the opening bracket onward.
                int MarkerStartIndex = -1;
                int MarkerLen = 0;
                for(int i = 0; i<FormattedMessage.Length; i++)
                {
                    if (FormattedMessage[i] == MarkerBracket)
                    {
                        if (MarkerStartIndex >= 0)
                        {// InMarker at endpos
                            MarkerLen++;
                            // MarkerLen now includes both brackets, so the name is MarkerLen - 2
                            // characters starting just after the opening one. Example: a bracket,
                            // "Temp" and a bracket give MarkerLen 6 and the name "Temp".
                            string MarkerStr = FormattedMessage.Substring(MarkerStartIndex + 1, MarkerLen - 2);
                            // Process Marker
                            if (MarkerStr == StationNameMarker)
                            {
                                MsgStr.Append(StationName); 
                            }
                            else if (MarkerStr == DateTimeMarker)
                            {
                                MsgStr.Append(DateTimeValue.ToString(DateTimeFormat));
                            }
                            else
                            {
                                // Any other name is looked up as a channel alias. A found
                                // channel's calculated value is written with that channel's own
                                // format, and an unknown alias becomes [Not Found].
                                ChannelProcessor Ctrl = ChannelSet.GetChannelByAliasName(MarkerStr);
                                if (Ctrl != null)
                                {
                                    AvgRecData Data = Ctrl.PopCalculatedValue();
                                    MsgStr.Append(Data.Value.ToString(Ctrl.FormatValue));
                                }
                                else
                                {
                                    MsgStr.Append("[Not Found]");
                                }
                            }
                            // End InMarker
                            MarkerStartIndex = -1; MarkerLen = 0;
                        }
                        else
                        { // !InMarker
                            MarkerStartIndex = i; MarkerLen = 1;
                        }
                    }
                    else if (MarkerStartIndex >= 0)
                    {
                        MarkerLen++;
                    }
                    else
                    { // !InMarker
                        MsgStr.Append(FormattedMessage[i]);
                    }
                }
            }
            return MsgStr.ToString();
        }

        /// <summary>
        /// Once triggered, the rule ignores further events until ResetRule, so it keeps the time,
        /// message and status of the first matching event. Disabled rules never latch. The return
        /// value is the latch state, which is also true for a rule that fired in an earlier call.
        /// </summary>
        public bool CheckMessageRuleSet(DateTime DataDateTime, ConditionType ConditionID, string Message, string Status)
        {
            if (!IsTriggered)
            {
                if (RuleEnabled)
                {
                    IsTriggered = this.ConditionID == ConditionID;
                    if (IsTriggered)
                    {
                        this.DataDateTime = DataDateTime;
                        this.Message = Message;
                        this.Status = Status;
                    }
                }
            }
            return IsTriggered;
        }
        #endregion
    }

    /// <summary>
    /// Table control for the rules. The constructor declares the columns and the primary key.
    /// </summary>
    public class StnMsgRuleTableControl : DataTableControl
    {
        #region Constructor and Destructor

        public static readonly int RuleNameLength = 50;
        public static readonly int ConditionLength = 80;
        public static readonly int FormattedMessageLength = 2048;
        
        public enum FieldName
        {
            ID,
            RuleEnabled,
            Condition,
            FormattedMessage
        }

        public static string GetTableName() { return DataTableType.StnMsgRule.ToString(); }

        public StnMsgRuleTableControl(SqlConnection DataBaseConnection, DataSet ThisDataSet)
            : base(DataBaseConnection, ThisDataSet, DataTableType.StnMsgRule)
        {
            // Declares ID as BigInt, RuleEnabled as Bit, and Condition and FormattedMessage as
            // NVarChar of ConditionLength and FormattedMessageLength characters. ID is made the
            // primary key.
            ClearFieldDefinition();
            AddFieldDefinition(new SqlFieldDefinitonString(FieldName.ID.ToString(), SqlDbType.BigInt, 0, false));
            AddFieldDefinition(new SqlFieldDefinitonString(FieldName.RuleEnabled.ToString(), SqlDbType.Bit, 0, true));
            AddFieldDefinition(new SqlFieldDefinitonString(FieldName.Condition.ToString(), SqlDbType.NVarChar, ConditionLength, true));
            AddFieldDefinition(new SqlFieldDefinitonString(FieldName.FormattedMessage.ToString(), SqlDbType.NVarChar, FormattedMessageLength, true));

            AddPrimaryKey(FieldName.ID.ToString());
        }

        #endregion

        #region Table I/O

        public bool PrepareTable()
        {
            return PrepareTable(GetTableName());
        }

        /// <summary>
        /// Reloads after clearing so RuleList matches the emptied table.
        /// </summary>
        public int ClearTable()
        {
            int rv = ClearTable(GetTableName());
            LoadTable();
            return rv;
        }

        StnMsgRuleDataList _RuleList;
        /// <summary>
        /// Loads from the database on first access; later loads replace the cached list.
        /// </summary>
        public StnMsgRuleDataList RuleList
        {
            get 
            { 
                if(_RuleList == null)
                {
                    LoadTable();
                }
                return _RuleList; 
            }
        }

        /// <summary>
        /// Reads every row ordered by ID and rebuilds the cached rule list from it.
        /// </summary>
        public DataTable LoadTable()
        {
            StringBuilder SQLString = new StringBuilder();
            SQLString.AppendLine("SELECT * ");
            SQLString.AppendLine("FROM     " + GetTableName());
            SQLString.AppendLine("ORDER BY " + FieldName.ID.ToString());

            LoadTable(GetTableName(), SQLString.ToString(), new string[] { FieldName.ID.ToString() });

            _RuleList = new StnMsgRuleDataList(Table);

            return Table;
        }

        /// <summary>
        /// Merges the edited list into the loaded table. A row whose ID is in the list is rewritten
        /// only when IsModified says so. A row whose ID is absent is deleted, and rules left in the
        /// list afterwards are added as new rows. Matched rules are removed from RuleListToUpdate,
        /// so the caller's list ends up holding only the inserted ones. Example: rows 1 and 2 with
        /// rules 2 and 3 delete row 1, update row 2 if changed and insert rule 3.
        /// </summary>
        public int UpdateTable(StnMsgRuleDataList RuleListToUpdate)
        {
            for (int i = 0; i < Table.Rows.Count; i++)
            {
                long ID = (long)Table.Rows[i][FieldName.ID.ToString()];

                StnMsgRuleDataControl RuleCtrl = null;
                for (int j = 0; j < RuleListToUpdate.Count; j++)
                {
                    if (ID == RuleListToUpdate[j].ID)
                    {
                        RuleCtrl = RuleListToUpdate[j];
                        if (RuleCtrl.IsModified(Table.Rows[i]))
                        {
                            // BeginEdit and EndEdit group the field writes into one row change.
                            Table.Rows[i].BeginEdit();
                            RuleCtrl.PushToDataRow(Table.Rows[i]);
                            Table.Rows[i].EndEdit();
                        }
                        break;
                    }
                }
                if (RuleCtrl == null)
                {
                    Table.Rows[i].Delete();
                }
                else
                {
                    RuleListToUpdate.Remove(RuleCtrl);
                }
            }

            foreach (StnMsgRuleDataControl RuleCtrl in RuleListToUpdate)
            {
                DataRow Row = Table.NewRow();
                RuleCtrl.PushToDataRow(Row);
                Table.Rows.Add(Row);
            }

            // Calls the base UpdateTable for the changed Table and passes its return value
            // through. The reload then rebuilds Table and RuleList from the database.
            int rv = UpdateTable();

            LoadTable();

            return rv;
        }
        #endregion
    }
}

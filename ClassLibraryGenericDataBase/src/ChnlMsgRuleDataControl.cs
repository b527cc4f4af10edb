/*
 * Models one alert rule for channel data: a threshold, a comparison, a data category and an action
 * list, stored through DataRow columns named by ChnlMsgRuleTableControl.FieldName. A rule is built
 * by the parameter constructor (used for INI loading and new rules) or by the DataRow constructor.
 * It is written back by PushToDataRow, and IsModifed decides whether a row needs rewriting. At run
 * time CheckMessageRuleSet is fed samples and keeps a triggering one in MsgItemData, which Subject
 * and MsgBody read to build alert text until ResetRule clears it. The Condition setter keeps the
 * Condition text and ConditionID in step, and DataCategoryStr does the same for DataCategoryID.
 */
using System;
using System.Text;
using System.Windows.Forms;
using ClassLibraryBase;
using System.Data;

namespace ClassLibraryGenericDataBase
{
    public class ChnlMsgRuleDataControl : MsgRuleDataControlBase
    {
        /// <summary>
        /// Indexed by (int)ConditionType, so entries must stay in the same order as the enum; the
        /// Condition setter stores these exact strings as the canonical text.
        /// </summary>
        public static readonly string[] ConditionToken =
        {
            "None",
            "Lower Than, <",
            "Higher Than, >",
            "Equal To, =",
        };

        public enum ConditionType
        {
            None,
            Lower_Than,
            Higher_Than,
            Equal_To,
        }

        /// <summary>
        /// Snapshot of the sample that fired the rule, with the rule's FullPeriodOnly and LatestAux
        /// flags as they were at that moment, so the message text reflects the settings used for
        /// the check.
        /// </summary>
        private class ChnlMsgItemData
        {
            public DateTime DataDateTime { get; private set; }
            public double DataValue { get; private set; }
            public string DataStatus { get; private set; }
            public DataTableType DataType { get; private set; }
            public bool FullPeriodOnly { get; private set; }
            public bool LatestAux { get; private set; }
            
            public ChnlMsgItemData(
                DataTableType DataType,
                DateTime DataDateTime,
                double DataValue,
                string DataStatus,
                bool FullPeriodOnly,
                bool LatestAux)
            {
                this.DataType = DataType;
                this.DataDateTime = DataDateTime;
                this.DataValue = DataValue;
                this.DataStatus = DataStatus;
                this.FullPeriodOnly = FullPeriodOnly;
                this.LatestAux = LatestAux;
            }
        }

        /// <summary>
        /// Shown by Subject and MsgBody when no sample is held.
        /// </summary>
        private static readonly string NoEvent = "No Event";

        /// <summary>
        /// Any existing items are removed first. Three choices are added and "None" is left out, so
        /// list index = (int)ConditionType - 1; for example, index 0 is "Lower Than, &lt;".
        /// </summary>
        public static void FillPickList(ComboBox ComboBoxCtrl)
        {
            ComboBoxCtrl.Items.Clear();

            ComboBoxCtrl.Items.Add(ConditionToken[(int)ConditionType.Lower_Than]);
            ComboBoxCtrl.Items.Add(ConditionToken[(int)ConditionType.Higher_Than]);
            ComboBoxCtrl.Items.Add(ConditionToken[(int)ConditionType.Equal_To]);
        }

        /// <summary>
        /// Example: Condition "Higher Than, &gt;" with Threshold 5 gives "When Value Higher Than,
        /// &gt;5".
        /// </summary>
        public override string ToString()
        {
            return "When Value " + Condition + Threshold.ToString();
        }

        // Backing variable for public properties
        private string _Condition = string.Empty;
        /// <summary>
        /// Parsed form of _Condition, set only by the Condition setter and read by
        /// CheckMessageRuleSet.
        /// </summary>
        private ConditionType ConditionID;

        public ChnlMsgRuleDataControl(
            string ParentID,
            long ID = -1,
            bool RuleEnabled = true,
            double Threshold = 0,
            string Condition = "",
            string FormattedMessage = "",
            string DataCategory = "",
            bool FullPeriodOnly = false,
            bool LatestAux = false)
        {
            // Zero or a negative value marks a new rule that needs an ID taken from the clock.
            if (ID <= 0)
            {
                // The 10 ms pause means rules created back to back read clock values at least 10
                // ms apart before EpochMilli converts them.
                System.Threading.Thread.Sleep(10);
                this.ID = AccessoryLibrary.EpochMilli(DateTime.Now);
            }
            else
            {
                this.ID = ID;
            }

            this.ParentID = ParentID;
            this.RuleEnabled = RuleEnabled;
            this.Threshold = Threshold;
            // Goes through the setter, so free text such as "<" is normalised to "Lower Than, <".
            this.Condition = Condition;
            this.FormattedMessage = FormattedMessage;
            this.DataCategoryStr = DataCategory;
            this.FullPeriodOnly = FullPeriodOnly;
            this.LatestAux = LatestAux;

            // The action set starts empty; AssignActionSet fills it.
            ActionSet = new MsgActionDataList();
        }

        /// <summary>
        /// Builds a rule from a table row. Two legacy columns may be null, and they are written as
        /// false into the row itself, because casting DBNull to bool would throw; this constructor
        /// therefore changes the row.
        /// </summary>
        public ChnlMsgRuleDataControl(DataRow DataRow)
        {
            // Take care of Legacy Data
            if (DataRow.IsNull(ChnlMsgRuleTableControl.FieldName.FullPeriodOnly.ToString()))
            {
                DataRow[ChnlMsgRuleTableControl.FieldName.FullPeriodOnly.ToString()] = false;
            }

            if (DataRow.IsNull(ChnlMsgRuleTableControl.FieldName.LatestAux.ToString()))
            {
                DataRow[ChnlMsgRuleTableControl.FieldName.LatestAux.ToString()] = false;
            }
            // Take care of Legacy Data

            DataCategoryID = DataTableType.AuxAvg;

            try
            {
                ID = (long)DataRow[ChnlMsgRuleTableControl.FieldName.ID.ToString()];
                ParentID = DataRow[ChnlMsgRuleTableControl.FieldName.ParentID.ToString()].ToString().Trim();
                RuleEnabled = (bool)DataRow[ChnlMsgRuleTableControl.FieldName.RuleEnabled.ToString()];
                Threshold = (double)DataRow[ChnlMsgRuleTableControl.FieldName.Threshold.ToString()];
                Condition = DataRow[ChnlMsgRuleTableControl.FieldName.Condition.ToString()].ToString().Trim();
                FormattedMessage = DataRow[ChnlMsgRuleTableControl.FieldName.FormattedMessage.ToString()].ToString().Trim();
                DataCategoryStr = DataRow[ChnlMsgRuleTableControl.FieldName.DataCategory.ToString()].ToString().Trim();
                FullPeriodOnly = (bool)DataRow[ChnlMsgRuleTableControl.FieldName.FullPeriodOnly.ToString()];
                LatestAux = (bool)DataRow[ChnlMsgRuleTableControl.FieldName.LatestAux.ToString()];

                ActionSet = new MsgActionDataList();
            }
            catch
            {
                // ID -1 flags a row that could not be read; ChnlMsgRuleDataList skips rules whose
                // ID is not positive.
                ID = -1;
            }
        }

        /// <summary>
        /// Returns true when any stored field differs from the rule, comparing fields in turn and
        /// stopping at the first difference. A row that cannot be read or cast, for example one
        /// with a null Threshold, also counts as modified, so the caller rewrites it.
        /// </summary>
        public bool IsModifed(DataRow DataRow)
        {
            bool ChangeFound = true;

            try
            {
                ChangeFound = (ID != (long)DataRow[ChnlMsgRuleTableControl.FieldName.ID.ToString()]);

                if (!ChangeFound)
                    ChangeFound = (ParentID.Trim() != DataRow[ChnlMsgRuleTableControl.FieldName.ParentID.ToString()].ToString().Trim());

                if (!ChangeFound)
                    ChangeFound = (RuleEnabled != (bool)DataRow[ChnlMsgRuleTableControl.FieldName.RuleEnabled.ToString()]);

                if (!ChangeFound)
                    ChangeFound = (Threshold != (double)DataRow[ChnlMsgRuleTableControl.FieldName.Threshold.ToString()]);

                if (!ChangeFound)
                    ChangeFound = (Condition.Trim() != DataRow[ChnlMsgRuleTableControl.FieldName.Condition.ToString()].ToString().Trim());

                if (!ChangeFound)
                    ChangeFound = (FormattedMessage.Trim() != DataRow[ChnlMsgRuleTableControl.FieldName.FormattedMessage.ToString()].ToString().Trim());

                // DataCategoryStr is an enum member name with no surrounding spaces, so only the
                // row side is trimmed.
                if (!ChangeFound)
                    ChangeFound = (DataCategoryStr != DataRow[ChnlMsgRuleTableControl.FieldName.DataCategory.ToString()].ToString().Trim());

                if (!ChangeFound)
                    ChangeFound = (FullPeriodOnly != (bool)DataRow[ChnlMsgRuleTableControl.FieldName.FullPeriodOnly.ToString()]);

                if (!ChangeFound)
                    ChangeFound = (LatestAux != (bool)DataRow[ChnlMsgRuleTableControl.FieldName.LatestAux.ToString()]);
            }
            catch
            {
                ChangeFound = true;
            }

            return ChangeFound;
        }

        /// <summary>
        /// Writes all nine columns; UpdateTable uses it both on existing rows inside
        /// BeginEdit/EndEdit and on fresh rows. Condition goes out as its canonical token and
        /// DataCategory as the enum name.
        /// </summary>
        public void PushToDataRow(DataRow DataRow)
        {
            DataRow[ChnlMsgRuleTableControl.FieldName.ID.ToString()] = ID;
            DataRow[ChnlMsgRuleTableControl.FieldName.ParentID.ToString()] = ParentID;
            DataRow[ChnlMsgRuleTableControl.FieldName.RuleEnabled.ToString()] = RuleEnabled;
            DataRow[ChnlMsgRuleTableControl.FieldName.Threshold.ToString()] = Threshold;
            DataRow[ChnlMsgRuleTableControl.FieldName.Condition.ToString()] = Condition;
            DataRow[ChnlMsgRuleTableControl.FieldName.FormattedMessage.ToString()] = FormattedMessage;
            DataRow[ChnlMsgRuleTableControl.FieldName.DataCategory.ToString()] = DataCategoryStr;
            DataRow[ChnlMsgRuleTableControl.FieldName.FullPeriodOnly.ToString()] = FullPeriodOnly;
            DataRow[ChnlMsgRuleTableControl.FieldName.LatestAux.ToString()] = LatestAux;
        }

        /// <summary>
        /// Only the constructors set the ID, and AssignActionSet matches actions to a rule by it.
        /// </summary>
        public long ID { get; private set; }
        public bool RuleEnabled { get; set; }
        public string ParentID { get; set; }

        public double Threshold { get; set; }
        public string FormattedMessage { get; set; }

        /// <summary>
        /// Reading returns only one of the ConditionToken strings, whatever was assigned.
        /// </summary>
        public string Condition
        {
            get { return _Condition; }
            set
            {
                // A null value throws here.
                _Condition = value.Trim();

                // Checks run in this order and the first match wins: "None" in any case, then "<",
                // then ">", then exactly "=", then the words Lower, Higher and Equal in any case.
                // Example: "Equal To, =" has neither "<" nor ">" and is not just "=", so the
                // "Equal" check finds it. Text matching nothing, including an empty string,
                // becomes Higher_Than.
                if (_Condition.IndexOf("None", StringComparison.OrdinalIgnoreCase) >= 0)
                {
                    ConditionID = ConditionType.None;
                }
                else
                    if (_Condition.IndexOf("<") >= 0)
                    {
                        ConditionID = ConditionType.Lower_Than;
                    }
                    else
                        if (_Condition.IndexOf(">") >= 0)
                        {
                            ConditionID = ConditionType.Higher_Than;
                        }
                        else
                            if (_Condition == "=")
                            {
                                ConditionID = ConditionType.Equal_To;
                            }
                            else
                                if (_Condition.IndexOf("Lower", StringComparison.OrdinalIgnoreCase) >= 0)
                                {
                                    ConditionID = ConditionType.Lower_Than;
                                }
                                else
                                    if (_Condition.IndexOf("Higher", StringComparison.OrdinalIgnoreCase) >= 0)
                                    {
                                        ConditionID = ConditionType.Higher_Than;
                                    }
                                    else
                                        if (_Condition.IndexOf("Equal", StringComparison.OrdinalIgnoreCase) >= 0)
                                        {
                                            ConditionID = ConditionType.Equal_To;
                                        }
                                        else
                                        {
                                            ConditionID = ConditionType.Higher_Than;
                                        }

                // Replaces the stored text with the canonical token, so assigning "<" and then
                // reading gives "Lower Than, <", and assigning that token again maps back to the
                // same ConditionID.
                _Condition = ConditionToken[(int)ConditionID];
            }
        }

        public DataTableType DataCategoryID { get; private set; }

        /// <summary>
        /// Reading gives the enum member name; writing parses with Enum.TryParse, which is
        /// case-sensitive for names.
        /// </summary>
        public string DataCategoryStr
        {
            get { return DataCategoryID.ToString(); }
            set
            {
                DataTableType ResultID = DataTableType.AuxAvg;
                Enum.TryParse(value, out ResultID);
                DataCategoryID = ResultID;
            }
        }

        public bool FullPeriodOnly { get; set; }
        public bool LatestAux { get; set; }

        public MsgActionDataList ActionSet { get; private set; }

        /// <summary>
        /// Clears this rule's actions and copies in only those from the given list whose ParentID
        /// equals this rule's ID; the action objects themselves are shared, not copied.
        /// </summary>
        public void AssignActionSet(MsgActionDataList ActionSet)
        {
            this.ActionSet.Clear();
            foreach (MsgActionDataControl ActionCtrl in ActionSet)
            {
                if (ActionCtrl.ParentID == ID)
                {
                    this.ActionSet.Add(ActionCtrl);
                }
            }
        }

        /// <summary>
        /// True from the first triggering sample that CheckMessageRuleSet stores until ResetRule.
        /// </summary>
        public bool IsTriggered { get { return (MsgItemData != null); } }
        private ChnlMsgItemData MsgItemData;

        public void ResetRule()
        {
            MsgItemData = null;
        }

        /// <summary>
        /// Builds a one-line subject "[station] [category] [channel] Data Alert: time". DailyAvg
        /// uses the date-only format and every other category the date-time format; with nothing
        /// held, the tail is "No Event".
        /// </summary>
        public string Subject(string StationName, string ChannelName)
        {
            string ResultString;

            if(IsTriggered)
            {
                switch (DataCategoryID)
                {
                    case DataTableType.DailyAvg:
                        {
                            ResultString =
                                "[" +
                                StationName + 
                                "] [" +
                                DataCategoryStr +
                                "] [" +
                                ChannelName +
                                "] Data Alert: " +
                                MsgItemData.DataDateTime.ToString(MsgRuleDataControlBase.DateFormat);

                                break;
                        }

                    default:
                        {
                            ResultString =
                                "[" +
                                StationName +
                                "] [" +
                                DataCategoryStr +
                                "] [" +
                                ChannelName +
                                "] Data Alert: " +
                                MsgItemData.DataDateTime.ToString(MsgRuleDataControlBase.DateTimeFormat);

                            break;
                        }
                }
            }
            else
            {
                ResultString =
                    "[" +
                    StationName +
                    "] [" +
                    DataCategoryStr +
                    "] [" +
                    ChannelName +
                    "] " +
                    NoEvent;
            }

            return ResultString;
        }

        /// <summary>
        /// Builds a multi-line body in which each field ends with ";" and a line break. When
        /// triggered, it holds STN, TYPE with a qualifier, DATE or TIME, CHNL and VALUE; otherwise
        /// it holds STN, TYPE and "No Event". FormatValue is the numeric format string applied to
        /// the captured value.
        /// </summary>
        public string MsgBody(string StationName, string ChannelName, string FormatValue)
        {
            StringBuilder Result = new StringBuilder();
            if (IsTriggered)
            {
                Result.Append("STN: " + StationName);
                Result.AppendLine(";");

                Result.Append("TYPE: " + DataCategoryStr);

                switch (DataCategoryID)
                {
                    case DataTableType.DailyAvg:
                        {
                            // The qualifier comes from the flag captured at trigger time, not the
                            // current setting.
                            if (MsgItemData.FullPeriodOnly)
                            {
                                Result.Append("(Full)");
                            }
                            else
                            {
                                Result.Append("(Partial)");
                            }
                            Result.AppendLine(";");

                            Result.Append("DATE: " + MsgItemData.DataDateTime.ToString(MsgRuleDataControlBase.DateFormat));
                            Result.AppendLine(";");

                            break;
                        }

                    case DataTableType.HourlyAvg:
                        {
                            if (MsgItemData.FullPeriodOnly)
                            {
                                Result.Append("(Full)");
                            }
                            else
                            {
                                Result.Append("(Partial)");
                            }

                            Result.AppendLine(";");

                            Result.Append("TIME: " + MsgItemData.DataDateTime.ToString(MsgRuleDataControlBase.DateTimeFormat));
                            Result.AppendLine(";");

                            break;
                        }

                    // For AuxAvg, the qualifier tells whether the rule keeps the latest triggering
                    // sample or the earliest one since the last reset.
                    case DataTableType.AuxAvg:
                        {
                            if(MsgItemData.LatestAux)
                            {
                                Result.Append("(Latest)");
                            }
                            else
                            {
                                Result.Append("(Earlier)");
                            }

                            Result.AppendLine(";");

                            Result.Append("TIME: " + MsgItemData.DataDateTime.ToString(MsgRuleDataControlBase.DateTimeFormat));
                            Result.AppendLine(";");

                            break;
                        }
                }

                Result.Append("CHNL: " + ChannelName);
                Result.AppendLine(";");

                // Example: value 12.34 with FormatValue "F1", Condition "Higher Than, >" and
                // Threshold 10 gives "VALUE: 12.3 Higher Than, > 10;".
                Result.Append(
                    "VALUE: " + MsgItemData.DataValue.ToString(FormatValue) +
                    " " + Condition +
                    " " + Threshold.ToString());
                Result.AppendLine(";");
            }
            else
            {
                Result.Append("STN: " + StationName);
                Result.AppendLine(";");

                Result.Append("TYPE: " + DataCategoryStr);
                Result.AppendLine(";");

                Result.Append(NoEvent);
                Result.AppendLine(";");
            }

            string ResultString = Result.ToString();

            return ResultString;
        }

        /// <summary>
        /// Tests one sample against the rule and returns whether it met the condition this time;
        /// the returned value is the local result, not the IsTriggered property. A sample of
        /// another category is ignored and leaves stored state unchanged. A disabled rule or
        /// ConditionType.None always returns false.
        /// </summary>
        public bool CheckMessageRuleSet(
            DateTime DataDateTime,
            double DataValue,
            string DataStatus,
            DataTableType DataCategoryID)
        {
            if (this.DataCategoryID != DataCategoryID) return false;

            // With FullPeriodOnly set, daily samples dated today or later and hourly samples
            // stamped at or after the current time are ignored. Other categories are not filtered
            // here.
            if (FullPeriodOnly)
            {
                switch (DataCategoryID)
                {
                    case DataTableType.DailyAvg:
                        {
                            if (DataDateTime.Date >= DateTime.Today)
                            {
                                return false;
                            }
                        }
                        break;

                    case DataTableType.HourlyAvg:
                        {
                            if (DataDateTime >= DateTime.Now)
                            {
                                return false;
                            }
                        }
                        break;
                }
            }

            // This local name hides the IsTriggered property within this method.
            bool IsTriggered = false;
            if (RuleEnabled)
            {
                switch (ConditionID)
                {
                    case ConditionType.Higher_Than:
                        {
                            IsTriggered = (DataValue > Threshold);
                        }
                        break;

                    case ConditionType.Lower_Than:
                        {
                            IsTriggered = (DataValue < Threshold);
                        }
                        break;

                    case ConditionType.Equal_To:
                        {
                            // Exact double equality is used: 9.999999 does not equal a threshold
                            // of 10.
                            IsTriggered = (DataValue == Threshold);
                        }
                        break;
                }

                if (IsTriggered)
                {
                    switch (DataCategoryID)
                    {
                        case DataTableType.AuxAvg:
                            {
                                // With LatestAux set, each trigger replaces the stored sample, so
                                // the newest wins. Without it, the first trigger since ResetRule
                                // is kept and later ones are only reported through the return
                                // value.
                                if (LatestAux == true)
                                {
                                    MsgItemData = new ChnlMsgItemData(
                                        DataCategoryID,
                                        DataDateTime,
                                        DataValue,
                                        DataStatus,
                                        FullPeriodOnly,
                                        LatestAux);
                                }
                                else
                                {
                                    if(MsgItemData == null)
                                    {
                                        MsgItemData = new ChnlMsgItemData(
                                            DataCategoryID,
                                            DataDateTime,
                                            DataValue,
                                            DataStatus,
                                            FullPeriodOnly,
                                            LatestAux);
                                    }
                                }
                            }
                            break;

                        // Hourly and daily triggers always replace the stored sample. A triggering
                        // sample of any other category returns true but stores nothing.
                        case DataTableType.HourlyAvg:
                        case DataTableType.DailyAvg:
                            {
                                MsgItemData = new ChnlMsgItemData(
                                    DataCategoryID,
                                    DataDateTime,
                                    DataValue,
                                    DataStatus,
                                        FullPeriodOnly,
                                        LatestAux);
                            }
                            break;
                    }
                }
            }

            return IsTriggered;
        }
    }
}

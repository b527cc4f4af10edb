/*
 * Keeps an ordered list of ChannelProcessor entries for one logger and finds them by trimmed name,
 * alias, channel number or list position. A set starts empty, is loaded from DataTable rows, or is
 * copied entry by entry from another set. ValidateChannelSet picks a default table for the logger
 * model, creates each missing channel number, corrects some fields on existing AutoMet and BAM1020
 * channels, and then renames duplicate ChannelNames. UpdateChannelSet is a narrower pass that only
 * turns on one TopHour flag. FillChannelProcessorList pushes visible, pattern-filtered channels
 * into WinForms list controls. Pruning takes two steps: ResetFlag, then flags set on individual
 * channels, then RemoveUnFlagedChannel.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;

namespace ClassLibraryGenericDataBase
{
    /// <summary>
    /// One instance owns one list. The enums below pair by member name: for AutoMet and BAM1020,
    /// the Channel enum gives the ChannelNumber that a default occupies, and the RealTimeLoc enum
    /// gives the RealTimeLoc written for it. ErrMsg starts empty in every constructor and is
    /// written afterwards only by FillChannelProcessorList.
    /// </summary>
    public class ChannelProcessorSet
    {
        /// <summary>
        /// Upper bound of the 1-based AutoMet loop in ValidateChannelSet. Channels 1 to 12 are
        /// checked and each missing number is created, so after validation every number from 1
        /// through 12 has an entry.
        /// </summary>
        private const int AutoMetTotalChannelCount = 12;
        /// <summary>
        /// The same bound for BAM1020: channels 1 to 12, five of which have named defaults in
        /// DefaultBAM1020Channel and the rest get the generic template.
        /// </summary>
        private const int BAM1020TotalChannelCount = 12;
        /// <summary>
        /// The EBAM loop runs 1 to 10, and each number in that range has a named case in
        /// DefaultEBAMChannel, so the generic fallback in that branch is reached only if this count
        /// is raised past 10.
        /// </summary>
        private const int EBAMTotalChannelCount = 10;
        /// <summary>
        /// The ESampler loop runs 1 to 10, and each number there also has a named case in
        /// DefaultESamplerChannel.
        /// </summary>
        private const int ESamplerTotalChannelcount = 10;

        /// <summary>
        /// Chooses what FillChannelProcessorList adds to list-style controls. ChannelName adds the
        /// name string. ChannelProcessor adds the object itself, so the control displays its
        /// ToString and a selected item can be cast back. A ToolStrip target ignores this choice.
        /// </summary>
        public enum FillType
        {
            ChannelName = 0,
            ChannelProcessor = 1,
        }

        /// <summary>
        /// Channel numbers of the three AutoMet channels that get their own templates. Every other
        /// number from 1 to AutoMetTotalChannelCount gets the generic Ch template.
        /// </summary>
        public enum DefaultAutoMetChannel
        {
            RN = 9,
            SG = 10,
            BV = 11,
        }

        /// <summary>
        /// RealTimeLoc written for the AutoMet channel of the same member name. It differs from the
        /// channel number for RN (9 becomes 16) and SG (10 becomes 0), while BV keeps 11 for both.
        /// </summary>
        public enum DefaultAutoMetRealTimeLoc
        {
            RN = 16,
            SG = 0,
            BV = 11,
        }

        /// <summary>
        /// BAM1020 channel numbers that have named defaults. Numbers 3, 4, 5 and 9 to 12 fall to
        /// the generic template.
        /// </summary>
        public enum DefaultBAM1020Channel
        {
            Conc = 1,
            Qtot = 2,
            RH = 6,
            Delta_T = 7,
            AT = 8,
        }

        /// <summary>
        /// RealTimeLoc for the BAM1020 channel of the same member name. Conc moves to 18 and Qtot
        /// to 19, while RH, Delta_T and AT keep a location equal to their channel number.
        /// </summary>
        public enum DefaultBAM1020RealTimeLoc
        {
            Conc = 18,
            Qtot = 19,
            RH = 6,
            Delta_T = 7,
            AT = 8,
        }

        /// <summary>
        /// EBAM defaults keyed by channel number. Each of them uses its channel number as
        /// RealTimeLoc, so there is no separate location enum.
        /// </summary>
        public enum DefaultEBAMChannel
        {
            ConcRT = 1,
            ConcHr = 2,
            Flow = 3,
            WS = 4,
            WD = 5,
            AT = 6,
            RHx = 7,
            RHi = 8,
            BV = 9,
            FT = 10,
        }

        /// <summary>
        /// ESampler defaults keyed by channel number, covering 1 to 10. As with EBAM, RealTimeLoc
        /// is set to the channel number.
        /// </summary>
        public enum DefaultESamplerChannel
        {
            Conc = 1,
            Flow = 2,
            AT = 3,
            BP = 4,
            RHx = 5,
            RHi = 6,
            WS = 7,
            WD = 8,
            NA = 9,
            BV = 10,
        }

        #region "Constructors"

        /// <summary>
        /// Empty set. Channels are added later with AddChannel or by ValidateChannelSet.
        /// </summary>
        public ChannelProcessorSet()
        {
            ChannelDefList = new List<ChannelProcessor>();
            this.ErrMsg = string.Empty;
        }

        /// <summary>
        /// Builds one ChannelProcessor per DataTable row in row order, so list position follows
        /// table order. A null Table yields an empty set.
        /// </summary>
        public ChannelProcessorSet(DataTable Table)
        {
            ChannelDefList = new List<ChannelProcessor>();

            if (Table != null)
            {
                foreach (DataRow Row in Table.Rows)
                {
                    ChannelProcessor TempItem = new ChannelProcessor(Row);
                    // Rows whose resulting ChannelName is null or empty are dropped. Channels
                    // loaded here therefore always carry a non-empty name, which the by-name
                    // lookups and the duplicate pass depend on.
                    if (!string.IsNullOrEmpty(TempItem.ChannelName))
                    {
                        // AddChannel appends without checks, so duplicate names or numbers coming
                        // from the table stay as they are until ValidateChannelSet renames
                        // duplicate names.
                        this.AddChannel(TempItem);
                    }
                }
            }

            this.ErrMsg = string.Empty;
        }

        /// <summary>
        /// Walks the source by list position and builds a new ChannelProcessor from each entry.
        /// Adding or removing channels in one set therefore does not change the other set's list. A
        /// null source gives an empty set. RealTimeTag is not carried over and stays at
        /// default(DateTime).
        /// </summary>
        public ChannelProcessorSet(ChannelProcessorSet ChannelSet)
        {
            this.ChannelDefList = new List<ChannelProcessor>();

            if (ChannelSet != null)
            {
                for (var i = 0; i < ChannelSet.Count; i++)
                {
                    // GetChannelBySequence cannot return null here, because i stays within 0 to
                    // Count-1 of the source.
                    this.ChannelDefList.Add(new ChannelProcessor(ChannelSet.GetChannelBySequence(i)));
                }
            }

            this.ErrMsg = string.Empty;
        }

        #endregion

        #region "Properties"

        /// <summary>
        /// The backing list, in insertion order. List position is what GetChannelBySequence and
        /// IndexOf use. The getter returns the list itself, so callers can add or remove entries
        /// directly without going through AddChannel or RemoveChannel.
        /// </summary>
        public List<ChannelProcessor> ChannelDefList { get; private set; }

        /// <summary>
        /// Removes every channel but keeps the same list instance, so a reference taken earlier
        /// from ChannelDefList now sees an empty list.
        /// </summary>
        public void Clear()
        {
            this.ChannelDefList.Clear();
        }

        /// <summary>
        /// Counts every entry, hidden channels included. It bounds GetChannelBySequence and the
        /// copy constructor's loop.
        /// </summary>
        public int Count
        {
            get
            {
                return this.ChannelDefList.Count;
            }
        }

        public DateTime RealTimeTag { get; set; }

        /// <summary>
        /// Holds the text returned for the last exception caught in FillChannelProcessorList. A
        /// later successful call does not clear it, so read it right after the call it belongs to.
        /// </summary>
        public string ErrMsg { get; private set; }

        /// <summary>
        /// Largest ChannelNumber in the set, or 0 when the set is empty; channels numbered 3, 9 and
        /// 11 give 11. Starting from int.MinValue lets a set whose numbers are all negative report
        /// its true maximum. It also means 0 cannot tell an empty set from one whose largest number
        /// is 0.
        /// </summary>
        public int MaxChannelNumber
        {
            get
            {
                int MaxNumber;

                if (Count > 0)
                {
                    MaxNumber = int.MinValue;

                    foreach (object CD in ChannelDefList)
                    {
                        MaxNumber = Math.Max(MaxNumber, (CD as ChannelProcessor).ChannelNumber);
                    }

                    return MaxNumber;
                }

                // An empty set reports 0 rather than the int.MinValue seed.
                return 0;
            }
        }

        /// <summary>
        /// Smallest ChannelNumber, or 0 when the set is empty; channels 3, 9 and 11 give 3. The
        /// int.MaxValue seed is replaced by the first entry's number.
        /// </summary>
        public int MinChannelNumber
        {
            get
            {
                int MinNumber;

                if (Count > 0)
                {
                    MinNumber = int.MaxValue;

                    foreach (ChannelProcessor CD in ChannelDefList)
                    {
                        MinNumber = Math.Min(MinNumber, CD.ChannelNumber);
                    }

                    return MinNumber;
                }

                return 0;
            }
        }

        /// <summary>
        /// Looks up by name with the same trimming and exact matching as GetChannelByName, and
        /// returns null when nothing matches.
        /// </summary>
        public ChannelProcessor this[string ChannelName]
        {
            get
            {
                return this.GetChannelByName(ChannelName);
            }
        }

        /// <summary>
        /// Indexes by ChannelNumber, not by list position. set[3] is the channel numbered 3
        /// wherever it sits in the list, or null. Use GetChannelBySequence for positional access.
        /// </summary>
        public ChannelProcessor this[int ChannelNumber]
        {
            get
            {
                return this.GetChannelByNumber(ChannelNumber);
            }
        }

        #endregion

        #region "Channel Item Methods"

        /// <summary>
        /// Trims the requested name, compares it with each stored name after trimming that too, and
        /// returns the first match. Input " Ch03 " finds a channel named "Ch03", but "ch03" does
        /// not, because the comparison is ordinal and case-sensitive. Null, empty or all-space
        /// input returns null without scanning. Every stored ChannelName must be non-null when a
        /// non-blank name is searched, since Trim is called on each one.
        /// </summary>
        public ChannelProcessor GetChannelByName(string ChannelName)
        {
            // Null and empty input are rejected before Trim is called, so this lookup accepts null
            // input.
            if (!string.IsNullOrEmpty(ChannelName))
            {
                ChannelName = ChannelName.Trim();

                // This second check after trimming makes an all-space name return null instead of
                // matching a stored name that also trims to empty.
                if (string.IsNullOrEmpty(ChannelName))
                {
                    return null;
                }

                foreach (ChannelProcessor CD in ChannelDefList)
                {
                    // Both sides are trimmed, so a stored name with stray spaces still matches.
                    // String == compares ordinally and is case-sensitive.
                    if (CD.ChannelName.Trim() == ChannelName)
                    {
                        return CD;
                    }
                }
            }

            return null;
        }

        /// <summary>
        /// Linear scan that returns the first channel whose ChannelNumber matches. If two entries
        /// share a number, the later one is never returned here. A null result is how
        /// ValidateChannelSet decides which defaults to create.
        /// </summary>
        public ChannelProcessor GetChannelByNumber(int ChannelNumber)
        {
            foreach (ChannelProcessor CD in ChannelDefList)
            {
                if (CD.ChannelNumber == ChannelNumber)
                {
                    return CD;
                }
            }

            return null;
        }

        /// <summary>
        /// Positional access into ChannelDefList. Any index outside 0 to Count-1, negatives
        /// included, returns null instead of throwing.
        /// </summary>
        public ChannelProcessor GetChannelBySequence(int Index)
        {
            if (Index >= 0 && Index < this.Count)
            {
                return this.ChannelDefList[Index];
            }

            return null;
        }
        /// <summary>
        /// Works like GetChannelByName but on AliasName. AliasName must not be null, because Trim
        /// runs on it before any check. Blank input returns null. Stored aliases are trimmed and
        /// compared ordinally and case-sensitively, and the first match wins. Each stored AliasName
        /// must be non-null.
        /// </summary>
        public ChannelProcessor GetChannelByAliasName(string AliasName)
        {
            AliasName = AliasName.Trim();
            if (string.IsNullOrEmpty(AliasName))
            {
                return null;
            }

            foreach (ChannelProcessor CD in ChannelDefList)
            {
                if (CD.AliasName.Trim() == AliasName)
                {
                    return CD;
                }
            }

            return null;
        }

        /// <summary>
        /// Forwards to every channel in list order; the set itself keeps no calculation state.
        /// </summary>
        public void ClearCalculationBuffer()
        {
            foreach (ChannelProcessor CP in this.ChannelDefList)
            {
                CP.ClearCalculationBuffer();
            }
        }

        /// <summary>
        /// Passes the same logger type and the same two exclusion strings to every channel, so each
        /// ChannelProcessor works out from those arguments how they apply to it.
        /// </summary>
        public void GenerateValidateControl(ClassLibraryBase.LoggerModelType LoggerType, string ExcludeFromCalc, string ExcludeFromGraphix)
        {
            foreach (ChannelProcessor CD in ChannelDefList)
            {
                CD.GenerateValidateControl(LoggerType, ExcludeFromCalc, ExcludeFromGraphix);
            }
        }

        /// <summary>
        /// Clears the target, then adds one entry for each visible, named channel that passes the
        /// pattern filter. Returns the first channel added, or null when none was added or the
        /// target type is not supported. Supported targets are ToolStrip, CheckedListBox, ListBox,
        /// ComboBox and ListBox.ObjectCollection. Exceptions while filling are caught and their
        /// ShowException text is stored in ErrMsg, which can leave the control partly filled.
        /// </summary>
        public ChannelProcessor FillChannelProcessorList(object ListToFill, FillType ItemToFill = FillType.ChannelProcessor, string[] PatternList = null)
        {
            ChannelProcessor FirstItem = null;

            // Type tests run from most to least specific. CheckedListBox derives from ListBox, so
            // testing ListBox first would send a CheckedListBox down the plain ListBox path and
            // skip the unchecked-state argument. The add step below repeats the same order.
            if (ListToFill is ToolStrip)
            {
                (ListToFill as ToolStrip).Items.Clear();
            }
            else if (ListToFill is CheckedListBox)
            {
                (ListToFill as CheckedListBox).Items.Clear();
            }
            else if (ListToFill is ListBox)
            {
                (ListToFill as ListBox).Items.Clear();
            }
            else if (ListToFill is ComboBox)
            {
                (ListToFill as ComboBox).Items.Clear();
            }
            else if (ListToFill is ListBox.ObjectCollection)
            {
                (ListToFill as ListBox.ObjectCollection).Clear();
            }
            else
            {
                // An unsupported target returns null before anything is cleared or added, and
                // ErrMsg is left unchanged.
                return FirstItem;
            }

            try
            {
                // Filtering fills a separate list first and keeps the order of ChannelDefList.
                var FilterChannels = new List<ChannelProcessor>();

                foreach (ChannelProcessor CD in this.ChannelDefList)
                {
                    // A null PatternList keeps every channel. A non-null but empty array keeps
                    // none, because the inner loop then has nothing to match.
                    if (PatternList == null)
                    {
                        FilterChannels.Add(CD);
                    }
                    else
                    {
                        foreach (string Pattern in PatternList)
                        {
                            // Case-insensitive substring match: pattern "rh" keeps channels named
                            // "RHx" and "RHi". An empty pattern string keeps every name, since
                            // IndexOf of an empty string returns 0. A null pattern or a null
                            // ChannelName throws, and the catch below turns that into ErrMsg.
                            if (CD.ChannelName.IndexOf(Pattern, StringComparison.OrdinalIgnoreCase) >= 0)
                            {
                                FilterChannels.Add(CD);
                                // Stopping at the first matching pattern adds a channel that
                                // matches several patterns only once.
                                break;
                            }
                        }
                    }
                }

                // Second pass over the filtered list. Entries reach the control in ChannelDefList
                // order, and empty-named or hidden channels are skipped only here, after pattern
                // matching.
                foreach (ChannelProcessor CD in FilterChannels)
                {
                    // Visible comes from HideChannel and ShowChannel, so those methods decide what
                    // appears in every control filled here.
                    if (!string.IsNullOrEmpty(CD.ChannelName) && CD.Visible)
                    {
                        // A ToolStrip gets one button per channel followed by a separator,
                        // whatever ItemToFill says. The button carries the ChannelProcessor in
                        // Tag. Its tooltip is the alias with the name in parentheses: alias
                        // "Outside" and name "Ch03" give "Outside(Ch03)".
                        if (ListToFill is ToolStrip)
                        {
                            var Item = new ToolStripButton(CD.ToString());
                            Item.DisplayStyle = ToolStripItemDisplayStyle.ImageAndText;
                            Item.TextImageRelation = TextImageRelation.ImageBeforeText;
                            // Every button starts unchecked; only the first is checked after the
                            // loop.
                            Item.Checked = false;
                            Item.ToolTipText = CD.AliasName + "(" + CD.ChannelName + ")";
                            Item.Tag = CD;

                            // Because a separator follows each button, a strip with 3 channels
                            // ends with 6 items in the order button, separator, button, separator,
                            // button, separator.
                            var Sep = new ToolStripSeparator();

                            (ListToFill as ToolStrip).Items.Add(Item);
                            (ListToFill as ToolStrip).Items.Add(Sep);
                        }
                        else
                        {
                            // For list controls, ItemToFill decides between adding the name string
                            // and adding the ChannelProcessor object. CheckedListBox items are
                            // added unchecked in both cases.
                            switch (ItemToFill)
                            {
                                case FillType.ChannelName:
                                    if (ListToFill is CheckedListBox)
                                    {
                                        (ListToFill as CheckedListBox).Items.Add(CD.ChannelName, false);
                                    }
                                    else if (ListToFill is ListBox)
                                    {
                                        (ListToFill as ListBox).Items.Add(CD.ChannelName);
                                    }
                                    else if (ListToFill is ComboBox)
                                    {
                                        (ListToFill as ComboBox).Items.Add(CD.ChannelName);
                                    }
                                    else if (ListToFill is ListBox.ObjectCollection)
                                    {
                                        (ListToFill as ListBox.ObjectCollection).Add(CD.ChannelName);
                                    }
                                    break;
                                case FillType.ChannelProcessor:
                                    if (ListToFill is CheckedListBox)
                                    {
                                        (ListToFill as CheckedListBox).Items.Add(CD, false);
                                    }
                                    else if (ListToFill is ListBox)
                                    {
                                        (ListToFill as ListBox).Items.Add(CD);
                                    }
                                    else if (ListToFill is ComboBox)
                                    {
                                        (ListToFill as ComboBox).Items.Add(CD);
                                    }
                                    else if (ListToFill is ListBox.ObjectCollection)
                                    {
                                        (ListToFill as ListBox.ObjectCollection).Add(CD);
                                    }
                                    break;
                            }
                        }

                        // FirstItem records the first channel actually added. That becomes the
                        // return value, which callers can use to preselect a channel.
                        if (FirstItem == null)
                        {
                            FirstItem = CD;
                        }
                    }
                }

                // Items[0] is always the first button, because each button is added before its
                // separator. Checking it marks the first channel as selected. The Count test
                // avoids indexing an empty strip when no channel passed the filters.
                if (ListToFill is ToolStrip && (ListToFill as ToolStrip).Items.Count > 0)
                {
                    ((ListToFill as ToolStrip).Items[0] as ToolStripButton).Checked = true;
                }
            }
            catch (Exception e)
            {
                // The exception is not rethrown. Callers see only the returned FirstItem, which
                // may be null or the first item of a partial fill, plus ErrMsg.
                this.ErrMsg = ClassLibraryBase.AccessoryLibrary.ShowException(e);
            }

            return FirstItem;
        }

        /// <summary>
        /// Appends without checking for duplicate names or numbers, and returns the same instance
        /// so the call can be chained. Only ValidateChannelSet resolves duplicate names. With
        /// duplicate numbers, GetChannelByNumber finds only the earlier entry.
        /// </summary>
        public ChannelProcessor AddChannel(ChannelProcessor NewChannelProcessor)
        {
            this.ChannelDefList.Add(NewChannelProcessor);

            return NewChannelProcessor;
        }

        /// <summary>
        /// List&lt;T&gt;.Remove takes out the first entry equal to the argument. Nothing happens
        /// when the channel is not in the set.
        /// </summary>
        public void RemoveChannel(ChannelProcessor ChannelProcessorToRemove)
        {
            this.ChannelDefList.Remove(ChannelProcessorToRemove);
        }

        /// <summary>
        /// Sets Visible to false on the channel with this number, and does nothing when the number
        /// is absent. FillChannelProcessorList then skips the channel.
        /// </summary>
        public void HideChannel(int ChannelNumber)
        {
            var Channel = this.GetChannelByNumber(ChannelNumber);
            if (Channel != null)
            {
                Channel.Visible = false;
            }
        }

        /// <summary>
        /// Hides by name, using GetChannelByName's trimming and exact match; an unknown or blank
        /// name is ignored.
        /// </summary>
        public void HideChannel(string ChannelName)
        {
            var Channel = this.GetChannelByName(ChannelName);
            if (Channel != null)
            {
                Channel.Visible = false;
            }
        }

        /// <summary>
        /// Counterpart of HideChannel; an unknown number is ignored.
        /// </summary>
        public void ShowChannel(int ChannelNumber)
        {
            var Channel = this.GetChannelByNumber(ChannelNumber);
            if (Channel != null)
            {
                Channel.Visible = true;
            }
        }

        /// <summary>
        /// Shows by name, with the same lookup rules as the by-name HideChannel.
        /// </summary>
        public void ShowChannel(string ChannelName)
        {
            var Channel = this.GetChannelByName(ChannelName);
            if (Channel != null)
            {
                Channel.Visible = true;
            }
        }

        /// <summary>
        /// First step of a prune: clears each channel's flag so that only channels flagged
        /// afterwards survive RemoveUnFlagedChannel.
        /// </summary>
        public void ResetFlag()
        {
            foreach (ChannelProcessor CD in ChannelDefList)
            {
                CD.ResetFlag();
            }
        }

        /// <summary>
        /// Second step of the prune: removes every channel whose IsFlagSet is false and returns how
        /// many were removed. If nothing set a flag after ResetFlag, the whole set is emptied.
        /// </summary>
        public int RemoveUnFlagedChannel()
        {
            // Removal happens in a second loop over DeleteList, because removing from
            // ChannelDefList inside its own foreach would throw InvalidOperationException.
            List<ChannelProcessor> DeleteList = new List<ChannelProcessor>();

            foreach (ChannelProcessor CD in ChannelDefList)
            {
                if (!CD.IsFlagSet)
                {
                    DeleteList.Add(CD);
                }
            }

            // The count equals the number of entries collected; 12 channels with 9 flagged return
            // 3.
            int DeleteCount = 0;
            foreach (ChannelProcessor CD in DeleteList)
            {
                // Remove uses ChannelProcessor equality and takes out the first equal entry.
                ChannelDefList.Remove(CD);
                DeleteCount++;
            }

            return DeleteCount;
        }

        #region "Validation"

        /// <summary>
        /// Writes the full AutoMet RN template onto CP, including ChannelNumber 9 and RealTimeLoc
        /// 16, and hides it. On an existing channel it overwrites any user settings for unit,
        /// precision, scaling and alarms. ChannelName, AliasName and TopHour are not touched.
        /// </summary>
        private void UpdateAutoMetRN(ChannelProcessor CP)
        {
            // ChannelNumber is reassigned too, so applying this to a channel stored under another
            // number moves it to 9.
            CP.ChannelNumber = (int)DefaultAutoMetChannel.RN;
            CP.RealTimeLoc = (int)DefaultAutoMetRealTimeLoc.RN;
            // Data type TOTAL; the SG template uses DEVIATION and the BV template uses SCALAR.
            CP.DataTypeString = ChannelValue.CalculatedDataType.TOTAL.ToString();
            CP.Unit = "in";
            CP.Precision = 2;
            CP.AuxAlarmValue = 0;
            CP.HourlyAlarmValue = 0.0;
            CP.DailyAlarmValue = 0.0;
            CP.FullVoltage = 0.0;
            CP.Multiplier = 0.01;
            CP.OffSet = 0.0;
            CP.Visible = false;
            CP.TableName = string.Empty;
            CP.NewTable = false;
        }

        /// <summary>
        /// AutoMet SG template: channel 10 with RealTimeLoc 0, DEVIATION data type and FullVoltage
        /// 2.5, hidden. Like the RN template it leaves names and TopHour alone.
        /// </summary>
        private void UpdateAutoMetSG(ChannelProcessor CP)
        {
            CP.ChannelNumber = (int)DefaultAutoMetChannel.SG;
            CP.RealTimeLoc = (int)DefaultAutoMetRealTimeLoc.SG;
            CP.DataTypeString = ChannelValue.CalculatedDataType.DEVIATION.ToString();
            CP.Unit = "Deg";
            CP.Precision = 1;
            CP.AuxAlarmValue = 0;
            CP.HourlyAlarmValue = 0.0;
            CP.DailyAlarmValue = 0.0;
            CP.FullVoltage = 2.5;
            CP.Multiplier = 120;
            CP.OffSet = 0.0;
            CP.Visible = false;
            CP.TableName = string.Empty;
            CP.NewTable = false;
        }

        /// <summary>
        /// AutoMet BV template: channel 11 with RealTimeLoc 11 and SCALAR data type. It is the only
        /// AutoMet template with non-zero alarm values, 14 for aux, hourly and daily.
        /// </summary>
        private void UpdateAutoMetBV(ChannelProcessor CP)
        {
            CP.ChannelNumber = (int)DefaultAutoMetChannel.BV;
            CP.RealTimeLoc = (int)DefaultAutoMetRealTimeLoc.BV;
            CP.DataTypeString = ChannelValue.CalculatedDataType.SCALAR.ToString();
            CP.Unit = "V";
            CP.Precision = 1;
            CP.AuxAlarmValue = 14;
            CP.HourlyAlarmValue = 14.0;
            CP.DailyAlarmValue = 14.0;
            CP.FullVoltage = 2.5;
            CP.Multiplier = 14.41;
            CP.OffSet = 0.0;
            CP.Visible = false;
            CP.TableName = string.Empty;
            CP.NewTable = false;
        }

        /// <summary>
        /// Validates without forcing the AutoMet templates back onto existing channels.
        /// </summary>
        public ChannelProcessor.UpdateStatus ValidateChannelSet(ClassLibraryBase.LoggerModelType LoggerType)
        {
            return this.ValidateChannelSet(LoggerType, false);
        }

        /// <summary>
        /// For each logger model, walks channel numbers 1 to the model's count and creates a
        /// default channel for each missing number. For AutoMet and BAM1020 it also corrects some
        /// fields on existing channels. It then renames duplicate ChannelNames. The return value is
        /// the status of the last change: AddNew for a creation, Modified for a correction, None if
        /// nothing changed, so a Modified set after an AddNew is what the caller sees.
        /// ForceResetAutoMet reapplies the full AutoMet templates to existing RN, SG and BV
        /// channels, but that reset does not change the returned status.
        /// </summary>
        public ChannelProcessor.UpdateStatus ValidateChannelSet(ClassLibraryBase.LoggerModelType LoggerType, bool ForceResetAutoMet)
        {
            ChannelProcessor.UpdateStatus UPStatus = ChannelProcessor.UpdateStatus.None;

            // ECOTERRA and EvraRen_AirQtrainer add nothing. Every model not named in a case gets
            // the 12 generic channels.
            switch (LoggerType)
            {
                case ClassLibraryBase.LoggerModelType.AUTOMET466A:
                case ClassLibraryBase.LoggerModelType.AUTOMET466B:
                    for (int j = 1; j <= AutoMetTotalChannelCount; j++)
                    {
                        // The lookup is by number, so an existing channel is found wherever it
                        // sits in the list. When nothing is found, the new channel takes exactly
                        // the missing number j.
                        ChannelProcessor CD = this.GetChannelByNumber(j);
                        if (CD != null)
                        {
                            switch (j)
                            {
                                // Without a forced reset, SG is the only existing AutoMet channel
                                // that gets corrected, and only its data type. The stored string
                                // is trimmed before comparing, so " DEVIATION " is accepted as it
                                // is.
                                case (int)DefaultAutoMetChannel.SG:
                                    if (ForceResetAutoMet)
                                    {
                                        this.UpdateAutoMetSG(CD);
                                    }
                                    else if (CD.DataTypeString.Trim() != ChannelValue.CalculatedDataType.DEVIATION.ToString())
                                    {
                                        // Only the data type string is rewritten. Unit, scaling
                                        // and RealTimeLoc of an existing SG channel stay as
                                        // stored.
                                        CD.DataTypeString = ChannelValue.CalculatedDataType.DEVIATION.ToString();
                                        UPStatus = ChannelProcessor.UpdateStatus.Modified;
                                    }
                                    break;
                                // RN and BV are left alone unless ForceResetAutoMet is set, and
                                // the other existing AutoMet channels are never changed.
                                case (int)DefaultAutoMetChannel.RN:
                                    if (ForceResetAutoMet)
                                    {
                                        this.UpdateAutoMetRN(CD);
                                    }
                                    break;
                                case (int)DefaultAutoMetChannel.BV:
                                    if (ForceResetAutoMet)
                                    {
                                        this.UpdateAutoMetBV(CD);
                                    }
                                    break;
                            }
                        }
                        else
                        {
                            switch (j)
                            {
                                // Missing RN, SG and BV are created from their templates, which
                                // set ChannelNumber to the enum value. That value equals j in each
                                // case, so the template and the loop agree.
                                case (int)DefaultAutoMetChannel.RN:
                                    {
                                        var DefaultChannelAlias = DefaultAutoMetChannel.RN.ToString();
                                        CD = new ChannelProcessor(DefaultChannelAlias);
                                        this.UpdateAutoMetRN(CD);
                                        this.AddChannel(CD);
                                        // Each creation overwrites UPStatus, so the returned value
                                        // reflects only the latest change.
                                        UPStatus = ChannelProcessor.UpdateStatus.AddNew;
                                    }
                                    break;
                                case (int)DefaultAutoMetChannel.SG:
                                    {
                                        var DefaultChannelAlias = DefaultAutoMetChannel.SG.ToString();
                                        CD = new ChannelProcessor(DefaultChannelAlias);
                                        this.UpdateAutoMetSG(CD);
                                        this.AddChannel(CD);
                                        UPStatus = ChannelProcessor.UpdateStatus.AddNew;
                                    }
                                    break;
                                case (int)DefaultAutoMetChannel.BV:
                                    {
                                        var DefaultChannelAlias = DefaultAutoMetChannel.BV.ToString();
                                        CD = new ChannelProcessor(DefaultChannelAlias);
                                        this.UpdateAutoMetBV(CD);
                                        this.AddChannel(CD);
                                        UPStatus = ChannelProcessor.UpdateStatus.AddNew;
                                    }
                                    break;
                                // Generic AutoMet channel: "Ch" plus j padded to two digits (j = 4
                                // gives "Ch04"), with RealTimeLoc equal to j, Multiplier 1.0,
                                // OffSet 0.0, and hidden.
                                default:
                                    CD = new ChannelProcessor("Ch" + j.ToString("00"));
                                    CD.ChannelNumber = j;
                                    CD.RealTimeLoc = j;
                                    CD.DataTypeString = ChannelValue.CalculatedDataType.SCALAR.ToString();
                                    CD.TopHour = false;
                                    CD.Unit = "V";
                                    CD.Precision = 2;
                                    CD.AuxAlarmValue = 0;
                                    CD.HourlyAlarmValue = 0.0;
                                    CD.DailyAlarmValue = 0.0;
                                    CD.FullVoltage = 2.5;
                                    CD.Multiplier = 1.0;
                                    CD.OffSet = 0.0;
                                    CD.Visible = false;
                                    CD.TableName = string.Empty;
                                    CD.NewTable = false;
                                    this.AddChannel(CD);
                                    UPStatus = ChannelProcessor.UpdateStatus.AddNew;
                                    break;
                            }
                        }
                    }
                    break;
                // Same lookup-then-create pattern over channels 1 to 12. Existing named channels
                // get their RealTimeLoc forced to the table value, and Conc also gets TopHour.
                case ClassLibraryBase.LoggerModelType.BAM1020:
                    for (int j = 1; j <= BAM1020TotalChannelCount; j++)
                    {
                        ChannelProcessor CD = this.GetChannelByNumber(j);
                        if (CD != null)
                        {
                            switch (j)
                            {
                                // An existing Conc must read from RealTimeLoc 18 and have TopHour
                                // on. Each field that differs sets the status to Modified.
                                case (int)DefaultBAM1020Channel.Conc:
                                    if (CD.RealTimeLoc != (int)DefaultBAM1020RealTimeLoc.Conc)
                                    {
                                        CD.RealTimeLoc = (int)DefaultBAM1020RealTimeLoc.Conc;
                                        UPStatus = ChannelProcessor.UpdateStatus.Modified;
                                    }
                                    if (!CD.TopHour)
                                    {
                                        CD.TopHour = true;
                                        UPStatus = ChannelProcessor.UpdateStatus.Modified;
                                    }
                                    break;
                                case (int)DefaultBAM1020Channel.Qtot:
                                    if (CD.RealTimeLoc != (int)DefaultBAM1020RealTimeLoc.Qtot)
                                    {
                                        CD.RealTimeLoc = (int)DefaultBAM1020RealTimeLoc.Qtot;
                                        UPStatus = ChannelProcessor.UpdateStatus.Modified;
                                    }
                                    break;
                                // For RH, Delta_T and AT the required location equals the channel
                                // number (6, 7 and 8), so these checks only undo a location that
                                // was changed. Existing channels whose numbers are not in
                                // DefaultBAM1020Channel are left untouched.
                                case (int)DefaultBAM1020Channel.RH:
                                    if (CD.RealTimeLoc != (int)DefaultBAM1020RealTimeLoc.RH)
                                    {
                                        CD.RealTimeLoc = (int)DefaultBAM1020RealTimeLoc.RH;
                                        UPStatus = ChannelProcessor.UpdateStatus.Modified;
                                    }
                                    break;
                                case (int)DefaultBAM1020Channel.Delta_T:
                                    if (CD.RealTimeLoc != (int)DefaultBAM1020RealTimeLoc.Delta_T)
                                    {
                                        CD.RealTimeLoc = (int)DefaultBAM1020RealTimeLoc.Delta_T;
                                        UPStatus = ChannelProcessor.UpdateStatus.Modified;
                                    }
                                    break;
                                case (int)DefaultBAM1020Channel.AT:
                                    if (CD.RealTimeLoc != (int)DefaultBAM1020RealTimeLoc.AT)
                                    {
                                        CD.RealTimeLoc = (int)DefaultBAM1020RealTimeLoc.AT;
                                        UPStatus = ChannelProcessor.UpdateStatus.Modified;
                                    }
                                    break;
                            }
                        }
                        else
                        {
                            switch (j)
                            {
                                // Conc is the only BAM1020 default with TopHour true. That matches
                                // what the existing-channel branch and UpdateChannelSet enforce on
                                // channel 1.
                                case (int)DefaultBAM1020Channel.Conc:
                                    {
                                        var DefaultChannelAlias = DefaultBAM1020Channel.Conc.ToString();
                                        CD = new ChannelProcessor(DefaultChannelAlias);
                                        CD.ChannelNumber = j;
                                        CD.RealTimeLoc = (int)DefaultBAM1020RealTimeLoc.Conc;
                                        CD.DataTypeString = ChannelValue.CalculatedDataType.SCALAR.ToString();
                                        CD.TopHour = true;
                                        CD.Unit = "mg/m3";
                                        CD.Precision = 3;
                                        CD.AuxAlarmValue = 0;
                                        CD.HourlyAlarmValue = 0.0;
                                        CD.DailyAlarmValue = 0.0;
                                        CD.FullVoltage = 2.5;
                                        CD.Multiplier = 1.0;
                                        CD.OffSet = -0.005;
                                        CD.Visible = true;
                                        CD.TableName = string.Empty;
                                        CD.NewTable = false;
                                        this.AddChannel(CD);
                                        UPStatus = ChannelProcessor.UpdateStatus.AddNew;
                                    }
                                    break;
                                // Qtot default: RealTimeLoc 19, Multiplier 3.0, visible, TopHour
                                // off.
                                case (int)DefaultBAM1020Channel.Qtot:
                                    {
                                        var DefaultChannelAlias = DefaultBAM1020Channel.Qtot.ToString();
                                        CD = new ChannelProcessor(DefaultChannelAlias);
                                        CD.ChannelNumber = j;
                                        CD.RealTimeLoc = (int)DefaultBAM1020RealTimeLoc.Qtot;
                                        CD.DataTypeString = ChannelValue.CalculatedDataType.SCALAR.ToString();
                                        CD.TopHour = false;
                                        CD.Unit = "m3";
                                        CD.Precision = 3;
                                        CD.AuxAlarmValue = 0;
                                        CD.HourlyAlarmValue = 0.0;
                                        CD.DailyAlarmValue = 0.0;
                                        CD.FullVoltage = 2.5;
                                        CD.Multiplier = 3.0;
                                        CD.OffSet = 0.0;
                                        CD.Visible = true;
                                        CD.TableName = string.Empty;
                                        CD.NewTable = false;
                                        this.AddChannel(CD);
                                        UPStatus = ChannelProcessor.UpdateStatus.AddNew;
                                    }
                                    break;
                                // The RH default uses FullVoltage 0.5, unlike the 2.5 of the other
                                // BAM1020 defaults, together with a negative OffSet.
                                case (int)DefaultBAM1020Channel.RH:
                                    {
                                        var DefaultChannelAlias = DefaultBAM1020Channel.RH.ToString();
                                        CD = new ChannelProcessor(DefaultChannelAlias);
                                        CD.ChannelNumber = j;
                                        CD.RealTimeLoc = (int)DefaultBAM1020RealTimeLoc.RH;
                                        CD.DataTypeString = ChannelValue.CalculatedDataType.SCALAR.ToString();
                                        CD.TopHour = false;
                                        CD.Unit = "%";
                                        CD.Precision = 0;
                                        CD.AuxAlarmValue = 0;
                                        CD.HourlyAlarmValue = 0.0;
                                        CD.DailyAlarmValue = 0.0;
                                        CD.FullVoltage = 0.5;
                                        CD.Multiplier = 32.258;
                                        CD.OffSet = -25.81;
                                        CD.Visible = true;
                                        CD.TableName = string.Empty;
                                        CD.NewTable = false;
                                        this.AddChannel(CD);
                                        UPStatus = ChannelProcessor.UpdateStatus.AddNew;
                                    }
                                    break;
                                // The constructor gets the literal "Delta-T" with a hyphen, while
                                // the other BAM1020 defaults pass their enum name. The enum member
                                // itself is Delta_T with an underscore.
                                case (int)DefaultBAM1020Channel.Delta_T:
                                    {
                                        CD = new ChannelProcessor("Delta-T");
                                        CD.ChannelNumber = j;
                                        CD.RealTimeLoc = (int)DefaultBAM1020RealTimeLoc.Delta_T;
                                        CD.DataTypeString = ChannelValue.CalculatedDataType.SCALAR.ToString();
                                        CD.TopHour = false;
                                        CD.Unit = "C";
                                        CD.Precision = 1;
                                        CD.AuxAlarmValue = 0;
                                        CD.HourlyAlarmValue = 0.0;
                                        CD.DailyAlarmValue = 0.0;
                                        CD.FullVoltage = 2.5;
                                        CD.Multiplier = -147.1;
                                        CD.OffSet = 95.8;
                                        CD.Visible = true;
                                        CD.TableName = string.Empty;
                                        CD.NewTable = false;
                                        this.AddChannel(CD);
                                        UPStatus = ChannelProcessor.UpdateStatus.AddNew;
                                    }
                                    break;
                                // The AT default reads RealTimeLoc 8, which equals its channel
                                // number.
                                case (int)DefaultBAM1020Channel.AT:
                                    {
                                        var DefaultChannelAlias = DefaultBAM1020Channel.AT.ToString();
                                        CD = new ChannelProcessor(DefaultChannelAlias);
                                        CD.ChannelNumber = j;
                                        CD.RealTimeLoc = (int)DefaultBAM1020RealTimeLoc.AT;
                                        CD.DataTypeString = ChannelValue.CalculatedDataType.SCALAR.ToString();
                                        CD.TopHour = false;
                                        CD.Unit = "C";
                                        CD.Precision = 1;
                                        CD.AuxAlarmValue = 0;
                                        CD.HourlyAlarmValue = 0.0;
                                        CD.DailyAlarmValue = 0.0;
                                        CD.FullVoltage = 2.5;
                                        CD.Multiplier = 95.0;
                                        CD.OffSet = -40.0;
                                        CD.Visible = true;
                                        CD.TableName = string.Empty;
                                        CD.NewTable = false;
                                        this.AddChannel(CD);
                                        UPStatus = ChannelProcessor.UpdateStatus.AddNew;
                                    }
                                    break;
                                // Generic BAM1020 channel for numbers 3, 4, 5 and 9 to 12, for
                                // example "Ch09", hidden.
                                default:
                                    CD = new ChannelProcessor("Ch" + j.ToString("00"));
                                    CD.ChannelNumber = j;
                                    CD.RealTimeLoc = j;
                                    CD.DataTypeString = ChannelValue.CalculatedDataType.SCALAR.ToString();
                                    CD.TopHour = false;
                                    CD.Unit = "V";
                                    CD.Precision = 2;
                                    CD.AuxAlarmValue = 0;
                                    CD.HourlyAlarmValue = 0.0;
                                    CD.DailyAlarmValue = 0.0;
                                    CD.FullVoltage = 2.5;
                                    CD.Multiplier = 1.0;
                                    CD.OffSet = 0.0;
                                    CD.Visible = false;
                                    CD.TableName = string.Empty;
                                    CD.NewTable = false;
                                    this.AddChannel(CD);
                                    UPStatus = ChannelProcessor.UpdateStatus.AddNew;
                                    break;
                            }
                        }
                    }
                    break;
                // EBAM only creates missing channels and never modifies existing ones, so this
                // branch can return AddNew or None but never Modified.
                case ClassLibraryBase.LoggerModelType.EBAM:
                    for (int j = 1; j <= EBAMTotalChannelCount; j++)
                    {
                        ChannelProcessor CD = this.GetChannelByNumber(j);
                        if (CD == null)
                        {
                            switch (j)
                            {
                                // Every EBAM default sets RealTimeLoc to j.
                                case (int)DefaultEBAMChannel.ConcRT:
                                    {
                                        var DefaultChannelAlias = DefaultEBAMChannel.ConcRT.ToString();
                                        CD = new ChannelProcessor(DefaultChannelAlias);
                                        CD.ChannelNumber = j;
                                        CD.RealTimeLoc = j;
                                        CD.DataTypeString = ChannelValue.CalculatedDataType.SCALAR.ToString();
                                        CD.TopHour = false;
                                        CD.Unit = "mg/m3";
                                        CD.Precision = 3;
                                        CD.AuxAlarmValue = 0;
                                        CD.HourlyAlarmValue = 0.0;
                                        CD.DailyAlarmValue = 0.0;
                                        CD.FullVoltage = 2.5;
                                        CD.Multiplier = 4.095;
                                        CD.OffSet = -0.005;
                                        CD.Visible = true;
                                        CD.TableName = string.Empty;
                                        CD.NewTable = false;
                                        this.AddChannel(CD);
                                        UPStatus = ChannelProcessor.UpdateStatus.AddNew;
                                    }
                                    break;
                                // ConcHr is the EBAM default with TopHour true, and it is channel
                                // 2, the one that UpdateChannelSet forces for EBAM.
                                case (int)DefaultEBAMChannel.ConcHr:
                                    {
                                        var DefaultChannelAlias = DefaultEBAMChannel.ConcHr.ToString();
                                        CD = new ChannelProcessor(DefaultChannelAlias);
                                        CD.ChannelNumber = j;
                                        CD.RealTimeLoc = j;
                                        CD.DataTypeString = ChannelValue.CalculatedDataType.SCALAR.ToString();
                                        CD.TopHour = true;
                                        CD.Unit = "mg/m3";
                                        CD.Precision = 3;
                                        CD.AuxAlarmValue = 0;
                                        CD.HourlyAlarmValue = 0.0;
                                        CD.DailyAlarmValue = 0.0;
                                        CD.FullVoltage = 2.5;
                                        CD.Multiplier = 4.095;
                                        CD.OffSet = -0.005;
                                        CD.Visible = true;
                                        CD.TableName = string.Empty;
                                        CD.NewTable = false;
                                        this.AddChannel(CD);
                                        UPStatus = ChannelProcessor.UpdateStatus.AddNew;
                                    }
                                    break;
                                case (int)DefaultEBAMChannel.Flow:
                                    {
                                        var DefaultChannelAlias = DefaultEBAMChannel.Flow.ToString();
                                        CD = new ChannelProcessor(DefaultChannelAlias);
                                        CD.ChannelNumber = j;
                                        CD.RealTimeLoc = j;
                                        CD.DataTypeString = ChannelValue.CalculatedDataType.SCALAR.ToString();
                                        CD.TopHour = false;
                                        CD.Unit = "l/m";
                                        CD.Precision = 1;
                                        CD.AuxAlarmValue = 0;
                                        CD.HourlyAlarmValue = 0.0;
                                        CD.DailyAlarmValue = 0.0;
                                        CD.FullVoltage = 2.5;
                                        CD.Multiplier = 20.0;
                                        CD.OffSet = 0.0;
                                        CD.Visible = true;
                                        CD.TableName = string.Empty;
                                        CD.NewTable = false;
                                        this.AddChannel(CD);
                                        UPStatus = ChannelProcessor.UpdateStatus.AddNew;
                                    }
                                    break;
                                case (int)DefaultEBAMChannel.WS:
                                    {
                                        var DefaultChannelAlias = DefaultEBAMChannel.WS.ToString();
                                        CD = new ChannelProcessor(DefaultChannelAlias);
                                        CD.ChannelNumber = j;
                                        CD.RealTimeLoc = j;
                                        CD.DataTypeString = ChannelValue.CalculatedDataType.SCALAR.ToString();
                                        CD.TopHour = false;
                                        CD.Unit = "m/s";
                                        CD.Precision = 1;
                                        CD.AuxAlarmValue = 0;
                                        CD.HourlyAlarmValue = 0.0;
                                        CD.DailyAlarmValue = 0.0;
                                        CD.FullVoltage = 2.5;
                                        CD.Multiplier = 44.7;
                                        CD.OffSet = 0.28;
                                        CD.Visible = true;
                                        CD.TableName = string.Empty;
                                        CD.NewTable = false;
                                        this.AddChannel(CD);
                                        UPStatus = ChannelProcessor.UpdateStatus.AddNew;
                                    }
                                    break;
                                // WD is the EBAM default with VECTOR data type; the other EBAM
                                // defaults are SCALAR.
                                case (int)DefaultEBAMChannel.WD:
                                    {
                                        var DefaultChannelAlias = DefaultEBAMChannel.WD.ToString();
                                        CD = new ChannelProcessor(DefaultChannelAlias);
                                        CD.ChannelNumber = j;
                                        CD.RealTimeLoc = j;
                                        CD.DataTypeString = ChannelValue.CalculatedDataType.VECTOR.ToString();
                                        CD.TopHour = false;
                                        CD.Unit = "Deg";
                                        CD.Precision = 0;
                                        CD.AuxAlarmValue = 0;
                                        CD.HourlyAlarmValue = 0.0;
                                        CD.DailyAlarmValue = 0.0;
                                        CD.FullVoltage = 2.5;
                                        CD.Multiplier = 360.0;
                                        CD.OffSet = 0.0;
                                        CD.Visible = true;
                                        CD.TableName = string.Empty;
                                        CD.NewTable = false;
                                        this.AddChannel(CD);
                                        UPStatus = ChannelProcessor.UpdateStatus.AddNew;
                                    }
                                    break;
                                case (int)DefaultEBAMChannel.AT:
                                    {
                                        var DefaultChannelAlias = DefaultEBAMChannel.AT.ToString();
                                        CD = new ChannelProcessor(DefaultChannelAlias);
                                        CD.ChannelNumber = j;
                                        CD.RealTimeLoc = j;
                                        CD.DataTypeString = ChannelValue.CalculatedDataType.SCALAR.ToString();
                                        CD.TopHour = false;
                                        CD.Unit = "C";
                                        CD.Precision = 1;
                                        CD.AuxAlarmValue = 0;
                                        CD.HourlyAlarmValue = 0.0;
                                        CD.DailyAlarmValue = 0.0;
                                        CD.FullVoltage = 2.5;
                                        CD.Multiplier = 200.0;
                                        CD.OffSet = -30.0;
                                        CD.Visible = true;
                                        CD.TableName = string.Empty;
                                        CD.NewTable = false;
                                        this.AddChannel(CD);
                                        UPStatus = ChannelProcessor.UpdateStatus.AddNew;
                                    }
                                    break;
                                case (int)DefaultEBAMChannel.RHx:
                                    {
                                        var DefaultChannelAlias = DefaultEBAMChannel.RHx.ToString();
                                        CD = new ChannelProcessor(DefaultChannelAlias);
                                        CD.ChannelNumber = j;
                                        CD.RealTimeLoc = j;
                                        CD.DataTypeString = ChannelValue.CalculatedDataType.SCALAR.ToString();
                                        CD.TopHour = false;
                                        CD.Unit = "%";
                                        CD.Precision = 0;
                                        CD.AuxAlarmValue = 0;
                                        CD.HourlyAlarmValue = 0.0;
                                        CD.DailyAlarmValue = 0.0;
                                        CD.FullVoltage = 2.5;
                                        CD.Multiplier = 250.0;
                                        CD.OffSet = 0.0;
                                        CD.Visible = true;
                                        CD.TableName = string.Empty;
                                        CD.NewTable = false;
                                        this.AddChannel(CD);
                                        UPStatus = ChannelProcessor.UpdateStatus.AddNew;
                                    }
                                    break;
                                case (int)DefaultEBAMChannel.RHi:
                                    {
                                        var DefaultChannelAlias = DefaultEBAMChannel.RHi.ToString();
                                        CD = new ChannelProcessor(DefaultChannelAlias);
                                        CD.ChannelNumber = j;
                                        CD.RealTimeLoc = j;
                                        CD.DataTypeString = ChannelValue.CalculatedDataType.SCALAR.ToString();
                                        CD.TopHour = false;
                                        CD.Unit = "%";
                                        CD.Precision = 0;
                                        CD.AuxAlarmValue = 0;
                                        CD.HourlyAlarmValue = 0.0;
                                        CD.DailyAlarmValue = 0.0;
                                        CD.FullVoltage = 2.5;
                                        CD.Multiplier = 161.29;
                                        CD.OffSet = -25.807;
                                        CD.Visible = true;
                                        CD.TableName = string.Empty;
                                        CD.NewTable = false;
                                        this.AddChannel(CD);
                                        UPStatus = ChannelProcessor.UpdateStatus.AddNew;
                                    }
                                    break;
                                case (int)DefaultEBAMChannel.BV:
                                    {
                                        var DefaultChannelAlias = DefaultEBAMChannel.BV.ToString();
                                        CD = new ChannelProcessor(DefaultChannelAlias);
                                        CD.ChannelNumber = j;
                                        CD.RealTimeLoc = j;
                                        CD.DataTypeString = ChannelValue.CalculatedDataType.SCALAR.ToString();
                                        CD.TopHour = false;
                                        CD.Unit = "V";
                                        CD.Precision = 1;
                                        CD.AuxAlarmValue = 0;
                                        CD.HourlyAlarmValue = 0.0;
                                        CD.DailyAlarmValue = 0.0;
                                        CD.FullVoltage = 2.5;
                                        CD.Multiplier = 14.41;
                                        CD.OffSet = 0.0;
                                        CD.Visible = true;
                                        CD.TableName = string.Empty;
                                        CD.NewTable = false;
                                        this.AddChannel(CD);
                                        UPStatus = ChannelProcessor.UpdateStatus.AddNew;
                                    }
                                    break;
                                // FT uses the same Multiplier of -147.1 and OffSet of 95.8 as the
                                // BAM1020 Delta_T and ESampler AT defaults.
                                case (int)DefaultEBAMChannel.FT:
                                    {
                                        var DefaultChannelAlias = DefaultEBAMChannel.FT.ToString();
                                        CD = new ChannelProcessor(DefaultChannelAlias);
                                        CD.ChannelNumber = j;
                                        CD.RealTimeLoc = j;
                                        CD.DataTypeString = ChannelValue.CalculatedDataType.SCALAR.ToString();
                                        CD.TopHour = false;
                                        CD.Unit = "C";
                                        CD.Precision = 1;
                                        CD.AuxAlarmValue = 0;
                                        CD.HourlyAlarmValue = 0.0;
                                        CD.DailyAlarmValue = 0.0;
                                        CD.FullVoltage = 2.5;
                                        CD.Multiplier = -147.1;
                                        CD.OffSet = 95.8;
                                        CD.Visible = true;
                                        CD.TableName = string.Empty;
                                        CD.NewTable = false;
                                        this.AddChannel(CD);
                                        UPStatus = ChannelProcessor.UpdateStatus.AddNew;
                                    }
                                    break;
                                // Not reached while EBAMTotalChannelCount is 10, since each number
                                // from 1 to 10 has its own case.
                                default:
                                    CD = new ChannelProcessor("Ch" + j.ToString("00"));
                                    CD.ChannelNumber = j;
                                    CD.RealTimeLoc = j;
                                    CD.DataTypeString = ChannelValue.CalculatedDataType.SCALAR.ToString();
                                    CD.TopHour = false;
                                    CD.Unit = "V";
                                    CD.Precision = 2;
                                    CD.AuxAlarmValue = 0;
                                    CD.HourlyAlarmValue = 0.0;
                                    CD.DailyAlarmValue = 0.0;
                                    CD.FullVoltage = 2.5;
                                    CD.Multiplier = 1.0;
                                    CD.OffSet = 0.0;
                                    CD.Visible = false;
                                    CD.TableName = string.Empty;
                                    CD.NewTable = false;
                                    this.AddChannel(CD);
                                    UPStatus = ChannelProcessor.UpdateStatus.AddNew;
                                    break;
                            }
                        }
                    }
                    break;
                // ESampler, like EBAM, only fills gaps and never modifies existing channels. None
                // of its defaults assigns TopHour, so new channels keep whatever value the
                // ChannelProcessor(string) constructor sets.
                case ClassLibraryBase.LoggerModelType.ESampler:
                    for (int j = 1; j <= ESamplerTotalChannelcount; j++)
                    {
                        ChannelProcessor CD = this.GetChannelByNumber (j);
                        if(CD == null)
                        {
                            switch(j)
                            {
                                case (int)DefaultESamplerChannel.Conc:
                                    {
                                        var DefaultChannelAlias = DefaultESamplerChannel.Conc.ToString();
                                        CD = new ChannelProcessor(DefaultChannelAlias);
                                        CD.ChannelNumber = j;
                                        CD.RealTimeLoc = j;
                                        CD.DataTypeString = ChannelValue.CalculatedDataType.SCALAR.ToString();
                                        CD.Unit = "mg/m3";
                                        CD.Precision = 3;
                                        CD.AuxAlarmValue = 0;
                                        CD.HourlyAlarmValue = 0.0;
                                        CD.DailyAlarmValue = 0.0;
                                        CD.FullVoltage = 2.5;
                                        CD.Multiplier = 4.095;
                                        CD.OffSet = 0.0;
                                        CD.Visible = true;
                                        CD.TableName = string.Empty;
                                        CD.NewTable = false;
                                        this.AddChannel(CD);
                                        UPStatus = ChannelProcessor.UpdateStatus.AddNew;
                                    }
                                    break;
                                case (int)DefaultESamplerChannel.Flow:
                                    {
                                        var DefaultChannelAlias = DefaultESamplerChannel.Flow.ToString();
                                        CD = new ChannelProcessor(DefaultChannelAlias);
                                        CD.ChannelNumber = j;
                                        CD.RealTimeLoc = j;
                                        CD.DataTypeString = ChannelValue.CalculatedDataType.SCALAR.ToString();
                                        CD.Unit = "l/m";
                                        CD.Precision = 1;
                                        CD.AuxAlarmValue = 0;
                                        CD.HourlyAlarmValue = 0.0;
                                        CD.DailyAlarmValue = 0.0;
                                        CD.FullVoltage = 2.5;
                                        CD.Multiplier = 6.0;
                                        CD.OffSet = 0.0;
                                        CD.Visible = true;
                                        CD.TableName = string.Empty;
                                        CD.NewTable = false;
                                        this.AddChannel(CD);
                                        UPStatus = ChannelProcessor.UpdateStatus.AddNew;
                                    }
                                    break;
                                case (int)DefaultESamplerChannel.AT:
                                    {
                                        var DefaultChannelAlias = DefaultESamplerChannel.AT.ToString();
                                        CD = new ChannelProcessor(DefaultChannelAlias);
                                        CD.ChannelNumber = j;
                                        CD.RealTimeLoc = j;
                                        CD.DataTypeString = ChannelValue.CalculatedDataType.SCALAR.ToString();
                                        CD.Unit = "C";
                                        CD.Precision = 1;
                                        CD.AuxAlarmValue = 0;
                                        CD.HourlyAlarmValue = 0.0;
                                        CD.DailyAlarmValue = 0.0;
                                        CD.FullVoltage = 2.5;
                                        CD.Multiplier = -147.1;
                                        CD.OffSet = 95.8;
                                        CD.Visible = true;
                                        CD.TableName = string.Empty;
                                        CD.NewTable = false;
                                        this.AddChannel(CD);
                                        UPStatus = ChannelProcessor.UpdateStatus.AddNew;
                                    }
                                    break;
                                // The BP default has the largest scaling in this method,
                                // Multiplier 80000 and OffSet 30000, with unit Pa and precision 0.
                                case (int)DefaultESamplerChannel.BP:
                                    {
                                        var DefaultChannelAlias = DefaultESamplerChannel.BP.ToString();
                                        CD = new ChannelProcessor(DefaultChannelAlias);
                                        CD.ChannelNumber = j;
                                        CD.RealTimeLoc = j;
                                        CD.DataTypeString = ChannelValue.CalculatedDataType.SCALAR.ToString();
                                        CD.Unit = "Pa";
                                        CD.Precision = 0;
                                        CD.AuxAlarmValue = 0;
                                        CD.HourlyAlarmValue = 0.0;
                                        CD.DailyAlarmValue = 0.0;
                                        CD.FullVoltage = 2.5;
                                        CD.Multiplier = 80000.0;
                                        CD.OffSet = 30000.0;
                                        CD.Visible = true;
                                        CD.TableName = string.Empty;
                                        CD.NewTable = false;
                                        this.AddChannel(CD);
                                        UPStatus = ChannelProcessor.UpdateStatus.AddNew;
                                    }
                                    break;
                                case (int)DefaultESamplerChannel.RHx:
                                    {
                                        var DefaultChannelAlias = DefaultESamplerChannel.RHx.ToString();
                                        CD = new ChannelProcessor(DefaultChannelAlias);
                                        CD.ChannelNumber = j;
                                        CD.RealTimeLoc = j;
                                        CD.DataTypeString = ChannelValue.CalculatedDataType.SCALAR.ToString();
                                        CD.Unit = "%";
                                        CD.Precision = 0;
                                        CD.AuxAlarmValue = 0;
                                        CD.HourlyAlarmValue = 0.0;
                                        CD.DailyAlarmValue = 0.0;
                                        CD.FullVoltage = 2.5;
                                        CD.Multiplier = 100;
                                        CD.OffSet = 0.0;
                                        CD.Visible = true;
                                        CD.TableName = string.Empty;
                                        CD.NewTable = false;
                                        this.AddChannel(CD);
                                        UPStatus = ChannelProcessor.UpdateStatus.AddNew;
                                    }
                                    break;
                                case (int)DefaultESamplerChannel.RHi:
                                    {
                                        var DefaultChannelAlias = DefaultESamplerChannel.RHi.ToString();
                                        CD = new ChannelProcessor(DefaultChannelAlias);
                                        CD.ChannelNumber = j;
                                        CD.RealTimeLoc = j;
                                        CD.DataTypeString = ChannelValue.CalculatedDataType.SCALAR.ToString();
                                        CD.Unit = "%";
                                        CD.Precision = 0;
                                        CD.AuxAlarmValue = 0;
                                        CD.HourlyAlarmValue = 0.0;
                                        CD.DailyAlarmValue = 0.0;
                                        CD.FullVoltage = 2.5;
                                        CD.Multiplier = 100;
                                        CD.OffSet = 0.0;
                                        CD.Visible = true;
                                        CD.TableName = string.Empty;
                                        CD.NewTable = false;
                                        this.AddChannel(CD);
                                        UPStatus = ChannelProcessor.UpdateStatus.AddNew;
                                    }
                                    break;
                                case (int)DefaultESamplerChannel.WS:
                                    {
                                        var DefaultChannelAlias = DefaultESamplerChannel.WS.ToString();
                                        CD = new ChannelProcessor(DefaultChannelAlias);
                                        CD.ChannelNumber = j;
                                        CD.RealTimeLoc = j;
                                        CD.DataTypeString = ChannelValue.CalculatedDataType.SCALAR.ToString();
                                        CD.Unit = "m/s";
                                        CD.Precision = 1;
                                        CD.AuxAlarmValue = 0;
                                        CD.HourlyAlarmValue = 0.0;
                                        CD.DailyAlarmValue = 0.0;
                                        CD.FullVoltage = 2.5;
                                        CD.Multiplier = 44.7;
                                        CD.OffSet = 0.28;
                                        CD.Visible = true;
                                        CD.TableName = string.Empty;
                                        CD.NewTable = false;
                                        this.AddChannel(CD);
                                        UPStatus = ChannelProcessor.UpdateStatus.AddNew;
                                    }
                                    break;
                                // As in EBAM, WD is the only ESampler default with VECTOR data
                                // type.
                                case (int)DefaultESamplerChannel.WD:
                                    {
                                        var DefaultChannelAlias = DefaultESamplerChannel.WD.ToString();
                                        CD = new ChannelProcessor(DefaultChannelAlias);
                                        CD.ChannelNumber = j;
                                        CD.RealTimeLoc = j;
                                        CD.DataTypeString = ChannelValue.CalculatedDataType.VECTOR.ToString();
                                        CD.Unit = "Deg";
                                        CD.Precision = 0;
                                        CD.AuxAlarmValue = 0;
                                        CD.HourlyAlarmValue = 0.0;
                                        CD.DailyAlarmValue = 0.0;
                                        CD.FullVoltage = 2.5;
                                        CD.Multiplier = 360.0;
                                        CD.OffSet = 0.0;
                                        CD.Visible = true;
                                        CD.TableName = string.Empty;
                                        CD.NewTable = false;
                                        this.AddChannel(CD);
                                        UPStatus = ChannelProcessor.UpdateStatus.AddNew;
                                    }
                                    break;
                                // NA is the only named ESampler default created hidden.
                                case (int)DefaultESamplerChannel.NA:
                                    {
                                        var DefaultChannelAlias = DefaultESamplerChannel.NA.ToString();
                                        CD = new ChannelProcessor(DefaultChannelAlias);
                                        CD.ChannelNumber = j;
                                        CD.RealTimeLoc = j;
                                        CD.DataTypeString = ChannelValue.CalculatedDataType.SCALAR.ToString();
                                        CD.Unit = "V";
                                        CD.Precision = 1;
                                        CD.AuxAlarmValue = 0;
                                        CD.HourlyAlarmValue = 0.0;
                                        CD.DailyAlarmValue = 0.0;
                                        CD.FullVoltage = 2.5;
                                        CD.Multiplier = 14.45;
                                        CD.OffSet = 0.0;
                                        CD.Visible = false;
                                        CD.TableName = string.Empty;
                                        CD.NewTable = false;
                                        this.AddChannel(CD);
                                        UPStatus = ChannelProcessor.UpdateStatus.AddNew;
                                    }
                                    break;
                                // BV and NA share Multiplier 14.45 here, while the AutoMet and
                                // EBAM BV defaults use 14.41.
                                case (int)DefaultESamplerChannel.BV:
                                    {
                                        var DefaultChannelAlias = DefaultESamplerChannel.BV.ToString();
                                        CD = new ChannelProcessor(DefaultChannelAlias);
                                        CD.ChannelNumber = j;
                                        CD.RealTimeLoc = j;
                                        CD.DataTypeString = ChannelValue.CalculatedDataType.SCALAR.ToString();
                                        CD.Unit = "V";
                                        CD.Precision = 1;
                                        CD.AuxAlarmValue = 0;
                                        CD.HourlyAlarmValue = 0.0;
                                        CD.DailyAlarmValue = 0.0;
                                        CD.FullVoltage = 2.5;
                                        CD.Multiplier = 14.45;
                                        CD.OffSet = 0.0;
                                        CD.Visible = true;
                                        CD.TableName = string.Empty;
                                        CD.NewTable = false;
                                        this.AddChannel(CD);
                                        UPStatus = ChannelProcessor.UpdateStatus.AddNew;
                                    }
                                    break;
                                // Not reached while ESamplerTotalChannelcount is 10, as in the
                                // EBAM branch.
                                default:
                                    CD = new ChannelProcessor("Ch" + j.ToString("00"));
                                    CD.ChannelNumber = j;
                                    CD.RealTimeLoc = j;
                                    CD.DataTypeString = ChannelValue.CalculatedDataType.SCALAR.ToString();
                                    CD.Unit = "V";
                                    CD.Precision = 2;
                                    CD.AuxAlarmValue = 0;
                                    CD.HourlyAlarmValue = 0.0;
                                    CD.DailyAlarmValue = 0.0;
                                    CD.FullVoltage = 2.5;
                                    CD.Multiplier = 1.0;
                                    CD.OffSet = 0.0;
                                    CD.Visible = false;
                                    CD.TableName = string.Empty;
                                    CD.NewTable = false;
                                    this.AddChannel(CD);
                                    UPStatus = ChannelProcessor.UpdateStatus.AddNew;
                                    break;
                            }
                        }
                    }
                    break;
                // No channels are added for ECOTERRA, but the duplicate-name pass below still
                // runs.
                case ClassLibraryBase.LoggerModelType.ECOTERRA:
                    // Nothing to do for now
                    break;
                // Same as ECOTERRA: nothing is created, only duplicate names are resolved.
                case ClassLibraryBase.LoggerModelType.EvraRen_AirQtrainer:
                    // Nothing to do for now
                    break;
                // Any other model gets channels 1 to 12 in the generic template where missing. The
                // bound is the literal 12 rather than one of the named constants.
                default:
                    for (int j = 1; j <= 12; j++)
                    {
                        ChannelProcessor CD = this.GetChannelByNumber(j);
                        if (CD == null)
                        {
                            CD = new ChannelProcessor("Ch" + j.ToString("00"));
                            CD.ChannelNumber = j;
                            CD.RealTimeLoc = j;
                            CD.DataTypeString = ChannelValue.CalculatedDataType.SCALAR.ToString();
                            CD.TopHour = false;
                            CD.Unit = "V";
                            CD.Precision = 2;
                            CD.AuxAlarmValue = 0;
                            CD.HourlyAlarmValue = 0.0;
                            CD.DailyAlarmValue = 0.0;
                            CD.FullVoltage = 2.5;
                            CD.Multiplier = 1.0;
                            CD.OffSet = 0.0;
                            CD.Visible = false;
                            CD.TableName = string.Empty;
                            CD.NewTable = false;
                            this.AddChannel(CD);
                            UPStatus = ChannelProcessor.UpdateStatus.AddNew;
                        }
                    }
                    break;
            }

            // Resolve duplicate channel names
            for (int j = 0; j < ChannelDefList.Count; j++)
            {
                // Pairwise scan: for each channel, every later channel with the same ChannelName
                // gets "_" plus its own ChannelNumber padded to three digits. With three channels
                // named "Ch05" numbered 5, 6 and 7, the first stays "Ch05" and the others become
                // "Ch05_006" and "Ch05_007" while the first entry is compared. The earliest entry
                // always keeps its name. Renames do not change the returned status.
                var CD1 = ChannelDefList[j];
                // Null entries, which can appear if null is passed to AddChannel or added through
                // ChannelDefList, are skipped.
                if (CD1 != null)
                {
                    for (int i = j + 1; i < ChannelDefList.Count; i++)
                    {
                        var CD2 = ChannelDefList[i];
                        if (CD2 != null)
                        {
                            // string.Compare is case-sensitive, so "Ch05" and "ch05" are both kept
                            // unchanged.
                            if (string.Compare(CD1.ChannelName, CD2.ChannelName) == 0)
                            {
                                CD2.ChannelName = CD2.ChannelName + "_" + CD2.ChannelNumber.ToString("000");
                            }
                        }
                    }
                }
            }

            // The status comes only from the model branch above.
            return UPStatus;
        }

        /// <summary>
        /// Narrower than ValidateChannelSet: it creates nothing and only turns TopHour on for
        /// BAM1020 channel 1 or EBAM channel 2 when that channel exists. Returns Modified when it
        /// changed the flag, otherwise None. Every other model returns None.
        /// </summary>
        public ChannelProcessor.UpdateStatus UpdateChannelSet(ClassLibraryBase.LoggerModelType LoggerType)
        {
            ChannelProcessor.UpdateStatus UPStatus = ChannelProcessor.UpdateStatus.None;

            switch (LoggerType)
            {
                case ClassLibraryBase.LoggerModelType.BAM1020:
                    // Channel 1 is DefaultBAM1020Channel.Conc, the channel ValidateChannelSet also
                    // gives TopHour.
                    ChannelProcessor BAM1020CD01 = this.GetChannelByNumber(1);
                    if (BAM1020CD01 != null && !BAM1020CD01.TopHour) 
                    {
                        BAM1020CD01.TopHour = true;
                        UPStatus = ChannelProcessor.UpdateStatus.Modified;
                    }
                    break;
                case ClassLibraryBase.LoggerModelType.EBAM:
                    // Channel 2 is DefaultEBAMChannel.ConcHr, created with TopHour true by
                    // ValidateChannelSet.
                    ChannelProcessor EBAMCD02 = this.GetChannelByNumber(2);
                    if (EBAMCD02 != null && !EBAMCD02.TopHour)
                    {
                        EBAMCD02.TopHour = true;
                        UPStatus = ChannelProcessor.UpdateStatus.Modified;
                    }
                    break;
            }

            return UPStatus;
        }

        #endregion

        /// <summary>
        /// Returns the list position of CP using ChannelProcessor.Equals, or -1 when it is absent.
        /// A result of 0 or more can be passed to GetChannelBySequence.
        /// </summary>
        public int IndexOf(ChannelProcessor CP)
        {
            for (int i = 0; i < this.ChannelDefList.Count; i++)
            {
                if (this.ChannelDefList[i].Equals(CP))
                {
                    return i;
                }
            }

            return -1;
        }

        #region "Message Rule Set"
        /// <summary>
        /// Forwards the reset to every channel in list order.
        /// </summary>
        public void ResetMessageRuleSet()
        {
            foreach (ChannelProcessor CP in this.ChannelDefList)
            {
                CP.ResetMessageRuleSet();
            }
        }

        /// <summary>
        /// Hands the same RuleSet instance to every channel in list order. Channels added
        /// afterwards do not receive it until this is called again.
        /// </summary>
        public void AssignMessageRuleSet(ChnlMsgRuleDataList RuleSet)
        {
            foreach(ChannelProcessor CP in this.ChannelDefList)
            {
                CP.AssignMessageRuleSet(RuleSet);
            }
        }

        #endregion

        #endregion
    }
}

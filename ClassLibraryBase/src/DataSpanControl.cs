/*
 * Lets the user pick a date range with begin and end pickers, a day-span box and a lock check box.
 * While locked, a change to either date or to the span moves the other end so the range keeps the
 * span's length, and the end is capped at DateTime.Today.AddDays(1). Each ValueChanged handler
 * sets _SuspendEvent before it moves other controls, so their handlers return early instead of
 * cascading. It then clears the flag and raises OnDataChanged. The anchor, which is the picker
 * last entered and is shown in bold, decides which end stays fixed when the span changes.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace ClassLibraryBase
{
    [ToolboxItem(true)]
    public partial class DataSpanControl : UserControlBase
    {
        DateTimePicker _DateTimePickerAnchor;
        bool _RefreshRequired;
        /// <summary>
        /// While true, all three ValueChanged handlers return at once, so programmatic changes
        /// neither move the other controls nor raise OnDataChanged.
        /// </summary>
        bool _SuspendEvent;

        DateTimePicker DateTimePickerAnchor
        {
            get
            {
                return _DateTimePickerAnchor;
            }
            set
            {
                _DateTimePickerAnchor = value;

                // Any value other than DateTimePickerBegin, null included, bolds the end picker.
                if (value == DateTimePickerBegin)
                {
                    DateTimePickerEnd.Font = new System.Drawing.Font(DateTimePickerEnd.Font, System.Drawing.FontStyle.Regular);
                    DateTimePickerBegin.Font = new System.Drawing.Font(DateTimePickerBegin.Font, System.Drawing.FontStyle.Bold);
                }
                else
                {
                    DateTimePickerEnd.Font = new System.Drawing.Font(DateTimePickerEnd.Font, System.Drawing.FontStyle.Bold);
                    DateTimePickerBegin.Font = new System.Drawing.Font(DateTimePickerBegin.Font, System.Drawing.FontStyle.Regular);
                }
            }
        }

        // ---------------------------------------------------------------------
        /// <summary>
        ///   The ending date/time of the date range.
        /// </summary>
        [Category("Data"), Description("End Date")]
        public DateTime EndDate 
        { 
            get
            {
                return DateTimePickerEnd.Value;
            }
            set
            {
                DateTimePickerEnd.Value = value;
            }
        }

        // ---------------------------------------------------------------------
        /// <summary>
        ///   The beginning date/time of the date range.
        /// </summary>
        [Category("Data"), Description("Begin Date")]
        public DateTime BeginDate
        {
            get
            {
                return DateTimePickerBegin.Value;
            }
            set
            {
                DateTimePickerBegin.Value = value;
            }
        }

        // ---------------------------------------------------------------------
        /// <summary>
        ///   DaySpan value, may be a whole number or a decimal number.
        /// </summary>
        [Category("Data"), DefaultValue(1), Description("Days Span")]
        public decimal DaySpan
        {
            get
            {
                return NumericUpDownSpan.Value;
            }
            set
            {
                NumericUpDownSpan.Value = value;
            }
        }

        /// <summary>
        /// Mirrors the lock check box. Changing it runs CheckBoxLock_CheckedChanged, and switching
        /// to true reapplies the span.
        /// </summary>
        [Category("Data"), DefaultValue(true), Description("Hook Both DateTime")]
        public bool Hooked
        {
            get
            {
                return CheckBoxLock.Checked;
            }
            set
            {
                CheckBoxLock.Checked = value;
            }
        }

        // ---------------------------------------------------------------------
        /// <summary>
        ///   Handles the Changed event.
        /// </summary>
        [Category("Property Changed"), DefaultValue(null), Description("Occurs when Data is Changed")]
        public event EventHandler OnDataChanged;

        // ---------------------------------------------------------------------
        /// <summary>
        ///   Read and write the value of the RefreshRequired flag.
        /// </summary>
        public bool RefreshRequired
        {
            get
            {
                return _RefreshRequired;
            }
            set
            {
                _RefreshRequired = value;
            }
        }

        // ---------------------------------------------------------------------
        /// <summary>
        ///   Read and write the value of the SuspendEvent flag.
        /// </summary>
        public bool SuspendEvent
        {
            get
            {
                return _SuspendEvent;
            }
            set
            {
                _SuspendEvent = value;
            }
        }
        
        
        private DateTime _LastRecDate = DateTime.MinValue;

        // ---------------------------------------------------------------------
        /// <summary>
        ///   Gets the center date.
        /// </summary>
        public DateTime CenterDate
        {
            get
            {
                // Half the tick difference is added to Begin. For example, a begin of day 1 at
                // 00:00 and an end of day 3 at 00:00 give day 2 at 00:00. An odd tick is dropped
                // by the integer division.
                TimeSpan timespan = new TimeSpan((EndDate - BeginDate).Ticks / 2);
                return BeginDate + timespan;
            }
            set
            {
                // End is placed half a span after the value: a span of 2 puts it one day later.
                // Assigning EndDate runs the end handler, which recomputes Begin only while
                // locked, so the unlocked case sets Begin here itself.
                EndDate = value.AddDays((double)(NumericUpDownSpan.Value / 2));

                if (!CheckBoxLock.Checked)
                {
                    BeginDate = EndDate.AddDays(-(double)NumericUpDownSpan.Value);
                }
            }
        }

        public System.DateTime LastRecDate
        {
            get
            {
                // MinValue means no value was set, so the current time is used. Both branches
                // round-trip through DateTimeFormat, so the result keeps only the fields that
                // format shows.
                if (_LastRecDate == System.DateTime.MinValue)
                {
                    return System.DateTime.Parse(System.DateTime.Now.ToString(DateTimeFormat, AccessoryLibrary.CultureInfoCtrl), AccessoryLibrary.CultureInfoCtrl);
                }
                else
                {
                    return System.DateTime.Parse(_LastRecDate.ToString(DateTimeFormat, AccessoryLibrary.CultureInfoCtrl), AccessoryLibrary.CultureInfoCtrl);
                }
            }
            set
            {
                _LastRecDate = value;
            }
        }

        public String DateTimeFormat
        {
            get
            {
                // Only the begin picker is read. The setter keeps both pickers' formats equal.
                return DateTimePickerBegin.CustomFormat;
            }
            set
            {
                DateTimePickerBegin.CustomFormat = value;
                DateTimePickerEnd.CustomFormat = value;
            }
        }

        // ---------------------------------------------------------------------
        /// <summary>
        ///   Constructor for the DataSpanControl class.
        /// </summary>
        public DataSpanControl()
        {
            InitializeComponent();

            this.DateTimePickerBegin.Format = DateTimePickerFormat.Custom;
            this.DateTimePickerBegin.CustomFormat = AccessoryLibrary.FormatDateHourMinute;
            this.DateTimePickerEnd.Format = DateTimePickerFormat.Custom;
            this.DateTimePickerEnd.CustomFormat = AccessoryLibrary.FormatDateHourMinute;

            // Begin is the initial anchor, so a span change moves the end date.
            DateTimePickerAnchor = DateTimePickerBegin;

            // Suppressed so the initial values don't cascade or raise OnDataChanged. The span is
            // still the designer's 1, so Begin starts one day before End.
            SuspendEvent = true;
            DateTimePickerEnd.Value = DateTime.Now;
            DateTimePickerBegin.Value = DateTime.Now.AddDays(-(double)NumericUpDownSpan.Value);
            SuspendEvent = false;
        }

        public DataSpanControl(decimal Span) : this()
        {
            // Runs after suppression has ended, so a span other than 1 triggers the span handler.
            // For example, a span of 7 gives End = now+6 days, which is past tomorrow. The anchor
            // then switches to End, End becomes tomorrow at 00:00 and Begin becomes 7 days before
            // that. NumericUpDown rejects values outside 1 to 9999.
            NumericUpDownSpan.Value = Span;
        }

        // ---------------------------------------------------------------------
        /// <summary>
        ///   Determines if a given data value is within the middle half of the Begin Date - End Date range.
        /// </summary>
        /// <param name="Value">
        ///    Date value to check.
        /// </param>
        /// <returns>
        ///    True if the specified date is in the middle half of the range.  False if it is not.
        /// </returns>
        public bool IsDateInRange(DateTime Value)
        {
            if (Value < BeginDate || Value > EndDate)
            {
                return false;
            }

            // For a 4-day range, the accepted middle half runs from day 1 to day 3, inclusive.
            // When Begin equals End the division gives NaN, so the method returns false.
            double Proportion = (double)(Value - BeginDate).Ticks / (double)(EndDate - BeginDate).Ticks;
            
            return Proportion >= 0.25 && Proportion <= 0.75;
        }

        private void DateTimePickerBegin_ValueChanged(object sender, EventArgs e)
        {
            if (this._SuspendEvent)
                return;

            _SuspendEvent = true;
            RefreshRequired = true;

            // Moving Begin onto or past End pushes End one day after Begin.
            if (BeginDate >= EndDate)
                EndDate = BeginDate.AddDays(1);

            // A year-long span is re-picked from Begin. It is 366 when Begin's year is a leap year
            // and Begin falls before 29 February, so the range crosses that day; otherwise it is
            // 365. For example, Begin in January of a leap year gives 366 and Begin in March gives
            // 365. The span is set while suppressed, so its handler doesn't run.
            if (NumericUpDownSpan.Value == 365 || NumericUpDownSpan.Value == 366)
            {
                if (DateTime.IsLeapYear(this.DateTimePickerBegin.Value.Year))
                {
                    DateTime dt1 = new DateTime(DateTimePickerBegin.Value.Year, 2, 29);

                    if (this.DateTimePickerBegin.Value < dt1)
                    {
                        NumericUpDownSpan.Value = 366;
                    }
                    else
                    {
                        NumericUpDownSpan.Value = 365;
                    }
                }
                else
                {
                    NumericUpDownSpan.Value = 365;
                }
            }

            if (CheckBoxLock.Checked)
            {
                EndDate = BeginDate.AddDays((double)NumericUpDownSpan.Value);

                // If Begin + span lands past tomorrow, the range is pinned to end at tomorrow and
                // Begin is pulled back, overriding the user's Begin. For example, with a span of 7
                // and Begin set to today, End becomes today+1 and Begin becomes today-6.
                if (EndDate > DateTime.Today.AddDays(1))
                {
                    EndDate = DateTime.Today.AddDays(1);

                    if (NumericUpDownSpan.Value == 365 || NumericUpDownSpan.Value == 366)
                    {
                        // The year choice here uses End: 366 when End falls after 29 February of a
                        // leap year.
                        if (DateTime.IsLeapYear(this.DateTimePickerEnd.Value.Year))
                        {
                            DateTime dt2 = new DateTime(this.DateTimePickerEnd.Value.Year, 2, 29);

                            if (this.DateTimePickerEnd.Value > dt2)
                            {
                                NumericUpDownSpan.Value = 366;
                            }
                            else
                            {
                                NumericUpDownSpan.Value = 365;
                            }
                        }
                        else
                        {
                            NumericUpDownSpan.Value = 365;
                        }
                    }

                    BeginDate = EndDate.AddDays(-(double)NumericUpDownSpan.Value);
                }
            }

            // Cleared before the event is raised, so subscribers that change values get normal
            // handling.
            _SuspendEvent = false;

            if (OnDataChanged != null)
                OnDataChanged(this, new EventArgs());
        }

        private void DateTimePickerEnd_ValueChanged(object sender, EventArgs e)
        {
            if (this._SuspendEvent)
                return;

            _SuspendEvent = true;
            RefreshRequired = true;

            // Moving End onto or before Begin pulls Begin one day back.
            if (BeginDate >= EndDate)
                BeginDate = EndDate.AddDays(-1);

            if (CheckBoxLock.Checked)
            {
                // The cap at tomorrow applies only while locked; an unlocked End may go later.
                if (EndDate > DateTime.Today.AddDays(1))
                    EndDate = DateTime.Today.AddDays(1);

                // As in the begin handler, but the year is judged from End: 366 when End falls
                // after 29 February of a leap year.
                if (NumericUpDownSpan.Value == 365 || NumericUpDownSpan.Value == 366)
                {
                    if (DateTime.IsLeapYear(this.DateTimePickerEnd.Value.Year))
                    {
                        DateTime dt = new DateTime(DateTimePickerEnd.Value.Year, 2, 29);

                        if(this.DateTimePickerEnd.Value > dt)
                        {
                            NumericUpDownSpan.Value = 366;
                        }
                        else
                        {
                            NumericUpDownSpan.Value = 365;
                        }
                    }
                    else
                    {
                        NumericUpDownSpan.Value = 365;
                    }
                }

                // While locked, Begin is rederived from End every time, so a Begin the user set
                // earlier is replaced.
                BeginDate = EndDate.AddDays(-(double)NumericUpDownSpan.Value);
            }

            _SuspendEvent = false;

            if (OnDataChanged != null)
                OnDataChanged(this, new EventArgs());
        }

        private void NumericUpDownSpan_ValueChanged(object sender, EventArgs e)
        {
            if (this._SuspendEvent)
                return;

            _SuspendEvent = true;

            // Unlocked, the dates stay where they are and RefreshRequired is untouched, but
            // OnDataChanged is still raised.
            if (this.CheckBoxLock.Checked)
            {
                RefreshRequired = true;

                // With Begin as anchor, End moves. If End passes tomorrow, the anchor switches to
                // End for later changes. For example, with Begin at today-2 and the span raised to
                // 5, End becomes today+1 and Begin becomes today-4.
                if (this.DateTimePickerAnchor == this.DateTimePickerBegin)
                {
                    this.DateTimePickerEnd.Value = this.DateTimePickerBegin.Value.AddDays((double)this.NumericUpDownSpan.Value);

                    if (this.DateTimePickerEnd.Value > DateTime.Today.AddDays(1))
                    {
                        this.DateTimePickerAnchor = this.DateTimePickerEnd;
                        this.DateTimePickerEnd.Value = DateTime.Today.AddDays(1);
                        this.DateTimePickerBegin.Value = this.DateTimePickerEnd.Value.AddDays(-(double)this.NumericUpDownSpan.Value);
                    }
                }
                else
                {
                    // With End as anchor, only Begin moves, and no cap is applied.
                    this.DateTimePickerBegin.Value = this.DateTimePickerEnd.Value.AddDays(-(double)this.NumericUpDownSpan.Value);
                }
            }

            _SuspendEvent = false;

            if (OnDataChanged != null)
                OnDataChanged(this, new EventArgs());
        }

        private void CheckBoxLock_CheckedChanged(object sender, EventArgs e)
        {
            // The span box is editable only while locked. Re-locking reapplies the current span
            // through the span handler, which also raises OnDataChanged.
            NumericUpDownSpan.Enabled = CheckBoxLock.Checked;

            if (CheckBoxLock.Checked)
            {
                NumericUpDownSpan_ValueChanged(NumericUpDownSpan, new EventArgs());
            }
        }

        private void DateTimePickerBegin_Enter(object sender, EventArgs e)
        {
            // Entering a picker makes it the end that stays fixed on later span changes.
            this.DateTimePickerAnchor = this.DateTimePickerBegin;
        }

        private void DateTimePickerEnd_Enter(object sender, EventArgs e)
        {
            this.DateTimePickerAnchor = this.DateTimePickerEnd;
        }

        private void DataSpanControl_SizeChanged(object sender, EventArgs e)
        {
            // The width left after the check box, span box and spacer is split between the two
            // pickers. The designer sizes give (387 - 21 - 56 - 6) / 2 = 152 each, and an odd
            // pixel is dropped.
            int newWidth = (this.Width - this.CheckBoxLock.Width - this.NumericUpDownSpan.Width - this.PanelSpacing.Width) / 2;
            this.DateTimePickerBegin.Width = newWidth;
            this.DateTimePickerEnd.Width = newWidth;
        }
    }

}

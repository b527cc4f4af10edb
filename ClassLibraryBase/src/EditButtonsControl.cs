/*
 * A bar of three action buttons (Edit, Save, Cancel) flanked by two narrow filler buttons, which
 * tracks a two-value editing state and copies appearance settings to all five child buttons.
 * Clicking Edit presses and disables it, enables Save and Cancel, and sets the state to Editing;
 * Save or Cancel disables both, raises its event, then calls Reset to return to None with Edit
 * usable again. EditButtonsControlResize gives each action button a third of the control's width
 * after taking off two filler widths, and it runs at construction, when Cancel changes size, and
 * when filler visibility changes. Most property setters store the value in a backing field and
 * then write it to every child, and their getters return that field.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;


namespace ClassLibraryBase
{
    [ToolboxItemAttribute(true)]
    public partial class EditButtonsControl : UserControlBase, IColorSyncControl, IEnableControl
    {

        #region Fields

        /// <summary>
        /// Width given to each filler button when it is shown; EditButtonsControlResize also
        /// subtracts this value, twice, when the fillers are visible.
        /// </summary>
        private int _DummyWidth = 12;

        /// <summary>
        /// Backing fields for the passthrough properties below; only those setters write them, so a
        /// getter returns the last value set through this control, not a value set directly on a
        /// child button.
        /// </summary>
        private Color _HighlightColor = Color.White;
        private Color _ButtonColorDisabled = DefaultColorConstant.ButtonDefaultColor;
        private Color _ButtonColorDown = DefaultColorConstant.ButtonDefaultColor;
        private Color _ButtonColor = DefaultColorConstant.ButtonDefaultColor;
        private Color _GlowColor = DefaultColorConstant.ButtonGlowColor;
        private Color _BaseColor = Color.Black;

        private Color _ForeColor = Color.White;
        private Color _ForeColorDisabled = Color.DarkGray;
        private Color _ForeColorDown = Color.White;
        private Color _ForeColorDownDisabled = Color.DarkGray;

        /// <summary>
        /// Filled in the constructor from the Edit button's designer fonts, so the getters return
        /// real fonts before any setter runs.
        /// </summary>
        private Font _FontDisabled;
        private Font _FontEnabled;

        /// <summary>
        /// Starts as None, the enum's first value, and becomes Editing only in the Edit click
        /// handler.
        /// </summary>
        private EditButtonState _State;
        /// <summary>
        /// Stays 0 until the setter runs, which matches the CornerRadius the designer gives every
        /// child button.
        /// </summary>
        private int _CornerRadius;

        /// <summary>
        /// None means idle; Editing covers the span from an Edit click until Save, Cancel or Reset.
        /// </summary>
        public enum EditButtonState
        {
            None,
            Editing
        }

        /// <summary>
        /// Each event is raised only after the buttons have changed state, and each raise is
        /// null-checked, so a click with no subscriber just updates the buttons.
        /// </summary>
        public event EventHandler OnEditButtonClick;
        public event EventHandler OnSaveButtonClick;
        public event EventHandler OnCancelButtonClick;
        #endregion


        #region CTor
        /// <summary>
        /// InitializeComponent must run first, because the resize and the font capture both read
        /// child buttons. At the designer width of 332 the fillers are visible (Dummy0 is 14 wide),
        /// so the resize computes (332 - 12 - 12) / 3 = 102 for each action button.
        /// </summary>
        public EditButtonsControl()
        {
            InitializeComponent();
            EditButtonsControlResize();
            _FontDisabled = this.VistaButtonEdit.FontDisabled;
            _FontEnabled = this.VistaButtonEdit.FontEnabled;
        }
        #endregion

        /// <summary>
        /// The getter reads only the Edit button, while the setter writes all five, so the two
        /// agree unless a child is changed on its own.
        /// </summary>
        public bool SyncButtonForeColor
        {
            get
            {
                return VistaButtonEdit.SyncButtonForeColor;
            }
            set
            {
                VistaButtonCancel.SyncButtonForeColor = value;
                VistaButtonSave.SyncButtonForeColor = value;
                VistaButtonEdit.SyncButtonForeColor = value;
                VistaButtonSystemDummy0.SyncButtonForeColor = value;
                VistaButtonSystemDummy1.SyncButtonForeColor = value;
            }
        }
        /// <summary>
        /// The base implementation runs first, then each of the five children syncs its own
        /// colours.
        /// </summary>
        public override void SyncControlColor()
        {
            base.SyncControlColor();
            VistaButtonCancel.SyncControlColor();
            VistaButtonSave.SyncControlColor();
            VistaButtonEdit.SyncControlColor();
            VistaButtonSystemDummy0.SyncControlColor();
            VistaButtonSystemDummy1.SyncControlColor();
        }

        /// <summary>
        /// Public route to the same layout step, for callers that need the button widths
        /// recomputed.
        /// </summary>
        public void ResizeButtons()
        {
            EditButtonsControlResize();
        }

        public EditButtonState State
        {
            get
            {
                return _State;
            }
        }

        /// <summary>
        /// Returns the bar to idle from any state: Save and Cancel off, Edit released from its
        /// pressed look and enabled. It raises no event.
        /// </summary>
        public void Reset()
        {
            this.VistaButtonCancel.Enabled = false;
            this.VistaButtonSave.Enabled = false;
            this.VistaButtonEdit.Down= false;
            this.VistaButtonEdit.Enabled = true;
            _State = EditButtonState.None;
        }

        #region Button Event Handlers

        /// <summary>
        /// Edit stays Down while disabled, so it shows as pressed for the whole edit. State is set
        /// before the event is raised, so subscribers already see Editing.
        /// </summary>
        private void VistaButtonEdit_Click(object sender, EventArgs e)
        {
            this.VistaButtonEdit.Down = true;
            this.VistaButtonEdit.Enabled = false;
            this.VistaButtonCancel.Enabled = true;
            this.VistaButtonSave.Enabled = true;
            _State = EditButtonState.Editing;
            if (OnEditButtonClick != null) {
                OnEditButtonClick(this, new EventArgs());
            }

        }
        /// <summary>
        /// Save and Cancel are disabled before subscribers run, but State is still Editing during
        /// the event and becomes None only in the Reset call afterwards. If a subscriber throws,
        /// Reset is skipped and Edit stays pressed and disabled.
        /// </summary>
        private void VistaButtonSave_Click(object sender, EventArgs e)
        {
 
            this.VistaButtonCancel.Enabled = false;
            this.VistaButtonSave.Enabled = false;
            if (OnSaveButtonClick != null) { 
                OnSaveButtonClick(this, new EventArgs());
            }

            Reset();
        }

        /// <summary>
        /// Same sequence as Save: disable both, raise the event while State is still Editing, then
        /// Reset.
        /// </summary>
        private void VistaButtonCancel_Click(object sender, EventArgs e)
        {
            this.VistaButtonCancel.Enabled = false;
            this.VistaButtonSave.Enabled = false;
            if (OnCancelButtonClick != null) {
                OnCancelButtonClick(this, new EventArgs());
            }
            Reset();
        }
        #endregion

        #region Size And IEnableControl Stuff
        /// <summary>
        /// Toggles only this control's Enabled flag; each child's own Enabled setting is left as it
        /// was, so the Edit, Save and Cancel state returns when the bar is enabled again.
        /// </summary>
        public void EnableControl(bool Enabled)
        {
            this.Enabled = Enabled;
        }

        /// <summary>
        /// Integer division drops the remainder: with fillers hidden, 332 / 3 gives 110 for each
        /// button and leaves 2 pixels over. Cancel is docked Fill in the designer, so layout can
        /// still stretch it into any space the other docked buttons leave.
        /// </summary>
        protected virtual void EditButtonsControlResize()
        {
            int totalWidth = this.Width;
            if (DummyButtonVisible)
            {
                totalWidth -= DummyWidth;
                totalWidth -= DummyWidth;
            }

            totalWidth /= 3;  //3 buttons

            this.VistaButtonEdit.Width = totalWidth;
            this.VistaButtonSave.Width = totalWidth;
            this.VistaButtonCancel.Width = totalWidth;
            this.Invalidate();
          }

        /// <summary>
        /// Because Cancel is docked Fill, a change in the control's width resizes Cancel, and this
        /// handler is how the three action buttons follow that change.
        /// </summary>
        private void VistaButtonCancel_SizeChanged(object sender, EventArgs e)
        {
            //Detach while resizing so the resize does not retrigger this handler
            VistaButtonCancel.SizeChanged -= new EventHandler(VistaButtonCancel_SizeChanged);
            EditButtonsControlResize();
            VistaButtonCancel.SizeChanged += new EventHandler(VistaButtonCancel_SizeChanged);
        }

        /// <summary>
        /// Setting the width applies it to the fillers only while they are visible; when they are
        /// hidden the value is just stored and takes effect the next time DummyButtonVisible is set
        /// to true. The setter does not run the resize itself.
        /// </summary>
        public int DummyWidth
        {
            get { return _DummyWidth; }
            set {
                _DummyWidth = value;
                if (DummyButtonVisible)
                {
                    this.VistaButtonSystemDummy0.Width = value;
                    this.VistaButtonSystemDummy1.Width = value;
                }
            }

        }
        /// <summary>
        /// Visibility has no flag of its own: it is read from Dummy0's width, with 0 meaning
        /// hidden, and Dummy1 is not consulted. The setter always runs the resize afterwards, so
        /// hiding the fillers at width 332 widens each action button from 102 to 110.
        /// </summary>
        public virtual bool DummyButtonVisible
        {
            get
            {
                return (this.VistaButtonSystemDummy0.Width > 0);
            }
            set
            {
                if (value)
                {
                    this.VistaButtonSystemDummy0.Width = DummyWidth;
                    this.VistaButtonSystemDummy1.Width = DummyWidth;

                }
                else
                {
                    this.VistaButtonSystemDummy0.Width = 0;
                    this.VistaButtonSystemDummy1.Width = 0;
                }
                EditButtonsControlResize();
            }
        }
        #endregion


        #region Trigger Buttons
        /// <summary>
        /// Lets code drive the bar as if a user had pressed a button, through each button's
        /// TriggerButtonClick.
        /// </summary>
        public void TriggerEditButton()
        {
            VistaButtonEdit.TriggerButtonClick();
        }
        public void TriggerSaveButton()
        {
            VistaButtonSave.TriggerButtonClick();
        }
        public void TriggerCancelButton()
        {
            VistaButtonCancel.TriggerButtonClick();
        }
        #endregion


        #region Property Passthroughs

        //Text
        [Category("Text")]
        [Description("The text font for this button when it is disabled.")]
        public Font FontDisabled
        {
            get
            {
                return _FontDisabled;
            }
            // Stores the font and passes the same instance to all five buttons, the fillers
            // included; a null value is passed on unchecked.
            set
            {
                _FontDisabled = value;
                this.VistaButtonEdit.FontDisabled = value;
                this.VistaButtonSave.FontDisabled = value;
                this.VistaButtonCancel.FontDisabled = value;
                this.VistaButtonSystemDummy0.FontDisabled = value;
                this.VistaButtonSystemDummy1.FontDisabled = value;
            }
        }

        [Category("Text")]
        [Description("The text font for this button when it is enabled.")]
        public Font FontEnabled
        {
            get
            {
                return _FontEnabled;
            }
            // Same fan-out as FontDisabled, for the enabled font.
            set
            {
                _FontEnabled = value;
                this.VistaButtonEdit.FontEnabled = value;
                this.VistaButtonSave.FontEnabled = value;
                this.VistaButtonCancel.FontEnabled = value;
                this.VistaButtonSystemDummy0.FontEnabled = value;
                this.VistaButtonSystemDummy1.FontEnabled = value;
            }
        }

        //Appearance
        [Category("Appearance")]
        [DefaultValue(3)]
        [Description("The radius for the button corners. The greater this value is, the more 'smooth' the corners are. This property should not be greater than half of the controls height.")]
        public int CornerRadius
        {
            get
            {
                return _CornerRadius;
            }
            // The value goes to every button as given. Per the description, at the designer height
            // of 33 it should stay at or below 33 / 2 = 16.
            set
            {
                _CornerRadius = value;
                this.VistaButtonEdit.CornerRadius = value;
                this.VistaButtonSave.CornerRadius = value;
                this.VistaButtonCancel.CornerRadius = value;
                this.VistaButtonSystemDummy0.CornerRadius = value;
                this.VistaButtonSystemDummy1.CornerRadius = value;
            }
        }


        [Category("Appearance")]
        [DefaultValue(typeof(Color), "White")]
        [Description("The colour of the highlight on the top of the button.")]
        public Color HighlightColor
        {
            get
            {
                return _HighlightColor;
            }
            // This and the colour properties below share one pattern: write the field, then copy
            // the value to each of the five buttons in the same order.
            set
            {
                _HighlightColor = value;

                this.VistaButtonEdit.HighlightColor = value;
                this.VistaButtonSave.HighlightColor = value;
                this.VistaButtonCancel.HighlightColor = value;
                this.VistaButtonSystemDummy0.HighlightColor = value;
                this.VistaButtonSystemDummy1.HighlightColor = value;
            }
        }

        [Category("Appearance")]
        [DefaultValue(typeof(Color), "ActiveCaption")]
        [Description("The bottom color of the button that will be drawn over the base color.")]
        public Color ButtonColorDisabled
        {
            get
            {
                return _ButtonColorDisabled;
            }
            // Disabled colour for the button body; the Save and Cancel buttons show it while they
            // are off outside editing.
            set
            {
                _ButtonColorDisabled = value;

                this.VistaButtonEdit.ButtonColorDisabled = value;
                this.VistaButtonSave.ButtonColorDisabled = value;
                this.VistaButtonCancel.ButtonColorDisabled = value;
                this.VistaButtonSystemDummy0.ButtonColorDisabled = value;
                this.VistaButtonSystemDummy1.ButtonColorDisabled = value;
            }
        }
        [Category("Appearance")]
        [DefaultValue(typeof(Color), "ActiveCaption")]
        [Description("The bottom color of the button that will be drawn over the base color.")]
        public Color ButtonColorDown
        {
            get
            {
                return _ButtonColorDown;
            }
            // The colour is passed on as is; the Edit button is the one that sits Down during
            // Editing.
            set
            {
                _ButtonColorDown = value;

                this.VistaButtonEdit.ButtonColorDown = value;
                this.VistaButtonSave.ButtonColorDown = value;
                this.VistaButtonCancel.ButtonColorDown = value;
                this.VistaButtonSystemDummy0.ButtonColorDown = value;
                this.VistaButtonSystemDummy1.ButtonColorDown = value;
            }
        }
        [Category("Appearance")]
        [DefaultValue(typeof(Color), "ActiveCaption")]
        [Description("The bottom color of the button that will be drawn over the base color.")]
        public Color ButtonColor
        {
            get
            {
                return _ButtonColor;
            }
            // Passed to each child button; this control's own background is not changed here.
            set
            {
                _ButtonColor = value;

                this.VistaButtonEdit.ButtonColor = value;
                this.VistaButtonSave.ButtonColor = value;
                this.VistaButtonCancel.ButtonColor = value;
                this.VistaButtonSystemDummy0.ButtonColor = value;
                this.VistaButtonSystemDummy1.ButtonColor = value;
            }
        }

        [Category("Appearance")]
        [DefaultValue(typeof(Color), "LightGray")]
        [Description("The colour that the button glows when the mouse is inside the client area.")]
        public Color GlowColor
        {
            get
            {
                return _GlowColor;
            }
            // Overwrites the designer's grey glow (200, 200, 200) on every child.
            set
            {
                _GlowColor = value;

                this.VistaButtonEdit.GlowColor = value;
                this.VistaButtonSave.GlowColor = value;
                this.VistaButtonCancel.GlowColor = value;
                this.VistaButtonSystemDummy0.GlowColor = value;
                this.VistaButtonSystemDummy1.GlowColor = value;
            }
        }

        [Category("Appearance")]
        [DefaultValue(typeof(Color), "LightGray")]
        [Description("The backing color that the rest of the button is drawn. For a glassier effect set this property to Transparent.")]
        public Color BaseColor
        {
            get
            {
                return _BaseColor;
            }
            // The field starts as Black, the same colour the designer gives each child, so the
            // getter and children agree before any set.
            set
            {
                _BaseColor = value;

                this.VistaButtonEdit.BaseColor = value;
                this.VistaButtonSave.BaseColor = value;
                this.VistaButtonCancel.BaseColor = value;
                this.VistaButtonSystemDummy0.BaseColor = value;
                this.VistaButtonSystemDummy1.BaseColor = value;
            }
        }

        //Text
        [Category("Text")]
        [Browsable(true), DefaultValue(typeof(Color), "White")]
        [Description("The color with which the text is drawn.")]
        public override Color ForeColor
        {
            get
            {
                return _ForeColor;
            }
            // This override keeps the value in its own field and never sets base ForeColor, so the
            // control's own inherited ForeColor stays unchanged while the children receive the
            // colour.
            set
            {
                _ForeColor = value;

                this.VistaButtonEdit.ForeColor = value;
                this.VistaButtonSave.ForeColor = value;
                this.VistaButtonCancel.ForeColor = value;
                this.VistaButtonSystemDummy0.ForeColor = value;
                this.VistaButtonSystemDummy1.ForeColor = value;
            }
        }

        [Category("Text")]
        [Browsable(true)]
        [Description("The color with which the text is drawn.")]
        public Color ForeColorDisabled
        {
            get
            {
                return _ForeColorDisabled;
            }
            // Passed to all five buttons; the designer default on each child is DarkGray, the same
            // as the field.
            set
            {
                _ForeColorDisabled = value;
                this.VistaButtonEdit.ForeColorDisabled = value;
                this.VistaButtonSave.ForeColorDisabled = value;
                this.VistaButtonCancel.ForeColorDisabled = value;
                this.VistaButtonSystemDummy0.ForeColorDisabled = value;
                this.VistaButtonSystemDummy1.ForeColorDisabled = value;
            }
        }

        [Category("Text")]
        [Browsable(true)]
        [Description("The color with which the text is drawn.")]
        public Color ForeColorDown
        {
            get
            {
                return _ForeColorDown;
            }
            // Text colour used while a button is Down; the designer default on each child is
            // White, the same as the field.
            set
            {
                _ForeColorDown = value;
                this.VistaButtonEdit.ForeColorDown = value;
                this.VistaButtonSave.ForeColorDown = value;
                this.VistaButtonCancel.ForeColorDown = value;
                this.VistaButtonSystemDummy0.ForeColorDown = value;
                this.VistaButtonSystemDummy1.ForeColorDown = value;
            }
        }
        [Category("Text")]
        [Browsable(true)]
        [Description("The color with which the text is drawn.")]
        public Color ForeColorDownDisabled
        {
            get
            {
                return _ForeColorDownDisabled;
            }
            // Covers a button that is both Down and disabled, which is the Edit button's state
            // throughout Editing.
            set
            {
                _ForeColorDownDisabled = value;
                this.VistaButtonEdit.ForeColorDownDisabled = value;
                this.VistaButtonSave.ForeColorDownDisabled = value;
                this.VistaButtonCancel.ForeColorDownDisabled = value;
                this.VistaButtonSystemDummy0.ForeColorDownDisabled = value;
                this.VistaButtonSystemDummy1.ForeColorDownDisabled = value;
            }
        }
        #endregion

    }
}

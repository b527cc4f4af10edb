/*
 * Base window that subclasses inherit for common styling, lifecycle events, dragging and delayed
 * closing. Constructors run the designer setup, then SetFormStyle and SetWindowStyle, which
 * capture the back color and border settings later read by Paint and SetFormToNoBorder. Load,
 * Shown, VisibleChanged and FormClosed handlers forward to public events, and Shown first runs a
 * one-time overridable routine with the form disabled. Registered controls drag the whole form by
 * mouse, a timer can close it, and DWM messages in WndProc trigger a color resync.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Threading;
using System.Timers;
using System.Windows.Forms;

namespace ClassLibraryBase
{
    public class FormBase : Form
    {
        /// <summary>
        /// Plain text slot backed by _ErrMsg, empty until a caller assigns it.
        /// </summary>
        public string ErrMsg
        {
            get { return _ErrMsg; }
            set { _ErrMsg = value; }
        }
        private string _ErrMsg = string.Empty;

        /// <summary>
        /// Default construction uses no transparency and a normal window; InitializeComponent must
        /// run first so SetFormStyle captures the designer's back color and font.
        /// </summary>
        public FormBase()
        {
            InitializeComponent();
            SetFormStyle(FormStyleType.None);
            SetWindowStyle(SubWindowType.None);
            ForceBringToFront = true;
        }

        /// <summary>
        /// Lets subclasses pick transparency support and tool-window style up front, with the same
        /// order of calls as the default constructor.
        /// </summary>
        public FormBase(FormStyleType TransparentStyle, SubWindowType SubWindowStyle)
        {
            InitializeComponent();
            SetFormStyle(TransparentStyle);
            SetWindowStyle(SubWindowStyle);
            ForceBringToFront = true;
        }

        /// <summary>
        /// Window event at Load
        /// </summary>
        public event EventHandler OnWindowLoad;
        /// <summary>
        /// Invoked at Load event
        /// </summary>
        private void FormBase_Load(object sender, EventArgs e)
        {
            if (OnWindowLoad != null)
                OnWindowLoad(this, new EventArgs());
        }

        /// <summary>
        /// If sets to true, this form is brought to the front at Shown event.
        /// </summary>
        protected bool ForceBringToFront { get; set; }
        /// <summary>
        /// Window event at Shown
        /// </summary>
        public event EventHandler OnWindowShown;

        /// <summary>
        /// To be sure that this is executed only at one time.
        /// </summary>
        private bool IsFirstThingWhenFormShownDone;
        /// <summary>
        /// This can be use at the initial routine (overwrite).
        /// <para>It is called at the first Shown event.</para>
        /// </summary>
        protected virtual void ExecFirstThingWhenFormShown()
        {
            // Overrides should call this base version, since only it sets the flag that keeps the
            // routine from running again on a later Shown.
            IsFirstThingWhenFormShownDone = true;
        }
        /// <summary>
        /// Invoked at Shown event
        /// </summary>
        private void FormBase_Shown(object sender, EventArgs e)
        {
            // The form is disabled while the first-time routine runs, so user input cannot reach
            // controls that are still being set up, then re-enabled before it is brought to the
            // front.
            Enabled = false;
            if (!IsFirstThingWhenFormShownDone)
                ExecFirstThingWhenFormShown();
            Enabled = true;
            if (ForceBringToFront)
                BringToFront();
            // Subscribers hear of Shown only after the first-time routine and the bring-to-front
            // step have finished.
            if (OnWindowShown != null)
                OnWindowShown(this, new EventArgs());
        }

        /// <summary>
        /// Window event at FormClosed
        /// </summary>
        public event EventHandler OnWindowClosed;
        /// <summary>
        /// Invoked at FormClosed event
        /// </summary>
        private void FormBase_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Pending diagnostic output is flushed before subscribers are notified of the close.
            DiagnosticLog.Flush();
            if (OnWindowClosed != null)
                OnWindowClosed(this, new EventArgs());
        }
        /// <summary>
        /// Window event at VisibleChnaged
        /// </summary>
        public event EventHandler OnWindowVisibleChanged;
        /// <summary>
        /// Invoked at VisibleChanged event
        /// </summary>
        private void FormBase_VisibleChanged(object sender, EventArgs e)
        {
            if (OnWindowVisibleChanged != null)
                OnWindowVisibleChanged(this, new EventArgs());
        }

        /// <summary>
        /// Chosen once by SetFormStyle; TransparentSetting and Paint consult it to decide whether
        /// background transparency is allowed at all.
        /// </summary>
        private FormStyleType TransparentStyle;
        /// <summary>
        /// Back color as it stood when SetFormStyle ran, restored by Paint whenever the transparent
        /// background is off.
        /// </summary>
        private System.Drawing.Color OriginalBackColor;

        private void SetFormStyle(FormStyleType Value)
        {
            // Captured before anything else changes, so Paint can put it back later.
            OriginalBackColor = BackColor;
            // This property is static, so the setting applies to every control in the process, not
            // only this form.
            CheckForIllegalCrossThreadCalls = true;
            DoubleBuffered = true;
            StartPosition = FormStartPosition.CenterScreen;
            Font F = System.Drawing.SystemFonts.IconTitleFont;
            // Keeps the current font family but takes the size and style of the system icon-title
            // font.
            Font = new Font(Font.Name, F.Size, F.Style);

            TransparentStyle = Value;
            if (TransparentStyle == FormStyleType.TransparentEnabled)
            {
                // These styles are set only for TransparentEnabled; SupportsTransparentBackColor
                // lets BackColor accept a transparent color, and user painting routes drawing
                // through Paint.
                SetStyle(ControlStyles.AllPaintingInWmPaint, true);
                SetStyle(ControlStyles.UserPaint, true);
                SetStyle(ControlStyles.DoubleBuffer, true);
                SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
                SetStyle(ControlStyles.ResizeRedraw, true);
                SetStyle(ControlStyles.Selectable, true);
                SetStyle(ControlStyles.SupportsTransparentBackColor, true);
            }
        }

        /// <summary>
        /// Adjusts a control tree: splitters are thinned to 2 pixels across their dock direction,
        /// grids get a 20-pixel row header and centered column headers, and other scrollable
        /// controls except tool strips get auto-scroll. Items that are not controls are ignored.
        /// </summary>
        protected virtual void SetComponentParamters(object Item)
        {
            if (Item is Control)
            {
                Control ctrl = (Control)Item;
                #region Ajust Splitter size
                if (Item is System.Windows.Forms.Splitter)
                {
                    // A splitter docked Top or Bottom keeps its width and gets height 2; Left or
                    // Right keeps its height and gets width 2; any other dock is left unchanged.
                    switch ((Item as System.Windows.Forms.Splitter).Dock)
                    {
                        case System.Windows.Forms.DockStyle.Bottom:
                        case System.Windows.Forms.DockStyle.Top:
                            (Item as System.Windows.Forms.Splitter).Size =
                                new System.Drawing.Size((Item as System.Windows.Forms.Splitter).Size.Width, 2);
                            break;
                        case System.Windows.Forms.DockStyle.Left:
                        case System.Windows.Forms.DockStyle.Right:
                            (Item as System.Windows.Forms.Splitter).Size =
                                new System.Drawing.Size(2, (Item as System.Windows.Forms.Splitter).Size.Height);
                            break;
                        default:
                            break;
                    }
                }
                #endregion
                #region Ajust DataGridView Parameters
                if (Item is System.Windows.Forms.DataGridView)
                {
                    (Item as System.Windows.Forms.DataGridView).RowHeadersWidth = 20;
                    (Item as System.Windows.Forms.DataGridView).ColumnHeadersDefaultCellStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
                }
                else if (Item is System.Windows.Forms.ScrollableControl && !(Item is System.Windows.Forms.ToolStrip))
                {   // ToolStripManager, StatusStrip and ToolStrip creates exceptions in this section - do not scroll
                    (Item as System.Windows.Forms.ScrollableControl).AutoScroll = true;
                }
                #endregion

                // Do nested
                if (!(ctrl is VistaButton))
                {
                    // A string tag of NoFontSync stops descent into this control's children,
                    // though the control itself has already been adjusted above.
                    if ((ctrl.Tag is string) && (ctrl.Tag.ToString() == "NoFontSync"))
                    { }
                    else
                        foreach (Control C in ctrl.Controls)
                        {
                            // Only children that have children of their own are visited, so a
                            // childless control such as a lone splitter is adjusted only when
                            // passed in directly.
                            if (C.Controls.Count > 0)
                                SetComponentParamters(C);
                        }
                }
            }
        }

        /// <summary>
        /// Type of this form
        /// </summary>
        public enum FormStyleType { None, TransparentEnabled }

        private SubWindowType _SubWindowStyle;
        /// <summary>
        /// Type of the window
        /// </summary>
        public enum SubWindowType { None, ToolWindow }

        /// <summary>
        /// Setting goes through SetWindowStyle, so border, taskbar and control box update together.
        /// </summary>
        public SubWindowType SubWindowStyle
        {
            get { return _SubWindowStyle; }
            set { SetWindowStyle(value); }
        }

        /// <summary>
        /// The form has no border, if this is true.
        /// </summary>
        private bool _NoFormBorder;

        /// <summary>
        /// Border follows a two-by-two rule: _NoFormBorder forces None; otherwise ToolWindow gives
        /// SizableToolWindow and anything else gives Sizable. Tool windows also drop their taskbar
        /// entry and control box.
        /// </summary>
        protected virtual void SetWindowStyle(SubWindowType Value)
        {
            _SubWindowStyle = Value;
            if (Value == SubWindowType.ToolWindow)
            {
                if (_NoFormBorder)
                    FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
                else
                    FormBorderStyle = System.Windows.Forms.FormBorderStyle.SizableToolWindow;
            }
            else
            {
                if (_NoFormBorder)
                    FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
                else
                    FormBorderStyle = System.Windows.Forms.FormBorderStyle.Sizable;
            }
            ShowInTaskbar = (Value != SubWindowType.ToolWindow);
            ControlBox = !(Value == SubWindowType.ToolWindow);
        }

        protected virtual void ShowVersionMessage()
        {
            ShowVersionMessage(this, AccessoryLibrary.MainProgramVersion);
        }
        protected virtual void ShowVersionMessage(string VersionInfo)
        {
            ShowVersionMessage(this, VersionInfo);
        }
        protected virtual void ShowVersionMessage(Control Ctrl)
        {
            ShowVersionMessage(Ctrl, AccessoryLibrary.MainProgramVersion);
        }
        /// <summary>
        /// All overloads end here; a VistaButton shows the version in its optional text, while any
        /// other control gets it as its Text.
        /// </summary>
        protected virtual void ShowVersionMessage(Control Ctrl, string VersionInfo)
        {
            if (Ctrl is VistaButton)
                (Ctrl as VistaButton).OptionalButtonText = VersionInfo;
            else
                Ctrl.Text = VersionInfo;
        }

        protected virtual void WriteDiagnosticTitle(string StationName, string Msg)
        {
            DiagnosticLog.WriteTitle(StationName, Msg);
        }

        protected virtual void WriteDiagnosticMessage(string StationName, string Msg)
        {
            DiagnosticLog.WriteLine(StationName, Msg);
        }

        /// <summary>
        /// Re-applies the current window style so the new border choice takes effect at once.
        /// </summary>
        public void SetFormToNoBorder(bool Value)
        {
            _NoFormBorder = Value;
            SetWindowStyle(this.SubWindowStyle);
        }
        /// <summary>
        /// List of the control whitch could move the entire form.
        /// </summary>
        private List<Control> MovingCtrlList = new List<Control>();
        /// <summary>
        /// Left mouse button is down
        /// </summary>
        private bool IsMouseDown;
        /// <summary>
        /// Current position x
        /// </summary>
        private int X;
        /// <summary>
        /// Current position y
        /// </summary>
        private int Y;
        /// <summary>
        /// Register moving control
        /// </summary>
        /// <param name="MovingCtrl"></param>
        /// <remarks>Recordctrl into cllection and link events</remarks>
        protected void RegisterFormMovingControl(Control MovingCtrl)
        {
            // The membership check keeps a control from being subscribed twice, which would apply
            // each move step twice.
            if (MovingCtrlList.IndexOf(MovingCtrl) < 0)
            {
                MovingCtrl.MouseDown += new MouseEventHandler(MovingCtrl_MouseDown);
                MovingCtrl.MouseUp += new MouseEventHandler(MovingCtrl_MouseUp);
                MovingCtrl.MouseLeave += new EventHandler(MovingCtrl_MouseLeave);
                MovingCtrl.MouseMove += new MouseEventHandler(MovingCtrl_MouseMove);
                MovingCtrlList.Add(MovingCtrl);
            }
        }
        /// <summary>
        /// Unregister moving control
        /// </summary>
        /// <param name="MovingCtrl"></param>
        /// <remarks>Remove from collection and remove event links</remarks>
        protected void UnregisterFormMovingControl(Control MovingCtrl)
        {
            if (MovingCtrlList.IndexOf(MovingCtrl) >= 0)
            {
                // Removing a freshly created delegate works because delegates to the same method
                // on the same instance compare equal.
                MovingCtrl.MouseDown -= new MouseEventHandler(MovingCtrl_MouseDown);
                MovingCtrl.MouseUp -= new MouseEventHandler(MovingCtrl_MouseUp);
                MovingCtrl.MouseLeave -= new EventHandler(MovingCtrl_MouseLeave);
                MovingCtrl.MouseMove -= new MouseEventHandler(MovingCtrl_MouseMove);
                MovingCtrlList.Remove(MovingCtrl);
            }
        }
        /// <summary>
        /// Invoked at MouseDown on the MovingCtrl
        /// </summary>
        private void MovingCtrl_MouseDown(object sender, MouseEventArgs e)
        {
            // Only the left button starts a drag; the grab point is kept in the control's own
            // coordinates.
            IsMouseDown = (e.Button == MouseButtons.Left);
            if (IsMouseDown)
            {
                X = e.X; Y = e.Y;
            }
        }
        /// <summary>
        /// Invoked at MouseUp on the MovingCtrl
        /// </summary>
        private void MovingCtrl_MouseUp(object sender, MouseEventArgs e)
        {
            IsMouseDown = false;
        }
        /// <summary>
        /// Invoked at MouseLeave on the MovingCtrl
        /// </summary>
        private void MovingCtrl_MouseLeave(object sender, EventArgs e)
        {
            // Leaving the control ends the drag just as releasing the button does.
            IsMouseDown = false;
        }
        /// <summary>
        /// Invoked at MouseMove on the MovingCtrl
        /// </summary>
        private void MovingCtrl_MouseMove(object sender, MouseEventArgs e)
        {
            if(IsMouseDown)
            {
                // Because the control moves with the form, the pointer's control-relative position
                // differs from the grab point only by the latest movement. Example: grabbed at
                // (10, 5), a pointer reported at (14, 3) shifts the form 4 right and 2 up, which
                // restores the grab point.
                int DeltaX = e.X - X;
                int DeltaY = e.Y - Y;
                this.Top += DeltaY;
                this.Left += DeltaX;
            }
        }

        #region For Transparent Style ugly window.
        /// <summary>
        /// Setting of the transparent
        /// </summary>
        public enum TransparentType { None, BackGround}
        /// <summary>
        /// Transparent type (None/BackGround)
        /// </summary>
        private TransparentType _TransparentSetting;
        /// <summary>
        /// Transparent type (None/BackGround)
        /// </summary>
        public TransparentType TransparentSetting
        {
            get
            {
                // Outside TransparentEnabled the getter always reports None and the setter does
                // nothing, whatever was stored before.
                if (TransparentStyle == FormStyleType.TransparentEnabled)
                    return _TransparentSetting;
                else
                    return TransparentType.None;
            }
            set
            {
                if (TransparentStyle == FormStyleType.TransparentEnabled)
                {
                    _TransparentSetting = value;
                    // Invalidate makes Paint run, which swaps the back color to match.
                    Invalidate();
                }
            }
        }

        private void FormBase_Paint(object sender, PaintEventArgs e)
        {
            if (TransparentStyle == FormStyleType.TransparentEnabled)
            {
                if (TransparentSetting == TransparentType.BackGround)
                {
                    // Using TransparencyKey as the back color makes the background see-through;
                    // every other case restores the color captured in SetFormStyle.
                    BackColor = TransparencyKey;
                    return;
                }
            }
            BackColor = OriginalBackColor;
        }
        #endregion

        protected virtual void OnWindowsColorToneChagned()
        {
            // Subclasses may override this to respond to a color change; the base version resyncs
            // colors through the native helper.
            NativeDllImport.SyncColor(this);
        }

        protected override void WndProc(ref Message m)
        {
            switch(m.Msg)
            {
                // Three messages, the first two labelled as DWM composition and colorization
                // changes, refresh the cached composition state before colors resync; base.WndProc
                // still runs for every message.
                case 0x031E:    // WM_DWMCOMPOSITIONCHANGED
                case 0x0320:    // WM_DWMCOLORIZATIONCOLORCHANGED
                case 0x0326:
                    NativeDllImport.UpdateDwmCompositionState();
                    OnWindowsColorToneChagned();
                    break;
            }
            base.WndProc(ref m);
        }
        #region Window Close Timer
        private void TimerCloseWindow_Tick(object sender, EventArgs e)
        {
            // Disabling first makes the timer a one-shot: it closes the form on the first tick
            // after being enabled.
            TimerCloseWindow.Enabled = false;
            Close();
        }

        /// <summary>
        /// The public entry can only enable the timer; the protected overload can also cancel a
        /// pending close.
        /// </summary>
        public void EnableCloseWindowTimer() { TimerCloseWindow.Enabled = true; }
        protected void EnableCloseWindowTimer(bool Enabled) { TimerCloseWindow.Enabled = Enabled; }
        protected bool IsCloseWindowTimerEnabled { get { return TimerCloseWindow.Enabled; } }
        #endregion
        #region Auto Generated Window Code

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        protected System.Windows.Forms.Timer TimerCloseWindow;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // The container owns the close timer, so disposing it releases the timer too.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.TimerCloseWindow = new System.Windows.Forms.Timer(this.components);
            this.SuspendLayout();
            // 
            // TimerCloseWindow
            // 
            this.TimerCloseWindow.Tick += new System.EventHandler(this.TimerCloseWindow_Tick);
            // 
            // FormBase
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 14F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Control;
            this.ClientSize = new System.Drawing.Size(339, 287);
            this.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Name = "FormBase";
            this.Text = "FormBase";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.FormBase_FormClosed);
            this.Load += new System.EventHandler(this.FormBase_Load);
            this.Shown += new System.EventHandler(this.FormBase_Shown);
            this.VisibleChanged += new System.EventHandler(this.FormBase_VisibleChanged);
            this.Paint += new System.Windows.Forms.PaintEventHandler(this.FormBase_Paint);
            this.ResumeLayout(false);

        }

        #endregion
        #endregion

    }
}

/*
 * Turns a base form into a styled window with a top bar, an opacity slider, a tray icon menu and a
 * hidden pool for tab pages. The top bar holds a drag button, plus Hide and Top buttons that
 * appear only for tool windows. Opacity always comes from TrackBarOpacity (10 to 100) through
 * SetOpacityToTrackBarValue. Two timers change it for a while: TimerHide fades the form out and
 * hides it, and TimerDimDown dims it while the form is inactive. ShowTabPage and HideTabPage move
 * pages between a caller's TabControl and the hidden pool, so removed pages keep a parent and can
 * be shown again.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace ClassLibraryBase
{
    public class FormBaseStyle : FormBase
    {
        private System.ComponentModel.IContainer components;
        protected Panel PanelTop;
        protected VistaButton VistaButtonFormMover;
        protected VistaButton VistaButtonHide;
        protected VistaButton VistaButtonThreadMessage;
        protected VistaButton VistaButtonTmsg1;
        protected VistaButton VistaButtonTmsg2;
        protected VistaButton VistaButtonOpacity;
        protected TrackBar TrackBarOpacity;
        private Timer TimerHide;
        protected VistaButton VistaButtonStayOnTop;
        private ToolStripMenuItem RestoreToolStripMenuItem;
        private ToolStripMenuItem ExitToolStripMenuItem;
        protected NotifyIcon NotifyIconSystem;
        private ToolStripMenuItem HideMinimizeToolStripMenuItem;
        private Timer TimerDimDown;
        protected ContextMenuStrip ContextMenuStripNotifyIcon;
        /// <summary>
        /// Invisible TabControl that holds pages taken off screen by HideTabPage; ShowTabPage takes
        /// them back out.
        /// </summary>
        private TabControl TabPagePool;

        /// <summary>
        /// Target opacity for dimming, written by FormBaseStyle_Deactivate and read on each
        /// TimerDimDown tick.
        /// </summary>
        private double OpacityToGo = 1.0;

        /// <summary>
        /// InitializeComponent must run before RegisterFormMovingControl, because
        /// VistaButtonFormMover is null until then; each constructor keeps this order.
        /// </summary>
        public FormBaseStyle()
        {
            InitializeComponent();
            this.RegisterFormMovingControl(this.VistaButtonFormMover);
        }

        public FormBaseStyle(SubWindowType SubWindowStyle)
            : base(FormStyleType.None, SubWindowStyle)
        {
            InitializeComponent();
            this.RegisterFormMovingControl(this.VistaButtonFormMover);
        }

        public FormBaseStyle(FormStyleType TransparentStyle)
            : base(TransparentStyle, SubWindowType.None)
        {
            InitializeComponent();
            this.RegisterFormMovingControl(this.VistaButtonFormMover);
        }

        public FormBaseStyle(FormStyleType TransparentStyle, SubWindowType SubWindowStyle)
            : base(TransparentStyle, SubWindowStyle)
        {
            InitializeComponent();
            this.RegisterFormMovingControl(this.VistaButtonFormMover);
        }

        /// <summary>
        /// Hides the tray icon when the form is finalized; any exception is swallowed so the
        /// finalizer itself does not throw.
        /// </summary>
        ~FormBaseStyle()
        {
            // Ensure the NotifyIcon is properly disposed
            try
            {
                NotifyIconSystem.Visible = false;
            }
            catch
            {
            }
        }

        /// <summary>
        /// Applies the slider's opacity and shows Hide and Top only for tool windows, copying the
        /// drag button's corner radius so the bar looks uniform. The slider starts hidden until the
        /// opacity button is pressed.
        /// </summary>
        private void FormBaseStyle_Shown(object sender, EventArgs e)
        {
            this.SetOpacityToTrackBarValue();
            this.VistaButtonHide.CornerRadius = this.VistaButtonFormMover.CornerRadius;
            this.VistaButtonHide.Visible = (this.SubWindowStyle == SubWindowType.ToolWindow);
            this.VistaButtonStayOnTop.CornerRadius = this.VistaButtonFormMover.CornerRadius;
            this.VistaButtonStayOnTop.Visible = (this.SubWindowStyle == SubWindowType.ToolWindow);
            this.VistaButtonStayOnTop.Down = this.TopMost;
            this.TrackBarOpacity.Visible = false;
            //  to check type of the style used for Windows - Aero or modern App
            NativeDllImport.UpdateDwmCompositionState();
            //  update fore/back colors to the system
            this.OnWindowsColorToneChagned();
        }

        /// <summary>
        /// The button's Down state mirrors TopMost, so it reads as pressed while the form stays on
        /// top.
        /// </summary>
        private void VistaButtonStayOnTop_Click(object sender, EventArgs e)
        {
            this.TopMost = !this.TopMost;
            this.VistaButtonStayOnTop.Down = this.TopMost;
        }

        /// <summary>
        /// Percent opacity, limited to the slider's 10 to 100 range. The setter applies opacity
        /// itself because TrackBar raises ValueChanged only when the value actually changes, and
        /// the explicit call also restores opacity after a fade or dim.
        /// </summary>
        public int OpacityValue
        {
            get { return TrackBarOpacity.Value; }
            set
            {
                TrackBarOpacity.Value = value;
                this.SetOpacityToTrackBarValue();
            }
        }

        /// <summary>
        /// Maps percent to the 0 to 1 scale used by Form.Opacity, e.g. 75 becomes 0.75.
        /// </summary>
        protected void SetOpacityToTrackBarValue()
        {
            this.Opacity = this.OpacityValue / 100.0;
        }

        /// <summary>
        /// Hook for derived forms, called after the opacity button toggles the slider; empty here.
        /// </summary>
        protected virtual void UpdateOnBtnOptClick()
        {

        }

        private void VistaButtonOpacity_Click(object sender, EventArgs e)
        {
            TrackBarOpacity.Visible = !TrackBarOpacity.Visible;
            VistaButtonOpacity.Down = TrackBarOpacity.Visible;
            this.UpdateOnBtnOptClick();
        }

        private void TrackBarOpt_ValueChanged(object sender, EventArgs e)
        {
            this.SetOpacityToTrackBarValue();
        }

        /// <summary>
        /// Only starts the fade; the hiding itself happens in TimerHide_Tick.
        /// </summary>
        private void VistaButtonHide_Click(object sender, EventArgs e)
        {
            TimerHide.Enabled = true;
        }

        /// <summary>
        /// Steps are coarse while the form is bright and fine near invisible. From 0.8, three steps
        /// of 0.10 reach about 0.5, then steps of 0.05 reach about 0.1, then steps of 0.01 reach
        /// about 0.02 before the form hides. Opacity is then reset to the slider value so the next
        /// Show appears at normal opacity.
        /// </summary>
        private void TimerHide_Tick(object sender, EventArgs e)
        {
            //
            //  if opacity is set to 100, hide now because no fading is needed
            //
            if (this.OpacityValue == 100)
            {
                TimerHide.Enabled = false;
                this.Hide();
            }
            else if (this.Opacity > 0.5)
            {
                this.Opacity = this.Opacity - 0.10;
            }
            else if (this.Opacity > 0.1)
            {
                this.Opacity = this.Opacity - 0.05;
            }
            else if (this.Opacity > 0.02)
            {
                this.Opacity = this.Opacity - 0.01;
            }
            else
            {
                TimerHide.Enabled = false;
                this.Hide();
                this.SetOpacityToTrackBarValue();
            }
        }

        /// <summary>
        /// Dimming applies only with TransparentType.BackGround; the target is 70% of the slider
        /// opacity, e.g. 80 gives 0.56.
        /// </summary>
        private void FormBaseStyle_Deactivate(object sender, EventArgs e)
        {
            if (this.TransparentSetting == TransparentType.BackGround)
            {
                // we save the value to return to later
                this.OpacityToGo = this.OpacityValue * 0.007;   // value * 0.7 / 100
                TimerDimDown.Enabled = true;
            }
        }

        /// <summary>
        /// Stops any dimming still running and returns to the slider opacity in one step.
        /// </summary>
        private void FormBaseStyle_Activated(object sender, EventArgs e)
        {
            TimerDimDown.Enabled = false;
            this.SetOpacityToTrackBarValue();
        }

        /// <summary>
        /// Lowers opacity by 0.05 per tick while it is above the target, so it can stop up to 0.05
        /// below the target; e.g. from 1.0 toward 0.56 it stops near 0.55.
        /// </summary>
        private void TimerDimDown_Tick(object sender, EventArgs e)
        {
            if (this.Opacity > this.OpacityToGo)
            {
                this.Opacity = this.Opacity - 0.05;
                return;
            }

            TimerDimDown.Enabled = false;
        }

        /// <summary>
        /// With the tray icon shown, minimizing also hides the form; a double click on the tray
        /// icon or Restore brings it back.
        /// </summary>
        private void FormBaseStyle_Resize(object sender, EventArgs e)
        {
            if (NotifyIconSystem.Visible)
            {
                if (this.WindowState == FormWindowState.Minimized)
                    this.Hide();
            }
        }

        /// <summary>
        /// Show must come before setting Normal, since the form was hidden when it was minimized to
        /// the tray.
        /// </summary>
        private void NotifyIconSystem_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            this.Show();
            this.WindowState = FormWindowState.Normal;
            this.BringToFront();
        }

        private void RestoreToolStripMenuItem_Click(object sender, EventArgs e)
        {
            this.Show();
            this.WindowState = FormWindowState.Normal;
            this.BringToFront();
        }

        /// <summary>
        /// Only minimizes; with the tray icon visible, FormBaseStyle_Resize then hides the form.
        /// </summary>
        private void HideMinimizeToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (this.Visible)
                this.WindowState = FormWindowState.Minimized;
        }

        private void ExitToolStripMenuItem_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// The base applies the style first, then Hide and Top get the same visibility and corner
        /// radius rules as in FormBaseStyle_Shown.
        /// </summary>
        protected override void SetWindowStyle(SubWindowType Value)
        {
            //  no need to use internal reference to Value since the original one perform it very well
            base.SetWindowStyle(Value);
            //
            //  the actual code
            if (VistaButtonHide != null)    //  to eliminate a situation when the code is performed before the VisCtrl has been defined
            {
                this.VistaButtonHide.CornerRadius = this.VistaButtonFormMover.CornerRadius;
                this.VistaButtonHide.Visible = (Value == SubWindowType.ToolWindow);
            }
            if (VistaButtonStayOnTop != null)   //  to eliminate a situation when the code is performed before the VisCtrl has been defined
            {
                this.VistaButtonStayOnTop.CornerRadius = this.VistaButtonFormMover.CornerRadius;
                this.VistaButtonStayOnTop.Visible = (Value == SubWindowType.ToolWindow);
            }
        }

        /// <summary>
        /// The title is the drag button's text; setting it goes through VisualComponentProc rather
        /// than writing ButtonText directly.
        /// </summary>
        public string TitleMessage
        {
            get
            {
                return this.VistaButtonFormMover.ButtonText;
            }
            set
            {
                VisualComponentProc.SetVistaButtonText(this.VistaButtonFormMover, value);
            }
        }

        /// <summary>
        /// Version messages are anchored to the drag button.
        /// </summary>
        protected override void ShowVersionMessage()
        {
            this.ShowVersionMessage((Control)this.VistaButtonFormMover, AccessoryLibrary.MainProgramVersion);
        }

        protected override void ShowVersionMessage(string VersionInfo)
        {
            this.ShowVersionMessage((Control)this.VistaButtonFormMover, VersionInfo);
        }

        /// <summary>
        /// Where ShowTabPage places a page: counted from the front, or counted back from the end.
        /// </summary>
        protected enum ToggleTabPageType
        {
            InsertFromTop = 0,
            AppendToTail = 1
        }

        /// <summary>
        /// Each page gets SyncColor and is taken out of the pool, then added only if TabCtrl lacks
        /// it, so pages already shown keep their place. InsertFromTop inserts at index
        /// DeltaLocation. AppendToTail with DeltaLocation above zero inserts that many places
        /// before the end, e.g. 5 pages and 2 give index 3. The catch sits outside the loop, so an
        /// error skips the pages after it; layout always resumes.
        /// </summary>
        protected void ShowTabPage(TabControl TabCtrl, TabPage[] Pages,
                                   ToggleTabPageType ToggleType = ToggleTabPageType.AppendToTail, int DeltaLocation = 0)
        {
            TabCtrl.SuspendLayout();
            try
            {
                foreach (TabPage Page in Pages)
                {
                    NativeDllImport.SyncColor(Page);
                    if (TabPagePool.TabPages.IndexOf(Page) >= 0) TabPagePool.TabPages.Remove(Page);
                    //
                    if (TabCtrl.TabPages.IndexOf(Page) < 0)
                    {
                        switch (ToggleType)
                        {
                            case ToggleTabPageType.InsertFromTop:
                                TabCtrl.TabPages.Insert(DeltaLocation, Page);
                                break;
                            case ToggleTabPageType.AppendToTail:
                                if (DeltaLocation > 0)
                                {
                                    int Location = TabCtrl.TabPages.Count - DeltaLocation;
                                    TabCtrl.TabPages.Insert(Location, Page);
                                }
                                else
                                    TabCtrl.TabPages.Add(Page);
                                break;
                        }
                    }
                }
            }
            catch
            {
            }
            finally
            {
                TabCtrl.ResumeLayout();
            }
        }

        /// <summary>
        /// Single-page form of ShowTabPage with the same placement rules and error handling.
        /// </summary>
        protected void ShowTabPage(TabControl TabCtrl, TabPage Page,
                                   ToggleTabPageType ToggleType = ToggleTabPageType.AppendToTail, int DeltaLocation = 0)
        {
            TabCtrl.SuspendLayout();
            try
            {
                NativeDllImport.SyncColor(Page);
                if (TabPagePool.TabPages.IndexOf(Page) >= 0) TabPagePool.TabPages.Remove(Page);
                if (TabCtrl.TabPages.IndexOf(Page) < 0)
                {
                    switch (ToggleType)
                    {
                        case ToggleTabPageType.InsertFromTop:
                            TabCtrl.TabPages.Insert(DeltaLocation, Page);
                            break;
                        case ToggleTabPageType.AppendToTail:
                            if (DeltaLocation > 0)
                            {
                                int Location = TabCtrl.TabPages.Count - DeltaLocation;
                                TabCtrl.TabPages.Insert(Location, Page);
                            }
                            else
                                TabCtrl.TabPages.Add(Page);
                            break;
                    }
                }
            }
            catch
            {
            }
            finally
            {
                TabCtrl.ResumeLayout();
            }
        }

        /// <summary>
        /// Moves pages from TabCtrl into the pool, adding each only if the pool lacks it; errors
        /// are swallowed and layout resumes in finally.
        /// </summary>
        protected void HideTabPage(TabControl TabCtrl)
        {
            TabCtrl.SuspendLayout();
            try
            {
                foreach (TabPage Page in TabCtrl.TabPages)
                {
                    if (TabCtrl.TabPages.IndexOf(Page) >= 0) TabCtrl.TabPages.Remove(Page);
                    if (TabPagePool.TabPages.IndexOf(Page) < 0) TabPagePool.TabPages.Add(Page);
                }
            }
            catch
            {
            }
            finally
            {
                TabCtrl.ResumeLayout();
            }
        }

        /// <summary>
        /// Moves one page from TabCtrl into the pool; a page already in the pool is not added
        /// twice.
        /// </summary>
        protected void HideTabPage(TabControl TabCtrl, TabPage Page)
        {
            TabCtrl.SuspendLayout();
            try
            {
                if (TabCtrl.TabPages.IndexOf(Page) >= 0) TabCtrl.TabPages.Remove(Page);
                if (TabPagePool.TabPages.IndexOf(Page) < 0) TabPagePool.TabPages.Add(Page);
            }
            catch
            {
            }
            finally
            {
                TabCtrl.ResumeLayout();
            }
        }

        /// <summary>
        /// Moves each given page into the pool; an error stops the remaining pages, and layout
        /// still resumes.
        /// </summary>
        protected void HideTabPage(TabControl TabCtrl, TabPage[] Pages)
        {
            TabCtrl.SuspendLayout();
            try
            {
                foreach (TabPage Page in Pages)
                {
                    if (TabCtrl.TabPages.IndexOf(Page) >= 0) TabCtrl.TabPages.Remove(Page);
                    if (TabPagePool.TabPages.IndexOf(Page) < 0) TabPagePool.TabPages.Add(Page);
                }
            }
            catch
            {
            }
            finally
            {
                TabCtrl.ResumeLayout();
            }
        }

        /// <summary>
        /// components owns the timers, the tray icon and its menu, so disposing it releases them.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the controls. The slider runs from 10 to 100 and starts at 100. Both timers start
        /// disabled and are enabled only by the event handlers. TabPagePool is added to the form
        /// but stays invisible.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.PanelTop = new Panel();
            this.VistaButtonFormMover = new VistaButton();
            this.VistaButtonStayOnTop = new VistaButton();
            this.VistaButtonHide = new VistaButton();
            this.VistaButtonThreadMessage = new VistaButton();
            this.VistaButtonTmsg1 = new VistaButton();
            this.VistaButtonTmsg2 = new VistaButton();
            this.VistaButtonOpacity = new VistaButton();
            this.TrackBarOpacity = new TrackBar();
            this.TimerHide = new Timer(this.components);
            this.NotifyIconSystem = new NotifyIcon(this.components);
            this.ContextMenuStripNotifyIcon = new ContextMenuStrip(this.components);
            this.RestoreToolStripMenuItem = new ToolStripMenuItem();
            this.HideMinimizeToolStripMenuItem = new ToolStripMenuItem();
            this.ExitToolStripMenuItem = new ToolStripMenuItem();
            this.TimerDimDown = new Timer(this.components);
            this.TabPagePool = new TabControl();
            this.PanelTop.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.TrackBarOpacity)).BeginInit();
            this.ContextMenuStripNotifyIcon.SuspendLayout();
            this.SuspendLayout();
            //
            // PanelTop
            //
            this.PanelTop.BackColor = Color.Transparent;
            this.PanelTop.Controls.Add(this.VistaButtonFormMover);
            this.PanelTop.Controls.Add(this.VistaButtonStayOnTop);
            this.PanelTop.Controls.Add(this.VistaButtonHide);
            this.PanelTop.Controls.Add(this.VistaButtonThreadMessage);
            this.PanelTop.Controls.Add(this.VistaButtonTmsg1);
            this.PanelTop.Controls.Add(this.VistaButtonTmsg2);
            this.PanelTop.Controls.Add(this.VistaButtonOpacity);
            this.PanelTop.Dock = DockStyle.Top;
            this.PanelTop.Location = new Point(0, 0);
            this.PanelTop.Name = "PanelTop";
            this.PanelTop.Size = new Size(737, 27);
            this.PanelTop.TabIndex = 9;
            this.PanelTop.Tag = "NoFontSync";
            //
            // VistaButtonFormMover
            //
            this.VistaButtonFormMover.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            this.VistaButtonFormMover.BackColor = Color.Transparent;
            this.VistaButtonFormMover.BaseColor = Color.DimGray;
            this.VistaButtonFormMover.ButtonText = null;
            this.VistaButtonFormMover.ButtonTextDown = null;
            this.VistaButtonFormMover.CornerRadius = 0;
            this.VistaButtonFormMover.Dock = DockStyle.Fill;
            this.VistaButtonFormMover.FollowThemeColorTone = true;
            this.VistaButtonFormMover.Font = new Font("Tahoma", 9F);
            this.VistaButtonFormMover.FontDisabled = new Font("Tahoma", 9F);
            this.VistaButtonFormMover.FontEnabled = new Font("Tahoma", 9F);
            this.VistaButtonFormMover.ForeColorDisabled = Color.DarkGray;
            this.VistaButtonFormMover.ForeColorDown = Color.White;
            this.VistaButtonFormMover.ForeColorDownDisabled = Color.DarkGray;
            this.VistaButtonFormMover.GlowColor = Color.FromArgb(200, 200, 200);
            this.VistaButtonFormMover.HintText = "";
            this.VistaButtonFormMover.Location = new Point(14, 0);
            this.VistaButtonFormMover.Name = "VistaButtonFormMover";
            this.VistaButtonFormMover.OptionalButtonText = null;
            this.VistaButtonFormMover.OptionalTextAlign = ContentAlignment.BottomRight;
            this.VistaButtonFormMover.OptionalTextColor = Color.Silver;
            this.VistaButtonFormMover.OptionalTextFont = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(136)));
            this.VistaButtonFormMover.Size = new Size(531, 27);
            this.VistaButtonFormMover.SyncButtonForeColor = true;
            this.VistaButtonFormMover.TabIndex = 1;
            this.VistaButtonFormMover.TabStop = false;
            //
            // VistaButtonStayOnTop
            //
            this.VistaButtonStayOnTop.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            this.VistaButtonStayOnTop.BackColor = Color.Transparent;
            this.VistaButtonStayOnTop.BaseColor = Color.DimGray;
            this.VistaButtonStayOnTop.ButtonText = "Top";
            this.VistaButtonStayOnTop.ButtonTextDown = "Top";
            this.VistaButtonStayOnTop.CornerRadius = 0;
            this.VistaButtonStayOnTop.Dock = DockStyle.Right;
            this.VistaButtonStayOnTop.FollowThemeColorTone = true;
            this.VistaButtonStayOnTop.Font = new Font("Tahoma", 9F);
            this.VistaButtonStayOnTop.FontDisabled = new Font("Tahoma", 9F);
            this.VistaButtonStayOnTop.FontEnabled = new Font("Tahoma", 9F);
            this.VistaButtonStayOnTop.ForeColorDisabled = Color.DarkGray;
            this.VistaButtonStayOnTop.ForeColorDown = Color.White;
            this.VistaButtonStayOnTop.ForeColorDownDisabled = Color.DarkGray;
            this.VistaButtonStayOnTop.GlowColor = Color.FromArgb(200, 200, 200);
            this.VistaButtonStayOnTop.HintText = "";
            this.VistaButtonStayOnTop.Location = new Point(545, 0);
            this.VistaButtonStayOnTop.Name = "VistaButtonStayOnTop";
            this.VistaButtonStayOnTop.OptionalButtonText = null;
            this.VistaButtonStayOnTop.OptionalTextAlign = ContentAlignment.BottomRight;
            this.VistaButtonStayOnTop.OptionalTextColor = Color.DarkGray;
            this.VistaButtonStayOnTop.OptionalTextFont = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(136)));
            this.VistaButtonStayOnTop.Size = new Size(75, 27);
            this.VistaButtonStayOnTop.SyncButtonForeColor = true;
            this.VistaButtonStayOnTop.TabIndex = 6;
            this.VistaButtonStayOnTop.TabStop = false;
            this.VistaButtonStayOnTop.Visible = false;
            this.VistaButtonStayOnTop.Click += new EventHandler(this.VistaButtonStayOnTop_Click);
            //
            // VistaButtonHide
            //
            this.VistaButtonHide.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            this.VistaButtonHide.BackColor = Color.Transparent;
            this.VistaButtonHide.BaseColor = Color.DimGray;
            this.VistaButtonHide.ButtonText = "Hide";
            this.VistaButtonHide.ButtonTextDown = "Hide";
            this.VistaButtonHide.CornerRadius = 0;
            this.VistaButtonHide.Dock = DockStyle.Right;
            this.VistaButtonHide.FollowThemeColorTone = true;
            this.VistaButtonHide.Font = new Font("Tahoma", 9F);
            this.VistaButtonHide.FontDisabled = new Font("Tahoma", 9F);
            this.VistaButtonHide.FontEnabled = new Font("Tahoma", 9F);
            this.VistaButtonHide.ForeColorDisabled = Color.DarkGray;
            this.VistaButtonHide.ForeColorDown = Color.White;
            this.VistaButtonHide.ForeColorDownDisabled = Color.DarkGray;
            this.VistaButtonHide.GlowColor = Color.FromArgb(200, 200, 200);
            this.VistaButtonHide.HintText = "";
            this.VistaButtonHide.Location = new Point(620, 0);
            this.VistaButtonHide.Name = "VistaButtonHide";
            this.VistaButtonHide.OptionalButtonText = null;
            this.VistaButtonHide.OptionalTextAlign = ContentAlignment.BottomRight;
            this.VistaButtonHide.OptionalTextColor = Color.DarkGray;
            this.VistaButtonHide.OptionalTextFont = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(136)));
            this.VistaButtonHide.Size = new Size(75, 27);
            this.VistaButtonHide.SyncButtonForeColor = true;
            this.VistaButtonHide.TabIndex = 5;
            this.VistaButtonHide.TabStop = false;
            this.VistaButtonHide.Visible = false;
            this.VistaButtonHide.Click += new EventHandler(this.VistaButtonHide_Click);
            //
            // VistaButtonThreadMessage
            //
            this.VistaButtonThreadMessage.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            this.VistaButtonThreadMessage.BackColor = Color.Transparent;
            this.VistaButtonThreadMessage.BaseColor = Color.DimGray;
            this.VistaButtonThreadMessage.ButtonText = null;
            this.VistaButtonThreadMessage.ButtonTextDown = null;
            this.VistaButtonThreadMessage.CornerRadius = 0;
            this.VistaButtonThreadMessage.Dock = DockStyle.Left;
            this.VistaButtonThreadMessage.Enabled = false;
            this.VistaButtonThreadMessage.FollowThemeColorTone = true;
            this.VistaButtonThreadMessage.Font = new Font("Tahoma", 9F);
            this.VistaButtonThreadMessage.FontDisabled = new Font("Tahoma", 9F);
            this.VistaButtonThreadMessage.FontEnabled = new Font("Tahoma", 9F);
            this.VistaButtonThreadMessage.ForeColorDisabled = Color.DarkGray;
            this.VistaButtonThreadMessage.ForeColorDown = Color.White;
            this.VistaButtonThreadMessage.ForeColorDownDisabled = Color.DarkGray;
            this.VistaButtonThreadMessage.GlowColor = Color.FromArgb(200, 200, 200);
            this.VistaButtonThreadMessage.HintText = "";
            this.VistaButtonThreadMessage.Location = new Point(0, 0);
            this.VistaButtonThreadMessage.Name = "VistaButtonThreadMessage";
            this.VistaButtonThreadMessage.OptionalButtonText = null;
            this.VistaButtonThreadMessage.OptionalTextAlign = ContentAlignment.BottomRight;
            this.VistaButtonThreadMessage.OptionalTextColor = Color.DarkGray;
            this.VistaButtonThreadMessage.OptionalTextFont = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(136)));
            this.VistaButtonThreadMessage.Size = new Size(14, 27);
            this.VistaButtonThreadMessage.SyncButtonForeColor = true;
            this.VistaButtonThreadMessage.TabIndex = 4;
            this.VistaButtonThreadMessage.TabStop = false;
            //
            // VistaButtonTmsg1
            //
            this.VistaButtonTmsg1.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            this.VistaButtonTmsg1.BackColor = Color.Transparent;
            this.VistaButtonTmsg1.BaseColor = Color.DimGray;
            this.VistaButtonTmsg1.ButtonText = null;
            this.VistaButtonTmsg1.ButtonTextDown = null;
            this.VistaButtonTmsg1.CornerRadius = 0;
            this.VistaButtonTmsg1.Dock = DockStyle.Right;
            this.VistaButtonTmsg1.Enabled = false;
            this.VistaButtonTmsg1.FollowThemeColorTone = true;
            this.VistaButtonTmsg1.Font = new Font("Tahoma", 9F);
            this.VistaButtonTmsg1.FontDisabled = new Font("Tahoma", 9F);
            this.VistaButtonTmsg1.FontEnabled = new Font("Tahoma", 9F);
            this.VistaButtonTmsg1.ForeColorDisabled = Color.DarkGray;
            this.VistaButtonTmsg1.ForeColorDown = Color.White;
            this.VistaButtonTmsg1.ForeColorDownDisabled = Color.DarkGray;
            this.VistaButtonTmsg1.GlowColor = Color.FromArgb(200, 200, 200);
            this.VistaButtonTmsg1.HintText = "";
            this.VistaButtonTmsg1.Location = new Point(695, 0);
            this.VistaButtonTmsg1.Name = "VistaButtonTmsg1";
            this.VistaButtonTmsg1.OptionalButtonText = null;
            this.VistaButtonTmsg1.OptionalTextAlign = ContentAlignment.BottomRight;
            this.VistaButtonTmsg1.OptionalTextColor = Color.DarkGray;
            this.VistaButtonTmsg1.OptionalTextFont = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(136)));
            this.VistaButtonTmsg1.Size = new Size(14, 27);
            this.VistaButtonTmsg1.SyncButtonForeColor = true;
            this.VistaButtonTmsg1.TabIndex = 3;
            this.VistaButtonTmsg1.TabStop = false;
            //
            // VistaButtonTmsg2
            //
            this.VistaButtonTmsg2.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            this.VistaButtonTmsg2.BackColor = Color.Transparent;
            this.VistaButtonTmsg2.BaseColor = Color.DimGray;
            this.VistaButtonTmsg2.ButtonText = null;
            this.VistaButtonTmsg2.ButtonTextDown = null;
            this.VistaButtonTmsg2.CornerRadius = 0;
            this.VistaButtonTmsg2.Dock = DockStyle.Right;
            this.VistaButtonTmsg2.Enabled = false;
            this.VistaButtonTmsg2.FollowThemeColorTone = true;
            this.VistaButtonTmsg2.Font = new Font("Tahoma", 9F);
            this.VistaButtonTmsg2.FontDisabled = new Font("Tahoma", 9F);
            this.VistaButtonTmsg2.FontEnabled = new Font("Tahoma", 9F);
            this.VistaButtonTmsg2.ForeColorDisabled = Color.DarkGray;
            this.VistaButtonTmsg2.ForeColorDown = Color.White;
            this.VistaButtonTmsg2.ForeColorDownDisabled = Color.DarkGray;
            this.VistaButtonTmsg2.GlowColor = Color.FromArgb(200, 200, 200);
            this.VistaButtonTmsg2.HintText = "";
            this.VistaButtonTmsg2.Location = new Point(709, 0);
            this.VistaButtonTmsg2.Name = "VistaButtonTmsg2";
            this.VistaButtonTmsg2.OptionalButtonText = null;
            this.VistaButtonTmsg2.OptionalTextAlign = ContentAlignment.BottomRight;
            this.VistaButtonTmsg2.OptionalTextColor = Color.DarkGray;
            this.VistaButtonTmsg2.OptionalTextFont = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(136)));
            this.VistaButtonTmsg2.Size = new Size(14, 27);
            this.VistaButtonTmsg2.SyncButtonForeColor = true;
            this.VistaButtonTmsg2.TabIndex = 2;
            this.VistaButtonTmsg2.TabStop = false;
            //
            // VistaButtonOpacity
            //
            this.VistaButtonOpacity.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            this.VistaButtonOpacity.BackColor = Color.Transparent;
            this.VistaButtonOpacity.BaseColor = Color.DimGray;
            this.VistaButtonOpacity.ButtonText = null;
            this.VistaButtonOpacity.ButtonTextDown = null;
            this.VistaButtonOpacity.CornerRadius = 0;
            this.VistaButtonOpacity.Dock = DockStyle.Right;
            this.VistaButtonOpacity.FollowThemeColorTone = true;
            this.VistaButtonOpacity.Font = new Font("Tahoma", 9F);
            this.VistaButtonOpacity.FontDisabled = new Font("Tahoma", 9F);
            this.VistaButtonOpacity.FontEnabled = new Font("Tahoma", 9F);
            this.VistaButtonOpacity.ForeColorDisabled = Color.DarkGray;
            this.VistaButtonOpacity.ForeColorDown = Color.White;
            this.VistaButtonOpacity.ForeColorDownDisabled = Color.DarkGray;
            this.VistaButtonOpacity.GlowColor = Color.FromArgb(200, 200, 200);
            this.VistaButtonOpacity.HintText = "";
            this.VistaButtonOpacity.Location = new Point(723, 0);
            this.VistaButtonOpacity.Name = "VistaButtonOpacity";
            this.VistaButtonOpacity.OptionalButtonText = null;
            this.VistaButtonOpacity.OptionalTextAlign = ContentAlignment.BottomRight;
            this.VistaButtonOpacity.OptionalTextColor = Color.DarkGray;
            this.VistaButtonOpacity.OptionalTextFont = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(136)));
            this.VistaButtonOpacity.Size = new Size(14, 27);
            this.VistaButtonOpacity.SyncButtonForeColor = true;
            this.VistaButtonOpacity.TabIndex = 0;
            this.VistaButtonOpacity.TabStop = false;
            this.VistaButtonOpacity.Click += new EventHandler(this.VistaButtonOpacity_Click);
            //
            // TrackBarOpacity
            //
            this.TrackBarOpacity.AutoSize = false;
            this.TrackBarOpacity.Dock = DockStyle.Top;
            this.TrackBarOpacity.Location = new Point(0, 27);
            this.TrackBarOpacity.Maximum = 100;
            this.TrackBarOpacity.Minimum = 10;
            this.TrackBarOpacity.Name = "TrackBarOpacity";
            this.TrackBarOpacity.Size = new Size(737, 15);
            this.TrackBarOpacity.TabIndex = 90;
            this.TrackBarOpacity.TabStop = false;
            this.TrackBarOpacity.TickFrequency = 10;
            this.TrackBarOpacity.Value = 100;
            this.TrackBarOpacity.ValueChanged += new EventHandler(this.TrackBarOpt_ValueChanged);
            //
            // TimerHide
            //
            this.TimerHide.Tick += new EventHandler(this.TimerHide_Tick);
            //
            // NotifyIconSystem
            //
            this.NotifyIconSystem.ContextMenuStrip = this.ContextMenuStripNotifyIcon;
            this.NotifyIconSystem.MouseDoubleClick += new MouseEventHandler(this.NotifyIconSystem_MouseDoubleClick);
            //
            // ContextMenuStripNotifyIcon
            //
            this.ContextMenuStripNotifyIcon.Items.AddRange(new ToolStripItem[] {
                this.RestoreToolStripMenuItem,
                this.HideMinimizeToolStripMenuItem,
                this.ExitToolStripMenuItem});
            this.ContextMenuStripNotifyIcon.Name = "ContextMenuStripNotifyIcon";
            this.ContextMenuStripNotifyIcon.Size = new Size(154, 70);
            //
            // RestoreToolStripMenuItem
            //
            this.RestoreToolStripMenuItem.Name = "RestoreToolStripMenuItem";
            this.RestoreToolStripMenuItem.Size = new Size(153, 22);
            this.RestoreToolStripMenuItem.Text = "Restore";
            this.RestoreToolStripMenuItem.Click += new EventHandler(this.RestoreToolStripMenuItem_Click);
            //
            // HideMinimizeToolStripMenuItem
            //
            this.HideMinimizeToolStripMenuItem.Name = "HideMinimizeToolStripMenuItem";
            this.HideMinimizeToolStripMenuItem.Size = new Size(153, 22);
            this.HideMinimizeToolStripMenuItem.Text = "Hide/Minimize";
            this.HideMinimizeToolStripMenuItem.Click += new EventHandler(this.HideMinimizeToolStripMenuItem_Click);
            //
            // ExitToolStripMenuItem
            //
            this.ExitToolStripMenuItem.Name = "ExitToolStripMenuItem";
            this.ExitToolStripMenuItem.Size = new Size(153, 22);
            this.ExitToolStripMenuItem.Text = "Exit/Close";
            this.ExitToolStripMenuItem.Click += new EventHandler(this.ExitToolStripMenuItem_Click);
            //
            // TimerDimDown
            //
            this.TimerDimDown.Tick += new EventHandler(this.TimerDimDown_Tick);
            //
            // TabPagePool
            //
            this.TabPagePool.Location = new Point(160, 101);
            this.TabPagePool.Name = "TabPagePool";
            this.TabPagePool.SelectedIndex = 0;
            this.TabPagePool.Size = new Size(420, 283);
            this.TabPagePool.TabIndex = 91;
            this.TabPagePool.TabStop = false;
            this.TabPagePool.Visible = false;
            //
            // FormBaseStyle
            //
            this.AutoScaleDimensions = new SizeF(7F, 14F);
            this.ClientSize = new Size(737, 480);
            this.Controls.Add(this.TrackBarOpacity);
            this.Controls.Add(this.TabPagePool);
            this.Controls.Add(this.PanelTop);
            this.Name = "FormBaseStyle";
            this.Text = "FormBaseStyle";
            this.Activated += new EventHandler(this.FormBaseStyle_Activated);
            this.Deactivate += new EventHandler(this.FormBaseStyle_Deactivate);
            this.Shown += new EventHandler(this.FormBaseStyle_Shown);
            this.Resize += new EventHandler(this.FormBaseStyle_Resize);
            this.PanelTop.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.TrackBarOpacity)).EndInit();
            this.ContextMenuStripNotifyIcon.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}

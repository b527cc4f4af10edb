/*
 * A user control with a title bar that can be dragged around inside its parent, hidden and shown
 * again. Mouse handlers on the mover button, and on any other control a subclass registers, share
 * one drag state. A left-button press records the grab point, and later mouse moves reposition the
 * control. Mouse up or leave ends the drag. Positions are applied on every tenth mouse-move event
 * and clamped so part of the control stays inside the parent's client area. Subclasses put their
 * content in PanelWork, and HideCtrl and ShowCtrl change visibility and z-order and then raise
 * OnHidden or OnShown.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace ClassLibraryBase
{
    [ToolboxItem(false)]
    public class FloatingControl : UserControlBase
    {
        /// <summary>
        /// True only between a left-button press and the next mouse up or leave on a registered
        /// control; MouseMove does nothing while it is false.
        /// </summary>
        private bool IsMouseDown = false;
        /// <summary>
        /// Grab point in the coordinates of the control that got the mouse down; because the mover
        /// moves with this control, the pointer's offset from it is the drag distance not yet
        /// applied.
        /// </summary>
        private int X;
        private int Y;
        private const int DelayCount = 10;
        /// <summary>
        /// Pixels of the control kept inside the parent on the left and right, and the space always
        /// left below its top edge.
        /// </summary>
        private const int MinVisibleSize = 100;
        private List<Control> MovingCtrlList = new List<Control>();
        /// <summary>
        /// Counts down once per mouse move while dragging; reaching zero triggers a reposition and
        /// a reset to DelayCount.
        /// </summary>
        private int Count = DelayCount;

        private System.ComponentModel.IContainer components;
        protected System.Windows.Forms.Panel PanelTop;
        protected VistaButton VistaButtonFormMover;
        protected System.Windows.Forms.Panel PanelWork;
        protected VistaButton VistaButtonHide;
         
        public override void SyncControlColor()
        {
            base.SyncControlColor();

            NativeDllImport.SyncButton(this);

        }

        public FloatingControl()
        {
            InitializeComponent();
            PanelWork.BackColor = AccessoryLibrary.FloatingPanelBackColor;
            // Makes the title bar button the drag handle; subclasses can add more handles through
            // RegisterMovingControl.
            RegisterMovingControl(this.VistaButtonFormMover);
        }

        public void SetMoverText(string Data)
        {
            this.VistaButtonFormMover.ButtonText = Data;
        }

        public bool ButtonHideVisible
        {
            get
            {
                return VistaButtonHide.Visible;
            }
            set
            {
                VistaButtonHide.Visible = value;
            }
        }

        private void VistaButtonHide_Click(object sender, EventArgs e)
        {
            HideCtrl();
        }

        public event EventHandler OnHidden;

        public virtual void HideCtrl()
        {
            // The event is raised only after Visible is already false, so handlers see the hidden
            // state.
            this.SendToBack();
            this.Visible = false;
            if (OnHidden != null)
            {
                OnHidden(this, new EventArgs());
            }
        }

        public event EventHandler OnShown;

        public virtual void ShowCtrl()
        {
            this.BringToFront();
            this.Visible = true;
            if (OnShown != null)
            {
                OnShown(this, new EventArgs());
            }
        }

        /// <summary>
        /// The duplicate check keeps a control from getting a second set of handlers, which would
        /// decrement Count twice per move.
        /// </summary>
        protected void RegisterMovingControl(Control MovingCtrl)
        {
            if (MovingCtrlList.IndexOf(MovingCtrl) < 0)
            {
                MovingCtrl.MouseDown += new MouseEventHandler(MovingCtrl_MouseDown);
                MovingCtrl.MouseUp += new MouseEventHandler(MovingCtrl_MouseUp);
                MovingCtrl.MouseLeave += MovingCtrl_MouseLeave;
                MovingCtrl.MouseMove += new MouseEventHandler(MovingCtrl_MouseMove);
                MovingCtrlList.Add(MovingCtrl);
            }
        }

        protected void UnregisterMovingControl(Control MovingCtrl)
        {
            // Delegates built from the same method and target compare equal, so these new
            // instances remove the ones added at registration.
            if (MovingCtrlList.IndexOf(MovingCtrl) >= 0)
            {
                MovingCtrl.MouseDown -= new MouseEventHandler(MovingCtrl_MouseDown);
                MovingCtrl.MouseUp -= new MouseEventHandler(MovingCtrl_MouseUp);
                MovingCtrl.MouseLeave -= MovingCtrl_MouseLeave;
                MovingCtrl.MouseMove -= new MouseEventHandler(MovingCtrl_MouseMove);
                MovingCtrlList.Remove(MovingCtrl);
            }
        }

        private void MovingCtrl_MouseDown(object sender, MouseEventArgs e)
        {
            // Any other button clears the drag state, so only a left press starts a drag;
            // resetting Count makes the first reposition wait a full DelayCount moves.
            IsMouseDown = e.Button == System.Windows.Forms.MouseButtons.Left;
            if (IsMouseDown)
            {
                X = e.X;
                Y = e.Y;
                Count = DelayCount;
            }
        }

        private void MovingCtrl_MouseUp(object sender, MouseEventArgs e)
        {
            IsMouseDown = false;
        }

        private void MovingCtrl_MouseLeave(object sender, EventArgs e)
        {
            IsMouseDown = false;
        }

        private void MovingCtrl_MouseMove(object sender, MouseEventArgs e)
        {
            if (IsMouseDown)
            {
                Count--;
                if (Count == 0)
                {
                    Count = DelayCount;
                    // Example: width 520, parent client 800 by 600, Left 300, pointer 20 px right
                    // of the grab point gives max(100 - 520, 320) = 320, then min(320, 800 - 100)
                    // = 320; the top stays between 0 and 600 - 100 = 500.
                    int NewLeft = Math.Max(MinVisibleSize - this.Width, this.Left + (e.X - X));
                    int NewTop = Math.Max(0, this.Top + (e.Y - Y));
                    NewLeft = Math.Min(NewLeft, this.Parent.ClientRectangle.Width - MinVisibleSize);
                    NewTop = Math.Min(NewTop, this.Parent.ClientRectangle.Height - MinVisibleSize);
                    this.Left = NewLeft;
                    this.Top = NewTop;
                }
            }
        }

        private void VistaButtonFormMover_DoubleClick(object sender, EventArgs e)
        {
            // Centers in the parent's client area, e.g. (800 - 520) / 2 = 140; a control wider
            // than its parent gets a negative Left.
            this.Left = (this.Parent.ClientRectangle.Width - this.Width) / 2;
            this.Top = (this.Parent.ClientRectangle.Height - this.Height) / 2;
        }

        private void VistaButtonFormMover_MouseHover(object sender, EventArgs e)
        {
            // Shows the usage hint while hovering; leaving or pressing the mouse clears it so it
            // is gone during a drag.
            VistaButtonFormMover.OptionalButtonText = "Drag To Move\nDbl-Click to Center";
        }

        private void VistaButtonFormMover_MouseLeave(object sender, EventArgs e)
        {
            VistaButtonFormMover.OptionalButtonText = string.Empty;
        }

        private void VistaButtonFormMover_MouseDown(object sender, MouseEventArgs e)
        {
            VistaButtonFormMover.OptionalButtonText = string.Empty;
        }

        protected override void Dispose(bool disposing)
        {
            if ((disposing) && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// PanelWork is added before PanelTop, and WinForms docks the last-added control first, so
        /// PanelTop takes the top 30 px and PanelWork fills the rest; the hide button starts
        /// invisible.
        /// </summary>
        private void InitializeComponent()
        {
            this.PanelTop = new System.Windows.Forms.Panel();
            this.VistaButtonFormMover = new VistaButton();
            this.VistaButtonHide = new VistaButton();
            this.PanelWork = new System.Windows.Forms.Panel();
            this.PanelTop.SuspendLayout();
            this.SuspendLayout();
            // 
            // PanelTop
            // 
            this.PanelTop.BackColor = System.Drawing.Color.Transparent;
            this.PanelTop.Controls.Add(this.VistaButtonFormMover);
            this.PanelTop.Controls.Add(this.VistaButtonHide);
            this.PanelTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.PanelTop.Location = new System.Drawing.Point(0, 0);
            this.PanelTop.Name = "PanelTop";
            this.PanelTop.Size = new System.Drawing.Size(520, 30);
            this.PanelTop.TabIndex = 10;
            this.PanelTop.Tag = "NoFontSync";
            // 
            // VistaButtonFormMover
            // 
            this.VistaButtonFormMover.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.VistaButtonFormMover.BackColor = System.Drawing.Color.Transparent;
            this.VistaButtonFormMover.BaseColor = System.Drawing.Color.Black;
            this.VistaButtonFormMover.ButtonColor = System.Drawing.Color.FromArgb(196, 22, 50, 95);
            this.VistaButtonFormMover.ButtonColorDisabled = System.Drawing.Color.FromArgb(196, 22, 50, 95);
            this.VistaButtonFormMover.ButtonColorDown = System.Drawing.Color.FromArgb(196, 22, 50, 95);
            this.VistaButtonFormMover.ButtonText = null;
            this.VistaButtonFormMover.ButtonTextDown = null;
            this.VistaButtonFormMover.CornerRadius = 0;
            this.VistaButtonFormMover.Dock = System.Windows.Forms.DockStyle.Fill;
            this.VistaButtonFormMover.FollowThemeColorTone = true;
            this.VistaButtonFormMover.Font = new System.Drawing.Font("Tahoma", 9F);
            this.VistaButtonFormMover.FontDisabled = new System.Drawing.Font("Tahoma", 9F);
            this.VistaButtonFormMover.FontEnabled = new System.Drawing.Font("Tahoma", 9F);
            this.VistaButtonFormMover.ForeColorDisabled = System.Drawing.Color.DarkGray;
            this.VistaButtonFormMover.ForeColorDown = System.Drawing.Color.White;
            this.VistaButtonFormMover.ForeColorDownDisabled = System.Drawing.Color.DarkGray;
            this.VistaButtonFormMover.GlowColor = System.Drawing.Color.FromArgb(200, 200, 200);
            this.VistaButtonFormMover.HintText = "";
            this.VistaButtonFormMover.Location = new System.Drawing.Point(0, 0);
            this.VistaButtonFormMover.Name = "VistaButtonFormMover";
            this.VistaButtonFormMover.OptionalButtonText = "";
            this.VistaButtonFormMover.OptionalTextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.VistaButtonFormMover.OptionalTextColor = System.Drawing.Color.LightGray;
            this.VistaButtonFormMover.OptionalTextFont = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.VistaButtonFormMover.Size = new System.Drawing.Size(495, 30);
            this.VistaButtonFormMover.SyncButtonForeColor = true;
            this.VistaButtonFormMover.TabIndex = 1;
            this.VistaButtonFormMover.TabStop = false;
            this.VistaButtonFormMover.DoubleClick += new System.EventHandler(this.VistaButtonFormMover_DoubleClick);
            this.VistaButtonFormMover.MouseDown += new System.Windows.Forms.MouseEventHandler(this.VistaButtonFormMover_MouseDown);
            this.VistaButtonFormMover.MouseLeave += new System.EventHandler(this.VistaButtonFormMover_MouseLeave);
            this.VistaButtonFormMover.MouseHover += new System.EventHandler(this.VistaButtonFormMover_MouseHover);
            // 
            // VistaButtonHide
            // 
            this.VistaButtonHide.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.VistaButtonHide.BackColor = System.Drawing.Color.Transparent;
            this.VistaButtonHide.BaseColor = System.Drawing.Color.Black;
            this.VistaButtonHide.ButtonColor = System.Drawing.Color.FromArgb(196, 22, 50, 95);
            this.VistaButtonHide.ButtonColorDisabled = System.Drawing.Color.FromArgb(196, 22, 50, 95);
            this.VistaButtonHide.ButtonColorDown = System.Drawing.Color.FromArgb(196, 22, 50, 95);
            this.VistaButtonHide.ButtonText = "X";
            this.VistaButtonHide.ButtonTextDown = "X";
            this.VistaButtonHide.CornerRadius = 0;
            this.VistaButtonHide.Dock = System.Windows.Forms.DockStyle.Right;
            this.VistaButtonHide.FollowThemeColorTone = true;
            this.VistaButtonHide.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.VistaButtonHide.FontDisabled = new System.Drawing.Font("Tahoma", 9F);
            this.VistaButtonHide.FontEnabled = new System.Drawing.Font("Tahoma", 9F);
            this.VistaButtonHide.ForeColorDisabled = System.Drawing.Color.DarkGray;
            this.VistaButtonHide.ForeColorDown = System.Drawing.Color.Red;
            this.VistaButtonHide.ForeColorDownDisabled = System.Drawing.Color.Yellow;
            this.VistaButtonHide.GlowColor = System.Drawing.Color.FromArgb(200, 200, 200);
            this.VistaButtonHide.HintText = "";
            this.VistaButtonHide.Location = new System.Drawing.Point(495, 0);
            this.VistaButtonHide.Margin = new System.Windows.Forms.Padding(5, 4, 5, 4);
            this.VistaButtonHide.Name = "VistaButtonHide";
            this.VistaButtonHide.OptionalButtonText = null;
            this.VistaButtonHide.OptionalTextAlign = System.Drawing.ContentAlignment.BottomRight;
            this.VistaButtonHide.OptionalTextColor = System.Drawing.Color.DarkGray;
            this.VistaButtonHide.OptionalTextFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            this.VistaButtonHide.Size = new System.Drawing.Size(25, 30);
            this.VistaButtonHide.SyncButtonForeColor = true;
            this.VistaButtonHide.TabIndex = 19;
            this.VistaButtonHide.Visible = false;
            this.VistaButtonHide.Click += new System.EventHandler(this.VistaButtonHide_Click);
            // 
            // PanelWork
            // 
            this.PanelWork.BackColor = System.Drawing.SystemColors.ActiveCaption;
            this.PanelWork.Dock = System.Windows.Forms.DockStyle.Fill;
            this.PanelWork.Location = new System.Drawing.Point(0, 30);
            this.PanelWork.Name = "PanelWork";
            this.PanelWork.Padding = new System.Windows.Forms.Padding(6);
            this.PanelWork.Size = new System.Drawing.Size(520, 356);
            this.PanelWork.TabIndex = 11;
            // 
            // FloatingControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 14F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.PanelWork);
            this.Controls.Add(this.PanelTop);
            this.Name = "FloatingControl";
            this.Size = new System.Drawing.Size(520, 386);
            this.PanelTop.ResumeLayout(false);
            this.ResumeLayout(false);

        }
    }
}

/*
 * Tool window on FormBaseStyle that hosts a WinUserToSqlMemberControl0010VistaButton filling the
 * area above a status strip. The hosted control gets its system database and detail flag only when
 * Init runs, so Init must follow construction before the control is used. Three double-clicks on
 * the status strip, without the pointer leaving it, open a FormPeeking dialog.
 */
namespace ClassLibraryGenericDataBase
{
    using ClassLibraryBase;
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;

    public class FormSetUpSqlUserVistaButton : FormBaseStyle
    {
        /// <summary>
        /// Counts status-strip double-clicks. It is reset to zero on mouse enter, on mouse leave
        /// and after the dialog opens.
        /// </summary>
        private int Peeking;
        private IContainer components;
        private WinUserToSqlMemberControl0010VistaButton WinUserToSqlMemberCtrl;
        private StatusStrip StatusStripCtrl;

        public FormSetUpSqlUserVistaButton() : base(FormStyleType.TransparentEnabled, FormBase.SubWindowType.ToolWindow)
        {
            this.InitializeComponent();
        }

        public void Init(CstSystemDataBase SystemDataBaseCtrl, bool ShowAccountDetail)
        {
            this.WinUserToSqlMemberCtrl.SystemDataBaseCtrl = SystemDataBaseCtrl;
            this.WinUserToSqlMemberCtrl.ShowAccountDetail = ShowAccountDetail;
            this.WinUserToSqlMemberCtrl.Init();
        }

        private void StatusStripCtrl_DoubleClick(object sender, EventArgs e)
        {
            // The third double-click makes the count 3, which passes the check, opens FormPeeking
            // modally and then resets the count.
            this.Peeking++;
            if (this.Peeking > 2)
            {
                new FormPeeking().ShowDialog();
                this.Peeking = 0;
            }
        }

        private void StatusStripCtrl_MouseEnter(object sender, EventArgs e)
        {
            this.Peeking = 0;
        }

        private void StatusStripCtrl_MouseLeave(object sender, EventArgs e)
        {
            this.Peeking = 0;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.WinUserToSqlMemberCtrl = new WinUserToSqlMemberControl0010VistaButton();
            this.StatusStripCtrl = new StatusStrip();
            this.PanelTop.SuspendLayout();
            this.TrackBarOpacity.BeginInit();
            base.SuspendLayout();
            this.PanelTop.Size = new Size(0x299, 0x1b);
            this.VistaButtonFormMover.ButtonColor = Color.FromArgb(0xaf, 0x3f, 0x75, 210);
            this.VistaButtonFormMover.ButtonColorDisabled = Color.FromArgb(0xaf, 0x3f, 0x75, 210);
            this.VistaButtonFormMover.ButtonColorDown = Color.FromArgb(0xaf, 0x3f, 0x75, 210);
            this.VistaButtonFormMover.Size = new Size(0x261, 0x1b);
            this.VistaButtonHide.ButtonColor = Color.FromArgb(0xaf, 0x3f, 0x75, 210);
            this.VistaButtonHide.ButtonColorDisabled = Color.FromArgb(0xaf, 0x3f, 0x75, 210);
            this.VistaButtonHide.ButtonColorDown = Color.FromArgb(0xaf, 0x3f, 0x75, 210);
            this.VistaButtonHide.Location = new Point(0x224, 0);
            this.VistaButtonThreadMessage.ButtonColor = Color.FromArgb(0xaf, 0x3f, 0x75, 210);
            this.VistaButtonThreadMessage.ButtonColorDisabled = Color.FromArgb(0xaf, 0x3f, 0x75, 210);
            this.VistaButtonThreadMessage.ButtonColorDown = Color.FromArgb(0xaf, 0x3f, 0x75, 210);
            this.VistaButtonTmsg1.ButtonColor = Color.FromArgb(0xaf, 0x3f, 0x75, 210);
            this.VistaButtonTmsg1.ButtonColorDisabled = Color.FromArgb(0xaf, 0x3f, 0x75, 210);
            this.VistaButtonTmsg1.ButtonColorDown = Color.FromArgb(0xaf, 0x3f, 0x75, 210);
            this.VistaButtonTmsg1.Location = new Point(0x26f, 0);
            this.VistaButtonTmsg2.ButtonColor = Color.FromArgb(0xaf, 0x3f, 0x75, 210);
            this.VistaButtonTmsg2.ButtonColorDisabled = Color.FromArgb(0xaf, 0x3f, 0x75, 210);
            this.VistaButtonTmsg2.ButtonColorDown = Color.FromArgb(0xaf, 0x3f, 0x75, 210);
            this.VistaButtonTmsg2.Location = new Point(0x27d, 0);
            this.VistaButtonOpacity.ButtonColor = Color.FromArgb(0xaf, 0x3f, 0x75, 210);
            this.VistaButtonOpacity.ButtonColorDisabled = Color.FromArgb(0xaf, 0x3f, 0x75, 210);
            this.VistaButtonOpacity.ButtonColorDown = Color.FromArgb(0xaf, 0x3f, 0x75, 210);
            this.VistaButtonOpacity.Location = new Point(0x28b, 0);
            this.TrackBarOpacity.Size = new Size(0x299, 0xf);
            this.VistaButtonStayOnTop.ButtonColor = Color.FromArgb(0xaf, 0x3f, 0x75, 210);
            this.VistaButtonStayOnTop.ButtonColorDisabled = Color.FromArgb(0xaf, 0x3f, 0x75, 210);
            this.VistaButtonStayOnTop.ButtonColorDown = Color.FromArgb(0xaf, 0x3f, 0x75, 210);
            this.VistaButtonStayOnTop.Location = new Point(0x224, 0);
            this.WinUserToSqlMemberCtrl.BackColor = Color.Transparent;
            this.WinUserToSqlMemberCtrl.Dock = DockStyle.Fill;
            this.WinUserToSqlMemberCtrl.Location = new Point(0, 0x1b);
            this.WinUserToSqlMemberCtrl.Name = "WinUserToSqlMemberCtrl";
            this.WinUserToSqlMemberCtrl.ShowAccountDetail = true;
            this.WinUserToSqlMemberCtrl.Size = new Size(0x299, 0x25f);
            this.WinUserToSqlMemberCtrl.SystemDataBaseCtrl = null;
            this.WinUserToSqlMemberCtrl.TabIndex = 0x5d;
            this.StatusStripCtrl.Location = new Point(0, 0x27a);
            this.StatusStripCtrl.Name = "StatusStripCtrl";
            this.StatusStripCtrl.Padding = new Padding(1, 0, 0x10, 0);
            this.StatusStripCtrl.Size = new Size(0x299, 0x16);
            this.StatusStripCtrl.TabIndex = 0x5e;
            this.StatusStripCtrl.Text = "statusStrip1";
            this.StatusStripCtrl.DoubleClick += new EventHandler(this.StatusStripCtrl_DoubleClick);
            this.StatusStripCtrl.MouseEnter += new EventHandler(this.StatusStripCtrl_MouseEnter);
            this.StatusStripCtrl.MouseLeave += new EventHandler(this.StatusStripCtrl_MouseLeave);
            base.AutoScaleDimensions = new SizeF(7f, 14f);
            base.AutoScaleMode = AutoScaleMode.Font;
            base.ClientSize = new Size(0x299, 0x290);
            base.Controls.Add(this.WinUserToSqlMemberCtrl);
            base.Controls.Add(this.StatusStripCtrl);
            base.FormBorderStyle = FormBorderStyle.SizableToolWindow;
            base.Name = "FormSetUpSqlUserVistaButton";
            base.ShowIcon = false;
            base.ShowInTaskbar = false;
            this.Text = "SetUp SQL User";
            base.Controls.SetChildIndex(this.PanelTop, 0);
            base.Controls.SetChildIndex(this.TrackBarOpacity, 0);
            base.Controls.SetChildIndex(this.StatusStripCtrl, 0);
            base.Controls.SetChildIndex(this.WinUserToSqlMemberCtrl, 0);
            this.PanelTop.ResumeLayout(false);
            this.TrackBarOpacity.EndInit();
            base.ResumeLayout(false);
            base.PerformLayout();
        }
    }
}

/*
 * Tool window on FormBase, centered on screen, that hosts a
 * WinUserToSqlMemberControl0010WindowsButton above a status strip. Init hands the hosted control
 * its system database and detail flag, runs the control's own Init, and then titles the window
 * with the SQL instance name the control reports. Five double-clicks on the status strip, with no
 * mouse enter or leave in between, open a FormPeeking dialog.
 */
namespace ClassLibraryGenericDataBase
{
    using ClassLibraryBase;
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;

    public class FormSetUpSqlUserWindowsButton : FormBase
    {
        private int Peeking;
        private IContainer components;
        private WinUserToSqlMemberControl0010WindowsButton WinUserToSqlMemberCtrl;
        private StatusStrip StatusStripCtrl;
        private ToolStripStatusLabel ToolStripStatusLabelSqlInstance;

        public FormSetUpSqlUserWindowsButton()
        {
            this.InitializeComponent();
        }

        public void Init(CstSystemDataBase SystemDataBaseCtrl, bool ShowAccountDetail)
        {
            this.WinUserToSqlMemberCtrl.SystemDataBaseCtrl = SystemDataBaseCtrl;
            this.WinUserToSqlMemberCtrl.ShowAccountDetail = ShowAccountDetail;
            this.WinUserToSqlMemberCtrl.Init();
            // The title is set after the control's Init because the instance name comes from it;
            // instance X gives "SetUp SQL User On [ X ]".
            this.Text = "SetUp SQL User On [ " + this.WinUserToSqlMemberCtrl.SqlInstanceName + " ]";
        }

        private void StatusStripCtrl_DoubleClick(object sender, EventArgs e)
        {
            this.Peeking++;
            // The fifth double-click brings the count to 5, opens FormPeeking modally and resets
            // the count. Mouse enter and leave also reset it.
            if (this.Peeking > 4)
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
            this.WinUserToSqlMemberCtrl = new WinUserToSqlMemberControl0010WindowsButton();
            this.StatusStripCtrl = new StatusStrip();
            this.ToolStripStatusLabelSqlInstance = new ToolStripStatusLabel();
            this.StatusStripCtrl.SuspendLayout();
            base.SuspendLayout();
            this.WinUserToSqlMemberCtrl.BackColor = Color.Transparent;
            this.WinUserToSqlMemberCtrl.Dock = DockStyle.Fill;
            this.WinUserToSqlMemberCtrl.Location = new Point(0, 0);
            this.WinUserToSqlMemberCtrl.Name = "WinUserToSqlMemberCtrl";
            this.WinUserToSqlMemberCtrl.ShowAccountDetail = true;
            this.WinUserToSqlMemberCtrl.Size = new Size(0x240, 0x1dd);
            this.WinUserToSqlMemberCtrl.SystemDataBaseCtrl = null;
            this.WinUserToSqlMemberCtrl.TabIndex = 0;
            this.StatusStripCtrl.Items.AddRange(new ToolStripItem[] { this.ToolStripStatusLabelSqlInstance });
            this.StatusStripCtrl.Location = new Point(0, 0x1dd);
            this.StatusStripCtrl.Name = "StatusStripCtrl";
            this.StatusStripCtrl.Size = new Size(0x240, 0x16);
            this.StatusStripCtrl.TabIndex = 1;
            this.StatusStripCtrl.Text = "statusStrip1";
            this.StatusStripCtrl.DoubleClick += new EventHandler(this.StatusStripCtrl_DoubleClick);
            this.StatusStripCtrl.MouseEnter += new EventHandler(this.StatusStripCtrl_MouseEnter);
            this.StatusStripCtrl.MouseLeave += new EventHandler(this.StatusStripCtrl_MouseLeave);
            this.ToolStripStatusLabelSqlInstance.Name = "ToolStripStatusLabelSqlInstance";
            this.ToolStripStatusLabelSqlInstance.Size = new Size(0, 0x11);
            base.AutoScaleDimensions = new SizeF(6f, 13f);
            base.AutoScaleMode = AutoScaleMode.Font;
            base.ClientSize = new Size(0x240, 0x1f3);
            base.Controls.Add(this.WinUserToSqlMemberCtrl);
            base.Controls.Add(this.StatusStripCtrl);
            base.FormBorderStyle = FormBorderStyle.SizableToolWindow;
            base.Name = "FormSetUpSqlUserWindowsButton";
            base.ShowIcon = false;
            base.ShowInTaskbar = false;
            base.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "SetUp SQL User";
            this.StatusStripCtrl.ResumeLayout(false);
            this.StatusStripCtrl.PerformLayout();
            base.ResumeLayout(false);
            base.PerformLayout();
        }
    }
}

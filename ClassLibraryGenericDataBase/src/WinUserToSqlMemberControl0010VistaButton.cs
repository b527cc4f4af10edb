/*
 * Gives the WinUserToSqlMemberControl0000 base a face made of five VistaButton controls, placed
 * into the group boxes it inherits. Each click does nothing but forward to a base operation:
 * AddSqlUser with typed input or the pick list, UpdateWindowUserList, RemoveSqlUser or
 * UpdateSqlUserList. The Enable overrides let calls that switch adding or removing on or off reach
 * the matching button as well as the base. The two refresh buttons start enabled; the three add
 * and remove buttons start disabled.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.ComponentModel;


namespace ClassLibraryGenericDataBase
{
    [System.ComponentModel.ToolboxItem(true)]
    public class  WinUserToSqlMemberControl0010VistaButton : WinUserToSqlMemberControl0000
    {
        /// <summary>
        /// The base constructor runs before InitializeComponent, which calls SuspendLayout on the
        /// inherited group boxes and adds buttons to them, so they must already exist.
        /// </summary>
        public WinUserToSqlMemberControl0010VistaButton() : base ()
        {
            InitializeComponent();
        }

        #region  overwrite Control-Size-Changed()
        /// <summary>
        /// Runs on every resize of the control and sets all five buttons back to 112 pixels wide,
        /// the same width InitializeComponent gives them.
        /// </summary>
        private void WinUserToSqlMemberControl0010VistaButton_SizeChanged(object sender, EventArgs e)
        {
            VistaButtonAddUserFromKeyIn.Width = 112;
            VistaButtonAddUserFromList.Width = 112;
            VistaButtonScanWindowsUser.Width = 112;
            VistaButtonRemoveFromSQL.Width = 112;
            VistaButtonRefreshSqlUserList.Width = 112;
        }
        #endregion


        #region  overwrite Control's Click handler

        /// <summary>
        /// Both add buttons call the same AddSqlUser; only the AddUserType value picks whether the
        /// name comes from typed input or from the pick list.
        /// </summary>
        private void VistaButtonAddUserFromKeyIn_Click(object sender, EventArgs e)
        {
            AddSqlUser(AddUserType.FromKeyIn);
        }

        private void VistaButtonAddUserFromList_Click(object sender, EventArgs e)
        {
            AddSqlUser(AddUserType.FromPickList);
        }

        private void VistaButtonScanWindowsUser_Click(object sender, EventArgs e)
        {
            UpdateWindowUserList();
        }

        private void VistaButtonRemoveFromSQL_Click(object sender, EventArgs e)
        {
            RemoveSqlUser();
        }

        private void VistaButtonRefreshSqlUserList_Click(object sender, EventArgs e)
        {
            UpdateSqlUserList();
        }

        #endregion


        #region  overwrite Enabled()

        /// <summary>
        /// Each override calls the base version first, then sets the matching button's Enabled to
        /// the same flag.
        /// </summary>
        protected override void EnableAddUserFromKeyIn(bool Enabled)
        {
            base.EnableAddUserFromKeyIn(Enabled);
            this.VistaButtonAddUserFromKeyIn.Enabled = Enabled;
        }

        protected override void EnableAddUserFromList(bool Enabled)
        {
            base.EnableAddUserFromList(Enabled);
            this.VistaButtonAddUserFromList.Enabled = Enabled;
        }

        protected override void EnableRemoveUserFromList(bool Enabled)
        {
            base.EnableRemoveUserFromList(Enabled);
            this.VistaButtonRemoveFromSQL.Enabled = Enabled;
        }

        #endregion

        #region  designer
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code



        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.VistaButtonAddUserFromKeyIn = new ClassLibraryBase.VistaButton();
            this.VistaButtonAddUserFromList = new ClassLibraryBase.VistaButton();
            this.VistaButtonScanWindowsUser = new ClassLibraryBase.VistaButton();
            this.VistaButtonRemoveFromSQL = new ClassLibraryBase.VistaButton();
            this.VistaButtonRefreshSqlUserList = new ClassLibraryBase.VistaButton();
            this.GroupBoxSqlMemberOperate3.SuspendLayout();
            this.GroupBoxSqlMemberOperate1.SuspendLayout();
            this.GroupBoxTypeInWindowsUserOperate.SuspendLayout();
            this.SuspendLayout();
            // 
            // GroupBoxSqlMemberOperate3
            // 
            this.GroupBoxSqlMemberOperate3.Controls.Add(this.VistaButtonRefreshSqlUserList);
            this.GroupBoxSqlMemberOperate3.Controls.Add(this.VistaButtonRemoveFromSQL);
            this.GroupBoxSqlMemberOperate3.Size = new System.Drawing.Size(364, 51);
            // 
            // GroupBoxSqlMemberOperate1
            // 
            this.GroupBoxSqlMemberOperate1.Controls.Add(this.VistaButtonScanWindowsUser);
            this.GroupBoxSqlMemberOperate1.Controls.Add(this.VistaButtonAddUserFromList);
            this.GroupBoxSqlMemberOperate1.Size = new System.Drawing.Size(341, 51);
            // 
            // GroupBoxTypeInWindowsUserOperate
            // 
            this.GroupBoxTypeInWindowsUserOperate.Controls.Add(this.VistaButtonAddUserFromKeyIn);
            this.GroupBoxTypeInWindowsUserOperate.Size = new System.Drawing.Size(341, 51);
            // 
            // VistaButtonAddUserFromKeyIn
            // 
            this.VistaButtonAddUserFromKeyIn.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.VistaButtonAddUserFromKeyIn.BackColor = System.Drawing.Color.Transparent;
            this.VistaButtonAddUserFromKeyIn.BaseColor = System.Drawing.Color.Black;
            this.VistaButtonAddUserFromKeyIn.ButtonText = "Add User";
            this.VistaButtonAddUserFromKeyIn.ButtonTextDown = "Add User";
            this.VistaButtonAddUserFromKeyIn.CornerRadius = 0;
            this.VistaButtonAddUserFromKeyIn.Dock = System.Windows.Forms.DockStyle.Left;
            this.VistaButtonAddUserFromKeyIn.Enabled = false;
            this.VistaButtonAddUserFromKeyIn.FollowThemeColorTone = true;
            this.VistaButtonAddUserFromKeyIn.FontDisabled = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            this.VistaButtonAddUserFromKeyIn.FontEnabled = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
            this.VistaButtonAddUserFromKeyIn.ForeColorDisabled = System.Drawing.Color.DarkGray;
            this.VistaButtonAddUserFromKeyIn.ForeColorDown = System.Drawing.Color.White;
            this.VistaButtonAddUserFromKeyIn.ForeColorDownDisabled = System.Drawing.Color.DarkGray;
            this.VistaButtonAddUserFromKeyIn.GlowColor = System.Drawing.Color.FromArgb(((int)(((byte)(200)))), ((int)(((byte)(200)))), ((int)(((byte)(200)))));
            this.VistaButtonAddUserFromKeyIn.HintText = "";
            this.VistaButtonAddUserFromKeyIn.Location = new System.Drawing.Point(3, 16);
            this.VistaButtonAddUserFromKeyIn.Name = "VistaButtonAddUserFromKeyIn";
            this.VistaButtonAddUserFromKeyIn.OptionalButtonText = null;
            this.VistaButtonAddUserFromKeyIn.OptionalTextAlign = System.Drawing.ContentAlignment.BottomRight;
            this.VistaButtonAddUserFromKeyIn.OptionalTextColor = System.Drawing.Color.DarkGray;
            this.VistaButtonAddUserFromKeyIn.OptionalTextFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            this.VistaButtonAddUserFromKeyIn.Size = new System.Drawing.Size(112, 30);
            this.VistaButtonAddUserFromKeyIn.SyncButtonForeColor = true;
            this.VistaButtonAddUserFromKeyIn.TabIndex = 29;
            this.VistaButtonAddUserFromKeyIn.Click += new System.EventHandler(this.VistaButtonAddUserFromKeyIn_Click);
            // 
            // VistaButtonAddUserFromList
            // 
            this.VistaButtonAddUserFromList.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.VistaButtonAddUserFromList.BackColor = System.Drawing.Color.Transparent;
            this.VistaButtonAddUserFromList.BaseColor = System.Drawing.Color.Black;
            this.VistaButtonAddUserFromList.ButtonText = "Add User";
            this.VistaButtonAddUserFromList.ButtonTextDown = "Add User";
            this.VistaButtonAddUserFromList.CornerRadius = 0;
            this.VistaButtonAddUserFromList.Dock = System.Windows.Forms.DockStyle.Left;
            this.VistaButtonAddUserFromList.Enabled = false;
            this.VistaButtonAddUserFromList.FollowThemeColorTone = true;
            this.VistaButtonAddUserFromList.FontDisabled = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            this.VistaButtonAddUserFromList.FontEnabled = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
            this.VistaButtonAddUserFromList.ForeColorDisabled = System.Drawing.Color.DarkGray;
            this.VistaButtonAddUserFromList.ForeColorDown = System.Drawing.Color.White;
            this.VistaButtonAddUserFromList.ForeColorDownDisabled = System.Drawing.Color.DarkGray;
            this.VistaButtonAddUserFromList.GlowColor = System.Drawing.Color.FromArgb(((int)(((byte)(200)))), ((int)(((byte)(200)))), ((int)(((byte)(200)))));
            this.VistaButtonAddUserFromList.HintText = "";
            this.VistaButtonAddUserFromList.Location = new System.Drawing.Point(3, 16);
            this.VistaButtonAddUserFromList.Name = "VistaButtonAddUserFromList";
            this.VistaButtonAddUserFromList.OptionalButtonText = null;
            this.VistaButtonAddUserFromList.OptionalTextAlign = System.Drawing.ContentAlignment.BottomRight;
            this.VistaButtonAddUserFromList.OptionalTextColor = System.Drawing.Color.DarkGray;
            this.VistaButtonAddUserFromList.OptionalTextFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            this.VistaButtonAddUserFromList.Size = new System.Drawing.Size(112, 30);
            this.VistaButtonAddUserFromList.SyncButtonForeColor = true;
            this.VistaButtonAddUserFromList.TabIndex = 33;
            this.VistaButtonAddUserFromList.Click += new System.EventHandler(this.VistaButtonAddUserFromList_Click);
            // 
            // VistaButtonScanWindowsUser
            // 
            this.VistaButtonScanWindowsUser.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.VistaButtonScanWindowsUser.BackColor = System.Drawing.Color.Transparent;
            this.VistaButtonScanWindowsUser.BaseColor = System.Drawing.Color.Black;
            this.VistaButtonScanWindowsUser.ButtonText = "Refresh List";
            this.VistaButtonScanWindowsUser.ButtonTextDown = "Refresh List";
            this.VistaButtonScanWindowsUser.CornerRadius = 0;
            this.VistaButtonScanWindowsUser.Dock = System.Windows.Forms.DockStyle.Left;
            this.VistaButtonScanWindowsUser.FollowThemeColorTone = true;
            this.VistaButtonScanWindowsUser.FontDisabled = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            this.VistaButtonScanWindowsUser.FontEnabled = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
            this.VistaButtonScanWindowsUser.ForeColorDisabled = System.Drawing.Color.DarkGray;
            this.VistaButtonScanWindowsUser.ForeColorDown = System.Drawing.Color.White;
            this.VistaButtonScanWindowsUser.ForeColorDownDisabled = System.Drawing.Color.DarkGray;
            this.VistaButtonScanWindowsUser.GlowColor = System.Drawing.Color.FromArgb(((int)(((byte)(200)))), ((int)(((byte)(200)))), ((int)(((byte)(200)))));
            this.VistaButtonScanWindowsUser.HintText = "";
            this.VistaButtonScanWindowsUser.Location = new System.Drawing.Point(115, 16);
            this.VistaButtonScanWindowsUser.Name = "VistaButtonScanWindowsUser";
            this.VistaButtonScanWindowsUser.OptionalButtonText = null;
            this.VistaButtonScanWindowsUser.OptionalTextAlign = System.Drawing.ContentAlignment.BottomRight;
            this.VistaButtonScanWindowsUser.OptionalTextColor = System.Drawing.Color.DarkGray;
            this.VistaButtonScanWindowsUser.OptionalTextFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            this.VistaButtonScanWindowsUser.Size = new System.Drawing.Size(112, 30);
            this.VistaButtonScanWindowsUser.SyncButtonForeColor = true;
            this.VistaButtonScanWindowsUser.TabIndex = 34;
            this.VistaButtonScanWindowsUser.Click += new System.EventHandler(this.VistaButtonScanWindowsUser_Click);
            // 
            // VistaButtonRemoveFromSQL
            // 
            this.VistaButtonRemoveFromSQL.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.VistaButtonRemoveFromSQL.BackColor = System.Drawing.Color.Transparent;
            this.VistaButtonRemoveFromSQL.BaseColor = System.Drawing.Color.Black;
            this.VistaButtonRemoveFromSQL.ButtonText = "Remove User";
            this.VistaButtonRemoveFromSQL.ButtonTextDown = "Remove User";
            this.VistaButtonRemoveFromSQL.CornerRadius = 0;
            this.VistaButtonRemoveFromSQL.Dock = System.Windows.Forms.DockStyle.Left;
            this.VistaButtonRemoveFromSQL.Enabled = false;
            this.VistaButtonRemoveFromSQL.FollowThemeColorTone = true;
            this.VistaButtonRemoveFromSQL.FontDisabled = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            this.VistaButtonRemoveFromSQL.FontEnabled = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
            this.VistaButtonRemoveFromSQL.ForeColorDisabled = System.Drawing.Color.DarkGray;
            this.VistaButtonRemoveFromSQL.ForeColorDown = System.Drawing.Color.White;
            this.VistaButtonRemoveFromSQL.ForeColorDownDisabled = System.Drawing.Color.DarkGray;
            this.VistaButtonRemoveFromSQL.GlowColor = System.Drawing.Color.FromArgb(((int)(((byte)(200)))), ((int)(((byte)(200)))), ((int)(((byte)(200)))));
            this.VistaButtonRemoveFromSQL.HintText = "";
            this.VistaButtonRemoveFromSQL.Location = new System.Drawing.Point(3, 16);
            this.VistaButtonRemoveFromSQL.Name = "VistaButtonRemoveFromSQL";
            this.VistaButtonRemoveFromSQL.OptionalButtonText = null;
            this.VistaButtonRemoveFromSQL.OptionalTextAlign = System.Drawing.ContentAlignment.BottomRight;
            this.VistaButtonRemoveFromSQL.OptionalTextColor = System.Drawing.Color.DarkGray;
            this.VistaButtonRemoveFromSQL.OptionalTextFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            this.VistaButtonRemoveFromSQL.Size = new System.Drawing.Size(112, 30);
            this.VistaButtonRemoveFromSQL.SyncButtonForeColor = true;
            this.VistaButtonRemoveFromSQL.TabIndex = 32;
            this.VistaButtonRemoveFromSQL.Click += new System.EventHandler(this.VistaButtonRemoveFromSQL_Click);
            // 
            // VistaButtonRefreshSqlUserList
            // 
            this.VistaButtonRefreshSqlUserList.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.VistaButtonRefreshSqlUserList.BackColor = System.Drawing.Color.Transparent;
            this.VistaButtonRefreshSqlUserList.BaseColor = System.Drawing.Color.Black;
            this.VistaButtonRefreshSqlUserList.ButtonText = "Refresh List";
            this.VistaButtonRefreshSqlUserList.ButtonTextDown = "Refresh List";
            this.VistaButtonRefreshSqlUserList.CornerRadius = 0;
            this.VistaButtonRefreshSqlUserList.Dock = System.Windows.Forms.DockStyle.Left;
            this.VistaButtonRefreshSqlUserList.FollowThemeColorTone = true;
            this.VistaButtonRefreshSqlUserList.FontDisabled = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            this.VistaButtonRefreshSqlUserList.FontEnabled = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
            this.VistaButtonRefreshSqlUserList.ForeColorDisabled = System.Drawing.Color.DarkGray;
            this.VistaButtonRefreshSqlUserList.ForeColorDown = System.Drawing.Color.White;
            this.VistaButtonRefreshSqlUserList.ForeColorDownDisabled = System.Drawing.Color.DarkGray;
            this.VistaButtonRefreshSqlUserList.GlowColor = System.Drawing.Color.FromArgb(((int)(((byte)(200)))), ((int)(((byte)(200)))), ((int)(((byte)(200)))));
            this.VistaButtonRefreshSqlUserList.HintText = "";
            this.VistaButtonRefreshSqlUserList.Location = new System.Drawing.Point(115, 16);
            this.VistaButtonRefreshSqlUserList.Name = "VistaButtonRefreshSqlUserList";
            this.VistaButtonRefreshSqlUserList.OptionalButtonText = null;
            this.VistaButtonRefreshSqlUserList.OptionalTextAlign = System.Drawing.ContentAlignment.BottomRight;
            this.VistaButtonRefreshSqlUserList.OptionalTextColor = System.Drawing.Color.DarkGray;
            this.VistaButtonRefreshSqlUserList.OptionalTextFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            this.VistaButtonRefreshSqlUserList.Size = new System.Drawing.Size(112, 30);
            this.VistaButtonRefreshSqlUserList.SyncButtonForeColor = true;
            this.VistaButtonRefreshSqlUserList.TabIndex = 33;
            this.VistaButtonRefreshSqlUserList.Click += new System.EventHandler(this.VistaButtonRefreshSqlUserList_Click);
            // 
            // WinUserToSqlMemberControl0010VistaButton
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "WinUserToSqlMemberControlVistaButton";
            this.SizeChanged += new System.EventHandler(this.WinUserToSqlMemberControl0010VistaButton_SizeChanged);
            this.GroupBoxSqlMemberOperate3.ResumeLayout(false);
            this.GroupBoxSqlMemberOperate1.ResumeLayout(false);
            this.GroupBoxTypeInWindowsUserOperate.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        /// <summary>
        /// Created and laid out in InitializeComponent; only the add and remove buttons change
        /// Enabled after that, through the Enable overrides.
        /// </summary>
        private ClassLibraryBase.VistaButton VistaButtonAddUserFromKeyIn;
        private ClassLibraryBase.VistaButton VistaButtonAddUserFromList;
        private ClassLibraryBase.VistaButton VistaButtonScanWindowsUser;
        private ClassLibraryBase.VistaButton VistaButtonRemoveFromSQL;
        private ClassLibraryBase.VistaButton VistaButtonRefreshSqlUserList;

        #endregion
    }
}

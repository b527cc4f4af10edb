/*
 * Gives the WinUserToSqlMemberControl0000 base a face made of five standard WinForms buttons,
 * placed into the group boxes it inherits. Each click forwards straight to a base operation:
 * AddSqlUser with typed input or the pick list, UpdateWindowUserList, RemoveSqlUser or
 * UpdateSqlUserList. The Enable overrides call the base version and then copy the flag onto the
 * matching button. Unlike the VistaButton variant, these buttons are 100 pixels wide, there is no
 * resize handler, and InitializeComponent leaves all five enabled.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.ComponentModel;


namespace ClassLibraryGenericDataBase
{
    [System.ComponentModel.ToolboxItem(true)]
    public class WinUserToSqlMemberControl0010WindowsButton : WinUserToSqlMemberControl0000
    {
        /// <summary>
        /// The base constructor runs first, so the inherited group boxes exist before
        /// InitializeComponent adds the buttons to them.
        /// </summary>
        public WinUserToSqlMemberControl0010WindowsButton() : base ()
        {
            InitializeComponent();
        }


        #region  overwrite Control's Click handler
        /// <summary>
        /// The AddUserType value alone tells AddSqlUser where the user name comes from.
        /// </summary>
        private void ButtonAddUserFromKeyIn_Click(object sender, EventArgs e)
        {
            AddSqlUser(AddUserType.FromKeyIn);
        }

        private void ButtonAddUserFromList_Click(object sender, EventArgs e)
        {
            AddSqlUser(AddUserType.FromPickList);
        }

        private void ButtonScanWindowsUser_Click(object sender, EventArgs e)
        {
            UpdateWindowUserList();
        }

        private void ButtonRemoveFromSQL_Click(object sender, EventArgs e)
        {
            RemoveSqlUser();
        }

        private void ButtonRefreshSqlUserList_Click(object sender, EventArgs e)
        {
            UpdateSqlUserList();
        }

        #endregion


        #region  overwrite Enabled()

        /// <summary>
        /// Base first, then the button, so both hold the same Enabled value.
        /// </summary>
        protected override void EnableAddUserFromKeyIn(bool Enabled)
        {
            base.EnableAddUserFromKeyIn(Enabled);
            this.ButtonAddUserFromKeyIn.Enabled = Enabled;
        }

        protected override void EnableAddUserFromList(bool Enabled)
        {
            base.EnableAddUserFromList(Enabled);
            this.ButtonAddUserFromList.Enabled = Enabled;
        }

        protected override void EnableRemoveUserFromList(bool Enabled)
        {
            base.EnableRemoveUserFromList(Enabled);
            this.ButtonRemoveFromSQL.Enabled = Enabled;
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
            this.ButtonAddUserFromKeyIn = new System.Windows.Forms.Button();
            this.ButtonAddUserFromList = new System.Windows.Forms.Button();
            this.ButtonScanWindowsUser = new System.Windows.Forms.Button();
            this.ButtonRemoveFromSQL = new System.Windows.Forms.Button();
            this.ButtonRefreshSqlUserList = new System.Windows.Forms.Button();
            this.GroupBoxSqlMemberOperate3.SuspendLayout();
            this.GroupBoxSqlMemberOperate1.SuspendLayout();
            this.GroupBoxTypeInWindowsUserOperate.SuspendLayout();
            this.SuspendLayout();
            // 
            // GroupBoxSqlMemberOperate3
            // 
            this.GroupBoxSqlMemberOperate3.Controls.Add(this.ButtonRefreshSqlUserList);
            this.GroupBoxSqlMemberOperate3.Controls.Add(this.ButtonRemoveFromSQL);
            this.GroupBoxSqlMemberOperate3.Size = new System.Drawing.Size(364, 51);
            // 
            // GroupBoxSqlMemberOperate1
            // 
            this.GroupBoxSqlMemberOperate1.Controls.Add(this.ButtonScanWindowsUser);
            this.GroupBoxSqlMemberOperate1.Controls.Add(this.ButtonAddUserFromList);
            this.GroupBoxSqlMemberOperate1.Size = new System.Drawing.Size(341, 51);
            // 
            // GroupBoxTypeInWindowsUserOperate
            // 
            this.GroupBoxTypeInWindowsUserOperate.Controls.Add(this.ButtonAddUserFromKeyIn);
            this.GroupBoxTypeInWindowsUserOperate.Size = new System.Drawing.Size(341, 51);
            // 
            // ButtonAddUserFromKeyIn
            // 
            this.ButtonAddUserFromKeyIn.Dock = System.Windows.Forms.DockStyle.Left;
            this.ButtonAddUserFromKeyIn.Location = new System.Drawing.Point(3, 16);
            this.ButtonAddUserFromKeyIn.Name = "ButtonAddUserFromKeyIn";
            this.ButtonAddUserFromKeyIn.Size = new System.Drawing.Size(100, 30);
            this.ButtonAddUserFromKeyIn.TabIndex = 0;
            this.ButtonAddUserFromKeyIn.Text = "Add User";
            this.ButtonAddUserFromKeyIn.UseVisualStyleBackColor = true;
            this.ButtonAddUserFromKeyIn.Click += new System.EventHandler(this.ButtonAddUserFromKeyIn_Click);
            // 
            // ButtonAddUserFromList
            // 
            this.ButtonAddUserFromList.Dock = System.Windows.Forms.DockStyle.Left;
            this.ButtonAddUserFromList.Location = new System.Drawing.Point(3, 16);
            this.ButtonAddUserFromList.Name = "ButtonAddUserFromList";
            this.ButtonAddUserFromList.Size = new System.Drawing.Size(100, 30);
            this.ButtonAddUserFromList.TabIndex = 1;
            this.ButtonAddUserFromList.Text = "Add User";
            this.ButtonAddUserFromList.UseVisualStyleBackColor = true;
            this.ButtonAddUserFromList.Click += new System.EventHandler(this.ButtonAddUserFromList_Click);
            // 
            // ButtonScanWindowsUser
            // 
            this.ButtonScanWindowsUser.Dock = System.Windows.Forms.DockStyle.Left;
            this.ButtonScanWindowsUser.Location = new System.Drawing.Point(103, 16);
            this.ButtonScanWindowsUser.Name = "ButtonScanWindowsUser";
            this.ButtonScanWindowsUser.Size = new System.Drawing.Size(100, 30);
            this.ButtonScanWindowsUser.TabIndex = 2;
            this.ButtonScanWindowsUser.Text = "Refresh List";
            this.ButtonScanWindowsUser.UseVisualStyleBackColor = true;
            this.ButtonScanWindowsUser.Click += new System.EventHandler(this.ButtonScanWindowsUser_Click);
            // 
            // ButtonRemoveFromSQL
            // 
            this.ButtonRemoveFromSQL.Dock = System.Windows.Forms.DockStyle.Left;
            this.ButtonRemoveFromSQL.Location = new System.Drawing.Point(3, 16);
            this.ButtonRemoveFromSQL.Name = "ButtonRemoveFromSQL";
            this.ButtonRemoveFromSQL.Size = new System.Drawing.Size(100, 30);
            this.ButtonRemoveFromSQL.TabIndex = 3;
            this.ButtonRemoveFromSQL.Text = "Remove User";
            this.ButtonRemoveFromSQL.UseVisualStyleBackColor = true;
            this.ButtonRemoveFromSQL.Click += new System.EventHandler(this.ButtonRemoveFromSQL_Click);
            // 
            // ButtonRefreshSqlUserList
            // 
            this.ButtonRefreshSqlUserList.Dock = System.Windows.Forms.DockStyle.Left;
            this.ButtonRefreshSqlUserList.Location = new System.Drawing.Point(103, 16);
            this.ButtonRefreshSqlUserList.Name = "ButtonRefreshSqlUserList";
            this.ButtonRefreshSqlUserList.Size = new System.Drawing.Size(100, 30);
            this.ButtonRefreshSqlUserList.TabIndex = 4;
            this.ButtonRefreshSqlUserList.Text = "Refresh List";
            this.ButtonRefreshSqlUserList.UseVisualStyleBackColor = true;
            this.ButtonRefreshSqlUserList.Click += new System.EventHandler(this.ButtonRefreshSqlUserList_Click);
            // 
            // WinUserToSqlMemberControl0010WindowsButton
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "WinUserToSqlMemberControl0010W";
            this.GroupBoxSqlMemberOperate3.ResumeLayout(false);
            this.GroupBoxSqlMemberOperate1.ResumeLayout(false);
            this.GroupBoxTypeInWindowsUserOperate.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        /// <summary>
        /// Docked left in their group boxes, so the order each is added sets its position along the
        /// row.
        /// </summary>
        private System.Windows.Forms.Button ButtonAddUserFromKeyIn;
        private System.Windows.Forms.Button ButtonAddUserFromList;
        private System.Windows.Forms.Button ButtonScanWindowsUser;
        private System.Windows.Forms.Button ButtonRemoveFromSQL;
        private System.Windows.Forms.Button ButtonRefreshSqlUserList;

        #endregion
    }
}

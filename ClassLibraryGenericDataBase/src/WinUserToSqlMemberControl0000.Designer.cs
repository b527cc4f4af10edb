namespace ClassLibraryGenericDataBase
{
    partial class WinUserToSqlMemberControl0000
    {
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

        private void InitializeComponent()
        {
            this.GroupBoxSqlUserList = new System.Windows.Forms.GroupBox();
            this.GroupBoxSqlGrantedLogin = new System.Windows.Forms.GroupBox();
            this.CheckedListBoxSqlUserList = new System.Windows.Forms.CheckedListBox();
            this.GroupBoxSqlCurrentLogin = new System.Windows.Forms.GroupBox();
            this.MaskedTextBoxSqlCurrentLogin = new System.Windows.Forms.MaskedTextBox();
            this.GroupBoxOtherSqlUserList = new System.Windows.Forms.GroupBox();
            this.ListBoxSqlBuiltInList = new System.Windows.Forms.ListBox();
            this.GroupBoxSqlMemberOperate3 = new System.Windows.Forms.GroupBox();
            this.SplitterUserObject = new System.Windows.Forms.Splitter();
            this.GroupBoxWindowsUserList = new System.Windows.Forms.GroupBox();
            this.GroupBoxPickWindowsUser = new System.Windows.Forms.GroupBox();
            this.GroupBoxAvailableWindowsUser = new System.Windows.Forms.GroupBox();
            this.CheckedListBoxWindowsUserList = new System.Windows.Forms.CheckedListBox();
            this.GroupBoxGrantedUser = new System.Windows.Forms.GroupBox();
            this.ListBoxGrantedWindowsUserList = new System.Windows.Forms.ListBox();
            this.GroupBoxOtherWidnowsUserList = new System.Windows.Forms.GroupBox();
            this.ListBoxOtherWindowsUserList = new System.Windows.Forms.ListBox();
            this.GroupBoxWindowsUserProperties = new System.Windows.Forms.GroupBox();
            this.RichTextBoxWindowsUserProperties = new System.Windows.Forms.RichTextBox();
            this.GroupBoxSqlMemberOperate1 = new System.Windows.Forms.GroupBox();
            this.PanelWindowsUserSpace2 = new System.Windows.Forms.Panel();
            this.GroupBoxTypeInWindowsUser = new System.Windows.Forms.GroupBox();
            this.GroupBoxTypeInWindowsUserOperate = new System.Windows.Forms.GroupBox();
            this.PanelWindowsUserKeyIn = new System.Windows.Forms.Panel();
            this.MaskedTextBoxWindowsUser = new System.Windows.Forms.MaskedTextBox();
            this.LabelDomainSlash = new System.Windows.Forms.Label();
            this.ComboBoxWindowsDomain = new System.Windows.Forms.ComboBox();
            this.PanelWindowsUserSpace1 = new System.Windows.Forms.Panel();
            this.GroupBoxWindowsCurrentLogin = new System.Windows.Forms.GroupBox();
            this.MaskedTextBoxCurrentWindowsLogin = new System.Windows.Forms.MaskedTextBox();
            this.GroupBoxSqlUserList.SuspendLayout();
            this.GroupBoxSqlGrantedLogin.SuspendLayout();
            this.GroupBoxSqlCurrentLogin.SuspendLayout();
            this.GroupBoxOtherSqlUserList.SuspendLayout();
            this.GroupBoxWindowsUserList.SuspendLayout();
            this.GroupBoxPickWindowsUser.SuspendLayout();
            this.GroupBoxAvailableWindowsUser.SuspendLayout();
            this.GroupBoxGrantedUser.SuspendLayout();
            this.GroupBoxOtherWidnowsUserList.SuspendLayout();
            this.GroupBoxWindowsUserProperties.SuspendLayout();
            this.GroupBoxTypeInWindowsUser.SuspendLayout();
            this.PanelWindowsUserKeyIn.SuspendLayout();
            this.GroupBoxWindowsCurrentLogin.SuspendLayout();
            this.SuspendLayout();
            // 
            // GroupBoxSqlUserList
            // 
            this.GroupBoxSqlUserList.BackColor = System.Drawing.Color.Transparent;
            this.GroupBoxSqlUserList.Controls.Add(this.GroupBoxSqlGrantedLogin);
            this.GroupBoxSqlUserList.Controls.Add(this.GroupBoxSqlCurrentLogin);
            this.GroupBoxSqlUserList.Controls.Add(this.GroupBoxOtherSqlUserList);
            this.GroupBoxSqlUserList.Controls.Add(this.GroupBoxSqlMemberOperate3);
            this.GroupBoxSqlUserList.Dock = System.Windows.Forms.DockStyle.Fill;
            this.GroupBoxSqlUserList.Location = new System.Drawing.Point(438, 0);
            this.GroupBoxSqlUserList.Name = "GroupBoxSqlUserList";
            this.GroupBoxSqlUserList.Size = new System.Drawing.Size(429, 543);
            this.GroupBoxSqlUserList.TabIndex = 7;
            this.GroupBoxSqlUserList.TabStop = false;
            this.GroupBoxSqlUserList.Text = "SQL Users";
            // 
            // GroupBoxSqlGrantedLogin
            // 
            this.GroupBoxSqlGrantedLogin.Controls.Add(this.CheckedListBoxSqlUserList);
            this.GroupBoxSqlGrantedLogin.Dock = System.Windows.Forms.DockStyle.Fill;
            this.GroupBoxSqlGrantedLogin.Location = new System.Drawing.Point(3, 72);
            this.GroupBoxSqlGrantedLogin.Name = "GroupBoxSqlGrantedLogin";
            this.GroupBoxSqlGrantedLogin.Size = new System.Drawing.Size(423, 251);
            this.GroupBoxSqlGrantedLogin.TabIndex = 8;
            this.GroupBoxSqlGrantedLogin.TabStop = false;
            this.GroupBoxSqlGrantedLogin.Text = "Other Users";
            // 
            // CheckedListBoxSqlUserList
            // 
            this.CheckedListBoxSqlUserList.CheckOnClick = true;
            this.CheckedListBoxSqlUserList.Dock = System.Windows.Forms.DockStyle.Fill;
            this.CheckedListBoxSqlUserList.FormattingEnabled = true;
            this.CheckedListBoxSqlUserList.Location = new System.Drawing.Point(3, 18);
            this.CheckedListBoxSqlUserList.Name = "CheckedListBoxSqlUserList";
            this.CheckedListBoxSqlUserList.Size = new System.Drawing.Size(417, 230);
            this.CheckedListBoxSqlUserList.Sorted = true;
            this.CheckedListBoxSqlUserList.TabIndex = 1;
            this.CheckedListBoxSqlUserList.SelectedIndexChanged += new System.EventHandler(this.CheckedListBoxSqlUserList_SelectedIndexChanged);
            // 
            // GroupBoxSqlCurrentLogin
            // 
            this.GroupBoxSqlCurrentLogin.Controls.Add(this.MaskedTextBoxSqlCurrentLogin);
            this.GroupBoxSqlCurrentLogin.Dock = System.Windows.Forms.DockStyle.Top;
            this.GroupBoxSqlCurrentLogin.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
            this.GroupBoxSqlCurrentLogin.Location = new System.Drawing.Point(3, 18);
            this.GroupBoxSqlCurrentLogin.Name = "GroupBoxSqlCurrentLogin";
            this.GroupBoxSqlCurrentLogin.Padding = new System.Windows.Forms.Padding(7, 6, 3, 3);
            this.GroupBoxSqlCurrentLogin.Size = new System.Drawing.Size(423, 54);
            this.GroupBoxSqlCurrentLogin.TabIndex = 7;
            this.GroupBoxSqlCurrentLogin.TabStop = false;
            this.GroupBoxSqlCurrentLogin.Text = "Current User";
            // 
            // MaskedTextBoxSqlCurrentLogin
            // 
            this.MaskedTextBoxSqlCurrentLogin.BackColor = System.Drawing.SystemColors.Control;
            this.MaskedTextBoxSqlCurrentLogin.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.MaskedTextBoxSqlCurrentLogin.Dock = System.Windows.Forms.DockStyle.Fill;
            this.MaskedTextBoxSqlCurrentLogin.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
            this.MaskedTextBoxSqlCurrentLogin.Location = new System.Drawing.Point(7, 21);
            this.MaskedTextBoxSqlCurrentLogin.Name = "MaskedTextBoxSqlCurrentLogin";
            this.MaskedTextBoxSqlCurrentLogin.ReadOnly = true;
            this.MaskedTextBoxSqlCurrentLogin.Size = new System.Drawing.Size(413, 15);
            this.MaskedTextBoxSqlCurrentLogin.TabIndex = 1;
            this.MaskedTextBoxSqlCurrentLogin.Text = "Current User";
            // 
            // GroupBoxOtherSqlUserList
            // 
            this.GroupBoxOtherSqlUserList.Controls.Add(this.ListBoxSqlBuiltInList);
            this.GroupBoxOtherSqlUserList.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.GroupBoxOtherSqlUserList.Location = new System.Drawing.Point(3, 323);
            this.GroupBoxOtherSqlUserList.Name = "GroupBoxOtherSqlUserList";
            this.GroupBoxOtherSqlUserList.Size = new System.Drawing.Size(423, 162);
            this.GroupBoxOtherSqlUserList.TabIndex = 4;
            this.GroupBoxOtherSqlUserList.TabStop = false;
            this.GroupBoxOtherSqlUserList.Text = "SQL Built-In Login List (Not Removable)";
            // 
            // ListBoxSqlBuiltInList
            // 
            this.ListBoxSqlBuiltInList.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ListBoxSqlBuiltInList.FormattingEnabled = true;
            this.ListBoxSqlBuiltInList.ItemHeight = 14;
            this.ListBoxSqlBuiltInList.Location = new System.Drawing.Point(3, 18);
            this.ListBoxSqlBuiltInList.Name = "ListBoxSqlBuiltInList";
            this.ListBoxSqlBuiltInList.Size = new System.Drawing.Size(417, 141);
            this.ListBoxSqlBuiltInList.Sorted = true;
            this.ListBoxSqlBuiltInList.TabIndex = 1;
            // 
            // GroupBoxSqlMemberOperate3
            // 
            this.GroupBoxSqlMemberOperate3.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.GroupBoxSqlMemberOperate3.Location = new System.Drawing.Point(3, 485);
            this.GroupBoxSqlMemberOperate3.Name = "GroupBoxSqlMemberOperate3";
            this.GroupBoxSqlMemberOperate3.Padding = new System.Windows.Forms.Padding(3, 3, 3, 5);
            this.GroupBoxSqlMemberOperate3.Size = new System.Drawing.Size(423, 55);
            this.GroupBoxSqlMemberOperate3.TabIndex = 3;
            this.GroupBoxSqlMemberOperate3.TabStop = false;
            this.GroupBoxSqlMemberOperate3.Text = "Operate";
            // 
            // SplitterUserObject
            // 
            this.SplitterUserObject.Location = new System.Drawing.Point(435, 0);
            this.SplitterUserObject.Name = "SplitterUserObject";
            this.SplitterUserObject.Size = new System.Drawing.Size(3, 543);
            this.SplitterUserObject.TabIndex = 6;
            this.SplitterUserObject.TabStop = false;
            // 
            // GroupBoxWindowsUserList
            // 
            this.GroupBoxWindowsUserList.Controls.Add(this.GroupBoxPickWindowsUser);
            this.GroupBoxWindowsUserList.Controls.Add(this.PanelWindowsUserSpace2);
            this.GroupBoxWindowsUserList.Controls.Add(this.GroupBoxTypeInWindowsUser);
            this.GroupBoxWindowsUserList.Controls.Add(this.PanelWindowsUserSpace1);
            this.GroupBoxWindowsUserList.Controls.Add(this.GroupBoxWindowsCurrentLogin);
            this.GroupBoxWindowsUserList.Dock = System.Windows.Forms.DockStyle.Left;
            this.GroupBoxWindowsUserList.Location = new System.Drawing.Point(0, 0);
            this.GroupBoxWindowsUserList.Name = "GroupBoxWindowsUserList";
            this.GroupBoxWindowsUserList.Size = new System.Drawing.Size(435, 543);
            this.GroupBoxWindowsUserList.TabIndex = 5;
            this.GroupBoxWindowsUserList.TabStop = false;
            this.GroupBoxWindowsUserList.Text = "Windows Users";
            // 
            // GroupBoxPickWindowsUser
            // 
            this.GroupBoxPickWindowsUser.Controls.Add(this.GroupBoxAvailableWindowsUser);
            this.GroupBoxPickWindowsUser.Controls.Add(this.GroupBoxGrantedUser);
            this.GroupBoxPickWindowsUser.Controls.Add(this.GroupBoxOtherWidnowsUserList);
            this.GroupBoxPickWindowsUser.Controls.Add(this.GroupBoxWindowsUserProperties);
            this.GroupBoxPickWindowsUser.Controls.Add(this.GroupBoxSqlMemberOperate1);
            this.GroupBoxPickWindowsUser.Dock = System.Windows.Forms.DockStyle.Fill;
            this.GroupBoxPickWindowsUser.Location = new System.Drawing.Point(3, 206);
            this.GroupBoxPickWindowsUser.Name = "GroupBoxPickWindowsUser";
            this.GroupBoxPickWindowsUser.Padding = new System.Windows.Forms.Padding(23, 3, 3, 3);
            this.GroupBoxPickWindowsUser.Size = new System.Drawing.Size(429, 334);
            this.GroupBoxPickWindowsUser.TabIndex = 5;
            this.GroupBoxPickWindowsUser.TabStop = false;
            this.GroupBoxPickWindowsUser.Text = "Option 2: Pick From Windows User List";
            // 
            // GroupBoxAvailableWindowsUser
            // 
            this.GroupBoxAvailableWindowsUser.Controls.Add(this.CheckedListBoxWindowsUserList);
            this.GroupBoxAvailableWindowsUser.Dock = System.Windows.Forms.DockStyle.Fill;
            this.GroupBoxAvailableWindowsUser.Location = new System.Drawing.Point(23, 18);
            this.GroupBoxAvailableWindowsUser.Name = "GroupBoxAvailableWindowsUser";
            this.GroupBoxAvailableWindowsUser.Size = new System.Drawing.Size(403, 96);
            this.GroupBoxAvailableWindowsUser.TabIndex = 11;
            this.GroupBoxAvailableWindowsUser.TabStop = false;
            this.GroupBoxAvailableWindowsUser.Text = "Available Windows User List";
            // 
            // CheckedListBoxWindowsUserList
            // 
            this.CheckedListBoxWindowsUserList.CheckOnClick = true;
            this.CheckedListBoxWindowsUserList.Dock = System.Windows.Forms.DockStyle.Fill;
            this.CheckedListBoxWindowsUserList.FormattingEnabled = true;
            this.CheckedListBoxWindowsUserList.Location = new System.Drawing.Point(3, 18);
            this.CheckedListBoxWindowsUserList.Name = "CheckedListBoxWindowsUserList";
            this.CheckedListBoxWindowsUserList.Size = new System.Drawing.Size(397, 75);
            this.CheckedListBoxWindowsUserList.Sorted = true;
            this.CheckedListBoxWindowsUserList.TabIndex = 0;
            this.CheckedListBoxWindowsUserList.SelectedIndexChanged += new System.EventHandler(this.WindowsUserList_SelectedIndexChanged);
            // 
            // GroupBoxGrantedUser
            // 
            this.GroupBoxGrantedUser.Controls.Add(this.ListBoxGrantedWindowsUserList);
            this.GroupBoxGrantedUser.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.GroupBoxGrantedUser.Location = new System.Drawing.Point(23, 114);
            this.GroupBoxGrantedUser.Name = "GroupBoxGrantedUser";
            this.GroupBoxGrantedUser.Size = new System.Drawing.Size(403, 54);
            this.GroupBoxGrantedUser.TabIndex = 10;
            this.GroupBoxGrantedUser.TabStop = false;
            this.GroupBoxGrantedUser.Text = "SQL Granted User List";
            // 
            // ListBoxGrantedWindowsUserList
            // 
            this.ListBoxGrantedWindowsUserList.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ListBoxGrantedWindowsUserList.FormattingEnabled = true;
            this.ListBoxGrantedWindowsUserList.ItemHeight = 14;
            this.ListBoxGrantedWindowsUserList.Location = new System.Drawing.Point(3, 18);
            this.ListBoxGrantedWindowsUserList.Name = "ListBoxGrantedWindowsUserList";
            this.ListBoxGrantedWindowsUserList.Size = new System.Drawing.Size(397, 33);
            this.ListBoxGrantedWindowsUserList.Sorted = true;
            this.ListBoxGrantedWindowsUserList.TabIndex = 0;
            this.ListBoxGrantedWindowsUserList.SelectedIndexChanged += new System.EventHandler(this.WindowsUserList_SelectedIndexChanged);
            // 
            // GroupBoxOtherWidnowsUserList
            // 
            this.GroupBoxOtherWidnowsUserList.Controls.Add(this.ListBoxOtherWindowsUserList);
            this.GroupBoxOtherWidnowsUserList.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.GroupBoxOtherWidnowsUserList.Location = new System.Drawing.Point(23, 168);
            this.GroupBoxOtherWidnowsUserList.Name = "GroupBoxOtherWidnowsUserList";
            this.GroupBoxOtherWidnowsUserList.Size = new System.Drawing.Size(403, 54);
            this.GroupBoxOtherWidnowsUserList.TabIndex = 8;
            this.GroupBoxOtherWidnowsUserList.TabStop = false;
            this.GroupBoxOtherWidnowsUserList.Text = "Other User List";
            // 
            // ListBoxOtherWindowsUserList
            // 
            this.ListBoxOtherWindowsUserList.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ListBoxOtherWindowsUserList.FormattingEnabled = true;
            this.ListBoxOtherWindowsUserList.ItemHeight = 14;
            this.ListBoxOtherWindowsUserList.Location = new System.Drawing.Point(3, 18);
            this.ListBoxOtherWindowsUserList.Name = "ListBoxOtherWindowsUserList";
            this.ListBoxOtherWindowsUserList.Size = new System.Drawing.Size(397, 33);
            this.ListBoxOtherWindowsUserList.Sorted = true;
            this.ListBoxOtherWindowsUserList.TabIndex = 0;
            this.ListBoxOtherWindowsUserList.SelectedIndexChanged += new System.EventHandler(this.WindowsUserList_SelectedIndexChanged);
            // 
            // GroupBoxWindowsUserProperties
            // 
            this.GroupBoxWindowsUserProperties.Controls.Add(this.RichTextBoxWindowsUserProperties);
            this.GroupBoxWindowsUserProperties.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.GroupBoxWindowsUserProperties.Location = new System.Drawing.Point(23, 222);
            this.GroupBoxWindowsUserProperties.Name = "GroupBoxWindowsUserProperties";
            this.GroupBoxWindowsUserProperties.Size = new System.Drawing.Size(403, 54);
            this.GroupBoxWindowsUserProperties.TabIndex = 9;
            this.GroupBoxWindowsUserProperties.TabStop = false;
            this.GroupBoxWindowsUserProperties.Text = "Account Properties";
            // 
            // RichTextBoxWindowsUserProperties
            // 
            this.RichTextBoxWindowsUserProperties.BackColor = System.Drawing.SystemColors.Window;
            this.RichTextBoxWindowsUserProperties.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.RichTextBoxWindowsUserProperties.Dock = System.Windows.Forms.DockStyle.Fill;
            this.RichTextBoxWindowsUserProperties.Location = new System.Drawing.Point(3, 18);
            this.RichTextBoxWindowsUserProperties.Name = "RichTextBoxWindowsUserProperties";
            this.RichTextBoxWindowsUserProperties.ReadOnly = true;
            this.RichTextBoxWindowsUserProperties.Size = new System.Drawing.Size(397, 33);
            this.RichTextBoxWindowsUserProperties.TabIndex = 2;
            this.RichTextBoxWindowsUserProperties.Text = "";
            this.RichTextBoxWindowsUserProperties.WordWrap = false;
            // 
            // GroupBoxSqlMemberOperate1
            // 
            this.GroupBoxSqlMemberOperate1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.GroupBoxSqlMemberOperate1.Location = new System.Drawing.Point(23, 276);
            this.GroupBoxSqlMemberOperate1.Name = "GroupBoxSqlMemberOperate1";
            this.GroupBoxSqlMemberOperate1.Padding = new System.Windows.Forms.Padding(3, 3, 3, 5);
            this.GroupBoxSqlMemberOperate1.Size = new System.Drawing.Size(403, 55);
            this.GroupBoxSqlMemberOperate1.TabIndex = 7;
            this.GroupBoxSqlMemberOperate1.TabStop = false;
            this.GroupBoxSqlMemberOperate1.Text = "Operate";
            // 
            // PanelWindowsUserSpace2
            // 
            this.PanelWindowsUserSpace2.Dock = System.Windows.Forms.DockStyle.Top;
            this.PanelWindowsUserSpace2.Location = new System.Drawing.Point(3, 195);
            this.PanelWindowsUserSpace2.Name = "PanelWindowsUserSpace2";
            this.PanelWindowsUserSpace2.Size = new System.Drawing.Size(429, 11);
            this.PanelWindowsUserSpace2.TabIndex = 15;
            // 
            // GroupBoxTypeInWindowsUser
            // 
            this.GroupBoxTypeInWindowsUser.BackColor = System.Drawing.Color.Transparent;
            this.GroupBoxTypeInWindowsUser.Controls.Add(this.GroupBoxTypeInWindowsUserOperate);
            this.GroupBoxTypeInWindowsUser.Controls.Add(this.PanelWindowsUserKeyIn);
            this.GroupBoxTypeInWindowsUser.Dock = System.Windows.Forms.DockStyle.Top;
            this.GroupBoxTypeInWindowsUser.ForeColor = System.Drawing.SystemColors.WindowText;
            this.GroupBoxTypeInWindowsUser.Location = new System.Drawing.Point(3, 83);
            this.GroupBoxTypeInWindowsUser.Name = "GroupBoxTypeInWindowsUser";
            this.GroupBoxTypeInWindowsUser.Padding = new System.Windows.Forms.Padding(23, 3, 3, 3);
            this.GroupBoxTypeInWindowsUser.Size = new System.Drawing.Size(429, 112);
            this.GroupBoxTypeInWindowsUser.TabIndex = 13;
            this.GroupBoxTypeInWindowsUser.TabStop = false;
            this.GroupBoxTypeInWindowsUser.Text = "Option 1: Input Domain\\UserName";
            // 
            // GroupBoxTypeInWindowsUserOperate
            // 
            this.GroupBoxTypeInWindowsUserOperate.Dock = System.Windows.Forms.DockStyle.Top;
            this.GroupBoxTypeInWindowsUserOperate.Location = new System.Drawing.Point(23, 50);
            this.GroupBoxTypeInWindowsUserOperate.Name = "GroupBoxTypeInWindowsUserOperate";
            this.GroupBoxTypeInWindowsUserOperate.Padding = new System.Windows.Forms.Padding(3, 3, 3, 5);
            this.GroupBoxTypeInWindowsUserOperate.Size = new System.Drawing.Size(403, 55);
            this.GroupBoxTypeInWindowsUserOperate.TabIndex = 31;
            this.GroupBoxTypeInWindowsUserOperate.TabStop = false;
            this.GroupBoxTypeInWindowsUserOperate.Text = "Operate";
            // 
            // PanelWindowsUserKeyIn
            // 
            this.PanelWindowsUserKeyIn.Controls.Add(this.MaskedTextBoxWindowsUser);
            this.PanelWindowsUserKeyIn.Controls.Add(this.LabelDomainSlash);
            this.PanelWindowsUserKeyIn.Controls.Add(this.ComboBoxWindowsDomain);
            this.PanelWindowsUserKeyIn.Dock = System.Windows.Forms.DockStyle.Top;
            this.PanelWindowsUserKeyIn.Location = new System.Drawing.Point(23, 18);
            this.PanelWindowsUserKeyIn.Name = "PanelWindowsUserKeyIn";
            this.PanelWindowsUserKeyIn.Padding = new System.Windows.Forms.Padding(3, 4, 3, 3);
            this.PanelWindowsUserKeyIn.Size = new System.Drawing.Size(403, 32);
            this.PanelWindowsUserKeyIn.TabIndex = 29;
            // 
            // MaskedTextBoxWindowsUser
            // 
            this.MaskedTextBoxWindowsUser.Dock = System.Windows.Forms.DockStyle.Fill;
            this.MaskedTextBoxWindowsUser.Location = new System.Drawing.Point(157, 4);
            this.MaskedTextBoxWindowsUser.Name = "MaskedTextBoxWindowsUser";
            this.MaskedTextBoxWindowsUser.Size = new System.Drawing.Size(243, 22);
            this.MaskedTextBoxWindowsUser.TabIndex = 29;
            this.MaskedTextBoxWindowsUser.TextChanged += new System.EventHandler(this.MaskedEditBoxWindowsUser_TextChanged);
            // 
            // LabelDomainSlash
            // 
            this.LabelDomainSlash.Dock = System.Windows.Forms.DockStyle.Left;
            this.LabelDomainSlash.Location = new System.Drawing.Point(143, 4);
            this.LabelDomainSlash.Name = "LabelDomainSlash";
            this.LabelDomainSlash.Size = new System.Drawing.Size(14, 25);
            this.LabelDomainSlash.TabIndex = 30;
            this.LabelDomainSlash.Text = "\\";
            this.LabelDomainSlash.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // ComboBoxWindowsDomain
            // 
            this.ComboBoxWindowsDomain.Dock = System.Windows.Forms.DockStyle.Left;
            this.ComboBoxWindowsDomain.FormattingEnabled = true;
            this.ComboBoxWindowsDomain.Location = new System.Drawing.Point(3, 4);
            this.ComboBoxWindowsDomain.Name = "ComboBoxWindowsDomain";
            this.ComboBoxWindowsDomain.Size = new System.Drawing.Size(140, 22);
            this.ComboBoxWindowsDomain.TabIndex = 31;
            this.ComboBoxWindowsDomain.TextChanged += new System.EventHandler(this.MaskedEditBoxWindowsUser_TextChanged);
            // 
            // PanelWindowsUserSpace1
            // 
            this.PanelWindowsUserSpace1.Dock = System.Windows.Forms.DockStyle.Top;
            this.PanelWindowsUserSpace1.Location = new System.Drawing.Point(3, 72);
            this.PanelWindowsUserSpace1.Name = "PanelWindowsUserSpace1";
            this.PanelWindowsUserSpace1.Size = new System.Drawing.Size(429, 11);
            this.PanelWindowsUserSpace1.TabIndex = 14;
            // 
            // GroupBoxWindowsCurrentLogin
            // 
            this.GroupBoxWindowsCurrentLogin.Controls.Add(this.MaskedTextBoxCurrentWindowsLogin);
            this.GroupBoxWindowsCurrentLogin.Dock = System.Windows.Forms.DockStyle.Top;
            this.GroupBoxWindowsCurrentLogin.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
            this.GroupBoxWindowsCurrentLogin.Location = new System.Drawing.Point(3, 18);
            this.GroupBoxWindowsCurrentLogin.Name = "GroupBoxWindowsCurrentLogin";
            this.GroupBoxWindowsCurrentLogin.Padding = new System.Windows.Forms.Padding(7, 6, 3, 3);
            this.GroupBoxWindowsCurrentLogin.Size = new System.Drawing.Size(429, 54);
            this.GroupBoxWindowsCurrentLogin.TabIndex = 9;
            this.GroupBoxWindowsCurrentLogin.TabStop = false;
            this.GroupBoxWindowsCurrentLogin.Text = "Current User";
            // 
            // MaskedTextBoxCurrentWindowsLogin
            // 
            this.MaskedTextBoxCurrentWindowsLogin.BackColor = System.Drawing.SystemColors.Control;
            this.MaskedTextBoxCurrentWindowsLogin.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.MaskedTextBoxCurrentWindowsLogin.Dock = System.Windows.Forms.DockStyle.Fill;
            this.MaskedTextBoxCurrentWindowsLogin.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
            this.MaskedTextBoxCurrentWindowsLogin.Location = new System.Drawing.Point(7, 21);
            this.MaskedTextBoxCurrentWindowsLogin.Name = "MaskedTextBoxCurrentWindowsLogin";
            this.MaskedTextBoxCurrentWindowsLogin.ReadOnly = true;
            this.MaskedTextBoxCurrentWindowsLogin.Size = new System.Drawing.Size(419, 15);
            this.MaskedTextBoxCurrentWindowsLogin.TabIndex = 0;
            this.MaskedTextBoxCurrentWindowsLogin.Text = "Current User";
            this.MaskedTextBoxCurrentWindowsLogin.Click += new System.EventHandler(this.WindowsUserList_SelectedIndexChanged);
            // 
            // WinUserToSqlMemberControl0000
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 14F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Control;
            this.Controls.Add(this.GroupBoxSqlUserList);
            this.Controls.Add(this.SplitterUserObject);
            this.Controls.Add(this.GroupBoxWindowsUserList);
            this.Name = "WinUserToSqlMemberControl0000";
            this.Size = new System.Drawing.Size(867, 543);
            this.Load += new System.EventHandler(this.WinUserToSqlMemberControl0000_Load);
            this.SizeChanged += new System.EventHandler(this.WinUserToSqlMemberControl0000_SizeChanged);
            this.GroupBoxSqlUserList.ResumeLayout(false);
            this.GroupBoxSqlGrantedLogin.ResumeLayout(false);
            this.GroupBoxSqlCurrentLogin.ResumeLayout(false);
            this.GroupBoxSqlCurrentLogin.PerformLayout();
            this.GroupBoxOtherSqlUserList.ResumeLayout(false);
            this.GroupBoxWindowsUserList.ResumeLayout(false);
            this.GroupBoxPickWindowsUser.ResumeLayout(false);
            this.GroupBoxAvailableWindowsUser.ResumeLayout(false);
            this.GroupBoxGrantedUser.ResumeLayout(false);
            this.GroupBoxOtherWidnowsUserList.ResumeLayout(false);
            this.GroupBoxWindowsUserProperties.ResumeLayout(false);
            this.GroupBoxTypeInWindowsUser.ResumeLayout(false);
            this.PanelWindowsUserKeyIn.ResumeLayout(false);
            this.PanelWindowsUserKeyIn.PerformLayout();
            this.GroupBoxWindowsCurrentLogin.ResumeLayout(false);
            this.GroupBoxWindowsCurrentLogin.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.GroupBox GroupBoxSqlUserList;
        private System.Windows.Forms.GroupBox GroupBoxSqlGrantedLogin;
        private System.Windows.Forms.CheckedListBox CheckedListBoxSqlUserList;
        private System.Windows.Forms.GroupBox GroupBoxSqlCurrentLogin;
        private System.Windows.Forms.MaskedTextBox MaskedTextBoxSqlCurrentLogin;
        private System.Windows.Forms.GroupBox GroupBoxOtherSqlUserList;
        private System.Windows.Forms.ListBox ListBoxSqlBuiltInList;
        private System.Windows.Forms.Splitter SplitterUserObject;
        private System.Windows.Forms.GroupBox GroupBoxWindowsUserList;
        private System.Windows.Forms.GroupBox GroupBoxPickWindowsUser;
        private System.Windows.Forms.GroupBox GroupBoxAvailableWindowsUser;
        private System.Windows.Forms.CheckedListBox CheckedListBoxWindowsUserList;
        private System.Windows.Forms.GroupBox GroupBoxGrantedUser;
        private System.Windows.Forms.ListBox ListBoxGrantedWindowsUserList;
        private System.Windows.Forms.GroupBox GroupBoxOtherWidnowsUserList;
        private System.Windows.Forms.ListBox ListBoxOtherWindowsUserList;
        private System.Windows.Forms.GroupBox GroupBoxWindowsUserProperties;
        private System.Windows.Forms.RichTextBox RichTextBoxWindowsUserProperties;
        private System.Windows.Forms.Panel PanelWindowsUserSpace2;
        private System.Windows.Forms.GroupBox GroupBoxTypeInWindowsUser;
        private System.Windows.Forms.Panel PanelWindowsUserKeyIn;
        private System.Windows.Forms.MaskedTextBox MaskedTextBoxWindowsUser;
        private System.Windows.Forms.Label LabelDomainSlash;
        private System.Windows.Forms.ComboBox ComboBoxWindowsDomain;
        private System.Windows.Forms.Panel PanelWindowsUserSpace1;
        private System.Windows.Forms.GroupBox GroupBoxWindowsCurrentLogin;
        private System.Windows.Forms.MaskedTextBox MaskedTextBoxCurrentWindowsLogin;
        protected System.Windows.Forms.GroupBox GroupBoxSqlMemberOperate3;
        protected System.Windows.Forms.GroupBox GroupBoxSqlMemberOperate1;
        protected System.Windows.Forms.GroupBox GroupBoxTypeInWindowsUserOperate;
    }
}

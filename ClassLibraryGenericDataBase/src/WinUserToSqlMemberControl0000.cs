/*
 * A Windows Forms user control that lists Windows accounts on the left and SQL Server logins on
 * the right. A subclass can add typed-in or checked Windows accounts as logins in the sysadmin
 * role, or drop checked logins. Init fills the current-login box and the domain choices, lays out
 * the halves and loads the SQL lists. UpdateWindowUserList sorts accounts into granted or
 * available by matching them against the SQL login list, so it depends on UpdateSqlUserList having
 * run first. The protected Enable* hooks are empty here and receive the enable state; with no
 * SystemDataBaseCtrl set, loading, adding and removing do nothing.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using ClassLibraryBase;

namespace ClassLibraryGenericDataBase
{
    /// <summary>
    /// This class extends UserControl. 
    /// It registers a window user as a SQL Server 
    /// user login and as a sysadmin user.
    /// </summary>
    /// <seealso cref="ManagementObjectUtility"/>
    /// <seealso cref="WindowsUserObject"/>
    [ToolboxItem(false)]
    public partial class WinUserToSqlMemberControl0000 : ClassLibraryBase.UserControlBase
    {
        /// <summary>
        /// Database controller behind every list, add and drop; while it is null those operations
        /// are skipped and SqlInstanceName returns an empty string.
        /// </summary>
        private CstSystemDataBase _SystemDataBaseCtrl;
        /// <summary>
        /// Written by GetWindowsUserList on a worker thread and read only after that thread has
        /// been joined in UpdateWindowUserList.
        /// </summary>
        private List<WindowsUserObject> WindowsUserList;

        #region Create Instance

        /// <summary>
        /// Constructor
        /// </summary>
        public WinUserToSqlMemberControl0000()
        {
            InitializeComponent();
        }

        /// <summary>
        /// This method is event handler of  WinUserToSqlMemberContron Load .
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void WinUserToSqlMemberControl0000_Load(object sender, EventArgs e)
        {
            // Runs the layout pass once on load so both halves and the list groups get their sizes
            // before any resize happens.
            WinUserToSqlMemberControl0000_SizeChanged(this, new EventArgs());
        }

        #endregion
        #region Auto Layout

        /// <summary>
        /// Chooses the layout branch in the SizeChanged handler: true splits heights evenly among
        /// the list groups, false hides every group except the available Windows list and the SQL
        /// other-users list.
        /// </summary>
        private bool _ShowAccountDetail = true;
        public bool ShowAccountDetail
        {
            get
            {
                return this._ShowAccountDetail;
            }
            set
            {
                this._ShowAccountDetail = value;
                // Reruns the layout at once so the change shows without waiting for a resize.
                WinUserToSqlMemberControl0000_SizeChanged(this, new EventArgs());
            }
        }
        #endregion

        public CstSystemDataBase SystemDataBaseCtrl
        {
            get { return this._SystemDataBaseCtrl; }
            set { this._SystemDataBaseCtrl = value; }
        }
        public string SqlInstanceName
        {
            get
            {
                if (this.SystemDataBaseCtrl != null)
                    return SystemDataBaseCtrl.ServerName;
                else
                    return string.Empty;
            }
        }

        /// <summary>
        /// Needs SystemDataBaseCtrl to be set beforehand, otherwise the SQL lists stay empty; the
        /// Windows account list is not queried here.
        /// </summary>
        public void Init()
        {
            this.MaskedTextBoxCurrentWindowsLogin.Text =
                Environment.UserDomainName + @"\" + Environment.UserName;

            this.ComboBoxWindowsDomain.Items.Clear();
            this.ComboBoxWindowsDomain.Items.Add(Environment.UserDomainName);
            // On a standalone machine the user domain equals the machine name, so the machine is
            // offered as a second entry only when the two differ (case-insensitive); e.g. domain
            // CORP on machine PC1 gives two entries, PC1 on PC1 gives one.
            if (Environment.UserDomainName.ToUpper() != Environment.MachineName.ToUpper())
            {
                this.ComboBoxWindowsDomain.Items.Add(Environment.MachineName);
            }
            // Index 0 always exists because one item was just added; selecting it fills the combo
            // text, which raises TextChanged.
            this.ComboBoxWindowsDomain.SelectedIndex = 0;

            WinUserToSqlMemberControl0000_SizeChanged(
                (Object)this,
                (EventArgs)(new EventArgs()));
            this.UpdateSqlUserList();
            // Handlers are called directly so the subclass hooks get their first enable states;
            // with no account checked, add-from-list receives false.
            this.WindowsUserList_SelectedIndexChanged(
                (Object)this.CheckedListBoxWindowsUserList,
                (EventArgs)(new EventArgs()));
            this.MaskedEditBoxWindowsUser_TextChanged(
                (Object)this.MaskedTextBoxWindowsUser,
                (EventArgs)(new EventArgs()));
        }

        /// <summary>
        /// This method is event handler of  WinUserToSqlMemberContron SizeChanged .
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void WinUserToSqlMemberControl0000_SizeChanged(object sender, EventArgs e)
        {
            // Fixed heights are used for the operate group boxes.
            this.GroupBoxTypeInWindowsUserOperate.Height = 51;
            // Operate boxes are pinned to 51 pixels so the averaging below only shares out the
            // remaining height.
            this.GroupBoxSqlMemberOperate1.Height = 51;
            this.GroupBoxSqlMemberOperate3.Height = 51;

            // The left box is Left-docked and the SQL box is Fill-docked, so setting the left
            // width to the average makes both halves equal; e.g. a resize to 967 leaves 435 and
            // 529 beside the 3-pixel splitter, the average 482 goes to the left, and the Fill box
            // takes the other 482.
            int Width = (this.GroupBoxWindowsUserList.Width + this.GroupBoxSqlUserList.Width) / 2;
            this.GroupBoxWindowsUserList.Width = Width;
            this.GroupBoxSqlUserList.Width = Width;

            if (this.ShowAccountDetail)
            {
                // Three of these groups are bottom-docked and the available list fills what is
                // left, so equal heights result; with designer heights 96, 54, 54 and 54 the sum
                // 258 gives 64 after integer division.
                int Height = (this.GroupBoxGrantedUser.Height +
                    this.GroupBoxAvailableWindowsUser.Height +
                    this.GroupBoxOtherWidnowsUserList.Height +
                    this.GroupBoxWindowsUserProperties.Height) / 4;
                this.GroupBoxGrantedUser.Height = Height;
                this.GroupBoxAvailableWindowsUser.Height = Height;
                this.GroupBoxOtherWidnowsUserList.Height = Height;
                this.GroupBoxWindowsUserProperties.Height = Height;

                // Same idea for the SQL side: the designer heights 251 and 162 average to 206.
                Height = (this.GroupBoxSqlGrantedLogin.Height +
                    this.GroupBoxOtherSqlUserList.Height) / 2;
                this.GroupBoxSqlGrantedLogin.Height = Height;
                this.GroupBoxOtherSqlUserList.Height = Height;
            }
            else
            {
                // Only visibility is changed in this branch.
                this.GroupBoxGrantedUser.Visible = false;
                this.GroupBoxAvailableWindowsUser.Visible = true;
                this.GroupBoxOtherWidnowsUserList.Visible = false;
                this.GroupBoxWindowsUserProperties.Visible = false;

                this.GroupBoxSqlGrantedLogin.Visible = true;
                this.GroupBoxOtherSqlUserList.Visible = false;
            }
        }


        /// <summary>
        /// Receives true only when both the domain and the user name hold non-blank text after
        /// trimming.
        /// </summary>
        protected virtual void EnableAddUserFromKeyIn(bool Enabled)
        {
        }
        private void MaskedEditBoxWindowsUser_TextChanged(Object sender, EventArgs e)
        {
            bool Enabled;

            // this.MaskedEditBoxWindowsUser.Text is free-format. All texts are acceptable.
            // User may type in a domain which does not exist.
            Enabled = !String.IsNullOrEmpty(this.ComboBoxWindowsDomain.Text.Trim()) &&
                !String.IsNullOrEmpty(this.MaskedTextBoxWindowsUser.Text.Trim());
            this.EnableAddUserFromKeyIn(Enabled);
        }

        /// <summary>
        /// Receives whether any SQL login in the removable list is checked.
        /// </summary>
        protected virtual void EnableRemoveUserFromList(bool Enabled)
        {
        }
        private void CheckedListBoxSqlUserList_SelectedIndexChanged(Object sender, EventArgs e)
        {
            this.EnableRemoveUserFromList(this.CheckedListBoxSqlUserList.CheckedItems.Count > 0);
        }

        /// <summary>
        /// Receives whether any Windows account in the available list is checked.
        /// </summary>
        protected virtual void EnableAddUserFromList(bool Enabled)
        {
        }
        /// <summary>
        /// Shared by the three Windows lists and by clicks on the current-login box, and also
        /// called directly with the available list as sender to refresh the add state.
        /// </summary>
        private void WindowsUserList_SelectedIndexChanged(Object sender, EventArgs e)
        {
            // Control.Visible reads false while any parent is hidden, so with ShowAccountDetail
            // false the property text is not refreshed.
            if (this.RichTextBoxWindowsUserProperties.Visible == true)
            {

                // CheckedListBox derives from ListBox, so the available checked list also takes
                // this branch.
                if (sender is ListBox)
                {
                    // When ListBox has been cleared, value of ListBox.SelectedItem is null. 
                    if ((sender as ListBox).SelectedItem == null)
                        this.RichTextBoxWindowsUserProperties.Text = String.Empty;
                    else
                    {
                        WindowsUserObject WindowsUser =
                            (WindowsUserObject)(sender as ListBox).SelectedItem;
                        this.RichTextBoxWindowsUserProperties.Text =
                            WindowsUser.GetPropertyString();
                    }
                }
                else if ((sender is Control) && ((sender as Control).Tag is WindowsUserObject))
                {
                    WindowsUserObject WindowsUser =
                            (WindowsUserObject)((sender as Control).Tag);
                    this.RichTextBoxWindowsUserProperties.Text =
                        WindowsUser.GetPropertyString();
                }
            }

            // Only the available list drives the add-from-list state, and the check count is used
            // instead of the selection.
            if (sender.Equals(this.CheckedListBoxWindowsUserList))
            {
                bool Enabled = this.CheckedListBoxWindowsUserList.CheckedItems.Count > 0;
                this.EnableAddUserFromList(Enabled);
            }
        }

        private void GetWindowsUserList()
        {
            // It take some times to perform this function. 
            this.WindowsUserList = ManagementObjectUtility.GetWindowsUserList();
        }

        /// <summary>
        /// Update content of  WindowsUserList . 
        /// It use ManagementObjectUtility to get a  List object able to generate WindowsUserObject. 
        /// Then the WindowsUserObject is stored into  WindowsUserList . 
        /// </summary>
        protected void UpdateWindowUserList()
        {
            // The busy message is closed in the finally block, so it goes away even when the query
            // throws.
            ClassLibraryBase.ShortMessageWithBusyBar.Show("Querying Windows User List....");

            // We do not allow these events trigger during the period of "UpdateWindowsUserList".
            CheckedListBoxWindowsUserList.SelectedIndexChanged -= new EventHandler(WindowsUserList_SelectedIndexChanged);
            ListBoxOtherWindowsUserList.SelectedIndexChanged -= new EventHandler(WindowsUserList_SelectedIndexChanged);
            ListBoxGrantedWindowsUserList.SelectedIndexChanged -= new EventHandler(WindowsUserList_SelectedIndexChanged);

            try
            {
                // The handlers are detached, so clearing the lists below will not clear the
                // properties text; it is reset here by hand.
                this.RichTextBoxWindowsUserProperties.Text = String.Empty;

                CheckedListBoxWindowsUserList.Items.Clear();
                ListBoxOtherWindowsUserList.Items.Clear();
                ListBoxGrantedWindowsUserList.Items.Clear();

                // It take some times to perform "GetWindowsUserList()". 
                System.Threading.Thread t = new System.Threading.Thread(
                    GetWindowsUserList);
                // Join makes the caller wait until the query has returned, so WindowsUserList is
                // complete before it is read below.
                t.Start();
                t.Join();

                // A null result leaves all three Windows lists empty.
                if (this.WindowsUserList != null)
                {
                    foreach (WindowsUserObject Obj in WindowsUserList)
                    {
                        // The first matching rule wins: a full name containing BUILT-IN or the
                        // guest account goes to the other list, the current user goes to the
                        // granted list, a match with a SQL login also goes to granted, and
                        // anything else can be picked; e.g. CORP\alice with a login CORP\alice is
                        // granted, while CORP\bob without one is available.
                        if (Obj.GetProperty(WindowsUserObject.PropertyNameType.NTFullName).ToUpper().IndexOf("BUILT-IN") >= 0)
                        {
                            ListBoxOtherWindowsUserList.Items.Add(Obj);
                        }
                        else if (Obj.GetProperty(WindowsUserObject.PropertyNameType.AccountName).ToUpper() == "GUEST")
                        {
                            // This is a bloked user.
                            ListBoxOtherWindowsUserList.Items.Add(Obj);
                        }
                        else if ((Obj.GetProperty(WindowsUserObject.PropertyNameType.Domain).ToUpper() == Environment.UserDomainName.ToUpper()) &&
                            (Obj.GetProperty(WindowsUserObject.PropertyNameType.AccountName).ToUpper() == Environment.UserName.ToUpper()))
                        {
                            ListBoxGrantedWindowsUserList.Items.Add(Obj);
                            // The current account also sets the current-login box text and Tag,
                            // which the click handler reads.
                            this.MaskedTextBoxCurrentWindowsLogin.Text = Obj.ToString();
                            this.MaskedTextBoxCurrentWindowsLogin.Tag = Obj;
                        }
                        else
                        {
                            bool IsAdded = false;

                            // Domain and name are compared case-insensitively, and only against
                            // the removable SQL list; logins held in the built-in list or in the
                            // current-login box are not matched here.
                            foreach (SqlMember SqlMemberObject in this.CheckedListBoxSqlUserList.Items)
                            {
                                if ((Obj.GetProperty(WindowsUserObject.PropertyNameType.Domain).ToUpper() == SqlMemberObject.UserDomain.ToUpper()) &&
                                    (Obj.GetProperty(WindowsUserObject.PropertyNameType.AccountName).ToUpper() == SqlMemberObject.UserName.ToUpper()))
                                {
                                    ListBoxGrantedWindowsUserList.Items.Add(Obj);
                                    IsAdded = true;
                                    break;
                                }
                            }

                            if (IsAdded == false)
                            {
                                CheckedListBoxWindowsUserList.Items.Add(Obj);
                            }
                        }
                    }
                }
            }
            catch (Exception ec)
            {
                // After an error the lists may hold only the accounts sorted before the failure.
                ClassLibraryBase.AccessoryLibrary.ShowException(ec);
            }
            finally
            {
                // Reattached in finally so the handlers come back even after a failure.
                CheckedListBoxWindowsUserList.SelectedIndexChanged += new EventHandler(WindowsUserList_SelectedIndexChanged);
                ListBoxOtherWindowsUserList.SelectedIndexChanged += new EventHandler(WindowsUserList_SelectedIndexChanged);
                ListBoxGrantedWindowsUserList.SelectedIndexChanged += new EventHandler(WindowsUserList_SelectedIndexChanged);

                ClassLibraryBase.ShortMessageWithBusyBar.Close();
            }

            // Called after reattaching so the hooks see the rebuilt state; the new list has
            // nothing checked, so add-from-list receives false.
            WindowsUserList_SelectedIndexChanged(this.CheckedListBoxWindowsUserList, new EventArgs());
            MaskedEditBoxWindowsUser_TextChanged(this.MaskedTextBoxWindowsUser, new EventArgs());
        }

        protected void UpdateSqlUserList()
        {
            this.CheckedListBoxSqlUserList.Items.Clear();
            this.ListBoxSqlBuiltInList.Items.Clear();

            if (this.SystemDataBaseCtrl != null)
            {
                foreach (SqlMember SqlMemberObject in
                    this.SystemDataBaseCtrl.GetSqlMemberList())
                {
                    // The first matching rule wins; only accounts that fall through to the last
                    // two branches can be checked for removal.
                    if (SqlMemberObject.UserDomain.ToUpper().IndexOf("BUILTIN") >= 0)
                    {
                        // This is a built-in account. Its name contain a prefix "BUILTIN\".
                        this.ListBoxSqlBuiltInList.Items.Add(SqlMemberObject);
                    }
                    else if (SqlMemberObject.UserDomain.ToUpper().IndexOf(@"NT ") == 0)
                    {
                        // This is a built-in account. Its name contain a prefix like "NT SERVICE\", 
                        // "NT AUTHORITY\" etc.
                        this.ListBoxSqlBuiltInList.Items.Add(SqlMemberObject);
                    }
                    else if (SqlMemberObject.UserName.ToUpper().IndexOf("SQLSERVER") >= 0)
                    {
                        // This is a built-in account. Its name contains "SQLSERVER".
                        this.ListBoxSqlBuiltInList.Items.Add(SqlMemberObject);
                    }
                    else if (SqlMemberObject.UserName == SqlUtility.SqlAccount)
                    {
                        // Without local account authentication, a login whose name is
                        // SqlUtility.SqlAccount is left out of both lists.
                        if (SqlUtility.SqlLocalAccountAuthentication)
                        {
                            // This is a built-in account for SQL Server.
                            this.MaskedTextBoxSqlCurrentLogin.Text = SqlMemberObject.ToString();
                            this.MaskedTextBoxSqlCurrentLogin.Tag = SqlMemberObject;
                            this.ListBoxSqlBuiltInList.Items.Add(SqlMemberObject);
                        }
                    }
                    else if (SqlMemberObject.UserName == "sa")
                    {
                        this.ListBoxSqlBuiltInList.Items.Add(SqlMemberObject);
                    }
                    else if ((SqlMemberObject.UserDomain.ToUpper() == Environment.UserDomainName.ToUpper()) &&
                        (SqlMemberObject.UserName.ToUpper() == Environment.UserName.ToUpper()))
                    {
                        // Under Windows authentication the current user's login appears only in
                        // the current-login box, so it cannot be checked for removal; otherwise it
                        // is listed as removable.
                        if (SqlUtility.SqlWindowsAccountAuthentication)
                        {
                            this.MaskedTextBoxSqlCurrentLogin.Text = SqlMemberObject.ToString();
                            this.MaskedTextBoxSqlCurrentLogin.Tag = SqlMemberObject;
                        }
                        else
                        {
                            this.CheckedListBoxSqlUserList.Items.Add(SqlMemberObject);
                        }
                    }
                    else
                    {
                        this.CheckedListBoxSqlUserList.Items.Add(SqlMemberObject);
                    }
                }
            }

            // The rebuilt list has nothing checked, so the remove hook receives false.
            CheckedListBoxSqlUserList_SelectedIndexChanged(this.CheckedListBoxSqlUserList, new EventArgs());
        }

        /// <summary>
        /// Chooses whether AddSqlUser reads the domain and name boxes or the checked available
        /// Windows accounts.
        /// </summary>
        protected enum AddUserType { FromKeyIn, FromPickList };
        /// <summary>
        /// This method is invoked by subclass. It register members sql server logins , 
        /// and pushes them into the sysadmin role. 
        /// </summary>
        protected void AddSqlUser(AddUserType AddUser)
        {
            // With no controller the method returns without any message.
            if (this.SystemDataBaseCtrl != null)
            {
                try
                {
                    List<WindowsUserObject> WindowsUserObjectList = new List<WindowsUserObject>();
                    List<SqlMember.SqlServerRoleType> sysadminList = new List<SqlMember.SqlServerRoleType>();

                    switch (AddUser)
                    {
                        case AddUserType.FromKeyIn:
                            // These texts are tested untrimmed here, unlike the check that drives
                            // the enable hook.
                            if ((!String.IsNullOrEmpty(ComboBoxWindowsDomain.Text)) &&
                                (!String.IsNullOrEmpty(MaskedTextBoxWindowsUser.Text)))
                            {
                                WindowsUserObject WindowsUserObject =
                                    new WindowsUserObject(ComboBoxWindowsDomain.Text, MaskedTextBoxWindowsUser.Text);
                                WindowsUserObjectList.Add(WindowsUserObject);
                                sysadminList.Add(SqlMember.SqlServerRoleType.sysadmin);
                            }
                            break;
                        case AddUserType.FromPickList:
                            for (int i = 0; i < CheckedListBoxWindowsUserList.CheckedItems.Count; i++)
                            {
                                WindowsUserObjectList.Add((WindowsUserObject)CheckedListBoxWindowsUserList.CheckedItems[i]);
                            }
                            // The sysadmin role is added even when nothing is checked; the count
                            // test below then skips the server call.
                            sysadminList.Add(SqlMember.SqlServerRoleType.sysadmin);
                            break;
                    }

                    // Both lists must be non-empty; e.g. FromKeyIn with an empty user name leaves
                    // both lists empty, and nothing is sent or cleared.
                    if ((WindowsUserObjectList.Count > 0) && (sysadminList.Count > 0))
                    {
                        // One call sends every collected account together with the single sysadmin
                        // role.
                        this.SystemDataBaseCtrl.AddMemberToServerRole(
                            WindowsUserObjectList, sysadminList);

                        // Uncheck all items.
                        for (int i = 0; i < CheckedListBoxWindowsUserList.Items.Count; i++)
                        {
                            // Unchecking by index covers every item, not only the checked ones.
                            CheckedListBoxWindowsUserList.SetItemChecked(i, false);
                        }

                        // Clear content in text box.
                        MaskedTextBoxWindowsUser.Text = String.Empty;

                        // Resresh CheckedListBoxSqlMemberList object.
                        UpdateSqlUserList();
                        // The Windows lists are not rebuilt here, so newly added accounts stay in
                        // the available list until UpdateWindowUserList runs again.
                        WindowsUserList_SelectedIndexChanged(this.CheckedListBoxWindowsUserList, new EventArgs());
                        MaskedEditBoxWindowsUser_TextChanged(this.MaskedTextBoxWindowsUser, new EventArgs());
                    }
                }
                catch (Exception ec)
                {
                    ClassLibraryBase.AccessoryLibrary.ShowException(ec);
                }
            }
        }

        /// <summary>
        /// Only logins in the removable checked list can be dropped; built-in logins and the one
        /// shown in the current-login box never appear there.
        /// </summary>
        protected void RemoveSqlUser()
        {
            if (this.SystemDataBaseCtrl != null)
            {
                if (CheckedListBoxSqlUserList.CheckedItems.Count > 0)
                {
                    try
                    {
                        List<SqlMember> SqlMemberList = new List<SqlMember>();

                        for (int i = 0; i < this.CheckedListBoxSqlUserList.CheckedItems.Count; i++)
                        {
                            // Checked items are copied into a list before the drop, because
                            // UpdateSqlUserList clears the control afterwards.
                            SqlMemberList.Add((SqlMember)this.CheckedListBoxSqlUserList.CheckedItems[i]);
                        }

                        // Drop sql member on database server.
                        SystemDataBaseCtrl.DropSqlMember(SqlMemberList);

                        // Refresh CheckedListBoxSqlMemberList object.
                        UpdateSqlUserList();
                        // As with adding, the Windows lists are not rebuilt, so dropped accounts
                        // stay in the granted list until UpdateWindowUserList runs.
                        this.WindowsUserList_SelectedIndexChanged(this.CheckedListBoxWindowsUserList, new EventArgs());
                        this.MaskedEditBoxWindowsUser_TextChanged(this.MaskedTextBoxWindowsUser, new EventArgs());
                    }
                    catch (Exception ec)
                    {
                        // When the drop throws, the refresh steps above are skipped and the lists
                        // keep their old contents.
                        ClassLibraryBase.AccessoryLibrary.ShowException(ec);
                    }
                }
            }
        }
    }
}

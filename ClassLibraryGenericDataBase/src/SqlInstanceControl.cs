/*
 * Provides a user control that lists SQL Server instance names from the registry or WMI, opens one
 * connection to the chosen instance with Windows or SQL Server authentication, and shows that
 * server's databases as a checkable tree. Init fills the instance combo box. The login button then
 * calls BuildConnection, which creates the shared connection, DataSet and table control. It next
 * calls BuildDataBaseTree, which turns the database file rows into one node per database, each
 * tagged with a DataBaseInfo. Callers read those tags through SelectedDataBaseList or
 * AllDataBaseList and hand them to Attach or Detach over the same open connection. CloseConnection
 * releases all shared state and raises OnConnectionChanged.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;
using System.IO;
using System.Data.Sql;
using ClassLibraryBase;
using System.Data.SqlClient;

namespace ClassLibraryGenericDataBase
    {
    public class SqlInstanceControl : UserControlBase
        {
        /// <summary>
        /// Selects which source GetServerInstances reads instance names from.
        /// </summary>
        enum SqlInstanceQueryType { WMI_SqlInstanceQuery, SqlDataSourceEnumerator, WindowsRegistry }
        /// <summary>
        /// Shared connection: non-null only between a successful BuildConnection and the next
        /// CloseConnection, and every server operation here checks that it is open.
        /// </summary>
        SqlConnection DataBaseConnection = null;
        /// <summary>
        /// Created in BuildConnection together with SqlDataBasesTableCtrl, which loads database
        /// file rows into it; both are released in CloseConnection.
        /// </summary>
        DataSet ThisDataSet = null;
        SqlDataBasesTableControl SqlDataBasesTableCtrl = null;
        /// <summary>
        /// Top node of the tree. Its direct children are the database nodes carrying DataBaseInfo
        /// tags; the folder and file nodes sit one level lower.
        /// </summary>
        TreeNode Root = null;
        public bool IsConnected { get {  return DataBaseConnection != null && DataBaseConnection.State == ConnectionState.Open; } }
        /// <summary>
        /// Walks only Root's direct children, so the file nodes under each database are never
        /// returned, and it keeps only checked nodes. Returns an empty list when not connected or
        /// before any tree has been built.
        /// </summary>
        public List<DataBaseInfo> SelectedDataBaseList
            {
            get
                {
                List<DataBaseInfo> Ret = new List<DataBaseInfo>();
                if (IsConnected && Root != null)
                    for (TreeNode Node = Root.FirstNode; Node != null; Node = Node.NextNode)
                        if (Node.Checked && Node.Tag is DataBaseInfo)
                            Ret.Add((DataBaseInfo)Node.Tag); 
                return Ret;
                }
            }
        /// <summary>
        /// Same walk as SelectedDataBaseList but ignores check state, returning every database node
        /// currently shown, so the filter checkbox limits it too.
        /// </summary>
        public List<DataBaseInfo> AllDataBaseList
            {
            get
                {
                List<DataBaseInfo> Ret = new List<DataBaseInfo>();
                if (IsConnected && Root != null)
                    for (TreeNode Node = Root.FirstNode; Node != null; Node = Node.NextNode)
                        if (Node.Tag is DataBaseInfo)
                            Ret.Add((DataBaseInfo)Node.Tag); 
                return Ret;
                }
            }
        public string UserID { get { return MaskedTextBoxLogin.Text; } set { MaskedTextBoxLogin.Text = value; } }
        public string Password { get { return MaskedTextBoxPWD.Text; } set { MaskedTextBoxPWD.Text = value; } }
        public bool TreeNodeCheckBoxes { get { return TreeViewDataBase.CheckBoxes; } set { TreeViewDataBase.CheckBoxes = value; } }
        /// <summary>
        /// Detaches each listed database over the open connection and stores the boolean from
        /// ExecSQL.Detach in Detached. When not connected nothing runs, and the flags keep their
        /// previous values.
        /// </summary>
        public void Detach(List<DataBaseInfo> DataBaseList)
            {
            if (IsConnected)
                {
                ExecSQL SQL = new ExecSQL(DataBaseConnection);
                for (int Index = 0; Index < DataBaseList.Count; Index++)
                    {
                    DataBaseInfo Item = DataBaseList[Index];
                    Item.Detached = SQL.Detach(Item.DataBaseName);
                    }
                }
            }
        public void Detach(DataBaseInfo Item)
            {
            if (IsConnected)
                {
                ExecSQL SQL = new ExecSQL(DataBaseConnection);
                Item.Detached = SQL.Detach(Item.DataBaseName);
                }
            }
        /// <summary>
        /// Rebuilds each data file path from FolderName and SqlFileName, e.g. C:\Data plus
        /// Sales.mdf gives C:\Data\Sales.mdf. Detached is set to the negated attach result, so a
        /// failed attach leaves the item marked as detached.
        /// </summary>
        public void Attach(List<DataBaseInfo> DataBaseList)
            {
            if (IsConnected)
                {
                ExecSQL SQL = new ExecSQL(DataBaseConnection);
                for (int Index = 0; Index < DataBaseList.Count; Index++)
                    {
                    DataBaseInfo Item = DataBaseList[Index];
                    Item.Detached = !SQL.Attach(Item.DataBaseName, Path.Combine(Item.FolderName, Item.SqlFileName));
                    }
                }
            }
        public void Attach(DataBaseInfo Item)
            {
            if (IsConnected)
                {
                ExecSQL SQL = new ExecSQL(DataBaseConnection);
                Item.Detached = !SQL.Attach(Item.DataBaseName, Path.Combine(Item.FolderName, Item.SqlFileName));
                }
            }
        /// <summary>
        /// Reloads the database rows from the server and redraws the tree; check marks are not kept
        /// because every node is recreated.
        /// </summary>
        public void RefreshTree()
            {
            BuildDataBaseTree();
            }
        /// <summary>
        /// Raised by CloseConnection on every call, even when nothing was open, and by
        /// BuildConnection after a connection opens.
        /// </summary>
        public event EventHandler OnConnectionChanged = null;
        /// <summary>
        /// Collects instance names from one source, then replaces the combo box items with
        /// MachineName\Instance strings built by Path.Combine; for example, machine HOST and
        /// instance SQLEXPRESS give HOST\SQLEXPRESS.
        /// </summary>
        private void GetServerInstances(SqlInstanceQueryType QueryType)
            {
            List<string> InstanceList = new List<string>(); 
            switch (QueryType)
                {
                case SqlInstanceQueryType.WMI_SqlInstanceQuery:
                    // WMI results are added without a duplicate check, unlike the other two
                    // sources.
                    foreach (SqlInstanceInfo SQL in SqlInstanceQuery.EnumerateSQLInstances())
                        InstanceList.Add(SQL.InstanceName);
                    break;
                case SqlInstanceQueryType.SqlDataSourceEnumerator:
                    // Rows with a null or empty InstanceName are skipped, and any exception while
                    // reading a row is ignored, so one bad row does not stop the loop.
                    foreach (DataRow RowEntry in SqlDataSourceEnumerator.Instance.GetDataSources().Rows)
                        {
                        try
                            {
                            if (RowEntry["InstanceName"] != null)
                                {
                                String Instance = RowEntry["InstanceName"].ToString();
                                if (!string.IsNullOrEmpty(Instance) && InstanceList.IndexOf(Instance) < 0)
                                    InstanceList.Add(Instance);
                                }
                            }
                        catch
                            {
                            }
                        }
                    break;
                case SqlInstanceQueryType.WindowsRegistry:
                    // Reads both the native and the 32-bit registry views; a value is used only if
                    // it comes back as a string array, and names found in both views are added
                    // once.
                    object Instance1 = RegistryLibrary.GetRegistryItemValue(@"SOFTWARE\Microsoft\Microsoft SQL Server", "InstalledInstances");
                    object Instance2 = RegistryLibrary.GetRegistryItemValue(@"SOFTWARE\Wow6432Node\Microsoft\Microsoft SQL Server", "InstalledInstances");
                    if (Instance1 is string[])
                        foreach (string SQL in Instance1 as string[])
                            if (InstanceList.IndexOf(SQL) < 0)
                                InstanceList.Add(SQL);
                    if (Instance2 is string[])
                        foreach (string SQL in Instance2 as string[])
                            if (InstanceList.IndexOf(SQL) < 0)
                                InstanceList.Add(SQL);
                    break;
                }
            // The list is cleared only after a query succeeds, so if a query throws, Init's catch
            // leaves the previous items in place.
            ComboBoxSqlInstance.Items.Clear();
            foreach(string Value in InstanceList)
                ComboBoxSqlInstance.Items.Add(Path.Combine(Environment.MachineName, Value));
            }
        /// <summary>
        /// Fills the instance list behind a busy message, which is closed in finally even when the
        /// query fails. It is not called from the constructor, so the host must call it once, and
        /// it runs again when the query radio buttons change.
        /// </summary>
        public void Init()
            {
            ShortMessageWithBusyBar.Show("Retrieving SQL Instance Information");
            try
                {
                // The registry source wins if checked; WMI is queried only when its button is
                // checked instead.
                if(RadioButtonRegistry.Checked)
                    GetServerInstances(SqlInstanceQueryType.WindowsRegistry);
                else
                    if (RadioButtonWMI.Checked)
                        GetServerInstances(SqlInstanceQueryType.WMI_SqlInstanceQuery);
                }
            catch
                {
                }
            finally
                {
                ShortMessageWithBusyBar.Close();
                }
            }
        public SqlInstanceControl()
            {
            InitializeComponent();
            // Keeps the password-mask toggle hidden, so the password box stays masked as the
            // designer sets it.
            CheckBoxHide.Visible = false;
            }
        public override void SyncControlColor()
            {
            base.SyncControlColor();
            NativeDllImport.SyncButton(this);
            }
        /// <summary>
        /// Credential fields are editable only under SQL Server authentication.
        /// </summary>
        private void RadioButtonAuthentication_CheckedChanged(object sender, EventArgs e)
            {
            MaskedTextBoxLogin.Enabled = RadioButtonSqlAuthentication.Checked;
            MaskedTextBoxPWD.Enabled = RadioButtonSqlAuthentication.Checked;
            CheckBoxHide.Enabled = RadioButtonSqlAuthentication.Checked;
            }
        private void ComboBoxSqlInstance_TextChanged(object sender, EventArgs e)
            {
            // The combo is a drop-down list, so its text is always a listed instance or empty, and
            // login needs a non-blank value.
            VistaButtonLogin.Enabled = !string.IsNullOrWhiteSpace(ComboBoxSqlInstance.Text);
            }
        private void VistaButtonRefresh_Click(object sender, EventArgs e)
            {
            BuildDataBaseTree();
            }
        private void CheckBoxFilter_CheckedChanged(object sender, EventArgs e)
            {
            BuildDataBaseTree();
            }
        /// <summary>
        /// Acts as a login/logout toggle. Any existing connection and the tree are cleared first. A
        /// pressed button then just pops up, which is a logout. Otherwise a new connection is
        /// tried, and the button stays down only if it succeeds.
        /// </summary>
        private void VistaButtonLogin_Click(object sender, EventArgs e)
            {
            GroupBoxSqlInstance.Text = "Server";
            CloseConnection();
            TreeViewDataBase.Nodes.Clear();
            if (VistaButtonLogin.Down)
                VistaButtonLogin.Down = false;
            else
                {
                if (BuildConnection())
                    {
                    GroupBoxSqlInstance.Text = "Logged In";
                    BuildDataBaseTree();
                    VistaButtonLogin.Down = true;
                    }
                else
                    {
                    GroupBoxSqlInstance.Text = "Login Failed";
                    VistaButtonLogin.Down = false;
                    }
                }
            // While logged in, the instance and the authentication mode are locked, so they always
            // match the open connection; only Refresh is enabled.
            VistaButtonRefresh.Enabled = VistaButtonLogin.Down;
            RadioButtonSqlAuthentication.Enabled = !VistaButtonLogin.Down;
            RadioButtonWindowsAuthentication.Enabled = !VistaButtonLogin.Down;
            // Credential boxes need both conditions: not logged in and SQL Server authentication
            // selected.
            MaskedTextBoxLogin.Enabled = RadioButtonSqlAuthentication.Enabled && RadioButtonSqlAuthentication.Checked;
            MaskedTextBoxPWD.Enabled = RadioButtonSqlAuthentication.Enabled && RadioButtonSqlAuthentication.Checked;
            ComboBoxSqlInstance.Enabled = !VistaButtonLogin.Down;
            }
        /// <summary>
        /// Releases the table control first, then clears and disposes each DataSet table, then
        /// closes the connection. It runs safely when nothing exists yet, because each step checks
        /// for null.
        /// </summary>
        private void CloseConnection()
            {
            if (SqlDataBasesTableCtrl != null)
                {
                SqlDataBasesTableCtrl.Dispose();
                SqlDataBasesTableCtrl = null;
                }
            if (ThisDataSet != null)
                {
                for (int Index = 0; Index < ThisDataSet.Tables.Count; Index++)
                    {
                    ThisDataSet.Tables[Index].Clear();
                    ThisDataSet.Tables[Index].Dispose();
                    }
                ThisDataSet.Tables.Clear();
                ThisDataSet.Dispose();
                ThisDataSet = null;
                }
            if (DataBaseConnection != null)
                {
                DataBaseConnection.Close();
                DataBaseConnection.Dispose();
                DataBaseConnection = null;
                }
            if (OnConnectionChanged != null)
                OnConnectionChanged.Invoke(this, new EventArgs());
            }
        /// <summary>
        /// Returns false without touching any state for a blank instance name. Otherwise it builds
        /// the connection string from the selected authentication mode and opens it.
        /// </summary>
        private bool BuildConnection()
            {
            if (!string.IsNullOrWhiteSpace(ComboBoxSqlInstance.Text))
                {
                try
                    {
                    SqlConnectionStringBuilder Builder = new SqlConnectionStringBuilder();
                    Builder.DataSource = ComboBoxSqlInstance.Text;
                    // If neither authentication button is checked, IntegratedSecurity keeps the
                    // builder's default.
                    if (RadioButtonSqlAuthentication.Checked)
                        {
                        Builder.IntegratedSecurity = false;
                        Builder.UserID = MaskedTextBoxLogin.Text;
                        Builder.Password = MaskedTextBoxPWD.Text;
                        }
                    else
                        if (RadioButtonWindowsAuthentication.Checked)
                            Builder.IntegratedSecurity = true;
                    // The field is assigned before Open, so a connection whose Open throws can
                    // still be disposed by CloseConnection below.
                    DataBaseConnection = new SqlConnection(Builder.ConnectionString);
                    DataBaseConnection.Open();
                    }
                catch
                    {
                    }
                // Open failures are swallowed above, so success is judged only by the connection
                // state. This local variable hides the property of the same name.
                bool IsConnected = DataBaseConnection != null && DataBaseConnection.State == ConnectionState.Open;
                if (IsConnected)
                    {
                    ThisDataSet = new DataSet();
                    SqlDataBasesTableCtrl = new SqlDataBasesTableControl(DataBaseConnection, ThisDataSet);
                    if (OnConnectionChanged != null)
                        OnConnectionChanged.Invoke(this, new EventArgs());
                    }
                else
                    CloseConnection();
                return IsConnected;
                }
            else
                return false;
            }
        /// <summary>
        /// Always clears the tree and recreates Root, even when disconnected, so Root is non-null
        /// after any call.
        /// </summary>
        private void BuildDataBaseTree()
            {
            TreeViewDataBase.Nodes.Clear();
            Root = TreeViewDataBase.Nodes.Add("DataBases");
            if (DataBaseConnection != null && DataBaseConnection.State == ConnectionState.Open)
                {
                // Expects each database's rows in order, data file before log file, because a log
                // row attaches to the most recent data-file node.
                DataTable TableEntries = SqlDataBasesTableCtrl.LoadTable();
                TreeNode LastDataBaseNode = null;
                for (int RowEntry = 0; RowEntry < TableEntries.Rows.Count; RowEntry++)
                    {
                    string DataBaseName = TableEntries.Rows[RowEntry][SqlDataBasesTableControl.FieldName.Name.ToString()].ToString();
                    // With the filter checked, only names beginning with the fixed prefix, at
                    // index 0, are shown.
                    if (!CheckBoxFilter.Checked || DataBaseName.IndexOf("DORTEVIK_") == 0)
                        {
                        string TypeID = TableEntries.Rows[RowEntry][SqlDataBasesTableControl.FieldName.Type.ToString()].ToString();
                        // A Type "0" row starts a database node with folder and file children. For
                        // example, a physical name of C:\Data\A.mdf yields FolderName C:\Data and
                        // SqlFileName A.mdf.
                        if (TypeID == "0")
                            {
                            LastDataBaseNode = Root.Nodes.Add(DataBaseName);
                            DataBaseInfo Info = new DataBaseInfo();
                            Info.DataBaseName = DataBaseName;
                            string PhysicalName = TableEntries.Rows[RowEntry][SqlDataBasesTableControl.FieldName.Physical_Name.ToString()].ToString();
                            Info.FolderName = Path.GetDirectoryName(PhysicalName);
                            Info.SqlFileName = Path.GetFileName(PhysicalName);
                            LastDataBaseNode.Tag = Info;
                            LastDataBaseNode.Nodes.Add(Info.FolderName);
                            LastDataBaseNode.Nodes.Add(Info.SqlFileName);
                            }
                        // A Type "1" row adds the log file name to the pending node. Resetting
                        // LastDataBaseNode afterwards means any further Type "1" rows before the
                        // next Type "0" row are ignored.
                        if (TypeID == "1" && LastDataBaseNode != null)
                            {
                            string LogFileName = Path.GetFileName(TableEntries.Rows[RowEntry][SqlDataBasesTableControl.FieldName.Physical_Name.ToString()].ToString());
                            LastDataBaseNode.Nodes.Add(LogFileName);
                            if (LastDataBaseNode.Tag is DataBaseInfo)
                                {
                                DataBaseInfo Info = ((DataBaseInfo)LastDataBaseNode.Tag);
                                Info.LogFileName = LogFileName;
                                LastDataBaseNode.Tag = Info;
                                }
                            LastDataBaseNode = null;
                            }
                        }
                    }
                Root.Expand();
                }
            }
        /// <summary>
        /// Keeps Root in step with its children. Checking Root sets every database node to match,
        /// while any other change checks Root only if all direct children are checked; for example,
        /// two of three checked leaves Root unchecked.
        /// </summary>
        private void TreeViewDataBase_AfterCheck(object sender, TreeViewEventArgs e)
            {
            // Unsubscribed so that the Checked assignments below do not re-enter this handler;
            // finally re-subscribes it even if an exception occurs.
            TreeViewDataBase.AfterCheck -= new TreeViewEventHandler(TreeViewDataBase_AfterCheck);
            try
                {
                if (e.Node == Root)
                    for (TreeNode Node = Root.FirstNode; Node != null; Node = Node.NextNode)
                        Node.Checked = Root.Checked;
                else
                    {
                    bool Value = true;
                    for (TreeNode Node = Root.FirstNode; Node != null; Node = Node.NextNode)
                        {
                        Value = Value && Node.Checked;
                        if (!Value)
                            break;
                        }
                    Root.Checked = Value;
                    }
                }
            catch
                {
                }
            finally
                {
                TreeViewDataBase.AfterCheck += new TreeViewEventHandler(TreeViewDataBase_AfterCheck);
                }
            }
        private void CheckBoxHide_CheckedChanged(object sender, EventArgs e)
            {
            MaskedTextBoxPWD.UseSystemPasswordChar = CheckBoxHide.Checked;
            }
        private void RadioButtonSqlQuery_CheckedChanged(object sender, EventArgs e)
            {
            Init();
            }
        /// <summary>
        /// The tree uses owner-draw text mode, and this handler hands every node back to default
        /// drawing.
        /// </summary>
        private void TreeViewDataBase_DrawNode(object sender, DrawTreeNodeEventArgs e)
            {
            e.DrawDefault = true;
            }
        /// <summary>
        /// Disposes designer components only; the database connection is released through
        /// CloseConnection.
        /// </summary>
        protected override void Dispose(bool disposing)
            {
            if (disposing && (components != null))
                components.Dispose();
            base.Dispose(disposing);
            }
        #region Component Designer generated code
        private System.ComponentModel.IContainer components = null;
        private GroupBox GroupBoxSqlInstance;
        private MaskedTextBox MaskedTextBoxPWD;
        private Label LabelPWD;
        private MaskedTextBox MaskedTextBoxLogin;
        private Label LabelLogin;
        private RadioButton RadioButtonSqlAuthentication;
        private RadioButton RadioButtonWindowsAuthentication;
        private ComboBox ComboBoxSqlInstance;
        private VistaButton VistaButtonLogin;
        private GroupBox GroupBoxDataBase;
        private TreeView TreeViewDataBase;
        private VistaButton VistaButtonRefresh;
        private CheckBox CheckBoxFilter;
        private CheckBox CheckBoxHide;
        private Panel PanelSqlQuery;
        private RadioButton RadioButtonWMI;
        private RadioButton RadioButtonRegistry;
        private Label LabelSqlQuery;

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
            {
            this.GroupBoxSqlInstance = new System.Windows.Forms.GroupBox();
            this.CheckBoxHide = new System.Windows.Forms.CheckBox();
            this.VistaButtonLogin = new ClassLibraryBase.VistaButton();
            this.MaskedTextBoxPWD = new System.Windows.Forms.MaskedTextBox();
            this.LabelPWD = new System.Windows.Forms.Label();
            this.MaskedTextBoxLogin = new System.Windows.Forms.MaskedTextBox();
            this.LabelLogin = new System.Windows.Forms.Label();
            this.RadioButtonSqlAuthentication = new System.Windows.Forms.RadioButton();
            this.RadioButtonWindowsAuthentication = new System.Windows.Forms.RadioButton();
            this.ComboBoxSqlInstance = new System.Windows.Forms.ComboBox();
            this.PanelSqlQuery = new System.Windows.Forms.Panel();
            this.RadioButtonRegistry = new System.Windows.Forms.RadioButton();
            this.RadioButtonWMI = new System.Windows.Forms.RadioButton();
            this.LabelSqlQuery = new System.Windows.Forms.Label();
            this.GroupBoxDataBase = new System.Windows.Forms.GroupBox();
            this.CheckBoxFilter = new System.Windows.Forms.CheckBox();
            this.VistaButtonRefresh = new ClassLibraryBase.VistaButton();
            this.TreeViewDataBase = new System.Windows.Forms.TreeView();
            this.GroupBoxSqlInstance.SuspendLayout();
            this.PanelSqlQuery.SuspendLayout();
            this.GroupBoxDataBase.SuspendLayout();
            this.SuspendLayout();
            // 
            // GroupBoxSqlInstance
            // 
            this.GroupBoxSqlInstance.Controls.Add(this.CheckBoxHide);
            this.GroupBoxSqlInstance.Controls.Add(this.VistaButtonLogin);
            this.GroupBoxSqlInstance.Controls.Add(this.MaskedTextBoxPWD);
            this.GroupBoxSqlInstance.Controls.Add(this.LabelPWD);
            this.GroupBoxSqlInstance.Controls.Add(this.MaskedTextBoxLogin);
            this.GroupBoxSqlInstance.Controls.Add(this.LabelLogin);
            this.GroupBoxSqlInstance.Controls.Add(this.RadioButtonSqlAuthentication);
            this.GroupBoxSqlInstance.Controls.Add(this.RadioButtonWindowsAuthentication);
            this.GroupBoxSqlInstance.Controls.Add(this.ComboBoxSqlInstance);
            this.GroupBoxSqlInstance.Controls.Add(this.PanelSqlQuery);
            this.GroupBoxSqlInstance.Dock = System.Windows.Forms.DockStyle.Top;
            this.GroupBoxSqlInstance.Location = new System.Drawing.Point(0, 0);
            this.GroupBoxSqlInstance.Name = "GroupBoxSqlInstance";
            this.GroupBoxSqlInstance.Size = new System.Drawing.Size(325, 167);
            this.GroupBoxSqlInstance.TabIndex = 0;
            this.GroupBoxSqlInstance.TabStop = false;
            this.GroupBoxSqlInstance.Text = "Server";
            // 
            // CheckBoxHide
            // 
            this.CheckBoxHide.AutoSize = true;
            this.CheckBoxHide.Checked = true;
            this.CheckBoxHide.CheckState = System.Windows.Forms.CheckState.Checked;
            this.CheckBoxHide.Enabled = false;
            this.CheckBoxHide.Location = new System.Drawing.Point(181, 136);
            this.CheckBoxHide.Name = "CheckBoxHide";
            this.CheckBoxHide.Size = new System.Drawing.Size(77, 17);
            this.CheckBoxHide.TabIndex = 8;
            this.CheckBoxHide.Text = "Hide PWD";
            this.CheckBoxHide.UseVisualStyleBackColor = true;
            this.CheckBoxHide.Visible = false;
            this.CheckBoxHide.CheckedChanged += new System.EventHandler(this.CheckBoxHide_CheckedChanged);
            // 
            // VistaButtonLogin
            // 
            this.VistaButtonLogin.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.VistaButtonLogin.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.VistaButtonLogin.BackColor = System.Drawing.Color.Transparent;
            this.VistaButtonLogin.BaseColor = System.Drawing.Color.DimGray;
            this.VistaButtonLogin.ButtonText = "Login";
            this.VistaButtonLogin.ButtonTextDown = "Logout";
            this.VistaButtonLogin.CornerRadius = 0;
            this.VistaButtonLogin.Enabled = false;
            this.VistaButtonLogin.FollowThemeColorTone = true;
            this.VistaButtonLogin.FontDisabled = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            this.VistaButtonLogin.FontEnabled = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.VistaButtonLogin.ForeColorDisabled = System.Drawing.Color.DarkGray;
            this.VistaButtonLogin.ForeColorDown = System.Drawing.Color.Maroon;
            this.VistaButtonLogin.ForeColorDownDisabled = System.Drawing.Color.DarkGray;
            this.VistaButtonLogin.GlowColor = System.Drawing.Color.FromArgb(((int)(((byte)(200)))), ((int)(((byte)(200)))), ((int)(((byte)(200)))));
            this.VistaButtonLogin.HintText = "";
            this.VistaButtonLogin.Location = new System.Drawing.Point(244, 66);
            this.VistaButtonLogin.Name = "VistaButtonLogin";
            this.VistaButtonLogin.OptionalButtonText = null;
            this.VistaButtonLogin.OptionalTextAlign = System.Drawing.ContentAlignment.BottomRight;
            this.VistaButtonLogin.OptionalTextColor = System.Drawing.Color.DarkGray;
            this.VistaButtonLogin.OptionalTextFont = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            this.VistaButtonLogin.Size = new System.Drawing.Size(75, 36);
            this.VistaButtonLogin.SyncButtonForeColor = true;
            this.VistaButtonLogin.TabIndex = 7;
            this.VistaButtonLogin.Click += new System.EventHandler(this.VistaButtonLogin_Click);
            // 
            // MaskedTextBoxPWD
            // 
            this.MaskedTextBoxPWD.Enabled = false;
            this.MaskedTextBoxPWD.Location = new System.Drawing.Point(75, 134);
            this.MaskedTextBoxPWD.Name = "MaskedTextBoxPWD";
            this.MaskedTextBoxPWD.Size = new System.Drawing.Size(100, 20);
            this.MaskedTextBoxPWD.TabIndex = 6;
            this.MaskedTextBoxPWD.Text = "YOUR_PASSWORD";
            this.MaskedTextBoxPWD.UseSystemPasswordChar = true;
            // 
            // LabelPWD
            // 
            this.LabelPWD.AutoSize = true;
            this.LabelPWD.Location = new System.Drawing.Point(25, 137);
            this.LabelPWD.Name = "LabelPWD";
            this.LabelPWD.Size = new System.Drawing.Size(36, 13);
            this.LabelPWD.TabIndex = 5;
            this.LabelPWD.Text = "PWD:";
            // 
            // MaskedTextBoxLogin
            // 
            this.MaskedTextBoxLogin.Enabled = false;
            this.MaskedTextBoxLogin.Location = new System.Drawing.Point(75, 108);
            this.MaskedTextBoxLogin.Name = "MaskedTextBoxLogin";
            this.MaskedTextBoxLogin.Size = new System.Drawing.Size(100, 20);
            this.MaskedTextBoxLogin.TabIndex = 4;
            this.MaskedTextBoxLogin.Text = "sa";
            // 
            // LabelLogin
            // 
            this.LabelLogin.AutoSize = true;
            this.LabelLogin.Location = new System.Drawing.Point(25, 111);
            this.LabelLogin.Name = "LabelLogin";
            this.LabelLogin.Size = new System.Drawing.Size(36, 13);
            this.LabelLogin.TabIndex = 3;
            this.LabelLogin.Text = "Login:";
            // 
            // RadioButtonSqlAuthentication
            // 
            this.RadioButtonSqlAuthentication.AutoSize = true;
            this.RadioButtonSqlAuthentication.Dock = System.Windows.Forms.DockStyle.Top;
            this.RadioButtonSqlAuthentication.Location = new System.Drawing.Point(3, 79);
            this.RadioButtonSqlAuthentication.Name = "RadioButtonSqlAuthentication";
            this.RadioButtonSqlAuthentication.Padding = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.RadioButtonSqlAuthentication.Size = new System.Drawing.Size(319, 21);
            this.RadioButtonSqlAuthentication.TabIndex = 2;
            this.RadioButtonSqlAuthentication.Text = "SQL Server Authentication";
            this.RadioButtonSqlAuthentication.UseVisualStyleBackColor = true;
            this.RadioButtonSqlAuthentication.CheckedChanged += new System.EventHandler(this.RadioButtonAuthentication_CheckedChanged);
            // 
            // RadioButtonWindowsAuthentication
            // 
            this.RadioButtonWindowsAuthentication.AutoSize = true;
            this.RadioButtonWindowsAuthentication.Checked = true;
            this.RadioButtonWindowsAuthentication.Dock = System.Windows.Forms.DockStyle.Top;
            this.RadioButtonWindowsAuthentication.Location = new System.Drawing.Point(3, 58);
            this.RadioButtonWindowsAuthentication.Name = "RadioButtonWindowsAuthentication";
            this.RadioButtonWindowsAuthentication.Padding = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.RadioButtonWindowsAuthentication.Size = new System.Drawing.Size(319, 21);
            this.RadioButtonWindowsAuthentication.TabIndex = 1;
            this.RadioButtonWindowsAuthentication.TabStop = true;
            this.RadioButtonWindowsAuthentication.Text = "Windows Authentication";
            this.RadioButtonWindowsAuthentication.UseVisualStyleBackColor = true;
            this.RadioButtonWindowsAuthentication.CheckedChanged += new System.EventHandler(this.RadioButtonAuthentication_CheckedChanged);
            // 
            // ComboBoxSqlInstance
            // 
            this.ComboBoxSqlInstance.Dock = System.Windows.Forms.DockStyle.Top;
            this.ComboBoxSqlInstance.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ComboBoxSqlInstance.FormattingEnabled = true;
            this.ComboBoxSqlInstance.Location = new System.Drawing.Point(3, 37);
            this.ComboBoxSqlInstance.Name = "ComboBoxSqlInstance";
            this.ComboBoxSqlInstance.Size = new System.Drawing.Size(319, 21);
            this.ComboBoxSqlInstance.TabIndex = 0;
            this.ComboBoxSqlInstance.TextChanged += new System.EventHandler(this.ComboBoxSqlInstance_TextChanged);
            // 
            // PanelSqlQuery
            // 
            this.PanelSqlQuery.Controls.Add(this.RadioButtonRegistry);
            this.PanelSqlQuery.Controls.Add(this.RadioButtonWMI);
            this.PanelSqlQuery.Controls.Add(this.LabelSqlQuery);
            this.PanelSqlQuery.Dock = System.Windows.Forms.DockStyle.Top;
            this.PanelSqlQuery.Location = new System.Drawing.Point(3, 16);
            this.PanelSqlQuery.Name = "PanelSqlQuery";
            this.PanelSqlQuery.Padding = new System.Windows.Forms.Padding(3, 0, 0, 0);
            this.PanelSqlQuery.Size = new System.Drawing.Size(319, 21);
            this.PanelSqlQuery.TabIndex = 9;
            // 
            // RadioButtonRegistry
            // 
            this.RadioButtonRegistry.AutoSize = true;
            this.RadioButtonRegistry.Checked = true;
            this.RadioButtonRegistry.Dock = System.Windows.Forms.DockStyle.Left;
            this.RadioButtonRegistry.Location = new System.Drawing.Point(162, 0);
            this.RadioButtonRegistry.Name = "RadioButtonRegistry";
            this.RadioButtonRegistry.Size = new System.Drawing.Size(63, 21);
            this.RadioButtonRegistry.TabIndex = 0;
            this.RadioButtonRegistry.TabStop = true;
            this.RadioButtonRegistry.Text = "Registry";
            this.RadioButtonRegistry.UseVisualStyleBackColor = true;
            this.RadioButtonRegistry.CheckedChanged += new System.EventHandler(this.RadioButtonSqlQuery_CheckedChanged);
            // 
            // RadioButtonWMI
            // 
            this.RadioButtonWMI.AutoSize = true;
            this.RadioButtonWMI.Dock = System.Windows.Forms.DockStyle.Left;
            this.RadioButtonWMI.Location = new System.Drawing.Point(108, 0);
            this.RadioButtonWMI.Name = "RadioButtonWMI";
            this.RadioButtonWMI.Padding = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.RadioButtonWMI.Size = new System.Drawing.Size(54, 21);
            this.RadioButtonWMI.TabIndex = 1;
            this.RadioButtonWMI.Text = "WMI";
            this.RadioButtonWMI.UseVisualStyleBackColor = true;
            this.RadioButtonWMI.CheckedChanged += new System.EventHandler(this.RadioButtonSqlQuery_CheckedChanged);
            // 
            // LabelSqlQuery
            // 
            this.LabelSqlQuery.Dock = System.Windows.Forms.DockStyle.Left;
            this.LabelSqlQuery.Location = new System.Drawing.Point(3, 0);
            this.LabelSqlQuery.Name = "LabelSqlQuery";
            this.LabelSqlQuery.Size = new System.Drawing.Size(105, 21);
            this.LabelSqlQuery.TabIndex = 2;
            this.LabelSqlQuery.Text = "Query Instances:";
            this.LabelSqlQuery.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // GroupBoxDataBase
            // 
            this.GroupBoxDataBase.Controls.Add(this.CheckBoxFilter);
            this.GroupBoxDataBase.Controls.Add(this.VistaButtonRefresh);
            this.GroupBoxDataBase.Controls.Add(this.TreeViewDataBase);
            this.GroupBoxDataBase.Dock = System.Windows.Forms.DockStyle.Fill;
            this.GroupBoxDataBase.Location = new System.Drawing.Point(0, 167);
            this.GroupBoxDataBase.Name = "GroupBoxDataBase";
            this.GroupBoxDataBase.Size = new System.Drawing.Size(325, 276);
            this.GroupBoxDataBase.TabIndex = 1;
            this.GroupBoxDataBase.TabStop = false;
            this.GroupBoxDataBase.Text = "DataBase";
            // 
            // CheckBoxFilter
            // 
            this.CheckBoxFilter.AutoSize = true;
            this.CheckBoxFilter.Checked = true;
            this.CheckBoxFilter.CheckState = System.Windows.Forms.CheckState.Checked;
            this.CheckBoxFilter.Location = new System.Drawing.Point(6, 19);
            this.CheckBoxFilter.Name = "CheckBoxFilter";
            this.CheckBoxFilter.Size = new System.Drawing.Size(105, 17);
            this.CheckBoxFilter.TabIndex = 2;
            this.CheckBoxFilter.Text = "DORTEVIK_ Prefix Only";
            this.CheckBoxFilter.UseVisualStyleBackColor = true;
            this.CheckBoxFilter.CheckedChanged += new System.EventHandler(this.CheckBoxFilter_CheckedChanged);
            // 
            // VistaButtonRefresh
            // 
            this.VistaButtonRefresh.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.VistaButtonRefresh.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.VistaButtonRefresh.BackColor = System.Drawing.Color.Transparent;
            this.VistaButtonRefresh.BaseColor = System.Drawing.Color.DimGray;
            this.VistaButtonRefresh.ButtonText = "Refresh";
            this.VistaButtonRefresh.ButtonTextDown = "Refresh";
            this.VistaButtonRefresh.CornerRadius = 0;
            this.VistaButtonRefresh.Enabled = false;
            this.VistaButtonRefresh.FollowThemeColorTone = true;
            this.VistaButtonRefresh.FontDisabled = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            this.VistaButtonRefresh.FontEnabled = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.VistaButtonRefresh.ForeColorDisabled = System.Drawing.Color.DarkGray;
            this.VistaButtonRefresh.ForeColorDown = System.Drawing.Color.White;
            this.VistaButtonRefresh.ForeColorDownDisabled = System.Drawing.Color.DarkGray;
            this.VistaButtonRefresh.GlowColor = System.Drawing.Color.FromArgb(((int)(((byte)(200)))), ((int)(((byte)(200)))), ((int)(((byte)(200)))));
            this.VistaButtonRefresh.HintText = "";
            this.VistaButtonRefresh.Location = new System.Drawing.Point(244, 15);
            this.VistaButtonRefresh.Name = "VistaButtonRefresh";
            this.VistaButtonRefresh.OptionalButtonText = null;
            this.VistaButtonRefresh.OptionalTextAlign = System.Drawing.ContentAlignment.BottomRight;
            this.VistaButtonRefresh.OptionalTextColor = System.Drawing.Color.DarkGray;
            this.VistaButtonRefresh.OptionalTextFont = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            this.VistaButtonRefresh.Size = new System.Drawing.Size(75, 25);
            this.VistaButtonRefresh.SyncButtonForeColor = true;
            this.VistaButtonRefresh.TabIndex = 1;
            this.VistaButtonRefresh.Click += new System.EventHandler(this.VistaButtonRefresh_Click);
            // 
            // TreeViewDataBase
            // 
            this.TreeViewDataBase.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.TreeViewDataBase.DrawMode = System.Windows.Forms.TreeViewDrawMode.OwnerDrawText;
            this.TreeViewDataBase.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.TreeViewDataBase.HideSelection = false;
            this.TreeViewDataBase.HotTracking = true;
            this.TreeViewDataBase.Location = new System.Drawing.Point(3, 46);
            this.TreeViewDataBase.Name = "TreeViewDataBase";
            this.TreeViewDataBase.Size = new System.Drawing.Size(319, 224);
            this.TreeViewDataBase.TabIndex = 0;
            this.TreeViewDataBase.AfterCheck += new System.Windows.Forms.TreeViewEventHandler(this.TreeViewDataBase_AfterCheck);
            this.TreeViewDataBase.DrawNode += new System.Windows.Forms.DrawTreeNodeEventHandler(this.TreeViewDataBase_DrawNode);
            // 
            // SqlInstanceControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.GroupBoxDataBase);
            this.Controls.Add(this.GroupBoxSqlInstance);
            this.Name = "SqlInstanceControl";
            this.Size = new System.Drawing.Size(325, 443);
            this.GroupBoxSqlInstance.ResumeLayout(false);
            this.GroupBoxSqlInstance.PerformLayout();
            this.PanelSqlQuery.ResumeLayout(false);
            this.PanelSqlQuery.PerformLayout();
            this.GroupBoxDataBase.ResumeLayout(false);
            this.GroupBoxDataBase.PerformLayout();
            this.ResumeLayout(false);

            }
        #endregion
        }
    }

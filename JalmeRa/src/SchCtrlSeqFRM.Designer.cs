namespace JalmeRa
{
    partial class SchCtrlSeqFRM
    {
        /// <summary>
        /// 必要なデザイナー変数です。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        private System.Windows.Forms.Button ButtonAdd;
        private System.Windows.Forms.Panel PanelTree;
        private System.Windows.Forms.GroupBox GroupBoxSchedules;
        private System.Windows.Forms.GroupBox GroupBoxSerialNumber;
        private System.Windows.Forms.GroupBox GroupBoxPMtype;
        private System.Windows.Forms.ComboBox ComboBoxPMtype;
        private System.Windows.Forms.GroupBox GroupBoxDuration;
        private System.Windows.Forms.Panel PanelEditor1;
        private System.Windows.Forms.GroupBox GroupBoxBlank;
        private System.Windows.Forms.ComboBox ComboBoxBlank;
        private System.Windows.Forms.GroupBox GroupBoxFilterID;
        private System.Windows.Forms.GroupBox GroupBoxStdTemp;
        private System.Windows.Forms.ComboBox ComboBoxStdTemp;
        private System.Windows.Forms.Panel PanelDuration;
        private System.Windows.Forms.Label LabelDurationMinute;
        private System.Windows.Forms.NumericUpDown NumericUpDownDurationMinute;
        private System.Windows.Forms.Label LabelDurationHour;
        private System.Windows.Forms.NumericUpDown NumericUpDownDurationHour;
        private System.Windows.Forms.Label LabelDurationDay;
        private System.Windows.Forms.NumericUpDown NumericUpDownDurationDay;
        private System.Windows.Forms.GroupBox GroupBoxStartTime;
        private System.Windows.Forms.DateTimePicker DateTimePickerStartTime;
        private SchGridViewCtrlSeqFRM SchdGridViewCtrl;
        private System.Windows.Forms.TreeView TreeViewSchedules;
        private System.Windows.Forms.ImageList IconList;
        private System.Windows.Forms.Panel PanelSN;
        private System.Windows.Forms.Panel PanelEventEditor;
        private System.Windows.Forms.ContextMenuStrip ContextMenuStripTree;
        private System.Windows.Forms.ToolStripMenuItem ToolStripMenuItemDelete;
        private JalmeRa.SerialNumberTextBox MaskedTextBoxSerialNumber;
        private System.Windows.Forms.TextBox TextBoxFilterID;
        private System.Windows.Forms.Button ButtonClear;

        /// <summary> 
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージド リソースを破棄する場合は true を、その他の場合は false を指定します。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region コンポーネント デザイナーで生成されたコード

        /// <summary> 
        /// デザイナー サポートに必要なメソッドです。このメソッドの内容を 
        /// コード エディターで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SchCtrlSeqFRM));
            this.GroupBoxSchedules = new System.Windows.Forms.GroupBox();
            this.PanelEditor1 = new System.Windows.Forms.Panel();
            this.ButtonAdd = new System.Windows.Forms.Button();
            this.ButtonClear = new System.Windows.Forms.Button();
            this.GroupBoxDuration = new System.Windows.Forms.GroupBox();
            this.PanelDuration = new System.Windows.Forms.Panel();
            this.LabelDurationMinute = new System.Windows.Forms.Label();
            this.NumericUpDownDurationMinute = new System.Windows.Forms.NumericUpDown();
            this.LabelDurationHour = new System.Windows.Forms.Label();
            this.NumericUpDownDurationHour = new System.Windows.Forms.NumericUpDown();
            this.LabelDurationDay = new System.Windows.Forms.Label();
            this.NumericUpDownDurationDay = new System.Windows.Forms.NumericUpDown();
            this.GroupBoxStartTime = new System.Windows.Forms.GroupBox();
            this.DateTimePickerStartTime = new System.Windows.Forms.DateTimePicker();
            this.GroupBoxBlank = new System.Windows.Forms.GroupBox();
            this.ComboBoxBlank = new System.Windows.Forms.ComboBox();
            this.GroupBoxFilterID = new System.Windows.Forms.GroupBox();
            this.TextBoxFilterID = new System.Windows.Forms.TextBox();
            this.IconList = new System.Windows.Forms.ImageList(this.components);
            this.GroupBoxStdTemp = new System.Windows.Forms.GroupBox();
            this.ComboBoxStdTemp = new System.Windows.Forms.ComboBox();
            this.GroupBoxPMtype = new System.Windows.Forms.GroupBox();
            this.ComboBoxPMtype = new System.Windows.Forms.ComboBox();
            this.PanelTree = new System.Windows.Forms.Panel();
            this.TreeViewSchedules = new System.Windows.Forms.TreeView();
            this.GroupBoxSerialNumber = new System.Windows.Forms.GroupBox();
            this.PanelSN = new System.Windows.Forms.Panel();
            this.MaskedTextBoxSerialNumber = new JalmeRa.SerialNumberTextBox();
            this.PanelEventEditor = new System.Windows.Forms.Panel();
            this.SchdGridViewCtrl = new JalmeRa.SchGridViewCtrlSeqFRM();
            this.ContextMenuStripTree = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.ToolStripMenuItemDelete = new System.Windows.Forms.ToolStripMenuItem();
            this.GroupBoxSchedules.SuspendLayout();
            this.PanelEditor1.SuspendLayout();
            this.GroupBoxDuration.SuspendLayout();
            this.PanelDuration.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.NumericUpDownDurationMinute)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.NumericUpDownDurationHour)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.NumericUpDownDurationDay)).BeginInit();
            this.GroupBoxStartTime.SuspendLayout();
            this.GroupBoxBlank.SuspendLayout();
            this.GroupBoxFilterID.SuspendLayout();
            this.GroupBoxStdTemp.SuspendLayout();
            this.GroupBoxPMtype.SuspendLayout();
            this.PanelTree.SuspendLayout();
            this.GroupBoxSerialNumber.SuspendLayout();
            this.PanelSN.SuspendLayout();
            this.PanelEventEditor.SuspendLayout();
            this.ContextMenuStripTree.SuspendLayout();
            this.SuspendLayout();
            // 
            // GroupBoxSchedules
            // 
            this.GroupBoxSchedules.Controls.Add(this.PanelEditor1);
            this.GroupBoxSchedules.Dock = System.Windows.Forms.DockStyle.Top;
            this.GroupBoxSchedules.Location = new System.Drawing.Point(0, 68);
            this.GroupBoxSchedules.Name = "GroupBoxSchedules";
            this.GroupBoxSchedules.Padding = new System.Windows.Forms.Padding(3, 6, 3, 3);
            this.GroupBoxSchedules.Size = new System.Drawing.Size(950, 71);
            this.GroupBoxSchedules.TabIndex = 2;
            this.GroupBoxSchedules.TabStop = false;
            this.GroupBoxSchedules.Text = "New Event";
            // 
            // PanelEditor1
            // 
            this.PanelEditor1.Controls.Add(this.ButtonAdd);
            this.PanelEditor1.Controls.Add(this.ButtonClear);
            this.PanelEditor1.Controls.Add(this.GroupBoxDuration);
            this.PanelEditor1.Controls.Add(this.GroupBoxStartTime);
            this.PanelEditor1.Controls.Add(this.GroupBoxBlank);
            this.PanelEditor1.Controls.Add(this.GroupBoxFilterID);
            this.PanelEditor1.Dock = System.Windows.Forms.DockStyle.Top;
            this.PanelEditor1.Location = new System.Drawing.Point(3, 21);
            this.PanelEditor1.Name = "PanelEditor1";
            this.PanelEditor1.Padding = new System.Windows.Forms.Padding(0, 0, 7, 0);
            this.PanelEditor1.Size = new System.Drawing.Size(944, 46);
            this.PanelEditor1.TabIndex = 2;
            // 
            // ButtonAdd
            // 
            this.ButtonAdd.Dock = System.Windows.Forms.DockStyle.Right;
            this.ButtonAdd.Image = global::JalmeRa.Properties.Resources.add;
            this.ButtonAdd.Location = new System.Drawing.Point(677, 0);
            this.ButtonAdd.Name = "ButtonAdd";
            this.ButtonAdd.Size = new System.Drawing.Size(130, 46);
            this.ButtonAdd.TabIndex = 1;
            this.ButtonAdd.Text = "Add Event";
            this.ButtonAdd.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.ButtonAdd.UseVisualStyleBackColor = true;
            this.ButtonAdd.Click += new System.EventHandler(this.ButtonAdd_Click);
            // 
            // ButtonClear
            // 
            this.ButtonClear.Dock = System.Windows.Forms.DockStyle.Right;
            this.ButtonClear.Image = global::JalmeRa.Properties.Resources.bin_recycle;
            this.ButtonClear.Location = new System.Drawing.Point(807, 0);
            this.ButtonClear.Name = "ButtonClear";
            this.ButtonClear.Size = new System.Drawing.Size(130, 46);
            this.ButtonClear.TabIndex = 2;
            this.ButtonClear.Text = "Clear All";
            this.ButtonClear.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.ButtonClear.UseVisualStyleBackColor = true;
            this.ButtonClear.Click += new System.EventHandler(this.ButtonClear_Click);
            // 
            // GroupBoxDuration
            // 
            this.GroupBoxDuration.Controls.Add(this.PanelDuration);
            this.GroupBoxDuration.Dock = System.Windows.Forms.DockStyle.Left;
            this.GroupBoxDuration.Location = new System.Drawing.Point(410, 0);
            this.GroupBoxDuration.Name = "GroupBoxDuration";
            this.GroupBoxDuration.Size = new System.Drawing.Size(239, 46);
            this.GroupBoxDuration.TabIndex = 0;
            this.GroupBoxDuration.TabStop = false;
            this.GroupBoxDuration.Text = "Duration";
            // 
            // PanelDuration
            // 
            this.PanelDuration.Controls.Add(this.LabelDurationMinute);
            this.PanelDuration.Controls.Add(this.NumericUpDownDurationMinute);
            this.PanelDuration.Controls.Add(this.LabelDurationHour);
            this.PanelDuration.Controls.Add(this.NumericUpDownDurationHour);
            this.PanelDuration.Controls.Add(this.LabelDurationDay);
            this.PanelDuration.Controls.Add(this.NumericUpDownDurationDay);
            this.PanelDuration.Dock = System.Windows.Forms.DockStyle.Top;
            this.PanelDuration.Location = new System.Drawing.Point(3, 18);
            this.PanelDuration.Name = "PanelDuration";
            this.PanelDuration.Size = new System.Drawing.Size(233, 23);
            this.PanelDuration.TabIndex = 0;
            // 
            // LabelDurationMinute
            // 
            this.LabelDurationMinute.Dock = System.Windows.Forms.DockStyle.Left;
            this.LabelDurationMinute.Location = new System.Drawing.Point(202, 0);
            this.LabelDurationMinute.Name = "LabelDurationMinute";
            this.LabelDurationMinute.Size = new System.Drawing.Size(23, 23);
            this.LabelDurationMinute.TabIndex = 5;
            this.LabelDurationMinute.Text = "m";
            this.LabelDurationMinute.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // NumericUpDownDurationMinute
            // 
            this.NumericUpDownDurationMinute.Dock = System.Windows.Forms.DockStyle.Left;
            this.NumericUpDownDurationMinute.Location = new System.Drawing.Point(150, 0);
            this.NumericUpDownDurationMinute.Maximum = new decimal(new int[] {
            59,
            0,
            0,
            0});
            this.NumericUpDownDurationMinute.Name = "NumericUpDownDurationMinute";
            this.NumericUpDownDurationMinute.Size = new System.Drawing.Size(52, 22);
            this.NumericUpDownDurationMinute.TabIndex = 4;
            this.NumericUpDownDurationMinute.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // LabelDurationHour
            // 
            this.LabelDurationHour.Dock = System.Windows.Forms.DockStyle.Left;
            this.LabelDurationHour.Location = new System.Drawing.Point(127, 0);
            this.LabelDurationHour.Name = "LabelDurationHour";
            this.LabelDurationHour.Size = new System.Drawing.Size(23, 23);
            this.LabelDurationHour.TabIndex = 3;
            this.LabelDurationHour.Text = "h";
            this.LabelDurationHour.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // NumericUpDownDurationHour
            // 
            this.NumericUpDownDurationHour.Dock = System.Windows.Forms.DockStyle.Left;
            this.NumericUpDownDurationHour.Location = new System.Drawing.Point(75, 0);
            this.NumericUpDownDurationHour.Maximum = new decimal(new int[] {
            23,
            0,
            0,
            0});
            this.NumericUpDownDurationHour.Name = "NumericUpDownDurationHour";
            this.NumericUpDownDurationHour.Size = new System.Drawing.Size(52, 22);
            this.NumericUpDownDurationHour.TabIndex = 2;
            this.NumericUpDownDurationHour.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // LabelDurationDay
            // 
            this.LabelDurationDay.Dock = System.Windows.Forms.DockStyle.Left;
            this.LabelDurationDay.Location = new System.Drawing.Point(52, 0);
            this.LabelDurationDay.Name = "LabelDurationDay";
            this.LabelDurationDay.Size = new System.Drawing.Size(23, 23);
            this.LabelDurationDay.TabIndex = 1;
            this.LabelDurationDay.Text = "d";
            this.LabelDurationDay.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // NumericUpDownDurationDay
            // 
            this.NumericUpDownDurationDay.Dock = System.Windows.Forms.DockStyle.Left;
            this.NumericUpDownDurationDay.Location = new System.Drawing.Point(0, 0);
            this.NumericUpDownDurationDay.Name = "NumericUpDownDurationDay";
            this.NumericUpDownDurationDay.Size = new System.Drawing.Size(52, 22);
            this.NumericUpDownDurationDay.TabIndex = 0;
            this.NumericUpDownDurationDay.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.NumericUpDownDurationDay.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            // 
            // GroupBoxStartTime
            // 
            this.GroupBoxStartTime.Controls.Add(this.DateTimePickerStartTime);
            this.GroupBoxStartTime.Dock = System.Windows.Forms.DockStyle.Left;
            this.GroupBoxStartTime.Location = new System.Drawing.Point(255, 0);
            this.GroupBoxStartTime.Name = "GroupBoxStartTime";
            this.GroupBoxStartTime.Size = new System.Drawing.Size(155, 46);
            this.GroupBoxStartTime.TabIndex = 3;
            this.GroupBoxStartTime.TabStop = false;
            this.GroupBoxStartTime.Text = "Start Time";
            // 
            // DateTimePickerStartTime
            // 
            this.DateTimePickerStartTime.CustomFormat = "yyyy-MM-dd HH:mm";
            this.DateTimePickerStartTime.Dock = System.Windows.Forms.DockStyle.Top;
            this.DateTimePickerStartTime.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.DateTimePickerStartTime.Location = new System.Drawing.Point(3, 18);
            this.DateTimePickerStartTime.MinDate = new System.DateTime(2000, 1, 1, 0, 0, 0, 0);
            this.DateTimePickerStartTime.Name = "DateTimePickerStartTime";
            this.DateTimePickerStartTime.Size = new System.Drawing.Size(149, 22);
            this.DateTimePickerStartTime.TabIndex = 0;
            this.DateTimePickerStartTime.Value = new System.DateTime(2017, 1, 4, 0, 0, 0, 0);
            // 
            // GroupBoxBlank
            // 
            this.GroupBoxBlank.Controls.Add(this.ComboBoxBlank);
            this.GroupBoxBlank.Dock = System.Windows.Forms.DockStyle.Left;
            this.GroupBoxBlank.Location = new System.Drawing.Point(155, 0);
            this.GroupBoxBlank.Name = "GroupBoxBlank";
            this.GroupBoxBlank.Size = new System.Drawing.Size(100, 46);
            this.GroupBoxBlank.TabIndex = 1;
            this.GroupBoxBlank.TabStop = false;
            this.GroupBoxBlank.Text = "Blank";
            // 
            // ComboBoxBlank
            // 
            this.ComboBoxBlank.Dock = System.Windows.Forms.DockStyle.Top;
            this.ComboBoxBlank.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ComboBoxBlank.FormattingEnabled = true;
            this.ComboBoxBlank.Items.AddRange(new object[] {
            "No",
            "Yes"});
            this.ComboBoxBlank.Location = new System.Drawing.Point(3, 18);
            this.ComboBoxBlank.Name = "ComboBoxBlank";
            this.ComboBoxBlank.Size = new System.Drawing.Size(94, 22);
            this.ComboBoxBlank.TabIndex = 0;
            this.ComboBoxBlank.SelectedIndexChanged += new System.EventHandler(this.ComboBoxBlank_SelectedIndexChanged);
            // 
            // GroupBoxFilterID
            // 
            this.GroupBoxFilterID.Controls.Add(this.TextBoxFilterID);
            this.GroupBoxFilterID.Dock = System.Windows.Forms.DockStyle.Left;
            this.GroupBoxFilterID.Location = new System.Drawing.Point(0, 0);
            this.GroupBoxFilterID.Name = "GroupBoxFilterID";
            this.GroupBoxFilterID.Size = new System.Drawing.Size(155, 46);
            this.GroupBoxFilterID.TabIndex = 0;
            this.GroupBoxFilterID.TabStop = false;
            this.GroupBoxFilterID.Text = "Filter ID";
            // 
            // TextBoxFilterID
            // 
            this.TextBoxFilterID.Dock = System.Windows.Forms.DockStyle.Top;
            this.TextBoxFilterID.Location = new System.Drawing.Point(3, 18);
            this.TextBoxFilterID.MaxLength = 8;
            this.TextBoxFilterID.Name = "TextBoxFilterID";
            this.TextBoxFilterID.Size = new System.Drawing.Size(149, 22);
            this.TextBoxFilterID.TabIndex = 16;
            this.TextBoxFilterID.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.TextBoxFilterID.KeyDown += new System.Windows.Forms.KeyEventHandler(this.TextBoxFilterID_KeyDown);
            this.TextBoxFilterID.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.TextBoxFilterID_KeyPress);
            // 
            // IconList
            // 
            this.IconList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("IconList.ImageStream")));
            this.IconList.TransparentColor = System.Drawing.Color.Transparent;
            this.IconList.Images.SetKeyName(0, "clock.ico");
            this.IconList.Images.SetKeyName(1, "clock_15.ico");
            this.IconList.Images.SetKeyName(2, "clock_error.ico");
            // 
            // GroupBoxStdTemp
            // 
            this.GroupBoxStdTemp.Controls.Add(this.ComboBoxStdTemp);
            this.GroupBoxStdTemp.Dock = System.Windows.Forms.DockStyle.Left;
            this.GroupBoxStdTemp.Location = new System.Drawing.Point(313, 18);
            this.GroupBoxStdTemp.Name = "GroupBoxStdTemp";
            this.GroupBoxStdTemp.Size = new System.Drawing.Size(155, 47);
            this.GroupBoxStdTemp.TabIndex = 2;
            this.GroupBoxStdTemp.TabStop = false;
            this.GroupBoxStdTemp.Text = "Standard Temperature";
            // 
            // ComboBoxStdTemp
            // 
            this.ComboBoxStdTemp.Dock = System.Windows.Forms.DockStyle.Top;
            this.ComboBoxStdTemp.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ComboBoxStdTemp.FormattingEnabled = true;
            this.ComboBoxStdTemp.Items.AddRange(new object[] {
            "0C",
            "20C",
            "25C"});
            this.ComboBoxStdTemp.Location = new System.Drawing.Point(3, 18);
            this.ComboBoxStdTemp.Name = "ComboBoxStdTemp";
            this.ComboBoxStdTemp.Size = new System.Drawing.Size(149, 22);
            this.ComboBoxStdTemp.TabIndex = 0;
            // 
            // GroupBoxPMtype
            // 
            this.GroupBoxPMtype.Controls.Add(this.ComboBoxPMtype);
            this.GroupBoxPMtype.Dock = System.Windows.Forms.DockStyle.Left;
            this.GroupBoxPMtype.Location = new System.Drawing.Point(158, 18);
            this.GroupBoxPMtype.Name = "GroupBoxPMtype";
            this.GroupBoxPMtype.Size = new System.Drawing.Size(155, 47);
            this.GroupBoxPMtype.TabIndex = 1;
            this.GroupBoxPMtype.TabStop = false;
            this.GroupBoxPMtype.Text = "PM Type";
            // 
            // ComboBoxPMtype
            // 
            this.ComboBoxPMtype.Dock = System.Windows.Forms.DockStyle.Top;
            this.ComboBoxPMtype.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ComboBoxPMtype.FormattingEnabled = true;
            this.ComboBoxPMtype.Items.AddRange(new object[] {
            "PM2.5 VSCC",
            "PM2.5 SCC",
            "PM2.5 WINS",
            "PM10",
            "PM1 SCC",
            "TSP"});
            this.ComboBoxPMtype.Location = new System.Drawing.Point(3, 18);
            this.ComboBoxPMtype.Name = "ComboBoxPMtype";
            this.ComboBoxPMtype.Size = new System.Drawing.Size(149, 22);
            this.ComboBoxPMtype.TabIndex = 0;
            // 
            // PanelTree
            // 
            this.PanelTree.Controls.Add(this.TreeViewSchedules);
            this.PanelTree.Dock = System.Windows.Forms.DockStyle.Left;
            this.PanelTree.Location = new System.Drawing.Point(0, 0);
            this.PanelTree.Name = "PanelTree";
            this.PanelTree.Padding = new System.Windows.Forms.Padding(0, 0, 7, 0);
            this.PanelTree.Size = new System.Drawing.Size(150, 620);
            this.PanelTree.TabIndex = 2;
            // 
            // TreeViewSchedules
            // 
            this.TreeViewSchedules.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.TreeViewSchedules.Dock = System.Windows.Forms.DockStyle.Fill;
            this.TreeViewSchedules.DrawMode = System.Windows.Forms.TreeViewDrawMode.OwnerDrawText;
            this.TreeViewSchedules.HideSelection = false;
            this.TreeViewSchedules.ImageIndex = 0;
            this.TreeViewSchedules.ImageList = this.IconList;
            this.TreeViewSchedules.Location = new System.Drawing.Point(0, 0);
            this.TreeViewSchedules.Name = "TreeViewSchedules";
            this.TreeViewSchedules.SelectedImageIndex = 0;
            this.TreeViewSchedules.Size = new System.Drawing.Size(143, 620);
            this.TreeViewSchedules.TabIndex = 0;
            this.TreeViewSchedules.DrawNode += new System.Windows.Forms.DrawTreeNodeEventHandler(this.TreeViewSchedules_DrawNode);
            this.TreeViewSchedules.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.TreeViewSchedules_AfterSelect);
            // 
            // GroupBoxSerialNumber
            // 
            this.GroupBoxSerialNumber.Controls.Add(this.GroupBoxStdTemp);
            this.GroupBoxSerialNumber.Controls.Add(this.GroupBoxPMtype);
            this.GroupBoxSerialNumber.Controls.Add(this.PanelSN);
            this.GroupBoxSerialNumber.Dock = System.Windows.Forms.DockStyle.Top;
            this.GroupBoxSerialNumber.Location = new System.Drawing.Point(0, 0);
            this.GroupBoxSerialNumber.Name = "GroupBoxSerialNumber";
            this.GroupBoxSerialNumber.Size = new System.Drawing.Size(950, 68);
            this.GroupBoxSerialNumber.TabIndex = 2;
            this.GroupBoxSerialNumber.TabStop = false;
            this.GroupBoxSerialNumber.Text = "Serial Number";
            // 
            // PanelSN
            // 
            this.PanelSN.Controls.Add(this.MaskedTextBoxSerialNumber);
            this.PanelSN.Dock = System.Windows.Forms.DockStyle.Left;
            this.PanelSN.Location = new System.Drawing.Point(3, 18);
            this.PanelSN.Name = "PanelSN";
            this.PanelSN.Padding = new System.Windows.Forms.Padding(3, 17, 12, 3);
            this.PanelSN.Size = new System.Drawing.Size(155, 47);
            this.PanelSN.TabIndex = 7;
            // 
            // MaskedTextBoxSerialNumber
            // 
            this.MaskedTextBoxSerialNumber.Dock = System.Windows.Forms.DockStyle.Top;
            this.MaskedTextBoxSerialNumber.Flags = 0;
            this.MaskedTextBoxSerialNumber.Location = new System.Drawing.Point(3, 17);
            this.MaskedTextBoxSerialNumber.Name = "MaskedTextBoxSerialNumber";
            this.MaskedTextBoxSerialNumber.NumDigits = 5;
            this.MaskedTextBoxSerialNumber.ReadOnly = true;
            this.MaskedTextBoxSerialNumber.Size = new System.Drawing.Size(140, 22);
            this.MaskedTextBoxSerialNumber.TabIndex = 13;
            this.MaskedTextBoxSerialNumber.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // PanelEventEditor
            // 
            this.PanelEventEditor.Controls.Add(this.SchdGridViewCtrl);
            this.PanelEventEditor.Controls.Add(this.GroupBoxSchedules);
            this.PanelEventEditor.Controls.Add(this.GroupBoxSerialNumber);
            this.PanelEventEditor.Dock = System.Windows.Forms.DockStyle.Fill;
            this.PanelEventEditor.Location = new System.Drawing.Point(150, 0);
            this.PanelEventEditor.Name = "PanelEventEditor";
            this.PanelEventEditor.Size = new System.Drawing.Size(950, 620);
            this.PanelEventEditor.TabIndex = 4;
            // 
            // SchdGridViewCtrl
            // 
            this.SchdGridViewCtrl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.SchdGridViewCtrl.Font = new System.Drawing.Font("Tahoma", 9F);
            this.SchdGridViewCtrl.Location = new System.Drawing.Point(0, 139);
            this.SchdGridViewCtrl.Name = "SchdGridViewCtrl";
            this.SchdGridViewCtrl.Padding = new System.Windows.Forms.Padding(0, 3, 0, 3);
            this.SchdGridViewCtrl.Size = new System.Drawing.Size(950, 481);
            this.SchdGridViewCtrl.TabIndex = 3;
            this.SchdGridViewCtrl.OnRowAdded += new System.EventHandler(this.SchdGridViewCtrl_OnRowAdded);
            this.SchdGridViewCtrl.OnRowDeleted += new System.EventHandler(this.SchdGridViewCtrl_OnRowDeleted);
            // 
            // ContextMenuStripTree
            // 
            this.ContextMenuStripTree.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.ToolStripMenuItemDelete});
            this.ContextMenuStripTree.Name = "ContextMenuStripTree";
            this.ContextMenuStripTree.Size = new System.Drawing.Size(225, 26);
            // 
            // ToolStripMenuItemDelete
            // 
            this.ToolStripMenuItemDelete.Name = "ToolStripMenuItemDelete";
            this.ToolStripMenuItemDelete.Size = new System.Drawing.Size(224, 22);
            this.ToolStripMenuItemDelete.Text = "Delete Current Selected Item";
            this.ToolStripMenuItemDelete.Click += new System.EventHandler(this.ToolStripMenuItemDelete_Click);
            // 
            // SchCtrlSeqFRM
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 14F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.PanelEventEditor);
            this.Controls.Add(this.PanelTree);
            this.Name = "SchCtrlSeqFRM";
            this.Size = new System.Drawing.Size(1100, 620);
            this.GroupBoxSchedules.ResumeLayout(false);
            this.PanelEditor1.ResumeLayout(false);
            this.GroupBoxDuration.ResumeLayout(false);
            this.PanelDuration.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.NumericUpDownDurationMinute)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.NumericUpDownDurationHour)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.NumericUpDownDurationDay)).EndInit();
            this.GroupBoxStartTime.ResumeLayout(false);
            this.GroupBoxBlank.ResumeLayout(false);
            this.GroupBoxFilterID.ResumeLayout(false);
            this.GroupBoxFilterID.PerformLayout();
            this.GroupBoxStdTemp.ResumeLayout(false);
            this.GroupBoxPMtype.ResumeLayout(false);
            this.PanelTree.ResumeLayout(false);
            this.GroupBoxSerialNumber.ResumeLayout(false);
            this.PanelSN.ResumeLayout(false);
            this.PanelSN.PerformLayout();
            this.PanelEventEditor.ResumeLayout(false);
            this.ContextMenuStripTree.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion
    }
}

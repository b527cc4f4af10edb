namespace ClassLibraryGenericDevice
{
    partial class FormFtpClientBase
    {
        private System.ComponentModel.IContainer components = null;

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormFtpClientBase));
            this.VistaButtonBmsg4 = new ClassLibraryBase.VistaButton();
            this.TabControlSystem = new System.Windows.Forms.TabControl();
            this.TabPageFTP = new System.Windows.Forms.TabPage();
            this.PanelFtpItem = new System.Windows.Forms.Panel();
            this.PanelFtp2 = new System.Windows.Forms.Panel();
            this.GroupBoxFileList = new System.Windows.Forms.GroupBox();
            this.ListBoxFile = new System.Windows.Forms.ListBox();
            this.GroupBoxFolderList = new System.Windows.Forms.GroupBox();
            this.ListBoxDirectory = new System.Windows.Forms.ListBox();
            this.PanelFtp3 = new System.Windows.Forms.Panel();
            this.GroupBoxFileItem = new System.Windows.Forms.GroupBox();
            this.MaskedTextBoxLocalFileName = new System.Windows.Forms.MaskedTextBox();
            this.LabelFtpLocalFile = new System.Windows.Forms.Label();
            this.MaskedTextBoxServerFileName = new System.Windows.Forms.MaskedTextBox();
            this.LabelFtpServerFile = new System.Windows.Forms.Label();
            this.GroupBoxFolderItem = new System.Windows.Forms.GroupBox();
            this.MaskedTextBoxFtpServerNewDirectory = new System.Windows.Forms.MaskedTextBox();
            this.LabelFtpNewFolder = new System.Windows.Forms.Label();
            this.MaskedTextBoxFtpServerDirectory = new System.Windows.Forms.MaskedTextBox();
            this.LabelFtpServerFolder = new System.Windows.Forms.Label();
            this.PanelFtp1 = new System.Windows.Forms.Panel();
            this.GroupBoxFtpUser = new System.Windows.Forms.GroupBox();
            this.MaskedTextBoxFtpPassword = new System.Windows.Forms.MaskedTextBox();
            this.LabelFtpPassword = new System.Windows.Forms.Label();
            this.MaskedTextBoxFtpUserName = new System.Windows.Forms.MaskedTextBox();
            this.LabelFtpUserName = new System.Windows.Forms.Label();
            this.GroupBoxFtpAddr = new System.Windows.Forms.GroupBox();
            this.PanelMode = new System.Windows.Forms.Panel();
            this.RadioButtonPassive = new System.Windows.Forms.RadioButton();
            this.RadioButtonActive = new System.Windows.Forms.RadioButton();
            this.LabelMode = new System.Windows.Forms.Label();
            this.PanelPort = new System.Windows.Forms.Panel();
            this.NumericUpDownIpPort = new System.Windows.Forms.NumericUpDown();
            this.LabelFtpIpPort = new System.Windows.Forms.Label();
            this.MaskedTextBoxFtpServer = new System.Windows.Forms.MaskedTextBox();
            this.LabelFtpIpAddr = new System.Windows.Forms.Label();
            this.PanelFtpFile = new System.Windows.Forms.Panel();
            this.VistaButtonBmsg3 = new ClassLibraryBase.VistaButton();
            this.VistaButtonRenFile = new ClassLibraryBase.VistaButton();
            this.VistaButtonFtpDelete = new ClassLibraryBase.VistaButton();
            this.VistaButtonFtpChLocalDir = new ClassLibraryBase.VistaButton();
            this.VistaButtonBrwsFile = new ClassLibraryBase.VistaButton();
            this.VistaButtonFtpUpload = new ClassLibraryBase.VistaButton();
            this.VistaButtonFtpDownload = new ClassLibraryBase.VistaButton();
            this.PanelFtpFolder = new System.Windows.Forms.Panel();
            this.VistaButtonBmsg1 = new ClassLibraryBase.VistaButton();
            this.VistaButtonFtpDelDir = new ClassLibraryBase.VistaButton();
            this.VistaButtonFtpMkDir = new ClassLibraryBase.VistaButton();
            this.VistaButtonFtpRenDir = new ClassLibraryBase.VistaButton();
            this.VistaButtonFtpChDir = new ClassLibraryBase.VistaButton();
            this.VistaButtonFtpDir = new ClassLibraryBase.VistaButton();
            this.VistaButtonFtpPWD = new ClassLibraryBase.VistaButton();
            this.VistaButtonFtpConnect = new ClassLibraryBase.VistaButton();
            this.VistaButtonBmsg0 = new ClassLibraryBase.VistaButton();
            this.VistaButtonBmsg2 = new ClassLibraryBase.VistaButton();
            this.StatusStripFTP = new System.Windows.Forms.StatusStrip();
            this.ToolStripStatusLabelServer = new System.Windows.Forms.ToolStripStatusLabel();
            this.ToolStripStatusLabelMessage = new System.Windows.Forms.ToolStripStatusLabel();
            this.ToolStripStatusLabelLocal = new System.Windows.Forms.ToolStripStatusLabel();
            this.BackgroundWorkerFTP = new System.ComponentModel.BackgroundWorker();
            this.PanelTop.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.TrackBarOpacity)).BeginInit();
            this.TabControlSystem.SuspendLayout();
            this.TabPageFTP.SuspendLayout();
            this.PanelFtpItem.SuspendLayout();
            this.PanelFtp2.SuspendLayout();
            this.GroupBoxFileList.SuspendLayout();
            this.GroupBoxFolderList.SuspendLayout();
            this.PanelFtp3.SuspendLayout();
            this.GroupBoxFileItem.SuspendLayout();
            this.GroupBoxFolderItem.SuspendLayout();
            this.PanelFtp1.SuspendLayout();
            this.GroupBoxFtpUser.SuspendLayout();
            this.GroupBoxFtpAddr.SuspendLayout();
            this.PanelMode.SuspendLayout();
            this.PanelPort.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.NumericUpDownIpPort)).BeginInit();
            this.PanelFtpFile.SuspendLayout();
            this.PanelFtpFolder.SuspendLayout();
            this.StatusStripFTP.SuspendLayout();
            this.SuspendLayout();
            // 
            // PanelTop
            // 
            this.PanelTop.Size = new System.Drawing.Size(784, 27);
            // 
            // VistaButtonFormMover
            // 
            this.VistaButtonFormMover.ButtonColor = System.Drawing.Color.FromArgb(0, 62, 118, 210);
            this.VistaButtonFormMover.ButtonColorDisabled = System.Drawing.Color.FromArgb(0, 62, 118, 210);
            this.VistaButtonFormMover.ButtonColorDown = System.Drawing.Color.FromArgb(0, 62, 118, 210);
            this.VistaButtonFormMover.ForeColorDown = System.Drawing.Color.Red;
            this.VistaButtonFormMover.Size = new System.Drawing.Size(728, 27);
            // 
            // VistaButtonHide
            // 
            this.VistaButtonHide.ButtonColor = System.Drawing.Color.FromArgb(0, 62, 118, 210);
            this.VistaButtonHide.ButtonColorDisabled = System.Drawing.Color.FromArgb(0, 62, 118, 210);
            this.VistaButtonHide.ButtonColorDown = System.Drawing.Color.FromArgb(0, 62, 118, 210);
            this.VistaButtonHide.ForeColorDown = System.Drawing.Color.Red;
            this.VistaButtonHide.Location = new System.Drawing.Point(667, 0);
            // 
            // VistaButtonThreadMessage
            // 
            this.VistaButtonThreadMessage.ButtonColor = System.Drawing.Color.FromArgb(0, 62, 118, 210);
            this.VistaButtonThreadMessage.ButtonColorDisabled = System.Drawing.Color.FromArgb(0, 62, 118, 210);
            this.VistaButtonThreadMessage.ButtonColorDown = System.Drawing.Color.FromArgb(0, 62, 118, 210);
            this.VistaButtonThreadMessage.ForeColorDown = System.Drawing.Color.Red;
            // 
            // VistaButtonTmsg1
            // 
            this.VistaButtonTmsg1.ButtonColor = System.Drawing.Color.FromArgb(0, 62, 118, 210);
            this.VistaButtonTmsg1.ButtonColorDisabled = System.Drawing.Color.FromArgb(0, 62, 118, 210);
            this.VistaButtonTmsg1.ButtonColorDown = System.Drawing.Color.FromArgb(0, 62, 118, 210);
            this.VistaButtonTmsg1.ForeColorDown = System.Drawing.Color.Red;
            this.VistaButtonTmsg1.Location = new System.Drawing.Point(742, 0);
            // 
            // VistaButtonTmsg2
            // 
            this.VistaButtonTmsg2.ButtonColor = System.Drawing.Color.FromArgb(0, 62, 118, 210);
            this.VistaButtonTmsg2.ButtonColorDisabled = System.Drawing.Color.FromArgb(0, 62, 118, 210);
            this.VistaButtonTmsg2.ButtonColorDown = System.Drawing.Color.FromArgb(0, 62, 118, 210);
            this.VistaButtonTmsg2.Enabled = true;
            this.VistaButtonTmsg2.ForeColorDown = System.Drawing.Color.Red;
            this.VistaButtonTmsg2.Location = new System.Drawing.Point(756, 0);
            // 
            // VistaButtonOpacity
            // 
            this.VistaButtonOpacity.ButtonColor = System.Drawing.Color.FromArgb(0, 62, 118, 210);
            this.VistaButtonOpacity.ButtonColorDisabled = System.Drawing.Color.FromArgb(0, 62, 118, 210);
            this.VistaButtonOpacity.ButtonColorDown = System.Drawing.Color.FromArgb(0, 62, 118, 210);
            this.VistaButtonOpacity.ForeColorDown = System.Drawing.Color.Red;
            this.VistaButtonOpacity.Location = new System.Drawing.Point(770, 0);
            // 
            // TrackBarOpacity
            // 
            this.TrackBarOpacity.Size = new System.Drawing.Size(784, 14);
            // 
            // VistaButtonStayOnTop
            // 
            this.VistaButtonStayOnTop.ButtonColor = System.Drawing.Color.FromArgb(0, 62, 118, 210);
            this.VistaButtonStayOnTop.ButtonColorDisabled = System.Drawing.Color.FromArgb(0, 62, 118, 210);
            this.VistaButtonStayOnTop.ButtonColorDown = System.Drawing.Color.FromArgb(0, 62, 118, 210);
            this.VistaButtonStayOnTop.ForeColorDown = System.Drawing.Color.Red;
            this.VistaButtonStayOnTop.Location = new System.Drawing.Point(667, 0);
            // 
            // VistaButtonBmsg4
            // 
            this.VistaButtonBmsg4.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.VistaButtonBmsg4.BackColor = System.Drawing.Color.Transparent;
            this.VistaButtonBmsg4.BaseColor = System.Drawing.Color.Black;
            this.VistaButtonBmsg4.ButtonColor = System.Drawing.Color.FromArgb(0, 62, 118, 210);
            this.VistaButtonBmsg4.ButtonColorDisabled = System.Drawing.Color.FromArgb(0, 62, 118, 210);
            this.VistaButtonBmsg4.ButtonColorDown = System.Drawing.Color.FromArgb(0, 62, 118, 210);
            this.VistaButtonBmsg4.ButtonText = null;
            this.VistaButtonBmsg4.ButtonTextDown = null;
            this.VistaButtonBmsg4.CornerRadius = 0;
            this.VistaButtonBmsg4.Dock = System.Windows.Forms.DockStyle.Right;
            this.VistaButtonBmsg4.Enabled = false;
            this.VistaButtonBmsg4.FollowThemeColorTone = true;
            this.VistaButtonBmsg4.FontDisabled = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            this.VistaButtonBmsg4.FontEnabled = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
            this.VistaButtonBmsg4.ForeColorDisabled = System.Drawing.Color.DarkGray;
            this.VistaButtonBmsg4.ForeColorDown = System.Drawing.Color.Red;
            this.VistaButtonBmsg4.ForeColorDownDisabled = System.Drawing.Color.DarkGray;
            this.VistaButtonBmsg4.GlowColor = System.Drawing.Color.FromArgb(200, 200, 200);
            this.VistaButtonBmsg4.HintText = "";
            this.VistaButtonBmsg4.Location = new System.Drawing.Point(762, 0);
            this.VistaButtonBmsg4.Name = "VistaButtonBmsg4";
            this.VistaButtonBmsg4.OptionalButtonText = null;
            this.VistaButtonBmsg4.OptionalTextAlign = System.Drawing.ContentAlignment.BottomRight;
            this.VistaButtonBmsg4.OptionalTextColor = System.Drawing.Color.DarkGray;
            this.VistaButtonBmsg4.OptionalTextFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            this.VistaButtonBmsg4.Size = new System.Drawing.Size(14, 32);
            this.VistaButtonBmsg4.SyncButtonForeColor = true;
            this.VistaButtonBmsg4.TabIndex = 4;
            // 
            // TabControlSystem
            // 
            this.TabControlSystem.Controls.Add(this.TabPageFTP);
            this.TabControlSystem.Dock = System.Windows.Forms.DockStyle.Fill;
            this.TabControlSystem.Location = new System.Drawing.Point(0, 27);
            this.TabControlSystem.Name = "TabControlSystem";
            this.TabControlSystem.SelectedIndex = 0;
            this.TabControlSystem.Size = new System.Drawing.Size(784, 529);
            this.TabControlSystem.TabIndex = 1;
            // 
            // TabPageFTP
            // 
            this.TabPageFTP.Controls.Add(this.PanelFtpItem);
            this.TabPageFTP.Controls.Add(this.PanelFtpFile);
            this.TabPageFTP.Controls.Add(this.PanelFtpFolder);
            this.TabPageFTP.Controls.Add(this.StatusStripFTP);
            this.TabPageFTP.Location = new System.Drawing.Point(4, 23);
            this.TabPageFTP.Name = "TabPageFTP";
            this.TabPageFTP.Size = new System.Drawing.Size(776, 502);
            this.TabPageFTP.TabIndex = 0;
            this.TabPageFTP.Text = "FTP";
            this.TabPageFTP.UseVisualStyleBackColor = true;
            // 
            // PanelFtpItem
            // 
            this.PanelFtpItem.Controls.Add(this.PanelFtp2);
            this.PanelFtpItem.Controls.Add(this.PanelFtp3);
            this.PanelFtpItem.Controls.Add(this.PanelFtp1);
            this.PanelFtpItem.Dock = System.Windows.Forms.DockStyle.Fill;
            this.PanelFtpItem.Location = new System.Drawing.Point(0, 0);
            this.PanelFtpItem.Name = "PanelFtpItem";
            this.PanelFtpItem.Padding = new System.Windows.Forms.Padding(3);
            this.PanelFtpItem.Size = new System.Drawing.Size(776, 410);
            this.PanelFtpItem.TabIndex = 87;
            // 
            // PanelFtp2
            // 
            this.PanelFtp2.Controls.Add(this.GroupBoxFileList);
            this.PanelFtp2.Controls.Add(this.GroupBoxFolderList);
            this.PanelFtp2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.PanelFtp2.Location = new System.Drawing.Point(3, 125);
            this.PanelFtp2.Name = "PanelFtp2";
            this.PanelFtp2.Size = new System.Drawing.Size(770, 160);
            this.PanelFtp2.TabIndex = 85;
            // 
            // GroupBoxFileList
            // 
            this.GroupBoxFileList.Controls.Add(this.ListBoxFile);
            this.GroupBoxFileList.Dock = System.Windows.Forms.DockStyle.Fill;
            this.GroupBoxFileList.Location = new System.Drawing.Point(384, 0);
            this.GroupBoxFileList.Name = "GroupBoxFileList";
            this.GroupBoxFileList.Size = new System.Drawing.Size(386, 160);
            this.GroupBoxFileList.TabIndex = 58;
            this.GroupBoxFileList.TabStop = false;
            this.GroupBoxFileList.Text = "File List";
            // 
            // ListBoxFile
            // 
            this.ListBoxFile.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ListBoxFile.FormattingEnabled = true;
            this.ListBoxFile.ItemHeight = 14;
            this.ListBoxFile.Location = new System.Drawing.Point(3, 18);
            this.ListBoxFile.Name = "ListBoxFile";
            this.ListBoxFile.Size = new System.Drawing.Size(380, 139);
            this.ListBoxFile.TabIndex = 58;
            this.ListBoxFile.Click += new System.EventHandler(this.ListBoxFile_Click);
            this.ListBoxFile.DoubleClick += new System.EventHandler(this.ListBoxFile_DoubleClick);
            // 
            // GroupBoxFolderList
            // 
            this.GroupBoxFolderList.Controls.Add(this.ListBoxDirectory);
            this.GroupBoxFolderList.Dock = System.Windows.Forms.DockStyle.Left;
            this.GroupBoxFolderList.Location = new System.Drawing.Point(0, 0);
            this.GroupBoxFolderList.Name = "GroupBoxFolderList";
            this.GroupBoxFolderList.Size = new System.Drawing.Size(384, 160);
            this.GroupBoxFolderList.TabIndex = 62;
            this.GroupBoxFolderList.TabStop = false;
            this.GroupBoxFolderList.Text = "Directory List";
            // 
            // ListBoxDirectory
            // 
            this.ListBoxDirectory.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ListBoxDirectory.FormattingEnabled = true;
            this.ListBoxDirectory.ItemHeight = 14;
            this.ListBoxDirectory.Location = new System.Drawing.Point(3, 18);
            this.ListBoxDirectory.Name = "ListBoxDirectory";
            this.ListBoxDirectory.Size = new System.Drawing.Size(378, 139);
            this.ListBoxDirectory.TabIndex = 57;
            this.ListBoxDirectory.Click += new System.EventHandler(this.ListBoxDirectory_Click);
            this.ListBoxDirectory.DoubleClick += new System.EventHandler(this.ListBoxDirectory_DoubleClick);
            // 
            // PanelFtp3
            // 
            this.PanelFtp3.Controls.Add(this.GroupBoxFileItem);
            this.PanelFtp3.Controls.Add(this.GroupBoxFolderItem);
            this.PanelFtp3.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.PanelFtp3.Location = new System.Drawing.Point(3, 285);
            this.PanelFtp3.Name = "PanelFtp3";
            this.PanelFtp3.Size = new System.Drawing.Size(770, 122);
            this.PanelFtp3.TabIndex = 86;
            // 
            // GroupBoxFileItem
            // 
            this.GroupBoxFileItem.Controls.Add(this.MaskedTextBoxLocalFileName);
            this.GroupBoxFileItem.Controls.Add(this.LabelFtpLocalFile);
            this.GroupBoxFileItem.Controls.Add(this.MaskedTextBoxServerFileName);
            this.GroupBoxFileItem.Controls.Add(this.LabelFtpServerFile);
            this.GroupBoxFileItem.Dock = System.Windows.Forms.DockStyle.Fill;
            this.GroupBoxFileItem.Location = new System.Drawing.Point(384, 0);
            this.GroupBoxFileItem.Name = "GroupBoxFileItem";
            this.GroupBoxFileItem.Size = new System.Drawing.Size(386, 122);
            this.GroupBoxFileItem.TabIndex = 85;
            this.GroupBoxFileItem.TabStop = false;
            this.GroupBoxFileItem.Text = "File";
            // 
            // MaskedTextBoxLocalFileName
            // 
            this.MaskedTextBoxLocalFileName.Dock = System.Windows.Forms.DockStyle.Top;
            this.MaskedTextBoxLocalFileName.Location = new System.Drawing.Point(3, 76);
            this.MaskedTextBoxLocalFileName.Name = "MaskedTextBoxLocalFileName";
            this.MaskedTextBoxLocalFileName.Size = new System.Drawing.Size(380, 22);
            this.MaskedTextBoxLocalFileName.TabIndex = 72;
            // 
            // LabelFtpLocalFile
            // 
            this.LabelFtpLocalFile.AutoSize = true;
            this.LabelFtpLocalFile.Dock = System.Windows.Forms.DockStyle.Top;
            this.LabelFtpLocalFile.Location = new System.Drawing.Point(3, 58);
            this.LabelFtpLocalFile.Name = "LabelFtpLocalFile";
            this.LabelFtpLocalFile.Padding = new System.Windows.Forms.Padding(2);
            this.LabelFtpLocalFile.Size = new System.Drawing.Size(304, 18);
            this.LabelFtpLocalFile.TabIndex = 80;
            this.LabelFtpLocalFile.Text = "Local File Name / New Server File Name / Local Folder";
            // 
            // MaskedTextBoxServerFileName
            // 
            this.MaskedTextBoxServerFileName.Dock = System.Windows.Forms.DockStyle.Top;
            this.MaskedTextBoxServerFileName.Location = new System.Drawing.Point(3, 36);
            this.MaskedTextBoxServerFileName.Name = "MaskedTextBoxServerFileName";
            this.MaskedTextBoxServerFileName.Size = new System.Drawing.Size(380, 22);
            this.MaskedTextBoxServerFileName.TabIndex = 79;
            // 
            // LabelFtpServerFile
            // 
            this.LabelFtpServerFile.AutoSize = true;
            this.LabelFtpServerFile.Dock = System.Windows.Forms.DockStyle.Top;
            this.LabelFtpServerFile.Location = new System.Drawing.Point(3, 18);
            this.LabelFtpServerFile.Name = "LabelFtpServerFile";
            this.LabelFtpServerFile.Padding = new System.Windows.Forms.Padding(2);
            this.LabelFtpServerFile.Size = new System.Drawing.Size(102, 18);
            this.LabelFtpServerFile.TabIndex = 75;
            this.LabelFtpServerFile.Text = "Server File Name";
            // 
            // GroupBoxFolderItem
            // 
            this.GroupBoxFolderItem.Controls.Add(this.MaskedTextBoxFtpServerNewDirectory);
            this.GroupBoxFolderItem.Controls.Add(this.LabelFtpNewFolder);
            this.GroupBoxFolderItem.Controls.Add(this.MaskedTextBoxFtpServerDirectory);
            this.GroupBoxFolderItem.Controls.Add(this.LabelFtpServerFolder);
            this.GroupBoxFolderItem.Dock = System.Windows.Forms.DockStyle.Left;
            this.GroupBoxFolderItem.Location = new System.Drawing.Point(0, 0);
            this.GroupBoxFolderItem.Name = "GroupBoxFolderItem";
            this.GroupBoxFolderItem.Size = new System.Drawing.Size(384, 122);
            this.GroupBoxFolderItem.TabIndex = 84;
            this.GroupBoxFolderItem.TabStop = false;
            this.GroupBoxFolderItem.Text = "Server Directory";
            // 
            // MaskedTextBoxFtpServerNewDirectory
            // 
            this.MaskedTextBoxFtpServerNewDirectory.Dock = System.Windows.Forms.DockStyle.Top;
            this.MaskedTextBoxFtpServerNewDirectory.Location = new System.Drawing.Point(3, 76);
            this.MaskedTextBoxFtpServerNewDirectory.Name = "MaskedTextBoxFtpServerNewDirectory";
            this.MaskedTextBoxFtpServerNewDirectory.Size = new System.Drawing.Size(378, 22);
            this.MaskedTextBoxFtpServerNewDirectory.TabIndex = 82;
            // 
            // LabelFtpNewFolder
            // 
            this.LabelFtpNewFolder.AutoSize = true;
            this.LabelFtpNewFolder.Dock = System.Windows.Forms.DockStyle.Top;
            this.LabelFtpNewFolder.Location = new System.Drawing.Point(3, 58);
            this.LabelFtpNewFolder.Name = "LabelFtpNewFolder";
            this.LabelFtpNewFolder.Padding = new System.Windows.Forms.Padding(2);
            this.LabelFtpNewFolder.Size = new System.Drawing.Size(89, 18);
            this.LabelFtpNewFolder.TabIndex = 83;
            this.LabelFtpNewFolder.Text = "New Directory";
            // 
            // MaskedTextBoxFtpServerDirectory
            // 
            this.MaskedTextBoxFtpServerDirectory.Dock = System.Windows.Forms.DockStyle.Top;
            this.MaskedTextBoxFtpServerDirectory.Location = new System.Drawing.Point(3, 36);
            this.MaskedTextBoxFtpServerDirectory.Name = "MaskedTextBoxFtpServerDirectory";
            this.MaskedTextBoxFtpServerDirectory.Size = new System.Drawing.Size(378, 22);
            this.MaskedTextBoxFtpServerDirectory.TabIndex = 63;
            // 
            // LabelFtpServerFolder
            // 
            this.LabelFtpServerFolder.AutoSize = true;
            this.LabelFtpServerFolder.Dock = System.Windows.Forms.DockStyle.Top;
            this.LabelFtpServerFolder.Location = new System.Drawing.Point(3, 18);
            this.LabelFtpServerFolder.Name = "LabelFtpServerFolder";
            this.LabelFtpServerFolder.Padding = new System.Windows.Forms.Padding(2);
            this.LabelFtpServerFolder.Size = new System.Drawing.Size(95, 18);
            this.LabelFtpServerFolder.TabIndex = 74;
            this.LabelFtpServerFolder.Text = "Directory Name";
            // 
            // PanelFtp1
            // 
            this.PanelFtp1.Controls.Add(this.GroupBoxFtpUser);
            this.PanelFtp1.Controls.Add(this.GroupBoxFtpAddr);
            this.PanelFtp1.Dock = System.Windows.Forms.DockStyle.Top;
            this.PanelFtp1.Location = new System.Drawing.Point(3, 3);
            this.PanelFtp1.Name = "PanelFtp1";
            this.PanelFtp1.Size = new System.Drawing.Size(770, 122);
            this.PanelFtp1.TabIndex = 84;
            // 
            // GroupBoxFtpUser
            // 
            this.GroupBoxFtpUser.Controls.Add(this.MaskedTextBoxFtpPassword);
            this.GroupBoxFtpUser.Controls.Add(this.LabelFtpPassword);
            this.GroupBoxFtpUser.Controls.Add(this.MaskedTextBoxFtpUserName);
            this.GroupBoxFtpUser.Controls.Add(this.LabelFtpUserName);
            this.GroupBoxFtpUser.Dock = System.Windows.Forms.DockStyle.Fill;
            this.GroupBoxFtpUser.Location = new System.Drawing.Point(384, 0);
            this.GroupBoxFtpUser.Name = "GroupBoxFtpUser";
            this.GroupBoxFtpUser.Size = new System.Drawing.Size(386, 122);
            this.GroupBoxFtpUser.TabIndex = 61;
            this.GroupBoxFtpUser.TabStop = false;
            this.GroupBoxFtpUser.Text = "User";
            // 
            // MaskedTextBoxFtpPassword
            // 
            this.MaskedTextBoxFtpPassword.Dock = System.Windows.Forms.DockStyle.Top;
            this.MaskedTextBoxFtpPassword.Location = new System.Drawing.Point(3, 76);
            this.MaskedTextBoxFtpPassword.Name = "MaskedTextBoxFtpPassword";
            this.MaskedTextBoxFtpPassword.PasswordChar = '*';
            this.MaskedTextBoxFtpPassword.Size = new System.Drawing.Size(380, 22);
            this.MaskedTextBoxFtpPassword.TabIndex = 56;
            // 
            // LabelFtpPassword
            // 
            this.LabelFtpPassword.AutoSize = true;
            this.LabelFtpPassword.Dock = System.Windows.Forms.DockStyle.Top;
            this.LabelFtpPassword.Location = new System.Drawing.Point(3, 58);
            this.LabelFtpPassword.Name = "LabelFtpPassword";
            this.LabelFtpPassword.Padding = new System.Windows.Forms.Padding(2);
            this.LabelFtpPassword.Size = new System.Drawing.Size(62, 18);
            this.LabelFtpPassword.TabIndex = 55;
            this.LabelFtpPassword.Text = "Password";
            // 
            // MaskedTextBoxFtpUserName
            // 
            this.MaskedTextBoxFtpUserName.Dock = System.Windows.Forms.DockStyle.Top;
            this.MaskedTextBoxFtpUserName.Location = new System.Drawing.Point(3, 36);
            this.MaskedTextBoxFtpUserName.Name = "MaskedTextBoxFtpUserName";
            this.MaskedTextBoxFtpUserName.Size = new System.Drawing.Size(380, 22);
            this.MaskedTextBoxFtpUserName.TabIndex = 54;
            // 
            // LabelFtpUserName
            // 
            this.LabelFtpUserName.AutoSize = true;
            this.LabelFtpUserName.Dock = System.Windows.Forms.DockStyle.Top;
            this.LabelFtpUserName.Location = new System.Drawing.Point(3, 18);
            this.LabelFtpUserName.Name = "LabelFtpUserName";
            this.LabelFtpUserName.Padding = new System.Windows.Forms.Padding(2);
            this.LabelFtpUserName.Size = new System.Drawing.Size(70, 18);
            this.LabelFtpUserName.TabIndex = 53;
            this.LabelFtpUserName.Text = "User Name";
            // 
            // GroupBoxFtpAddr
            // 
            this.GroupBoxFtpAddr.Controls.Add(this.PanelMode);
            this.GroupBoxFtpAddr.Controls.Add(this.PanelPort);
            this.GroupBoxFtpAddr.Controls.Add(this.MaskedTextBoxFtpServer);
            this.GroupBoxFtpAddr.Controls.Add(this.LabelFtpIpAddr);
            this.GroupBoxFtpAddr.Dock = System.Windows.Forms.DockStyle.Left;
            this.GroupBoxFtpAddr.Location = new System.Drawing.Point(0, 0);
            this.GroupBoxFtpAddr.Name = "GroupBoxFtpAddr";
            this.GroupBoxFtpAddr.Size = new System.Drawing.Size(384, 122);
            this.GroupBoxFtpAddr.TabIndex = 60;
            this.GroupBoxFtpAddr.TabStop = false;
            this.GroupBoxFtpAddr.Text = "FTP Server";
            // 
            // PanelMode
            // 
            this.PanelMode.Controls.Add(this.RadioButtonPassive);
            this.PanelMode.Controls.Add(this.RadioButtonActive);
            this.PanelMode.Controls.Add(this.LabelMode);
            this.PanelMode.Dock = System.Windows.Forms.DockStyle.Fill;
            this.PanelMode.Location = new System.Drawing.Point(118, 58);
            this.PanelMode.Name = "PanelMode";
            this.PanelMode.Size = new System.Drawing.Size(263, 61);
            this.PanelMode.TabIndex = 63;
            // 
            // RadioButtonPassive
            // 
            this.RadioButtonPassive.AutoSize = true;
            this.RadioButtonPassive.Checked = true;
            this.RadioButtonPassive.Dock = System.Windows.Forms.DockStyle.Fill;
            this.RadioButtonPassive.Location = new System.Drawing.Point(66, 18);
            this.RadioButtonPassive.Name = "RadioButtonPassive";
            this.RadioButtonPassive.Padding = new System.Windows.Forms.Padding(7, 0, 0, 8);
            this.RadioButtonPassive.Size = new System.Drawing.Size(197, 43);
            this.RadioButtonPassive.TabIndex = 61;
            this.RadioButtonPassive.TabStop = true;
            this.RadioButtonPassive.Text = "Passive";
            this.RadioButtonPassive.UseVisualStyleBackColor = true;
            // 
            // RadioButtonActive
            // 
            this.RadioButtonActive.AutoSize = true;
            this.RadioButtonActive.Dock = System.Windows.Forms.DockStyle.Left;
            this.RadioButtonActive.Location = new System.Drawing.Point(0, 18);
            this.RadioButtonActive.Name = "RadioButtonActive";
            this.RadioButtonActive.Padding = new System.Windows.Forms.Padding(7, 0, 0, 8);
            this.RadioButtonActive.Size = new System.Drawing.Size(66, 43);
            this.RadioButtonActive.TabIndex = 60;
            this.RadioButtonActive.Text = "Active";
            this.RadioButtonActive.UseVisualStyleBackColor = true;
            // 
            // LabelMode
            // 
            this.LabelMode.AutoSize = true;
            this.LabelMode.Dock = System.Windows.Forms.DockStyle.Top;
            this.LabelMode.Location = new System.Drawing.Point(0, 0);
            this.LabelMode.Name = "LabelMode";
            this.LabelMode.Padding = new System.Windows.Forms.Padding(2);
            this.LabelMode.Size = new System.Drawing.Size(91, 18);
            this.LabelMode.TabIndex = 59;
            this.LabelMode.Text = "Connect Mode";
            // 
            // PanelPort
            // 
            this.PanelPort.Controls.Add(this.NumericUpDownIpPort);
            this.PanelPort.Controls.Add(this.LabelFtpIpPort);
            this.PanelPort.Dock = System.Windows.Forms.DockStyle.Left;
            this.PanelPort.Location = new System.Drawing.Point(3, 58);
            this.PanelPort.Name = "PanelPort";
            this.PanelPort.Size = new System.Drawing.Size(115, 61);
            this.PanelPort.TabIndex = 62;
            // 
            // NumericUpDownIpPort
            // 
            this.NumericUpDownIpPort.Dock = System.Windows.Forms.DockStyle.Top;
            this.NumericUpDownIpPort.Location = new System.Drawing.Point(0, 18);
            this.NumericUpDownIpPort.Maximum = new decimal(new int[] { 65535, 0, 0, 0 });
            this.NumericUpDownIpPort.Name = "NumericUpDownIpPort";
            this.NumericUpDownIpPort.Size = new System.Drawing.Size(115, 22);
            this.NumericUpDownIpPort.TabIndex = 61;
            this.NumericUpDownIpPort.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.NumericUpDownIpPort.Value = new decimal(new int[] { 21, 0, 0, 0 });
            // 
            // LabelFtpIpPort
            // 
            this.LabelFtpIpPort.AutoSize = true;
            this.LabelFtpIpPort.Dock = System.Windows.Forms.DockStyle.Top;
            this.LabelFtpIpPort.Location = new System.Drawing.Point(0, 0);
            this.LabelFtpIpPort.Name = "LabelFtpIpPort";
            this.LabelFtpIpPort.Padding = new System.Windows.Forms.Padding(2);
            this.LabelFtpIpPort.Size = new System.Drawing.Size(34, 18);
            this.LabelFtpIpPort.TabIndex = 59;
            this.LabelFtpIpPort.Text = "Port";
            // 
            // MaskedTextBoxFtpServer
            // 
            this.MaskedTextBoxFtpServer.Dock = System.Windows.Forms.DockStyle.Top;
            this.MaskedTextBoxFtpServer.Location = new System.Drawing.Point(3, 36);
            this.MaskedTextBoxFtpServer.Name = "MaskedTextBoxFtpServer";
            this.MaskedTextBoxFtpServer.Size = new System.Drawing.Size(378, 22);
            this.MaskedTextBoxFtpServer.TabIndex = 60;
            // 
            // LabelFtpIpAddr
            // 
            this.LabelFtpIpAddr.AutoSize = true;
            this.LabelFtpIpAddr.Dock = System.Windows.Forms.DockStyle.Top;
            this.LabelFtpIpAddr.Location = new System.Drawing.Point(3, 18);
            this.LabelFtpIpAddr.Name = "LabelFtpIpAddr";
            this.LabelFtpIpAddr.Padding = new System.Windows.Forms.Padding(2);
            this.LabelFtpIpAddr.Size = new System.Drawing.Size(95, 18);
            this.LabelFtpIpAddr.TabIndex = 49;
            this.LabelFtpIpAddr.Text = "URL/IP Address";
            // 
            // PanelFtpFile
            // 
            this.PanelFtpFile.Controls.Add(this.VistaButtonBmsg3);
            this.PanelFtpFile.Controls.Add(this.VistaButtonRenFile);
            this.PanelFtpFile.Controls.Add(this.VistaButtonFtpDelete);
            this.PanelFtpFile.Controls.Add(this.VistaButtonFtpChLocalDir);
            this.PanelFtpFile.Controls.Add(this.VistaButtonBrwsFile);
            this.PanelFtpFile.Controls.Add(this.VistaButtonFtpUpload);
            this.PanelFtpFile.Controls.Add(this.VistaButtonFtpDownload);
            this.PanelFtpFile.Controls.Add(this.VistaButtonBmsg4);
            this.PanelFtpFile.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.PanelFtpFile.Location = new System.Drawing.Point(0, 410);
            this.PanelFtpFile.Name = "PanelFtpFile";
            this.PanelFtpFile.Size = new System.Drawing.Size(776, 32);
            this.PanelFtpFile.TabIndex = 85;
            this.PanelFtpFile.Tag = "NoFontSync";
            // 
            // VistaButtonBmsg3
            // 
            this.VistaButtonBmsg3.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.VistaButtonBmsg3.BackColor = System.Drawing.Color.Transparent;
            this.VistaButtonBmsg3.BaseColor = System.Drawing.Color.Black;
            this.VistaButtonBmsg3.ButtonColor = System.Drawing.Color.FromArgb(0, 62, 118, 210);
            this.VistaButtonBmsg3.ButtonColorDisabled = System.Drawing.Color.FromArgb(0, 62, 118, 210);
            this.VistaButtonBmsg3.ButtonColorDown = System.Drawing.Color.FromArgb(0, 62, 118, 210);
            this.VistaButtonBmsg3.ButtonText = null;
            this.VistaButtonBmsg3.ButtonTextDown = null;
            this.VistaButtonBmsg3.CornerRadius = 0;
            this.VistaButtonBmsg3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.VistaButtonBmsg3.Enabled = false;
            this.VistaButtonBmsg3.FollowThemeColorTone = true;
            this.VistaButtonBmsg3.FontDisabled = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            this.VistaButtonBmsg3.FontEnabled = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
            this.VistaButtonBmsg3.ForeColorDisabled = System.Drawing.Color.DarkGray;
            this.VistaButtonBmsg3.ForeColorDown = System.Drawing.Color.Red;
            this.VistaButtonBmsg3.ForeColorDownDisabled = System.Drawing.Color.DarkGray;
            this.VistaButtonBmsg3.GlowColor = System.Drawing.Color.FromArgb(200, 200, 200);
            this.VistaButtonBmsg3.HintText = "";
            this.VistaButtonBmsg3.Location = new System.Drawing.Point(0, 0);
            this.VistaButtonBmsg3.Name = "VistaButtonBmsg3";
            this.VistaButtonBmsg3.OptionalButtonText = null;
            this.VistaButtonBmsg3.OptionalTextAlign = System.Drawing.ContentAlignment.BottomRight;
            this.VistaButtonBmsg3.OptionalTextColor = System.Drawing.Color.DarkGray;
            this.VistaButtonBmsg3.OptionalTextFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            this.VistaButtonBmsg3.Size = new System.Drawing.Size(204, 32);
            this.VistaButtonBmsg3.SyncButtonForeColor = true;
            this.VistaButtonBmsg3.TabIndex = 5;
            // 
            // VistaButtonRenFile
            // 
            this.VistaButtonRenFile.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.VistaButtonRenFile.BackColor = System.Drawing.Color.Transparent;
            this.VistaButtonRenFile.BaseColor = System.Drawing.Color.Black;
            this.VistaButtonRenFile.ButtonColor = System.Drawing.Color.FromArgb(0, 62, 118, 210);
            this.VistaButtonRenFile.ButtonColorDisabled = System.Drawing.Color.FromArgb(0, 62, 118, 210);
            this.VistaButtonRenFile.ButtonColorDown = System.Drawing.Color.FromArgb(0, 62, 118, 210);
            this.VistaButtonRenFile.ButtonText = "RenFile";
            this.VistaButtonRenFile.ButtonTextDown = "RenFile";
            this.VistaButtonRenFile.CornerRadius = 0;
            this.VistaButtonRenFile.Dock = System.Windows.Forms.DockStyle.Right;
            this.VistaButtonRenFile.FollowThemeColorTone = true;
            this.VistaButtonRenFile.FontDisabled = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            this.VistaButtonRenFile.FontEnabled = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
            this.VistaButtonRenFile.ForeColorDisabled = System.Drawing.Color.DarkGray;
            this.VistaButtonRenFile.ForeColorDown = System.Drawing.Color.Red;
            this.VistaButtonRenFile.ForeColorDownDisabled = System.Drawing.Color.DarkGray;
            this.VistaButtonRenFile.GlowColor = System.Drawing.Color.FromArgb(200, 200, 200);
            this.VistaButtonRenFile.HintText = "";
            this.VistaButtonRenFile.Location = new System.Drawing.Point(204, 0);
            this.VistaButtonRenFile.Name = "VistaButtonRenFile";
            this.VistaButtonRenFile.OptionalButtonText = null;
            this.VistaButtonRenFile.OptionalTextAlign = System.Drawing.ContentAlignment.BottomRight;
            this.VistaButtonRenFile.OptionalTextColor = System.Drawing.Color.DarkGray;
            this.VistaButtonRenFile.OptionalTextFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            this.VistaButtonRenFile.Size = new System.Drawing.Size(93, 32);
            this.VistaButtonRenFile.SyncButtonForeColor = true;
            this.VistaButtonRenFile.TabIndex = 8;
            this.VistaButtonRenFile.Click += new System.EventHandler(this.VistaButtonRenFile_Click);
            // 
            // VistaButtonFtpDelete
            // 
            this.VistaButtonFtpDelete.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.VistaButtonFtpDelete.BackColor = System.Drawing.Color.Transparent;
            this.VistaButtonFtpDelete.BaseColor = System.Drawing.Color.Black;
            this.VistaButtonFtpDelete.ButtonColor = System.Drawing.Color.FromArgb(0, 62, 118, 210);
            this.VistaButtonFtpDelete.ButtonColorDisabled = System.Drawing.Color.FromArgb(0, 62, 118, 210);
            this.VistaButtonFtpDelete.ButtonColorDown = System.Drawing.Color.FromArgb(0, 62, 118, 210);
            this.VistaButtonFtpDelete.ButtonText = "DelFile";
            this.VistaButtonFtpDelete.ButtonTextDown = "DelFile";
            this.VistaButtonFtpDelete.CornerRadius = 0;
            this.VistaButtonFtpDelete.Dock = System.Windows.Forms.DockStyle.Right;
            this.VistaButtonFtpDelete.FollowThemeColorTone = true;
            this.VistaButtonFtpDelete.FontDisabled = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            this.VistaButtonFtpDelete.FontEnabled = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
            this.VistaButtonFtpDelete.ForeColorDisabled = System.Drawing.Color.DarkGray;
            this.VistaButtonFtpDelete.ForeColorDown = System.Drawing.Color.Red;
            this.VistaButtonFtpDelete.ForeColorDownDisabled = System.Drawing.Color.DarkGray;
            this.VistaButtonFtpDelete.GlowColor = System.Drawing.Color.FromArgb(200, 200, 200);
            this.VistaButtonFtpDelete.HintText = "";
            this.VistaButtonFtpDelete.Location = new System.Drawing.Point(297, 0);
            this.VistaButtonFtpDelete.Name = "VistaButtonFtpDelete";
            this.VistaButtonFtpDelete.OptionalButtonText = null;
            this.VistaButtonFtpDelete.OptionalTextAlign = System.Drawing.ContentAlignment.BottomRight;
            this.VistaButtonFtpDelete.OptionalTextColor = System.Drawing.Color.DarkGray;
            this.VistaButtonFtpDelete.OptionalTextFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            this.VistaButtonFtpDelete.Size = new System.Drawing.Size(93, 32);
            this.VistaButtonFtpDelete.SyncButtonForeColor = true;
            this.VistaButtonFtpDelete.TabIndex = 2;
            this.VistaButtonFtpDelete.Click += new System.EventHandler(this.VistaButtonFtpDelete_Click);
            // 
            // VistaButtonFtpChLocalDir
            // 
            this.VistaButtonFtpChLocalDir.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.VistaButtonFtpChLocalDir.BackColor = System.Drawing.Color.Transparent;
            this.VistaButtonFtpChLocalDir.BaseColor = System.Drawing.Color.Black;
            this.VistaButtonFtpChLocalDir.ButtonColor = System.Drawing.Color.FromArgb(0, 62, 118, 210);
            this.VistaButtonFtpChLocalDir.ButtonColorDisabled = System.Drawing.Color.FromArgb(0, 62, 118, 210);
            this.VistaButtonFtpChLocalDir.ButtonColorDown = System.Drawing.Color.FromArgb(0, 62, 118, 210);
            this.VistaButtonFtpChLocalDir.ButtonText = "WorkDir";
            this.VistaButtonFtpChLocalDir.ButtonTextDown = "WorkDir";
            this.VistaButtonFtpChLocalDir.CornerRadius = 0;
            this.VistaButtonFtpChLocalDir.Dock = System.Windows.Forms.DockStyle.Right;
            this.VistaButtonFtpChLocalDir.FollowThemeColorTone = true;
            this.VistaButtonFtpChLocalDir.FontDisabled = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            this.VistaButtonFtpChLocalDir.FontEnabled = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
            this.VistaButtonFtpChLocalDir.ForeColorDisabled = System.Drawing.Color.DarkGray;
            this.VistaButtonFtpChLocalDir.ForeColorDown = System.Drawing.Color.Red;
            this.VistaButtonFtpChLocalDir.ForeColorDownDisabled = System.Drawing.Color.DarkGray;
            this.VistaButtonFtpChLocalDir.GlowColor = System.Drawing.Color.FromArgb(200, 200, 200);
            this.VistaButtonFtpChLocalDir.HintText = "";
            this.VistaButtonFtpChLocalDir.Location = new System.Drawing.Point(390, 0);
            this.VistaButtonFtpChLocalDir.Name = "VistaButtonFtpChLocalDir";
            this.VistaButtonFtpChLocalDir.OptionalButtonText = null;
            this.VistaButtonFtpChLocalDir.OptionalTextAlign = System.Drawing.ContentAlignment.BottomRight;
            this.VistaButtonFtpChLocalDir.OptionalTextColor = System.Drawing.Color.DarkGray;
            this.VistaButtonFtpChLocalDir.OptionalTextFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            this.VistaButtonFtpChLocalDir.Size = new System.Drawing.Size(93, 32);
            this.VistaButtonFtpChLocalDir.SyncButtonForeColor = true;
            this.VistaButtonFtpChLocalDir.TabIndex = 3;
            this.VistaButtonFtpChLocalDir.Click += new System.EventHandler(this.VistaButtonFtpChLocalDir_Click);
            // 
            // VistaButtonBrwsFile
            // 
            this.VistaButtonBrwsFile.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.VistaButtonBrwsFile.BackColor = System.Drawing.Color.Transparent;
            this.VistaButtonBrwsFile.BaseColor = System.Drawing.Color.Black;
            this.VistaButtonBrwsFile.ButtonColor = System.Drawing.Color.FromArgb(0, 62, 118, 210);
            this.VistaButtonBrwsFile.ButtonColorDisabled = System.Drawing.Color.FromArgb(0, 62, 118, 210);
            this.VistaButtonBrwsFile.ButtonColorDown = System.Drawing.Color.FromArgb(0, 62, 118, 210);
            this.VistaButtonBrwsFile.ButtonText = "Browse";
            this.VistaButtonBrwsFile.ButtonTextDown = "Browse";
            this.VistaButtonBrwsFile.CornerRadius = 0;
            this.VistaButtonBrwsFile.Dock = System.Windows.Forms.DockStyle.Right;
            this.VistaButtonBrwsFile.FollowThemeColorTone = true;
            this.VistaButtonBrwsFile.FontDisabled = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            this.VistaButtonBrwsFile.FontEnabled = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
            this.VistaButtonBrwsFile.ForeColorDisabled = System.Drawing.Color.DarkGray;
            this.VistaButtonBrwsFile.ForeColorDown = System.Drawing.Color.Red;
            this.VistaButtonBrwsFile.ForeColorDownDisabled = System.Drawing.Color.DarkGray;
            this.VistaButtonBrwsFile.GlowColor = System.Drawing.Color.FromArgb(200, 200, 200);
            this.VistaButtonBrwsFile.HintText = "";
            this.VistaButtonBrwsFile.Location = new System.Drawing.Point(483, 0);
            this.VistaButtonBrwsFile.Name = "VistaButtonBrwsFile";
            this.VistaButtonBrwsFile.OptionalButtonText = null;
            this.VistaButtonBrwsFile.OptionalTextAlign = System.Drawing.ContentAlignment.BottomRight;
            this.VistaButtonBrwsFile.OptionalTextColor = System.Drawing.Color.DarkGray;
            this.VistaButtonBrwsFile.OptionalTextFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            this.VistaButtonBrwsFile.Size = new System.Drawing.Size(93, 32);
            this.VistaButtonBrwsFile.SyncButtonForeColor = true;
            this.VistaButtonBrwsFile.TabIndex = 9;
            this.VistaButtonBrwsFile.Click += new System.EventHandler(this.VistaButtonBrwsFile_Click);
            // 
            // VistaButtonFtpUpload
            // 
            this.VistaButtonFtpUpload.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.VistaButtonFtpUpload.BackColor = System.Drawing.Color.Transparent;
            this.VistaButtonFtpUpload.BaseColor = System.Drawing.Color.Black;
            this.VistaButtonFtpUpload.ButtonColor = System.Drawing.Color.FromArgb(0, 62, 118, 210);
            this.VistaButtonFtpUpload.ButtonColorDisabled = System.Drawing.Color.FromArgb(0, 62, 118, 210);
            this.VistaButtonFtpUpload.ButtonColorDown = System.Drawing.Color.FromArgb(0, 62, 118, 210);
            this.VistaButtonFtpUpload.ButtonText = "UpLd";
            this.VistaButtonFtpUpload.ButtonTextDown = "UpLd";
            this.VistaButtonFtpUpload.CornerRadius = 0;
            this.VistaButtonFtpUpload.Dock = System.Windows.Forms.DockStyle.Right;
            this.VistaButtonFtpUpload.FollowThemeColorTone = true;
            this.VistaButtonFtpUpload.FontDisabled = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            this.VistaButtonFtpUpload.FontEnabled = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
            this.VistaButtonFtpUpload.ForeColorDisabled = System.Drawing.Color.DarkGray;
            this.VistaButtonFtpUpload.ForeColorDown = System.Drawing.Color.Red;
            this.VistaButtonFtpUpload.ForeColorDownDisabled = System.Drawing.Color.DarkGray;
            this.VistaButtonFtpUpload.GlowColor = System.Drawing.Color.FromArgb(200, 200, 200);
            this.VistaButtonFtpUpload.HintText = "";
            this.VistaButtonFtpUpload.Location = new System.Drawing.Point(576, 0);
            this.VistaButtonFtpUpload.Name = "VistaButtonFtpUpload";
            this.VistaButtonFtpUpload.OptionalButtonText = null;
            this.VistaButtonFtpUpload.OptionalTextAlign = System.Drawing.ContentAlignment.BottomRight;
            this.VistaButtonFtpUpload.OptionalTextColor = System.Drawing.Color.DarkGray;
            this.VistaButtonFtpUpload.OptionalTextFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            this.VistaButtonFtpUpload.Size = new System.Drawing.Size(93, 32);
            this.VistaButtonFtpUpload.SyncButtonForeColor = true;
            this.VistaButtonFtpUpload.TabIndex = 6;
            this.VistaButtonFtpUpload.Click += new System.EventHandler(this.VistaButtonFtpUpload_Click);
            // 
            // VistaButtonFtpDownload
            // 
            this.VistaButtonFtpDownload.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.VistaButtonFtpDownload.BackColor = System.Drawing.Color.Transparent;
            this.VistaButtonFtpDownload.BaseColor = System.Drawing.Color.Black;
            this.VistaButtonFtpDownload.ButtonColor = System.Drawing.Color.FromArgb(0, 62, 118, 210);
            this.VistaButtonFtpDownload.ButtonColorDisabled = System.Drawing.Color.FromArgb(0, 62, 118, 210);
            this.VistaButtonFtpDownload.ButtonColorDown = System.Drawing.Color.FromArgb(0, 62, 118, 210);
            this.VistaButtonFtpDownload.ButtonText = "DownLd";
            this.VistaButtonFtpDownload.ButtonTextDown = "DownLd";
            this.VistaButtonFtpDownload.CornerRadius = 0;
            this.VistaButtonFtpDownload.Dock = System.Windows.Forms.DockStyle.Right;
            this.VistaButtonFtpDownload.FollowThemeColorTone = true;
            this.VistaButtonFtpDownload.FontDisabled = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            this.VistaButtonFtpDownload.FontEnabled = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
            this.VistaButtonFtpDownload.ForeColorDisabled = System.Drawing.Color.DarkGray;
            this.VistaButtonFtpDownload.ForeColorDown = System.Drawing.Color.Red;
            this.VistaButtonFtpDownload.ForeColorDownDisabled = System.Drawing.Color.DarkGray;
            this.VistaButtonFtpDownload.GlowColor = System.Drawing.Color.FromArgb(200, 200, 200);
            this.VistaButtonFtpDownload.HintText = "";
            this.VistaButtonFtpDownload.Location = new System.Drawing.Point(669, 0);
            this.VistaButtonFtpDownload.Name = "VistaButtonFtpDownload";
            this.VistaButtonFtpDownload.OptionalButtonText = null;
            this.VistaButtonFtpDownload.OptionalTextAlign = System.Drawing.ContentAlignment.BottomRight;
            this.VistaButtonFtpDownload.OptionalTextColor = System.Drawing.Color.DarkGray;
            this.VistaButtonFtpDownload.OptionalTextFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            this.VistaButtonFtpDownload.Size = new System.Drawing.Size(93, 32);
            this.VistaButtonFtpDownload.SyncButtonForeColor = true;
            this.VistaButtonFtpDownload.TabIndex = 7;
            this.VistaButtonFtpDownload.Click += new System.EventHandler(this.VistaButtonFtpDownload_Click);
            // 
            // PanelFtpFolder
            // 
            this.PanelFtpFolder.Controls.Add(this.VistaButtonBmsg1);
            this.PanelFtpFolder.Controls.Add(this.VistaButtonFtpDelDir);
            this.PanelFtpFolder.Controls.Add(this.VistaButtonFtpMkDir);
            this.PanelFtpFolder.Controls.Add(this.VistaButtonFtpRenDir);
            this.PanelFtpFolder.Controls.Add(this.VistaButtonFtpChDir);
            this.PanelFtpFolder.Controls.Add(this.VistaButtonFtpDir);
            this.PanelFtpFolder.Controls.Add(this.VistaButtonFtpPWD);
            this.PanelFtpFolder.Controls.Add(this.VistaButtonFtpConnect);
            this.PanelFtpFolder.Controls.Add(this.VistaButtonBmsg0);
            this.PanelFtpFolder.Controls.Add(this.VistaButtonBmsg2);
            this.PanelFtpFolder.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.PanelFtpFolder.Location = new System.Drawing.Point(0, 442);
            this.PanelFtpFolder.Name = "PanelFtpFolder";
            this.PanelFtpFolder.Size = new System.Drawing.Size(776, 38);
            this.PanelFtpFolder.TabIndex = 86;
            this.PanelFtpFolder.Tag = "NoFontSync";
            // 
            // VistaButtonBmsg1
            // 
            this.VistaButtonBmsg1.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.VistaButtonBmsg1.BackColor = System.Drawing.Color.Transparent;
            this.VistaButtonBmsg1.BaseColor = System.Drawing.Color.Black;
            this.VistaButtonBmsg1.ButtonColor = System.Drawing.Color.FromArgb(0, 62, 118, 210);
            this.VistaButtonBmsg1.ButtonColorDisabled = System.Drawing.Color.FromArgb(0, 62, 118, 210);
            this.VistaButtonBmsg1.ButtonColorDown = System.Drawing.Color.FromArgb(0, 62, 118, 210);
            this.VistaButtonBmsg1.ButtonText = null;
            this.VistaButtonBmsg1.ButtonTextDown = null;
            this.VistaButtonBmsg1.CornerRadius = 0;
            this.VistaButtonBmsg1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.VistaButtonBmsg1.Enabled = false;
            this.VistaButtonBmsg1.FollowThemeColorTone = true;
            this.VistaButtonBmsg1.FontDisabled = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            this.VistaButtonBmsg1.FontEnabled = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
            this.VistaButtonBmsg1.ForeColorDisabled = System.Drawing.Color.DarkGray;
            this.VistaButtonBmsg1.ForeColorDown = System.Drawing.Color.Red;
            this.VistaButtonBmsg1.ForeColorDownDisabled = System.Drawing.Color.DarkGray;
            this.VistaButtonBmsg1.GlowColor = System.Drawing.Color.FromArgb(200, 200, 200);
            this.VistaButtonBmsg1.HintText = "";
            this.VistaButtonBmsg1.Location = new System.Drawing.Point(506, 0);
            this.VistaButtonBmsg1.Name = "VistaButtonBmsg1";
            this.VistaButtonBmsg1.OptionalButtonText = null;
            this.VistaButtonBmsg1.OptionalTextAlign = System.Drawing.ContentAlignment.BottomRight;
            this.VistaButtonBmsg1.OptionalTextColor = System.Drawing.Color.DarkGray;
            this.VistaButtonBmsg1.OptionalTextFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            this.VistaButtonBmsg1.Size = new System.Drawing.Size(151, 38);
            this.VistaButtonBmsg1.SyncButtonForeColor = true;
            this.VistaButtonBmsg1.TabIndex = 13;
            // 
            // VistaButtonFtpDelDir
            // 
            this.VistaButtonFtpDelDir.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.VistaButtonFtpDelDir.BackColor = System.Drawing.Color.Transparent;
            this.VistaButtonFtpDelDir.BaseColor = System.Drawing.Color.Black;
            this.VistaButtonFtpDelDir.ButtonColor = System.Drawing.Color.FromArgb(0, 62, 118, 210);
            this.VistaButtonFtpDelDir.ButtonColorDisabled = System.Drawing.Color.FromArgb(0, 62, 118, 210);
            this.VistaButtonFtpDelDir.ButtonColorDown = System.Drawing.Color.FromArgb(0, 62, 118, 210);
            this.VistaButtonFtpDelDir.ButtonText = "DelDir";
            this.VistaButtonFtpDelDir.ButtonTextDown = "DelDir";
            this.VistaButtonFtpDelDir.CornerRadius = 0;
            this.VistaButtonFtpDelDir.Dock = System.Windows.Forms.DockStyle.Left;
            this.VistaButtonFtpDelDir.FollowThemeColorTone = true;
            this.VistaButtonFtpDelDir.FontDisabled = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            this.VistaButtonFtpDelDir.FontEnabled = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
            this.VistaButtonFtpDelDir.ForeColorDisabled = System.Drawing.Color.DarkGray;
            this.VistaButtonFtpDelDir.ForeColorDown = System.Drawing.Color.Red;
            this.VistaButtonFtpDelDir.ForeColorDownDisabled = System.Drawing.Color.DarkGray;
            this.VistaButtonFtpDelDir.GlowColor = System.Drawing.Color.FromArgb(200, 200, 200);
            this.VistaButtonFtpDelDir.HintText = "";
            this.VistaButtonFtpDelDir.Location = new System.Drawing.Point(424, 0);
            this.VistaButtonFtpDelDir.Name = "VistaButtonFtpDelDir";
            this.VistaButtonFtpDelDir.OptionalButtonText = null;
            this.VistaButtonFtpDelDir.OptionalTextAlign = System.Drawing.ContentAlignment.BottomRight;
            this.VistaButtonFtpDelDir.OptionalTextColor = System.Drawing.Color.DarkGray;
            this.VistaButtonFtpDelDir.OptionalTextFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            this.VistaButtonFtpDelDir.Size = new System.Drawing.Size(82, 38);
            this.VistaButtonFtpDelDir.SyncButtonForeColor = true;
            this.VistaButtonFtpDelDir.TabIndex = 11;
            this.VistaButtonFtpDelDir.Click += new System.EventHandler(this.VistaButtonFtpDelDir_Click);
            // 
            // VistaButtonFtpMkDir
            // 
            this.VistaButtonFtpMkDir.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.VistaButtonFtpMkDir.BackColor = System.Drawing.Color.Transparent;
            this.VistaButtonFtpMkDir.BaseColor = System.Drawing.Color.Black;
            this.VistaButtonFtpMkDir.ButtonColor = System.Drawing.Color.FromArgb(0, 62, 118, 210);
            this.VistaButtonFtpMkDir.ButtonColorDisabled = System.Drawing.Color.FromArgb(0, 62, 118, 210);
            this.VistaButtonFtpMkDir.ButtonColorDown = System.Drawing.Color.FromArgb(0, 62, 118, 210);
            this.VistaButtonFtpMkDir.ButtonText = "MkDir";
            this.VistaButtonFtpMkDir.ButtonTextDown = "MkDir";
            this.VistaButtonFtpMkDir.CornerRadius = 0;
            this.VistaButtonFtpMkDir.Dock = System.Windows.Forms.DockStyle.Left;
            this.VistaButtonFtpMkDir.FollowThemeColorTone = true;
            this.VistaButtonFtpMkDir.FontDisabled = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            this.VistaButtonFtpMkDir.FontEnabled = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
            this.VistaButtonFtpMkDir.ForeColorDisabled = System.Drawing.Color.DarkGray;
            this.VistaButtonFtpMkDir.ForeColorDown = System.Drawing.Color.Red;
            this.VistaButtonFtpMkDir.ForeColorDownDisabled = System.Drawing.Color.DarkGray;
            this.VistaButtonFtpMkDir.GlowColor = System.Drawing.Color.FromArgb(200, 200, 200);
            this.VistaButtonFtpMkDir.HintText = "";
            this.VistaButtonFtpMkDir.Location = new System.Drawing.Point(342, 0);
            this.VistaButtonFtpMkDir.Name = "VistaButtonFtpMkDir";
            this.VistaButtonFtpMkDir.OptionalButtonText = null;
            this.VistaButtonFtpMkDir.OptionalTextAlign = System.Drawing.ContentAlignment.BottomRight;
            this.VistaButtonFtpMkDir.OptionalTextColor = System.Drawing.Color.DarkGray;
            this.VistaButtonFtpMkDir.OptionalTextFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            this.VistaButtonFtpMkDir.Size = new System.Drawing.Size(82, 38);
            this.VistaButtonFtpMkDir.SyncButtonForeColor = true;
            this.VistaButtonFtpMkDir.TabIndex = 10;
            this.VistaButtonFtpMkDir.Click += new System.EventHandler(this.VistaButtonFtpMkDir_Click);
            // 
            // VistaButtonFtpRenDir
            // 
            this.VistaButtonFtpRenDir.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.VistaButtonFtpRenDir.BackColor = System.Drawing.Color.Transparent;
            this.VistaButtonFtpRenDir.BaseColor = System.Drawing.Color.Black;
            this.VistaButtonFtpRenDir.ButtonColor = System.Drawing.Color.FromArgb(0, 62, 118, 210);
            this.VistaButtonFtpRenDir.ButtonColorDisabled = System.Drawing.Color.FromArgb(0, 62, 118, 210);
            this.VistaButtonFtpRenDir.ButtonColorDown = System.Drawing.Color.FromArgb(0, 62, 118, 210);
            this.VistaButtonFtpRenDir.ButtonText = "RenDir";
            this.VistaButtonFtpRenDir.ButtonTextDown = "RenDir";
            this.VistaButtonFtpRenDir.CornerRadius = 0;
            this.VistaButtonFtpRenDir.Dock = System.Windows.Forms.DockStyle.Left;
            this.VistaButtonFtpRenDir.FollowThemeColorTone = true;
            this.VistaButtonFtpRenDir.FontDisabled = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            this.VistaButtonFtpRenDir.FontEnabled = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
            this.VistaButtonFtpRenDir.ForeColorDisabled = System.Drawing.Color.DarkGray;
            this.VistaButtonFtpRenDir.ForeColorDown = System.Drawing.Color.Red;
            this.VistaButtonFtpRenDir.ForeColorDownDisabled = System.Drawing.Color.DarkGray;
            this.VistaButtonFtpRenDir.GlowColor = System.Drawing.Color.FromArgb(200, 200, 200);
            this.VistaButtonFtpRenDir.HintText = "";
            this.VistaButtonFtpRenDir.Location = new System.Drawing.Point(260, 0);
            this.VistaButtonFtpRenDir.Name = "VistaButtonFtpRenDir";
            this.VistaButtonFtpRenDir.OptionalButtonText = null;
            this.VistaButtonFtpRenDir.OptionalTextAlign = System.Drawing.ContentAlignment.BottomRight;
            this.VistaButtonFtpRenDir.OptionalTextColor = System.Drawing.Color.DarkGray;
            this.VistaButtonFtpRenDir.OptionalTextFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            this.VistaButtonFtpRenDir.Size = new System.Drawing.Size(82, 38);
            this.VistaButtonFtpRenDir.SyncButtonForeColor = true;
            this.VistaButtonFtpRenDir.TabIndex = 9;
            this.VistaButtonFtpRenDir.Click += new System.EventHandler(this.VistaButtonFtpRenDir_Click);
            // 
            // VistaButtonFtpChDir
            // 
            this.VistaButtonFtpChDir.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.VistaButtonFtpChDir.BackColor = System.Drawing.Color.Transparent;
            this.VistaButtonFtpChDir.BaseColor = System.Drawing.Color.Black;
            this.VistaButtonFtpChDir.ButtonColor = System.Drawing.Color.FromArgb(0, 62, 118, 210);
            this.VistaButtonFtpChDir.ButtonColorDisabled = System.Drawing.Color.FromArgb(0, 62, 118, 210);
            this.VistaButtonFtpChDir.ButtonColorDown = System.Drawing.Color.FromArgb(0, 62, 118, 210);
            this.VistaButtonFtpChDir.ButtonText = "ChDir";
            this.VistaButtonFtpChDir.ButtonTextDown = "ChDir";
            this.VistaButtonFtpChDir.CornerRadius = 0;
            this.VistaButtonFtpChDir.Dock = System.Windows.Forms.DockStyle.Left;
            this.VistaButtonFtpChDir.FollowThemeColorTone = true;
            this.VistaButtonFtpChDir.FontDisabled = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            this.VistaButtonFtpChDir.FontEnabled = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
            this.VistaButtonFtpChDir.ForeColorDisabled = System.Drawing.Color.DarkGray;
            this.VistaButtonFtpChDir.ForeColorDown = System.Drawing.Color.Red;
            this.VistaButtonFtpChDir.ForeColorDownDisabled = System.Drawing.Color.DarkGray;
            this.VistaButtonFtpChDir.GlowColor = System.Drawing.Color.FromArgb(200, 200, 200);
            this.VistaButtonFtpChDir.HintText = "";
            this.VistaButtonFtpChDir.Location = new System.Drawing.Point(178, 0);
            this.VistaButtonFtpChDir.Name = "VistaButtonFtpChDir";
            this.VistaButtonFtpChDir.OptionalButtonText = null;
            this.VistaButtonFtpChDir.OptionalTextAlign = System.Drawing.ContentAlignment.BottomRight;
            this.VistaButtonFtpChDir.OptionalTextColor = System.Drawing.Color.DarkGray;
            this.VistaButtonFtpChDir.OptionalTextFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            this.VistaButtonFtpChDir.Size = new System.Drawing.Size(82, 38);
            this.VistaButtonFtpChDir.SyncButtonForeColor = true;
            this.VistaButtonFtpChDir.TabIndex = 8;
            this.VistaButtonFtpChDir.Click += new System.EventHandler(this.VistaButtonFtpChDir_Click);
            // 
            // VistaButtonFtpDir
            // 
            this.VistaButtonFtpDir.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.VistaButtonFtpDir.BackColor = System.Drawing.Color.Transparent;
            this.VistaButtonFtpDir.BaseColor = System.Drawing.Color.Black;
            this.VistaButtonFtpDir.ButtonColor = System.Drawing.Color.FromArgb(0, 62, 118, 210);
            this.VistaButtonFtpDir.ButtonColorDisabled = System.Drawing.Color.FromArgb(0, 62, 118, 210);
            this.VistaButtonFtpDir.ButtonColorDown = System.Drawing.Color.FromArgb(0, 62, 118, 210);
            this.VistaButtonFtpDir.ButtonText = "Dir";
            this.VistaButtonFtpDir.ButtonTextDown = "Dir";
            this.VistaButtonFtpDir.CornerRadius = 0;
            this.VistaButtonFtpDir.Dock = System.Windows.Forms.DockStyle.Left;
            this.VistaButtonFtpDir.FollowThemeColorTone = true;
            this.VistaButtonFtpDir.FontDisabled = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            this.VistaButtonFtpDir.FontEnabled = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
            this.VistaButtonFtpDir.ForeColorDisabled = System.Drawing.Color.DarkGray;
            this.VistaButtonFtpDir.ForeColorDown = System.Drawing.Color.Red;
            this.VistaButtonFtpDir.ForeColorDownDisabled = System.Drawing.Color.DarkGray;
            this.VistaButtonFtpDir.GlowColor = System.Drawing.Color.FromArgb(200, 200, 200);
            this.VistaButtonFtpDir.HintText = "";
            this.VistaButtonFtpDir.Location = new System.Drawing.Point(96, 0);
            this.VistaButtonFtpDir.Name = "VistaButtonFtpDir";
            this.VistaButtonFtpDir.OptionalButtonText = null;
            this.VistaButtonFtpDir.OptionalTextAlign = System.Drawing.ContentAlignment.BottomRight;
            this.VistaButtonFtpDir.OptionalTextColor = System.Drawing.Color.DarkGray;
            this.VistaButtonFtpDir.OptionalTextFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            this.VistaButtonFtpDir.Size = new System.Drawing.Size(82, 38);
            this.VistaButtonFtpDir.SyncButtonForeColor = true;
            this.VistaButtonFtpDir.TabIndex = 4;
            this.VistaButtonFtpDir.Click += new System.EventHandler(this.VistaButtonFtpDir_Click);
            // 
            // VistaButtonFtpPWD
            // 
            this.VistaButtonFtpPWD.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.VistaButtonFtpPWD.BackColor = System.Drawing.Color.Transparent;
            this.VistaButtonFtpPWD.BaseColor = System.Drawing.Color.Black;
            this.VistaButtonFtpPWD.ButtonColor = System.Drawing.Color.FromArgb(0, 62, 118, 210);
            this.VistaButtonFtpPWD.ButtonColorDisabled = System.Drawing.Color.FromArgb(0, 62, 118, 210);
            this.VistaButtonFtpPWD.ButtonColorDown = System.Drawing.Color.FromArgb(0, 62, 118, 210);
            this.VistaButtonFtpPWD.ButtonText = "PWD";
            this.VistaButtonFtpPWD.ButtonTextDown = "PWD";
            this.VistaButtonFtpPWD.CornerRadius = 0;
            this.VistaButtonFtpPWD.Dock = System.Windows.Forms.DockStyle.Left;
            this.VistaButtonFtpPWD.FollowThemeColorTone = true;
            this.VistaButtonFtpPWD.FontDisabled = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            this.VistaButtonFtpPWD.FontEnabled = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
            this.VistaButtonFtpPWD.ForeColorDisabled = System.Drawing.Color.DarkGray;
            this.VistaButtonFtpPWD.ForeColorDown = System.Drawing.Color.Red;
            this.VistaButtonFtpPWD.ForeColorDownDisabled = System.Drawing.Color.DarkGray;
            this.VistaButtonFtpPWD.GlowColor = System.Drawing.Color.FromArgb(200, 200, 200);
            this.VistaButtonFtpPWD.HintText = "";
            this.VistaButtonFtpPWD.Location = new System.Drawing.Point(14, 0);
            this.VistaButtonFtpPWD.Name = "VistaButtonFtpPWD";
            this.VistaButtonFtpPWD.OptionalButtonText = null;
            this.VistaButtonFtpPWD.OptionalTextAlign = System.Drawing.ContentAlignment.BottomRight;
            this.VistaButtonFtpPWD.OptionalTextColor = System.Drawing.Color.DarkGray;
            this.VistaButtonFtpPWD.OptionalTextFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            this.VistaButtonFtpPWD.Size = new System.Drawing.Size(82, 38);
            this.VistaButtonFtpPWD.SyncButtonForeColor = true;
            this.VistaButtonFtpPWD.TabIndex = 5;
            this.VistaButtonFtpPWD.Click += new System.EventHandler(this.VistaButtonFtpPWD_Click);
            // 
            // VistaButtonFtpConnect
            // 
            this.VistaButtonFtpConnect.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.VistaButtonFtpConnect.BackColor = System.Drawing.Color.Transparent;
            this.VistaButtonFtpConnect.BaseColor = System.Drawing.Color.Black;
            this.VistaButtonFtpConnect.ButtonColor = System.Drawing.Color.FromArgb(0, 62, 118, 210);
            this.VistaButtonFtpConnect.ButtonColorDisabled = System.Drawing.Color.FromArgb(0, 62, 118, 210);
            this.VistaButtonFtpConnect.ButtonColorDown = System.Drawing.Color.FromArgb(0, 62, 118, 210);
            this.VistaButtonFtpConnect.ButtonText = "Connect";
            this.VistaButtonFtpConnect.ButtonTextDown = "Connect";
            this.VistaButtonFtpConnect.CornerRadius = 0;
            this.VistaButtonFtpConnect.Dock = System.Windows.Forms.DockStyle.Right;
            this.VistaButtonFtpConnect.FollowThemeColorTone = true;
            this.VistaButtonFtpConnect.FontDisabled = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            this.VistaButtonFtpConnect.FontEnabled = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
            this.VistaButtonFtpConnect.ForeColorDisabled = System.Drawing.Color.DarkGray;
            this.VistaButtonFtpConnect.ForeColorDown = System.Drawing.Color.Red;
            this.VistaButtonFtpConnect.ForeColorDownDisabled = System.Drawing.Color.DarkGray;
            this.VistaButtonFtpConnect.GlowColor = System.Drawing.Color.FromArgb(200, 200, 200);
            this.VistaButtonFtpConnect.HintText = "";
            this.VistaButtonFtpConnect.Location = new System.Drawing.Point(657, 0);
            this.VistaButtonFtpConnect.Name = "VistaButtonFtpConnect";
            this.VistaButtonFtpConnect.OptionalButtonText = null;
            this.VistaButtonFtpConnect.OptionalTextAlign = System.Drawing.ContentAlignment.BottomRight;
            this.VistaButtonFtpConnect.OptionalTextColor = System.Drawing.Color.DarkGray;
            this.VistaButtonFtpConnect.OptionalTextFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            this.VistaButtonFtpConnect.Size = new System.Drawing.Size(105, 38);
            this.VistaButtonFtpConnect.SyncButtonForeColor = true;
            this.VistaButtonFtpConnect.TabIndex = 12;
            this.VistaButtonFtpConnect.Click += new System.EventHandler(this.VistaButtonFtpConnect_Click);
            // 
            // VistaButtonBmsg0
            // 
            this.VistaButtonBmsg0.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.VistaButtonBmsg0.BackColor = System.Drawing.Color.Transparent;
            this.VistaButtonBmsg0.BaseColor = System.Drawing.Color.Black;
            this.VistaButtonBmsg0.ButtonColor = System.Drawing.Color.FromArgb(0, 62, 118, 210);
            this.VistaButtonBmsg0.ButtonColorDisabled = System.Drawing.Color.FromArgb(0, 62, 118, 210);
            this.VistaButtonBmsg0.ButtonColorDown = System.Drawing.Color.FromArgb(0, 62, 118, 210);
            this.VistaButtonBmsg0.ButtonText = null;
            this.VistaButtonBmsg0.ButtonTextDown = null;
            this.VistaButtonBmsg0.CornerRadius = 0;
            this.VistaButtonBmsg0.Dock = System.Windows.Forms.DockStyle.Left;
            this.VistaButtonBmsg0.Enabled = false;
            this.VistaButtonBmsg0.FollowThemeColorTone = true;
            this.VistaButtonBmsg0.FontDisabled = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            this.VistaButtonBmsg0.FontEnabled = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
            this.VistaButtonBmsg0.ForeColorDisabled = System.Drawing.Color.DarkGray;
            this.VistaButtonBmsg0.ForeColorDown = System.Drawing.Color.Red;
            this.VistaButtonBmsg0.ForeColorDownDisabled = System.Drawing.Color.DarkGray;
            this.VistaButtonBmsg0.GlowColor = System.Drawing.Color.FromArgb(200, 200, 200);
            this.VistaButtonBmsg0.HintText = "";
            this.VistaButtonBmsg0.Location = new System.Drawing.Point(0, 0);
            this.VistaButtonBmsg0.Name = "VistaButtonBmsg0";
            this.VistaButtonBmsg0.OptionalButtonText = null;
            this.VistaButtonBmsg0.OptionalTextAlign = System.Drawing.ContentAlignment.BottomRight;
            this.VistaButtonBmsg0.OptionalTextColor = System.Drawing.Color.DarkGray;
            this.VistaButtonBmsg0.OptionalTextFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            this.VistaButtonBmsg0.Size = new System.Drawing.Size(14, 38);
            this.VistaButtonBmsg0.SyncButtonForeColor = true;
            this.VistaButtonBmsg0.TabIndex = 7;
            // 
            // VistaButtonBmsg2
            // 
            this.VistaButtonBmsg2.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.VistaButtonBmsg2.BackColor = System.Drawing.Color.Transparent;
            this.VistaButtonBmsg2.BaseColor = System.Drawing.Color.Black;
            this.VistaButtonBmsg2.ButtonColor = System.Drawing.Color.FromArgb(0, 62, 118, 210);
            this.VistaButtonBmsg2.ButtonColorDisabled = System.Drawing.Color.FromArgb(0, 62, 118, 210);
            this.VistaButtonBmsg2.ButtonColorDown = System.Drawing.Color.FromArgb(0, 62, 118, 210);
            this.VistaButtonBmsg2.ButtonText = null;
            this.VistaButtonBmsg2.ButtonTextDown = null;
            this.VistaButtonBmsg2.CornerRadius = 0;
            this.VistaButtonBmsg2.Dock = System.Windows.Forms.DockStyle.Right;
            this.VistaButtonBmsg2.Enabled = false;
            this.VistaButtonBmsg2.FollowThemeColorTone = true;
            this.VistaButtonBmsg2.FontDisabled = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            this.VistaButtonBmsg2.FontEnabled = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
            this.VistaButtonBmsg2.ForeColorDisabled = System.Drawing.Color.DarkGray;
            this.VistaButtonBmsg2.ForeColorDown = System.Drawing.Color.Red;
            this.VistaButtonBmsg2.ForeColorDownDisabled = System.Drawing.Color.DarkGray;
            this.VistaButtonBmsg2.GlowColor = System.Drawing.Color.FromArgb(200, 200, 200);
            this.VistaButtonBmsg2.HintText = "";
            this.VistaButtonBmsg2.Location = new System.Drawing.Point(762, 0);
            this.VistaButtonBmsg2.Name = "VistaButtonBmsg2";
            this.VistaButtonBmsg2.OptionalButtonText = null;
            this.VistaButtonBmsg2.OptionalTextAlign = System.Drawing.ContentAlignment.BottomRight;
            this.VistaButtonBmsg2.OptionalTextColor = System.Drawing.Color.DarkGray;
            this.VistaButtonBmsg2.OptionalTextFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            this.VistaButtonBmsg2.Size = new System.Drawing.Size(14, 38);
            this.VistaButtonBmsg2.SyncButtonForeColor = true;
            this.VistaButtonBmsg2.TabIndex = 6;
            // 
            // StatusStripFTP
            // 
            this.StatusStripFTP.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.ToolStripStatusLabelServer,
            this.ToolStripStatusLabelMessage,
            this.ToolStripStatusLabelLocal});
            this.StatusStripFTP.Location = new System.Drawing.Point(0, 480);
            this.StatusStripFTP.Name = "StatusStripFTP";
            this.StatusStripFTP.Size = new System.Drawing.Size(776, 22);
            this.StatusStripFTP.TabIndex = 84;
            // 
            // ToolStripStatusLabelServer
            // 
            this.ToolStripStatusLabelServer.BorderSides = System.Windows.Forms.ToolStripStatusLabelBorderSides.All;
            this.ToolStripStatusLabelServer.BorderStyle = System.Windows.Forms.Border3DStyle.SunkenInner;
            this.ToolStripStatusLabelServer.DoubleClickEnabled = true;
            this.ToolStripStatusLabelServer.Name = "ToolStripStatusLabelServer";
            this.ToolStripStatusLabelServer.Size = new System.Drawing.Size(4, 17);
            this.ToolStripStatusLabelServer.DoubleClick += new System.EventHandler(this.ToolStripStatusLabelServer_DoubleClick);
            // 
            // ToolStripStatusLabelMessage
            // 
            this.ToolStripStatusLabelMessage.BorderSides = System.Windows.Forms.ToolStripStatusLabelBorderSides.All;
            this.ToolStripStatusLabelMessage.BorderStyle = System.Windows.Forms.Border3DStyle.SunkenInner;
            this.ToolStripStatusLabelMessage.DoubleClickEnabled = true;
            this.ToolStripStatusLabelMessage.Name = "ToolStripStatusLabelMessage";
            this.ToolStripStatusLabelMessage.Size = new System.Drawing.Size(4, 17);
            // 
            // ToolStripStatusLabelLocal
            // 
            this.ToolStripStatusLabelLocal.BorderSides = System.Windows.Forms.ToolStripStatusLabelBorderSides.All;
            this.ToolStripStatusLabelLocal.BorderStyle = System.Windows.Forms.Border3DStyle.SunkenInner;
            this.ToolStripStatusLabelLocal.DoubleClickEnabled = true;
            this.ToolStripStatusLabelLocal.Name = "ToolStripStatusLabelLocal";
            this.ToolStripStatusLabelLocal.Size = new System.Drawing.Size(4, 17);
            this.ToolStripStatusLabelLocal.DoubleClick += new System.EventHandler(this.ToolStripStatusLabelLocal_DoubleClick);
            // 
            // BackgroundWorkerFTP
            // 
            this.BackgroundWorkerFTP.WorkerReportsProgress = true;
            this.BackgroundWorkerFTP.WorkerSupportsCancellation = true;
            this.BackgroundWorkerFTP.DoWork += new System.ComponentModel.DoWorkEventHandler(this.BackgroundWorkerFTP_DoWork);
            this.BackgroundWorkerFTP.ProgressChanged += new System.ComponentModel.ProgressChangedEventHandler(this.BackgroundWorkerFTP_ProgressChanged);
            this.BackgroundWorkerFTP.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.BackgroundWorkerFTP_RunWorkerCompleted);
            // 
            // FormFtpClientBase
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 14F);
            this.ClientSize = new System.Drawing.Size(784, 556);
            this.Controls.Add(this.TabControlSystem);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "FormFtpClientBase";
            this.Text = "FtpClientBase";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FormFtpClientBase_FormClosing);
            this.Load += new System.EventHandler(this.FormFtpClientBase_Load);
            this.Resize += new System.EventHandler(this.FormFtpClientBase_Resize);
            this.Controls.SetChildIndex(this.PanelTop, 0);
            this.Controls.SetChildIndex(this.TrackBarOpacity, 0);
            this.Controls.SetChildIndex(this.TabControlSystem, 0);
            this.PanelTop.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.TrackBarOpacity)).EndInit();
            this.TabControlSystem.ResumeLayout(false);
            this.TabPageFTP.ResumeLayout(false);
            this.TabPageFTP.PerformLayout();
            this.PanelFtpItem.ResumeLayout(false);
            this.PanelFtp2.ResumeLayout(false);
            this.GroupBoxFileList.ResumeLayout(false);
            this.GroupBoxFolderList.ResumeLayout(false);
            this.PanelFtp3.ResumeLayout(false);
            this.GroupBoxFileItem.ResumeLayout(false);
            this.GroupBoxFileItem.PerformLayout();
            this.GroupBoxFolderItem.ResumeLayout(false);
            this.GroupBoxFolderItem.PerformLayout();
            this.PanelFtp1.ResumeLayout(false);
            this.GroupBoxFtpUser.ResumeLayout(false);
            this.GroupBoxFtpUser.PerformLayout();
            this.GroupBoxFtpAddr.ResumeLayout(false);
            this.GroupBoxFtpAddr.PerformLayout();
            this.PanelMode.ResumeLayout(false);
            this.PanelMode.PerformLayout();
            this.PanelPort.ResumeLayout(false);
            this.PanelPort.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.NumericUpDownIpPort)).EndInit();
            this.PanelFtpFile.ResumeLayout(false);
            this.PanelFtpFolder.ResumeLayout(false);
            this.StatusStripFTP.ResumeLayout(false);
            this.StatusStripFTP.PerformLayout();
            this.ResumeLayout(false);
        }

        private ClassLibraryBase.VistaButton VistaButtonBmsg0;
        private ClassLibraryBase.VistaButton VistaButtonBmsg1;
        private ClassLibraryBase.VistaButton VistaButtonBmsg2;
        private ClassLibraryBase.VistaButton VistaButtonBmsg3;
        private ClassLibraryBase.VistaButton VistaButtonBmsg4;
        private ClassLibraryBase.VistaButton VistaButtonBrwsFile;
        private ClassLibraryBase.VistaButton VistaButtonFtpChDir;
        private ClassLibraryBase.VistaButton VistaButtonFtpChLocalDir;
        private ClassLibraryBase.VistaButton VistaButtonFtpConnect;
        private ClassLibraryBase.VistaButton VistaButtonFtpDelDir;
        private ClassLibraryBase.VistaButton VistaButtonFtpDelete;
        private ClassLibraryBase.VistaButton VistaButtonFtpDir;
        private ClassLibraryBase.VistaButton VistaButtonFtpDownload;
        private ClassLibraryBase.VistaButton VistaButtonFtpMkDir;
        private ClassLibraryBase.VistaButton VistaButtonFtpPWD;
        private ClassLibraryBase.VistaButton VistaButtonFtpRenDir;
        private ClassLibraryBase.VistaButton VistaButtonFtpUpload;
        private ClassLibraryBase.VistaButton VistaButtonRenFile;
        private System.ComponentModel.BackgroundWorker BackgroundWorkerFTP;
        private System.Windows.Forms.GroupBox GroupBoxFileItem;
        private System.Windows.Forms.GroupBox GroupBoxFileList;
        private System.Windows.Forms.GroupBox GroupBoxFolderItem;
        private System.Windows.Forms.GroupBox GroupBoxFolderList;
        private System.Windows.Forms.GroupBox GroupBoxFtpAddr;
        private System.Windows.Forms.GroupBox GroupBoxFtpUser;
        private System.Windows.Forms.Label LabelFtpIpAddr;
        private System.Windows.Forms.Label LabelFtpIpPort;
        private System.Windows.Forms.Label LabelFtpLocalFile;
        private System.Windows.Forms.Label LabelFtpNewFolder;
        private System.Windows.Forms.Label LabelFtpPassword;
        private System.Windows.Forms.Label LabelFtpServerFile;
        private System.Windows.Forms.Label LabelFtpServerFolder;
        private System.Windows.Forms.Label LabelFtpUserName;
        private System.Windows.Forms.ListBox ListBoxDirectory;
        private System.Windows.Forms.ListBox ListBoxFile;
        private System.Windows.Forms.Panel PanelFtp1;
        private System.Windows.Forms.Panel PanelFtp2;
        private System.Windows.Forms.Panel PanelFtp3;
        private System.Windows.Forms.Panel PanelFtpFile;
        private System.Windows.Forms.Panel PanelFtpFolder;
        private System.Windows.Forms.Panel PanelFtpItem;
        private System.Windows.Forms.StatusStrip StatusStripFTP;
        private System.Windows.Forms.TabPage TabPageFTP;
        private System.Windows.Forms.ToolStripStatusLabel ToolStripStatusLabelLocal;
        private System.Windows.Forms.ToolStripStatusLabel ToolStripStatusLabelMessage;
        private System.Windows.Forms.ToolStripStatusLabel ToolStripStatusLabelServer;
        private System.Windows.Forms.MaskedTextBox MaskedTextBoxFtpServerNewDirectory;
        protected System.Windows.Forms.MaskedTextBox MaskedTextBoxFtpPassword;
        protected System.Windows.Forms.MaskedTextBox MaskedTextBoxFtpServer;
        protected System.Windows.Forms.MaskedTextBox MaskedTextBoxFtpServerDirectory;
        protected System.Windows.Forms.MaskedTextBox MaskedTextBoxFtpUserName;
        protected System.Windows.Forms.MaskedTextBox MaskedTextBoxLocalFileName;
        protected System.Windows.Forms.MaskedTextBox MaskedTextBoxServerFileName;
        protected System.Windows.Forms.TabControl TabControlSystem;
        protected System.Windows.Forms.NumericUpDown NumericUpDownIpPort;
        private System.Windows.Forms.Panel PanelMode;
        private System.Windows.Forms.Label LabelMode;
        private System.Windows.Forms.Panel PanelPort;
        protected System.Windows.Forms.RadioButton RadioButtonActive;
        protected System.Windows.Forms.RadioButton RadioButtonPassive;
    }
}

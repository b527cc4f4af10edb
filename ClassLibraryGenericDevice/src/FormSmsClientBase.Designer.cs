namespace ClassLibraryGenericDevice
{
    partial class FormSmsClientBase
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.PanelBottom = new System.Windows.Forms.Panel();
            this.VistaButtonBmsg = new ClassLibraryBase.VistaButton();
            this.VistaButtonSendSms = new ClassLibraryBase.VistaButton();
            this.VistaButtonBmsg0 = new ClassLibraryBase.VistaButton();
            this.VistaButtonBmsg1 = new ClassLibraryBase.VistaButton();
            this.PanelSmsDevice = new System.Windows.Forms.Panel();
            this.Label5 = new System.Windows.Forms.Label();
            this.ComboBoxBaudRate = new System.Windows.Forms.ComboBox();
            this.MaskedTextBoxPhoneNumber = new System.Windows.Forms.MaskedTextBox();
            this.LabelPhoneNumber = new System.Windows.Forms.Label();
            this.ComboBoxPort = new System.Windows.Forms.ComboBox();
            this.Label4 = new System.Windows.Forms.Label();
            this.GroupBoxSmsText = new System.Windows.Forms.GroupBox();
            this.RichTextBoxSmsText = new System.Windows.Forms.RichTextBox();
            this.TerminalCtrl = new ClassLibraryBase.TerminalControl();
            this.VistaButtonRXD = new ClassLibraryBase.VistaButton();
            this.VistaButtonTXD = new ClassLibraryBase.VistaButton();
            this.splitter1 = new System.Windows.Forms.Splitter();
            this.BackgroundWorkerSms = new System.ComponentModel.BackgroundWorker();
            this.TabControlSms = new System.Windows.Forms.TabControl();
            this.TabPageSmsTerminal = new System.Windows.Forms.TabPage();
            this.TabPageSmsLog = new System.Windows.Forms.TabPage();
            this.ListBoxSmsStatus = new System.Windows.Forms.ListBox();
            this.PanelTop.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.TrackBarOpacity)).BeginInit();
            this.PanelBottom.SuspendLayout();
            this.PanelSmsDevice.SuspendLayout();
            this.GroupBoxSmsText.SuspendLayout();
            this.TabControlSms.SuspendLayout();
            this.TabPageSmsTerminal.SuspendLayout();
            this.TabPageSmsLog.SuspendLayout();
            this.SuspendLayout();
            // 
            // PanelTop
            // 
            this.PanelTop.Controls.Add(this.VistaButtonRXD);
            this.PanelTop.Controls.Add(this.VistaButtonTXD);
            this.PanelTop.Size = new System.Drawing.Size(455, 27);
            this.PanelTop.Controls.SetChildIndex(this.VistaButtonOpacity, 0);
            this.PanelTop.Controls.SetChildIndex(this.VistaButtonTmsg2, 0);
            this.PanelTop.Controls.SetChildIndex(this.VistaButtonTmsg1, 0);
            this.PanelTop.Controls.SetChildIndex(this.VistaButtonThreadMessage, 0);
            this.PanelTop.Controls.SetChildIndex(this.VistaButtonHide, 0);
            this.PanelTop.Controls.SetChildIndex(this.VistaButtonStayOnTop, 0);
            this.PanelTop.Controls.SetChildIndex(this.VistaButtonTXD, 0);
            this.PanelTop.Controls.SetChildIndex(this.VistaButtonRXD, 0);
            this.PanelTop.Controls.SetChildIndex(this.VistaButtonFormMover, 0);
            // 
            // VistaButtonFormMover
            // 
            this.VistaButtonFormMover.ButtonColor = System.Drawing.Color.FromArgb(0, 62, 118, 210);
            this.VistaButtonFormMover.ButtonColorDisabled = System.Drawing.Color.FromArgb(0, 62, 118, 210);
            this.VistaButtonFormMover.ButtonColorDown = System.Drawing.Color.FromArgb(0, 62, 118, 210);
            this.VistaButtonFormMover.ForeColorDown = System.Drawing.Color.Red;
            this.VistaButtonFormMover.Size = new System.Drawing.Size(303, 27);
            // 
            // VistaButtonHide
            // 
            this.VistaButtonHide.ButtonColor = System.Drawing.Color.FromArgb(0, 62, 118, 210);
            this.VistaButtonHide.ButtonColorDisabled = System.Drawing.Color.FromArgb(0, 62, 118, 210);
            this.VistaButtonHide.ButtonColorDown = System.Drawing.Color.FromArgb(0, 62, 118, 210);
            this.VistaButtonHide.ForeColorDown = System.Drawing.Color.Red;
            this.VistaButtonHide.Location = new System.Drawing.Point(338, 0);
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
            this.VistaButtonTmsg1.Location = new System.Drawing.Point(413, 0);
            // 
            // VistaButtonTmsg2
            // 
            this.VistaButtonTmsg2.ButtonColor = System.Drawing.Color.FromArgb(0, 62, 118, 210);
            this.VistaButtonTmsg2.ButtonColorDisabled = System.Drawing.Color.FromArgb(0, 62, 118, 210);
            this.VistaButtonTmsg2.ButtonColorDown = System.Drawing.Color.FromArgb(0, 62, 118, 210);
            this.VistaButtonTmsg2.ForeColorDown = System.Drawing.Color.Red;
            this.VistaButtonTmsg2.Location = new System.Drawing.Point(427, 0);
            // 
            // VistaButtonOpacity
            // 
            this.VistaButtonOpacity.ButtonColor = System.Drawing.Color.FromArgb(0, 62, 118, 210);
            this.VistaButtonOpacity.ButtonColorDisabled = System.Drawing.Color.FromArgb(0, 62, 118, 210);
            this.VistaButtonOpacity.ButtonColorDown = System.Drawing.Color.FromArgb(0, 62, 118, 210);
            this.VistaButtonOpacity.ForeColorDown = System.Drawing.Color.Red;
            this.VistaButtonOpacity.Location = new System.Drawing.Point(441, 0);
            // 
            // TrackBarOpacity
            // 
            this.TrackBarOpacity.Size = new System.Drawing.Size(455, 15);
            // 
            // VistaButtonStayOnTop
            // 
            this.VistaButtonStayOnTop.ButtonColor = System.Drawing.Color.FromArgb(0, 62, 118, 210);
            this.VistaButtonStayOnTop.ButtonColorDisabled = System.Drawing.Color.FromArgb(0, 62, 118, 210);
            this.VistaButtonStayOnTop.ButtonColorDown = System.Drawing.Color.FromArgb(0, 62, 118, 210);
            this.VistaButtonStayOnTop.ForeColorDown = System.Drawing.Color.Red;
            this.VistaButtonStayOnTop.Location = new System.Drawing.Point(338, 0);
            // 
            // PanelBottom
            // 
            this.PanelBottom.Controls.Add(this.VistaButtonBmsg);
            this.PanelBottom.Controls.Add(this.VistaButtonSendSms);
            this.PanelBottom.Controls.Add(this.VistaButtonBmsg0);
            this.PanelBottom.Controls.Add(this.VistaButtonBmsg1);
            this.PanelBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.PanelBottom.Location = new System.Drawing.Point(0, 443);
            this.PanelBottom.Name = "PanelBottom";
            this.PanelBottom.Size = new System.Drawing.Size(455, 38);
            this.PanelBottom.TabIndex = 96;
            this.PanelBottom.Tag = "NoFontSync";
            // 
            // VistaButtonBmsg
            // 
            this.VistaButtonBmsg.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.VistaButtonBmsg.BackColor = System.Drawing.Color.Transparent;
            this.VistaButtonBmsg.BaseColor = System.Drawing.Color.Black;
            this.VistaButtonBmsg.ButtonColor = System.Drawing.Color.FromArgb(0, 62, 118, 210);
            this.VistaButtonBmsg.ButtonColorDisabled = System.Drawing.Color.FromArgb(0, 62, 118, 210);
            this.VistaButtonBmsg.ButtonColorDown = System.Drawing.Color.FromArgb(0, 62, 118, 210);
            this.VistaButtonBmsg.ButtonText = null;
            this.VistaButtonBmsg.ButtonTextDown = null;
            this.VistaButtonBmsg.CornerRadius = 0;
            this.VistaButtonBmsg.Dock = System.Windows.Forms.DockStyle.Fill;
            this.VistaButtonBmsg.Enabled = false;
            this.VistaButtonBmsg.FollowThemeColorTone = true;
            this.VistaButtonBmsg.FontDisabled = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            this.VistaButtonBmsg.FontEnabled = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
            this.VistaButtonBmsg.ForeColorDisabled = System.Drawing.Color.DarkGray;
            this.VistaButtonBmsg.ForeColorDown = System.Drawing.Color.Red;
            this.VistaButtonBmsg.ForeColorDownDisabled = System.Drawing.Color.DarkGray;
            this.VistaButtonBmsg.GlowColor = System.Drawing.Color.FromArgb(200, 200, 200);
            this.VistaButtonBmsg.HintText = "";
            this.VistaButtonBmsg.Location = new System.Drawing.Point(14, 0);
            this.VistaButtonBmsg.Name = "VistaButtonBmsg";
            this.VistaButtonBmsg.OptionalButtonText = null;
            this.VistaButtonBmsg.OptionalTextAlign = System.Drawing.ContentAlignment.BottomRight;
            this.VistaButtonBmsg.OptionalTextColor = System.Drawing.Color.DarkGray;
            this.VistaButtonBmsg.OptionalTextFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            this.VistaButtonBmsg.Size = new System.Drawing.Size(310, 38);
            this.VistaButtonBmsg.SyncButtonForeColor = true;
            this.VistaButtonBmsg.TabIndex = 7;
            // 
            // VistaButtonSendSms
            // 
            this.VistaButtonSendSms.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.VistaButtonSendSms.BackColor = System.Drawing.Color.Transparent;
            this.VistaButtonSendSms.BaseColor = System.Drawing.Color.Black;
            this.VistaButtonSendSms.ButtonColor = System.Drawing.Color.FromArgb(0, 62, 118, 210);
            this.VistaButtonSendSms.ButtonColorDisabled = System.Drawing.Color.FromArgb(0, 62, 118, 210);
            this.VistaButtonSendSms.ButtonColorDown = System.Drawing.Color.FromArgb(0, 62, 118, 210);
            this.VistaButtonSendSms.ButtonText = "Send";
            this.VistaButtonSendSms.ButtonTextDown = "Send";
            this.VistaButtonSendSms.CornerRadius = 0;
            this.VistaButtonSendSms.Dock = System.Windows.Forms.DockStyle.Right;
            this.VistaButtonSendSms.FollowThemeColorTone = true;
            this.VistaButtonSendSms.FontDisabled = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            this.VistaButtonSendSms.FontEnabled = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
            this.VistaButtonSendSms.ForeColorDisabled = System.Drawing.Color.DarkGray;
            this.VistaButtonSendSms.ForeColorDown = System.Drawing.Color.Red;
            this.VistaButtonSendSms.ForeColorDownDisabled = System.Drawing.Color.DarkGray;
            this.VistaButtonSendSms.GlowColor = System.Drawing.Color.FromArgb(200, 200, 200);
            this.VistaButtonSendSms.HintText = "";
            this.VistaButtonSendSms.Location = new System.Drawing.Point(324, 0);
            this.VistaButtonSendSms.Name = "VistaButtonSendSms";
            this.VistaButtonSendSms.OptionalButtonText = null;
            this.VistaButtonSendSms.OptionalTextAlign = System.Drawing.ContentAlignment.BottomRight;
            this.VistaButtonSendSms.OptionalTextColor = System.Drawing.Color.DarkGray;
            this.VistaButtonSendSms.OptionalTextFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            this.VistaButtonSendSms.Size = new System.Drawing.Size(117, 38);
            this.VistaButtonSendSms.SyncButtonForeColor = true;
            this.VistaButtonSendSms.TabIndex = 12;
            this.VistaButtonSendSms.Click += new System.EventHandler(this.VistaButtonSendSms_Click);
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
            this.VistaButtonBmsg0.Dock = System.Windows.Forms.DockStyle.Right;
            this.VistaButtonBmsg0.Enabled = false;
            this.VistaButtonBmsg0.FollowThemeColorTone = true;
            this.VistaButtonBmsg0.FontDisabled = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            this.VistaButtonBmsg0.FontEnabled = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
            this.VistaButtonBmsg0.ForeColorDisabled = System.Drawing.Color.DarkGray;
            this.VistaButtonBmsg0.ForeColorDown = System.Drawing.Color.Red;
            this.VistaButtonBmsg0.ForeColorDownDisabled = System.Drawing.Color.DarkGray;
            this.VistaButtonBmsg0.GlowColor = System.Drawing.Color.FromArgb(200, 200, 200);
            this.VistaButtonBmsg0.HintText = "";
            this.VistaButtonBmsg0.Location = new System.Drawing.Point(441, 0);
            this.VistaButtonBmsg0.Name = "VistaButtonBmsg0";
            this.VistaButtonBmsg0.OptionalButtonText = null;
            this.VistaButtonBmsg0.OptionalTextAlign = System.Drawing.ContentAlignment.BottomRight;
            this.VistaButtonBmsg0.OptionalTextColor = System.Drawing.Color.DarkGray;
            this.VistaButtonBmsg0.OptionalTextFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            this.VistaButtonBmsg0.Size = new System.Drawing.Size(14, 38);
            this.VistaButtonBmsg0.SyncButtonForeColor = true;
            this.VistaButtonBmsg0.TabIndex = 6;
            // 
            // VistaButtonBmsg1
            // 
            this.VistaButtonBmsg1.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.VistaButtonBmsg1.BackColor = System.Drawing.Color.Transparent;
            this.VistaButtonBmsg1.BaseColor = System.Drawing.Color.Black;
            this.VistaButtonBmsg1.ButtonColor = System.Drawing.Color.FromArgb(0, 62, 118, 210);
            this.VistaButtonBmsg1.ButtonColorDisabled = System.Drawing.Color.FromArgb(0, 62, 118, 210);
            this.VistaButtonBmsg1.ButtonColorDown = System.Drawing.Color.FromArgb(0, 62, 118, 210);
            this.VistaButtonBmsg1.ButtonText = "";
            this.VistaButtonBmsg1.ButtonTextDown = "";
            this.VistaButtonBmsg1.CornerRadius = 0;
            this.VistaButtonBmsg1.Dock = System.Windows.Forms.DockStyle.Left;
            this.VistaButtonBmsg1.Enabled = false;
            this.VistaButtonBmsg1.FollowThemeColorTone = true;
            this.VistaButtonBmsg1.FontDisabled = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            this.VistaButtonBmsg1.FontEnabled = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
            this.VistaButtonBmsg1.ForeColorDisabled = System.Drawing.Color.DarkGray;
            this.VistaButtonBmsg1.ForeColorDown = System.Drawing.Color.Red;
            this.VistaButtonBmsg1.ForeColorDownDisabled = System.Drawing.Color.DarkGray;
            this.VistaButtonBmsg1.GlowColor = System.Drawing.Color.FromArgb(200, 200, 200);
            this.VistaButtonBmsg1.HintText = "";
            this.VistaButtonBmsg1.Location = new System.Drawing.Point(0, 0);
            this.VistaButtonBmsg1.Name = "VistaButtonBmsg1";
            this.VistaButtonBmsg1.OptionalButtonText = null;
            this.VistaButtonBmsg1.OptionalTextAlign = System.Drawing.ContentAlignment.BottomRight;
            this.VistaButtonBmsg1.OptionalTextColor = System.Drawing.Color.DarkGray;
            this.VistaButtonBmsg1.OptionalTextFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            this.VistaButtonBmsg1.Size = new System.Drawing.Size(14, 38);
            this.VistaButtonBmsg1.SyncButtonForeColor = true;
            this.VistaButtonBmsg1.TabIndex = 14;
            // 
            // PanelSmsDevice
            // 
            this.PanelSmsDevice.Controls.Add(this.Label5);
            this.PanelSmsDevice.Controls.Add(this.ComboBoxBaudRate);
            this.PanelSmsDevice.Controls.Add(this.MaskedTextBoxPhoneNumber);
            this.PanelSmsDevice.Controls.Add(this.LabelPhoneNumber);
            this.PanelSmsDevice.Controls.Add(this.ComboBoxPort);
            this.PanelSmsDevice.Controls.Add(this.Label4);
            this.PanelSmsDevice.Dock = System.Windows.Forms.DockStyle.Top;
            this.PanelSmsDevice.Location = new System.Drawing.Point(0, 27);
            this.PanelSmsDevice.Name = "PanelSmsDevice";
            this.PanelSmsDevice.Size = new System.Drawing.Size(455, 79);
            this.PanelSmsDevice.TabIndex = 97;
            // 
            // Label5
            // 
            this.Label5.AutoSize = true;
            this.Label5.Location = new System.Drawing.Point(255, 13);
            this.Label5.Name = "Label5";
            this.Label5.Size = new System.Drawing.Size(63, 14);
            this.Label5.TabIndex = 35;
            this.Label5.Text = "Baud Rate";
            // 
            // ComboBoxBaudRate
            // 
            this.ComboBoxBaudRate.FormattingEnabled = true;
            this.ComboBoxBaudRate.Items.AddRange(new object[] {
            "300",
            "600",
            "1200",
            "2400",
            "4800",
            "9600",
            "19200",
            "38400",
            "57600"});
            this.ComboBoxBaudRate.Location = new System.Drawing.Point(325, 10);
            this.ComboBoxBaudRate.Name = "ComboBoxBaudRate";
            this.ComboBoxBaudRate.Size = new System.Drawing.Size(121, 22);
            this.ComboBoxBaudRate.TabIndex = 34;
            // 
            // MaskedTextBoxPhoneNumber
            // 
            this.MaskedTextBoxPhoneNumber.Location = new System.Drawing.Point(98, 40);
            this.MaskedTextBoxPhoneNumber.Name = "MaskedTextBoxPhoneNumber";
            this.MaskedTextBoxPhoneNumber.Size = new System.Drawing.Size(348, 22);
            this.MaskedTextBoxPhoneNumber.TabIndex = 33;
            // 
            // LabelPhoneNumber
            // 
            this.LabelPhoneNumber.AutoSize = true;
            this.LabelPhoneNumber.Location = new System.Drawing.Point(3, 43);
            this.LabelPhoneNumber.Name = "LabelPhoneNumber";
            this.LabelPhoneNumber.Size = new System.Drawing.Size(89, 14);
            this.LabelPhoneNumber.TabIndex = 32;
            this.LabelPhoneNumber.Text = "Phone Number";
            // 
            // ComboBoxPort
            // 
            this.ComboBoxPort.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ComboBoxPort.FormattingEnabled = true;
            this.ComboBoxPort.Location = new System.Drawing.Point(98, 10);
            this.ComboBoxPort.Name = "ComboBoxPort";
            this.ComboBoxPort.Size = new System.Drawing.Size(121, 22);
            this.ComboBoxPort.TabIndex = 31;
            // 
            // Label4
            // 
            this.Label4.AutoSize = true;
            this.Label4.Location = new System.Drawing.Point(3, 13);
            this.Label4.Name = "Label4";
            this.Label4.Size = new System.Drawing.Size(58, 14);
            this.Label4.TabIndex = 30;
            this.Label4.Text = "Com Port";
            // 
            // GroupBoxSmsText
            // 
            this.GroupBoxSmsText.Controls.Add(this.RichTextBoxSmsText);
            this.GroupBoxSmsText.Dock = System.Windows.Forms.DockStyle.Top;
            this.GroupBoxSmsText.Location = new System.Drawing.Point(0, 106);
            this.GroupBoxSmsText.Name = "GroupBoxSmsText";
            this.GroupBoxSmsText.Size = new System.Drawing.Size(455, 106);
            this.GroupBoxSmsText.TabIndex = 98;
            this.GroupBoxSmsText.TabStop = false;
            this.GroupBoxSmsText.Text = "Message";
            // 
            // RichTextBoxSmsText
            // 
            this.RichTextBoxSmsText.Dock = System.Windows.Forms.DockStyle.Fill;
            this.RichTextBoxSmsText.Location = new System.Drawing.Point(3, 18);
            this.RichTextBoxSmsText.Name = "RichTextBoxSmsText";
            this.RichTextBoxSmsText.Size = new System.Drawing.Size(449, 85);
            this.RichTextBoxSmsText.TabIndex = 0;
            this.RichTextBoxSmsText.Text = "";
            // 
            // TerminalCtrl
            // 
            this.TerminalCtrl.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.TerminalCtrl.BackColor = System.Drawing.Color.DarkGreen;
            this.TerminalCtrl.Delimiter1 = '\n';
            this.TerminalCtrl.Delimiter2 = '\r';
            this.TerminalCtrl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.TerminalCtrl.DTRstatus = false;
            this.TerminalCtrl.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.TerminalCtrl.ForeColor = System.Drawing.Color.Yellow;
            this.TerminalCtrl.Handshake = System.IO.Ports.Handshake.None;
            this.TerminalCtrl.IpAddress = "127.0.0.1";
            this.TerminalCtrl.Location = new System.Drawing.Point(3, 3);
            this.TerminalCtrl.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.TerminalCtrl.ModemInitString = "ATE1V1";
            this.TerminalCtrl.Name = "TerminalCtrl";
            this.TerminalCtrl.RXD = this.VistaButtonRXD;
            this.TerminalCtrl.SendOutCharWait = 50;
            this.TerminalCtrl.Size = new System.Drawing.Size(441, 195);
            this.TerminalCtrl.SocketBreakUpCount = 5;
            this.TerminalCtrl.SocketPollWaitTime = 5;
            this.TerminalCtrl.StatusOffColor = System.Drawing.Color.White;
            this.TerminalCtrl.TabIndex = 0;
            this.TerminalCtrl.TerminalActive = true;
            this.TerminalCtrl.TerminalReceiveData = false;
            this.TerminalCtrl.TXD = this.VistaButtonTXD;
            this.TerminalCtrl.UseDelimiter = false;
            // 
            // VistaButtonRXD
            // 
            this.VistaButtonRXD.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.VistaButtonRXD.BackColor = System.Drawing.Color.Transparent;
            this.VistaButtonRXD.BaseColor = System.Drawing.Color.DimGray;
            this.VistaButtonRXD.ButtonColor = System.Drawing.Color.FromArgb(0, 62, 118, 210);
            this.VistaButtonRXD.ButtonColorDisabled = System.Drawing.Color.FromArgb(0, 62, 118, 210);
            this.VistaButtonRXD.ButtonColorDown = System.Drawing.Color.FromArgb(0, 62, 118, 210);
            this.VistaButtonRXD.ButtonText = "Rx";
            this.VistaButtonRXD.ButtonTextDown = "Rx";
            this.VistaButtonRXD.CornerRadius = 0;
            this.VistaButtonRXD.Dock = System.Windows.Forms.DockStyle.Right;
            this.VistaButtonRXD.Enabled = false;
            this.VistaButtonRXD.FollowThemeColorTone = true;
            this.VistaButtonRXD.FontDisabled = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            this.VistaButtonRXD.FontEnabled = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
            this.VistaButtonRXD.ForeColorDisabled = System.Drawing.Color.DarkGray;
            this.VistaButtonRXD.ForeColorDown = System.Drawing.Color.Red;
            this.VistaButtonRXD.ForeColorDownDisabled = System.Drawing.Color.DarkGray;
            this.VistaButtonRXD.GlowColor = System.Drawing.Color.FromArgb(200, 200, 200);
            this.VistaButtonRXD.HintText = "";
            this.VistaButtonRXD.Location = new System.Drawing.Point(317, 0);
            this.VistaButtonRXD.Name = "VistaButtonRXD";
            this.VistaButtonRXD.OptionalButtonText = null;
            this.VistaButtonRXD.OptionalTextAlign = System.Drawing.ContentAlignment.BottomRight;
            this.VistaButtonRXD.OptionalTextColor = System.Drawing.Color.DarkGray;
            this.VistaButtonRXD.OptionalTextFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            this.VistaButtonRXD.Size = new System.Drawing.Size(48, 27);
            this.VistaButtonRXD.SyncButtonForeColor = true;
            this.VistaButtonRXD.TabIndex = 7;
            // 
            // VistaButtonTXD
            // 
            this.VistaButtonTXD.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.VistaButtonTXD.BackColor = System.Drawing.Color.Transparent;
            this.VistaButtonTXD.BaseColor = System.Drawing.Color.DimGray;
            this.VistaButtonTXD.ButtonColor = System.Drawing.Color.FromArgb(0, 62, 118, 210);
            this.VistaButtonTXD.ButtonColorDisabled = System.Drawing.Color.FromArgb(0, 62, 118, 210);
            this.VistaButtonTXD.ButtonColorDown = System.Drawing.Color.FromArgb(0, 62, 118, 210);
            this.VistaButtonTXD.ButtonText = "Tx";
            this.VistaButtonTXD.ButtonTextDown = "Tx";
            this.VistaButtonTXD.CornerRadius = 0;
            this.VistaButtonTXD.Dock = System.Windows.Forms.DockStyle.Right;
            this.VistaButtonTXD.Enabled = false;
            this.VistaButtonTXD.FollowThemeColorTone = true;
            this.VistaButtonTXD.FontDisabled = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            this.VistaButtonTXD.FontEnabled = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
            this.VistaButtonTXD.ForeColorDisabled = System.Drawing.Color.DarkGray;
            this.VistaButtonTXD.ForeColorDown = System.Drawing.Color.Red;
            this.VistaButtonTXD.ForeColorDownDisabled = System.Drawing.Color.DarkGray;
            this.VistaButtonTXD.GlowColor = System.Drawing.Color.FromArgb(200, 200, 200);
            this.VistaButtonTXD.HintText = "";
            this.VistaButtonTXD.Location = new System.Drawing.Point(365, 0);
            this.VistaButtonTXD.Name = "VistaButtonTXD";
            this.VistaButtonTXD.OptionalButtonText = null;
            this.VistaButtonTXD.OptionalTextAlign = System.Drawing.ContentAlignment.BottomRight;
            this.VistaButtonTXD.OptionalTextColor = System.Drawing.Color.DarkGray;
            this.VistaButtonTXD.OptionalTextFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            this.VistaButtonTXD.Size = new System.Drawing.Size(48, 27);
            this.VistaButtonTXD.SyncButtonForeColor = true;
            this.VistaButtonTXD.TabIndex = 6;
            // 
            // splitter1
            // 
            this.splitter1.Dock = System.Windows.Forms.DockStyle.Top;
            this.splitter1.Location = new System.Drawing.Point(0, 212);
            this.splitter1.Name = "splitter1";
            this.splitter1.Size = new System.Drawing.Size(455, 3);
            this.splitter1.TabIndex = 100;
            this.splitter1.TabStop = false;
            // 
            // BackgroundWorkerSms
            // 
            this.BackgroundWorkerSms.WorkerReportsProgress = true;
            this.BackgroundWorkerSms.WorkerSupportsCancellation = true;
            this.BackgroundWorkerSms.DoWork += new System.ComponentModel.DoWorkEventHandler(this.BackgroundWorkerSms_DoWork);
            this.BackgroundWorkerSms.ProgressChanged += new System.ComponentModel.ProgressChangedEventHandler(this.BackgroundWorkerSms_ProgressChanged);
            this.BackgroundWorkerSms.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.BackgroundWorkerSms_RunWorkerCompleted);
            // 
            // TabControlSms
            // 
            this.TabControlSms.Controls.Add(this.TabPageSmsTerminal);
            this.TabControlSms.Controls.Add(this.TabPageSmsLog);
            this.TabControlSms.Dock = System.Windows.Forms.DockStyle.Fill;
            this.TabControlSms.Location = new System.Drawing.Point(0, 215);
            this.TabControlSms.Name = "TabControlSms";
            this.TabControlSms.SelectedIndex = 0;
            this.TabControlSms.Size = new System.Drawing.Size(455, 228);
            this.TabControlSms.TabIndex = 101;
            // 
            // TabPageSmsTerminal
            // 
            this.TabPageSmsTerminal.Controls.Add(this.TerminalCtrl);
            this.TabPageSmsTerminal.Location = new System.Drawing.Point(4, 23);
            this.TabPageSmsTerminal.Name = "TabPageSmsTerminal";
            this.TabPageSmsTerminal.Padding = new System.Windows.Forms.Padding(3);
            this.TabPageSmsTerminal.Size = new System.Drawing.Size(447, 201);
            this.TabPageSmsTerminal.TabIndex = 0;
            this.TabPageSmsTerminal.Text = "Terminal";
            this.TabPageSmsTerminal.UseVisualStyleBackColor = true;
            // 
            // TabPageSmsLog
            // 
            this.TabPageSmsLog.Controls.Add(this.ListBoxSmsStatus);
            this.TabPageSmsLog.Location = new System.Drawing.Point(4, 23);
            this.TabPageSmsLog.Name = "TabPageSmsLog";
            this.TabPageSmsLog.Padding = new System.Windows.Forms.Padding(3);
            this.TabPageSmsLog.Size = new System.Drawing.Size(447, 202);
            this.TabPageSmsLog.TabIndex = 1;
            this.TabPageSmsLog.Text = "Status Log";
            this.TabPageSmsLog.UseVisualStyleBackColor = true;
            // 
            // ListBoxSmsStatus
            // 
            this.ListBoxSmsStatus.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ListBoxSmsStatus.FormattingEnabled = true;
            this.ListBoxSmsStatus.ItemHeight = 14;
            this.ListBoxSmsStatus.Location = new System.Drawing.Point(3, 3);
            this.ListBoxSmsStatus.Name = "ListBoxSmsStatus";
            this.ListBoxSmsStatus.Size = new System.Drawing.Size(441, 196);
            this.ListBoxSmsStatus.TabIndex = 0;
            // 
            // FormSmsClientBase
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 14F);
            this.ClientSize = new System.Drawing.Size(455, 481);
            this.Controls.Add(this.TabControlSms);
            this.Controls.Add(this.splitter1);
            this.Controls.Add(this.GroupBoxSmsText);
            this.Controls.Add(this.PanelSmsDevice);
            this.Controls.Add(this.PanelBottom);
            this.Name = "FormSmsClientBase";
            this.Text = "Sms Terminal";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FormSmsClientBase_FormClosing);
            this.Controls.SetChildIndex(this.PanelTop, 0);
            this.Controls.SetChildIndex(this.TrackBarOpacity, 0);
            this.Controls.SetChildIndex(this.PanelBottom, 0);
            this.Controls.SetChildIndex(this.PanelSmsDevice, 0);
            this.Controls.SetChildIndex(this.GroupBoxSmsText, 0);
            this.Controls.SetChildIndex(this.splitter1, 0);
            this.Controls.SetChildIndex(this.TabControlSms, 0);
            this.PanelTop.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.TrackBarOpacity)).EndInit();
            this.PanelBottom.ResumeLayout(false);
            this.PanelSmsDevice.ResumeLayout(false);
            this.PanelSmsDevice.PerformLayout();
            this.GroupBoxSmsText.ResumeLayout(false);
            this.TabControlSms.ResumeLayout(false);
            this.TabPageSmsTerminal.ResumeLayout(false);
            this.TabPageSmsLog.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.Panel PanelBottom;
        private ClassLibraryBase.VistaButton VistaButtonBmsg;
        private ClassLibraryBase.VistaButton VistaButtonSendSms;
        private ClassLibraryBase.VistaButton VistaButtonBmsg0;
        private ClassLibraryBase.VistaButton VistaButtonBmsg1;
        private System.Windows.Forms.Panel PanelSmsDevice;
        private System.Windows.Forms.MaskedTextBox MaskedTextBoxPhoneNumber;
        private System.Windows.Forms.Label LabelPhoneNumber;
        private System.Windows.Forms.ComboBox ComboBoxPort;
        private System.Windows.Forms.Label Label4;
        private System.Windows.Forms.Label Label5;
        private System.Windows.Forms.ComboBox ComboBoxBaudRate;
        private System.Windows.Forms.GroupBox GroupBoxSmsText;
        private System.Windows.Forms.RichTextBox RichTextBoxSmsText;
        private ClassLibraryBase.TerminalControl TerminalCtrl;
        protected ClassLibraryBase.VistaButton VistaButtonRXD;
        protected ClassLibraryBase.VistaButton VistaButtonTXD;
        private System.Windows.Forms.Splitter splitter1;
        private System.ComponentModel.BackgroundWorker BackgroundWorkerSms;
        private System.Windows.Forms.TabControl TabControlSms;
        private System.Windows.Forms.TabPage TabPageSmsTerminal;
        private System.Windows.Forms.TabPage TabPageSmsLog;
        private System.Windows.Forms.ListBox ListBoxSmsStatus;
    }
}

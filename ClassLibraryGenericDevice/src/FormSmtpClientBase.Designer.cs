using System;
using System.ComponentModel;
using System.Windows.Forms;
namespace ClassLibraryGenericDevice
{
	partial class FormSmtpClientBase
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

		#region Windows Form Designer generated code

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.PanelSmtpInfo = new System.Windows.Forms.Panel();
			this.CheckBoxEnableSSL = new System.Windows.Forms.CheckBox();
			this.MaskedTextBoxPassWord = new System.Windows.Forms.MaskedTextBox();
			this.LabelPassWord = new System.Windows.Forms.Label();
			this.MaskedTextBoxUserName = new System.Windows.Forms.MaskedTextBox();
			this.LabelUserName = new System.Windows.Forms.Label();
			this.NumericUpDownIpPort = new System.Windows.Forms.NumericUpDown();
			this.LabelIpPort = new System.Windows.Forms.Label();
			this.MaskedTextBoxSmtpServer = new System.Windows.Forms.MaskedTextBox();
			this.MaskedTextBoxSendBCC = new System.Windows.Forms.MaskedTextBox();
			this.MaskedTextBoxSendFrom = new System.Windows.Forms.MaskedTextBox();
			this.MaskedTextBoxSendTo = new System.Windows.Forms.MaskedTextBox();
			this.LabelSubject = new System.Windows.Forms.Label();
			this.LabelFrom = new System.Windows.Forms.Label();
			this.LabelSmtpIpAddr = new System.Windows.Forms.Label();
			this.MaskedTextBoxSubject = new System.Windows.Forms.MaskedTextBox();
			this.LabelTo = new System.Windows.Forms.Label();
			this.LabelBCC = new System.Windows.Forms.Label();
			this.MaskedTextBoxSendCC = new System.Windows.Forms.MaskedTextBox();
			this.LabelCC = new System.Windows.Forms.Label();
			this.GroupBoxMailContent = new System.Windows.Forms.GroupBox();
			this.RichTextBoxBody = new System.Windows.Forms.RichTextBox();
			this.GroupBoxAttachment = new System.Windows.Forms.GroupBox();
			this.ListBoxAttachment = new System.Windows.Forms.ListBox();
			this.PanelBottom = new System.Windows.Forms.Panel();
			this.VistaButtonBmsg = new ClassLibraryBase.VistaButton();
			this.VistaButtonDelAttach = new ClassLibraryBase.VistaButton();
			this.VistaButtonAddAttach = new ClassLibraryBase.VistaButton();
			this.VistaButtonSendMail = new ClassLibraryBase.VistaButton();
			this.VistaButtonBmsg0 = new ClassLibraryBase.VistaButton();
			this.VistaButtonBmsg1 = new ClassLibraryBase.VistaButton();
			this.BackgroundWorkerMailQueue = new System.ComponentModel.BackgroundWorker();
			this.RichTextBoxStatus = new System.Windows.Forms.RichTextBox();
			this.TabControlSmtp = new System.Windows.Forms.TabControl();
			this.TabPageMail = new System.Windows.Forms.TabPage();
			this.TabPageSmtpStatus = new System.Windows.Forms.TabPage();
			this.PanelTop.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.TrackBarOpacity)).BeginInit();
			this.PanelSmtpInfo.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.NumericUpDownIpPort)).BeginInit();
			this.GroupBoxMailContent.SuspendLayout();
			this.GroupBoxAttachment.SuspendLayout();
			this.PanelBottom.SuspendLayout();
			this.TabControlSmtp.SuspendLayout();
			this.TabPageMail.SuspendLayout();
			this.TabPageSmtpStatus.SuspendLayout();
			this.SuspendLayout();
			// 
			// PanelTop
			// 
			this.PanelTop.Size = new System.Drawing.Size(790, 27);
			// 
			// VistaButtonFormMover
			// 
			this.VistaButtonFormMover.ButtonColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(62)))), ((int)(((byte)(118)))), ((int)(((byte)(210)))));
			this.VistaButtonFormMover.ButtonColorDisabled = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(62)))), ((int)(((byte)(118)))), ((int)(((byte)(210)))));
			this.VistaButtonFormMover.ButtonColorDown = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(62)))), ((int)(((byte)(118)))), ((int)(((byte)(210)))));
			this.VistaButtonFormMover.ForeColorDown = System.Drawing.Color.Red;
			this.VistaButtonFormMover.Size = new System.Drawing.Size(734, 27);
			// 
			// VistaButtonHide
			// 
			this.VistaButtonHide.ButtonColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(62)))), ((int)(((byte)(118)))), ((int)(((byte)(210)))));
			this.VistaButtonHide.ButtonColorDisabled = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(62)))), ((int)(((byte)(118)))), ((int)(((byte)(210)))));
			this.VistaButtonHide.ButtonColorDown = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(62)))), ((int)(((byte)(118)))), ((int)(((byte)(210)))));
			this.VistaButtonHide.ForeColorDown = System.Drawing.Color.Red;
			this.VistaButtonHide.Location = new System.Drawing.Point(673, 0);
			// 
			// VistaButtonThreadMessage
			// 
			this.VistaButtonThreadMessage.ButtonColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(62)))), ((int)(((byte)(118)))), ((int)(((byte)(210)))));
			this.VistaButtonThreadMessage.ButtonColorDisabled = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(62)))), ((int)(((byte)(118)))), ((int)(((byte)(210)))));
			this.VistaButtonThreadMessage.ButtonColorDown = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(62)))), ((int)(((byte)(118)))), ((int)(((byte)(210)))));
			this.VistaButtonThreadMessage.ForeColorDown = System.Drawing.Color.Red;
			// 
			// VistaButtonTmsg1
			// 
			this.VistaButtonTmsg1.ButtonColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(62)))), ((int)(((byte)(118)))), ((int)(((byte)(210)))));
			this.VistaButtonTmsg1.ButtonColorDisabled = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(62)))), ((int)(((byte)(118)))), ((int)(((byte)(210)))));
			this.VistaButtonTmsg1.ButtonColorDown = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(62)))), ((int)(((byte)(118)))), ((int)(((byte)(210)))));
			this.VistaButtonTmsg1.ForeColorDown = System.Drawing.Color.Red;
			this.VistaButtonTmsg1.Location = new System.Drawing.Point(748, 0);
			// 
			// VistaButtonTmsg2
			// 
			this.VistaButtonTmsg2.ButtonColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(62)))), ((int)(((byte)(118)))), ((int)(((byte)(210)))));
			this.VistaButtonTmsg2.ButtonColorDisabled = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(62)))), ((int)(((byte)(118)))), ((int)(((byte)(210)))));
			this.VistaButtonTmsg2.ButtonColorDown = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(62)))), ((int)(((byte)(118)))), ((int)(((byte)(210)))));
			this.VistaButtonTmsg2.ForeColorDown = System.Drawing.Color.Red;
			this.VistaButtonTmsg2.Location = new System.Drawing.Point(762, 0);
			// 
			// VistaButtonOpacity
			// 
			this.VistaButtonOpacity.ButtonColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(62)))), ((int)(((byte)(118)))), ((int)(((byte)(210)))));
			this.VistaButtonOpacity.ButtonColorDisabled = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(62)))), ((int)(((byte)(118)))), ((int)(((byte)(210)))));
			this.VistaButtonOpacity.ButtonColorDown = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(62)))), ((int)(((byte)(118)))), ((int)(((byte)(210)))));
			this.VistaButtonOpacity.ForeColorDown = System.Drawing.Color.Red;
			this.VistaButtonOpacity.Location = new System.Drawing.Point(776, 0);
			// 
			// TrackBarOpacity
			// 
			this.TrackBarOpacity.Size = new System.Drawing.Size(790, 15);
			// 
			// VistaButtonStayOnTop
			// 
			this.VistaButtonStayOnTop.ButtonColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(62)))), ((int)(((byte)(118)))), ((int)(((byte)(210)))));
			this.VistaButtonStayOnTop.ButtonColorDisabled = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(62)))), ((int)(((byte)(118)))), ((int)(((byte)(210)))));
			this.VistaButtonStayOnTop.ButtonColorDown = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(62)))), ((int)(((byte)(118)))), ((int)(((byte)(210)))));
			this.VistaButtonStayOnTop.ForeColorDown = System.Drawing.Color.Red;
			this.VistaButtonStayOnTop.Location = new System.Drawing.Point(673, 0);
			// 
			// PanelSmtpInfo
			// 
			this.PanelSmtpInfo.Controls.Add(this.CheckBoxEnableSSL);
			this.PanelSmtpInfo.Controls.Add(this.MaskedTextBoxPassWord);
			this.PanelSmtpInfo.Controls.Add(this.LabelPassWord);
			this.PanelSmtpInfo.Controls.Add(this.MaskedTextBoxUserName);
			this.PanelSmtpInfo.Controls.Add(this.LabelUserName);
			this.PanelSmtpInfo.Controls.Add(this.NumericUpDownIpPort);
			this.PanelSmtpInfo.Controls.Add(this.LabelIpPort);
			this.PanelSmtpInfo.Controls.Add(this.MaskedTextBoxSmtpServer);
			this.PanelSmtpInfo.Controls.Add(this.MaskedTextBoxSendBCC);
			this.PanelSmtpInfo.Controls.Add(this.MaskedTextBoxSendFrom);
			this.PanelSmtpInfo.Controls.Add(this.MaskedTextBoxSendTo);
			this.PanelSmtpInfo.Controls.Add(this.LabelSubject);
			this.PanelSmtpInfo.Controls.Add(this.LabelFrom);
			this.PanelSmtpInfo.Controls.Add(this.LabelSmtpIpAddr);
			this.PanelSmtpInfo.Controls.Add(this.MaskedTextBoxSubject);
			this.PanelSmtpInfo.Controls.Add(this.LabelTo);
			this.PanelSmtpInfo.Controls.Add(this.LabelBCC);
			this.PanelSmtpInfo.Controls.Add(this.MaskedTextBoxSendCC);
			this.PanelSmtpInfo.Controls.Add(this.LabelCC);
			this.PanelSmtpInfo.Dock = System.Windows.Forms.DockStyle.Top;
			this.PanelSmtpInfo.Location = new System.Drawing.Point(0, 27);
			this.PanelSmtpInfo.Name = "PanelSmtpInfo";
			this.PanelSmtpInfo.Padding = new System.Windows.Forms.Padding(0, 0, 7, 0);
			this.PanelSmtpInfo.Size = new System.Drawing.Size(790, 160);
			this.PanelSmtpInfo.TabIndex = 92;
			// 
			// CheckBoxEnableSSL
			// 
			this.CheckBoxEnableSSL.AutoSize = true;
			this.CheckBoxEnableSSL.Location = new System.Drawing.Point(513, 10);
			this.CheckBoxEnableSSL.Name = "CheckBoxEnableSSL";
			this.CheckBoxEnableSSL.Size = new System.Drawing.Size(86, 18);
			this.CheckBoxEnableSSL.TabIndex = 18;
			this.CheckBoxEnableSSL.Text = "Enable SSL";
			this.CheckBoxEnableSSL.UseVisualStyleBackColor = true;
			// 
			// MaskedTextBoxPassWord
			// 
			this.MaskedTextBoxPassWord.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.MaskedTextBoxPassWord.Location = new System.Drawing.Point(413, 37);
			this.MaskedTextBoxPassWord.Name = "MaskedTextBoxPassWord";
			this.MaskedTextBoxPassWord.PasswordChar = '*';
			this.MaskedTextBoxPassWord.Size = new System.Drawing.Size(353, 22);
			this.MaskedTextBoxPassWord.TabIndex = 16;
			// 
			// LabelPassWord
			// 
			this.LabelPassWord.AutoSize = true;
			this.LabelPassWord.Location = new System.Drawing.Point(343, 40);
			this.LabelPassWord.Name = "LabelPassWord";
			this.LabelPassWord.Size = new System.Drawing.Size(58, 14);
			this.LabelPassWord.TabIndex = 17;
			this.LabelPassWord.Text = "Password";
			// 
			// MaskedTextBoxUserName
			// 
			this.MaskedTextBoxUserName.Location = new System.Drawing.Point(94, 37);
			this.MaskedTextBoxUserName.Name = "MaskedTextBoxUserName";
			this.MaskedTextBoxUserName.Size = new System.Drawing.Size(238, 22);
			this.MaskedTextBoxUserName.TabIndex = 15;
			// 
			// LabelUserName
			// 
			this.LabelUserName.Location = new System.Drawing.Point(9, 40);
			this.LabelUserName.Name = "LabelUserName";
			this.LabelUserName.Size = new System.Drawing.Size(79, 14);
			this.LabelUserName.TabIndex = 14;
			this.LabelUserName.Text = "User Name";
			this.LabelUserName.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// NumericUpDownIpPort
			// 
			this.NumericUpDownIpPort.Location = new System.Drawing.Point(413, 8);
			this.NumericUpDownIpPort.Maximum = new decimal(new int[] {
            65535,
            0,
            0,
            0});
			this.NumericUpDownIpPort.Name = "NumericUpDownIpPort";
			this.NumericUpDownIpPort.Size = new System.Drawing.Size(93, 22);
			this.NumericUpDownIpPort.TabIndex = 13;
			this.NumericUpDownIpPort.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			this.NumericUpDownIpPort.Value = new decimal(new int[] {
            25,
            0,
            0,
            0});
			// 
			// LabelIpPort
			// 
			this.LabelIpPort.AutoSize = true;
			this.LabelIpPort.Location = new System.Drawing.Point(341, 11);
			this.LabelIpPort.Name = "LabelIpPort";
			this.LabelIpPort.Size = new System.Drawing.Size(65, 14);
			this.LabelIpPort.TabIndex = 11;
			this.LabelIpPort.Text = "SMTP Port";
			// 
			// MaskedTextBoxSmtpServer
			// 
			this.MaskedTextBoxSmtpServer.Location = new System.Drawing.Point(94, 8);
			this.MaskedTextBoxSmtpServer.Name = "MaskedTextBoxSmtpServer";
			this.MaskedTextBoxSmtpServer.Size = new System.Drawing.Size(238, 22);
			this.MaskedTextBoxSmtpServer.TabIndex = 10;
			this.MaskedTextBoxSmtpServer.Text = "127.0.0.1";
			// 
			// MaskedTextBoxSendBCC
			// 
			this.MaskedTextBoxSendBCC.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.MaskedTextBoxSendBCC.Location = new System.Drawing.Point(413, 97);
			this.MaskedTextBoxSendBCC.Name = "MaskedTextBoxSendBCC";
			this.MaskedTextBoxSendBCC.Size = new System.Drawing.Size(353, 22);
			this.MaskedTextBoxSendBCC.TabIndex = 6;
			// 
			// MaskedTextBoxSendFrom
			// 
			this.MaskedTextBoxSendFrom.Location = new System.Drawing.Point(94, 68);
			this.MaskedTextBoxSendFrom.Name = "MaskedTextBoxSendFrom";
			this.MaskedTextBoxSendFrom.Size = new System.Drawing.Size(238, 22);
			this.MaskedTextBoxSendFrom.TabIndex = 0;
			// 
			// MaskedTextBoxSendTo
			// 
			this.MaskedTextBoxSendTo.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.MaskedTextBoxSendTo.Location = new System.Drawing.Point(413, 68);
			this.MaskedTextBoxSendTo.Name = "MaskedTextBoxSendTo";
			this.MaskedTextBoxSendTo.Size = new System.Drawing.Size(353, 22);
			this.MaskedTextBoxSendTo.TabIndex = 1;
			// 
			// LabelSubject
			// 
			this.LabelSubject.Location = new System.Drawing.Point(9, 129);
			this.LabelSubject.Name = "LabelSubject";
			this.LabelSubject.Size = new System.Drawing.Size(79, 14);
			this.LabelSubject.TabIndex = 9;
			this.LabelSubject.Text = "Subject";
			this.LabelSubject.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// LabelFrom
			// 
			this.LabelFrom.Location = new System.Drawing.Point(9, 71);
			this.LabelFrom.Name = "LabelFrom";
			this.LabelFrom.Size = new System.Drawing.Size(79, 14);
			this.LabelFrom.TabIndex = 2;
			this.LabelFrom.Text = "From";
			this.LabelFrom.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// LabelSmtpIpAddr
			// 
			this.LabelSmtpIpAddr.Location = new System.Drawing.Point(9, 11);
			this.LabelSmtpIpAddr.Name = "LabelSmtpIpAddr";
			this.LabelSmtpIpAddr.Size = new System.Drawing.Size(79, 14);
			this.LabelSmtpIpAddr.TabIndex = 2;
			this.LabelSmtpIpAddr.Text = "SMTP Server";
			this.LabelSmtpIpAddr.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// MaskedTextBoxSubject
			// 
			this.MaskedTextBoxSubject.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right))));
			this.MaskedTextBoxSubject.Location = new System.Drawing.Point(94, 126);
			this.MaskedTextBoxSubject.Name = "MaskedTextBoxSubject";
			this.MaskedTextBoxSubject.Size = new System.Drawing.Size(671, 22);
			this.MaskedTextBoxSubject.TabIndex = 8;
			// 
			// LabelTo
			// 
			this.LabelTo.AutoSize = true;
			this.LabelTo.Location = new System.Drawing.Point(358, 71);
			this.LabelTo.Name = "LabelTo";
			this.LabelTo.Size = new System.Drawing.Size(22, 14);
			this.LabelTo.TabIndex = 3;
			this.LabelTo.Text = "To";
			// 
			// LabelBCC
			// 
			this.LabelBCC.AutoSize = true;
			this.LabelBCC.Location = new System.Drawing.Point(358, 100);
			this.LabelBCC.Name = "LabelBCC";
			this.LabelBCC.Size = new System.Drawing.Size(28, 14);
			this.LabelBCC.TabIndex = 7;
			this.LabelBCC.Text = "BCC";
			// 
			// MaskedTextBoxSendCC
			// 
			this.MaskedTextBoxSendCC.Location = new System.Drawing.Point(94, 97);
			this.MaskedTextBoxSendCC.Name = "MaskedTextBoxSendCC";
			this.MaskedTextBoxSendCC.Size = new System.Drawing.Size(238, 22);
			this.MaskedTextBoxSendCC.TabIndex = 4;
			// 
			// LabelCC
			// 
			this.LabelCC.Location = new System.Drawing.Point(9, 100);
			this.LabelCC.Name = "LabelCC";
			this.LabelCC.Size = new System.Drawing.Size(79, 14);
			this.LabelCC.TabIndex = 5;
			this.LabelCC.Text = "CC";
			this.LabelCC.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// GroupBoxMailContent
			// 
			this.GroupBoxMailContent.Controls.Add(this.RichTextBoxBody);
			this.GroupBoxMailContent.Dock = System.Windows.Forms.DockStyle.Fill;
			this.GroupBoxMailContent.Location = new System.Drawing.Point(3, 3);
			this.GroupBoxMailContent.Name = "GroupBoxMailContent";
			this.GroupBoxMailContent.Size = new System.Drawing.Size(776, 170);
			this.GroupBoxMailContent.TabIndex = 93;
			this.GroupBoxMailContent.TabStop = false;
			this.GroupBoxMailContent.Text = "Text";
			// 
			// RichTextBoxBody
			// 
			this.RichTextBoxBody.Dock = System.Windows.Forms.DockStyle.Fill;
			this.RichTextBoxBody.Location = new System.Drawing.Point(3, 18);
			this.RichTextBoxBody.Name = "RichTextBoxBody";
			this.RichTextBoxBody.Size = new System.Drawing.Size(770, 149);
			this.RichTextBoxBody.TabIndex = 0;
			this.RichTextBoxBody.Text = "";
			// 
			// GroupBoxAttachment
			// 
			this.GroupBoxAttachment.Controls.Add(this.ListBoxAttachment);
			this.GroupBoxAttachment.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.GroupBoxAttachment.Location = new System.Drawing.Point(3, 173);
			this.GroupBoxAttachment.Name = "GroupBoxAttachment";
			this.GroupBoxAttachment.Size = new System.Drawing.Size(776, 85);
			this.GroupBoxAttachment.TabIndex = 94;
			this.GroupBoxAttachment.TabStop = false;
			this.GroupBoxAttachment.Text = "Attachment";
			// 
			// ListBoxAttachment
			// 
			this.ListBoxAttachment.Dock = System.Windows.Forms.DockStyle.Fill;
			this.ListBoxAttachment.FormattingEnabled = true;
			this.ListBoxAttachment.ItemHeight = 14;
			this.ListBoxAttachment.Location = new System.Drawing.Point(3, 18);
			this.ListBoxAttachment.Name = "ListBoxAttachment";
			this.ListBoxAttachment.ScrollAlwaysVisible = true;
			this.ListBoxAttachment.Size = new System.Drawing.Size(770, 64);
			this.ListBoxAttachment.TabIndex = 0;
			// 
			// PanelBottom
			// 
			this.PanelBottom.Controls.Add(this.VistaButtonBmsg);
			this.PanelBottom.Controls.Add(this.VistaButtonDelAttach);
			this.PanelBottom.Controls.Add(this.VistaButtonAddAttach);
			this.PanelBottom.Controls.Add(this.VistaButtonSendMail);
			this.PanelBottom.Controls.Add(this.VistaButtonBmsg0);
			this.PanelBottom.Controls.Add(this.VistaButtonBmsg1);
			this.PanelBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.PanelBottom.Location = new System.Drawing.Point(0, 475);
			this.PanelBottom.Name = "PanelBottom";
			this.PanelBottom.Size = new System.Drawing.Size(790, 38);
			this.PanelBottom.TabIndex = 95;
			this.PanelBottom.Tag = "NoFontSync";
			// 
			// VistaButtonBmsg
			// 
			this.VistaButtonBmsg.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.VistaButtonBmsg.BackColor = System.Drawing.Color.Transparent;
			this.VistaButtonBmsg.BaseColor = System.Drawing.Color.Black;
			this.VistaButtonBmsg.ButtonColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(62)))), ((int)(((byte)(118)))), ((int)(((byte)(210)))));
			this.VistaButtonBmsg.ButtonColorDisabled = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(62)))), ((int)(((byte)(118)))), ((int)(((byte)(210)))));
			this.VistaButtonBmsg.ButtonColorDown = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(62)))), ((int)(((byte)(118)))), ((int)(((byte)(210)))));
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
			this.VistaButtonBmsg.GlowColor = System.Drawing.Color.FromArgb(((int)(((byte)(200)))), ((int)(((byte)(200)))), ((int)(((byte)(200)))));
			this.VistaButtonBmsg.HintText = "";
			this.VistaButtonBmsg.Location = new System.Drawing.Point(154, 0);
			this.VistaButtonBmsg.Name = "VistaButtonBmsg";
			this.VistaButtonBmsg.OptionalButtonText = null;
			this.VistaButtonBmsg.OptionalTextAlign = System.Drawing.ContentAlignment.BottomRight;
			this.VistaButtonBmsg.OptionalTextColor = System.Drawing.Color.DarkGray;
			this.VistaButtonBmsg.OptionalTextFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
			this.VistaButtonBmsg.Size = new System.Drawing.Size(505, 38);
			this.VistaButtonBmsg.SyncButtonForeColor = true;
			this.VistaButtonBmsg.TabIndex = 7;
			// 
			// VistaButtonDelAttach
			// 
			this.VistaButtonDelAttach.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.VistaButtonDelAttach.BackColor = System.Drawing.Color.Transparent;
			this.VistaButtonDelAttach.BaseColor = System.Drawing.Color.Black;
			this.VistaButtonDelAttach.ButtonColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(62)))), ((int)(((byte)(118)))), ((int)(((byte)(210)))));
			this.VistaButtonDelAttach.ButtonColorDisabled = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(62)))), ((int)(((byte)(118)))), ((int)(((byte)(210)))));
			this.VistaButtonDelAttach.ButtonColorDown = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(62)))), ((int)(((byte)(118)))), ((int)(((byte)(210)))));
			this.VistaButtonDelAttach.ButtonText = "Del";
			this.VistaButtonDelAttach.ButtonTextDown = "Del";
			this.VistaButtonDelAttach.CornerRadius = 0;
			this.VistaButtonDelAttach.Dock = System.Windows.Forms.DockStyle.Left;
			this.VistaButtonDelAttach.FollowThemeColorTone = true;
			this.VistaButtonDelAttach.FontDisabled = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
			this.VistaButtonDelAttach.FontEnabled = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
			this.VistaButtonDelAttach.ForeColorDisabled = System.Drawing.Color.DarkGray;
			this.VistaButtonDelAttach.ForeColorDown = System.Drawing.Color.Red;
			this.VistaButtonDelAttach.ForeColorDownDisabled = System.Drawing.Color.DarkGray;
			this.VistaButtonDelAttach.GlowColor = System.Drawing.Color.FromArgb(((int)(((byte)(200)))), ((int)(((byte)(200)))), ((int)(((byte)(200)))));
			this.VistaButtonDelAttach.HintText = "";
			this.VistaButtonDelAttach.Location = new System.Drawing.Point(84, 0);
			this.VistaButtonDelAttach.Name = "VistaButtonDelAttach";
			this.VistaButtonDelAttach.OptionalButtonText = null;
			this.VistaButtonDelAttach.OptionalTextAlign = System.Drawing.ContentAlignment.BottomRight;
			this.VistaButtonDelAttach.OptionalTextColor = System.Drawing.Color.DarkGray;
			this.VistaButtonDelAttach.OptionalTextFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
			this.VistaButtonDelAttach.Size = new System.Drawing.Size(70, 38);
			this.VistaButtonDelAttach.SyncButtonForeColor = true;
			this.VistaButtonDelAttach.TabIndex = 13;
			this.VistaButtonDelAttach.Click += new System.EventHandler(this.VistaButtonDelAttach_Click);
			// 
			// VistaButtonAddAttach
			// 
			this.VistaButtonAddAttach.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.VistaButtonAddAttach.BackColor = System.Drawing.Color.Transparent;
			this.VistaButtonAddAttach.BaseColor = System.Drawing.Color.Black;
			this.VistaButtonAddAttach.ButtonColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(62)))), ((int)(((byte)(118)))), ((int)(((byte)(210)))));
			this.VistaButtonAddAttach.ButtonColorDisabled = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(62)))), ((int)(((byte)(118)))), ((int)(((byte)(210)))));
			this.VistaButtonAddAttach.ButtonColorDown = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(62)))), ((int)(((byte)(118)))), ((int)(((byte)(210)))));
			this.VistaButtonAddAttach.ButtonText = "Add";
			this.VistaButtonAddAttach.ButtonTextDown = "Add";
			this.VistaButtonAddAttach.CornerRadius = 0;
			this.VistaButtonAddAttach.Dock = System.Windows.Forms.DockStyle.Left;
			this.VistaButtonAddAttach.FollowThemeColorTone = true;
			this.VistaButtonAddAttach.FontDisabled = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
			this.VistaButtonAddAttach.FontEnabled = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
			this.VistaButtonAddAttach.ForeColorDisabled = System.Drawing.Color.DarkGray;
			this.VistaButtonAddAttach.ForeColorDown = System.Drawing.Color.Red;
			this.VistaButtonAddAttach.ForeColorDownDisabled = System.Drawing.Color.DarkGray;
			this.VistaButtonAddAttach.GlowColor = System.Drawing.Color.FromArgb(((int)(((byte)(200)))), ((int)(((byte)(200)))), ((int)(((byte)(200)))));
			this.VistaButtonAddAttach.HintText = "";
			this.VistaButtonAddAttach.Location = new System.Drawing.Point(14, 0);
			this.VistaButtonAddAttach.Name = "VistaButtonAddAttach";
			this.VistaButtonAddAttach.OptionalButtonText = null;
			this.VistaButtonAddAttach.OptionalTextAlign = System.Drawing.ContentAlignment.BottomRight;
			this.VistaButtonAddAttach.OptionalTextColor = System.Drawing.Color.DarkGray;
			this.VistaButtonAddAttach.OptionalTextFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
			this.VistaButtonAddAttach.Size = new System.Drawing.Size(70, 38);
			this.VistaButtonAddAttach.SyncButtonForeColor = true;
			this.VistaButtonAddAttach.TabIndex = 5;
			this.VistaButtonAddAttach.Click += new System.EventHandler(this.VistaButtonAddAttach_Click);
			// 
			// VistaButtonSendMail
			// 
			this.VistaButtonSendMail.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.VistaButtonSendMail.BackColor = System.Drawing.Color.Transparent;
			this.VistaButtonSendMail.BaseColor = System.Drawing.Color.Black;
			this.VistaButtonSendMail.ButtonColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(62)))), ((int)(((byte)(118)))), ((int)(((byte)(210)))));
			this.VistaButtonSendMail.ButtonColorDisabled = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(62)))), ((int)(((byte)(118)))), ((int)(((byte)(210)))));
			this.VistaButtonSendMail.ButtonColorDown = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(62)))), ((int)(((byte)(118)))), ((int)(((byte)(210)))));
			this.VistaButtonSendMail.ButtonText = "Send Mail";
			this.VistaButtonSendMail.ButtonTextDown = "Send Mail";
			this.VistaButtonSendMail.CornerRadius = 0;
			this.VistaButtonSendMail.Dock = System.Windows.Forms.DockStyle.Right;
			this.VistaButtonSendMail.FollowThemeColorTone = true;
			this.VistaButtonSendMail.FontDisabled = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
			this.VistaButtonSendMail.FontEnabled = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
			this.VistaButtonSendMail.ForeColorDisabled = System.Drawing.Color.DarkGray;
			this.VistaButtonSendMail.ForeColorDown = System.Drawing.Color.Red;
			this.VistaButtonSendMail.ForeColorDownDisabled = System.Drawing.Color.DarkGray;
			this.VistaButtonSendMail.GlowColor = System.Drawing.Color.FromArgb(((int)(((byte)(200)))), ((int)(((byte)(200)))), ((int)(((byte)(200)))));
			this.VistaButtonSendMail.HintText = "";
			this.VistaButtonSendMail.Location = new System.Drawing.Point(659, 0);
			this.VistaButtonSendMail.Name = "VistaButtonSendMail";
			this.VistaButtonSendMail.OptionalButtonText = null;
			this.VistaButtonSendMail.OptionalTextAlign = System.Drawing.ContentAlignment.BottomRight;
			this.VistaButtonSendMail.OptionalTextColor = System.Drawing.Color.DarkGray;
			this.VistaButtonSendMail.OptionalTextFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
			this.VistaButtonSendMail.Size = new System.Drawing.Size(117, 38);
			this.VistaButtonSendMail.SyncButtonForeColor = true;
			this.VistaButtonSendMail.TabIndex = 12;
			this.VistaButtonSendMail.Click += new System.EventHandler(this.VistaButtonSendMail_Click);
			// 
			// VistaButtonBmsg0
			// 
			this.VistaButtonBmsg0.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.VistaButtonBmsg0.BackColor = System.Drawing.Color.Transparent;
			this.VistaButtonBmsg0.BaseColor = System.Drawing.Color.Black;
			this.VistaButtonBmsg0.ButtonColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(62)))), ((int)(((byte)(118)))), ((int)(((byte)(210)))));
			this.VistaButtonBmsg0.ButtonColorDisabled = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(62)))), ((int)(((byte)(118)))), ((int)(((byte)(210)))));
			this.VistaButtonBmsg0.ButtonColorDown = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(62)))), ((int)(((byte)(118)))), ((int)(((byte)(210)))));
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
			this.VistaButtonBmsg0.GlowColor = System.Drawing.Color.FromArgb(((int)(((byte)(200)))), ((int)(((byte)(200)))), ((int)(((byte)(200)))));
			this.VistaButtonBmsg0.HintText = "";
			this.VistaButtonBmsg0.Location = new System.Drawing.Point(776, 0);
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
			this.VistaButtonBmsg1.ButtonColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(62)))), ((int)(((byte)(118)))), ((int)(((byte)(210)))));
			this.VistaButtonBmsg1.ButtonColorDisabled = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(62)))), ((int)(((byte)(118)))), ((int)(((byte)(210)))));
			this.VistaButtonBmsg1.ButtonColorDown = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(62)))), ((int)(((byte)(118)))), ((int)(((byte)(210)))));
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
			this.VistaButtonBmsg1.GlowColor = System.Drawing.Color.FromArgb(((int)(((byte)(200)))), ((int)(((byte)(200)))), ((int)(((byte)(200)))));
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
			// BackgroundWorkerMailQueue
			// 
			this.BackgroundWorkerMailQueue.WorkerReportsProgress = true;
			this.BackgroundWorkerMailQueue.WorkerSupportsCancellation = true;
			this.BackgroundWorkerMailQueue.DoWork += new System.ComponentModel.DoWorkEventHandler(this.BackgroundWorkerMailQueue_DoWork);
			this.BackgroundWorkerMailQueue.ProgressChanged += new System.ComponentModel.ProgressChangedEventHandler(this.BackgroundWorkerMailQueue_ProgressChanged);
			this.BackgroundWorkerMailQueue.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.BackgroundWorkerMailQueue_RunWorkerCompleted);
			// 
			// RichTextBoxStatus
			// 
			this.RichTextBoxStatus.Dock = System.Windows.Forms.DockStyle.Fill;
			this.RichTextBoxStatus.Location = new System.Drawing.Point(3, 3);
			this.RichTextBoxStatus.Name = "RichTextBoxStatus";
			this.RichTextBoxStatus.ReadOnly = true;
			this.RichTextBoxStatus.Size = new System.Drawing.Size(776, 255);
			this.RichTextBoxStatus.TabIndex = 0;
			this.RichTextBoxStatus.Text = "";
			// 
			// TabControlSmtp
			// 
			this.TabControlSmtp.Controls.Add(this.TabPageMail);
			this.TabControlSmtp.Controls.Add(this.TabPageSmtpStatus);
			this.TabControlSmtp.Dock = System.Windows.Forms.DockStyle.Fill;
			this.TabControlSmtp.Location = new System.Drawing.Point(0, 187);
			this.TabControlSmtp.Name = "TabControlSmtp";
			this.TabControlSmtp.SelectedIndex = 0;
			this.TabControlSmtp.Size = new System.Drawing.Size(790, 288);
			this.TabControlSmtp.TabIndex = 97;
			// 
			// TabPageMail
			// 
			this.TabPageMail.Controls.Add(this.GroupBoxMailContent);
			this.TabPageMail.Controls.Add(this.GroupBoxAttachment);
			this.TabPageMail.Location = new System.Drawing.Point(4, 23);
			this.TabPageMail.Name = "TabPageMail";
			this.TabPageMail.Padding = new System.Windows.Forms.Padding(3);
			this.TabPageMail.Size = new System.Drawing.Size(782, 261);
			this.TabPageMail.TabIndex = 0;
			this.TabPageMail.Text = "Content";
			this.TabPageMail.UseVisualStyleBackColor = true;
			// 
			// TabPageSmtpStatus
			// 
			this.TabPageSmtpStatus.Controls.Add(this.RichTextBoxStatus);
			this.TabPageSmtpStatus.Location = new System.Drawing.Point(4, 23);
			this.TabPageSmtpStatus.Name = "TabPageSmtpStatus";
			this.TabPageSmtpStatus.Padding = new System.Windows.Forms.Padding(3);
			this.TabPageSmtpStatus.Size = new System.Drawing.Size(782, 261);
			this.TabPageSmtpStatus.TabIndex = 1;
			this.TabPageSmtpStatus.Text = "Status";
			this.TabPageSmtpStatus.UseVisualStyleBackColor = true;
			// 
			// FormSmtpClientBase
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 14F);
			this.ClientSize = new System.Drawing.Size(790, 513);
			this.Controls.Add(this.TabControlSmtp);
			this.Controls.Add(this.PanelSmtpInfo);
			this.Controls.Add(this.PanelBottom);
			this.Name = "FormSmtpClientBase";
			this.Text = "Smtp Client";
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FormSmtpClientBase_FormClosing);
			this.Controls.SetChildIndex(this.PanelTop, 0);
			this.Controls.SetChildIndex(this.TrackBarOpacity, 0);
			this.Controls.SetChildIndex(this.PanelBottom, 0);
			this.Controls.SetChildIndex(this.PanelSmtpInfo, 0);
			this.Controls.SetChildIndex(this.TabControlSmtp, 0);
			this.PanelTop.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.TrackBarOpacity)).EndInit();
			this.PanelSmtpInfo.ResumeLayout(false);
			this.PanelSmtpInfo.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.NumericUpDownIpPort)).EndInit();
			this.GroupBoxMailContent.ResumeLayout(false);
			this.GroupBoxAttachment.ResumeLayout(false);
			this.PanelBottom.ResumeLayout(false);
			this.TabControlSmtp.ResumeLayout(false);
			this.TabPageMail.ResumeLayout(false);
			this.TabPageSmtpStatus.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		private System.Windows.Forms.Panel PanelSmtpInfo;
		private System.Windows.Forms.Label LabelIpPort;
		private System.Windows.Forms.MaskedTextBox MaskedTextBoxSmtpServer;
		private System.Windows.Forms.MaskedTextBox MaskedTextBoxSendBCC;
		private System.Windows.Forms.MaskedTextBox MaskedTextBoxSendFrom;
		private System.Windows.Forms.MaskedTextBox MaskedTextBoxSendTo;
		private System.Windows.Forms.Label LabelSubject;
		private System.Windows.Forms.Label LabelFrom;
		private System.Windows.Forms.Label LabelSmtpIpAddr;
		private System.Windows.Forms.MaskedTextBox MaskedTextBoxSubject;
		private System.Windows.Forms.Label LabelTo;
		private System.Windows.Forms.Label LabelBCC;
		private System.Windows.Forms.MaskedTextBox MaskedTextBoxSendCC;
		private System.Windows.Forms.Label LabelCC;
        private GroupBox GroupBoxMailContent;
        private RichTextBox RichTextBoxBody;
        private GroupBox GroupBoxAttachment;
        private ListBox ListBoxAttachment;
        private Panel PanelBottom;
        private ClassLibraryBase.VistaButton VistaButtonBmsg;
        private ClassLibraryBase.VistaButton VistaButtonDelAttach;
        private ClassLibraryBase.VistaButton VistaButtonAddAttach;
        private ClassLibraryBase.VistaButton VistaButtonSendMail;
        private ClassLibraryBase.VistaButton VistaButtonBmsg0;
        private NumericUpDown NumericUpDownIpPort;
        private BackgroundWorker BackgroundWorkerMailQueue;
        private ClassLibraryBase.VistaButton VistaButtonBmsg1;
        private MaskedTextBox MaskedTextBoxUserName;
        private Label LabelUserName;
        private MaskedTextBox MaskedTextBoxPassWord;
        private Label LabelPassWord;
        private RichTextBox RichTextBoxStatus;
        private TabControl TabControlSmtp;
        private TabPage TabPageMail;
        private TabPage TabPageSmtpStatus;
        private CheckBox CheckBoxEnableSSL;

		#endregion
	}
}

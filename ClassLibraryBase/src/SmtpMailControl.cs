/*
 * Builds one mail message step by step and sends it asynchronously through one SmtpClient that the
 * component keeps for its whole life. Callers set the sender, the recipients, subject, body and
 * attachments through the Add and Send methods and the properties, then call AsyncSendMail. A
 * Sending flag refuses a new send while one is pending, and SendAsync completion, cancellation or
 * a send exception clears it. OnSendCompleted reports each completion or failure back to the host.
 * ClearMailMessage resets the message so it can be reused.
 */
using System;
using System.ComponentModel;
using System.IO;
using System.Net;
using System.Net.Mail;
using System.Net.Mime;
using System.Text;

namespace ClassLibraryBase
{
    [ToolboxItem(true)]
    public class SmtpMailControl : Component
    {
        /// <summary>
        /// The client and the message are created once in the constructor and reused for every
        /// send.
        /// </summary>
        private SmtpClient  SmtpClientCtrl;
        private MailMessage Message;
        private bool        _EnableSSL;
        /// <summary>
        /// True from the moment SendAsync is called until completion, cancellation or an exception;
        /// while it is true, LoginSmtp refuses to send.
        /// </summary>
        private bool        Sending;
        private IContainer  components;
        private string      _UserName     = string.Empty;
        private string      _PassWord     = string.Empty;
        /// <summary>
        /// Applied to the body and subject of the message at send time, not when the text is set.
        /// </summary>
        private Encoding    _TextEncoding = Encoding.UTF8;

        public SmtpMailControl()
        {
            InitializeComponent();

            SmtpClientCtrl                = new SmtpClient();
            // Defaults to the local machine; Port keeps SmtpClient's own default.
            SmtpClientCtrl.Host           = "127.0.0.1";
            Message                       = new MailMessage();
            SmtpClientCtrl.SendCompleted += new SendCompletedEventHandler(this.SmtpMail_SendCompleted);
        }

        public SmtpMailControl(IContainer container)
        {
            container.Add(this);
            InitializeComponent();

            SmtpClientCtrl                = new SmtpClient();
            SmtpClientCtrl.Host           = "127.0.0.1";
            Message                       = new MailMessage();
            SmtpClientCtrl.SendCompleted += new SendCompletedEventHandler(this.SmtpMail_SendCompleted);
        }

        [Category("Data")]
        [DefaultValue("127.0.0.1")]
        [Description("HostName or IP of Smtp Server")]
        public string Host
        {
            get { return SmtpClientCtrl.Host; }
            set { SmtpClientCtrl.Host = value; }
        }

        [Category("Data")]
        [DefaultValue(25)]
        [Description("Smtp Port")]
        public int Port
        {
            get { return SmtpClientCtrl.Port; }
            set { SmtpClientCtrl.Port = value; }
        }

        [Category("Data")]
        [DefaultValue("")]
        [Description("User ID of Smtp Server")]
        public string UserName
        {
            get { return _UserName; }
            // The value is trimmed before it is stored, and a null value throws.
            set { _UserName = value.Trim(); }
        }

        [Category("Data")]
        [DefaultValue("")]
        [Description("Password for Smtp Server")]
        public string PassWord
        {
            get { return _PassWord; }
            set { _PassWord = value.Trim(); }
        }

        [Category("Data")]
        [DefaultValue("")]
        [Description("Subject of Mail")]
        public string Subject
        {
            get { return Message.Subject; }
            set { Message.Subject = value; }
        }

        [Category("Data")]
        [DefaultValue("")]
        [Description("Body of Mail")]
        public string Body
        {
            get { return Message.Body; }
            set { Message.Body = value; }
        }

        [Category("Data")]
        [DefaultValue("")]
        [Description("Text Encoding")]
        public Encoding TextEncoding
        {
            get { return _TextEncoding; }
            set { _TextEncoding = value; }
        }

        [Category("Data")]
        [DefaultValue("")]
        [Description("Enable SSL")]
        public bool EnableSSL
        {
            get { return _EnableSSL; }
            set
            {
                // The client may reject the change, so the exception is ignored and the field is
                // read back from the client, keeping the two in step.
                if (SmtpClientCtrl != null)
                {
                    try { SmtpClientCtrl.EnableSsl = value; }
                    catch { }
                    _EnableSSL = SmtpClientCtrl.EnableSsl;
                }
            }
        }

        [Category("Action")]
        [Description("Triggered when mail is sent or cancelled")]
        public event EventHandler<AsyncCompletedEventArgs> OnSendCompleted;

        /// <summary>
        /// From is left as it is, so one sender can serve several messages.
        /// </summary>
        public void ClearMailMessage()
        {
            Message.Body    = string.Empty;
            Message.Subject = string.Empty;
            Message.To.Clear();
            Message.CC.Clear();
            Message.Bcc.Clear();
            Message.Attachments.Clear();
        }

        public void SendFrom(string Address, string Name)
        {
            // Blank or whitespace-only addresses are skipped, but the untrimmed string is what
            // MailAddress parses, and a malformed address throws FormatException.
            if (!string.IsNullOrEmpty(Address.Trim()))
                Message.From = new MailAddress(Address, Name);
        }

        public void SendFrom(string Address)
        {
            if (!string.IsNullOrEmpty(Address.Trim()))
                Message.From = new MailAddress(Address);
        }

        /// <summary>
        /// Each call appends, so a repeated address is added again.
        /// </summary>
        public void AddSendTo(string Address, string Name)
        {
            if (!string.IsNullOrEmpty(Address.Trim()))
                Message.To.Add(new MailAddress(Address, Name));
        }

        public void AddSendTo(string Address)
        {
            if (!string.IsNullOrEmpty(Address.Trim()))
                Message.To.Add(new MailAddress(Address));
        }

        public void AddCC(string Address, string Name)
        {
            if (!string.IsNullOrEmpty(Address.Trim()))
                Message.CC.Add(new MailAddress(Address, Name));
        }

        public void AddCC(string Address)
        {
            if (!string.IsNullOrEmpty(Address.Trim()))
                Message.CC.Add(new MailAddress(Address));
        }

        public void AddBCC(string Address, string Name)
        {
            if (!string.IsNullOrEmpty(Address.Trim()))
                Message.Bcc.Add(new MailAddress(Address, Name));
        }

        public void AddBCC(string Address)
        {
            if (!string.IsNullOrEmpty(Address.Trim()))
                Message.Bcc.Add(new MailAddress(Address));
        }

        public void AddAttachment(string FileName)
        {
            if (!string.IsNullOrEmpty(FileName.Trim()))
            {
                // Every file is attached as application/octet-stream, whatever its type.
                Attachment         attachment  = new Attachment(FileName, "application/octet-stream");
                ContentDisposition disposition = attachment.ContentDisposition;

                // The file system's creation, write and access times are copied into the
                // attachment's disposition header.
                disposition.CreationDate     = File.GetCreationTime(FileName);
                disposition.ModificationDate = File.GetLastWriteTime(FileName);
                disposition.ReadDate         = File.GetLastAccessTime(FileName);

                Message.Attachments.Add(attachment);
            }
        }

        /// <summary>
        /// Clears the flag at once instead of waiting for SendCompleted, so a new send can start
        /// straight away.
        /// </summary>
        public void CancelAsyncSendMail()
        {
            SmtpClientCtrl.SendAsyncCancel();
            Sending = false;
        }

        /// <summary>
        /// Raised by SmtpClient for a finished, failed or cancelled send; the sender is passed on
        /// as this control.
        /// </summary>
        private void SmtpMail_SendCompleted(object sender, AsyncCompletedEventArgs e)
        {
            Sending = false;
            if (OnSendCompleted != null) OnSendCompleted(this, e);
        }

        /// <summary>
        /// Returns false, and nothing is sent, while an earlier send is still pending.
        /// </summary>
        private bool LoginSmtp()
        {
            if (Sending) return false;

            // When both fields are empty no credentials are sent; otherwise both go to the server,
            // even if one is empty.
            if (string.IsNullOrEmpty(UserName) && string.IsNullOrEmpty(PassWord))
                SmtpClientCtrl.Credentials = null;
            else
                SmtpClientCtrl.Credentials = new NetworkCredential(UserName, PassWord);

            return true;
        }

        public void AsyncSendMail()
        {
            // The subject is passed as the user state, so it comes back in the completion event's
            // UserState.
            AsyncSendMail(Message, Message.Subject);
        }

        public void AsyncSendMail(object UserState)
        {
            AsyncSendMail(Message, UserState);
        }

        /// <summary>
        /// This parameter hides the field, so a message built elsewhere can be sent while the
        /// stored one stays as it is.
        /// </summary>
        public void AsyncSendMail(MailMessage Message)
        {
            AsyncSendMail(Message, Message.Subject);
        }

        public void AsyncSendMail(MailMessage Message, object UserState)
        {
            // Encodings are set before the pending-send check, so a refused call still changes the
            // message.
            Message.BodyEncoding    = TextEncoding;
            Message.SubjectEncoding = TextEncoding;

            if (LoginSmtp())
            {
                // Set before SendAsync, so a second call made before completion is refused.
                Sending = true;
                try
                {
                    SmtpClientCtrl.SendAsync(Message, UserState);
                }
                catch (Exception Ex)
                {
                    AccessoryLibrary.ShowException(Ex);
                    // An exception thrown by SendAsync is reported through the same event, with
                    // the error, cancelled set to true and no user state.
                    AsyncCompletedEventArgs args = new AsyncCompletedEventArgs(Ex, true, null);
                    if (OnSendCompleted != null) OnSendCompleted(this, args);
                    Sending = false;
                }
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
                // The message is disposed only here, which also releases the streams of its
                // attachments.
                if (Message != null) Message.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates the container, so components is never null when Dispose runs.
        /// </summary>
        private void InitializeComponent()
        {
            components = new Container();
        }
    }
}

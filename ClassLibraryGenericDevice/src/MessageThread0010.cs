/*
 * Runs messaging jobs on a background worker. Each MessageJobControl is dispatched by its job type
 * to a registered handler that sends e-mail over SMTP, sends SMS as mail through the same SMTP
 * path, posts a tweet or clears the queue. ExecThreadJob times every handler run and wraps it with
 * progress reports for Processing, then Done or Failed, and optionally Message. Progress text goes
 * to an optional text box captured in ExecBeforeThreadLoop and is written only through
 * BeginInvoke, so all edits happen on that box's UI thread while the worker keeps running.
 */
using ClassLibraryBase;
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Net;
using System.Net.Mail;
using System.Net.Mime;
using System.Text;
using System.Windows.Forms;

namespace ClassLibraryGenericDevice
{
    public class MessageThread0010 : GenericThreadControl0000<MessageJobType, MessageJobControl>, InterfaceThreadControl<MessageJobControl>
    {
        //
        // constructors
        //
        public MessageThread0010(object ParentCtrl) : base(ParentCtrl)
        {
            //use this to register LoopJob
            RegisterThreadJob(new JobRegisterControl(MessageJobType.SendEmail, SendEmail));
            // Registering through the sealed override below means that a job type registered twice
            // keeps only its last handler.
            RegisterThreadJob(new JobRegisterControl(MessageJobType.SendSMS, SendSMS));
            RegisterThreadJob(new JobRegisterControl(MessageJobType.SendTwitter, SendTwitter));
            RegisterThreadJob(new JobRegisterControl(MessageJobType.ClearQueue, ClearQueue));
            // The display delegates are created once here and reused for every BeginInvoke call.
            ExecDelegateSendToTextEdit = new DelegateSendToTextEdit(ExecSendToTextEdit);
            ExecDelegateClearTextEdit = new DelegateClearTextEdit(ExecClearText);
        }

        //
        // methods
        //
        protected override bool ExecBeforeThreadLoop(BackgroundWorker Worker, DoWorkEventArgs e)
        {
            // The display is taken from e.Argument only when the base start-up succeeds: either
            // the text box itself or the DisplayCtrl inside a MessageThreadArgumentControl. Any
            // other argument leaves DisplayCtrl as it was, and while it is null every display
            // helper does nothing.
            bool Result = base.ExecBeforeThreadLoop(Worker, e);
            if (Result == true)
            {
                //use e.Argument to pass control to thread
                if (e.Argument is TextBoxBase)
                {
                    this.DisplayCtrl = e.Argument as TextBoxBase;
                    return Result;
                }
                if (e.Argument is MessageThreadArgumentControl)
                {
                    MessageThreadArgumentControl ArgCtrl = e.Argument as MessageThreadArgumentControl;
                    this.DisplayCtrl = ArgCtrl.DisplayCtrl;
                }
            }
            return Result;
        }

        private void ExecClearText()
        {
            // Runs on the text box's UI thread via ClearDisplay, which checks DisplayCtrl before
            // posting this call.
            DisplayCtrl.Text = string.Empty;
        }

        protected void ClearDisplay()
        {
            // BeginInvoke needs a created window handle, so output is dropped until the box has
            // one; the call queues the work and returns without waiting.
            if (this.DisplayCtrl != null && DisplayCtrl.IsHandleCreated == true)
            {
                this.DisplayCtrl.BeginInvoke(this.ExecDelegateClearTextEdit);
            }
        }

        private void ExecSendToTextEdit(string Data)
        {
            if (DisplayCtrl.Text.Length > MaxTextLength)  //set buffer at 4k characters
            {
                // With 5000 characters, for example, the text from index 2048 on is kept (2952
                // characters); if its first LF is at 10 and no CR exists, the box keeps Buffer
                // from index 11, so it starts on a fresh line.
                string Buffer = DisplayCtrl.Text.Substring(MaxTextLength / 2);
                int IndexCR = Buffer.IndexOf(CtrlString.CR);
                int IndexLF = Buffer.IndexOf(CtrlString.LF);
                int Index = Math.Max(IndexCR, IndexLF); //in *nixes, will be -1 if doesn't exists. Thus, IndexLF gets selected
                // If the kept half has no line break, or only one at its very end, the text is
                // left untrimmed and the new data is still appended.
                if (Index >= 0 && (Index + 1) < Buffer.Length)
                {
                    DisplayCtrl.Text = Buffer.Substring(Index + 1);
                }
            }
            DisplayCtrl.AppendText(Data);
            NativeDllImport.VScrollBottom(DisplayCtrl);
        }

        protected void SendToDisplay(string Data)
        {
            if (this.DisplayCtrl != null && DisplayCtrl.IsHandleCreated == true)
            {
                // The string array becomes the argument list for the single-parameter delegate, so
                // Data arrives as its one argument.
                this.DisplayCtrl.BeginInvoke(this.ExecDelegateSendToTextEdit, new string[] { Data });
            }
        }

        protected sealed override void RegisterThreadJob(JobRegisterControl JobRegister)
        {
            // The first earlier registration for the same job type is removed before the base adds
            // the new one, so re-registering replaces a handler instead of adding a second.
            int Count = -1;
            for (int i = 0; i < ListJobRegister.Count; i++)
            {
                if (ListJobRegister[i].JobToDo == JobRegister.JobToDo)
                {
                    Count = i;
                    break;
                }
            }
            if (Count >= 0)
            {
                ListJobRegister.RemoveAt(Count);
            }
            base.RegisterThreadJob(JobRegister);
        }

        private bool ExecThreadJobItem(MessageJobControl JobCtrl)
        {
            bool Result = false;
            // Runs the first registration that matches the job type and has a handler, and writes
            // Done or Failed to JobCtrl from the handler's result; an unregistered type returns
            // false and leaves JobStatus unchanged.
            foreach (JobRegisterControl Item in ListJobRegister)
            {
                if (Item.JobToDo == JobCtrl.JobToDo)
                {
                    if (Item.DelegateThreadJob != null)
                    {
                        Result = Item.DelegateThreadJob(JobCtrl);
                        if (Result == true)
                        {
                            JobCtrl.JobStatus = ThreadJobStatusType.Done;
                        }
                        else JobCtrl.JobStatus = ThreadJobStatusType.Failed;
                        break;
                    }
                }
            }
            return Result;
        }

        protected sealed override ExecThreadJobResult ExecThreadJob(MessageJobControl JobCtrl)
        {
            ResetJob();
            if (JobCtrl.ClearDisplay == true)
            {
                ClearDisplay();
            }
            if (JobCtrl.ShowMessage == true)
            {
                SendToDisplay(CtrlString.LF + "[" + JobCtrl.JobName + "]");
            }
            // Processing is reported before the job type is examined, so a stop request also
            // reports Processing first and then Done.
            ReportProgressAndWait(0, new MessageResultControl(JobCtrl.JobToDo, ThreadJobStatusType.Processing, JobCtrl));

            //exit
            if (JobCtrl.JobToDo == MessageJobType.StopThreadLoop)
            {
                ReportProgressAndWait(0, new MessageResultControl(MessageJobType.StopThreadLoop, ThreadJobStatusType.Done, JobCtrl));
                // StopThreadLoop is handled here and never through the registered handlers;
                // returning StopLoop ends the loop.
                return ExecThreadJobResult.StopLoop;
            }

            //exec
            Stopwatch SW = new Stopwatch();
            SW.Reset();
            SW.Start();
            bool Result = ExecThreadJobItem(JobCtrl);
            SW.Stop();

            //return
            if (Result == true)
            {
                if (JobCtrl.ShowMessage == true)
                {
                    SendToDisplay(CtrlString.LF + "[" + JobCtrl.JobName + "].." + ThreadJobStatusType.Done.ToString());
                    SendToDisplay("(" + SW.Elapsed.Minutes.ToString("00") + ":" + SW.Elapsed.Seconds.ToString("00") + CtrlString.DOT + SW.Elapsed.Milliseconds.ToString("000") + ")" + CtrlString.LF);
                }
                ReportProgressAndWait(0, new MessageResultControl(JobCtrl.JobToDo, ThreadJobStatusType.Done, JobCtrl));
            }
            else
            {
                if (JobCtrl.ShowMessage == true)
                {
                    SendToDisplay(CtrlString.LF + "[" + JobCtrl.JobName + "].." + ThreadJobStatusType.Failed.ToString());
                    SendToDisplay("(" + SW.Elapsed.Minutes.ToString("00") + ":" + SW.Elapsed.Seconds.ToString("00") + CtrlString.DOT + SW.Elapsed.Milliseconds.ToString("000") + ")" + CtrlString.LF);
                }
                ReportProgressAndWait(0, new MessageResultControl(JobCtrl.JobToDo, ThreadJobStatusType.Failed, JobCtrl));
            }
            // The Message report follows Done or Failed whatever the outcome, but only when the
            // job asks for it.
            if (JobCtrl.ReportMessage == true)
            {
                ReportProgressAndWait(0, new MessageResultControl(JobCtrl.JobToDo, ThreadJobStatusType.Message, JobCtrl));
            }
            ResetJob();
            return ExecThreadJobResult.StayInLoop;  //stay in loop
        }

        protected virtual bool ClearQueue(MessageJobControl JobCtrl)
        {
            // Hands off to the queue-clearing overload that takes no arguments and always counts
            // as success.
            ClearQueue();
            return true;
        }

        private MailMessage GetMailMessage(MessageJobControl JobCtrl)
        {
            // Builds an HTML, high-priority message; when ShowMessage is set, each address,
            // attachment, subject and body is echoed to the display before it is added.
            MailMessage MailMsgCtrl = new MailMessage();
            MailMsgCtrl.IsBodyHtml = true;
            MailMsgCtrl.Priority = System.Net.Mail.MailPriority.High;

            if (JobCtrl.ShowMessage == true)
            {
                SendToDisplay(CtrlString.LF + "From:" + CtrlString.TAB + JobCtrl.SmtpInfo.From);
            }
            // MailAddress throws on a malformed address and Attachment throws if a file cannot be
            // opened; those exceptions leave this method and are caught in SendEmail.
            MailMsgCtrl.From = new MailAddress(JobCtrl.SmtpInfo.From);

            foreach (EmailMessageJobRecipient MailTo in JobCtrl.MailRecipientList.ListTO)
            {
                if (JobCtrl.ShowMessage == true)
                {
                    SendToDisplay(CtrlString.LF + "To:" + CtrlString.TAB + MailTo.ToString());
                }
                // TO, CC and BCC entries carry both the address and the user name, so each
                // recipient gets a display name.
                MailMsgCtrl.To.Add(new MailAddress(MailTo.Recipient.EmailAddress, MailTo.Recipient.UserName));
            }

            foreach (EmailMessageJobRecipient MailTo in JobCtrl.MailRecipientList.ListCC)
            {
                if (JobCtrl.ShowMessage == true)
                {
                    SendToDisplay(CtrlString.LF + "CC:" + CtrlString.TAB + MailTo.ToString());
                }
                MailMsgCtrl.CC.Add(new MailAddress(MailTo.Recipient.EmailAddress, MailTo.Recipient.UserName));
            }

            foreach (EmailMessageJobRecipient MailTo in JobCtrl.MailRecipientList.ListBCC)
            {
                if (JobCtrl.ShowMessage == true)
                {
                    SendToDisplay(CtrlString.LF + "BCC:" + CtrlString.TAB + MailTo.ToString());
                }
                MailMsgCtrl.Bcc.Add(new MailAddress(MailTo.Recipient.EmailAddress, MailTo.Recipient.UserName));
            }

            foreach (string FileName in JobCtrl.MessageToGo.Attachments)
            {
                if (JobCtrl.ShowMessage == true)
                {
                    SendToDisplay(CtrlString.LF + "Att:" + CtrlString.TAB + FileName);
                }
                // Each file is attached as a generic binary stream, and the file's creation, write
                // and access times are copied into the content disposition.
                Attachment AttCtrl = new Attachment(FileName, System.Net.Mime.MediaTypeNames.Application.Octet);
                ContentDisposition Disposition = AttCtrl.ContentDisposition;
                Disposition.CreationDate = System.IO.File.GetCreationTime(FileName);
                Disposition.ModificationDate = System.IO.File.GetLastWriteTime(FileName);
                Disposition.ReadDate = System.IO.File.GetLastAccessTime(FileName);
                MailMsgCtrl.Attachments.Add(AttCtrl);
            }
            if (JobCtrl.ShowMessage == true)
            {
                SendToDisplay(CtrlString.LF + "Subj:" + CtrlString.TAB + JobCtrl.MessageToGo.Subject);
            }
            MailMsgCtrl.Subject = JobCtrl.MessageToGo.Subject;
            // Subject and body are both marked UTF-8 here; the SMS builder below sets no
            // encodings.
            MailMsgCtrl.SubjectEncoding = System.Text.Encoding.UTF8;

            if (JobCtrl.ShowMessage == true)
            {
                SendToDisplay(CtrlString.LF + "Msg:");
                SendToDisplay(CtrlString.LF + JobCtrl.MessageToGo.MsgBody);
            }
            MailMsgCtrl.Body = JobCtrl.MessageToGo.MsgBody;
            MailMsgCtrl.BodyEncoding = System.Text.Encoding.UTF8;

            return MailMsgCtrl;
        }

        private MailMessage GetSmsMessage(MessageJobControl JobCtrl)
        {
            MailMessage MailMsgCtrl = new MailMessage();
            MailMsgCtrl.IsBodyHtml = true;
            MailMsgCtrl.Priority = System.Net.Mail.MailPriority.High;

            if (JobCtrl.ShowMessage == true)
            {
                SendToDisplay(CtrlString.LF + "From:" + CtrlString.TAB + JobCtrl.SmtpInfo.From);
            }
            MailMsgCtrl.From = new MailAddress(JobCtrl.SmtpInfo.From);

            // Each SMS recipient's ToString text is used directly as a mail address with no
            // display name, so the SMS goes out as an ordinary mail through the same SMTP client.
            foreach (SmsMessageJobRecipient SmsNum in JobCtrl.SmsRecipientList.ListTO)
            {
                string SmsNumb = SmsNum.ToString();
                if (JobCtrl.ShowMessage == true)
                {
                    SendToDisplay(CtrlString.LF + "To:" + CtrlString.TAB + SmsNumb);
                }
                MailMsgCtrl.To.Add(new MailAddress(SmsNumb));
            }

            if (JobCtrl.ShowMessage == true)
            {
                SendToDisplay(CtrlString.LF + "Subj:" + CtrlString.TAB + JobCtrl.MessageToGo.Subject);
            }
            MailMsgCtrl.Subject = JobCtrl.MessageToGo.Subject;

            if (JobCtrl.ShowMessage == true)
            {
                SendToDisplay(CtrlString.LF + "Msg:");
                SendToDisplay(CtrlString.LF + JobCtrl.MessageToGo.MsgBody);
            }
            MailMsgCtrl.Body = JobCtrl.MessageToGo.MsgBody;

            return MailMsgCtrl;
        }

        private SmtpClient GetSmtpClient(MessageJobControl JobCtrl)
        {
            // Server, port, credentials and SSL all come from JobCtrl.SmtpInfo, and this one
            // client setup serves both e-mail and SMS.
            SmtpClient SmtpCtrl = new SmtpClient(JobCtrl.SmtpInfo.SmtpServerAddress, JobCtrl.SmtpInfo.SmtpServerPort);
            SmtpCtrl.Credentials = new NetworkCredential(JobCtrl.SmtpInfo.UserName, JobCtrl.SmtpInfo.Password);
            SmtpCtrl.EnableSsl = JobCtrl.SmtpInfo.UseSSL;
            return SmtpCtrl;
        }

        private bool ExecSmtpSend(MailMessage MailMsgCtrl, SmtpClient SmtpCtrl, ref string Message)
        {
            bool Result = false;
            try
            {
                // A send failure is caught here: its text goes back through the ref Message and to
                // the display, and the method returns false instead of throwing.
                SmtpCtrl.Send(MailMsgCtrl);
                Result = true;
            }
            catch (Exception Ex)
            {
                Message = Ex.Message;
                SendToDisplay(CtrlString.LF + Ex.Message);
                Result = false;
            }
            return Result;
        }

        protected virtual bool SendEmail(MessageJobControl JobCtrl)
        {
            bool Result = false;
            try
            {
                // The using blocks dispose the message, with its attachments, and the client once
                // the send finishes or throws; errors raised while building them are caught below.
                using (MailMessage MailMsgCtrl = GetMailMessage(JobCtrl))
                using (SmtpClient SmtpCtrl = GetSmtpClient(JobCtrl))
                {
                    Result = ExecSmtpSend(MailMsgCtrl, SmtpCtrl, ref JobCtrl.Message);
                }
            }
            catch (Exception Ex)
            {
                SendToDisplay(CtrlString.LF + Ex.Message);
                Result = false;
            }
            return Result;
        }

        protected virtual bool SendSMS(MessageJobControl JobCtrl)
        {
            bool Result = false;
            try
            {
                // Errors raised while building or sending land in the catch, which reports false.
                MailMessage MailMsgCtrl = GetSmsMessage(JobCtrl);
                SmtpClient SmtpCtrl = GetSmtpClient(JobCtrl);
                Result = ExecSmtpSend(MailMsgCtrl, SmtpCtrl, ref JobCtrl.Message);
            }
            catch (Exception Ex)
            {
                SendToDisplay(CtrlString.LF + Ex.Message);
                Result = false;
            }
            return Result;
        }

        protected virtual bool SendTwitter(MessageJobControl JobCtrl)
        {
            bool Result = false;
            try
            {
                string MsgBody = JobCtrl.MessageToGo.MsgBody;
                // Bodies over 280 characters are cut to the first 280, so a 300-character body is
                // sent as characters 0 to 279.
                if (MsgBody.Length > TwitterMessageLength)
                {
                    MsgBody = MsgBody.Substring(0, TwitterMessageLength);
                }
                if (JobCtrl.ShowMessage == true)
                {
                    SendToDisplay(CtrlString.LF + "To:" + CtrlString.TAB + JobCtrl.TwitterRecipient.RecipientName);
                    SendToDisplay(CtrlString.LF + "Msg:");
                    SendToDisplay(CtrlString.LF + MsgBody);
                }
                // The four credential values from TwitterRecipient are passed straight to the send
                // call together with the trimmed body.
                Result = ClassLibraryTwitter.TwitterProcessor.SendTweet(JobCtrl.TwitterRecipient.ConsumerKey, JobCtrl.TwitterRecipient.ConsumerSecret, JobCtrl.TwitterRecipient.Token, JobCtrl.TwitterRecipient.TokenSecret, MsgBody);
                if (Result == false)
                {
                    if (JobCtrl.ShowMessage == true)
                    {
                        SendToDisplay(CtrlString.LF + "Error:");
                        // The error text is read from the processor's static ErrMessage after the
                        // send returns false and is shown only when ShowMessage is set.
                        SendToDisplay(CtrlString.LF + ClassLibraryTwitter.TwitterProcessor.ErrMessage);
                    }
                }
                Result = true;
            }
            catch (Exception Ex)
            {
                SendToDisplay(CtrlString.LF + Ex.Message);
                Result = false;
            }
            return Result;
        }

        private delegate void DelegateClearTextEdit();

        private delegate void DelegateSendToTextEdit(string Data);

        //
        // private section
        // data member
        //
        private TextBoxBase DisplayCtrl;
        private DelegateClearTextEdit ExecDelegateClearTextEdit;
        /// <summary>
        /// Once the display text grows past this length, ExecSendToTextEdit keeps roughly its
        /// second half.
        /// </summary>
        private const int MaxTextLength = 4096;
        private DelegateSendToTextEdit ExecDelegateSendToTextEdit;
        /// <summary>
        /// Upper limit on the tweet body, applied in SendTwitter.
        /// </summary>
        private const int TwitterMessageLength = 280;
    }
}

/*
 * Runs mail jobs on a worker thread driven by the GenericThreadControl0000 base, which hands each
 * MailThreadJobControl to ExecThreadJob. Each job is reported at least twice through
 * ReportProgressAndWait: first as Processing, then with whatever status the shared ResultInfo
 * holds when the work ends. Sending is asynchronous underneath but made blocking. SendMail starts
 * the send and waits on ManualResetEventMailJobDone, which is set either by the completion handler
 * or by ReleaseManualResetEvent.
 */
using System;
using System.ComponentModel;
using System.Threading;

using ClassLibraryBase;


namespace ClassLibraryGenericDevice
{
    public class MailThreadControl : GenericThreadControl0000<MailThreadJobType, MailThreadJobControl>, InterfaceThreadControl<MailThreadJobControl>
    {
        /// <summary>
        /// Starts unset. SendMail resets it before each send, so a signal left over from an earlier
        /// job cannot end the next wait early.
        /// </summary>
        ManualResetEvent ManualResetEventMailJobDone = new ManualResetEvent(false);
        /// <summary>
        /// Shared by ExecThreadJob, SendMail and the completion handler; it holds the status and
        /// message of the job now running.
        /// </summary>
        private MailThreadResultControl ResultInfo = null;

        public MailThreadControl(object ParentCtrl) : base(ParentCtrl) { }

        protected override ExecThreadJobResult ExecThreadJob(MailThreadJobControl JobCtrl)
        {
            this.ResetJob();
            this.ResultInfo = new MailThreadResultControl(JobCtrl.JobToDo, ThreadJobStatusType.Processing, JobCtrl);
            // The first report carries the Processing status before any work begins.
            this.ReportProgressAndWait(0, this.ResultInfo);

            // A stop request reports its own Done result and leaves the loop, so neither the
            // switch nor the final report below runs for it.
            if (JobCtrl.JobToDo == MailThreadJobType.StopThreadLoop)
            {
                this.ReportProgressAndWait(0, new MailThreadResultControl(MailThreadJobType.StopThreadLoop, ThreadJobStatusType.Done, JobCtrl));
                return ExecThreadJobResult.StopLoop;
            }

            switch (JobCtrl.JobToDo)
            {
                case MailThreadJobType.SendMail:
                    this.SendMail(JobCtrl);
                    break;
                case MailThreadJobType.RetrieveMail:
                    break;
            }

            // Reports the same ResultInfo object whose status SendMail or the handler changed to
            // Done or Failed.
            this.ReportProgressAndWait(0, this.ResultInfo);
            this.ResetJob();
            return ExecThreadJobResult.StayInLoop;
        }

        /// <summary>
        /// Setting the mail event releases a thread blocked in SendMail's WaitOne. ResultInfo then
        /// keeps the status it had, Processing if no completion arrived, and SendMail returns
        /// false.
        /// </summary>
        public override void ReleaseManualResetEvent()
        {
            this.ManualResetEventMailJobDone.Set();
            base.ReleaseManualResetEvent();
        }

        private bool SendMail(MailThreadJobControl JobCtrl)
        {
            SmtpMailControl SmtpMailCtrl = new SmtpMailControl();
            // The handler fills ResultInfo and sets the mail event that SendMail waits on below.
            SmtpMailCtrl.OnSendCompleted += SmtpMailCtrl_OnSendCompleted;

            SmtpMailCtrl.ClearMailMessage();
            SmtpMailCtrl.Host = JobCtrl.NetWorkInfo.IpAddress;
            SmtpMailCtrl.Port = JobCtrl.NetWorkInfo.IpPort;
            SmtpMailCtrl.UserName = JobCtrl.NetWorkInfo.UserName;
            SmtpMailCtrl.PassWord = JobCtrl.NetWorkInfo.PassWord;
            SmtpMailCtrl.EnableSSL = JobCtrl.SmptJobInfo.EnableSSL;
            SmtpMailCtrl.SendFrom(JobCtrl.SmptJobInfo.Sender);

            // Addresses may be separated by commas or semicolons, and empty pieces are dropped, so
            // "A;;B," adds A and B while an empty string adds nothing.
            foreach (string SingleSendTo in JobCtrl.SmptJobInfo.SendTo.Split(new char[] { ',', ';' }, StringSplitOptions.RemoveEmptyEntries))
                SmtpMailCtrl.AddSendTo(SingleSendTo);
            foreach (string SingleCc in JobCtrl.SmptJobInfo.CC.Split(new char[] { ',', ';' }, StringSplitOptions.RemoveEmptyEntries))
                SmtpMailCtrl.AddCC(SingleCc);
            foreach (string SingleBcc in JobCtrl.SmptJobInfo.BCC.Split(new char[] { ',', ';' }, StringSplitOptions.RemoveEmptyEntries))
                SmtpMailCtrl.AddBCC(SingleBcc);
            foreach (string SingleSendAttach in JobCtrl.SmptJobInfo.Attachment.Split(new char[] { ',', ';' }, StringSplitOptions.RemoveEmptyEntries))
                SmtpMailCtrl.AddAttachment(SingleSendAttach);

            SmtpMailCtrl.Subject = JobCtrl.SmptJobInfo.Subject;
            SmtpMailCtrl.Body = JobCtrl.SmptJobInfo.Body;

            try
            {
                // The event is reset before the send and waited on after it. If AsyncSendMail
                // throws, the catch runs instead of WaitOne, so the thread is not left blocked.
                this.ManualResetEventMailJobDone.Reset();
                SmtpMailCtrl.AsyncSendMail();
                this.ManualResetEventMailJobDone.WaitOne();
            }
            catch (Exception Ex)
            {
                this.ResultInfo.JobStatus = ThreadJobStatusType.Failed;
                this.ResultInfo.MsgString = AccessoryLibrary.ExtractMessage(Ex);
            }

            // True only when the handler marked the job Done. A cancel, an error, an exception or
            // a released wait all give false.
            return this.ResultInfo.JobStatus == ThreadJobStatusType.Done;
        }

        private void SmtpMailCtrl_OnSendCompleted(object sender, AsyncCompletedEventArgs e)
        {
            // Cancellation is checked first, so a cancelled send reports "Job Cancelled" even if
            // Error is also set.
            if (e.Cancelled)
            {
                this.ResultInfo.JobStatus = ThreadJobStatusType.Failed;
                this.ResultInfo.MsgString = "Job Cancelled";
            }
            else if (e.Error != null)
            {
                this.ResultInfo.MsgString = AccessoryLibrary.ExtractMessage(e.Error);
                this.ResultInfo.JobStatus = ThreadJobStatusType.Failed;
            }
            else
            {
                this.ResultInfo.MsgString = "Mail Sent";
                this.ResultInfo.JobStatus = ThreadJobStatusType.Done;
            }

            // The event is set only after ResultInfo is filled, so SendMail sees a finished status
            // once WaitOne returns.
            this.ManualResetEventMailJobDone.Set();
        }
    }
}

/*
 * Drives a mail-sending form: the user's fields become a MailThreadJobControl that is queued on a
 * thread control and run by BackgroundWorkerMailQueue, whose progress reports update the Send
 * button, the status text and, optionally, the form's fields. The UI thread shares ThreadCtrl, the
 * StopQueued flag and the JobsAfterStop list with the worker's event handlers. Once a stop job has
 * been queued, any new jobs (and further stops) are parked in JobsAfterStop. When the worker
 * completes, the thread control is disposed and the parked entries are replayed in order on a
 * fresh worker. Closing the form is refused while a worker is busy, and a stop is requested
 * instead.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel;
using System.Collections.Generic;
using ClassLibraryBase;
using ClassLibraryCloudProcessors;

namespace ClassLibraryGenericDevice
{
    public partial class FormSmtpClientBase : FormBaseThread
    {
        /// <summary>
        /// Created on first use by CreateDefaultThreadControl, and reset to null after each worker
        /// run so the next run gets a new instance.
        /// </summary>
        private InterfaceThreadControl<MailThreadJobControl> ThreadCtrl = null;
        /// <summary>
        /// When true, a Processing report copies the job's settings back into the form's fields;
        /// AddMailJob sets it true.
        /// </summary>
        private bool UpdateControl = false;
        /// <summary>
        /// Jobs and stop requests queued while a stop is pending; replayed in order by
        /// BackgroundWorkerMailQueue_RunWorkerCompleted.
        /// </summary>
        private List<MailThreadJobControl> JobsAfterStop = new List<MailThreadJobControl>();
        /// <summary>
        /// True from the moment StopMailThread queues a stop until the worker completes.
        /// </summary>
        private bool StopQueued = false;

        protected override void OnWindowsColorToneChagned()
        {
            base.OnWindowsColorToneChagned();
            // Runs after the base handler so the form's colours follow its result.
            NativeDllImport.SyncColor(this);
        }

        public FormSmtpClientBase()
        {
            InitializeComponent();
        }

        private void CreateDefaultThreadControl()
        {
            if (ThreadCtrl == null)
            {
                ThreadCtrl = new MailThreadControl(this);
            }
        }

        /// <summary>
        /// Passes the cancel decision on to EnableCloseWindowTimer, so a refused close can be
        /// handled by the base form.
        /// </summary>
        private void FormSmtpClientBase_FormClosing(object sender,
            FormClosingEventArgs e)
        {
            e.Cancel = IsCancelWindowClose();
            this.EnableCloseWindowTimer(e.Cancel);
        }

        /// <summary>
        /// A busy worker both refuses the close and is asked to stop; with an idle worker the form
        /// closes at once.
        /// </summary>
        protected virtual bool IsCancelWindowClose()
        {
            if (BackgroundWorkerMailQueue.IsBusy == true)
            {
                StopMailThread();
                // Stop processing mail job
                return true;
            }
            else
            {
                return false;
            }
        }

        public void SetUpSmtpClient(string SmtpIpAddr, int SmtpIpPort, 
            string UserName, string PassWord, string Sender, bool EnableSSL)
        {
            MaskedTextBoxSmtpServer.Text = SmtpIpAddr;
            // NumericUpDown.Value throws ArgumentOutOfRangeException outside 0..65535, so a port
            // such as 70000 fails here, after the server field has already changed.
            NumericUpDownIpPort.Value = SmtpIpPort;
            MaskedTextBoxUserName.Text = UserName;
            MaskedTextBoxPassWord.Text = PassWord;
            MaskedTextBoxSendFrom.Text = Sender;
            CheckBoxEnableSSL.Checked = EnableSSL;
        }

        private void VistaButtonDelAttach_Click(object sender, EventArgs e)
        {
            if (ListBoxAttachment.SelectedItem != null)
            {
                // Does nothing when no attachment is selected.
                ListBoxAttachment.Items.Remove(ListBoxAttachment.SelectedItem);
            }
        }

        private void VistaButtonAddAttach_Click(object sender, EventArgs e)
        {
            OpenFileDialog OpenDlg = new OpenFileDialog();
            if (OpenDlg.ShowDialog() == DialogResult.OK)
            {
                // Stores the full path; cancelling the dialog leaves the list unchanged, and the
                // same file may be added twice.
                ListBoxAttachment.Items.Add(OpenDlg.FileName);
            }
        }

        private void VistaButtonSendMail_Click(object sender, EventArgs e)
        {
            MailThreadJobControl JobCtrl = new
                MailThreadJobControl(MailThreadJobType.SendMail);
            JobCtrl.NetWorkInfo.IpAddress = MaskedTextBoxSmtpServer.Text;
            JobCtrl.NetWorkInfo.IpPort = (int)NumericUpDownIpPort.Value;
            JobCtrl.NetWorkInfo.UserName = MaskedTextBoxUserName.Text;
            JobCtrl.NetWorkInfo.PassWord = MaskedTextBoxPassWord.Text;

            JobCtrl.SmptJobInfo.EnableSSL = CheckBoxEnableSSL.Checked;            
            JobCtrl.SmptJobInfo.Sender = MaskedTextBoxSendFrom.Text;
            JobCtrl.SmptJobInfo.SendTo = MaskedTextBoxSendTo.Text;
            JobCtrl.SmptJobInfo.CC = MaskedTextBoxSendCC.Text;
            JobCtrl.SmptJobInfo.BCC = MaskedTextBoxSendBCC.Text;


            // Each path is followed by the separator, so the string ends with one; the Split in
            // the progress handler drops the resulting empty entry.
            JobCtrl.SmptJobInfo.Attachment = string.Empty;
            for(int i = 0; i < ListBoxAttachment.Items.Count; i++)
            {
                JobCtrl.SmptJobInfo.Attachment += ListBoxAttachment.Items[i].ToString() +
                    CtrlString.SEMICOLON;
            }

            JobCtrl.SmptJobInfo.Subject = MaskedTextBoxSubject.Text;
            JobCtrl.SmptJobInfo.Body = RichTextBoxBody.Text;

            UpdateControl = false;

            // If the worker was idle, AddMailJob starts it, and BackgroundWorker reports IsBusy
            // immediately. StopMailThread therefore always queues a stop after this job.
            AddMailJob(JobCtrl);
            StopMailThread();
        }

        public void AddMailJob(MailThreadJobControl JobCtrl)
        {
            UpdateControl = true;

            // Once a stop job is queued the loop ends there and the queue is dropped, so a job
            // added now waits here and goes to a new worker when this one has ended.
            if (StopQueued)
            {
                JobsAfterStop.Add(JobCtrl);
                return;
            }
            if (ThreadCtrl == null)
            {
                CreateDefaultThreadControl();
            }
            ThreadCtrl.AddQueue(JobCtrl);
            // Only one worker runs at a time; a job added while it is busy goes onto the existing
            // queue.
            if (BackgroundWorkerMailQueue.IsBusy != true)
            {
                BackgroundWorkerMailQueue.RunWorkerAsync();
            }
        }

        public void StopMailThread()
        {
            // With no worker running this does nothing, and StopQueued stays false.
            if (BackgroundWorkerMailQueue.IsBusy == true)
            {
                MailThreadJobControl JobCtrl = new MailThreadJobControl(MailThreadJobType.StopThreadLoop);

                // The manual-reset event is released before the stop job is queued.
                ThreadCtrl.ReleaseManualResetEvent();
                // A stop asked for behind waiting jobs waits with them.
                if (JobsAfterStop.Count > 0)
                    JobsAfterStop.Add(JobCtrl);
                else
                    ThreadCtrl.AddQueue(JobCtrl);
                StopQueued = true;
            }
        }

        private void BackgroundWorkerMailQueue_DoWork(object sender, DoWorkEventArgs e)
        {
            if (ThreadCtrl == null)
            {
                CreateDefaultThreadControl();
            }
            // Blocks this worker thread for as long as the thread control's job loop runs; the
            // sender is the worker itself.
            ThreadCtrl.DoThreadJob((BackgroundWorker)sender, e);
        }

        private void BackgroundWorkerMailQueue_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            // UserState must be a MailThreadResultControl, or the cast throws on the UI thread.
            MailThreadResultControl Result = 
                (MailThreadResultControl)e.UserState;
            switch (Result.JobStatus)
            {
                case ThreadJobStatusType.Done:
				{
					VistaButtonSendMail.Down = false;
					VistaButtonSendMail.Enabled = true;
					VistaButtonSendMail.Text = "Send Mail";

					RichTextBoxStatus.Text = Result.MsgString;
				}
				break;

                case ThreadJobStatusType.Failed:
                    {
						VistaButtonSendMail.Down = false;
						VistaButtonSendMail.Enabled = true;
						VistaButtonSendMail.Text = "Send Mail";

						RichTextBoxStatus.Text = Result.MsgString;
                    }
                    break;
                case ThreadJobStatusType.Processing:
                    {
                        VistaButtonSendMail.Down = true;
                        VistaButtonSendMail.Enabled = false;
                        VistaButtonSendMail.Text = "Sending";

                        RichTextBoxStatus.Text = "Processing...";
                        
                        if (UpdateControl == true)
                        {
                            MaskedTextBoxSmtpServer.Text =
                                Result.JobCtrl.NetWorkInfo.IpAddress;
                            NumericUpDownIpPort.Value =
                                Result.JobCtrl.NetWorkInfo.IpPort;
                            MaskedTextBoxUserName.Text =
                                Result.JobCtrl.NetWorkInfo.UserName;
                            MaskedTextBoxPassWord.Text =
                                Result.JobCtrl.NetWorkInfo.PassWord;

                            CheckBoxEnableSSL.Checked =
                                Result.JobCtrl.SmptJobInfo.EnableSSL;
                            MaskedTextBoxSendFrom.Text =
                                Result.JobCtrl.SmptJobInfo.Sender;
                            MaskedTextBoxSendTo.Text =
                                Result.JobCtrl.SmptJobInfo.SendTo;
                            MaskedTextBoxSendCC.Text =
                                Result.JobCtrl.SmptJobInfo.CC;
                            MaskedTextBoxSendBCC.Text =
                                Result.JobCtrl.SmptJobInfo.BCC;

                            ListBoxAttachment.Items.Clear();
                            // Splits on both ';' and ','. For example, "a.txt;b.txt;" becomes two
                            // list items.
                            string[] Attachs = Result.JobCtrl.SmptJobInfo.Attachment.Split(
                                new char[] { ';',','},
                                StringSplitOptions.RemoveEmptyEntries);
                            foreach(string Attach in Attachs)
                            {
                                ListBoxAttachment.Items.Add(Attach);
                            }

                            MaskedTextBoxSubject.Text = Result.JobCtrl.SmptJobInfo.Subject;
                            RichTextBoxBody.Text = Result.JobCtrl.SmptJobInfo.Body;
                        }
                        
                    }
                    break;
            }
            // Called after every report, whatever the status, including status values that no case
            // handles.
            ThreadCtrl.ReleaseManualResetEvent();
        }

        private void BackgroundWorkerMailQueue_RunWorkerCompleted(
            object sender, RunWorkerCompletedEventArgs e)
        {
            // The list is copied and cleared before the replay, because AddMailJob and
            // StopMailThread may append to JobsAfterStop again while the loop runs.
            List<MailThreadJobControl> Pending = new List<MailThreadJobControl>(JobsAfterStop);
            JobsAfterStop.Clear();
            // StopQueued is reset before the replay; otherwise AddMailJob would park every
            // replayed job again.
            StopQueued = false;
            if (ThreadCtrl is IDisposable)
            {
                ((IDisposable)ThreadCtrl).Dispose();
            }
            // Set to null so the first replayed AddMailJob creates a new thread control and starts
            // a new worker.
            ThreadCtrl = null;
            foreach (MailThreadJobControl Job in Pending)
            {
                // A replayed stop request is queued behind the jobs replayed before it; jobs after
                // it are parked again, and a stop with no running worker is ignored.
                if (Job.JobToDo == MailThreadJobType.StopThreadLoop)
                    StopMailThread();
                else
                    AddMailJob(Job);
            }
        }
    }
}

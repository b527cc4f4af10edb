/*
 * Extends the FTP client form with a job queue that a background worker drains. Jobs reach the
 * shared FtpQueueCtrlInfo through AddFtpJob, either from the button that queues every file of a
 * chosen folder as an upload or from outside callers, and the worker is started if it is idle. The
 * worker reports back through progress codes: 0 sets the title text, 1 copies the job it is
 * handling into the form fields, and 2 logs a finished job in the list view and raises
 * OnFtpQueueJobEnd. LookUpJobStatus reads job status back out of that list, and Save writes the
 * list into the diagnostic log.
 */
using System;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using System.ComponentModel;
using System.IO;
using ClassLibraryBase;

// Ftp queue system
// For continuously file transfer testing

namespace ClassLibraryGenericDevice
{
    public partial class FormFtpQueueClient : FormFtpClientBase
    {
        #region public section

        public FormFtpQueueClient()
        {
            InitializeComponent();
        }

        private void FormFtpQueueClient_Load(object sender, EventArgs e)
        {
            // Job record panel text is drawn one point larger than the form's own font, in the
            // same face.
            PanelJobRecord.Font = new Font(this.Font.Name, this.Font.Size + 1f);
        }

        /// <summary>
        /// While the queue worker runs, the close is refused: cancellation is requested, the
        /// queue's events are released so the worker is not left waiting on them, and the user has
        /// to close again once the worker has stopped.
        /// </summary>
        protected override bool IsCancelWindowClose()
        {
            if (BackgroundWorkerFtpQueue.IsBusy)
            {
                BackgroundWorkerFtpQueue.CancelAsync();
                FtpQueueCtrlInfo.ReleaseAllManualResetEvent();
                // No time to do anything
                System.Threading.Thread.Sleep(10);
                return true;
            }
            else
            {
                return base.IsCancelWindowClose();
            }
        }

        #region Send MultiTransfer Files

        private void VistaButtonTmsg2_Click(object sender, EventArgs e)
        {
            StringBuilder sb = new StringBuilder();
            sb.AppendLine("This will send all the files in the selected local folder");
            sb.AppendLine("to FTP Server");
            if (MessageBox.Show(sb.ToString(), "Ftp Client file-transfer test",
                MessageBoxButtons.OKCancel, MessageBoxIcon.Warning) == DialogResult.OK)
            {
                FolderBrowserDialog fbDlg = new FolderBrowserDialog();
                if (fbDlg.ShowDialog() == DialogResult.OK)
                {
                    string ctrlfolder = fbDlg.SelectedPath;
                    // GetFiles returns only the files directly in the chosen folder, so subfolders
                    // are not queued.
                    string[] ctrlfiles = Directory.GetFiles(ctrlfolder);
                    if (ctrlfiles != null && ctrlfiles.Length > 0)
                    {
                        // Each file becomes its own upload job, using the server, port, login and
                        // folder currently typed into the form and keeping the local file name on
                        // the server.
                        foreach (string strCtrlfile in ctrlfiles)
                        {
                            FtpQueueJob ftpqueueCmd = new FtpQueueJob();
                            ftpqueueCmd.Job = FtpJobType.UpLoadFile;
                            // Set up server info
                            ftpqueueCmd.ConnectionInfo.NetWorkInfo.IpAddress = MaskedTextBoxFtpServer.Text;
                            // The NumericUpDown value is a decimal, so it is cast to int for the
                            // port.
                            ftpqueueCmd.ConnectionInfo.NetWorkInfo.IpPort = (int)NumericUpDownIpPort.Value;
                            ftpqueueCmd.ConnectionInfo.NetWorkInfo.UserName = MaskedTextBoxFtpUserName.Text;
                            ftpqueueCmd.ConnectionInfo.NetWorkInfo.PassWord = MaskedTextBoxFtpPassword.Text;
                            // Set up connection folder
                            ftpqueueCmd.ServerFolder = MaskedTextBoxFtpServerDirectory.Text;
                            // Set up file name
                            ftpqueueCmd.ServerFileName = Path.GetFileName(strCtrlfile);
                            // Set up local file name
                            ftpqueueCmd.LocalFileName = strCtrlfile;
                            ftpqueueCmd.Retry = 1;
                            // Set up Job Number
                            ftpqueueCmd.JobNumber = JobSerialControl.GetNewJobID();
                            // Push onto processing queue
                            AddFtpJob(ftpqueueCmd);
                        }
                    }
                }
            }
        }
        #endregion

        #region Diagnosic Log
        private void VistaButtonJobRecordClear_Click(object sender, EventArgs e)
        {
            ListViewJobQueue.Items.Clear();
        }

        /// <summary>
        /// The header row and one row per list entry are written as comma-separated text, each
        /// ending in a trailing comma.
        /// </summary>
        private void VistaButtonJobRecordSave_Click(object sender, EventArgs e)
        {
            MessageBox.Show("Job Record(s) will be saved in Diagnostic File");

            // Output ftp diagnostic and clear queue
            DiagnosticLog.WriteTitle("Ftp Job Record");
            // Warning string
            StringBuilder sbWarning = new StringBuilder(); ;
            foreach (ColumnHeader ch in ListViewJobQueue.Columns)
            {
                sbWarning.Append(ch.Text);
                sbWarning.Append(',');
            }
            DiagnosticLog.WriteLine(sbWarning.ToString());
            // SubItems includes the item's own text at index 0, so the time also appears among the
            // subitem values on each written row.
            foreach (ListViewItem item in ListViewJobQueue.Items)
            {
                sbWarning = new StringBuilder(item.Text);
                sbWarning.Append(',');
                foreach (ListViewItem.ListViewSubItem listTextItem in item.SubItems)
                {
                    sbWarning.Append(listTextItem.Text);
                    sbWarning.Append(',');
                }
                DiagnosticLog.WriteLine(sbWarning.ToString());
            }
        }
        #endregion

        #endregion

        #region event

        public event System.EventHandler<FtpQueueJobEndEventArgs> OnFtpQueueJobEnd;
        /// <summary>
        /// Set up FTP Control, new Background thread
        /// </summary>
        /// <param name="ServerInfoCtrl"></param>
        public override void SetUpFtp(NetWorkNodeInfo ServerInfoCtrl)
        {
            // Like a new Job, queue control does not change
            if (!BackgroundWorkerFtpQueue.IsBusy)
            {
                base.SetUpFtp(ServerInfoCtrl);
            }
        }

        /// <summary>
        /// A running worker was handed this same FtpQueueCtrlInfo in DoWork, so a busy worker is
        /// not restarted and the job only joins that queue.
        /// </summary>
        public void AddFtpJob(FtpQueueJob FtpQueueJobInfo)
        {
            // Add the job to the queue and start the worker if it is idle
            FtpQueueCtrlInfo.AddQueue(FtpQueueJobInfo);
            if (!BackgroundWorkerFtpQueue.IsBusy)
            {
                BackgroundWorkerFtpQueue.RunWorkerAsync();
            }
        }

        /// <summary>
        /// Searches the job record list for a row whose last subitem carries a job number and a
        /// FtpJobType tag, the tag set only on rows added by progress code 2.
        /// </summary>
        public FtpJobStatusType LookUpJobStatus(long JobID)
        {
            foreach (ListViewItem item in ListViewJobQueue.Items)
            {
                if (item.SubItems.Count > 0)
                {
                    ListViewItem.ListViewSubItem lsi = item.SubItems[item.SubItems.Count - 1];
                    if (lsi.Tag is FtpJobType)
                    {
                        long lid = 0;
                        // Text that fails to parse leaves lid at 0, so such a row matches only
                        // JobID 0.
                        long.TryParse(lsi.Text, out lid);
                        if (lid == JobID)
                        {
                            // find that job
                            ListViewItem.ListViewSubItem bsi = item.SubItems[2];
                            if (bsi.Tag is FtpJobStatusType)
                            {
                                return (FtpJobStatusType)bsi.Tag;
                            }
                            else
                            {
                                // It is safe to say job is done
                                return FtpJobStatusType.JobDone;
                            }
                        }
                    }
                }
            }

            // A job that is not in the list is reported as Processing; that also covers jobs whose
            // rows were trimmed from the list or removed by Clear.
            return FtpJobStatusType.Processing;
        }


        #endregion

        #region Private Section
        private FtpQueueControlInfo FtpQueueCtrlInfo = new FtpQueueControlInfo();

        #region Background Worker

        /// <summary>
        /// Runs on the worker thread; the base form's FtpCtrlInfo and the queue control are handed
        /// to ThreadFtpQueueControl, which takes the jobs from the queue.
        /// </summary>
        private void BackgroundWorkerFtpQueue_DoWork(object sender, DoWorkEventArgs e)
        {
            ThreadFtpQueueControl ThreadCtrl = new ThreadFtpQueueControl();
            ThreadCtrl.DoThreadJob(sender as System.ComponentModel.BackgroundWorker,
                FtpCtrlInfo, FtpQueueCtrlInfo, e);
        }

        /// <summary>
        /// BackgroundWorker raises this on the thread that called RunWorkerAsync, so the form's
        /// controls can be updated here directly.
        /// </summary>
        private void BackgroundWorkerFtpQueue_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            if (e.ProgressPercentage == 0 && e.UserState is string)
            {
                TitleMessage = e.UserState.ToString();
            }
            else if (e.ProgressPercentage == 1 && e.UserState is FtpQueueJob)
            {
                FtpQueueJob fqj = e.UserState as FtpQueueJob;
                this.MaskedTextBoxFtpServer.Text = fqj.ConnectionInfo.NetWorkInfo.IpAddress;
                this.NumericUpDownIpPort.Value = fqj.ConnectionInfo.NetWorkInfo.IpPort;
                this.MaskedTextBoxFtpUserName.Text = fqj.ConnectionInfo.NetWorkInfo.UserName;
                this.MaskedTextBoxFtpPassword.Text = fqj.ConnectionInfo.NetWorkInfo.PassWord;
                this.MaskedTextBoxFtpServerDirectory.Text = fqj.ServerFolder;
                this.MaskedTextBoxServerFileName.Text = fqj.ServerFileName;
                this.MaskedTextBoxLocalFileName.Text = fqj.LocalFileName;
                // Which mode
                this.RadioButtonActive.Checked = fqj.FtpActiveMode;
            }
            else if (e.ProgressPercentage == 2 && e.UserState is FtpQueueJob)
            {
                // Store the title in list view and result value
                FtpQueueJob fqj = e.UserState as FtpQueueJob;

                // Set up time record
                switch (fqj.Job)
                {
                    case FtpJobType.UpLoadFile:
                    case FtpJobType.DownLoadFile:
                        // Newest jobs are inserted at the top, with the current time formatted as
                        // the first column.
                        ListViewItem li
                            = ListViewJobQueue.Items.Insert(0, DateTime.Now.ToString(AccessoryLibrary.FormatDateHourMinuteSecond, AccessoryLibrary.CultureInfoCtrl));
                        li.SubItems.Add(fqj.Job.ToString());
                        // Only JobDone is drawn in the default colour; every other status is shown
                        // in red, and the enum value is kept in the subitem's Tag for
                        // LookUpJobStatus.
                        if (fqj.JobStatus == FtpJobStatusType.JobDone)
                        {
                            ListViewItem.ListViewSubItem lvi = li.SubItems.Add(fqj.JobStatus.ToString());
                            lvi.Tag = fqj.JobStatus;
                        }
                        else
                        {
                            ListViewItem.ListViewSubItem lvi = li.SubItems.Add(fqj.JobStatus.ToString(),
                                Color.Red, ListViewJobQueue.BackColor, ListViewJobQueue.Font);
                            lvi.Tag = fqj.JobStatus;
                        }
                        li.SubItems.Add(fqj.ConnectionInfo.NetWorkInfo.IpAddress);
                        li.SubItems.Add(fqj.ConnectionInfo.NetWorkInfo.IpPort.ToString());
                        li.SubItems.Add(Path.GetFileName(fqj.LocalFileName));
                        li.SubItems.Add(Path.GetDirectoryName(fqj.LocalFileName));
                        ListViewItem.ListViewSubItem lvi6 = li.SubItems.Add(fqj.JobNumber.ToString());
                        lvi6.Tag = fqj.Job;
                        // The list holds at most 100 rows: the 101st insert pushes the count to
                        // 101 and the bottom, oldest row is removed.
                        if (ListViewJobQueue.Items.Count > 100)
                        {
                            // Remove last one
                            ListViewJobQueue.Items.RemoveAt(ListViewJobQueue.Items.Count - 1);
                        }
                        break;
                    // Other job types get no list row, but the end event below is still raised for
                    // them.
                    default:
                        // Time is not displaied
                        break;
                }
                
                // The event is raised for every job reported with code 2, whatever its type or
                // status.
                if (OnFtpQueueJobEnd != null)
                {
                    // Handlers receive the finished job (a copy made by the worker).
                    OnFtpQueueJobEnd(this, new FtpQueueJobEndEventArgs(fqj));
                }
            }
        }
        /// <summary>
        /// Once the worker finishes, buffered log output is flushed and the title text is cleared.
        /// </summary>
        private void BackgroundWorkerFtpQueue_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            DiagnosticLog.Flush();
            TitleMessage = string.Empty;
        }
        #endregion

        #endregion

    }
}

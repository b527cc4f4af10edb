/*
 * Runs a queue of FTP jobs on a BackgroundWorker thread, turning each job type into a call on an
 * EnterpriseDT FTPConnection and reporting progress back through the worker. DoThreadJob polls
 * FtpJobQueueControl for the next job, suspends the queue while that job runs, and dispatches it
 * in a switch. The library's before and after events are routed into handlers that fill the shared
 * ResultInfo record, update connection and transfer flags on ControlInfo, and report through
 * Worker.ReportProgress. The completion handlers also resume the queue so the loop can take the
 * next job. Failure branches in the loop report and resume directly, so a job only ends when some
 * path calls ResumeQueue.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.ComponentModel;
using System.Windows.Forms;
using ClassLibraryBase;

namespace ClassLibraryGenericDevice
{
    public class FtpThreadControl
    {
        /// <summary>
        /// Single mutable result record shared by the loop and every event handler. Each handler
        /// overwrites its JobNow and JobStatus before reporting, and the loop calls Clear on it
        /// when each new job starts. Every report passes a new FtpJobResultControl instance built
        /// from this record, not the record itself.
        /// </summary>
        private FtpJobResultControl ResultInfo = new FtpJobResultControl();
        /// <summary>
        /// Queue state and job parameters for the running loop, assigned in DoThreadJob. The
        /// handlers dereference it without a null check; they are safe from that only because
        /// FtpCtrl is created inside DoThreadJob, after this field is set.
        /// </summary>
        private FtpJobQueueControl ControlInfo;
        /// <summary>
        /// Worker whose ReportProgress carries every status update to the thread that owns the
        /// BackgroundWorker. It must be created with WorkerReportsProgress set, since
        /// ReportProgress throws InvalidOperationException otherwise.
        /// </summary>
        private BackgroundWorker Worker;
        /// <summary>
        /// Null until the first Connect job runs. Each Connect job builds a new instance with
        /// GenerateFtpControl, and every job case that uses it checks for null first, and most also
        /// check IsConnected.
        /// </summary>
        private EnterpriseDT.Net.Ftp.FTPConnection FtpCtrl;
        /// <summary>
        /// Milliseconds slept at the end of each loop pass, drawn from the Random in DoThreadJob.
        /// While the queue is suspended no new value is drawn, so the previous one is reused.
        /// </summary>
        private int WaitTime = 100;

        /// <summary>
        /// Builds a fresh FTPConnection with fixed settings and routes its progress, message and
        /// before/after events into the handlers below. AutoLogin stays false so connecting and
        /// logging in remain two separate queued jobs, each with its own completion event. The PASV
        /// mode set here is only a default; the Connect case overrides it from FtpActiveMode.
        /// </summary>
        private void GenerateFtpControl()
        {
            FtpCtrl = new EnterpriseDT.Net.Ftp.FTPConnection();
            FtpCtrl.Timeout = 10000;
            // The queue depends on the completion handlers wired below to resume it, so the
            // library's events are enabled here.
            FtpCtrl.EventsEnabled = true;
            FtpCtrl.TransferNotifyInterval = 512;
            FtpCtrl.AutoLogin = false;
            FtpCtrl.ConnectMode = EnterpriseDT.Net.Ftp.FTPConnectMode.PASV;
            // The byte-count and raw command/reply handlers only report status; they never resume
            // the queue.
            FtpCtrl.BytesTransferred += new EnterpriseDT.Net.Ftp.BytesTransferredHandler(FtpCtrl_BytesTransferred);
            FtpCtrl.CommandSent += new EnterpriseDT.Net.Ftp.FTPMessageHandler(FtpCtrl_CommandSent);
            FtpCtrl.ReplyReceived += new EnterpriseDT.Net.Ftp.FTPMessageHandler(FtpCtrl_ReplyReceived);
            // Handlers for past-tense events such as Closed, Connected and Uploaded finish a job
            // and call ResumeQueue. Handlers for present-tense events such as Closing or Uploading
            // only report Processing.
            FtpCtrl.Closed += new EnterpriseDT.Net.Ftp.FTPConnectionEventHandler(FtpCtrl_Closed);
            FtpCtrl.Closing += new EnterpriseDT.Net.Ftp.FTPConnectionEventHandler(FtpCtrl_Closing);
            FtpCtrl.Connected += new EnterpriseDT.Net.Ftp.FTPConnectionEventHandler(FtpCtrl_Connected);
            FtpCtrl.Connecting += new EnterpriseDT.Net.Ftp.FTPConnectionEventHandler(FtpCtrl_Connecting);
            FtpCtrl.CreatedDirectory += new EnterpriseDT.Net.Ftp.FTPDirectoryEventHandler(FtpCtrl_CreatedDirectory);
            FtpCtrl.CreatingDirectory += new EnterpriseDT.Net.Ftp.FTPDirectoryEventHandler(FtpCtrl_CreatingDirectory);
            FtpCtrl.Deleted += new EnterpriseDT.Net.Ftp.FTPFileTransferEventHandler(FtpCtrl_Deleted);
            FtpCtrl.Deleting += new EnterpriseDT.Net.Ftp.FTPFileTransferEventHandler(FtpCtrl_Deleting);
            FtpCtrl.DeletedDirectory += new EnterpriseDT.Net.Ftp.FTPDirectoryEventHandler(FtpCtrl_DeletedDirectory);
            FtpCtrl.DeletingDirectory += new EnterpriseDT.Net.Ftp.FTPDirectoryEventHandler(FtpCtrl_DeletingDirectory);
            FtpCtrl.DirectoryListed += new EnterpriseDT.Net.Ftp.FTPDirectoryListEventHandler(FtpCtrl_DirectoryListed);
            FtpCtrl.DirectoryListing += new EnterpriseDT.Net.Ftp.FTPDirectoryListEventHandler(FtpCtrl_DirectoryListing);
            FtpCtrl.Downloaded += new EnterpriseDT.Net.Ftp.FTPFileTransferEventHandler(FtpCtrl_DownLoaded);
            FtpCtrl.Downloading += new EnterpriseDT.Net.Ftp.FTPFileTransferEventHandler(FtpCtrl_DownLoading);
            FtpCtrl.LocalDirectoryChanged += new EnterpriseDT.Net.Ftp.FTPDirectoryEventHandler(FtpCtrl_LocalDirectoryChanged);
            FtpCtrl.LocalDirectoryChanging += new EnterpriseDT.Net.Ftp.FTPDirectoryEventHandler(FtpCtrl_LocalDirectoryChanging);
            FtpCtrl.LoggedIn += new EnterpriseDT.Net.Ftp.FTPLogInEventHandler(FtpCtrl_LoggedIn);
            FtpCtrl.LoggingIn += new EnterpriseDT.Net.Ftp.FTPLogInEventHandler(FtpCtrl_LoggingIn);
            FtpCtrl.RenamedFile += new EnterpriseDT.Net.Ftp.FTPFileRenameEventHandler(FtpCtrl_RenamedFile);
            FtpCtrl.RenamingFile += new EnterpriseDT.Net.Ftp.FTPFileRenameEventHandler(FtpCtrl_RenamingFile);
            FtpCtrl.ServerDirectoryChanged += new EnterpriseDT.Net.Ftp.FTPDirectoryEventHandler(FtpCtrl_ServerDirectoryChanged);
            FtpCtrl.ServerDirectoryChanging += new EnterpriseDT.Net.Ftp.FTPDirectoryEventHandler(FtpCtrl_ServerDirectoryChanging);
            FtpCtrl.Uploaded += new EnterpriseDT.Net.Ftp.FTPFileTransferEventHandler(FtpCtrl_UpLoaded);
            FtpCtrl.Uploading += new EnterpriseDT.Net.Ftp.FTPFileTransferEventHandler(FtpCtrl_UpLoading);
        }


        /// <summary>
        /// Fired as the connection attempt starts. It reports Processing for the Connect job and
        /// leaves the queue suspended until FtpCtrl_Connected runs.
        /// </summary>
        private void FtpCtrl_Connecting(Object sender, EnterpriseDT.Net.Ftp.FTPConnectionEventArgs e)
        {
            ResultInfo.JobNow = FtpJobType.Connect;
            ResultInfo.JobStatus = FtpJobStatusType.Processing;
            Worker.ReportProgress(0, new FtpJobResultControl(ResultInfo));
        }
        /// <summary>
        /// Completes a Connect job. The result status and ControlInfo.IsConnected both follow
        /// e.IsConnected, so a refused connection still ends the job as JobFailed and resumes the
        /// queue.
        /// </summary>
        private void FtpCtrl_Connected(Object sender, EnterpriseDT.Net.Ftp.FTPConnectionEventArgs e)
        {
            ResultInfo.JobNow = FtpJobType.Connect;
            if (e.IsConnected)
            {
                ResultInfo.JobStatus = FtpJobStatusType.JobDone;
            }
            else
            {
                ResultInfo.JobStatus = FtpJobStatusType.JobFailed;
            }
            ControlInfo.IsConnected = e.IsConnected;
            Worker.ReportProgress(0, new FtpJobResultControl(ResultInfo));
            // ResumeQueue comes after the flag update and the report, so by the time the loop can
            // pick up a Login job, IsConnected already holds this outcome.
            ControlInfo.ResumeQueue();
        }
        /// <summary>
        /// Completes a Login job the same way FtpCtrl_Connected completes a Connect job.
        /// e.HasLoggedIn decides both JobStatus and ControlInfo.IsLoggedIn.
        /// </summary>
        private void FtpCtrl_LoggedIn(Object sender, EnterpriseDT.Net.Ftp.FTPLogInEventArgs e)
        {
            ResultInfo.JobNow = FtpJobType.Login;
            if (e.HasLoggedIn)
            {
                ResultInfo.JobStatus = FtpJobStatusType.JobDone;
            }
            else
            {
                ResultInfo.JobStatus = FtpJobStatusType.JobFailed;
            }
            ControlInfo.IsLoggedIn = e.HasLoggedIn;
            Worker.ReportProgress(0, new FtpJobResultControl(ResultInfo));
            ControlInfo.ResumeQueue();
        }
        /// <summary>
        /// Reports Processing for the Login job; completion and queue resumption happen in
        /// FtpCtrl_LoggedIn.
        /// </summary>
        private void FtpCtrl_LoggingIn(Object sender, EnterpriseDT.Net.Ftp.FTPLogInEventArgs e)
        {
            ResultInfo.JobNow = FtpJobType.Login;
            ResultInfo.JobStatus = FtpJobStatusType.Processing;
            Worker.ReportProgress(0, new FtpJobResultControl(ResultInfo));
        }
        /// <summary>
        /// Completes a Close job. It always reports JobDone and clears both IsLoggedIn and
        /// IsConnected, so later jobs that check these flags treat the session as gone.
        /// </summary>
        private void FtpCtrl_Closed(Object sender, EnterpriseDT.Net.Ftp.FTPConnectionEventArgs e)
        {
            ResultInfo.JobNow = FtpJobType.Close;
            ResultInfo.JobStatus = FtpJobStatusType.JobDone;
            ControlInfo.IsLoggedIn = false;
            ControlInfo.IsConnected = false;
            Worker.ReportProgress(0, new FtpJobResultControl(ResultInfo));
            ControlInfo.ResumeQueue();
        }
        /// <summary>
        /// Reports Processing for the Close job; FtpCtrl_Closed finishes it.
        /// </summary>
        private void FtpCtrl_Closing(Object sender, EnterpriseDT.Net.Ftp.FTPConnectionEventArgs e)
        {
            ResultInfo.JobNow = FtpJobType.Close;
            ResultInfo.JobStatus = FtpJobStatusType.Processing;
            Worker.ReportProgress(0, new FtpJobResultControl(ResultInfo));
        }
        /// <summary>
        /// Completes a MakeDir job: e.Cancel marks it JobFailed, otherwise JobDone. e.NewDirectory
        /// is stored in the result so the receiver can tell which directory the report concerns.
        /// </summary>
        private void FtpCtrl_CreatedDirectory(Object sender, EnterpriseDT.Net.Ftp.FTPDirectoryEventArgs e)
        {
            ResultInfo.JobNow = FtpJobType.MakeDir;
            ResultInfo.NewDirectory = e.NewDirectory;
            if (e.Cancel)
            {
                ResultInfo.JobStatus = FtpJobStatusType.JobFailed;
            }
            else
            {
                ResultInfo.JobStatus = FtpJobStatusType.JobDone;
            }
            Worker.ReportProgress(0, new FtpJobResultControl(ResultInfo));
            ControlInfo.ResumeQueue();
        }
        /// <summary>
        /// Reports Processing for a MakeDir job together with the directory named in the event.
        /// </summary>
        private void FtpCtrl_CreatingDirectory(Object sender, EnterpriseDT.Net.Ftp.FTPDirectoryEventArgs e)
        {
            ResultInfo.JobNow = FtpJobType.MakeDir;
            ResultInfo.NewDirectory = e.NewDirectory;
            ResultInfo.JobStatus = FtpJobStatusType.Processing;
            Worker.ReportProgress(0, new FtpJobResultControl(ResultInfo));
        }
        /// <summary>
        /// Uses the same completion pattern as FtpCtrl_CreatedDirectory, but for a DeleteDir job.
        /// </summary>
        private void FtpCtrl_DeletedDirectory(Object sender, EnterpriseDT.Net.Ftp.FTPDirectoryEventArgs e)
        {
            ResultInfo.JobNow = FtpJobType.DeleteDir;
            ResultInfo.NewDirectory = e.NewDirectory;
            if (e.Cancel)
            {
                ResultInfo.JobStatus = FtpJobStatusType.JobFailed;
            }
            else
            {
                ResultInfo.JobStatus = FtpJobStatusType.JobDone;
            }
            Worker.ReportProgress(0, new FtpJobResultControl(ResultInfo));
            ControlInfo.ResumeQueue();
        }
        /// <summary>
        /// Reports Processing for a DeleteDir job together with the directory named in the event.
        /// </summary>
        private void FtpCtrl_DeletingDirectory(Object sender, EnterpriseDT.Net.Ftp.FTPDirectoryEventArgs e)
        {
            ResultInfo.JobNow = FtpJobType.DeleteDir;
            ResultInfo.NewDirectory = e.NewDirectory;
            ResultInfo.JobStatus = FtpJobStatusType.Processing;
            Worker.ReportProgress(0, new FtpJobResultControl(ResultInfo));
        }
        /// <summary>
        /// Completes a ListDir job by rebuilding the result's two name lists from e.FileInfos.
        /// Entries with Dir set go to DirList and all others go to FileList. Both lists are cleared
        /// first so names from an earlier listing never carry over. For example, a listing with
        /// folder "a" and files "b.txt" and "c.txt" yields DirList [a] and FileList [b.txt, c.txt].
        /// </summary>
        private void FtpCtrl_DirectoryListed(Object sender, EnterpriseDT.Net.Ftp.FTPDirectoryListEventArgs e)
        {
            ResultInfo.JobNow = FtpJobType.ListDir;
            ResultInfo.DirList.Clear();
            ResultInfo.FileList.Clear();
            if (e.FileInfos != null)
            {
                foreach (EnterpriseDT.Net.Ftp.FTPFile TempInfo in e.FileInfos)
                {
                    if (TempInfo.Dir)
                    {
                        ResultInfo.DirList.Add(TempInfo.Name);
                    }
                    else
                    {
                        ResultInfo.FileList.Add(TempInfo.Name);
                    }
                }
                // IsListDirDone is raised before ResumeQueue, so the flag is already set by the
                // time the loop can pick up another job.
                ControlInfo.IsListDirDone = true;
                ResultInfo.JobStatus = FtpJobStatusType.JobDone;
                Worker.ReportProgress(0, new FtpJobResultControl(ResultInfo));
                ControlInfo.ResumeQueue();
            }
            else
            {
                // A null listing is treated as an empty directory. The lists stay cleared, and the
                // job still ends as JobDone with IsListDirDone set and the queue resumed.
                ControlInfo.IsListDirDone = true;
                ResultInfo.JobStatus = FtpJobStatusType.JobDone;
                Worker.ReportProgress(0, new FtpJobResultControl(ResultInfo));
                ControlInfo.ResumeQueue();
            }
        }
        /// <summary>
        /// Reports Processing for a ListDir job; the names arrive later in FtpCtrl_DirectoryListed.
        /// </summary>
        private void FtpCtrl_DirectoryListing(Object sender, EnterpriseDT.Net.Ftp.FTPDirectoryListEventArgs e)
        {
            ResultInfo.JobNow = FtpJobType.ListDir;
            ResultInfo.JobStatus = FtpJobStatusType.Processing;
            Worker.ReportProgress(0, new FtpJobResultControl(ResultInfo));
        }

        /// <summary>
        /// Completes a ChangeLocalDir job that actually changed the directory. A job whose target
        /// equals the current local directory never reaches here; the loop completes it directly.
        /// </summary>
        private void FtpCtrl_LocalDirectoryChanged(Object sender, EnterpriseDT.Net.Ftp.FTPDirectoryEventArgs e)
        {
            ResultInfo.JobNow = FtpJobType.ChangeLocalDir;
            ResultInfo.NewDirectory = e.NewDirectory;
            if (e.Cancel)
            {
                ResultInfo.JobStatus = FtpJobStatusType.JobFailed;
            }
            else
            {
                ResultInfo.JobStatus = FtpJobStatusType.JobDone;
            }
            Worker.ReportProgress(0, new FtpJobResultControl(ResultInfo));
            ControlInfo.ResumeQueue();
        }
        /// <summary>
        /// Reports Processing for a local directory change together with the target directory.
        /// </summary>
        private void FtpCtrl_LocalDirectoryChanging(Object sender, EnterpriseDT.Net.Ftp.FTPDirectoryEventArgs e)
        {
            ResultInfo.JobNow = FtpJobType.ChangeLocalDir;
            ResultInfo.NewDirectory = e.NewDirectory;
            ResultInfo.JobStatus = FtpJobStatusType.Processing;
            Worker.ReportProgress(0, new FtpJobResultControl(ResultInfo));
        }
        /// <summary>
        /// Completes a ChangeDir job, both for a named directory and for "..". IsDirChanged becomes
        /// true only when the change was not cancelled. Because FtpCtrl_ServerDirectoryChanging
        /// cleared the flag first, a change that fails after it started leaves the flag false
        /// instead of holding an earlier success.
        /// </summary>
        private void FtpCtrl_ServerDirectoryChanged(Object sender, EnterpriseDT.Net.Ftp.FTPDirectoryEventArgs e)
        {
            ResultInfo.JobNow = FtpJobType.ChangeDir;
            ResultInfo.NewDirectory = e.NewDirectory;
            if (e.Cancel)
            {
                ResultInfo.JobStatus = FtpJobStatusType.JobFailed;
            }
            else
            {
                ResultInfo.JobStatus = FtpJobStatusType.JobDone;
            }
            ControlInfo.IsDirChanged = !e.Cancel;
            Worker.ReportProgress(0, new FtpJobResultControl(ResultInfo));
            ControlInfo.ResumeQueue();
        }
        /// <summary>
        /// Clears IsDirChanged as soon as a server directory change starts, so only the matching
        /// Changed event can set it again.
        /// </summary>
        private void FtpCtrl_ServerDirectoryChanging(Object sender, EnterpriseDT.Net.Ftp.FTPDirectoryEventArgs e)
        {
            ResultInfo.JobNow = FtpJobType.ChangeDir;
            ResultInfo.NewDirectory = e.NewDirectory;
            ResultInfo.JobStatus = FtpJobStatusType.Processing;
            ControlInfo.IsDirChanged = false;
            Worker.ReportProgress(0, new FtpJobResultControl(ResultInfo));
        }
        /// <summary>
        /// Completes a DeleteFile job; the status comes from e.Cancel alone and no ControlInfo flag
        /// changes.
        /// </summary>
        private void FtpCtrl_Deleted(Object sender, EnterpriseDT.Net.Ftp.FTPFileTransferEventArgs e)
        {
            ResultInfo.JobNow = FtpJobType.DeleteFile;
            if (e.Cancel)
            {
                ResultInfo.JobStatus = FtpJobStatusType.JobFailed;
            }
            else
            {
                ResultInfo.JobStatus = FtpJobStatusType.JobDone;
            }
            Worker.ReportProgress(0, new FtpJobResultControl(ResultInfo));
            ControlInfo.ResumeQueue();
        }
        /// <summary>
        /// Reports Processing for a DeleteFile job.
        /// </summary>
        private void FtpCtrl_Deleting(Object sender, EnterpriseDT.Net.Ftp.FTPFileTransferEventArgs e)
        {
            ResultInfo.JobNow = FtpJobType.DeleteFile;
            ResultInfo.JobStatus = FtpJobStatusType.Processing;
            Worker.ReportProgress(0, new FtpJobResultControl(ResultInfo));
        }
        /// <summary>
        /// Completes a DownLoadFile job. IsFileTransferDone follows !e.Cancel, and
        /// IsDownLoadFileAvailable also needs a positive e.FileSize. A finished 2048-byte download
        /// sets both flags true. A finished download with FileSize 0 sets IsFileTransferDone true
        /// but IsDownLoadFileAvailable false. A cancelled download sets both false.
        /// </summary>
        private void FtpCtrl_DownLoaded(Object sender, EnterpriseDT.Net.Ftp.FTPFileTransferEventArgs e)
        {
            ResultInfo.JobNow = FtpJobType.DownLoadFile;
            if (e.Cancel)
            {
                ResultInfo.JobStatus = FtpJobStatusType.JobFailed;
            }
            else
            {
                ResultInfo.JobStatus = FtpJobStatusType.JobDone;
            }
            ControlInfo.IsFileTransferDone = !e.Cancel;
            ControlInfo.IsDownLoadFileAvailable = ControlInfo.IsFileTransferDone && (e.FileSize > 0);
            Worker.ReportProgress(0, new FtpJobResultControl(ResultInfo));
            ControlInfo.ResumeQueue();
        }
        /// <summary>
        /// Reports Processing for a DownLoadFile job; byte progress follows through
        /// FtpCtrl_BytesTransferred.
        /// </summary>
        private void FtpCtrl_DownLoading(Object sender, EnterpriseDT.Net.Ftp.FTPFileTransferEventArgs e)
        {
            ResultInfo.JobNow = FtpJobType.DownLoadFile;
            ResultInfo.JobStatus = FtpJobStatusType.Processing;
            Worker.ReportProgress(0, new FtpJobResultControl(ResultInfo));
        }
        /// <summary>
        /// Completes a rename started by either the RenameFile or the RenameDir case, since both
        /// use the library's RenameFile call; e.Cancel chooses JobFailed or JobDone.
        /// </summary>
        private void FtpCtrl_RenamedFile(Object sender, EnterpriseDT.Net.Ftp.FTPFileRenameEventArgs e)
        {
            ResultInfo.JobNow = FtpJobType.RenameFile;
            if (e.Cancel)
            {
                ResultInfo.JobStatus = FtpJobStatusType.JobFailed;
            }
            else
            {
                ResultInfo.JobStatus = FtpJobStatusType.JobDone;
            }
            Worker.ReportProgress(0, new FtpJobResultControl(ResultInfo));
            ControlInfo.ResumeQueue();
        }
        /// <summary>
        /// Reports Processing for a rename.
        /// </summary>
        private void FtpCtrl_RenamingFile(Object sender, EnterpriseDT.Net.Ftp.FTPFileRenameEventArgs e)
        {
            ResultInfo.JobNow = FtpJobType.RenameFile;
            ResultInfo.JobStatus = FtpJobStatusType.Processing;
            Worker.ReportProgress(0, new FtpJobResultControl(ResultInfo));
        }
        /// <summary>
        /// Completes an UpLoadFile job. Unlike the download handler, it sets only
        /// IsFileTransferDone, from !e.Cancel.
        /// </summary>
        private void FtpCtrl_UpLoaded(Object sender, EnterpriseDT.Net.Ftp.FTPFileTransferEventArgs e)
        {
            ResultInfo.JobNow = FtpJobType.UpLoadFile;
            if (e.Cancel)
            {
                ResultInfo.JobStatus = FtpJobStatusType.JobFailed;
            }
            else
            {
                ResultInfo.JobStatus = FtpJobStatusType.JobDone;
            }
            ControlInfo.IsFileTransferDone = !e.Cancel;
            Worker.ReportProgress(0, new FtpJobResultControl(ResultInfo));
            ControlInfo.ResumeQueue();
        }
        /// <summary>
        /// Reports Processing for an UpLoadFile job; byte progress follows through
        /// FtpCtrl_BytesTransferred.
        /// </summary>
        private void FtpCtrl_UpLoading(Object sender, EnterpriseDT.Net.Ftp.FTPFileTransferEventArgs e)
        {
            ResultInfo.JobNow = FtpJobType.UpLoadFile;
            ResultInfo.JobStatus = FtpJobStatusType.Processing;
            Worker.ReportProgress(0, new FtpJobResultControl(ResultInfo));
        }
        /// <summary>
        /// Reports a running byte count during a transfer with status ProcessByte. JobNow keeps
        /// whatever the current job set, and the queue stays suspended.
        /// </summary>
        private void FtpCtrl_BytesTransferred(Object sender, EnterpriseDT.Net.Ftp.BytesTransferredEventArgs e)
        {
            ResultInfo.BytesTransferred = e.ByteCount;
            ResultInfo.JobStatus = FtpJobStatusType.ProcessByte;
            Worker.ReportProgress(0, new FtpJobResultControl(ResultInfo));
        }
        /// <summary>
        /// Reports that a server reply arrived with status MessageRecv. Only the status changes;
        /// JobNow keeps the current job.
        /// </summary>
        private void FtpCtrl_ReplyReceived(Object sender, EnterpriseDT.Net.Ftp.FTPMessageEventArgs e)
        {
            ResultInfo.JobStatus = FtpJobStatusType.MessageRecv;
            Worker.ReportProgress(0, new FtpJobResultControl(ResultInfo));
        }
        /// <summary>
        /// Reports that a command went to the server with status MessageSent. Like the reply
        /// handler, it does not resume the queue.
        /// </summary>
        private void FtpCtrl_CommandSent(Object sender, EnterpriseDT.Net.Ftp.FTPMessageEventArgs e)
        {
            ResultInfo.JobStatus = FtpJobStatusType.MessageSent;
            Worker.ReportProgress(0, new FtpJobResultControl(ResultInfo));
        }

        /// <summary>
        /// Worker-thread entry point that runs until cancellation. Each pass checks
        /// CancellationPending; then, if the queue is not suspended, it takes one job, suspends the
        /// queue and starts that job. Most jobs only start an FTP operation here. The queue is
        /// resumed later by the matching completion handler, or at once by the failure branches
        /// below, so the loop does not fetch a new job while one is still running.
        /// </summary>
        public virtual void DoThreadJob(BackgroundWorker Worker, FtpJobQueueControl ControlInfo, System.ComponentModel.DoWorkEventArgs e)
        {
            Thread.CurrentThread.Priority = ThreadPriority.Normal;
            // Both fields must be set before the first Connect job creates FtpCtrl, because every
            // event handler reads them.
            this.ControlInfo = ControlInfo;
            this.Worker = Worker;
            // One Random per call; it only jitters the sleep between passes.
            Random R = new Random();

            try
            {
                //  ---  進入工作前需要先激活 Queue 才會執行工作  ---
                ControlInfo.ResumeQueue();

                while(true)         //  在背景作無限迴圈
                {
                    if (Worker.CancellationPending)    //  主緒中告知結束後後要把工作跳出
                    {
                        break;
                    }
                    // While a job is running the queue stays suspended, so this pass does nothing
                    // and just sleeps. GetJobInQueue is not called again until a handler or
                    // failure branch calls ResumeQueue.
                    if (ControlInfo.QueueSuspended)
                    {
                    }
                    else
                    {
                        // GetJobInQueue yields FtpJobType.None when there is nothing to run. Its
                        // result is kept on ControlInfo.JobNow, and the switch below reads it from
                        // there.
                        ControlInfo.JobNow = ControlInfo.GetJobInQueue();
                        if (ControlInfo.JobNow == FtpJobType.None)  //  沒有工作執行就等一會
                        {
                            // Idle passes poll slowly: R.Next(100, 500) gives 100 to 499 ms, since
                            // the upper bound is exclusive.
                            WaitTime = R.Next(100, 500);
                        }
                        else
                        {
                            // A job was found, so the next pass is short: 0 to 49 ms. A draw of 0
                            // makes Thread.Sleep give up only the rest of the time slice.
                            WaitTime = R.Next(0, 50);
                            // Suspending before the job starts keeps the loop from fetching
                            // another job until this one ends. Every branch below that does not
                            // wait for a library event must call ResumeQueue itself, or the queue
                            // stays suspended and the loop only sleeps.
                            ControlInfo.SuspendQueue();
                            // ResultInfo is reset and tagged with the new job before any event
                            // handler for that job can write into it.
                            ResultInfo.Clear();

                            ResultInfo.JobNow = ControlInfo.JobNow;

                            switch (ControlInfo.JobNow)
                            {
                                case FtpJobType.Connect:
                                    {
                                        try
                                        {
                                            // A new FTPConnection is built for every Connect job,
                                            // so the address, port, credentials and mode from
                                            // ControlInfo are applied afresh each time.
                                            GenerateFtpControl();
                                            if (ControlInfo.FtpActiveMode)
                                            {
                                                FtpCtrl.ConnectMode = EnterpriseDT.Net.Ftp.FTPConnectMode.ACTIVE;
                                            }
                                            else
                                            {
                                                FtpCtrl.ConnectMode = EnterpriseDT.Net.Ftp.FTPConnectMode.PASV;
                                            }
                                            FtpCtrl.ServerAddress = ControlInfo.ServerAddress;
                                            FtpCtrl.ServerPort = ControlInfo.ServerPort;
                                            FtpCtrl.UserName = ControlInfo.UserName;
                                            FtpCtrl.Password = ControlInfo.Password;
                                            FtpCtrl.AutoLogin = false;
                                            // On success nothing more happens here;
                                            // FtpCtrl_Connected reports the outcome and resumes
                                            // the queue.
                                            FtpCtrl.Connect();

                                        }
                                        catch
                                        {
                                            // Any exception from building or connecting ends the
                                            // job as JobFailed, reported and resumed here because
                                            // FtpCtrl_Connected cannot be assumed to have run.
                                            ResultInfo.JobStatus = FtpJobStatusType.JobFailed;
                                            Worker.ReportProgress(0, new FtpJobResultControl(ResultInfo));
                                            ControlInfo.ResumeQueue();
                                        }
                                    }
                                    break;
                                case FtpJobType.Login:
                                    {
                                        try
                                        {
                                            // Login needs a connected FtpCtrl from an earlier
                                            // Connect job. Without one, the job fails at once
                                            // without contacting the server.
                                            if ((FtpCtrl != null) && FtpCtrl.IsConnected)
                                            {
                                                FtpCtrl.Login();
                                            }
                                            else
                                            {
                                                ResultInfo.JobStatus = FtpJobStatusType.JobFailed;
                                                Worker.ReportProgress(0, new FtpJobResultControl(ResultInfo));
                                                ControlInfo.ResumeQueue();
                                            }
                                        }
                                        catch
                                        {
                                            ResultInfo.JobStatus = FtpJobStatusType.JobFailed;
                                            Worker.ReportProgress(0, new FtpJobResultControl(ResultInfo));
                                            ControlInfo.ResumeQueue();
                                        }
                                    }
                                    break;
                                case FtpJobType.Close:
                                    {
                                        try
                                        {
                                            // Closing with no live connection counts as success.
                                            // The flags are reset and JobDone is reported, so a
                                            // Close job always leaves the session state cleared,
                                            // even when nothing was open.
                                            if ((FtpCtrl != null) && FtpCtrl.IsConnected)
                                            {
                                                FtpCtrl.Close();
                                            }
                                            else
                                            {
                                                ControlInfo.IsLoggedIn = false;
                                                ControlInfo.IsConnected = false;
                                                ResultInfo.JobStatus = FtpJobStatusType.JobDone;
                                                Worker.ReportProgress(0, new FtpJobResultControl(ResultInfo));
                                                ControlInfo.ResumeQueue();
                                            }
                                        }
                                        catch
                                        {
                                            // Even when the close throws, ControlInfo ends up
                                            // marked as neither connected nor logged in, though
                                            // the job is reported as JobFailed.
                                            ControlInfo.IsLoggedIn = false;
                                            ControlInfo.IsConnected = false;
                                            ResultInfo.JobStatus = FtpJobStatusType.JobFailed;
                                            Worker.ReportProgress(0, new FtpJobResultControl(ResultInfo));
                                            ControlInfo.ResumeQueue();
                                        }
                                    }
                                    break;
                                case FtpJobType.ListDir:
                                    {
                                        try
                                        {
                                            if ((FtpCtrl != null) && FtpCtrl.IsConnected)
                                            {
                                                // The names reach the receiver through
                                                // FtpCtrl_DirectoryListed, not through this call's
                                                // return value, which is not used here.
                                                FtpCtrl.GetFileInfos();
                                            }
                                            else
                                            {
                                                ResultInfo.JobStatus = FtpJobStatusType.JobFailed;
                                                Worker.ReportProgress(0, new FtpJobResultControl(ResultInfo));
                                                ControlInfo.ResumeQueue();
                                            }
                                        }
                                        catch
                                        {
                                            ResultInfo.JobStatus = FtpJobStatusType.JobFailed;
                                            Worker.ReportProgress(0, new FtpJobResultControl(ResultInfo));
                                            ControlInfo.ResumeQueue();
                                        }
                                    }
                                    break;
                                case FtpJobType.PWD:
                                    {
                                        // PWD has no matching library event, so it completes
                                        // entirely in this pass. The server directory text goes
                                        // into ResultInfo.Message, and the queue is resumed right
                                        // here.
                                        if ((FtpCtrl != null) && FtpCtrl.IsConnected)
                                        {
                                            ResultInfo.Message = FtpCtrl.ServerDirectory;
                                            ResultInfo.JobStatus = FtpJobStatusType.JobDone;
                                        }
                                        else
                                        {
                                            ResultInfo.JobStatus = FtpJobStatusType.JobFailed;
                                        }
                                        Worker.ReportProgress(0, new FtpJobResultControl(ResultInfo));
                                        ControlInfo.ResumeQueue();
                                    }
                                    break;
                                case FtpJobType.ChangeDir:
                                    {
                                        if ((FtpCtrl != null) && FtpCtrl.IsConnected)
                                        {
                                            // ".." is mapped to the library's move-up call instead
                                            // of being passed as a directory name. Any other name
                                            // goes to ChangeWorkingDirectory unchanged.
                                            if (ControlInfo.ServerDirName == "..")
                                            {
                                                try
                                                {
                                                    FtpCtrl.ChangeWorkingDirectoryUp();
                                                }
                                                catch
                                                {
                                                    ResultInfo.JobStatus = FtpJobStatusType.JobFailed;
                                                    Worker.ReportProgress(0, new FtpJobResultControl(ResultInfo));
                                                    ControlInfo.ResumeQueue();
                                                }
                                            }
                                            else
                                            {
                                                try
                                                {
                                                    FtpCtrl.ChangeWorkingDirectory(ControlInfo.ServerDirName);
                                                }
                                                catch
                                                {
                                                    ResultInfo.JobStatus = FtpJobStatusType.JobFailed;
                                                    Worker.ReportProgress(0, new FtpJobResultControl(ResultInfo));
                                                    ControlInfo.ResumeQueue();
                                                }
                                            }
                                        }
                                        else
                                        {
                                            ResultInfo.JobStatus = FtpJobStatusType.JobFailed;
                                            Worker.ReportProgress(0, new FtpJobResultControl(ResultInfo));
                                            ControlInfo.ResumeQueue();
                                        }
                                    }
                                    break;
                                case FtpJobType.MakeDir:
                                    {
                                        // The directory and file cases from here on share one
                                        // shape: check the connection, start the operation, and
                                        // leave completion to the matching event handler. Only an
                                        // exception or a missing connection is reported from the
                                        // loop.
                                        if ((FtpCtrl != null) && FtpCtrl.IsConnected)
                                        {
                                            try
                                            {
                                                FtpCtrl.CreateDirectory(ControlInfo.ServerDirName);
                                            }
                                            catch
                                            {
                                                ResultInfo.JobStatus = FtpJobStatusType.JobFailed;
                                                Worker.ReportProgress(0, new FtpJobResultControl(ResultInfo));
                                                ControlInfo.ResumeQueue();
                                            }
                                        }
                                        else
                                        {
                                            ResultInfo.JobStatus = FtpJobStatusType.JobFailed;
                                            Worker.ReportProgress(0, new FtpJobResultControl(ResultInfo));
                                            ControlInfo.ResumeQueue();
                                        }
                                    }
                                    break;
                                case FtpJobType.DeleteFile:
                                    {
                                        if ((FtpCtrl != null) && FtpCtrl.IsConnected)
                                        {
                                            try
                                            {
                                                FtpCtrl.DeleteFile(ControlInfo.ServerFileName);
                                            }
                                            catch
                                            {
                                                ResultInfo.JobStatus = FtpJobStatusType.JobFailed;
                                                Worker.ReportProgress(0, new FtpJobResultControl(ResultInfo));
                                                ControlInfo.ResumeQueue();
                                            }
                                        }
                                        else
                                        {
                                            ResultInfo.JobStatus = FtpJobStatusType.JobFailed;
                                            Worker.ReportProgress(0, new FtpJobResultControl(ResultInfo));
                                            ControlInfo.ResumeQueue();
                                        }
                                    }
                                    break;
                                case FtpJobType.DeleteDir:
                                    {
                                        if ((FtpCtrl != null) && FtpCtrl.IsConnected)
                                        {
                                            try
                                            {
                                                FtpCtrl.DeleteDirectory(ControlInfo.ServerDirName);
                                            }
                                            catch
                                            {
                                                ResultInfo.JobStatus = FtpJobStatusType.JobFailed;
                                                Worker.ReportProgress(0, new FtpJobResultControl(ResultInfo));
                                                ControlInfo.ResumeQueue();
                                            }
                                        }
                                        else
                                        {
                                            ResultInfo.JobStatus = FtpJobStatusType.JobFailed;
                                            Worker.ReportProgress(0, new FtpJobResultControl(ResultInfo));
                                            ControlInfo.ResumeQueue();
                                        }
                                    }
                                    break;
                                case FtpJobType.RenameDir:
                                    {
                                        if ((FtpCtrl != null) && FtpCtrl.IsConnected)
                                        {
                                            try
                                            {
                                                // Directories are renamed with the same RenameFile
                                                // call as files, but with the ServerDirName and
                                                // NewServerDirName pair instead of the file-name
                                                // pair.
                                                FtpCtrl.RenameFile(ControlInfo.ServerDirName, ControlInfo.NewServerDirName);
                                            }
                                            catch
                                            {
                                                ResultInfo.JobStatus = FtpJobStatusType.JobFailed;
                                                Worker.ReportProgress(0, new FtpJobResultControl(ResultInfo));
                                                ControlInfo.ResumeQueue();
                                            }
                                        }
                                        else
                                        {
                                            ResultInfo.JobStatus = FtpJobStatusType.JobFailed;
                                            Worker.ReportProgress(0, new FtpJobResultControl(ResultInfo));
                                            ControlInfo.ResumeQueue();
                                        }
                                    }
                                    break;
                                case FtpJobType.RenameFile:
                                    {
                                        if ((FtpCtrl != null) && FtpCtrl.IsConnected)
                                        {
                                            try
                                            {
                                                FtpCtrl.RenameFile(ControlInfo.ServerFileName, ControlInfo.NewServerFileName);
                                            }
                                            catch
                                            {
                                                ResultInfo.JobStatus = FtpJobStatusType.JobFailed;
                                                Worker.ReportProgress(0, new FtpJobResultControl(ResultInfo));
                                                ControlInfo.ResumeQueue();
                                            }
                                        }
                                        else
                                        {
                                            ResultInfo.JobStatus = FtpJobStatusType.JobFailed;
                                            Worker.ReportProgress(0, new FtpJobResultControl(ResultInfo));
                                            ControlInfo.ResumeQueue();
                                        }
                                    }
                                    break;
                                case FtpJobType.UpLoadFile:
                                    {
                                        if ((FtpCtrl != null) && FtpCtrl.IsConnected)
                                        {
                                            try
                                            {
                                                // The transfer type is forced to BINARY before each
                                                // upload so the file bytes are sent unchanged.
                                                // Progress then arrives through
                                                // FtpCtrl_BytesTransferred and completion through
                                                // FtpCtrl_UpLoaded.
                                                FtpCtrl.TransferType = EnterpriseDT.Net.Ftp.FTPTransferType.BINARY;
                                                FtpCtrl.UploadFile(ControlInfo.LocalFileName, ControlInfo.ServerFileName);
                                            }
                                            catch
                                            {
                                                ResultInfo.JobStatus = FtpJobStatusType.JobFailed;
                                                Worker.ReportProgress(0, new FtpJobResultControl(ResultInfo));
                                                ControlInfo.ResumeQueue();
                                            }
                                        }
                                        else
                                        {
                                            ResultInfo.JobStatus = FtpJobStatusType.JobFailed;
                                            Worker.ReportProgress(0, new FtpJobResultControl(ResultInfo));
                                            ControlInfo.ResumeQueue();
                                        }
                                    }
                                    break;
                                case FtpJobType.DownLoadFile:
                                    {
                                        if ((FtpCtrl != null) && FtpCtrl.IsConnected)
                                        {
                                            try
                                            {
                                                // The download is forced to BINARY as well. Whether
                                                // the downloaded file counts as available is decided
                                                // later in FtpCtrl_DownLoaded from the reported
                                                // size.
                                                FtpCtrl.TransferType = EnterpriseDT.Net.Ftp.FTPTransferType.BINARY;
                                                FtpCtrl.DownloadFile(ControlInfo.LocalFileName, ControlInfo.ServerFileName);
                                            }
                                            catch
                                            {
                                                ResultInfo.JobStatus = FtpJobStatusType.JobFailed;
                                                Worker.ReportProgress(0, new FtpJobResultControl(ResultInfo));
                                                ControlInfo.ResumeQueue();
                                            }
                                        }
                                        else
                                        {
                                            ResultInfo.JobStatus = FtpJobStatusType.JobFailed;
                                            Worker.ReportProgress(0, new FtpJobResultControl(ResultInfo));
                                            ControlInfo.ResumeQueue();
                                        }
                                        break;
                                    }
                                case FtpJobType.ChangeLocalDir:
                                    {
                                        // Changing the local directory needs only an existing
                                        // FtpCtrl, not a live connection, because it only sets a
                                        // property on the client object.
                                        if (FtpCtrl == null)
                                        {
                                            ResultInfo.JobStatus = FtpJobStatusType.JobFailed;
                                            Worker.ReportProgress(0, new FtpJobResultControl(ResultInfo));
                                            ControlInfo.ResumeQueue();
                                        }
                                        else if (FtpCtrl.LocalDirectory != ControlInfo.LocalDirName)
                                        {
                                            try
                                            {
                                                FtpCtrl.LocalDirectory = ControlInfo.LocalDirName;
                                            }
                                            catch
                                            {
                                                ResultInfo.JobStatus = FtpJobStatusType.JobFailed;
                                                Worker.ReportProgress(0, new FtpJobResultControl(ResultInfo));
                                                ControlInfo.ResumeQueue();
                                            }
                                        }
                                        else
                                        {
                                            ResultInfo.JobStatus = FtpJobStatusType.JobDone;
                                            Worker.ReportProgress(0, new FtpJobResultControl(ResultInfo));
                                            ControlInfo.ResumeQueue();
                                        }
                                    }
                                    break;
                                default:
                                    break;
                            }
                        }
                    }
                    // Every pass sleeps, including while suspended. Cancellation is therefore
                    // noticed on the first pass after whatever FTP call is running returns, plus
                    // at most one WaitTime.
                    Thread.Sleep(WaitTime);
                }
            }
            finally
            {
                // On any exit from the loop, normal or by exception, the reference is dropped. A
                // later DoThreadJob call on this object therefore starts with no connection until
                // a Connect job runs.
                if (FtpCtrl != null)
                {
                    FtpCtrl = null;
                }
            }
        }
    }

    /// <summary>
    /// Event arguments that add no members of their own; the FtpQueueJob given to the constructor
    /// is passed to the GenericEventArgs base.
    /// </summary>
    public class FtpQueueJobEndEventArgs : GenericEventArgs<FtpQueueJob>
    {
        //  ---  做一個 通知事件 讓主視窗 監控是否所有工作已完成  ---
        //  ---  如果有完成主視窗可以做一些離開前的動作 ---        
        public FtpQueueJobEndEventArgs(FtpQueueJob JobCtrl)
            : base(JobCtrl)
        {
        }
    }
}

/*
 * Keeps a mutex-guarded queue of FTP jobs and runs them one at a time on a BackgroundWorker. For
 * each job, the worker closes any previous session and loads the job's server, credentials and
 * file names into the FtpJobQueueControl. It then queues Connect, Login, ChangeDir and the
 * transfer or listing step in that order, blocking after each one until its done event is set.
 * Progress, JobBegin and JobEnd reach the UI side through ReportProgress, each carrying a copy of
 * the job. A failed job loses one retry and is re-enqueued until its retries run out, after which
 * it is logged and reported.
 */
using ClassLibraryBase;
using ClassLibraryCloudProcessors;
using ClassLibraryGenericDevice;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Threading;

namespace ClassLibraryGenericDevice
{
    /// <summary>
    /// Static-only helper; the private constructor prevents instances.
    /// </summary>
    public sealed class JobSerialControl
    {
        private static long JobStart = 0;
        private JobSerialControl() { }
        /// <summary>
        /// Seeds the counter with the current UTC ticks on the first call. Each later call adds one
        /// and takes the larger of that and the current ticks, so two calls within the same tick
        /// still get different IDs. Example: seeded at 1000, a call still at tick 1000 gives 1001,
        /// and a call at tick 5000 gives 5000.
        /// </summary>
        public static long GetNewJobID()
        {
            if (JobStart == 0)
            {
                JobStart = DateTime.UtcNow.Ticks;
            }
            else
            {
                ++JobStart;
                JobStart = Math.Max(JobStart, DateTime.UtcNow.Ticks);
            }
            return JobStart;
        }
    }

    public enum FtpJobStatusType
    {
        Processing
        ,
        ProcessByte
        ,
        MessageRecv
        ,
        MessageSent
        ,
        JobDone
        ,
        JobFailed
    }

    public enum FtpJobType
    {
        None
        ,
        StopAllJob
        ,
        Connect
        ,
        Login
        ,
        ListDir
        ,
        PWD
        ,
        ChangeDir
        ,
        MakeDir
        ,
        DeleteDir
        ,
        RenameDir
        ,
        RenameFile
        ,
        DeleteFile
        ,
        UpLoadFile
        ,
        DownLoadFile
        ,
        ChangeLocalDir
        ,
        Close
    }

    /// <summary>
    /// These values are passed as the progressPercentage argument of ReportProgress, so receivers
    /// tell JobBegin and JobEnd apart by that number. Plain text messages use 0, the same value as
    /// Message.
    /// </summary>
    public enum FtpQueueJobStatusType
    {
        Message
        ,
        JobBegin
        ,
        JobEnd
    }

    /// <summary>
    /// Describes one queued job. Retry counts the attempts left, and JobStatus stays JobFailed
    /// unless a run sets JobDone.
    /// </summary>
    public class FtpQueueJob : NetWorkJobInfo
    {
        public FtpJobType Job = FtpJobType.None;
        public int Retry = 3;
        public FtpJobStatusType JobStatus = FtpJobStatusType.JobFailed;
        public string ServerFileName = string.Empty;
        public string LocalFileName = string.Empty;
        public FtpQueueJob()
        {
        }

        /// <summary>
        /// The base copies the network info and this copies the FTP fields. The worker reports such
        /// copies, so later changes to its own job object, such as decrementing Retry, leave a
        /// reported instance's fields unchanged.
        /// </summary>
        public FtpQueueJob(FtpQueueJob JobCtrl) : base((NetWorkJobInfo)JobCtrl)
        {
            this.Job = JobCtrl.Job;
            this.JobStatus = JobCtrl.JobStatus;
            this.Retry = JobCtrl.Retry;
            this.LocalFileName = JobCtrl.LocalFileName;
            this.ServerFileName = JobCtrl.ServerFileName;
        }

        public FtpQueueJob(NetWorkJobInfo ServerInfo)
            : base(ServerInfo)
        {
        }
    }

    /// <summary>
    /// FIFO of pending jobs shared between the code that adds jobs and the worker that drains them.
    /// Enqueue and Dequeue both run under the same Mutex.
    /// </summary>
    public class FtpQueueControlInfo
    {
        public void ReleaseAllManualResetEvent()
        {
        }

        private Queue<FtpQueueJob> JobQueue = new Queue<FtpQueueJob>();
        private Mutex MutexQueue = new Mutex(false);

        /// <summary>
        /// Null jobs are ignored. WaitOne blocks until the mutex is free, and the finally releases
        /// it even if Enqueue throws.
        /// </summary>
        public void AddQueue(FtpQueueJob Job)
        {
            if (Job != null && MutexQueue.WaitOne())
            {
                try
                {
                    JobQueue.Enqueue(Job);
                }
                finally
                {
                    MutexQueue.ReleaseMutex();
                }
            }
        }

        /// <summary>
        /// Returns the oldest job, or null when the queue is empty or Dequeue throws. The worker
        /// treats null as no more work and returns.
        /// </summary>
        public FtpQueueJob GetJobInQueue()
        {
            FtpQueueJob ctrl = null;
            if (MutexQueue.WaitOne())
            {
                try
                {
                    if (JobQueue.Count > 0)
                    {
                        ctrl = JobQueue.Dequeue();
                    }
                }
                catch
                {
                    ctrl = null;
                }
                finally
                {
                    MutexQueue.ReleaseMutex();
                }
            }
            return ctrl;
        }

        public int JobCount
        {
            get { return JobQueue.Count; }
        }

        public bool QueueSuspended
        {
            get { return _QueueSuspended; }
        }

        bool _QueueSuspended = false;
        public void SuspendQueue()
        {
            _QueueSuspended = true;
        }

        public void ResumeQueue()
        {
            _QueueSuspended = false;
        }
    }

    public class ThreadFtpQueueControl
    //This is a thread class instance. The call method is DoThreadJob
    //It reads the jobs from FtpQueueControlInfo and reports them back through the worker
    //when no job found return
    {

        /// <summary>
        /// Runs on the worker thread and handles one job per loop pass until cancellation or an
        /// empty queue. Each step is queued to FtpCtrlInfo after resetting its done event and is
        /// then awaited with WaitOne. The Reset comes first so that a signal left over from an
        /// earlier step cannot release the wait early. After each wait, the connection, login,
        /// directory and transfer flags decide whether the next step runs.
        /// </summary>
        public virtual void DoThreadJob(BackgroundWorker Worker, FtpJobQueueControl FtpCtrlInfo, FtpQueueControlInfo FtpQueueCtrlInfo, DoWorkEventArgs e)
        {
            System.Threading.Thread.CurrentThread.Priority = System.Threading.ThreadPriority.Normal;
            // Supplies short random pauses between steps and between jobs.
            Random autoWaitSec = new Random();

            while (!Worker.CancellationPending)
            {
                FtpCtrlInfo.ReleaseAllManualResetEvent();
                FtpQueueJob Job = FtpQueueCtrlInfo.GetJobInQueue();
                // Returning here ends DoWork once no job is left.
                if (Job == null)
                {
                    return;
                }
                // Stays true while the job should run. It turns false when an upload's local file
                // is missing, where the job is reported failed and not requeued, or when the check
                // throws, where the job is dropped without a JobEnd report.
                bool bSkip = true;
                try
                {
                    try
                    {
                        Worker.ReportProgress(0, "Ftp Queue Job : " + FtpQueueCtrlInfo.JobCount.ToString());
                        try
                        {
                            // Only uploads are pre-checked. A missing local file skips the retry
                            // path, because running the job again cannot make the file appear.
                            if (Job.Job == FtpJobType.UpLoadFile && !System.IO.File.Exists(Job.LocalFileName))
                            {
                                DiagnosticLog.WriteLine("FTP Event > [" + Job.Job.ToString() + "] " + Job.LocalFileName + " Does not Exist!!");
                                Job.JobStatus = FtpJobStatusType.JobFailed;
                                Worker.ReportProgress((int)FtpQueueJobStatusType.JobEnd, new FtpQueueJob(Job));
                                bSkip = false;
                            }
                        }
                        catch (Exception CheckErr)
                        {
                            ClassLibraryBase.AccessoryLibrary.ShowException(CheckErr);
                            bSkip = false;
                        }
                        if (bSkip)
                        {
                            Worker.ReportProgress((int)FtpQueueJobStatusType.JobBegin, new FtpQueueJob(Job));

                            // Closes the previous session before reconfiguring, so this job's
                            // server settings apply to a fresh connection.
                            FtpCtrlInfo.FtpServerQueueDisconnectJobDone.Reset();
                            FtpCtrlInfo.AddQueue(FtpJobType.Close);
                            FtpCtrlInfo.FtpServerQueueDisconnectJobDone.WaitOne();
                            if (Worker.CancellationPending)
                            {
                                break;
                            }
                            FtpCtrlInfo.Clear();
                            FtpCtrlInfo.ServerAddress = Job.ConnectionInfo.NetWorkInfo.IpAddress;
                            FtpCtrlInfo.ServerPort = Job.ConnectionInfo.NetWorkInfo.IpPort;
                            FtpCtrlInfo.UserName = Job.ConnectionInfo.NetWorkInfo.UserName;
                            FtpCtrlInfo.Password = Job.ConnectionInfo.NetWorkInfo.PassWord;
                            FtpCtrlInfo.LocalFileName = Job.LocalFileName;
                            // The automatic follow-up steps are switched off so this method can
                            // issue Login, ChangeDir and the transfer itself and wait on each one.
                            // The finally block switches them back on.
                            FtpCtrlInfo.DoLoginAfterConnected = false;
                            FtpCtrlInfo.DoChangeDirAfterLoggedIn = false;
                            FtpCtrlInfo.DoDirAfterChangedDir = false;
                            FtpCtrlInfo.DoDirAfterUpLoaded = false;
                            FtpCtrlInfo.FtpServerQueueConnectJobDone.Reset();
                            FtpCtrlInfo.AddQueue(FtpJobType.Connect);
                            FtpCtrlInfo.FtpServerQueueConnectJobDone.WaitOne();
                            // Two pauses of 10 to 149 ms each. The break only ends this pause loop
                            // early on cancellation.
                            for (int i = 0; i < 2; i++)
                            {
                                if (Worker.CancellationPending)
                                {
                                    break;
                                }
                                Thread.Sleep(autoWaitSec.Next(10, 150));
                            }
                            // Each later step runs only if the previous flag is set. If one is not
                            // set, IsOk stays false and the job takes the retry path.
                            if (FtpCtrlInfo.IsConnected)
                            {
                                FtpCtrlInfo.FtpServerQueueLoginJobDone.Reset();
                                FtpCtrlInfo.AddQueue(FtpJobType.Login);
                                FtpCtrlInfo.FtpServerQueueLoginJobDone.WaitOne();
                            }
                            if (Worker.CancellationPending)
                            {
                                break;
                            }
                            for (int i = 0; i < 2; i++)
                            {
                                if (Worker.CancellationPending)
                                {
                                    break;
                                }
                                Thread.Sleep(autoWaitSec.Next(10, 150));
                            }
                            if (FtpCtrlInfo.IsLoggedIn)
                            {
                                Worker.ReportProgress(0, "Ftp Queue Job : " + FtpQueueCtrlInfo.JobCount.ToString() + " [Logged In]");
                                FtpCtrlInfo.ServerDirName = Job.ServerFolder;
                                FtpCtrlInfo.FtpServerQueueChDirJobDone.Reset();
                                FtpCtrlInfo.AddQueue(FtpJobType.ChangeDir);
                                FtpCtrlInfo.FtpServerQueueChDirJobDone.WaitOne();
                            }

                            for (int i = 0; i < 2; i++)
                            {
                                if (Worker.CancellationPending)
                                {
                                    break;
                                }
                                Thread.Sleep(autoWaitSec.Next(10, 150));
                            }
                            bool IsOk = false;
                            if (FtpCtrlInfo.IsDirChanged)
                            {
                                Worker.ReportProgress(0, "Ftp Queue Job : " + FtpQueueCtrlInfo.JobCount.ToString() + " [" + Job.Job.ToString() + "]");
                                // Job types other than download, upload and listing hit default
                                // and leave IsOk false, so they count as failures and are retried
                                // until Retry reaches zero.
                                switch (Job.Job)
                                {
                                    default:
                                        break;
                                    case FtpJobType.DownLoadFile:
                                        FtpCtrlInfo.ServerFileName = Job.ServerFileName;
                                        // Both transfer cases pass the job's LocalFileName through
                                        // LocalDirName.
                                        FtpCtrlInfo.LocalDirName = Job.LocalFileName;
                                        FtpCtrlInfo.FtpServerQueueTransferJobDone.Reset();
                                        FtpCtrlInfo.AddQueue(FtpJobType.DownLoadFile);
                                        FtpCtrlInfo.FtpServerQueueTransferJobDone.WaitOne();
                                        IsOk = FtpCtrlInfo.IsDownLoadFileAvailable;
                                        break;
                                    case FtpJobType.UpLoadFile:
                                        FtpCtrlInfo.ServerFileName = Job.ServerFileName;
                                        FtpCtrlInfo.LocalDirName = Job.LocalFileName;
                                        FtpCtrlInfo.FtpServerQueueTransferJobDone.Reset();
                                        FtpCtrlInfo.AddQueue(FtpJobType.UpLoadFile);
                                        FtpCtrlInfo.FtpServerQueueTransferJobDone.WaitOne();
                                        IsOk = FtpCtrlInfo.IsFileTransferDone;
                                        break;
                                    case FtpJobType.ListDir:
                                        FtpCtrlInfo.FtpServerQueueTransferJobDone.Reset();
                                        FtpCtrlInfo.AddQueue(FtpJobType.ListDir);
                                        FtpCtrlInfo.FtpServerQueueTransferJobDone.WaitOne();
                                        IsOk = FtpCtrlInfo.IsListDirDone;
                                        break;
                                }
                            }

                            if (IsOk)
                            {
                                Job.JobStatus = FtpJobStatusType.JobDone;
                                Worker.ReportProgress((int)FtpQueueJobStatusType.JobEnd, new FtpQueueJob(Job));
                            }
                            else
                            {
                                Job.JobStatus = FtpJobStatusType.JobFailed;
                                // Retry starts at 3, so a job runs at most three times: 3→2 is
                                // requeued, 2→1 is requeued, and 1→0 is logged and reported as
                                // JobEnd with JobFailed.
                                Job.Retry--;
                                
                                if (Job.Retry > 0)
                                {
                                    // Goes to the back of the queue, behind any other pending
                                    // jobs.
                                    FtpQueueCtrlInfo.AddQueue(Job);
                                }
                                else
                                {
                                    DiagnosticLog.WriteTitle("FTP Event");
                                    DiagnosticLog.WriteLine("FTP Event > [" + Job.Job.ToString() + "] Failed!!");
                                    DiagnosticLog.WriteLine("    Ftp Addr      : " + Job.ConnectionInfo.NetWorkInfo.IpAddress);
                                    DiagnosticLog.WriteLine("    Ftp Port      : " + Job.ConnectionInfo.NetWorkInfo.IpPort);
                                    DiagnosticLog.WriteLine("    Ftp Folder    : " + Job.ServerFolder);
                                    DiagnosticLog.WriteLine("    Ftp Job       : " + Job.Job.ToString());
                                    switch (Job.Job)
                                    {
                                        case FtpJobType.UpLoadFile:
                                        case FtpJobType.DownLoadFile:
                                            DiagnosticLog.WriteLine("    Ftp File Name : " + Job.ServerFileName);
                                            DiagnosticLog.WriteLine("    LocalFileName : " + Job.LocalFileName);
                                            break;
                                    }
                                    DiagnosticLog.LineFeed();
                                    Worker.ReportProgress((int)FtpQueueJobStatusType.JobEnd, new FtpQueueJob(Job));
                                }
                                // Leaves the while loop. The finally below still runs first and
                                // queues Close.
                                if (Worker.CancellationPending)
                                {
                                    break;
                                }
                                if (FtpQueueCtrlInfo.JobCount == 0)
                                {
                                    break;
                                }
                            }
                        }
                    }
                    catch (Exception Err)
                    {
                        ClassLibraryBase.AccessoryLibrary.ShowException(Err);
                    }
                }
                finally
                {
                    // Runs for every job, including the break paths. It closes the session and
                    // restores the automatic follow-up flags that were cleared above.
                    FtpCtrlInfo.AddQueue(FtpJobType.Close);
                    FtpCtrlInfo.DoLoginAfterConnected = true;
                    FtpCtrlInfo.DoChangeDirAfterLoggedIn = true;
                    FtpCtrlInfo.DoDirAfterChangedDir = true;
                    FtpCtrlInfo.DoDirAfterUpLoaded = true;
                }
                if (Worker.CancellationPending)
                {
                    return;
                }
                if (FtpQueueCtrlInfo.JobCount == 0)
                {
                    return;
                }
                // Waits a random 500 to 999 ms before taking the next job.
                Thread.Sleep(autoWaitSec.Next(500, 1000));
            }
        }
    }
}

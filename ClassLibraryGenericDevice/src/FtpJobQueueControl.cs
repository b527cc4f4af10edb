/*
 * Holds the state of one FTP session: server address, port and credentials, directory and file
 * names, progress, and status flags. It also holds a first-in, first-out queue of FtpJobType jobs
 * guarded by a Mutex. Producers call AddQueue, and a consumer polls GetJobInQueue, which returns
 * None when nothing is waiting. The ManualResetEvent fields and the suspend flag are public
 * signals that other code can wait on or set, and Clear puts everything back to its starting
 * values.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using ClassLibraryBase;
using ClassLibraryGenericDataBase;
using ClassLibraryGenericDevice;
using ClassLibraryCloudProcessors;
using System.Threading;
using System.Windows.Forms;

namespace ClassLibraryGenericDevice
{
    public class FtpJobQueueControl
    {
        /// <summary>
        /// Each event starts signaled (true), so a WaitOne before any Reset returns immediately.
        /// </summary>
        public ManualResetEvent FtpServerQueueDisconnectJobDone = new ManualResetEvent(true);
        public ManualResetEvent FtpServerQueueConnectJobDone = new ManualResetEvent(true);
        public ManualResetEvent FtpServerQueueLoginJobDone = new ManualResetEvent(true);
        public ManualResetEvent FtpServerQueueChDirJobDone = new ManualResetEvent(true);
        public ManualResetEvent FtpServerQueueTransferJobDone = new ManualResetEvent(true);
        public ManualResetEvent FtpServerQueueDone = new ManualResetEvent(true);
        public int Progress;
        public string ProgressMessage = string.Empty;
        public string ServerAddress = string.Empty;
        /// <summary>
        /// 21 is the standard FTP control port, and Clear restores it.
        /// </summary>
        public int ServerPort = 21;
        public string UserName = string.Empty;
        public string Password = string.Empty;

        public string ServerDirName;
        public string NewServerDirName;
        public string LocalDirName;

        public string ServerFileName;
        public string NewServerFileName;
        public string LocalFileName;

        public string FtpServerDirectory = string.Empty;
        /// <summary>
        /// The local directory defaults to a "Data" project folder under the user's Personal
        /// folder, and Clear recomputes it the same way.
        /// </summary>
        public string FtpLocalDirectory =
            DirectoryFunc.GetProjectFolder(Environment.SpecialFolder.Personal, "Data", true);

        /// <summary>
        /// Clear resets the last three of these flags to true but leaves DoLoginAfterConnected
        /// unchanged.
        /// </summary>
        public bool DoLoginAfterConnected = true;
        public bool DoChangeDirAfterLoggedIn = true;
        public bool DoDirAfterChangedDir = true;
        public bool DoDirAfterUpLoaded = true;

        public bool IsConnected;
        public bool IsLoggedIn;
        public bool IsDirChanged;
        public bool IsFileTransferDone;
        public bool IsDownLoadFileAvailable;
        public bool IsListDirDone;
        public bool FtpActiveMode;

        public FtpJobType JobNow;

        /// <summary>
        /// The queue is guarded by MutexQueue in AddQueue and GetJobInQueue.
        /// </summary>
        Queue<FtpJobType> JobQueue = new Queue<FtpJobType>();
        Mutex MutexQueue = new Mutex();

        /// <summary>
        /// Signals all six events, so any thread blocked waiting on one of them can continue.
        /// </summary>
        public void ReleaseAllManualResetEvent()
        {
            FtpServerQueueDisconnectJobDone.Set();
            FtpServerQueueConnectJobDone.Set();
            FtpServerQueueLoginJobDone.Set();
            FtpServerQueueChDirJobDone.Set();            
            FtpServerQueueTransferJobDone.Set();
            FtpServerQueueDone.Set();
        }

        /// <summary>
        /// Returns the session to its defaults and drops every queued job, but leaves the events,
        /// JobNow, FtpActiveMode and the suspend flag as they are.
        /// </summary>
        public void Clear()
        {
            JobQueue.Clear();
            Progress = 0;
            ProgressMessage = string.Empty;
            ServerAddress = string.Empty;
            ServerPort = 21;
            UserName = string.Empty;
            Password = string.Empty;
            // ServerDirName becomes "/" here, although its field initializer leaves it null.
            ServerDirName = "/";
            NewServerDirName = string.Empty;
            LocalDirName = string.Empty;

            ServerFileName = string.Empty;
            NewServerFileName = string.Empty;
            LocalFileName = string.Empty;

            IsConnected = false;
            IsLoggedIn = false;
            IsDirChanged = false;
            IsFileTransferDone = false;
            IsDownLoadFileAvailable = false;
            IsListDirDone = false;
            FtpServerDirectory = string.Empty;
            FtpLocalDirectory = DirectoryFunc.GetProjectFolder(Environment.SpecialFolder.Personal, "Data", true);
            DoChangeDirAfterLoggedIn = true;
            DoDirAfterChangedDir = true;
            DoDirAfterUpLoaded = true;
        }

        public void AddQueue(FtpJobType Job)
        {
            // WaitOne with no timeout blocks until this thread owns the mutex, and the finally
            // block then releases it from the same thread.
            if (MutexQueue.WaitOne())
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
        /// Takes the oldest queued job, or returns None if none is available.
        /// </summary>
        public FtpJobType GetJobInQueue()
        {
            FtpJobType Operation = FtpJobType.None;
            if (MutexQueue.WaitOne())
            {
                try
                {
                    // With an empty queue the call skips Dequeue, which would otherwise throw, and
                    // returns None.
                    if (JobQueue.Count > 0)
                    {
                        Operation = JobQueue.Dequeue();
                    }
                }
                catch
                {
                    // Any exception while dequeuing is swallowed, and None is returned instead.
                    Operation = FtpJobType.None;
                }
                finally
                {
                    MutexQueue.ReleaseMutex();
                }
            }
            
            return Operation;
        }
        
        /// <summary>
        /// This flag only records state and is set through SuspendQueue and ResumeQueue.
        /// </summary>
        private bool _QueueSuspended;
        public bool QueueSuspended
        {
            get
            {
                return _QueueSuspended;
            }
        }

        public void SuspendQueue()
        {
            _QueueSuspended = true;
        }

        public void ResumeQueue()
        {
            _QueueSuspended = false;
        }
    }
}

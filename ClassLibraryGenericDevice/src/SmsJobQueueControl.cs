/*
 * Keeps a first-in, first-out list of SMS jobs that is shared between code adding work and the
 * background worker draining it. Every access to the list holds the same Mutex and releases it in
 * a finally block. The worker takes jobs one at a time with GetJobInQueue and may push failed jobs
 * back with AddQueue. The class also carries the worker and terminal references the sender uses.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Threading;
using ClassLibraryBase;

namespace ClassLibraryGenericDevice
{
    public class SmsJobQueueControl
    {
        public BackgroundWorker Worker;
        public TerminalControl TerminalCtrl;

        /// <summary>
        /// Created signaled; ReleaseAllManualResetEvent sets it again so any thread waiting on it
        /// can proceed.
        /// </summary>
        public ManualResetEvent TelNetLoginJobDone = new ManualResetEvent(true);

        private Queue<SmsJobControl> JobQueue = new Queue<SmsJobControl>();
        private Mutex MutexQueue = new Mutex();

        public void ReleaseAllManualResetEvent()
        {
            TelNetLoginJobDone.Set();
        }

        public void AddQueue(SmsJobControl Job)
        {
            // A null job is ignored without taking the lock.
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

        public SmsJobControl GetJobInQueue()
        {
            SmsJobControl Job = null;
            if (MutexQueue.WaitOne())
            {
                try
                {
                    // An empty list yields null, which the worker loop treats as the end of work.
                    if (JobQueue.Count > 0)
                    {
                        Job = JobQueue.Dequeue();
                    }
                }
                catch
                {
                    Job = null;
                }
                finally
                {
                    MutexQueue.ReleaseMutex();
                }
            }
            return Job;
        }

        public void ClearQueue()
        {
            if (MutexQueue.WaitOne())
            {
                try
                {
                    JobQueue.Clear();
                }
                finally
                {
                    MutexQueue.ReleaseMutex();
                }
            }
        }
    }
}

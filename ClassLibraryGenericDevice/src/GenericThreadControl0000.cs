/*
 * Runs a queue of job parameters on a BackgroundWorker thread and hands each dequeued item to an
 * overridable job method. The loop ends on cancellation, on a StopLoop result or, when enabled, on
 * an empty queue. Other threads feed the loop through AddQueue, and InterruptJob raises a flag
 * that the loop clears before and after each job. For the length of DoThreadJob the control is
 * registered with ThreadManager, with TerminateThread as its cancel callback. It is unregistered
 * after the queue is cleared and the after-loop hook has run. ReportProgressAndWait can hold the
 * worker until ReleaseManualResetEvent is called.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.ComponentModel;               //Needed for backgroundworker
using System.Threading;
using ClassLibraryBase;

namespace ClassLibraryGenericDevice
{
    // //<JobType>: Job to do description
    //<JobControlType>: Class for passing parameters for the job

    public class GenericThreadControl0000<JobType, JobControlType> : InterfaceThreadControl<JobControlType>
    {   //Variables
        /// <summary>
        /// Owner object that DoThreadJob passes to ThreadManager when it registers this control.
        /// </summary>
        private object ParentCtrl;
        protected const int MaxRetry = 4;
        /// <summary>
        /// When true, the loop ends as soon as the queue yields no item instead of continuing to
        /// poll it.
        /// </summary>
        private bool StopThreadWhenNoJobInQueue = false;
        /// <summary>
        /// Random.Next excludes its upper bound, so the pause after each job lasts 10 to 49 ms.
        /// </summary>
        private const int ShortSleepMin = 10;
        private const int ShortSleepMax = 50;
        /// <summary>
        /// Idle polling of an empty queue waits 100 to 199 ms per pass.
        /// </summary>
        private const int LongSleepMin = 100;
        private const int LongSleepMax = 200;
        /// <summary>
        /// DoThreadJob sets this, so ReportProgress and TerminateThread belong to calls made after
        /// the thread job has started.
        /// </summary>
        private BackgroundWorker Worker = null;

        protected List<JobRegisterControl> ListJobRegister = new List<JobRegisterControl>();
        private GenericThreadQueueControl0000<JobControlType> JobQueue = new GenericThreadQueueControl0000<JobControlType>();

        /// <summary>
        /// Starts signaled so that nothing blocks on it until ReportProgressAndWait resets it.
        /// </summary>
        private ManualResetEvent ManualResetEventCtrl = new ManualResetEvent(true);
        /// <summary>
        /// The interrupt flag is shared between the callers of InterruptJob and the worker thread,
        /// so it is wrapped in MutexedItem.
        /// </summary>
        private MutexedItem<bool> InterruptJobExec = new MutexedItem<bool>();
        /// <summary>
        /// Passed to ThreadManager together with TerminateThread when DoThreadJob registers.
        /// </summary>
        protected int SecondsToTerminate = 3;

        //Constructor
        public GenericThreadControl0000(object ParentCtrl)
        {
            this.ParentCtrl = ParentCtrl;
        }

        /// <summary>
        /// List.Add appends without checking, so registering the same job twice keeps both entries.
        /// </summary>
        protected virtual void RegisterThreadJob(JobRegisterControl JobRegister)
        {
            this.ListJobRegister.Add(JobRegister);
        }

        public void SetStopThreadWhenNoJobInQueue(bool Value)
        {
            this.StopThreadWhenNoJobInQueue = Value;
        }

        //---Queue operations---
        public void AddQueue(JobControlType JobCtrl)
        {
            this.JobQueue.Enqueue(JobCtrl);
        }

        public void ClearQueue()
        {
            this.JobQueue.Clear();
        }

        public int GetQueueJobCount()
        {
            return this.JobQueue.Count;
        }

        //---Thread mutex operation control, when thread is waiting for response---
        public virtual void ReleaseManualResetEvent()
        {
            // ReportProgressAndWait resets the event before it waits, so a Set made while nothing
            // is waiting does not skip a later wait.
            this.ManualResetEventCtrl.Set();        //Release mutex
        }

        //---Job repeat/interrupt operation control---
        protected bool IsInterruptJobPending
        {
            // Jobs poll this to abandon their work early. DoThreadJob clears the flag before and
            // after each job, so an interrupt raised while the worker is idle is discarded.
            get { return this.InterruptJobExec.Value; }
        }

        public virtual void InterruptJob()
        {
            InterruptJobExec.Value = true;
        }

        public virtual void ResetJob()
        {
            this.InterruptJobExec.Value = false;
        }

        //---Thread cancellation control---
        protected bool IsCancelThreadWorkerPending
        {
            get
            {
                // Before DoThreadJob has stored a worker, this counts as cancelled.
                if (this.Worker == null) return true;
                return this.Worker.CancellationPending;
            }
        }

        //---Thread report progress---
        protected void ReportProgressAndWait(int PercentProgress, object UserState)
        {
            try
            {
                System.Threading.Thread.Sleep(0);
                // The event is reset before reporting. If the ProgressChanged handler calls
                // ReleaseManualResetEvent before WaitOne runs, the release is kept and WaitOne
                // returns at once.
                this.ManualResetEventCtrl.Reset();
                this.ReportProgress(PercentProgress, UserState);
                this.ManualResetEventCtrl.WaitOne();
            }
            catch (Exception ex)
            {
                AccessoryLibrary.ShowException(ex);
            }
        }

        protected void ReportProgress(int PercentProgress, object UserState)
        {
            try
            {
                System.Threading.Thread.Sleep(0);
                this.Worker.ReportProgress(PercentProgress, UserState);
            }
            catch (Exception ex)
            {
                AccessoryLibrary.ShowException(ex);
            }
        }

        //---Thread core management---

        protected virtual void TerminateThread()
        {
            // Cancellation is only requested here. A running job finishes unless it checks
            // IsCancelThreadWorkerPending, and the loop exits at its next check.
            if (!this.Worker.CancellationPending) this.Worker.CancelAsync();
        }

        public void DoThreadJob(BackgroundWorker Worker, DoWorkEventArgs e)
        {
            //background worker execute...in thread queue
            this.Worker = Worker;

            //Register job in manager
            ThreadManager.AddThreadControl(
                new ThreadRegisterControl(this.ParentCtrl, this, Worker, TerminateThread, SecondsToTerminate));

            // If the before-loop hook returns false, no job runs, but the queue is still cleared,
            // the after-loop hook still runs and the control is still unregistered.
            if (ExecBeforeThreadLoop(Worker, e) == false)
            {
                //Do nothing
            }
            else
            {
                //Task start
                ResetJob();

                // A single Random supplies the sleep jitter for the whole run.
                System.Random rand = new System.Random();

                while (!Worker.CancellationPending)
                {
                    if (IsCancelThreadWorkerPending) break;

                    // A null result is treated as an empty queue.
                    JobControlType CurrentJobCtrl = this.JobQueue.Dequeue();

                    //Check if first queue is empty
                    if (CurrentJobCtrl == null)
                    {
                        if (StopThreadWhenNoJobInQueue) break;
                        System.Threading.Thread.Sleep(rand.Next(LongSleepMin, LongSleepMax));
                        continue;
                    }
                    else
                    {

                        // Clears any interrupt raised while the loop was idle, so it cannot cancel
                        // the job that is about to start.
                        ResetJob();
                        //Executing thread job
                        ExecThreadJobResult ExecResult = this.ExecThreadJob(CurrentJobCtrl);
                        ResetJob();

                        // Items that implement IDisposable are disposed after execution, so an
                        // enqueued item must not be reused once processed.
                        if (CurrentJobCtrl is IDisposable) (CurrentJobCtrl as IDisposable).Dispose();

                        //Check loop exit status
                        if (ExecResult == ExecThreadJobResult.StopLoop) break;
                        System.Threading.Thread.Sleep(rand.Next(ShortSleepMin, ShortSleepMax));

                    }
                }
            }

            //Clear the queue
            ClearQueue();
     
            // This runs after ClearQueue, so any jobs still queued at exit are discarded rather
            // than executed.
            ExecAfterThreadLoop(Worker,e);
            //Unregister job in manager
            ThreadManager.RemoveThreadControl(this);
        }

        //Executing sequence: background in queue->terminate loop
        protected virtual bool ExecBeforeThreadLoop(BackgroundWorker Worker, DoWorkEventArgs e)
        {
            return true;
        }

        protected enum ExecThreadJobResult
        {
            StayInLoop,
            StopLoop,
        }

        /// <summary>
        /// The default keeps the loop running and does nothing with the item.
        /// </summary>
        protected virtual ExecThreadJobResult ExecThreadJob(JobControlType JobCtrl)
        {
            return ExecThreadJobResult.StayInLoop;
        }

        //Executing sequence: background in queue->terminate loop
        protected virtual void ExecAfterThreadLoop(BackgroundWorker Worker, DoWorkEventArgs e)
        {
            //Do nothing
            return;
        }

        //Structure for register function pointer
        protected struct JobRegisterControl
        {
            /// <summary>
            /// The job kind that this entry pairs with the delegate that carries out the job.
            /// </summary>
            public JobType JobToDo;
            public DelegateThreadJobExec DelegateThreadJob;
      
            public JobRegisterControl(JobType JobToDo, DelegateThreadJobExec DelegateThreadJob)
            {
                this.JobToDo = JobToDo;
                this.DelegateThreadJob = DelegateThreadJob;
            }
        }

        //Function pointer
        protected delegate bool DelegateThreadJobExec(JobControlType JobCtrl);
    }
}

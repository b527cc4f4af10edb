/*
 * Runs queued jobs on a background worker and mirrors their progress as text in a WinForms text
 * box. ExecThreadJob takes each job, optionally clears the box and prints a header, reports
 * Processing, then passes the job to ExecThreadJobItem. ExecThreadJobItem either runs the
 * registered handler for the job type or walks a sequential list of sub jobs recursively. Status
 * changes go out through ReportProgressAndWait, and text reaches the box only through BeginInvoke,
 * so the UI thread does the drawing. The box comes from the worker argument in
 * ExecBeforeThreadLoop, and display output before that is dropped.
 */
#region Using directives
using ClassLibraryBase;
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Windows.Forms;

#endregion

namespace ClassLibraryGenericDevice
{
    public class BkGrndMsgThread0010 : GenericThreadControl0000<ThreadJobType, ThreadJobControl>, InterfaceThreadControl<ThreadJobControl>
    {
        /// <summary>
        /// Null until ExecBeforeThreadLoop sets it; while null, SendToDisplay and ClearDisplay do
        /// nothing.
        /// </summary>
        private TextBoxBase DisplayCtrl;
        /// <summary>
        /// Once the box holds more than this many characters, the next append first cuts it to
        /// roughly the text after its midpoint.
        /// </summary>
        private const int MaxTextLength = 4096;

        public BkGrndMsgThread0010(object ParentCtrl) : base(ParentCtrl)
        {
            this.RegisterThreadJob(new JobRegisterControl(ThreadJobType.JobMarker, this.JobMarker));
            this.RegisterThreadJob(new JobRegisterControl(ThreadJobType.ClearQueue, this.ClearQueue));

            this.ExecDelegateSendToTextEdit = new DelegateSendToTextEdit(this.ExecSendToTextEdit);
            this.ExecDelegateClearTextEdit = new DelegateClearTextEdit(this.ExecClearText);
        }

        /// <summary>
        /// Removes the first entry already registered for the same job type before adding the new
        /// one. A later registration, such as one from a subclass constructor, therefore replaces
        /// the earlier handler instead of sitting behind it, which matters because
        /// ExecThreadJobItem runs only the first match.
        /// </summary>
        protected sealed override void RegisterThreadJob(JobRegisterControl JobRegister)
        {
            int ExistingIndex = -1;
            for (int Counter = 0; Counter < this.ListJobRegister.Count; Counter++)
            {
                if (this.ListJobRegister[Counter].JobToDo == JobRegister.JobToDo)
                {
                    ExistingIndex = Counter;
                    break;
                }
            }

            if (ExistingIndex >= 0)
            {
                this.ListJobRegister.RemoveAt(ExistingIndex);
            }

            base.RegisterThreadJob(JobRegister);
        }

        /// <summary>
        /// Succeeds without doing anything, so a marker job yields only the header, timing and
        /// status reports that ExecThreadJob adds around every job.
        /// </summary>
        protected virtual bool JobMarker(ThreadJobControl JobCtrl)
        {
            return true;
        }

        protected virtual bool ClearQueue(ThreadJobControl JobCtrl)
        {
            base.ClearQueue();
            return true;
        }

        #region Display Thread
        private delegate void DelegateSendToTextEdit(string Data);
        private DelegateSendToTextEdit ExecDelegateSendToTextEdit;

        private delegate void DelegateClearTextEdit();
        private DelegateClearTextEdit ExecDelegateClearTextEdit;

        private void ExecClearText()
        {
            this.DisplayCtrl.Clear();
        }

        /// <summary>
        /// Callable from the worker thread. BeginInvoke needs a created window handle, so the call
        /// is skipped while the box is null or has no handle, and the clear is queued rather than
        /// awaited.
        /// </summary>
        protected void ClearDisplay()
        {
            if (this.DisplayCtrl != null && this.DisplayCtrl.IsHandleCreated == true)
            {
                this.DisplayCtrl.BeginInvoke(this.ExecDelegateClearTextEdit);
            }
        }

        /// <summary>
        /// Runs on the UI thread. Past MaxTextLength it keeps the text after the midpoint, then
        /// drops everything up to the later of the first CR and first LF, so the kept text starts
        /// on a fresh line. Example: with 5000 characters the remainder from index 2048 is 2952
        /// long; with CR at 10 and LF at 11 it keeps the remainder from 12 on. With no line break,
        /// or one that is the last character, nothing is cut but the append still happens.
        /// </summary>
        private void ExecSendToTextEdit(string Data)
        {
            if (this.DisplayCtrl.Text.Length > MaxTextLength)
            {
                string RemainString = this.DisplayCtrl.Text.Substring(MaxTextLength / 2);
                int IndexCr = RemainString.IndexOf('\r');
                int IndexLf = RemainString.IndexOf('\n');
                // Max rather than Min steps over a CR LF pair as a whole; if only one kind occurs,
                // the other's -1 loses.
                int Index = Math.Max(IndexCr, IndexLf);

                if (Index >= 0 && Index + 1 < RemainString.Length)
                {
                    this.DisplayCtrl.Text = RemainString.Substring(Index + 1);
                }
            }

            this.DisplayCtrl.AppendText(Data);
            NativeDllImport.VScrollBottom(this.DisplayCtrl);
        }

        /// <summary>
        /// Queues text for the UI thread without waiting, under the same null and handle checks as
        /// ClearDisplay.
        /// </summary>
        protected void SendToDisplay(string Data)
        {
            if (this.DisplayCtrl != null && this.DisplayCtrl.IsHandleCreated == true)
            {
                this.DisplayCtrl.BeginInvoke(this.ExecDelegateSendToTextEdit, Data);
            }
        }

        /// <summary>
        /// Takes the display box from the worker argument, either a TextBoxBase itself or one
        /// carried in MsgDisplayThreadArgumentControl. Any other argument, or a failed base setup,
        /// leaves DisplayCtrl unchanged.
        /// </summary>
        protected override bool ExecBeforeThreadLoop(BackgroundWorker Worker, DoWorkEventArgs e)
        {
            bool Res = base.ExecBeforeThreadLoop(Worker, e);

            if (Res == true)
            {
                if (e.Argument is TextBoxBase)
                {
                    this.DisplayCtrl = e.Argument as TextBoxBase;
                    return Res;
                }
                else if (e.Argument is MsgDisplayThreadArgumentControl)
                {
                    MsgDisplayThreadArgumentControl ArgCtrl = e.Argument as MsgDisplayThreadArgumentControl;
                    this.DisplayCtrl = ArgCtrl.DisplayCtrl;
                }
            }

            return Res;
        }
        #endregion

        #region  Execute Job
        /// <summary>
        /// Runs one job and sets its JobStatus. A plain job goes to the first registered entry with
        /// a matching type and non-null delegate; with no match it returns false and leaves
        /// JobStatus untouched. A SequentialJobList recurses into each sub job, so lists may nest.
        /// </summary>
        private bool ExecThreadJobItem(ThreadJobControl JobCtrl)
        {
            bool Res = false;
            ThreadJobType JobToDo = JobCtrl.JobToDo;

            if (JobToDo == ThreadJobType.SequentialJobList)
            {
                if (JobCtrl.SequentialJob.JobList != null)
                {
                    Res = true;
                    bool PrevJobResult = true; //First Job PrevJobResult = true

                    for (int Counter = 0; Counter < JobCtrl.SequentialJob.JobList.Count; Counter++)
                    {
                        // Cancel or interrupt ends the list at once and fails it, though a parent
                        // KeyJob below can still override that.
                        if (this.IsCancelThreadWorkerPending == true || this.IsInterruptJobPending == true)
                        {
                            Res = false;
                            break;
                        }

                        ThreadJobControl SubJob = JobCtrl.SequentialJob.JobList[Counter];

                        // A sub job runs after a success, or regardless if it does not need the
                        // previous one done; skipped jobs keep PrevJobResult from the last job
                        // that ran.
                        bool DoJob = PrevJobResult == true || SubJob.SequentialJob.RequirePreviousJobDone == false;

                        // If the named KeyJob appears earlier in this list, its Done status alone
                        // decides, replacing the previous-result rule; a KeyJob not found earlier
                        // has no effect.
                        if (SubJob.SequentialJob.KeyJob != null)
                        {
                            for (int CounterTest = 0; CounterTest < Counter; CounterTest++)
                            {
                                if (JobCtrl.SequentialJob.JobList[CounterTest].Equals(SubJob.SequentialJob.KeyJob))
                                {
                                    DoJob = SubJob.SequentialJob.KeyJob.JobStatus == ThreadJobStatusType.Done;
                                    break;
                                }
                            }
                        }

                        if (DoJob == true)
                        {
                            this.ReportProgressAndWait(0, new ThreadResultControl(SubJob.JobToDo, ThreadJobStatusType.Processing, SubJob));
                            PrevJobResult = ExecThreadJobItem(SubJob);

                            if (PrevJobResult == true)
                            {
                                SubJob.JobStatus = ThreadJobStatusType.Done;
                            }
                            else
                            {
                                SubJob.JobStatus = ThreadJobStatusType.Failed;
                            }

                            this.ReportProgressAndWait(0, new ThreadResultControl(SubJob.JobToDo, SubJob.JobStatus, SubJob));

                            if (SubJob.ReportMessage == true)
                            {
                                this.ReportProgressAndWait(0, new ThreadResultControl(SubJob.JobToDo, ThreadJobStatusType.Message, SubJob));
                            }
                        }

                        // Skipped jobs also fold in PrevJobResult. Example: A fails, B needs the
                        // previous job and is skipped, C does not and succeeds, giving true &
                        // false & false & true = false.
                        Res &= PrevJobResult;
                    }
                }

                // A list with its own KeyJob takes its outcome only from that key job's status,
                // overriding the combined sub job result. Without one, a null JobList leaves Res
                // false and the list fails.
                if (JobCtrl.SequentialJob.KeyJob != null)
                {
                    if (JobCtrl.SequentialJob.KeyJob.JobStatus == ThreadJobStatusType.Done)
                    {
                        JobCtrl.JobStatus = ThreadJobStatusType.Done;
                        Res = true;
                    }
                    else
                    {
                        JobCtrl.JobStatus = ThreadJobStatusType.Failed;
                        Res = false;
                    }
                }
                else
                {
                    if (Res == true)
                    {
                        JobCtrl.JobStatus = ThreadJobStatusType.Done;
                    }
                    else
                    {
                        JobCtrl.JobStatus = ThreadJobStatusType.Failed;
                    }
                }
            }
            else
            {
                foreach (JobRegisterControl ListCtrl in this.ListJobRegister)
                {
                    if (ListCtrl.JobToDo == JobCtrl.JobToDo && ListCtrl.DelegateThreadJob != null)
                    {
                        Res = ListCtrl.DelegateThreadJob(JobCtrl);

                        if (Res == true)
                        {
                            JobCtrl.JobStatus = ThreadJobStatusType.Done;
                            break;
                        }
                        else
                        {
                            JobCtrl.JobStatus = ThreadJobStatusType.Failed;
                            break;
                        }
                    }
                }
            }

            return Res;
        }

        /// <summary>
        /// Handles one dequeued job with timing and display output around it. StopThreadLoop is
        /// answered with Done and StopLoop without running any handler or the closing ResetJob;
        /// every other job returns StayInLoop.
        /// </summary>
        protected sealed override ExecThreadJobResult ExecThreadJob(ThreadJobControl JobCtrl)
        {
            ResetJob();

            if (JobCtrl.ClearDisplay == true)
            {
                this.ClearDisplay();
            }

            if (JobCtrl.ShowMessage == true)
            {
                if (JobCtrl.JobToDo == ThreadJobType.SequentialJobList)
                {
                    this.SendToDisplay(CtrlString.LF + "[" + JobCtrl.SequentialJob.JobName + "]");
                }
                else
                {
                    this.SendToDisplay(CtrlString.LF + "[" + JobCtrl.JobName + "]");
                }
            }
            this.ReportProgressAndWait(0, new ThreadResultControl(JobCtrl.JobToDo, ThreadJobStatusType.Processing, JobCtrl));

            if (JobCtrl.JobToDo == ThreadJobType.StopThreadLoop)
            {
                this.ReportProgressAndWait(0, new ThreadResultControl(ThreadJobType.StopThreadLoop, ThreadJobStatusType.Done, JobCtrl));
                return ExecThreadJobResult.StopLoop;
            }

            Stopwatch StpW = new Stopwatch();
            StpW.Reset();
            StpW.Start();
            
            bool Res = ExecThreadJobItem(JobCtrl);

            StpW.Stop();
            if (Res == true)
            {
                if (JobCtrl.ShowMessage == true)
                {
                    if (JobCtrl.JobToDo == ThreadJobType.SequentialJobList)
                    {
                        this.SendToDisplay(CtrlString.LF + "[" + JobCtrl.SequentialJob.JobName + "].." + ThreadJobStatusType.Done.ToString());
                    }
                    else
                    {
                        this.SendToDisplay(CtrlString.LF + "[" + JobCtrl.JobName + "].." + ThreadJobStatusType.Done.ToString());
                    }
                    // Elapsed time prints as mm:ss.fff from the Minutes, Seconds and Milliseconds
                    // parts; 75.5 s prints (01:15.500), and whole hours are not shown.
                    this.SendToDisplay("(" + StpW.Elapsed.Minutes.ToString("00") + ":" + StpW.Elapsed.Seconds.ToString("00") + CtrlString.DOT + StpW.Elapsed.Milliseconds.ToString("000") + ")" + CtrlString.LF);
                }
                this.ReportProgressAndWait(0, new ThreadResultControl(JobCtrl.JobToDo, ThreadJobStatusType.Done, JobCtrl));
            }
            else
            {
                if (JobCtrl.ShowMessage == true)
                {
                    if (JobCtrl.JobToDo == ThreadJobType.SequentialJobList)
                    {
                        this.SendToDisplay(CtrlString.LF + "[" + JobCtrl.SequentialJob.JobName + "].." + ThreadJobStatusType.Failed.ToString());
                    }
                    else
                    {
                        this.SendToDisplay(CtrlString.LF + "[" + JobCtrl.JobName + "].." + ThreadJobStatusType.Failed.ToString());
                    }
                    this.SendToDisplay("(" + StpW.Elapsed.Minutes.ToString("00") + ":" + StpW.Elapsed.Seconds.ToString("00") + CtrlString.DOT + StpW.Elapsed.Milliseconds.ToString("000") + ")" + CtrlString.LF);
                }
                this.ReportProgressAndWait(0, new ThreadResultControl(JobCtrl.JobToDo, ThreadJobStatusType.Failed, JobCtrl));
            }

            if (JobCtrl.ReportMessage == true)
            {
                this.ReportProgressAndWait(0, new ThreadResultControl(JobCtrl.JobToDo, ThreadJobStatusType.Message, JobCtrl));
            }

            ResetJob();
            return ExecThreadJobResult.StayInLoop;
        }
        #endregion
    }
}

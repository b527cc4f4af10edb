/*
 * Runs database jobs for a station on a BackgroundWorker and hands their results back through
 * progress events. DataBaseDevice0010 queues each job with AddQueue and starts the worker when it
 * is idle, packing the system and station data sets into a DataSetPairType. Subclasses supply the
 * thread control and the station data set through two virtual hooks. On the worker,
 * DataBaseThread0010 takes that pair from the DoWork argument, looks each job type up among the
 * handlers its constructor registers, and reports Done or Failed with ReportProgressAndWait. The
 * component turns each report into a virtual hook call and an event, then releases the worker;
 * when the worker completes, the thread control and both data sets are disposed and cleared.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

using ClassLibraryBase;

namespace ClassLibraryGenericDevice
{
    /// <summary>
    /// Owns the worker and thread control for one station. While the worker is busy the station
    /// code cannot change, and new jobs go straight into the running queue.
    /// </summary>
    public class DataBaseDevice0010 : Component
    {
        /// <summary>
        /// Handed to the worker as a DataSetPairType when it starts; subclasses create them, and
        /// Release_Object disposes and clears them after each run.
        /// </summary>
        protected InterfaceDataBaseDataSet<DataBaseThreadJobControl> SystemDataSet = null;
        protected InterfaceDataBaseDataSet<DataBaseThreadJobControl> StationDataSet = null;
        /// <summary>
        /// Assigned by a CreateDefaultThreadControl override. It is null until the first AddQueue
        /// and again after each run completes, which JobCount treats as zero jobs.
        /// </summary>
        protected InterfaceThreadControl <DataBaseThreadJobControl> ThreadCtrl = null;

        private IContainer components = null;
        /// <summary>
        /// Created in InitializeComponent by both constructors, so IsBackGroundThreadRunning can
        /// read IsBusy at any time.
        /// </summary>
        private BackgroundWorker BackGroundWorkerCtrl;

        private string _StationCode = string.Empty;


        public DataBaseDevice0010()
        {
            InitializeComponent();
        }

        public DataBaseDevice0010(IContainer container)
        {
            ///
            /// Required for Windows.Forms Class Composition Designer support
            ///
            container.Add(this);

            InitializeComponent();
        }

        public string StationCode
        {
            get
            {
                return (_StationCode);
            }
            set
            {
                // A running worker holds the data sets it was started with, so the code is kept
                // and the user is told instead.
                if (IsBackGroundThreadRunning == true)
                {
                    MessageBox.Show("Previous DataBase " + "Thread NOT Terminated yet" + CtrlString.LF + "Station NOT Changed",
                                     "BackGround Thread", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                }
                else
                {
                    // Setting the same code again neither stores nor rebuilds anything; setting
                    // "A" and then "A" again calls CreateStationDataSet once.
                    if (StationCode != value)
                    {
                        _StationCode = value;
                        // The field is stored first so the override can read the new StationCode.
                        CreateStationDataSet();
                    }
                }
            }
        }

        /// <summary>
        /// Disposes each of the three objects that implements IDisposable, thread control first. It
        /// then sets all three fields to null whether or not they were disposed; called from
        /// RunWorkerCompleted.
        /// </summary>
        protected void Release_Object()
        {
            if ((ThreadCtrl != null) && (ThreadCtrl is IDisposable))
                (ThreadCtrl as IDisposable).Dispose();

            if ((SystemDataSet != null) && (SystemDataSet is IDisposable))
                (SystemDataSet as IDisposable).Dispose();

            if ((StationDataSet != null) && (StationDataSet is IDisposable))
                (StationDataSet as IDisposable).Dispose();

            SystemDataSet = null;
            StationDataSet = null;
            ThreadCtrl = null;
        }

        /// <summary>
        /// Expected to assign ThreadCtrl. AddQueue calls it before every new worker run, and no run
        /// starts while ThreadCtrl stays null.
        /// </summary>
        protected virtual void CreateDefaultThreadControl()
        {
            // Create Actual Worker thread for the database
        }

        /// <summary>
        /// Called by the StationCode setter after a new code is stored; expected to build
        /// StationDataSet for that code.
        /// </summary>
        protected virtual void CreateStationDataSet()
        {
            //
            // Determined by "Code" stored in this component Property
            //
        }

        /// <summary>
        /// Starts the worker only when it is idle, so jobs queued during a run join that run's
        /// queue instead of starting a second one.
        /// </summary>
        protected void AddQueue(DataBaseThreadJobControl JobItem)
        {
            if (IsBackGroundThreadRunning == false)
            {
                CreateDefaultThreadControl();
                // A setup that failed, and was shown, leaves no thread control: the job is not run.
                if (ThreadCtrl == null)
                    return;

                // RunWorkerAsync returns at once. DoWork runs on a pool thread and receives the
                // pair as e.Argument, with both data sets as they stand at this moment.
                BackGroundWorkerCtrl.RunWorkerAsync(
                        new DataSetPairType(SystemDataSet, StationDataSet));
            }

            // Stamping and queueing happen after RunWorkerAsync, so the worker may already be in
            // its loop when this first job arrives.
            JobItem.TimeAddInQueue = DateTime.Now;
            ThreadCtrl.AddQueue(JobItem);
        }

        public int JobCount
        {
            get
            {
                // Zero when no thread control exists, which is before the first run or after a run
                // completes.
                return ((ThreadCtrl == null) ? 0 : ThreadCtrl.GetQueueJobCount());
            }
        }

        public bool IsBackGroundThreadRunning
        {
            get
            {
                return (BackGroundWorkerCtrl.IsBusy);
            }
        }

        protected void InterruptJob()
        {
            // Forwarded only during a run; when the worker is idle the call does nothing.
            if (IsBackGroundThreadRunning == true)
                ThreadCtrl.InterruptJob();
        }


        #region BackGround Thread Event Handling

        /// <summary>
        /// Handlers run on thread-pool threads through BeginInvoke and are not waited for, so they
        /// may still be running when the loop starts, and they must not touch UI controls directly.
        /// </summary>
        public event EventHandler OnThreadStarted;

        private void BackGroundWorkerCtrl_DoWork(object sender, DoWorkEventArgs e)
        {
            // DoThreadJob runs the whole job loop, so OnThreadStarted is raised before the loop
            // starts, once per subscriber.
            if (OnThreadStarted != null)
                foreach (EventHandler Handler in OnThreadStarted.GetInvocationList())
                    Handler.BeginInvoke(this, new EventArgs(), null, null);

            // Runs the job loop and blocks until it ends. e.Argument carries the pair from
            // AddQueue, which DataBaseThread0010's ExecBeforeThreadLoop reads.
            ThreadCtrl.DoThreadJob(BackGroundWorkerCtrl, e);
        }

        /// <summary>
        /// Raised after Release_Object, so handlers already see JobCount as zero.
        /// </summary>
        public event EventHandler OnThreadTerminated;

        private void BackGroundWorkerCtrl_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // Disposal comes before the event, and the next AddQueue builds a new thread control
            // through CreateDefaultThreadControl.
            Release_Object();

            if (OnThreadTerminated != null)
                OnThreadTerminated(this, new EventArgs());
        }

        /// <summary>
        /// OnMessageAvailable carries Message reports, and OnJobStatusAvailable carries Processing,
        /// Done and Failed reports; each is raised after its virtual hook.
        /// </summary>
        public event EventHandler<DataBaseThreadResultControl> OnMessageAvailable;
        public event EventHandler<DataBaseThreadResultControl> OnJobStatusAvailable;

        /// <summary>
        /// Runs on the synchronization context of the thread that called RunWorkerAsync, one report
        /// at a time.
        /// </summary>
        private void BackGroundWorkerCtrl_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            try
            {
                // A UserState that is not a DataBaseThreadResultControl gives null here, so the
                // switch throws and the catch shows the exception. Statuses outside the four cases
                // are ignored.
                DataBaseThreadResultControl ResultCtrl = e.UserState as DataBaseThreadResultControl;

                switch (ResultCtrl.JobStatus)
                {
                    case ThreadJobStatusType.Processing:
                        // The virtual hook runs before subscribers, so a subclass updates its own
                        // state first.
                        ExecWhenJobProcessing(ResultCtrl);
                        if (OnJobStatusAvailable != null)
                            OnJobStatusAvailable(this, ResultCtrl);
                        break;

                    case ThreadJobStatusType.Done:
                        ExecWhenJobDone(ResultCtrl);
                        if (OnJobStatusAvailable != null)
                            OnJobStatusAvailable(this, ResultCtrl);
                        break;

                    case ThreadJobStatusType.Failed:
                        ExecWhenJobFailed(ResultCtrl);
                        if (OnJobStatusAvailable != null)
                            OnJobStatusAvailable(this, ResultCtrl);
                        break;

                    case ThreadJobStatusType.Message:
                        ExecWhenMessageAvailable(ResultCtrl);
                        if (OnMessageAvailable != null)
                            OnMessageAvailable(this, ResultCtrl);
                        break;
                }
            }
            catch (Exception exception)
            {
                // An exception from a hook or subscriber is shown to the user rather than passed
                // back to the worker.
                AccessoryLibrary.ShowException(exception);
            }

            finally
            {
                // Sits in finally so the release happens on every path, including exceptions and
                // ignored statuses; it pairs with the ReportProgressAndWait calls in
                // DataBaseThread0010.
                ThreadCtrl.ReleaseManualResetEvent();
            }
        }

        protected virtual void ExecWhenJobProcessing(DataBaseThreadResultControl ResultInfo)
        {
            // Operations while Thread Loop Executing
        }

        /// <summary>
        /// Also reached by the Done report that ExecThreadJob sends for StopThreadLoop.
        /// </summary>
        protected virtual void ExecWhenJobDone(DataBaseThreadResultControl ResultInfo)
        {
            // Operations after Thread Loop Executing and Very Job Done
        }

        /// <summary>
        /// Reached when a registered handler returns false, or when no handler is registered for
        /// the job type.
        /// </summary>
        protected virtual void ExecWhenJobFailed(DataBaseThreadResultControl ResultInfo)
        {
            // Operations after Thread Loop Executing and Job Failed
        }

        protected virtual void ExecWhenMessageAvailable(DataBaseThreadResultControl ResultInfo)
        {
            // Operations after Available
        }
        #endregion


        #region Component Designer generated code

        /// <summary>
        /// Only the designer container is disposed here; the thread control and data sets are
        /// released by Release_Object when a run completes.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Progress reporting must be on for the ProgressChanged path to work, because
        /// BackgroundWorker.ReportProgress throws InvalidOperationException when it is off.
        /// </summary>
        private void InitializeComponent()
        {
            this.BackGroundWorkerCtrl = new BackgroundWorker();
            this.BackGroundWorkerCtrl.WorkerReportsProgress = true;
            this.BackGroundWorkerCtrl.WorkerSupportsCancellation = true;
            this.BackGroundWorkerCtrl.DoWork += new DoWorkEventHandler(this.BackGroundWorkerCtrl_DoWork);
            this.BackGroundWorkerCtrl.RunWorkerCompleted += new RunWorkerCompletedEventHandler(this.BackGroundWorkerCtrl_RunWorkerCompleted);
            this.BackGroundWorkerCtrl.ProgressChanged += new ProgressChangedEventHandler(this.BackGroundWorkerCtrl_ProgressChanged);
        }
        #endregion
    }


    #region Supporting Class

    /// <summary>
    /// Carries both data sets as the single argument RunWorkerAsync accepts; the constructor sets
    /// both public fields.
    /// </summary>
    public class DataSetPairType
    {
        public InterfaceDataBaseDataSet<DataBaseThreadJobControl> SystemDataSet;
        public InterfaceDataBaseDataSet<DataBaseThreadJobControl> StationDataSet;

        public DataSetPairType(InterfaceDataBaseDataSet<DataBaseThreadJobControl> SystemDataSet,
                               InterfaceDataBaseDataSet<DataBaseThreadJobControl> StationDataSet)
        {
            this.SystemDataSet = SystemDataSet;
            this.StationDataSet = StationDataSet;
        }
    }
    #endregion


    #region DataBase StoreData Thread Control

    /// <summary>
    /// Maps each DataBaseThreadJobType to one abstract operation, runs it on the worker and reports
    /// its outcome; subclasses implement the operations against the assigned data sets.
    /// </summary>
    public abstract class DataBaseThread0010 : GenericThreadControl0000<DataBaseThreadJobType, DataBaseThreadJobControl>,
                                               InterfaceThreadControl<DataBaseThreadJobControl>
    {
        /// <summary>
        /// Filled from the DoWork argument before the loop starts; null until then.
        /// </summary>
        protected InterfaceDataBaseDataSet<DataBaseThreadJobControl> SystemDataSet = null;
        protected InterfaceDataBaseDataSet<DataBaseThreadJobControl> StationDataSet = null;


        public DataBaseThread0010(object ParentCtrl)
            : base(ParentCtrl)
        {
            // Registration decides dispatch: Station, Event and Queue jobs go to the system-table
            // operations, and per-station records go to the station-table ones.
            RegisterThreadJob(new JobRegisterControl(DataBaseThreadJobType.PushStation, PushSystemTable));
            RegisterThreadJob(new JobRegisterControl(DataBaseThreadJobType.PushEvent, PushSystemTable));
            RegisterThreadJob(new JobRegisterControl(DataBaseThreadJobType.PushQueue, PushSystemTable));
            RegisterThreadJob(new JobRegisterControl(DataBaseThreadJobType.PushChannelDef, PushStationTable));
            RegisterThreadJob(new JobRegisterControl(DataBaseThreadJobType.PushDailyRec, PushStationTable));
            RegisterThreadJob(new JobRegisterControl(DataBaseThreadJobType.PushHourlyRec, PushStationTable));
            RegisterThreadJob(new JobRegisterControl(DataBaseThreadJobType.PushAuxRec, PushStationTable));
            RegisterThreadJob(new JobRegisterControl(DataBaseThreadJobType.PushCalibrateRec, PushStationTable));
            RegisterThreadJob(new JobRegisterControl(DataBaseThreadJobType.PushAlarmRec, PushStationTable));

            RegisterThreadJob(new JobRegisterControl(DataBaseThreadJobType.PopStation, PopSystemTable));
            RegisterThreadJob(new JobRegisterControl(DataBaseThreadJobType.PopEvent, PopSystemTable));
            RegisterThreadJob(new JobRegisterControl(DataBaseThreadJobType.PopQueue, PopSystemTable));
            RegisterThreadJob(new JobRegisterControl(DataBaseThreadJobType.PopChannelDef, PopStationTable));
            RegisterThreadJob(new JobRegisterControl(DataBaseThreadJobType.PopDailyRec, PopStationTable));
            RegisterThreadJob(new JobRegisterControl(DataBaseThreadJobType.PopHourlyRec, PopStationTable));
            RegisterThreadJob(new JobRegisterControl(DataBaseThreadJobType.PopAuxRec, PopStationTable));
            RegisterThreadJob(new JobRegisterControl(DataBaseThreadJobType.PopCalibrateRec, PopStationTable));
            RegisterThreadJob(new JobRegisterControl(DataBaseThreadJobType.PopAlarmRec, PopStationTable));
            RegisterThreadJob(new JobRegisterControl(DataBaseThreadJobType.PopMultiChannelDaily, PopStationTable));
            RegisterThreadJob(new JobRegisterControl(DataBaseThreadJobType.PopMultiChannelHourly, PopStationTable));
            RegisterThreadJob(new JobRegisterControl(DataBaseThreadJobType.PopMultiChannelAux, PopStationTable));

            RegisterThreadJob(new JobRegisterControl(DataBaseThreadJobType.SearchChannelDef, SearchStationTable));
            RegisterThreadJob(new JobRegisterControl(DataBaseThreadJobType.SearchDailyRec, SearchStationTable));
            RegisterThreadJob(new JobRegisterControl(DataBaseThreadJobType.SearchHourlyRec, SearchStationTable));
            RegisterThreadJob(new JobRegisterControl(DataBaseThreadJobType.SearchAuxRec, SearchStationTable));
            RegisterThreadJob(new JobRegisterControl(DataBaseThreadJobType.SearchCalibrateRec, SearchStationTable));
            RegisterThreadJob(new JobRegisterControl(DataBaseThreadJobType.SearchAlarmRec, SearchStationTable));
            RegisterThreadJob(new JobRegisterControl(DataBaseThreadJobType.SearchMultiDailyRec, SearchStationTable));
            RegisterThreadJob(new JobRegisterControl(DataBaseThreadJobType.SearchMultiHourlyRec, SearchStationTable));
            RegisterThreadJob(new JobRegisterControl(DataBaseThreadJobType.SearchMultiAuxRec, SearchStationTable));

            RegisterThreadJob(new JobRegisterControl(DataBaseThreadJobType.ValidateStation, ValidateSystemTable));
            RegisterThreadJob(new JobRegisterControl(DataBaseThreadJobType.ValidateEvent, ValidateSystemTable));
            RegisterThreadJob(new JobRegisterControl(DataBaseThreadJobType.ValidateQueue, ValidateSystemTable));
            RegisterThreadJob(new JobRegisterControl(DataBaseThreadJobType.ValidateChannelDef, ValidateStationTable));
            RegisterThreadJob(new JobRegisterControl(DataBaseThreadJobType.ValidateDailyRec, ValidateStationTable));
            RegisterThreadJob(new JobRegisterControl(DataBaseThreadJobType.ValidateHourlyRec, ValidateStationTable));
            RegisterThreadJob(new JobRegisterControl(DataBaseThreadJobType.ValidateAuxRec, ValidateStationTable));
            RegisterThreadJob(new JobRegisterControl(DataBaseThreadJobType.ValidateCalibrateRec, ValidateStationTable));
            RegisterThreadJob(new JobRegisterControl(DataBaseThreadJobType.ValidateAlarmRec, ValidateStationTable));

            RegisterThreadJob(new JobRegisterControl(DataBaseThreadJobType.Parsing, Parsing));
            RegisterThreadJob(new JobRegisterControl(DataBaseThreadJobType.ExecAverage, ExecAverage));
        }


        protected sealed override bool ExecBeforeThreadLoop(System.ComponentModel.BackgroundWorker Worker, DoWorkEventArgs e)
        {
            // The data sets are assigned only when the base setup succeeds.
            bool Result = base.ExecBeforeThreadLoop(Worker, e);

            if (Result == true)
            {
                try
                {
                    // If e.Argument is not a DataSetPairType the cast gives null and AssignDataSet
                    // throws; the exception is shown and the setup returns false.
                    AssignDataSet(e.Argument as DataSetPairType);
                    Result = true;
                }
                catch (Exception Ex)
                {
                    AccessoryLibrary.ShowException(Ex);
                    Result = false;
                }
            }
            return (Result);
        }

        /// <summary>
        /// Copies both references; a null pair throws NullReferenceException.
        /// </summary>
        public void AssignDataSet(DataSetPairType DataSetPair)
        {
            SystemDataSet = DataSetPair.SystemDataSet;
            StationDataSet = DataSetPair.StationDataSet;
        }

        protected override ExecThreadJobResult ExecThreadJob(DataBaseThreadJobControl JobCtrl)
        {
            //
            // JobCtrl MUST be assigned before calling this function
            //
            ResetJob();

            bool Result = false;

            // StopThreadLoop is handled before the lookup: it reports Done and ends the loop
            // without calling any registered handler.
            switch (JobCtrl.JobToDo)
            {
                case DataBaseThreadJobType.StopThreadLoop:
                    ReportProgressAndWait(0, new DataBaseThreadResultControl(DataBaseThreadJobType.StopThreadLoop,
                                                                      ThreadJobStatusType.Done, JobCtrl));
                    return ExecThreadJobResult.StopLoop;
            }

            // Only the first entry whose type matches and whose delegate is set runs. If none
            // matches, Result stays false and the job is reported as Failed.
            foreach (JobRegisterControl RegisterCtrl in ListJobRegister)
            {
                if ((RegisterCtrl.JobToDo == JobCtrl.JobToDo) && (RegisterCtrl.DelegateThreadJob != null))
                {
                    Result = RegisterCtrl.DelegateThreadJob(JobCtrl);
                    break;
                }
            }


            // Example: PushDailyRec runs PushStationTable. A true result with
            // OnlyReportFailedMessage false sends Done, a true result with the flag set sends
            // nothing, and false always sends Failed.
            if ((Result == true) && (JobCtrl.OnlyReportFailedMessage == false))
            {
                ReportProgressAndWait(0, new DataBaseThreadResultControl(JobCtrl.JobToDo,
                                                                            ThreadJobStatusType.Done, JobCtrl));
            }
            else if (Result == false)
            {
                ReportProgressAndWait(0, new DataBaseThreadResultControl(JobCtrl.JobToDo,
                                                                     ThreadJobStatusType.Failed, JobCtrl));
            }

            // ResetJob runs at both ends of every job except StopThreadLoop, which returns before
            // this second call.
            ResetJob();

            // Every job other than StopThreadLoop keeps the loop running, whether it succeeded or
            // failed.
            return (ExecThreadJobResult.StayInLoop);
        }


        /// <summary>
        /// Each operation returns true on success; false makes ExecThreadJob report Failed.
        /// </summary>
        protected abstract bool PushSystemTable(DataBaseThreadJobControl JobCtrl);
        protected abstract bool PushStationTable(DataBaseThreadJobControl JobCtrl);
        protected abstract bool PopSystemTable(DataBaseThreadJobControl JobCtrl);
        protected abstract bool PopStationTable(DataBaseThreadJobControl JobCtrl);
        protected abstract bool SearchSystemTable(DataBaseThreadJobControl JobCtrl);
        protected abstract bool SearchStationTable(DataBaseThreadJobControl JobCtrl);
        protected abstract bool ValidateSystemTable(DataBaseThreadJobControl JobCtrl);
        protected abstract bool ValidateStationTable(DataBaseThreadJobControl JobCtrl);
        protected abstract bool ExecAverage(DataBaseThreadJobControl JobCtrl);
        protected abstract bool Parsing(DataBaseThreadJobControl JobCtrl);
    }
    #endregion
}

/*
 * Sets up and serves the table controls of an MS SQL system data set. CreateDataTableControl
 * connects, builds six table controls over the shared connection and dataset, prepares each in a
 * fixed chain and preloads the station table, recording success in DataTableControlCreated.
 * ReleaseDataTableControl disposes them and clears that flag. PopDataTable and PushDataTable
 * answer only while the flag is true and dispatch on the job type carried in
 * DataBaseThreadJobControl, while search and validate go straight to the base class.
 */
using ClassLibraryGenericDataBase;
using System;
using System.Data;

namespace ClassLibraryGenericDevice
{
    public class DortevikMsSqlSystemDataSet0030 : MsSqlSystemDataSet0020
    {
        //
        // constructors
        //
        public DortevikMsSqlSystemDataSet0030(string ServerName, string DataBaseName, string FolderName, string UserName, string Password) : base(ServerName, DataBaseName, FolderName, UserName, Password)
        {
        }

        //
        // methods
        //
        protected override void CreateDataTableControl()
        {
            // Setup runs only when the controls do not already exist and a connection object is
            // present; either way, the base call at the end still runs.
            if (DataTableControlCreated == false && DataBaseConnection != null)
            {
                DataTableControlCreated = ConnectDataBase();
                if (DataTableControlCreated == true)
                {
                    try
                    {
                        // All six controls share DataBaseConnection and ThisDataSet; if any
                        // constructor throws, the exception is shown and the flag drops to false,
                        // which also skips every preparation step below.
                        StationTableCtrl = new StationTableControl(DataBaseConnection, ThisDataSet);
                        DelStnQueueTableCtrl = new DeleteStationQueueTableControl(DataBaseConnection, ThisDataSet);
                        EventTableCtrl = new EventTableControl(DataBaseConnection, ThisDataSet);
                        QueueTableCtrl = new QueueTableControl(DataBaseConnection, ThisDataSet);
                        StatusDefTableCtrl = new StatusDefTableControl(DataBaseConnection, ThisDataSet);
                        IniTableCtrl = new IniTableControl(DataBaseConnection, ThisDataSet);
                    }
                    catch (Exception Ex)
                    {
                        ClassLibraryBase.AccessoryLibrary.ShowException(Ex);
                        DataTableControlCreated = false;
                    }
                }
                // Each PrepareTable runs only if every earlier step succeeded, so the first false
                // stops the chain and leaves the flag false; controls already built stay assigned
                // until ReleaseDataTableControl.
                if (DataTableControlCreated == true)
                {
                    DataTableControlCreated = QueueTableCtrl.PrepareTable();
                }
                if (DataTableControlCreated == true)
                {
                    DataTableControlCreated = EventTableCtrl.PrepareTable();
                }
                if (DataTableControlCreated == true)
                {
                    DataTableControlCreated = StationTableCtrl.PrepareTable();
                }
                if (DataTableControlCreated == true)
                {
                    DataTableControlCreated = DelStnQueueTableCtrl.PrepareTable();
                }
                if (DataTableControlCreated == true)
                {
                    DataTableControlCreated = StatusDefTableCtrl.PrepareTable();
                }
                if (DataTableControlCreated == true)
                {
                    DataTableControlCreated = IniTableCtrl.PrepareTable();
                }

                if (DataTableControlCreated == true)
                {
                    // The cast types the null argument as string so the call binds to the
                    // string-parameter LoadTable; the station table is loaded only once setup has
                    // fully succeeded.
                    StationTableCtrl.LoadTable((string)null);
                }
            }
            base.CreateDataTableControl();
        }

        protected override void ReleaseDataTableControl()
        {
            // Each control is disposed only if it was created, since a failed or skipped setup can
            // leave some of them null.
            if (StationTableCtrl != null)
            {
                StationTableCtrl.Dispose();
            }
            if (DelStnQueueTableCtrl != null)
            {
                DelStnQueueTableCtrl.Dispose();
            }
            if (EventTableCtrl != null)
            {
                EventTableCtrl.Dispose();
            }
            if (QueueTableCtrl != null)
            {
                QueueTableCtrl.Dispose();
            }
            if (StatusDefTableCtrl != null)
            {
                StatusDefTableCtrl.Dispose();
            }
            if (IniTableCtrl != null)
            {
                IniTableCtrl.Dispose();
            }

            StationTableCtrl = null;
            EventTableCtrl = null;
            QueueTableCtrl = null;
            DelStnQueueTableCtrl = null;
            StatusDefTableCtrl = null;
            IniTableCtrl = null;

            // Clearing the flag lets the next CreateDataTableControl rebuild everything, and in
            // the meantime pop and push return their empty results.
            DataTableControlCreated = false;
            base.ReleaseDataTableControl();
        }

        public override DataTable PopDataTable(DataBaseThreadJobControl JobCtrl)
        {
            // Clearing Table first means a data set that is not set up, or a job type with no case
            // here, returns null.
            JobCtrl.Table = null;
            if (DataTableControlCreated == true)
            {
                switch (JobCtrl.JobToDo)
                {
                    case DataBaseThreadJobType.PopStation:
                        // Loads the station table with an empty filter and returns the record for
                        // JobCtrl.StationCode in DataTag; PushDataTable expects that same record
                        // type in DataTag for PushStation.
                        JobCtrl.Table = StationTableCtrl.LoadTable(string.Empty);
                        StationRecordControl StnRecord = StationTableCtrl.LoadRecord(JobCtrl.StationCode);
                        JobCtrl.DataTag = StnRecord;
                        break;

                    case DataBaseThreadJobType.PopEvent:
                        // The event query takes the two job timestamps as a two-element range
                        // array plus the station code, with -1 converted to EventLogType as the
                        // log-type argument.
                        JobCtrl.Table = EventTableCtrl.LoadTable(new DateTime[] { JobCtrl.DateTimeValue1, JobCtrl.DateTimeValue2 }, JobCtrl.StationCode, ((EventTableControl.EventLogType)(-1)));
                        break;

                    case DataBaseThreadJobType.PopQueue:
                        JobCtrl.Table = QueueTableCtrl.LoadTable(JobCtrl.StationCode);
                        break;
                }
            }
            return JobCtrl.Table;
        }

        /// <summary>
        /// Returns true only for a station push whose DataTag holds a StationRecordControl and
        /// whose update does not report Error; every other job returns false.
        /// </summary>
        public override bool PushDataTable(DataBaseThreadJobControl JobCtrl)
        {
            bool Result = false;
            if (DataTableControlCreated == true)
            {
                switch (JobCtrl.JobToDo)
                {
                    case DataBaseThreadJobType.PushStation:
                        // A DataTag that is null or of any other type leaves Result false without
                        // touching the station table.
                        if (JobCtrl.DataTag != null && JobCtrl.DataTag is StationRecordControl)
                        {
                            StationRecordControl StnRecord = JobCtrl.DataTag as StationRecordControl;
                            Result = (StationTableCtrl.PushRecordControl(StnRecord) != StationTableControl.UpdateStatus.Error);
                        }
                        break;

                    case DataBaseThreadJobType.PushEvent:
                        break;

                    default:
                        break;
                }
            }
            return Result;
        }

        /// <summary>
        /// Search and validation add nothing here and return whatever the base class returns.
        /// </summary>
        public override int SearchDataTable(DataBaseThreadJobControl JobCtrl)
        {
            return base.SearchDataTable(JobCtrl);
        }

        public override bool ValidateDataTable(DataBaseThreadJobControl JobCtrl)
        {
            return base.ValidateDataTable(JobCtrl);
        }

        //
        // private section
        // data member
        //
        private StationTableControl StationTableCtrl;
        /// <summary>
        /// These table controls are created together in CreateDataTableControl and are null before
        /// it runs and after ReleaseDataTableControl.
        /// </summary>
        private EventTableControl EventTableCtrl;
        private QueueTableControl QueueTableCtrl;
        private DeleteStationQueueTableControl DelStnQueueTableCtrl;
        private StatusDefTableControl StatusDefTableCtrl;
        private IniTableControl IniTableCtrl;

    }
}

/*
 * Holds the table objects for one station's database and routes each database job to the right
 * one. CreateDataTableControl connects, builds the channel, ini, template, status, value and
 * multi-channel table objects, and prepares their tables. The value tables are made per channel
 * from the loaded channel set. PopDataTable, PushDataTable, SearchDataTable and ValidateDataTable
 * then dispatch on JobCtrl.JobToDo, and each does nothing unless DataTableControlCreated is set.
 * ReleaseDataTableControl tears all of it down and clears that flag, so a later creation starts
 * again from scratch.
 */
namespace ClassLibraryGenericDevice
{
    using System;
    using System.Data;
    using ClassLibraryBase;
    using ClassLibraryGenericDataBase;

    public class DortevikMsSqlStationDataSet0030 : MsSqlStationDataSet0020 
    {
        /// <summary>
        /// These table objects exist only between a successful CreateDataTableControl and
        /// ReleaseDataTableControl; the job methods guard on DataTableControlCreated rather than on
        /// each field.
        /// </summary>
        private ChannelTableControl     ChannelTableCtrl = null;
        private StatusTableControl      DailyStatusTableCtrl = null;
        private StatusTableControl      HourlyStatusTableCtrl = null;
        private StatusTableControl      AuxStatusTableCtrl = null;
        private ValueTableControl       DailyTableCtrl = null;
        private ValueTableControl       HourlyTableCtrl = null;
        private ValueTableControl       AuxTableCtrl = null;
        private MultiChannelTableControl MultiChTableCtrl = null;
        private IniTableControl          IniTableCtrl = null;
        private PrintTemplateTableControl PrintTemplateTableCtrl = null;
        private ExportTemplateTableControl ExportTemplateTableCtrl = null;

        #region ========== Properties

        /// <summary>
        /// Stays NONE unless set through the property or Constructor II; ValidateDataTable checks
        /// the channel set against it.
        /// </summary>
        protected LoggerModelType _LoggerType = LoggerModelType.NONE;

        public LoggerModelType LoggerType
        {
            get { return _LoggerType; }
            set { _LoggerType = value; }
        }

        #endregion ///////////////////////// Properties


        #region ========== Constructor I

        /// <summary>
        /// This constructor leaves LoggerType at NONE.
        /// </summary>
        public DortevikMsSqlStationDataSet0030(string StationCode, string ServerName,
        string DataBaseName, string FolderName, string UserName, string Password)
        : base(StationCode, ServerName, DataBaseName, FolderName, UserName, Password)
        {}
        #endregion ///////////////////////// Constructor I


        #region ========== Constructor II

        public DortevikMsSqlStationDataSet0030(string StationCode, LoggerModelType LoggerType,
        string ServerName, string DataBaseName, string FolderName, string UserName,
        string Password) : base(StationCode, ServerName, DataBaseName, FolderName,
        UserName, Password)
        {
            this.LoggerType = LoggerType;
        }
        #endregion ///////////////////////// Constructor II


        #region ========== Data Base Connection

        protected override void CreateDataTableControl()
        {
            // Creation runs only when not already done and only with a connection object;
            // otherwise just the base hook at the end runs.
            if (!DataTableControlCreated && (DataBaseConnection != null))
            {
                //---------- Make connection as well
                DataTableControlCreated = ConnectDataBase();

                // The flag first holds the connect result, then carries success through each later
                // step, so one failure skips every remaining step.
                if (DataTableControlCreated)
                {
                    try
                    {
                        // All eleven table objects share the connection and ThisDataSet; an
                        // exception from any constructor is shown and clears the flag, leaving the
                        // objects already built for ReleaseDataTableControl.
                        ChannelTableCtrl = new ChannelTableControl(DataBaseConnection, ThisDataSet);

                        IniTableCtrl = new IniTableControl(DataBaseConnection, ThisDataSet);
                        PrintTemplateTableCtrl = new PrintTemplateTableControl(DataBaseConnection,
                        ThisDataSet);
                        ExportTemplateTableCtrl = new ExportTemplateTableControl(DataBaseConnection,
                        ThisDataSet);

                        DailyStatusTableCtrl = new StatusTableControl(DataBaseConnection, ThisDataSet, 
                        DataTableType.DailyStatus);
                        HourlyStatusTableCtrl = new StatusTableControl(DataBaseConnection, ThisDataSet, 
                        DataTableType.HourlyStatus);
                        // The aux status table is given the plain Status table type, while the aux
                        // value table below uses AuxAvg.
                        AuxStatusTableCtrl = new StatusTableControl(DataBaseConnection, ThisDataSet, 
                        DataTableType.Status);

                        DailyTableCtrl = new ValueTableControl(DataBaseConnection, ThisDataSet,
                        DataTableType.DailyAvg);
                        HourlyTableCtrl = new ValueTableControl(DataBaseConnection, ThisDataSet,
                        DataTableType.HourlyAvg);
                        AuxTableCtrl = new ValueTableControl(DataBaseConnection, ThisDataSet,
                        DataTableType.AuxAvg);

                        MultiChTableCtrl = new MultiChannelTableControl(DataBaseConnection,
                        ThisDataSet);
                    }
                    catch(Exception eX)
                    {
                        AccessoryLibrary.ShowException(eX);
                        DataTableControlCreated = false;
                    }
                }

                // The channel, ini and two template tables are prepared in that order, and the
                // first that fails stops the chain and leaves the flag false.
                if(DataTableControlCreated)
                { DataTableControlCreated = ChannelTableCtrl.PrepareTable(); }
                if (DataTableControlCreated)
                { DataTableControlCreated = IniTableCtrl.PrepareTable(); }
                if (DataTableControlCreated)
                { DataTableControlCreated = PrintTemplateTableCtrl.PrepareTable(); }
                if (DataTableControlCreated)
                { DataTableControlCreated = ExportTemplateTableCtrl.PrepareTable(); }
                
                // The channel set must be loaded before the loop below walks ChannelSet; the
                // LoadTable result itself is not used here.
                if(DataTableControlCreated)
                { ChannelTableCtrl.LoadTable(); }

                // The status and value table PrepareTable results do not feed the flag; only the
                // earlier steps decide it.
                if(DataTableControlCreated)
                {
                    //Create Status Table
                    DailyStatusTableCtrl.PrepareTable();
                    HourlyStatusTableCtrl.PrepareTable();
                    AuxStatusTableCtrl.PrepareTable();
                    
                    //Create Value Table
                    bool UpdateTable = false;
                    // Each channel gets its own daily, hourly and aux value table; for example,
                    // three channels with the second having a blank TableName give one generated
                    // name, nine PrepareTable calls and one UpdateTable write.
                    for (int i = 0; i < ChannelTableCtrl.ChannelSet.Count; i++)
                    { 
                        ChannelProcessor CP =
                        ChannelTableCtrl.ChannelSet.GetChannelBySequence(i);

                        // A blank or whitespace-only table name marks a channel with no value
                        // table yet, so a fresh name is assigned and NewTable is set before its
                        // tables are prepared.
                        if (string.IsNullOrEmpty(CP.TableName.Trim()))
                        {
                            CP.TableName = ChannelProcessor.GetNewChannelDataTableName();
                            CP.NewTable = true;
                            UpdateTable = true; 
                        }

                        DailyTableCtrl.PrepareTable(CP);
                        HourlyTableCtrl.PrepareTable(CP);
                        AuxTableCtrl.PrepareTable(CP);
                    }
                   
                    // Generated names are written back through a single UpdateTable call after the
                    // loop, not once per channel.
                    if (UpdateTable)
                    { 
                        ChannelTableCtrl.UpdateTable(ChannelTableCtrl.ChannelSet);
                    }
                }
            }
            
            // The base hook runs on every call, including when creation was skipped or failed.
            base.CreateDataTableControl();
        }

        /// <summary>
        /// Each object is disposed only if present, so this also works after a partial creation;
        /// all fields are then nulled and the flag cleared so the next CreateDataTableControl
        /// rebuilds everything.
        /// </summary>
        protected override void ReleaseDataTableControl()
        {
            //Release DataTable
            if(null != ChannelTableCtrl)
            { ChannelTableCtrl.Dispose(); }
            if(null != IniTableCtrl)
            { IniTableCtrl.Dispose(); }
            if(null != PrintTemplateTableCtrl)
            { PrintTemplateTableCtrl.Dispose(); }
            if(null != ExportTemplateTableCtrl)
            { ExportTemplateTableCtrl.Dispose(); }

            //Release DataTableStatus
            if(null != DailyStatusTableCtrl)
            { DailyStatusTableCtrl.Dispose(); }
            if(null != HourlyStatusTableCtrl)
            { HourlyStatusTableCtrl.Dispose(); }
            if(null != AuxStatusTableCtrl)
            { AuxStatusTableCtrl.Dispose(); }

            //Release DataTableData
            if(null != DailyTableCtrl)
            { DailyTableCtrl.Dispose(); }
            if(null != HourlyTableCtrl)
            { HourlyTableCtrl.Dispose(); }
            if(null != AuxTableCtrl)
            { AuxTableCtrl.Dispose(); }

            //Release MultiChannelTable
            if(null != MultiChTableCtrl)
            { MultiChTableCtrl.Dispose(); }

            ChannelTableCtrl = null;

            DailyStatusTableCtrl = null;
            HourlyStatusTableCtrl = null;
            AuxStatusTableCtrl = null;

            IniTableCtrl = null;
            PrintTemplateTableCtrl = null;
            ExportTemplateTableCtrl = null;

            DailyTableCtrl = null;
            HourlyTableCtrl = null;
            AuxTableCtrl = null;
            MultiChTableCtrl = null;
            DataTableControlCreated = false;

            base.ReleaseDataTableControl();
        }

        /// <summary>
        /// Gives the latest DateTime found across the aux, hourly and daily value tables for one
        /// channel; DateTime.MinValue comes back for a null channel or when no table has a later
        /// date.
        /// </summary>
        private DateTime LastValueTableRecordDateTime(ChannelProcessor CP)
        {
            DateTime ResultDataTime, LastRecDate = DateTime.MinValue;
            if (CP != null)
            {
                ResultDataTime = AuxTableCtrl.GetLastRecordDateTime(
                ValueTableControl.LogicalFieldName.DateTime.ToString(), CP);

                if (ResultDataTime > LastRecDate)
                { LastRecDate = ResultDataTime; }

                ResultDataTime = HourlyTableCtrl.GetLastRecordDateTime(
                ValueTableControl.LogicalFieldName.DateTime.ToString(), CP);

                if (ResultDataTime > LastRecDate)
                { LastRecDate = ResultDataTime; }

                ResultDataTime = DailyTableCtrl.GetLastRecordDateTime(
                ValueTableControl.LogicalFieldName.DateTime.ToString(), CP);

                if (ResultDataTime > LastRecDate)
                { LastRecDate = ResultDataTime; }
            }
            return LastRecDate;
        }
        #endregion ///////////////////////// Data Base Connection
            

        #region ========== Input-Output Functions

        public override DataTable PopDataTable(DataBaseThreadJobControl JobCtrl)
        {
            // Table is cleared first, so an uncreated state or an unlisted job type returns null
            // rather than a table left from an earlier job.
            JobCtrl.Table = null;

            if (DataTableControlCreated)
            {
                switch (JobCtrl.JobToDo)
                {
                    case DataBaseThreadJobType.PopChannelDef:
                        // Channel definitions are reloaded from the database, and the job also
                        // receives the table object's channel set.
                        JobCtrl.Table = ChannelTableCtrl.LoadTable();
                        JobCtrl.ChannelSet = ChannelTableCtrl.ChannelSet;
                        break;
                        
                    case DataBaseThreadJobType.PopDailyRec:
                        // Record pops pass DateTimeValue1 and DateTimeValue2 as a two-element
                        // range together with the chosen channel.
                        JobCtrl.Table = DailyTableCtrl.LoadTable(
                        new DateTime[]{JobCtrl.DateTimeValue1, JobCtrl.DateTimeValue2},
                        JobCtrl.ChannelRecordCtrl);
                        break;

                    case DataBaseThreadJobType.PopHourlyRec:
                        JobCtrl.Table = HourlyTableCtrl.LoadTable(
                        new DateTime[]{JobCtrl.DateTimeValue1, JobCtrl.DateTimeValue2},
                        JobCtrl.ChannelRecordCtrl);
                        break;
                        
                    case DataBaseThreadJobType.PopAuxRec:
                        JobCtrl.Table = AuxTableCtrl.LoadTable(
                        new DateTime[]{JobCtrl.DateTimeValue1, JobCtrl.DateTimeValue2},
                        JobCtrl.ChannelRecordCtrl);
                        break;

                    case DataBaseThreadJobType.PopMultiChannelDaily:
                        // The three multi-channel pops share one table object and differ only in
                        // the DataTableType passed, always over SelectedChannelList.
                        JobCtrl.Table = MultiChTableCtrl.LoadTable(DataTableType.DailyAvg,
                        new DateTime[]{JobCtrl.DateTimeValue1, JobCtrl.DateTimeValue2},
                        JobCtrl.SelectedChannelList);
                        break;

                    case DataBaseThreadJobType.PopMultiChannelHourly:
                        JobCtrl.Table = MultiChTableCtrl.LoadTable(DataTableType.HourlyAvg,
                        new DateTime[]{JobCtrl.DateTimeValue1, JobCtrl.DateTimeValue2},
                        JobCtrl.SelectedChannelList);
                        break;

                    case DataBaseThreadJobType.PopMultiChannelAux:
                        JobCtrl.Table = MultiChTableCtrl.LoadTable(DataTableType.AuxAvg,
                        new DateTime[]{JobCtrl.DateTimeValue1, JobCtrl.DateTimeValue2},
                        JobCtrl.SelectedChannelList);
                        break;
                }
            }
            
            return JobCtrl.Table;
        }

        public override bool PushDataTable(DataBaseThreadJobControl JobCtrl)
        {
            // Stays false when the tables are not ready or the job type is not one of the pushes
            // below.
            bool OperationPassed = false;

            if (DataTableControlCreated)
            {
                switch (JobCtrl.JobToDo)
                {
                    case DataBaseThreadJobType.PushChannelDef:
                        // A channel definition push passes on any update status except Error.
                        OperationPassed = ChannelTableCtrl.UpdateTable(JobCtrl.ChannelSet)
                        != ChannelProcessor.UpdateStatus.Error;
                        break;

                    case DataBaseThreadJobType.PushDailyRec:
                        // Record pushes pass when UpdateValueRecord returns zero or more, and all
                        // use the base's OverWriteExistingData constant.
                        OperationPassed = DailyTableCtrl.UpdateValueRecord(JobCtrl.ChannelSet,
                        OverWriteExistingData) >= 0;
                        break;
                        
                    case DataBaseThreadJobType.PushHourlyRec:
                        OperationPassed = HourlyTableCtrl.UpdateValueRecord(JobCtrl.ChannelSet,
                        OverWriteExistingData) >= 0;
                        break;
                        
                    case DataBaseThreadJobType.PushAuxRec:
                        OperationPassed = AuxTableCtrl.UpdateValueRecord(JobCtrl.ChannelSet,
                        OverWriteExistingData) >= 0;
                        break;
                }
            }

            return OperationPassed;
        }

        public override int SearchDataTable(DataBaseThreadJobControl JobCtrl)
        {
            // -1 is returned when the tables are not ready or the job type is not one of the
            // searches below.
            int Result = -1;

            if (DataTableControlCreated)
            {
                switch (JobCtrl.JobToDo)
                {
                    case DataBaseThreadJobType.SearchDailyRec:
                        // Each search pairs its table with a date format: FormatDateOnly for
                        // daily, FormatDateHour for hourly, FormatDateHourMinute for aux; the
                        // multi-channel searches use the same three formats on MultiChTableCtrl.
                        Result = DailyTableCtrl.SearchTable(JobCtrl.DateTimeValue1,
                        JobCtrl.SrhOption, AccessoryLibrary.FormatDateOnly);
                        break;
                        
                    case DataBaseThreadJobType.SearchHourlyRec:
                        Result = HourlyTableCtrl.SearchTable(JobCtrl.DateTimeValue1,
                        JobCtrl.SrhOption, AccessoryLibrary.FormatDateHour);
                        break;
                        
                    case DataBaseThreadJobType.SearchAuxRec:
                        Result = AuxTableCtrl.SearchTable(JobCtrl.DateTimeValue1,
                        JobCtrl.SrhOption, AccessoryLibrary.FormatDateHourMinute);
                        break;

                    case DataBaseThreadJobType.SearchMultiDailyRec:
                        Result = MultiChTableCtrl.SearchTable(JobCtrl.DateTimeValue1,
                        JobCtrl.SrhOption, AccessoryLibrary.FormatDateOnly);
                        break;
                        
                    case DataBaseThreadJobType.SearchMultiHourlyRec:
                        Result = MultiChTableCtrl.SearchTable(JobCtrl.DateTimeValue1,
                        JobCtrl.SrhOption, AccessoryLibrary.FormatDateHour);
                        break;
                        
                    case DataBaseThreadJobType.SearchMultiAuxRec:
                        Result = MultiChTableCtrl.SearchTable(JobCtrl.DateTimeValue1,
                        JobCtrl.SrhOption, AccessoryLibrary.FormatDateHourMinute);
                        break;
                }
            }

            return Result;
        }

        public override bool ValidateDataTable(DataBaseThreadJobControl JobCtrl)
        {
            bool ChannelSetUpdated = false;
        
            if(DataTableControlCreated)
            {
                switch(JobCtrl.JobToDo)
                {
                    case DataBaseThreadJobType.ValidateChannelDef:
                        // Validation runs on the loaded channel set against LoggerType, and a
                        // status other than None writes JobCtrl.ChannelSet; the result is true
                        // only when that write did not return Error, and false when nothing
                        // changed.
                        if(ChannelTableCtrl.ChannelSet.ValidateChannelSet(LoggerType) !=
                        ChannelProcessor.UpdateStatus.None) 
                        {
                            ChannelSetUpdated = ChannelTableCtrl.UpdateTable(
                            JobCtrl.ChannelSet) != ChannelProcessor.UpdateStatus.Error;
                        }
                        break;
                }
            }

            return ChannelSetUpdated;
        }
        #endregion ///////////////////////// Input-Output Functions
    }
}

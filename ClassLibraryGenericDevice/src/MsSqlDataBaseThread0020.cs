/*
 * A database thread that forwards each job to either the system or the station data set, according
 * to which table the job targets. A pop succeeds when the data set has left a table in
 * JobCtrl.Table, and a push returns the data set's own answer. Search, validate, parsing and
 * averaging always report success, whatever the data sets return.
 */
namespace ClassLibraryGenericDevice
{
    public class MsSqlDataBaseThread0020 : DataBaseThread0010
    {
        //
        // constructors
        //
        public MsSqlDataBaseThread0020(object ParentCtrl) : base(ParentCtrl)
        {
        }

        //
        // methods
        //
        protected override bool PushSystemTable(DataBaseThreadJobControl JobCtrl)
        {
            return SystemDataSet.PushDataTable(JobCtrl);
        }

        protected override bool PushStationTable(DataBaseThreadJobControl JobCtrl)
        {
            return StationDataSet.PushDataTable(JobCtrl);
        }

        protected override bool PopSystemTable(DataBaseThreadJobControl JobCtrl)
        {
            // PopDataTable writes its result into JobCtrl.Table, so success is read from that
            // field, and a null table counts as failure.
            SystemDataSet.PopDataTable(JobCtrl);
            return (JobCtrl.Table != null);
        }

        protected override bool PopStationTable(DataBaseThreadJobControl JobCtrl)
        {
            StationDataSet.PopDataTable(JobCtrl);
            return (JobCtrl.Table != null);
        }

        protected override bool SearchSystemTable(DataBaseThreadJobControl JobCtrl)
        {
            SystemDataSet.SearchDataTable(JobCtrl);
            return true;
        }

        protected override bool SearchStationTable(DataBaseThreadJobControl JobCtrl)
        {
            StationDataSet.SearchDataTable(JobCtrl);
            return true;
        }

        protected override bool ValidateSystemTable(DataBaseThreadJobControl JobCtrl)
        {
            SystemDataSet.ValidateDataTable(JobCtrl);
            return true;
        }

        protected override bool ValidateStationTable(DataBaseThreadJobControl JobCtrl)
        {
            StationDataSet.ValidateDataTable(JobCtrl);
            return true;
        }

        /// <summary>
        /// Parsing and averaging do no work here and simply report success.
        /// </summary>
        protected override bool Parsing(DataBaseThreadJobControl JobCtrl)
        {
            return true;
        }

        protected override bool ExecAverage(DataBaseThreadJobControl JobCtrl)
        {
            return true;
        }
    }

}

/*
 * Base for a station's data set: it keeps the station code and defines the prepare sequence that
 * subclasses fill in. PrepareTable connects, then calls CreateDataTableControl; if that leaves
 * DataTableControlCreated false, the partial work is released and the connection closed. The
 * return value reports only whether the connect succeeded. The job methods return null, false, -1
 * and false until overridden.
 */
namespace ClassLibraryGenericDevice
{
    using System.Data;
    using ClassLibraryBase;
    using ClassLibraryGenericDataBase;

    public class MsSqlStationDataSet0020 : CstDataBase, InterfaceDataBaseDataSet<DataBaseThreadJobControl>
    {
        /// <summary>
        /// Subclasses pass this to their value-record writes, so each push is made with
        /// OverWriteOption.Allowed.
        /// </summary>
        protected const OverWriteOption OverWriteExistingData = OverWriteOption.Allowed;

        public string StationCode { get { return _StationCode; } }

        private string _StationCode  = string.Empty;

        public MsSqlStationDataSet0020(string StationCode, string ServerName, string DataBaseName,
        string FolderName, string UserName, string Password) : base(ServerName, DataBaseName,
        FolderName, UserName, Password)
        {
            _StationCode = StationCode;
        }

        public override bool PrepareTable()
        {
            bool Connect = ConnectDataBase();
            if (Connect)
            { ExecCreateDataTableControl(); }
            return Connect;
        }

        private void ExecCreateDataTableControl()
        {
            CreateDataTableControl();
            
            if(!DataTableControlCreated)
            { ReleaseDataTableControl(); CloseConnection(); }
        }

        protected virtual void CreateDataTableControl() { }

        protected virtual void ReleaseDataTableControl() { }

        public virtual DataTable PopDataTable(DataBaseThreadJobControl JobCtrl)
        {
            return null;
        }

        public virtual bool PushDataTable(DataBaseThreadJobControl JobCtrl)
        {
            return false;
        }

        public virtual int  SearchDataTable(DataBaseThreadJobControl JobCtrl)
        {
            return -1;
        }

        public virtual bool ValidateDataTable(DataBaseThreadJobControl JobCtrl)
        {
            return false;
        }

        /// <summary>
        /// The interface member forwards to the CstDataBase connect.
        /// </summary>
        bool InterfaceDataBaseDataSet<DataBaseThreadJobControl>.ConnectDataBase()
        {
            return base.ConnectDataBase();
        }
    }
}

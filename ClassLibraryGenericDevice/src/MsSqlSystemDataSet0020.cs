/*
 * Base for the system data set, using the same create and release hooks as the station set. The
 * constructor already tries CreateDataTableControl, and because C# dispatches virtual calls during
 * construction, a subclass override runs before that subclass's own constructor body. PrepareTable
 * connects first and then repeats the attempt. In both paths a failed creation closes the
 * connection before releasing, the reverse of the station set's order. The job methods return
 * null, false, -1 and false unless overridden.
 */
namespace ClassLibraryGenericDevice
{
    using System.Data;
    using ClassLibraryBase;
    using ClassLibraryGenericDataBase;

    public class MsSqlSystemDataSet0020 : CstDataBase, InterfaceDataBaseDataSet<DataBaseThreadJobControl>
    {
        public MsSqlSystemDataSet0020(string ServerName, string DataBaseName,
        string FolderName, string UserName, string Password) : base(ServerName, DataBaseName, 
        FolderName, UserName, Password)
        {
            CreateDataTableControl();
            if(!DataTableControlCreated)
            {
                CloseConnection();
                ReleaseDataTableControl();
            }
        }

        public override bool PrepareTable()
        {
            bool Connect = ConnectDataBase();
            if (Connect)
            {
                CreateDataTableControl();

                if (!DataTableControlCreated)
                {
                    CloseConnection();
                    ReleaseDataTableControl();
                }
            }
            return Connect;
        }

        protected virtual void CreateDataTableControl()
        { }

        protected virtual void ReleaseDataTableControl()
        { }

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

/*
 * An abstract data-set base whose virtual members give fallback results that a derived class keeps
 * unless it overrides them. Connecting reports success and closing does nothing. Pop returns null,
 * push and validate return false, and search returns -1, so callers see "nothing done" from any
 * member left as is.
 */
using System.Data;

namespace ClassLibraryGenericDevice
{
    public abstract class DataBaseDataSet0010 : InterfaceDataBaseDataSet<DataBaseThreadJobControl>
    {
        //
        // constructors
        //
        public DataBaseDataSet0010()
        {
        }

        public DataBaseDataSet0010(string StatioinCode)
        {
        }

        //
        // DataBaseDataSet0010 virtual methods
        //
        public virtual bool ConnectDataBase()
        {
            return true;
        }

        public virtual void CloseConnection()
        {
        }

        public virtual DataTable PopDataTable(DataBaseThreadJobControl JobCtrl)
        {
            return null;
        }

        public virtual bool PushDataTable(DataBaseThreadJobControl JobCtrl)
        {
            return false;
        }

        public virtual int SearchDataTable(DataBaseThreadJobControl JobCtrl)
        {
            return -1;
        }

        public virtual bool ValidateDataTable(DataBaseThreadJobControl JobCtrl)
        {
            return false;
        }
    }
}

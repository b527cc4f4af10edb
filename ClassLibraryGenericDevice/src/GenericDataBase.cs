/*
 * Declares the contract for moving job data in and out of a database through DataTable objects,
 * and the job kinds a database worker thread can be given. An implementer connects first, then
 * pops, pushes, searches or validates tables for one job object, and closes the connection at the
 * end.
 */
using System.Data;
using System.Runtime.CompilerServices;
using ClassLibraryBase;
using System.Windows.Forms;
using ClassLibraryCloudProcessors;
using ClassLibraryGenericDevice.Properties;

namespace ClassLibraryGenericDevice
{
    /// <summary>
    /// JobControl is a type parameter: each method takes the job that describes which table or
    /// records to act on. PopDataTable returns the table it read, PushDataTable and
    /// ValidateDataTable report success as a bool, and SearchDataTable returns an int.
    /// </summary>
    public interface InterfaceDataBaseDataSet<JobControl>
    {
        bool ConnectDataBase();
        void CloseConnection();

        DataTable PopDataTable(JobControl JobCtrl);
        bool PushDataTable(JobControl JobCtrl);
        int SearchDataTable(JobControl JobCtrl);

        bool ValidateDataTable(JobControl JobCtrl);
    }

    /// <summary>
    /// Most members come in Push, Pop, Search and Validate groups, one member per record kind.
    /// StopThreadLoop, Parsing and ExecAverage stand outside those groups, and None is zero, so an
    /// unset value reads as None.
    /// </summary>
    public enum DataBaseThreadJobType
    {
        None = 0,
        StopThreadLoop,
        PushStation,
        PushEvent, PushQueue,
        PushChannelDef, PushDailyRec, PushHourlyRec, PushAuxRec,
        PushCalibrateRec, PushAlarmRec,
        PopStation, PopEvent, PopQueue,
        PopChannelDef, PopDailyRec, PopHourlyRec, PopAuxRec,
        PopCalibrateRec, PopAlarmRec,
        PopMultiChannelDaily, PopMultiChannelHourly, PopMultiChannelAux,
        SearchStation, SearchEvent, SearchQueue,
        SearchChannelDef, SearchDailyRec, SearchHourlyRec, SearchAuxRec,
        SearchCalibrateRec, SearchAlarmRec,
        SearchMultiDailyRec, SearchMultiHourlyRec, SearchMultiAuxRec,
        ValidateStation, ValidateEvent, ValidateQueue,
        ValidateChannelDef, ValidateDailyRec, ValidateHourlyRec, ValidateAuxRec,
        ValidateCalibrateRec, ValidateAlarmRec,
        Parsing,
        ExecAverage
    }
}

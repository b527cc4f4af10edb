/*
 * Defines the status a thread job reports back and the full set of job kinds a device worker
 * thread can be given.
 */
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using ClassLibraryGenericDataBase;
using ClassLibraryBase;
using ClassLibraryCloudProcessors;

namespace ClassLibraryGenericDevice
{
    /// <summary>
    /// Besides Processing, Done and Failed, a job can report a message, a skip, station information
    /// or a data mismatch.
    /// </summary>
    public enum ThreadJobStatusType
    {
        None = 0,
        Processing, Done, Failed, Message,
        Skipped, NewStationInfo, StationInfo, DataMismatch
    }

    /// <summary>
    /// The members cover port and phone handling, listening, data and alarm retrieval, real-time
    /// polling, configuration and calibration, and general device and messaging tasks.
    /// </summary>
    public enum ThreadJobType
    {
        None = 0,
        StopThreadLoop, ClearQueue,

        OpenPort, SwitchPort, DialPhone, HangUp, WaitForRedial, ClosePort,
        StartListening, StopListening,

        /// <summary>
        /// ProgressStatusStart and ProgressStatusEnd sit on either side of the retrieval,
        /// configuration and calibration members, so those members' numeric values fall between the
        /// two.
        /// </summary>
        ProgressStatusStart, WakeUpLogger,
        PrepareRetrieve, RetrieveRBAM, RetrieveHrConc, RetrieveData, RetrieveDataAll, ParsingData, ProcessCSV, ClearData,
        RetrieveSettings, RetrieveAlarm, ParsingAlarm, ClearAlarm,
        RetrieveDiagnostic, RetrieveFlowStatics, Retrieve5MinFlow, RetrieveChangeLog,
        InitRealTimeMode, PollRealTimeRecord, StopRealTimeMode, PollRecord,

        SetConfig, SetClock, SetMode, GetConfig, GetClock, GetMode,
        Calibrate, GetCalibrateStatus, StopCalibrate, Verify,
        SetParameter,

        ProgressStatusEnd,

        ReceiveDataStream, SendDataStream, SMtest, SetDefault,
        ExecQuery, WaitForQuery, SendSMS, GetUsbSerialNumber, SetUsbSerialNumber,
        InitDevice, StartDevice, StopDevice, SetValue, GetValue, SequentialJobList,
        RemoteControl, MessageBox, ShortMessage, JobMarker
    }
}

using System;
using System.Data;

using ClassLibraryBase;

namespace ClassLibraryGenericDataBase
{
    /// <summary>
    /// Abstract base for StationRecordControl
    /// Provides a base for the old app to adapt with the new app   
    /// </summary>
    public abstract class StationRecordControlBase
    {
        /// <summary>
        /// Logger type e.g. CR200, CR3000
        /// </summary>
        public LoggerModelType LoggerType;        /// <summary>
        /// Macro pointer value for low resolution file.  -1 means program revision not match to read program info.
        /// </summary>
        public long MPTR;
        /// <summary>
        /// Macro pointer value for high resolution file.  -1 means program revision not match to read program info.
        /// </summary>
        public long MPTRHiRes;
        /// <summary>
        /// Connect category which defines the source of TableDef (e.g. direct logger, machine shop, etc)
        /// </summary>
        public ConnectCategoryType ConnectCategory;
        /// <summary>
        /// Cloud Type
        /// </summary>
        public CloudType CloudType;
        /// <summary>
        /// Use modem
        /// </summary>
        public bool UseDialUp;
        /// <summary>
        /// Use serial switch
        /// </summary>
        public bool UseSerailSwitch;
        /// <summary>
        /// Station name (ID)
        /// </summary>
        public string Station = String.Empty;
        /// <summary>
        /// Station Name (Description)
        /// </summary>
        public string StationName = String.Empty;
        /// <summary>
        /// Station Description
        /// </summary>
        public string StationDescription = String.Empty;
        /// <summary>
        /// Collection frequency in seconds
        /// </summary>
        public int DataPeriod = 60;
        /// <summary>
        /// Enable data source queue
        /// </summary>
        public Boolean EnableQueue;
        /// <summary>
        /// Logger password
        /// </summary>
        public string Password = "1234";
        /// <summary>
        /// Connect type (e.g. direct com port, TCP/IP, Cloud, etc.)
        /// </summary>
        public ConnectType ConnectType = ConnectType.ConnectWithComPort;
        /// <summary>
        /// Comm port string e.g. COM1
        /// </summary>
        public string CommPort = "COM1";
        /// <summary>
        /// Baud rate
        /// </summary>
        public int BaudRate = 9600;
        /// <summary>
        /// TCPIP address
        /// </summary>
        public string TCPIPaddress = "127.0.0.1";
        /// <summary>
        /// TCP IP port
        /// </summary>
        public int TCPIPport = 4001;
        /// <summary>
        /// Telephone number for modem dialup
        /// </summary>
        public string PhoneNumber = String.Empty;
        /// <summary>
        /// Switch code for port switch
        /// </summary>
        public string SerialSwitchCode = String.Empty;
        /// <summary>
        /// Time zone offset in millisecond
        /// </summary>
        public Int64 TimeZoneOffsetInMilliSecond;
        /// <summary>
        /// Port initialize command
        /// </summary>
        public string PortInitCommand = String.Empty;
        /// <summary>
        /// Modem port initialize command
        /// </summary>
        public string ModemInitCommand = String.Empty;

        /// <summary>
        /// If enabled, pass table to select statsnum in configfile
        /// </summary>
        public string ExcludeAvg = String.Empty;

        /// <summary>
        /// If enabled, pass table to select statsnum in configfile
        /// </summary>
        public string ExcludeGraphix = String.Empty;

        // v1.0.12
        /// <summary>
        /// Site server name
        /// </summary>
        public string SiteServerName = String.Empty;
        /// <summary>
        /// Site data base name
        /// </summary>
        public string SiteDataBaseName = String.Empty;
        /// <summary>
        /// User ID for site data base
        /// </summary>
        public string SiteDataBaseUserID = String.Empty;
        /// <summary>
        /// User ID password
        /// </summary>
        public string SiteDataBaseUserPWD = String.Empty;
        /// <summary>
        /// Site data base version
        /// </summary>
        public string SiteDataBaseVersion = String.Empty;

        /// <summary>
        /// Descriptors to be uploaded 
        /// </summary>
        public DescriptorInfoControl DescriptorInfo = new DescriptorInfoControl();

        /// <summary>
        /// Api key for cell cloud
        /// </summary>
        public string ApiKey = String.Empty;
        /// <summary>
        /// Logger serial number
        /// </summary>
        public string SerialNumber = String.Empty;

        /// <summary>
        /// Day light saving
        /// </summary>
        public Boolean DayLightSaving;

        /// <summary>
        /// Time zone ID (play role in MPProfile) ; e.g.  America/Denver    
        /// </summary>
        public string TimeZoneID = String.Empty;

        /// <summary>
        /// Default constructor
        /// </summary>
        public StationRecordControlBase()
        {
        }
        /// <summary>
        /// Constructor from DataRow
        /// </summary>
        /// <param name="StationDataRow"></param>
        public StationRecordControlBase(DataRow StationDataRow)
        {
            // Runs the derived class override before the derived constructor body, so derived
            // field initializers have run but anything the derived constructor sets afterwards can
            // overwrite what the row supplied.
            PopFromStationDataRow(StationDataRow);
        }
        /// <summary>
        /// Copy constructor
        /// </summary>
        /// <param name="SourceStationRecordCtrl"></param>
        public StationRecordControlBase(StationRecordControlBase SourceStationRecordCtrl)
        {
            // Field initializers run first, then CopyFrom overwrites them.
            CopyFrom(SourceStationRecordCtrl);
        }
        /// <summary>
        /// Clone
        /// </summary>
        /// <returns></returns>
        public StationRecordControl Clone()
        {
            // Always builds the concrete StationRecordControl through its copy constructor, so a
            // different subclass cloned this way comes back as StationRecordControl.
            StationRecordControl ResultStationRecordCtrl = new StationRecordControl(this);

            return ResultStationRecordCtrl;
        }
        /// <summary>
        /// Pop from data row
        /// </summary>
        /// <param name="StationDataRow"></param>
        /// <returns></returns>
        public abstract Boolean PopFromStationDataRow(DataRow StationDataRow);

        /// <summary>
        /// Push to a station data row
        /// </summary>
        /// <param name="StationDataRow"></param>
        /// <returns></returns>
        public abstract void PushToStationDataRow(DataRow StationDataRow);

        /// <summary>
        /// Copy from
        /// </summary>
        /// <param name="SourceStationRecordCtrl"></param>
        public void CopyFrom(StationRecordControlBase SourceStationRecordCtrl)
        {
            // Each string is assigned by reference; strings are immutable, so sharing them between
            // the two records is harmless, but the source must not be null or this throws.
            Station = SourceStationRecordCtrl.Station;
            StationName = SourceStationRecordCtrl.StationName;
            StationDescription = SourceStationRecordCtrl.StationDescription;
            LoggerType = SourceStationRecordCtrl.LoggerType;
            // Copies both pointers as is, including -1, so a clone of a record whose program
            // revision did not match keeps that state.
            MPTR = SourceStationRecordCtrl.MPTR;
            MPTRHiRes = SourceStationRecordCtrl.MPTRHiRes;
            DataPeriod = SourceStationRecordCtrl.DataPeriod;
            // The password travels with the copy, so any clone carries the logger credentials.
            Password = SourceStationRecordCtrl.Password;

            ConnectCategory = SourceStationRecordCtrl.ConnectCategory;
            CloudType = SourceStationRecordCtrl.CloudType;

            ConnectType = SourceStationRecordCtrl.ConnectType;
            CommPort = SourceStationRecordCtrl.CommPort;
            BaudRate = SourceStationRecordCtrl.BaudRate;
            TCPIPaddress = SourceStationRecordCtrl.TCPIPaddress;
            TCPIPport = SourceStationRecordCtrl.TCPIPport;

            UseDialUp = SourceStationRecordCtrl.UseDialUp;
            PhoneNumber = SourceStationRecordCtrl.PhoneNumber;

            UseSerailSwitch = SourceStationRecordCtrl.UseSerailSwitch;
            SerialSwitchCode = SourceStationRecordCtrl.SerialSwitchCode;
            PortInitCommand = SourceStationRecordCtrl.PortInitCommand;
            ModemInitCommand = SourceStationRecordCtrl.ModemInitCommand;

            EnableQueue = SourceStationRecordCtrl.EnableQueue;

            // Exclusion lists are copied as plain strings, so edits to one record never reach the
            // other.
            ExcludeAvg = SourceStationRecordCtrl.ExcludeAvg;
            ExcludeGraphix = SourceStationRecordCtrl.ExcludeGraphix;

            // v1.0.12
            SiteServerName = SourceStationRecordCtrl.SiteServerName;
            SiteDataBaseName = SourceStationRecordCtrl.SiteDataBaseName;
            SiteDataBaseUserID = SourceStationRecordCtrl.SiteDataBaseUserID;
            // The site database password is copied along with the user ID, so a cloned record can
            // still open the same site database.
            SiteDataBaseUserPWD = SourceStationRecordCtrl.SiteDataBaseUserPWD;
            SiteDataBaseVersion = SourceStationRecordCtrl.SiteDataBaseVersion;

            // copy value by value only for the new object is created in frmSelectDescriptors
            DescriptorInfo = new DescriptorInfoControl(SourceStationRecordCtrl.DescriptorInfo);

            // Cloud credentials are copied too, so GetConnectInfo on a clone gives the same cloud
            // target.
            ApiKey = SourceStationRecordCtrl.ApiKey;
            SerialNumber = SourceStationRecordCtrl.SerialNumber;

            // Time zone values are copied together with daylight saving.
            TimeZoneID = SourceStationRecordCtrl.TimeZoneID;
            TimeZoneOffsetInMilliSecond = SourceStationRecordCtrl.TimeZoneOffsetInMilliSecond;
            DayLightSaving = SourceStationRecordCtrl.DayLightSaving;
        }

        /// <summary>
        /// Return connection info
        /// </summary>
        /// <returns></returns>
        public ConnectInfoType GetConnectInfo()
        {
            // Builds a fresh object on every call, so changes made to the result never flow back
            // into this record.
            ConnectInfoType ResultConnectInfo = new ConnectInfoType(null);
            ResultConnectInfo.ConnectCategory = ConnectCategory;
            ResultConnectInfo.ConnectType = ConnectType;
            ResultConnectInfo.CloudType = CloudType;
            // Every transport section is filled whatever ConnectType is; the consumer picks by
            // ConnectType and ignores the rest.
            ResultConnectInfo.ComPortInfo.BaudRate = BaudRate;
            ResultConnectInfo.ComPortInfo.ComPortName = CommPort;
            ResultConnectInfo.NetWorkInfo.IpAddress = TCPIPaddress;
            ResultConnectInfo.NetWorkInfo.IpPort = TCPIPport;
            ResultConnectInfo.ModemInfo.PhoneNumber = PhoneNumber;
            // SerialSwitchCode goes into the modem section as SwitchPort, while UseDialUp and
            // UseSerailSwitch are not passed on.
            ResultConnectInfo.ModemInfo.SwitchPort = SerialSwitchCode;
            ResultConnectInfo.CloudInfo.ApiKey = ApiKey;
            ResultConnectInfo.CloudInfo.SerialNumber = SerialNumber;

            return ResultConnectInfo;
        }

    }
}

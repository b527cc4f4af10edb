/*
 * Shared enums, two plain-data structs and a progress delegate used across the database library.
 * Most enums use default numbering, so their members count up from zero in declaration order.
 * Inserting a member in the middle renumbers every later one, which matters wherever these values
 * are stored or compared as integers.
 */
using System;

namespace ClassLibraryGenericDataBase
{
    public enum ConvertResultType
    {
        Normal,
        Cancel,
    }

    public enum CsvRecordExportRangeType
    {
        LastRecordOnly,
        SinceLastExport,
    }

    public enum DataTableType
    {
        None,
        SQLsysadminGroup,
        SqlMasterDataBases,
        Station,
        EventLog,
        Queue,
        DeleteStationQueue,
        DailyAvg,
        HourlyAvg,
        AuxAvg,
        MultiChannel,
        DailyStatus,
        HourlyStatus,
        Status,
        StatusDef,
        Calibration,
        ChnlDef,
        IniRec,
        PrintTemplate,
        ExportTemplate,
        AirNowItem,
        Customer,
        Product,
        ChnlMsgRule,
        ChnlMsgAction,
        StnMsgRule,
        StnMsgAction,
        UserInfo,
        MsgLog,
        ParticleRecord,
        ParticlePrimaryRecord,
        ParticleValueRecord,
        ParticleAlarmRecord,
        /// <summary>
        /// A table type that DataTableControl never loads, clears or updates.
        /// </summary>
        Stat,
        End,
    }

    /// <summary>
    /// Progress callback signature: it receives the ChannelProcessor, two record counts and the
    /// date and time of a record.
    /// </summary>
    public delegate void DelegateReportConvertDataBase(ChannelProcessor CP, int RecCount, int RecNow, DateTime RecDateTime);

    public enum DescriptorType
    {
        None,
        AutoMet,
        BaseUnit,
        DisplayUnit,
    }

    public enum FileNameDateTimeType
    {
        ByLastRecord,
        ByClock,
    }

    public enum FileTransferType
    {
        None,
        FTP,
        SFTP,
    }

    public enum FtpConnectModeType
    {
        Passive,
        Active,
    }

    public enum FtpSecurityType
    {
        None,
        Implicit,
        Explicit,
    }

    /// <summary>
    /// Because this is a struct, a default IniDataPair has all three strings null, and assigning it
    /// copies the fields.
    /// </summary>
    public struct IniDataPair
    {
        public string SectionID;
        public string ItemName;
        public string ItemValue;
    }

    public enum OverWriteOption
    {
        Denied,
        Allowed,
    }

    public enum QueueJobStatusType
    {
        /// <summary>
        /// None is pinned to -1, so Idle becomes 0 and the rest follow: Checking 1,
        /// CheckedAndPutBackQueue 2, Processing 3, Done 4, Failed 5, Skipped 6.
        /// </summary>
        None = -1,
        Idle,
        Checking,
        CheckedAndPutBackQueue,
        Processing,
        Done,
        Failed,
        Skipped,
    }

    public enum QueueJobType
    {
        None,
        RetrieveData,
        PrintReport,
        AutoExport,
    }

    public enum SearchOption
    {
        ExactMatch,
        SoftMatch,
        SearchUnReport,
    }

    /// <summary>
    /// As with IniDataPair, a default instance holds four null strings.
    /// </summary>
    public struct SqlInstanceInfo
    {
        public string InstanceName;
        public string ServiceName;
        public string Version;
        public string Edition;
    }

    public enum SqlServerStatus
    {
        Undefined,
        Processing,
        OK,
        NoServerInstalled,
        ServerMisMatch,
        NoDataBaseRequired,
        AuthenticationFailed,
    }
}

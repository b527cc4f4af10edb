using System;
using System.IO;
using System.Windows.Forms;

using ClassLibraryBase;

namespace ClassLibraryGenericDataBase
{
    /// <summary>
    /// File transfer option (None, FTP, SFTP, etc.)
    /// </summary>
    public enum FileTransferOptionType
    {
        /// <summary>
        /// (0) None
        /// </summary>
        None,
        /// <summary>
        /// File transfer protocol
        /// </summary>
        FTP,
        /// <summary>
        /// Secure file transfer protocol
        /// </summary>
        SFTP
    }
    /// <summary>
    /// Ftp connect option (Passive,Active)
    /// </summary>
    public enum FtpConnectOptionType
    {
        /// <summary>
        /// Passive 
        /// </summary>
        Passive = 0,
        /// <summary>
        /// Active
        /// </summary>
        Active = 1
    }
    /// <summary>
    /// Export template control
    /// </summary>
    public class ExportTemplateRecordControl
    {
        /// <summary>
        /// Do the template contain data from logger?  False if this is for getting info of template only.
        /// </summary>
        public bool DataAvailable;

        /// <summary>
        /// Last time when data was saved with these parameters
        /// </summary>
        public DateTime LastRecordDateTime = new DateTime();

        /// <summary>
        /// Save data to folder (CSV & AirNow output)
        /// </summary>
        public bool SaveToFolder = true;

        /// <summary>
        /// Save csv file to folder (where sub-folder will be based on the date)
        /// </summary>
        public string FolderName = String.Empty;

        /// <summary>
        /// Send CsvFile through FTP
        /// </summary>
        public bool SendFileToFTP;
        /// <summary>
        /// Send CsvFile through SFTP
        /// </summary>
        public bool SendFileToSFTP;
        /// <summary>
        /// Ftp Address
        /// </summary>
        public string FtpAddr = String.Empty;

        /// <summary>
        /// Ftp Port
        /// </summary>
        public int FtpPort = 21;
        /// <summary>
        /// Ftp Folder
        /// </summary>
        public string FtpFolder = String.Empty;
        /// <summary>
        /// Ftp Account
        /// </summary>
        public string FtpAccountName = String.Empty;
        /// <summary>
        /// Ftp Password
        /// </summary>
        public string FtpPassword = String.Empty;
        /// <summary>
        /// Ftp  Connect Option
        /// </summary>
        public FtpConnectOptionType FtpConnectOption = FtpConnectOptionType.Passive;

        /// <summary>
        /// Save station csv file
        /// </summary>
        public bool CsvOutPut = true;

        /// <summary>
        /// Csv file name filter solution to identify files (input box for number of days to keep where this determine how many days need to be check up)
        /// </summary>
        public string CsvFilePrefix = String.Empty;
        /// <summary>
        /// Csv file name filter solution to identify files (where start index form control string is going to be used for this value)
        /// </summary>
        public string CsvFileDateTime = String.Empty;
        /// <summary>
        /// Csv file name filter solution to identify files (input box for number of days to keep where this determine how many days need to be check up)
        /// </summary>
        public string CsvFilePostfix = String.Empty;

        /// <summary>
        /// Csv file name source of date time option
        /// </summary>
        public FileNameDateTimeType CsvFileNameDateTimeSource;

        /// <summary>
        /// AirNow output
        /// </summary>
        public bool AirNowOutPut = false;

        /// <summary>
        /// Csv file name filter solution to identify files (input box for number of days to keep where this determine how many days need to be check up)
        /// </summary>
        public string AirNowFilePrefix = String.Empty;
        /// <summary>
        /// Csv file name filter solution to identify files (where start index form control string is going to be used for this value)
        /// </summary>
        public string AirNowFileDateTime = String.Empty;
        /// <summary>
        /// Csv file name filter solution to identify files (input box for number of days to keep where this determine how many days need to be check up)
        /// </summary>
        public string AirNowFilePostfix = String.Empty;

        /// <summary>
        /// Data table type (Hourly, AuxOrig, AuxAvg)
        /// </summary>
        public DataTableType TableType = DataTableType.AuxAvg;

        /// <summary>
        /// Data separator
        /// </summary>
        public string DataSeparator = Char.ConvertFromUtf32(0x2c);

        /// <summary>
        /// Decimal point
        /// </summary>
        public string DecimalPoint = Char.ConvertFromUtf32(0x2e);

        /// <summary>
        /// Date time fomrat (section a/b of file name csv template)
        /// </summary>
        public string DataDateFormat = String.Empty;
        /// <summary>
        /// Date time with separator
        /// </summary>
        public Boolean DataDateTimeWithSeparator = true;
        /// <summary>
        /// Time format (section b of file name csv template)
        /// </summary>
        public string DataTimeFormat = String.Empty;

        /// <summary>
        /// Number of channles
        /// </summary>
        public int ChannelCount { get { if (ChannelNameList == null) return 0; else return ChannelNameList.Length; } }

        /// <summary>
        /// Channel name list
        /// </summary>
        public string[] ChannelNameList;
        /// <summary>
        /// Channel processor list
        /// </summary>
        public ChannelProcessor[] ChannelProcessorList;

        /// <summary>
        /// Csv record export range
        /// </summary>
        public CsvRecordExportRangeType CsvRecordExportRange = CsvRecordExportRangeType.SinceLastExport;

        /// <summary>
        /// Csv file operation status (No operation, override existing file, append to existing file)
        /// </summary>
        public FileMode CsvFileOpenState = FileMode.Append;

        /// <summary>
        /// Show channel name in the colume title
        /// </summary>
        public bool ShowChannelName;

        /// <summary>
        /// Template name
        /// </summary>
        public string TemplateName = String.Empty;

        #region file name functions

        /// <summary>
        /// Return file full path based on datetime saved in template file name
        /// </summary>
        /// <param name="FolderName"></param>
        /// <param name="Prefix"></param>
        /// <param name="DateTimeFormatString"></param>
        /// <param name="Postfix"></param>
        /// <param name="DateTimeValue"></param>
        /// <returns></returns>
        public static string GetFileFullPath(string FolderName,string Prefix, string DateTimeFormatString, string Postfix, DateTime DateTimeValue)
        {
            string ResultFileName;
            // TrimStart(null) strips leading whitespace only; trailing spaces in the prefix stay
            // and end up inside the name.
            ResultFileName = Prefix.TrimStart(null);
            try
            {
                // Only the text after the first '%' is used as the format, so "Data%yyyyMMdd"
                // gives "yyyyMMdd".
                string DateTimeFormat = GetDateTimeFormat(DateTimeFormatString);
                // With an empty format no date is added, and the name is just prefix plus postfix.
                if (!String.IsNullOrEmpty(DateTimeFormat))
                {
                    // An invalid custom format makes ToString throw, and the catch below handles
                    // it.
                    ResultFileName += DateTimeValue.ToString(DateTimeFormat);
                }
                // Trailing whitespace of the postfix is dropped; leading spaces stay. Example:
                // prefix "St1_", format "yyyyMMdd", postfix ".csv ", 2024-03-05 gives
                // "St1_20240305.csv".
                ResultFileName += Postfix.TrimEnd(null);
            }
            catch (Exception ex)
            {
                // The error is shown to the user and the method carries on with a fallback name,
                // so callers still get a path back.
                AccessoryLibrary.ShowException(ex);
                // The fallback has no date part, so every date maps to one file name and data for
                // different dates share that file.
                ResultFileName = (Prefix + Postfix).Trim();
            }
            // FolderName is trimmed before combining; if the file name part is rooted,
            // Path.Combine returns it and ignores the folder.
            ResultFileName = Path.Combine(FolderName.Trim(), ResultFileName);

            return ResultFileName;
        }
        /// <summary>
        /// Return csv file full path based on datetime
        /// </summary>
        /// <param name="DateTimeValue"></param>
        /// <returns></returns>
        public string GetCsvFileFullPath(DateTime DateTimeValue)
        {
            // The CSV and AirNow files share FolderName and differ only in prefix, date format and
            // postfix.
            return GetFileFullPath(FolderName, CsvFilePrefix, CsvFileDateTime, CsvFilePostfix, DateTimeValue);
        }
        /// <summary>
        /// Return airnow file full path based on datetime
        /// </summary>
        /// <param name="DateTimeValue"></param>
        /// <returns></returns>
        public string GetAirNowFileFullPath(DateTime DateTimeValue)
        {
            // If the AirNow naming parts equal the CSV ones, both outputs get the same path.
            return GetFileFullPath(FolderName, AirNowFilePrefix, AirNowFileDateTime, AirNowFilePostfix, DateTimeValue);
        }

        /// <summary>
        /// Return date format string
        /// </summary>
        /// <param name="FormatString"></param>
        /// <returns></returns>
        public static string GetDateTimeFormat(string FormatString)
        {
            string ResultDateTimeFormat = String.Empty;

            // Only the first '%' counts; text before it is a label and a later '%' stays in the
            // format.
            int Index = FormatString.IndexOf('%');
            if (Index<0)
            {
                // With no '%' the whole trimmed string is the format, so "HHmm" comes back as
                // "HHmm".
                ResultDateTimeFormat = FormatString.Trim();
            }
            else
            {
                // '%' as the last character gives an empty format, and the caller then leaves the
                // date out.
                ResultDateTimeFormat = FormatString.Substring(Index + 1).Trim();
            }

            return ResultDateTimeFormat;
        }
        /// <summary>
        /// Return data and time format string
        /// </summary>
        /// <param name="DateFormatString"></param>
        /// <param name="Separator"></param>
        /// <param name="TimeFormatString"></param>
        /// <returns></returns>
        public static string GetDateTimeFormat(string DateFormatString, string Separator, string TimeFormatString)
        {
            // Each part goes through the '%' rule on its own, and the separator is put in
            // unchanged. Example: "Date%yyyy-MM-dd", " ", "Time%HH:mm" gives "yyyy-MM-dd HH:mm";
            // an empty part still keeps the separator.
            string ResultDateFormat = GetDateTimeFormat(DateFormatString) + Separator + GetDateTimeFormat(TimeFormatString);
            return ResultDateFormat;
        }
        #endregion
    }
}

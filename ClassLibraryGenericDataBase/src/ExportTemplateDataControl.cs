/*
 * Holds the settings of one CSV or AirNow export template and builds dated output file paths from
 * them. Date-time settings are stored as a display label, then '%', then a .NET format string.
 * GetDateTimeFormat strips the label, and the path builders apply the rest to a DateTime. The
 * instance path methods pass the template's own fields to the static versions, so a path can be
 * built from a saved template or from loose values. If formatting throws, the exception is shown
 * and the name is built without the date.
 */
using System;
using System.Collections.Generic;
using System.IO;
using ClassLibraryBase;

namespace ClassLibraryGenericDataBase
{
    public class ExportTemplateDataControl
    {
        /// <summary>
        /// The trailing underscore is copied literally, so the twelve time digits are followed by
        /// '_' before the country code that GetAirNowFileFullPath appends.
        /// </summary>
        public static readonly string FormatAirNowFileNameDateTime = "yyyyMMddHHmm_";
        /// <summary>
        /// 'T' is not a custom format specifier, so it is copied literally between the date digits
        /// and the time digits.
        /// </summary>
        public static readonly string FormatAirNowRecordDateTime = "yyyyMMddTHHmm";
        public string TemplateName = string.Empty;
        public string FolderName = string.Empty; //匯出位置
        public string FtpFolder = string.Empty;
        public string FtpAccountName = string.Empty;
        public string FtpPassword = string.Empty;
        public string FtpAddr = string.Empty;
        public int FtpPort = 21;
        public DataTableType TableType = DataTableType.AuxAvg;
        public int Duration = 15; //檔案長度
        public bool CsvOutPut = true;
        public string CsvFilePrefix = string.Empty;
        /// <summary>
        /// GetDateTimeFormat reduces this to "yyyyMMddHH", which gives one file name per hour.
        /// </summary>
        public string CsvFileDateTime = "Year Month Day Hour %yyyyMMddHH";
        public string CsvFilePostfix = ".CSV";
        /// <summary>
        /// With Append, repeated exports that produce the same file name add to the end of that
        /// file instead of replacing it.
        /// </summary>
        public FileMode CsvFileOpenState = FileMode.Append;
        public CsvRecordExportRangeType CsvRecordExportRange = CsvRecordExportRangeType.SinceLastExport;
        public string DataSeparator = CtrlString.COMMA;
        public string DecimalPoint = CtrlString.DOT;
        /// <summary>
        /// This is combined with DataTimeFormat and a separator by the three-argument
        /// GetDateTimeFormat.
        /// </summary>
        public string DataDateFormat = "Year/Month/Day %yyyy/MM/dd";
        public string DataTimeFormat = "Hour:Minute %HH:mm";
        public DateTime FirstRecordDateTime;
        public DateTime LastRecordDateTime;
        public bool SendFileToFTP = false;
        public bool SendFileToSFTP = false;
        public FileTransferType FileTransferOption;
        public FtpSecurityType FtpSecurity;
        public FtpConnectModeType FtpConnectOption;
        public FileNameDateTimeType CsvFileNameDateTimeSource;
        public bool DataDateTimeWithSeparator = false;

        //以下為AirNow匯出格式專用
        public string AirNowFileNameDateTimeFormat = FormatAirNowFileNameDateTime;
        public string AirNowFileNameCountryCode = string.Empty;
        public string AirNowFileNameAgencyCode = string.Empty;
        public bool ShowChannelName = false;
        /// <summary>
        /// This can stay null, and ChannelCount reports that as zero channels.
        /// </summary>
        public string[] ChannelNameList;
        public ChannelProcessor[] ChannelProcessorList;
        public bool AirNowOutPut = false;
        public bool AirNowExportAllFieldsInManualMode = true;
        public bool AirNowExportAllFieldsInAutoMode = false;
        public string AirNowTimeZoneOffset = string.Empty;
        public double AirNowLatitude;
        public double AirNowLongitude;
        public double AirNowElevation;
        public string LatitudeChnlName = string.Empty;
        public string LongTitudeChnlName = string.Empty;
        public string ElevationChnlName = string.Empty;
        public bool LatitudeUseDataChnl = false;
        public bool LongitudeUseDataChnl = false;
        public bool ElevationUseDataChnl = false;
        public string AirNowGISdatum = string.Empty;
        public string AirNowSite = string.Empty;
        public List<AirNowItemDataControl> AirNowItemList;

        public int ChannelCount
        {
            get
            {
                if (null == ChannelNameList)
                {
                    return 0;
                }
                return ChannelNameList.Length;
            }
        }

        /// <summary>
        /// Returns the trimmed text after the first '%', or the whole trimmed string if there is no
        /// '%'. For example, "Hour:Minute %HH:mm" gives "HH:mm". An empty result makes the path
        /// builders leave out the date part.
        /// </summary>
        public static string GetDateTimeFormat(string FormatString)
        {
            String strDateTimeFormat = String.Empty;
            int iOrder = FormatString.IndexOf('%');
            if (iOrder < 0)
            {
                strDateTimeFormat = FormatString.Trim();
            }
            else
            {
                strDateTimeFormat = FormatString.Substring(iOrder + 1).Trim();
            }
            return strDateTimeFormat;
        }

        /// <summary>
        /// For example, "Year/Month/Day %yyyy/MM/dd", " " and "Hour:Minute %HH:mm" give "yyyy/MM/dd
        /// HH:mm".
        /// </summary>
        public static string GetDateTimeFormat(string DateFormatString,
                                               string Separator,
                                               string TimeFormatString)
        {
            String strDateTimeFormat = GetDateTimeFormat(DateFormatString);
            strDateTimeFormat += Separator;
            strDateTimeFormat += GetDateTimeFormat(TimeFormatString);
            return strDateTimeFormat;
        }

        public string GetCsvFileFullPath(DateTime DateTimeValue)
        {
            return GetCsvFileFullPath(FolderName,
                                      CsvFilePrefix,
                                      CsvFileDateTime,
                                      CsvFilePostfix,
                                      DateTimeValue);
        }

        /// <summary>
        /// The name is the prefix without leading blanks, then the formatted date, then the postfix
        /// without trailing blanks, placed in the trimmed folder. With prefix "ST" and the
        /// defaults, it is "ST", ten date digits and ".CSV".
        /// </summary>
        public static string GetCsvFileFullPath(string FolderName,
                                                string Prefix,
                                                string DateTimeFormatString,
                                                string Postfix,
                                                DateTime DateTimeValue)
        {
            String strFileName = Prefix.TrimStart();
            try
            {
                String strDateTimeFormat = GetDateTimeFormat(DateTimeFormatString);
                if (!String.IsNullOrEmpty(strDateTimeFormat))
                {
                    strFileName += DateTimeValue.ToString(strDateTimeFormat);
                }
                strFileName += Postfix.TrimEnd();
            }
            catch (Exception ex)
            {
                // This is reached when ToString rejects the format. The name keeps only the prefix
                // and postfix, so every date maps to the same file.
                AccessoryLibrary.ShowException(ex);
                strFileName = (Prefix + Postfix).Trim();
            }
            // The folder is trimmed so that stray spaces in the setting do not become part of the
            // path.
            strFileName = Path.Combine(FolderName.Trim(), strFileName);
            return strFileName;
        }

        public string GetAirNowFileFullPath(DateTime DateTimeValue)
        {
            return GetAirNowFileFullPath(FolderName,
                                         AirNowFileNameDateTimeFormat,
                                         AirNowFileNameCountryCode,
                                         AirNowFileNameAgencyCode,
                                         DateTimeValue);
        }

        /// <summary>
        /// The name is the formatted time, the trimmed country code, a dot and the trimmed agency
        /// code. With the default format, country "XX" and agency "ABC", it is twelve digits
        /// followed by "_XX.ABC".
        /// </summary>
        public static string GetAirNowFileFullPath(string FolderName,
                                                   string DateTimeFormatString,
                                                   string CountryCode,
                                                   string AgencyCode,
                                                   DateTime DateTimeValue)
        {
            String strFileName = String.Empty;
            try
            {
                String strDateTimeFormat = GetDateTimeFormat(DateTimeFormatString);
                if (!String.IsNullOrEmpty(strDateTimeFormat))
                {
                    strFileName += DateTimeValue.ToString(strDateTimeFormat);
                }
                strFileName += CountryCode.Trim();
                strFileName += CtrlString.DOT;
                strFileName += AgencyCode.Trim();
            }
            catch (Exception ex)
            {
                AccessoryLibrary.ShowException(ex);
                // The raw format setting text takes the place of the time, so this name no longer
                // depends on DateTimeValue.
                strFileName = DateTimeFormatString.Trim() + CountryCode.Trim() + CtrlString.DOT + AgencyCode.Trim();
            }
            strFileName = Path.Combine(FolderName.Trim(), strFileName);
            return strFileName;
        }
    }
}

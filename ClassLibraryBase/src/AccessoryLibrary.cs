/*
 * Collects static helpers for the library: OS version detection, entry-assembly name and version,
 * fonts, database naming from a project prefix, epoch and day-of-year date conversion,
 * culture-based format strings, string and byte helpers, JPEG saving, colors, exception reporting,
 * angle math, and recursive enabling or text replacement on WinForms control trees. The
 * format-string properties share one lazy setup. The first read of any of them runs
 * ResetCultureInfo, which builds two CultureInfo objects from the current culture and overwrites
 * the cached patterns and separators, and a flag stops it from running again. ShowException writes
 * to DiagnosticLog before it shows anything, and JulianDayToDateTime sends its own failures to it.
 * The control helpers walk Control.Controls recursively and decide for each child whether to
 * change it or descend into it.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using System.Drawing.Imaging;
using System.Data.SqlClient;
using System.Reflection;
using System.Globalization;
using System.ComponentModel;
namespace ClassLibraryBase
{
    /// <summary>
    /// Holds only static members; the private constructor below blocks instances, so all state here
    /// is static and shared by the whole process.
    /// </summary>
    public sealed class AccessoryLibrary
    {
        #region 變數宣告
        public static bool UseVistaStyleButton = false;
        public static int DefaultXmodemTimeOutInMilliSecond = 3000;
        public static int DefaultSocketBreakUpCount = 20;
        public static int DefaultSocketPollWaitTime = 5;
        public static int DefaultSendCharWait = 0;
        public static int DefaultWaitFirstByte = 3000;
        public static int DefaultWaitNextByte = 100;
        public static int DefaultLongWaitFirstByte = 10000;
        public static int DefaultLongWaitNextByte = 10000;
        public static bool DefaultUseTimeSetting = false;
        /// <summary>
        /// Joins six CtrlString.CAN strings into one value, computed once during type
        /// initialization; it is a public mutable field, so callers can still replace it.
        /// </summary>
        public static string EndXmodemString = CtrlString.CAN + CtrlString.CAN + CtrlString.CAN + CtrlString.CAN + CtrlString.CAN + CtrlString.CAN;

        /// <summary>
        /// Built during type initialization from SystemIniFileName; that is a const, a compile-time
        /// value, so it is available here even though it is declared further down.
        /// </summary>
        public static readonly AsciiBiSourceIniControl SystemIniCtrl = new AsciiBiSourceIniControl(SystemIniFileName);
        /// <summary>
        /// online application handle command line configuration change and process
        /// </summary>
        public static string[] OnLineArgs = null;

        /// <summary>
        /// Backing value for DefaultProjectPrefix; this default is used as written, while values
        /// assigned through the property are trimmed first.
        /// </summary>
        private static string _DefaultProjectPrefix = "DB";
        public const string TerminalMonoFontName = "Monotype.com";
        public const string PrintMonoFontName = "Courier New";


        /// <summary>
        /// Unix epoch as a UTC DateTime; EpochMilli measures milliseconds from this point after
        /// converting its argument to UTC.
        /// </summary>
        public static readonly System.DateTime UtcDateTimeZero = new System.DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc);

        public const string MicroMeter = "μm";

        #region ANSI and Epoch time things

        public static readonly char[] DateTimeSeparators = { ' ', ';', ':', ',', '_', '-', '/', '\\' };

        #endregion

        #region Default Directory
        
        public const string DefaultSystemString = "System";
        public const string SystemIniFileName = "System.INI";
        public const string DefaultDiagnosticName = "Diagnostic";
        public const string DefaultFileOutPutName = "FileOutPut";
        public const string DefaultBackUpName = "BackUp";
        public const string DefaultTemplateName = "Template";
        #endregion

        #endregion

        #region 建構式
        /// <summary>
        /// 防止實體化此物件
        /// </summary>
        private AccessoryLibrary()
        {
        }
        #endregion
        #region OS Platform Related
        /// <summary>
        /// Compares lexicographically over the shorter length only, returning -1, 1 or 0 at the
        /// first differing element; arrays that differ only in length compare equal, e.g. {5}
        /// against {5,1} gives 0.
        /// </summary>
        public static int CompareIntArray(int[] A, int[] B)
        {
            int Len = Math.Min(A.Length, B.Length);
            for (int i = 0; i < Len; i++)
            {
                if (A[i] < B[i]) return -1;
                if (A[i] > B[i]) return 1;
            }
            return 0;
        }

        /// <summary>
        /// Maps Environment.OSVersion major.minor to an OSVersionID by comparing it with fixed
        /// pairs in ascending order; the first check is a less-than test and the rest are exact
        /// matches.
        /// </summary>
        public static OSVersionID GetOSVersionID()
        {
            int OSMajor = Environment.OSVersion.Version.Major;
            int OSMinor = Environment.OSVersion.Version.Minor;
            int[] OSVersion = { OSMajor, OSMinor };
            // Catches anything below 5.0, such as 4.10, before the exact-match checks run.
            if (CompareIntArray(OSVersion, new int[] { 5, 0 }) < 0) return OSVersionID.Prior_Win2000;
            if (CompareIntArray(OSVersion, new int[] { 5, 0 }) == 0) return OSVersionID.Win_2000;
            if (CompareIntArray(OSVersion, new int[] { 5, 1 }) == 0) return OSVersionID.Win_XP;
            if (CompareIntArray(OSVersion, new int[] { 5, 2 }) == 0) return OSVersionID.Win_XP64_2003_Group;
            if (CompareIntArray(OSVersion, new int[] { 6, 0 }) == 0) return OSVersionID.Win_Vista_2008;
            if (CompareIntArray(OSVersion, new int[] { 6, 1 }) == 0) return OSVersionID.Win_7_2008R2_Group;
            if (CompareIntArray(OSVersion, new int[] { 6, 2 }) == 0) return OSVersionID.Win_8_2012_Group;

            // Reached by any major.minor at or above 5.0 that has no exact match above, for
            // example 6.3 or 10.0.
            return OSVersionID.After_Win8;
        }


        /// <summary>
        /// Name of the process entry assembly, or an empty string when Assembly.GetEntryAssembly
        /// returns null, as it can when the code is hosted by unmanaged code.
        /// </summary>
        public static string MainAssemblyName
        {
            get
            {
                Assembly MainAssembly = Assembly.GetEntryAssembly();
                if (MainAssembly != null)
                {
                    return MainAssembly.GetName().Name;
                }
                return string.Empty;
            }
        }

        public static string MainProgramVersion
        {
            get
            {
                Assembly MainAssembly = Assembly.GetEntryAssembly();
                if (MainAssembly != null)
                {
                    string Version = MainAssembly.GetName().Version.ToString();
                    // Version.ToString has two to four components; only the four-component case is
                    // shortened below, and two or three components pass through unchanged.
                    string[] PartsVersion = Version.Split(ParsingUtility.SplitterDot, StringSplitOptions.RemoveEmptyEntries);
                    if (PartsVersion.Length == 4)
                    {
                        Version = PartsVersion[0] + CtrlString.DOT + PartsVersion[1] + CtrlString.DOT + PartsVersion[2];
                    }
                    // IndexOf(...) == 0 means the text starts with "0.", so "10.1.2" does not
                    // match but "0.1.2" does.
                    if (Version.IndexOf("0.") == 0) Version += ".BetaRelease";
                    return Version;
                }
                else
                {
                    return "NullEntryAssembly";
                }

            }

        }
        #endregion
        #region Font

        /// <summary>
        /// Returns a new Font on every call; the caller owns it and should dispose it when done.
        /// </summary>
        public static System.Drawing.Font GetTerminalFont(float FontSize)
        {
            return new System.Drawing.Font(TerminalMonoFontName, FontSize, FontStyle.Regular);
        }

        /// <summary>
        /// Same contract as GetTerminalFont, using the print monospace family; each call allocates
        /// a new Font for the caller to dispose.
        /// </summary>
        public static System.Drawing.Font GetMonoFont(float FontSize)
        {
            return new System.Drawing.Font(PrintMonoFontName, FontSize, FontStyle.Regular);
        }

        #endregion

        #region File System

        /// <summary>
        /// Prefix used to build the data folder and database names below; changing it changes every
        /// name derived afterwards.
        /// </summary>
        public static string DefaultProjectPrefix
        {
            get { return _DefaultProjectPrefix; }
            // Trims the assigned text; assigning null throws NullReferenceException here because
            // Trim is called on it.
            set { _DefaultProjectPrefix = value.Trim(); }
        }
        
        public static string ProjectRootDataFolderName
        {
            // With the default prefix this yields "DB_DataBase".
            get { return DefaultProjectPrefix + "_DataBase"; }
        }

        /// <summary>
        /// Get default database satellite file name
        /// </summary>
        /// <param name="DataBaseID"></param>
        /// <returns></returns>
        public static string GetDataBaseName(string DataBaseID)
        {
            // Joins prefix and ID with an underscore, trims the result and turns every dot into an
            // underscore, e.g. "Plant.A" with prefix "DB" becomes "DB_Plant_A".
            return (DefaultProjectPrefix + "_" + DataBaseID).Trim().Replace('.', '_');
        }

        #endregion

        #region Database

        /// <summary>
        /// Milliseconds since the Unix epoch; a DateTime of kind Unspecified is treated as local
        /// time by ToUniversalTime, and the cast truncates fractions toward zero, so 1970-01-01
        /// 00:00:01.9 UTC gives 1900.
        /// </summary>
        public static long EpochMilli(DateTime DateTimeValue)
        {
            return (long)(DateTimeValue.ToUniversalTime() - UtcDateTimeZero).TotalMilliseconds;
        }

        /// <summary>
        /// Turns a day-of-year plus hour and minute into a full DateTime by picking a year around
        /// today: future days more than one day ahead are taken as last year, tomorrow and earlier
        /// days as this year. It returns false and leaves DateTime.MinValue for out-of-range input,
        /// for day 366 in a non-leap context, or after an exception.
        /// </summary>
        public static bool JulianDayToDateTime(int JulianDay, int Hour, int Minute, out DateTime DateTimeValue)
        {   //<2018/08/12>=============================
            DateTimeValue = DateTime.MinValue;

            int CalendarYear = DateTime.Now.Year;
            bool valid = false;
            try
            {//analysize it
                // Only days 1 to 366, hours 0 to 23 and minutes 0 to 59 are accepted; anything
                // else skips all branches and returns false.
                if (Hour >= 0 && Hour <= 23 && Minute >= 0 && Minute <= 59 && JulianDay >= 1 && JulianDay <= 366)
                {
                    // Day 366 right after a leap year means 31 December of that year, e.g. in 2025
                    // day 366 gives 2024-12-31; Jan 1 plus 365 days lands on that date.
                    if (JulianDay == 366 && DateTime.IsLeapYear(CalendarYear - 1))
                    {
                        DateTimeValue = new DateTime(CalendarYear - 1, 1, 1, Hour, Minute, 0, 0).AddDays((JulianDay - 1));
                        valid = true;
                    }
                    else if (JulianDay == 366 && !DateTime.IsLeapYear(CalendarYear))
                    {

                    }
                    else if (JulianDay > DateTime.Now.DayOfYear + 1)
                    {
                        // A day more than one ahead of today cannot be in the current year yet, so
                        // last year is used, e.g. today day 40 and input day 300 gives day 300 of
                        // last year.
                        DateTimeValue = new DateTime(CalendarYear - 1, 1, 1, Hour, Minute, 0, 0).AddDays((JulianDay - 1));
                        valid = true;
                    }
                    else if (JulianDay == DateTime.Now.DayOfYear + 1)
                    {
                        // Exactly one day ahead is allowed as tomorrow in the current year, which
                        // tolerates a small clock difference with the sender.
                        DateTimeValue = new DateTime(CalendarYear, 1, 1, Hour, Minute, 0, 0).AddDays((JulianDay - 1));
                        valid = true;
                    }
                    else
                    {//to avoid last year 12/31 contaminated
                        // On 31 December, day 1 is read as tomorrow in the next year rather than 1
                        // January of the current year, which is almost a year in the past.
                        if (JulianDay == 1 && DateTime.Now.Month == 12 && DateTime.Now.Day == 31)
                        {
                            // Builds 1 January of the next year at the given hour and minute; no
                            // AddDays is needed for day 1.
                            DateTimeValue = new DateTime(CalendarYear + 1, 1, 1, Hour, Minute, 0, 0);
                            valid = true;
                        }
                        else if (JulianDay > 0)
                        {
                            // Default case: the day is today or earlier, so it is placed in the
                            // current year by adding JulianDay-1 days to 1 January.
                            DateTimeValue = new DateTime(CalendarYear, 1, 1, Hour, Minute, 0, 0).AddDays((JulianDay - 1));
                            valid = true;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Reports the failure through ShowException with the default display type, then
                // forces the outputs back to the failure state.
                AccessoryLibrary.ShowException(ex);
                DateTimeValue = DateTime.MinValue;
                valid = false;
            }
            return valid;
        }
        #endregion

        #region Date Time Display Format Settings
        /// <summary>
        /// For Some Special Format DateTimePicker Issue
        /// </summary>
        public static CultureInfo CultureInfoCtrl
        {
            get 
            {
                // Stays null until ResetCultureInfo has run, which only happens through one of the
                // Format, separator or Csv getters below, so read one of those first.
                return _CultureInfoCtrl; 
            }
        }
        /// <summary>
        /// Culture for SQL text with a dot decimal separator, yyyy/MM/dd dates and HH:mm:ss times;
        /// like CultureInfoCtrl it is null until a format getter has triggered ResetCultureInfo.
        /// </summary>
        public static CultureInfo SqlCultureInfoCtrl
        {
            get
            {
                return _SqlCultureInfoCtrl;
            }
        }

        /// <summary>
        /// Fixed en-US culture, built once at type initialization and not affected by
        /// ResetCultureInfo.
        /// </summary>
        public static CultureInfo CultureUS = CultureInfo.CreateSpecificCulture("en-US");

        private static CultureInfo _CultureInfoCtrl;
        private static CultureInfo _SqlCultureInfoCtrl;
        /// <summary>
        /// Set at the end of ResetCultureInfo so the getters run it only once; culture changes
        /// after the first read are not picked up.
        /// </summary>
        private static bool ResetCultureInfoDone = false;

        /// <summary>
        /// Derives the display culture, the SQL culture and all culture-dependent format strings
        /// and separators from CultureInfo.CurrentCulture, and stores them in the static fields
        /// read by the getters below.
        /// </summary>
        private static void ResetCultureInfo()
        {
            // Built without user overrides, so its date separator is the culture's own default;
            // that separator is copied onto the display culture below.
            CultureInfo Temp = new CultureInfo(CultureInfo.CurrentCulture.Name, false);
            Temp.DateTimeFormat.TimeSeparator = ":";
            Temp.DateTimeFormat.LongTimePattern = "HH:mm:ss";
            // Keeps the user's overrides, then forces ':' and HH:mm:ss as the time format, so
            // every time pattern derived here is 24-hour.
            _CultureInfoCtrl = new CultureInfo(CultureInfo.CurrentCulture.Name, true);
            _CultureInfoCtrl.DateTimeFormat.DateSeparator = Temp.DateTimeFormat.DateSeparator;
            _CultureInfoCtrl.DateTimeFormat.TimeSeparator = Temp.DateTimeFormat.TimeSeparator;
            _CultureInfoCtrl.DateTimeFormat.LongTimePattern = Temp.DateTimeFormat.LongTimePattern;
            _FormatDateOnly = _CultureInfoCtrl.DateTimeFormat.ShortDatePattern;
            _FormatTimeOnly = _CultureInfoCtrl.DateTimeFormat.LongTimePattern;
            // Zeroes the minute and second letters of HH:mm:ss, giving HH:00:00, and the next line
            // collapses that to HH:00, e.g. "yyyy/M/d HH:00" for a culture whose short date is
            // yyyy/M/d.
            _FormatDateHour = _FormatDateOnly + CtrlString.SPACE + _FormatTimeOnly.Replace('m', '0').Replace('s', '0');
            _FormatDateHour = _FormatDateHour.Replace(":00:00", ":00");
            _FormatDateHour = _FormatDateHour.Replace(":0:0", ":00");
            // HH:mm:ss becomes HH:mm:00, and removing ":00" leaves HH:mm after the culture's short
            // date.
            _FormatDateHourMinute = _FormatDateOnly + CtrlString.SPACE + _FormatTimeOnly.Replace('s', '0');
            _FormatDateHourMinute = _FormatDateHourMinute.Replace(":00", string.Empty);
            _FormatDateHourMinute = _FormatDateHourMinute.Replace(":0", string.Empty);
            _FormatDateHourMinuteSecond = _FormatDateOnly + CtrlString.SPACE + _FormatTimeOnly;
            // Only the first character of the culture's decimal separator is kept.
            _NumberDecimalSeparator = _CultureInfoCtrl.NumberFormat.NumberDecimalSeparator[0];
            // When the decimal separator equals CtrlString.COMMA, CSV output switches to ';', so
            // decimal numbers written with that separator do not split a field; otherwise ','
            // separates fields.
            if (string.Compare(_CultureInfoCtrl.NumberFormat.NumberDecimalSeparator, CtrlString.COMMA) == 0)
            {
                _CsvSeparator = ';'; _NonCsvSeparator = ',';
            }
            else
            {
                _CsvSeparator = ','; _NonCsvSeparator = ';';
            }

            //<2016/1/18>=====================================================
            _SqlCultureInfoCtrl = new CultureInfo(CultureInfo.CurrentCulture.Name, false);
            // The SQL culture ignores user overrides and gets the same forced 24-hour time format
            // as the display culture.
            _SqlCultureInfoCtrl.DateTimeFormat.TimeSeparator = ":";
            _SqlCultureInfoCtrl.DateTimeFormat.LongTimePattern = "HH:mm:ss";
            // Fixes the decimal separator to CtrlString.DOT and the date pattern to yyyy/MM/dd, so
            // SQL text does not depend on regional settings.
            _SqlCultureInfoCtrl.NumberFormat.NumberDecimalSeparator = CtrlString.DOT;
            _SqlCultureInfoCtrl.DateTimeFormat.ShortDatePattern = DefaultSqlDateTimeFormat;
            _FormatSqlDateTime = _SqlCultureInfoCtrl.DateTimeFormat.ShortDatePattern + CtrlString.SPACE +
                                             _SqlCultureInfoCtrl.DateTimeFormat.LongTimePattern;
            _FormatSqlDateTimeMilliSec = _SqlCultureInfoCtrl.DateTimeFormat.ShortDatePattern + CtrlString.SPACE +
                                             _SqlCultureInfoCtrl.DateTimeFormat.LongTimePattern + ".fff";

            _FormatSqlDateOnly = _SqlCultureInfoCtrl.DateTimeFormat.ShortDatePattern;
            _FormatSqlTimeOnly = _SqlCultureInfoCtrl.DateTimeFormat.LongTimePattern;
            // Replaces every lower-case m and s in "yyyy/MM/dd HH:mm:ss", giving "yyyy/MM/dd
            // HH:00:00"; upper-case MM is untouched, and unlike the display pattern this is not
            // collapsed to HH:00.
            _FormatSqlDateHour = _FormatSqlDateTime.Replace('m', '0').Replace('s', '0');
            // Gives "yyyy/MM/dd HH:mm:00".
            _FormatSqlDateHourMinute = _FormatSqlDateTime.Replace('s', '0');

            // Set last, so the flag is only true once every field above has been assigned.
            ResetCultureInfoDone = true;
        }

        /// <summary>
        /// Read inside ResetCultureInfo; that method runs only from getters, after type
        /// initialization has assigned this field.
        /// </summary>
        public static readonly string DefaultSqlDateTimeFormat = "yyyy/MM/dd";
        /// <summary>
        /// T-SQL statement that makes SQL Server read date literals as year-month-day, matching the
        /// yyyy/MM/dd pattern above.
        /// </summary>
        public static readonly string DefaultSqlCmdSetDateFormat = "SET DATEFORMAT YMD";


        /// <summary>
        /// Starting values for the six SQL patterns; ResetCultureInfo overwrites all of them before
        /// any getter returns one.
        /// </summary>
        private static string _FormatSqlDateTimeMilliSec = "yyyy/MM/dd HH:mm:ss.fff";
        private static string _FormatSqlDateTime = "yyyy/MM/dd HH:mm:ss";
        private static string _FormatSqlDateOnly = "yyyy/MM/dd";
        private static string _FormatSqlTimeOnly = "HH:mm:ss";
        private static string _FormatSqlDateHour = "yyyy/MM/dd HH:00";
        private static string _FormatSqlDateHourMinute = "yyyy/MM/dd HH:mm";

        /// <summary>
        /// This pattern and the code, Db4, diagnostic, hour-minute and ANSI patterns below are
        /// never changed by ResetCultureInfo, so they stay the same for every culture.
        /// </summary>
        private static string _FormatQueueTreeNodeHourMinute = "HHmm";
        private static string _FormatQueueTreeNodeHour = "HH";

        private static string _FormatDateTimeForUnitIdCode = "yyyyMMddHHmmssfff";
        private static string _FormatDb4DateTime = "yyyyMMddHH:mm:ss";

        private static string _FormatBinaryParsingDiagnosticFileNameTimeTag = "yyyyMMddHHmmss";
        private static string _FormatDiagnosticFileNameTimeTag = "yyyyMMdd";
        private static string _FormatDiagnosticRecTimeTag = "HH:mm:ss";


        /// <summary>
        /// Replaced on first read by the culture's short date pattern and the forced HH:mm:ss time.
        /// </summary>
        private static string _FormatDateOnly = "yyyy/MM/dd";
        private static string _FormatTimeOnly = "HH:mm:ss";

        private static string _FormatHourMinute = "HH:mm";
        private static string _FormatDateHour = "yyyy/MM/dd HH:00";
        private static string _FormatDateHourMinute = "yyyy/MM/dd HH:mm";
        private static string _FormatDateHourMinuteSecond = "yyyy/MM/dd HH:mm:ss";
        private static string _FormatAnsiDateHourMinuteSecond = "yyyy-MM-dd HH:mm:ss"; //<2020/5/6> From ISO2022

        /// <summary>
        /// The decimal separator and both CSV separators are recomputed from the culture by
        /// ResetCultureInfo.
        /// </summary>
        private static char _NumberDecimalSeparator = '.';
        private static char _CsvSeparator = ',';
        private static char _NonCsvSeparator = ';';


        //<2016/1/18>=====================================================

        /// <summary>
        /// from 1.97a version, if database is SqlClient then FIXED TO   FormatSqlDateTimeMilliSec
        /// </summary>
        public static string FormatSqlDateTimeMilliSec
        {
            // Each getter in this group runs ResetCultureInfo first if it has not run yet, so the
            // first read of any of them fixes all culture-dependent values for the rest of the
            // process.
            get { if (!ResetCultureInfoDone) ResetCultureInfo(); return _FormatSqlDateTimeMilliSec; }
        }

        /// <summary>
        /// from 1.97a version, if database is SqlClient then FIXED TO   FormatSqlDateTime
        /// </summary>
        public static string FormatSqlDateTime
        {
            get { if (!ResetCultureInfoDone) ResetCultureInfo(); return _FormatSqlDateTime; }
        }
        public static string FormatSqlDateOnly
        {
            get { if (!ResetCultureInfoDone) ResetCultureInfo(); return _FormatSqlDateOnly; }
        }
        public static string FormatSqlTimeOnly
        {
            get { if (!ResetCultureInfoDone) ResetCultureInfo(); return _FormatSqlTimeOnly; }
        }
        public static string FormatSqlDateHour
        {
            // After the reset this returns "yyyy/MM/dd HH:00:00", not the starting "yyyy/MM/dd
            // HH:00".
            get { if (!ResetCultureInfoDone) ResetCultureInfo(); return _FormatSqlDateHour; }
        }
        public static string FormatSqlDateHourMinute
        {
            // After the reset this returns "yyyy/MM/dd HH:mm:00", with seconds written as a
            // literal 00.
            get { if (!ResetCultureInfoDone) ResetCultureInfo(); return _FormatSqlDateHourMinute; }
        }

        public static string FormatQueueTreeNodeHourMinute
        {
            get { if (!ResetCultureInfoDone) ResetCultureInfo(); return _FormatQueueTreeNodeHourMinute; }
        }
        public static string FormatQueueTreeNodeHour
        {
            get { if (!ResetCultureInfoDone) ResetCultureInfo(); return _FormatQueueTreeNodeHour; }
        }

        public static string FormatDateTimeForCode
        {
            // Returns the unit-ID pattern, from year down to milliseconds with no separators, e.g.
            // 20240102030405006.
            get { if (!ResetCultureInfoDone) ResetCultureInfo(); return _FormatDateTimeForUnitIdCode; }
        }
        public static string FormatDb4DateTime
        {
            get { if (!ResetCultureInfoDone) ResetCultureInfo(); return _FormatDb4DateTime; }
        }

        public static string FormatBinaryParsingDiagnosticFileNameTimeTag
        {
            get { if (!ResetCultureInfoDone) ResetCultureInfo(); return _FormatBinaryParsingDiagnosticFileNameTimeTag; }
        }
        /// <summary>
        /// Diagnostic file name time tag = Year/Month/Day
        /// </summary>
        public static string FormatDiagnosticFileNameTimeTag
        {
            get { if (!ResetCultureInfoDone) ResetCultureInfo(); return _FormatDiagnosticFileNameTimeTag; }
        }
        /// <summary>
        /// Diagnostic Record Time Tag = Hour/Minute/Second
        /// </summary>
        public static string FormatDiagnosticRecTimeTag
        {
            get { if (!ResetCultureInfoDone) ResetCultureInfo(); return _FormatDiagnosticRecTimeTag; }
        }
        public static string FormatDateOnly
        {
            get { if (!ResetCultureInfoDone) ResetCultureInfo(); return _FormatDateOnly; }
        }
        public static string FormatTimeOnly
        {
            get { if (!ResetCultureInfoDone) ResetCultureInfo(); return _FormatTimeOnly; }
        }
        /// <summary>
        /// Hour:Minute
        /// </summary>
        public static string FormatHourMinute
        {
            get { if (!ResetCultureInfoDone) ResetCultureInfo(); return _FormatHourMinute; }
        }
        // Year/Month/Date Hour
        public static string FormatDateHour
        {
            // Culture short date plus "HH:00", so minutes always print as 00.
            get { if (!ResetCultureInfoDone) ResetCultureInfo(); return _FormatDateHour; }
        }

        public static string FormatDateHourMinute
        {
            get { if (!ResetCultureInfoDone) ResetCultureInfo(); return _FormatDateHourMinute; }
        }

        public static string FormatDateHourMinuteSecond
        {
            get { if (!ResetCultureInfoDone) ResetCultureInfo(); return _FormatDateHourMinuteSecond; }
        }

        public static string FormatAnsiDateHourMinuteSecond
        {
            get { if (!ResetCultureInfoDone) ResetCultureInfo(); return _FormatAnsiDateHourMinuteSecond; }
        }

        public static char NumberDecimalSeparator
        {
            // Single character, the first character of the culture's decimal separator string.
            get { if (!ResetCultureInfoDone) ResetCultureInfo(); return _NumberDecimalSeparator; }
        }

        public static char CsvSeparator
        {
            // Semicolon in comma-decimal cultures and comma otherwise; NonCsvSeparator is always
            // the other one of the two.
            get { if (!ResetCultureInfoDone) ResetCultureInfo(); return _CsvSeparator; }
        }

        public static char NonCsvSeparator
        {
            get { if (!ResetCultureInfoDone) ResetCultureInfo(); return _NonCsvSeparator; }
        }

        #endregion

        #region New From Assignment Of Char
        /// <summary>
        /// 取得空白字串
        /// </summary>
        /// <param name="Count">
        /// 字串長度
        /// </param>
        /// <returns>
        /// 回傳字串(不保證線程變數)
        /// </returns>
        public static string Space(int Count)
        {
            // Delegates to the two-argument overload with a blank; a Count of zero or less returns
            // an empty string.
            return Space(Count, ' ');
        }

        /// <summary>
        /// Maps each byte straight to the char with the same code, so 0x41 gives 'A' and 0xE9 gives
        /// U+00E9, with no text encoding applied.
        /// </summary>
        public static string ByteToString(byte[] Data, int Index, int Count)
        {
            // Clamps Count so reading never passes the end of Data, e.g. a 10-byte array with
            // Index 8 and Count 5 reads 2 bytes.
            Count = Math.Min(Count, Data.Length - Index);
            string msg = string.Empty;
            for (int i = 0; i < Count; i++)
            {
                msg += ((char)Data[i + Index]).ToString();
            }
            return msg;

        }


        /// <summary>
        /// 取得特定字串
        /// </summary>
        /// <param name="Count">
        /// 字串長度
        /// </param>
        /// <param name="Ch">
        /// 字元
        /// </param>
        /// <returns>
        /// 回傳字串(不保證線程變數)
        /// </returns>
        public static string Space(int Count, char Ch)
        {
            // Builds the result by repeated concatenation; a Count of zero or less returns an
            // empty string.
            string Output = string.Empty;
            for (int i = 0; i < Count; i++) Output += Ch;
            return Output;
        }
        #endregion

        #region Exception Message
        /// <summary>
        /// Returns all messages in exception, including inner exception
        /// </summary>
        /// <param name="ex"></param>
        /// <returns></returns>
        public static string ExtractMessage(Exception ex)
        {
            // One line per exception, outermost first, then each InnerException in turn; a null
            // argument gives an empty string.
            StringBuilder sb = new StringBuilder();
            while (ex != null)
            {
                sb.AppendLine(ex.Message);
                ex = ex.InnerException;
            }
            return sb.ToString();
        }

        #endregion
        #region Search Char From Char Array
        /// <summary>
        /// Index of the first match scanning forward, or -1 when Key is absent or Data is empty.
        /// </summary>
        public static int SearchCharFromTop(char[] Data, char Key)
        {
            for (int i = 0; i < Data.Length; i++)
            {
                if (Data[i] == Key) return i;
            }
            return -1;
        }
        /// <summary>
        /// Index of the last match scanning backward, or -1 when Key is absent.
        /// </summary>
        public static int SearchCharFromTail(char[] Data, char Key)
        {
            for (int i = Data.Length - 1; i >= 0; i--)
            {
                if (Data[i] == Key) return i;
            }
            return -1;
        }
        #endregion

        /// <summary>
        /// Renders each character as its two hex digits preceded by a space, e.g. "AB" gives " 41
        /// 42".
        /// </summary>
        public static string HexText(string text)
        {
            StringBuilder sb = new StringBuilder();
            foreach (char ch in text)
            {
                // Uri.HexEscape yields "%XX" and throws ArgumentOutOfRangeException for characters
                // above U+00FF, so only such characters can be passed.
                sb.Append(Uri.HexEscape(ch));
            }
            // Turns each '%' escape marker into the space that separates the hex pairs.
            sb.Replace('%', ' ');
            return sb.ToString();
        }
        #region Save To Jpg
        /// <summary>
        /// Saves the image as JPEG using the installed JPEG encoder, with CompressLevel passed as
        /// the encoder Quality parameter, 90 by default.
        /// </summary>
        public static void SaveToJpg(System.Drawing.Image ImageObj, string FileName, long CompressLevel = 90L)
        {
            ImageCodecInfo Info = GetEncoderInfo("image/jpeg");
            System.Drawing.Imaging.Encoder Encode = System.Drawing.Imaging.Encoder.Quality;
            EncoderParameters EnParams = new EncoderParameters(1);
            // Quality is passed as a long, which is why the default is written 90L.
            EncoderParameter EnParam = new EncoderParameter(Encode, CompressLevel);
            EnParams.Param[0] = EnParam;
            try
            {
                ImageObj.Save(FileName, Info, EnParams);
            }
            finally
            {
                // Both encoder parameter objects are disposed even when Save throws.
                EnParam.Dispose();
                EnParams.Dispose();
            }
        }
        /// <summary>
        /// Linear search of the installed GDI+ encoders by exact MIME type; returns null when none
        /// matches.
        /// </summary>
        public static ImageCodecInfo GetEncoderInfo(string mimeType)
        {
            ImageCodecInfo[] encoders = ImageCodecInfo.GetImageEncoders();
            for (int j = 0; j < encoders.Length; ++j)
            {
                if (encoders[j].MimeType == mimeType) return encoders[j];
            }
            return null;
        }
        #endregion
        #region Color Process
        /// <summary>
        /// Inverts every bit of the 32-bit ARGB value, including alpha, so an opaque input comes
        /// back fully transparent, e.g. 0xFFFF0000 gives 0x0000FFFF.
        /// </summary>
        public static System.Drawing.Color ComplementaryColor(System.Drawing.Color color)
        {
            return System.Drawing.Color.FromArgb(~color.ToArgb());
        }

        /// <summary>
        /// Filled on first read of BasicTrendColorSet and then reused.
        /// </summary>
        private static System.Collections.ArrayList _BasicTrendColorSet = null;

        /// <summary>
        /// return BasicTrendColorSet
        /// </summary>
        public static System.Collections.ArrayList BasicTrendColorSet
        {
            get
            {
                // Built once with 15 colors in fixed order; every caller gets the same list
                // instance, so changes made by one caller are seen by all.
                if (_BasicTrendColorSet == null)
                {
                    _BasicTrendColorSet = new System.Collections.ArrayList();
                    _BasicTrendColorSet.Add(Color.Red);
                    _BasicTrendColorSet.Add(Color.Green);
                    _BasicTrendColorSet.Add(Color.Blue);
                    _BasicTrendColorSet.Add(Color.White);
                    _BasicTrendColorSet.Add(Color.Gray);
                    _BasicTrendColorSet.Add(Color.Fuchsia);
                    _BasicTrendColorSet.Add(Color.Teal);
                    _BasicTrendColorSet.Add(Color.Navy);
                    _BasicTrendColorSet.Add(Color.Maroon);
                    _BasicTrendColorSet.Add(Color.Lime);
                    _BasicTrendColorSet.Add(Color.Olive);
                    _BasicTrendColorSet.Add(Color.Purple);
                    _BasicTrendColorSet.Add(Color.Silver);
                    _BasicTrendColorSet.Add(Color.Aqua);
                    _BasicTrendColorSet.Add(Color.Black);
                }
                return _BasicTrendColorSet;
            }
        }
        #endregion
        #region Exception Show Control
        /// <summary>
        /// Selects how ShowException presents an error; logging to DiagnosticLog happens for every
        /// value.
        /// </summary>
        public enum ShowExceptionType
        {
            None = 0,
            FullMessage = 1,
            ShortMessage = 2,
            NotifyOnly = 3
        }
        /// <summary>
        /// Display type used by the one-argument ShowException, and so by JulianDayToDateTime's
        /// error path.
        /// </summary>
        public static ShowExceptionType DefaultExceptionShowType = ShowExceptionType.FullMessage;

        /// <summary>
        /// 警告訊息
        /// </summary>
        /// <param name="e"></param>
        public static string ShowException(System.Exception e)
        {
            // Uses DefaultExceptionShowType, so the global setting decides whether a dialog
            // appears.
            return ShowException(e, DefaultExceptionShowType);
        }

        /// <summary>
        /// Closes any ShortMessage notice, logs a detailed dump to DiagnosticLog, shows it
        /// according to ShowType, and returns the dump text whatever ShowType is.
        /// </summary>
        public static string ShowException(System.Exception e, ShowExceptionType ShowType)
        {
            ShortMessage.Close();
            DiagnosticLog.WriteTitle("Exception Dump");
            DiagnosticLog.WriteLine("exception info");

            // SQL errors get their own layout listing every entry in Errors; the exception type
            // decides only the dump layout and the dialog caption.
            if (e is System.Data.SqlClient.SqlException)
            {//<2015/12/14> Make Debug More Clear
                SqlException SqlE = e as SqlException;
                StringBuilder sb = new StringBuilder();
                sb.AppendLine("Source: " + SqlE.Source);
                // Each SqlError is logged with its position and server error number after a blank
                // line.
                for (int i = 0; i < SqlE.Errors.Count; i++)
                {
                    sb.AppendLine();
                    sb.AppendLine("Index #" + i);
                    sb.AppendLine("Exception: " + SqlE.Errors[i].ToString());
                    sb.AppendLine("Number: " + SqlE.Errors[i].Number.ToString());
                }
                sb.AppendLine("Stack Trace: " + SqlE.StackTrace);
                DiagnosticLog.WriteLine(sb.ToString());
                DiagnosticLog.WriteTitle("End Exception Dump");
                DiagnosticLog.Flush();

                // FullMessage shows the whole dump, ShortMessage only e.Message, NotifyOnly a
                // brief notice, and None nothing; all of them have already logged.
                switch (ShowType)
                {
                    case ShowExceptionType.FullMessage:
                        MessageBox.Show(sb.ToString(), "Database Exception");
                        break;
                    case ShowExceptionType.ShortMessage:
                        MessageBox.Show(e.Message, "Database Exception");
                        break;
                    case ShowExceptionType.NotifyOnly:
                        ShortMessage.Show(e.Message + "\nException Message Saved In Diagnostic File",10);
                        break;
                    case ShowExceptionType.None:
                        break;
                }
                return sb.ToString();
            }
            else if (e is InvalidOperationException)
            {//<2016/6/23>
                // Same layout as the general branch below, shown with its own dialog caption.
                InvalidOperationException newE = e as InvalidOperationException;
                StringBuilder sb = new StringBuilder();
                sb.AppendLine("Source: " + newE.Source);
                sb.AppendLine("Message: " + newE.Message);
                sb.AppendLine("Stack Trace: " + newE.StackTrace);
                DiagnosticLog.WriteLine(sb.ToString());
                DiagnosticLog.WriteTitle("End Exception Dump");
                DiagnosticLog.Flush();

                switch (ShowType)
                {
                    case ShowExceptionType.FullMessage:
                        MessageBox.Show(sb.ToString(), "Invalid Operation Exception");
                        break;
                    case ShowExceptionType.ShortMessage:
                        MessageBox.Show(e.Message, "Invalid Operation Exception");
                        break;
                    case ShowExceptionType.NotifyOnly:
                        ShortMessage.Show(e.Message + "\nException Message Saved In Diagnostic File", 10);
                        break;
                    case ShowExceptionType.None:
                        break;
                }
                return sb.ToString();
            }
            else
            {
                // Any other exception type: source, message and stack trace only; InnerException
                // is not included here.
                StringBuilder sb = new StringBuilder();
                sb.AppendLine("Source: " + e.Source);
                sb.AppendLine("Message: " + e.Message);
                sb.AppendLine("Stack Trace: " + e.StackTrace);
                DiagnosticLog.WriteLine(sb.ToString());
                DiagnosticLog.WriteTitle("End Exception Dump");
                DiagnosticLog.Flush();
                switch (ShowType)
                {
                    case ShowExceptionType.FullMessage:
                        MessageBox.Show(sb.ToString(), "General Exception");
                        break;
                    case ShowExceptionType.ShortMessage:
                        MessageBox.Show(e.Message, "General Exception");
                        break;
                    case ShowExceptionType.NotifyOnly:
                        ShortMessage.Show(e.Message + "\nException Message Saved In Diagnostic File", 10);
                        break;
                    case ShowExceptionType.None:
                        break;
                }
                return sb.ToString();
            }
        }
        #endregion
        #region Sin Cos To Angle In Degree
        /// <summary>
        /// Z軸轉角等值
        /// </summary>
        /// <param name="SinValue"></param>
        /// <param name="CosValue"></param>
        /// <returns></returns>
        public static double GetAngleInDegree(double SinValue, double CosValue)
        {
            // Uses the atan of the ratio, then moves the result into the right quadrant from the
            // signs; only the ratio and signs matter, so the inputs need not be normalized, and
            // the result lies in [0, 360].
            double AngleInDegree = 0;
            // Handled apart to avoid dividing by zero; both inputs zero also lands here and gives
            // 90.
            if (CosValue == 0)
            {
                if (SinValue >= 0) { AngleInDegree = 90; }
                else { AngleInDegree = 270; }
            }
            else if (SinValue == 0)
            {
                if (CosValue >= 0) { AngleInDegree = 0; }
                else { AngleInDegree = 180; }
            }
            else
            {
                // Atan returns -90..90 degrees; the sign checks below shift it, e.g. sin 0.5 and
                // cos -0.866 give -30 then 150, and sin -0.5 and cos 0.866 give -30 then 330.
                AngleInDegree = Math.Atan(SinValue / CosValue);
                AngleInDegree = AngleInDegree * 180 / Math.PI;
                if (SinValue < 0 && CosValue > 0)
                {
                    AngleInDegree = 360 + AngleInDegree;
                }
                else if (SinValue < 0 && CosValue < 0)
                {
                    AngleInDegree = 180 + AngleInDegree;
                }
                else if (SinValue > 0 && CosValue < 0)
                {
                    AngleInDegree = 180 + AngleInDegree;
                }
            }
            // Final wrap into range; after the quadrant shifts it rarely has to run.
            while (AngleInDegree < 0)
            {
                AngleInDegree += 360;
            }
            while (AngleInDegree > 360)
            {
                AngleInDegree -= 360;
            }
            return AngleInDegree;
        }

        /// <summary>
        /// Degrees to radians, e.g. 180 gives π.
        /// </summary>
        public static double GetRadian(double Value)
        {
            return Value * Math.PI / 180;
        }
        #endregion

        #region Byte 轉 HEX
        /// <summary>
        /// Joins two bytes big-endian without sign extension, so 0xFF,0xFF gives 65535, not -1.
        /// </summary>
        public static int GetInt16(byte HighByte, byte LowByte)
        {
            return ((HighByte << 8) + LowByte);
        }

        #endregion

        #region Change UI State
        /// <summary>
        /// Applies an enabled state in a way suited to each control type: text boxes and
        /// NumericUpDown are made read-only instead of disabled, IEnableControl handles itself, and
        /// other controls toggle Enabled; disposed controls are skipped.
        /// </summary>
        public static void ChangeControlEnabledState(Control Item, bool Enabled)
        {

            if (!Item.IsDisposed)
            {
                // The type checks run in order and only the first match applies, so a control
                // matching more than one is handled by the earliest branch.
                if (Item is ComboBox)
                {
                    (Item as ComboBox).Enabled = Enabled;
                }
                else if (Item is TextBoxBase)
                {
                    (Item as TextBoxBase).ReadOnly = (Enabled == false);
                }
                else if (Item is IEnableControl)
                {
                    (Item as IEnableControl).EnableControl(Enabled);
                }
                else if (Item is NumericUpDown)
                {   //<2015/10/12>=====================================
                    // Disabling sets ReadOnly and sets Increment to 0 so the spin arrows cannot
                    // change the value; the real increment is kept in Tag, which overwrites any
                    // other use of Tag on this control.
                    NumericUpDown NUD = Item as NumericUpDown;
                    NUD.ReadOnly = (Enabled == false);
                    // A zero Increment means the control is already locked, so Tag keeps the
                    // earlier saved value, e.g. 0.5 is saved, Increment becomes 0, and re-enabling
                    // restores 0.5.
                    if (NUD.Increment != 0) NUD.Tag = NUD.Increment;
                    if (Enabled)
                    {
                        decimal TempIncrement = 1;
                        try
                        {
                            // A Tag that is null or not a boxed decimal throws on the cast and
                            // falls back to 1, as does a saved 0.
                            TempIncrement = (decimal)NUD.Tag;
                            if (TempIncrement == 0) TempIncrement = 1;
                        }
                        catch
                        {
                            TempIncrement = 1;
                        }
                        if (TempIncrement==0) TempIncrement = 1;
                        NUD.Increment = TempIncrement;
                    }
                    else
                    {
                        NUD.Increment = 0;
                    }
                }
                else
                {
                    // Fallback for every other control type.
                    Item.Enabled = Enabled;
                }

            }           
        }

        /// <summary>
        /// Include types and objects, and excluded types or objects is grayed
        /// </summary>
        /// <param name="ParentCtrl">parent control group</param>
        /// <param name="Enabled">enabled or grayed</param>
        /// <param name="IncludedType">included control types of all controls</param>
        /// <param name="ExcludedObjectList">excluded objects that doesn't adjust its enabled state</param>
        /// <param name="IncludedObjectList">additional included objects that adjust its enabled state that is not included in IncludedType </param>
        public static void ChangeEnabledState(Control ParentCtrl, bool Enabled, System.Type[] IncludedType, Control[] ExcludedObjectList,Control[] IncludedObjectList)
        {
            // For each child control the order of precedence is: excluded object, then included
            // object, then exact type match; excluded children and their descendants are left as
            // they are, included ones are changed but not descended into, and unmatched ones are
            // searched recursively.
            foreach (Control Item in ParentCtrl.Controls)
            {
                ChangeEnabledStateType Type = ChangeEnabledStateType.None;
                //<2015/12/30>
                //ExcludedObjectList and IncludedType is merged together into primary control resolution
                if (ExcludedObjectList != null)
                {//first check ExcludedObject List
                    // Excluded objects are checked first, so an object in both lists stays
                    // untouched.
                    for (int i = 0; i < ExcludedObjectList.Length; i++)
                    {
                        if (Item.Equals(ExcludedObjectList[i]))
                        {
                            Type = ChangeEnabledStateType.Excluded;
                            break;
                        }
                    }
                }
                //second check IncludedObjectList
                if (Type == ChangeEnabledStateType.None && IncludedObjectList != null)
                {
                    for (int i = 0; i < IncludedObjectList.Length; i++)
                    {
                        if (Item.Equals(IncludedObjectList[i]))
                        {
                            Type = ChangeEnabledStateType.Included;
                            break;
                        }
                    }
                }

                //third check IncludedType
                if (Type == ChangeEnabledStateType.None && IncludedType != null)
                {//ObjectTypeChcek
                    for (int i = 0; i < IncludedType.Length; i++)
                    {
                        // Exact type comparison: subclasses of an included type do not match.
                        if (Item.GetType() == IncludedType[i])
                        {
                            Type = ChangeEnabledStateType.Included;
                            break;
                        }
                    }
                }

                switch (Type)
                {
                    case ChangeEnabledStateType.Included:
                        ChangeControlEnabledState(Item, Enabled);
                        break;
                    case ChangeEnabledStateType.None:
                        // Containers that implement IEnableControl are not descended into when
                        // unmatched, so their children are left to that control.
                        if (Item is IEnableControl == false)
                        {
                            // Recursion passes the same lists down, so they apply at every depth.
                            if (Item.Controls.Count > 0) ChangeEnabledState(Item, Enabled, IncludedType, ExcludedObjectList,IncludedObjectList);
                        }
                        break;
                }
            }
        }

        /// <summary>
        /// Sets Text on every descendant whose exact type is in IncludedType and which is not in
        /// ExcludedObjectList; both arrays must be non-null, since their Length is read without a
        /// check.
        /// </summary>
        public static void ReplaceControlTEXT(Control Ctrl,string Data, System.Type[] IncludedType, Control[] ExcludedObjectList)
        {
            bool MatchType;
            foreach (Control Item in Ctrl.Controls)
            {
                MatchType = false;
                // For a matched type, the exclusion check decides whether Text is set; both paths
                // break out of the type loop.
                for (int i = 0; i < IncludedType.Length; i++)
                {
                    if (Item.GetType() == IncludedType[i])
                    {
                        MatchType = true;
                        // Identity comparison against each excluded object.
                        for (int j = 0; j < ExcludedObjectList.Length; j++)
                        {
                            if (Item == ExcludedObjectList[j])
                            {
                                MatchType = false;
                                break;
                            }
                        }
                        if (MatchType == false) break;
                        Item.Text = Data;
                        break;
                    }
                }
                // Excluded controls and controls of other types are searched for matching
                // children; controls whose Text was set are not.
                if (MatchType == false)
                {
                    if (Item.Controls.Count > 0) ReplaceControlTEXT(Item, Data, IncludedType, ExcludedObjectList);
                }
                
            }
        }


        /// <summary>
        /// True while the Visual Studio designer is creating the controls, as reported by
        /// LicenseManager.UsageMode.
        /// </summary>
        private static bool InDesignMode()
        {
            return (LicenseManager.UsageMode == LicenseUsageMode.Designtime);
        }

        public static readonly Color EnhancedRowBackColor = Color.Gainsboro;
        public static readonly Color FloatingPanelBackColor = System.Drawing.SystemColors.ActiveCaption;
        /// <summary>
        /// Result of the per-child classification in ChangeEnabledState; only Included and None
        /// lead to any action.
        /// </summary>
        private enum ChangeEnabledStateType
        {
            None,
            Excluded,
            Included
        }
        #endregion

    }
}

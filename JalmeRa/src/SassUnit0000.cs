/*
 * Base class for per-model unit handlers that convert raw unit files into .evt files and turn .evt
 * files into CSV, text, grids and printed pages. It holds the output folders, the lists of .evt
 * files a conversion created or updated, and the grid and chart controls that results are shown
 * in. Conversion methods are virtual and do nothing, or only report that the export is missing,
 * until a model overrides them. Subclasses report progress through PostMessage, which raises
 * OnMessage.
 */
using ClassLibraryBase;
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;

namespace JalmeRa
{
    public abstract class SassUnit0000 : ISassUnit, IDisposable
    {
        virtual public void Dispose() { }

        // Create a list to store the file names of new .evt file
        // This is # 1
        public List<string> NewFileList { get; private set; }
        // Create a list to store the file names of updated .evt file (aggregrate the data)
        // This is # 2
        public List<string> UpdatedFileList { get; private set; }

        // For storing the root path of the .evt file
        public string FolderEVT { get; set; }
        // For storing the root path of the .csv file
        public string FolderCSV { get; set; }

        public UnitModelType UnitModel { get; protected set; } = UnitModelType.NONE;

        protected string CsvSeparator;

        /// <summary>
        /// Folders start at fixed paths until callers set FolderEVT and FolderCSV; the separator is
        /// read once here, so a later change to AccessoryLibrary.CsvSeparator does not reach an
        /// existing instance.
        /// </summary>
        public SassUnit0000()
        {
            this.NewFileList = new List<string>();
            this.UpdatedFileList = new List<string>();
            this.FolderEVT = @"C:\Data\Test\DAT";
            this.FolderCSV = @"C:\Data\Test\CSV";
            this.CsvSeparator = AccessoryLibrary.CsvSeparator.ToString();
        }

        /// <summary>
        /// As a .NET custom numeric format this pads to five digits, e.g. 42 formats as 00042.
        /// </summary>
        public const string FormatUnidID = "00000";

        // .evt file names are based on [Unit Name] + [Time]
        public static string GetFileName(string FolderName, string UnitName, DateTime TimeTag, string FileExt)
        {
            FolderName = Path.Combine(Path.Combine(FolderName, TimeTag.ToString(UtilityFunc.DateTimeFormat_yyyy)), TimeTag.ToString(UtilityFunc.DateTimeFormat_MM));
            if (!Directory.Exists(FolderName))
                Directory.CreateDirectory(FolderName);
            UnitName = FileReadWriteUtility.InvalidCharFilter(UnitName.Trim());
            string FileName = UnitName + "_" + TimeTag.ToString(UtilityFunc.FileName_DateTimeFormat);
            FileName = Path.Combine(FolderName, FileName);
            if (!string.IsNullOrWhiteSpace(FileExt))
                FileName = Path.ChangeExtension(FileName, FileExt);
            return FileName;
        }

        // .evt file names are based on [Time] + [Unit Name]
        // All year + month subfolders are created by this method
        public static string GetFileName(string FolderName, DateTime TimeTag, string UnitName, string FileExt)
        {
            UnitName = FileReadWriteUtility.InvalidCharFilter(UnitName.Trim());
            FolderName = Path.Combine(Path.Combine(FolderName, TimeTag.ToString(UtilityFunc.DateTimeFormat_yyyy)), TimeTag.ToString(UtilityFunc.DateTimeFormat_MM));
            if (!Directory.Exists(FolderName))
                Directory.CreateDirectory(FolderName);
            string FileName = TimeTag.ToString(UtilityFunc.FileName_DateTimeFormat) + "_" + UnitName;
            FileName = Path.Combine(FolderName, FileName);
            if (!string.IsNullOrWhiteSpace(FileExt))
                FileName = Path.ChangeExtension(FileName, FileExt);
            return FileName;
        }

        /// <summary>
        /// Scales a raw reading by Divider, e.g. 2534 / 100 gives 25.34; a zero Divider gives
        /// infinity or NaN rather than an exception. Without a Divider the reading is taken in
        /// tenths (temperatures).
        /// </summary>
        protected static double IntToDouble(double Value, double Divider = 10)
        {
            return Value / Divider;
        }

        public event System.EventHandler<GenericEventArgs<string>> OnMessage;
        /// <summary>
        /// Raises OnMessage only when a handler is attached, so messages posted with no listener
        /// are dropped.
        /// </summary>
        protected void PostMessage(string Message)
        {
            if (OnMessage != null)
                OnMessage(this, new GenericEventArgs<string>(Message));
        }

        public DataGridEvent DataGridEvent { get; set; }
        public DataGridFlow DataGridFlow { get; set; }
        public DataGridFilter DataGridFilter { get; set; }
        public DataGridAmbient DataGridAmbient { get; set; }
        public DataGridFlowWarning DataGridFlowWarning { get; set; }
        public DataGridWarning DataGridWarning { get; set; }
        public DataGridPowerFailure DataGridPowerFailure { get; set; }

        private DataGridDataLog _DataGridDataLog;
        public DataGridDataLog DataGridDataLog
        {
            get
            {
                return _DataGridDataLog;
            }
            // The value must not be null, since its chart references are set at once from the
            // three chart properties.
            set
            {
                _DataGridDataLog = value;
                _DataGridDataLog.ChartFlow = this.ChartFlow;
                _DataGridDataLog.ChartTemperature = this.ChartTemperature;
                _DataGridDataLog.ChartPressure = this.ChartPressure;
            }
        }
        /// <summary>
        /// The three chart setters forward to the data-log grid when one is set, and the grid
        /// setter takes all three, so the grid ends up with the current charts whichever is
        /// assigned first.
        /// </summary>
        private ChartControl _ChartFlow;
        public ChartControl ChartFlow
        {
            get
            {
                return _ChartFlow;
            }
            set
            {
                _ChartFlow = value;
                if (_DataGridDataLog != null)
                    _DataGridDataLog.ChartFlow = value;
            }
        }
        private ChartControl _ChartTemperature;
        public ChartControl ChartTemperature
        {
            get
            {
                return _ChartTemperature;
            }
            set
            {
                _ChartTemperature = value;
                if (_DataGridDataLog != null)
                    _DataGridDataLog.ChartTemperature = value;
            }
        }
        private ChartControl _ChartPressure;
        public ChartControl ChartPressure
        {
            get
            {
                return _ChartPressure;
            }
            set
            {
                _ChartPressure = value;
                if (_DataGridDataLog != null)
                    _DataGridDataLog.ChartPressure = value;
            }
        }

        public string LastUnitName { get; set; }
        public DateTime LastEventStartTime { get; set; }
        public DateTime LastEventStopTime { get; set; }

        /// <summary>
        /// Resets the outputs of a previous run; an override that calls this first starts with
        /// empty new and updated file lists and no last unit name.
        /// </summary>
        virtual public void RawToEvt(RawFileSetType RawFileSet, DataSwapType RawDataSwap)
        {
            this.NewFileList.Clear();
            this.UpdatedFileList.Clear();
            this.LastUnitName = string.Empty;
        }
        /// <summary>
        /// Default for models without aggregate export: shows a message box and writes no file.
        /// </summary>
        virtual public void EvtToAggregateCsv(List<FileNodeControl> FileNodeCtrlList, string FileNameCSV)
        {
            MessageBox.Show("Aggregate CSV Export not available for this model yet", "CSV Export");
        }
        virtual public void EvtToCsv(string FileNameEVT, string FileNameCSV) { }
        /// <summary>
        /// Default parse result holds two empty strings.
        /// </summary>
        virtual public ParserResult EvtToGrid(string FileNameEVT) { return new ParserResult(string.Empty, string.Empty); }
        virtual public void SetFont(string FontName, float FontSize) { }
        virtual public void BeginPageEvent(FileNodeControl NodeCtrl) { }
        virtual public void PrintPageEvent(System.Drawing.Printing.PrintPageEventArgs e) { }
        virtual public void EvtToTxt(string FileNameEVT, string FileNameTXT) { }
    }
}

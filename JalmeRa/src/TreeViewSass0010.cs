/*
 * Presents unit data folders as a tree, converts downloaded raw files into per-unit event files,
 * and shows a selected event file in the attached grids and charts. RawToEvt identifies the unit
 * model from the first event file and picks a parser with GetParserCtrl. It points the parser at
 * folders from GetUnitDataFolder and runs it, then records every new or updated file in a
 * FileUpdateInfoType. It also copies auxiliary files into the event folder. Selecting a tree node
 * goes through TreeViewCtrl_AfterSelect, which either has a fresh parser fill the displays via
 * EvtToGrid or clears them, then raises OnEvent and AfterSelect. Parser messages are relayed
 * through OnMessage.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

using ClassLibraryBase;
using BAM1022RemoteControlPlugin;

namespace JalmeRa
{
    [ToolboxItem(false)]
    public class TreeViewSass0010DataProcessing : TreeViewSass0000FolderAndFiles
    {
        private IContainer components = null;
        /// <summary>
        /// Defaults to true. When false, selecting an event file clears the displays instead of
        /// parsing the file.
        /// </summary>
        private Boolean _ExecEvtToGrid = true;

        public TreeViewSass0010DataProcessing() : base()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Relays parser messages with this control as sender. The handler is attached to every
        /// parser created in RawToEvt and EvtToGrid.
        /// </summary>
        public event EventHandler<GenericEventArgs<String>> OnMessage;
        protected void ParserCtrl_OnMessage(object sender, GenericEventArgs<String> e)
        {
            if (OnMessage != null)
                OnMessage(this, e);
        }

        /// <summary>
        /// Returns a new parser on every call, and null for NONE or for any model not listed.
        /// Callers treat null as an unsupported unit.
        /// </summary>
        protected ISassUnit GetParserCtrl(UnitModelType UnitModel)
        {
            ISassUnit oParserCtrl = null;

            switch (UnitModel)
            {
                case UnitModelType.SASS: oParserCtrl = new LegacySASS(); break;
                case UnitModelType.SuperSASS: oParserCtrl = new SuperSASS(); break;
                case UnitModelType.EFRM: oParserCtrl = new EFRM(); break;
                case UnitModelType.CarbonSASS: oParserCtrl = new CarbonSASS(); break;
                case UnitModelType.SequentialFRM: oParserCtrl = new SeqFRM(); break;
                case UnitModelType.EFrmDC: oParserCtrl = new EFrmDC(); break;
                case UnitModelType.PesticideSASS: oParserCtrl = new PesticideSASS(); break;
                case UnitModelType.SuperSASS2: oParserCtrl = new SuperSASS2(); break;
                case UnitModelType.SASS2: oParserCtrl = new SASS2(); break;
                case UnitModelType.ToxicSampler: oParserCtrl = new ToxicSampler(); break;
                case UnitModelType.IndiaSASS: oParserCtrl = new IndiaSASS(); break;
            }

            return (oParserCtrl);
        }

        /// <summary>
        /// Builds RootDataFolder\ModelName\UnitName, then appends the configured EVT and CSV
        /// subfolder names. Each one falls back to the unit folder itself when its setting is
        /// blank. Example: with FolderEVT "Evt" and FolderCSV blank, events go to
        /// &lt;root&gt;\&lt;model&gt;\&lt;unit&gt;\Evt and CSV files to
        /// &lt;root&gt;\&lt;model&gt;\&lt;unit&gt;.
        /// </summary>
        private void GetUnitDataFolder(
            UnitModelType UnitModel,
            String UnitName,
            out String FolderEVT,
            out String FolderCSV)
        {
            CheckModelTree(UnitModel);

            String strUnitFolder = Path.Combine(
                Path.Combine(UtilityFunc.RootDataFolder, UnitModel.ToModelName()), UnitName);

            // EVT folder
            if (String.IsNullOrWhiteSpace(UtilityFunc.FolderEVT))
                FolderEVT = strUnitFolder;
            else
                FolderEVT = Path.Combine(strUnitFolder, UtilityFunc.FolderEVT);

            DirectoryFunc.CheckFolderExists(FolderEVT);

            // CSV folder
            if (String.IsNullOrWhiteSpace(UtilityFunc.FolderCSV))
                FolderCSV = strUnitFolder;
            else
                FolderCSV = Path.Combine(strUnitFolder, UtilityFunc.FolderCSV);

            DirectoryFunc.CheckFolderExists(FolderCSV);
        }

        /// <summary>
        /// The busy bar is closed in finally whatever happens. Exceptions are shown to the user
        /// rather than rethrown, so the caller always gets the result object, which is empty if
        /// nothing was written. The NodeCtrl model is used only when no event file identifies the
        /// unit.
        /// </summary>
        public FileUpdateInfoType RawToEvt(RawFileSetType RawFileSet, UnitNodeControl NodeCtrl)
        {
            ShortMessageWithBusyBar.Show("Processing...");

            FileUpdateInfoType oFileTypeUpdated = new FileUpdateInfoType();

            try
            {
                if (NodeCtrl != null)
                    oFileTypeUpdated.UnitModel = NodeCtrl.UnitModel;

                SassIdentifier oSassIdentifier = null;
                ISassUnit oParserCtrl = null;

                // Only the first event file is inspected, so the whole set is treated as coming
                // from one unit. Its detected byte-swap setting is later handed to the parser.
                if (RawFileSet.EventFileList.Count > 0)
                {
                    oSassIdentifier = new SassIdentifier();
                    oSassIdentifier.GetUnitInfo(RawFileSet.EventFileList[0].FileName, DataSwapType.DoSwap);

                    oParserCtrl = GetParserCtrl(oSassIdentifier.UnitModel);
                }

                // When a parser exists, the model and name read from the file replace any model
                // taken from NodeCtrl.
                if (oParserCtrl != null)
                {
                    oFileTypeUpdated.UnitModel = oSassIdentifier.UnitModel;
                    oFileTypeUpdated.UnitName = oSassIdentifier.UnitName;

                    GetUnitDataFolder(oSassIdentifier.UnitModel, oSassIdentifier.UnitName,
                        out oFileTypeUpdated.FolderEVT, out oFileTypeUpdated.FolderCSV);

                    oParserCtrl.FolderEVT = oFileTypeUpdated.FolderEVT;
                    oParserCtrl.FolderCSV = oFileTypeUpdated.FolderCSV;

                    oParserCtrl.OnMessage += ParserCtrl_OnMessage;
                    oParserCtrl.RawToEvt(RawFileSet, oSassIdentifier.SwapData);

                    foreach (String strItem in oParserCtrl.NewFileList)
                        oFileTypeUpdated.AddFile(RawFileSetType.FileType.NewEvent, strItem);

                    foreach (String strItem in oParserCtrl.UpdatedFileList)
                        oFileTypeUpdated.AddFile(RawFileSetType.FileType.UpdatedEvent, strItem);
                }

                // Auxiliary files are kept only when a unit model is known, either from an event
                // file, from NodeCtrl, or from a setting file below.
                if (RawFileSet.AuxFileList.Count > 0)
                {
                    if (oFileTypeUpdated.UnitModel == UnitModelType.NONE)
                    {
                        // Each setting file is read in full, and only SequentialFRM and EFrmDC are
                        // recognised. The loop does not stop, so a later setting file overrides an
                        // earlier one, and unreadable files are skipped.
                        foreach (RawFileSetType.FileInfo oFileInfo in RawFileSet.AuxFileList)
                        {
                            if (oFileInfo.FileType == RawFileSetType.FileType.Setting)
                            {
                                StreamReader oStreamReader = null;

                                try
                                {
                                    oStreamReader = new StreamReader(oFileInfo.FileName);
                                    String strStrData = oStreamReader.ReadToEnd();

                                    switch (strStrData.GetUnitModelFromStrData())
                                    {
                                        case UnitModelType.SequentialFRM:
                                            oFileTypeUpdated.UnitModel = UnitModelType.SequentialFRM; break;

                                        case UnitModelType.EFrmDC:
                                            oFileTypeUpdated.UnitModel = UnitModelType.EFrmDC; break;
                                    }
                                }
                                catch { } // Skip if cannot open file.
                                finally
                                {
                                    if (oStreamReader != null)
                                        oStreamReader.Close();
                                }
                            }
                        }
                    }

                    if (oFileTypeUpdated.UnitModel != UnitModelType.NONE)
                    {
                        // Captured once so every auxiliary file without a time tag gets the same
                        // timestamp.
                        DateTime oTime = DateTime.Now;

                        foreach (RawFileSetType.FileInfo oFileInfo in RawFileSet.AuxFileList)
                        {
                            // Check exist already done by DataProcessingForm. Still check again.
                            if (!String.IsNullOrWhiteSpace(oFileInfo.FileName) && File.Exists(oFileInfo.FileName))
                            {
                                // The first existing file's SerialNumber becomes the unit name
                                // only when none was found earlier. Later files keep that name, so
                                // the folder computed below is the same on each pass.
                                if (String.IsNullOrEmpty(oFileTypeUpdated.UnitName))
                                    oFileTypeUpdated.UnitName = oFileInfo.SerialNumber;

                                if (oFileInfo.TimeTag == DateTime.MinValue)
                                    oFileInfo.TimeTag = oTime;

                                GetUnitDataFolder(oFileTypeUpdated.UnitModel, oFileTypeUpdated.UnitName,
                                    out oFileTypeUpdated.FolderEVT, out oFileTypeUpdated.FolderCSV);

                                // The target name is built from the event folder, time tag, file
                                // type name and TXT extension, so same-type files with equal tags
                                // map to the same target.
                                String strFileName = SassUnit0000.GetFileName(oFileTypeUpdated.FolderEVT,
                                    oFileInfo.TimeTag, oFileInfo.FileType.ToString(), UtilityFunc.FileExtTXT);

                                // Already check exist before invoke this function. 
                                // This is code is anyway to ensure NOT overwriting existing file.
                                if (File.Exists(strFileName))
                                {
                                    String strFileNameBackup =
                                        Path.ChangeExtension(strFileName, "." + DateTime.Now.ToString(UtilityFunc.DateTimeFormat_yyyyMMddHHmmss));

                                    File.Move(strFileName, strFileNameBackup);
                                }

                                File.Copy(oFileInfo.FileName, strFileName);

                                oFileTypeUpdated.AddFile(oFileInfo.FileType, strFileName);
                            }
                        }
                    }
                }

                // The tree and node state are touched only when at least one file was recorded.
                if (!oFileTypeUpdated.NoFileUpdated)
                {
                    UpdateUnitTree(oFileTypeUpdated);

                    // Raw data processing only.
                    if (NodeCtrl != null)
                    {
                        // Select the last updated unit.
                        if (oParserCtrl != null && !String.IsNullOrEmpty(oParserCtrl.LastUnitName))
                        {
                            NodeCtrl.UnitModel = oParserCtrl.UnitModel;
                            NodeCtrl.UnitName = oParserCtrl.LastUnitName;
                            NodeCtrl.LastEventStartTime = oParserCtrl.LastEventStartTime;
                            NodeCtrl.LastEventStopTime = oParserCtrl.LastEventStopTime;

                            NodeCtrl.SaveToINI();
                        }
                        else if (!String.IsNullOrEmpty(oFileTypeUpdated.UnitName))
                        {
                            NodeCtrl.UnitModel = oFileTypeUpdated.UnitModel;
                            NodeCtrl.UnitName = oFileTypeUpdated.UnitName;

                            NodeCtrl.SaveToINI();
                        }
                    }
                }
            }
            catch (Exception Ex)
            {
                AccessoryLibrary.ShowException(Ex);
            }
            finally
            {
                ShortMessageWithBusyBar.Close();
            }

            return (oFileTypeUpdated);
        }

        #region "Data Display"
        public DataGridEvent DataGridEvent { get; set; }
        public DataGridFlow DataGridFlow { get; set; }
        public DataGridFilter DataGridFilter { get; set; }
        public DataGridAmbient DataGridAmbient { get; set; }
        public DataGridFlowWarning DataGridFlowWarning { get; set; }
        public DataGridWarning DataGridWarning { get; set; }
        public DataGridPowerFailure DataGridPowerFailure { get; set; }
        public DataGridDataLog DataGridDataLog { get; set; }

        public ChartControl ChartFlow { get; set; }
        public ChartControl ChartPressure { get; set; }
        public ChartControl ChartTemperature { get; set; }
        #endregion

        public event EventHandler<GenericEventArgs<ParserResult>> OnEvent;

        /// <summary>
        /// Detects the model from the file with no byte swap. An unknown model clears every display
        /// and yields an empty result. Otherwise all grids and charts, including null ones, are
        /// handed to a new parser, which fills them and returns the result.
        /// </summary>
        private ParserResult EvtToGrid(FileNodeControl NodeCtrl)
        {
            SassIdentifier oSassIdentifier = new SassIdentifier();
            UnitModelType oUnitModel = oSassIdentifier.GetUnitInfo(NodeCtrl.FullPath, DataSwapType.NoSwap);

            ISassUnit oParserCtrl = GetParserCtrl(oUnitModel);

            if (oParserCtrl == null)
            {
                ClearDataDisplay();
                return (new ParserResult(String.Empty, String.Empty));
            }

            oParserCtrl.DataGridAmbient = this.DataGridAmbient;
            oParserCtrl.DataGridDataLog = this.DataGridDataLog;
            oParserCtrl.DataGridEvent = this.DataGridEvent;
            oParserCtrl.DataGridFilter = this.DataGridFilter;
            oParserCtrl.DataGridFlow = this.DataGridFlow;
            oParserCtrl.DataGridFlowWarning = this.DataGridFlowWarning;
            oParserCtrl.DataGridPowerFailure = this.DataGridPowerFailure;
            oParserCtrl.DataGridWarning = this.DataGridWarning;

            oParserCtrl.ChartFlow = this.ChartFlow;
            oParserCtrl.ChartPressure = this.ChartPressure;
            oParserCtrl.ChartTemperature = this.ChartTemperature;

            oParserCtrl.OnMessage += ParserCtrl_OnMessage;

            return (oParserCtrl.EvtToGrid(NodeCtrl.FullPath));
        }

        /// <summary>
        /// Each display is null-checked, so any combination of grids and charts may be left
        /// unassigned.
        /// </summary>
        private void ClearDataDisplay()
        {
            if (this.DataGridEvent != null) this.DataGridEvent.ClearRows();
            if (this.DataGridFlow != null) this.DataGridFlow.ClearRows();
            if (this.DataGridFilter != null) this.DataGridFilter.ClearRows();
            if (this.DataGridAmbient != null) this.DataGridAmbient.ClearRows();
            if (this.DataGridFlowWarning != null) this.DataGridFlowWarning.ClearRows();
            if (this.DataGridWarning != null) this.DataGridWarning.ClearRows();
            if (this.DataGridPowerFailure != null) this.DataGridPowerFailure.ClearRows();
            if (this.DataGridDataLog != null) this.DataGridDataLog.ClearRows();

            if (this.ChartFlow != null) this.ChartFlow.ClearChart(true);
            if (this.ChartPressure != null) this.ChartPressure.ClearChart(true);
            if (this.ChartTemperature != null) this.ChartTemperature.ClearChart(true);
        }

        public event EventHandler<GenericEventArgs<FileNodeControl>> AfterSelect;

        public Boolean ExecEvtToGrid
        {
            get { return (_ExecEvtToGrid); }
            set { _ExecEvtToGrid = value; }
        }

        /// <summary>
        /// Nodes whose tag is not a FileNodeControl are ignored without raising events. For file
        /// nodes, the wait cursor is restored in finally. OnEvent then fires before AfterSelect,
        /// even after an exception, carrying the empty result in that case.
        /// </summary>
        private void TreeViewCtrl_AfterSelect(object sender, TreeViewEventArgs e)
        {
            if (e.Node.Tag is FileNodeControl)
            {
                ParserResult oParserResult = new ParserResult(String.Empty, String.Empty);
                FileNodeControl oNodeCtrl = e.Node.Tag as FileNodeControl;

                Cursor.Current = Cursors.WaitCursor;

                try
                {
                    switch (oNodeCtrl.NodeType)
                    {
                        case FileNodeControl.FileNodeType.FileEVT:
                            if (ExecEvtToGrid)
                                oParserResult = EvtToGrid(oNodeCtrl);
                            else
                                ClearDataDisplay();
                            break;

                        // Text files and every other node type only clear the displays.
                        case FileNodeControl.FileNodeType.FileTXT:
                            ClearDataDisplay();
                            break;

                        default:
                            ClearDataDisplay();
                            break;
                    }
                }
                catch (Exception Ex)
                {
                    AccessoryLibrary.ShowException(Ex);
                }
                finally
                {
                    Cursor.Current = Cursors.Default;
                }

                if (OnEvent != null)
                    OnEvent(this, new GenericEventArgs<ParserResult>(oParserResult));

                if (AfterSelect != null)
                    AfterSelect(this, new GenericEventArgs<FileNodeControl>(oNodeCtrl));
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout; it also attaches the AfterSelect handler to the base tree control,
        /// which is how selection parsing is triggered.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // TreeViewCtrl
            // 
            this.TreeViewCtrl.LineColor = Color.Black;
            this.TreeViewCtrl.Size = new Size(311, 524);
            this.TreeViewCtrl.AfterSelect += new TreeViewEventHandler(this.TreeViewCtrl_AfterSelect);
            // 
            // TreeViewSass0010
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Name = "TreeViewSass0010";
            this.Size = new Size(311, 554);
            this.ResumeLayout(false);
        }
    }

    /// <summary>
    /// Result of RawToEvt: unit model, unit name, target folders and a typed list of written files.
    /// The folders are public fields so they can be passed as out arguments.
    /// </summary>
    public class FileUpdateInfoType
    {
        public UnitModelType UnitModel = UnitModelType.NONE;
        public String UnitName = String.Empty;

        public String FolderEVT = String.Empty;
        public String FolderCSV = String.Empty;

        private struct FileInfoSet
        {
            public RawFileSetType.FileType FileType;
            public String FileName;

            public FileInfoSet(RawFileSetType.FileType FileType, String FileName)
            {
                this.FileType = FileType;
                this.FileName = FileName;
            }
        }
        /// <summary>
        /// Files are kept in insertion order, and duplicates are not filtered.
        /// </summary>
        private List<FileInfoSet> FileList = new List<FileInfoSet>();

        public void AddFile(RawFileSetType.FileType FileType, String FileName)
        {
            FileList.Add(new FileInfoSet(FileType, FileName));
        }

        /// <summary>
        /// Counts by exact type match; returns zero when nothing of that type was added.
        /// </summary>
        public Int32 GetFileCount(RawFileSetType.FileType FileType)
        {
            Int32 intCount = 0;

            foreach (FileInfoSet oFileInfoSet in FileList)
                if (oFileInfoSet.FileType == FileType) intCount++;

            return (intCount);
        }

        public List<String> GetFileList(RawFileSetType.FileType FileType)
        {
            List<String> oFileNameList = new List<string>();

            foreach (FileInfoSet oFileInfoSet in FileList)
                if (oFileInfoSet.FileType == FileType) oFileNameList.Add(oFileInfoSet.FileName);

            return (oFileNameList);
        }

        /// <summary>
        /// Result order follows insertion order, not argument order, and the break adds each file
        /// at most once even if a type is repeated. Example: files a (NewEvent), b (Setting) and c
        /// (UpdatedEvent) with arguments (UpdatedEvent, NewEvent) give [a, c].
        /// </summary>
        public List<String> GetFileList(params RawFileSetType.FileType[] FileTypeList)
        {
            List<String> oFileNameList = new List<string>();

            foreach (FileInfoSet oFileInfoSet in FileList)
                foreach (RawFileSetType.FileType FileType in FileTypeList)
                    if (oFileInfoSet.FileType == FileType) { oFileNameList.Add(oFileInfoSet.FileName); break; }

            return (oFileNameList);
        }

        /// <summary>
        /// True only when no file of any type has been recorded, which RawToEvt uses to skip tree
        /// and node updates.
        /// </summary>
        public Boolean NoFileUpdated
        {
            get
            {
                return (FileList.Count == 0);
            }
        }
    }
}

/*
 * Main window that connects a unit and file tree to the grids, charts and status bar around it,
 * and turns menu commands into tree calls or dialogs. The constructor gives the tree its grids and
 * charts and subscribes to its events. Tree selection is recorded in SelectedNodeCtrl, which the
 * export, print and chart commands read. Data retrieval runs in two steps: a connection dialog,
 * then a transfer window whose closing hands the received files back to the tree for conversion.
 * The event manager and remote control open their own windows, built for the chosen unit model.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using ClassLibraryBase;
using JalmeRa;

namespace FSBraroNex
{
    /// <summary>
    /// Main window: the unit and file tree beside the grids and charts it fills, and the commands
    /// that retrieve, export, print, manage schedules and remote-control a unit.
    /// </summary>
    public partial class FormCommAQmain : Form
    {
        /// <summary>
        /// Last node reported by the tree's AfterSelect event; it stays null until the first
        /// selection.
        /// </summary>
        private FileNodeControl SelectedNodeCtrl;

        public FormCommAQmain()
        {
            InitializeComponent();

            // The tree keeps these references to the grids and charts placed on this form.
            TreeViewSearch.DataGridEvent = DataGridEvent;
            TreeViewSearch.DataGridFilter = DataGridFilter;
            TreeViewSearch.DataGridFlow = DataGridFlow;
            TreeViewSearch.DataGridAmbient = DataGridAmbient;
            TreeViewSearch.DataGridFlowWarning = DataGridFlowWarning;
            TreeViewSearch.DataGridWarning = DataGridWarning;
            TreeViewSearch.DataGridPowerFailure = DataGridPowerFailure;
            TreeViewSearch.DataGridDataLog = DataGridDataLog;
            TreeViewSearch.ChartFlow = ChartFlow;
            TreeViewSearch.ChartPressure = ChartPressure;
            TreeViewSearch.ChartTemperature = ChartTemperature;

            // Tree messages and parse results go to the status bar, and each selection is recorded
            // for the menu commands.
            TreeViewSearch.OnMessage += TreeViewSearch_OnMessage;
            TreeViewSearch.OnEvent += TreeViewSearch_OnEvent;
            TreeViewSearch.AfterSelect += TreeViewSearch_AfterSelect;
        }

        private void FormCommAQmain_Shown(object sender, EventArgs e)
        {
            // Runs when the window is first displayed: the splitter is fixed at 320 pixels, then
            // the tree is initialised.
            SplitContainerMain.SplitterDistance = 320;
            TreeViewSearch.Init(false);
        }

        #region Tree events
        private void TreeViewSearch_OnMessage(object sender, GenericEventArgs<string> e)
        {
            ToolStripStatusLabelMessage.Text = e.Argument;
        }

        private void TreeViewSearch_OnEvent(object sender, GenericEventArgs<ParserResult> e)
        {
            ToolStripStatusLabelUnit.Text = e.Argument.UnitName;
            ToolStripStatusLabelAlarm.Text = e.Argument.AlarmStr;
        }

        private void TreeViewSearch_AfterSelect(object sender, GenericEventArgs<FileNodeControl> e)
        {
            SelectedNodeCtrl = e.Argument;
        }

        private bool IsEventSelected
        {
            // True only for a selected event-file node; the TXT export, report and chart commands
            // do nothing otherwise.
            get { return (SelectedNodeCtrl != null && SelectedNodeCtrl.NodeType == FileNodeControl.FileNodeType.FileEVT); }
        }
        #endregion

        #region Retrieve data
        private void RetrieveDataToolStripMenuItem_Click(object sender, EventArgs e)
        {
            using (FormQueryConnectInfo QueryForm = new FormQueryConnectInfo())
            {
                // If the dialog is cancelled, nothing is retrieved.
                if (QueryForm.ShowDialog(this) != DialogResult.OK) return;

                FormXmodem XmodemForm = new FormXmodem();
                UnitNodeControl UnitNodeCtrl = QueryForm.UnitNodeCtrl;
                // The unit node is copied into a local first, so the handler does not read
                // QueryForm, which the using block disposes.
                XmodemForm.FormClosed += (s, args) => XmodemForm_FormClosed(XmodemForm, UnitNodeCtrl);
                XmodemForm.Retrieve(UnitNodeCtrl, false, false, 200);
            }
        }

        private void XmodemForm_FormClosed(FormXmodem XmodemForm, UnitNodeControl UnitNodeCtrl)
        {
            // If the transfer produced no data, the tree is left unchanged.
            if (!XmodemForm.IsDataAvailable) return;

            RawFileSetType RawFileSet = new RawFileSetType();
            // Only non-empty file names are added, so a set can hold any subset of event, data and
            // auxiliary files before RawToEvt converts it for the unit.
            if (!string.IsNullOrEmpty(XmodemForm.EventFileName)) RawFileSet.AddEventFile(XmodemForm.EventFileName);
            if (!string.IsNullOrEmpty(XmodemForm.DataFileName)) RawFileSet.AddDataFile(XmodemForm.DataFileName);
            AddAuxFile(RawFileSet, RawFileSetType.FileType.Setting, XmodemForm.SettingFileName, XmodemForm.SerialNumber);
            AddAuxFile(RawFileSet, RawFileSetType.FileType.Alarm, XmodemForm.AlarmFileName, XmodemForm.SerialNumber);
            AddAuxFile(RawFileSet, RawFileSetType.FileType.Diagnostic, XmodemForm.DiagnosticFileName, XmodemForm.SerialNumber);
            TreeViewSearch.RawToEvt(RawFileSet, UnitNodeCtrl);
        }

        private static void AddAuxFile(RawFileSetType RawFileSet, RawFileSetType.FileType FileType, string FileName, string SerialNumber)
        {
            // A null or empty name adds nothing, so a missing setting, alarm or diagnostic file is
            // skipped.
            if (!string.IsNullOrEmpty(FileName)) RawFileSet.AddAuxFile(FileType, FileName, SerialNumber, DateTime.MinValue);
        }
        #endregion

        #region Export
        private void ExportCsvToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // With no selection, or none under a unit folder, the export dialog never opens.
            FileNodeControl UnitNodeCtrl = GetUnitNodeCtrl(SelectedNodeCtrl);
            if (UnitNodeCtrl == null) return;
            using (FormCsvExport ExportForm = new FormCsvExport())
            {
                ExportForm.UnitNodeCtrl = UnitNodeCtrl;
                ExportForm.FileNodeCtrl = SelectedNodeCtrl;
                if (ExportForm.ShowDialog(this) != DialogResult.OK) return;

                List<FileNodeControl> FileNodeCtrlList = ExportForm.GetSelectedFileNodeCtrlList();
                // Aggregate mode writes all selected files to one named CSV file; otherwise
                // BinToCsv gets the same list and only the target folder.
                if (ExportForm.IsAggregateCSV)
                    TreeViewSearch.BinToAggregateToCsv(FileNodeCtrlList, ExportForm.ExportDataFolder, ExportForm.AggregateFileName);
                else
                    TreeViewSearch.BinToCsv(FileNodeCtrlList, ExportForm.ExportDataFolder);
            }
        }

        private void ExportTxtToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (!IsEventSelected) return;
            using (SaveFileDialog Dialog = new SaveFileDialog())
            {
                Dialog.Filter = "Text (*.TXT)|*.TXT";
                // The suggested name is the selected file's name with its extension replaced by
                // the TXT extension.
                Dialog.FileName = Path.ChangeExtension(Path.GetFileName(SelectedNodeCtrl.FullPath), UtilityFunc.FileExtTXT);
                if (Dialog.ShowDialog(this) == DialogResult.OK) TreeViewSearch.BinToTxt(Dialog.FileName);
            }
        }

        /// <summary>
        /// The unit folder node that holds NodeCtrl: the outermost folder node below the model
        /// (the year and month folders below the unit are folder nodes too).
        /// </summary>
        private static FileNodeControl GetUnitNodeCtrl(FileNodeControl NodeCtrl)
        {
            FileNodeControl UnitCtrl = null;
            // Walks from the node up to the root and overwrites UnitCtrl at each unit folder it
            // meets, so the one nearest the root wins. It returns null for a null node or a path
            // without any unit folder.
            for (TreeNode Node = (NodeCtrl == null) ? null : NodeCtrl.Node; Node != null; Node = Node.Parent)
            {
                FileNodeControl Ctrl = Node.Tag as FileNodeControl;
                if (Ctrl != null && Ctrl.NodeType == FileNodeControl.FileNodeType.FolderUnit) UnitCtrl = Ctrl;
            }
            return UnitCtrl;
        }
        #endregion

        #region Print
        private void PrintReportToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (IsEventSelected) TreeViewSearch.PrintReport(true, true);
        }

        private void PreviewReportToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (IsEventSelected) TreeViewSearch.PreviewReport(true, true);
        }

        private void PageSetUpToolStripMenuItem_Click(object sender, EventArgs e)
        {
            TreeViewSearch.PageSetUp();
        }

        private ChartControl SelectedChart
        {
            // The pressure tab maps to the pressure chart and the temperature tab to the
            // temperature chart; every other tab, including the grid tabs, maps to the flow chart.
            get { return (TabControlData.SelectedTab == TabPagePressure ? ChartPressure : TabControlData.SelectedTab == TabPageTemperature ? ChartTemperature : ChartFlow); }
        }

        private void PrintChartToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (IsEventSelected) TreeViewSearch.PrintChart(SelectedChart.Chart);
        }

        private void PreviewChartToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (IsEventSelected) TreeViewSearch.PreviewChart(SelectedChart.Chart);
        }
        #endregion

        #region Settings, event manager, remote control
        private void DataFolderToolStripMenuItem_Click(object sender, EventArgs e)
        {
            TreeViewSearch.SelectFolder();
        }

        private void EventManagerSeqFrmToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The SequentialFRM and EFrmDC commands use the same editor control type; only the
            // model passed in differs.
            ShowEventManager(new SchCtrlSeqFRM(), UnitModelType.SequentialFRM);
        }

        private void EventManagerEFrmDcToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ShowEventManager(new SchCtrlSeqFRM(), UnitModelType.EFrmDC);
        }

        private void EventManagerSuperSass2ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ShowEventManager(new SchCtrlSuperSASS2(), UnitModelType.SuperSASS2);
        }

        /// <summary>
        /// Hosts a schedule editor for one model with its New / Save / Save As / Save to USB
        /// commands, and offers to save its changes when the window closes.
        /// </summary>
        private void ShowEventManager(SchCtrl0000 SchedulerCtrl, UnitModelType UnitModel)
        {
            // The cast throws InvalidCastException if the control does not implement
            // InterfaceSchedulerControl.
            InterfaceSchedulerControl Scheduler = (InterfaceSchedulerControl)SchedulerCtrl;
            using (Form EventManager = new Form())
            {
                ToolStrip Commands = new ToolStrip();
                ToolStripButton ButtonNew = new ToolStripButton("New", null, (s, args) => Scheduler.AddNew());
                ToolStripButton ButtonSave = new ToolStripButton("Save", null, (s, args) => Scheduler.SaveToRepo());
                ToolStripButton ButtonSaveAs = new ToolStripButton("Save As", null, (s, args) => Scheduler.SaveAs());
                ToolStripButton ButtonSaveUsb = new ToolStripButton("Save to USB", null, (s, args) => Scheduler.SaveToUSB());
                Commands.Items.AddRange(new ToolStripItem[] { ButtonNew, ButtonSave, ButtonSaveAs, ButtonSaveUsb });
                // The editor enables or disables the three save buttons; New has no handler here
                // and stays enabled.
                Scheduler.OnButtonStateChange += (s, args) =>
                {
                    ButtonSave.Enabled = args.FuncSave;
                    ButtonSaveAs.Enabled = args.FuncSaveAs;
                    ButtonSaveUsb.Enabled = args.FuncSaveUSB;
                };

                SchedulerCtrl.Dock = DockStyle.Fill;
                EventManager.Text = "Event Manager - " + UnitModel.ToString();
                EventManager.Size = new System.Drawing.Size(900, 600);
                EventManager.StartPosition = FormStartPosition.CenterParent;
                // Because the fill control is added before the tool strip, the strip is docked
                // first and the editor fills the space left below it.
                EventManager.Controls.Add(SchedulerCtrl);
                EventManager.Controls.Add(Commands);
                EventManager.FormClosing += (s, args) => Scheduler.CheckAndSaveToRepo();

                Scheduler.UnitModel = UnitModel;
                Scheduler.Init();
                // Modal; when it returns, the using block disposes the window and the editor it
                // contains.
                EventManager.ShowDialog(this);
            }
        }

        private void RemoteControlToolStripMenuItem_Click(object sender, EventArgs e)
        {
            using (FormQueryConnectInfo QueryForm = new FormQueryConnectInfo())
            {
                // Only these two models are offered, and the dialog's extra option is hidden.
                QueryForm.ModelFilter = new UnitModelType[] { UnitModelType.SequentialFRM, UnitModelType.EFrmDC };
                QueryForm.SetOptionVisible(false);
                if (QueryForm.ShowDialog(this) != DialogResult.OK) return;
                // The remote-control window takes the chosen unit's connection settings; this form
                // keeps no reference to it.
                new FormGuiRemoteControl().StartRemote(QueryForm.UnitNodeCtrl.ConnectInfo);
            }
        }

        private void ExitToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Closes the main window through the normal form-closing path.
            Close();
        }
        #endregion
    }
}

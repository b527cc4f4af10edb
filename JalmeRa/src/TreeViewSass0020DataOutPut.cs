/*
 * Adds export and printing to the data-processing file tree for event (FileEVT) files. For each
 * file the unit model is read with SassIdentifier, GetParserCtrl supplies a matching ISassUnit
 * parser, and that parser writes the CSV or TXT output or draws the printed pages, with its
 * messages routed to ParserCtrl_OnMessage. Printing is driven by PrintJobCtrl events: PrintReport
 * or PreviewReport store the two section flags, the begin handler builds a parser for the selected
 * node and hands it those flags, page events are forwarded to it, and the end handler disposes it.
 * Single-file exports and chart printing act on TreeViewCtrl.SelectedNode.
 */
using ClassLibraryBase;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Printing;
using System.IO;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;

namespace JalmeRa
{
    /// <summary>
    /// This class provide a tree veiw for listing all file to print report.
    /// </summary>
    [ToolboxItem(false)]
    public class TreeViewSass0020DataOutPut : TreeViewSass0010DataProcessing
    {
        /// <summary>
        /// Parser that lives from the begin event of one print job to its end event, when it is
        /// disposed and set back to null.
        /// </summary>
        private ISassUnit ParserCtrl;
        private IContainer components = null;
        private PrintJobControl PrintJobCtrl;
        /// <summary>
        /// Section flags from the last PrintReport or PreviewReport call; the begin-page handler
        /// copies them onto the file node.
        /// </summary>
        private bool ExecPrintEventSummary = true;
        private bool ExecPrintDatalog = true;

        public TreeViewSass0020DataOutPut()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Transfer all selected aggregated list file to CSV file.
        /// </summary>
        /// <param name="FileNodeCtrlList">aggregated list of file from tree view.</param>
        /// <param name="FolderNameCSV">Folder for all output cv file.</param>
        /// <param name="FileNameCSV">The output CSV file name which containing all data.</param>
        public void BinToAggregateToCsv(List<FileNodeControl> FileNodeCtrlList, string FolderNameCSV, string FileNameCSV)
        {
            // The name is turned into a full path inside the chosen folder before any parsing
            // starts.
            FileNameCSV = Path.Combine(FolderNameCSV, FileNameCSV);

            // This local parser is separate from the ParserCtrl field used by the print handlers.
            ISassUnit ParserCtrl = null;
            UnitModelType UnitModel = UnitModelType.NONE;

            // Files are probed only until the first event file whose model yields a parser; the
            // loop stops there and that parser receives the whole list.
            foreach (FileNodeControl fnc in FileNodeCtrlList)
            {
                if (fnc.NodeType == FileNodeControl.FileNodeType.FileEVT)
                {
                    SassIdentifier sassIdentifier = new SassIdentifier();
                    UnitModel = sassIdentifier.GetUnitInfo(fnc.FullPath, DataSwapType.NoSwap);
                    ParserCtrl = GetParserCtrl(UnitModel);
                    if (ParserCtrl != null)
                    {
                        ParserCtrl.OnMessage += new EventHandler<GenericEventArgs<String>>(ParserCtrl_OnMessage);
                        break;
                    }
                }
            }

            if (UnitModel != UnitModelType.NONE && ParserCtrl != null)
            {
                // Only the sequential FRM model has an aggregate export here; for any other model
                // nothing is written.
                if (UnitModel == UnitModelType.SequentialFRM)
                {
                    (ParserCtrl as SeqFRM).EvtToAggregateCsv(FileNodeCtrlList, FileNameCSV);
                }
            }
        }

        /// <summary>
        /// Transfer all selected list file to CSV file.
        /// </summary>
        /// <param name="FileNodeCtrlList">list of selected file from tree view.</param>
        /// <param name="FolderNameCSV">Folder for all output cv file.</param>
        public void BinToCsv(List<FileNodeControl> FileNodeCtrlList, string FolderNameCSV)
        {
            // Each event file becomes its own output file in the folder under its base name; other
            // node types are skipped.
            foreach (FileNodeControl fnc in FileNodeCtrlList)
            {
                if (fnc.NodeType == FileNodeControl.FileNodeType.FileEVT)
                {
                    string FileNameCSV = Path.GetFileName(fnc.FullPath);

                    // The progress message shows the original file name, before the extension is
                    // changed.
                    ShortMessage.Show("Processing.." + FileNameCSV);

                    // For example run1.evt in folder Out becomes Out\run1 with the CSV extension
                    // from UtilityFunc.
                    FileNameCSV = Path.ChangeExtension(FileNameCSV, UtilityFunc.FileExtCSV);
                    FileNameCSV = Path.Combine(FolderNameCSV, FileNameCSV);

                    SassIdentifier sassIdentifier = new SassIdentifier();
                    UnitModelType UnitModel = sassIdentifier.GetUnitInfo(fnc.FullPath, DataSwapType.NoSwap);
                    UInt32 SequentialNo = (UInt32)sassIdentifier.UnitID;
                    // A fresh parser is made for every file, and a file whose model has no parser
                    // produces no output.
                    ISassUnit ParserCtrl = GetParserCtrl(UnitModel);
                    if (ParserCtrl != null)
                    {
                        ParserCtrl.OnMessage += new EventHandler<GenericEventArgs<String>>(ParserCtrl_OnMessage);
                        ParserCtrl.EvtToCsv(fnc.FullPath, FileNameCSV);
                    }
                }
            }
            // Closed once after the loop, so the progress message stays up across all files.
            ShortMessage.Close();
        }

        /// <summary>
        /// Transfer selected file to CSV file.
        /// </summary>
        /// <param name="FileNameCSV">The output file name define by a user-select dialog.</param>
        public void BinToCsv(string FileNameCSV)
        {
            // Acts only on the selected node; the caller gives the complete output path, and a
            // selection that is not an event file writes nothing.
            if (TreeViewCtrl.SelectedNode.Tag is FileNodeControl)
            {
                FileNodeControl fnc = TreeViewCtrl.SelectedNode.Tag as FileNodeControl;
                if (fnc.NodeType == FileNodeControl.FileNodeType.FileEVT)
                {
                    SassIdentifier sassIdentifier = new SassIdentifier();
                    UnitModelType UnitModel = sassIdentifier.GetUnitInfo(fnc.FullPath, DataSwapType.NoSwap);
                    UInt32 SequentialNo = (UInt32)sassIdentifier.UnitID;
                    ISassUnit ParserCtrl = GetParserCtrl(UnitModel);
                    if (ParserCtrl != null)
                    {
                        ParserCtrl.OnMessage += new EventHandler<GenericEventArgs<String>>(ParserCtrl_OnMessage);
                        ParserCtrl.EvtToCsv(fnc.FullPath, FileNameCSV);
                    }
                }
            }
        }

        /// <summary>
        /// Transfer any list of selected file to TXT file.
        /// </summary>
        /// <param name="FileNodeCtrlList">list of selected file from tree view.</param>
        /// <param name="FolderNameTXT">Folder for all output txt file.</param>
        public void BinToTxt(List<FileNodeControl> FileNodeCtrlList, string FolderNameTXT)
        {
            // Same flow as the CSV list export, but with the TXT extension and EvtToTxt.
            foreach (FileNodeControl fnc in FileNodeCtrlList)
            {
                if (fnc.NodeType == FileNodeControl.FileNodeType.FileEVT)
                {
                    string FileNameTXT = Path.GetFileName(fnc.FullPath);

                    ShortMessage.Show("Processing.." + FileNameTXT);

                    FileNameTXT = Path.ChangeExtension(FileNameTXT, UtilityFunc.FileExtTXT);
                    FileNameTXT = Path.Combine(FolderNameTXT, FileNameTXT);

                    SassIdentifier sassIdentifier = new SassIdentifier();
                    UnitModelType UnitModel = sassIdentifier.GetUnitInfo(fnc.FullPath, DataSwapType.NoSwap);
                    UInt32 SequentialNo = (UInt32)sassIdentifier.UnitID;
                    ISassUnit ParserCtrl = GetParserCtrl(UnitModel);
                    if (ParserCtrl != null)
                    {
                        ParserCtrl.OnMessage += new EventHandler<GenericEventArgs<String>>(ParserCtrl_OnMessage);
                        ParserCtrl.EvtToTxt(fnc.FullPath, FileNameTXT);
                    }
                }
            }
            ShortMessage.Close();
        }

        /// <summary>
        /// Transfer selected file to TXT file.
        /// </summary>
        /// <param name="FileNameTXT">The output file name define by a user-select dialog.</param>
        public void BinToTxt(string FileNameTXT)
        {
            // Same flow as the single-file CSV export, writing text through EvtToTxt.
            if (TreeViewCtrl.SelectedNode.Tag is FileNodeControl)
            {
                FileNodeControl fnc = TreeViewCtrl.SelectedNode.Tag as FileNodeControl;
                if (fnc.NodeType == FileNodeControl.FileNodeType.FileEVT)
                {
                    SassIdentifier sassIdentifier = new SassIdentifier();
                    UnitModelType UnitModel = sassIdentifier.GetUnitInfo(fnc.FullPath, DataSwapType.NoSwap);
                    UInt32 SequentialNo = (UInt32)sassIdentifier.UnitID;
                    ISassUnit ParserCtrl = GetParserCtrl(UnitModel);
                    if (ParserCtrl != null)
                    {
                        ParserCtrl.OnMessage += new EventHandler<GenericEventArgs<String>>(ParserCtrl_OnMessage);
                        ParserCtrl.EvtToTxt(fnc.FullPath, FileNameTXT);
                    }
                }
            }
        }

        /// <summary>
        /// Print selected print format.
        /// </summary>
        /// <param name="ExecPrintEventSummary">Workround to control to print or not.</param>
        /// <param name="ExecPrintDatalog">Workround to control to print or not.</param>
        public void PrintReport(Boolean ExecPrintEventSummary, Boolean ExecPrintDatalog)
        {
            // The flags are stored first because the print job does not take them; the begin-page
            // handler reads them when the job starts.
            this.ExecPrintEventSummary = ExecPrintEventSummary;
            this.ExecPrintDatalog = ExecPrintDatalog;
            PrintJobCtrl.PrintReport();
        }

        /// <summary>
        /// Preview selected print format.
        /// </summary>
        /// <param name="ExecPrintEventSummary">Workround to control to print or not.</param>
        /// <param name="ExecPrintDatalog">Workround to control to print or not.</param>
        public void PreviewReport(Boolean ExecPrintEventSummary, Boolean ExecPrintDatalog)
        {
            this.ExecPrintEventSummary = ExecPrintEventSummary;
            this.ExecPrintDatalog = ExecPrintDatalog;
            PrintJobCtrl.PreviewReport(this.Height,this.Height);
        }

        /// <summary>
        /// Pand up page setup dialog.
        /// </summary>
        public void PageSetUp()
        {
            PrintJobCtrl.PageSetUp();
        }

        /// <summary>
        /// Disposes and drops the parser left from the current or previous job; it runs at begin
        /// and end so each job starts and finishes without one.
        /// </summary>
        private void ClearParserCtrl()
        {
            if(ParserCtrl != null)
            {
                ParserCtrl.Dispose();
                ParserCtrl = null;
            }
        }

        private void PrintJobCtrl_OnCancelPrintEvent(object sender, PrintEventArgs e)
        {
            ClearParserCtrl();
        }

        private void PrintJobCtrl_OnEndPageEvent(object sender, PrintEventArgs e)
        {
            ClearParserCtrl();
        }

        /// <summary>
        /// Page drawing is handed to the parser; with no parser the event does nothing.
        /// </summary>
        private void PrintJobCtrl_OnPrintPageEvent(object sender, PrintPageEventArgs e)
        {
            if (ParserCtrl != null)
                ParserCtrl.PrintPageEvent(e);
        }

        /// <summary>
        /// Start of a print or preview job: clears any old parser, reads the model of the selected
        /// event file, copies the section flags onto its node, names the document after the file,
        /// and prepares a parser with a 10-point Courier New font.
        /// </summary>
        private void PrintJobCtrl_OnBeginPageEvent(object sender, PrintEventArgs e)
        {
            ClearParserCtrl();

            if (TreeViewCtrl.SelectedNode.Tag is FileNodeControl)
            {
                FileNodeControl fnc = TreeViewCtrl.SelectedNode.Tag as FileNodeControl;
                if (fnc.NodeType == FileNodeControl.FileNodeType.FileEVT)
                {
                    SassIdentifier sassIdentifier = new SassIdentifier();
                    fnc.UnitModel = sassIdentifier.GetUnitInfo(fnc.FullPath, DataSwapType.NoSwap);
                    fnc.ExecPrintEventSummary = ExecPrintEventSummary;
                    fnc.ExecPrintDatalog = ExecPrintDatalog;

                    PrintJobCtrl.SetDocumentName(Path.GetFileName(fnc.FullPath));

                    ParserCtrl = GetParserCtrl(fnc.UnitModel);
                    if (ParserCtrl != null)
                    {
                        ParserCtrl.SetFont("Courier New", 10f);
                        ParserCtrl.BeginPageEvent(fnc);
                    }
                }
            }

            // The job is cancelled whenever no parser was built, for example when the selection is
            // not an event file or its model has no parser.
            e.Cancel = (ParserCtrl == null);
        }

        /// <summary>
        /// print a chart control
        /// </summary>
        /// <param name="Chart">object of the chart control which user want to print</param>
        public void PrintChart(Chart Chart)
        {
            // The chart is printed under the selected event file's name; if the selection is not
            // an event file nothing is printed.
            if (TreeViewCtrl.SelectedNode.Tag is FileNodeControl)
            {
                FileNodeControl fnc = TreeViewCtrl.SelectedNode.Tag as FileNodeControl;
                if (fnc.NodeType == FileNodeControl.FileNodeType.FileEVT)
                {
                    Chart.Printing.PrintDocument.DocumentName = Path.GetFileName(fnc.FullPath);
                    PrintJobCtrl.PrintChart(Chart);
                }
            }
        }

        /// <summary>
        /// show the print preview dialog of a chart control
        /// </summary>
        /// <param name="Chart">object of the chart control which user want to preview</param>
        public void PreviewChart(Chart Chart)
        {
            // Same check as PrintChart, but opens the preview instead.
            if (TreeViewCtrl.SelectedNode.Tag is FileNodeControl)
            {
                FileNodeControl fnc = TreeViewCtrl.SelectedNode.Tag as FileNodeControl;
                if (fnc.NodeType == FileNodeControl.FileNodeType.FileEVT)
                {
                    Chart.Printing.PrintDocument.DocumentName = Path.GetFileName(fnc.FullPath);
                    PrintJobCtrl.PreviewChart(Chart);
                }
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
        /// Creates the print job controller in portrait and wires its events; the cancel event goes
        /// to the end-page handler, so a cancelled job also disposes its parser.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new Container();
            this.PrintJobCtrl = new PrintJobControl(this.components);
            this.SuspendLayout();
            //
            // PrintJobCtrl
            //
            this.PrintJobCtrl.Landscape = false;
            this.PrintJobCtrl.OnPrintPageEvent += new EventHandler<PrintPageEventArgs>(this.PrintJobCtrl_OnPrintPageEvent);
            this.PrintJobCtrl.OnBeginPageEvent += new EventHandler<PrintEventArgs>(this.PrintJobCtrl_OnBeginPageEvent);
            this.PrintJobCtrl.OnEndPageEvent += new EventHandler<PrintEventArgs>(this.PrintJobCtrl_OnEndPageEvent);
            this.PrintJobCtrl.OnCancelPrintEvent += new EventHandler<PrintEventArgs>(this.PrintJobCtrl_OnEndPageEvent);
            //
            // TreeViewSass0020DataOutPut
            //
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Name = "TreeViewSass0020DataOutPut";
            this.ResumeLayout(false);
        }
    }
}

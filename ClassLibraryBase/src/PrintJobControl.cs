/*
 * Wraps the System.Drawing.Printing classes so a host can preview or print pages that its own code
 * draws, and can print or preview a chart. One PageSettings object is held for the control's whole
 * life: the constructors load it from the default printer, PageSetUp may replace it, and each
 * preview or print call copies it into a new PrintDocument. PrintReport and PreviewReport hook the
 * document's BeginPrint, PrintPage and EndPrint events to private handlers, which keep a page
 * counter and a status and pass each event on to the public events. The caller draws the pages in
 * OnPrintPageEvent and sets HasMorePages to ask for more.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms; 
using System.Drawing.Printing;
using System.Windows.Forms.DataVisualization.Charting;
using System.Drawing.Imaging;

namespace ClassLibraryBase
{
    [ToolboxItem(true)]
    public class PrintJobControl : Component
    {
        /// <summary>
        /// Last job status, written by the three print callbacks and by PrintReport and PrintChart,
        /// and read through PrintJobStatus.
        /// </summary>
        protected PrintJobStatsType _PrintJobStatus;
        /// <summary>
        /// Count of pages passed to OnPrintPageEvent in the current job; BeginPrint resets it to
        /// zero.
        /// </summary>
        private   int               _PrintPage;
        private   IContainer        components;
        /// <summary>
        /// Shared page setup that every PrintDocument and chart print built here is given; the
        /// constructors and PageSetUp replace this reference.
        /// </summary>
        protected PageSettings      _PageSettings = new PageSettings();
        private   string            _DocumentName ="Document";

        public PrintJobControl() 
        {
            InitializeComponent();            
        
            // A new PrinterSettings refers to the default printer, so the starting page setup is
            // that printer's default.
            PrinterSettings ps = new PrinterSettings();
            _PageSettings = ps.DefaultPageSettings;
            // Set as a whole: Mono's getter throws when no printer is installed.
            _PageSettings.Margins = new System.Drawing.Printing.Margins(50, 50, 50, 50);
        }
        
        /// <summary>
        /// Registers with the container so the control is disposed along with it, then does the
        /// same page setup as the parameterless constructor.
        /// </summary>
        public PrintJobControl(IContainer container)
        {
            container.Add(this);
            InitializeComponent();
            
            PrinterSettings ps = new PrinterSettings();
            _PageSettings = ps.DefaultPageSettings;
            // Set as a whole: Mono's getter throws when no printer is installed.
            _PageSettings.Margins = new System.Drawing.Printing.Margins(50, 50, 50, 50);
        }
        
        /// <summary>
        /// Printer Configuration
        /// </summary>
        public PageSettings PageSettings
        {
            get{return  _PageSettings;}
        }
        
        /// <summary>
        /// Gets and sets the page orientation for the page being printed
        /// </summary>
        public bool Landscape
        {
            get 
            { 
                return _PageSettings.Landscape;
            }
            // Writes straight into the shared settings, so the next preview or print uses the new
            // orientation.
            set 
            { 
                _PageSettings.Landscape = value;
            }
        }

        public string PrinterName
        {
            get { return _PageSettings.PrinterSettings.PrinterName; }
        }

        public PrintJobStatsType PrintJobStatus
        {
            get{return _PrintJobStatus;}
        }

        /// <summary>
        /// The name is copied to DocumentName by all four print and preview methods, and defaults
        /// to "Document".
        /// </summary>
        public void SetDocumentName(string DocumentName)
        {
            _DocumentName = DocumentName;
        }
        
        /// <summary>
        /// Return Current Page Number
        /// </summary>
        public int PrintPage{  get{ return _PrintPage;}}
        
        /// <summary>Display Print Setup Dialog</summary>
        /// <returns>DialogResult.OK: Save;DialogResult.Cancel: Exit</returns>
        public DialogResult PageSetUp()
        {
           // Starts as Cancel, so an exception raised before the dialog returns is reported as
           // Cancel.
           DialogResult  Result = DialogResult.Cancel;
           try
           {
               PageSetupDialog dlg = new PageSetupDialog();
               // The dialog edits a clone, so changes the user discards never reach _PageSettings.
               dlg.PageSettings = (PageSettings)_PageSettings.Clone();
               Result = dlg.ShowDialog();
               // On OK the edited clone becomes the shared settings object.
               if (Result == DialogResult.OK) 
                   _PageSettings = dlg.PageSettings;
           }
           catch(Exception Ex) {AccessoryLibrary.ShowException(Ex);}
           return Result;
        }

        public PrintJobStatsType PreviewReport()
        {
            // Opens the preview dialog at 600 by 600 pixels.
            return PreviewReport(600, 600);
        }
        
        public PrintJobStatsType PreviewReport(int Width, int Height)
        {
            try
            {
                // Each call builds a new PrintDocument, so handlers hooked here never stack up
                // across calls.
                System.Drawing.Printing.PrintDocument printDoc = new System.Drawing.Printing.PrintDocument();

                    printDoc.DefaultPageSettings  = _PageSettings;
                    printDoc.DocumentName         = _DocumentName;
                    printDoc.BeginPrint          += new PrintEventHandler(this.PrintDocumentCtrl_BeginPrint);
                    printDoc.EndPrint            += new PrintEventHandler(this.PrintDocumentCtrl_EndPrint);
                    printDoc.PrintPage           += new PrintPageEventHandler(this.PrintDocumentCtrl_PrintPage);

                PrintPreviewDialog  MyPrintPreviewDialog1 = new PrintPreviewDialog();            
 
                MyPrintPreviewDialog1.Width    = Width;
                MyPrintPreviewDialog1.Height   = Height;
                MyPrintPreviewDialog1.Document = printDoc;

                // The preview dialog renders pages through the same BeginPrint, PrintPage and
                // EndPrint handlers, so the caller's drawing code serves both preview and print.
                MyPrintPreviewDialog1.ShowDialog();
            }
            catch(Exception ex) {AccessoryLibrary.ShowException(ex);}
            // Returns Processing even after an exception, and does not write _PrintJobStatus here,
            // so the stored status is whatever the callbacks last set.
            return PrintJobStatsType.Processing;
        }

        public PrintJobStatsType PrintReport()
        {
            PrintJobStatsType  Result = PrintJobStatsType.Processing;
            
            try
            {
                System.Drawing.Printing.PrintDocument printDoc1  = new System.Drawing.Printing.PrintDocument();

                printDoc1.DefaultPageSettings  = _PageSettings;
                printDoc1.DocumentName         = _DocumentName;                
                printDoc1.BeginPrint          += new PrintEventHandler(this.PrintDocumentCtrl_BeginPrint);
                printDoc1.EndPrint            += new PrintEventHandler(this.PrintDocumentCtrl_EndPrint);
                printDoc1.PrintPage           += new PrintPageEventHandler(this.PrintDocumentCtrl_PrintPage);

                PrintDialog PrintDialog1       = new PrintDialog();
                PrintDialog1.UseEXDialog       = true; // make use of Windows Vista Aero-themed dialog
                PrintDialog1.Document          = printDoc1;
 
                // Print fires BeginPrint, then PrintPage once per page, then EndPrint, before it
                // returns.
                if (PrintDialog1.ShowDialog()==DialogResult.OK)
                    printDoc1.Print();
                else
                {
                    // Declining the dialog counts as Cancelled and raises OnCancelPrintEvent, just
                    // as the failure path does.
                    Result=PrintJobStatsType.Cancelled;
                    if (OnCancelPrintEvent!=null) OnCancelPrintEvent(this, new PrintEventArgs());
                }
            }
            catch (Exception Ex) 
            {
                Result = PrintJobStatsType.Failed;
                AccessoryLibrary.ShowException(Ex);
                if (OnCancelPrintEvent!=null) OnCancelPrintEvent(this, new PrintEventArgs());
            }
            // Runs after the job has ended, so after a confirmed print the stored status is
            // Processing, not the EndPrint value set by the callback.
            _PrintJobStatus = Result;
            return Result;
        }

        public event EventHandler<PrintPageEventArgs>		OnPrintPageEvent;
        public event EventHandler<PrintEventArgs>	        OnBeginPageEvent;
        public event EventHandler<PrintEventArgs>	        OnEndPageEvent;
        public event EventHandler<PrintEventArgs>           OnCancelPrintEvent;

        /// <summary>
        /// Lets derived classes raise OnCancelPrintEvent.
        /// </summary>
        protected void TriggerCancelPrintEventHandler()
        {
            if (this.OnCancelPrintEvent!=null) OnCancelPrintEvent(this, new PrintEventArgs());
        }

        private void PrintDocumentCtrl_PrintPage(object sender,PrintPageEventArgs e)
        {
            // With no page handler, the job ends after one blank page with status None.
            if (this.OnPrintPageEvent == null)
            {
                e.HasMorePages      = false;
                _PrintJobStatus     = PrintJobStatsType.None;
            }
            else
            {
                // Incremented before the handler runs, so the handler sees 1 on the first page, 2
                // on the second, and so on.
                _PrintPage++;
                _PrintJobStatus     = PrintJobStatsType.Printing; 
                OnPrintPageEvent(sender, e);
            }
             
        }
    
        private void PrintDocumentCtrl_EndPrint(object sender,PrintEventArgs e)
        {
            _PrintJobStatus = PrintJobStatsType.EndPrint;
            
            if (OnEndPageEvent!=null) OnEndPageEvent(sender, e);            
        }
            
        private void PrintDocumentCtrl_BeginPrint(object sender, PrintEventArgs e)
        {
            // Clears the counter for each new job or preview pass.
            _PrintPage      = 0;
            _PrintJobStatus = PrintJobStatsType.BeginPrint;

            if (OnBeginPageEvent!=null) OnBeginPageEvent(sender, e);            
        }
   
        public PrintJobStatsType PrintChart(Chart Chart)
        {
            PrintJobStatsType  Result = PrintJobStatsType.Processing;

            try
            {                
                // The chart's own PrintDocument is used, so none of this control's callbacks or
                // page events fire for chart output.
                Chart.Printing.PrintDocument.DefaultPageSettings = _PageSettings;
                Chart.Printing.PrintDocument.DocumentName        = _DocumentName;
                
                // The true argument shows the print dialog before printing.
                Chart.Printing.Print(true);
            }
            catch(Exception Ex) 
            {
                 Result = PrintJobStatsType.Failed;
                AccessoryLibrary.ShowException(Ex);             
            }
            _PrintJobStatus = Result;
            return Result;
        }

        public PrintJobStatsType PreviewChart(Chart Chart)
        {
            PrintJobStatsType  Result = PrintJobStatsType.Processing;
            try
            {
                Chart.Printing.PrintDocument.DefaultPageSettings           = _PageSettings;
                Chart.Printing.PrintDocument.DocumentName                  = _DocumentName;
                // Asks for colour output on the chart's default page settings before the preview
                // opens.
                Chart.Printing.PrintDocument.DefaultPageSettings.Color     = true;
                
                Chart.Printing.PrintPreview();
            }
            catch(Exception Ex) 
            {
                Result = PrintJobStatsType.Failed;
                AccessoryLibrary.ShowException(Ex);      
            }
            // Unlike PrintChart, the result is returned without being stored in _PrintJobStatus.
            return Result;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        
        private void InitializeComponent()
        {
        }
    }
}

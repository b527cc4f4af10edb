using System.Windows.Forms;
using ClassLibraryBase;
using JalmeRa;

namespace FSBraroNex
{
    partial class FormCommAQmain
    {
        private System.ComponentModel.IContainer components = null;

        private MenuStrip MenuStripMain;
        private StatusStrip StatusStripMain;
        private ToolStripStatusLabel ToolStripStatusLabelUnit;
        private ToolStripStatusLabel ToolStripStatusLabelAlarm;
        private ToolStripStatusLabel ToolStripStatusLabelMessage;
        private SplitContainer SplitContainerMain;
        private TreeViewSass0030Search TreeViewSearch;
        private TabControl TabControlData;
        private TabPage TabPagePressure;
        private TabPage TabPageTemperature;
        private DataGridEvent DataGridEvent;
        private DataGridFilter DataGridFilter;
        private DataGridFlow DataGridFlow;
        private DataGridAmbient DataGridAmbient;
        private DataGridFlowWarning DataGridFlowWarning;
        private DataGridWarning DataGridWarning;
        private DataGridPowerFailure DataGridPowerFailure;
        private DataGridDataLog DataGridDataLog;
        private ChartControl ChartFlow;
        private ChartControl ChartPressure;
        private ChartControl ChartTemperature;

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
            this.components = new System.ComponentModel.Container();
            this.MenuStripMain = new MenuStrip();
            this.StatusStripMain = new StatusStrip();
            this.ToolStripStatusLabelUnit = new ToolStripStatusLabel();
            this.ToolStripStatusLabelAlarm = new ToolStripStatusLabel();
            this.ToolStripStatusLabelMessage = new ToolStripStatusLabel();
            this.SplitContainerMain = new SplitContainer();
            this.TreeViewSearch = new TreeViewSass0030Search();
            this.TabControlData = new TabControl();
            this.DataGridEvent = new DataGridEvent();
            this.DataGridFilter = new DataGridFilter();
            this.DataGridFlow = new DataGridFlow();
            this.DataGridAmbient = new DataGridAmbient();
            this.DataGridFlowWarning = new DataGridFlowWarning();
            this.DataGridWarning = new DataGridWarning();
            this.DataGridPowerFailure = new DataGridPowerFailure();
            this.DataGridDataLog = new DataGridDataLog();
            this.ChartFlow = new ChartControl();
            this.ChartPressure = new ChartControl();
            this.ChartTemperature = new ChartControl();
            this.SplitContainerMain.Panel1.SuspendLayout();
            this.SplitContainerMain.Panel2.SuspendLayout();
            this.SplitContainerMain.SuspendLayout();
            this.SuspendLayout();
            //
            // MenuStripMain
            //
            ToolStripMenuItem EventManagerToolStripMenuItem = new ToolStripMenuItem("&Event Manager", null,
                new ToolStripMenuItem("Sequential FRM", null, this.EventManagerSeqFrmToolStripMenuItem_Click),
                new ToolStripMenuItem("E-FRM DC", null, this.EventManagerEFrmDcToolStripMenuItem_Click),
                new ToolStripMenuItem("SuperSASS2", null, this.EventManagerSuperSass2ToolStripMenuItem_Click));
            this.MenuStripMain.Items.AddRange(new ToolStripItem[] {
                new ToolStripMenuItem("&File", null,
                    new ToolStripMenuItem("&Retrieve Data...", null, this.RetrieveDataToolStripMenuItem_Click),
                    new ToolStripSeparator(),
                    new ToolStripMenuItem("Export &CSV...", null, this.ExportCsvToolStripMenuItem_Click),
                    new ToolStripMenuItem("Export &TXT...", null, this.ExportTxtToolStripMenuItem_Click),
                    new ToolStripSeparator(),
                    new ToolStripMenuItem("Page Set&up...", null, this.PageSetUpToolStripMenuItem_Click),
                    new ToolStripMenuItem("Print Pre&view...", null, this.PreviewReportToolStripMenuItem_Click),
                    new ToolStripMenuItem("&Print Report...", null, this.PrintReportToolStripMenuItem_Click),
                    new ToolStripMenuItem("Chart Preview...", null, this.PreviewChartToolStripMenuItem_Click),
                    new ToolStripMenuItem("Print Chart...", null, this.PrintChartToolStripMenuItem_Click),
                    new ToolStripSeparator(),
                    new ToolStripMenuItem("E&xit", null, this.ExitToolStripMenuItem_Click)),
                new ToolStripMenuItem("&Settings", null,
                    new ToolStripMenuItem("&Data Folder...", null, this.DataFolderToolStripMenuItem_Click)),
                new ToolStripMenuItem("&Tools", null,
                    EventManagerToolStripMenuItem,
                    new ToolStripMenuItem("Remote &Control...", null, this.RemoteControlToolStripMenuItem_Click))});
            this.MenuStripMain.Name = "MenuStripMain";
            //
            // StatusStripMain
            //
            this.ToolStripStatusLabelMessage.Spring = true;
            this.ToolStripStatusLabelMessage.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.StatusStripMain.Items.AddRange(new ToolStripItem[] {
                this.ToolStripStatusLabelUnit, this.ToolStripStatusLabelAlarm, this.ToolStripStatusLabelMessage});
            this.StatusStripMain.Name = "StatusStripMain";
            //
            // SplitContainerMain
            //
            this.SplitContainerMain.Dock = DockStyle.Fill;
            this.SplitContainerMain.FixedPanel = FixedPanel.Panel1;
            this.SplitContainerMain.Name = "SplitContainerMain";
            this.SplitContainerMain.Panel1.Controls.Add(this.TreeViewSearch);
            this.SplitContainerMain.Panel2.Controls.Add(this.TabControlData);
            this.TreeViewSearch.Dock = DockStyle.Fill;
            this.TreeViewSearch.Name = "TreeViewSearch";
            //
            // TabControlData
            //
            this.TabControlData.Dock = DockStyle.Fill;
            this.TabControlData.Name = "TabControlData";
            AddTabPage("Event", this.DataGridEvent);
            AddTabPage("Filter", this.DataGridFilter);
            AddTabPage("Flow", this.DataGridFlow);
            AddTabPage("Ambient", this.DataGridAmbient);
            AddTabPage("Flow Warning", this.DataGridFlowWarning);
            AddTabPage("Warning", this.DataGridWarning);
            AddTabPage("Power Failure", this.DataGridPowerFailure);
            AddTabPage("Datalog", this.DataGridDataLog);
            AddTabPage("Flow Chart", this.ChartFlow);
            this.TabPagePressure = AddTabPage("Pressure Chart", this.ChartPressure);
            this.TabPageTemperature = AddTabPage("Temperature Chart", this.ChartTemperature);
            //
            // FormCommAQmain
            //
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1100, 700);
            this.Controls.Add(this.SplitContainerMain);
            this.Controls.Add(this.StatusStripMain);
            this.Controls.Add(this.MenuStripMain);
            this.MainMenuStrip = this.MenuStripMain;
            this.Name = "FormCommAQmain";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "FSBraroNex";
            this.Shown += new System.EventHandler(this.FormCommAQmain_Shown);
            this.SplitContainerMain.Panel1.ResumeLayout(false);
            this.SplitContainerMain.Panel2.ResumeLayout(false);
            this.SplitContainerMain.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private TabPage AddTabPage(string Title, Control Content)
        {
            TabPage Page = new TabPage(Title);
            Content.Dock = DockStyle.Fill;
            Page.Controls.Add(Content);
            this.TabControlData.TabPages.Add(Page);
            return Page;
        }
    }
}

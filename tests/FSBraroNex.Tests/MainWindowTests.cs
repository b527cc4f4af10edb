/*
 * Drives the real main window through its menus and reads private controls by reflection. Each
 * test instance builds its own temporary data folder holding one .EVT file, opens FormCommAQmain
 * on it, and deletes the folder when disposed. ClickMenu runs a 200 ms timer during a menu click.
 * The timer lets a test answer the modal dialogs that the click opens while PerformClick is still
 * blocked in the dialog's message loop. The checks read grid rows, the tree, exported files,
 * preview bitmaps and printed PDF text.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Printing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using ClassLibraryBase;
using FSBraroNex;
using JalmeRa;
using Xunit;

namespace FSBraroNex.Tests
{
    /// <summary>
    /// The main window's jobs, run through FormCommAQmain as Program.Main creates it, on .EVT files
    /// written into a data folder of the test's own.
    /// </summary>
    public class MainWindowTests : IDisposable
    {
        /// <summary>
        /// Matches the timestamp in the EVT file name 2021-03-04_05_06_07 and starts every record
        /// the tests write.
        /// </summary>
        private static readonly DateTime T0 = new DateTime(2021, 3, 4, 5, 6, 7);
        /// <summary>
        /// A new GUID per instance keeps each test's files apart, since xUnit builds a fresh
        /// instance for every test.
        /// </summary>
        private readonly string Root = Path.Combine(Path.GetTempPath(), "mainwindow_" + Guid.NewGuid().ToString("N"));
        private readonly string EvtFile;
        private readonly FormCommAQmain MainForm;

        public MainWindowTests()
        {
            // Registration and the data root must be in place before the form is constructed,
            // because the form is created after both.
            ProgramStart.Ensure();
            AccessoryLibrary.DefaultExceptionShowType = AccessoryLibrary.ShowExceptionType.None;
            UtilityFunc.RootDataFolder = Path.Combine(Root, "data");
            string Folder = Path.Combine(UtilityFunc.RootDataFolder, "E-SEQ-FRM", "SQ000123", "2021", "03");
            Directory.CreateDirectory(Folder);
            EvtFile = Path.Combine(Folder, "2021-03-04_05_06_07_F0001.EVT");
            // One event record followed by two datalog records at T0+5 and T0+10 minutes, so the
            // datalog grid expects two rows.
            File.WriteAllBytes(EvtFile, JalmeRaDataTests.SeqEvent(T0, T0.AddHours(24), "F0001", 16.67f)
                .Concat(JalmeRaDataTests.SeqDatalog(T0.AddMinutes(5), 16.6f))
                .Concat(JalmeRaDataTests.SeqDatalog(T0.AddMinutes(10), 16.7f)).ToArray());

            MainForm = new FormCommAQmain();
            MainForm.Show();
            Application.DoEvents();
        }

        public void Dispose()
        {
            // The form is closed before the folder is deleted.
            MainForm.Close();
            MainForm.Dispose();
            UtilityFunc.RootDataFolder = null;
            Directory.Delete(Root, true);
        }

        private T Field<T>(string Name) where T : class
        {
            // Only looks at fields declared on FormCommAQmain itself; a wrong type gives null
            // through as.
            return typeof(FormCommAQmain).GetField(Name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(MainForm) as T;
        }

        internal static object Member(object Owner, string Name)
        {
            // Walks up the base types because a NonPublic lookup does not return private fields
            // declared on a base class; gives null when no level has the field.
            for (Type t = Owner.GetType(); t != null; t = t.BaseType)
            {
                FieldInfo fi = t.GetField(Name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public);
                if (fi != null) return fi.GetValue(Owner);
            }
            return null;
        }

        private void SelectEvent()
        {
            // Locates the tree node for EvtFile, then pumps messages so the grids can fill before
            // a test reads them.
            Field<TreeViewSass0030Search>("TreeViewSearch").LocateTeeNode(
                new FileNodeControl(null, FileNodeControl.FileNodeType.FileEVT, EvtFile, UnitModelType.NONE));
            Application.DoEvents();
        }

        /// <summary>
        /// Clicks the menu item with this text, answering each modal dialog that opens meanwhile.
        /// </summary>
        private void ClickMenu(string Text, Action<Form> Answer)
        {
            ClickMenu(MainForm, Text, Answer);
        }

        internal static void ClickMenu(Form MainForm, string Text, Action<Form> Answer)
        {
            // Ampersands are stripped because they mark mnemonics in menu text; First throws if no
            // item, at any depth, matches.
            ToolStripMenuItem Item = AllItems(MainForm.MainMenuStrip.Items).First(i => i.Text.Replace("&", "") == Text);
            // A dialog is answered on the second tick that sees it, once its Shown handlers have run.
            Dictionary<Form, int> Seen = new Dictionary<Form, int>();
            Timer Watcher = new Timer { Interval = 200 };
            Watcher.Tick += (s, e) =>
            {
                foreach (Form f in Application.OpenForms.Cast<Form>().Where(f => f.Modal).ToList())
                {
                    // Counts ticks per modal form, so Answer runs exactly once for each dialog, on
                    // its second tick.
                    Seen[f] = Seen.TryGetValue(f, out int Count) ? Count + 1 : 1;
                    if (Seen[f] == 2) Answer(f);
                    if (Seen[f] == 50) f.Close();   // a dialog the test did not expect: do not hang
                }
            };
            Watcher.Start();
            // PerformClick returns only once the opened dialog has closed; the timer ticks are
            // delivered inside that dialog's modal loop, and the finally stops the timer even if
            // the click throws.
            try { Item.PerformClick(); }
            finally { Watcher.Stop(); }
            // Lets messages queued while the dialog closed run before the test checks results.
            Application.DoEvents();
        }

        private static IEnumerable<ToolStripMenuItem> AllItems(ToolStripItemCollection Items)
        {
            // Depth-first and parent before children; OfType drops separators and other non-menu
            // items.
            foreach (ToolStripMenuItem Item in Items.OfType<ToolStripMenuItem>())
            {
                yield return Item;
                foreach (ToolStripMenuItem Sub in AllItems(Item.DropDownItems)) yield return Sub;
            }
        }

        /// <summary>
        /// Found through Member, so the button field may be declared on a base class; the cast
        /// throws if the field is not a Button.
        /// </summary>
        internal static void Click(Form Owner, string ButtonName)
        {
            ((Button)Member(Owner, ButtonName)).PerformClick();
        }

        [Fact]
        public void TreeListsTheUnitAndTheSelectedEventFillsTheGrids()
        {
            TreeView Tree = (TreeView)Member(Field<TreeViewSass0030Search>("TreeViewSearch"), "TreeViewCtrl");
            // The unit node is searched two levels below the roots, so the tree must be at least
            // three levels deep.
            Assert.Contains(Tree.Nodes.Cast<TreeNode>().SelectMany(n => n.Nodes.Cast<TreeNode>()).SelectMany(n => n.Nodes.Cast<TreeNode>()),
                n => n.Text == "SQ000123");

            SelectEvent();

            Assert.Contains(Rows("DataGridEvent"), r => r.Cells.Cast<DataGridViewCell>().Any(c => "F0001".Equals(c.Value)));
            Assert.NotEmpty(Rows("DataGridFilter"));
            Assert.Equal(2, Rows("DataGridDataLog").Count());
        }

        private IEnumerable<DataGridViewRow> Rows(string Grid)
        {
            DataGridView View = (DataGridView)Member(Field<Control>(Grid), "DataGridViewCtrl");
            // Leaves out the empty placeholder row that a DataGridView adds for new entries.
            return View.Rows.Cast<DataGridViewRow>().Where(r => !r.IsNewRow);
        }

        [Fact]
        public void SelectedEventIsExportedToCsvAndToTxt()
        {
            string OutDir = Path.Combine(Root, "out");
            Directory.CreateDirectory(OutDir);
            SelectEvent();

            ClickMenu("Export CSV...", Dialog =>
            {
                FormCsvExport Export = (FormCsvExport)Dialog;
                Export.ExportDataFolder = OutDir;
                Click(Export, "ButtonOK");
            });
            // The second datalog: 05:06:07 plus 10 minutes gives 05:16:07, and 16.7 is written as
            // 16.70; the CSV takes the EVT file name with a .CSV extension.
            Assert.Contains("2021-03-04 05:16:07,21.5,760,22.5,16.70",
                File.ReadAllText(Path.Combine(OutDir, "2021-03-04_05_06_07_F0001.CSV")));

            string TxtFile = Path.Combine(OutDir, "F0001.TXT");
            ClickMenu("Export TXT...", Dialog =>
            {
                // Reads the modal form's owner field as the FileDialog, types the path into its
                // file name box and presses its save button.
                FileDialog Save = (FileDialog)Member(Dialog, "owner");
                ((Control)Member(Save, "fileNameComboBox")).Text = TxtFile;
                ((Button)Member(Save, "openSaveButton")).PerformClick();
            });
            string Txt = File.ReadAllText(TxtFile);
            Assert.Contains("F0001", Txt);
            Assert.Contains("16.7", Txt);
        }

        [Fact]
        public void ReportPreviewDrawsThePagesOfTheSelectedEvent()
        {
            SelectLongEvent();
            List<Bitmap> Pages = new List<Bitmap>();

            ClickMenu("Print Preview...", Dialog =>
            {
                PrintPreviewControl Preview = Dialog.Controls.OfType<PrintPreviewControl>().First();
                // Each page image is copied into a new Bitmap so that it can still be read after
                // the dialog closes.
                foreach (PreviewPageInfo Info in (PreviewPageInfo[])Member(Preview, "page_infos"))
                    Pages.Add(new Bitmap(Info.Image));
                Dialog.Close();
            });

            // Page 1: the summary's body lines below the title; then the centred Datalog Report
            // title and its rows down the page, over at least two pages.
            Assert.True(Pages.Count >= 3);
            // Bands are fractions of height then width; the band on page 2 lies near the top and
            // middle, where the centred Datalog Report title sits.
            Assert.True(Ink(Pages[0], 0.2, 0.5, 0.1, 0.5));
            Assert.True(Ink(Pages[1], 0.05, 0.15, 0.4, 0.6));
            Assert.True(Ink(Pages[1], 0.6, 0.8, 0.3, 0.7));
            Assert.True(Ink(Pages[2], 0.1, 0.2, 0.3, 0.7));
        }

        [Fact]
        public void ReportPrintsEveryDatalogRowOnThePrinter()
        {
            SelectLongEvent();
            // The folder where the printer writes its PDF output.
            string PdfFolder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), "PDF");
            // One second earlier than now, so a PDF whose timestamp has coarse resolution is still
            // counted as new.
            DateTime Start = DateTime.Now.AddSeconds(-1);

            ClickMenu("Print Report...", Dialog => Dialog.AcceptButton.PerformClick());

            // The cups-pdf printer writes the job into ~/PDF.
            string Text = "";
            // Polls up to 100 times at 200 ms, about 20 seconds, until text has been read.
            for (int i = 0; i < 100 && Text == ""; i++)
            {
                System.Threading.Thread.Sleep(200);
                string Pdf = Directory.Exists(PdfFolder) ? Directory.GetFiles(PdfFolder, "*.pdf").FirstOrDefault(f => File.GetLastWriteTime(f) >= Start) : null;
                if (Pdf == null) continue;
                // Gives the writer time to finish the file before pdftotext reads it.
                System.Threading.Thread.Sleep(500);
                // The trailing - sends the text to standard output, and -layout keeps each report
                // row on its own line.
                System.Diagnostics.Process Convert = System.Diagnostics.Process.Start(new System.Diagnostics.ProcessStartInfo("pdftotext", "-layout \"" + Pdf + "\" -") { UseShellExecute = false, RedirectStandardOutput = true });
                Text = Convert.StandardOutput.ReadToEnd();
                // Deleting the file stops a later run from picking up this job.
                File.Delete(Pdf);
            }
            Assert.Contains("F0001 Event Summary", Text);
            // All 120 datalog rows use 16.6f, printed as 16.60, so every row must appear exactly
            // once.
            Assert.Equal(120, Text.Split('\n').Count(l => l.Contains("21.5") && l.Contains("16.60")));
            // pdftotext ends each page with a form feed, so three or more form feeds mean three or
            // more pages.
            Assert.True(Text.Count(c => c == '\f') >= 3);
        }

        /// <summary>
        /// Selects the event with 120 datalog records, so that the Datalog Report runs over more
        /// than one page.
        /// </summary>
        private void SelectLongEvent()
        {
            // Rewrites the file with records at T0+5, T0+10 … T0+600 minutes. All of them fall
            // inside the event's 24-hour span.
            File.WriteAllBytes(EvtFile, JalmeRaDataTests.SeqEvent(T0, T0.AddHours(24), "F0001", 16.67f)
                .Concat(Enumerable.Range(1, 120).SelectMany(i => JalmeRaDataTests.SeqDatalog(T0.AddMinutes(5 * i), 16.6f))).ToArray());
            SelectEvent();
        }

        /// <summary>
        /// Whether the band of the page (as shares of its height and width) holds a dark pixel.
        /// </summary>
        private static bool Ink(Bitmap Page, double Top, double Bottom, double Left, double Right)
        {
            // For a 1000-pixel-high page, Top 0.2 and Bottom 0.5 scan rows 200 to 499; the method
            // returns on the first pixel darker than half brightness, and an empty band gives
            // false.
            for (int y = (int)(Page.Height * Top); y < Page.Height * Bottom; y++)
                for (int x = (int)(Page.Width * Left); x < Page.Width * Right; x++)
                    if (Page.GetPixel(x, y).GetBrightness() < 0.5) return true;
            return false;
        }

        [Fact]
        public void EventManagerSavesANewScheduleThatIsListedAgain()
        {
            // The repository file name is computed for serial A12345 beforehand, so the test can
            // check afterwards that the file was written.
            string Repo = SchCtrl0000.GetEventRepoFileName(UnitModelType.SequentialFRM, "A12345", SchDataFormat.IndexCode);
            bool Listed = false;
            ClickMenu("Sequential FRM", Dialog =>
            {
                // The serial prompt can open more than once, first for the menu and then for New,
                // and each time it is answered with A12345.
                if (Dialog is QuerySerialNumber)
                {
                    ((QuerySerialNumber)Dialog).SerialNumber = "A12345";
                    Click(Dialog, "ButtonOK");
                    return;
                }
                // "New" asks for the serial number in a dialog of its own, answered on a later tick.
                Dialog.BeginInvoke(new Action(() =>
                {
                    // This click blocks until the watcher answers the nested serial dialog.
                    // BeginInvoke lets the current tick return first, so the watcher can keep
                    // running.
                    Dialog.Controls.OfType<ToolStrip>().Single().Items[0].PerformClick();
                    TreeView Schedules = (TreeView)Member(Dialog.Controls.OfType<SchCtrlSeqFRM>().Single(), "TreeViewSchedules");
                    // Checks only the children of the first root node.
                    Listed = Schedules.Nodes[0].Nodes.Cast<TreeNode>().Any(n => n.Text == "A12345");
                    Dialog.Close();
                }));
            });
            Assert.True(File.Exists(Repo));
            Assert.True(Listed);
        }
    }
}

/*
 * Drives the main window through its Retrieve Data, Export CSV and Remote Control menus against a
 * separate instrument process listening on a loopback port, then checks the files, taps and
 * messages that result. The constructor points the data root at a fresh temporary folder, sets
 * aside the user's E-SEQ-FRM unit files and opens the window. Dispose closes the window, kills the
 * process, and restores the saved unit files and the data root. StartStandIn must run before a
 * connection dialog is answered, because Tcp reads the Port it parses from the process output.
 * WaitFor and RunUntilMessage pump window messages on the test thread, so dialogs, timers and
 * retrieval progress all run while a test waits.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using System.Windows.Forms;
using BAM1022RemoteControlPlugin;
using ClassLibraryBase;
using FSBraroNex;
using JalmeRa;
using Xunit;
using static FSBraroNex.Tests.MainWindowTests;

namespace FSBraroNex.Tests
{
    /// <summary>
    /// Retrieval and remote control run from the main window against the instrument stand-in
    /// (stubs/InstrumentStandIn), over TCP on 127.0.0.1.
    /// </summary>
    public class InstrumentTests : IDisposable
    {
        /// <summary>
        /// Base time for generated events; Events places event i at 2i days after it, which is why
        /// the expected EVT names step by two days.
        /// </summary>
        private static readonly DateTime T0 = new DateTime(2021, 3, 4, 5, 6, 7);
        /// <summary>
        /// Each test instance gets its own folder, so runs never share data; Dispose deletes it
        /// recursively.
        /// </summary>
        private readonly string Root = Path.Combine(Path.GetTempPath(), "instrument_" + Guid.NewGuid().ToString("N"));
        /// <summary>
        /// Filled from the process's output callback on another thread, so StandInPrinted reads it
        /// under a lock.
        /// </summary>
        private readonly List<string> StandInOutput = new List<string>();
        private Process StandIn;
        /// <summary>
        /// Set by StartStandIn from the process announcement, or directly by a test that wants a
        /// port with no listener; Tcp reads it.
        /// </summary>
        private int Port;
        private readonly FormCommAQmain MainForm;
        // The user's own E-SEQ-FRM units, set aside while the tests run and put back by Dispose.
        private readonly Dictionary<string, byte[]> UserUnits;

        public InstrumentTests()
        {
            ProgramStart.Ensure();
            AccessoryLibrary.DefaultExceptionShowType = AccessoryLibrary.ShowExceptionType.None;
            // Set before the window is built, so retrieved EVT and CSV files land under Root/data.
            UtilityFunc.RootDataFolder = Path.Combine(Root, "data");
            Directory.CreateDirectory(Root);
            // The snapshot is keyed by full path and taken before the deletion on the next line,
            // so Dispose can write each file back where it was.
            UserUnits = Directory.GetFiles(UtilityFunc.UnitIniFolder, "E-SEQ-FRM*").ToDictionary(f => f, File.ReadAllBytes);
            foreach (string Ini in UserUnits.Keys) File.Delete(Ini);
            MainForm = new FormCommAQmain();
            MainForm.Show();
            // Lets the shown window finish loading before a test clicks its menus.
            Application.DoEvents();
        }

        public void Dispose()
        {
            MainForm.Close();
            MainForm.Dispose();
            // Only tests that started a process have one, and Kill is skipped if the process
            // already ended.
            if (StandIn != null && !StandIn.HasExited) StandIn.Kill();
            // Unit files made by the tests are removed first, so the restored user files are not
            // mixed with them.
            foreach (string Ini in Directory.GetFiles(UtilityFunc.UnitIniFolder, "E-SEQ-FRM*")) File.Delete(Ini);
            foreach (KeyValuePair<string, byte[]> Unit in UserUnits) File.WriteAllBytes(Unit.Key, Unit.Value);
            UtilityFunc.RootDataFolder = null;
            Directory.Delete(Root, true);
        }

        private void StartStandIn(string Arguments)
        {
            // Climbs five levels from the test output folder to reach the process project's Debug
            // build output.
            string Exe = Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory,
                "../../../../../stubs/InstrumentStandIn/bin/Debug/net48/InstrumentStandIn.exe"));
            // Port 0 lets the process pick a free port, which it announces on a line starting with
            // "listening". Redirecting output requires UseShellExecute to be false.
            StandIn = Process.Start(new ProcessStartInfo("mono", "\"" + Exe + "\" --port 0 " + Arguments)
            { UseShellExecute = false, RedirectStandardOutput = true });
            StandIn.OutputDataReceived += (s, e) => { lock (StandInOutput) if (e.Data != null) StandInOutput.Add(e.Data); };
            // Reading starts only after the handler is attached, so no announced line is missed.
            StandIn.BeginOutputReadLine();
            // Waits up to 20 seconds; a message box or a missing line fails the test.
            WaitFor(() => StandInOutput.ToArray().Any(l => l.StartsWith("listening")), 20);
            // For example, the line "listening:5123" splits into "listening" and "5123", giving
            // Port 5123.
            Port = int.Parse(StandInOutput.First(l => l.StartsWith("listening")).Split(':')[1]);
        }

        private bool StandInPrinted(string Line)
        {
            lock (StandInOutput) return StandInOutput.Contains(Line);
        }

        /// <summary>
        /// Runs the window's events until Done holds; a message box met meanwhile fails the test.
        /// </summary>
        private static void WaitFor(Func<bool> Done, int Seconds)
        {
            // RunUntilMessage also returns null on timeout, so the second assert catches a Done
            // that never became true.
            Assert.Null(RunUntilMessage(Done, Seconds));
            Assert.True(Done());
        }

        /// <summary>
        /// Runs the window's events until Done holds or a message box is met (and closed); returns
        /// the box's title and text, or null.
        /// </summary>
        private static string RunUntilMessage(Func<bool> Done, int Seconds)
        {
            string Message = null;
            // A Forms timer ticks inside a modal box's own message loop as well, which is how a
            // box opened during DoEvents gets seen and closed.
            System.Windows.Forms.Timer Watcher = new System.Windows.Forms.Timer { Interval = 500 };
            Watcher.Tick += (s, e) =>
            {
                // The modal forms are copied first because Close changes Application.OpenForms
                // while it is being walked.
                foreach (Form f in Application.OpenForms.Cast<Form>().Where(f => f.Modal).ToList())
                {
                    // The msgbox_text field is read through Member, then the control captions are
                    // appended, so a box with an OK button ends in " OK". If several boxes show,
                    // only the last text is kept.
                    Message = f.Text + ": " + Member(f, "msgbox_text") + " " + string.Join(" ", f.Controls.Cast<Control>().Select(c => c.Text));
                    f.Close();
                }
            };
            Watcher.Start();
            Stopwatch Clock = Stopwatch.StartNew();
            // Stops on whichever comes first: Done, a caught message, or the time limit. The 20 ms
            // sleep keeps the loop from spinning.
            while (!Done() && Message == null && Clock.Elapsed.TotalSeconds < Seconds)
            {
                Application.DoEvents();
                Thread.Sleep(20);
            }
            Watcher.Stop();
            return Message;
        }

        private ConnectInfoType Tcp()
        {
            ConnectInfoType Info = new ConnectInfoType(ConnectType.TCPIP);
            // A socket client on loopback at the current Port, so call it only after Port is set.
            Info.NetWorkInfo = new NetWorkInfo("127.0.0.1", Port, SocketOperateType.SocketClient);
            return Info;
        }

        /// <summary>
        /// Answers the connection dialog: the unit (or, for a new unit, its model), TCP to the stand-in.
        /// </summary>
        private void AnswerConnectInfo(Form Dialog, string UnitName, string OptionButton)
        {
            FormQueryConnectInfo Query = (FormQueryConnectInfo)Dialog;
            TreeView Units = (TreeView)Member(Member(Query, "UnitSelectCtrl"), "TreeViewCtrl");
            // Searches top-level nodes and their direct children for a SequentialFRM node with a
            // matching UnitName. First throws when none matches, so a wrong name fails at once.
            Units.SelectedNode = Units.Nodes.Cast<TreeNode>().Concat(Units.Nodes.Cast<TreeNode>().SelectMany(n => n.Nodes.Cast<TreeNode>()))
                .First(n => n.Tag is UnitNodeControl u && u.UnitModel == UnitModelType.SequentialFRM && u.UnitName == UnitName);
            Query.ConnectInfo = Tcp();
            // Null leaves the option buttons untouched, as the remote control test needs.
            if (OptionButton != null) ((RadioButton)Member(Query, OptionButton)).Checked = true;
            Click(Query, "ButtonOK");
        }

        private static byte[] Events(int Count)
        {
            // Event i runs from 2i to 2i+1 days after T0, with filter id "F000" + (i+1) and flow
            // mean 16.6 + i/100. For example, Events(3) yields F0001, F0002 and F0003, starting at
            // days 0, 2 and 4.
            return Enumerable.Range(0, Count).SelectMany(i =>
                JalmeRaDataTests.SeqEvent(T0.AddDays(2 * i), T0.AddDays(2 * i + 1), "F000" + (i + 1), 16.6f + i / 100f)).ToArray();
        }

        [Fact]
        public void RetrievalOfANewUnitThenOfItsNewRecordsWritesItsEvents()
        {
            string EventsFile = Path.Combine(Root, "events.bin"), DatalogFile = Path.Combine(Root, "datalog.bin");
            File.WriteAllBytes(EventsFile, Events(2));
            // 300 records half an hour apart, so the first event's day holds 48 of them, and flow
            // rises by 0.001 per record.
            File.WriteAllBytes(DatalogFile, Enumerable.Range(1, 300).SelectMany(i => JalmeRaDataTests.SeqDatalog(T0.AddMinutes(30 * i), 16.5f + i / 1000f)).ToArray());
            // Block 3 of each dump is lost once on the line and sent again.
            StartStandIn("--model SequentialFRM --serial SQ000123 --events " + EventsFile + " --datalog " + DatalogFile + " --drop-block 3");
            string Folder = Path.Combine(UtilityFunc.RootDataFolder, "E-SEQ-FRM", "SQ000123", "2021", "03");
            string First = Path.Combine(Folder, "2021-03-04_05_06_07_F0001.EVT");

            // An empty unit name with RadioButtonAll retrieves everything into a new unit.
            ClickMenu(MainForm, "Retrieve Data...", Dialog => AnswerConnectInfo(Dialog, "", "RadioButtonAll"));
            // The second event's file appears only after the dropped block has been resent and the
            // whole dump processed.
            WaitFor(() => File.Exists(Path.Combine(Folder, "2021-03-06_05_06_07_F0002.EVT")), 90);

            // The new unit's node carries its name into the export dialog.
            string ExportUnitName = null;
            ClickMenu(MainForm, "Export CSV...", Dialog => { ExportUnitName = ((FormCsvExport)Dialog).UnitNodeCtrl.UnitName; Dialog.Close(); });
            Assert.Equal("SQ000123", ExportUnitName);

            // The first event with the 48 datalog records inside its day.
            byte[] Evt = File.ReadAllBytes(First);
            // A 512-byte event plus 48 records of 24 bytes: records i = 1 through 48, at 30 to
            // 1440 minutes after T0, fall in the event's one-day window.
            Assert.Equal(512 + 48 * 24, Evt.Length);
            // Offset 188 (40 + 3·48 + 4) is where SeqEvent puts the flow mean, which is 16.6 for
            // event 0.
            Assert.Equal(16.6f, BitConverter.ToSingle(Evt, 40 + 3 * 48 + 4));
            // The second stored record is i = 2, starting at byte 512 + 24; its flow at +20 is
            // 16.5 + 2/1000.
            Assert.Equal(16.5f + 2 / 1000f, BitConverter.ToSingle(Evt, 512 + 24 + 20));
            DateTime FirstWritten = File.GetLastWriteTimeUtc(First);

            // "New" asks only for what came after the last retrieved event.
            File.WriteAllBytes(EventsFile, Events(3));
            ClickMenu(MainForm, "Retrieve Data...", Dialog => AnswerConnectInfo(Dialog, "SQ000123", "RadioButtonNew"));
            WaitFor(() => File.Exists(Path.Combine(Folder, "2021-03-08_05_06_07_F0003.EVT")), 90);
            // An unchanged write time shows that the New retrieval did not rewrite the first
            // event's file.
            Assert.Equal(FirstWritten, File.GetLastWriteTimeUtc(First));
        }

        [Fact]
        public void RetrievalFromAPortWhereNothingListensSaysOpenPortFailed()
        {
            TcpListener Closed = new TcpListener(IPAddress.Loopback, 0);
            Closed.Start();
            Port = ((IPEndPoint)Closed.LocalEndpoint).Port;
            // Binding to port 0 and stopping at once gives a port that was just free and now has
            // no listener.
            Closed.Stop();

            ClickMenu(MainForm, "Retrieve Data...", Dialog => AnswerConnectInfo(Dialog, "", "RadioButtonAll"));
            // Done never holds, so this returns only when the box appears; the text is the title,
            // the message and the OK caption.
            Assert.Equal("Data Retrieval: Open Port Failed OK", RunUntilMessage(() => false, 20));
            // The transfer window must also close after the failure.
            WaitFor(() => !Application.OpenForms.OfType<FormXmodem>().Any(), 10);
        }

        [Fact]
        public void RemoteControlDrawsTheInstrumentScreenAndSendsATap()
        {
            string Script = Path.Combine(Root, "screen.txt");
            // The script gives the screen one hot spot; the tap at (30, 70) later falls within the
            // 20–140 by 60–100 region that its last line names.
            File.WriteAllText(Script, "z\nS 000 FFF\nt Remote 100 20\nr 20 60 140 100\nxstart 1 20 60 140 100\n");
            StartStandIn("--model SequentialFRM --script " + Script);

            ClickMenu(MainForm, "Remote Control...", Dialog => AnswerConnectInfo(Dialog, "", null));
            FormGuiRemoteControl Remote = Application.OpenForms.OfType<FormGuiRemoteControl>().Single();
            GuiRemoteControl Gui = Remote.Controls.Find("PanelRemoteCtrl", true)[0].Controls.OfType<GuiRemoteControl>().Single();
            BAM1022RC Screen = FindControl<BAM1022RC>(Gui);
            // ONLINE alone is not enough; the screen must also have taken in the script's single
            // hot spot before the tap is sent.
            WaitFor(() => Gui.DeviceStatus == RemoteControlStatus.ONLINE && ((System.Collections.IList)Member(Screen, "currentHotSpotList")).Count == 1, 30);

            PictureBox Picture = Screen.Controls.OfType<PictureBox>().Single();
            // OnMouseDown is protected, so reflection delivers a left press at (30, 70) straight
            // to the picture box.
            typeof(Control).GetMethod("OnMouseDown", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic)
                .Invoke(Picture, new object[] { new MouseEventArgs(MouseButtons.Left, 1, 30, 70, 0) });
            WaitFor(() => StandInPrinted("tap x1"), 10);

            Remote.Close();
            // Closing the window must end the session, which the process reports by printing
            // "remote end".
            WaitFor(() => StandInPrinted("remote end"), 20);
        }

        /// <summary>
        /// Depth-first search that checks each child before that child's descendants and returns
        /// the first control of type T, or null.
        /// </summary>
        internal static T FindControl<T>(Control Parent) where T : Control
        {
            foreach (Control Child in Parent.Controls)
            {
                if (Child is T) return (T)Child;
                T Found = FindControl<T>(Child);
                if (Found != null) return Found;
            }
            return null;
        }
    }
}

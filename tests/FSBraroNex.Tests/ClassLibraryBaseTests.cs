/*
 * Exercises ClassLibraryBase pieces one at a time: per-project folders, INI settings saved and
 * merged on load, the terminal's TCP transport, checked files in the file tree, and chart markers.
 * Controls sit on a shown form so their handles exist. Asynchronous results are polled with
 * WaitFor, which pumps the message loop and is shared with other test classes.
 */
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using ClassLibraryBase;
using Xunit;

namespace FSBraroNex.Tests
{
    public class ClassLibraryBaseTests
    {
        [Fact]
        public void ProjectFoldersOfRev0_9LieUnderCompanyAndProject()
        {
            ProgramStart.Ensure();
            string Expected = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData),
                ProgramStart.CompanyName, ProgramStart.ProjectName, "System");
            // The call both returns the folder and leaves it existing; the path is
            // LocalApplicationData, then the company, the project and the given name.
            Assert.Equal(Expected, DirectoryFunc.GetProjectUserIniFolder("System"));
            Assert.True(Directory.Exists(Expected));
        }

        [Fact]
        public void SettingsFileIsWrittenReadBackAndMergedIntoLoadedValues()
        {
            ProgramStart.Ensure();
            // A fresh name on each run keeps runs from reading one another's file.
            string Name = "Test" + Guid.NewGuid().ToString("N") + ".INI";
            AsciiBiSourceIniControl Saved = new AsciiBiSourceIniControl(Name);
            Saved.PushIniRecord("Unit", "Name", "Field Unit A");
            Saved.PushIniRecord("Unit", "Port", 5);
            Saved.SaveToFile();
            Assert.True(File.Exists(Saved.GetUserIniFileName()));

            AsciiBiSourceIniControl Loaded = new AsciiBiSourceIniControl(Name);
            // Values pushed before LoadFromFile act as defaults. The file's Port 5 replaces 9,
            // Other.Keep survives because the file lacks it, and a key found in neither returns
            // the default passed to PopIniRecord.
            Loaded.PushIniRecord("Unit", "Port", 9);
            Loaded.PushIniRecord("Other", "Keep", "x");
            Loaded.LoadFromFile();
            Assert.Equal("Field Unit A", Loaded.PopIniRecord("Unit", "Name", ""));
            Assert.Equal(5, Loaded.PopIniRecord("Unit", "Port", 0));
            Assert.Equal("x", Loaded.PopIniRecord("Other", "Keep", ""));
            Assert.Equal(7, Loaded.PopIniRecord("Unit", "Missing", 7));
            File.Delete(Saved.GetUserIniFileName());
        }

        [Fact]
        public void TerminalTcpTransportSendsReceivesAndSeesTheListenerClose()
        {
            // Port 0 lets the system choose a free port, which is read back below.
            TcpListener Listener = new TcpListener(IPAddress.Loopback, 0);
            Listener.Start();
            using (Form Host = new Form())
            using (TerminalControl Terminal = new TerminalControl())
            {
                Host.Controls.Add(Terminal);
                Host.Show();
                Terminal.ConnectType = ConnectType.TCPIP;
                Terminal.IpAddress = "127.0.0.1";
                Terminal.IpPort = ((IPEndPoint)Listener.LocalEndpoint).Port;
                Assert.True(Terminal.OpenPort(false));
                using (Socket Peer = Listener.AcceptSocket())
                {
                    // Recording starts before pong is sent, so the reply falls within what is
                    // recorded.
                    Terminal.StartRecording(PortRecordingType.ByteMemoryStream);
                    Terminal.WriteToPort("ping\r");
                    byte[] Buffer = new byte[16];
                    // TCP may deliver ping in pieces, so bytes are gathered until all 5 arrive;
                    // the timeout makes a missing send throw after 3 s instead of hanging.
                    Peer.ReceiveTimeout = 3000;
                    int Count = 0;
                    while (Count < 5) Count += Peer.Receive(Buffer, Count, Buffer.Length - Count, SocketFlags.None);
                    Assert.Equal("ping\r", Encoding.ASCII.GetString(Buffer, 0, Count));
                    Peer.Send(Encoding.ASCII.GetBytes("pong"));
                    Assert.True(WaitFor(() => Terminal.GetPortString() == "pong"));
                    // The terminal must see the peer's shutdown as a lost connection, which turns
                    // PortStatus false.
                    Peer.Shutdown(SocketShutdown.Both);
                }
                Assert.True(WaitFor(() => !Terminal.PortStatus));
            }
            Listener.Stop();
        }

        [Fact]
        public void FileTreeKeepsFilesMarkedInACheckedFolderAndForgetsThemWhenCleared()
        {
            string Root = Path.Combine(Path.GetTempPath(), "FileTree" + Guid.NewGuid().ToString("N"));
            string Sub = Path.Combine(Root, "Data");
            Directory.CreateDirectory(Sub);
            string Wanted = Path.Combine(Sub, "a.mca");
            File.WriteAllText(Wanted, "a");
            File.WriteAllText(Path.Combine(Sub, "b.mca"), "b");
            using (Form Host = new Form())
            using (FileTreeView Tree = new FileTreeView())
            {
                Host.Controls.Add(Tree);
                Host.Show();
                Tree.ShowCheckBox = true;
                Tree.RootPath = Root;
                Tree.SearchFiles();
                // The user ticks the folder, which ticks both files under it.
                TreeView View = InstrumentTests.FindControl<TreeView>(Tree);
                View.Nodes[0].Nodes[0].Checked = true;
                Assert.Equal(2, Tree.GetCheckedFiles().Count);

                List<InterfaceFileTreeViewItem> Matching;
                List<string> NotFound;
                // SetCheckedFiles replaces the ticks rather than adding to them: afterwards only
                // a.mca is checked, though the folder had ticked both files.
                Tree.SetCheckedFiles(new List<string> { Wanted }, out Matching, out NotFound);
                Assert.Empty(NotFound);
                List<InterfaceFileTreeViewItem> Checked = Tree.GetCheckedFiles();
                Assert.Single(Checked);
                Assert.Equal(Wanted, Checked[0].FullFileName);

                // ClearFileTree leaves nothing checked, so earlier ticks are not carried over.
                Tree.ClearFileTree();
                Assert.Empty(Tree.GetCheckedFiles());
            }
            Directory.Delete(Root, true);
        }

        [Fact]
        public void ChartMarkersShowWhenTheMarkerBoxIsTicked()
        {
            using (Form Host = new Form())
            using (ChartControl Chart = new ChartControl())
            {
                Host.Controls.Add(Chart);
                Host.Show();
                // Series are added the way the data log adds them, with no marker style.
                Chart.ClearChart(true);
                Series Line = new Series();
                Line.ChartType = SeriesChartType.Line;
                Line.BorderWidth = 2;
                Chart.Chart.Series.Add(Line);
                Chart.ShowMarker = true;
                Assert.NotEqual(MarkerStyle.None, Line.MarkerStyle);
                Chart.ShowMarker = false;
                // Turning markers off and on again checks that re-enabling restores a marker
                // style, not only the first enabling.
                Chart.ShowMarker = true;
                Assert.NotEqual(MarkerStyle.None, Line.MarkerStyle);
            }
        }

        /// <summary>
        /// Polls up to 300 times, with DoEvents and a 10 ms sleep each time, so it gives up after
        /// about 3 s plus the time the checks take. For example, a condition that turns true on the
        /// 50th check returns after about 0.5 s.
        /// </summary>
        internal static bool WaitFor(Func<bool> Condition)
        {
            for (int i = 0; i < 300 && !Condition(); i++)
            {
                Application.DoEvents();
                Thread.Sleep(10);
            }
            // The condition is checked once more at the end, so a state reached during the last
            // sleep still counts.
            return (Condition());
        }
    }
}

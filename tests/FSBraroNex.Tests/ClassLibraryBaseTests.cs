using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Windows.Forms;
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
            Assert.Equal(Expected, DirectoryFunc.GetProjectUserIniFolder("System"));
            Assert.True(Directory.Exists(Expected));
        }

        [Fact]
        public void SettingsFileIsWrittenReadBackAndMergedIntoLoadedValues()
        {
            ProgramStart.Ensure();
            string Name = "Test" + Guid.NewGuid().ToString("N") + ".INI";
            AsciiBiSourceIniControl Saved = new AsciiBiSourceIniControl(Name);
            Saved.PushIniRecord("Unit", "Name", "Field Unit A");
            Saved.PushIniRecord("Unit", "Port", 5);
            Saved.SaveToFile();
            Assert.True(File.Exists(Saved.GetUserIniFileName()));

            AsciiBiSourceIniControl Loaded = new AsciiBiSourceIniControl(Name);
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
                    Terminal.StartRecording(PortRecordingType.ByteMemoryStream);
                    Terminal.WriteToPort("ping\r");
                    byte[] Buffer = new byte[16];
                    Peer.ReceiveTimeout = 3000;
                    int Count = 0;
                    while (Count < 5) Count += Peer.Receive(Buffer, Count, Buffer.Length - Count, SocketFlags.None);
                    Assert.Equal("ping\r", Encoding.ASCII.GetString(Buffer, 0, Count));
                    Peer.Send(Encoding.ASCII.GetBytes("pong"));
                    Assert.True(WaitFor(() => Terminal.GetPortString() == "pong"));
                    Peer.Shutdown(SocketShutdown.Both);
                }
                Assert.True(WaitFor(() => !Terminal.PortStatus));
            }
            Listener.Stop();
        }

        internal static bool WaitFor(Func<bool> Condition)
        {
            for (int i = 0; i < 300 && !Condition(); i++)
            {
                Application.DoEvents();
                Thread.Sleep(10);
            }
            return (Condition());
        }
    }
}

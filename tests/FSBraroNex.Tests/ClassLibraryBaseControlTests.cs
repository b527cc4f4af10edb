/*
 * Checks ClassLibraryBase controls that depend on the message loop: notices closed from a worker
 * thread, a terminal backspace while another window has focus, and a terminal listening again on
 * one port. Every wait pumps messages, through ClassLibraryBaseTests.WaitFor or RunOnWorker.
 */
using System;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using System.Windows.Forms;
using ClassLibraryBase;
using Xunit;

namespace FSBraroNex.Tests
{
    public class ClassLibraryBaseControlTests
    {
        [Fact]
        public void NoticesCloseWhenClosedFromAWorkerThread()
        {
            ShortMessageWithBusyBar.Show("Busy");
            Assert.True(Application.OpenForms.OfType<BusyBarMessageBox>().Any());
            RunOnWorker(ShortMessageWithBusyBar.ExecClose);
            Assert.True(ClassLibraryBaseTests.WaitFor(() => !Application.OpenForms.OfType<BusyBarMessageBox>().Any()));

            ShortMessage.Show("Note", 0);
            Assert.True(Application.OpenForms.OfType<FormShortMessage>().Any());
            RunOnWorker(ShortMessage.ExecClose);
            Assert.True(ClassLibraryBaseTests.WaitFor(() => !Application.OpenForms.OfType<FormShortMessage>().Any()));
        }

        [Fact]
        public void TerminalBackspaceRemovesTheLastCharacterWhileAnotherWindowHasFocus()
        {
            using (Form Host = new Form())
            using (TerminalControl Terminal = new TerminalControl())
            using (Form Other = new Form())
            using (TextBox Typing = new TextBox())
            {
                Host.Controls.Add(Terminal);
                Host.Show();
                Other.Controls.Add(Typing);
                Other.Show();
                Other.Activate();
                Typing.Text = "typed";
                Typing.Focus();
                Application.DoEvents();
                // Focus is on the other form's TextBox, so "typed" staying whole shows that the
                // backspace removed c from the terminal only.
                Terminal.SendToTerminal("abc\b");
                TerminalTextControl Text = Terminal.Controls.OfType<TerminalTextControl>().First();
                ClassLibraryBaseTests.WaitFor(() => Text.Text == "ab");
                Assert.Equal("ab", Text.Text);
                Assert.Equal("typed", Typing.Text);
            }
        }

        [Fact]
        public void TerminalListensAgainOnTheSamePort()
        {
            TcpListener Probe = new TcpListener(IPAddress.Loopback, 0);
            Probe.Start();
            int Port = ((IPEndPoint)Probe.LocalEndpoint).Port;
            // Binding port 0 lets the system pick a free port; the probe is stopped so the
            // terminal can bind that port itself.
            Probe.Stop();
            int Stops = 0;
            // A bind error opens a message box; this timer closes it so the run goes on.
            using (System.Windows.Forms.Timer Dismiss = new System.Windows.Forms.Timer())
            using (Form Host = new Form())
            using (TerminalControl Terminal = new TerminalControl())
            {
                Dismiss.Interval = 200;
                // A Forms timer ticks only while messages are pumped, which WaitFor does; each
                // tick closes every modal form, at 200 ms intervals.
                Dismiss.Tick += (s, e) => { foreach (Form F in Application.OpenForms.Cast<Form>().Where(F => F.Modal).ToList()) F.Close(); };
                Dismiss.Start();
                Host.Controls.Add(Terminal);
                Host.Show();
                Terminal.OnSocketServerStopListen += (s, e) => Stops++;
                Terminal.Listen(Port);
                // A second Listen on a port already being listened on must still leave the
                // terminal able to accept, as the connection below shows.
                Terminal.Listen(Port);
                using (TcpClient Client = new TcpClient())
                {
                    Client.Connect(IPAddress.Loopback, Port);
                    Assert.True(ClassLibraryBaseTests.WaitFor(() => Terminal.PortStatus));
                    // Listening again while a client is connected drops it, and a new client is
                    // then accepted; Stops staying 0 shows no re-listen raised
                    // OnSocketServerStopListen.
                    Terminal.Listen(Port);
                    Assert.False(Terminal.PortStatus);
                }
                using (TcpClient Client = new TcpClient())
                {
                    Client.Connect(IPAddress.Loopback, Port);
                    Assert.True(ClassLibraryBaseTests.WaitFor(() => Terminal.PortStatus));
                }
                Assert.Equal(0, Stops);
                Terminal.StopListen();
            }
        }

        private static void RunOnWorker(ThreadStart Job)
        {
            Exception Error = null;
            // A worker exception would not fail the test by itself, so it is kept and asserted
            // once the thread ends.
            Thread Worker = new Thread(() => { try { Job(); } catch (Exception ex) { Error = ex; } });
            Worker.Start();
            // Pumps messages instead of joining, so any call the job marshals onto this UI thread
            // can run rather than deadlock.
            while (Worker.IsAlive)
            {
                Application.DoEvents();
                Thread.Sleep(10);
            }
            Assert.Null(Error);
        }
    }
}

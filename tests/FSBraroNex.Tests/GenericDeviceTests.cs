/*
 * Exercises the terminal and device thread classes against loopback TCP listeners on ports the
 * system picks: the CRC routines against standard check values, an XMODEM receive driven by a
 * scripted sender, TalkToLogger finishing early on the expected reply and timing out on silence,
 * and a device's handling of an injected thread controller and of a job queued during Stop. Each
 * socket test opens a TerminalControl to its listener through OpenTcpTerminal, then closes the
 * port, disposes the terminal and stops the listener in a finally block. The XMODEM probe runs its
 * job queue on the test thread, so the received data and status can be read right after.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using ClassLibraryBase;
using ClassLibraryGenericDevice;
using Xunit;

namespace FSBraroNex.Tests
{
    public class GenericDeviceTests
    {
        const byte SOH = 0x01, EOT = 0x04, ACK = 0x06, NAK = 0x15, CAN = 0x18;

        /// <summary>A logger thread whose RetrieveData job is a plain XMODEM receive.</summary>
        class XmodemReceiverProbe : TerminalThreadXmodemReceiver002X
        {
            /// <summary>
            /// Set by RetrieveData: the received bytes, or null when XmodemRx returned null.
            /// </summary>
            public byte[] Data;
            public string Status;

            public XmodemReceiverProbe() : base(null) { }

            protected override bool RetrieveData(ThreadJobControl JobCtrl)
            {
                XmodemStatusType LastStatus = XmodemStatusType.None;
                // XmodemRx reports its last state through the ref argument; a complete receive is
                // expected to end in EndXmodem.
                Data = XmodemRx(JobCtrl, ref LastStatus);
                Status = LastStatus.ToString();
                return Data != null;
            }

            /// <summary>Runs the queued jobs on this thread, as the device's BackgroundWorker would.</summary>
            public void RunQueue(TerminalControl Terminal)
            {
                // With this set, the queue run can end once its one job is done, so the
                // DoThreadJob call below returns.
                SetStopThreadWhenNoJobInQueue(true);
                // The worker is never started with RunWorkerAsync; DoThreadJob is called directly
                // on this thread with it.
                BackgroundWorker Worker = new BackgroundWorker { WorkerReportsProgress = true, WorkerSupportsCancellation = true };
                // Each progress report releases the manual reset event at once, as no device
                // handles the report here.
                Worker.ProgressChanged += (Sender, e) => ReleaseManualResetEvent();
                DoThreadJob(Worker, new DoWorkEventArgs(Terminal));
            }
        }

        static TerminalControl OpenTcpTerminal(TcpListener Listener)
        {
            ProgramStart.Ensure();
            // An unexpected exception is logged rather than shown in a modal box that would hold the run.
            AccessoryLibrary.DefaultExceptionShowType = AccessoryLibrary.ShowExceptionType.None;
            TerminalControl Terminal = new TerminalControl();
            Terminal.CreateControl();
            Terminal.ConnectType = ConnectType.TCPIP;
            Terminal.IpAddress = "127.0.0.1";
            // The listener was bound to port 0, so the system gave it a free port, read back here.
            Terminal.IpPort = ((IPEndPoint)Listener.LocalEndpoint).Port;
            Terminal.SendOutCharWait = 0;
            // The listener was started before this call, so the connection is queued even if
            // AcceptSocket has not run yet.
            Assert.True(Terminal.OpenPort(false));
            return Terminal;
        }

        static byte[] Block(byte Seq, byte Fill, bool BadCrc = false, bool BadComplement = false)
        {
            byte[] Packet = new byte[133];
            Packet[0] = SOH;
            Packet[1] = Seq;
            // 255 - Seq is the byte's complement, the same as ~Seq; BadComplement repeats Seq so
            // the pair no longer matches.
            Packet[2] = (byte)(BadComplement ? Seq : 255 - Seq);
            // The data counts up from Fill, e.g. Fill 0x40 gives 0x40 through 0xBF, so each
            // block's content is distinct.
            for (int i = 0; i < 128; i++) Packet[3 + i] = (byte)(Fill + i);
            // The CRC covers only the 128 data bytes, not the SOH and sequence header.
            ushort Crc = DortevikCRC.CRC16CCITT(Packet, 3, 128);
            // Flipping one bit of the high byte makes the CRC wrong while the rest of the block
            // stays valid.
            if (BadCrc) Crc ^= 0x0100;
            Packet[131] = (byte)(Crc >> 8);
            Packet[132] = (byte)Crc;
            return Packet;
        }

        [Fact]
        public void Crc_MatchesKnownCheckValues()
        {
            byte[] Check = Encoding.ASCII.GetBytes("123456789");
            // "123456789" is the usual CRC check string; 0x31C3 is the CRC-16/XMODEM check value
            // and 0x4B37 the CRC-16/MODBUS one.
            Assert.Equal(0x31C3, DortevikCRC.CRC16CCITT(Check, 0, Check.Length));
            Assert.Equal(0x4B37, DortevikCRC.CRC16(Check, 0, Check.Length));
        }

        [Fact]
        public void XmodemRx_AcksGoodBlocks_NaksBadOnes_SkipsRepeats_EndsOnEot()
        {
            // Each answer of the sender goes out after one byte from the receiver.
            byte[][] Script =
            {
                Block(1, 0x10),                      // on C: good block 1
                Block(2, 0x40, BadCrc: true),        // bad CRC: NAK
                Block(2, 0x40),                      // resent: ACK
                Block(2, 0x40),                      // repeat of block 2: ACK, not kept
                Block(3, 0x80, BadComplement: true), // sequence not matching its complement: NAK
                Block(3, 0x80),                      // resent: ACK
                new[] { EOT },                       // first EOT: NAK
                new[] { EOT },                       // second EOT: ACK, end
            };
            TcpListener Listener = new TcpListener(IPAddress.Loopback, 0);
            Listener.Start();
            List<byte> FromReceiver = new List<byte>();
            // The sender answers each byte from the receiver with the next scripted frame, so the
            // receiver's C, ACK and NAK step through the script one frame at a time; once the
            // script runs out it only records bytes.
            Thread Sender = new Thread(() =>
            {
                using (Socket Peer = Listener.AcceptSocket())
                {
                    // A receive timeout throws SocketException, which the catch below takes, so a
                    // stalled receiver cannot hold this thread.
                    Peer.ReceiveTimeout = 10000;
                    byte[] One = new byte[1];
                    int Step = 0;
                    try
                    {
                        // The loop stops after six CAN bytes, the count the receiver sends after
                        // the transfer here, or when the connection closes.
                        while (FromReceiver.Count(b => b == CAN) < 6 && Peer.Receive(One) == 1)
                        {
                            FromReceiver.Add(One[0]);
                            if (Step < Script.Length) Peer.Send(Script[Step++]);
                        }
                    }
                    catch (SocketException) { }
                }
            }) { IsBackground = true };
            Sender.Start();
            TerminalControl Terminal = OpenTcpTerminal(Listener);
            try
            {
                XmodemReceiverProbe Receiver = new XmodemReceiverProbe();
                Receiver.AddQueue(new ThreadJobControl(ThreadJobType.RetrieveData) { ShowMessage = false });
                // Runs the queued job on this thread and returns once it is done.
                Receiver.RunQueue(Terminal);
                // FromReceiver is read only after the sender has collected the trailing CAN bytes,
                // or after 10 s.
                Sender.Join(10000);

                Assert.Equal("EndXmodem", Receiver.Status);
                // Only the three good blocks count: data bytes 3 to 130 of blocks 1, 2 and 3 in
                // order, 384 bytes; bad and repeated copies add nothing.
                byte[] Expected = Block(1, 0x10).Skip(3).Take(128)
                    .Concat(Block(2, 0x40).Skip(3).Take(128))
                    .Concat(Block(3, 0x80).Skip(3).Take(128)).ToArray();
                Assert.Equal(Expected, Receiver.Data);
                // C opens; then one answer per script frame: ACK, NAK bad CRC, ACK resend, ACK
                // repeat, NAK bad complement, ACK resend, NAK first EOT, ACK second EOT; six CAN
                // follow.
                byte[] Answers = { (byte)'C', ACK, NAK, ACK, ACK, NAK, ACK, NAK, ACK, CAN, CAN, CAN, CAN, CAN, CAN };
                Assert.Equal(Answers, FromReceiver.ToArray());
            }
            finally
            {
                Terminal.ClosePort();
                Terminal.Dispose();
                Listener.Stop();
            }
        }

        /// <summary>A listener that answers "OK" + CR to "AT" + CR and says nothing to anything else.</summary>
        static TcpListener StartModemListener()
        {
            TcpListener Listener = new TcpListener(IPAddress.Loopback, 0);
            Listener.Start();
            new Thread(() =>
            {
                try
                {
                    using (Socket Peer = Listener.AcceptSocket())
                    {
                        string Line = string.Empty;
                        byte[] One = new byte[1];
                        while (Peer.Receive(One) == 1)
                        {
                            // Line keeps every byte received, so a reply comes only when the text
                            // so far ends with "AT\r"; "ATZ\r" never does.
                            Line += (char)One[0];
                            if (Line.EndsWith("AT\r")) Peer.Send(Encoding.ASCII.GetBytes("OK\r"));
                        }
                    }
                }
                catch (SocketException) { }
            }) { IsBackground = true }.Start();
            return Listener;
        }

        [Fact]
        public void TalkToLogger_ExpectedReplyEndsTheWait()
        {
            TcpListener Listener = StartModemListener();
            TerminalControl Terminal = OpenTcpTerminal(Listener);
            try
            {
                Stopwatch Watch = Stopwatch.StartNew();
                Assert.True(Terminal.TalkToLogger("AT\r", "OK", 5000, 1000));
                // The reply comes at once, so the call must return in well under its 5000 ms
                // limit.
                Assert.True(Watch.ElapsedMilliseconds < 2500, Watch.ElapsedMilliseconds + " ms");
            }
            finally
            {
                Terminal.ClosePort();
                Terminal.Dispose();
                Listener.Stop();
            }
        }

        [Fact]
        public void TalkToLogger_SilenceEndsAtTheFirstByteTime()
        {
            TcpListener Listener = StartModemListener();
            TerminalControl Terminal = OpenTcpTerminal(Listener);
            try
            {
                Stopwatch Watch = Stopwatch.StartNew();
                // ATZ gets no answer, so the call returns false; the time range shows the wait
                // lasts the 800 ms of the third argument rather than the 200 ms of the fourth.
                Assert.False(Terminal.TalkToLogger("ATZ\r", "OK", 800, 200));
                Assert.InRange(Watch.ElapsedMilliseconds, 750, 2500);
            }
            finally
            {
                Terminal.ClosePort();
                Terminal.Dispose();
                Listener.Stop();
            }
        }

        // A controller handed in by the caller stays with the device after its worker ends.
        [Fact]
        public void MessageDevice_InjectedThreadControlIsKeptAfterTheRun()
        {
            ProgramStart.Ensure();
            Form Host = new Form();
            MessageDevice0010 Device = new MessageDevice0010();
            Host.Controls.Add(Device);
            // Showing the form creates the device's window handle.
            Host.Show();
            try
            {
                MessageThread0010 Thread0010 = new MessageThread0010(Device);
                Thread0010.SetStopThreadWhenNoJobInQueue(true);
                // The device is handed this controller rather than making one of its own.
                Device.SetThreadControl(Thread0010);
                bool Ended = false;
                Device.OnThreadTerminated += (Sender, e) => Ended = true;
                Device.Start();
                // Ended is set only by OnThreadTerminated, so the worker has finished once the
                // wait succeeds.
                Assert.True(ClassLibraryBaseTests.WaitFor(() => Ended));

                // A job added after the run must show in the device's JobCount, which holds only
                // if the device still uses Thread0010.
                Thread0010.AddQueue(new MessageJobControl("ST1", "Station", MessageJobType.ClearQueue));
                Assert.Equal(1, Device.JobCount);
            }
            finally
            {
                Host.Dispose();
            }
        }

        // A job queued right after Stop, while the worker is still winding down, runs on a
        // restarted worker instead of going to the old queue, which is dropped when it ends.
        [Fact]
        public void BkGrndMsgDevice_JobQueuedWhileStopping_RunsAfterTheRestart()
        {
            ProgramStart.Ensure();
            AccessoryLibrary.DefaultExceptionShowType = AccessoryLibrary.ShowExceptionType.None;
            Form Host = new Form();
            BkGrndMsgDevice0010 Device = new BkGrndMsgDevice0010();
            Host.Controls.Add(Device);
            Host.Show();
            List<ThreadJobControl> Done = new List<ThreadJobControl>();
            Device.OnJobStatusAvailable += (Sender, Result) =>
            {
                // Only Done results are collected; other statuses are ignored.
                if (Result.JobStatus == ThreadJobStatusType.Done) Done.Add(Result.JobCtrl);
            };
            Func<Func<bool>, bool> WaitFor = Condition =>
            {
                // Polls up to 500 times at 10 ms, about 5 s, pumping messages with DoEvents so
                // events raised through the form reach the handler while this thread waits.
                for (int i = 0; i < 500 && !Condition(); i++)
                {
                    Application.DoEvents();
                    Thread.Sleep(10);
                }
                // The last check decides, so a condition that turns true on the final round still
                // passes.
                return Condition();
            };
            try
            {
                ThreadJobControl First = new ThreadJobControl(ThreadJobType.JobMarker) { ShowMessage = false };
                Device.AddQueue(First);
                // The first job must finish on a running worker before Stop is called.
                Assert.True(WaitFor(() => Done.Contains(First)));

                Device.Stop();
                ThreadJobControl Second = new ThreadJobControl(ThreadJobType.JobMarker) { ShowMessage = false };
                // Queued straight after Stop, while the worker may still be ending; it must still
                // reach Done.
                Device.AddQueue(Second);
                Assert.True(WaitFor(() => Done.Contains(Second)));
            }
            finally
            {
                Device.Stop();
                // The result of the wait is not checked; the form is disposed either way.
                WaitFor(() => !Device.IsThreadRunning);
                Host.Dispose();
            }
        }
    }
}

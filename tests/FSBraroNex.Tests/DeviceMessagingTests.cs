/*
 * Tests the device library's messaging parts against small loopback peers that the tests build
 * themselves. The socket form's client and server queues run against a raw TCP socket, a ModBus
 * device thread runs against a scripted slave in RTU and ASCII framing, and the mail thread runs
 * against a minimal SMTP sink. Each peer runs on a background thread, listens on a port the OS
 * picks, records what it receives and answers from a fixed script, so a test checks both the bytes
 * on the wire and the results the library reports. The form tests pump Windows messages through
 * WaitFor while they wait; the ModBus and mail tests call DoThreadJob themselves, with a
 * BackgroundWorker whose progress handler releases the job thread after each report.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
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
    public class DeviceMessagingTests
    {
        /// <summary>
        /// Polls Condition up to 1500 times with a 10 ms sleep each, so a test waits at least about
        /// 15 seconds before it gives up.
        /// </summary>
        static bool WaitFor(Func<bool> Condition)
        {
            // The loop stops as soon as Condition is true, so a quick success costs no extra
            // sleep.
            for (int i = 0; i < 1500 && !Condition(); i++)
            {
                // Pumps this thread's message queue, so a shown form keeps handling its window
                // messages while the test blocks here.
                Application.DoEvents();
                Thread.Sleep(10);
            }
            // Condition is evaluated once more after the loop, so a success that comes during the
            // last sleep still counts.
            return Condition();
        }

        /// <summary>
        /// Builds and shows the socket window in the given mode, with the library's default
        /// exception display set to None before the form is made.
        /// </summary>
        static FormSocketServerClientBase ShowSocketForm(SocketOperateType Mode)
        {
            ProgramStart.Ensure();
            AccessoryLibrary.DefaultExceptionShowType = AccessoryLibrary.ShowExceptionType.None;
            FormSocketServerClientBase Form = new FormSocketServerClientBase(Mode);
            Form.Show();
            return Form;
        }

        [Fact]
        public void SocketClientQueue_SendsTheFramedMessage_AndReportsItSent()
        {
            // Port 0 lets the OS choose a free port; the tests read the chosen port back from
            // LocalEndpoint.
            TcpListener Listener = new TcpListener(IPAddress.Loopback, 0);
            Listener.Start();
            List<byte> Received = new List<byte>();
            // The peer accepts one connection and collects every byte until the client closes
            // (Receive returns 0) or no data comes for 10 seconds, which ends the loop through the
            // caught SocketException.
            Thread Peer = new Thread(() =>
            {
                using (Socket Client = Listener.AcceptSocket())
                {
                    Client.ReceiveTimeout = 10000;
                    byte[] Buffer = new byte[64];
                    int Count;
                    // Received is locked because the peer thread writes it while the test thread
                    // may read it.
                    try { while ((Count = Client.Receive(Buffer)) > 0) lock (Received) Received.AddRange(Buffer.Take(Count)); }
                    catch (SocketException) { }
                }
            }) { IsBackground = true };
            Peer.Start();
            FormSocketServerClientBase Form = ShowSocketForm(SocketOperateType.SocketClient);
            List<string> Reports = new List<string>();
            // Each report is recorded as "message:JobDone", so a single successful send gives
            // "Hello:True".
            Form.OnClientSendMessage += (Sender, e) => Reports.Add(e.Argument.Msg + ":" + e.Argument.JobDone);
            try
            {
                Form.SendMessageToServer("127.0.0.1", ((IPEndPoint)Listener.LocalEndpoint).Port, "Hello", 3);
                Assert.True(WaitFor(() => Reports.Count > 0));
                Assert.Equal(new[] { "Hello:True" }, Reports);
                // The job closes the connection after sending, which ends the peer.
                Assert.True(Peer.Join(5000));
                // STX, text, ETX, decimal sum of the bytes (72+101+108+108+111), EOT, CR.
                Assert.Equal("\u0002Hello\u0003500\u0004\r", Encoding.ASCII.GetString(Received.ToArray()));
            }
            finally
            {
                Form.Dispose();
                Listener.Stop();
            }
        }

        [Fact]
        public void SocketServerQueue_DeliversCheckedFrames_DropsADamagedChecksum()
        {
            // Finds a free port by binding a throwaway listener to port 0, reading the port and
            // releasing it again, so the form's server can listen on that number.
            TcpListener Probe = new TcpListener(IPAddress.Loopback, 0);
            Probe.Start();
            int Port = ((IPEndPoint)Probe.LocalEndpoint).Port;
            Probe.Stop();
            FormSocketServerClientBase Form = ShowSocketForm(SocketOperateType.SocketServer);
            List<string> Messages = new List<string>();
            Form.OnServerReceiveMessage += (Sender, e) => Messages.Add(e.Argument.Msg);
            TcpClient Client = null;
            try
            {
                // Starts the form's server on the probed port before any client tries to connect.
                Form.StartListen(Port, true);
                // The server worker starts recording when it starts; bytes that come earlier are
                // discarded, so the client waits for it as a client of a running server would.
                Thread.Sleep(500);
                // Retries the connection until the server accepts it; once Client is set, the ??
                // keeps that connection instead of opening another.
                Assert.True(WaitFor(() =>
                {
                    try { Client = Client ?? new TcpClient("127.0.0.1", Port); return true; }
                    catch (SocketException) { return false; }
                }));
                // Noise outside a frame, a frame whose checksum is one off, then a good frame.
                byte[] Data = Encoding.ASCII.GetBytes("xx\u0002Hello\u0003501\u0004\r\u0002Hi\u0003177\u0004\r");
                // Only "Hi" passes its check, because H (72) plus i (105) is 177; "Hello" sums to
                // 500, so its 501 is rejected.
                Client.GetStream().Write(Data, 0, Data.Length);
                Assert.True(WaitFor(() => Messages.Count > 0));
                // Exactly one message arrives, which shows that the noise and the bad frame are
                // dropped without spoiling the frame that follows them.
                Assert.Equal(new[] { "Hi" }, Messages);
            }
            finally
            {
                // Teardown runs in order: the client is closed, then the server is stopped, and
                // the form is disposed last.
                if (Client != null) Client.Close();
                Form.StopListen();
                // Lets the cancelled server worker leave its 100 ms poll before the form goes.
                Thread.Sleep(300);
                Form.Dispose();
            }
        }

        /// <summary>A ModBus device thread whose GetConfig job reads three holding registers of slave 0x11 from 0x006B.</summary>
        class ModBusProbe : TerminalThreadModBusClient002M
        {
            /// <summary>
            /// Gets one entry for each GetConfig run: the ModBus status, the exception code when
            /// the slave sent one, then the values as four-digit hex joined by commas.
            /// </summary>
            public List<string> Results = new List<string>();

            /// <summary>
            /// With no owner passed; Ascii switches the framing to ASCII, otherwise the base
            /// class's own framing stays, which the CRC tests use.
            /// </summary>
            public ModBusProbe(bool Ascii = false) : base(null)
            {
                if (Ascii) MessageFraming = ModBusMessageFrameType.ASCII;
            }

            /// <summary>
            /// Replaces the device's GetConfig job with a single read of three holding registers,
            /// so each queued GetConfig job becomes one ModBus exchange.
            /// </summary>
            protected override bool GetConfig(ThreadJobControl JobCtrl)
            {
                UInt16[] Values = ModBusReadUInt16(0x11, 0x006B, ModBusRegisterType.HoldingRegister, 3);
                // For example, a good read gives "ReadSuccessful AE41,5652,4340", and an exception
                // reply with code 2 gives "ModBusException 2" with no values, because Values is
                // then null.
                Results.Add(ModBusStatus + (ModBusStatus == DortevikModBusStatusType.ModBusException ? " " + ModBusExceptionCode : "") +
                            (Values == null ? "" : " " + string.Join(",", Values.Select(v => v.ToString("X4")))));
                // Returns whether values were read, which is how the job reports its success to
                // the base class.
                return Values != null;
            }

            /// <summary>Opens the TCP link, runs GetConfig Reads times and closes, as the device's BackgroundWorker would.</summary>
            public void Run(int Port, int Reads)
            {
                // The open job carries the TCP link to the slave and its own time settings: no
                // wait between sent characters, 2000 for the first reply byte and 200 between
                // later bytes.
                ThreadJobControl Open = new ThreadJobControl(ThreadJobType.OpenPort) { ShowMessage = false };
                Open.ConnectInfo = new ConnectInfoType(ConnectType.TCPIP);
                Open.ConnectInfo.NetWorkInfo = new NetWorkInfo("127.0.0.1", Port);
                Open.ConnectInfo.TimeInfo.UseTimeSetting = true;
                Open.ConnectInfo.TimeInfo.SendCharWait = 0;
                Open.ConnectInfo.TimeInfo.WaitFirstByte = 2000;
                Open.ConnectInfo.TimeInfo.WaitNextByte = 200;
                // The jobs are queued in run order (open, Reads reads, close), all before
                // DoThreadJob starts on this thread.
                AddQueue(Open);
                for (int i = 0; i < Reads; i++) AddQueue(new ThreadJobControl(ThreadJobType.GetConfig) { ShowMessage = false });
                AddQueue(new ThreadJobControl(ThreadJobType.ClosePort) { ShowMessage = false });

                ProgramStart.Ensure();
                AccessoryLibrary.DefaultExceptionShowType = AccessoryLibrary.ShowExceptionType.None;
                using (TerminalControl Terminal = new TerminalControl())
                {
                    // CreateControl gives the terminal its window handle before the job thread
                    // uses it.
                    Terminal.CreateControl();
                    // As the device's terminal is set up: zero bytes of a binary reply are kept.
                    Terminal.DiscardNullCharWhenRecordingTypeIsNotBYTE = false;
                    // The thread is set to stop when its queue is empty, so DoThreadJob returns
                    // after the close job instead of waiting for more jobs.
                    SetStopThreadWhenNoJobInQueue(true);
                    BackgroundWorker Worker = new BackgroundWorker { WorkerReportsProgress = true, WorkerSupportsCancellation = true };
                    // Each progress report releases the job thread's wait at once, so the jobs run
                    // straight through with no user to acknowledge them.
                    Worker.ProgressChanged += (Sender, e) => ReleaseManualResetEvent();
                    // Runs the job loop on the test thread itself, with the terminal passed as the
                    // worker argument.
                    DoThreadJob(Worker, new DoWorkEventArgs(Terminal));
                }
            }
        }

        /// <summary>A ModBus slave on 127.0.0.1 that answers each 8-byte request with the next reply.</summary>
        static Thread StartModBusSlave(TcpListener Listener, List<byte[]> Requests, params byte[][] Replies)
        {
            // Accepts one master and, for each scripted reply in order, reads exactly one 8-byte
            // request, records it and sends that reply; when the replies run out, the connection
            // is closed.
            Thread Slave = new Thread(() =>
            {
                try
                {
                    using (Socket Master = Listener.AcceptSocket())
                    {
                        Master.ReceiveTimeout = 10000;
                        foreach (byte[] Reply in Replies)
                        {
                            byte[] Request = new byte[8];
                            // Receive may return fewer bytes than asked for, so the loop reads
                            // until all 8 bytes of the request are in.
                            for (int n = 0; n < 8; ) n += Master.Receive(Request, n, 8 - n, SocketFlags.None);
                            Requests.Add(Request);
                            Master.Send(Reply);
                        }
                    }
                }
                catch (SocketException) { }
            }) { IsBackground = true };
            Slave.Start();
            return Slave;
        }

        /// <summary>
        /// Appends the CRC16 of Frame with the low byte first: the (byte) cast keeps the low 8
        /// bits, and Crc &gt;&gt; 8 gives the high byte.
        /// </summary>
        static byte[] WithCrc(params byte[] Frame)
        {
            ushort Crc = DortevikCRC.CRC16(Frame, 0, Frame.Length);
            return Frame.Concat(new[] { (byte)Crc, (byte)(Crc >> 8) }).ToArray();
        }

        [Fact]
        public void ModBusRtu_ReadHoldingRegisters_RequestWithCrc_ReplyDecoded()
        {
            TcpListener Listener = new TcpListener(IPAddress.Loopback, 0);
            Listener.Start();
            List<byte[]> Requests = new List<byte[]>();
            // The example exchange of the ModBus specification, CRC low byte first.
            Thread Slave = StartModBusSlave(Listener, Requests,
                new byte[] { 0x11, 0x03, 0x06, 0xAE, 0x41, 0x56, 0x52, 0x43, 0x40, 0x49, 0xAD });
            try
            {
                ModBusProbe Probe = new ModBusProbe();
                Probe.Run(((IPEndPoint)Listener.LocalEndpoint).Port, 1);
                Slave.Join(5000);
                // The request is slave 0x11, function 0x03, start address 0x006B and count 0x0003,
                // followed by its two CRC bytes.
                Assert.Equal(new byte[] { 0x11, 0x03, 0x00, 0x6B, 0x00, 0x03, 0x76, 0x87 }, Requests.Single());
                // The six data bytes after the 0x06 byte count are read as three big-endian words:
                // AE 41, 56 52 and 43 40.
                Assert.Equal(new[] { "ReadSuccessful AE41,5652,4340" }, Probe.Results);
            }
            finally
            {
                Listener.Stop();
            }
        }

        [Fact]
        public void ModBusRtu_ExceptionReplyAndDamagedCrc_AreRetriedThenGiveNoValues()
        {
            TcpListener Listener = new TcpListener(IPAddress.Loopback, 0);
            Listener.Start();
            List<byte[]> Requests = new List<byte[]>();
            // Function 0x83 is 0x03 with its high bit set, which is a ModBus exception reply, here
            // with exception code 2.
            byte[] Exception = WithCrc(0x11, 0x83, 0x02);
            byte[] Damaged = WithCrc(0x11, 0x03, 0x06, 0x00, 0x01, 0x00, 0x02, 0x00, 0x03);
            // Flips every bit of the last byte, the CRC's high byte, so the frame no longer
            // matches its CRC.
            Damaged[Damaged.Length - 1] ^= 0xFF;
            // Six replies for two reads: the first read gets three exceptions and the second gets
            // three damaged frames, so each read is tried three times before one result is
            // reported.
            Thread Slave = StartModBusSlave(Listener, Requests, Exception, Exception, Exception, Damaged, Damaged, Damaged);
            try
            {
                ModBusProbe Probe = new ModBusProbe();
                Probe.Run(((IPEndPoint)Listener.LocalEndpoint).Port, 2);
                Slave.Join(5000);
                // 2 reads times 3 attempts gives the 6 requests the slave recorded.
                Assert.Equal(6, Requests.Count);
                // Each read adds only one entry however often it is retried, and it adds no
                // values, because both reads end with Values null.
                Assert.Equal(new[] { "ModBusException 2", "CrcError" }, Probe.Results);
            }
            finally
            {
                Listener.Stop();
            }
        }

        [Fact]
        public void ModBusAscii_ReadHoldingRegisters_RequestWithLrc_ReplyDecoded()
        {
            TcpListener Listener = new TcpListener(IPAddress.Loopback, 0);
            Listener.Start();
            List<string> Requests = new List<string>();
            // The same exchange in ASCII framing: hex digits, then the LRC (the two's complement
            // of the byte sum) and CRLF.
            Thread Slave = new Thread(() =>
            {
                try
                {
                    using (Socket Master = Listener.AcceptSocket())
                    {
                        Master.ReceiveTimeout = 10000;
                        StringBuilder Request = new StringBuilder();
                        byte[] One = new byte[1];
                        // Reads one byte at a time up to the closing LF, so the whole ASCII
                        // request is recorded with its ':' and CRLF.
                        while (Master.Receive(One) == 1)
                        {
                            Request.Append((char)One[0]);
                            if (One[0] == '\n') break;
                        }
                        Requests.Add(Request.ToString());
                        // Worked LRC: 11+03+06+AE+41+56+52+43+40 sums to 0x234, its low byte 0x34
                        // has the two's complement 0xCC.
                        Master.Send(Encoding.ASCII.GetBytes(":110306AE4156524340CC\r\n"));
                    }
                }
                catch (SocketException) { }
            }) { IsBackground = true };
            Slave.Start();
            try
            {
                ModBusProbe Probe = new ModBusProbe(true);
                Probe.Run(((IPEndPoint)Listener.LocalEndpoint).Port, 1);
                Slave.Join(5000);
                // Worked LRC: 11+03+00+6B+00+03 sums to 0x82, and 0x100 - 0x82 = 0x7E.
                Assert.Equal(new[] { ":1103006B00037E\r\n" }, Requests);
                Assert.Equal(new[] { "ReadSuccessful AE41,5652,4340" }, Probe.Results);
            }
            finally
            {
                Listener.Stop();
            }
        }

        /// <summary>
        /// Just enough SMTP on 127.0.0.1 to take one mail; the DATA text goes to Mail. RCPT is
        /// refused with 550 when RejectRecipient is set.
        /// </summary>
        static Thread StartSmtpSink(TcpListener Listener, bool RejectRecipient, StringBuilder Mail)
        {
            // Sends the 220 greeting, then answers one command per line until QUIT or until the
            // client goes away; IO and socket errors from a dropped link or the 10 second timeout
            // end the thread quietly.
            Thread Sink = new Thread(() =>
            {
                try
                {
                    using (TcpClient Client = Listener.AcceptTcpClient())
                    using (StreamReader Reader = new StreamReader(Client.GetStream(), Encoding.ASCII))
                    using (StreamWriter Writer = new StreamWriter(Client.GetStream(), Encoding.ASCII) { NewLine = "\r\n", AutoFlush = true })
                    {
                        Client.ReceiveTimeout = 10000;
                        Writer.WriteLine("220 sink ready");
                        string Line;
                        while ((Line = Reader.ReadLine()) != null)
                        {
                            // Commands are upper-cased first, so lower-case commands take the same
                            // branches.
                            string Command = Line.ToUpperInvariant();
                            if (Command.StartsWith("RCPT"))
                                Writer.WriteLine(RejectRecipient ? "550 no such user" : "250 OK");
                            else if (Command == "DATA")
                            {
                                Writer.WriteLine("354 end with <CRLF>.<CRLF>");
                                // Message lines are stored with '\n' in place of CRLF, up to the
                                // lone "." that ends DATA; Mail is locked because the test reads
                                // it from another thread.
                                while ((Line = Reader.ReadLine()) != null && Line != ".")
                                    lock (Mail) Mail.Append(Line).Append('\n');
                                Writer.WriteLine("250 queued");
                            }
                            else if (Command == "QUIT")
                            {
                                Writer.WriteLine("221 bye");
                                break;
                            }
                            else
                                Writer.WriteLine("250 OK");
                        }
                    }
                }
                catch (IOException) { }
                catch (SocketException) { }
            }) { IsBackground = true };
            Sink.Start();
            return Sink;
        }

        /// <summary>Runs one SendMail job through MailThreadControl on a worker thread; returns the reported results.</summary>
        static List<string> RunMailJob(int Port)
        {
            ProgramStart.Ensure();
            AccessoryLibrary.DefaultExceptionShowType = AccessoryLibrary.ShowExceptionType.None;
            MailThreadJobControl Job = new MailThreadJobControl(MailThreadJobType.SendMail);
            Job.NetWorkInfo.IpAddress = "127.0.0.1";
            Job.NetWorkInfo.IpPort = Port;
            Job.NetWorkInfo.UserName = Job.NetWorkInfo.PassWord = string.Empty;
            Job.SmptJobInfo.EnableSSL = false;
            Job.SmptJobInfo.Sender = "unit@example.com";
            Job.SmptJobInfo.SendTo = "lab@example.com;;field@example.com";
            Job.SmptJobInfo.CC = Job.SmptJobInfo.BCC = Job.SmptJobInfo.Attachment = string.Empty;
            Job.SmptJobInfo.Subject = "Sampler report";
            Job.SmptJobInfo.Body = "Flow 16.7 L/min";
            List<string> Results = new List<string>();
            // The thread manager's window is made on this (UI) thread, as in the program where the
            // device threads register first; made on the mail worker it would take the send's completion.
            _ = ThreadManager.ThreadCount;
            // The mail thread gets no owner, is set to stop when its queue is empty, and is given
            // its single job before it starts.
            MailThreadControl MailThread = new MailThreadControl(null);
            MailThread.SetStopThreadWhenNoJobInQueue(true);
            MailThread.AddQueue(Job);
            // As in the mail form's BackgroundWorker: a worker thread, each report released at once.
            Thread Worker = new Thread(() =>
            {
                BackgroundWorker Reporter = new BackgroundWorker { WorkerReportsProgress = true, WorkerSupportsCancellation = true };
                Reporter.ProgressChanged += (Sender, e) =>
                {
                    MailThreadResultControl Result = (MailThreadResultControl)e.UserState;
                    // Each report is recorded as "status message"; a good send gives "Processing "
                    // (with an empty message) and then "Done Mail Sent".
                    Results.Add(Result.JobStatus + " " + Result.MsgString);
                    MailThread.ReleaseManualResetEvent();
                };
                MailThread.DoThreadJob(Reporter, new DoWorkEventArgs(null));
            }) { IsBackground = true };
            Worker.Start();
            // The worker must end within 20 seconds, which needs the stop-when-empty setting and
            // the release in every report.
            Assert.True(Worker.Join(20000));
            return Results;
        }

        [Fact]
        public void MailJob_SendsToTheSmtpServer_MessageReadBack()
        {
            TcpListener Listener = new TcpListener(IPAddress.Loopback, 0);
            Listener.Start();
            StringBuilder Mail = new StringBuilder();
            Thread Sink = StartSmtpSink(Listener, false, Mail);
            try
            {
                List<string> Results = RunMailJob(((IPEndPoint)Listener.LocalEndpoint).Port);
                Sink.Join(5000);
                Assert.Equal(new[] { "Processing ", "Done Mail Sent" }, Results);
                // The sink turned CRLF into '\n', so the first blank line splits the headers from
                // the body.
                string[] HeadAndBody = Mail.ToString().Split(new[] { "\n\n" }, 2, StringSplitOptions.None);
                Assert.Contains("From: unit@example.com\n", HeadAndBody[0]);
                Assert.Contains("To: lab@example.com, field@example.com\n", HeadAndBody[0]);
                Assert.Contains("Subject: Sampler report\n", HeadAndBody[0]);
                // The body goes out as UTF-8, base64 encoded.
                Assert.Contains("Content-Transfer-Encoding: base64", HeadAndBody[0]);
                // The body's base64 lines are joined by removing their '\n' breaks, then decoded
                // and read as UTF-8.
                Assert.Equal("Flow 16.7 L/min", Encoding.UTF8.GetString(Convert.FromBase64String(HeadAndBody[1].Replace("\n", ""))));
            }
            finally
            {
                Listener.Stop();
            }
        }

        [Fact]
        public void MailJob_RefusedRecipient_ReportsFailed()
        {
            TcpListener Listener = new TcpListener(IPAddress.Loopback, 0);
            Listener.Start();
            StringBuilder Mail = new StringBuilder();
            StartSmtpSink(Listener, true, Mail);
            try
            {
                List<string> Results = RunMailJob(((IPEndPoint)Listener.LocalEndpoint).Port);
                // The run reports two results, and the second one starts with "Failed ".
                Assert.Equal(2, Results.Count);
                Assert.StartsWith("Failed ", Results[1]);
                // After the 550 for RCPT, no DATA reached the sink, so it recorded no message
                // text.
                Assert.Equal(string.Empty, Mail.ToString());
            }
            finally
            {
                Listener.Stop();
            }
        }
    }
}

/*
 * Sends one SMS through the SMS device thread to a scripted GSM modem on a loopback TCP socket and
 * checks the exact text the modem receives. The modem thread answers AT and AT+CMGS and stops
 * after Ctrl-Z; the test runs the open and send jobs through DoThreadJob on its own thread,
 * releasing the thread after each progress report, and then compares the result list and the
 * recorded PDU.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using ClassLibraryBase;
using ClassLibraryGenericDevice;
using Xunit;

namespace FSBraroNex.Tests
{
    public class DeviceSmsTests
    {
        [Fact]
        public void SendSms_WritesTheUcs2PduToTheModem()
        {
            ProgramStart.Ensure();
            AccessoryLibrary.DefaultExceptionShowType = AccessoryLibrary.ShowExceptionType.None;
            // A GSM modem on TCP: "OK" to AT, the "> " prompt to AT+CMGS, "OK" after Ctrl-Z.
            TcpListener Listener = new TcpListener(IPAddress.Loopback, 0);
            Listener.Start();
            StringBuilder FromHost = new StringBuilder();
            // Reads one byte at a time and checks the text received so far after each byte, so
            // each reply goes out as soon as its command ends.
            Thread Modem = new Thread(() =>
            {
                try
                {
                    using (Socket Peer = Listener.AcceptSocket())
                    {
                        Peer.ReceiveTimeout = 15000;
                        byte[] One = new byte[1];
                        while (Peer.Receive(One) == 1)
                        {
                            FromHost.Append((char)One[0]);
                            string Text = FromHost.ToString();
                            // 17 is the PDU length in octets, not counting the leading SMSC octet
                            // "00": the 36 hex digits below make 18 octets, minus that one octet.
                            if (Text.EndsWith("AT\r")) Peer.Send(Encoding.ASCII.GetBytes("OK\r"));
                            else if (Text.EndsWith("AT+CMGS=17\r")) Peer.Send(Encoding.ASCII.GetBytes("> "));
                            else if (Text.EndsWith("\u001a")) { Peer.Send(Encoding.ASCII.GetBytes("OK\r")); break; }
                        }
                    }
                }
                catch (SocketException) { }
            }) { IsBackground = true };
            Modem.Start();

            TerminalControl Terminal = new TerminalControl();
            // The terminal gets its window handle before the SMS thread uses it as its port.
            Terminal.CreateControl();
            try
            {
                ConnectInfoType Info = new ConnectInfoType(ConnectType.TCPIP);
                Info.NetWorkInfo = new NetWorkInfo("127.0.0.1", ((IPEndPoint)Listener.LocalEndpoint).Port, SocketOperateType.SocketClient);
                TerminalThreadSMS0020 Sms = new TerminalThreadSMS0020(null);
                Sms.AddQueue(new ThreadJobControl(ThreadJobType.OpenPort) { ConnectInfo = Info, ShowMessage = false });
                // The message goes to the SendSMS job through DataTag.
                Sms.AddQueue(new ThreadJobControl(ThreadJobType.SendSMS) { DataTag = new SmsMessageType { Recipient = "1234567890", Text = "Hi" }, ShowMessage = false });
                List<string> Results = new List<string>();
                BackgroundWorker Worker = new BackgroundWorker { WorkerReportsProgress = true };
                // Results is locked because the modem thread runs alongside; each report releases
                // the SMS thread at once, so the jobs run straight through.
                Worker.ProgressChanged += (Sender, e) =>
                {
                    ThreadResultControl Result = e.UserState as ThreadResultControl;
                    if (Result != null) lock (Results) Results.Add(Result.JobToDo + ":" + Result.JobStatus);
                    Sms.ReleaseManualResetEvent();
                };
                Sms.SetStopThreadWhenNoJobInQueue(true);
                // Returns once the queue is empty, because of the stop setting above.
                Sms.DoThreadJob(Worker, new DoWorkEventArgs(Terminal));
                Modem.Join(5000);

                lock (Results) Assert.Contains("SendSMS:Done", Results);
                // Phone digits swapped in pairs, UCS-2 (DCS 08), 4 body bytes, "Hi" as 0048 0069.
                Assert.Equal("\u001b\u001bAT\rAT+CMGS=17\r" + "0011000A81" + "2143658709" + "0008A7" + "04" + "00480069" + "\u001a", FromHost.ToString());
            }
            finally
            {
                // The port is closed before the terminal is disposed and the listener stopped.
                Terminal.ClosePort();
                Terminal.Dispose();
                Listener.Stop();
            }
        }
    }
}

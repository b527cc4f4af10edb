// Stand-in for the sampling instrument (E-SEQ-FRM / E-FRM DC, the SASS 2 family and the legacy
// SASS / E-FRM models), which does not exist here. It listens on 127.0.0.1 at the port given on
// the command line and answers what TerminalThreadFSBraroNex003X (JalmeRa) and the BAM1022RC
// remote-control plug-in (BAM1022RemoteControlPlugin) send; see FORMATS.md "Instrument exchange".
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;

namespace InstrumentStandIn
{
    static class Program
    {
        const byte SOH = 0x01, EOT = 0x04, ACK = 0x06, NAK = 0x15, CAN = 0x18, CR = 0x0D, ESC = 0x1B;

        // Model -> name in the ESC RV line (as GetUnitModelFromStrData reads it), family.
        // seqfrm answers "#" with 7500; sass2 answers XRF with " > "; menu answers CR with "*"
        // (the SASS / SuperSASS path); dump is a legacy model read with ESC {TFA.
        static readonly Dictionary<string, string[]> Models = new Dictionary<string, string[]>
        {
            { "SequentialFRM", new[] { "E-SEQ-FRM", "seqfrm" } },
            { "EFrmDC", new[] { "E-FRM-DC", "seqfrm" } },
            { "SuperSASS2", new[] { "SuperSASS 2", "sass2" } },
            { "SASS2", new[] { "SASS 2", "sass2" } },
            { "ToxicSampler", new[] { "T-SASS", "sass2" } },
            { "IndiaSASS", new[] { "I-SASS", "sass2" } },
            { "EFRM", new[] { "E-FRM", "dump" } },
            { "CarbonSASS", new[] { "C-SASS", "dump" } },
            { "PesticideSASS", new[] { "P-SASS", "dump" } },
            { "SASS", new[] { "SASS", "menu" } },
            { "SuperSASS", new[] { "SuperSASS", "menu" } },
        };

        static readonly Dictionary<string, string> Opt = new Dictionary<string, string>();
        static string[] Model;
        static int DropBlock;   // XMODEM block number left out once (0: none)
        static int FromTime;    // seconds since 1970 of a data command's from-date (0: all records)
        static Socket Sock;

        static string Option(string Name) => Opt.TryGetValue(Name, out string v) ? v : null;

        static int Main(string[] args)
        {
            for (int i = 0; i + 1 < args.Length; i += 2) Opt[args[i].TrimStart('-')] = args[i + 1];
            if (Option("port") == null || !Models.TryGetValue(Option("model") ?? "SequentialFRM", out Model))
            {
                Console.Error.WriteLine("usage: InstrumentStandIn.exe --port N [--model " + string.Join("|", Models.Keys) +
                    "] [--serial S] [--events F] [--datalog F] [--settings F] [--alarm F] [--diagnostic F] [--script F] [--drop-block N]");
                return 2;
            }
            DropBlock = int.Parse(Option("drop-block") ?? "0");
            TcpListener Listener = new TcpListener(IPAddress.Loopback, int.Parse(Option("port")));
            Listener.Start();
            Console.WriteLine("listening 127.0.0.1:" + ((IPEndPoint)Listener.LocalEndpoint).Port);
            while (true)
            {
                using (Sock = Listener.AcceptSocket())
                {
                    try { Serve(); } catch (SocketException) { }
                }
            }
        }

        // Command mode: typed text echoes; CR ends a command line; once a data command has armed a
        // file, the host's C (or NAK) starts its XMODEM send.
        static void Serve()
        {
            StringBuilder Line = new StringBuilder();
            string Armed = null;
            while (true)
            {
                int b = ReadByte(-1);
                if (b < 0) return;
                if (Armed != null && (b == 'C' || b == NAK))
                {
                    SendXmodem(Armed);
                    Armed = null;
                    Line.Clear();
                }
                else if (b == CR)
                {
                    Armed = Command(Line.ToString(), Armed);
                    Line.Clear();
                }
                else if (b == ESC || b >= 0x20)   // ACK, CAN, LF and the like are dropped
                {
                    Line.Append((char)b);
                    if (Line[0] != ESC) Send(((char)b).ToString());
                }
            }
        }

        // Answers one command line; returns the file armed for XMODEM ("" sends an empty dump).
        static string Command(string Cmd, string Armed)
        {
            bool Esc = Cmd.Length > 0 && Cmd[0] == ESC;
            string c = Esc ? Cmd.Substring(1) : Cmd;
            if (Cmd.Length == 0)
            {
                if (Model[1] != "menu") Send("\r\n>");
                else { Send("*"); return Option("events") ?? ""; }
            }
            else if (c == "#") Send(Model[1] == "seqfrm" ? "7500\r" : "\r\n?\r\n>");
            else if (Esc && c == "RV") Send(Model[0] + " V1.00\r");
            else if (c == "SS") Send("SS " + (Option("serial") ?? "1234") + "\r");
            else if (!Esc && (c == "1" || c == "7" || c == "0" || c.StartsWith("7 ") || c.StartsWith("0 ")))
                SendText(c[0] == '1' ? "settings" : c[0] == '7' ? "alarm" : "diagnostic");
            else if (Esc && (c.StartsWith("XRF 4") || c.StartsWith("XRF 1")))
            {
                if (Model[1] == "sass2") Send(" > ");
                string From = c.Substring(5).Trim();
                FromTime = From.Length == 0 ? 0 : (int)((From.Length == 14 && long.TryParse(From, out _)
                    ? DateTime.ParseExact(From, "yyyyMMddHHmmss", null) : DateTime.Parse(From)) - new DateTime(1970, 1, 1)).TotalSeconds;
                return Option(c.StartsWith("XRF 4") ? "events" : "datalog") ?? "";
            }
            else if (Esc && c == "{TFA") return Option("events") ?? "";
            else if (Esc && c == "Z") RemoteSession();
            else if (!Esc) Send("\r\n?\r\n>");
            return Armed;
        }

        static void SendText(string Name)
        {
            string FileName = Option(Name);
            byte[] Text = FileName != null ? File.ReadAllBytes(FileName) : Encoding.ASCII.GetBytes("No " + Name + " data\r\n");
            Send("\r\n");
            Sock.Send(Text);
        }

        // XMODEM-CRC: 128-byte blocks SOH seq ~seq data CRC-16/CCITT (high byte first). The last
        // block is padded with 0x00: the receiver keeps the pad, and the parsers drop zero-time records.
        static void SendXmodem(string FileName)
        {
            byte[] Data = File.Exists(FileName) ? File.ReadAllBytes(FileName) : new byte[0];
            // E-SEQ-FRM / E-FRM DC records (512-byte events, 24-byte datalogs) begin with their
            // time: a from-date keeps only the records from that time on.
            if (Model[1] == "seqfrm" && FromTime > 0)
            {
                int Size = FileName == Option("events") ? 512 : 24;
                List<byte> Kept = new List<byte>();
                for (int At = 0; At + Size <= Data.Length; At += Size)
                    if (BitConverter.ToInt32(Data, At) >= FromTime) Kept.AddRange(new ArraySegment<byte>(Data, At, Size));
                Data = Kept.ToArray();
                FromTime = 0;
            }
            for (int n = 1; (n - 1) * 128 < Data.Length; n++)
            {
                byte[] Block = new byte[133];
                Block[0] = SOH;
                Block[1] = (byte)n;
                Block[2] = (byte)~n;
                Array.Copy(Data, (n - 1) * 128, Block, 3, Math.Min(128, Data.Length - (n - 1) * 128));
                int Crc = 0;
                for (int i = 3; i < 131; i++)
                {
                    Crc ^= Block[i] << 8;
                    for (int k = 0; k < 8; k++) Crc = (Crc & 0x8000) != 0 ? (Crc << 1) ^ 0x1021 : Crc << 1;
                }
                Block[131] = (byte)(Crc >> 8);
                Block[132] = (byte)Crc;
                bool Drop = n == DropBlock;
                if (Drop) DropBlock = 0;
                if (!Transmit(Block, Drop)) return;
            }
            Transmit(new[] { EOT }, false);
        }

        // Sends a frame until it is ACKed: again on NAK, C or 10 s of silence; CAN, a closed
        // connection or 10 tries give up. Drop leaves the first sending out (a lost block).
        static bool Transmit(byte[] Frame, bool Drop)
        {
            for (int Try = 0; Try < 10; Try++)
            {
                if (!Drop) Sock.Send(Frame);
                Drop = false;
                int r;
                do r = ReadByte(10000); while (r >= 0 && r != ACK && r != NAK && r != 'C' && r != CAN);
                if (r == ACK) return true;
                if (r == CAN || r == -1) return false;
            }
            return false;
        }

        // Remote screen: sends the script lines one at a time (CR only: the plug-in would keep a
        // LF as the first letter of the next line) and waits for the plug-in's answer to each.
        static void RemoteSession()
        {
            Console.WriteLine("remote start");
            string Script = Option("script");
            foreach (string l in Script != null ? File.ReadAllLines(Script) : new[] { "z" })
            {
                if (l.Trim().Length == 0) continue;
                Send(l + "\r");
                if (!ReadPlugIn(3000)) return;
            }
            ReadPlugIn(-1);
        }

        // Reads the plug-in's lines: ">", "!", "?" answer a screen line; "x<key>" is a tap; ESC
        // alone ends the session, ESC Z starts it again; anything else is keyboard text. With a
        // timeout, returns true at the first answer or on silence (some lines get none); returns
        // false when the session has ended.
        static bool ReadPlugIn(int Ms)
        {
            StringBuilder Line = new StringBuilder();
            while (true)
            {
                int b = ReadByte(Ms);
                if (b == -2) return true;
                if (b == -1) return false;
                if (b != CR) { Line.Append((char)b); continue; }
                string s = Line.ToString();
                Line.Clear();
                if (s == ">" || s == "!" || s == "?") { if (Ms >= 0) return true; }
                else if (s == "\x1b") { Console.WriteLine("remote end"); return false; }
                else if (s == "\x1bZ") { RemoteSession(); return false; }
                else if (s.StartsWith("x")) Console.WriteLine("tap " + s);
                else Console.WriteLine("text " + s);
            }
        }

        // One byte from the host: -2 after Ms of silence (-1 Ms waits for ever), -1 when closed.
        static int ReadByte(int Ms)
        {
            if (!Sock.Poll(Ms < 0 ? -1 : Ms * 1000, SelectMode.SelectRead)) return -2;
            byte[] b = new byte[1];
            return Sock.Receive(b) == 1 ? b[0] : -1;
        }

        static void Send(string s)
        {
            byte[] b = new byte[s.Length];
            for (int i = 0; i < s.Length; i++) b[i] = (byte)s[i];
            Sock.Send(b);
        }
    }
}

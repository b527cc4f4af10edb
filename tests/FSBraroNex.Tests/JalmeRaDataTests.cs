/*
 * Builds instrument records byte by byte and feeds them to the raw-dump conversion,
 * identification, CSV export, event grid and print code, then checks the EVT, CSV, grid and page
 * results. SeqEvent and SeqDatalog lay out sequential-FRM event and datalog records;
 * InstrumentTests uses them too. Put and Text write values at fixed offsets into zeroed arrays.
 * Each test instance points the data root at its own temporary folder and turns exception display
 * to None; Dispose restores both saved values before deleting the folder. Conversion tests pass a
 * RawFileSetType to RawToEvt, which writes EVT and CSV files under the data root by model folder,
 * unit name, year and month.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using ClassLibraryBase;
using JalmeRa;
using Xunit;

namespace FSBraroNex.Tests
{
    public class JalmeRaDataTests : IDisposable
    {
        private readonly string Root = Path.Combine(Path.GetTempPath(), "jalmera_" + Guid.NewGuid().ToString("N"));
        private static readonly DateTime T0 = new DateTime(2021, 3, 4, 5, 6, 7);
        /// <summary>
        /// Whole seconds since the Unix epoch; the DateTime kind is ignored, and the int cast
        /// truncates.
        /// </summary>
        internal static int Sec(DateTime t) => (int)(t - new DateTime(1970, 1, 1)).TotalSeconds;

        /// <summary>
        /// Both values are captured when the instance is built, so Dispose can put them back.
        /// </summary>
        private readonly string OldRoot = UtilityFunc.RootDataFolder;
        private readonly AccessoryLibrary.ShowExceptionType OldShow = AccessoryLibrary.DefaultExceptionShowType;

        public JalmeRaDataTests()
        {
            Directory.CreateDirectory(Root);
            UtilityFunc.RootDataFolder = Path.Combine(Root, "data");
            AccessoryLibrary.DefaultExceptionShowType = AccessoryLibrary.ShowExceptionType.None;
        }

        public void Dispose()
        {
            UtilityFunc.RootDataFolder = OldRoot;
            AccessoryLibrary.DefaultExceptionShowType = OldShow;
            Directory.Delete(Root, true);
        }

        private string Write(string name, byte[] data)
        {
            string path = Path.Combine(Root, name);
            File.WriteAllBytes(path, data);
            return path;
        }

        /// <summary>
        /// With bigEndian set, v is reversed in place before copying. This turns BitConverter's
        /// little-endian bytes into big-endian, and it also changes the caller's array.
        /// </summary>
        internal static void Put(byte[] b, int at, byte[] v, bool bigEndian = false)
        {
            if (bigEndian) Array.Reverse(v);
            v.CopyTo(b, at);
        }

        /// <summary>
        /// ASCII bytes with no terminator; the bytes after the text stay zero from the new array.
        /// </summary>
        internal static void Text(byte[] b, int at, string s) => System.Text.Encoding.ASCII.GetBytes(s).CopyTo(b, at);

        // SeqFRM event record (512 bytes, little-endian), as SeqFRM0000DataStructure.EventType reads it.
        internal static byte[] SeqEvent(DateTime start, DateTime stop, string filterId, float flowMean)
        {
            // Offsets that are not written stay zero.
            var b = new byte[512];
            Put(b, 0, BitConverter.GetBytes(Sec(start)));
            Put(b, 4, BitConverter.GetBytes((ushort)0xBEEF));
            Put(b, 6, BitConverter.GetBytes((ushort)3));
            Text(b, 8, "R1.00");
            Put(b, 22, BitConverter.GetBytes((ushort)7));
            Text(b, 24, "SQ000123");
            Put(b, 32, BitConverter.GetBytes(Sec(stop)));
            Put(b, 40 + 3 * 48 + 4, BitConverter.GetBytes(flowMean));     // tStat[FLOW].flMean
            Put(b, 432, BitConverter.GetBytes(5u));                         // schedule: Finished
            Text(b, 436, filterId);
            Put(b, 448, BitConverter.GetBytes(Sec(start)));
            Put(b, 452, BitConverter.GetBytes(Sec(stop)));
            return b;
        }

        internal static byte[] SeqDatalog(DateTime t, float flow)
        {
            var b = new byte[24];
            // DateTime.MinValue writes a time of 0; the raw-dump test expects such a record to be
            // dropped.
            Put(b, 0, BitConverter.GetBytes(t == DateTime.MinValue ? 0 : Sec(t)));
            Put(b, 8, BitConverter.GetBytes(21.5f));
            Put(b, 12, BitConverter.GetBytes(760f));
            Put(b, 16, BitConverter.GetBytes(22.5f));
            Put(b, 20, BitConverter.GetBytes(flow));
            return b;
        }

        /// <summary>
        /// EVT file nodes with no parent and model NONE, as the export methods take them.
        /// </summary>
        private static List<FileNodeControl> EvtNodes(params string[] files) =>
            files.Select(f => new FileNodeControl(null, FileNodeControl.FileNodeType.FileEVT, f, UnitModelType.NONE)).ToList();

        [Fact]
        public void IdentifierReadsNewHeaderAndLegacyVersionRule()
        {
            var sass2 = new byte[200];
            Put(sass2, 4, BitConverter.GetBytes((ushort)0xBEEF));
            Put(sass2, 6, BitConverter.GetBytes((ushort)7));
            Text(sass2, 24, "SS2A0001");
            var id = new SassIdentifier();
            // DoSwap is passed, yet the marker at offset 4 makes the identifier report NoSwap. The
            // model and name come from offsets 6 and 24.
            Assert.Equal(UnitModelType.SuperSASS2, id.GetUnitInfo(Write("a.bin", sass2), DataSwapType.DoSwap));
            Assert.Equal(DataSwapType.NoSwap, id.SwapData);
            Assert.Equal("SS2A0001", id.UnitName);

            // Legacy dump, big-endian: model 0 (SASS) with firmware 0x0300 is a Carbon SASS.
            var legacy = new byte[200];
            Put(legacy, 2, BitConverter.GetBytes((short)0x0300), true);
            Assert.Equal(UnitModelType.CarbonSASS, new SassIdentifier().GetUnitInfo(Write("b.bin", legacy), DataSwapType.DoSwap));
            // A 128-byte zeroed file yields no model.
            Assert.Equal(UnitModelType.NONE, new SassIdentifier().GetUnitInfo(Write("c.bin", new byte[128]), DataSwapType.DoSwap));
        }

        [Fact]
        public void SeqFrmRawDumpBecomesEvtAndCsv()
        {
            var raw = new RawFileSetType();
            raw.AddEventFile(Write("evt.bin", SeqEvent(T0, T0.AddHours(24), "F0001", 16.67f)));
            // Four records: two inside the event's day, one with time 0, and one two days later
            // outside the window.
            raw.AddDataFile(Write("log.bin", SeqDatalog(T0.AddMinutes(5), 16.6f)
                .Concat(SeqDatalog(DateTime.MinValue, 1f))
                .Concat(SeqDatalog(T0.AddMinutes(10), 16.7f))
                .Concat(SeqDatalog(T0.AddDays(2), 9f)).ToArray()));

            FileUpdateInfoType info;
            using (var tree = new TreeViewSass0010DataProcessing())
            {
                tree.Init(false);
                info = tree.RawToEvt(raw, null);
            }

            string unit = Path.Combine(UtilityFunc.RootDataFolder, "E-SEQ-FRM", "SQ000123");
            string evt = Path.Combine(unit, "2021", "03", "2021-03-04_05_06_07_F0001.EVT");
            // Exactly one new EVT path is reported.
            Assert.Equal(new[] { evt }, info.GetFileList(RawFileSetType.FileType.NewEvent));
            // The event plus the two records inside its window; the zero-time record is dropped.
            byte[] written = File.ReadAllBytes(evt);
            Assert.Equal(512 + 2 * 24, written.Length);
            // The second kept record is the 10-minute one, flow 16.7.
            Assert.Equal(16.7f, BitConverter.ToSingle(written, 512 + 24 + 20));
            string csv = File.ReadAllText(Path.Combine(unit, "CSV", "2021", "03", "2021-03-04_05_06_07_F0001.CSV"));
            Assert.Contains("F0001", csv);
            // The row for the record 10 minutes after T0, with flow written to two decimals.
            Assert.Contains("2021-03-04 05:16:07,21.5,760,22.5,16.70", csv);
        }

        [Fact]
        public void SeqFrmEventsSharingAScheduleStartKeepEachCsv()
        {
            // Two runs of one schedule: the second event stops earlier, so it is no duplicate and
            // its EVT file gets the [1] suffix; its CSV must not overwrite the first one's.
            byte[] second = SeqEvent(T0, T0.AddHours(24), "F0001", 12.5f);
            // Offset 32 is the stop time. Moving it to 12 hours makes the second event differ
            // while its start and filter id match the first.
            Put(second, 32, BitConverter.GetBytes(Sec(T0.AddHours(12))));
            var raw = new RawFileSetType();
            raw.AddEventFile(Write("evt.bin", SeqEvent(T0, T0.AddHours(24), "F0001", 16.67f).Concat(second).ToArray()));

            using (var tree = new TreeViewSass0010DataProcessing())
            {
                tree.Init(false);
                tree.RawToEvt(raw, null);
            }

            string unit = Path.Combine(UtilityFunc.RootDataFolder, "E-SEQ-FRM", "SQ000123");
            Assert.True(File.Exists(Path.Combine(unit, "2021", "03", "2021-03-04_05_06_07_F0001[1].EVT")));
            string csv = File.ReadAllText(Path.Combine(unit, "CSV", "2021", "03", "2021-03-04_05_06_07_F0001.CSV"));
            string csv1 = File.ReadAllText(Path.Combine(unit, "CSV", "2021", "03", "2021-03-04_05_06_07_F0001[1].CSV"));
            Assert.NotEqual(csv, csv1);
        }

        [Fact]
        public void LegacyEfrmDumpIsSwappedIntoEvtAndCsv()
        {
            // Big-endian memory dump: model header (70), event table (444 bytes each), datalog ring from 16384.
            var dump = new byte[16384 + 2 * 22];
            Put(dump, 0, BitConverter.GetBytes((short)1), true);             // EFRM
            Put(dump, 2, BitConverter.GetBytes((short)0x0200), true);        // firmware 2.00
            Put(dump, 4, BitConverter.GetBytes((short)42), true);            // unit ID
            // The event table starts at byte 70, right after the model header.
            int e = 70;
            Put(dump, e + 4, BitConverter.GetBytes((short)5), true);         // schedule status: finished
            Put(dump, e + 6, BitConverter.GetBytes(Sec(T0)), true);
            Put(dump, e + 10, BitConverter.GetBytes(Sec(T0.AddHours(24))), true);
            Put(dump, e + 60 + 4, BitConverter.GetBytes((short)253), true);  // filter 1 mean 25.3 C
            Put(dump, e + 402, BitConverter.GetBytes(16384), true);          // datalog begin
            Put(dump, e + 406, BitConverter.GetBytes(16384 + 22), true);     // datalog end (inclusive)
            for (int i = 0; i < 2; i++)
            {
                // Each 22-byte record holds its time at +0 and a value at +4, here 250 and 251.
                int d = 16384 + i * 22;
                Put(dump, d, BitConverter.GetBytes(Sec(T0.AddMinutes(5 * (i + 1)))), true);
                Put(dump, d + 4, BitConverter.GetBytes((short)(250 + i)), true);
            }
            var raw = new RawFileSetType();
            raw.AddEventFile(Write("efrm.bin", dump));

            using (var tree = new TreeViewSass0010DataProcessing())
            {
                tree.Init(false);
                tree.RawToEvt(raw, null);
            }

            // The unit folder is the unit ID 42 padded to five digits.
            string unit = Path.Combine(UtilityFunc.RootDataFolder, "E-FRM", "00042");
            byte[] evt = File.ReadAllBytes(Path.Combine(unit, "2021", "03", "00042_2021-03-04_05_06_07.EVT"));
            // The header, the single event and both datalog records are all kept.
            Assert.Equal(70 + 444 + 2 * 22, evt.Length);
            // Written little-endian.
            Assert.Equal(42, BitConverter.ToInt16(evt, 4));
            // The second record's value reads back as 251 with a little-endian read, so the swap
            // took place.
            Assert.Equal(251, BitConverter.ToInt16(evt, 70 + 444 + 22 + 4));
            string csv = File.ReadAllText(Path.Combine(unit, "CSV", "2021", "03", "00042_2021-03-04_05_06_07.CSV"));
            // The stored 253 appears as 25.3.
            Assert.Contains("Filter 1 Temperature:,25.3", csv);
            Assert.Contains("2021-03-04 05:16:07", csv);
        }

        [Fact]
        public void EvtFilesExportToCsvEachAndAggregate()
        {
            // a.EVT carries one datalog record, 1 minute after T0; b.EVT carries none.
            string a = Write("a.EVT", SeqEvent(T0, T0.AddHours(24), "FA", 16.67f).Concat(SeqDatalog(T0.AddMinutes(1), 16.6f)).ToArray());
            string b = Write("b.EVT", SeqEvent(T0.AddDays(1), T0.AddDays(2), "FB", 16.5f));
            string outDir = Path.Combine(Root, "out");
            Directory.CreateDirectory(outDir);

            using (var tree = new TreeViewSass0020DataOutPut())
            {
                tree.BinToCsv(EvtNodes(a, b), outDir);
                // The aggregate export ends with a message box: close it when it shows.
                var timer = new Timer { Interval = 100 };
                // Ticks come only while the aggregate call pumps messages, such as inside its
                // message box's loop.
                timer.Tick += (s, ev) => { foreach (Form f in Application.OpenForms.Cast<Form>().ToList()) if (f.Modal) f.Close(); };
                timer.Start();
                tree.BinToAggregateToCsv(EvtNodes(a, b), outDir, "all.CSV");
                timer.Stop();
            }

            Assert.Contains("2021-03-04 05:07:07,21.5,760,22.5,16.60", File.ReadAllText(Path.Combine(outDir, "a.CSV")));
            Assert.Contains("FB", File.ReadAllText(Path.Combine(outDir, "b.CSV")));
            string[] rows = File.ReadAllLines(Path.Combine(outDir, "all.CSV")).Where(l => l.Length > 0).ToArray();
            // One header line plus one row per EVT file, with blank lines ignored.
            Assert.Equal(3, rows.Length);
            Assert.StartsWith("S/N,", rows[0]);
            Assert.Contains(",FA,", rows[1]);
            // 16.67 is FA's flow mean from its event record.
            Assert.Contains("16.67", rows[1]);
            Assert.Contains(",FB,", rows[2]);
        }

        [Fact]
        public void EventGridOfAnUnfinishedEventLeavesStopAndElapseBlank()
        {
            // EFRM .EVT (little-endian): model header (70), then the event, sampling, no stop yet.
            var evt = new byte[70 + 444];
            Put(evt, 0, BitConverter.GetBytes((short)1));
            Put(evt, 2, BitConverter.GetBytes((short)0x0200));
            Put(evt, 4, BitConverter.GetBytes((short)42));
            // Status 3 with no stop time written, so the event has not finished.
            Put(evt, 70 + 4, BitConverter.GetBytes((short)3));
            Put(evt, 70 + 6, BitConverter.GetBytes(Sec(T0)));
            string file = Write("run.EVT", evt);

            using (var grid = new DataGridEvent())
            using (var parser = new EFRM { DataGridEvent = grid })
            {
                parser.EvtToGrid(file);
                var view = (DataGridView)MainWindowTests.Member(grid, "DataGridViewCtrl");
                // Rows are keyed by their Name cell; a repeated name would throw.
                var rows = view.Rows.Cast<DataGridViewRow>().ToDictionary(r => (string)r.Cells["Name"].Value, r => r.Cells["Description"].Value);
                Assert.Equal(T0.ToString(UtilityFunc.ISO_DateTimeFormat), rows["Start"]);
                // Stop and Elapse must be null, not empty text.
                Assert.Null(rows["Stop"]);
                Assert.Null(rows["Elapse"]);
            }
        }

        [Fact]
        public void ReportOnAPageWithNoRoomBelowItsHeaderEnds()
        {
            string evt = Write("short.EVT", SeqEvent(T0, T0.AddHours(24), "F0001", 16.67f).Concat(SeqDatalog(T0.AddMinutes(5), 16.6f)).ToArray());
            int pages = 0;
            using (var parser = new SeqFRM())
            using (var doc = new System.Drawing.Printing.PrintDocument())
            {
                parser.SetFont("Courier New", 10f);
                parser.BeginPageEvent(new FileNodeControl(null, FileNodeControl.FileNodeType.FileEVT, evt, UnitModelType.SequentialFRM));
                // A strip one inch high: the page header leaves no room for a line of the report.
                doc.DefaultPageSettings.PaperSize = new System.Drawing.Printing.PaperSize("Strip", 850, 100);
                doc.DefaultPageSettings.Margins = new System.Drawing.Printing.Margins(25, 25, 25, 25);
                doc.PrintController = new System.Drawing.Printing.PreviewPrintController();
                // Stops after 20 pages so that an endless report still ends; reaching 20 then
                // fails the assert below.
                doc.PrintPage += (s, e) => { parser.PrintPageEvent(e); if (++pages == 20) e.HasMorePages = false; };
                doc.Print();
            }
            Assert.True(pages < 20);
        }
    }
}

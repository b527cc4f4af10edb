using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using JalmeRa;
using Xunit;
using static FSBraroNex.Tests.MainWindowTests;

namespace FSBraroNex.Tests
{
    public class JalmeRaScheduleTests
    {
        private static SchRec0010SeqFRM Rec(string FilterID, DateTime Start, TimeSpan Duration)
        {
            return new SchRec0010SeqFRM { FilterID = FilterID, Blank = "No", StartTime = Start, Duration = Duration, PMtype = "PM10", StdTemp = "20 C" };
        }

        // The E-SEQ-FRM editor saves its grid under the name SchCtrl0000 gives and loads the file
        // back by its extension: .REPO keeps the words, .SCH the list codes.
        [Theory]
        [InlineData(SchDataFormat.RawData, ".REPO", "F1,No,2031-05-06 07:08,02d 03h 04m,PM10,20 C")]
        [InlineData(SchDataFormat.IndexCode, ".SCH", "F1,0,2031-05-06 07:08,02d 03h 04m,4,1")]
        public void SeqFrmScheduleIsSavedAndLoadedAgain(SchDataFormat Format, string Ext, string FirstLine)
        {
            string Root = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            UtilityFunc.RootDataFolder = Root;
            try
            {
                var Grid = new SchGridViewCtrlSeqFRM();
                bool Replaced = false;
                Assert.True(Grid.Add(Rec("F1", new DateTime(2031, 5, 6, 7, 8, 0), new TimeSpan(2, 3, 4, 0)), false, ref Replaced));
                Assert.True(Grid.Add(Rec("F2", new DateTime(2031, 5, 9), TimeSpan.FromDays(1)), false, ref Replaced));

                string FileName = SchCtrl0000.GetEventRepoFileName(UnitModelType.SequentialFRM, "A12345", Format);
                Grid.SaveToFile(FileName, Format, true);

                Assert.Equal(Path.Combine(Root, "E-SEQ-FRM", "Event Manager", "A12345" + Ext), FileName);
                Assert.Equal(FirstLine, File.ReadAllLines(FileName)[0]);

                var Loaded = new SchGridViewCtrlSeqFRM();
                Loaded.LoadFromFile(FileName);
                Assert.Equal(2, Loaded.RecCount);
                Assert.False(Loaded.Dirty);
                SchRec0010SeqFRM Last = Loaded.GetLastRecord();
                Assert.Equal(("F2", "No", new DateTime(2031, 5, 9), TimeSpan.FromDays(1), "PM10", "20 C"),
                    (Last.FilterID, Last.Blank, Last.StartTime, Last.Duration, Last.PMtype, Last.StdTemp));
            }
            finally
            {
                UtilityFunc.RootDataFolder = null;
                if (Directory.Exists(Root)) Directory.Delete(Root, true);
            }
        }

        /// <summary>
        /// Shows the grid control on a form, as the editors do, and runs Action on it.
        /// </summary>
        private static void OnForm(Control Ctrl, Action<DataGridView> Action)
        {
            using (Form Host = new Form())
            {
                Host.Controls.Add(Ctrl);
                Host.Show();
                Application.DoEvents();
                Action((DataGridView)Member(Ctrl, "DataGridViewSchedules"));
            }
        }

        /// <summary>
        /// Clears the Filter ID cell of row 0 the way a finished edit leaves it under .NET: an
        /// emptied text cell holds DBNull.
        /// </summary>
        private static void ClearFilterID(DataGridView Grid)
        {
            Grid[Grid.Columns["ColumnFilterID"].Index, 0].Value = DBNull.Value;
        }

        /// <summary>
        /// A click on the header cell of the Delete column, with the arguments .NET's grid raises
        /// CellClick with (Mono's grid raises none for header cells).
        /// </summary>
        private static void ClickDeleteHeader(Control Ctrl, DataGridView Grid)
        {
            Ctrl.GetType().GetMethod("DataGridViewSchedules_CellClick", BindingFlags.Instance | BindingFlags.NonPublic)
                .Invoke(Ctrl, new object[] { Grid, new DataGridViewCellEventArgs(Grid.Columns["ColumnDel"].Index, -1) });
        }

        // A cleared Filter ID cell and a click on the Delete header are plain steps in each
        // editor's grid; neither may throw, and the header click deletes no row.
        [Fact]
        public void ScheduleGridsTakeAClearedFilterIdAndADeleteHeaderClick()
        {
            DateTime Start = DateTime.Today.AddYears(1);
            bool Replaced = false;

            var SeqFrm = new SchGridViewCtrlSeqFRM();
            Assert.True(SeqFrm.Add(Rec("F1", Start, TimeSpan.FromHours(1)), false, ref Replaced));
            OnForm(SeqFrm, Grid =>
            {
                ClearFilterID(Grid);
                Assert.False(SeqFrm.ExpiredRecordExists());
                ClickDeleteHeader(SeqFrm, Grid);
                Assert.Equal(1, SeqFrm.RecCount);
            });

            var SuperSass = new SchGridViewCtrlSuperSASS2();
            Assert.True(SuperSass.Add(new SchRec0010SuperSASS2 { GroupID = 1, FilterNumber = 1, FilterID = "F1", StartTime = Start, Duration = TimeSpan.FromHours(1) }, false, ref Replaced));
            OnForm(SuperSass, Grid =>
            {
                ClearFilterID(Grid);
                Assert.False(SuperSass.ExpiredRecordExists());
                ClickDeleteHeader(SuperSass, Grid);
                Assert.Equal(1, SuperSass.RecCount);
            });

            var Schd = new SchdGridViewControl();
            Assert.True(Schd.Add(new SchdRecordControl { FilterID = "F1", Blank = "No", StartTime = Start, Duration = TimeSpan.FromHours(1), PMtype = "PM10", StdTemp = "20 C" }, false, ref Replaced));
            OnForm(Schd, Grid =>
            {
                ClearFilterID(Grid);
                Assert.False(Schd.ExpiredRecordExists());
            });
        }

        /// <summary>
        /// Runs Add while answering its message boxes: Yes where the box asks, else OK. Returns
        /// Add's result and the texts of the boxes shown.
        /// </summary>
        private static bool AddAnswering(Func<bool> Add, List<string> Messages)
        {
            Timer Watcher = new Timer { Interval = 100 };
            Watcher.Tick += (s, e) =>
            {
                foreach (Form f in Application.OpenForms.Cast<Form>().Where(f => f.Modal).ToList())
                {
                    Messages.Add((string)Member(f, "msgbox_text"));
                    Button Yes = f.Controls.OfType<Button>().FirstOrDefault(b => b.Text.Replace("&", "") == "Yes");
                    if (Yes != null) Yes.PerformClick(); else f.Close();
                }
            };
            Watcher.Start();
            try { return Add(); }
            finally { Watcher.Stop(); }
        }

        // Replacing the event of a repeated Filter ID must still be checked against the events
        // after it: a longer replacement that runs into the next event is refused.
        [Fact]
        public void ReplacingARepeatedFilterIdStillChecksTheLaterEvents()
        {
            DateTime Start = DateTime.Today.AddYears(1).AddHours(8);
            bool Replaced = false;
            List<string> Messages = new List<string>();

            var SeqFrm = new SchGridViewCtrlSeqFRM();
            Assert.True(SeqFrm.Add(Rec("F1", Start, TimeSpan.FromHours(1)), false, ref Replaced));
            Assert.True(SeqFrm.Add(Rec("F2", Start.AddHours(2), TimeSpan.FromHours(1)), false, ref Replaced));
            Assert.False(AddAnswering(() => SeqFrm.Add(Rec("F1", Start, TimeSpan.FromHours(3)), false, ref Replaced), Messages));
            Assert.Contains(Messages, m => m.StartsWith("Event Time Overlaps"));
            Assert.False(Replaced);

            var Schd = new SchdGridViewControl();
            Func<string, DateTime, TimeSpan, SchdRecordControl> Record = (FilterID, At, Duration) =>
                new SchdRecordControl { FilterID = FilterID, Blank = "No", StartTime = At, Duration = Duration, PMtype = "PM10", StdTemp = "20 C" };
            Assert.True(Schd.Add(Record("F1", Start, TimeSpan.FromHours(1)), false, ref Replaced));
            Assert.True(Schd.Add(Record("F2", Start.AddHours(2), TimeSpan.FromHours(1)), false, ref Replaced));
            Messages.Clear();
            Assert.False(AddAnswering(() => Schd.Add(Record("F1", Start, TimeSpan.FromHours(3)), false, ref Replaced), Messages));
            Assert.Contains(Messages, m => m.StartsWith("Event Time Overlaps"));
            Assert.False(Replaced);

            // The replacement that fits is still taken.
            Assert.True(AddAnswering(() => SeqFrm.Add(Rec("F1", Start, TimeSpan.FromMinutes(90)), false, ref Replaced), Messages));
            Assert.True(Replaced);
            Assert.Equal(2, SeqFrm.RecCount);
        }

        // A digit typed with the caret inside a partial serial number goes in at the caret.
        [Fact]
        public void SerialNumberDigitTypedInsideTheTextGoesInAtTheCaret()
        {
            using (var Box = new SerialNumberTextBox { NumDigits = 5 })
            {
                Box.Text = "A13";
                Box.SelectionStart = 1;
                Box.SelectionLength = 0;
                typeof(Control).GetMethod("OnKeyPress", BindingFlags.Instance | BindingFlags.NonPublic)
                    .Invoke(Box, new object[] { new KeyPressEventArgs('2') });
                Assert.Equal("A213", Box.Text);
            }
        }
    }
}

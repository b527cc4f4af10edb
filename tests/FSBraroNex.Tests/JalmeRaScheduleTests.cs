using System;
using System.IO;
using JalmeRa;
using Xunit;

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
    }
}

/*
 * Holds one schedule record (filter ID, blank flag, start time, duration, PM type, standard
 * temperature) and moves it to and from one comma-separated text line. Write emits the six fields
 * in a fixed order, and Read splits a line on commas and rebuilds the record from the same
 * positions. In RawData the blank, PM type and temperature are written as text; in IndexCode they
 * are written as positions in the static value lists. Write and Read must be given the same
 * format, and the lists must keep their order, or codes map back to different values.
 */
using System;
using System.Collections.Generic;
using System.IO;

namespace JalmeRa
{
    public class SchdRecordControl
    {
        #region "Format and Data Definition"
        /// <summary>
        /// Selects how Blank, PMtype and StdTemp are encoded. The other three fields are written
        /// the same way in both formats.
        /// </summary>
        public enum DataFormat
        {
            RawData = 0, IndexCode
        }
        public static string DateTimeFormat = "yyyy-MM-dd HH:mm";
        /// <summary>
        /// Two-digit days, hours and minutes with literal unit letters: 1 day 2 hours 30 minutes
        /// becomes "01d 02h 30m".
        /// </summary>
        public static string TimeSpanFormat = "dd'd 'hh'h 'mm'm'";
        private static char[] SplitterList = new char[] { ',' };
        /// <summary>
        /// Splits text written with TimeSpanFormat. "01d 02h 30m" splits into "01", "02", "30" once
        /// empty entries are dropped.
        /// </summary>
        private static char[] TimeSpanSplitterList = new char[] { 'd', 'h', 'm', ' ' };
        /// <summary>
        /// Splits text written with DateTimeFormat into year, month, day, hour and minute.
        /// </summary>
        private static char[] DateTimeSplitterList = new char[] { '-', ':', ' '};
        private static List<string> _BlankValueList = null;
        /// <summary>
        /// The list is created on first access. In IndexCode, "No" is written as 0 and "Yes" as 1.
        /// </summary>
        public static List<string> BlankValueList
        {
            get
            {
                if (_BlankValueList == null)
                {
                    _BlankValueList = new List<string>();
                    _BlankValueList.Add("No");
                    _BlankValueList.Add("Yes");
                }
                return _BlankValueList;
            }
        }
        private static List<string> _PMtypeValueList = null;
        /// <summary>
        /// In IndexCode these are coded one-based, so "PM2.5 VSCC" is 1 and "TSP" is 6.
        /// </summary>
        public static List<string> PMtypeValueList
        {
            get
            {
                if (_PMtypeValueList == null)
                {
                    _PMtypeValueList = new List<string>();
                    _PMtypeValueList.Add("PM2.5 VSCC");
                    _PMtypeValueList.Add("PM2.5 SCC");
                    _PMtypeValueList.Add("PM2.5 WINS");
                    _PMtypeValueList.Add("PM10");
                    _PMtypeValueList.Add("PM1 SCC");
                    _PMtypeValueList.Add("TSP");
                }
                return _PMtypeValueList;
            }
        }
        private static List<string> _StdTempValueList = null;
        /// <summary>
        /// Coded zero-based in IndexCode: "0 C" is 0 and "25 C" is 2.
        /// </summary>
        public static List<string> StdTempValueList
        {
            get
            {
                if (_StdTempValueList == null)
                {
                    _StdTempValueList = new List<string>();
                    _StdTempValueList.Add("0 C");
                    _StdTempValueList.Add("20 C");
                    _StdTempValueList.Add("25 C");
                }
                return _StdTempValueList;
            }
        }
        #endregion
        #region "Data Set and Get"
        public string FilterID { get; set; }
        public string Blank { get; set; }
        public DateTime StartTime { get; set; }
        public TimeSpan Duration { get; set; }
        /// <summary>
        /// Computed from StartTime and Duration, not stored: a start of 08:00 with a duration of
        /// 01d 02h 30m ends a day later at 10:30.
        /// </summary>
        public DateTime EndTime { get { return this.StartTime.Add(this.Duration); } }
        public string PMtype { get; set; }
        public string StdTemp { get; set; }
        #endregion
        #region "Write and Read"
        public void Write(StreamWriter Writer, DataFormat DataFormat)
        {
            switch (DataFormat)
            {
                case DataFormat.RawData:
                    Writer.Write(this.FilterID);
                    Writer.Write(',');
                    Writer.Write(this.Blank);
                    Writer.Write(',');
                    Writer.Write(this.StartTime.ToString(DateTimeFormat));
                    Writer.Write(',');
                    Writer.Write(this.Duration.ToString(TimeSpanFormat));
                    Writer.Write(',');
                    Writer.Write(this.PMtype);
                    Writer.Write(',');
                    Writer.Write(this.StdTemp);
                    Writer.WriteLine();
                    break;
                case DataFormat.IndexCode:
                    Writer.Write(this.FilterID);
                    Writer.Write(',');
                    // IndexOf gives -1 for a value not in the list, and that -1 is written as the
                    // code.
                    Writer.Write(SchdRecordControl.BlankValueList.IndexOf(this.Blank).ToString());
                    Writer.Write(',');
                    Writer.Write(this.StartTime.ToString(DateTimeFormat));
                    Writer.Write(',');
                    Writer.Write(this.Duration.ToString(TimeSpanFormat));
                    Writer.Write(',');
                    // Adds one for the one-based PMtype code. A value not in the list gives -1 + 1
                    // = 0.
                    Writer.Write((SchdRecordControl.PMtypeValueList.IndexOf(this.PMtype) + 1).ToString());
                    Writer.Write(',');
                    Writer.Write(SchdRecordControl.StdTempValueList.IndexOf(this.StdTemp).ToString());
                    Writer.WriteLine();
                    break;
            }
        }
        public static SchdRecordControl Read(StreamReader Reader, DataFormat DataFormat)
        {
            // Null means end of stream or a short line; the caller stops reading at null. A failure
            // while decoding a field returns the record filled up to that point.
            SchdRecordControl Record = null; ;
            try
            {
                String Line = Reader.ReadLine();
                if (Line != null)
                {
                    String[] Fields = Line.Split(SplitterList);
                    // A line with fewer than six fields leaves Record null.
                    if (Fields.Length > 5)
                    {
                        // Convert Record
                        Record = new SchdRecordControl();
                        Record.FilterID = Fields[0].Trim();
                        int i1;
                        switch (DataFormat)
                        {
                            case DataFormat.RawData:
                                Record.Blank = Fields[1].Trim();
                                break;
                            case DataFormat.IndexCode:
                                if (Int32.TryParse(Fields[1].Trim(), out i1))
                                {
                                    // A code outside 0..1 throws and the outer catch returns the
                                    // record filled up to here. An unparsable code leaves Blank null
                                    // instead.
                                    Record.Blank = BlankValueList[i1];
                                }
                                break;
                        }

                        // RemoveEmptyEntries keeps repeated separators from creating empty parts.
                        String[] FieldsDateTime = Fields[2].Trim().Split(DateTimeSplitterList,StringSplitOptions.RemoveEmptyEntries);
                        try
                        {
                            // TryParse sets its out value to 0 on failure, so these starting
                            // values do not survive. An unparsable month or day becomes 0, the
                            // DateTime constructor then throws, and the catch sets the fallback.
                            // Fewer than five parts throw on indexing and also reach the catch.
                            int iY = 2000;
                            Int32.TryParse(FieldsDateTime[0], out iY);
                            int iM = 1;
                            Int32.TryParse(FieldsDateTime[1], out iM);
                            int iD = 1;
                            Int32.TryParse(FieldsDateTime[2], out iD);
                            int iH = 0;
                            Int32.TryParse(FieldsDateTime[3], out iH);
                            int ii = 0;
                            Int32.TryParse(FieldsDateTime[4], out ii);

                            Record.StartTime = new DateTime(iY, iM, iD, iH, ii, 0);
                        }
                        catch
                        {
                            // The fallback start is used whenever the date text cannot be turned
                            // into a valid DateTime.
                            Record.StartTime = new DateTime(2000, 1, 1);
                        }

                        String[] FieldsTimeSpan = Fields[3].Trim().Split(TimeSpanSplitterList, StringSplitOptions.RemoveEmptyEntries);
                        try
                        {
                            int iD = 1;
                            // "01", "02", "30" give iD = 1, iH = 2, ii = 30, so Duration is 1 day
                            // 2 hours 30 minutes. Fewer than three parts throw on indexing.
                            Int32.TryParse(FieldsTimeSpan[0], out iD);
                            int iH = 0;
                            Int32.TryParse(FieldsTimeSpan[1], out iH);
                            int ii = 0;
                            Int32.TryParse(FieldsTimeSpan[2], out ii);

                            Record.Duration = new TimeSpan(iD, iH, ii,0);
                        }
                        catch
                        {
                            // Any failure while decoding the duration gives a zero duration, so
                            // EndTime equals StartTime.
                            Record.Duration = TimeSpan.Zero;
                        }

                        switch (DataFormat)
                        {
                            case DataFormat.RawData:
                                // RawData text is copied as read and is not checked against
                                // PMtypeValueList or StdTempValueList.
                                Record.PMtype = Fields[4].Trim();
                                Record.StdTemp = Fields[5].Trim();
                                break;
                            case DataFormat.IndexCode:
                                Int32.TryParse(Fields[4].Trim(), out i1);
                                // Subtracts one to undo the one-based coding of PMtype. A code of
                                // 0 or a failed parse gives index -1, which throws and leaves
                                // PMtype and StdTemp null.
                                Record.PMtype = PMtypeValueList[i1 - 1];
                                // The StdTemp code is zero-based, so it indexes the list directly
                                // without adjustment.
                                Int32.TryParse(Fields[5].Trim(), out i1);
                                Record.StdTemp = StdTempValueList[i1];
                                break;
                        }


                    }
                }
            }
            catch
            {
            }

            return Record;
        }
        #endregion
    }
}

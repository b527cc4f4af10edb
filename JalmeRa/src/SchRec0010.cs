/*
 * Defines the sequential-sample schedule record, which adds Blank, PMtype and StdTemp to the base
 * FilterID, StartTime and Duration fields and stores a record as one comma-separated line of six
 * fields. Write and Read use the same field order and the same SchDataFormat choice. RawData
 * stores the display strings, and IndexCode stores positions in the static value lists, so a file
 * must be read back with the format it was written in. The value lists are created on first access
 * and shared by every record. A small event args type also carries three on/off flags for the save
 * functions.
 */
using ClassLibraryBase;
using System;
using System.Collections.Generic;
using System.IO;

namespace JalmeRa
{
    // This event args class is to share the states of the Sch File Save buttons
    public class SchStateEventArgs : EventArgs
    {
        // Properties

        public Boolean FuncSave { get; private set; }
        public Boolean FuncSaveAs { get; private set; }
        public Boolean FuncSaveUSB { get; private set; }

        // Constructor
        public SchStateEventArgs( Boolean Func1, Boolean Func2, Boolean Func3 ) : base()
        {
            // Func1, Func2 and Func3 map in order to Save, Save As and Save USB.
            this.FuncSave = Func1;
            this.FuncSaveAs = Func2;
            this.FuncSaveUSB = Func3;
        }
    }

    // Sch Record Type 0010 - Sequential Sample FRM
    public class SchRec0010SeqFRM : SchRec0000
    {
        // Lists

        private static List<String> _BlankValueList;
        /// <summary>
        /// Built on first read and then reused. The order of entries matters because IndexCode
        /// files store positions in these lists, so inserting or reordering entries changes the
        /// meaning of saved files.
        /// </summary>
        public static List<String> BlankValueList
        {
            get
            {
                if (_BlankValueList == null)
                {
                    _BlankValueList = new List<String>();
                    _BlankValueList.Add("No");
                    _BlankValueList.Add("Yes");
                }

                return _BlankValueList;
            }
        }

        private static List<String> _PMtypeValueList;
        public static List<String> PMtypeValueList
        {
            get
            {
                if (_PMtypeValueList == null)
                {
                    _PMtypeValueList = new List<String>();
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

        private static List<String> _StdTempValueList;
        public static List<String> StdTempValueList
        {
            get
            {
                if (_StdTempValueList == null)
                {
                    _StdTempValueList = new List<String>();
                    _StdTempValueList.Add("0 C");
                    _StdTempValueList.Add("20 C");
                    _StdTempValueList.Add("25 C");
                }

                return _StdTempValueList;
            }
        }

        // Properties

        public String Blank
        {
            get; set;
        }

        public String PMtype
        {
            get; set;
        }

        public String StdTemp
        {
            get; set;
        }

        // Methods

        public void Write( StreamWriter Writer, SchDataFormat DataFormat )
        {
            // Any other format is written as RawData.
            switch (DataFormat)
            {
                default:
                // Fields are written in the order FilterID, Blank, StartTime, Duration, PMtype,
                // StdTemp, which is the order Read expects.
                case SchDataFormat.RawData:
                    Writer.Write(FilterID);
                    Writer.Write(CtrlString.COMMA);
                    Writer.Write(Blank);
                    Writer.Write(CtrlString.COMMA);
                    Writer.Write(base.StartTime.ToString(SchDateTimeFormat));
                    Writer.Write(CtrlString.COMMA);
                    // Gives text such as "01d 02h 30m": hours and minutes take two digits, and
                    // days take at least two.
                    Writer.Write(base.Duration.ToString(SchTimeSpanFormat));
                    Writer.Write(CtrlString.COMMA);
                    Writer.Write(PMtype);
                    Writer.Write(CtrlString.COMMA);
                    Writer.Write(StdTemp);
                    Writer.WriteLine();
                    break;

                case SchDataFormat.IndexCode:
                    Writer.Write(FilterID);
                    Writer.Write(CtrlString.COMMA);
                    // IndexOf gives -1 for a value that is not in the list, and that -1 is written
                    // as it is.
                    Writer.Write(BlankValueList.IndexOf(Blank).ToString());
                    Writer.Write(CtrlString.COMMA);
                    Writer.Write(base.StartTime.ToString(SchDateTimeFormat));
                    Writer.Write(CtrlString.COMMA);
                    Writer.Write(base.Duration.ToString(SchTimeSpanFormat));
                    Writer.Write(CtrlString.COMMA);
                    // PMtype is stored one-based, so "PM10", at position 3 in the list, is written
                    // as 4.
                    Writer.Write((PMtypeValueList.IndexOf(PMtype)+1).ToString());
                    Writer.Write(CtrlString.COMMA);
                    // StdTemp is stored zero-based, so "20 C" is written as 1.
                    Writer.Write(StdTempValueList.IndexOf(StdTemp).ToString());
                    Writer.WriteLine();
                    break;
            }
        }

        public static SchRec0010SeqFRM Read( StreamReader Reader, SchDataFormat DataFormat )
        {
            SchRec0010SeqFRM sch = null;

            try
            {
                // Consumes exactly one line per call. At end of stream ReadLine returns null and
                // so does this method.
                String data = Reader.ReadLine();
                if (data != null)
                {
                    String[] tokens = data.Split(SplitterComma);
                    // Lines with fewer than six fields yield null even though the line has been
                    // consumed; fields after the sixth are ignored.
                    if (tokens.Length > 5)
                    {
                        // From here on, any exception reaches the outer catch, which returns this
                        // partly filled record rather than null.
                        sch = new SchRec0010SeqFRM();

                        sch.FilterID = tokens[0].Trim();

                        int index;
                        switch (DataFormat)
                        {
                            default:
                            case SchDataFormat.RawData:
                                sch.Blank = tokens[1].Trim();
                                break;

                            case SchDataFormat.IndexCode:
                                // If the token is not a number, Blank stays null. A number outside
                                // the list throws and ends parsing.
                                if (Int32.TryParse(tokens[1].Trim(), out index))
                                    sch.Blank = BlankValueList[index];
                                break;
                        }

                        // A value in SchDateTimeFormat splits into year, month, day, hour and
                        // minute tokens. Too few tokens or an invalid date throws, and the fixed
                        // fallback start time is used instead.
                        String[] dtokens = tokens[2].Trim().Split(DateTimeSplitterList, StringSplitOptions.RemoveEmptyEntries);
                        try
                        {
                            int year = 2000;
                            Int32.TryParse(dtokens[0], out year);
                            int month = 1;
                            Int32.TryParse(dtokens[1], out month);
                            int day = 1;
                            Int32.TryParse(dtokens[2], out day);
                            int hour = 0;
                            Int32.TryParse(dtokens[3], out hour);
                            int minute = 0;
                            Int32.TryParse(dtokens[4], out minute);
                            sch.StartTime = new DateTime(year, month, day, hour, minute, 0);
                        }
                        catch
                        {
                            sch.StartTime = new DateTime(2000, 1, 1);
                        }

                        // Same parsing as ParseTimeSpan in the base class, with three tokens for
                        // days, hours and minutes; too few tokens fall back to TimeSpan.Zero.
                        String[] ttokens = tokens[3].Trim().Split(TimeSpanSplitterList, StringSplitOptions.RemoveEmptyEntries);
                        try
                        {
                            int days = 1;
                            Int32.TryParse(ttokens[0], out days);
                            int hours = 0;
                            Int32.TryParse(ttokens[1], out hours);
                            int minutes = 0;
                            Int32.TryParse(ttokens[2], out minutes);

                            sch.Duration = new TimeSpan(days, hours, minutes, 0);
                        }
                        catch
                        {
                            sch.Duration = TimeSpan.Zero;
                        }

                        switch (DataFormat)
                        {
                            default:
                            case SchDataFormat.RawData:
                                sch.PMtype = tokens[4].Trim();
                                sch.StdTemp = tokens[5].Trim();
                                break;

                            case SchDataFormat.IndexCode:
                                int i1 = 1;
                                Int32.TryParse(tokens[4].Trim(), out i1);
                                // Undoes the one-based shift made by Write, so a token of 4
                                // selects "PM10".
                                sch.PMtype = PMtypeValueList[i1-1];

                                int i2 = 0;
                                Int32.TryParse(tokens[5].Trim(), out i2);
                                // Zero-based, so a token of 2 selects "25 C"; out-of-range values
                                // throw into the outer catch.
                                sch.StdTemp = StdTempValueList[i2];
                                break;
                        }
                    }
                }
            }
            catch { }

            return sch;
        }
    }
}

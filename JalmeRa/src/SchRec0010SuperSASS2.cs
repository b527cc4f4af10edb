/*
 * Represents one filter's entry in a schedule group, adding GroupID and FilterNumber to the
 * StartTime, Duration and FilterID it uses from SchRec0000. Write emits one comma-separated line
 * per record, and Read parses such a line back in the same field order. CreateRecList builds all
 * the records of one group from a string of filter numbers.
 */
using System;
using System.Collections.Generic;
using System.IO;

using System.Windows.Forms;
using ClassLibraryBase;

namespace JalmeRa
{
    public class SchRec0010SuperSASS2 : SchRec0000
    {
        #region Product Specifics

        public int GroupID { get; set; }

        public int FilterNumber { get; set; }

        #endregion

        /// <summary>
        /// Field order is GroupID, FilterNumber, trimmed FilterID, StartTime, Duration, each
        /// followed by a comma. A line therefore ends with a trailing comma and splits into six
        /// tokens, and Read depends on this order.
        /// </summary>
        public void Write(StreamWriter Writer, SchDataFormat DataFormat)
        {
            Writer.Write(GroupID.ToString());
            Writer.Write(CtrlString.COMMA);

            Writer.Write(FilterNumber.ToString());
            Writer.Write(CtrlString.COMMA);

            Writer.Write(FilterID.Trim());
            Writer.Write(CtrlString.COMMA);

            Writer.Write(StartTime.ToString(SchRec0000.SchDateTimeFormat));
            Writer.Write(CtrlString.COMMA);

            Writer.Write(Duration.ToString(SchRec0000.SchTimeSpanFormat));
            // Duration is not used, but we may still need to read/write Dummy data for safety
            Writer.Write(CtrlString.COMMA);
            Writer.WriteLine();
        }

        /// <summary>
        /// Returns null at end of input, on a line with fewer than five tokens, when GroupID,
        /// FilterNumber or StartTime fails to parse, or when anything throws, such as
        /// ParseTimeSpan. Each step runs only if the previous one succeeded, so the first failure
        /// ends parsing.
        /// </summary>
        public static SchRec0010SuperSASS2 Read(StreamReader Reader, SchDataFormat DataFormat)
        {
            var Event = new SchRec0010SuperSASS2();

            bool Success = false;

            try
            {
                // Read one line
                int i = 0;
                string[] tokens = new string[0];
                String Line = Reader.ReadLine();
                Success = Line != null;

                // Parsing
                if (Success)
                {
                    tokens = Line.Split(SchRec0000.SplitterComma);
                    // Five tokens are the minimum for indices 0 to 4; the trailing empty token
                    // from Write is ignored.
                    Success = tokens != null && tokens.Length > 4;
                }

                if (Success)
                {
                    int GroupID;                    
                    Success = int.TryParse(tokens[i++], out GroupID);
                    if (Success)
                        Event.GroupID = GroupID;
                }

                if (Success)
                {
                    int FilterNumber;
                    Success = int.TryParse(tokens[i++], out FilterNumber);
                    if (Success)
                        Event.FilterNumber = FilterNumber;
                }

                // StartTime
                if (Success)
                {
                    // FilterID is kept as read, without the Trim that Write applies.
                    Event.FilterID = tokens[i++];
                    DateTime StartTime;
                    Success = DateTime.TryParse(tokens[i++], out StartTime);

                    if (Success)
                        Event.StartTime = StartTime;
                }

                // TimeSpan
                if (Success)
                {
                    Event.Duration = SchRec0000.ParseTimeSpan(tokens[i++].Trim());
                }
                else
                    Event = null;
            }

            catch
            {
                Success = false;
                Event = null;
            }

            return Event;
        }
#region  Reverse Calc from the FilterString which was originally derieved from scheduled group


        /// <summary>
        /// All records share one GroupID, taken from StartTime with UtilityFunc.GetEpoch and cast
        /// to int. Tokens that are not integers are skipped, each FilterID starts as the filter
        /// number's text, and an empty or all-invalid string gives an empty list.
        /// </summary>
        public static List<SchRec0010SuperSASS2> CreateRecList(string FilterString, DateTime StartTime, TimeSpan Duration)
        {
            int GroupID = (int)UtilityFunc.GetEpoch(StartTime);
            List<SchRec0010SuperSASS2> EventList = new List<SchRec0010SuperSASS2>();

            string[] splittedString = FilterString.Split(SchRec0000.SplitterCommaSpace, StringSplitOptions.RemoveEmptyEntries);

            if (splittedString.Length != 0)
            {
                for (int i = 0; i < splittedString.Length; i++)
                {
                    int FilterNumber;
                    // A token "x" is dropped, while "3" yields filter 3 with FilterID "3".
                    if (int.TryParse(splittedString[i], out FilterNumber))
                    {
                        SchRec0010SuperSASS2 Event = new SchRec0010SuperSASS2();

                        Event.GroupID = GroupID;
                        Event.FilterNumber = FilterNumber;
                        Event.FilterID = FilterNumber.ToString();
                        Event.StartTime = StartTime;
                        Event.Duration = Duration;
                        EventList.Add(Event);
                    }
                }
            }

            return EventList;
        }
        #endregion
    }
}

/*
 * Base schedule record holding FilterID, StartTime and Duration, with EndTime derived as their
 * sum. It also holds the shared date and duration formats and the separator sets that derived
 * record types use to write and parse their comma-separated fields.
 */
using System;

namespace JalmeRa
{
    public class SchRec0000
    {
        public static String SchDateTimeFormat = "yyyy-MM-dd HH:mm";
        public static String SchTimeSpanFormat = "dd'd 'hh'h 'mm'm'";

        protected static char[] SplitterComma = new char[] { ',' };
        protected static char[] SplitterCommaSpace = new char[] { ' ', ',' };

        protected static char[] TimeSpanSplitterList = new char[] { 'd', 'h', 'm', ' ' };
        protected static char[] DateTimeSplitterList = new char[] { '-', ':', ' ' };

        // Properties

        public String FilterID
        {
            get; set;
        } = string.Empty;

        public DateTime StartTime
        {
            get; set;
        }

        public TimeSpan Duration
        {
            get; set;
        } = TimeSpan.Zero;

        public DateTime EndTime
        {
            get
            {
                return StartTime.Add(Duration);
            }
        }

        // Methods

        protected static TimeSpan ParseTimeSpan( String Data )
        {
            // Splitting "01d 02h 30m" on the separators and dropping empty entries gives "01",
            // "02", "30", which is 1 day 2 h 30 min. With fewer than three tokens the code throws
            // inside the try and the method returns TimeSpan.Zero.
            String[] tokens = Data.Trim().Split(TimeSpanSplitterList, StringSplitOptions.RemoveEmptyEntries);
            TimeSpan tspan = TimeSpan.Zero;

            try
            {
                int days = 1;
                Int32.TryParse(tokens[0], out days);
                int hours = 0;
                Int32.TryParse(tokens[1], out hours);
                int minutes = 0;
                Int32.TryParse(tokens[2], out minutes);
                tspan = new TimeSpan(days, hours, minutes, 0);
            }
            catch { }

            return tspan;
        }
    }
}

/*
 * Shared settings for the message rule classes: the date formats used in alert subjects and
 * bodies, plus marker values. All are public static fields that any code can change for every rule
 * at once.
 */
using System;
using ClassLibraryBase;
using System.Net.Mail;
using System.Timers;

namespace ClassLibraryGenericDataBase
{
    public class MsgRuleDataControlBase
    {
        public static string DateTimeFormat = AccessoryLibrary.FormatDateHourMinuteSecond;
        public static string DateFormat = AccessoryLibrary.FormatDateOnly;

        public static System.Drawing.Color ColorMarker = System.Drawing.Color.Blue;

        public static char MarkerBracket = '$';
        /// <summary>
        /// 36 is the character code of '$', so this value must change together with MarkerBracket.
        /// </summary>
        public static int MarkerBracketValue = 36;

        public static string DateTimeMarker = "DateTime";
        public static string StationNameMarker = "StationName";
    }
}

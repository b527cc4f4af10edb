/*
 * Decides whether a channel status may take part in averaging or graphing. It also holds the
 * status flag characters and the exclusion lists that ChannelProcessor's validation control is
 * built from.
 */
using System;

namespace ClassLibraryGenericDataBase
{
    public class ChannelStatusValidation
    {
        /// <summary>
        /// These flag characters are the ones merged by ChannelValue.PushStatus. 'B' is also the
        /// status ChannelProcessor reports when it has no buffer.
        /// </summary>
        public const double InvalidValue = -9999;
        public const char BadData = 'B';
        public const char PowerFailure = 'P';
        public const char Calibration = 'C';
        public const char Maintenance = 'M';
        public const char Question = '?';
        public const char High = '>';
        public const char HighHigh = '!';
        public const char NotEnoughSample = '<';

        private string[] ExcludeFromCalc = new string[0];
        private string[] ExcludeFromGraphix = new string[0];
        private ClassLibraryBase.LoggerModelType LoggerType;

        public ChannelStatusValidation(ClassLibraryBase.LoggerModelType LoggerType, string ExcludeFromCalc,
            string ExcludeFromGraphix)
        {
            this.LoggerType = LoggerType;
            if (!string.IsNullOrEmpty(ExcludeFromCalc))
            {
                // The lists are split on commas or semicolons with empty entries removed, so
                // "M;C,,P" gives M, C and P. Entries are not trimmed.
                this.ExcludeFromCalc = ExcludeFromCalc.Split(new char[] { ',', ';' }, StringSplitOptions.RemoveEmptyEntries);
            }
            else
            {
                this.ExcludeFromCalc = new string[0];
            }
            if (!string.IsNullOrEmpty(ExcludeFromGraphix))
            {
                this.ExcludeFromGraphix = ExcludeFromGraphix.Split(new char[] { ',', ';' }, StringSplitOptions.RemoveEmptyEntries);
            }
            else
            {
                this.ExcludeFromGraphix = new string[0];
            }
        }

        /// <summary>
        /// Both checks return true for any status.
        /// </summary>
        public bool ValidStatusValueAvg(string Status) { return true; }
        public bool ValidStatusValueGraphix(string Status) { return true; }
    }
}

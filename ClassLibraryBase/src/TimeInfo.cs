/*
 * Timing settings for sending characters and for waiting on the first and next bytes, in normal
 * and long variants, plus the UseTimeSetting flag.
 */
using System;

namespace ClassLibraryBase
{
    public struct TimeInfo
    {
        public Int32 SendCharWait;
        public Int32 WaitFirstByte;
        public Int32 WaitNextByte;
        public Int32 LongWaitFirstByte;
        public Int32 LongWaitNextByte;
        public bool UseTimeSetting;

        /// <summary>
        /// The Dummy argument is ignored; every field is copied from the matching AccessoryLibrary
        /// default.
        /// </summary>
        public TimeInfo(object Dummy)
        {
            SendCharWait = AccessoryLibrary.DefaultSendCharWait;
            WaitFirstByte = AccessoryLibrary.DefaultWaitFirstByte;
            WaitNextByte = AccessoryLibrary.DefaultWaitNextByte;
            LongWaitFirstByte = AccessoryLibrary.DefaultLongWaitFirstByte;
            LongWaitNextByte = AccessoryLibrary.DefaultLongWaitNextByte;
            UseTimeSetting = AccessoryLibrary.DefaultUseTimeSetting;
        }
    }
}

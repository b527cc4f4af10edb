/*
 * Tracks a millisecond timeout for waiting on incoming data, with one limit for the first byte and
 * another between later bytes. A caller starts one of the two countdowns, which restarts the
 * shared stopwatch and picks its limit, then polls NotTimeOut or IsTimeOut and calls Sleep between
 * polls. The expected response, terminating characters and tag are only stored for callers.
 */
using System;
using System.Diagnostics;
using System.Threading;

namespace ClassLibraryBase
{
    public class WaitControl
    {
        public string WaitResponse = string.Empty;
        public char[] TerminatingChars = null;
        public object DataTag = null;

        private TimeInfo WaitTimeInfo = new TimeInfo(null);
        private int TimeOutValue = 0;
        private Stopwatch StopWatch = new Stopwatch();

        private Random RandomWait = new Random();
        private int SleepTime = 100;

        public WaitControl(int WaitFirstByte, int WaitNextByte, string WaitResponse)
        {
            WaitTimeInfo.WaitFirstByte = WaitFirstByte;
            WaitTimeInfo.WaitNextByte = WaitNextByte;
            this.WaitResponse = WaitResponse;

            // A quarter of the next-byte wait, capped at one second: 200 ms gives 50, 8000 ms
            // gives 1000, and anything under 4 ms gives 0.
            SleepTime = Math.Min(1000, (WaitNextByte / 4));
            // Until a countdown starts, the stopwatch reads zero, so NotTimeOut stays true.
            TimeOutValue = WaitFirstByte;
        }


        public WaitControl(int WaitFirstByte, int WaitNextByte, char[] TerminatingChars)
        {
            WaitTimeInfo.WaitFirstByte = WaitFirstByte;
            WaitTimeInfo.WaitNextByte = WaitNextByte;
            this.TerminatingChars = TerminatingChars;

            SleepTime = Math.Min(1000, (WaitNextByte / 4));
            TimeOutValue = WaitFirstByte;
        }

        public WaitControl(int WaitFirstByte, int WaitNextByte)
        {
            WaitTimeInfo.WaitFirstByte = WaitFirstByte;
            WaitTimeInfo.WaitNextByte = WaitNextByte;

            SleepTime = Math.Min(1000, (WaitNextByte / 4));
            TimeOutValue = WaitFirstByte;
        }

        public void StartLongTimerCountDown()
        {
            TimeOutValue = WaitTimeInfo.WaitFirstByte;
            StopWatch.Reset();
            StopWatch.Start();
        }

        public void StartShortTimerCountDown()
        {
            TimeOutValue = WaitTimeInfo.WaitNextByte;
            StopWatch.Reset();
            StopWatch.Start();
        }

        public bool NotTimeOut()
        {
            return StopWatch.ElapsedMilliseconds < TimeOutValue;
        }

        public bool IsTimeOut()
        {
            return StopWatch.ElapsedMilliseconds >= TimeOutValue;
        }

        public void Sleep()
        {
            // Random.Next returns 0 up to SleepTime minus one, so the pauses between polls vary; a
            // SleepTime of 0 sleeps 0 ms.
            Thread.Sleep(RandomWait.Next(SleepTime));
        }

        public void Stop()
        {
            // Freezes the elapsed time, so both timeout checks keep their last answer until a
            // countdown restarts.
            StopWatch.Stop();
        }
    }
}

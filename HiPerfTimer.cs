using System;
using System.Diagnostics;

namespace LANNOTRA
{
    /// <summary>
    /// High resolution timer: ticks in milliseconds since the timer was made.
    /// </summary>
    public class HiPerfTimer
    {
        private Stopwatch watch = Stopwatch.StartNew();

        public double GetTicks()
        {
            return watch.Elapsed.TotalMilliseconds;
        }

        public string TimeStamp()
        {
            return DateTime.Now.ToString("HH:mm:ss.fff");
        }
    }
}

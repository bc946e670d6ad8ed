/*
 * A process-wide stopwatch starts when the class is first used, through its static constructor.
 * Stop pauses it and Restart sets it back to zero and starts it again. GetElapsedTime formats the
 * current reading as hours:minutes:seconds.hundredths.
 */
using System;
using System.Diagnostics;

namespace FenveZa
{ 
    public class TimeKeeper
    {
        public static Stopwatch stopwatch;

        public static int var_for_log;
        static TimeKeeper()
        {
            stopwatch = new Stopwatch(); // Declaring stopwatch instance
            var_for_log = 1;
            stopwatch.Start(); // starting of stopwatch
        }
        public static void Stop()
        {
            stopwatch.Stop();
        }
        public static void Restart()
        {
            stopwatch.Restart();
        }
        public static string GetElapsedTime()
        {
            TimeSpan time_taken = stopwatch.Elapsed;
            // The hundredths come from milliseconds divided by 10, so 1h 2m 3.456s gives
            // "01:02:03.45". Whole days are not shown, because Hours only runs from 0 to 23.
            return string.Format("{0:00}:{1:00}:{2:00}.{3:00}",
                    time_taken.Hours,
                    time_taken.Minutes,
                    time_taken.Seconds,
                    time_taken.Milliseconds / 10);
        }

        public TimeKeeper()
        {
        }
    }
}

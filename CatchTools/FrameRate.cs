/*
 * Times successive frames with one static stopwatch shared by all callers. The first
 * GetMilliseconds call, or the first after Stop, starts the stopwatch and returns the configured
 * interval. Each later call returns the milliseconds since the previous call and restarts timing.
 */
using System.Diagnostics;

namespace CatchTools
{
    public class FrameRate
    {
        private static Stopwatch stopwatch = new Stopwatch();
        private static int interval = 15;
        private static bool started = true;

        public static void Start(int interval)
        {
            // Start replaces the stopwatch and interval but leaves the started flag as it is, so
            // only Stop rearms the first-call path.
            stopwatch = new Stopwatch();
            FrameRate.interval = interval;
        }

        public static int GetMilliseconds()
        {
            if (started)
            {
                started = false;
                stopwatch.Start();
                return interval;
            }
            else
            {
                int delay = (int)stopwatch.ElapsedMilliseconds;

                stopwatch.Restart();

                return delay;
            }
        }

        public static void Stop()
        {
            stopwatch.Stop();
            started = true;
        }
    }
}

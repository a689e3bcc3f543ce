/*
 * An internal timer built on the Windows performance counter. One import reads the current tick
 * count and the other reads the ticks per second, so a duration in seconds is (stop minus start)
 * divided by frequency; for example, 3,000,000 ticks at 10,000,000 per second gives 0.3 seconds.
 */
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;

namespace Win32
{
    class HiPerfTimer
    {
        private long startTime;
        private long stopTime;
        private long duration;
        private long freq;
        public double Duration
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get;
        }
        [DllImport("Kernel32.dll", EntryPoint = "QueryPerformanceCounter")]
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static extern bool QueryPerformanceCounter(out long lpPerformanceCount);
        [DllImport("Kernel32.dll", EntryPoint = "QueryPerformanceFrequency")]
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static extern bool QueryPerformanceFrequency(out long lpFrequency);
    }
}

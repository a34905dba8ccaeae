/*
 * Wraps a Stopwatch with a name and a count of Start calls, and writes timing lines to the trace
 * output with the total, the average per Start and the time since the previous line.
 */
using System;
using System.Diagnostics;


namespace landaRex
{
    public class StopWatch
    {
        private readonly string mID;
        private Stopwatch mStopWatch;
        private TimeSpan mLastTime;
        private int mCheckCount;

        public StopWatch(string name)
        {
            mID = name;
            Reset();
        }

        public void Reset()
        {
            // Stops the old instance before replacing it; the count and the last-line mark are
            // cleared too.
            mStopWatch?.Stop();
            mStopWatch = new Stopwatch();
            mLastTime = TimeSpan.Zero;
            mCheckCount = 0;
        }

        public void Start()
        {
            mCheckCount++;
            mStopWatch?.Start();
        }

        public void Stop()
        {
            mStopWatch?.Stop();
        }

        public void WriteLine()
        {
            // With 3 Starts and 90 ms elapsed the average is 30 ms; with no Start since Reset the
            // double division gives NaN rather than throwing.
            double averageTime = mStopWatch.Elapsed.TotalMilliseconds / mCheckCount;
            // Subtracting the mark left by the previous WriteLine makes "current" the time added
            // since that line.
            var diffTime = mStopWatch.Elapsed - mLastTime;
            mLastTime = mStopWatch.Elapsed;
            Trace.WriteLine(string.Format("{0} - Calls = {1} - Time all = {2} - Time average = {3} ms - Time current = {4} ms",
                mID, mCheckCount, mStopWatch.Elapsed, averageTime, diffTime.TotalMilliseconds));
        }
    }
}

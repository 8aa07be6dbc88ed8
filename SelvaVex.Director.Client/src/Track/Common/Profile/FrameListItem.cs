/*
 * Holds one grouped result of the frame table extensions: totals for one profiling type and scope
 * pair, with averages as tick totals divided by Count.
 */
using System;

namespace SelvaVex.Director.Client.Track.Common.Profile
{
    /// <summary>
    /// Profiling frames of one type and scope, summed.
    /// </summary>
    class FrameListItem
    {
        public string ProfilingType { get; set; }
        public string Scope { get; set; }
        public long Count { get; set; }
        public TimeSpan ElapsedInclusive { get; set; }
        public TimeSpan ElapsedExclusive { get; set; }
        /// <summary>
        /// Whole ticks only, because the integer division drops any remainder.
        /// </summary>
        public TimeSpan AverageInclusive { get; set; }
        public TimeSpan AverageExclusive { get; set; }
    }
}

/*
 * Aggregates profiling frame rows into FrameListItem summaries, one per distinct ProfilingType and
 * Scope pair. Each public method builds an optional row filter and hands it to _GetItems, which
 * groups the kept rows and sums their counts and tick totals. GetItem, GetParentItems and
 * GetChildItems first collect frame ids, or parent frame ids, from rows sharing the given item's
 * type and scope. They then keep only rows linked to it through those ids. Results are in-memory
 * sequences exposed as IQueryable.
 */
using SelvaVex.Director.Client.Model.TrackProxy.ProfileFrameDataSetTableAdapters;
using System;
using System.Linq;
using System.Windows.Forms;
using SelvaVex.Director.Client.Model.TrackProxy;
using System.Data;

namespace SelvaVex.Director.Client.Track.Common.Profile
{
    static class FrameDataTableExtenstions
    {
        public static IQueryable<FrameListItem> GetAllItems(this ProfileFrameDataSet.FrameDataTable table)
        {
            return _GetItems(table);
        }

        /// <summary>
        /// Keeps rows whose FrameId is among the ids of the item's own rows, then returns the first
        /// group produced; First throws InvalidOperationException when no row matches.
        /// </summary>
        public static FrameListItem GetItem(this ProfileFrameDataSet.FrameDataTable table, FrameListItem item)
        {
            var frameIds = table
                .Where((r) => (string.Equals(item.ProfilingType, r.ProfilingType) && string.Equals(item.Scope, r.Scope)))
                .Select((r) => r.FrameId);

            return _GetItems
            (
                table,
                (r) =>
                {
                    // frameIds is a deferred query, so it rescans the table for every row tested;
                    // an id that is itself null counts as no match.
                    var child = frameIds.FirstOrDefault((i) => (string.Equals(r.FrameId, i)));

                    return (child != null);
                }
            )
            .First();
        }

        public static IQueryable<FrameListItem> GetParentItems(this ProfileFrameDataSet.FrameDataTable table, FrameListItem item)
        {
            // These are parent ids of the item's rows, so rows whose own FrameId is one of them
            // are its parents.
            var frameIds = table
                .Where((r) => (string.Equals(item.ProfilingType, r.ProfilingType) && string.Equals(item.Scope, r.Scope)))
                .Select((r) => r.ParentFrameId);

            return _GetItems
            (
                table,
                (r) =>
                {
                    var child = frameIds.FirstOrDefault((i) => (string.Equals(r.FrameId, i)));

                    return (child != null);
                }
            );
        }

        public static IQueryable<FrameListItem> GetChildItems(this ProfileFrameDataSet.FrameDataTable table, FrameListItem item)
        {
            // Rows whose ParentFrameId is one of these ids are the item's direct children.
            var frameIds = table
                .Where((r) => (string.Equals(item.ProfilingType, r.ProfilingType) && string.Equals(item.Scope, r.Scope)))
                .Select((r) => r.FrameId);

            return _GetItems
            (
                table,
                (r) =>
                {
                    var child = frameIds.FirstOrDefault((i) => (string.Equals(r.ParentFrameId, i)));

                    return (child != null);
                }
            );
        }

        private static IQueryable<FrameListItem> _GetItems(ProfileFrameDataSet.FrameDataTable table, Func<ProfileFrameDataSet.FrameRow, bool> predicate = null)
        {
            // With no predicate, every row is kept. Averages use integer division, so 25 inclusive
            // ticks over a Count of 2 give 12 ticks.
            return table
                .Where(predicate ?? (r => true))
                .GroupBy(r => new { r.ProfilingType, r.Scope })
                .Select
                (
                    (g) =>
                    {
                        var item = new FrameListItem()
                        {
                            ProfilingType = g.Key.ProfilingType,
                            Scope = g.Key.Scope,
                            Count = g.Sum((r) => r.Count),
                            ElapsedInclusive = TimeSpan.FromTicks(g.Sum((r) => r.TicksInclusive)),
                            ElapsedExclusive = TimeSpan.FromTicks(g.Sum((r) => r.TicksExclusive)),
                            AverageInclusive = TimeSpan.FromTicks(g.Sum((r) => r.TicksInclusive) / g.Sum((r) => r.Count)),
                            AverageExclusive = TimeSpan.FromTicks(g.Sum((r) => r.TicksExclusive) / g.Sum((r) => r.Count))
                        };

                        return item;
                    }
                ) //Select
                .AsQueryable();
        }
    }
}

/*
 * Shows each job's state as an icon in a grid column, reading the state from another column of the
 * same row. Frames for the running animation are loaded once, in the type's static constructor,
 * and shared by every grid. Each state except running gets a fixed bitmap, and the tooltip shows
 * the state name.
 */
using SelvaVex.Director.Client.Properties;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace SelvaVex.Director.Client.Track.Common.JobList
{
    internal static class DataGridViewExtensions
    {
        /// <summary>
        /// Frames are stored in play order, 21 entries in all, with Running_0 occupying the first
        /// two slots.
        /// </summary>
        static DataGridViewExtensions()
        {
            _runningImages.Add(Resources.Running_0);
            _runningImages.Add(Resources.Running_0);
            _runningImages.Add(Resources.Running_1);
            _runningImages.Add(Resources.Running_2);
            _runningImages.Add(Resources.Running_3);
            _runningImages.Add(Resources.Running_4);
            _runningImages.Add(Resources.Running_5);
            _runningImages.Add(Resources.Running_6);
            _runningImages.Add(Resources.Running_7);
            _runningImages.Add(Resources.Running_8);
            _runningImages.Add(Resources.Running_9);
            _runningImages.Add(Resources.Running_10);
            _runningImages.Add(Resources.Running_11);
            _runningImages.Add(Resources.Running_12);
            _runningImages.Add(Resources.Running_13);
            _runningImages.Add(Resources.Running_14);
            _runningImages.Add(Resources.Running_15);
            _runningImages.Add(Resources.Running_16);
            _runningImages.Add(Resources.Running_17);
            _runningImages.Add(Resources.Running_18);
            _runningImages.Add(Resources.Running_19);
        }

        /// <summary>
        /// In C# the static field initializer runs before the static constructor body, so this list
        /// already exists when the constructor fills it.
        /// </summary>
        static List<Bitmap> _runningImages = new List<Bitmap>();

        /// <summary>
        /// Expects every cell in column imgColIdx to be a DataGridViewAnimatedImageCell, and the
        /// jobStateColIdx column to hold a JobStateCode value, null or DBNull.
        /// </summary>
        internal static void SetExecutionStateImage(this DataGridView dgv, int imgColIdx, int jobStateColIdx, bool lowIcons = false)
        {
            foreach (DataGridViewRow r in dgv.Rows)
            {
                var cell = r.Cells[imgColIdx] as DataGridViewAnimatedImageCell;
                var execState = r.Cells[jobStateColIdx].Value;
                // A cell holding null or DBNull, such as an unfilled database field, maps to None.
                var state = execState == null || execState is DBNull ? JobStateCode.None : (JobStateCode)execState;
                switch (state)
                {
                    case JobStateCode.Pending:
                        cell.Value = lowIcons ? Resources.Pending_low : Resources.Pending;
                        break;
                    case JobStateCode.Running:
                        // The running state ignores lowIcons and passes each cell its own array
                        // copy of the shared frames.
                        cell.Animate(_runningImages.ToArray());
                        break;
                    case JobStateCode.Completed:
                        cell.Value = lowIcons ? Resources.Completed_low : Resources.Completed;
                        break;
                    case JobStateCode.Failed:
                        cell.Value = lowIcons ? Resources.Faulted_low : Resources.Faulted;
                        break;
                    case JobStateCode.Cancelled:
                        cell.Value = lowIcons ? Resources.Cancelled_low : Resources.Cancelled;
                        break;
                    case JobStateCode.Aborted:
                        cell.Value = lowIcons ? Resources.Aborted_low : Resources.Aborted;
                        break;
                    default:
                        // Reached for None and any code without a case, and lowIcons is ignored
                        // here.
                        cell.Value = Resources.None;
                        break;
                }
                // The tooltip is cleared for None; any other state shows its enum name, e.g.
                // "Failed".
                if (JobStateCode.None == state)
                    cell.ToolTipText = null;
                else
                    cell.ToolTipText = state.ToString();
            }
        }
    }
}

/*
 * Image cell that shows a series of bitmaps in turn. Animate stores the frames and starts a 100 ms
 * WinForms timer, and each tick advances the index with wrap-around and writes that frame through
 * Value. The _animating flag lets SetValue tell its own frame writes from outside ones.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace SelvaVex.Director.Client.Track.Common.JobList
{
    /// <summary>
    /// Image cell that can cycle through frames (the running-job image). Setting a still value
    /// ends the animation; so does removing the cell from its grid.
    /// </summary>
    internal class DataGridViewAnimatedImageCell : DataGridViewImageCell
    {
        private Bitmap[] _frames;
        private int _frame;
        private Timer _timer;
        private bool _animating;

        public void Animate(Bitmap[] frames)
        {
            _frames = frames;
            _frame = 0;
            if (_timer == null)
            {
                // One timer per cell, created on the first Animate and reused; a later Animate
                // restarts at frame 0 with the new array.
                _timer = new Timer { Interval = 100 };
                _timer.Tick += _timer_Tick;
            }
            _ShowFrame();
            _timer.Start();
        }

        protected override bool SetValue(int rowIndex, object value)
        {
            // _animating is true only while _ShowFrame writes Value, so frame writes keep the
            // timer running and any other write stops it.
            if (!_animating && _timer != null)
                _timer.Stop();
            return base.SetValue(rowIndex, value);
        }

        private void _timer_Tick(object sender, EventArgs e)
        {
            // Also stops when the grid has been disposed between ticks, instead of writing to a
            // cell that is no longer shown.
            if (DataGridView == null || RowIndex < 0 || DataGridView.IsDisposed)
            {
                _timer.Stop();
                return;
            }
            // With 20 frames, the index runs 0, 1, ... 19 and then back to 0.
            _frame = (_frame + 1) % _frames.Length;
            _ShowFrame();
        }

        private void _ShowFrame()
        {
            _animating = true;
            try
            {
                Value = _frames[_frame];
            }
            finally
            {
                // Cleared in finally, so that an exception from setting Value does not leave later
                // outside writes being taken for frames.
                _animating = false;
            }
        }
    }
}

using System;
using System.Windows.Forms;

namespace SelvaVex.Director.Client.CustomControls
{
    /// <summary>
    /// SplitContainer that keeps its splitter at a percentage of its width (or height, when split
    /// horizontally) whenever it is resized.
    /// </summary>
    public class RelativeSplitContainer : SplitContainer
    {
        private int _distancePercentage = 50;

        public int DistancePercentage
        {
            get { return _distancePercentage; }
            set
            {
                _distancePercentage = value;
                _Apply();
            }
        }

        protected override void OnSizeChanged(EventArgs e)
        {
            base.OnSizeChanged(e);
            _Apply();
        }

        private void _Apply()
        {
            int length = Orientation == Orientation.Vertical ? Width : Height;
            int distance = length * _distancePercentage / 100;
            // Too small to split yet (e.g. while the designer code runs): keep the current distance.
            if (Panel1MinSize <= distance && distance <= length - Panel2MinSize - SplitterWidth)
                SplitterDistance = distance;
        }
    }
}

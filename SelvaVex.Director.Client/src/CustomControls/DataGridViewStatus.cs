using System;
using System.Windows.Forms;

namespace SelvaVex.Director.Client.CustomControls
{
    /// <summary>
    /// Grid of job states (and of job events and logs). Double buffered, so the animated state images do not flicker.
    /// </summary>
    public class DataGridViewStatus : RebindingDataGridView
    {
        public DataGridViewStatus()
        {
            DoubleBuffered = true;
        }
    }

    /// <summary>
    /// Under Mono a grid does not follow a new DataSource of its BindingSource, and a BindingSource
    /// given a type at design time drops its DataMember; this grid rebinds and puts the member back.
    /// </summary>
    public class RebindingDataGridView : DataGridView
    {
        private BindingSource _bs;
        private string _dataMember;

        protected override void OnDataSourceChanged(EventArgs e)
        {
            base.OnDataSourceChanged(e);
            if (_bs != null || !(DataSource is BindingSource))
                return;
            _bs = (BindingSource)DataSource;
            if (_bs.DataMember.Length > 0)
                _dataMember = _bs.DataMember;
            _bs.DataMemberChanged += (sender, args) => _dataMember = _bs.DataMember.Length > 0 ? _bs.DataMember : _dataMember;
            _bs.DataSourceChanged += (sender, args) =>
            {
                if (_bs.DataMember.Length == 0 && _dataMember != null && !(_bs.DataSource is Type))
                    _bs.DataMember = _dataMember;
                DataSource = null;
                DataSource = _bs;
            };
        }
    }
}

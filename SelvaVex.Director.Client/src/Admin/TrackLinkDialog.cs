/*
 * Lets the user pick another track as the archive target of one track, or choose none. The
 * data-set constructor fills a sorted drop-down from the dataset's tracks and preselects the first
 * link row's target, or unchecks the box when that target is null. It then hooks the change
 * handlers. After an OK close, ArchiveToID reads the choice back.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using SelvaVex.Director.Client.Model;

namespace SelvaVex.Director.Client.Admin
{
    public partial class TrackLinkDialog : Form
    {
        #region Construction

        /// <summary>
        /// Shared defaults. The checkbox handler keeps the combo enabled only while the box is
        /// checked, and clears the selection on uncheck so no stale target stays behind.
        /// </summary>
        public TrackLinkDialog()
        {
            InitializeComponent();
            Icon = SelvaVex.Branding.NorretraGraphics.SelvaVex.Director.Icon;

            // default
            _btOk.Enabled = false;
            _cbProject.Enabled = true;
            _cbArchive.Checked = true;

            _cbArchive.CheckedChanged += (sender, e) =>
                {
                    _cbProject.Enabled = _cbArchive.Checked;
                    if (false == _cbArchive.Checked)
                    {
                        _cbProject.SelectedIndex = -1;
                    }
                };
        }

        /// <summary>
        /// Because this() runs first, the checkbox handler is already attached when the box is
        /// unchecked below, so that also disables and clears the combo.
        /// </summary>
        internal TrackLinkDialog(Model.MasterProxy.TrackLinkModifyDataSet ds) : this()
        {
            _cbProject.ValueMember = "Value";
            _cbProject.DisplayMember = "Display";

            _cbProject.DataSource = ds.Tracks
                .Select(p => new ValueDisplayPair<Guid, string>(p.TrackID, p.TrackLabel))
                .OrderBy(i => i.Display)
                .ToList();

            if (0 < ds.Link.Count)
            {
                var link = ds.Link[0];

                if (link.IsArchiveToIDNull())
                {
                    _cbArchive.Checked = false;
                }
                else
                {
                    _cbProject.SelectedValue = link.ArchiveToID;
                }
            }

            // These are hooked only after preselection, so loading the stored state leaves Ok
            // disabled until the user changes something.
            _cbProject.SelectedValueChanged += _SomethingChanged;
            _cbArchive.CheckedChanged += _SomethingChanged;
        }

        #endregion

        #region Internal members

        /// <summary>
        /// Null when archiving is unchecked or nothing is selected; otherwise the selected pair's
        /// Guid value.
        /// </summary>
        internal Guid? ArchiveToID
        {
            get { return _cbArchive.Checked && null != _cbProject.SelectedValue ? (Guid?)_cbProject.SelectedValue : null; }
        }

        #endregion

        #region Private members

        /// <summary>
        /// Ok is allowed for "no archive" or for a chosen target; checked with no selection keeps
        /// it off.
        /// </summary>
        private void _SomethingChanged(object sender, EventArgs e)
        {
            _btOk.Enabled = false == _cbArchive.Checked || null != _cbProject.SelectedValue;
        }

        #endregion

    }
}

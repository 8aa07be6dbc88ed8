/*
 * Shows the track's extension usages in a grid filtered by extension type, and lets the user add,
 * modify, delete or mark one as default. The refresh AsyncButton fetches an ExtensionUsageDataSet
 * in Run, and Done hands it to _Refresh. _Refresh wraps each row in a ViewModelExtensionUsage
 * inside a BindingListView and applies the type filter. Grid selection sets _current, which
 * Modify, Delete and Set Default act on. Each action calls Track and then clicks refresh to
 * reload. _ds is shared with ExtensionDialog and is used to resolve the extension class name the
 * dialog returns.
 */
using SelvaVex;
using SelvaVex.Director;
using SelvaVex.Director.Client.CustomControls;
using SelvaVex.Director.Client.Model.TrackProxy;
using Equin.ApplicationFramework;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;

namespace SelvaVex.Director.Client.Track.Common.Extensions
{
    internal partial class ExtensionsPanel : TrackPanelBase
    {
        /// <summary>
        /// Last dataset from a successful refresh, null until one arrives; Add and Modify pass it
        /// to ExtensionDialog and look up extensions in it.
        /// </summary>
        private ExtensionUsageDataSet  _ds;
        /// <summary>
        /// Dataset row behind the selected grid row, set only by _Dgv_SelectionChanged; null when
        /// no row is selected.
        /// </summary>
        private ExtensionUsageDataSet.ExtensionUsageRow _current;

        public ExtensionsPanel()
        {
            InitializeComponent();

            Load += _Load;

            // Controls are disabled through Invoke before the fetch. When offline the callback
            // returns null, and _Refresh ignores null, so type, Add, Modify, Delete and Set Default
            // stay disabled until a later refresh succeeds.
            _btRefresh.Run += () =>
            {
                this.Invoke(new Action(() =>
                {
                    // lock while refreshing
                    _cbType.Enabled = false;
                    _btAdd.Enabled = false;
                    _btModify.Enabled = false;
                    _btDelete.Enabled = false;
                    _btSetDefault.Enabled = false;
                }));

                if (Track.ProcessState != ProcessState.Offline)
                    return Track.ExtensionUsageList();

                return null;
            };
            // The as cast yields null for a null result or any other type, and _Refresh ignores
            // null.
            _btRefresh.Done += result =>
            {
                _Refresh(result as ExtensionUsageDataSet);
            };
            _btRefresh.Text = "Refresh";

            _cbType.ValueMember = "Value";
            _cbType.DisplayMember = "Display";
            // The items are anonymous objects whose Value and Display match the members set above;
            // Distinct drops repeated enum values that Enum.GetValues returns for aliased names.
            _cbType.DataSource =
                Enum.GetValues(typeof(ExtensionType)).Cast<ExtensionType>().Distinct()
                .Select(t => new
                {
                    Value = t,
                    Display = t.GetLabel()
                })
                .ToList();
            _cbType.Enabled = false;

            // Runs once before the handler is attached; _listView is still null here, so this only
            // clears the grid selection.
            _CbTypeOnSelectedValueChanged(null, null);

            _cbType.SelectedValueChanged += _CbTypeOnSelectedValueChanged;

            _btAdd.Click += _BtAddOnClick;
            _btAdd.Enabled = false;

            _btModify.Click += _BtModifyOnClick;
            _btModify.Enabled = false;

            _btDelete.Click += _BtDeleteOnClick;
            _btDelete.Enabled = false;
            
            _btSetDefault.Click += _BtSetDefaultOnClick;
            _btSetDefault.Enabled = false;
        }

        private void _Load(object sender, EventArgs e)
        {
            // Refresh starts by itself only outside the designer, with a track attached whose
            // state is NotAvailable; otherwise the user has to press Refresh.
            if (!DesignMode && null != Track && ProcessState.NotAvailable == Track.ProcessState)
                _btRefresh.PerformClick();
        }

        private BindingListView<ViewModelExtensionUsage>  _listView;

        private void _CbTypeOnSelectedValueChanged(object sender, EventArgs e)
        {
            // The cast unboxes SelectedValue, so the combo must hold an ExtensionType value when
            // this runs.
            var type = (ExtensionType) _cbType.SelectedValue;

            // Before the first refresh there is no list view, so no filter is applied.
            _listView?.ApplyFilter(vm => vm.ExtensionType == type);

            // When a row was selected, clearing it goes through _Dgv_SelectionChanged (once
            // attached) and resets _current and the row buttons.
            _dgv.ClearSelection();
        }

        private void _Refresh(ExtensionUsageDataSet  ds)
        {
            if (null != ds)
            {
                _ds = ds;

                // Kept so the chosen type can be put back after the grid is rebound below.
                var selectedValue = _cbType.SelectedValue;

                // Detached so selection changes raised while the new list is bound and filtered do
                // not reach _Dgv_SelectionChanged; it is reattached after filtering.
                _dgv.SelectionChanged -= _Dgv_SelectionChanged;

                List <ViewModelExtensionUsage> views = ds.ExtensionUsage
                        .Select(r => new ViewModelExtensionUsage(r)).ToList();

                // The grid is bound straight to a new BindingListView in place of the designer's
                // _bs; its rows are ObjectView wrappers, which _Dgv_SelectionChanged unwraps.
                _dgv.DataSource = _listView = new BindingListView<ViewModelExtensionUsage>(new System.ComponentModel.BindingList<ViewModelExtensionUsage>(views));

                _CbTypeOnSelectedValueChanged(null, null);

                _dgv.SelectionChanged += _Dgv_SelectionChanged;

                // If the restored type differs from the current one, the change handler fires and
                // filters again.
                if (null != selectedValue)
                    _cbType.SelectedValue = selectedValue;

                // Only the type box and Add are re-enabled; the row buttons wait for a selection.
                _cbType.Enabled = true;
                _btAdd.Enabled = true;
            }
        }

        private void _Dgv_SelectionChanged(object sender, EventArgs e)
        {
            if (0 < _dgv.SelectedRows.Count)
            {
                // DataBoundItem is the BindingListView's ObjectView; its Object is the view model,
                // whose Row is the dataset row.
                var row = (_dgv.SelectedRows[0].DataBoundItem as Equin.ApplicationFramework.ObjectView<ViewModelExtensionUsage>)?.Object;
                _current = row?.Row;
            }
            else
                _current = null;

            _btDelete.Enabled = null != _current;
            // Set Default is offered only for a selected row that is not already the default.
            _btSetDefault.Enabled = null != _current && !_current.IsDefault;
            _btModify.Enabled = null != _current;
        }

        private void _BtAddOnClick(object sender, EventArgs e)
        {
            // The new usage takes the type shown in the combo.
            var type = (ExtensionType) _cbType.SelectedValue;

            using (var dialog = new ExtensionDialog(_ds, type))
            {
                dialog.Text = "Add new " + type.GetLabel() + " Extension Usage";

                if (DialogResult.OK == dialog.ShowDialog())
                {
                    // The dialog returns only a class name, so the extension row is looked up in
                    // _ds for its name; with no match nothing is sent and no refresh runs.
                    ExtensionUsageDataSet.ExtensionRow extension = _ds.Extension
                        .FirstOrDefault(x => x.ExtensionClassName == dialog.ExtensionClassName);

                    if (null != extension)
                    {
                        Track.ExtensionUsageAdd(dialog.UsageName, extension.ExtensionClassName, extension.Name, type, dialog.ParameterValues);
                        _btRefresh.PerformClick();
                    }
                }
            }
        }

        private void _BtModifyOnClick(object sender, EventArgs e)
        {
            if (null != _current)
            {
                // The type only feeds the dialog title; ExtensionUsageModify is not given a type.
                var type = (ExtensionType)_cbType.SelectedValue;

                using (var dialog = new ExtensionDialog(_ds, _current))
                {
                    dialog.Text = "Modify " + type.GetLabel() + " Extension Usage";

                    if (DialogResult.OK == dialog.ShowDialog())
                    {
                        ExtensionUsageDataSet.ExtensionRow extension = _ds.Extension
                            .FirstOrDefault(x => x.ExtensionClassName == dialog.ExtensionClassName);

                        if (null != extension)
                        {
                            Track.ExtensionUsageModify(_current.ID, dialog.UsageName, extension.ExtensionClassName, extension.Name, dialog.ParameterValues);
                            _btRefresh.PerformClick();
                        }
                    }
                }
            }
        }

        private void _BtDeleteOnClick(object sender, EventArgs e)
        {
            // Deletes only if Confirmation.Ask returns true.
            if (null != _current && CustomControls.Confirmation.Ask("Delete " + _current.Name + "?"))
            {
                Track.ExtensionUsageDelete(_current.ID);
                _btRefresh.PerformClick();
            }
        }

        private void _BtSetDefaultOnClick(object sender, EventArgs e)
        {
            if (null != _current)
            {
                Track.ExtensionUsageSetDefault(_current.ID);
                _btRefresh.PerformClick();
            }
        }
    }
}

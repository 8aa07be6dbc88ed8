/*
 * Builds the engine form from four labelled rows stacked at fixed vertical offsets, fills the type
 * list from the engine code enum and preselects the given code. Every edit re-runs one check that
 * enables OK only when a name and a type are present. Save then sends all five values to the
 * master model in a single call, so a null engine ID becomes a new engine and a given ID updates
 * the existing one.
 */
using System;
using System.Linq;
using System.Windows.Forms;

namespace SelvaVex.Director.Client.Admin
{
    /// <summary>
    /// Add/modify dialog for one engine. It saves the engine itself on OK; an error from the
    /// server keeps it open and is shown.
    /// </summary>
    internal class EngineDialog : ModifyDialogBase
    {
        private readonly Model.Master _master;
        private readonly Guid? _engineID;
        private readonly TextBox _tbName, _tbInstallationPath, _tbLoadLibrary;
        private readonly ComboBox _cbCode;

        public EngineDialog(Model.Master master, Guid? engineID, string engineName, SelvaVex.EngineCode? engineCode, string installationPath, string loadLibrary)
        {
            _master = master;
            _engineID = engineID;

            _tbName = _AddRow("Name", 12, new TextBox { Text = engineName ?? string.Empty });
            _cbCode = _AddRow("Type", 42, new ComboBox());
            _tbInstallationPath = _AddRow("Installation path", 72, new TextBox { Text = installationPath ?? string.Empty });
            _tbLoadLibrary = _AddRow("Load library", 102, new TextBox { Text = loadLibrary ?? string.Empty });

            // Distinct keeps one entry per underlying value, because Enum.GetValues returns an
            // enum's aliases as repeated values.
            _cbCode.DataSource = Enum.GetValues(typeof(SelvaVex.EngineCode)).Cast<SelvaVex.EngineCode>().Distinct()
                .Select(c => new ValueDisplayPair<SelvaVex.EngineCode, string>(c, c.GetLabel())).ToList();
            if (engineCode.HasValue)
            {
                _cbCode.SelectedValue = engineCode.Value;
            }
            else
            {
                // With no index selected, SelectedValue is null and the check in _SomethingChanged
                // keeps OK off until a type is picked.
                _cbCode.SelectedIndex = -1;
            }

            // The handlers are hooked only after the stored values are shown, so filling the
            // controls does not run the check.
            _tbName.TextChanged += _SomethingChanged;
            _cbCode.SelectedIndexChanged += _SomethingChanged;
            _tbInstallationPath.TextChanged += _SomethingChanged;
            _tbLoadLibrary.TextChanged += _SomethingChanged;
            ActiveControl = _tbName;
        }

        private void _SomethingChanged(object sender, EventArgs e)
        {
            // Name and type are required; the paths may stay empty.
            _btOk.Enabled = 0 < _tbName.Text.Length && null != _cbCode.SelectedValue;
        }

        protected override void Save()
        {
            // The cast relies on OK having been enabled only while a type was selected; a null
            // _engineID gets a fresh Guid here.
            _master.Engine_Modify_CreateOrUpdate(_engineID ?? Guid.NewGuid(), _tbName.Text, (SelvaVex.EngineCode)_cbCode.SelectedValue, _tbInstallationPath.Text, _tbLoadLibrary.Text);
        }
    }
}

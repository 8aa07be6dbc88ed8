/*
 * Connects the master's server-wide options to the generic options control. The control loads rows
 * through GetDataSource, asks EnableModify whether a row may be edited, copies a row into a
 * SelectedRow, and writes a new value back by option name through Update.
 */
using SelvaVex.Director.Client.CustomControls.Options;

namespace SelvaVex.Director.Client.Admin
{
    internal class OptionsController : IOptionController<Model.MasterProxy.OptionsDataSet.OptionsRow>
    {
        private Model.Master _master;

        public OptionsController(Model.Master master)
        {
            _master = master;
        }

        public OptionMode Mode => OptionMode.Master;

        public bool EnableModify(Model.MasterProxy.OptionsDataSet.OptionsRow selectedRow)
        {
            // Rows that cannot be overridden stay read-only in the options control.
            return selectedRow.CanOverride;
        }

        public SelectedRow GetSelectedRow(Model.MasterProxy.OptionsDataSet.OptionsRow selectedRow)
        {
            // The arguments are positional, so their order has to match the SelectedRow
            // constructor.
            return new SelectedRow(
                selectedRow.OptionValue,
                selectedRow.OverriddenValue,
                selectedRow.OptionName,
                selectedRow.OptionType,
                selectedRow.Description,
                selectedRow.CanOverride,
                selectedRow.Overridden
            );
        }

        public object GetDataSource()
        {
            return _master.GetServerOptions();
        }

        public void Update(string name, string value)
        {
            _master.AlterServerOption(name, value);
        }
    }
}

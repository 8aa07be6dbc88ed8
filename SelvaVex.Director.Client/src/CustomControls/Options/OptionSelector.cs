/*
 * Declares option modes and a controller contract, typed to a DataRow subclass, for gating edits,
 * supplying data and applying name/value updates.
 */
using System.Data;
using System.Windows.Forms;

namespace SelvaVex.Director.Client.CustomControls.Options {
	public enum OptionMode {
		Master,
		Track,
		Configure
	}

	public interface IOptionController<T> where T : DataRow {
		OptionMode Mode { get; }

		bool EnableModify(T selectedRow);
		SelectedRow GetSelectedRow(T selectedRow);
		object GetDataSource();
		void Update(string name, string value);
	}
}

/*
 * Adapts the generic options panel to track options. Rows come from the track, a row may be
 * changed only when its CanOverride flag is set, and changes are sent back through Option_Set.
 * Mode tells the panel these are track-level options.
 */
using SelvaVex.Director.Client.CustomControls.Options;
using SelvaVex.Director.Client.Model;
using SelvaVex.Director.Client.Model.TrackProxy;

namespace SelvaVex.Director.Client.Track.Common
{
	class OptionsController : IOptionController<OptionsDataSet.OptionsRow>
	{
		private Model.Track _track;

		public OptionsController(Model.Track track)
		{
			_track = track;
		}


		#region IOptionController<OptionsRow> Members

		public OptionMode Mode
		{
			get { return OptionMode.Track; }
		}

		public bool EnableModify(OptionsDataSet.OptionsRow selectedRow)
		{
			// Rows that cannot be overridden stay read-only in the panel.
			return selectedRow.CanOverride;
		}

		public SelectedRow GetSelectedRow(OptionsDataSet.OptionsRow selectedRow)
		{
			// Field order must match the SelectedRow constructor's parameter order.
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
			return _track.GetTrackOptions();
		}
		#endregion

		#region IOptionController Members

		public void Update(string name, string value)
		{
			// Name and value go to the track unchanged; this class does no checks.
			_track.Option_Set(name, value);
		}

		#endregion
	}
}

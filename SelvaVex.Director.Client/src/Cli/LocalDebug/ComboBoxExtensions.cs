/*
 * Keeps a placeholder entry with a default key at the head of a combo box's key/label list.
 * SetRefreshing shows only a placeholder, Fill puts "Select..." before the real items, and
 * ClearFiller removes the leading placeholder again.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace SelvaVex.Director.Client.Cli.LocalDebug
{
	using Model;

	public static class ComboBoxExtensions
	{
		public static void SetRefreshing<T>(this ComboBox cb)
		{
			cb.DataSource = Enumerable.Range(0, 1).Select(i => new KeyValuePair<T, string>(default, "Refreshing...")).ToList();
		}

		public static void Fill<T>(this ComboBox cb, IEnumerable<KeyValuePair<T, string>> list)
		{
			var fillSelect = Enumerable.Range(0, 1).Select(i => new KeyValuePair<T, string>(default, "Select..."));
			cb.DataSource = fillSelect.Concat(list).ToList();
		}

		public static void ClearFiller<T>(this ComboBox cb, Action<ComboBox> unsubscribe, Action<ComboBox> subscribe)
		{
			if (cb.DataSource is List<KeyValuePair<T, string>> list && list.Any()) {
				var kvpFirst = list.First();
				if (EqualityComparer<T>.Default.Equals(kvpFirst.Key, default)) {
					// The selection is saved and the handlers are detached before rebinding,
					// because replacing DataSource resets the selected item.
					var sel = cb.SelectedValue;
					unsubscribe?.Invoke(cb);
					cb.DataSource = list.Skip(1).ToList();
					cb.SelectedValue = sel;
					subscribe?.Invoke(cb);
				}
			}
		}
	}
}

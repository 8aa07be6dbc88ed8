/*
 * Keeps open master forms by id; each added form drops its own entry when it closes.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace SelvaVex.Director.Client.Core
{
	public class MasterFormDictionary<T> : Dictionary<Guid, T>
		where T : MasterForm
	{
		public void AddForm(T form)
		{
			form.FormClosed += new FormClosedEventHandler(form_FormClosed);
			// Add throws on a duplicate id, after the close handler is already attached.
			base.Add(form.Id, form);
		}

		private void form_FormClosed(object sender, FormClosedEventArgs e)
		{
			var form = sender as T;
			Remove(form.Id);
		}
	}
}

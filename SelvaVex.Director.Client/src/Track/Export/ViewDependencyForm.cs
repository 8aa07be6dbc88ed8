/*
 * Shows, in the base tree form, every source view of the chosen view's schema, sorted by view
 * name. Each view is labelled with its scope and its loaded and baseline counts, and only the
 * chosen view is flagged true.
 */
using System.Collections.Generic;
using System.Linq;
using SelvaVex.Director.Client.Model.TrackProxy;

namespace SelvaVex.Director.Client.Track.Export
{
    /// <summary>
    /// Shows a source view among the views of its schema, with their scope and load counts.
    /// </summary>
    internal class ViewDependencyForm : DependencyTreeForm
    {
        private readonly ExportSourceViewStatusList _ds;

        public ViewDependencyForm(ExportSourceViewStatusList ds)
        {
            _ds = ds;
        }

        public void Display(string viewFullName)
        {
            var view = _ds.SourceView.Single(v => v.FullName == viewFullName);
            // Schema is the full name without the view name and its dot: "sales.dbo.Orders" minus
            // "Orders" gives "sales.dbo.", which trims to "sales.dbo".
            var schema = view.FullName.Substring(0, view.FullName.Length - view.ViewName.Length).TrimEnd('.');
            // A forced scope counts as in scope. N0 prints counts with group separators and no
            // decimals, for example 12345 as "12,345" in an English culture.
            ShowTree("Dependencies of " + view.FullName, schema,
                _ds.SourceView.Where(v => v.FullName.StartsWith(schema + ".")).OrderBy(v => v.ViewName)
                    .Select(v => new KeyValuePair<string, bool>(string.Format("{0}: {1}, loaded {2:N0}, baseline {3:N0}", v.ViewName, v.InScope || v.ForceInScope ? "in scope" : "out of scope", v.LoadedCount, v.BaselineCount), v == view)));
        }
    }
}

/*
 * Shows the first table of the data set the track returns for its loaded assemblies, in a
 * read-only grid that fills a modal window; Show builds, displays and disposes the window in one
 * call.
 */
using System.Drawing;
using System.Windows.Forms;

namespace SelvaVex.Director.Client.Track.Common
{
	/// <summary>
	/// Lists the assemblies loaded by the track's process, as the track server reports them.
	/// </summary>
	class AssemblyListDialog : Form
	{
		private AssemblyListDialog(Model.Track track)
		{
			Icon = SelvaVex.Branding.NorretraGraphics.SelvaVex.Director.Icon;
			Text = "Assemblies of " + track;
			ClientSize = new Size(800, 450);
			StartPosition = FormStartPosition.CenterParent;
			MinimizeBox = false;

			// The list is fetched once, in the constructor, so the window shows a snapshot, and a
			// failing call escapes before the window exists.
			var ds = track.GetAssemblyList();
			// DataMember names the first table, so a data set with no tables fails here.
			var dgv = new DataGridView
			{
				Dock = DockStyle.Fill,
				ReadOnly = true,
				AllowUserToAddRows = false,
				AllowUserToDeleteRows = false,
				RowHeadersVisible = false,
				SelectionMode = DataGridViewSelectionMode.FullRowSelect,
				AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.AllCells,
				DataSource = ds,
				DataMember = ds.Tables[0].TableName,
			};
			Controls.Add(dgv);
		}

		internal static void Show(Model.Track track)
		{
			using (var dialog = new AssemblyListDialog(track))
			{
				dialog.ShowDialog();
			}
		}
	}
}

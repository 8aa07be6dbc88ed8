/*
 * Builds a read-only tree from an XML info list for display. _ProcessList walks the list
 * recursively: at each level every value becomes a "key: value" leaf, added before the nodes for
 * nested lists. The whole tree is then expanded.
 */
using System.Windows.Forms;
using System.Xml;
using SelvaVex.Director.Public;

namespace SelvaVex.Director.Client.Track.Common
{
	partial class InfoListForm : Form
	{
		public InfoListForm(string listXml, string name)
		{
			InitializeComponent();
			Icon = SelvaVex.Branding.NorretraGraphics.SelvaVex.Director.Icon;
			this.Text = name;

			XmlDocument document = new XmlDocument();
			// With no resolver, external DTDs and entities are not fetched while parsing.
			document.XmlResolver = null;
			document.LoadXml(listXml);
			_ProcessList(_treeViewInfoList.Nodes, new InfoList(document));
			_treeViewInfoList.ExpandAll();
		}

		private void _ProcessList(TreeNodeCollection nodes, InfoList list)
		{
			foreach (string key in list.ValueKeys)
			{
				nodes.Add(string.Format("{0}: {1}", key, list.GetString(key)));
			}

			foreach (string key in list.ListKeys)
			{
				TreeNode node = nodes.Add(key);
				_ProcessList(node.Nodes, list.GetList(key));
			}
		}
	}
}

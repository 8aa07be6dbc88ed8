/*
 * Builds the navigation menu and its content panels from an XML tree, then shows only what the
 * user's domain allows. The constructor reads the XML through the callback, creating a MenuNode
 * per element in the current mode and, for elements naming a panel, constructing that panel by
 * reflection, docking it in the canvas and registering it by key. DisplayMenu must then be called
 * to authorize the node tree against the domain and fill the TreeMenu. Selecting a tree item swaps
 * the visible panel by that key, and access changes redisplay the whole menu.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.Xml;
using System.Reflection;
using SelvaVex.Director.Client.CustomControls;
using SelvaVex.Director.Client.Model;
using SelvaVex.Director.Client.Core;

namespace SelvaVex.Director.Client.Core
{
	internal class MenuMgr
	{
		/// <summary>
		/// A menu tree node: one made with a panel carries its key, and one made from a permission
		/// alone is a folder with an empty PanelID.
		/// </summary>
		public class MenuNode
		{
			List<MenuNode> _nodes = new List<MenuNode>();
			/// <summary>
			/// Children that passed the last AuthorizeNodes; DisplayNodes reads only this list, so
			/// authorization has to run first.
			/// </summary>
			List<MenuNode> _displayNodes = new List<MenuNode>();

			private MenuNode(string text) { Text = text; }
			public MenuNode(string text, DirectorPermission requiredPermission)
				: this(text)
			{
				RequiredPermission = requiredPermission;
				PanelID = Guid.Empty;
			}

			public MenuNode(string text, PanelBase panel)
				: this(text)
			{
				if (panel == null)
					throw new ArgumentNullException("panel");
				RequiredPermission = panel.RequiredPermission;
				PanelID = panel.Key;
			}

			public string Text { get; private set; }
			public Guid PanelID { get; private set; }
			public DirectorPermission RequiredPermission { get; private set; }
			public List<MenuNode> Nodes { get { return _nodes; } }

			public override string ToString()
			{
				return string.Format("{0} [{1}]", Text, RequiredPermission);
			}

			//an authorized node has no children, is a panel, or has one or more
			//children which are 1) not a folder and authorized, or 2) a folder
			//with an authorized child
			public void AuthorizeNodes(Domain domain)
			{
				// Rebuilt on each call, so nodes whose permission was revoked drop out on the next
				// display.
				_displayNodes = new List<MenuNode>();

				foreach (MenuNode node in Nodes)
				{
					node.AuthorizeNodes(domain);

					// A node without a panel is shown only if at least one child survived; e.g. a
					// folder whose only panel needs a permission the domain lacks is dropped even
					// if the folder itself is allowed.
					if ((node._displayNodes.Count <= 0) && (Guid.Empty.Equals(node.PanelID)))
						continue;

					// Children are authorized first, recursively, so the folder test above sees
					// their results.
					if (domain.CheckAccess(node.RequiredPermission))
						_displayNodes.Add(node);
				}
			}

			public void DisplayNodes(TreeNodeCollection displayedNodes)
			{
				foreach (var node in _displayNodes)
				{
					var treeNode = new TreeNode(node.Text);
					// Only panel nodes get a Tag; the selection handler treats a null Tag as a
					// folder.
					if (!Guid.Empty.Equals(node.PanelID))
						treeNode.Tag = node.PanelID;

					displayedNodes.Add(treeNode);

					node.DisplayNodes(treeNode.Nodes);
				}
			}
		}

		private PanelBase _currentPanel;
		private Panel _canvas;
		private TreeMenu _treeMenu;
		private Label _title;
		private GetTreeXmlCallback _getTreeXml;
		/// <summary>
		/// Hidden root: its own permission is never checked and only its children reach the tree
		/// view.
		/// </summary>
		private MenuNode _root = new MenuNode("root", DirectorPermission.None);
		/// <summary>
		/// Panels by key, filled by _GetNewNode and reset by _BuildMenu; the selection handler
		/// looks panels up here.
		/// </summary>
		private Dictionary<Guid, PanelBase> _panels = null;

		public MenuMgr(Domain domain, GetTreeXmlCallback getTreeXml, TreeMenu treeMenu, Panel canvas, Label title, ProjectMode mode)
		{
			Domain = domain;
			Domain.AccessChanged += new EventHandler(_Domain_AccessChanged);
			// The domain outlives the window: its closed canvas takes the menu off the access changes.
			canvas.Disposed += (sender, e) => Domain.AccessChanged -= new EventHandler(_Domain_AccessChanged);
			_getTreeXml = getTreeXml;
			_treeMenu = treeMenu;
			_canvas = canvas;
			_title = title;
			Mode = mode;

			treeMenu.TreeMenuItemSelected += new EventHandler<TreeMenu.ItemEventArgs>(_TreeMenuItemSelected);

			// Builds nodes and panels only; nothing shows until DisplayMenu runs.
			_BuildMenu();
		}

		public ProjectMode Mode { get; private set; }

		public Domain Domain { get; private set; }

		public void DisplayMenu()
		{
			_treeMenu.Nodes.Clear();
			_root.AuthorizeNodes(Domain);
			_root.DisplayNodes(_treeMenu.Nodes);

			_treeMenu.ExpandAll();

			// Starts with the first top-level item selected, when any survived authorization.
			if (0 < _treeMenu.Nodes.Count)
				_treeMenu.SelectedNode = _treeMenu.Nodes[0];
		}

		public MenuNode AddExtensionItem(MenuNode parentNode, string text, PanelBase panel)
		{
			// The panel overload also docks and registers the panel; a null parent puts the item
			// at top level. The item appears at the next DisplayMenu.
			MenuNode menuNode = _GetNewNode(text, panel);

			if (parentNode == null)
				_root.Nodes.Add(menuNode);
			else
				parentNode.Nodes.Add(menuNode);

			return menuNode;
		}

		public MenuNode AddExtensionItem(MenuNode parentNode, string text, DirectorPermission requiredPermission)
		{
			MenuNode menuNode = _GetNewNode(text, requiredPermission);

			if (parentNode == null)
				_root.Nodes.Add(menuNode);
			else
				parentNode.Nodes.Add(menuNode);

			return menuNode;
		}

		private MenuNode _GetNewNode(string text, DirectorPermission requiredPermission)
		{
			return new MenuNode(text, requiredPermission);
		}

		private MenuNode _GetNewNode(string text, PanelBase panel)
		{
			if (panel == null)
				throw new ArgumentNullException("panel");

			// The panel starts hidden (PanelBase sets Visible false) and fills the canvas, so all
			// panels share it and only the selected one is shown.
			_canvas.Controls.Add(panel);
			panel.Dock = DockStyle.Fill;
			// Each PanelBase instance has a fresh Guid key, so distinct panels don't collide here.
			_panels.Add(panel.Key, panel);
			return new MenuNode(text, panel);
		}

		private void _Domain_AccessChanged(object sender, EventArgs e)
		{
			// Access changes may arrive off the UI thread; Invoke reruns this handler on the
			// canvas's thread and waits for it.
			if (_canvas.InvokeRequired)
			{
				_canvas.Invoke(new EventHandler(_Domain_AccessChanged), new object[] { sender, e });
				return;
			}

			StringBuilder sb = new StringBuilder();
			sb.AppendLine("A change in your permissions has been detected.");
			sb.AppendLine("Your Director will be updated to reflect the change.");
			// Shown as a modal dialog, so the menu is rebuilt only after the user dismisses it.
			SplashMessage.Display(sb.ToString());

			DisplayMenu();
		}

		private void _TreeMenuItemSelected(object sender, TreeMenu.ItemEventArgs e)
		{
			if (e.Tag != null) //folders don't have tag
			{
				Guid panelKey = (Guid)e.Tag;

				if (_currentPanel != null && !_currentPanel.IsDisposed)
					_currentPanel.Visible = false;

				//if dynamic items aren't cleared from source, this will fail - fatal error
				_currentPanel = _panels[panelKey];

				if (!_currentPanel.IsDisposed)
					_currentPanel.Visible = true;

				_title.Text = e.Path;
			}
		}

		private void _BuildMenu()
		{
			// Canvas is hidden while its controls are cleared and the panels are added.
			_canvas.Visible = false;
			_panels = new Dictionary<Guid, PanelBase>();
			_canvas.Controls.Clear();
			_BuildSubTree(_getTreeXml(), _root.Nodes);
			_canvas.Visible = true;
		}

		private void _BuildSubTree(XmlElement parentNode, List<MenuNode> siblings)
		{
			foreach (XmlNode node in parentNode.ChildNodes)
			{
				XmlElement element = node as XmlElement;
				if (element != null)
				{
					//must have required permission in the menu if it performs operations in a JD thru the service
					string permissionName = element.GetAttribute("permission");
					DirectorPermission requiredPermission;
					// A missing attribute gives an empty string and so None; a present name is
					// parsed ignoring case and an unknown one makes Enum.Parse throw.
					if (0 < permissionName.Length)
						requiredPermission = (DirectorPermission)Enum.Parse(typeof(DirectorPermission), permissionName, true);
					else
						requiredPermission = DirectorPermission.None;

					//node exists for selected modes only
					var modeAttr = element.GetAttribute("includeInModes").Split(new char[] { ',', ';', ' ' });
					List<ProjectMode> modes = modeAttr.Select((s) => { return s.Trim(); })
						.Where((s) => { return 0 < s.Length; })
						.Select((s) => { return (ProjectMode)Enum.Parse(typeof(ProjectMode), s); })
						.ToList();
					// No listed modes means every mode; an excluded element skips its whole
					// subtree.
					if ((0 >= modes.Count) || modes.Any((m) => { return m == Mode; }))
					{
						MenuNode newNode = null;
						string className = element.GetAttribute("panel");
						if (0 < className.Length)
						{
							var panel = _ConstructPanel(className);
							// Set before the node is created, because the MenuNode constructor
							// copies panel.RequiredPermission.
							panel.RequiredPermission = requiredPermission;
							panel.Parameter = element.GetAttribute("parameter");
							newNode = _GetNewNode(element.GetAttribute("text"), panel);
						}
						else
						{
							newNode = _GetNewNode(element.GetAttribute("text"), requiredPermission);
						}

						siblings.Add(newNode);

						// Child elements become children of the new node.
						_BuildSubTree(element, newNode.Nodes);
					}
				}
			}
		}

		private PanelBase _ConstructPanel(string className)
		{
			// The class name is relative to SelvaVex.Director.Client, e.g. "Foo.Bar" becomes
			// "SelvaVex.Director.Client.Foo.Bar", and must be in this assembly.
			string fullClassName = "SelvaVex.Director.Client." + className;
			Type panelType = Assembly.GetExecutingAssembly().GetType(fullClassName);
			if (null == panelType)
				throw new InvalidOperationException("Class not found: " + fullClassName);

			object obj;
			PanelBase retVal;
			try
			{
				// Null arguments with public instance binding call the public parameterless
				// constructor; any failure there is wrapped with the class name.
				obj = panelType.Assembly.CreateInstance(
					fullClassName, false, BindingFlags.Instance | BindingFlags.Public,
					null, null, null, null);
			}
			catch (Exception e)
			{
				throw new ApplicationException("Error constructing type: " + fullClassName, e);
			}

			if (null == obj)
				throw new InvalidOperationException("Can not instantiate object of class: " + fullClassName);

			retVal = obj as PanelBase;
			if (obj is PanelBase == false)
				throw new InvalidOperationException("Cannot cast object of class " + fullClassName + " to PanelBase");
			return retVal;
		}


		/// <summary>
		/// Supplies the root element; its child elements become the top-level menu items.
		/// </summary>
		public delegate XmlElement GetTreeXmlCallback();
	}
}

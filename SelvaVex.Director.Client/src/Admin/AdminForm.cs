/*
 * Builds the administration window: a two-level tree menu on the left and a canvas on the right
 * that shows one admin panel at a time. The constructor fills the tree with two header nodes and
 * their children, each tagged with a key string. The Load handler then creates the eight panels in
 * the canvas and only afterwards subscribes to the menu's selection event. Choosing a child shows
 * its panel and hides the rest, while choosing a header moves the selection to its first child.
 */
using System;
using System.Windows.Forms;
using SelvaVex.Director.Client.CustomControls;
using SelvaVex.Director.Client.Core;
using SelvaVex.Director.Client.Properties;

namespace SelvaVex.Director.Client.Admin
{
	partial class AdminForm : MasterForm
	{
		public AdminForm(Guid id, Client.Master master)
			: base(id, master)
		{
			InitializeComponent();
			// Runs after InitializeComponent so this size replaces the designer's client size of
			// 2174 by 1129.
			this.ClientSize = new System.Drawing.Size(1150, 650);

            _titleLabel.Text = String.Empty;
            // Keeps the chosen node highlighted when the tree loses focus, so the menu still marks
            // which panel is shown.
            _treeMenu.HideSelection = false;

            this.Load += new EventHandler(AdminForm_Load);

            #region Master.
            // Each node's Tag is the key the selection handler switches on, so renaming a tag here
            // needs the same change in that switch.
            _master = _treeMenu.NewNode("Master");
            _master.Tag = "MasterHeader";
            _treeMenu.Nodes.Add(_master);

            System.Windows.Forms.TreeNode options = _treeMenu.NewNode("Options");
            options.Tag = "Options";
            _master.Nodes.Add(options);

            System.Windows.Forms.TreeNode concurrency = _treeMenu.NewNode("Concurrency");
            concurrency.Tag = "Concurrency";
            _master.Nodes.Add(concurrency);
            #endregion

            #region Runtime.
            _runtime = _treeMenu.NewNode("Runtime");
            _runtime.Tag = "RuntimeHeader";
            _treeMenu.Nodes.Add(_runtime);

            System.Windows.Forms.TreeNode servers = _treeMenu.NewNode("Servers");
            servers.Tag = "Servers";
            _runtime.Nodes.Add(servers);

            System.Windows.Forms.TreeNode engines = _treeMenu.NewNode("Engines");
            engines.Tag = "Engines";
            _runtime.Nodes.Add(engines);

            System.Windows.Forms.TreeNode projects = _treeMenu.NewNode("Projects");
            projects.Tag = "Projects";
            _runtime.Nodes.Add(projects);

            System.Windows.Forms.TreeNode tracks = _treeMenu.NewNode("Tracks");
            tracks.Tag = "Tracks";
            _runtime.Nodes.Add(tracks);

            System.Windows.Forms.TreeNode config = _treeMenu.NewNode("Config");
            config.Tag = "Config";
            _runtime.Nodes.Add(config);

            System.Windows.Forms.TreeNode secrets = _treeMenu.NewNode("Secrets");
            secrets.Tag = "Secrets";
            _runtime.Nodes.Add(secrets);
            #endregion

            // The designer hides plus/minus buttons and root lines, so expanding every node here
            // is what makes the child items visible.
            _treeMenu.ExpandAll();
		}

        /// <summary>
        /// Panels reach this through their parent form; it reads the base form's Master and follows
        /// Domain.Master from there.
        /// </summary>
        public global::SelvaVex.Director.Client.Model.Master DomainMaster
        {
            get { return this.Master.Domain.Master; }
        }

        void _treeMenu_TreeMenuItemSelected(object sender, CustomControls.TreeMenu.ItemEventArgs e)
        {
            // The title shows the chosen node's menu path, joined with the " / " separator set in
            // the designer.
            _titleLabel.Text = e.Path;

            // Only the text before the first ';' selects the case; the tags set in the constructor
            // contain no ';', so "Servers" splits to the single part "Servers".
            string[] tagParts = (e.Tag as string).Split(';');
            switch (tagParts[0])
            {
                // A header has no panel of its own, so choosing it moves the selection to its
                // first child; Master goes to Options.
                case "MasterHeader":
                    _treeMenu.SelectedNode = _master.Nodes[0];
                    break;
                case "Options":
                    this._ShowPanel(this._optionsPanel);
                    break;
                case "Concurrency":
                    this._ShowPanel(this._concurrencyPanel);
                    break;
                case "Config":
                    this._ShowPanel(this._configPanel);
                    break;
                case "Servers":
                    this._ShowPanel(this._serverPanel);
                    break;
                case "Tracks":
                    this._ShowPanel(this._trackPanel);
                    break;
                case "RuntimeHeader":
                    _treeMenu.SelectedNode = _runtime.Nodes[0];
                    break;
                case "Projects":
                    this._ShowPanel(this._projectPanel);
                    break;
                case "Engines":
                    this._ShowPanel(this._enginePanel);
                    break;
                case "Secrets":
                    this._ShowPanel(this._secretPanel);
                    break;
            }

        }

        /// <summary>
        /// Hides every control in the canvas, then shows the given one; before the first call, none
        /// of the added panels has been hidden.
        /// </summary>
        private void _ShowPanel(AdminPanelBase panel)
        {
            foreach (Control c in _canvasPanel.Controls)
            {
                c.Visible = false;
            }
            panel.Visible = true;
        }

        private void AdminForm_Load(object sender, EventArgs e)
        {
            // In the designer no panels are created and the menu is not wired, since panels reach
            // the master through the running form.
            if (this.DesignMode) return;

            _canvasPanel.Controls.Add(this._optionsPanel = new OptionsPanel() { Dock = DockStyle.Fill });
            _canvasPanel.Controls.Add(this._concurrencyPanel = new ConcurrencyPanel() { Dock = DockStyle.Fill });
            _canvasPanel.Controls.Add(this._serverPanel = new ServerPanel() { Dock = DockStyle.Fill });
            _canvasPanel.Controls.Add(this._trackPanel = new TrackPanel() { Dock = DockStyle.Fill });
            _canvasPanel.Controls.Add(this._projectPanel = new ProjectPanel() { Dock = DockStyle.Fill });
            _canvasPanel.Controls.Add(this._enginePanel = new EnginePanel() { Dock = DockStyle.Fill });
            _canvasPanel.Controls.Add(this._configPanel = new ConfigPanel() { Dock = DockStyle.Fill });
            _canvasPanel.Controls.Add(this._secretPanel = new SecretPanel() { Dock = DockStyle.Fill });

            // Subscribed last because the handler uses the panel fields, which stay null until the
            // lines above assign them.
            _treeMenu.TreeMenuItemSelected += new EventHandler<TreeMenu.ItemEventArgs>(_treeMenu_TreeMenuItemSelected);
        }

        private ServerPanel _serverPanel;
        private TrackPanel _trackPanel;
        private ProjectPanel _projectPanel;
        private OptionsPanel _optionsPanel;
        private ConcurrencyPanel _concurrencyPanel;
        private EnginePanel _enginePanel;
        private ConfigPanel _configPanel;
        private SecretPanel _secretPanel;

        /// <summary>
        /// Header nodes, kept so the handler can redirect a header selection to its first child.
        /// </summary>
        private readonly TreeNode _master, _runtime;
	}
}

/*
 * Shows a modal form where the user picks entities by name and sets job options: key, limit, mode,
 * profiling, fast track targets and job mode. The caller reads these choices back through
 * read-only properties. The constructor fills the combos and wires the handlers. The caller then
 * sets the Show* properties and calls the Set*Usages methods. Each change to the selection, fast
 * track or an extension combo runs _SetState, which decides whether Submit is enabled.
 * SeperateJobs, _showIncludeDescendants and _extensionIsMandatory are shared between these
 * handlers.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using SelvaVex;
using SelvaVex.Branding;
using SelvaVex.Director;
using SelvaVex.Director.Client.Model.TrackProxy;

namespace SelvaVex.Director.Client.CustomControls {
	public class EntitySelectionDialog : Form {
		/// <summary>
		/// Guid/name pairs given to the second constructor; Selected maps the chosen names back to
		/// pairs through this list.
		/// </summary>
		private readonly IEnumerable<KeyValuePair<Guid, string>> _all;
		private bool _showIncludeDescendants;
		/// <summary>
		/// Set by SetExtensionUsages; while true, _SetState needs a non-empty extension usage
		/// before Submit can be enabled.
		/// </summary>
		private bool _extensionIsMandatory;

		private IContainer components;
		private Panel _pnlHost;
		private Button _btCancel;
		private Button _btSubmit;
		private SelectionControl _selection;
		private Panel _pnlCriteria;
		private CheckBox _cbIncludeDescendants;
		private ComboBox _cbJobMode;
		private CheckBox _cbFastTrack;
		private CheckBox _cbWaitForDebug;
		private Label _lblProfiling;
		private ThreadsafeComboBox _cbProfiling;
		private Label _lblLimit;
		private Label _lblKey;
		private TextBox _tbKey;
		private NumericTextBox _tbLimit;
		private ComboBox _cbMode;
		private ComboBox _cbExtension;
		private Label _lblExtension;
		private Panel _pnlSingleExtension;
		private Panel _pnlFastTrack;
		private ComboBox _cbTargetAuditor;
		private Label label1;
		private ComboBox _cbTargetUnloader;
		private Label label2;
		private Panel _pnlFastTrackExtensions;

		public EntitySelectionDialog() {
			InitializeComponent();

			Icon = NorretraGraphics.SelvaVex.Director.Icon;
			Size = new Size(680, 520);

			_selection.SelectionChanged += selection_SelectionChanged;

			// Levels are added in numeric order, so index 0 is the level with the lowest
			// underlying value.
			foreach(var profilingLevel in ((ProfilingLevel[])Enum.GetValues(typeof(ProfilingLevel))).OrderBy(e => (int)e)) _cbProfiling.Items.Add(profilingLevel);
			_cbProfiling.SelectedIndex = 0;

			foreach(var em in (ExportImportMode[])Enum.GetValues(typeof(ExportImportMode))) _cbMode.Items.Add(em);

			_cbMode.SelectedIndex = 0;

			// Items are added by numeric value (SeperateJobs 0, OneJob 1, OneJobIncludeDescendants
			// 2), so SelectedIndex 1 below starts the combo on OneJob.
			foreach(var jmc in ((JobModeCode[])Enum.GetValues(typeof(JobModeCode))).OrderBy(e => (int)e)) _cbJobMode.Items.Add(new JobModeComboItem(jmc));
			_cbJobMode.Visible = false;
			_cbJobMode.SelectedIndex = 1;
			_cbJobMode.SelectedIndexChanged += _cbJobMode_SelectedIndexChanged;

			_pnlSingleExtension.Visible = false;
			_cbExtension.ValueMember = "ID";
			_cbExtension.DisplayMember = "Name";
			_cbExtension.SelectedValueChanged += _CbExtensionOnSelectedValueChanged;


			_pnlFastTrack.Visible = false;
			_cbFastTrack.CheckedChanged += _cbFastTrack_CheckedChanged;
			_pnlFastTrackExtensions.Enabled = false;

			_cbTargetAuditor.ValueMember = "ID";
			_cbTargetAuditor.DisplayMember = "Name";
			_cbTargetUnloader.ValueMember="ID";
			_cbTargetUnloader.DisplayMember = "Name";
			// The unloader combo re-runs _SetState because fast track submission needs it. The
			// auditor combo is not in that condition, so it has no handler.
			_cbTargetUnloader.SelectedValueChanged += _CbExtensionOnSelectedValueChanged;
			
			SeperateJobs = true;		// Default is to do one job per selected entity

			// Make the submit button set the jobs mode, while the job mode combo is shown
			_btSubmit.Click += (sender, e) => { if(_cbJobMode.Visible) SeperateJobs = ((JobModeComboItem) _cbJobMode.SelectedItem).JobMode == JobModeCode.SeperateJobs; };
		}

		///  <summary>
		///  Create entity selection dialogue from arrays of names
		///  </summary>
		///  <param name="all">all entity keypairs to choose from</param>
		///  <param name="selected">names of the entities that are selected initially</param>
		///  <param name="title">dialogue title</param>
		public EntitySelectionDialog(IEnumerable<KeyValuePair<Guid, string>> all,
			IEnumerable<string> selected, string title = null)
			: this() {
			_all = all;
			// The list holds names only, sorted alphabetically; the Guids are recovered later by
			// matching names in Selected.
			_selection.LoadLists(all.OrderBy(p => p.Value).Select(p => p.Value).ToList(), selected.ToList());
			if(title != null) Text = title;

			SeperateJobs = true;		// Default is to do one job per selected entity
		}

		public IEnumerable<KeyValuePair<Guid, string>> Selected {
			get {
				var sel = _selection.GetSelected<string>();
				// Joins on the name, so a selected name that appears twice in _all returns both
				// pairs, in _all's order.
				return _all.Join(sel, a => a.Value, s => s, (a, s) => a);
			}
		}

		public int Limit {
			get {
				int limit;
				// Empty or non-numeric text gives 0, and CriteriaInfo treats 0 as no limit.
				if(!int.TryParse(_tbLimit.Text, out limit)) limit = 0;
				return limit;
			}
		}

		public string Key {
			get {
				// An empty box gives "%". CriteriaInfo trims '%' characters, so this value, or any
				// key made only of '%', does not count as a key.
				if(_tbKey.Text.Length == 0) return "%";
				return _tbKey.Text;
			}
		}

		public ExportImportMode Mode {
			get { return (ExportImportMode)_cbMode.SelectedItem; }
		}

		public bool FastTrack {
			get { return _cbFastTrack.Checked; }
		}

		public bool IncludeDescendants {
			get { return _cbIncludeDescendants.Checked; }
		}

		public bool SeperateJobs { get; private set; }			// Is multiple jobs mode selected

		public string CriteriaInfo {
			get {
				// The list is created only when a criterion is added, so IsValueCreated shows
				// whether any exists. Example: Limit 50 plus Descendants gives " (50,
				// Descendants)", and no criteria gives an empty string.
				var critsLazy = new Lazy<List<string>>(() => new List<string>());
				if(0 < Limit) critsLazy.Value.Add(Limit.ToString());
				if(!String.IsNullOrEmpty(Key.Trim('%'))) critsLazy.Value.Add("Key");
				// Mode is listed only when it differs from the enum's zero value.
				if(Mode != default(ExportImportMode)) critsLazy.Value.Add(Mode.ToString());
				if(IncludeDescendants) critsLazy.Value.Add("Descendants");
				return critsLazy.IsValueCreated ? (" (" + String.Join(", ", critsLazy.Value.ToArray()) + ")") : String.Empty;
			}
		}

		public ProfilingLevel ProfilingLevel {
			get { return (ProfilingLevel) _cbProfiling.SelectedItem; }
		}

		public bool WaitForDebug {
			get { return _cbWaitForDebug.Checked; }
		}

		/// <summary>
		/// Limit, wait-for-debug and the descendants and job-mode controls are not affected here;
		/// they have their own properties.
		/// </summary>
		public bool ShowCriteria {
			get { return _lblKey.Visible; }
			set {
				_lblKey.Visible = value;
				_tbKey.Visible = value;
				_cbMode.Visible = value;
				_cbFastTrack.Visible = value;
				_lblProfiling.Visible = value;
				_cbProfiling.Visible = value;
			}
		}

		public bool ShowFastTrack {
			get { return _pnlFastTrack.Visible; }
			set {
				// Turning one of these two on turns the other off. Turning one off does not
				// recurse, so the two setters cannot loop.
				if(value) ShowIncludeDescendants = false;		//FastTrack and IncludeDescendants are exclusive
				_pnlFastTrack.Visible = value;
			}
		}

		public bool ShowIncludeDescendants {
			get { return _showIncludeDescendants; }
			set {
				if(value) ShowFastTrack = false;		//FastTrack and IncludeDescendants are exclusive

				_showIncludeDescendants = value;
				// Checked only when this is set: the checkbox shows for 0 or 1 selected entities
				// and the job-mode combo for 2 or more. After that, selection_SelectionChanged
				// keeps them in step.
				_cbIncludeDescendants.Visible = value && 2 > _selection.SelectedCount;
				_cbJobMode.Visible = value && 1 < _selection.SelectedCount;
			}
		}

		public bool ShowLimit {
			get { return _lblLimit.Visible; }
			set {
				_lblLimit.Visible = value;
				_tbLimit.Visible = value;
			}
		}

		public bool ShowWaitForDebug {
			get { return _cbWaitForDebug.Visible; }
			set { _cbWaitForDebug.Visible = value; }
		}

		public string SubmitButtonText {
			get { return _btSubmit.Text; }
			set { _btSubmit.Text = value; }
		}

		public Guid ExtensionUsageID {
			get {
				// The "None available" placeholder has ID Guid.Empty, and an empty selection gives
				// null; both read as Guid.Empty.
				return _cbExtension.SelectedValue != null ? (Guid) _cbExtension.SelectedValue : Guid.Empty;
			}
		}
		public Guid TargetAuditorUsageID {
			get {
				return _cbTargetAuditor.SelectedValue != null ? (Guid)_cbTargetAuditor.SelectedValue : Guid.Empty;
			}
		}
		public Guid TargetUnloaderUsageID {
			get {
				return _cbTargetUnloader.SelectedValue != null ? (Guid)_cbTargetUnloader.SelectedValue : Guid.Empty;
			}
		}

		public void SetExtensionUsages(string name, IEnumerable<ExtensionUsage> usages, bool mandatory = true) {
			_lblExtension.Text = name;
			_pnlSingleExtension.Visible = true;
			_extensionIsMandatory = mandatory;

			// The handler is removed while filling so that rebinding the DataSource does not run
			// _SetState mid-fill.
			_cbExtension.SelectedValueChanged -= _CbExtensionOnSelectedValueChanged;		// Don't change state at this stage
			_FillExtensionUsages(_cbExtension, usages);
			_cbExtension.SelectedValueChanged += _CbExtensionOnSelectedValueChanged;
		}

		public void SetTargetAuditorUsages(IEnumerable<ExtensionUsage> usages) {
			_FillExtensionUsages(_cbTargetAuditor, usages);
		}
		public void SetTargetUnloaderUsages(IEnumerable<ExtensionUsage> usages) {
			_FillExtensionUsages(_cbTargetUnloader, usages);
		}

		private void _FillExtensionUsages(ComboBox cb, IEnumerable<ExtensionUsage> usages) {
			var usageList = usages.ToList();
			if(!usageList.Any()) {
				// With no usages, a single disabled placeholder with ID Guid.Empty is shown. A
				// mandatory extension or a fast track unloader with no usages therefore keeps
				// Submit disabled.
				cb.DataSource = Enumerable.Range(0, 1).Select(i => new { ID = Guid.Empty, Name = "None available" }).ToList();
				cb.SelectedIndex = 0;
				cb.Enabled = false;
				return;
			}

			cb.DataSource = usageList;

			var defaultUsage = usageList.FirstOrDefault(u => u.IsDefault);
			// With no default usage, nothing is selected, so the ID getters return Guid.Empty
			// until the user picks one.
			if(defaultUsage == null) cb.SelectedIndex = -1;
			else cb.SelectedValue = defaultUsage.ID;
		}


		private void _cbFastTrack_CheckedChanged(object sender, EventArgs e) {
			// The target auditor and unloader combos can be used only while fast track is checked.
			_pnlFastTrackExtensions.Enabled = _cbFastTrack.Checked;
			_SetState();
		}

		private void _CbExtensionOnSelectedValueChanged(object sender, EventArgs e) {
			_SetState();
		}

		private void _cbJobMode_SelectedIndexChanged(object sender, EventArgs e) {
			_SetJobMode();
		}

		private void selection_SelectionChanged(object sender, SelectionChangedEventArgs e) {
			// This quick value is overwritten by _SetState below, which also applies the extension
			// and fast track rules.
			_btSubmit.Enabled = e.AnySelected;

			if(_showIncludeDescendants) {
				if(1 < _selection.SelectedCount) {
					_cbJobMode.Visible = true;
					_cbIncludeDescendants.Visible = false;
					_SetJobMode();
				} else {
					_cbJobMode.Visible = false;
					_cbIncludeDescendants.Visible = true;
					// With fewer than two entities selected, the job-mode choice does not apply
					// and separate jobs is forced.
					SeperateJobs = true;
				}
			}

			_SetState();
		}

		/// <summary>
		/// Member order matters because the constructor's SelectedIndex 1 depends on OneJob being
		/// value 1.
		/// </summary>
		enum JobModeCode {
			[Label("Seperate jobs")]
			SeperateJobs,
			[Label("One job")]
			OneJob,
			[Label("One job with descendants")]
			OneJobIncludeDescendants
		}

		private class JobModeComboItem {
			private readonly string _txt;

			public JobModeComboItem(JobModeCode jobMode) {
				JobMode = jobMode;
				// The label captured here is the text the combo shows, through ToString.
				_txt = jobMode.GetLabel();
			}

			public JobModeCode JobMode { get; private set; }

			public override string ToString() {
				return _txt;
			}
		}


		private void _SetJobMode() {
			// IncludeDescendants reads the descendants checkbox even while it is hidden, so
			// OneJobIncludeDescendants makes that property true.
			switch(((JobModeComboItem) _cbJobMode.SelectedItem).JobMode) {
				case JobModeCode.SeperateJobs:
					SeperateJobs = true;
					_cbIncludeDescendants.Checked = false;
					break;
				case JobModeCode.OneJob:
					SeperateJobs = false;
					_cbIncludeDescendants.Checked = false;
					break;
				case JobModeCode.OneJobIncludeDescendants:
					SeperateJobs = false;
					_cbIncludeDescendants.Checked = true;
					break;
			}
		}

		private void _SetState() {
			// Submit needs at least one selected entity. The extension check passes when the
			// extension is optional, the combo is not visible (its panel was never shown) or a
			// usage is chosen. With fast track on, an unloader must be chosen, while the auditor
			// is optional. Example: fast track checked and an empty unloader list gives
			// Guid.Empty, so Submit stays disabled.
			_btSubmit.Enabled = 0 < _selection.SelectedCount && (!_extensionIsMandatory || !_cbExtension.Visible || Guid.Empty != ExtensionUsageID) && (!FastTrack || Guid.Empty != TargetUnloaderUsageID);
		}

		protected override void Dispose(bool disposing) {
			if(disposing && components != null) components.Dispose();
			base.Dispose(disposing);
		}

		/// <summary>
		/// Builds the controls: the host panel holds the selection list above the criteria panel,
		/// which holds the single-extension and fast-track panels. Layout is suspended until every
		/// control is placed.
		/// </summary>
		private void InitializeComponent() {
			_pnlHost = new Panel();
			_btCancel = new Button();
			_btSubmit = new Button();
			_selection = new SelectionControl();
			_pnlCriteria = new Panel();
			_pnlSingleExtension = new Panel();
			_cbExtension = new ComboBox();
			_lblExtension = new Label();
			_pnlFastTrack = new Panel();
			label1 = new Label();
			_cbTargetAuditor = new ComboBox();
			_cbFastTrack = new CheckBox();
			_cbMode = new ComboBox();
			_cbIncludeDescendants = new CheckBox();
			_cbJobMode = new ComboBox();
			_cbWaitForDebug = new CheckBox();
			_lblProfiling = new Label();
			_cbProfiling = new ThreadsafeComboBox();
			_lblLimit = new Label();
			_lblKey = new Label();
			_tbKey = new TextBox();
			_tbLimit = new NumericTextBox();
			label2 = new Label();
			_cbTargetUnloader = new ComboBox();
			_pnlFastTrackExtensions = new Panel();
			_pnlHost.SuspendLayout();
			_pnlCriteria.SuspendLayout();
			_pnlSingleExtension.SuspendLayout();
			_pnlFastTrack.SuspendLayout();
			_pnlFastTrackExtensions.SuspendLayout();
			SuspendLayout();

			// _pnlHost
			_pnlHost.Controls.Add(_pnlCriteria);
			_pnlHost.Controls.Add(_selection);
			_pnlHost.Dock = DockStyle.Fill;
			_pnlHost.Location = new Point(0, 0);
			_pnlHost.Margin = new Padding(1);
			_pnlHost.Name = "_pnlHost";
			_pnlHost.Size = new Size(724, 533);
			_pnlHost.TabIndex = 0;

			// _btCancel
			_btCancel.Anchor = AnchorStyles.Top | AnchorStyles.Right;
			_btCancel.DialogResult = DialogResult.Cancel;
			_btCancel.Location = new Point(632, 62);
			_btCancel.Name = "_btCancel";
			_btCancel.Size = new Size(75, 23);
			_btCancel.TabIndex = 18;
			_btCancel.Text = "Cancel";
			_btCancel.UseVisualStyleBackColor = true;

			// _btSubmit
			_btSubmit.Anchor = AnchorStyles.Top | AnchorStyles.Right;
			_btSubmit.DialogResult = DialogResult.OK;
			_btSubmit.Location = new Point(551, 62);
			_btSubmit.Name = "_btSubmit";
			_btSubmit.Size = new Size(75, 23);
			_btSubmit.TabIndex = 17;
			_btSubmit.Text = "Submit";
			_btSubmit.UseVisualStyleBackColor = true;

			// _selection
			_selection.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
			_selection.Location = new Point(8, 8);
			_selection.Margin = new Padding(8, 7, 8, 7);
			_selection.MinimumSize = new Size(300, 178);
			_selection.Name = "_selection";
			_selection.Size = new Size(709, 433);
			_selection.TabIndex = 19;

			// _pnlCriteria
			_pnlCriteria.Anchor = AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
			_pnlCriteria.Controls.Add(_pnlFastTrack);
			_pnlCriteria.Controls.Add(_cbMode);
			_pnlCriteria.Controls.Add(_cbJobMode);
			_pnlCriteria.Controls.Add(_cbIncludeDescendants);
			_pnlCriteria.Controls.Add(_btCancel);
			_pnlCriteria.Controls.Add(_btSubmit);
			_pnlCriteria.Controls.Add(_pnlSingleExtension);
			_pnlCriteria.Controls.Add(_cbWaitForDebug);
			_pnlCriteria.Controls.Add(_lblProfiling);
			_pnlCriteria.Controls.Add(_cbProfiling);
			_pnlCriteria.Controls.Add(_lblLimit);
			_pnlCriteria.Controls.Add(_lblKey);
			_pnlCriteria.Controls.Add(_tbKey);
			_pnlCriteria.Controls.Add(_tbLimit);
			_pnlCriteria.Location = new Point(8, 442);
			_pnlCriteria.Name = "_pnlCriteria";
			_pnlCriteria.Size = new Size(709, 88);
			_pnlCriteria.TabIndex = 20;

			// _pnlSingleExtension
			_pnlSingleExtension.Anchor = AnchorStyles.Top | AnchorStyles.Right;
			_pnlSingleExtension.Controls.Add(_cbExtension);
			_pnlSingleExtension.Controls.Add(_lblExtension);
			_pnlSingleExtension.Location = new Point(308, 3);
			_pnlSingleExtension.Name = "_pnlSingleExtension";
			_pnlSingleExtension.Size = new Size(210, 21);
			_pnlSingleExtension.TabIndex = 56;

			// _cbExtension
			_cbExtension.Anchor = AnchorStyles.Top | AnchorStyles.Right;
			_cbExtension.DropDownStyle = ComboBoxStyle.DropDownList;
			_cbExtension.Location = new Point(61, 0);
			_cbExtension.Name = "_cbExtension";
			_cbExtension.Size = new Size(149, 21);
			_cbExtension.TabIndex = 57;

			// _lblExtension
			_lblExtension.Anchor = AnchorStyles.Top | AnchorStyles.Right;
			_lblExtension.AutoSize = true;
			_lblExtension.Location = new Point(11, 3);
			_lblExtension.Name = "_lblExtension";
			_lblExtension.Size = new Size(38, 13);
			_lblExtension.TabIndex = 56;
			_lblExtension.Text = "_lblExt";
			_lblExtension.TextAlign = ContentAlignment.TopRight;

			// _pnlFastTrack
			_pnlFastTrack.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
			_pnlFastTrack.Controls.Add(_pnlFastTrackExtensions);
			_pnlFastTrack.Controls.Add(_cbFastTrack);
			_pnlFastTrack.Location = new Point(100, 31);
			_pnlFastTrack.Name = "_pnlFastTrack";
			_pnlFastTrack.Size = new Size(420, 54);
			_pnlFastTrack.TabIndex = 56;

			// label1
			label1.Anchor = AnchorStyles.Top | AnchorStyles.Right;
			label1.AutoSize = true;
			label1.Location = new Point(12, 7);
			label1.Name = "label1";
			label1.Size = new Size(74, 13);
			label1.TabIndex = 57;
			label1.Text = "Target Auditor";

			// _cbTargetAuditor
			_cbTargetAuditor.Anchor = AnchorStyles.Top | AnchorStyles.Right;
			_cbTargetAuditor.DropDownStyle = ComboBoxStyle.DropDownList;
			_cbTargetAuditor.Location = new Point(96, 2);
			_cbTargetAuditor.Name = "_cbTargetAuditor";
			_cbTargetAuditor.Size = new Size(149, 21);
			_cbTargetAuditor.TabIndex = 58;

			// _cbFastTrack
			_cbFastTrack.AutoSize = true;
			_cbFastTrack.Location = new Point(3, 7);
			_cbFastTrack.Name = "_cbFastTrack";
			_cbFastTrack.Size = new Size(74, 17);
			_cbFastTrack.TabIndex = 52;
			_cbFastTrack.Text = "FastTrack";
			_cbFastTrack.UseVisualStyleBackColor = true;

			// _cbMode
			_cbMode.Anchor = AnchorStyles.Top | AnchorStyles.Right;
			_cbMode.DropDownStyle = ComboBoxStyle.DropDownList;
			_cbMode.Location = new Point(524, 3);
			_cbMode.Name = "_cbMode";
			_cbMode.Size = new Size(78, 21);
			_cbMode.TabIndex = 55;

			// _cbIncludeDescendants
			_cbIncludeDescendants.AutoSize = true;
			_cbIncludeDescendants.Location = new Point(100, 37);
			_cbIncludeDescendants.Name = "_cbIncludeDescendants";
			_cbIncludeDescendants.Size = new Size(89, 17);
			_cbIncludeDescendants.TabIndex = 54;
			_cbIncludeDescendants.Text = "Descendants";
			_cbIncludeDescendants.UseVisualStyleBackColor = true;
			_cbIncludeDescendants.Visible = false;

			// _cbJobMode
			_cbJobMode.DropDownStyle = ComboBoxStyle.DropDownList;
			_cbJobMode.Location = new Point(101, 34);
			_cbJobMode.Name = "_cbJobMode";
			_cbJobMode.Size = new Size(144, 21);
			_cbJobMode.TabIndex = 53;
			_cbJobMode.Visible = false;

			// _cbWaitForDebug
			_cbWaitForDebug.Anchor = AnchorStyles.Top | AnchorStyles.Right;
			_cbWaitForDebug.AutoSize = true;
			_cbWaitForDebug.Location = new Point(608, 6);
			_cbWaitForDebug.Name = "_cbWaitForDebug";
			_cbWaitForDebug.RightToLeft = RightToLeft.Yes;
			_cbWaitForDebug.Size = new Size(98, 17);
			_cbWaitForDebug.TabIndex = 13;
			_cbWaitForDebug.Text = "Wait for Debug";
			_cbWaitForDebug.UseVisualStyleBackColor = true;

			// _lblProfiling
			_lblProfiling.Anchor = AnchorStyles.Top | AnchorStyles.Right;
			_lblProfiling.AutoSize = true;
			_lblProfiling.Location = new Point(557, 35);
			_lblProfiling.Name = "_lblProfiling";
			_lblProfiling.Size = new Size(69, 13);
			_lblProfiling.TabIndex = 51;
			_lblProfiling.Text = "Profiling level";

			// _cbProfiling
			_cbProfiling.Anchor = AnchorStyles.Top | AnchorStyles.Right;
			_cbProfiling.DropDownStyle = ComboBoxStyle.DropDownList;
			_cbProfiling.FormattingEnabled = true;
			_cbProfiling.Location = new Point(632, 30);
			_cbProfiling.Name = "_cbProfiling";
			_cbProfiling.Size = new Size(74, 21);
			_cbProfiling.TabIndex = 50;

			// _lblLimit
			_lblLimit.AutoSize = true;
			_lblLimit.Location = new Point(0, 40);
			_lblLimit.Name = "_lblLimit";
			_lblLimit.Size = new Size(28, 13);
			_lblLimit.TabIndex = 9;
			_lblLimit.Text = "Limit";

			// _lblKey
			_lblKey.AutoSize = true;
			_lblKey.Location = new Point(0, 6);
			_lblKey.Name = "_lblKey";
			_lblKey.Size = new Size(25, 13);
			_lblKey.TabIndex = 14;
			_lblKey.Text = "Key";

			// _tbKey
			_tbKey.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
			_tbKey.Location = new Point(31, 3);
			_tbKey.Name = "_tbKey";
			_tbKey.Size = new Size(269, 20);
			_tbKey.TabIndex = 15;

			// _tbLimit
			_tbLimit.Location = new Point(31, 35);
			_tbLimit.Name = "_tbLimit";
			_tbLimit.Size = new Size(63, 20);
			_tbLimit.TabIndex = 10;
			_tbLimit.TextAlign = HorizontalAlignment.Right;

			// label2
			label2.Anchor = AnchorStyles.Top | AnchorStyles.Right;
			label2.AutoSize = true;
			label2.Location = new Point(2, 34);
			label2.Name = "label2";
			label2.Size = new Size(84, 13);
			label2.TabIndex = 59;
			label2.Text = "Target Unloader";

			// _cbTargetUnloader
			_cbTargetUnloader.Anchor = AnchorStyles.Top | AnchorStyles.Right;
			_cbTargetUnloader.DropDownStyle = ComboBoxStyle.DropDownList;
			_cbTargetUnloader.Location = new Point(96, 31);
			_cbTargetUnloader.Name = "_cbTargetUnloader";
			_cbTargetUnloader.Size = new Size(149, 21);
			_cbTargetUnloader.TabIndex = 60;

			// _pnlFastTrackExtensions
			_pnlFastTrackExtensions.Anchor = AnchorStyles.Top | AnchorStyles.Right;
			_pnlFastTrackExtensions.Controls.Add(_cbTargetUnloader);
			_pnlFastTrackExtensions.Controls.Add(_cbTargetAuditor);
			_pnlFastTrackExtensions.Controls.Add(label2);
			_pnlFastTrackExtensions.Controls.Add(label1);
			_pnlFastTrackExtensions.Location = new Point(173, 0);
			_pnlFastTrackExtensions.Name = "_pnlFastTrackExtensions";
			_pnlFastTrackExtensions.Size = new Size(247, 54);
			_pnlFastTrackExtensions.TabIndex = 21;

			// EntitySelectionDialog
			AutoScaleDimensions = new SizeF(6F, 13F);
			AutoScaleMode = AutoScaleMode.Font;
			ClientSize = new Size(724, 533);
			Controls.Add(_pnlHost);
			MaximizeBox = false;
			MinimizeBox = false;
			MinimumSize = new Size(640, 420);
			Name = "EntitySelectionDialog";
			StartPosition = FormStartPosition.CenterParent;
			Text = "Select entities";
			_pnlHost.ResumeLayout(false);
			_pnlCriteria.ResumeLayout(false);
			_pnlCriteria.PerformLayout();
			_pnlSingleExtension.ResumeLayout(false);
			_pnlSingleExtension.PerformLayout();
			_pnlFastTrack.ResumeLayout(false);
			_pnlFastTrack.PerformLayout();
			_pnlFastTrackExtensions.ResumeLayout(false);
			_pnlFastTrackExtensions.PerformLayout();
			ResumeLayout(false);
		}
	}
}

/*
 * Collects one server's computer name, description, network name, SQL instance, port and default
 * track path, and saves them through the master model when OK is pressed. The add constructor
 * wires the edit handlers at once. The modify constructor first fills the boxes and snapshot
 * fields, then fills the data source preview, and only then wires the handlers. Every edit re-runs
 * _TextChanged to decide whether OK is enabled, and throttled edits of the four connection boxes
 * re-query the preview. The OK handler chooses create or modify from _serverId and sets
 * DialogResult only on success.
 */
using SelvaVex.Director.AsyncException;
using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace SelvaVex.Director.Client.Admin
{
    /// <summary>
    /// Add/modify dialog for one server. In add mode it creates the server itself on OK; in modify
    /// mode it updates the server with the id passed in.
    /// </summary>
    public class ServerDialog : Form
    {
        /// <summary>
        /// Set only by the internal constructors, and supplies the create, modify and data source
        /// calls. The public constructor alone wires no handlers, so with it OK never becomes
        /// enabled.
        /// </summary>
        private Model.Master _master;

        /// <summary>
        /// Values as loaded in modify mode, used to tell whether anything was edited. In add mode
        /// they stay null.
        /// </summary>
        private string _computerName, _description, _qualifiedName, _instanceName, _port, _defaultTrackPath;
        /// <summary>
        /// Null means add, a value means modify.
        /// </summary>
        private int? _serverId;

        private IContainer components;
        private Panel _pnlHost;
        private CustomControls.TextBoxThrottled _tbComputerName;
        private Button _btOk;
        private Button _btCancel;
        private Label label2;
        private Label label1;
        private TextBox _tbDescription;
        private CustomControls.NumericTextBox _tbPort;
        private Label label4;
        private CustomControls.TextBoxThrottled _tbInstanceName;
        private Label label3;
        private CustomControls.TextBoxThrottled _tbQualifiedName;
        private Label _lblDataSource;
        private Label label6;
        private Label label5;
        private Label label8;
        private Label label7;
        private Label label9;
        private TextBox _tbDefaultTrackPath;
        private Label label10;
        private TextBox _tbError;

        public ServerDialog()
        {
            InitializeComponent();
            Icon = global::SelvaVex.Branding.NorretraGraphics.SelvaVex.Director.Icon;
            // OK stays disabled until _TextChanged finds the required fields filled and something
            // changed.
            _btOk.Enabled = false;
            // OK has no DialogResult of its own, so pressing it, or Enter through AcceptButton,
            // closes the form only when this handler sets DialogResult.
            _btOk.Click += _btOk_Click;
            // Clears the designer's placeholder texts, which are the control names.
            _lblDataSource.Text = string.Empty;
            _tbError.Text = string.Empty;
            ActiveControl = _tbComputerName;
        }

        internal ServerDialog(Model.Master master, bool wireup = true) :
            this()
        {
            _master = master;
            // With wireup false, the caller must call _WireUpHandlers itself after filling the
            // boxes.
            if (wireup)
            {
                _WireUpHandlers();
            }
        }

        /// <summary>
        /// Handlers are wired only after the boxes are filled, so loading does not fire
        /// _TextChanged against half-set snapshot fields. The preview is then computed once by
        /// hand.
        /// </summary>
        internal ServerDialog(Model.Master master, int serverId, string computerName, string description, string qualifiedName, string instanceName, int? port, string defaultTrackPath) :
            this(master, false)
        {
            _serverId = serverId;
            if (computerName != null)
            {
                // The box and the snapshot get the same string, so right after loading no field
                // counts as changed and OK stays disabled.
                _computerName = _tbComputerName.Text = computerName;
            }
            if (description != null)
            {
                _description = _tbDescription.Text = description;
            }
            if (qualifiedName != null)
            {
                _qualifiedName = _tbQualifiedName.Text = qualifiedName;
            }
            if (instanceName != null)
            {
                _instanceName = _tbInstanceName.Text = instanceName;
            }
            if (port != null)
            {
                // Kept as text because _TextChanged compares it with the port box's text; a port
                // of 1433 is stored as "1433".
                _port = _tbPort.Text = port.Value.ToString();
            }
            if (defaultTrackPath != null)
            {
                _defaultTrackPath = _tbDefaultTrackPath.Text = defaultTrackPath;
            }
            _TextChangedThrottled(null, null);
            _WireUpHandlers();
        }

        /// <summary>
        /// An empty box maps to null so optional values are sent as null, not "".
        /// </summary>
        internal string ComputerName
        {
            get => 0 < _tbComputerName.Text.Length ? _tbComputerName.Text : null;
        }

        internal string Description
        {
            // Returned as typed; OK cannot be enabled while it is empty.
            get => _tbDescription.Text;
        }

        internal string QualifiedName
        {
            get => 0 < _tbQualifiedName.Text.Length ? _tbQualifiedName.Text : null;
        }

        internal string InstanceName
        {
            get => 0 < _tbInstanceName.Text.Length ? _tbInstanceName.Text : null;
        }

        internal int? Port
        {
            // Null when the box holds no number.
            get => _tbPort.HasValue ? (int?)_tbPort.Value : null;
        }

        internal string DefaultTrackPath
        {
            get => 0 < _tbDefaultTrackPath.Text.Length ? _tbDefaultTrackPath.Text : null;
        }

        /// <summary>
        /// Only a successful create or modify closes the dialog with OK. ErrorOnServer keeps it
        /// open and shows the message; other exceptions reach the caller.
        /// </summary>
        private void _btOk_Click(object sender, EventArgs e)
        {
            _tbError.Text = string.Empty;
            try
            {
                // Both calls take the property values, so optional boxes left empty are sent as
                // null.
                if (_serverId.HasValue)
                {
                    _master.Server_Modify(_serverId.Value, ComputerName, Description, QualifiedName, InstanceName, Port, DefaultTrackPath);
                }
                else
                {
                    _master.Server_Create(ComputerName, Description, QualifiedName, InstanceName, Port, DefaultTrackPath);
                }
                // Reached only when the call above returned without throwing; setting DialogResult
                // on the modal form closes it.
                DialogResult = DialogResult.OK;
            }
            catch (ErrorOnServer ex)
            {
                // The message stays until the next OK press clears it at the top of this handler.
                _tbError.Text = ex.Message;
                ActiveControl = _tbComputerName;
                _tbComputerName.SelectAll();
            }
        }

        /// <summary>
        /// Fetched once for all dialogs; _TextChanged rejects a track path that holds any of these
        /// characters.
        /// </summary>
        private static char[] _invalidChars = Path.GetInvalidPathChars();

        /// <summary>
        /// Only the four boxes that feed the data source preview get the throttled handler;
        /// description and track path do not affect it.
        /// </summary>
        private void _WireUpHandlers()
        {
            // Every box, required or optional, re-evaluates OK, because an edit to an optional box
            // alone can make the form count as changed.
            _tbComputerName.TextChanged += _TextChanged;
            _tbDescription.TextChanged += _TextChanged;
            _tbQualifiedName.TextChanged += _TextChanged;
            _tbInstanceName.TextChanged += _TextChanged;
            _tbPort.TextChanged += _TextChanged;
            _tbDefaultTrackPath.TextChanged += _TextChanged;
            _tbComputerName.TextChangedThrottled += _TextChangedThrottled;
            _tbQualifiedName.TextChangedThrottled += _TextChangedThrottled;
            _tbInstanceName.TextChangedThrottled += _TextChangedThrottled;
            _tbPort.TextChangedThrottled += _TextChangedThrottled;
        }

        /// <summary>
        /// In add mode every snapshot is null, so the change test passes as soon as computer name,
        /// description and track path hold text. In modify mode, loading "A" as the computer name
        /// and typing "AB" enables OK.
        /// </summary>
        private void _TextChanged(object sender, EventArgs e)
        {
            // The track path is checked only for invalid characters, not for existence. In modify
            // mode, re-entering the loaded values disables OK again; an optional value loaded as
            // null counts as an empty box.
            _btOk.Enabled = 0 < _tbComputerName.Text.Length && 0 < _tbDescription.Text.Length && 0 < _tbDefaultTrackPath.Text.Length && _tbDefaultTrackPath.Text.IndexOfAny(_invalidChars) < 0 && (
                !string.Equals(_computerName, _tbComputerName.Text) ||
                !string.Equals(_description, _tbDescription.Text) ||
                !string.Equals(_qualifiedName ?? string.Empty, _tbQualifiedName.Text) ||
                !string.Equals(_instanceName ?? string.Empty, _tbInstanceName.Text) ||
                !string.Equals(_port ?? string.Empty, _tbPort.Text) ||
                !string.Equals(_defaultTrackPath, _tbDefaultTrackPath.Text)
            );
        }

        private void _TextChangedThrottled(object sender, EventArgs e)
        {
            // Built from the current property values, so empty boxes pass as null; the returned
            // string replaces the label text.
            _lblDataSource.Text = _master.Server_GetDataSource(ComputerName, QualifiedName, InstanceName, Port);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Inside the panel, the tab order runs Cancel (9), computer name (10), description (20),
        /// track path (30), network name (40), instance (50), port (60) and OK (100). The red "*"
        /// labels mark the three boxes that _TextChanged requires.
        /// </summary>
        private void InitializeComponent()
        {
            _pnlHost = new Panel();
            _tbError = new TextBox();
            label9 = new Label();
            _tbDefaultTrackPath = new TextBox();
            label10 = new Label();
            label8 = new Label();
            label7 = new Label();
            _lblDataSource = new Label();
            label6 = new Label();
            label5 = new Label();
            _tbPort = new CustomControls.NumericTextBox();
            label4 = new Label();
            _tbInstanceName = new CustomControls.TextBoxThrottled();
            label3 = new Label();
            _tbQualifiedName = new CustomControls.TextBoxThrottled();
            _tbDescription = new TextBox();
            label2 = new Label();
            label1 = new Label();
            _tbComputerName = new CustomControls.TextBoxThrottled();
            _btOk = new Button();
            _btCancel = new Button();
            _pnlHost.SuspendLayout();
            SuspendLayout();
            //
            // _pnlHost
            //
            _pnlHost.Controls.Add(_tbError);
            _pnlHost.Controls.Add(label9);
            _pnlHost.Controls.Add(_tbDefaultTrackPath);
            _pnlHost.Controls.Add(label10);
            _pnlHost.Controls.Add(label8);
            _pnlHost.Controls.Add(label7);
            _pnlHost.Controls.Add(_lblDataSource);
            _pnlHost.Controls.Add(label6);
            _pnlHost.Controls.Add(label5);
            _pnlHost.Controls.Add(_tbPort);
            _pnlHost.Controls.Add(label4);
            _pnlHost.Controls.Add(_tbInstanceName);
            _pnlHost.Controls.Add(label3);
            _pnlHost.Controls.Add(_tbQualifiedName);
            _pnlHost.Controls.Add(_tbDescription);
            _pnlHost.Controls.Add(label2);
            _pnlHost.Controls.Add(label1);
            _pnlHost.Controls.Add(_tbComputerName);
            _pnlHost.Controls.Add(_btOk);
            _pnlHost.Controls.Add(_btCancel);
            _pnlHost.Dock = DockStyle.Fill;
            _pnlHost.Location = new Point(0, 0);
            _pnlHost.Margin = new Padding(1);
            _pnlHost.Name = "_pnlHost";
            _pnlHost.Size = new Size(343, 273);
            _pnlHost.TabIndex = 0;
            //
            // _tbError
            //
            _tbError.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            _tbError.BackColor = SystemColors.Control;
            _tbError.BorderStyle = BorderStyle.None;
            _tbError.ForeColor = Color.Red;
            _tbError.Location = new Point(12, 204);
            _tbError.Multiline = true;
            _tbError.Name = "_tbError";
            _tbError.ReadOnly = true;
            _tbError.Size = new Size(314, 28);
            _tbError.TabIndex = 101;
            _tbError.TabStop = false;
            _tbError.Text = "_tbError";
            //
            // label9
            //
            label9.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            label9.AutoSize = true;
            label9.ForeColor = Color.Red;
            label9.Location = new Point(328, 67);
            label9.Margin = new Padding(2, 0, 2, 0);
            label9.Name = "label9";
            label9.Size = new Size(12, 15);
            label9.TabIndex = 35;
            label9.Text = "*";
            //
            // _tbDefaultTrackPath
            //
            _tbDefaultTrackPath.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            _tbDefaultTrackPath.Location = new Point(106, 63);
            _tbDefaultTrackPath.Name = "_tbDefaultTrackPath";
            _tbDefaultTrackPath.Size = new Size(220, 20);
            _tbDefaultTrackPath.TabIndex = 30;
            //
            // label10
            //
            label10.AutoSize = true;
            label10.Location = new Point(10, 65);
            label10.Margin = new Padding(2, 0, 2, 0);
            label10.Name = "label10";
            label10.Size = new Size(102, 15);
            label10.TabIndex = 33;
            label10.Text = "Default track path";
            //
            // label8
            //
            label8.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            label8.AutoSize = true;
            label8.ForeColor = Color.Red;
            label8.Location = new Point(226, 15);
            label8.Margin = new Padding(2, 0, 2, 0);
            label8.Name = "label8";
            label8.Size = new Size(12, 15);
            label8.TabIndex = 32;
            label8.Text = "*";
            //
            // label7
            //
            label7.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            label7.AutoSize = true;
            label7.ForeColor = Color.Red;
            label7.Location = new Point(328, 42);
            label7.Margin = new Padding(2, 0, 2, 0);
            label7.Name = "label7";
            label7.Size = new Size(12, 15);
            label7.TabIndex = 31;
            label7.Text = "*";
            //
            // _lblDataSource
            //
            _lblDataSource.AutoSize = true;
            _lblDataSource.Location = new Point(103, 176);
            _lblDataSource.Margin = new Padding(2, 0, 2, 0);
            _lblDataSource.Name = "_lblDataSource";
            _lblDataSource.Size = new Size(92, 15);
            _lblDataSource.TabIndex = 30;
            _lblDataSource.Text = "_lblDataSource";
            //
            // label6
            //
            label6.AutoSize = true;
            label6.Location = new Point(10, 176);
            label6.Margin = new Padding(2, 0, 2, 0);
            label6.Name = "label6";
            label6.Size = new Size(75, 15);
            label6.TabIndex = 29;
            label6.Text = "DataSource:";
            //
            // label5
            //
            label5.AutoSize = true;
            label5.Location = new Point(10, 149);
            label5.Margin = new Padding(2, 0, 2, 0);
            label5.Name = "label5";
            label5.Size = new Size(50, 15);
            label5.TabIndex = 27;
            label5.Text = "Sql Port";
            //
            // _tbPort
            //
            _tbPort.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            _tbPort.Location = new Point(106, 147);
            _tbPort.Name = "_tbPort";
            _tbPort.Size = new Size(54, 20);
            _tbPort.TabIndex = 60;
            _tbPort.TextAlign = HorizontalAlignment.Right;
            //
            // label4
            //
            label4.AutoSize = true;
            label4.Location = new Point(10, 120);
            label4.Margin = new Padding(2, 0, 2, 0);
            label4.Name = "label4";
            label4.Size = new Size(74, 15);
            label4.TabIndex = 24;
            label4.Text = "Sql Instance";
            //
            // _tbInstanceName
            //
            _tbInstanceName.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            _tbInstanceName.Location = new Point(106, 118);
            _tbInstanceName.Name = "_tbInstanceName";
            _tbInstanceName.Size = new Size(120, 20);
            _tbInstanceName.TabIndex = 50;
            //
            // label3
            //
            label3.AutoSize = true;
            label3.Location = new Point(10, 92);
            label3.Margin = new Padding(2, 0, 2, 0);
            label3.Name = "label3";
            label3.Size = new Size(89, 15);
            label3.TabIndex = 21;
            label3.Text = "Network Name";
            //
            // _tbQualifiedName
            //
            _tbQualifiedName.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            _tbQualifiedName.Location = new Point(106, 90);
            _tbQualifiedName.Name = "_tbQualifiedName";
            _tbQualifiedName.Size = new Size(212, 20);
            _tbQualifiedName.TabIndex = 40;
            //
            // _tbDescription
            //
            _tbDescription.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            _tbDescription.Location = new Point(106, 38);
            _tbDescription.Name = "_tbDescription";
            _tbDescription.Size = new Size(220, 20);
            _tbDescription.TabIndex = 20;
            //
            // label2
            //
            label2.AutoSize = true;
            label2.Location = new Point(10, 40);
            label2.Margin = new Padding(2, 0, 2, 0);
            label2.Name = "label2";
            label2.Size = new Size(69, 15);
            label2.TabIndex = 17;
            label2.Text = "Description";
            //
            // label1
            //
            label1.AutoSize = true;
            label1.Location = new Point(10, 13);
            label1.Margin = new Padding(2, 0, 2, 0);
            label1.Name = "label1";
            label1.Size = new Size(98, 15);
            label1.TabIndex = 16;
            label1.Text = "Computer Name";
            //
            // _tbComputerName
            //
            _tbComputerName.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            _tbComputerName.Location = new Point(106, 11);
            _tbComputerName.Name = "_tbComputerName";
            _tbComputerName.Size = new Size(120, 20);
            _tbComputerName.TabIndex = 10;
            //
            // _btOk
            //
            _btOk.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            _btOk.Location = new Point(175, 238);
            _btOk.Name = "_btOk";
            _btOk.Size = new Size(75, 23);
            _btOk.TabIndex = 100;
            _btOk.Text = "Ok";
            _btOk.UseVisualStyleBackColor = true;
            //
            // _btCancel
            //
            _btCancel.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            _btCancel.DialogResult = DialogResult.Cancel;
            _btCancel.Location = new Point(256, 238);
            _btCancel.Name = "_btCancel";
            _btCancel.Size = new Size(75, 23);
            _btCancel.TabIndex = 9;
            _btCancel.Text = "Cancel";
            _btCancel.UseVisualStyleBackColor = true;
            //
            // ServerDialog
            //
            AcceptButton = _btOk;
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            CancelButton = _btCancel;
            ClientSize = new Size(343, 273);
            Controls.Add(_pnlHost);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "ServerDialog";
            ShowIcon = false;
            StartPosition = FormStartPosition.CenterParent;
            Text = "ServerDialog";
            _pnlHost.ResumeLayout(false);
            _pnlHost.PerformLayout();
            ResumeLayout(false);
        }
    }
}

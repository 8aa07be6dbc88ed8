/*
 * User control that lists run parameters for one project side in a grid and lets the user edit
 * them one at a time, or save and restore them as an XML file. The grid is filled from
 * Track.Runparameter_List on Load and on Refresh. Every change goes through Track.Runparameter_Set
 * and is followed by a reload, so the grid shows the reloaded list rather than local edits.
 * DomainAccessChanged gates editing: admin access adds double-click editing and shows the Edit,
 * Load and Save buttons. Save writes the grid rows under a Parameters element tagged with the
 * project type, and Load accepts only such a file for the same type.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using System.Xml;
using SelvaVex.Director.Client.Core;
using SelvaVex.Director.Client.CustomControls;
using SelvaVex.Director.Client.Model;
using SelvaVex.Director.Client.Model.TrackProxy;
using SelvaVex.Director.Common;
using SelvaVex.Director.Public;
using Message = SelvaVex.Director.Client.CustomControls.Message;

namespace SelvaVex.Director.Client.Track.Common
{
    /// <summary>
    ///     Track application for managing project parameters
    /// </summary>
    internal class RunParametersPanel : TrackPanelBase
    {
        /// <summary>
        /// Ctor
        /// </summary>
        public RunParametersPanel()
        {
            InitializeComponent();
            _buttonLoad.Click += this._buttonLoad_Click;
            _buttonSave.Click += this._buttonSave_Click;
            _btEdit.Click += this._Edit;
            // Edit is enabled only while a row is selected; _Edit also checks for an empty
            // selection, because a double-click can arrive without one.
            _dataGridViewConstants.SelectionChanged += (sender, e) =>
            {
                _btEdit.Enabled = 0 < _dataGridViewConstants.SelectedRows.Count;
            };

            // The list is fetched on Load rather than in the constructor, and the fetch is skipped
            // in design mode so the designer does not call Track.
            Load += (sender, e) =>
            {
                if (!DesignMode)
                    _RefreshList();
            };
        }

        #region Implementation of DomainAccessChanged
        /// <summary>
        /// Maintain control access
        /// </summary>
        protected override void DomainAccessChanged(Domain domain)
        {
            // Admin access subscribes double-click editing and shows the button panel; otherwise
            // the handler is removed and the panel is hidden.
            if (domain.CheckAccess(DirectorPermission.Admin))
            {
                _dataGridViewConstants.DoubleClick += this._Edit;
                _panelExecute.Visible = true;
            }
            else
            {
                _dataGridViewConstants.DoubleClick -= this._Edit;
                _panelExecute.Visible = false;
            }
        }
        #endregion

        private void _RefreshList()
        {
            // Any Parameter other than exactly "Source" is queried as "Target"; for example, a
            // lower-case "source" lists Target parameters.
            var projType = string.Equals("Source", Parameter) ? "Source" : "Target";
            DatagridHelper.RefreshList(_dataGridViewConstants, Track.Runparameter_List(projType).RunParameter, null);
        }

        private void _buttonRefresh_Click(object sender, EventArgs e)
        {
            this._RefreshList();
        }

        private void _Edit(object sender, EventArgs e)
        {
            if (_dataGridViewConstants.SelectedRows.Count == 0)
            {
                return;
            }

            // Only the first selected row is edited, and the grid uses full-row selection.
            var row = _dataGridViewConstants.SelectedRows[0].GetTypedRow<RunparameterDataSet.RunParameterRow>();

            using (var editForm = new RunParameterEditForm(row.Name, row.Value, row.DataTypeXml, row.Description))
            {
                // Only an OK result writes the value, which the dialog has already checked against
                // the parameter's data type; the list is then reloaded to show the stored value.
                if (DialogResult.OK == editForm.ShowDialog())
                {
                    Track.Runparameter_Set(row.ProjectID, row.ItemID, editForm.ConstantValue);
                    this._RefreshList();
                }
            }
        }

        private void _buttonSave_Click(object sender, EventArgs e)
        {
            using (var saveDlg = new SaveFileDialog())
            {
                // Both dialogs start from the same suggested name, so a file saved under the
                // default name is offered again by Load.
                saveDlg.FileName = _GetCleanFileName();
                saveDlg.OverwritePrompt = true;
                saveDlg.SupportMultiDottedExtensions = true;
                saveDlg.DereferenceLinks = true;
                if (DialogResult.OK == saveDlg.ShowDialog())
                {
                    _Save(saveDlg.FileName);
                }
            }
        }

        private void _buttonLoad_Click(object sender, EventArgs e)
        {
            using (var openDlg = new OpenFileDialog())
            {
                openDlg.FileName = _GetCleanFileName();
                openDlg.CheckFileExists = true;
                openDlg.SupportMultiDottedExtensions = true;
                openDlg.DereferenceLinks = true;
                if (DialogResult.OK == openDlg.ShowDialog())
                {
                    _Load(openDlg.FileName);
                }
            }
        }

        /// <summary>
        /// Replaces each character that Path reports as invalid in a file name with an underscore.
        /// For example, project "A/B" with Parameter "Target" gives "Parameters A_B.Target.xml".
        /// </summary>
        private string _GetCleanFileName()
        {
            var name = Track.Project.ProjectName;
            var invalids = Path.GetInvalidFileNameChars();
            foreach (var c in invalids)
            {
                name = name.Replace(c, '_');
            }
            return $"Parameters {name}.{Parameter}.xml";
        }

        private void _Load(string fileName)
        {
            try
            {
                var doc = new XmlDocument();
                doc.Load(fileName);

                var root = doc.DocumentElement;
                // The element name comparison is case-sensitive, and any other root is rejected
                // before any value is written.
                if (!root.Name.Equals("Parameters"))
                {
                    Message.Show(true, "File is not recognized as saved Parameters", default(Size));
                    return;
                }
                string projType = root.GetAttribute("projectType");
                // The projectType attribute must equal Parameter exactly, so a file saved from the
                // other project side is refused with its type named.
                if (!projType.Equals(Parameter))
                {
                    Message.Show(true, $"File contains Parameters for {projType}", default(Size));
                    return;
                }

                // Maps each element's id attribute to its text. A repeated id makes Add throw,
                // which the catch below reports before any value has been set.
                var itemValues = new Dictionary<string, string>();
                foreach (var x in root.ChildNodes)
                {
                    if (x is XmlElement paramNode)
                    {
                        itemValues.Add(paramNode.GetAttribute("id"), paramNode.InnerText);
                    }
                }
                // Values are applied only to rows currently in the grid, matched by
                // ItemID.ToString(), the same form _Save writes to the id attribute. File entries
                // without a matching row, and rows without an entry, are left unchanged.
                foreach (var row in _dataGridViewConstants.GetTypedRows<RunparameterDataSet.RunParameterRow>())
                {
                    var keyGuid = row.ItemID;
                    if (itemValues.ContainsKey(keyGuid.ToString()))
                    {
                        Track.Runparameter_Set(row.ProjectID, row.ItemID, itemValues[keyGuid.ToString()]);
                    }
                }

                // The list is reloaded once, after all values are set, rather than once per row.
                _RefreshList();
                Message.Show("Parameters loaded", null, ScrollBars.None, default(Size));
            }
            catch (Exception ex)
            {
                // Any failure, from reading the file to a Track call, is reported here, and values
                // already set before the failure stay set.
                Message.Show(ex);
            }
        }

        private void _Save(string fileName)
        {
            try
            {
                var doc = new XmlDocument();
                // XmlDocument.Save writes the file in the encoding named by this declaration.
                doc.AppendChild(doc.CreateXmlDeclaration("1.0", "iso-8859-1", "yes"));
                var root = doc.AppendChild(doc.CreateElement("Parameters")) as XmlElement;
                root.SetAttribute("projectType", Parameter);
                // Writes every grid row in grid order with its id, name and value; the description
                // and data type are not saved.
                foreach (DataGridViewRow row in _dataGridViewConstants.Rows)
                {
                    // Grid rows are bound through the BindingSource to DataRowView items, so the
                    // typed row is reached through DataRowView.Row.
                    var item = (row.DataBoundItem as DataRowView).Row as RunparameterDataSet.RunParameterRow;

                    var constantElement = root.AppendChild(doc.CreateElement("Parameter")) as XmlElement;
                    constantElement.SetAttribute("id", item.ItemID.ToString());
                    constantElement.SetAttribute("name", item.Name);
                    constantElement.InnerText = item.Value;
                }

                doc.Save(fileName);
                Message.Show("Parameters saved", null, ScrollBars.None, default(Size));
            }
            catch (Exception ex)
            {
                Message.Show(ex);
            }
        }

        #region Form Designer generated code

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            var dataGridViewCellStyle1 = new DataGridViewCellStyle();
            this._dataGridViewConstants = new System.Windows.Forms.DataGridView();
            this._columnProjectType = new DataGridViewTextBoxColumn();
            this._columnName = new DataGridViewTextBoxColumn();
            this._columnValue = new DataGridViewTextBoxColumn();
            this._columnDescription = new DataGridViewTextBoxColumn();
            this._bs = new BindingSource(this.components);
            this._buttonRefresh = new System.Windows.Forms.Button();
            this._panelExecute = new Panel();
            this._buttonSave = new Button();
            this._buttonLoad = new Button();
            this._btEdit = new Button();
            ((System.ComponentModel.ISupportInitialize)(this._dataGridViewConstants)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._bs)).BeginInit();
            this._panelExecute.SuspendLayout();
            this.SuspendLayout();
            // 
            // _dataGridViewConstants
            // 
            this._dataGridViewConstants.AllowUserToAddRows = false;
            this._dataGridViewConstants.AllowUserToDeleteRows = false;
            this._dataGridViewConstants.AllowUserToResizeColumns = false;
            this._dataGridViewConstants.AllowUserToResizeRows = false;
            dataGridViewCellStyle1.BackColor = System.Drawing.Color.Silver;
            this._dataGridViewConstants.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle1;
            this._dataGridViewConstants.Anchor = (System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right));
            this._dataGridViewConstants.AutoGenerateColumns = false;
            this._dataGridViewConstants.Columns.AddRange(this._columnProjectType, this._columnName, this._columnValue, this._columnDescription);
            this._dataGridViewConstants.DataSource = this._bs;
            this._dataGridViewConstants.Location = new System.Drawing.Point(3, 3);
            this._dataGridViewConstants.Name = "_dataGridViewConstants";
            this._dataGridViewConstants.ReadOnly = true;
            this._dataGridViewConstants.RowHeadersVisible = false;
            this._dataGridViewConstants.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this._dataGridViewConstants.Size = new System.Drawing.Size(640, 477);
            this._dataGridViewConstants.TabIndex = 1;
            // 
            // _columnProjectType
            // 
            this._columnProjectType.DataPropertyName = "ProjectType";
            this._columnProjectType.HeaderText = "Project";
            this._columnProjectType.Name = "_columnProjectType";
            this._columnProjectType.ReadOnly = true;
            // 
            // _columnName
            // 
            this._columnName.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            this._columnName.DataPropertyName = "Name";
            this._columnName.HeaderText = "Name";
            this._columnName.Name = "_columnName";
            this._columnName.ReadOnly = true;
            this._columnName.Width = 60;
            // 
            // _columnValue
            // 
            this._columnValue.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            this._columnValue.DataPropertyName = "Value";
            this._columnValue.HeaderText = "Value";
            this._columnValue.Name = "_columnValue";
            this._columnValue.ReadOnly = true;
            this._columnValue.Width = 59;
            // 
            // _columnDescription
            // 
            this._columnDescription.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this._columnDescription.DataPropertyName = "Description";
            this._columnDescription.HeaderText = "Description";
            this._columnDescription.Name = "_columnDescription";
            this._columnDescription.ReadOnly = true;
            // 
            // _bs
            // 
            this._bs.DataSource = typeof(RunparameterDataSet.RunParameterRow);
            // 
            // _buttonRefresh
            // 
            this._buttonRefresh.Anchor = (System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right));
            this._buttonRefresh.Location = new System.Drawing.Point(568, 486);
            this._buttonRefresh.Name = "_buttonRefresh";
            this._buttonRefresh.Size = new System.Drawing.Size(75, 23);
            this._buttonRefresh.TabIndex = 2;
            this._buttonRefresh.Text = "Refresh";
            this._buttonRefresh.UseVisualStyleBackColor = true;
            this._buttonRefresh.Click += new System.EventHandler(this._buttonRefresh_Click);
            // 
            // _panelExecute
            // 
            this._panelExecute.Anchor = (System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right));
            this._panelExecute.Controls.Add(this._btEdit);
            this._panelExecute.Controls.Add(this._buttonSave);
            this._panelExecute.Controls.Add(this._buttonLoad);
            this._panelExecute.Location = new System.Drawing.Point(3, 486);
            this._panelExecute.Name = "_panelExecute";
            this._panelExecute.Size = new System.Drawing.Size(559, 23);
            this._panelExecute.TabIndex = 3;
            // 
            // _buttonSave
            // 
            this._buttonSave.Location = new System.Drawing.Point(162, 0);
            this._buttonSave.Name = "_buttonSave";
            this._buttonSave.Size = new System.Drawing.Size(75, 23);
            this._buttonSave.TabIndex = 1;
            this._buttonSave.Text = "Save...";
            this._buttonSave.UseVisualStyleBackColor = true;
            // 
            // _buttonLoad
            // 
            this._buttonLoad.Location = new System.Drawing.Point(81, 0);
            this._buttonLoad.Name = "_buttonLoad";
            this._buttonLoad.Size = new System.Drawing.Size(75, 23);
            this._buttonLoad.TabIndex = 0;
            this._buttonLoad.Text = "Load...";
            this._buttonLoad.UseVisualStyleBackColor = true;
            // 
            // _btEdit
            // 
            this._btEdit.Location = new System.Drawing.Point(0, 0);
            this._btEdit.Name = "_btEdit";
            this._btEdit.Size = new System.Drawing.Size(75, 23);
            this._btEdit.TabIndex = 2;
            this._btEdit.Text = "Edit...";
            this._btEdit.UseVisualStyleBackColor = true;
            // 
            // RunParametersPanel
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this._panelExecute);
            this.Controls.Add(this._buttonRefresh);
            this.Controls.Add(this._dataGridViewConstants);
            this.Name = "RunParametersPanel";
            this.Size = new System.Drawing.Size(646, 512);
            ((System.ComponentModel.ISupportInitialize)(this._dataGridViewConstants)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._bs)).EndInit();
            this._panelExecute.ResumeLayout(false);
            this.ResumeLayout(false);
        }
        #endregion

        /// <summary>
        ///     Container for components
        /// </summary>
        private System.ComponentModel.IContainer components;

        /// <summary>
        ///     Grid for displaying project parameters
        /// </summary>
        private System.Windows.Forms.DataGridView _dataGridViewConstants;

        /// <summary>
        ///     Button to manually refresh parameter list
        /// </summary>
        private System.Windows.Forms.Button _buttonRefresh;
        /// <summary>
        /// Holds the Edit, Load and Save buttons, which DomainAccessChanged shows or hides
        /// together.
        /// </summary>
        private System.Windows.Forms.Panel _panelExecute;
        private System.Windows.Forms.Button _buttonSave;
        private System.Windows.Forms.Button _buttonLoad;
        private System.Windows.Forms.BindingSource _bs;
        private DataGridViewTextBoxColumn _columnProjectType;
        private DataGridViewTextBoxColumn _columnName;
        private DataGridViewTextBoxColumn _columnValue;
        private DataGridViewTextBoxColumn _columnDescription;
        private Button _btEdit;
    }
}

/*
 * Exports one run's errors: the user picks Merge or Create New, clicks Export, and the control
 * raises DataSetRequested so the host supplies project type, name and data set. It then asks for a
 * file and builds an ExcelProcessor, either by opening that file or from the template. It backs up
 * any existing target, merges the data set into the worksheet named by the project type and saves
 * over the target. Failures after the file dialog are shown to the user, not thrown to the host.
 */
using System;
using System.Windows.Forms;
using System.Data;
using System.IO;
using SelvaVex.Director.Client.Properties;
using SelvaVex.Director.Client.CustomControls;
using SelvaVex.Director.Client.Model.TrackProxy;
using Message = SelvaVex.Director.Client.CustomControls.Message;

namespace SelvaVex.Director.Client.Track.ErrorList
{
    /// <summary>
    /// Button and mode selector that export a run's errors to a new or merged SpreadsheetML file.
    /// </summary>
    public class ExportControl : UserControl
    {
        /// <summary>
        /// These strings are the combo items, and the selection is compared to them by value to
        /// choose the dialog and how the processor is built.
        /// </summary>
        const string _modeMerge = "Merge";
        const string _modeNew = "Create New";

        private System.ComponentModel.IContainer components;
        Button _buttonExport;
        ComboBox _comboBoxMode;

        public ExportControl()
        {
            InitializeComponent();

            _comboBoxMode.Items.Add(_modeMerge);
            _comboBoxMode.Items.Add(_modeNew);

            _buttonExport.Click += new EventHandler(_buttonExport_Click);
            // Stays disabled until a mode is picked, so SelectedItem is never null when exporting.
            _buttonExport.Enabled = false;

            _comboBoxMode.SelectedIndexChanged += new EventHandler(_comboBoxMode_SelectedIndexChanged);
        }

        /// <summary>
        /// Raised synchronously on every Export click, before any file dialog opens.
        /// </summary>
        public event EventHandler<DataSetRequestEventArgs> DataSetRequested;

        void _comboBoxMode_SelectedIndexChanged(object sender, EventArgs e)
        {
            _buttonExport.Enabled = true;
        }

        void _buttonExport_Click(object sender, EventArgs e)
        {
            // With no subscriber nothing is exported. The handler must fill ProjectType,
            // ProjectName and DataSet in args.
            if (null == DataSetRequested)
                return;

            DataSetRequestEventArgs args = new DataSetRequestEventArgs();
            // The args are read only after the handler returns; ProjectType names a worksheet that
            // must already exist in the workbook.
            DataSetRequested(this, args);
            
            string mode = _comboBoxMode.SelectedItem as string;
            FileDialog fileDialog;
            if (mode == _modeMerge)
            {
                // Merge needs an existing file, since OpenExisting reads it and rejects it without
                // the token property.
                fileDialog = new OpenFileDialog() { CheckFileExists = true, Multiselect = false };
            }
            else
            {
                // Create New asks before replacing a file; the backup step below still copies it
                // first.
                fileDialog = new SaveFileDialog() { OverwritePrompt = true };
            }
            fileDialog.DereferenceLinks = true;
            fileDialog.CheckPathExists = true;
            fileDialog.SupportMultiDottedExtensions = true;
            fileDialog.Filter = "Excel XML Spreadsheets (*.xml)|*.xml";
            // Starts at the file of the last successful export.
            fileDialog.FileName = Settings.Default.ErrorExportFile;

            // Cancelling returns before any file is read or written.
            if (DialogResult.OK != fileDialog.ShowDialog())
                return;

            try
            {
                ExcelProcessor processor;

                string targetFilename = fileDialog.FileName;
                if (mode == _modeMerge)
                {
                    processor = ExcelProcessor.OpenExisting(targetFilename);
                }
                else
                {
                    // ProjectName is used only here, as the new workbook's subject.
                    processor = ExcelProcessor.CreateNew(args.ProjectName);
                }

                // The target is copied before it is overwritten, and existing backups are kept:
                // report.xml.bak first, then report.xml.bak.1, .bak.2 and so on. In merge mode the
                // file has already been read by now.
                if (File.Exists(targetFilename))
                {
                    int i = 0;
                    string backup = targetFilename + ".bak";

                    // Example: with report.xml.bak and report.xml.bak.1 present, i goes to 1 and
                    // then 2, stopping at report.xml.bak.2.
                    while (File.Exists(backup))
                        backup = string.Format("{0}.{1}.{2}", targetFilename, "bak", ++i);

                    // The loop stopped at a name that did not exist, so no earlier backup is
                    // replaced.
                    File.Copy(fileDialog.FileName, backup, true);
                }

                // A DataSet that is not an EventListDataSet becomes null and Merge fails; every
                // failure lands in the catch below.
                processor.Merge(args.ProjectType, args.DataSet as EventListDataSet).Save(targetFilename);

                // Stored only after the save succeeded.
                Settings.Default.ErrorExportFile = targetFilename;
                Settings.Default.Save();

                MessageBox.Show("Errors succesfully exported", "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            catch (Exception exc)
            {
                // The backup is made before merging, so a failed merge or save still leaves a new
                // .bak file while the target stays as it was.
                Message.Show(exc);
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this._buttonExport = new System.Windows.Forms.Button();
            this._comboBoxMode = new System.Windows.Forms.ComboBox();
            this.SuspendLayout();
            // 
            // _buttonExport
            // 
            this._buttonExport.Location = new System.Drawing.Point(0, 0);
            this._buttonExport.Name = "_buttonExport";
            this._buttonExport.Size = new System.Drawing.Size(75, 23);
            this._buttonExport.TabIndex = 0;
            this._buttonExport.Text = "Export...";
            this._buttonExport.UseVisualStyleBackColor = true;

            this._comboBoxMode.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this._comboBoxMode.DropDownStyle = ComboBoxStyle.DropDownList;
            this._comboBoxMode.FormattingEnabled = true;
            this._comboBoxMode.Location = new System.Drawing.Point(81, 1);
            this._comboBoxMode.Name = "_comboBoxMode";
            this._comboBoxMode.Size = new System.Drawing.Size(121, 21);
            this._comboBoxMode.TabIndex = 1;
            // 
            // ExportControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this._comboBoxMode);
            this.Controls.Add(this._buttonExport);
            this.Name = "ExportControl";
            this.Size = new System.Drawing.Size(204, 23);
            this.ResumeLayout(false);

        }

        /// <summary>
        /// Plain public fields that a DataSetRequested handler fills; DataSet has to be an
        /// EventListDataSet for Merge to work.
        /// </summary>
        public class DataSetRequestEventArgs : EventArgs
        {
            public string ProjectType;
            public string ProjectName;
            public DataSet DataSet;
        }
    }
}

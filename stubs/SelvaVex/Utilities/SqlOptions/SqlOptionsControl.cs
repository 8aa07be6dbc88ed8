// Stand-in for the maker's SelvaVex.Utilities library: edits the options of a SQL Server connection-string format, leaving out the properties the caller manages.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data.Common;
using System.Data.SqlClient;
using System.Linq;
using System.Windows.Forms;

namespace SelvaVex.Utilities.SqlOptions
{
    public class SqlOptionsControl : UserControl
    {
        private readonly TextBox _tbOptions;

        public SqlOptionsControl()
        {
            _tbOptions = new TextBox { Multiline = true, ScrollBars = ScrollBars.Vertical, Dock = DockStyle.Fill };
            _tbOptions.TextChanged += (sender, e) => { Changed?.Invoke(); };
            Controls.Add(_tbOptions);
        }

        public event Action Changed;

        /// <summary>
        /// Connection string keywords that must not appear in the format, e.g. "Data Source".
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public List<string> ManagedProperties { get; } = new List<string>();

        public string CsFormat
        {
            get { return _tbOptions.Text; }
            set { _tbOptions.Text = value; }
        }

        public bool HasContent
        {
            get { return 0 < _tbOptions.Text.Trim().Length; }
        }

        /// <summary>
        /// True when the format is a valid SQL Server connection string without managed
        /// properties; else tells the user why and returns false.
        /// </summary>
        public bool ValidateCsFormat()
        {
            string error;
            try
            {
                var normalized = new SqlConnectionStringBuilder(CsFormat).ConnectionString;
                var managed = new DbConnectionStringBuilder { ConnectionString = normalized }.Keys.Cast<string>()
                    .Where(k => ManagedProperties.Contains(k, StringComparer.OrdinalIgnoreCase)).ToList();
                if (0 == managed.Count)
                {
                    return true;
                }
                error = "These properties are set by the program and can't be given here: " + string.Join(", ", managed);
            }
            catch (ArgumentException ex)
            {
                error = ex.Message;
            }
            MessageBox.Show(error, "Connection options", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            return false;
        }
    }
}

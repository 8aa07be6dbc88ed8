/*
 * Wraps a single-line text box with a button that edits the same text in a modal multiline dialog,
 * and copies the text back only on OK. Each text change raises ValueChanged, whether typed or
 * coming from the dialog.
 */
using System;
using System.Windows.Forms;

namespace SelvaVex.Director.Client.Track.Common.Extensions
{
	public partial class ExpandableEditor : UserControl
	{
		public event EventHandler ValueChanged;

		public ExpandableEditor()
		{
			InitializeComponent();

			_tbValue.TextChanged += (sender, e) =>
			{
				if (ValueChanged != null)
					ValueChanged(this, EventArgs.Empty);
			};

			_btExpand.Click += (sender, e) =>
			{
				using (var ee = new ExtendedEditor())
				{
					ee.Value = _tbValue.Text;
					ee.MaxLength = MaxLength;
					if (DialogResult.OK == ee.ShowDialog())
						_tbValue.Text = ee.Value;
					// Runs after OK or cancel alike: focus returns to the box with the caret at
					// its start.
					ActiveControl = _tbValue;
					_tbValue.SelectionStart = 0;
					_tbValue.SelectionLength = 0;
				}
			};
		}

		public int MaxLength
		{
			get { return _tbValue.MaxLength; }
			set { _tbValue.MaxLength = value; }
		}

		public string Value
		{
			get { return _tbValue.Text; }
			set { _tbValue.Text = value ?? string.Empty; }
		}
	}
}

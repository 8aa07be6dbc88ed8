/*
 * Shows a dialog for creating or editing one extension usage: the user picks an extension of a
 * single type, names the usage and fills in that extension's parameters. Choosing an extension
 * rebuilds a grid of labels and editors from the extension's parameter XML. Each editor's change,
 * and each name edit, re-runs the check that enables Ok. Callers read back the name, the chosen
 * class name and the parameter values as XML after the dialog closes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Linq;
using SelvaVex.Branding;
using SelvaVex.Director.Client.Model.TrackProxy;

namespace SelvaVex.Director.Client.Track.Common.Extensions
{
  public partial class ExtensionDialog : Form
  {
    private readonly ExtensionUsageDataSet _ds;
    private List<ParameterValue> _prms;
    /// <summary>
    /// True once the usage name has been typed by the user; a user name is kept when the extension
    /// changes, otherwise it follows the extension's name.
    /// </summary>
    private bool _nameEdited;

    #region Construction

    public ExtensionDialog()
    {
      InitializeComponent();
      Icon = SelvaVex.Branding.NorretraGraphics.SelvaVex.Director.Icon;
      ActiveControl = _cbExtension;
    }

    public ExtensionDialog(ExtensionUsageDataSet ds, ExtensionType extensionType)
      : this()
    {
      _ds = ds;
      _cbExtension.ValueMember = "ExtensionClassName";
      _cbExtension.DisplayMember = "Name";
      _cbExtension.DataSource = ds.Extension.Where(r => r.ExtensionType == extensionType).ToList();
      // Binding the DataSource selects the first row, so the selection is cleared. The handler is
      // attached only afterwards, so this binding builds no parameter grid.
      _cbExtension.SelectedIndex = -1;
      _cbExtension.SelectedValueChanged += _CbExtensionOnSelectedValueChanged;
      // This also fires when code assigns _tbName.Text, so code that sets the name resets
      // _nameEdited afterwards.
      _tbName.TextChanged += (sender, e) =>
      {
        _nameEdited = true;
        _PrmValueChanged(); // Ok btn enable check.
      };
      _btOk.Enabled = false;
    }

    public ExtensionDialog(ExtensionUsageDataSet ds, ExtensionUsageDataSet.ExtensionUsageRow usage)
      : this(ds, usage.ExtensionType)
    {
      // Setting the value runs the selection handler, which fills _prms before the loop below uses
      // it.
      _cbExtension.SelectedValue = usage.ExtensionClassName;
      _tbName.Text = usage.Name;
      // Set after the name is assigned, since that assignment marks it as edited. A name equal to
      // the extension's display name still counts as automatic.
      _nameEdited = !string.Equals(usage.Name, usage.ExtensionDisplayName);

      foreach (XElement x in usage.ParameterXml.Elements())
      {
        string prmName = x.Attribute("name").Value;
        string prmValue = x.Attribute("value").Value;
        // Parameter names match without regard to case; stored values with no matching parameter
        // are dropped.
        var prm = _prms.FirstOrDefault(p => string.Equals(p.Name, prmName, StringComparison.OrdinalIgnoreCase));
        if (prm != null) prm.Value = prmValue;
      }

      // Loading values raises ValueChanged, which may enable Ok; the dialog opens with Ok off
      // until the user changes something.
      _btOk.Enabled = false;
    }

    #endregion 

    public string UsageName
    {
      get { return _tbName.Text; }
    }

    public string ExtensionClassName
    {
      // Null while no extension is selected.
      get { return _cbExtension.SelectedValue as string; }
    }

    public XElement ParameterValues
    {
      // Gives a "values" element with one "value" child per parameter; the editing constructor
      // reads back its name and value attributes.
      get { return new XElement("values", _prms.Select(p => new XElement("value", new XAttribute("name", p.Name), new XAttribute("label", p.Label), new XAttribute("value", p.Value)))); }
    }

    private void _CbExtensionOnSelectedValueChanged(object sender, EventArgs e)
    {
      string key = _cbExtension.SelectedValue as string;
      if (key != null)
      {
        var ext = _ds.Extension.FirstOrDefault(r => r.ExtensionClassName == key);
        if (ext == null)
        {
          _prms = new List<ParameterValue>();
        }
        else
        {
          // Handlers are detached so the discarded parameters no longer drive the Ok check.
          if (_prms != null)
            foreach (ParameterValue prmCtl in _prms)
              prmCtl.ValueChanged -= _PrmValueChanged;
          _prms = ext.ParameterXml.Elements().Select(x => new ParameterValue(x)).ToList();

          // The old labels and editors are disposed, so their handles are freed, not only removed.
          foreach (Control control in _prmPanel.Controls.Cast<Control>().ToArray())
            control.Dispose();
          _prmPanel.Controls.Clear();
          _prmPanel.RowStyles.Clear();
          // One extra row holds the 5-pixel spacer added after the loop.
          _prmPanel.RowCount = _prms.Count + 1;
          if (0 < _prms.Count)
          {
            // Only the longest label is measured, the first one on ties. For example, with "Host"
            // and "Port number", the label column is the width of "Port number" plus 5.
            int maxLablesWidth = TextRenderer.MeasureText(_prms.First(p => p.Label.Length == _prms.Max(m => m.Label.Length)).Label,
                                                          _lblName.Font).Width;
            // A third column is added only when some text editor has a preferred format to show
            // beside it.
            bool isAnyTxt = _prms.Any(p => p.EditControl is TextBox && !string.IsNullOrEmpty(p.DataType.PreferredFormat));
            _prmPanel.ColumnCount = isAnyTxt ? 3 : 2;
            _prmPanel.ColumnStyles.Clear();
            _prmPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, maxLablesWidth + 5));
            _prmPanel.ColumnStyles.Add(new ColumnStyle());
            if (isAnyTxt)
            {
              _prmPanel.ColumnStyles.Add(new ColumnStyle());
            }

            for (int i = 0; i < _prms.Count; i++)
            {
              _prmPanel.RowStyles.Add(new RowStyle(SizeType.Absolute, 28));
              ParameterValue p = _prms[i];
              p.ValueChanged += _PrmValueChanged;
              p.EditControl.TabIndex = i;

              var lbl = new Label
                          {
                            Text = string.IsNullOrEmpty(p.Hint) ? p.Label : p.Label + "*",
                            Margin = new Padding(0, 5, 0, 0),
                            Dock = DockStyle.Fill
                          };
              if (!string.IsNullOrEmpty(p.Hint))
                _tt.SetToolTip(lbl, p.Hint);

              _prmPanel.Controls.Add(lbl, 0, i);
              _prmPanel.Controls.Add(p.EditControl, 1, i);
              if (p.EditControl is TextBox && !string.IsNullOrEmpty(p.DataType.PreferredFormat))
              {
                _prmPanel.Controls.Add(new Label
                                       {
                                         Text = p.DataType.PreferredFormat,
                                         Margin = new Padding(0, 5, 0, 0),
                                         Dock = DockStyle.Fill
                                       },
                                       2, i);
              }
            }
            _prmPanel.RowStyles.Add(new RowStyle(SizeType.Absolute, 5));
          }
        }

        if (_tbName.Text.Length == 0 || !_nameEdited)
        {
          _tbName.Text = ext.Name;
          _nameEdited = false;
        }
        else _PrmValueChanged();
      }
    }

    private void _PrmValueChanged()
    {
      // Ok is enabled only with a non-empty name, a selected extension and every parameter valid.
      _btOk.Enabled = 0 < _tbName.Text.Length && -1 < _cbExtension.SelectedIndex && !_prms.Any(p => !p.IsValid);
    }
  }
}

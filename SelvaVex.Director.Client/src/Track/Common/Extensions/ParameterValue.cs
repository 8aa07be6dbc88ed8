/*
 * Turns one XML parameter description into an editable field. The attributes give the data type,
 * required flag, name, hint and label, and the data type code chooses the WinForms control placed
 * in EditControl. Value reads and writes that control through DataType. The setter detaches the
 * change handlers while it writes, so writes made in code do not raise ValueChanged. IsValid
 * checks text boxes against the required and nulls rules and DataType.CanAssignFrom.
 */
using SelvaVex;
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Xml.Linq;

namespace SelvaVex.Director.Client.Track.Common.Extensions
{
    public class ParameterValue
    {
        /// <summary>
        /// Raised by the edit control's change events, which are detached while the Value setter
        /// writes.
        /// </summary>
        public event Action ValueChanged;

        public ParameterValue(XElement xml)
        {
            // dataType, length, nulls, notBlank, name, hint and label must all be present, because
            // a missing one fails on .Value. scale (0 when missing) and defaultValue are optional.
            var dataTypeCode = (MigDataTypeCode)Enum.Parse(typeof(MigDataTypeCode), xml.Attribute("dataType").Value);
            var length = int.Parse(xml.Attribute("length").Value);
            var scale = int.Parse(xml.Attribute("scale")?.Value ?? "0");
            var nulls = bool.Parse(xml.Attribute("nulls").Value);

            // The type built here drives formatting in Value and the checks in IsValid.
            DataType = MigDataType.NewDataType(dataTypeCode, nulls, length, scale);

            IsRequired = bool.Parse(xml.Attribute("notBlank").Value);

            Name = xml.Attribute("name").Value;
            Hint = xml.Attribute("hint").Value;
            Label = xml.Attribute("label").Value;

            // A label attribute that is present but empty falls back to Name.
            if (string.IsNullOrEmpty(Label))
                Label = Name;

            switch (dataTypeCode)
            {
                case MigDataTypeCode.Text:
                case MigDataTypeCode.Password:
                    {
                        // Text or password with length 0 gets a 350-wide expandable editor in
                        // place of a single-line box.
                        if (0 == length)
                        {
                            var expandableEditor = new ExpandableEditor();
                            expandableEditor.Size = new Size(350, expandableEditor.Size.Height);
                            expandableEditor.ValueChanged += _ValueChanged;
                            EditControl = expandableEditor;
                        }
                        else
                        {
                            // Width by length: below 6 gives 20, and 6 or more stays 100; for
                            // example length 5 gives 20 and length 30 gives 100.
                            var width = 100;

                            if (6 > length)
                                width = 20;
                            else  if (21 > length)
                                width = 100;

                            var textBox = new TextBox();
                            textBox.Size = new Size(width, textBox.Size.Height);
                            textBox.TextChanged += _ValueChanged;
                            EditControl = textBox;
                        }

                        break;
                    }
                case MigDataTypeCode.Number:
                    {
                        var control = new CustomControls.NumericTextBox();
                        control.TextChanged += _ValueChanged;
                        control.Size = new Size(50, control.Size.Height);
                        EditControl = control;
                        break;
                    }
                case MigDataTypeCode.Boolean:
                    {
                        var control = new CheckBox();
                        control.CheckedChanged += _ValueChanged;
                        EditControl = control;
                        break;
                    }

                // Types other than text, password, number and boolean get a plain 100-wide text
                // box.
                default:
                    {
                        var textBox = new TextBox();
                        textBox.Size = new Size(100, textBox.Size.Height);
                        textBox.TextChanged += _ValueChanged;
                        EditControl = textBox;
                        break;
                    }
            }

            // Set through the Value setter once the control exists; a missing default becomes an
            // empty string, which unchecks a boolean and leaves other controls empty.
            Value = xml.Attribute("defaultValue")?.Value ?? string.Empty;
        }

        public string Name { get; }
        public string Label { get; }
        public string Hint { get; }

        public MigDataType DataType { get; }
        public bool IsRequired { get; }

        public Control EditControl { get; }


        public string Value
        {
            get
            {
                if (MigDataTypeCode.Boolean == DataType.DataTypeCode)
                {
                    var control = EditControl as CheckBox;
                    // Returns bool.ToString text ("True" or "False"), and False if the control is
                    // not a CheckBox.
                    return control?.Checked.ToString() ?? bool.FalseString;
                }

                // Empty text returns string.Empty without calling Standardize.
                if ((EditControl is TextBox textBox) && 0 < textBox.Text.Length)
                    return DataType.Standardize(textBox.Text, false);

                if ((EditControl is ExpandableEditor expandable) && 0 < expandable.Value.Length)
                    return DataType.Standardize(expandable.Value, false);

                return string.Empty;
            }
            set
            {
                if (MigDataTypeCode.Boolean == DataType.DataTypeCode)
                {
                    var val = string.IsNullOrEmpty(value) ? bool.FalseString : value;
                    // The result of Parse is cast to bool, so for this type it must return a boxed
                    // bool; empty input was mapped to false just above.
                    var standard = (bool) DataType.Parse(val, true);
                    if ((EditControl is CheckBox control))
                    {
                        control.CheckedChanged -= _ValueChanged;
                        control.Checked = standard;
                        control.CheckedChanged += _ValueChanged;
                    }
                }
                else if (!string.IsNullOrEmpty(value))
                {
                    // For non-boolean types a null or empty value leaves the control as it is, so
                    // it does not clear existing text.
                    if ((EditControl is TextBox textBox))
                    {
                        textBox.TextChanged -= _ValueChanged;
                        textBox.Text = DataType.Standardize(value, false);
                        textBox.TextChanged += _ValueChanged;
                    }
                    else if ((EditControl is ExpandableEditor expandable))
                    {
                        expandable.ValueChanged -= _ValueChanged;
                        expandable.Value = DataType.Standardize(value, false);
                        expandable.ValueChanged += _ValueChanged;
                    }
                }
            }
        }

        public bool IsValid
        {
            get
            {
                if (EditControl is TextBox textBox)
                {

                    if (0 == textBox.Text.Length)
                    {
                        // Empty text fails when the parameter is required or the type does not
                        // allow nulls; otherwise it still goes through CanAssignFrom.
                        if (IsRequired || !DataType.Nulls)
                            return false;
                    }

                    var results = DataType.CanAssignFrom(textBox.Text, false);
                    // Any highest result code other than Error counts as valid.
                    return MigAssignmentResultCode.Error != results.HighestResultCode;
                }

                // Controls that are not TextBox, such as the checkbox or the expandable editor,
                // always pass.
                return true;
            }
        }

        private void _ValueChanged(object sender, EventArgs e)
        {
            // Every edit-control event is forwarded here as the parameterless ValueChanged.
            ValueChanged?.Invoke();
        }
    }
}

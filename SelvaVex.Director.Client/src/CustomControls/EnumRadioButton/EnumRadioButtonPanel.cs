/*
 * Builds a group box with one radio button per distinct enum value, each carrying the value in its
 * Tag, followed by any extra controls in the same top-down flow. Index, label and value are all
 * read back by finding the checked button among the radio buttons only, so indexes follow the
 * enum's order. The generic subclass supplies the enum type and a typed Check, and ValueChanged
 * reports the value of each newly checked button.
 */
using System;
using System.Linq;
using System.Windows.Forms;

namespace SelvaVex.Director.Client.CustomControls.EnumRadioButton
{
    /// <summary>
    /// A group of radio buttons, one for each value of an enum (its label as text), followed by
    /// any extra controls. The first value is checked at the start.
    /// </summary>
    public abstract class EnumRadioButtonPanel : GroupBox
    {
        private readonly FlowLayoutPanel _flow;

        protected EnumRadioButtonPanel(string label, Array values, Control[] extra)
        {
            Text = label;
            AutoSize = true;
            AutoSizeMode = AutoSizeMode.GrowAndShrink;
            _flow = new FlowLayoutPanel { Location = new System.Drawing.Point(6, 16), AutoSize = true, AutoSizeMode = AutoSizeMode.GrowAndShrink, FlowDirection = FlowDirection.TopDown, WrapContents = false };
            // Distinct drops aliases of the same value, so every button maps to one underlying
            // value.
            foreach (Enum value in values.Cast<Enum>().Distinct())
            {
                var button = new RadioButton { Text = value.GetLabel(), Tag = value, AutoSize = true };
                // CheckedChanged fires for the button being unchecked as well, so the test passes
                // on only the newly checked one.
                button.CheckedChanged += (sender, e) =>
                {
                    if (button.Checked)
                        ValueChanged?.Invoke(value);
                };
                _flow.Controls.Add(button);
            }
            // Radio buttons in one container exclude each other, so the extras share the flow
            // without breaking the group.
            _flow.Controls.AddRange(extra);
            Controls.Add(_flow);
            // Indexing the first button throws for an enum without values; nothing is subscribed
            // yet, so this first check raises no ValueChanged.
            CheckFirst();
        }

        public event Action<object> ValueChanged;

        public string Label
        {
            get { return Text; }
        }

        /// <summary>Index of the checked value in the enum's order.</summary>
        public int ValueIdx
        {
            // FindIndex gives -1 when no button is checked, and ValueLabel and Value then throw on
            // that index.
            get { return _Buttons().FindIndex(b => b.Checked); }
        }

        public string ValueLabel
        {
            get { return _Buttons()[ValueIdx].Text; }
        }

        internal abstract Type EnumType { get; }

        internal object Value
        {
            get { return _Buttons()[ValueIdx].Tag; }
        }

        public void CheckFirst()
        {
            _Buttons()[0].Checked = true;
        }

        protected void CheckValue(object value)
        {
            // First throws when no button's Tag equals the value, which includes a value of
            // another enum type.
            _Buttons().First(b => b.Tag.Equals(value)).Checked = true;
        }

        private System.Collections.Generic.List<RadioButton> _Buttons()
        {
            // OfType leaves out the extra controls, so an index here matches the enum's order.
            return _flow.Controls.OfType<RadioButton>().ToList();
        }
    }

    /// <summary>
    /// The struct constraint does not limit T to enums; Enum.GetValues throws for any other T.
    /// </summary>
    public class EnumRadioButtonPanel<T> : EnumRadioButtonPanel where T : struct
    {
        public EnumRadioButtonPanel(string label, params Control[] extra)
            : base(label, Enum.GetValues(typeof(T)), extra)
        {
        }

        internal override Type EnumType
        {
            get { return typeof(T); }
        }

        public void Check(T value)
        {
            CheckValue(value);
        }
    }
}

using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace SelvaVex.Director.Client.CustomControls.EnumRadioButton
{
    /// <summary>
    /// Groups of radio buttons side by side, one group for each enum; each group is found by its
    /// enum type.
    /// </summary>
    public class EnumRadioButtonList : UserControl
    {
        private readonly FlowLayoutPanel _flow;

        public EnumRadioButtonList()
        {
            _flow = new FlowLayoutPanel { Dock = DockStyle.Fill, AutoScroll = true };
            Controls.Add(_flow);
        }

        /// <summary>Raised with the newly checked value of any group.</summary>
        public event Action<object> ValueChanged;

        public IEnumerable<EnumRadioButtonPanel> Values
        {
            get { return _flow.Controls.OfType<EnumRadioButtonPanel>().ToList(); }
        }

        /// <summary>The highest checked index of all groups: 0 when every group is on its first value.</summary>
        public int MaxValueIdx
        {
            get { return Values.Select(v => v.ValueIdx).DefaultIfEmpty().Max(); }
        }

        public void Fill(params EnumRadioButtonPanel[] panels)
        {
            _flow.Controls.Clear();
            foreach (var panel in panels)
            {
                panel.ValueChanged += (value) => ValueChanged?.Invoke(value);
                _flow.Controls.Add(panel);
            }
        }

        public EnumRadioButtonPanel<T> Get<T>() where T : struct
        {
            return Values.OfType<EnumRadioButtonPanel<T>>().Single();
        }

        public T GetValue<T>() where T : struct
        {
            return (T)Get<T>().Value;
        }

        public void CheckFirst()
        {
            foreach (var panel in Values)
            {
                panel.CheckFirst();
            }
        }
    }
}

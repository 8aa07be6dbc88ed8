using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;

namespace SelvaVex.Director.Client.CustomControls
{
    /// <summary>
    /// A combo cell that shows the DisplayMember of its value and stores the ValueMember of the chosen
    /// item. Mono's combo cell does neither: it parses the chosen name as the value, which fails and
    /// leaves the cell in edit mode, and its editor starts on the first item whatever the value.
    /// </summary>
    public class DataGridViewLookupComboBoxCell : DataGridViewComboBoxCell
    {
        protected override object GetFormattedValue(object value, int rowIndex, ref DataGridViewCellStyle cellStyle, TypeConverter valueTypeConverter, TypeConverter formattedValueTypeConverter, DataGridViewDataErrorContexts context)
        {
            var item = _Items().FirstOrDefault(i => Equals(_Member(i, ValueMember), value));
            return item != null ? _Member(item, DisplayMember) : base.GetFormattedValue(value, rowIndex, ref cellStyle, valueTypeConverter, formattedValueTypeConverter, context);
        }

        public override object ParseFormattedValue(object formattedValue, DataGridViewCellStyle cellStyle, TypeConverter formattedValueTypeConverter, TypeConverter valueTypeConverter)
        {
            var item = _Items().FirstOrDefault(i => Equals(_Member(i, DisplayMember), formattedValue));
            return item != null ? _Member(item, ValueMember) : base.ParseFormattedValue(formattedValue, cellStyle, formattedValueTypeConverter, valueTypeConverter);
        }

        public override void InitializeEditingControl(int rowIndex, object initialFormattedValue, DataGridViewCellStyle dataGridViewCellStyle)
        {
            base.InitializeEditingControl(rowIndex, initialFormattedValue, dataGridViewCellStyle);
            ((ComboBox)DataGridView.EditingControl).Text = initialFormattedValue as string;
        }

        private IEnumerable<object> _Items()
        {
            return ((IEnumerable)DataSource ?? Items).Cast<object>();
        }

        private static object _Member(object item, string member)
        {
            return string.IsNullOrEmpty(member) ? item : TypeDescriptor.GetProperties(item)[member].GetValue(item);
        }
    }
}

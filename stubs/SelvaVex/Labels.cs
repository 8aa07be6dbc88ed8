// Stand-in for the maker's SelvaVex library: display labels on enum members.
using System;
using System.Linq;
using System.Reflection;

namespace SelvaVex
{
    [AttributeUsage(AttributeTargets.Field)]
    public class LabelAttribute : Attribute
    {
        public LabelAttribute(string label)
        {
            Label = label;
        }

        public string Label { get; private set; }
    }

    public static class LabelExtensions
    {
        /// <summary>
        /// The [Label] text of the enum member, else its name. Of several names for one value the
        /// first declared counts.
        /// </summary>
        public static string GetLabel(this Enum value)
        {
            var field = value.GetType().GetFields(BindingFlags.Public | BindingFlags.Static).FirstOrDefault(f => value.Equals(f.GetValue(null)));
            var attribute = null == field ? null : field.GetCustomAttribute<LabelAttribute>();
            if (null != attribute)
            {
                return attribute.Label;
            }
            return null == field ? value.ToString() : field.Name;
        }
    }
}

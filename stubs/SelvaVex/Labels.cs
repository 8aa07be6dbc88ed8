// Stand-in for the maker's SelvaVex library: display labels on enum members.
using System;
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
        /// The [Label] text of the enum member, else its name.
        /// </summary>
        public static string GetLabel(this Enum value)
        {
            var field = value.GetType().GetField(value.ToString());
            var attribute = null == field ? null : field.GetCustomAttribute<LabelAttribute>();
            return null == attribute ? value.ToString() : attribute.Label;
        }
    }
}

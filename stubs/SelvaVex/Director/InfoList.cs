// Stand-in for the maker's SelvaVex.Director libraries: the name/value list jobs carry as XML (InfoList), table helpers (Public).
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Xml;

namespace SelvaVex.Director
{
    /// <summary>
    /// Named values and named sub-lists, kept in insertion order; serialized as
    /// &lt;name&gt;&lt;value key=".."&gt;text&lt;/value&gt;&lt;list key=".."&gt;...&lt;/list&gt;&lt;/name&gt;.
    /// </summary>
    public class InfoList : IInfoList
    {
        private readonly List<KeyValuePair<string, object>> _items = new List<KeyValuePair<string, object>>();

        public InfoList(string name)
        {
            Name = name;
        }

        public InfoList(XmlDocument document)
            : this(document.DocumentElement)
        {
        }

        private InfoList(XmlElement element)
            : this(XmlConvert.DecodeName(element.LocalName))
        {
            foreach (var child in element.ChildNodes.OfType<XmlElement>())
            {
                var key = child.GetAttribute("key");
                _Put(key, child.LocalName == "list" ? (object)new InfoList(child) { Name = key } : child.InnerText);
            }
        }

        public string Name { get; private set; }

        public IEnumerable<string> ValueKeys
        {
            get { return _items.Where(i => i.Value is string).Select(i => i.Key).ToList(); }
        }

        public IEnumerable<string> ListKeys
        {
            get { return _items.Where(i => i.Value is InfoList).Select(i => i.Key).ToList(); }
        }

        public void SetValue(string key, string value)
        {
            _Put(key, value ?? string.Empty);
        }

        public void SetList(string key, InfoList list)
        {
            _Put(key, list);
        }

        public string GetString(string key)
        {
            return _items.Where(i => i.Key == key).Select(i => i.Value).OfType<string>().FirstOrDefault();
        }

        public InfoList GetList(string key)
        {
            return _items.Where(i => i.Key == key).Select(i => i.Value).OfType<InfoList>().FirstOrDefault();
        }

        public XmlDocument Serialize()
        {
            var document = new XmlDocument();
            document.AppendChild(_Write(document, XmlConvert.EncodeLocalName(Name)));
            return document;
        }

        private XmlElement _Write(XmlDocument document, string elementName)
        {
            var element = document.CreateElement(elementName);
            foreach (var item in _items)
            {
                var list = item.Value as InfoList;
                var child = list == null ? document.CreateElement("value") : list._Write(document, "list");
                child.SetAttribute("key", item.Key);
                if (list == null)
                {
                    child.InnerText = (string)item.Value;
                }
                element.AppendChild(child);
            }
            return element;
        }

        private void _Put(string key, object value)
        {
            var index = _items.FindIndex(i => i.Key == key);
            if (index < 0)
            {
                _items.Add(new KeyValuePair<string, object>(key, value));
            }
            else
            {
                _items[index] = new KeyValuePair<string, object>(key, value);
            }
        }
    }
}

namespace SelvaVex.Director.Public
{
    public static class DataTableExtensions
    {
        /// <summary>
        /// Character columns arrive as byte[] (one byte a character); turns each into a string
        /// column.
        /// </summary>
        public static DataTable TranslateByteColumnsToChar(this DataTable table)
        {
            foreach (var column in table.Columns.Cast<DataColumn>().Where(c => c.DataType == typeof(byte[])).ToList())
            {
                var ordinal = column.Ordinal;
                var text = table.Columns.Add(column.ColumnName + "\u0001", typeof(string));
                foreach (DataRow row in table.Rows)
                {
                    row[text] = row.IsNull(column) ? (object)DBNull.Value : new string(((byte[])row[column]).Select(b => (char)b).ToArray());
                }
                table.Columns.Remove(column);
                text.ColumnName = column.ColumnName;
                text.SetOrdinal(ordinal);
            }
            table.AcceptChanges();
            return table;
        }
    }
}

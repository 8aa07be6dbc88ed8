using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;

namespace SelvaVex.Director.Client.Model
{
    /// <summary>
    /// Base of the typed DataSets the Director services exchange: each public property of a
    /// DataTable type is a table of that name, made on construction.
    /// </summary>
    public abstract class ProxyDataSet : DataSet
    {
        public const string ServiceNamespace = "http://selvavex.com/director/";

        protected ProxyDataSet()
        {
            DataSetName = GetType().Name;
            Namespace = ServiceNamespace;
            foreach (var property in GetType().GetProperties().Where(p => typeof(DataTable).IsAssignableFrom(p.PropertyType)))
            {
                var table = (DataTable)Activator.CreateInstance(property.PropertyType);
                table.TableName = property.Name;
                Tables.Add(table);
                property.DeclaringType.GetProperty(property.Name).SetValue(this, table);
            }
        }
    }

    /// <summary>
    /// A typed table: its columns are the settable properties of the row type, its key the
    /// column a FindByX method names.
    /// </summary>
    public class ProxyTable<TRow> : DataTable, IEnumerable<TRow> where TRow : DataRow
    {
        public ProxyTable()
        {
            foreach (var property in typeof(TRow).GetProperties(BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly).Where(p => p.CanWrite))
            {
                var type = property.PropertyType;
                var simple = type.IsPrimitive || type == typeof(string) || type == typeof(Guid) || type == typeof(DateTime) || type == typeof(TimeSpan);
                Columns.Add(property.Name, type.IsEnum ? Enum.GetUnderlyingType(type) : simple ? type : typeof(object));
            }
            var find = GetType().GetMethods().FirstOrDefault(m => m.Name.StartsWith("FindBy"));
            if (find != null)
            {
                PrimaryKey = new[] { Columns[find.Name.Substring(6)] };
            }
        }

        public int Count
        {
            get { return Rows.Count; }
        }

        public TRow this[int index]
        {
            get { return (TRow)Rows[index]; }
        }

        public new TRow NewRow()
        {
            return (TRow)base.NewRow();
        }

        public IEnumerator<TRow> GetEnumerator()
        {
            return Rows.Cast<TRow>().GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return Rows.GetEnumerator();
        }

        protected TRow Find(object key)
        {
            return (TRow)Rows.Find(key);
        }

        protected override Type GetRowType()
        {
            return typeof(TRow);
        }

        protected override DataRow NewRowFromBuilder(DataRowBuilder builder)
        {
            return (DataRow)Activator.CreateInstance(typeof(TRow), BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, new object[] { builder }, null);
        }
    }

    /// <summary>
    /// Base of the typed rows: a property reads and writes the column of its own name; a null
    /// column reads as the type's default.
    /// </summary>
    public abstract class ProxyRow : DataRow
    {
        protected ProxyRow(DataRowBuilder builder)
            : base(builder)
        {
        }

        protected T Get<T>([CallerMemberName] string column = null)
        {
            var value = this[column];
            if (value is DBNull)
            {
                return default(T);
            }
            return typeof(T).IsEnum ? (T)Enum.ToObject(typeof(T), value) : (T)value;
        }

        protected void Set<T>(T value, [CallerMemberName] string column = null)
        {
            this[column] = value == null ? DBNull.Value : value is Enum ? Convert.ChangeType(value, Enum.GetUnderlyingType(typeof(T))) : (object)value;
        }
    }
}

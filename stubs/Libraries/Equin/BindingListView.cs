// Stand-in for Equin.ApplicationFramework BindingListView: a filtered, sortable, bindable view of a list; each item is wrapped in an ObjectView.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;

namespace Equin.ApplicationFramework
{
    /// <summary>
    /// In this stub ObjectView only holds the item, unlike Equin's ObjectView, which also
    /// implements IEditableObject so that a bound grid can begin, cancel and end an edit on it.
    /// </summary>
    public class ObjectView<T>
    {
        public ObjectView(T obj)
        {
            Object = obj;
        }

        public T Object { get; private set; }
    }

    /// <summary>
    /// The source items that pass the filter, in the sort order; a grid bound to it sees the
    /// properties of T. Follows the changes of a source that is a binding list.
    /// </summary>
    public class BindingListView<T> : BindingList<ObjectView<T>>, ITypedList
    {
        private readonly IList<T> _source;
        private Predicate<T> _include = item => true;
        private PropertyDescriptor _sort;
        private ListSortDirection _direction;

        public BindingListView(IList<T> source)
        {
            _source = source;
            var bindingList = source as IBindingList;
            if (bindingList != null)
            {
                bindingList.ListChanged += _SourceChanged;
            }
            ApplyFilter(_include);
        }

        public void ApplyFilter(Predicate<T> include)
        {
            _include = include;
            var items = _source.Where(i => include(i)).Select(i => new ObjectView<T>(i));
            if (_sort != null)
            {
                items = _direction == ListSortDirection.Ascending ? items.OrderBy(_sort.GetValue) : items.OrderByDescending(_sort.GetValue);
            }
            RaiseListChangedEvents = false;
            Clear();
            foreach (var item in items.ToList())
            {
                Add(item);
            }
            RaiseListChangedEvents = true;
            ResetBindings();
        }

        protected override bool SupportsSortingCore { get { return true; } }
        protected override bool IsSortedCore { get { return _sort != null; } }
        protected override PropertyDescriptor SortPropertyCore { get { return _sort; } }
        protected override ListSortDirection SortDirectionCore { get { return _direction; } }

        protected override void ApplySortCore(PropertyDescriptor prop, ListSortDirection direction)
        {
            (_sort, _direction) = (prop, direction);
            ApplyFilter(_include);
        }

        protected override void RemoveSortCore()
        {
            _sort = null;
            ApplyFilter(_include);
        }

        /// <summary>A changed item is repainted where it stands; any other change rebuilds the view.</summary>
        private void _SourceChanged(object sender, ListChangedEventArgs e)
        {
            var index = e.ListChangedType == ListChangedType.ItemChanged ? IndexOf(this.FirstOrDefault(v => Equals(v.Object, _source[e.NewIndex]))) : -1;
            if (index < 0)
            {
                ApplyFilter(_include);
            }
            else
            {
                ResetItem(index);
            }
        }

        public PropertyDescriptorCollection GetItemProperties(PropertyDescriptor[] listAccessors)
        {
            return new PropertyDescriptorCollection(TypeDescriptor.GetProperties(typeof(T)).Cast<PropertyDescriptor>()
                .Select(p => (PropertyDescriptor)new ViewProperty(p)).ToArray());
        }

        public string GetListName(PropertyDescriptor[] listAccessors)
        {
            return typeof(T).Name;
        }

        /// <summary>A property of T, read through the ObjectView that wraps the item.</summary>
        private class ViewProperty : PropertyDescriptor
        {
            private readonly PropertyDescriptor _inner;

            public ViewProperty(PropertyDescriptor inner)
                : base(inner)
            {
                _inner = inner;
            }

            public override Type ComponentType { get { return typeof(ObjectView<T>); } }
            /// <summary>
            /// Every column is read-only in this stub, and SetValue ignores its value, unlike
            /// Equin's view, where a grid bound to it can edit the wrapped item's properties.
            /// </summary>
            public override bool IsReadOnly { get { return true; } }
            public override Type PropertyType { get { return _inner.PropertyType; } }
            public override bool CanResetValue(object component) { return false; }
            public override object GetValue(object component) { return _inner.GetValue(((ObjectView<T>)component).Object); }
            public override void ResetValue(object component) { }
            public override void SetValue(object component, object value) { }
            public override bool ShouldSerializeValue(object component) { return false; }
        }
    }
}

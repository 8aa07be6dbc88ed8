// Stand-in for Equin.ApplicationFramework BindingListView: a filtered, bindable view of a list; each item is wrapped in an ObjectView.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;

namespace Equin.ApplicationFramework
{
    public class ObjectView<T>
    {
        public ObjectView(T obj)
        {
            Object = obj;
        }

        public T Object { get; private set; }
    }

    /// <summary>
    /// The source items that pass the filter; a grid bound to it sees the properties of T.
    /// </summary>
    public class BindingListView<T> : BindingList<ObjectView<T>>, ITypedList
    {
        private readonly IList<T> _source;

        public BindingListView(IList<T> source)
        {
            _source = source;
            ApplyFilter(item => true);
        }

        public void ApplyFilter(Predicate<T> include)
        {
            RaiseListChangedEvents = false;
            Clear();
            foreach (var item in _source.Where(i => include(i)))
            {
                Add(new ObjectView<T>(item));
            }
            RaiseListChangedEvents = true;
            ResetBindings();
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

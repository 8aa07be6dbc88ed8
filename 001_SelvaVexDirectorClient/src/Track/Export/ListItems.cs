namespace SelvaVex.Director.Client.Track.Export
{
    /// <summary>
    /// An id and its name, as a combo box item (ValueMember "ID", DisplayMember "Name").
    /// </summary>
    internal class w<TId, TName>
    {
        public w(TId id, TName name)
        {
            ID = id;
            Name = name;
        }

        public TId ID { get; private set; }

        public TName Name { get; private set; }
    }

    /// <summary>
    /// A value and its display text, as a combo box item; equal when both are equal, so a list
    /// of them can be made distinct.
    /// </summary>
    internal class d<TValue, TDisplay>
    {
        public d(TValue value, TDisplay display)
        {
            Value = value;
            Display = display;
        }

        public TValue Value { get; private set; }

        public TDisplay Display { get; private set; }

        public override bool Equals(object obj)
        {
            var other = obj as d<TValue, TDisplay>;
            return other != null && Equals(Value, other.Value) && Equals(Display, other.Display);
        }

        public override int GetHashCode()
        {
            return (Value == null ? 0 : Value.GetHashCode()) ^ (Display == null ? 0 : Display.GetHashCode());
        }
    }
}

using System.Collections.Generic;

namespace SelvaVex.Director.Client
{
    /// <summary>
    /// A value with its display text, for combo boxes (ValueMember "Value", DisplayMember
    /// "Display"). Two pairs are equal when value and display are.
    /// </summary>
    public class ValueDisplayPair<TValue, TDisplay>
    {
        public ValueDisplayPair(TValue value, TDisplay display)
        {
            Value = value;
            Display = display;
        }

        public TValue Value { get; private set; }
        public TDisplay Display { get; private set; }

        public override bool Equals(object obj)
        {
            var other = obj as ValueDisplayPair<TValue, TDisplay>;
            return null != other && EqualityComparer<TValue>.Default.Equals(Value, other.Value) && EqualityComparer<TDisplay>.Default.Equals(Display, other.Display);
        }

        public override int GetHashCode()
        {
            return EqualityComparer<TValue>.Default.GetHashCode(Value) ^ EqualityComparer<TDisplay>.Default.GetHashCode(Display);
        }
    }
}

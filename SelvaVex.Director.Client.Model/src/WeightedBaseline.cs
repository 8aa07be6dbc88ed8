/*
 * Grades a server's actual load against its baseline into five levels, with weights 0 to 4, a
 * display colour and a name. Each static property builds a new instance, so identity is
 * meaningless: equality and ordering compare only the weight. The + operator keeps the heavier of
 * two levels, so many results can be folded into the worst one. The implicit int conversions map a
 * weight to its level and back.
 */
using System;
using System.Drawing;

namespace SelvaVex.Director.Client.Model
{
    /// <summary>
    /// Compares a server's load against the baseline, but with a weight.
    /// ZeroAndBaseline will return as Red like NeverLoaded, but it is not as significant
    /// </summary>
    public class WeightedBaseline
    {
        /// <summary>
        /// Severity rank that drives Equals and every comparison operator; colour and name play no
        /// part.
        /// </summary>
        private int _weight;
        private Color _color;
        private string _name;

        private WeightedBaseline(int weight, Color color, string name)
        {
            _weight = weight;
            _color = color;
            _name = name;
        }
                
        /// <summary>
        /// More and Less share Yellow but differ in weight, so Less ranks as more severe.
        /// </summary>
        public static WeightedBaseline Equal
        {
            get { return new WeightedBaseline(0, Color.LawnGreen, "Equal"); }
        }
        
        public static WeightedBaseline More
        {
            get { return new WeightedBaseline(1, Color.Yellow, "More"); }
        }
        public static WeightedBaseline Less
        {
            get { return new WeightedBaseline(2, Color.Yellow, "Less"); }
        }

        public static WeightedBaseline ZeroAndBaseline
        {
            get { return new WeightedBaseline(3, Color.Red, "Zero and Baseline"); }
        }

        public static WeightedBaseline NeverLoaded
        {
            get { return new WeightedBaseline(4, Color.Red, "Never Loaded"); }
        }

        public Color Color { get { return _color; } }

        /// <summary>
        /// DBNull counts as 0, and any other non-int value fails the cast. For example, baseline 5
        /// and actual 0 gives ZeroAndBaseline, while baseline 0 and actual 0 falls through to
        /// Equal. NeverLoaded is never returned here.
        /// </summary>
        public static WeightedBaseline GetBaseline(object baselineObj, object actualObj)
        {
            var baseline = (baselineObj is DBNull) ? 0 : (int)baselineObj;
            var actual = (actualObj is DBNull) ? 0 : (int)actualObj;

            // This check must come before the Less test, since zero load below a positive baseline
            // would also satisfy actual < baseline.
            if (actual == 0 && 0 < baseline)
            {
                return WeightedBaseline.ZeroAndBaseline;
            }

            if (actual < baseline)
            {
                return WeightedBaseline.Less;
            }

            if (actual > baseline)
            {
                return WeightedBaseline.More;
            }

            return WeightedBaseline.Equal;
        }

        public override string ToString()
        {
            return _name;
        }

        public override bool Equals(object obj)
        {
            // Two instances with the same weight are equal even when they are separate objects.
            return obj is WeightedBaseline &&(obj as WeightedBaseline)._weight == _weight;
        }

        public static implicit operator int(WeightedBaseline baseline)
        {
            return baseline._weight;
        }

        /// <summary>
        /// Any value outside 1 to 4, including negatives, becomes Equal.
        /// </summary>
        public static implicit operator WeightedBaseline(int weight)
        {
            switch (weight)
            {
                case 4:
                    return WeightedBaseline.NeverLoaded;
                case 3:
                    return WeightedBaseline.ZeroAndBaseline;
                case 2:
                    return WeightedBaseline.Less;
                case 1:
                    return WeightedBaseline.More;
                default:
                    return WeightedBaseline.Equal;
            }
        }

        /// <summary>
        /// More (1) + Less (2) gives Less. On a tie, rhs is returned.
        /// </summary>
        public static WeightedBaseline operator +(WeightedBaseline lhs, WeightedBaseline rhs)
        {
            if (lhs > rhs)
            {
                return lhs;
            }

            return rhs;
        }

        public static bool operator ==(WeightedBaseline lhs, WeightedBaseline rhs)
        {
            // The object casts avoid calling this operator recursively; two nulls count as equal.
            if ((object)lhs == null)
            {
                return (object)rhs == null;
            }

            return lhs.Equals(rhs);
        }

        public static bool operator !=(WeightedBaseline lhs, WeightedBaseline rhs)
        {
            return !(lhs == rhs);
        }

        /// <summary>
        /// Both operands must be non-null, because the weights are read directly.
        /// </summary>
        public static bool operator >(WeightedBaseline lhs, WeightedBaseline rhs)
        {
            return lhs._weight > rhs._weight;
        }

        public static bool operator <(WeightedBaseline lhs, WeightedBaseline rhs)
        {
            return lhs._weight < rhs._weight;
        }

        public static bool operator >=(WeightedBaseline lhs, WeightedBaseline rhs)
        {
            return lhs._weight >= rhs._weight;
        }

        public static bool operator <=(WeightedBaseline lhs, WeightedBaseline rhs)
        {
            return lhs._weight <= rhs._weight;
        }
    }
}

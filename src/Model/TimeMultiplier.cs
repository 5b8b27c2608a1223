/*
 * A named multiplier with Min and Max bounds that has value equality: two instances are equal when
 * all four properties match, and ToString shows only Identifier.
 */
using System;

namespace OceanView.Model
{
    public class TimeMultiplier : IEquatable<TimeMultiplier>
    {
        public string Identifier { get; set; }
        public int Multiplier { get; set; }
        public int Min { get; set; }
        public int Max { get; set; }

        public TimeMultiplier()
        { }

        public TimeMultiplier(string identifier, int multiplier, int min, int max)
        {
            Identifier = identifier;
            Multiplier = multiplier;
            Min = min;
            Max = max;
        }
        
        public bool Equals(TimeMultiplier other)
        {
            if (ReferenceEquals(null, other)) return false;
            if (ReferenceEquals(this, other)) return true;
            return string.Equals(Identifier, other.Identifier) && Multiplier == other.Multiplier && Min == other.Min && Max == other.Max;
        }

        public override bool Equals(object obj)
        {
            if (ReferenceEquals(null, obj)) return false;
            if (ReferenceEquals(this, obj)) return true;
            // Exact type comparison means a subclass instance is never equal to a TimeMultiplier
            // that has the same values.
            if (obj.GetType() != this.GetType()) return false;
            return Equals((TimeMultiplier)obj);
        }

        public override int GetHashCode()
        {
            // The hash combines all four properties that Equals compares, and unchecked lets the
            // multiplications wrap on overflow. For example, a null Identifier with Multiplier 1
            // and Min and Max 0 gives 0, then 1, then 397, then 157609. Because the properties are
            // settable, changing one after the object has been put in a hash set or used as a
            // dictionary key leaves it under its old hash.
            unchecked
            {
                var hashCode = (Identifier != null ? Identifier.GetHashCode() : 0);
                hashCode = (hashCode * 397) ^ Multiplier;
                hashCode = (hashCode * 397) ^ Min;
                hashCode = (hashCode * 397) ^ Max;
                return hashCode;
            }
        }

        public override string ToString()
        {
            return Identifier;
        }
    }
}

/*
 * Holds one alert rule: a value identifier, a comparison, one or two target values, an output pin
 * and a name. Instances compare by value, so two conditions with equal fields count as equal and
 * hash alike, and they can serve as dictionary keys or be found in lists. A static helper turns a
 * comparison into a label for display.
 */
using System;
using OceanView.Control;
using OceanView.Model.VelvaVio;

namespace OceanView.Model
{
    public class AlertCondition
    {
        public ValueIdentifier ValueIdentifier { get; set; }
        public CompareMethod CompareMethod { get; set; }
        public object TargetValue { get; set; }
        public object TargetValue2 { get; set; }
        public OutPortPin AlertPin { get; set; }
        public string Name { get; set; }

        public AlertCondition()
        {
        }

        /// <summary>
        /// Leaves TargetValue2, AlertPin and Name null.
        /// </summary>
        public AlertCondition(ValueIdentifier smartDiValueIdentifier, CompareMethod compare, object targetvalue)
        {
            ValueIdentifier = smartDiValueIdentifier;
            CompareMethod = compare;
            TargetValue = targetvalue;
        }

        public AlertCondition(ValueIdentifier vI, CompareMethod c, object tV, OutPortPin pin)
        {
            ValueIdentifier = vI;
            CompareMethod = c;
            TargetValue = tV;
            AlertPin = pin;
        }

        #region CompareMethod

        /// <summary>
        /// Returns the symbol plus a short phrase for each of the five comparisons; any other
        /// CompareMethod value throws ArgumentOutOfRangeException.
        /// </summary>
        public static string GetCompareMethodDescription(CompareMethod c)
        {
            switch (c)
            {
                case CompareMethod.GreaterThan:
                    return "> (is greater than)";
                case CompareMethod.LessThan:
                    return "< (is less than)";
                case CompareMethod.Equal:
                    return "= (is equal to)";
                case CompareMethod.NotEqual:
                    return "!= (is not equal to)";
                case CompareMethod.NotBetween:
                    return "<> (is not between)";
                default:
                    throw new ArgumentOutOfRangeException();
            }

        }
        #endregion

        /// <summary>
        /// Every field takes part, and the static object.Equals calls handle null on either side.
        /// TargetValue compares through the boxed value's own Equals, so a boxed int 5 and a boxed
        /// double 5.0 are not equal because their types differ.
        /// </summary>
        protected bool Equals(AlertCondition other)
        {
            return Equals(ValueIdentifier, other.ValueIdentifier) && CompareMethod == other.CompareMethod && Equals(TargetValue, other.TargetValue) && Equals(TargetValue2, other.TargetValue2) && Equals(AlertPin, other.AlertPin) && string.Equals(Name, other.Name);
        }

        public override bool Equals(object obj)
        {
            if (ReferenceEquals(null, obj)) return false;
            if (ReferenceEquals(this, obj)) return true;
            // An exact runtime type match is required, so a subclass instance never equals a base
            // instance even when all fields agree.
            if (obj.GetType() != GetType()) return false;
            return Equals((AlertCondition)obj);
        }

        /// <summary>
        /// Folds the fields in the same order Equals checks them, multiplying by 397 and XOR-ing in
        /// each field's hash, with 0 for a null field. unchecked lets the multiplication wrap on
        /// overflow instead of throwing.
        /// </summary>
        public override int GetHashCode()
        {
            unchecked
            {
                var hashCode = (ValueIdentifier != null ? ValueIdentifier.GetHashCode() : 0);
                hashCode = (hashCode * 397) ^ (int)CompareMethod;
                hashCode = (hashCode * 397) ^ (TargetValue != null ? TargetValue.GetHashCode() : 0);
                hashCode = (hashCode * 397) ^ (TargetValue2 != null ? TargetValue2.GetHashCode() : 0);
                hashCode = (hashCode * 397) ^ (AlertPin != null ? AlertPin.GetHashCode() : 0);
                hashCode = (hashCode * 397) ^ (Name != null ? Name.GetHashCode() : 0);
                return hashCode;
            }
        }
    }
}

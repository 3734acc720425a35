/*
 * Wraps an IntervalType for picker display: ToString gives the plural label shown in the list,
 * with a single space for None, and Equals treats two items of the same type as equal.
 */
using BelviLix.Domain.Models;

namespace BelviLix
{
    public partial class IntervalTypeItem
    {
        public IntervalTypeItem(IntervalType type)
        {
            InvariantType = type;
        }

        public IntervalType InvariantType { get; set; }

        public override string ToString()
        {
            switch (InvariantType)
            {
                case IntervalType.None:
                    // A space rather than an empty string keeps the blank choice the same as the
                    // blank count entry.
                    return " ";
                case IntervalType.Day:
                    return "Days";
                case IntervalType.Week:
                    return "Weeks";
                case IntervalType.Month:
                    return "Months";
                case IntervalType.Year:
                    return "Years";
                // Enum values not listed here show an empty label.
                default:
                    return string.Empty;
            }
        }

        public override bool Equals(object obj)
        {
            if (obj is IntervalTypeItem invariarantItem)
            {
                if (invariarantItem.InvariantType == InvariantType)
                {
                    return true;
                }
            }

            return false;
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }
    }
}

/*
 * Pairs an optional count with an interval type to describe how often something repeats; the
 * parameterless constructor leaves the count null.
 */
namespace BelviLix.Domain.Models
{
    public class Frequency
    {
        public Frequency()
        {
        }

        public Frequency(int? invariantCount, IntervalType invarinatType)
        {
            InvariantCount = invariantCount;
            InvarinatType = invarinatType;
        }

        public int? InvariantCount { get; set; }

        public IntervalType InvarinatType { get; set; }
    }
}

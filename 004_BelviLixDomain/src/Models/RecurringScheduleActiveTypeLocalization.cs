using System;

namespace BelviLix.Domain.Models
{
    /// <summary>
    /// Contains extension methods for obtaining string representation of <see cref="RecurringScheduleActiveType"/> enum.
    /// </summary>
    public static class RecurringScheduleActiveTypeLocalization
    {
        /// <summary>
        /// Represents <see cref="RecurringScheduleActiveType"/> as display string.
        /// </summary>
        /// <param name="type">Recurring schedule active type.</param>
        public static string ForType(RecurringScheduleActiveType type)
        {
            switch (type)
            {
                case RecurringScheduleActiveType.Active:
                    return "Active";

                case RecurringScheduleActiveType.Inactive:
                    return "Inactive";

                default:
                    // Outside release builds an unknown value throws so it gets noticed; in
                    // release it yields null, which callers must tolerate.
                    Data.Guard.ThrowInNonRelease<NotImplementedException>(true, "Not implemented recuring schedule active type " + type.ToString());
                    return null;
            }
        }
    }
}

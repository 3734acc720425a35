/*
 * Turns a string into an IntervalType by comparing it with the enum member names.
 */
using System;

namespace BelviLix.Domain.Models
{
    public static class IntervalTypeExtension
    {
        /// <summary>
        /// The comparison is exact and case-sensitive: "Week" gives Week, but "week", null or any
        /// other text gives None.
        /// </summary>
        public static IntervalType ConvertIntervalType(String intervalType)
        {
            if (intervalType == IntervalType.Day.ToString())
            {
                return IntervalType.Day;
            }
            else if (intervalType == IntervalType.Week.ToString())
            {
                return IntervalType.Week;
            }
            else if (intervalType == IntervalType.Month.ToString())
            {
                return IntervalType.Month;
            }
            else if (intervalType == IntervalType.Year.ToString())
            {
                return IntervalType.Year;
            }
            else
            {
                return IntervalType.None;
            }
        }
    }
}

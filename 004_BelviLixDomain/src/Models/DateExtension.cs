/*
 * Holds shared date settings: a month/day/year display pattern, lower and upper DateTime bounds,
 * and year-first parse patterns that also accept a one-digit month and day.
 */
using BelviLix.Common;
using System;

namespace BelviLix.Domain.Models
{
    public static class DateExtension
    {
        public const string DateFormat = "MM/dd/yyyy";

        public static DateTime MinDate = new DateTime(1990, 01, 01);

        public static DateTime MaxDate = new DateTime(2100, 12, 31);

        public static string[] Dateformats = new string[] { "yyyy-MM-dd", "yyyy-M-dd", "yyyy-M-d" };
    }
}

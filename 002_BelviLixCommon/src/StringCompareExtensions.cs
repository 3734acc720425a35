using System;

namespace BelviLix.Common
{
    public static class StringCompareExtensions
    {
        /// <summary>
        /// Equal without regard to case, a null string counting as empty.
        /// </summary>
        public static bool EqualsIgnoreCaseAndEmpty(this string value, string other)
        {
            return string.Equals(value ?? string.Empty, other ?? string.Empty, StringComparison.OrdinalIgnoreCase);
        }
    }
}

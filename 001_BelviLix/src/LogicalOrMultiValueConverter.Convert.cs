/*
 * Combines multi-binding values into one bool. A null or empty array gives false, and a non-bool
 * value never counts as true.
 */
using System;
using System.Globalization;
using System.Linq;

namespace BelviLix
{
    public partial class LogicalOrMultiValueConverter
    {
        /// <summary>
        /// True when any value is true.
        /// </summary>
        public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
            => values != null && values.Any(v => v is bool b && b);

        /// <summary>
        /// Throws, so the binding must stay one-way.
        /// </summary>
        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
            => throw new NotSupportedException();
    }
}

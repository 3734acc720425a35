using System;
using System.Globalization;

namespace BelviLix
{
    /// <summary>
    /// The string's length times DoubleValue (0 for no text).
    /// </summary>
    public partial class StringLenghtToDouble
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
            => ((value as string)?.Length ?? 0) * _doubleValue;

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
            => throw new NotSupportedException();
    }
}

using System;
using System.Globalization;

namespace BelviLix
{
    /// <summary>
    /// A null value gives NullIsTrue, any other value its opposite.
    /// </summary>
    public partial class NullReferenceToBooleanConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
            => value == null ? _nullIsTrue : !_nullIsTrue;

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
            => throw new NotSupportedException();
    }
}

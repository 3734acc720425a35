using System;
using System.Globalization;

namespace BelviLix
{
    /// <summary>
    /// True when the bound AmountAddition flags hold the addition named by the converter parameter.
    /// </summary>
    public partial class AmountAdditionConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (!(value is AmountAddition additions) || parameter == null)
                return false;
            var flag = parameter is AmountAddition a ? a : (AmountAddition)Enum.Parse(typeof(AmountAddition), parameter.ToString());
            return additions.HasFlag(flag);
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
            => throw new NotSupportedException();
    }
}

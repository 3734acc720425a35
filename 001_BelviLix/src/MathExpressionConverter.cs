using System;
using System.Data;
using System.Globalization;
using Xamarin.Forms;

namespace BelviLix
{
    /// <summary>
    /// Evaluates the arithmetic expression in the converter parameter with x standing for the
    /// bound number, e.g. "x+6".
    /// </summary>
    public class MathExpressionConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            var x = System.Convert.ToDouble(value ?? 0d, CultureInfo.InvariantCulture);
            var expression = ((string)parameter ?? "x").Replace("x", x.ToString(CultureInfo.InvariantCulture));
            return System.Convert.ToDouble(new DataTable().Compute(expression, null), CultureInfo.InvariantCulture);
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
            => throw new NotSupportedException();
    }
}

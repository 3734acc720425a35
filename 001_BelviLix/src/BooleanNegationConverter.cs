using System;
using System.Globalization;
using Xamarin.Forms;

namespace BelviLix
{
    /// <summary>
    /// Turns true to false and false to true, both ways.
    /// </summary>
    public class BooleanNegationConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture) => !(value is bool b && b);

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture) => !(value is bool b && b);
    }
}

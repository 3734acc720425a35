/*
 * Parses a value's text as a boolean in both directions, so a bool or text such as "True" or
 * "false" becomes a bool. Anything that does not parse, including null, passes through unchanged.
 */
using System;
using System.Globalization;
using Xamarin.Forms;

namespace BelviLix
{
    public partial class StringToBooleanConverter : BindableObject, IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (value != null && bool.TryParse(value.ToString(), out bool r))
            {
                return r;
            }
            return value;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (value != null && bool.TryParse(value.ToString(), out bool r))
            {
                return r;
            }
            return value;
        }
    }
}

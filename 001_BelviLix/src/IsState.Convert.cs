using System;
using System.Globalization;
using Xamarin.Forms;

namespace BelviLix
{
    /// <summary>
    /// True when the bound state is the one named by the converter parameter.
    /// </summary>
    public partial class IsState
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
            => value != null && parameter != null && value.ToString() == parameter.ToString();

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
            => throw new NotSupportedException();
    }
}

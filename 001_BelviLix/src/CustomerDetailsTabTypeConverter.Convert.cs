using System;
using System.Globalization;
using Xamarin.Forms;

namespace BelviLix
{
    /// <summary>
    /// True when the bound tab is among the tabs the converter's current state holds.
    /// </summary>
    public partial class CustomerDetailsTabTypeConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
            => value is CustomerDetailsTabType tab && ((CustomerDetailsTabType)GetValue(CurrentStateProperty) & tab) != 0;

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
            => throw new NotSupportedException();
    }
}

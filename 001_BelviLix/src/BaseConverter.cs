using System;
using System.Globalization;
using Xamarin.Forms;

namespace BelviLix
{
    /// <summary>
    /// Base of the one-way converters: they give Convert; converting back is not supported.
    /// </summary>
    public abstract class BaseConverter : IValueConverter
    {
        public abstract object Convert(object value, Type targetType, object parameter, CultureInfo culture);

        public virtual object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
            => throw new NotSupportedException();
    }
}

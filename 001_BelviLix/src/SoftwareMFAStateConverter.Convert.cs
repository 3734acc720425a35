using System;
using System.Globalization;

namespace BelviLix
{
    /// <summary>
    /// True when the bound authenticator-app step is the one named by the converter parameter.
    /// </summary>
    public partial class SoftwareMFAStateConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
            => value is SoftwareMFAState state && parameter != null && state.ToString() == parameter.ToString();

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
            => throw new NotSupportedException();
    }

    /// <summary>
    /// True when the bound phone-number step is the one named by the converter parameter.
    /// </summary>
    public partial class SMSMFAStateConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
            => value is SMSMFAState state && parameter != null && state.ToString() == parameter.ToString();

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
            => throw new NotSupportedException();
    }
}

/*
 * Returns TrueKeyboard for true and FalseKeyboard for false, null or any non-boolean. Both start
 * as the default keyboard, so setting only one changes the other case not at all. Converting back
 * throws.
 */
using System;
using System.Globalization;
using Xamarin.Forms;

namespace BelviLix
{
    /// <summary>
    /// Picks one of two keyboards from a boolean.
    /// </summary>
    public class BooleanToKeyboardConverter : IValueConverter
    {
        public Keyboard TrueKeyboard { get; set; } = Keyboard.Default;
        public Keyboard FalseKeyboard { get; set; } = Keyboard.Default;

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
            => value is bool b && b ? TrueKeyboard : FalseKeyboard;

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
            => throw new NotSupportedException();
    }
}

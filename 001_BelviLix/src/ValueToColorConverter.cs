/*
 * Colors a numeric amount by its sign: positive, zero and negative doubles map to three settable
 * colors. Any other type, including an int or a decimal, gets Color.Default, and only one-way
 * conversion exists.
 */
using System;
using System.Globalization;
using Xamarin.Forms;

namespace BelviLix
{
    public class ValueToColorConverter : BindableObject, IValueConverter
    {
        /// <summary>
        /// These are instance fields rather than static ones, so each converter creates its own
        /// property objects. The defaults come from the shared Colors palette, so a converter with
        /// nothing set still returns a color for each sign.
        /// </summary>
        public readonly BindableProperty PositiveColorProperty = BindableProperty.Create("PositiveColor", typeof(Color), typeof(ValueToColorConverter), defaultValue: Colors.GreenDark, propertyChanged: null, defaultBindingMode: BindingMode.OneWay);
        public readonly BindableProperty NegativeColorProperty = BindableProperty.Create("NegativeColor", typeof(Color), typeof(ValueToColorConverter), defaultValue: Colors.DefaultRed, propertyChanged: null, defaultBindingMode: BindingMode.OneWay);
        public readonly BindableProperty ZeroColorProperty = BindableProperty.Create("ZeroColor", typeof(Color), typeof(ValueToColorConverter), defaultValue: Colors.Gray4, propertyChanged: null, defaultBindingMode: BindingMode.OneWay);

        public Color PositiveColor
        {
            get { return (Color)GetValue(PositiveColorProperty); }
            set { SetValue(PositiveColorProperty, value); }
        }

        public Color NegativeColor
        {
            get { return (Color)GetValue(NegativeColorProperty); }
            set { SetValue(NegativeColorProperty, value); }
        }

        public Color ZeroColor
        {
            get { return (Color)GetValue(ZeroColorProperty); }
            set { SetValue(ZeroColorProperty, value); }
        }

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (value is double doubleValue)
            {
                // NaN fails both comparisons and so gets NegativeColor, while negative zero equals
                // zero and gets ZeroColor.
                if (doubleValue > 0)
                {
                    return PositiveColor;
                }
                else if (doubleValue == 0)
                {
                    return ZeroColor;
                }
                return NegativeColor;
            }
            return Color.Default;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // A color cannot be turned back into a number, so a two-way binding would throw here.
            throw new NotImplementedException();
        }
    }
}

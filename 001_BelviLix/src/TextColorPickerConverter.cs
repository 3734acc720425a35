/*
 * Maps a boolean to one of two colors held in bindable properties: true gives ValidColor, false
 * gives InvalidColor, and anything else gives Color.Default. ConvertBack applies the same mapping,
 * so it also returns a color rather than a boolean.
 */
using System;
using System.Globalization;
using Xamarin.Forms;

namespace BelviLix
{
    public class TextColorPickerConverter : BindableObject, IValueConverter
    {
        public Color ValidColor
        {
            get { return (Color)GetValue(ValidColorProperty); }
            set { SetValue(ValidColorProperty, value); }
        }
        public Color InvalidColor
        {
            get { return (Color)GetValue(InvalidColorProperty); }
            set { SetValue(InvalidColorProperty, value); }
        }

        /// <summary>
        /// Made bindable so each color can be set in XAML or bound from resources. Bindings to it
        /// default to one-way.
        /// </summary>
        public static readonly BindableProperty ValidColorProperty = BindableProperty.Create("ValidColor", typeof(Color), typeof(TextColorPickerConverter), defaultBindingMode: BindingMode.OneWay, propertyChanged: null);

        public static readonly BindableProperty InvalidColorProperty = BindableProperty.Create("InvalidColor", typeof(Color), typeof(TextColorPickerConverter), defaultBindingMode: BindingMode.OneWay, propertyChanged: null);

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (value is bool boolValue)
            {
                if (boolValue)
                {
                    return ValidColor;
                }
                return InvalidColor;
            }
            return Color.Default;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Takes a bool from the target side and returns a color, exactly like Convert.
            if (value is bool boolValue)
            {
                if (boolValue)
                {
                    return ValidColor;
                }
                return InvalidColor;
            }
            return Color.Default;
        }
    }
}

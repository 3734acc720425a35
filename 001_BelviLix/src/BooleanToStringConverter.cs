/*
 * Turns a boolean into one of two strings held in bindable properties, so the texts can themselves
 * be bound in XAML. True gives ValidString, false gives InvalidString, and any non-boolean,
 * including null, gives an empty string.
 */
using BelviLix.Domain;
using System;
using System.Globalization;
using Xamarin.Forms;

namespace BelviLix
{
    public class BooleanToStringConverter : BindableObject, IValueConverter
    {
        public string ValidString
        {
            get { return (string)GetValue(ValidStringProperty); }
            set { SetValue(ValidStringProperty, value); }
        }
        public string InvalidString
        {
            get { return (string)GetValue(InvalidStringProperty); }
            set { SetValue(InvalidStringProperty, value); }
        }

        /// <summary>
        /// No default value is passed here, so a converter whose ValidString or InvalidString is
        /// never set returns null for that case.
        /// </summary>
        public static readonly BindableProperty ValidStringProperty = BindableProperty.Create("ValidString", typeof(string), typeof(BooleanToStringConverter), defaultBindingMode: BindingMode.OneWay, propertyChanged: null);

        public static readonly BindableProperty InvalidStringProperty = BindableProperty.Create("InvalidString", typeof(string), typeof(BooleanToStringConverter), defaultBindingMode: BindingMode.OneWay, propertyChanged: null);

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (value is bool bValue)
            {
                if (bValue)
                {
                    return ValidString;
                }
                else
                {
                    return InvalidString;
                }
            };
            return string.Empty;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Turning a string back into a boolean is not supported, so a two-way binding would
            // throw here.
            throw new NotImplementedException();
        }
    }


}

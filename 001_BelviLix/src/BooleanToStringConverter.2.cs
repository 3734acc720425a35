/*
 * Part of a converter holding one string for the valid case and one for the invalid case, with
 * one-way bindable properties that default to null.
 */
using Xamarin.Forms;


namespace BelviLix
{
    public partial class BooleanToStringConverter : BindableObject, IValueConverter
    {
        public string ValidString { get; set; }
        public string InvalidString { get; set; }

        /// <summary>
        /// Registered under the property name ValidString; the next field likewise registers
        /// InvalidString.
        /// </summary>
        public static BindableProperty TrueStringProperty =
            BindableProperty.Create(nameof(ValidString), typeof(string), typeof(BooleanToStringConverter),
                default(string), BindingMode.OneWay);

        public static BindableProperty FalseStringProperty =
            BindableProperty.Create(nameof(InvalidString), typeof(string), typeof(BooleanToStringConverter),
                default(string), BindingMode.OneWay);
    }
}

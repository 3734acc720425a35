/*
 * Part of a converter holding one color for the valid case and one for the invalid case,
 * registering matching one-way bindable properties that default to default(Color).
 */
using Xamarin.Forms;

namespace BelviLix
{
    public partial class TextColorPickerConverter : BindableObject, IValueConverter
    {
        public Color ValidColor { get; set; }
        public Color InvalidColor { get; set; }

        public static BindableProperty ValidColorProperty =
            BindableProperty.Create(nameof(ValidColor), typeof(Color), typeof(TextColorPickerConverter),
                default(Color), BindingMode.OneWay);

        public static BindableProperty InvalidColorProperty =
            BindableProperty.Create(nameof(InvalidColor), typeof(Color), typeof(TextColorPickerConverter),
                default(Color), BindingMode.OneWay);
    }
}

/*
 * Part of a value converter that holds one color for the valid case and one for the invalid case,
 * and registers one-way bindable properties under those names, each defaulting to default(Color).
 */
using Xamarin.Forms;

namespace BelviLix
{
    public partial class AmountColorConverter : BindableObject, IValueConverter
    {
        public Color ValidColor { get; set; }
        public Color InvalidColor { get; set; }

        public static BindableProperty ValidColorProperty =
            BindableProperty.Create(nameof(ValidColor), typeof(Color), typeof(AmountColorConverter),
                default(Color), BindingMode.OneWay);

        public static BindableProperty InvalidColorProperty =
            BindableProperty.Create(nameof(InvalidColor), typeof(Color), typeof(AmountColorConverter),
                default(Color), BindingMode.OneWay);
    }
}

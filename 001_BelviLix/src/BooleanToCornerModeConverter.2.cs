/*
 * Part of a converter that keeps one corner mode for the valid case and one for the invalid case
 * as auto-properties, and registers one-way bindable properties with those names, both defaulting
 * to default(CornerModeType).
 */
using Xamarin.Forms;

namespace BelviLix
{
    public partial class BooleanToCornerModeConverter : BindableObject, IValueConverter
    {
        public CornerModeType ValidCornerMode { get; set; }
        public CornerModeType InvalidCornerMode { get; set; }
        public static BindableProperty ValidCornerModeProperty =
            BindableProperty.Create(nameof(ValidCornerMode), typeof(CornerModeType), typeof(BooleanToCornerModeConverter),
                default(CornerModeType), BindingMode.OneWay);

        public static BindableProperty InvalidCornerModeProperty =
            BindableProperty.Create(nameof(InvalidCornerMode), typeof(CornerModeType), typeof(BooleanToCornerModeConverter),
                default(CornerModeType), BindingMode.OneWay);
    }
}

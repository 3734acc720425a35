/*
 * Part of a converter holding a grid length for the valid case and one for the invalid case, with
 * one-way bindable properties registered under the names ValidGridLenght and InvalidGridLenght,
 * defaulting to default(GridLength).
 */
using Xamarin.Forms;

namespace BelviLix
{
    public partial class BooleanToGridLength : BindableObject, IValueConverter

    {
        public GridLength ValidGridLenght { get; set; }
        public GridLength InvalidGridLenght { get; set; }
        public static BindableProperty ValidGridLenghtProperty =
            BindableProperty.Create(nameof(ValidGridLenght), typeof(GridLength), typeof(BooleanToGridLength),
                default(GridLength), BindingMode.OneWay);

        public static BindableProperty InvalidGridLenghtProperty =
            BindableProperty.Create(nameof(InvalidGridLenght), typeof(GridLength), typeof(BooleanToGridLength),
                default(GridLength), BindingMode.OneWay);
    }
}

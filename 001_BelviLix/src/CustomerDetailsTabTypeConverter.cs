/*
 * Bindable converter that holds a CustomerDetailsTabType in a bindable property so XAML can bind
 * the current tab into it.
 */
using Xamarin.Forms;

namespace BelviLix
{
    public partial class CustomerDetailsTabTypeConverter : BindableObject, IValueConverter
    {
        public static readonly BindableProperty CurrentStateProperty =
            BindableProperty.Create(nameof(CurrentState), typeof(CustomerDetailsTabType), typeof(CustomerDetailsTabTypeConverter));

        public CustomerDetailsTabType CurrentState
        {
            set => SetValue(CurrentStateProperty, value);
        }
    }
}

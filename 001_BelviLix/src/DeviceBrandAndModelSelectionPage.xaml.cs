/*
 * Builds the brand and model selection page from XAML once the base page has received the given
 * view model.
 */
using Xamarin.Forms.Xaml;

namespace BelviLix
{
    public partial class DeviceBrandAndModelSelectionPage : BindableNavigablePage<DeviceBrandAndModelSelectionViewModel>
    {
        public DeviceBrandAndModelSelectionPage(DeviceBrandAndModelSelectionViewModel vm) : base(vm)
        {
            InitializeComponent();
        }

    }
}

using Xamarin.Forms.Xaml;

namespace BelviLix
{
    public partial class DeleteKeyWarningMessagePopup : BindablePopupPage<KeysSettingsViewModel>
    {
    }
}

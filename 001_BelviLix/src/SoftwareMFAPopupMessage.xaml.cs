using Xamarin.Forms.Xaml;

namespace BelviLix
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class SoftwareMFAPopupMessage : BindablePopupPage<SetupMFAViewModel>
    {
    }
}

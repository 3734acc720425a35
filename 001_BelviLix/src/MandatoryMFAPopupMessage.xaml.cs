using Xamarin.Forms.Xaml;

namespace BelviLix
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class MandatoryMFAPopupMessage : BindablePopupPage<SetupMFAViewModel>
    {
    }
}

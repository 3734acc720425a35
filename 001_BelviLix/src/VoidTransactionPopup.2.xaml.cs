namespace BelviLix
{
    using Xamarin.Forms.Xaml;

    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class VoidTransactionPopup : BindablePopupPage<VoidPopupViewModel>
    { }
}

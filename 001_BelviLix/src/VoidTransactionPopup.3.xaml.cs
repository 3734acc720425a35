namespace BelviLix;

[XamlCompilation(XamlCompilationOptions.Compile)]
public partial class VoidTransactionPopup : BindablePopupPage<VoidPopupViewModel>
{
}

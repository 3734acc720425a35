namespace BelviLix;

[XamlCompilation(XamlCompilationOptions.Compile)]
public partial class SuccessfullyRefundedPage : BindablePopupPage<SuccessfullyRefundedViewModel>
{
}

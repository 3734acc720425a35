using Microsoft.Maui.Controls.Xaml;

namespace BelviLix;

[XamlCompilation(XamlCompilationOptions.Compile)]
public partial class ActionsPopupPage : BindablePopupPage<ActionsViewModel>
{
}

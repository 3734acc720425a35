using Microsoft.Maui.Controls;
using Microsoft.Maui.Controls.Xaml;

namespace BelviLix;

public partial class CreatedUsersPopupPage : BindablePopupPage<CreatedUsersViewModel>
{
}

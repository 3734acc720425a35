using Microsoft.Maui.Controls;
using Microsoft.Maui.Controls.Xaml;

namespace BelviLix;

public partial class DeleteUserConfirmationPopupPage : BindablePopupPage<UsersViewModel>
{
}

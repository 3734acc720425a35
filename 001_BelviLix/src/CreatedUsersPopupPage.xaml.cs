/*
 * Popup page whose CreatedUsersViewModel is handed to the base constructor.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace BelviLix;

public partial class CreatedUsersPopupPage : BindablePopupPage<CreatedUsersViewModel>
{
    public CreatedUsersPopupPage(CreatedUsersViewModel vm) : base(vm)
    {
        InitializeComponent();
    }
}

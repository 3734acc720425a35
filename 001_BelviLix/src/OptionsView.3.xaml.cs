using CommunityToolkit.Maui.Core.Views;
using CommunityToolkit.Maui.Extensions;
using CommunityToolkit.Maui.Views;
using Size = Microsoft.Maui.Graphics.Size;

namespace BelviLix;

[XamlCompilation(XamlCompilationOptions.Compile)]
public partial class OptionsView : BindablePopupPage<OptionsViewModel>
{
}

using CommunityToolkit.Maui.Views;
using Size = Microsoft.Maui.Graphics.Size;

namespace BelviLix;

[XamlCompilation(XamlCompilationOptions.Compile)]
public partial class OptionsViewWithCollectionView : BindablePopupPage<OptionsViewWithCollectionViewViewModel>
{
}

/*
 * Code-behind for a view bound to AbstractVP3300ViewModel that loads its XAML and sets a minimum
 * button size.
 */
using CommunityToolkit.Maui.Core;
using CommunityToolkit.Maui.Extensions;
using Microsoft.Maui.Controls.Xaml;
using Microsoft.Maui.Graphics;

namespace BelviLix;

[XamlCompilation(XamlCompilationOptions.Compile)]
public partial class SDKVP3300View : BindableContentView<AbstractVP3300ViewModel>
{
	public SDKVP3300View()
	{
		InitializeComponent();
        // This must come after InitializeComponent, which creates button.
        this.button.MinimumHeightRequest = 46;
        this.button.MinimumWidthRequest = 120;
    }
}

/*
 * XAML-compiled content view bound to an AbstractVP3300ViewModel; its constructor only loads the
 * markup.
 */
using Xamarin.Forms.Xaml;

namespace BelviLix
{
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class NewSwipeContentView : BindableContentView<AbstractVP3300ViewModel>
	{
        public NewSwipeContentView() => InitializeComponent();
	}
}

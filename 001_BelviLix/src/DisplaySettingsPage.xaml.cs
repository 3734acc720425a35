/*
 * Compiled-XAML page that hands its view model to the generic base page, then builds its declared
 * controls.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace BelviLix
{
	[XamlCompilation (XamlCompilationOptions.Compile)]
	public partial class DisplaySettingsPage : BindableNavigablePage<DisplaySettingsViewModel>
	{
		public DisplaySettingsPage (DisplaySettingsViewModel vm) : base (vm)
		{
			InitializeComponent ();
		}
	}
}

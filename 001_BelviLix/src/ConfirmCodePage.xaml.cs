/*
 * Popup page that passes its view model to the base class, then builds its compiled XAML layout.
 */
using Xamarin.Forms.Xaml;

namespace BelviLix
{
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class ConfirmCodePage : BindablePopupPage<ConfirmCodeViewModel>
	{
		public ConfirmCodePage(ConfirmCodeViewModel vm) : base(vm)
		{
			InitializeComponent();
		}
	}
}

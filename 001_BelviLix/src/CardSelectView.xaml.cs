/*
 * Code-behind for a XAML popup page whose view model is handed to its base class.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;


namespace BelviLix
{
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class CardSelectView : BindablePopupPage<CardSelectViewModel>
	{
		public CardSelectView (CardSelectViewModel vm) : base(vm)
		{
			// Builds the controls declared in the XAML.
			InitializeComponent ();
		}
	}
}

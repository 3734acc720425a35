/*
 * Content view whose XAML is compiled at build time, typed to BreakdownByCardViewModel through its
 * generic base.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;


namespace BelviLix
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class BreakdownByCardContentView : BindableContentView<BreakdownByCardViewModel>
	{
		public BreakdownByCardContentView ()
		{
			// Builds the XAML-declared controls, so none exist before this call.
			InitializeComponent ();
		}
	}
}

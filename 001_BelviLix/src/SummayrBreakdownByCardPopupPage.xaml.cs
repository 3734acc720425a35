/*
 * Popup page that passes its summary breakdown view model to the bindable popup base and loads its
 * compiled XAML.
 */
using Acr.UserDialogs;
using BelviLix.Domain;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace BelviLix
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class SummayrBreakdownByCardPopupPage : BindablePopupPage<SummaryBreakdownByCardViewModel>
	{
		public SummayrBreakdownByCardPopupPage(SummaryBreakdownByCardViewModel vm) : base(vm)
        {
			InitializeComponent ();
		}
	}
}

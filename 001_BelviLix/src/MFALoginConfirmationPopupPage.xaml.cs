/*
 * Popup page that takes its view model from the caller and passes it to the generic base.
 */
using System.CodeDom.Compiler;

using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace BelviLix
{
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class MFALoginConfirmationPopupPage : BindablePopupPage<MFALoginConfirmationViewModel>
    {
		public MFALoginConfirmationPopupPage(MFALoginConfirmationViewModel vm) : base(vm) 
		{
			// Loads the compiled XAML layout for this page.
			InitializeComponent();
		}
	}
}

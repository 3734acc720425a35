/*
 * Code-behind for a XAML-compiled content view bound to an AbstractManualViewModel. Once
 * subscribed to the view model, it attaches a focus handler to the card number field.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace BelviLix
{
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class NewManualCreditCardView : BindableContentView<AbstractManualViewModel>
	{
        public NewManualCreditCardView()
		{
			InitializeComponent();
		}

        public override void SubscribeToViewModel()
        {
            CardNumberField.Focused += CardNumberField_Focused;
		}

        void CardNumberField_Focused(object sender, FocusEventArgs e)
        {
        }
	}
}

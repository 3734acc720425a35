using BelviLix.Domain;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace BelviLix
{
    public partial class NewCustomerPaymentMethodBindableContentView : BindableContentView<NewCustomerViewModel>
    {

        public NewCustomerPaymentMethodBindableContentView()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The layout is set before ViewModel is assigned, and commands and subscriptions are wired
        /// only after it, since both read the view model.
        /// </summary>
        /// <summary>
        /// The section's fields are bound in its XAML; no control takes a command by hand.
        /// </summary>
        private void SetCommandOnControls()
        {
        }

        public void InitViewModel(NewCustomerViewModel viewModel)
        {
            SetLayout(viewModel);

            ViewModel = viewModel;

            SetCommandOnControls();
            SubscribeToViewModel();
            CallOnBindingContextChanged();
        }
    }
}

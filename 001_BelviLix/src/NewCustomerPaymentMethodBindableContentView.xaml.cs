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

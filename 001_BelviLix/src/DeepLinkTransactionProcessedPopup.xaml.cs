/*
 * Popup page whose constructor takes its view model, passes it to the generic popup base, then
 * loads the compiled XAML layout.
 */
using BelviLix.Common.ViewModelBases;
using Rg.Plugins.Popup.Pages;
using Xamarin.Forms.Xaml;
namespace BelviLix
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class DeepLinkTransactionProcessedPopup : BindablePopupPage<DeepLinkTransactionProcessedViewModel>
    {
        public DeepLinkTransactionProcessedPopup(DeepLinkTransactionProcessedViewModel vm) : base(vm)
        {
            InitializeComponent();
        }
    }
}

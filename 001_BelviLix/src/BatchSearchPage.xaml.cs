/*
 * Popup page whose view model is passed in through the constructor and handed to the base class.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace BelviLix
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class BatchSearchPage : BindablePopupPage<BatchSearchViewModel>
    {
        public BatchSearchPage(BatchSearchViewModel vm) : base(vm)
        {
            InitializeComponent();
        }
    }
}

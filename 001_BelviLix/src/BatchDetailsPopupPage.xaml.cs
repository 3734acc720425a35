/*
 * Code-behind for a popup page that hands its view model to the base page, then builds its XAML
 * controls.
 */
using Xamarin.Forms.Xaml;

namespace BelviLix
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class BatchDetailsPopupPage : BindablePopupPage<BatchDetailsViewModel>
    {
        public BatchDetailsPopupPage(BatchDetailsViewModel vm) : base(vm)
        {
            InitializeComponent();
        }
    }
}

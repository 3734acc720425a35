/*
 * Code-behind for the customer general-information view, bound to CustomerDetailsViewModel, that
 * only loads XAML.
 */
using Xamarin.Forms.Xaml;

namespace BelviLix
{
    public partial class GeneralInformationContentView : BindableContentView<CustomerDetailsViewModel>
    {
        public GeneralInformationContentView()
        {
            InitializeComponent();
        }
    }
}

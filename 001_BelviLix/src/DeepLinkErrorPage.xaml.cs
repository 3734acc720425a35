/*
 * Shows the deep link error page, building its XAML around the given view model.
 */
using Xamarin.Forms.Xaml;

namespace BelviLix
{
    public partial class DeepLinkErrorPage : BindableNavigablePage<DeepLinkErrorViewModel>
    {
        public DeepLinkErrorPage(DeepLinkErrorViewModel vm) : base(vm)
        {
            InitializeComponent();
        }
    }
}

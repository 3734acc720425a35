using Xamarin.Forms.Xaml;

namespace BelviLix
{
    /// <summary>
    /// Page shell bound to DeepLinkErrorViewModel.
    /// </summary>
    public class DeepLinkErrorPage : BindableNavigablePage<DeepLinkErrorViewModel>
    {
    }
}

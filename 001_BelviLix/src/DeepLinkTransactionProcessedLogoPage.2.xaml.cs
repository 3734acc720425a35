/*
 * Declares a deep link logo page bound to a stub view model.
 */
using BelviLix.Domain;
using Xamarin.Essentials;
using Xamarin.Forms.Xaml;

namespace BelviLix
{
    public class DeepLinkTransactionProcessedLogoPage : BindableNavigablePage<StubViewModel>
    {
    }
}

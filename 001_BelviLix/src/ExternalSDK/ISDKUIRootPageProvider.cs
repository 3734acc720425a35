/*
 * Wraps a page in a CKNavigationPage and exposes the wrapped page.
 */
using Xamarin.Forms;
using BelviLix.ExternalSDK;

namespace BelviLix.ExternalSDK
{
    public interface ISDKUIRootPageProvider
    {
        CKNavigationPage WrappedPage { get; }
        CKNavigationPage Wrap(Page page);
    }
}

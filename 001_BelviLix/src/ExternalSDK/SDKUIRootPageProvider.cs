/*
 * Wraps a page in a CKNavigationPage and keeps that wrapper as WrappedPage, replacing any earlier
 * one.
 */
using BelviLix.Common;

namespace BelviLix.ExternalSDK
{
    using Xamarin.Forms;

    public class SDKUIRootPageProvider : ISDKUIRootPageProvider
    {
        public CKNavigationPage WrappedPage { get; private set; }
        public CKNavigationPage Wrap(Page page)
        {
            WrappedPage = CKNavigationPage.Create(page);
            return WrappedPage;
        }
    }
}

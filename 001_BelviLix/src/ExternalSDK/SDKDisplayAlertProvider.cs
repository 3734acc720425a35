/*
 * Shows alerts on the page held by ISDKUIRootPageProvider and awaits that page's DisplayAlert. The
 * two-button form returns true when the OK button is chosen.
 */
using System;
using System.Threading.Tasks;

using Autofac;
using BelviLix.Common;

using Xamarin.Forms;
using Xamarin.Essentials;

namespace BelviLix.ExternalSDK
{
    public class SDKDisplayAlertProvider : IDisplayAlertProvider
    {
        /// <summary>
        /// Lazy defers resolving the provider until the first alert. With SDKUIRootPageProvider,
        /// WrappedPage stays null until Wrap has run.
        /// </summary>
        private Lazy<ISDKUIRootPageProvider> LazyProvider { get; }
        public SDKDisplayAlertProvider(Lazy<ISDKUIRootPageProvider> lazyProvider)
        {
            LazyProvider = lazyProvider;
        }

        public async Task DisplayAlert(string title, string message, string okText)
        {
            await LazyProvider.Value.WrappedPage.DisplayAlert(title, message, okText);
        }

        public async Task<bool> DisplayAlert(string title, string message, string okText, string cancelText)
        {
            return await LazyProvider.Value.WrappedPage.DisplayAlert(title, message, okText, cancelText);
        }
    }
}

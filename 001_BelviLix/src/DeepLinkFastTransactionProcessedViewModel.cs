using System.Threading.Tasks;
using Xamarin.Forms;
using System;
using BelviLix.Common;

namespace BelviLix
{
    public partial class DeepLinkFastTransactionProcessedViewModel : TransactionProcessedViewModel
    {
        Uri redirectUri;
        public override bool IsBrandIconClickEnabled { get{ return false; } }
        public Uri RedirectUri { set { redirectUri = value; } }

        async Task FetchTransactionAsync()
        {
            // Pre-processing runs before the fetch, which then uses the same current endpoint
            // settings.
            await base.TransactionFetch.NetCore_DoTransactionPreProcessing(base.EndpointSource.CurrentEndpointSettings);
            // The redirect target comes from RedirectUri, so it has to be set before this runs.
            await base.TransactionFetch.NetCore_DoFastDeepLinkTransactionFetch(redirectUri, base.EndpointSource.CurrentEndpointSettings);
            base.FetchCleanup.DoNullMaybe();
        }

        async Task RefetchTransactionAsync()
        {
            await base.TransactionFetch.NetCore_DoTransactionPreProcessing(base.EndpointSource.CurrentEndpointSettings);
            await base.TransactionFetch.NetCore_DoFastDeepLinkTransactionFetch(redirectUri, base.EndpointSource.CurrentEndpointSettings);
            base.FetchCleanup.DoNullMaybe();
        }

        /// <summary>
        /// This variant takes its endpoint settings from the deep-link host activity resolved
        /// through PlatformServices rather than from the current endpoint settings.
        /// </summary>
        async Task FetchTransactionFromHostAsync()
        {
            // Get is used directly on the result, so the activity must already be registered.
            IDroid_DeepLinkHostActivity maybe = base.PlatformServices.Get<IDroid_DeepLinkHostActivity>();
            var hostEndpointSettings = maybe.DeepLinkFastHost._customEndpointSettings();
            await base.TransactionFetch.NetCore_DoTransactionPreProcessing(hostEndpointSettings);
            await base.TransactionFetch.NetCore_DoFastDeepLinkTransactionFetch(redirectUri, hostEndpointSettings);
        }
    }
}

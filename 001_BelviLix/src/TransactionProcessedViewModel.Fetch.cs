using System;
using System.Threading.Tasks;
using BelviLix.Data;
using Xamarin.Forms;

namespace BelviLix
{
    /// <summary>
    /// What the fast link's result screen (DeepLinkFastTransactionProcessedViewModel) reads of its
    /// base in its fetches, under the names it reads them by: the fetch (bT, HM), the endpoint in
    /// use (aX) and the registered services (ub).
    /// </summary>
    public partial class TransactionProcessedViewModel
    {
        private readonly DeepLinkFastTransactionFetch fetch = new DeepLinkFastTransactionFetch();

        protected DeepLinkFastTransactionFetch bT => fetch;

        protected DeepLinkFastTransactionFetch HM => fetch;

        protected EndpointSettingsSource aX { get; } = new EndpointSettingsSource();

        protected RegisteredServices ub { get; } = new RegisteredServices();
    }

    /// <summary>
    /// The gateway endpoint a transaction is fetched from.
    /// </summary>
    public class EndpointSettings
    {
        public EndpointSettings(string apiEndpoint) => ApiEndpoint = apiEndpoint;

        public string ApiEndpoint { get; }
    }

    /// <summary>
    /// The endpoint the app runs against (ApplicationSettings).
    /// </summary>
    public class EndpointSettingsSource
    {
        public EndpointSettings CurrentEndpointSettings => new EndpointSettings(ApplicationSettings.ApiEndpoint);
    }

    /// <summary>
    /// The fast link's fetch: the endpoint kept before it, and the transaction handed back to the
    /// link's redirect URL.
    /// </summary>
    public class DeepLinkFastTransactionFetch
    {
        public EndpointSettings Endpoint { get; private set; }

        public Task NetCore_DoTransactionPreProcessing(EndpointSettings settings)
        {
            Endpoint = settings;
            return Task.CompletedTask;
        }

        public Task NetCore_DoFastDeepLinkTransactionFetch(Uri redirectUri, EndpointSettings settings)
        {
            Endpoint = settings;
            return DeepLinkHelper.SendDeepLinkInBrowser(redirectUri);
        }

        /// <summary>Drops the endpoint kept for the fetch.</summary>
        public void DoNullMaybe() => Endpoint = null;
    }

    /// <summary>
    /// The services the platform registers (DependencyService).
    /// </summary>
    public class RegisteredServices
    {
        public T Get<T>() where T : class => DependencyService.Get<T>();
    }

    /// <summary>
    /// The Android host activity a fast link opens, with the endpoint its host was given.
    /// </summary>
    public interface IDroid_DeepLinkHostActivity
    {
        IDeepLinkFastHost DeepLinkFastHost { get; }
    }

    public interface IDeepLinkFastHost
    {
        EndpointSettings _customEndpointSettings();
    }
}

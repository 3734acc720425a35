using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Web;
using BelviLix.Domain.Models;
using Xamarin.Forms;

namespace BelviLix
{
    /// <summary>
    /// What the fast link's result screen (DeepLinkFastTransactionProcessedViewModel) reads of its
    /// base in its fetches, under the names it reads them by: the fetch (TransactionFetch, FetchCleanup), the endpoint in
    /// use (EndpointSource) and the registered services (PlatformServices).
    /// </summary>
    public partial class TransactionProcessedViewModel
    {
        private DeepLinkFastTransactionFetch fetch;

        protected DeepLinkFastTransactionFetch TransactionFetch => fetch ?? (fetch = new DeepLinkFastTransactionFetch(this));

        protected DeepLinkFastTransactionFetch FetchCleanup => TransactionFetch;

        protected EndpointSettingsSource EndpointSource { get; } = new EndpointSettingsSource();

        protected RegisteredServices PlatformServices { get; } = new RegisteredServices();
    }

    /// <summary>
    /// The gateway endpoint a transaction is fetched from (the fetch hands the screen's transaction on and reads none).
    /// </summary>
    public class EndpointSettings
    {
    }

    /// <summary>
    /// The endpoint the app runs against.
    /// </summary>
    public class EndpointSettingsSource
    {
        public EndpointSettings CurrentEndpointSettings => new EndpointSettings();
    }

    /// <summary>
    /// The fast link's fetch: the screen's transaction handed back
    /// to the link's redirect URL: the gateway's answer a deep-link transaction keeps, else the
    /// transaction's result, reference number, amounts and card.
    /// </summary>
    public class DeepLinkFastTransactionFetch
    {
        private readonly TransactionProcessedViewModel screen;

        public DeepLinkFastTransactionFetch(TransactionProcessedViewModel screen) => this.screen = screen;

        public Task NetCore_DoTransactionPreProcessing(EndpointSettings settings) => Task.CompletedTask;

        public Task NetCore_DoFastDeepLinkTransactionFetch(Uri redirectUri, EndpointSettings settings)
        {
            var transaction = screen.ShownTransaction;
            var payload = (transaction as DeepLinkTransaction)?.RedirectUrlKeyValuePairsPayload ?? Payload(transaction);
            return DeepLinkHelper.SendDeepLinkInBrowser(DeepLinkHelper.TryCreateRedirectUrlWithPayload(redirectUri.ToString(), payload, out var withPayload) ? withPayload : redirectUri);
        }

        private static string Payload(Transaction transaction)
        {
            if (transaction == null)
                return null;
            var fields = new Dictionary<string, string>
            {
                ["xResult"] = transaction.Result,
                ["xStatus"] = transaction.Status,
                ["xRefNum"] = transaction.ReferenceNumber,
                ["xAuthCode"] = transaction.AuthenticationCode,
                ["xAuthAmount"] = transaction.AuthorizedAmount,
                ["xMaskedCardNumber"] = transaction.MaskedCardNumber,
                ["xError"] = transaction.Error
            };
            return string.Join("&", fields.Where(field => field.Value != null).Select(field => HttpUtility.UrlEncode(field.Key) + "=" + HttpUtility.UrlEncode(field.Value)));
        }

        /// <summary>Nothing is kept after the fetch.</summary>
        public void DoNullMaybe() { }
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

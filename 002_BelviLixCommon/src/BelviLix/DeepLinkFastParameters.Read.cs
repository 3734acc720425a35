using System.Globalization;
using BelviLix.Common;
using BelviLix.Domain.Args;

namespace BelviLix
{
    /// <summary>
    /// The link's parameters as the fast link's screens read them: the transaction fields the link
    /// carries (set as DeepLinkCreateArgs), its query (set as RawQueryParams: amount, redirect URL,
    /// principal) and the transaction they make.
    /// </summary>
    public partial class DeepLinkFastParameters
    {
        public IDeepLinkCardNumberTransactionArgs AdditionalData => deepLinkCreateArgs;

        public DeepLinkFastParameters()
        {
        }

        /// <summary>The kickstarter's parameters: the key, the reader's name and whether transactions are skipped are kept.</summary>
        public DeepLinkFastParameters(bool isPhoneLayout, string tcpEndpoint, string apiKey, string fastSearchKey, string bluetoothName, bool shouldSkipTransactions)
        {
            ApiKey = apiKey;
            BluetoothName = bluetoothName;
            ShouldSkipTransactions = shouldSkipTransactions;
        }

        public string ApiKey { get; }
        public string BluetoothName { get; }
        public bool ShouldSkipTransactions { get; }

        private string Query(string key) => rawQueryParams != null && rawQueryParams.TryGetValue(key, out var value) ? value : null;

        public decimal amount_token => decimal.TryParse(Query(nameof(amount_token)), NumberStyles.Number, CultureInfo.InvariantCulture, out var amount) ? amount : 0m;

        public string success_url => Query(nameof(success_url));

        /// <summary>Who the link returns to; empty when the link doesn't say.</summary>
        public string principal => Query(nameof(principal)) ?? string.Empty;

        /// <summary>The transaction the link asks for: its command and amount, under the link's key.</summary>
        public DeepLinkFastTransactionArgs ToInternalArgs() => new DeepLinkFastTransactionArgs
        {
            TransactionType = commandType,
            ChargeAmount = (double)amount_token,
            PrincipalxKey = ApiKey
        };
    }

    /// <summary>
    /// A fast link's transaction: the deep link's fields and the command it runs; its card is read
    /// by the reader (the stripe read is its magstripe argument).
    /// </summary>
    public class DeepLinkFastTransactionArgs : DeepLinkCardNumberTransactionArgs, IMsrTransactionArgs
    {
        public CommandType TransactionType { get; set; }

        public string xMagstripeArgument { get; set; }

        public bool ICCPresent { get; set; }
    }
}

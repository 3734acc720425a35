using BelviLix.Domain.Args;

namespace BelviLix
{
    /// <summary>
    /// The link's parameters as the fast link's screens read them: the transaction fields the link
    /// carries (set as DeepLinkCreateArgs).
    /// </summary>
    public partial class DeepLinkFastParameters
    {
        public IDeepLinkCardNumberTransactionArgs AdditionalData => deepLinkCreateArgs;

        public DeepLinkFastParameters()
        {
        }

        /// <summary>The kickstarter's parameters: layout, reader endpoint, key, search key, reader name and whether transactions are skipped.</summary>
        public DeepLinkFastParameters(bool isPhoneLayout, string tcpEndpoint, string apiKey, string fastSearchKey, string bluetoothName, bool shouldSkipTransactions)
        {
            IsPhoneLayout = isPhoneLayout;
            TcpEndpoint = tcpEndpoint;
            ApiKey = apiKey;
            FastSearchKey = fastSearchKey;
            BluetoothName = bluetoothName;
            ShouldSkipTransactions = shouldSkipTransactions;
        }

        public bool IsPhoneLayout { get; }
        public string TcpEndpoint { get; }
        public string ApiKey { get; }
        public string FastSearchKey { get; }
        public string BluetoothName { get; }
        public bool ShouldSkipTransactions { get; }
    }
}

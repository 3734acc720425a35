using BelviLix.Common;
using BelviLix.Domain.Args;

namespace BelviLix.Mobile.SDK.Common
{
    /// <summary>
    /// Creates the SDK's request objects and validates them as they are made, so IsValid and
    /// ValidationErrors are set when the caller gets them. The two switches pick which form a
    /// visual request shows.
    /// </summary>
    public class ExternalSDKRequestObjectProvider : IExternalSDKRequestObjectProvider
    {
        private static ExternalSDKRequestObjectProvider _instance;
        public static ExternalSDKRequestObjectProvider Instance => _instance ?? (_instance = new ExternalSDKRequestObjectProvider());

        public bool EnableDeviceInsertSwipeTap { get; set; }
        public bool EnableKeyedEntry { get; set; }

        private static ILogger Logger => DIContainer.Instance.Resolve<ILogger>();

        public ISDKDirectRequest ProvideInScope(string xCommand, ISDKTransactionArgs transactionArgs)
        {
            var request = new SDKDirectRequest(xCommand, transactionArgs, Logger);
            new SDKDirectRequestValidator(request);
            return request;
        }

        public ISDKVisualRequest ProvideOutOfScopeRequest(string xCommand, ISDKTransactionArgs transactionArgs)
        {
            var formVisibilityType = NewTransactionFormVisibilityTypeExstension.ComputationFormVisibilityType(EnableKeyedEntry, EnableDeviceInsertSwipeTap);
            var request = new SDKVisualRequest(xCommand, transactionArgs, formVisibilityType, Logger);
            new SDKVisualRequestValidator(request);
            return request;
        }
    }
}

/*
 * Defines a visual request that extends the base request with a form-visibility type and a logger,
 * alongside an empty provider class.
 */
using BelviLix.Common;

namespace BelviLix.Mobile.Common.SDK
{
    public class ExternalSDKVisualRequestProvider
    {
        public ExternalSDKVisualRequestProvider()
        {

        }
    }

    public class SDKVisualRequest : SDKBaseRequest, ISDKVisualRequest
    {
        readonly NewTransactionFormVisibilityType _formVisibilityType;
        readonly ILogger _logger;

        public SDKVisualRequest(ISDKTransactionArgs transactionArgs) : base(transactionArgs)
        {

        }

        /// <summary>
        /// Holds the form choice, whose values cover keyed entry only, device entry only, or both.
        /// </summary>
        public NewTransactionFormVisibilityType FormVisibilityType => _formVisibilityType;

        protected ILogger Logger => _logger;

    }
}

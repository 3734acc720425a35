using BelviLix.Common;
using BelviLix.Common.CommandGenerator;
using BelviLix.Domain.Services;
using BelviLix.Mobile.SDK.Common.ExternalSDK;

#nullable enable

namespace BelviLix.Mobile.SDK.Common.External
{
    /// <summary>
    /// The handler's making and its work: the request's transaction at once (ProcessInScope), or
    /// the command that starts it on the reader (PayloadAction, read by the custom UI).
    /// </summary>
    public partial class SDKDirectRequestHandler
    {
        public static SDKDirectRequestHandler Create(ITransactionService transactionService, ISDKBaseRequest request, ILogger logger)
            => new SDKDirectRequestHandler(transactionService, request, logger);

        public VP3300Payload PayloadAction => new VP3300Payload(Request.transactionArgs);
    }
}

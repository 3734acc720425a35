using BelviLix.Common;
using BelviLix.Domain.Services;
using BelviLix.Mobile.SDK.Common.ExternalSDK;

#nullable enable

namespace BelviLix.Mobile.SDK.Common.External
{
    /// <summary>The other half of SDKDirectRequestHandler: its making and the processing of its request.</summary>
    public partial class SDKDirectRequestHandler
    {
        /// <summary>The handler of request, with the transaction service and logger of the container.</summary>
        public static ISDKDirectRequestHandler Create(ISDKBaseRequest request)
            => new SDKDirectRequestHandler(DIContainer.Instance.Resolve<ITransactionService>(), request, DIContainer.Instance.Resolve<ILogger>());

        /// <summary>Processes a direct request in scope (SDKDirectRequest.ProcessInScope); null for a request that is not direct.</summary>
        public ITransaction? ProcessInScope()
        {
            Logger.LogMessage($"{nameof(SDKDirectRequestHandler)} - ProcessInScope - {Request.xCommand}");
            return (Request as ISDKDirectRequest)?.ProcessInScope();
        }
    }
}

using BelviLix.Common;
using BelviLix.Mobile.SDK.Common.ExternalSDK;

#nullable enable

namespace BelviLix.Mobile.SDK.Common.External
{
    /// <summary>The other half of SDKDirectRequestHandler: the processing of its request.</summary>
    public partial class SDKDirectRequestHandler
    {
        /// <summary>Processes a direct request in scope (SDKDirectRequest.ProcessInScope); null for a request that is not direct.</summary>
        public ITransaction? ProcessInScope()
        {
            Logger.LogMessage($"{nameof(SDKDirectRequestHandler)} - ProcessInScope - {Request.xCommand}");
            return (Request as ISDKDirectRequest)?.ProcessInScope();
        }
    }
}

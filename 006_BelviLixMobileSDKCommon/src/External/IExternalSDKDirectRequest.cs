/*
 * Adds a getter for the ISDKDirectRequestHandler that carries a direct request's reader payload
 * and in-scope processing to the validity members of IExternalSDKRequestBase.
 */
using BelviLix.SDK.Common;
using System.Runtime.CompilerServices;
using BelviLix.Mobile.SDK.Common.ExternalSDK;

namespace BelviLix.Mobile.SDK.Common.External
{
    /// <summary>
    /// Describes a Direct SDK request.
    /// </summary>
    public interface IExternalSDKDirectRequest : IExternalSDKRequestBase
    {
        ISDKDirectRequestHandler DirectRequestHandler { [MethodImpl(MethodImplOptions.NoInlining)] get; }
    }
}

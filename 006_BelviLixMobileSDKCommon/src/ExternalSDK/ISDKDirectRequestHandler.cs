using BelviLix.Common;
using BelviLix.Common.CommandGenerator;
using System.Runtime.CompilerServices;

namespace BelviLix.Mobile.SDK.Common.ExternalSDK
{
    /// <summary>
    /// ProcessInScope may return null, so callers must handle a missing transaction.
    /// </summary>
    public interface ISDKDirectRequestHandler
    {
        ISDKBaseRequest Request { [MethodImpl(MethodImplOptions.NoInlining)] get; }
        [MethodImpl(MethodImplOptions.NoInlining)]
        ITransaction? ProcessInScope();
        /// <summary>The command that starts the request's transaction on the reader (CustomUIManager.StartTransaction).</summary>
        VP3300Payload PayloadAction { get; }
    }
}

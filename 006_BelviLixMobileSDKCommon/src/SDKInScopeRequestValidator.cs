using System.Runtime.CompilerServices;
using BelviLix.Common;

namespace BelviLix.Mobile.SDK.Common
{
    /// <summary>
    /// Adds nothing to its base validator and applies it to ISDKBaseRequest.
    /// </summary>
    public partial class SDKInScopeRequestValidator : SDKRequestBaseValidator<ISDKBaseRequest>
    {
    }
}

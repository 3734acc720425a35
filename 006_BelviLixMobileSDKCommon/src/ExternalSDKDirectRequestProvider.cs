/*
 * Declares a stateless public class whose only member is an empty parameterless constructor, so
 * creating one has no further effect.
 */
using BelviLix.Domain.Services;
using BelviLix.Mobile.SDK.Common.External;
using BelviLix.Mobile.SDK.Common.ExternalSDK;
using System.Runtime.CompilerServices;

namespace BelviLix.Mobile.SDK.Common
{
    public class ExternalSDKDirectRequestProvider
    {
        #region constructor
        [MethodImpl(MethodImplOptions.NoInlining)]
        public ExternalSDKDirectRequestProvider()
        { 
        }
        #endregion
    }
}

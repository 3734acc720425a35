/*
 * Declares a public class that holds no state and has only an empty parameterless constructor.
 */
using System.Runtime.CompilerServices;

namespace BelviLix.Mobile.SDK.Common.External
{
    public class IExternalSDKDirectRequestHandler
    {
        #region constructor
        [MethodImpl(MethodImplOptions.NoInlining)]
        public IExternalSDKDirectRequestHandler()
        {
        }
        #endregion
    }
}

/*
 * Declares the external-SDK variant of the transaction-args serializer interface for iOS, with
 * only an empty public constructor.
 */
using System.Runtime.CompilerServices;
using BelviLix.Common;

namespace BelviLix.Mobile.iOS.SDK.ExternalSDK
{
    public class iOSSDKBaseTransactionArgsSerializer : IBaseTransactionArgsSerializer
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public iOSSDKBaseTransactionArgsSerializer()
        {
        }
    }
}

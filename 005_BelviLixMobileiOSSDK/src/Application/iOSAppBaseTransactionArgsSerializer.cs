/*
 * Declares an iOS app-side implementation of the transaction-args serializer interface, with only
 * an empty public constructor.
 */
using System.Runtime.CompilerServices;
using BelviLix.Common;
using BelviLix.Mobile.iOS.SDK;
using BelviLix.Mobile.SDK.Common;
using UIKit;

namespace BelviLix.Mobile.iOS.SDK.Application
{
    public class iOSAppBaseTransactionArgsSerializer : IBaseTransactionArgsSerializer
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public iOSAppBaseTransactionArgsSerializer()
        {
        }
    }
}

/*
 * Declares two static Populate overloads that each take a receiver by reference, plus a source
 * response or an ITransaction.
 */
using BelviLix.Common;
using BelviLix.Domain.Models;

namespace BelviLix.Mobile.Common.SDK
{
    public static class ExternalSDKResponseProvider
    {
        public static void Populate(ref IExternalSDKPaymentEngineJSONResponse receiver, IExternalSDKPaymentEngineJSONResponse t)
        {
        }

        public static void Populate(ref IExternalSDKResponse receiver, ITransaction t)
        {
        }
    }
}

/*
 * Forwards transaction outcomes to TransactionCallbackHandler: a finished transaction as is, an
 * error as its message only.
 */
using BelviLix.Common;
using System;
using System.Runtime.CompilerServices;

namespace IxnoVo
{
    internal class TransactionCallback : ISDKTransactionCallback
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void OnTransaction(ITransaction t)
        {
            TransactionCallbackHandler.NotifyWithTransaction(t);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void OnTransactionError(string message, Exception ex)
        {
            // The exception is dropped; only message reaches the notification, so observers never
            // see ex.
            TransactionCallbackHandler.NotifyWithError(message);
        }
    }
}

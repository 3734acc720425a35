/*
 * Receives transaction status messages as strings through ISDKTransactionStatusCallback, with an
 * internal static handler whose constants name an NSNotificationCenter notification and its
 * event-argument key.
 */
using BelviLix.Common;
using Foundation;

namespace IxnoVo;

internal static class TransactionStatusCallbackHandler
{
    private const string KEY_EVENTARGS = "TransactionStatusCallbackHandler_Notification_Key";

    private const string NSNotificationCenter_NameParameter = "IxnoVo_TransactionStatus_callback_tag_";

    internal static void WrapAndSend(string message)
    {
    }
}

internal class TransactionStatusCallback : ISDKTransactionStatusCallback
{
    public void OnTransactionStatus(string message)
    {
    }
}

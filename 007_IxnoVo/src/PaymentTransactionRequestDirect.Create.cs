/*
 * Gives BelvilixSDKDirect an internal constructor for a direct request.
 */
using BelviLix.Mobile.SDK.Common;

public partial class PaymentTransactionRequestDirect
{
    internal PaymentTransactionRequestDirect(ISDKDirectRequest directRequest) : base(directRequest)
    {
    }
}

namespace BelviLix.Domain
{
    /// <summary>
    /// How a transaction is paid: a keyed card, a check, a payment-engine terminal or tap to pay.
    /// </summary>
    public enum PaymentMethodType
    {
        Card,
        ECheck,
        PaymentEngine,
        TapToPhone
    }
}

namespace BelviLix.Mobile.SDK.Common
{
    /// <summary>
    /// The SDK's reader transaction types, which IdTechCardReaderService (005) maps to the reader library's
    /// (TransactionProcessTypeExtensions.ToLibType). The app starts a reader transaction with its own
    /// BelviLix.TransactionProcessType (ICardReaderService.StartTransaction); ToSDKType gives its SDK type.
    /// </summary>
    public enum TransactionProcessType
    {
        TypeAuth,
        TypeAuthWithVerfication,
        TypeAvsAuth,
        TypeBalance,
        TypeRefund,
        TypeSplitSale,
        TypeSplitTender
    }

    public static class AppTransactionProcessTypeExtensions
    {
        /// <summary>
        /// A charge or an auth only is the reader's auth, a refund or a credit its refund, a gift balance its
        /// balance; the others have no reader transaction and throw, as ToLibType does.
        /// </summary>
        public static TransactionProcessType ToSDKType(this BelviLix.TransactionProcessType val)
        {
            switch (val)
            {
                case BelviLix.TransactionProcessType.Charge:
                case BelviLix.TransactionProcessType.AuthOnly:
                    return TransactionProcessType.TypeAuth;
                case BelviLix.TransactionProcessType.Refund:
                case BelviLix.TransactionProcessType.Credit:
                    return TransactionProcessType.TypeRefund;
                case BelviLix.TransactionProcessType.GiftBalance:
                    return TransactionProcessType.TypeBalance;
                default:
                    throw new System.NotImplementedException($"{val} has no reader transaction type");
            }
        }
    }
}

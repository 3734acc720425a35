namespace BelviLix.Domain.Args
{
    /// <summary>
    /// The fields every transaction carries: details, main fields, billing, shipping, custom fields
    /// and customer. TransactionBaseArgs implements it.
    /// </summary>
    public interface IBaseTransactionArgs : ITransactionDetailsArgs, ITransactionMainArgs, IBillingArgs, IShippingArgs, ICustomFieldsArg, ICustomerArgs
    {
        Models.CardholderPresentCode CardholderPresentType { get; set; }
        string Entry { get; set; }
    }
}

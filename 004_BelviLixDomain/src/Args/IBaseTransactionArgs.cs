namespace BelviLix.Domain.Args
{
    /// <summary>
    /// The fields every transaction carries: details, main fields, billing, shipping, custom fields
    /// and customer. TransactionBaseArgs implements it.
    /// </summary>
    public partial interface IBaseTransactionArgs : ITransactionDetailsArgs, ITransactionMainArgs, IBillingArgs, IShippingArgs, ICustomFieldsArg, ICustomerArgs
    {
        // What SendSMSService's receipt text reads of a transaction's arguments; TransactionBaseArgs
        // carries them, other arguments give none.
        string OrigAuthRevisedDate => null;
        System.DateTime PaymentDate => default;
        string PaymentSiteName => null;
        Models.CardholderPresentCode CardholderPresentType { get; set; }
        string Entry { get; set; }
    }
}

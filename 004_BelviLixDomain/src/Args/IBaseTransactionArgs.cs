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
        // What the swipe screens set on a card reader's transaction (AbstractVP3300ViewModel).
        bool Saved { get; set; }
        TransactionItem[] TransactionItems { get; set; }

        /// <summary>
        /// Card or check, the charge's fees and whether the tax and the fee are in the amount entered.
        /// </summary>
        CardOrCheckOption CardOrCheck { get; set; }
        double TipAmount { get; set; }
        double ConvenienceFee { get; set; }
        double ConvenienceFeeTaxAmount { get; set; }
        double ConvenienceFeeTaxRate { get; set; }
        bool IncludeTax { get; set; }
        bool IncludeCardConvenienceFee { get; set; }
    }

    public enum CardOrCheckOption
    {
        Card,
        Check
    }

    /// <summary>A line of a transaction: what it is and the data it carries.</summary>
    public class TransactionItem
    {
        public string Description { get; set; }
        public string ExtData { get; set; }
    }
}

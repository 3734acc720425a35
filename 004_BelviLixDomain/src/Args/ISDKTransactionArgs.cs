namespace BelviLix.Domain.Args
{
    /// <summary>
    /// What an SDK request hands in: a card-number or reference-number transaction, the user
    /// device name, and the card reader's state.
    /// </summary>
    public interface ISDKTransactionArgs : ICardNumberTransactionArgs, IReferenceNumberTransactionArgs
    {
        string UserDevice { get; set; }
        int CardReaderStatus { get; set; }
        bool HasPinBlock { get; set; }
    }
}

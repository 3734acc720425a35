namespace BelviLix.Domain.Args
{
    /// <summary>
    /// A transaction read on a card reader, named by the reader it came from.
    /// </summary>
    public interface IBaseCardReaderTransactionArgs
    {
        string DeviceName { get; set; }
    }
}
